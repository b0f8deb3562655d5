/*
 * Reads TIFF raster pixel data from strips or tiles through a file stream: single values, row
 * segments, and a sampled scan for the Z range. It also handles the layer's open and close
 * lifecycle and GeoTIFF key metadata. getNativeLine does the core work for native grids. It loads
 * a row segment into a typed cache array (FData32, FDataInt, FData64, FData16 or FData), records
 * the cached row in FLineNr, and copies the values into the caller's buffer. getNativeValue and
 * prepareMinMaxZ call it and then read the cache arrays directly. Alive opens the stream before
 * reads, and Dormant frees the decoders and the stream.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.IO;

    using LorlaRel.RTL;


    public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel
    {

        /// <summary>
        /// Scans a sample of rows and widens FMinZ and FMaxZ, skipping cells equal to FNoDataValue.
        /// A zoom in (0,1] picks round(FBitHeight*zoom) rows, with a minimum of 1. Any other zoom
        /// uses all rows, capped at 300.
        /// </summary>
        protected internal void prepareMinMaxZ(double _zoom=-1) {
              // The stream must be open before getNativeLine reads from it.
              Alive();
              FUpdateExtent = false;
              int rows;
              
              if (_zoom > 0 && _zoom <= 1) {
                  rows = (int)LorlaRel.RTL.__Global.Round(FBitHeight * _zoom);
                  if (rows == 0)
                      rows = 1;
              }
              else if (FBitHeight < 300)
                  rows = FBitHeight;
              else
                  rows = 300;

              float [] vSingle = null;

              int i, j, k;

              // Rows are spread evenly over the image. For example, FBitHeight 1200 with 300 rows
              // gives a step of 4, so rows 0, 4, …, 1196 are read.
              double step = (1.0 * FBitHeight) / rows ;

              for (i = 0; i <= rows - 1; i++) {
                  k = (int)LorlaRel.RTL.__Global.Trunc(i * step);
                  // A null buffer makes getNativeLine only fill the typed cache arrays, which the
                  // branches below then inspect.
                  getNativeLine( ref vSingle, k, 0, FBitWidth);

                  #region findMinMaxZ

                  if (FData32 != null) {
                      for (j = 0; j <= FBitWidth - 1; j++) {

                          if (FData32[j] != FNoDataValue) {

                              // A float at or beyond ±3.4e38 is treated as the fill value: it
                              // becomes the new no-data value and is pushed to the pixel
                              // parameters instead of entering the range.
                              if (FData32[j] <= -3.4e+38f ||
                                  FData32[j] >= 3.4e+38f
                                  ) {
                                  FNoDataValue = FData32[j] ;
                                  Params.Pixel.GridNoValue = FNoDataValue;
                              }
                              else if (FData32[j] < FMinZ) FMinZ = FData32[j];
                              else if (FData32[j] > FMaxZ) FMaxZ = FData32[j];
                          }
                      }
                  } else if (FDataInt != null) {
                      for (j = 0; j <= FBitWidth - 1; j++) {
                          if ((float)FDataInt[j] != FNoDataValue) {

                              // Integer cells at the extreme ends of the Int32 range are skipped
                              // entirely and do not change the no-data value.
                              if (FDataInt[j] <= -2147483647 ||
                                  FDataInt[j] >= Int32.MaxValue
                                  ) {
                                  continue;
                              }

                              if ((float)FDataInt[j] < FMinZ) FMinZ = FDataInt[j];
                              else if ((float)FDataInt[j] > FMaxZ) FMaxZ = FDataInt[j];
                          }
                      }
                  } else if (FData64 != null) {
                      for (j = 0; j <= FBitWidth - 1; j++) {

                          if (FData64[j] != FNoDataValue) {

                              if (FData64[j] <= -3.4e+38 ||
                                  FData64[j] >= 3.4e+38
                                  ) {
                                  FNoDataValue = (float)FData64[j] ;
                                  Params.Pixel.GridNoValue = FNoDataValue;
                              }
                              else if (FData64[j] < FMinZ) FMinZ = (float)FData64[j];
                              else if (FData64[j] > FMaxZ) FMaxZ = (float)FData64[j];
                          }
                      }
                  } else if (FIsFloat16) {
                      for (j = 0; j <= FBitWidth - 1; j++) {
                          // Half-float cells count only when strictly above the no-data value.
                          // getNativeLine raises every value below the rounded no-data value up to
                          // it, so those cells drop out here.
                          if ((float)FData16[j] > FNoDataValue) {
                              if ((float)FData16[j] < FMinZ) FMinZ = FData16[j];
                              else if ((float)FData16[j] > FMaxZ) FMaxZ = FData16[j];
                          }
                      }
                  } else {
                      for (j = 0; j <= FBitWidth - 1; j++) {
                          if ((float)FData[j] != FNoDataValue) {
                              if ((float)FData[j] < FMinZ) FMinZ = FData[j];
                              else if ((float)FData[j] > FMaxZ) FMaxZ = FData[j];
                          }
                      }
                  }
                  #endregion findMinMaxZ
              }

        }

        /// <summary>
        /// Returns the raw value at a pixel in _ar and returns false when it equals FNoDataValue.
        /// For 48-bit images it fills _ar[0..2] instead and returns true.
        /// </summary>
        protected internal override bool getNativeValue( System.Drawing.Point _pt, Double[] _ar )
        {
            bool Result = true;
            long   position;
            int     sliceNo,
                    i;
            ushort[] bw;
            float[] lineBuf = null;
            int idx = 0;

            bw     = new ushort[3];

            if ( IsNativeGridImage )
            {
                LorlaRel.RTL.__Global.SetLength( ref lineBuf, FCellWidth );
                // On a cache miss, only the single cell is read. It lands at cache index 0, so idx
                // stays 0. On a hit, the whole row is cached and X indexes it directly.
                if ( FLineNr != _pt.Y )
                {
                    getNativeLine( ref lineBuf, _pt.Y, _pt.X, 1 );
                }
                else
                {
                    idx = _pt.X;
                }

                // The type test order here puts FData16 before FDataInt and FData64, unlike
                // getNativeLine's order.
                if ( FData32 != null )
                {
                    _ar[0] = FData32[ idx ];
                }
                else if ( FData16 != null )
                {
                    _ar[0] = FData16[ idx ];
                }
                else if ( FDataInt != null )
                {
                    _ar[0] = FDataInt[ idx ];
                }
                else if ( FData64 != null )
                {
                    _ar[0] = FData64[ idx ];
                }
                else {
					_ar[0] = FData[ idx ];
                }

                if ( _ar[0] == FNoDataValue )
                    Result = false ;

               lineBuf = null ;
               return Result ;
            }

            try
            {
               if( FIsGridImage )
               {
                 LorlaRel.RTL.__Global.SetLength( ref lineBuf, FCellWidth );
                 // Reads the whole row through the base class. The pixel is taken only when the
                 // returned count reaches X.
                 int linesRead = base.getNativeLine( ref lineBuf, _pt.Y, 0, FCellWidth );
                 if( linesRead >= _pt.X )
                 {
                     _ar[ 0 ] = lineBuf[ _pt.X ];
                     if (_ar[0] == FNoDataValue)
                        Result = false;
                 }
                 else {
                     Result = false;
                 }
                 lineBuf = null ;
               }
               else if ( is48BitsPerPixel )
               {
                    // Strip arithmetic example: with rowsPerStrip 16 and Y 35, the pixel is in
                    // strip 2, row 3. The offset is that row's byte start plus 6 bytes for each
                    // preceding pixel (three 16-bit samples each).
                    sliceNo   = _pt.Y / rowsPerStrip;
                    i         = _pt.Y % rowsPerStrip;
                    position  = stripInfos[sliceNo].StripOffsets
                              + ( 2 * realLineWidth * i ) + ( 6 * _pt.X);
                    fileStream.Position = position ;
                    fileStream.Read( ref bw[0], 2 );
                    fileStream.Read( ref bw[1], 2 );
                    fileStream.Read( ref bw[2], 2 );

                    // The three 16-bit samples are stored in reverse read order.
                    _ar[0] = bw[2];
                    _ar[1] = bw[1];
                    _ar[2] = bw[0];
               }
            }
            catch
            {
               // Any failure on the non-native path surfaces as a file-read error for this layer's
               // path.
               throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), this.Path, 0 );
            }

            return Result ;
        }
        /// <summary>
        /// Reads _count cells of row _linenr starting at column _startIdx into _buffer and returns
        /// the number of values delivered. For 48-bit non-grid images, _buffer receives 3*_count
        /// samples. It returns 0 when _buffer is null outside the native-grid path.
        /// </summary>
        protected internal override int getNativeLine(ref float[] _buffer,
            int _linenr,
            int _startIdx,
            int _count
        )
        {
            long position, position1, position2, position3;
            int sliceNo, i, k, j, tmp_bytes, tot_lines, kcor, bias, nslice1, nslice0, nslice, rowNo ;
            int lineBytes = 0 ;
            UInt16[] bw = null ;
            float[] data32;
            int line, startIdx, count;
			byte[] buff = null;
			int rres = 0;

			try {
				data32 = _buffer;
				line = _linenr;
				startIdx = _startIdx;
				count = _count;
				tot_lines = count;
				i = startIdx;

				if ( IsNativeGridImage ) {
					// A cached full row is indexed by startIdx. Freshly read data always starts at
					// cache index 0, because j begins at 0.
					int cacheOff = ( FLineNr == line ) ? startIdx : 0;
					if ( FLineNr != line ) {
						if ( isTiled ) {
							// nslice0 and the first nslice1 are the first and last tile columns
							// touched. For example, tileWidth 256, startIdx 300 and count 400 give
							// columns 1 to 2, so nslice is 2 and i becomes 44.
							nslice0 = i / tileWidth ;
							nslice1 = ( i + tot_lines - 1 ) / tileWidth ;
							nslice  = nslice1 - nslice0 + 1 ;
							rowNo   = line % tileHeight;
							// nslice1 is reused as the index of the first tile in this tile row,
							// that is, (line / tileHeight) * tilesAcross.
							nslice1 = line / tileHeight;
							nslice1 *= tilesAcross;
							i       %= tileWidth;
						}
						else {
							nslice1 = 0 ;
							nslice0 = 0 ;
							rowNo   = 0;
							nslice  = 1 ;
						}

						if ( FData32 != null )
						{
						   // tmp_bytes is the byte offset of column i within a tile row or strip
						   // row, and bias is the byte length of one tile row. Both use the cell
						   // size: 4, 8 or 2 bytes.
						   tmp_bytes = i * 4;
						   bias      = tileWidth * 4;
						}
						else if ( FDataInt != null )
						{
						   tmp_bytes = i * 4;
						   bias      = tileWidth * 4;
						}
						else if ( FData64 != null )
						{
						   tmp_bytes = i * 8;
						   bias      = tileWidth * 8;
						}
						else {
							tmp_bytes = i * 2;
							bias      = tileWidth * 2;
						}

						j = 0 ;

						for ( k = 0; k <= nslice - 1; k++ ) {
							if ( isTiled )
							{
								sliceNo = nslice1 + nslice0 + k ;
								position = stripInfos[sliceNo].StripOffsets + bias * rowNo + tmp_bytes;
								// Only the first tile starts mid-row; later tiles are read from
								// their column 0.
								tmp_bytes = 0;
								// Per-tile cell counts for the example above: the first tile gets
								// 256-44 = 212, middle tiles get tileWidth, and the last gets
								// 400-212 = 188. A single tile gets the full _count.
								if (k == nslice - 1) {
									tot_lines = _count - j ;
								}
								else
								{
									if (k == 0)
									{
										tot_lines = tileWidth - i;
									}
									else
									{
										tot_lines = tileWidth;
									}
								}
							}
							else {
								if ( FData32 != null )
								    lineBytes = FBitWidth * 4;
								else if ( FDataInt != null )
								    lineBytes = FBitWidth * 4;
								else if ( FData64 != null )
								    lineBytes = FBitWidth * 8;
								else
								    lineBytes = FBitWidth * 2;

								tot_lines = _count;
								sliceNo = line / rowsPerStrip;
								rowNo = line % rowsPerStrip;
								// In a strip, the row's position is the strip offset plus whole
								// preceding rows plus the start column's byte offset.
								position = stripInfos[sliceNo].StripOffsets + (uint)(lineBytes * rowNo) + tmp_bytes;
							}

							fileStream.Position = position;

							// Compressed grids other than half-float decode through
							// readCompressedGridSlice. Uncompressed cells are read one element at
							// a time into the cache at j.
							if ( FIsCompressed && !FIsFloat16 )
								readCompressedGridSlice( sliceNo, rowNo, position, j, tot_lines ) ;
							else if ( FData32 != null ) {
								for( i=0; i<tot_lines; i++)
									fileStream.Read( ref FData32[j + i], 4 );
							}
							else if ( FDataInt != null ) {
								for( i=0; i<tot_lines; i++)
									fileStream.Read( ref FDataInt[j + i], 4 );
							}
							else if ( FData64 != null ) {
								for( i=0; i<tot_lines; i++)
									fileStream.Read( ref FData64[j + i], 8 );
							}
							else if ( FIsFloat16 ) {
								if ( FIsCompressed ) {
									buff = new byte[ lineBytes ];
									decodeLine( buff, 0, line, startIdx*2, lineBytes, -1 );
									for( i=0; i<lineBytes/2; i++)
										FData16[ i ] = System.BitConverter.ToInt16( buff, i * 2 );
								}
								else {
									for( i=0; i<tot_lines; i++)
										fileStream.Read( ref FData16[j + i], 2 );
								}
								// Half-float values below the rounded no-data value are clamped to
								// it over the requested count.
								for( i=0; i<count; i++)
								{
								   kcor = (int)LorlaRel.RTL.__Global.Round(FNoDataValue) ;
								   if (FData16[i] < kcor)
								       FData16[i] = (Int16)kcor ;
								}
							}
							else {
								for( i=0; i<tot_lines; i++)
									fileStream.Read( ref FData[ j + i ], 2 );
							}

							// j tracks how many cells have been placed so far, so the next tile's
							// cells follow on in the cache.
							j += tot_lines ;
						}

						// Conversion to little-endian runs once for all the cells gathered from
						// the tiles.
						if ( isBigEndian )
							convertLineToLE();

						// A row counts as cached only when a full row width was read. Partial
						// reads reset FLineNr so the next call reads again.
						if ( count == FCellWidth )
							FLineNr = line ;
						else
							FLineNr = -1;
					}

					if ( data32 != null ) {
						rres = count ;
						if ( FData32 != null) {
							for( i=0; i<count; i++)
								data32[i] = FData32[cacheOff + i];
						}
						else if ( FDataInt != null) {
							for( i=0; i<count; i++)
							   data32[i] = FDataInt[cacheOff + i];
						}
						else if ( FData64 != null) {
							for( i=0; i<count; i++)
								data32[i] = (float)FData64[cacheOff + i];
						}
						else if ( FIsFloat16 ) {
							for( i=0; i<count; i++)
							  data32[i] = FData16[cacheOff + i];
						}
						else {
							for( i=0; i<count; i++)
							  data32[i] = FData[cacheOff + i];
						}
					}
                }
                else if (data32 != null)
                {
                    if (FIsGridImage)
                    {
                        if (is48BitsPerPixel)
                            rres = getNativeLine48(ref data32, line, startIdx, count);
                        else
                            rres = base.getNativeLine(ref data32, line, startIdx, count);
                    }
                    else if (is48BitsPerPixel)
                    {
                        rres = count;
                        sliceNo = line / rowsPerStrip;
                        i = line % rowsPerStrip;
                        // Each pixel has three 16-bit samples, so both the read and the caller's
                        // buffer need 3*count entries.
                        LorlaRel.RTL.__Global.SetLength(ref bw, count * 3);

                        position1 = stripInfos[sliceNo].StripOffsets;
                        // The byte offset is built from the strip start, the row within the strip
                        // (2 * realLineWidth bytes per row) and 6 bytes per skipped pixel.
                        position2 = 2 * realLineWidth * i;
                        position3 = 6 * startIdx;
                        position = position1 + position2 + position3;
                        fileStream.Position = position;

                        for (i = 0; i <= 3 * count - 1; i++)
                            fileStream.Read(ref bw[i], 2);

                        // Samples are swapped to host order when the file is big-endian.
                        if (isBigEndian)
                        {
                            for (i = 0; i <= 3 * count - 1; i++)
                                data32[i] = LorlaRel.RTL.__Global.Swap(bw[i]);
                        }
                        else
                        {
                            for (i = 0; i <= 3 * count - 1; i++)
                                data32[i] = bw[i];
                        }
                        bw = null;
                    }
                }
			}
			catch {
               throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 );
            }
            return rres ;

        }

         
        /// <summary>
        /// Calls Dormant first to release the decoders and the stream, then drops the
        /// coordinate-system references before the base teardown.
        /// </summary>
        protected override void doDestroy() {
            Dormant();

            FCSUnits = null ;
            FCSDatum = null ;
            FCSSpheroid = null ;
            FCSPrimeMeridian = null ;
            FFilterFieldsTmp = null ;

            base.doDestroy();
        }
        public DRAROVEL_LayerTIFF()
        {
            FPixelSize = 1;
            planarConfig = 1;
            // Adds Importable to whatever subtypes the base constructor set.
            FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.Importable ));
        }

        /// <inheritdoc/>
        public override void Alive()
        {
            // A stream is opened only when none exists and the file is uncompressed or
            // FUseFileStream is set. That path returns before ReadMetadata. Otherwise, compressed
            // files re-read their metadata on each call.
            if ( ( fileStream == null ) && ( !FIsCompressed || FUseFileStream ) )
            {
               fileStream = new DRAROVEL_FileStream( Path ) ;
               return ;
            }
            if ( FIsCompressed )
                ReadMetadata();
        }

        /// <inheritdoc/>
        public override void Dormant()
        {
           int i ;
           object obj ;

           if ( decoders != null && decoders.Length > 0 ) {
              // Decoders are freed from last to first, and the array is then cleared.
              for (i = decoders.Length - 1; i >= 0; i--)
              {
                 obj = decoders[i] ;
                 __Global.FreeObject( ref obj ) ;
              }

              decoders = null ;
           }
            // FreeObject takes the stream by reference, and whatever it leaves in the variable is
            // written back to fileStream.
            obj = fileStream ;
            __Global.FreeObject( ref obj ) ;
            fileStream = (DRAROVEL_BaseStream)obj ;
            base.Dormant();
        }
        
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
        	return MetaClass.fInstance;
        }

        #region Private

        /// <summary>
        /// Writes the 0xFF byte that starts every JPEG marker.
        /// </summary>
        private
        void writeJpegMarker( byte[]  _buf, ref int _bufPtr )
        {
            _buf[_bufPtr] = 255;
            _bufPtr++ ;
        }

        private
        void writeJpegWord( ushort  _val, byte[]  _buf, ref int _bufPtr )
        {
            // Writes the value high byte first, as JPEG requires. For example, 0x1234 is written
            // as 0x12 then 0x34.
            _buf[_bufPtr]  = (byte)((_val >> 8));
            _bufPtr++;
            _buf[_bufPtr] = (byte)_val;
            _bufPtr++;
        }

        private
        int countHuffmanValues( byte[]  codebuf )
        {
            int     i, counter;

            counter = 0 ;
            // The first 16 bytes of a JPEG Huffman table give the number of codes of each length
            // from 1 to 16. Their sum is the number of symbol values that follow, so codebuf needs
            // at least 16 bytes.
            for (i = 0; i <= 15; i++)
                counter = counter + codebuf[i];
            return counter ;

        }

        private
        ushort readUInt16()
        {
            ushort Result = 0;

            // Reads two bytes and swaps them when the file is big-endian.
            fileStream.Read(ref Result, 2);

            if (isBigEndian) Result = LorlaRel.RTL.__Global.Swap(Result);

            return Result;
        }

        private
        Double readFloat() {
          // Reads an eight-byte double in the file's byte order.
          if (isBigEndian) return readDoubleBE();
          else return readDoubleLE() ;
        }

        private
        double readFloat( double[] ArrayTag,
                                   uint[]   GeoKeyDirectoryTag,
                                   int      _index
        )
        {
            double  Result ;
            uint    pos ;

            // A GeoKey directory entry is four values: key ID, tag location, count, and value or
            // offset. Index+3 is the offset into the double parameters array, and both lookups are
            // bounds-checked.
            if ( ( _index < 0 ) || ( _index + 3 >= GeoKeyDirectoryTag.Length ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), this.Path, 0 );
            pos = GeoKeyDirectoryTag[ _index + 3 ];
            if ( ( ArrayTag == null ) || ( pos >= (uint)ArrayTag.Length ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), this.Path, 0 );
            Result = ArrayTag[ (int)pos ];
            return Result ;
        }

        private
        int readTagValue( uint[]   ArrayTag,
                              int      _index
        )
        {
            int  Result ;

            if ( ( _index < 0 ) || ( _index + 3 >= ArrayTag.Length ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), this.Path, 0 );
            // Returns the fourth value of the entry directly, as for keys whose value is stored
            // inline.
            Result = (int)ArrayTag[ _index + 3 ] ;
            return Result ;
        }

        private
        string readTagString( string     ArrayTag,
                                 uint[]     GeoKeyDirectoryTag,
                                 int        _index
        )
        {
            string   Result ;

            if ( ( _index < 0 ) || ( _index + 3 >= GeoKeyDirectoryTag.Length ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), this.Path, 0 );
            // Uses the entry's offset and count to take count minus one characters of the ASCII
            // parameters string, leaving out the last character of the key's slice.
            Result = LorlaRel.RTL.__Global.Copy( ArrayTag, (int)( GeoKeyDirectoryTag[ _index + 3 ] + 1 ), (int)( GeoKeyDirectoryTag[ _index + 2 ] - 1 ) );
            return Result ;
        }

        private
        void UpdateMDS( string _code,
                            double _val
        )
        {
            // Each UpdateMDS call appends a "<geokey>code<value>value" record to FFileInfoGeoTIFF.
            // Doubles are formatted with DotFloatToStr.
            FFileInfoGeoTIFF = FFileInfoGeoTIFF + "<geokey>" + _code + "<value>" + __Global.DotFloatToStr(_val);
        }

        private
        void UpdateMDS( string _code,
                            int _val
        )
        {
            FFileInfoGeoTIFF = FFileInfoGeoTIFF +  "<geokey>" + _code + "<value>" + LorlaRel.RTL.__Global.IntToStr(_val);
        }

        private
        void UpdateMDS( string _code,
                            string _val
        )
        {
            string tmp_string;

            // "<" is escaped and ">" is removed, so a string value cannot introduce its own tag
            // markers into the record text.
            tmp_string = LorlaRel.RTL.__Global.StringReplace( _val, "<", "&lt;", new LorlaRel.RTL.Set<TReplaceFlag>( TReplaceFlag.rfIgnoreCase ) );
            tmp_string = LorlaRel.RTL.__Global.StringReplace( tmp_string, ">", "", new LorlaRel.RTL.Set<TReplaceFlag>( TReplaceFlag.rfIgnoreCase ) );

            FFileInfoGeoTIFF = FFileInfoGeoTIFF
                             + "<geokey>" + _code
                             + "<value>" + tmp_string;
        }
        private
        void UpdateMDS( string _code,
                            double[] _val
        )
        {
            int i ;
            FFileInfoGeoTIFF = FFileInfoGeoTIFF +  "<geokey>" + _code  + "<value>";
            // Each array element is prefixed with "<array>". A null array writes only the key
            // header.
            for ( i = 0; i <= ( _val != null ? _val.Length : 0 ) - 1; i++ )
                FFileInfoGeoTIFF = FFileInfoGeoTIFF + "<array>" + __Global.DotFloatToStr(_val[i]);
        }

        #endregion Private
     }
} // end of unit
