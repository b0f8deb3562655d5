/*
 * Holds the parse state of a TIFF/GeoTIFF pixel layer and turns parsed tag data into palette, JPEG
 * header and decoder setup. readColorMap fills bitmapInfo.bmiColors from a palette in the file,
 * and prepareJpegTables builds a JPEG header from table tags into jpegTables. setupDecoders then
 * creates one decoder and decode state per decodersCount, giving each the compression, strip list,
 * row geometry and those JPEG tables. findTag finds tags in tiffTags, and computeMaxValue samples
 * rows to estimate the peak pixel value. Every method that reads fileStream moves its Position,
 * and most return early when DRAROVEL_Utils.__ForLimitedVersion is true.
 */
using System.IO;
using System.Runtime.InteropServices;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	#region DRAROVEL_LayerTIFF [class]

	/// <summary>
	///  Class for TIFF/GEOTIFF layers.
	/// </summary>
	public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel {
		/// <summary>
		///   Temporary variables to work with current layer.
		/// </summary>
		private ushort byteOrderMark ;
		private ushort tiffVersion ;
		private uint firstIfdOffset ;
		private long currentIfdOffset ;
		private ushort bitsPerSample ;
		private ushort samplesPerPixel ;
		private bool isPlanar ;
		private bool isGeoTiff ;
		private bool isMultiPage ;
		private bool hDifferencing ;
		private ushort fillOrder ;
		private DRAROVEL_CompressionType compressionType ;
		/// <summary>
		/// Number of valid entries in tiffTags; findTag scans only this many.
		/// </summary>
		private ushort tagsCount ;
		/// <summary>
		/// When set, the JPEG table offsets are byte-swapped and readColorMap keeps only the low
		/// byte of each palette entry.
		/// </summary>
		private bool isBigEndian ;
		private bool hasColorMap ;
		/// <summary>
		/// setupDecoders widens each row by RowPixels times this count, and may raise it from 4 to
		/// 5 in place.
		/// </summary>
		private int extraSamplesCount ;
		private double pixelScaleValue ;
		private int imageWidth ;
		private int imageHeight ;
		private int stripsPerImage ;
		private bool[] bandSigned ;
		private double[] tiePoints ;
		private ushort[] geoKeys ;
		private long[] pageOffsets ;
		private bool isBigTiff ;
		private DRAROVEL_FileTIFF_Tag64[] tiffTags ;
		private DRAROVEL_FileTIFF_StripInfo64[] stripInfos ;
		private int stripsCount ;
		private int rowsPerStrip ;
		/// <summary>
		/// Parallel to decodeStates: entry i of each is paired and both are rebuilt together by
		/// setupDecoders.
		/// </summary>
		private DRAROVEL_FileTIFFDecoder[] decoders ;
		private DRAROVEL_FileTIFFDecodeState[] decodeStates ;
		private bool isTiled ;
		private int tileWidth ;
		private int tileHeight ;
		private int decodersCount ;
		private int tilesAcross ;
		private long tileDataOffset ;
		private int nativeBitsPerSample ;
		private int sampleFormat ;
		private double noDataValue ;
		/// <summary>
		/// Built by prepareJpegTables and copied into every decode state by setupDecoders, so it
		/// must be ready before decoders are set up.
		/// </summary>
		private byte[] jpegTables ;
		private int photometric ;
		private int planarConfig ;
		private ushort predictor ;
		private ushort orientation ;
		private bool isSingleStripLayout ;
		private bool isInverted ;
		private short[] geoKeyDirectory ;
		private int[] tileOffsets ;
		private ushort[] colorMap ;
		private bool hasGeoKeys ;
		private bool hasTiePoints ;
		private bool hasPixelScale ;
		private bool hasModelTransformation ;
		private float[] bandsMinMax ;
		private double[] modelTransformation ;
		private int epsgCode ;
		private bool hasNoData ;
		private short projectionCode ;
		protected string FFileInfoGeoTIFF ;

		/// <summary>
		/// Reads _count/3 entries per channel, all reds, then all greens, then all blues, as 2-byte
		/// values starting at _offset. For _count 768, that is 256 entries per channel, with mid
		/// 128 and last 255.
		/// </summary>
		private void readColorMap( int _count , long _offset ) {
			if ( DRAROVEL_Utils.__ForLimitedVersion( 5164 ) ) return ;
			int i , cnt , mid , last ;
			ushort[]
				red = new ushort [ 257 ] ,
				green = new ushort [ 257 ] ,
				blue = new ushort [ 257 ] ;

			fileStream.Position = _offset ;
			cnt = _count / 3 ;
			// A count below 3 gives no entries, so the palette is left as it was.
			if ( cnt < 1 ) return ;
			mid = cnt / 2 ;
			last = cnt - 1 ;

			for ( i = 0 ; i <= last ; i++ )
				fileStream.Read( ref red[ i ] , 2 ) ;
			for ( i = 0 ; i <= last ; i++ )
				fileStream.Read( ref green[ i ] , 2 ) ;
			for ( i = 0 ; i <= last ; i++ )
				fileStream.Read( ref blue[ i ] , 2 ) ;

			// Three ways to reduce 16-bit entries to bytes: big-endian keeps the low 8 bits, and
			// otherwise the first, middle and last blue entries decide whether the values are
			// scaled or already fit in a byte.
			if ( isBigEndian ) {
				for ( i = 0 ; i <= last ; i++ )
					bitmapInfo.bmiColors[ i ] = LorlaRel.RTL.__Global.RGB( (byte)( blue[ i ] & 255 ) ,
					                                          (byte)( green[ i ] & 255 ) ,
					                                          (byte)( red[ i ] & 255 ) ) ;
			}
			else if ( blue[ 0 ] > 255 || blue[ last ] > 255 || blue[ mid ] > 255 ) {
				// Any of the sampled blue entries above 255 means full 16-bit range, so each value
				// is divided by 256; for example 65535 becomes 255.
				for ( i = 0 ; i <= last ; i++ )
					bitmapInfo.bmiColors[ i ] = LorlaRel.RTL.__Global.RGB( (byte)( blue[ i ] / 256 ) ,
					                                          (byte)( green[ i ] / 256 ) ,
					                                          (byte)( red[ i ] / 256 ) ) ;
			}
			else {
				for ( i = 0 ; i <= last ; i++ )
					bitmapInfo.bmiColors[ i ] = LorlaRel.RTL.__Global.RGB( (byte)blue[ i ] ,
					                                          (byte)green[ i ] ,
					                                          (byte)red[ i ] ) ;
			}
		}

		/// <summary>
		/// Skips the rebuild when the decoder count is unchanged and the first state already
		/// belongs to the current page; otherwise every decoder and state is created again.
		/// </summary>
		private void setupDecoders() {
			if ( DRAROVEL_Utils.__ForLimitedVersion( 5172 ) ) return ;
			int existing = decoders != null ? decoders.Length : 0 ;
			if ( existing == decodersCount && decodeStates[ 0 ].CurrentPage == FCurrentPage ) return ;

			LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileTIFFDecoder>( ref decoders , decodersCount ) ;
			LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileTIFFDecodeState>( ref decodeStates , decodersCount ) ;

			for ( int i = 0 ; i < decodersCount ; i++ ) {
				decoders[ i ] = new DRAROVEL_FileTIFFDecoder() ;
				decodeStates[ i ].Compression = compressionType ;
				decodeStates[ i ].PagesCount = FPagesCount ;
				decodeStates[ i ].CurrentPage = FCurrentPage ;
				// The stream is opened lazily from Path, and all decode states share this one
				// stream.
				if ( fileStream == null )
					fileStream = new DRAROVEL_FileStream( Path , 0 ) ;
				decodeStates[ i ].TiffStream = fileStream as DRAROVEL_FileStream ;
				if ( stripInfos != null )
					decodeStates[ i ].ReadBufferSize = (uint)stripInfos[ i ].StripByteCounts ;
				decodeStates[ i ].ReadBufferBC = 0 ;
				if ( stripInfos != null )
					decodeStates[ i ].StripList = stripInfos ;
				else
					decodeStates[ i ].StripList = null ;

				if ( isTiled ) {
					decodeStates[ i ].RowsPerStrip = (uint)tileHeight ;
					// Tiled rows are one tile wide. The byte width depends on realBitCount: a
					// 5-pixel tile gives 15 bytes at 24 bits, 3 bytes at 4 bits ((5+1)/2) and 1
					// byte at 1 bit ((5+7)/8). Other bit counts leave RowBytes unchanged.
					switch ( realBitCount ) {
						case 24 :
							decodeStates[ i ].RowBytes = (uint)( tileWidth * 3 ) ;
							break ;
						case 8 :
							decodeStates[ i ].RowBytes = (uint)tileWidth ;
							break ;
						case 4 :
							decodeStates[ i ].RowBytes = (uint)( ( tileWidth + 1 ) / 2 ) ;
							break ;
						case 1 :
							decodeStates[ i ].RowBytes = (uint)( ( tileWidth + 7 ) / 8 ) ;
							break ;
					}
					decodeStates[ i ].RowPixels = (uint)tileWidth ;
				}
				else {
					decodeStates[ i ].RowsPerStrip = (uint)rowsPerStrip ;
					// For native grid images, realLineWidth/3 is the pixel count, times whole
					// bytes per sample. With realLineWidth 300 and 16 native bits, that gives
					// 100*2 = 200 bytes.
					if ( isSingleStripLayout )
						decodeStates[ i ].RowBytes = (uint)realLineWidth ;
					else if ( FIsNativeGridImage )
						decodeStates[ i ].RowBytes = (uint)( realLineWidth / 3 * ( ( nativeBitsPerSample + 7 ) / 8 ) ) ;
					else if ( realBitCount == 8 )
						decodeStates[ i ].RowBytes = (uint)realLineWidth ;
					else
						decodeStates[ i ].RowBytes = (uint)( realLineWidth / 3 ) ;
					decodeStates[ i ].RowPixels = (uint)imageWidth ;
				}

				if ( extraSamplesCount > 0 ) {
					// Example: 10 row pixels with 4 extra samples and more than 3 bands becomes 5
					// extra samples, adding 50 bytes to RowBytes.
					if ( FBandsCount > 3 && extraSamplesCount == 4 )
						extraSamplesCount = 5 ;
					decodeStates[ i ].RowBytes = decodeStates[ i ].RowBytes +
					                             decodeStates[ i ].RowPixels * (ushort)extraSamplesCount ;
				}

				// Strip layouts round the height up to whole strips and then triple it. Height 100
				// with 16 rows per strip gives 7*16*3 = 336.
				if ( isSingleStripLayout )
					decodeStates[ i ].TotalRowsNo = imageHeight ;
				else
					decodeStates[ i ].TotalRowsNo = ( imageHeight + rowsPerStrip - 1 ) / rowsPerStrip * rowsPerStrip * 3 ;

				decodeStates[ i ].CurStrip = 0 ;
				decodeStates[ i ].CurStripLine = -1 ;
				decodeStates[ i ].HDifferencing = hDifferencing ;
				decodeStates[ i ].FillOrder = fillOrder ;
				decodeStates[ i ].jpegTables = jpegTables ;
				// The state is handed to the decoder for SetUp and read back so the array holds
				// whatever SetUp put in it. The strip position is then reset to the start, with
				// CurStripLine -1 meaning no line read yet.
				decoders[ i ].DecodeState = decodeStates[ i ] ;
				decoders[ i ].SetUp() ;
				decodeStates[ i ] = decoders[ i ].DecodeState ;
				decodeStates[ i ].CurStrip = 0 ;
				decodeStates[ i ].StartOffset = 0 ;
				decodeStates[ i ].CurStripLine = -1 ;
				if ( decodeStates[ i ].Compression == DRAROVEL_CompressionType.CCITTFaxT6 )
					decoders[ i ].ResetPackLineTable() ;
			}
		}

		/// <summary>
		/// Builds a JPEG header in memory from the TIFF JPEG table tags 519 (quantization), 520
		/// (DC) and 521 (AC) and the subsampling tag 530, then stores it in jpegTables. It returns
		/// without change if any of the three table tags is missing.
		/// </summary>
		private void prepareJpegTables() {
			if ( DRAROVEL_Utils.__ForLimitedVersion( 5176 ) ) return ;
			int i , k , pos , qIdx , dcIdx , acIdx , subIdx , qSize , bitsSize ;
			byte[] buf = null ;
			byte[] qTable = null ;
			byte[] bits = null ;
			byte[] values = null ;
			int valuesCount ;
			ushort len ;
			uint[] offsets ;
			uint val = 0 ;
			offsets = new uint[ 4 ] ;
			byte[] sampling = new byte[ 4 ] ;

			qIdx = findTag( 519 ) ;
			if ( qIdx < 0 ) return ;
			acIdx = findTag( 521 ) ;
			if ( acIdx < 0 ) return ;
			dcIdx = findTag( 520 ) ;
			if ( dcIdx < 0 ) return ;
			subIdx = findTag( 530 ) ;

			ushort vert , horz ;
			// Each sampling byte packs horizontal factor in the high nibble and vertical in the
			// low. Factors 2 and 2 give 0x22 = 34. The two other components are fixed at 1x1 (17).
			if ( subIdx > 0 ) {
				horz = (ushort)( tiffTags[ subIdx ].Value & 65535L ) ;
				vert = (ushort)( tiffTags[ subIdx ].Value >> 16 ) ;
				if ( horz == 2 && vert == 2 ) {
					sampling[ 0 ] = 34 ;
					sampling[ 1 ] = 17 ;
					sampling[ 2 ] = 17 ;
				}
				else {
					sampling[ 0 ] = (byte)( ( ( horz & 15 ) << 4 ) | ( vert & 15 ) ) ;
					sampling[ 1 ] = 17 ;
					sampling[ 2 ] = 17 ;
				}
			}
			else {
				sampling[ 0 ] = 34 ;
				sampling[ 1 ] = 17 ;
				sampling[ 2 ] = 17 ;
			}

			qSize = 64 ;
			LorlaRel.RTL.__Global.SetLength<byte>( ref qTable , qSize ) ;
			bitsSize = 16 ;
			LorlaRel.RTL.__Global.SetLength<byte>( ref bits , bitsSize ) ;
			LorlaRel.RTL.__Global.SetLength<byte>( ref values , 256 ) ;

			// At most offsets.Length (4) tables per kind are read, whatever the tag counts say.
			int qCount = tiffTags[ qIdx ].Count < offsets.Length ? (int)tiffTags[ qIdx ].Count : offsets.Length ;
			int acCount = tiffTags[ acIdx ].Count < offsets.Length ? (int)tiffTags[ acIdx ].Count : offsets.Length ;
			int dcCount = tiffTags[ dcIdx ].Count < offsets.Length ? (int)tiffTags[ dcIdx ].Count : offsets.Length ;
			// Sizes the buffer for every segment at its largest. With 3 tables of each kind: 2 +
			// 3*69 + 19 + 6*277 + 18 = 1908 bytes, and never less than 1000.
			int bufSize = 2 + qCount * ( 5 + qSize ) + 19 +
			              ( acCount + dcCount ) * ( 5 + bitsSize + values.Length ) + 18 ;
			if ( bufSize < 1000 )
				bufSize = 1000 ;
			LorlaRel.RTL.__Global.SetLength<byte>( ref buf , bufSize ) ;

			// quantization tables
			fileStream.Position = tiffTags[ qIdx ].Value ;
			for ( i = 0 ; i < qCount ; i++ ) {
				fileStream.Read( ref val , 4 ) ;
				offsets[ i ] = val ;
			}

			pos = 0 ;
			// Start-of-image marker (0xFFD8).
			writeJpegMarker( buf , ref pos ) ;
			buf[ pos ] = 216 ;
			pos++ ;

			// Each quantization segment has length 67: 2 length bytes, 1 table id byte and 64
			// entries. Table i is written with id i.
			len = 67 ;
			for ( i = 0 ; i < qCount ; i++ ) {
				if ( isBigEndian )
					offsets[ i ] = __Global.SwapLongInt( offsets[ i ] ) ;
				fileStream.Position = (long)offsets[ i ] ;
				fileStream.Read( qTable , 64 ) ;
				writeJpegMarker( buf , ref pos ) ;
				buf[ pos ] = 219 ;
				pos++ ;
				writeJpegWord( len , buf , ref pos ) ;
				buf[ pos ] = (byte)i ;
				pos++ ;
				for ( k = 0 ; k < 64 ; k++ ) {
					buf[ pos ] = qTable[ k ] ;
					pos++ ;
				}
			}

			// frame header
			writeJpegMarker( buf , ref pos ) ;
			buf[ pos ] = 192 ;
			pos++ ;
			len = (ushort)( 8L + qCount * 3L ) ;
			writeJpegWord( len , buf , ref pos ) ;
			buf[ pos ] = 8 ;
			pos++ ;
			writeJpegWord( (ushort)tileHeight , buf , ref pos ) ;
			writeJpegWord( (ushort)tileWidth , buf , ref pos ) ;
			buf[ pos ] = 3 ;
			pos++ ;
			for ( i = 0 ; i <= 2 ; i++ ) {
				buf[ pos ] = (byte)( i + 1 ) ;
				pos++ ;
				buf[ pos ] = sampling[ i ] ;
				pos++ ;
				buf[ pos ] = (byte)i ;
				pos++ ;
			}

			// AC huffman tables
			fileStream.Position = tiffTags[ acIdx ].Value ;
			for ( i = 0 ; i < acCount ; i++ ) {
				fileStream.Read( ref val , 4 ) ;
				offsets[ i ] = val ;
			}
			// Each table is 16 code-length counts followed by its symbols. The symbol count comes
			// from countHuffmanValues and is capped at the 256-byte values buffer.
			for ( i = 0 ; i < acCount ; i++ ) {
				if ( isBigEndian )
					offsets[ i ] = __Global.SwapLongInt( offsets[ i ] ) ;
				fileStream.Position = (long)offsets[ i ] ;
				fileStream.Read( bits , bitsSize ) ;
				valuesCount = countHuffmanValues( bits ) ;
				if ( valuesCount > values.Length )
					valuesCount = values.Length ;
				fileStream.Read( values , valuesCount ) ;
				writeJpegMarker( buf , ref pos ) ;
				buf[ pos ] = 196 ;
				pos++ ;
				// Length 19 + n covers the length word, the class/id byte, 16 counts and n
				// symbols. AC tables use class byte 16|i, and DC tables below use 0|i.
				len = (ushort)( 19 + valuesCount ) ;
				writeJpegWord( len , buf , ref pos ) ;
				buf[ pos ] = (byte)( 16 | i ) ;
				pos++ ;
				for ( k = 0 ; k < 16 ; k++ ) {
					buf[ pos ] = bits[ k ] ;
					pos++ ;
				}
				for ( k = 0 ; k < valuesCount ; k++ ) {
					buf[ pos ] = values[ k ] ;
					pos++ ;
				}
			}

			// DC huffman tables
			fileStream.Position = tiffTags[ dcIdx ].Value ;
			for ( i = 0 ; i < dcCount ; i++ ) {
				fileStream.Read( ref val , 4 ) ;
				offsets[ i ] = val ;
			}
			for ( i = 0 ; i < dcCount ; i++ ) {
				if ( isBigEndian )
					offsets[ i ] = __Global.SwapLongInt( offsets[ i ] ) ;
				fileStream.Position = (long)offsets[ i ] ;
				fileStream.Read( bits , bitsSize ) ;
				valuesCount = countHuffmanValues( bits ) ;
				if ( valuesCount > values.Length )
					valuesCount = values.Length ;
				fileStream.Read( values , valuesCount ) ;
				writeJpegMarker( buf , ref pos ) ;
				buf[ pos ] = 196 ;
				pos++ ;
				len = (ushort)( 19 + valuesCount ) ;
				writeJpegWord( len , buf , ref pos ) ;
				buf[ pos ] = (byte)( 0 | i ) ;
				pos++ ;
				for ( k = 0 ; k < 16 ; k++ ) {
					buf[ pos ] = bits[ k ] ;
					pos++ ;
				}
				for ( k = 0 ; k < valuesCount ; k++ ) {
					buf[ pos ] = values[ k ] ;
					pos++ ;
				}
			}

			// scan header
			writeJpegMarker( buf , ref pos ) ;
			buf[ pos ] = 218 ;
			pos++ ;
			len = (ushort)( 6L + qCount * 2L ) ;
			writeJpegWord( len , buf , ref pos ) ;
			buf[ pos ] = 3 ;
			pos++ ;
			buf[ pos ] = 1 ;
			pos++ ;
			buf[ pos ] = 0 ;
			pos++ ;
			buf[ pos ] = 2 ;
			pos++ ;
			buf[ pos ] = 17 ;
			pos++ ;
			buf[ pos ] = 3 ;
			pos++ ;
			buf[ pos ] = 17 ;
			pos++ ;
			buf[ pos ] = 0 ;
			pos++ ;
			buf[ pos ] = 63 ;
			pos++ ;
			writeJpegWord( 0 , buf , ref pos ) ;
			writeJpegWord( 0 , buf , ref pos ) ;
			buf[ pos ] = 0 ;
			pos++ ;

			// Only the pos bytes actually written are copied out; the working buffers are then
			// resized.
			LorlaRel.RTL.__Global.SetLength<byte>( ref jpegTables , pos ) ;
			for ( i = 0 ; i < pos ; i++ )
				jpegTables[ i ] = buf[ i ] ;

			LorlaRel.RTL.__Global.SetLength<byte>( ref buf , 0 ) ;
			LorlaRel.RTL.__Global.SetLength<byte>( ref values , 256 ) ;
			LorlaRel.RTL.__Global.SetLength<byte>( ref bits , 0 ) ;
			LorlaRel.RTL.__Global.SetLength<byte>( ref qTable , 0 ) ;
		}

		/// <summary>
		/// Linear scan returning the index of the first entry with the given tag number, or -1 if
		/// none of the first tagsCount entries matches.
		/// </summary>
		private int findTag( ushort _tag ) {
			int res = -1 ;
			for ( int i = 0 ; i < tagsCount ; i++ ) {
				if ( tiffTags[ i ].Tag == _tag ) {
					res = i ;
					break ;
				}
			}
			return res ;
		}

		/// <summary>
		/// Estimates the peak pixel value by reading about 200 evenly spaced rows rather than every
		/// row. It sets FMaxZ to that peak and FMinZ to 0, and returns the peak divided by 255.
		/// </summary>
		private double computeMaxValue() {
			if ( DRAROVEL_Utils.__ForLimitedVersion( 5180 ) ) {
				FMaxZ = 0f ;
				FMinZ = 0f ;
				return 0d ;
			}
			float[] values = null ;
			double maxVal = 255d ;
			// step is the fraction of a row each pass adds: height 1000 gives 0.2, so about every
			// fifth row is read, and heights up to 200 read every row. Height 0 gives infinity,
			// capped to 1, so no rows are read and the result is 1.
			double step = 200d / imageHeight ;
			if ( step > 1d )
				step = 1d ;
			double acc = 0d ;
			int count = FBandsCount * imageWidth ;
			LorlaRel.RTL.__Global.SetLength<float>( ref values , count ) ;

			for ( int row = 0 ; row < imageHeight ; row++ ) {
				acc += step ;
				if ( !( acc >= 1d ) ) continue ;
				acc -= 1 ;
				// 48-bit images need their own line reader; both fill values with FBandsCount
				// samples per pixel across the full width.
				if ( is48BitsPerPixel )
					getNativeLine48( ref values , row , 0 , imageWidth ) ;
				else
					getNativeLine( ref values , row , 0 , imageWidth ) ;

				for ( int i = 0 ; i < count ; i++ ) {
					// Samples at or above 49152 are skipped and never count toward the maximum.
					if ( values[ i ] >= 49152f ) continue ;
					if ( values[ i ] > (float)maxVal )
						maxVal = values[ i ] ;
				}
			}

			// maxVal starts at 255, so the result is never below 1 even when every sample is
			// lower.
			double res = maxVal / 255d ;
			FMaxZ = (float)maxVal ;
			FMinZ = 0f ;
			values = null ;
			return res ;
		}
	}

	#endregion
}
