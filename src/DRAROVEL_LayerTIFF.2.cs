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
			   decoder = _plane % OBIGDGFNKBCGGKIFCMMMDFCHDHDCJOODJMIE;

				if (IMNCAKPCOCMAEGHFGHEIDCPJHKKAENBIEMHD == DRAROVEL_CompressionType.G4) {
					PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].Group4DecodeLine( _line ) ;
				} else {
					if (IMNCAKPCOCMAEGHFGHEIDCPJHKKAENBIEMHD == DRAROVEL_CompressionType.G3) {
						PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].Group3DecodeLine( _line ) ;
					} else {
						if (IMNCAKPCOCMAEGHFGHEIDCPJHKKAENBIEMHD == DRAROVEL_CompressionType.RLE) {
							PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].HuffmanRLEDecodeLine( _line ) ;
						} else {
							if (IMNCAKPCOCMAEGHFGHEIDCPJHKKAENBIEMHD == DRAROVEL_CompressionType.LZW) {
								PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].LZWDecodeLine( _line, _plane ) ;
							} else {
								if (IMNCAKPCOCMAEGHFGHEIDCPJHKKAENBIEMHD == DRAROVEL_CompressionType.JPEG) {
									// The JPEG reduction factor and component setting are pushed
									// to the decoder before every line, so a change made in
									// setFileScale takes effect on the next decoded line.
									PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].JpegScale( FCIFAOLIEGIOOHNNCFBCOIGKFFCLFPAHLIFL ) ;
									PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].ComponentsJpeg( ELNOAEFHNFAJCGHHEGOMKNJIELBDDJNIHANF ) ;
									PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].JpegDecodeLine( _line, _plane ) ;
								} else {
									if (IMNCAKPCOCMAEGHFGHEIDCPJHKKAENBIEMHD == DRAROVEL_CompressionType.ZLIB) {
										PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].ZLIBDecodeLine( _line, _plane ) ;
									} else {
										// Any compression type not matched above is decoded as
										// PackBits.
										PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].PackBitsDecodeLine( _line, _plane ) ;
									}
								}
							}
						}
					}
				}
			byte[] lineBuffer = PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ decoder ].DecodeState.LineBuffer ;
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
			if ((PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF != null) && (PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF.Length > 0))
			{
				// Every decoder is freed and its slot is cleared before the array itself is
				// dropped.
				for (int i = PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF.Length - 1; i >= 0; i--)
				{
					object decoder = PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ i ];
					__Global.FreeObject( ref decoder );
					PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ i ] = (DRAROVEL_FileTIFFDecoder) decoder;
				}
				PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF = null;
			}
			OBMJKODOKGBBMHNLLLDNGENPNOCHIFKCFEJJ = null;
			DPDGKGDKFKCDAJPENBDGPDDPCOFPDCIIPKEM = null;
			// Scales are reset only in single-page mode; in pyramid mode setFileScale manages them
			// while pages are swapped.
			if (EAOMHOEBFCDBIBJHMJOOHPKJGENKOCGKHCAH == 1)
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
			if (PHHHKIEEEMEAFHACKGKCFPBCIICKLINAPHGC) {
				offset64 = ADJDHINFGMANMJCOLIIDIMKFAPAIAHCLNMLG;
				offsets[ 0 ] = offset64 ;
			} else {
				offset32 = GEAHDIAACJDOAMLNLECHFNHGEEPJLACCDMCJ;
				offsets[ 0 ] = offset32 ;
			}
			long size = LorlaRel.RTL.TStreamExtender.Size( fileStream );
			System.Collections.Generic.HashSet<long> visited = new System.Collections.Generic.HashSet<long>() ;
			visited.Add( offsets[ 0 ] ) ;
			int count = 1 ;
			while (true) {
				if (PHHHKIEEEMEAFHACKGKCFPBCIICKLINAPHGC) {
					fileStream.Position = offset64;
					fileStream.Read( ref entries64, 8 ) ;
					entries = (ushort) entries64;
				} else {
					fileStream.Position = offset32;
					fileStream.Read( ref entries, 2 ) ;
				}
				if (FBAINEHDCLMHLGDBCEPLAAEEBJPDPKBFCNDN) {
					entries = LorlaRel.RTL.__Global.Swap( entries );
				}
				if (PHHHKIEEEMEAFHACKGKCFPBCIICKLINAPHGC) {
					// The next-directory offset follows the entry count (8 bytes here, 2 in
					// classic files) and all tag entries, so it lies at offset + entries * tag
					// size + count size.
					fileStream.Position = offset64 + entries * sizeof( DRAROVEL_FileTIFF_Tag64 ) + 8 ;
					fileStream.Read( ref offset64, 8 ) ;
				} else {
					fileStream.Position = (uint)( offset32 + entries * sizeof( DRAROVEL_FileTIFF_Tag ) + 2 ) ;
					fileStream.Read( ref offset32, 4 ) ;
				}
				if (FBAINEHDCLMHLGDBCEPLAAEEBJPDPKBFCNDN) {
					offset32 = __Global.SwapLongInt( offset32 );
				}
				long next ;
				if (PHHHKIEEEMEAFHACKGKCFPBCIICKLINAPHGC)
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
					LorlaRel.RTL.__Global.SetLength<long>( ref EHNFCAPDHIBPDCPNIFAONPKJGCAPMAMOJGKM, count ) ;
					for (int i = 0; i < count; i++)
						EHNFCAPDHIBPDCPNIFAONPKJGCAPMAMOJGKM[ i ] = offsets[ i ] ;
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
			LorlaRel.RTL.__Global.SetLength<double>( ref MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB, FPagesCount ) ;
			LorlaRel.RTL.__Global.SetLength<ushort>( ref BELKKDEAFJKABKBIIMHCONLMBNBHOHLCGLBJ, FPagesCount ) ;
			LorlaRel.RTL.__Global.SetLength<bool>( ref OCHIDFGBJEGBBPJOLGJCFGMCHKFBLAHDBOOA, FPagesCount ) ;
			MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ 0 ] = 1.0 ;
			BELKKDEAFJKABKBIIMHCONLMBNBHOHLCGLBJ[ 0 ] = 1 ;
			OCHIDFGBJEGBBPJOLGJCFGMCHKFBLAHDBOOA[ 0 ] = true ;
			int maxWidth = 0 ;
			int maxHeight = 0 ;
			for (int i = 1; i <= FPagesCount - 1; i++)
			{
				setPageInternal( i + 1 );
				// Scale is this page's width relative to FBitWidth, e.g. a 512-pixel page against
				// 2048 gives 0.25.
				MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ] = 1.0 * FIFKDKJKDDLBEIOHNNCNFPHLLMICJFNADDMD / FBitWidth ;
				BELKKDEAFJKABKBIIMHCONLMBNBHOHLCGLBJ[ i ] = (ushort)( i + 1 ) ;
				// Remembers the widest page that is wider than FBitWidth, in case a later page is
				// the full-resolution one.
				if ((FIFKDKJKDDLBEIOHNNCNFPHLLMICJFNADDMD > FBitWidth) && (FIFKDKJKDDLBEIOHNNCNFPHLLMICJFNADDMD > maxWidth))
				{
					maxWidth = FIFKDKJKDDLBEIOHNNCNFPHLLMICJFNADDMD;
					maxHeight = DCEMNPMILBHBHHEJJPJBCCBCGPHEACEBGHMA;
				}
			}
			BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF = MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ FPagesCount - 1 ];

			bool sorted ;
			// Sorts scales in descending order and moves page numbers with them; the scan restarts
			// after every single swap.
			do {
				sorted = true ;
				for (int i = 0; i <= FPagesCount - 2; i++)
				{
					if (MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ] < MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i + 1 ])
					{
						double scale = MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ];
						MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ] = MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i + 1 ];
						MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i + 1 ] = scale;
						ushort page = BELKKDEAFJKABKBIIMHCONLMBNBHOHLCGLBJ[ i ];
						BELKKDEAFJKABKBIIMHCONLMBNBHOHLCGLBJ[ i ] = BELKKDEAFJKABKBIIMHCONLMBNBHOHLCGLBJ[ i + 1 ];
						BELKKDEAFJKABKBIIMHCONLMBNBHOHLCGLBJ[ i + 1 ] = page;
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
				double first = MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ 0 ];
				MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ 0 ] = 1.0 ;
				for (int i = 1; i <= FPagesCount - 1; i++)
					MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ] = MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ] / first;
				FBitHeight = maxHeight ;
				FBitWidth = maxWidth ;
			}
			bool result = true;
			for (int i = 1; i <= FPagesCount - 1; i++)
			{
				// A pyramid needs each level under 80% of the level above; 1.0 followed by 0.85
				// rejects it.
				if (MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i - 1 ] * 0.8 <= MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ])
				{
					// From the fourth entry on, a level equal to the one before it is tolerated
					// and does not break the pyramid.
					if ((i >= 3) && (MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i - 1 ] == MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ]))
						continue ;
					// Not a pyramid: the scale returns to 1.0 and the pages are treated as
					// separate images.
					BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF = 1.0 ;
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
			if (CFCDOBMPAOJNKHMFJPOOKEDDKLPCDJLECDLE)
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
			if (FAIPAJLNONFMPONMCNACNCONCLKCDNENPEKB)
			{
				if (JCPFINHOBIHHHBKMJLGJPMGPLIHLNFDHDEDN)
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
						if (CILOMLHMEIEAGGOIGDLDKHNAOIKEEGFNOALH)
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
			if (EAOMHOEBFCDBIBJHMJOOHPKJGENKOCGKHCAH > 1)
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
						for (i = 0; i < EAOMHOEBFCDBIBJHMJOOHPKJGENKOCGKHCAH - 1; i++)
						{
							if (MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i + 1 ] < scale)
								break ;
						}
						page = BELKKDEAFJKABKBIIMHCONLMBNBHOHLCGLBJ[ i ];
						BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF = MBMNKNMJOHPKICDKFANBIHPMKJBPJAINFMBB[ i ];
					}
					else
					{
						// Switches back to page 1 only if a reduced level is active.
						if (BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF != 1.0)
						{
							BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF = 1.0;
							page = 1;
						}
					}
				}
				if (FCurrentPage != page)
					setPageInternal( page );
			}
			else
			{
				if (IMNCAKPCOCMAEGHFGHEIDCPJHKKAENBIEMHD == DRAROVEL_CompressionType.JPEG)
				{
					// The decoder receives the integer part of the reduction, e.g. 4.7 becomes 4,
					// and returns the factor it will use; the layer scale is its inverse.
					FCIFAOLIEGIOOHNNCFBCOIGKFFCLFPAHLIFL = PECLNAHEIBHCCIOGJIEIGJKEDOEKFBDNNNEF[ 0 ].JpegScale( (int)LorlaRel.RTL.__Global.Trunc( _swidth / _dwidth ) ) ;
					BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF = 1.0 / FCIFAOLIEGIOOHNNCFBCOIGKFFCLFPAHLIFL;
				}
				else
				{
					FCIFAOLIEGIOOHNNCFBCOIGKFFCLFPAHLIFL = 1;
					BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF = FCIFAOLIEGIOOHNNCFBCOIGKFFCLFPAHLIFL;
				}
			}
			return BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF;
		}

		/// <summary>
		///EN: Prepare image - load TIFF information.
		///EN: </summary>
		protected internal override void setUp()
		{
			fileStream = new DRAROVEL_FileStream( Path, STREAM_READ_MODE ) ;
			fileStream.Read( ref HMDJFOOFHENHHCDLEIPLMGPMBGHHLCHPGIFE, 2 ) ;
			fileStream.Read( ref ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO, 2 ) ;
			// These two header values identify the byte order; anything else marks the file as not
			// TIFF.
			if (HMDJFOOFHENHHCDLEIPLMGPMBGHHLCHPGIFE == 18761)
			{
				FBAINEHDCLMHLGDBCEPLAAEEBJPDPKBFCNDN = false;
				EHOJPBAKDCDOHMLJFHMNFMLLCHACAGHPNHGI = true;
			}
			else
			{
				if (HMDJFOOFHENHHCDLEIPLMGPMBGHHLCHPGIFE == 19789)
				{
					FBAINEHDCLMHLGDBCEPLAAEEBJPDPKBFCNDN = true;
					EHOJPBAKDCDOHMLJFHMNFMLLCHACAGHPNHGI = true;
					// In big-endian files the version word must be swapped before it is compared
					// with 42 and 43.
					ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO = LorlaRel.RTL.__Global.Swap( ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO) ;
				}
				else EHOJPBAKDCDOHMLJFHMNFMLLCHACAGHPNHGI = false;
			}

			if (EHOJPBAKDCDOHMLJFHMNFMLLCHACAGHPNHGI)
			{
				// Version 43 means the 64-bit layout, with 8-byte offsets; any other value uses
				// the classic 4-byte offset.
				if (ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO == 42)
				PHHHKIEEEMEAFHACKGKCFPBCIICKLINAPHGC = false;
				else
				{
					if (ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO == 43)
					PHHHKIEEEMEAFHACKGKCFPBCIICKLINAPHGC = true;
					else
					PHHHKIEEEMEAFHACKGKCFPBCIICKLINAPHGC = false;
				}
				if (PHHHKIEEEMEAFHACKGKCFPBCIICKLINAPHGC)
				{
					fileStream.Read( ref HGODGFNOIJBIBHHBIKJLGNDFGKEAGMGHODME, 2 );
					fileStream.Read( ref JEDADODALIPBDFBJGNCGKJDPLEJJEAFLMHCH, 2 ) ;
					fileStream.Read( ref ADJDHINFGMANMJCOLIIDIMKFAPAIAHCLNMLG, 8 ) ;
				}
				else
				{
					fileStream.Read( ref GEAHDIAACJDOAMLNLECHFNHGEEPJLACCDMCJ, 4 );
				}
			}

			if (EHOJPBAKDCDOHMLJFHMNFMLLCHACAGHPNHGI)
			{
				FIsGridImage = false;
				FAIPAJLNONFMPONMCNACNCONCLKCDNENPEKB = false;
				PODCFKNMLNCOIMOMEKGHIHJKELOOIHBPDOGB = false;
				NDGJHEENOBDIIBPOCIPMDAPLELGNJGBGOBMK = false;
				JCPFINHOBIHHHBKMJLGJPMGPLIHLNFDHDEDN = false;
				FBandsCount = 3 ;
				if (FBAINEHDCLMHLGDBCEPLAAEEBJPDPKBFCNDN)
				{
					ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO = LorlaRel.RTL.__Global.Swap( ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO) ;
					GEAHDIAACJDOAMLNLECHFNHGEEPJLACCDMCJ = __Global.SwapLongInt(GEAHDIAACJDOAMLNLECHFNHGEEPJLACCDMCJ) ;
				}
				if ((ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO != 42) 
					&& (ABIGIGLBHIHMLKCKHKEHJGKJIBDDEFBGGFEO != 43))
				{
					EHOJPBAKDCDOHMLJFHMNFMLLCHACAGHPNHGI = false;
				}
			}
			// Depends on the first-directory offset read above and on the byte order flag.
			FPagesCount = locatePages() ;
			EAOMHOEBFCDBIBJHMJOOHPKJGENKOCGKHCAH = FPagesCount;
			BABFPAOHNBJADLLBPONCJJNKPKEGNEIGOABF = 1.0 ;
			FCurrentPage = 1 ;
			AIDKINGFLNGEECGJDDPPLPDAAJHMGGJEAGIH( FCurrentPage ) ;
			if (EHOJPBAKDCDOHMLJFHMNFMLLCHACAGHPNHGI)
			{
				IGNNOLHOPBCEPNOGHKNCEOPHAPNKHCGLDJDM = true;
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
							if (!(OCHIDFGBJEGBBPJOLGJCFGMCHKFBLAHDBOOA[ i ]))
							{
								FPagesCount--;
							}
						}
						// Leaves pyramid mode, so setFileScale no longer switches pages.
						EAOMHOEBFCDBIBJHMJOOHPKJGENKOCGKHCAH = 1;
						setPage( 1 );
					}
				}
				IGNNOLHOPBCEPNOGHKNCEOPHAPNKHCGLDJDM = false;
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
				AIDKINGFLNGEECGJDDPPLPDAAJHMGGJEAGIH( _page ) ;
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
			AIDKINGFLNGEECGJDDPPLPDAAJHMGGJEAGIH( _page ) ;
			FCurrentPage = _page;
			RecalcProjectedExtent();
		}
	}
}
