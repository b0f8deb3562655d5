namespace LorlaRel.NDK
{
	using System;
	using System.Drawing;
	using LorlaRel.RTL;

	/// <summary>
	/// TIFF writer: creation of the file (header and the values written before the image data),
	/// the LZW encoder and the 4-bit conversion.
	/// </summary>
	internal partial class DRAROVEL_FileTIFF : DRAROVEL_FilePixel
	{
		/// <summary>Read-write, created when missing (DRAROVEL_FileStream mode).</summary>
		private const uint STREAM_CREATE_MODE = 0xff00 ;

		/// <summary>Largest LZW code (12 bits).</summary>
		private const int LZW_CODE_MAX = 4095 ;

		/// <summary>
		/// Create the TIFF file _path for an image of _width x _height pixels covering _ext. The
		/// subformat (see prepareCapabilities) gives the pixel format and the compression. The
		/// header, the bits per sample, the resolution and the software name are written at once;
		/// the image data follows them and the directory is written when the object is freed.
		/// </summary>
		public DRAROVEL_FileTIFF( string _path,
		                          DRAROVEL_Extent _ext,
		                          int _width,
		                          int _height,
		                          int _compression,
		                          int _subformat,
		                          int _dpi,
		                          DRAROVEL_CSCoordinateSystem _cs
		                        ) : base( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs )
		{
			ushort word ;
			uint   dword ;
			byte[] name ;

			FExt       = _ext ;
			cs         = _cs ;
			FConvertCS = true ;
			FCompression = ( subFormat != null ) ? subFormat.Compression : DRAROVEL_CompressionType.gisCompressionTypeNone ;
			if ( FCompression != DRAROVEL_CompressionType.gisCompressionTypeLZW )
				FCompression = DRAROVEL_CompressionType.gisCompressionTypeNone ;

			switch ( FPixelFormat ) {
				case System.Drawing.Imaging.PixelFormat.Format8bppIndexed :
					byteLineWidth = _width ;
					break ;
				case System.Drawing.Imaging.PixelFormat.Format4bppIndexed :
					byteLineWidth = ( _width + 1 ) / 2 ;
					break ;
				case System.Drawing.Imaging.PixelFormat.Format1bppIndexed :
					byteLineWidth = ( _width + 7 ) / 8 ;
					break ;
				default :
					byteLineWidth = 3 * _width ;
					break ;
			}

			fileStream = new DRAROVEL_FileStream( _path, STREAM_CREATE_MODE ) ;
			fileStream.SetLength( 0 ) ;

			// header: little-endian byte order, version 42, directory offset set when finished
			word = 0x4949 ;
			fileStream.Write( word ) ;
			word = 42 ;
			fileStream.Write( word ) ;
			dword = 0 ;
			fileStream.Write( dword ) ;

			// BitsPerSample of the RGB image (three shorts)
			FBitsPerSamplePos = (uint)fileStream.Position ;
			word = 8 ;
			fileStream.Write( word ) ;
			fileStream.Write( word ) ;
			fileStream.Write( word ) ;

			// resolution as rationals: dots per inch / 1
			dword = (uint)( _dpi > 0 ? _dpi : 96 ) ;
			FResolutionX = (uint)fileStream.Position ;
			fileStream.Write( dword ) ;
			fileStream.Write( (uint)1 ) ;
			FResolutionY = (uint)fileStream.Position ;
			fileStream.Write( dword ) ;
			fileStream.Write( (uint)1 ) ;

			// software name, zero ended
			FSoftwarePos = (uint)fileStream.Position ;
			name = System.Text.Encoding.ASCII.GetBytes( typeof( DRAROVEL_FileTIFF ).Assembly.GetName().Name ) ;
			fileStream.Write( name, name.Length ) ;
			fileStream.Write( (byte)0 ) ;
			if ( ( fileStream.Position & 1 ) != 0 )
				fileStream.Write( (byte)0 ) ;

			// image data; uncompressed rows have fixed places, so the block is reserved
			FFileWriteStreamPos = (uint)fileStream.Position ;
			if ( FCompression == DRAROVEL_CompressionType.gisCompressionTypeNone )
				fileStream.SetLength( FFileWriteStreamPos + (long)byteLineWidth * _height ) ;
		}

		/// <summary>
		/// Move to the end of the written data (word aligned), where the directory and the tag
		/// values will be written.
		/// </summary>
		public override void FinalizeWrite()
		{
			if ( fileStream == null )
				return ;
			fileStream.Position = fileStream.Length ;
			if ( ( fileStream.Position & 1 ) != 0 )
				fileStream.Write( (byte)0 ) ;
		}

		/// <summary>
		/// Write code _code with the current code width, highest bit first, into the output at
		/// _outPos.
		/// </summary>
		private void outputCode( int _code, ref int _outPos )
		{
			lzwr.currAccum = ( lzwr.currAccum << lzwr.nBits ) | _code ;
			lzwr.currBits += lzwr.nBits ;
			while ( lzwr.currBits >= 8 ) {
				addToAccumulator( ( lzwr.currAccum >> ( lzwr.currBits - 8 ) ) & 0xFF, ref _outPos ) ;
				lzwr.currBits -= 8 ;
			}
			lzwr.currAccum &= ( 1 << lzwr.currBits ) - 1 ;
		}

		/// <summary>
		/// A new table entry was made: clear the table when it is full, else widen the codes when
		/// the next code needs it (TIFF LZW widens one code early).
		/// </summary>
		private void afterNewCode( ref int _outPos )
		{
			if ( lzwr.freeEnt == LZW_CODE_MAX - 1 ) {
				clearBlock( ref _outPos ) ;
				lzwr.nBits   = lzwr.initBits ;
				lzwr.maxCode = ( 1 << lzwr.nBits ) - 1 ;
			}
			else if ( lzwr.freeEnt > lzwr.maxCode ) {
				lzwr.nBits++ ;
				lzwr.maxCode = ( 1 << lzwr.nBits ) - 1 ;
			}
		}

		/// <summary>
		/// Encode the input bytes left in lzwr.inData.
		/// </summary>
		private void compressRun( ref int _outPos )
		{
			int c, fcode, i, disp ;
			int hsize = lzwr.hTab.Length ;

			if ( lzwr.ent < 0 ) {
				lzwr.ent = readInputByte() ;
				if ( lzwr.ent < 0 )
					return ;
			}

			while ( ( c = readInputByte() ) >= 0 ) {
				fcode = ( c << 12 ) + lzwr.ent ;
				i = ( ( c << 8 ) ^ lzwr.ent ) % hsize ;

				if ( lzwr.hTab[ i ] == fcode ) {
					lzwr.ent = lzwr.codeTab[ i ] ;
					continue ;
				}
				if ( lzwr.hTab[ i ] >= 0 ) {
					// secondary probe
					disp = i == 0 ? 1 : hsize - i ;
					bool found = false ;
					do {
						i -= disp ;
						if ( i < 0 )
							i += hsize ;
						if ( lzwr.hTab[ i ] == fcode ) {
							lzwr.ent = lzwr.codeTab[ i ] ;
							found = true ;
							break ;
						}
					} while ( lzwr.hTab[ i ] >= 0 ) ;
					if ( found )
						continue ;
				}

				// new string: write the prefix and add the string to the table
				outputCode( lzwr.ent, ref _outPos ) ;
				lzwr.ent = c ;
				lzwr.codeTab[ i ] = lzwr.freeEnt++ ;
				lzwr.hTab[ i ] = fcode ;
				afterNewCode( ref _outPos ) ;
			}
		}

		/// <summary>
		/// LZW encoder of the rows of a strip or tile. _mode 0 starts a new code stream (clear
		/// code first), 1 goes on with the same stream, 2 ends it (last string, end of
		/// information code, last bits). _errCode returns the number of bytes put in lzwr.outBuff.
		/// </summary>
		private void compressLZW( int _mode, ref int _errCode )
		{
			int outPos = 0 ;

			switch ( _mode ) {
				case 0 :
					lzwr.nBits     = lzwr.initBits ;
					lzwr.maxCode   = ( 1 << lzwr.nBits ) - 1 ;
					lzwr.clearCode = 256 ;
					lzwr.eoiCode   = 257 ;
					lzwr.aCount    = 0 ;
					lzwr.currAccum = 0 ;
					lzwr.currBits  = 0 ;
					lzwr.ent       = -1 ;
					clearHashTable( lzwr.hTab.Length ) ;
					lzwr.freeEnt   = lzwr.clearCode + 2 ;
					outputCode( lzwr.clearCode, ref outPos ) ;
					compressRun( ref outPos ) ;
					break ;
				case 2 :
					if ( lzwr.ent >= 0 ) {
						outputCode( lzwr.ent, ref outPos ) ;
						lzwr.ent = -1 ;
						lzwr.freeEnt++ ;
						afterNewCode( ref outPos ) ;
					}
					outputCode( lzwr.eoiCode, ref outPos ) ;
					if ( lzwr.currBits > 0 ) {
						addToAccumulator( ( lzwr.currAccum << ( 8 - lzwr.currBits ) ) & 0xFF, ref outPos ) ;
						lzwr.currBits  = 0 ;
						lzwr.currAccum = 0 ;
					}
					break ;
				default :
					compressRun( ref outPos ) ;
					break ;
			}
			flushAccumulator( ref outPos ) ;
			_errCode = outPos ;
		}

		/// <summary>
		/// Map each 24-bit pixel of _bmp to the nearest of the 16 colours of the palette of
		/// renderBmp, two pixels in a byte (the first in the high half).
		/// </summary>
		private void convertTo4bpp( ref int PalType, ref int pType, ref int _mindex, Bitmap _bmp,
		                            ref TBitmapEx _srcBmpptr, ref TBitmapEx _dstBmpptr )
		{
			int    y, x, idx, val ;
			IntPtr iPtrSrc ;
			IntPtr iPtrDst ;

			PalType = 16 ;
			pType   = PalType / 2 ;
			_mindex = 0 ;

			if ( !FPInitialized ) {
				LorlaRel.RTL.__Global.SetLength<Color>( ref FPalTMP, 16 ) ;
				System.Array.Copy( renderBmp.Palette.Entries, 0, FPalTMP, 0, 16 ) ;
				FPInitialized = true ;
			}

			try {
				_srcBmpptr = new TBitmapEx( _bmp ) ;
				_dstBmpptr = new TBitmapEx( renderBmp ) ;
				for ( y = 0 ; y <= _bmp.Height - 1 ; y++ ) {
					iPtrSrc = _srcBmpptr[ y ] ;
					iPtrDst = _dstBmpptr[ y ] ;
					val = 0 ;
					for ( x = 0 ; x <= _bmp.Width - 1 ; x++ ) {
						idx = findPaletteIndex( iPtrSrc + 3 * x, ref _mindex, pType, PalType ) ;
						if ( ( x & 1 ) == 0 )
							val = idx << 4 ;
						else {
							val |= idx ;
							System.Runtime.InteropServices.Marshal.WriteByte( iPtrDst, x / 2, (byte)val ) ;
						}
					}
					if ( ( _bmp.Width & 1 ) != 0 )
						System.Runtime.InteropServices.Marshal.WriteByte( iPtrDst, _bmp.Width / 2, (byte)val ) ;
				}
			}
			finally {
				object this_ = _dstBmpptr ; __Global.FreeObject( ref this_ ) ; _dstBmpptr = (TBitmapEx)this_ ;
				object this_1 = _srcBmpptr ; __Global.FreeObject( ref this_1 ) ; _srcBmpptr = (TBitmapEx)this_1 ;
			}
		}
	}
}
