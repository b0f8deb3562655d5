namespace LorlaRel.NDK
{
/// <summary>
///EN: Layer for TIFF images (TIFF 6.0 and BigTIFF), including multi-page files.
///EN: </summary>
	public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel
	{
		/// <summary>
		///EN: Stream mode used to open the file for reading.
		///EN: </summary>
		private const uint STREAM_READ_MODE = 0 ;

		/// <summary>
		///EN: Decodes a line of the current image and copies its bytes into a buffer.
		///EN: </summary>
		///EN: <param name="_buffer">
		///EN: where read data go </param>
		///EN: <returns>
		///EN: number of bytes copied </returns>
		private int decodeLine(byte[] _buffer, int _offset, int _line, int _start, int _bytes, int _plane = -1)
		{
			int decoder ;
			if (_plane == -1)
			   decoder = 0;
			else
			   decoder = _plane % decodersCount;

				if (compressionType == DRAROVEL_CompressionType.G4) {
					decoders[ decoder ].Group4DecodeLine( _line ) ;
				} else {
					if (compressionType == DRAROVEL_CompressionType.G3) {
						decoders[ decoder ].Group3DecodeLine( _line ) ;
					} else {
						if (compressionType == DRAROVEL_CompressionType.RLE) {
							decoders[ decoder ].HuffmanRLEDecodeLine( _line ) ;
						} else {
							if (compressionType == DRAROVEL_CompressionType.LZW) {
								decoders[ decoder ].LZWDecodeLine( _line, _plane ) ;
							} else {
								if (compressionType == DRAROVEL_CompressionType.JPEG) {
									// The JPEG reduction factor and component setting are pushed
									// to the decoder before every line, so a change made in
									// setFileScale takes effect on the next decoded line.
									decoders[ decoder ].JpegScale( jpegScale ) ;
									decoders[ decoder ].ComponentsJpeg( samplesPerPixel ) ;
									decoders[ decoder ].JpegDecodeLine( _line, _plane ) ;
								} else {
									if (compressionType == DRAROVEL_CompressionType.ZLIB) {
										decoders[ decoder ].ZLIBDecodeLine( _line, _plane ) ;
									} else {
										// Any compression type not matched above is decoded as
										// PackBits.
										decoders[ decoder ].PackBitsDecodeLine( _line, _plane ) ;
									}
								}
							}
						}
					}
				}
			byte[] lineBuffer = decoders[ decoder ].DecodeState.LineBuffer ;
			// No bounds are checked here; the caller must keep _start + _bytes within the decoded
			// line buffer and _offset + _bytes within _buffer.
			for (int i = 0; i < _bytes; i++)
				_buffer[ _offset + i ] = lineBuffer[ _start + i ] ;
			return _bytes ;
		}

		/// <summary>
		///EN: Releases decoders, tags and the file stream of the current page.
		///EN: </summary>
		private void closeImage()
		{
			if ((decoders != null) && (decoders.Length > 0))
			{
				// Every decoder is freed and its slot is cleared before the array itself is
				// dropped.
				for (int i = decoders.Length - 1; i >= 0; i--)
				{
					object decoder = decoders[ i ];
					__Global.FreeObject( ref decoder );
					decoders[ i ] = (DRAROVEL_FileTIFFDecoder) decoder;
				}
				decoders = null;
			}
			tiffTags = null;
			stripInfos = null;
			// Scales are reset only in single-page mode; in pyramid mode setFileScale manages them
			// while pages are swapped.
			if (pyramidPagesCount == 1)
			{
				scaleX =0.0 ;
				scaleY =0.0 ;
			}
			FCellWidth = 0 ;
			FCellHeight = 0 ;
			object stream = fileStream;
			__Global.FreeObject( ref stream );
			fileStream = (DRAROVEL_BaseStream) stream;
		}

		/// <summary>
		///EN: Locates all pages (image directories) in TIFF 6.0 and 64-bit TIFF files
		///EN: and stores their offsets.
		///EN: </summary>
		///EN: <returns>
		///EN: number of pages </returns>
		private unsafe int locatePages()
		{
			ushort entries = 0 ;
			uint offset32 = 0 ;
			long offset64 = 0 ;
			long entries64 = 0 ;
			// Room for 100 directory offsets to start with; it grows by doubling further down.
			long[] offsets = new long[ 100 ];
			if (isBigTiff) {
				offset64 = firstIfdOffset64;
				offsets[ 0 ] = offset64 ;
			} else {
				offset32 = firstIfdOffset;
				offsets[ 0 ] = offset32 ;
			}
			long size = LorlaRel.RTL.TStreamExtender.Size( fileStream );
			System.Collections.Generic.HashSet<long> visited = new System.Collections.Generic.HashSet<long>() ;
			visited.Add( offsets[ 0 ] ) ;
			int count = 1 ;
			while (true) {
				if (isBigTiff) {
					fileStream.Position = offset64;
					fileStream.Read( ref entries64, 8 ) ;
					entries = (ushort) entries64;
				} else {
					fileStream.Position = offset32;
					fileStream.Read( ref entries, 2 ) ;
				}
				if (isBigEndian) {
					entries = LorlaRel.RTL.__Global.Swap( entries );
				}
				if (isBigTiff) {
					// The next-directory offset follows the entry count (8 bytes here, 2 in
					// classic files) and all tag entries, so it lies at offset + entries * tag
					// size + count size.
					fileStream.Position = offset64 + entries * sizeof( DRAROVEL_FileTIFF_Tag64 ) + 8 ;
					fileStream.Read( ref offset64, 8 ) ;
				} else {
					fileStream.Position = (uint)( offset32 + entries * sizeof( DRAROVEL_FileTIFF_Tag ) + 2 ) ;
					fileStream.Read( ref offset32, 4 ) ;
				}
				if (isBigEndian) {
					offset32 = __Global.SwapLongInt( offset32 );
				}
				long next ;
				if (isBigTiff)
					next = offset64 ;
				else
					next = offset32 ;
				// The chain ends on a zero offset, an offset past the end of the file, or one
				// already visited; the visited set keeps a directory chain that loops back from
				// running forever.
				if ((next <= 0) || (next > size) || !visited.Add( next ))
				{
					// Only the offsets actually found are kept, the first directory included, so
					// the result is never below 1.
					LorlaRel.RTL.__Global.SetLength<long>( ref pageOffsets, count ) ;
					for (int i = 0; i < count; i++)
						pageOffsets[ i ] = offsets[ i ] ;
					return count ;
				}
				if (count >= offsets.Length)
					System.Array.Resize( ref offsets, offsets.Length * 2 ) ;
				offsets[ count ] = next ;
				count = count + 1;
			}
		}

		/// <summary>
		///EN: Calculates scales of all pages and sorts pages by scale.
		///EN: </summary>
		///EN: <returns>
		///EN: True if the pages form a pyramid of reduced images. </returns>
		private bool prepareOverviews()
		{
			LorlaRel.RTL.__Global.SetLength<double>( ref pageScales, FPagesCount ) ;
			LorlaRel.RTL.__Global.SetLength<ushort>( ref pageNumbers, FPagesCount ) ;
			LorlaRel.RTL.__Global.SetLength<bool>( ref pageFlags, FPagesCount ) ;
			pageScales[ 0 ] = 1.0 ;
			pageNumbers[ 0 ] = 1 ;
			pageFlags[ 0 ] = true ;
			int maxWidth = 0 ;
			int maxHeight = 0 ;
			for (int i = 1; i <= FPagesCount - 1; i++)
			{
				setPageInternal( i + 1 );
				// Scale is this page's width relative to FBitWidth, e.g. a 512-pixel page against
				// 2048 gives 0.25.
				pageScales[ i ] = 1.0 * imageWidth / FBitWidth ;
				pageNumbers[ i ] = (ushort)( i + 1 ) ;
				// Remembers the widest page that is wider than FBitWidth, in case a later page is
				// the full-resolution one.
				if ((imageWidth > FBitWidth) && (imageWidth > maxWidth))
				{
					maxWidth = imageWidth;
					maxHeight = imageHeight;
				}
			}
			pageScale = pageScales[ FPagesCount - 1 ];

			bool sorted ;
			// Sorts scales in descending order and moves page numbers with them; the scan restarts
			// after every single swap.
			do {
				sorted = true ;
				for (int i = 0; i <= FPagesCount - 2; i++)
				{
					if (pageScales[ i ] < pageScales[ i + 1 ])
					{
						double scale = pageScales[ i ];
						pageScales[ i ] = pageScales[ i + 1 ];
						pageScales[ i + 1 ] = scale;
						ushort page = pageNumbers[ i ];
						pageNumbers[ i ] = pageNumbers[ i + 1 ];
						pageNumbers[ i + 1 ] = page;
						sorted = false ;
						break ;
					}
				}
			} while (!sorted);

			// When some page was larger than the first, scales are divided by the top scale so the
			// largest image is 1.0 and its size becomes the layer size, e.g. 0.5 and 0.25 become
			// 1.0 and 0.5.
			if (maxWidth > 0)
			{
				double first = pageScales[ 0 ];
				pageScales[ 0 ] = 1.0 ;
				for (int i = 1; i <= FPagesCount - 1; i++)
					pageScales[ i ] = pageScales[ i ] / first;
				FBitHeight = maxHeight ;
				FBitWidth = maxWidth ;
			}
			bool result = true;
			for (int i = 1; i <= FPagesCount - 1; i++)
			{
				// A pyramid needs each level under 80% of the level above; 1.0 followed by 0.85
				// rejects it.
				if (pageScales[ i - 1 ] * 0.8 <= pageScales[ i ])
				{
					// From the fourth entry on, a level equal to the one before it is tolerated
					// and does not break the pyramid.
					if ((i >= 3) && (pageScales[ i - 1 ] == pageScales[ i ]))
						continue ;
					// Not a pyramid: the scale returns to 1.0 and the pages are treated as
					// separate images.
					pageScale = 1.0 ;
					result = false ;
					break ;
				}
			}
			return result;
		}

		/// <summary>
		///EN: Prepares the altitude map table; for DTED data the Z range is calculated first.
		///EN: </summary>
		protected internal override void prepAltitudeMapTbl()
		{
			if (FUpdateExtent)
			{
				prepareMinMaxZ( -1 );
			}
			base.prepAltitudeMapTbl();
		}


		/// <summary>
		///EN: Delegated GetLineFunc depending on actual bitmap.
		///EN: </summary>
		protected internal override void setLineFuncAddr(ref T_GetLineFunc _func)
		{
			if (FIsNativeGridImage)
			{
				if (FIsFloat64)
				_func = new T_GetLineFunc( getGridLine64 );
				else
				_func = new T_GetLineFunc( getGridLine );
			}
			else
			{
				if (realBitCount == 8)
				_func = new T_GetLineFunc( get8BLine );
				else
				{
					if (FIsGridImage && is48BitsPerPixel)
					_func = new T_GetLineFunc( getGridLine48 );
					else
					{
						if (!isPlanar)
						_func = new T_GetLineFunc( getLine );
						else
						_func = new T_GetLineFunc( getLine2 );
					}
				}
			}
		}

		/// <summary>
		///EN: Modifies FCurrentPage depending on passed scale
		///EN: in projected units/pixel.Calculates scale (in TIFF units/pixel)
		///EN: of the loaded source image; result is used in conversion
		///EN: map-to-image coordinates.
		///EN: </summary>
		protected internal override double setFileScale(double _dwidth, double _swidth)
		{
			// Pyramid mode, where the page is chosen by zoom rather than by the user.
			if (pyramidPagesCount > 1)
			{
				int page = FCurrentPage;
				if (_swidth != 0.0)
				{
					double scale = _dwidth / _swidth ;
					// Only zooming out uses reduced levels; a ratio of 1 or more, or negative,
					// falls through to full resolution.
					if ((scale > 0.0) && (scale < 1.0))
					{
						int i ;
						// Stops at the smallest level still at least as large as the requested
						// scale; with levels 1.0, 0.5, 0.25 and a request of 0.3 it picks 0.5.
						for (i = 0; i < pyramidPagesCount - 1; i++)
						{
							if (pageScales[ i + 1 ] < scale)
								break ;
						}
						page = pageNumbers[ i ];
						pageScale = pageScales[ i ];
					}
					else
					{
						// Switches back to page 1 only if a reduced level is active.
						if (pageScale != 1.0)
						{
							pageScale = 1.0;
							page = 1;
						}
					}
				}
				if (FCurrentPage != page)
					setPageInternal( page );
			}
			else
			{
				if (compressionType == DRAROVEL_CompressionType.JPEG)
				{
					// The decoder receives the integer part of the reduction, e.g. 4.7 becomes 4,
					// and returns the factor it will use; the layer scale is its inverse.
					jpegScale = decoders[ 0 ].JpegScale( (int)LorlaRel.RTL.__Global.Trunc( _swidth / _dwidth ) ) ;
					pageScale = 1.0 / jpegScale;
				}
				else
				{
					jpegScale = 1;
					pageScale = jpegScale;
				}
			}
			return pageScale;
		}

		/// <summary>
		///EN: Prepare image - load TIFF information.
		///EN: </summary>
		protected internal override void setUp()
		{
			fileStream = new DRAROVEL_FileStream( Path, STREAM_READ_MODE ) ;
			fileStream.Read( ref byteOrderMark, 2 ) ;
			fileStream.Read( ref tiffVersion, 2 ) ;
			// These two header values identify the byte order; anything else marks the file as not
			// TIFF.
			if (byteOrderMark == 18761)
			{
				isBigEndian = false;
				isValidTiff = true;
			}
			else
			{
				if (byteOrderMark == 19789)
				{
					isBigEndian = true;
					isValidTiff = true;
					// In big-endian files the version word must be swapped before it is compared
					// with 42 and 43.
					tiffVersion = LorlaRel.RTL.__Global.Swap( tiffVersion) ;
				}
				else isValidTiff = false;
			}

			if (isValidTiff)
			{
				// Version 43 means the 64-bit layout, with 8-byte offsets; any other value uses
				// the classic 4-byte offset.
				if (tiffVersion == 42)
				isBigTiff = false;
				else
				{
					if (tiffVersion == 43)
					isBigTiff = true;
					else
					isBigTiff = false;
				}
				if (isBigTiff)
				{
					fileStream.Read( ref bigTiffOffsetSize, 2 );
					fileStream.Read( ref bigTiffReserved, 2 ) ;
					fileStream.Read( ref firstIfdOffset64, 8 ) ;
				}
				else
				{
					fileStream.Read( ref firstIfdOffset, 4 );
				}
			}

			if (isValidTiff)
			{
				FIsGridImage = false;
				FIsNativeGridImage = false;
				FIsFloat16 = false;
				FIsUInt16 = false;
				FIsFloat64 = false;
				FBandsCount = 3 ;
				if (isBigEndian)
				{
					firstIfdOffset = __Global.SwapLongInt(firstIfdOffset) ;
				}
				if ((tiffVersion != 42) 
					&& (tiffVersion != 43))
				{
					isValidTiff = false;
				}
			}
			// Depends on the first-directory offset read above and on the byte order flag.
			FPagesCount = locatePages() ;
			pyramidPagesCount = FPagesCount;
			pageScale = 1.0 ;
			FCurrentPage = 1 ;
			openPage( FCurrentPage ) ;
			if (isValidTiff)
			{
				isScanningPages = true;
				if (FPagesCount > 1)
				{
					// A pyramid is shown as a single page whose levels are picked by zoom in
					// setFileScale.
					if (prepareOverviews())
					{
						FPagesCount = 1;
					}
					else
					{
						int lastPage = FPagesCount - 1;
						for (int i = 1; i <= lastPage; i++)
						{
							// Pages are counted only when their flag is set; apart from the first
							// page, prepareOverviews leaves every flag false.
							if (!(pageFlags[ i ]))
							{
								FPagesCount--;
							}
						}
						// Leaves pyramid mode, so setFileScale no longer switches pages.
						pyramidPagesCount = 1;
						setPage( 1 );
					}
				}
				isScanningPages = false;
				if (__Global.SafeFileExists( Path ))
				{
					FAge = __Global.GisFileAge( Path ) ;
				}
			}
		}

		/// <summary>
		///EN: Applies the page selected in the layer parameters.
		///EN: </summary>
		protected internal override void setupParams()
		{
			if (FPagesCount > 1)
			{
				if (
					//can process the page
					(Params.Pixel.Page > 0) && ( Params.Pixel.Page <= FPagesCount) 
					//page has changed
					&& (Params.Pixel.Page != FCurrentPage)
				)
				{
					setPage( Params.Pixel.Page ) ;
				}
			}
			base.setupParams();
		}

		/// <summary>
		///EN: Use it to manually select a page to be processed.
		///EN: </summary>
		protected override void setPage(int _page)
		{
			// Out-of-range page numbers and the page already loaded are ignored.
			if (  (_page <= PagesCount) && (_page >= 1) &&  ( FCurrentPage != _page )  )
			{
				closeImage() ;
				FBitWidth = 0;
				openPage( _page ) ;
				FCurrentPage = _page ;
				RecalcProjectedExtent();
			}
		}

		/// <summary>
		///EN: Internal use only.
		///EN: Use it to manually select a page to be processed.
		///EN: </summary>
		protected internal void setPageInternal(int _page)
		{
			// Unlike setPage, there is no range or same-page check here, so the page is always
			// reloaded; prepareOverviews relies on this to visit every page.
			closeImage() ;
			openPage( _page ) ;
			FCurrentPage = _page;
			RecalcProjectedExtent();
		}
	}
}
