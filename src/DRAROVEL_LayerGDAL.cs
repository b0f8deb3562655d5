/*
 * Reads raster datasets through a GDAL client object and hands them to the pixel-layer base class
 * row by row, as 24-bit blue-green-red rows, alpha rows or raw float grid values. setUp opens the
 * dataset, either directly or through a .DGD config whose Path entry is taken after password
 * templating. It then sizes the per-band row buffers and picks the bitmap format. getLine fills
 * those buffers for one row and converts them, and getAlphaLine reuses whatever getLine last read.
 * Grid reads share one cached row tracked by FGridCurrentLine. The client is created by whichever
 * of setUp, PreRecognize, GetMetadata or SetConfigOption runs first, and later calls reuse it.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;

	#region DRAROVEL_LayerGDAL

	/// <summary>
	/// Pixel layer backed by a DRAROVEL_FileGDAL held in FGdalClient; it handles 8-bit and 16-bit
	/// RGB or RGBA images, single-band images shown through a 256-entry palette, and single-band
	/// grids whose dataType is 4 or more.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	
	public class DRAROVEL_LayerGDAL : DRAROVEL_LayerPixel
	{
		#region FIELDS

		/// <summary>
		/// Held as object and cast to DRAROVEL_FileGDAL at each use; null until first needed and
		/// freed in doDestroy.
		/// </summary>
		private
			object FGdalClient;
		/// <summary>
		/// Bytes per band row, equal to FGridBufferSize times the band's dataType value, so a
		/// 1000-sample row with dataType 2 needs 2000 bytes.
		/// </summary>
		private
			int FPixelBufferSize ;
		/// <summary>
		/// Samples per row as reported for the red band; it is also the width passed to every row
		/// read.
		/// </summary>
		private
			int FGridBufferSize  ;
		private
			byte[] FRedPixelBuffer;
		private
			byte[] FGreenPixelBuffer ;
		private
			byte[] FBluePixelBuffer ;
		private
			byte[] FAlphaPixelBuffer;
		private
			float[] FGridPixelBuffer;
		/// <summary>
		/// Row number currently held in FGridPixelBuffer; setUp sets -1 so the first getNativeValue
		/// or getNativeLine call always reads.
		/// </summary>
		private
			int FGridCurrentLine ;
		/// <summary>
		/// True when dataType is 2; samples are then two bytes wide and are scaled down to 0..255
		/// through FColorInvConvFactors.
		/// </summary>
		private
			bool FNativeColorRamp  ;
		/// <summary>
		/// Indexed by band number minus one; each entry is that band's MaxZ divided by 255, or 1
		/// when that division yields zero.
		/// </summary>
		private
			double[] FColorInvConvFactors;
		/// <summary>
		/// 256 entries filled from the fourth component of each palette colour entry; getAlphaLine
		/// uses it as an alpha lookup by palette index.
		/// </summary>
		private
			byte[] FPalletRed;
		private
			string FDLLPath;
		private
			string FSQLPath;
		/// <summary>
		/// Band count of the dataset: 1 selects grid or palette handling, 3 or more adds green and
		/// blue buffers, and exactly 4 may add an alpha buffer.
		/// </summary>
		private
			int FBandsCount ;
		private
			string FSubDatasetPath;
		#endregion

		#region INTERNAL METHODS

		/// <summary>
		/// Opens the dataset, then derives extent, band mapping, buffer sizes, bitmap format and
		/// palette before calling base.setUp; getLine and the native readers depend on the buffers
		/// sized here.
		/// </summary>
		protected internal override  void setUp( 
								   )
		{
			var wkt = default( string );

			var xRotation = 0.0d;
			var yRotation = 0.0d;
			
			var colors = default( int[] );			
			var name = default( string );
			var dataType = 0 ;
			var paletteInterpretation = default( string );
			var colorCount = 0 ;
			
			var l = default( DRAROVEL_Extent ) ;
			
			// For a .DGD file the dataset location is the Path value of the parsed config; the
			// working directory is changed with ChangeDir while opening and restored in finally
			// even if opening throws.
			if ( __Global.GetFileExt(Path) == ".DGD" )
			{
				var tlist = new DRAROVEL_StringList();
				try
				{
					parseConfig( Path, tlist);

					var path = tlist.get_Values( "Path" );
					var sql = tlist.get_Values( "SQL" );

					var cd = __Global.ChangeDir( Path );
					try
					{
						// A client is built only when none exists, so one left by PreRecognize is
						// reused as is and does not get SubDataset assigned here.
						if (FGdalClient == null)
						{
							FGdalClient = new DRAROVEL_FileGDAL(path);
							(FGdalClient as DRAROVEL_FileGDAL).DLLPath = FDLLPath;
							(FGdalClient as DRAROVEL_FileGDAL).SubDataset = FSubDatasetPath;
						}
							
						(FGdalClient as DRAROVEL_FileGDAL).OpenDataset();
					}
					finally
					{
						__Global.RestoreDir(cd);
					}
				}
				finally
				{
					// The string list is freed in finally, so it is released even when parsing or
					// opening fails.
					object obj = tlist;
					__Global.FreeObject( ref obj ); tlist = null ;
				}
			}
			else
			{ // try to open it as a regular file
				if (FGdalClient == null)
				{
					FGdalClient = new DRAROVEL_FileGDAL(Path);
					(FGdalClient as DRAROVEL_FileGDAL).DLLPath = FDLLPath;
					(FGdalClient as DRAROVEL_FileGDAL).SubDataset = FSubDatasetPath;
				}

				(FGdalClient as DRAROVEL_FileGDAL).OpenDataset();
			}
			
			(FGdalClient as DRAROVEL_FileGDAL).GetDatasetProperties(ref FBitWidth, ref FBitHeight, ref wkt , ref l, ref scaleX, ref scaleY, ref xRotation,
				ref yRotation, ref FBandsCount, ref colors);
				
			Extent = l;
			
			// colors lists the dataset band numbers for red, green, blue and alpha in that order;
			// below, a -1 at index 3 is taken to mean there is no alpha band.
			Params.Pixel.RedBand  = colors[0];

			(FGdalClient as DRAROVEL_FileGDAL).GetRasterBandProperties(Params.Pixel.RedBand, ref FGridBufferSize , ref name ,
						 ref dataType, ref FMinZ, ref FMaxZ, ref FNoDataValue, ref paletteInterpretation,
						 ref colorCount);
			
			// dataType acts as bytes per sample here, so 1000 samples with dataType 2 give a
			// 2000-byte row buffer.
			FPixelBufferSize = FGridBufferSize * dataType;
			FNativeColorRamp = dataType == 2;
			
			if ( FNativeColorRamp )
			{
			  LorlaRel.RTL.__Global.SetLength( ref FColorInvConvFactors, FBandsCount );
			  // With MaxZ 2550 the factor is 10, so a sample of 2550 maps to 255; a zero factor is
			  // replaced by 1 so the later division never divides by zero.
			  FColorInvConvFactors[Params.Pixel.RedBand - 1] = FMaxZ / 255;	  
			  if ( FColorInvConvFactors[Params.Pixel.RedBand - 1] == 0 ) 
				  FColorInvConvFactors[Params.Pixel.RedBand - 1] = 1;
			}
			
			LorlaRel.RTL.__Global.SetLength( ref FRedPixelBuffer, FPixelBufferSize);
			if ( FBandsCount >= 3 )
			{
				Params.Pixel.GreenBand = colors[1] ;
				LorlaRel.RTL.__Global.SetLength( ref FGreenPixelBuffer, FPixelBufferSize);
				// Green and blue are queried again so each gets a factor from its own MaxZ; these
				// calls overwrite FMinZ, FMaxZ, FNoDataValue and dataType, which end up holding
				// the blue band's values.
				if ( FNativeColorRamp )
				{
					(FGdalClient as DRAROVEL_FileGDAL).GetRasterBandProperties(Params.Pixel.GreenBand, ref FGridBufferSize , ref name ,
									  ref dataType, ref FMinZ, ref FMaxZ, ref FNoDataValue, ref paletteInterpretation,
									  ref colorCount);
					FColorInvConvFactors[Params.Pixel.GreenBand - 1] = FMaxZ / 255  ;
					if ( FColorInvConvFactors[Params.Pixel.GreenBand - 1] == 0 )
					  FColorInvConvFactors[Params.Pixel.GreenBand - 1] =  1 ;
				}

				Params.Pixel.BlueBand = colors[2] ;
				LorlaRel.RTL.__Global.SetLength( ref FBluePixelBuffer, FPixelBufferSize);
				if ( FNativeColorRamp )
				{
					 (FGdalClient as DRAROVEL_FileGDAL).GetRasterBandProperties(Params.Pixel.BlueBand, ref FGridBufferSize , ref name ,
						  ref dataType, ref FMinZ, ref FMaxZ, ref FNoDataValue, ref paletteInterpretation,
						  ref colorCount);
					FColorInvConvFactors[Params.Pixel.BlueBand - 1] = FMaxZ / 255;
					if ( FColorInvConvFactors[Params.Pixel.BlueBand - 1] == 0 ) 
					  FColorInvConvFactors[Params.Pixel.BlueBand - 1] = 1; 
				}
			}

			
			// Alpha needs exactly four bands and a real band number in colors[3]; it turns on
			// partial transparency and forces cached mode.
			if ((FBandsCount == 4) && (colors[3] != -1))
			{
			  Params.Pixel.AlphaBand = colors[3] ;
			  LorlaRel.RTL.__Global.SetLength( ref FAlphaPixelBuffer, FPixelBufferSize);
			  isPartialTransparent = true ;
			  forceCachedMode = true ;
			}
			
			// Rotation terms are computed only when the dataset reports some rotation;
			// baseRotation is set only when 1 - (yRot/scaleX)*(xRot/scaleY) is neither 0 nor 1,
			// e.g. rotations 0.1 and 0.2 with scales 1 give 0.98.
			if ( (xRotation != 0) || (yRotation != 0) )
			{
				yRotDivSc = yRotation / scaleX ;
				xRotDivSc = xRotation / scaleY ;
				scxF_yRotDivScxRotDivSMcsyF = 1 - yRotDivSc * xRotDivSc ;
				scyF_yRotDivScxRotDivSMcsxF = scxF_yRotDivScxRotDivSMcsyF ;
				if ( (scyF_yRotDivScxRotDivSMcsxF != 0 ) && ( scyF_yRotDivScxRotDivSMcsxF != 1 ) )
				  baseRotation = true ;
			}

			// A single band with dataType 4 or more is a native grid: its values are read as
			// floats into FGridPixelBuffer and coloured through GetColorRamp in getLine.
			if ( ( FBandsCount == 1 ) && ( dataType >= 4   ) )
			{
				FIsGridImage = true ;
				FIsNativeGridImage = true ;
				Params.Pixel.GridBand = Params.Pixel.RedBand ;                        
				Params.Pixel.GridNoValue = FNoDataValue ;
				
				redTransp[0] = 1;
				greenTransp[0] = 1;
				blueTransp[0] = 1;

				LorlaRel.RTL.__Global.SetLength( ref FGridPixelBuffer, FGridBufferSize ) ;
				FGridCurrentLine = -1 ;
			}
			// A grid always has one band, so in practice this branch needs three or more bands and
			// no colour table; every other case is 8-bit with a 256-entry palette. A 1000-pixel
			// row is 3000 bytes at 24 bits and 1000 bytes at 8 bits.
			if ( ( ( colorCount == 0 ) || ( FIsGridImage ) ) && ( FBandsCount >= 3 ) )
			{
				realBitCount = 24 ;
				realLineWidth = (((FBitWidth * realBitCount) + 7) / 8) ;
				intBitCount = realBitCount ;
				intLineWidth = realLineWidth;
			}
			else
			{
				realBitCount = 8 ;
				realLineWidth = (((FBitWidth * realBitCount) + 7) / 8) ;
				colorsNo = 256;
				setBitmapPalette();
			}

			bitmapInfo.bmiHeader.biWidth = 0 ;
			bitmapInfo.bmiHeader.biHeight = 0 ;
			bitmapInfo.bmiHeader.biPlanes = 1 ;
			bitmapInfo.bmiHeader.biBitCount   = (UInt16)realBitCount;
			bitmapInfo.bmiHeader.biCompression  = 0 ;
			bitmapInfo.bmiHeader.biSizeImage = 0 ;
			bitmapInfo.bmiHeader.biXPelsPerMeter = 0 ;
			bitmapInfo.bmiHeader.biYPelsPerMeter = 0 ;
			bitmapInfo.bmiHeader.biClrUsed = 0 ;
			bitmapInfo.bmiHeader.biClrImportant = 0 ;



			// An 8-bit source is handled internally as 24-bit, so the header bit count is switched
			// to 24, colorsNo is cleared and the internal row width becomes three bytes per pixel.
			if ((realBitCount == 1) || (realBitCount == 4) || (realBitCount == 8))
			{
			  intBitCount = 24 ;
			  intLineWidth = (FBitWidth * 3);
			  bitmapInfo.bmiHeader.biBitCount   = (UInt16)intBitCount;
			  colorsNo = 0;

			}
			else
			{
			  intBitCount = realBitCount ;
			  intLineWidth = realLineWidth;
			}

            // At most 256 palette entries are copied because FPalletRed has 256 slots; with
            // colorCount 0 the loop does not run.
            var paletteCount = Math.Min( colorCount, FPalletRed.Length );
            for ( int idx = 0; idx <= paletteCount-1; idx++ )
            { 
                // Components 3, 2 and 1 of the colour entry are passed to RGB in that order, each
                // masked to its low byte.
                bitmapInfo.bmiColors[idx] = LorlaRel.RTL.__Global.RGB((Byte)((((FGdalClient as DRAROVEL_FileGDAL).GetRasterBandGetColorEntry(Params.Pixel.RedBand, idx, 3)) & 0xff)),
                                                         (Byte)(((((FGdalClient as DRAROVEL_FileGDAL).GetRasterBandGetColorEntry(Params.Pixel.RedBand, idx, 2)) & 0xff))),
                                                         (Byte)(((((FGdalClient as DRAROVEL_FileGDAL).GetRasterBandGetColorEntry(Params.Pixel.RedBand, idx, 1)) & 0xff))));
                FPalletRed[idx] = ((FGdalClient as DRAROVEL_FileGDAL).GetRasterBandGetColorEntry(Params.Pixel.RedBand, idx, 4));
                // When there is no alpha band, any palette entry with alpha 0 becomes the internal
                // transparent colour; a later such entry replaces an earlier one, and each zero
                // component is raised to 1.
                if ( ( FPalletRed[idx] == 0 ) && (!isPartialTransparent))
                {
                    internalTransparentColor.rgbBlue = (byte)((bitmapInfo.bmiColors[idx] & 0x00ff0000) >> 0x10);
                    if (internalTransparentColor.rgbBlue  == 0) 
                      internalTransparentColor.rgbBlue = (byte)(internalTransparentColor.rgbBlue + 1);
                    
                    internalTransparentColor.rgbGreen = (byte)((bitmapInfo.bmiColors[idx] & 0x0000ff00) >> 0x08);
                    if (internalTransparentColor.rgbGreen  == 0) 
                      internalTransparentColor.rgbGreen = (byte)(internalTransparentColor.rgbGreen + 1);
                    
                    internalTransparentColor.rgbRed   = (byte)((bitmapInfo.bmiColors[idx] & 0x000000ff));
                    if (internalTransparentColor.rgbRed  == 0) 
                      internalTransparentColor.rgbRed = (byte)(internalTransparentColor.rgbRed + 1);
                    
                    internalTransparentColor.rgbReserved  = 255;		  
                }
            }
            
			SetCSByWKT( wkt );

			

			// base.setUp comes after the extent, bit depth, bitmap header and coordinate system
			// have been set.
			base.setUp();



			// File age is recorded only when Path exists as a file.
			if ( __Global.SafeFileExists( Path ) )
				FAge = __Global.GisFileAge( Path );

			FFileInfo = (FGdalClient as DRAROVEL_FileGDAL).GetInfo();
		}

		/// <summary>
		/// Writes _bytes bytes of row _linenr into _buffer from _offset, starting at output byte
		/// _start, and returns _bytes. Grid rows are coloured from float values; other images are
		/// copied or scaled band by band in blue, green, red order. Any exception is replaced by a
		/// file-read EGIS_Exception naming Path.
		/// </summary>
		protected internal override int getLine( ref byte[] _buffer, int _offset, int _linenr, int _start, int _bytes
										       )
		{
			int sp , d;
			int ix ;
			UInt16 val ;
			int color ;
			int result = _bytes ;
			try
			{
				if ( FIsGridImage )
				{
					// _start and _bytes count output bytes at three per pixel: _start 0 with
					// _bytes 30 gives sp 0 and d 10, the loop writes pixels 0 to 8, and pixel 9 is
					// written after it at ix 27.
					d = (_bytes/3);
					result = _bytes ;
					sp = (_start/3);
					ix = 0;
					d = d + sp;
					// The whole row is read and marked as cached, so getNativeValue and
					// getNativeLine on the same row skip their own read.
					FGridCurrentLine = _linenr;
					(FGdalClient as DRAROVEL_FileGDAL).ReadRasterBandGrid( Params.Pixel.GridBand, 0, _linenr,
							  FGridBufferSize, 1, FGridPixelBuffer, FGridBufferSize, 1 );

					// With an empty grid buffer the loop is skipped and only the three no-data
					// bytes below are written, at ix 0.
					if ( ( FGridPixelBuffer == null ? 0 : FGridPixelBuffer.Length ) == 0 )
					  color = colorNoData ;
					else
					{
						var limit = ( d - (2) ) ;
						for ( int i=sp; i<=limit; i++ )
						{
							// Exact float equality with the no-data value marks a pixel
							// transparent; colour bytes are stored low byte first.
							if ( FGridPixelBuffer[i] == FNoDataValue )
							{
								color = colorNoData;
								_buffer[_offset + ix] =  (byte)((color)) ;
								_buffer[_offset + ix + 1] =  (byte)((color)>>(8)) ;
								_buffer[_offset + ix + 2] =  (byte)((color)>>(16)) ;
								makeTransparent  = true ;
							}
							else
							{
								color =  (int)GetColorRamp(FGridPixelBuffer[i] ) ;
								_buffer[_offset + ix] =  (byte)((color)) ;
								_buffer[_offset + ix + 1] =  (byte)((color)>>(8)) ;
								_buffer[_offset + ix + 2] =  (byte)((color)>>(16)) ;                           
							}
							ix  = ix + 3 ;
						} //for
						// The last pixel is handled outside the loop, and its colour goes through
						// the shared three-byte store below.
						if ( FGridPixelBuffer[d-1] == FNoDataValue )
						{
							color = colorNoData;
							makeTransparent  = true ;
						}
						else
						{
							color = (int)GetColorRamp(FGridPixelBuffer[d-1]);
						}

					}
					
					_buffer[_offset + ix] =  (byte)((color) & 0xff) ;

					color = (color)>>(8);
					_buffer[_offset + ix + 1] =  (byte)((color) & 0xff) ;
					color = (color)>>(8) ;
					_buffer[_offset + ix + 2] =  (byte)((color) & 0xff) ;
				}
				else 
				{
					// rp walks the output buffer and gp walks the source pixel within the band
					// buffers; sp is the first source pixel, doubled into a byte offset for
					// two-byte samples.
					var rp = _offset  ;
					var gp = 0  ;
					// For 24-bit output _start counts three bytes per pixel, for 8-bit output one
					// byte, so _start 30 means pixel 10 and pixel 30 respectively.
					if ( realBitCount == 24 )
					{
						d = (_bytes);
						sp = ( _start/3 ) ;						
					}
					else
					{
						sp = (_start);
						d = (_bytes);
					}
					if ( FNativeColorRamp )
						sp = (sp * 2);
					
					// Each present band buffer receives the full row; the alpha buffer is always
					// read from band 4, and getAlphaLine later uses these same buffers.
					if ( FRedPixelBuffer != null )
						(FGdalClient as DRAROVEL_FileGDAL).ReadRasterBandRGB( Params.Pixel.RedBand, 0, _linenr,
							  FGridBufferSize, 1, FRedPixelBuffer, FGridBufferSize, 1 );

					if ( FGreenPixelBuffer != null )
						(FGdalClient as DRAROVEL_FileGDAL).ReadRasterBandRGB( Params.Pixel.GreenBand, 0, _linenr,
							  FGridBufferSize, 1, FGreenPixelBuffer, FGridBufferSize, 1 );

					if ( FBluePixelBuffer != null )
						(FGdalClient as DRAROVEL_FileGDAL).ReadRasterBandRGB( Params.Pixel.BlueBand, 0, _linenr,
							  FGridBufferSize, 1, FBluePixelBuffer, FGridBufferSize, 1 );

					if ( FAlphaPixelBuffer != null )
						{
							(FGdalClient as DRAROVEL_FileGDAL).ReadRasterBandRGB( 4, 0, _linenr, 
							  FGridBufferSize, 1, FAlphaPixelBuffer, FGridBufferSize, 1 );
						}
						
					// The loop stops once _bytes bytes have been written; each pass writes one
					// byte per present band in blue, green, red order, so a single-band image
					// yields one palette-index byte per pixel.
					while (true)
					{
						if ( rp - _offset >= d ) break;
						
						
						if ( FNativeColorRamp )
						{
							if ( FBluePixelBuffer != null )
							{
							// A two-byte sample is divided by its band's factor, rounded and
							// clamped to 255: with factor 10, a sample of 1283 gives 128.
							val = (UInt16)(System.Runtime.InteropServices.Marshal.ReadInt16(FBluePixelBuffer, gp + sp )) ;
							val = (UInt16)(LorlaRel.RTL.__Global.Round((uint)(val) / FColorInvConvFactors[Params.Pixel.BlueBand-1]));
							if ( val > 255 )  
							  val = (UInt16)255;
							_buffer[rp]= (byte)(val) ;
							rp ++;
							}

							if ( FGreenPixelBuffer != null )
							{
							val = (UInt16)(System.Runtime.InteropServices.Marshal.ReadInt16(FGreenPixelBuffer, gp + sp )) ;
							val = (UInt16)(LorlaRel.RTL.__Global.Round((uint)(val) / FColorInvConvFactors[Params.Pixel.GreenBand-1]));
							if ( val > 255 )  
							  val = (UInt16)255;
							_buffer[rp]= (byte)(val) ;
							rp ++;
							}

							if ( FRedPixelBuffer != null )
							{
							val = (UInt16)(System.Runtime.InteropServices.Marshal.ReadInt16(FRedPixelBuffer, gp + sp ));
							val = (UInt16)(LorlaRel.RTL.__Global.Round((uint)(val) / FColorInvConvFactors[Params.Pixel.RedBand-1]));
							if ( val > 255 )  
							  val = (UInt16)255;
							_buffer[rp]= (byte)(val) ;
							rp ++;
							}
							// The source position advances two bytes per pixel for 16-bit samples
							// and one byte otherwise.
							gp = gp + 2;
						}
						else
						{
							if ( FBluePixelBuffer != null )
							{
							_buffer[rp]=System.Runtime.InteropServices.Marshal.ReadByte(FBluePixelBuffer, gp + sp) ;
							rp ++ ;
							}

							if ( FGreenPixelBuffer != null )
							{
							_buffer[rp]=System.Runtime.InteropServices.Marshal.ReadByte(FGreenPixelBuffer, gp + sp) ;
							rp ++ ;
							}

							if ( FRedPixelBuffer != null )
							{
							_buffer[rp]=System.Runtime.InteropServices.Marshal.ReadByte(FRedPixelBuffer, gp + sp) ;
							rp ++ ;
							}
							gp ++;
						}
					}
				}

			}
			catch (
				  System.Exception
				 )
			{
				throw new EGIS_Exception( 
										 __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ),Path,0
										)
					;
			}
			return result;
		}

		/// <summary>
		/// Puts the grid value at _pt into _ar[0], reading row _pt.Y only when it is not the cached
		/// row; the result is always true.
		/// </summary>
		protected internal override bool getNativeValue(  Point _pt,  double[] _ar
										       )
		{
			var result = true;
			
			if ( FGridCurrentLine != _pt.Y ) 
			{
				(FGdalClient as DRAROVEL_FileGDAL).ReadRasterBandGrid( Params.Pixel.GridBand, 0,
								_pt.Y, FGridBufferSize, 1, FGridPixelBuffer, FGridBufferSize, 1 );
				FGridCurrentLine =  _pt.Y ;
			}

			_ar[0] =  FGridPixelBuffer[_pt.X]  ;
			return result;
		}

		/// <summary>
		/// Copies _count floats from column _startIdx of row _linenr into _buffer starting at index
		/// 0, reusing the cached row when it matches. Returns 0 for a negative row or one above
		/// FBitHeight, and otherwise _count, even when the grid buffer is empty and nothing was
		/// copied.
		/// </summary>
		protected internal override int getNativeLine(  ref float[] _buffer,  int _linenr,  int _startIdx,  int _count
										        )
		{
			var result = 0;

			if ( (_linenr < 0 ) || ( _linenr > FBitHeight ) )
				return result;

			if ( FGridCurrentLine != _linenr ) 
			{
				(FGdalClient as DRAROVEL_FileGDAL).ReadRasterBandGrid( Params.Pixel.GridBand, 0,
						  _linenr, FGridBufferSize, 1, FGridPixelBuffer, FGridBufferSize, 1 );
				FGridCurrentLine = _linenr ;
			}

			if ((FGridPixelBuffer == null ? 0 : FGridPixelBuffer.Length) > 0) 
			{
				var limit = ( _count - (1) ) ;
				for ( int i=0; i<=limit; i++ )
				{
					_buffer[i] = FGridPixelBuffer[i + _startIdx] ;
				} //for
			}

			result = _count;
			
			return result;
		}
		
		/// <summary>
		/// Writes _bytes alpha bytes for the row getLine last read, without reading anything
		/// itself. Single-band images map each palette index in the red buffer through FPalletRed,
		/// images with an alpha buffer copy it, and all others get 255.
		/// </summary>
		protected internal override int getAlphaLine( ref byte[] _buffer, int _offset, int _linenr, int _start, int _bytes
		    )
        {

			if (FBandsCount == 1) 
			{
				var limit = ( _bytes - (1) ) ;
				for ( int i=0; i<=limit; i++ )
				{
					_buffer[i + _offset] = FPalletRed[FRedPixelBuffer[i + _start]];
				} //for
			}
			else if (FAlphaPixelBuffer != null) 
			{
				var limit = ( _bytes - (1) ) ;
				for ( int i=0; i<=limit; i++ )
				{
					_buffer[i + _offset] = FAlphaPixelBuffer[i + _start];
				} //for
			}
			else
			{
				var limit = ( _bytes - (1) ) ;
				for ( int i=0; i<=limit; i++ )
				{
					_buffer[i + _offset] = 255;
				} //for
			}

			return _bytes;
        }

		// Read ConfigFile. If password necessary produce password based on CurrentPath and SQL
		
		protected internal void parseConfig( string _path, DRAROVEL_Strings _params
												)
		{
			__Global.ReadSQLParamsFromPath( _path, _params );
			// Tokens in the config text are resolved through passwordCallBack before values such
			// as Path are read from the list.
			_params.Text = __Global.TemplateProducer( _params.Text, null,
												   new TTemplateProducerCallBack( passwordCallBack ), false ) ;
		}

		//  Produce a string.
		//  If password is not known yet and there is onPassword event, call it to get proper password.
		//  Otherwise return a password given in _token.
		
		protected internal string passwordCallBack( string _token
												  )
		{
			// The lookup key is the layer Name plus the token; a non-empty stored value is
			// returned without asking the handler.
			var result = __Global.GisPasswordList().Get( Name, _token );
			if ( __Global.IsStringEmpty( result ) )
			{
				if (FOnPassword != null)
                {
                   result = FOnPassword(this, new DRAROVEL_TemplateProducerEventArgs(_token));
                   
                }
				else 
				   result = _token;

				// The answer, or the token itself when no handler is set, is stored so later
				// lookups for the same Name and token find it.
				__Global.GisPasswordList().Add( Name, _token, result );
			}
			return result;
		}
		#endregion
		#region protected

		/// <summary>
		/// Drops the band buffers and frees the GDAL client before the base class tears down the
		/// rest.
		/// </summary>
		protected override void doDestroy()
		{
				FRedPixelBuffer = null; FGreenPixelBuffer = null; FBluePixelBuffer = null; FAlphaPixelBuffer = null;
				__Global.FreeObject(ref FGdalClient);
				base.doDestroy();
		}
		#endregion
		#region public

		/// <summary>
		/// Starts with no client and no buffers; FPalletRed gets 256 entries here, which also caps
		/// palette copying in setUp, and subtype 2 is added to the layer's subtype set.
		/// </summary>
		public DRAROVEL_LayerGDAL()
			        : base()
			        {
					FPalletRed = new byte[256];
					FSubType = __Global.ConvertSubTypeSet( __Global.ConvertSubTypeSet( FSubType) + new Set<DRAROVEL_LayerSubType>( new byte[] { 2 } ))
						;
					{ FGdalClient = null;
					  FRedPixelBuffer = null;
					  FGreenPixelBuffer = null;
					  FBluePixelBuffer = null;
					  FAlphaPixelBuffer = null;
					  FSQLPath = "";
					  isColorMapping = false ;					
					}
			}

		/// <summary>
		/// Combines the base result with the client's own PreRecognize, resolving a .DGD config the
		/// same way setUp does; the client created here stays in FGdalClient and setUp reuses it,
		/// with DLLPath set but no SubDataset.
		/// </summary>
		public override bool PreRecognize(string _path, ref string _newPath	 )
		{
			var result = base.PreRecognize(  _path, ref _newPath);
			
			if ( __Global.GetFileExt( _path ) == ".DGD" )
			{
				var tlist = new DRAROVEL_StringList();
				try
				{
					parseConfig(_path, tlist);

					var path = tlist.get_Values("Path");

					var cd = __Global.ChangeDir(_path);
					try
					{
						if (FGdalClient == null)
						{
							FGdalClient = new DRAROVEL_FileGDAL(path);
							(FGdalClient as DRAROVEL_FileGDAL).DLLPath = FDLLPath;
						}

						if (!(FGdalClient as DRAROVEL_FileGDAL).PreRecognize())
							result = false;
					}
					finally
					{
						__Global.RestoreDir(cd);
					}
				}
				finally
				{
					object obj = tlist;
					__Global.FreeObject(ref obj);
					tlist = null;
				}
			}
			else
			{ // try to open it as a regular file
				if (FGdalClient == null)
				{
					FGdalClient = new DRAROVEL_FileGDAL(_path);
					(FGdalClient as DRAROVEL_FileGDAL).DLLPath = FDLLPath;
				}

				if (!(FGdalClient as DRAROVEL_FileGDAL).PreRecognize())
					result = false;
			}

			return result;
		}
		// Get metadata.
		public DRAROVEL_Strings GetMetadata(
										string _domain
									  )
		{
			// The client is created from Path itself here, without .DGD config parsing.
			if (FGdalClient == null)
			{
				FGdalClient = new DRAROVEL_FileGDAL(Path);
				(FGdalClient as DRAROVEL_FileGDAL).DLLPath = FDLLPath;
			}

			return (FGdalClient as DRAROVEL_FileGDAL).GetMetadata(_domain);
		}
		// Set GDAL config option.
		public  void SetConfigOption(
										string _key, string _val
									)
		{
			// The option goes to the existing client or a new one, so calling this before setUp
			// configures the client that setUp later opens.
			if (FGdalClient == null)
			{
				FGdalClient = new DRAROVEL_FileGDAL(Path);
				(FGdalClient as DRAROVEL_FileGDAL).DLLPath = FDLLPath;
			}

			(FGdalClient as DRAROVEL_FileGDAL).SetConfigOption(_key, _val);
		}

		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_LayerGDAL.MetaClass.fInstance;
		}


		#endregion

		#region properties

		/// <summary>
		///   Path to GDAL DLL (directory).
		/// </summary>
		public string DLLPath
		{
			get { return FDLLPath ; }
			// DLLPath is copied to the client only when the client is created, so a later change
			// does not reach an existing client.
			set { FDLLPath  = value; }
		}

		/// <summary>
		///   Path file with SQL (directory) for *.DGD file.
		/// </summary>
		public string SQLPath
		{
			get { return FSQLPath ; }
			set { FSQLPath  = value; }
		}

		/// <summary>
		///   Subdataset patch for path.
		/// </summary>
		public string SubDatasetPath
		{
			get { return FSubDatasetPath ; }
			// Only setUp passes this to the client, and only when setUp is the one creating it.
			set { FSubDatasetPath  = value; }
		}

		#endregion


		#region meta
		
		//#DOCEXCLUDE Documentation exclude
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	
		public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
		{
			 
			public MetaClass():
				        base()
				       {}

			/// <summary>
			/// The single shared instance, returned both by Instance and by GetMetaClass.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();

			#region PROPERTIES

			public static new MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			#endregion

			#region INTERNAL METHODS

			public override System.Type ActualType
			{
				get { return typeof(LorlaRel.NDK.DRAROVEL_LayerGDAL) ; }
			} 	
			#endregion
			#region FUNCTIONS
			
			/// <summary>
			/// Factory that creates a new layer of this type in its default state.
			/// </summary>
			public override Object @new(
									   
									   )
			{
				return new DRAROVEL_LayerGDAL (
										  );
				
			}
			#endregion
		}
		#endregion
	}
	#endregion
} // end namespace
