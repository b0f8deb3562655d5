using System;

namespace LorlaRel.NDK {

	#region DRAROVEL_LayerPixel

	/// <summary>
	/// Pixel layer.
	/// </summary>
	public unsafe partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract {

		#region protected

		/// <summary>
		///  Get parameters from TFW file associated with an image
		/// </summary>
		/// <param name="_ext">
		///  file extension
		/// </param>
		protected internal void setWorldFile(
			string _ext
		) {
			// Reads a world file: x cell size, two rotation terms, y cell size, then the map X and
			// Y of the upper-left cell. If there is none, a TAB file is tried, otherwise the
			// extent stays a zero point.
			double sc, sY, sX;
			string ext, fname;
			DRAROVEL_BufferedFileStream fs;
			DRAROVEL_FileTAB tabFile;
			DRAROVEL_Extent extentTmp;
			object obj;

			DRAROVEL_Point spt = new DRAROVEL_Point();
			DRAROVEL_Point rpt;
			extentTmp = __Global.GisExtent( 0, 0, 0, 0 );

			ext = __Global.GetPathNoExt( Path ) + _ext;
			if( __Global.IsStringEmpty( PathTAB ) )
				fname = __Global.GetPathNoExt( Path ) + ".TAB";
			else
				fname = PathTAB;

			if( __Global.SafeFileExists( ext ) ) {

				try {
					fs = new DRAROVEL_BufferedFileStream( ext, DRAROVEL_StreamMode.gisStreamRead );

					try {
						// A negative x cell size marks a mirrored image. The size is kept positive
						// and the sign is moved to scaleXFactor, which sends the point through the
						// rotation path.
						scaleX = readDoubleFromFile( fs );
						if( scaleX < 0 ) {
							scaleX = -scaleX;
							scaleXFactor = -1;
							baseRotation = true;
						}
						sY = readDoubleFromFile( fs );
						sX = readDoubleFromFile( fs );
						// A north-up world file has a negative y cell size, and this code relies
						// on scaleY staying negative. A positive value is flipped and its sign is
						// kept in scaleYFactor.
						scaleY = readDoubleFromFile( fs );
						if( scaleY > 0 ) {
							scaleY = -scaleY;
							scaleYFactor = -1;
							baseRotation = true;
						}

						// The extent starts as the single upper-left point. The width and height
						// come from cell size times cell count, as used further down.
						sc = readDoubleFromFile( fs );
						extentTmp.XMin = sc;
						extentTmp.XMax = sc;
						sc = readDoubleFromFile( fs );
						extentTmp.YMin = sc;
						extentTmp.YMax = sc;

						// Sprawdzenie obrotu
						if( ( sX != 0 ) || ( sY != 0 ) || baseRotation ) {
							// These ratios are used by basePointRot. If either combined factor is
							// zero, the transform cannot be inverted, so rotation is turned off.
							yRotDivSc = sY / scaleX;
							xRotDivSc = sX / scaleY;
							scxF_yRotDivScxRotDivSMcsyF = scaleXFactor - yRotDivSc * xRotDivSc * scaleYFactor;
							scyF_yRotDivScxRotDivSMcsxF = scaleYFactor - yRotDivSc * xRotDivSc * scaleXFactor;

							if( ( scxF_yRotDivScxRotDivSMcsyF !=0)&& (scyF_yRotDivScxRotDivSMcsxF !=0) ) {
								baseRotation = true;
							}
							else {
								baseRotation = false;
							}
						}
					}
					finally {
						obj = fs;
						__Global.FreeObject( ref obj );
					}
				}
				catch( Exception ) {
					// On any read failure both cell sizes become zero. The extent is still set to
					// whatever point was read before the failure.
					scaleX = 0;
					scaleY = 0;
				}
				// fill extent properly
				FExtent = extentTmp;
			}
			else if( __Global.SafeFileExists(fname) ) {
				tabFile = new DRAROVEL_FileTAB( fname, false );
				try {
					// A TAB file is used only if it is recognised as type 3 and names this image
					// file, compared without regard to case.
					if( ( tabFile.Prerecognize() == 3 ) &&
						( LorlaRel.RTL.__Global.CompareText( tabFile.FilePath, LorlaRel.RTL.__Global.ExtractFileName( Path ) ) == 0 ) )
						tabFile.ReadRaster( this );
				}
				finally {
					obj = tabFile;
					__Global.FreeObject( ref obj );
				}
			}
			else
				Extent = extentTmp;

			// The far corner is put through the rotation. If it moves less than a quarter cell on
			// both axes, the rotation counts as rounding noise and is dropped. For example, with
			// scaleX = 2 the X tolerance is 0.5 map units.
			if(baseRotation) {
				spt.X = FExtent.XMin + FBitWidth * scaleX;
				spt.Y = FExtent.YMin - FBitHeight * scaleY;
				rpt = basePointRot( spt );
				// problem could be calculations caused by rounding precision
				// consider scale arbitery and set no rotation if it is close by enough
				if( ( LorlaRel.RTL.__Global.Abs( rpt.X - spt.X ) < scaleX / 4 ) &&
					( LorlaRel.RTL.__Global.Abs( rpt.Y - spt.Y ) < -scaleY / 4 ) )
					baseRotation = false;
			}
		}

		/// <summary>
		/// Calculate zoom factor of the file data (ecw)
		/// </summary>
		/// <param name="_dwidth">
		/// scaled width of the image displayed on the map
		/// </param>
		/// <param name="_swidth">
		/// cell (tile) width associated with the image,
		/// </param>
		/// <returns>
		/// zoom factor
		/// </returns>
		protected internal virtual double setFileScale(
			double _dwidth,
			double _swidth
		) {
			// The base layer never rescales, so this returns 1. getBitmapData reduces resolution
			// only when an override returns a value below 1.
			return 1;
		}

		/// <summary>
		/// Set file scale (wavelets decompressed-ecw).
		/// </summary>
		/// <param name="_viewRect">
		/// view rectangle specifying partial image to decompress
		/// </param>
		protected internal virtual void setFileView(
			System.Drawing.Rectangle _viewRect
		) {
		}


		/// <summary>
		/// Change zero values for 1 in a row of the data
		/// </summary>
		/// <param name="_buffer">
		/// pointer to buffer
		/// </param>
		/// <param name="_offset">
		/// buffer offset
		/// </param>
		/// <param name="_bytes">
		/// bytes to process (3 bytes of buffer per pixel)
		/// </param>
		protected internal void makeLineSafe(
			byte[] _buffer,
			int _offset,
			int _bytes
		) {
			// Raises every zero channel byte to 1, so no RGB pixel in the row stays 0,0,0. For
			// example 0,0,5 becomes 1,1,5. Grid rows are left as they are.
			int pixelCount;
			int i, adr;

			if( IsGridImage )
				return;

			pixelCount = _bytes / 3;
			adr = _offset;
			for( i = 0; i <= pixelCount - 1; i++ ) {
				if( _buffer[adr + 3 * i] == 0 )
					_buffer[adr + 3 * i] = 1;
				if( _buffer[adr + 3 * i + 1] == 0 )
					_buffer[adr + 3 * i + 1] = 1;
				if( _buffer[adr + 3 * i + 2] == 0 )
					_buffer[adr + 3 * i + 2] = 1;
			} // for
		}

		/// <summary>
		/// Make pixel layer based on the pixel data.
		/// </summary>
		/// <param name="_buffer">
		/// pointer to buffer
		/// </param>
		/// <param name="_offset">
		/// buffer offset
		/// </param>
		/// <param name="_bytes">
		/// bytes to process (3 bytes of buffer per pixel)
		/// </param>
		protected internal void makeLineGrid(
			byte[] _buffer,
			int _offset,
			int _bytes
		) {
			// Converts in place from one sample per pixel to a ramp colour. Band 2 reads byte
			// offset 1 of each triple, band 3 reads offset 2, and any other band reads offset 0.
			int pixelCount, t;
			int b, sample;
			float a;
			int adr;

			if(FGridBand == 2)
				sample = 1;
			else if(FGridBand == 3)
				sample = 2;
			else
				sample = 0;

			pixelCount = _bytes / 3;
			adr = _offset;
			// The next pixel's sample is read before the current triple is overwritten, because
			// input and output share the buffer.
			a = _buffer[adr + sample];
			for( b = 2; b <= pixelCount; b++ ) {
				if( a == FNoDataValue )
					t = colorNoData;
				else
					t = (int)GetColorRamp( a );
				a = _buffer[adr + sample + 3];
				_buffer[adr] = (byte)( t & 255 );
				_buffer[adr + 1] = (byte)( ( t >> 8 ) & 255 );
				_buffer[adr + 2] = (byte)( t >> 16 );
				adr += 3;
			} // for

			// The last pixel is written after the loop. With one pixel the loop does not run and
			// only this step happens.
			if( a == FNoDataValue )
				t = colorNoData;
			else
				t = (int)GetColorRamp( a );
			_buffer[adr] = (byte)( t & 255 );
			_buffer[adr + 1] = (byte)( ( t >> 8 ) & 255 );
			_buffer[adr + 2] = (byte)( t >> 16 );
		}

		/// <summary>
		/// Get async communication state for decompressing
		/// </summary>
		/// <param name="_abort">
		/// address for abort state
		/// </param>
		/// <param name="_ready">
		/// address for ready state
		/// </param>
		/// <param name="_nodata">
		/// address for nodata state
		/// </param>
		protected internal virtual void getAsyncState(
			ref bool _abort,
			ref bool _ready,
			ref bool _nodata
		) {
			 // The base layer is always ready and has data. The wait loop in getBitmapData
			 // therefore ends after one call.
			 _ready = true;
			 _nodata =false;
		}

		/// <summary>
		/// Return line function address depending on bit depth of the file.
		/// </summary>
		/// <param name="_func">
		/// pointer to line function
		/// </param>
		protected internal virtual void setLineFuncAddr(
			ref T_GetLineFunc _func
		) {
			// A function set earlier is kept. Only 8-bit files get the palette reader here;
			// everything else reads lines directly.
			if( _func == null ) {
				if( realBitCount == 8 )
					_func = new T_GetLineFunc( get8BLine );
				else
					_func = new T_GetLineFunc( getLine );
			}
		}

		/// <summary>
		/// Get 1BPP line.
		/// </summary>
		/// <param name="_buffer">
		/// pointer to buffer
		/// </param>
		/// <param name="_offset">
		/// buffer offset
		/// </param>
		/// <param name="_linenr">
		/// line nr
		/// </param>
		/// <param name="_start">
		/// line start
		/// </param>
		/// <param name="_bytes">
		/// bytes to process (3 bytes of buffer per pixel)
		/// </param>
		/// <returns>
		/// data size
		/// </returns>
		protected internal int get1BLine(
			ref byte[] _buffer,
			int _offset,
			int _linenr,
			int _start,
			int _bytes
		) {
			byte[] buf = null;
			int i, j, stop;
			int src, ssrc, scnt, pixelcnt, pixelc;
			int res, resb, t_j;

			// _start and _bytes count output bytes at 3 per pixel, and the file packs 8 pixels per
			// byte. For example, _start = 30 is pixel 10, which is byte 1, bit position 2.
			src = _start / 3;
			pixelcnt = _bytes / 3;

			scnt = src / 8;
			ssrc = (src + pixelcnt) / 8;
			// The last byte read is clamped to the final byte of the file line.
			if( ssrc >= realLineWidth ) // ssrc - size in bytes - must be ssrc<linewidth
				ssrc = realLineWidth - 1;

			res = ssrc - scnt + 1; // size in bytes of line segment

			// Create internal buffer of line
			LorlaRel.RTL.__Global.SetLength( ref buf, res );
			getLine( ref buf, 0, _linenr, scnt, res );
			pixelc = src % 8;
			stop = pixelcnt + pixelc - 1;
			j = 0;
			for( i = pixelc; i <= stop; i++ ) {
				resb = i / 8;
				// testMask is indexed by the bit position inside the current byte. pixelc wraps
				// 0..7 as resb moves to the next byte.
				if( ( buf[resb] & testMask[pixelc] ) != 0 ) {
					t_j = 1;
				}
				else
					t_j = 0;

				// The palette entry is written low byte first, so output triples are in blue,
				// green, red order.
				_buffer[j] = (byte)(ushort)bitmapInfo.bmiColors[t_j];
				j++;
				_buffer[j] = (byte)( (ushort)bitmapInfo.bmiColors[t_j] >> 8 );
				j++;
				_buffer[j] = (byte)( bitmapInfo.bmiColors[t_j] >> 16 );
				j++;

				pixelc++;
				pixelc &= 7;
			}

			 if(buf != null)
				LorlaRel.RTL.__Global.SetLength( ref buf, 0);

			 // Always returns the requested size, even when the source segment was clamped.
			 return _bytes;
		}

		/// <summary>
		/// Get 4BPP Line.
		/// </summary>
		/// <param name="_buffer">
		/// pointer to buffer
		/// </param>
		/// <param name="_offset">
		/// buffer offset
		/// </param>
		/// <param name="_linenr">
		/// line nr
		/// </param>
		/// <param name="_start">
		/// line start
		/// </param>
		/// <param name="_bytes">
		/// bytes to process (3 bytes of buffer per pixel)
		/// </param>
		/// <returns>
		/// data size
		/// </returns>
		protected internal int get4BLine(
			ref byte[] _buffer,
			int _offset,
			int _linenr,
			int _start,
			int _bytes
		) {
			byte[] buf = null;
			int i, j, stop;
			int src, ssrc, scnt, pixelcnt, pixelc;
			int res, resb, t_t;

			src = _start / 3;
			pixelcnt = _bytes / 3;

			// Two pixels per byte. For example, pixel 5 is in byte 2, in the second nibble.
			scnt = src / 2;
			ssrc = (src + pixelcnt - 1) / 2;
			if( ssrc >= realLineWidth ) // ssrc - size in bytes - must be ssrc<linewidth
				ssrc = realLineWidth - 1;

			res = ssrc - scnt + 1;// size in bytes of line segment

			// Create internal buffer of line
			LorlaRel.RTL.__Global.SetLength( ref buf, res );
			getLine( ref buf, 0, _linenr, scnt, res );
			pixelc = src % 2;
			stop = pixelcnt + pixelc - 1;
			j = 0;
			for( i = pixelc; i <= stop; i++ ) {
				resb = i / 2;
				t_t = (buf[resb] & testMask[pixelc]);
				// A high-nibble mask is shifted down so the palette index is in the range 0..15.
				if( testMask[pixelc] == 0xf0 )
					t_t >>= 4;
				_buffer[j] = (byte)(ushort)bitmapInfo.bmiColors[t_t];
				j++;
				_buffer[j] = (byte)( (ushort)bitmapInfo.bmiColors[t_t] >> 8 );
				j++;
				_buffer[j] = (byte)( bitmapInfo.bmiColors[t_t] >> 16 );
				j++;
				pixelc++;
				pixelc &= 1;
			}

			if(buf != null)
				LorlaRel.RTL.__Global.SetLength( ref buf, 0);

			return _bytes;
		}

		/// <summary>
		/// Get 8BPP Line.
		/// </summary>
		/// <param name="_buffer">
		/// pointer to buffer
		/// </param>
		/// <param name="_offset">
		/// buffer offset
		/// </param>
		/// <param name="_linenr">
		/// line nr
		/// </param>
		/// <param name="_start">
		/// line start
		/// </param>
		/// <param name="_bytes">
		/// bytes to process (3 bytes of buffer per pixel)
		/// </param>
		/// <returns>
		/// data size
		/// </returns>
		protected internal int get8BLine(
			ref byte[] _buffer,
			int _offset,
			int _linenr,
			int _start,
			int _bytes
		) {
			byte[] buf = null;
			int i, j, stop;
			int src, scnt, pixelcnt, rescnt;
			int resb;

			src = _start / 3;
			pixelcnt = _bytes / 3;

			scnt = src;
			rescnt = pixelcnt;
			// Only as many bytes as remain in the file line are read.
			if( rescnt + scnt > realLineWidth )	// cannot read past line end
				rescnt = realLineWidth - scnt;

			// Create internal buffer of line
			LorlaRel.RTL.__Global.SetLength( ref buf, rescnt );
			getLine( ref buf, 0, _linenr, scnt, rescnt );
			j = 0;
			stop = rescnt - 1;
			for( i = 0; i <= stop; i++ ) {
				// Each source byte is a palette index into bmiColors.
				resb = buf[i];
				_buffer[j] = (byte)(ushort)bitmapInfo.bmiColors[resb];
				j++;
				_buffer[j] = (byte)( (ushort)bitmapInfo.bmiColors[resb] >> 8 );
				j++;
				_buffer[j] = (byte)( bitmapInfo.bmiColors[resb] >> 16 );
				j++;
			}

			if(buf!=null)
				LorlaRel.RTL.__Global.SetLength( ref buf, 0);

			return _bytes;
		}

    /**
     * Get direct line fixed.
     * @param _buffer pointer to buffer
     * @param _offset buffer offset
     * @param _linenr line nr
     * @param _start line start
     * @param _bytes bytes to process (3 bytes of buffer per pixel)
     * @return data size
     */
    protected internal virtual int getLine(
       ref byte[]  _buffer,
       int        _offset,
       int        _linenr,
       int        _start,
       int        _bytes)
    {
      int t, j, scnt, pixelcnt, i, id;
      int res;
      int src;
      LorlaRel.RTL.TBitmapEx bmp;
      object obj;

      res = 0;

      if (impBmp != null)
      {
        // Image lines hold 4 bytes per pixel, so the copy is limited to what remains of the row.
        // Lines past the image height return 0.
        if (_linenr < impBmp.Height)
        {
          src = 4 * impBmp.Width - _start;
          if (src < _bytes)
          {
            scnt = src;
          }
          else
          {
            scnt = _bytes;
          }
          if (scnt > 0)
          {
            res = scnt;
            bmp = new LorlaRel.RTL.TBitmapEx(impBmp);
            try
            {
              // Copies raw row bytes starting at byte _start of line _linenr into _buffer at
              // _offset.
              System.Runtime.InteropServices.Marshal.Copy(bmp[_linenr] + _start, _buffer, _offset, scnt);
            }
            finally
            {
              obj = bmp;
              __Global.FreeObject(ref obj);
            }
          }
        }
      }
      else if (impGrid != null)
      {
        if (_linenr < FCellHeight)
        {
          // Grid cells become one 3-byte colour each. The count is clipped to the cells left in
          // the row, and the result is 3 per cell written.
          pixelcnt = _bytes / 3;
          src = _start / 3;
          scnt = FCellWidth - src;

          if (scnt < pixelcnt)
            pixelcnt = scnt;

          if (pixelcnt > 0)
          {
            res = 3 * pixelcnt;
            j = 0;
            pixelcnt += src;
            GetColorRamp(FNoDataValue);
            for (i = src; i < pixelcnt - 1; i++)
            {
              // A NoData cell gets colorNoData and sets makeTransparent, so the layer is drawn
              // with transparency.
              if (impGrid[_linenr][i] == FNoDataValue)
              {
                id = colorNoData;
                _buffer[_offset + j] = (byte)(id & 255);
                _buffer[_offset + j + 1] = (byte)((id >> 8) & 255);
                _buffer[_offset + j + 2] = (byte)(id >> 16);
                makeTransparent = true;
              }
              else
              {
                id = (int)GetColorRamp(impGrid[_linenr][i]);
              }

              _buffer[_offset + j] = (byte)(id & 255);
              _buffer[_offset + j + 1] = (byte)((id >> 8) & 255);
              _buffer[_offset + j + 2] = (byte)(id >> 16);
              j = j + 3;
            }
            // The last cell is handled outside the loop and also goes through the NoData test.
            if (impGrid[_linenr][pixelcnt - 1] == FNoDataValue)
            {
              t = colorNoData;
              makeTransparent = true;
            }
            else
            {
              t = (int)GetColorRamp(impGrid[_linenr][pixelcnt - 1]);
            }
            _buffer[_offset + j] = (byte)(t & 255);
            t = t >> 8;
            _buffer[_offset + j + 1] = (byte)(t & 255);
            t = t >> 8;
            _buffer[_offset + j + 2] = (byte)(t & 255);
          }
        }
      }
      return res;
    }

		/// <summary>
		/// Get alpha line fixed
		/// </summary>
		/// <param name="_buffer">
		/// pointer to buffer
		/// </param>
		/// <param name="_offset">
		/// buffer offset
		/// </param>
		/// <param name="_linenr">
		/// line nr
		/// </param>
		/// <param name="_start">
		/// line start
		/// </param>
		/// <param name="_bytes">
		/// bytes to process (3 bytes of buffer per pixel)
		/// </param>
		/// <returns>
		/// data size
		/// </returns>
		protected internal virtual int getAlphaLine(
			ref byte[] _buffer,
			int _offset,
			int _linenr,
			int _start,
			int _bytes
		) {
			int i, adr;
			DRAROVEL_LayerPixel self = this;
			int result;

			result = _bytes;

			// Either copies from impAlpha, stored row-major FCellWidth bytes per line, or takes
			// one channel of the 3-byte workAlpha pixels. AlphaBand is 1-based.
			if( defaultPartialTransparent ) {
				adr = _linenr * FCellWidth + _start;
				for( i = 0; i <= _bytes - 1; i++ ) {
					_buffer[_offset + i] = impAlpha[adr + i];
				} // for
			}
			else if( isPartialTransparent ) {
				adr = self.Params.Pixel.AlphaBand - 1;
				for( i = 0; i <= _bytes - 1; i++ )
					_buffer[_offset + i] = workAlpha[3 * i + adr];
			}

			return result;
		}

    /**
     * Direct get grid line.
     * @param _buffer pointer to buffer
     * @param _offset buffer offset
     * @param _linenr line nr
     * @param _start line start
     * @param _bytes  bytes to process (3 bytes of buffer per pixel)
     * @return data size
     */
    protected internal virtual int getGridLine(
        ref byte[]    _buffer,
        int           _offset,
        int           _linenr,
        int           _start,
        int           _bytes)
    {
      DRAROVEL_LayerPixel self = this;
      // The order matters: reset shading, fetch the line, then turn it into ramp colours in place.
      self.resetShadow( self.Params.Pixel.GridShadow );
      getLineFunc( ref _buffer, _offset, _linenr, _start, _bytes );
      self.makeLineGrid( _buffer, _offset, _bytes );
      return _bytes;
    }
		/// <summary>
		/// Gets native value at _pt.
		/// </summary>
		/// <param name="_pt">
		/// coord point
		/// </param>
		/// <param name="_ar">
		/// buffer for data
		/// </param>
		/// <returns>
		/// true if successful, false otherwise
		/// </returns>
		protected internal virtual bool getNativeValue(
			System.Drawing.Point _pt,
			double[] _ar
		) {
		
			float[] fbuf = null;
			int i,bytes;
			DRAROVEL_LayerPixel self = this;
			bool result;

			// A grid gives one value per point and an RGB image gives three. The call fails if _ar
			// is null or too short.
			if( self.IsGridImage )
				bytes = 1;
			else
				bytes = 3;

			if( ( _ar == null ) || ( _ar.Length < bytes ) ) {
				result = false;
				return result;
			}

			LorlaRel.RTL.__Global.SetLength(ref fbuf, bytes);
			// Succeeds only if exactly one pixel was read.
			result =  ( self.getNativeLine( ref fbuf, _pt.Y, _pt.X, 1 ) == 1 ) ;
			if( result ) {
				for( i = 0; i <= bytes - 1; i++ )
					_ar[i] = fbuf[i]; // storing data
			}
			LorlaRel.RTL.__Global.SetLength(ref fbuf, bytes);

			return result;
		}

		/// <summary>
		/// Gets native line - for analyzing purpose.
		/// </summary>
		/// <param name="_buffer">
		/// buffer for data
		/// </param>
		/// <param name="_linenr">
		/// line number
		/// </param>
		/// <param name="_startIdx">
		/// start index
		/// </param>
		/// <param name="_count">
		/// pixel count
		/// </param>
		/// <returns>
		/// real count of pixels
		/// </returns>
		protected internal virtual int getNativeLine(
			ref float[] _buffer,
			int _linenr,
			int _startIdx,
			int _count
		) {
			byte[] buf = null;
			int i, cnt, id, sample, res;
			DRAROVEL_LayerPixel self = this;
			byte reda,greena,blueb;

			if( _buffer == null ) {
				res = 0;
				return res;
			}

			// The count is clipped to the row end, so a start near the right edge returns fewer
			// pixels.
			if( _startIdx + _count > FCellWidth )
				cnt = FCellWidth - _startIdx;
			else
				cnt = _count;

			res = cnt;
			// Grid layers return raw float values, not colours. Lines beyond the height return 0.
			if( impGrid != null ) {
				if( _linenr < FCellHeight ) {
					for( i = 0; i <= cnt - 1; i++ ) {
						_buffer[i] = impGrid[_linenr][i + _startIdx];
					}
				}
				else
					res = 0;

				return res;
			}

			// The byte count for an image is scaled by extZoom, at 3 bytes per pixel.
			id = (int)LorlaRel.RTL.__Global.Round(extZoom * cnt * 3);

			// With more than three bands sample 0 is used. Otherwise the grid band selects the
			// channel, as in makeLineGrid.
			if ( self.BandsCount > 3 )
				sample = 0;
			else
				if (FGridBand == 2)
					sample = 1;
				else
					if (FGridBand == 3)
						sample = 2;
					else
						sample = 0;

			LorlaRel.RTL.__Global.SetLength(ref buf, FCellWidth * 3 + 1);

			self.resetShadow(self.Params.Pixel.GridShadow, _linenr);
			getLineFunc(ref buf, 0, _linenr, _startIdx*3, id);
			id = id / 3;

			
			for( i = 0; i <= id - 1; i++ ) {

				reda=corRGB[buf[3 * i]].rgbtBlue;
				greena=corRGB[buf[3 * i + 1]].rgbtGreen;
				blueb=corRGB[buf[3 * i + 2]].rgbtRed;

				// A pixel whose channels are all marked in the transparency tables becomes
				// FNoDataValue. On grid images, a pixel of 0,0,0 keeps its value.
				if((blueTransp[ reda ] & greenTransp[ greena ] & redTransp[ blueb ]) == 0) {
					_buffer[i] = buf[3 * i + sample];
				}
				else{		
					
					if ( FIsGridImage && reda==0 && greena==0 && blueb==0 )
						_buffer[i] = buf[3 * i + sample];
					else
						_buffer[i] = FNoDataValue;
				}

			} // for
			LorlaRel.RTL.__Global.SetLength(ref buf, 0);

			return res;
		}

    /**
     * Scale bitmap according to given extent and reproject it if required.
     * @param _extent         extent to use
     * @param _bitmap         bitmap handle
     * @return                true if success or false otherwise
     */
    protected internal virtual bool getBitmapData(
        DRAROVEL_Extent        _extent,
        LorlaRel.RTL.TBitmapEx        _bitmap) {

      byte[] fbuf = null;
      byte[] alphaLine = null;
      byte[] jj;
      IntPtr ptr;
      DRAROVEL_Extent orgext;
      int bmpWidth, bmpHeight, alphaLines, alphaPos;
      int dstPixel, dstLine, dstWidth, dstHeight, dstX, curLine;
      int srcCol, srcLine, srcWidth, srcHeight, srcBytes, lastLine, curSrcLine;
      int bufOffset, srcPos, wrPos, cnt, srcCnt, outLines;
      double pixX, pixY, cellX, cellY, zoomX, zoomY, fracX, fracY;
      double partX, partY, alphaX, alphaY, scale;
      bool abort, ready, nodata;
      bool result;
      DRAROVEL_LayerPixel self = this;

      orgext = new DRAROVEL_Extent();
      ready = false;
      result = false;

      // Returns false when the view does not overlap the layer, or when the layer or bitmap has no
      // size.
      if( ( _extent.XMin > FExtent.XMax ) || ( _extent.XMax < FExtent.XMin ) ||
          ( _extent.YMin > FExtent.YMax ) || ( _extent.YMax < FExtent.YMin ) )
        return false;

      if( ( FCellWidth == 0 ) || ( FCellHeight == 0 ) )
        return false;

      bmpHeight = _bitmap.Height;
      bmpWidth = _bitmap.Width;
      alphaLines = bmpHeight;
      if( ( bmpHeight == 0 ) || ( bmpWidth == 0 ) )
        return false;

      Alive();
      rowsNr = 1;
      abort = false;

      /* size of output pixel in map units */
      pixX = ( _extent.XMax - _extent.XMin ) / bmpWidth;
      pixY = ( _extent.YMax - _extent.YMin ) / bmpHeight;
      if( ( pixX == 0 ) || ( pixY == 0 ) )
        return false;

      /* size of file cell in map units */
      cellX = ( FExtent.XMax - FExtent.XMin ) / baseCellWidth;
      cellY = ( FExtent.YMax - FExtent.YMin ) / baseCellHeight;

      /* output pixels per file cell */
      zoomX = cellX / pixX;
      zoomY = cellY / pixY;

      /* plot parameter calculation */
      if( _extent.XMin >= FExtent.XMin ) {
        orgext.XMin = _extent.XMin;
        dstPixel = 0;
        srcCol = (int)LorlaRel.RTL.__Global.Trunc( ( _extent.XMin - FExtent.XMin ) / cellX );
        fracX = ( ( _extent.XMin - FExtent.XMin ) / cellX - srcCol ) * zoomX;
      }
      else {
        orgext.XMin = FExtent.XMin;
        dstPixel = (int)LorlaRel.RTL.__Global.Round( ( FExtent.XMin - _extent.XMin ) / pixX );
        fracX = 0;
        srcCol = 0;
      }

      if( _extent.YMin > FExtent.YMin )
        orgext.YMin = _extent.YMin;
      else
        orgext.YMin = FExtent.YMin;

      if( _extent.XMax < FExtent.XMax )
        orgext.XMax = _extent.XMax;
      else
        orgext.XMax = FExtent.XMax;

      // Rows count down from FExtent.YMax, so the first source line is measured from the top edge.
      if( _extent.YMax <= FExtent.YMax ) {
        orgext.YMax = _extent.YMax;
        dstLine = 0;
        srcLine = (int)LorlaRel.RTL.__Global.Trunc( ( FExtent.YMax - _extent.YMax ) / cellY );
        fracY = ( ( FExtent.YMax - _extent.YMax ) / cellY - srcLine ) * zoomY;
      }
      else {
        orgext.YMax = FExtent.YMax;
        dstLine = (int)LorlaRel.RTL.__Global.Round( LorlaRel.RTL.__Global.Abs( ( _extent.YMax - FExtent.YMax ) / pixY ) );
        fracY = 0;
        srcLine = 0;
      }

      /* extent checking/cut off */
      orgext.XMin = orgext.XMin - FExtent.XMin;
      orgext.XMax = orgext.XMax - FExtent.XMin;
      orgext.YMin = orgext.YMin - FExtent.YMax;
      orgext.YMax = orgext.YMax - FExtent.YMax;
      dstWidth = (int)LorlaRel.RTL.__Global.Round( ( orgext.XMax - orgext.XMin ) / pixX );

      /* x width */
      srcWidth = (int)( LorlaRel.RTL.__Global.Trunc( orgext.XMax / cellX ) - LorlaRel.RTL.__Global.Trunc( orgext.XMin / cellX ) + 1 );
      if( srcWidth == 0 )
        return result;

      // Keeps the source window inside the file width. It is trimmed when it overruns and shifted
      // left when it starts past the end.
      if( srcCol + srcWidth > baseCellWidth ) {
        if( srcCol < baseCellWidth )
          srcWidth = baseCellWidth - srcCol;
        else
          srcCol = baseCellWidth - srcWidth;
      }

      /* y height */
      srcHeight = (int)LorlaRel.RTL.__Global.Round( ( orgext.YMax - orgext.YMin ) / cellY );

      scale = setFileScale( dstWidth, srcWidth );
      Alive();
      // A file scale below 1 means reading at reduced resolution. Source coordinates shrink by
      // that scale, zoom grows to match, and partial-cell offsets are dropped.
      if( scale < 1 ) {
        srcCol = (int)LorlaRel.RTL.__Global.Round( srcCol * scale );
        srcLine = (int)LorlaRel.RTL.__Global.Round( srcLine * scale );
        lastLine = (int)( LorlaRel.RTL.__Global.Round( baseCellHeight * scale ) - 1 );
        srcWidth = (int)LorlaRel.RTL.__Global.Round( srcWidth * scale );
        srcHeight = (int)LorlaRel.RTL.__Global.Round( srcHeight * scale );
        zoomY /= scale;
        zoomX /= scale;
        fracY = 0;
        fracX = 0;
      }
      else
        lastLine = baseCellHeight - 1;

      dstHeight = (int)LorlaRel.RTL.__Global.Round( ( orgext.YMax - orgext.YMin ) / pixY );
      if( dstWidth == 0 )
        return result;
      // The output size is clipped to the bitmap. A zero size returns false.
      if( dstPixel + dstWidth > bmpWidth )
        dstWidth = bmpWidth - dstPixel;
      if( dstHeight == 0 )
        return result;
      if( dstLine + dstHeight > bmpHeight )
        dstHeight = bmpHeight - dstLine;

      result = true;
      outLines = 0;

      /* calculation for partial pixels */
      if( zoomY > 1 )
        partY = zoomY - fracY;
      else
        partY = 1 + zoomY * srcLine - LorlaRel.RTL.__Global.Trunc( zoomY * srcLine );

      curSrcLine = srcLine;
      curLine = dstLine;
      srcBytes = srcWidth * 3;
      alphaPos = 0;

      // Sized to a whole file line plus slack.
      LorlaRel.RTL.__Global.SetLength( ref fbuf, baseCellWidth * 3 + 12 );
      bufOffset = 0;
      if( isPartialTransparent ) {
        LorlaRel.RTL.__Global.SetLength( ref alphaLine, baseCellWidth );
        alphaPos = 0;
      }

      if( zoomX > 1 )
        alphaX = zoomX - fracX;
      else
        alphaX = 1 + zoomX * srcCol - LorlaRel.RTL.__Global.Trunc( zoomX * srcCol );

      partSrcRect = LorlaRel.RTL.__Global.Rect( srcCol, srcLine, srcCol + srcWidth - 1, srcLine + srcHeight - 1 );
      setFileView( partSrcRect );

      // When shrinking and not at the top edge, reading starts one source line lower.
      if( ( srcHeight > dstHeight ) && ( curSrcLine > 0 ) )
        curSrcLine++;

      while( outLines < dstHeight ) {
        if( partY >= 1 ) {
          // The source line is never taken past the bottom of the source rectangle.
          if( curSrcLine > partSrcRect.Bottom )
            curSrcLine = partSrcRect.Bottom;

          self.resetShadow( self.Params.Pixel.GridShadow, curSrcLine );
          nodata = true;
          // Waits until the reader reports data for the line.
          while( nodata )
            getAsyncState( ref abort, ref ready, ref nodata );

          getLineFunc( ref fbuf, bufOffset, curSrcLine, 3 * srcCol, srcBytes );

          if( isPartialTransparent && ( alphaBuffer != null ) ) {
            getAlphaLine( ref alphaLine, 0, curSrcLine, srcCol, srcWidth );
            alphaY = partY;
            // One alpha row is written to alphaBuffer for each output line this source line fills,
            // up to the bitmap height.
            while( ( alphaY >= 1 ) && ( alphaLines > 0 ) ) {
              self.zoomAlphaLine( alphaLine, 0, alphaBuffer, alphaPos, srcWidth, dstWidth, alphaX );
              alphaPos += dstWidth;
              alphaLines--;
              alphaY -= 1;
            }
          }
        }

        jj = fbuf;
        while( partY >= 1 ) {
          dstX = dstPixel;
          srcPos = bufOffset;
          cnt = 0;
          if( zoomX > 1 ) {
            /* correction for partial pixel */
            partX = zoomX - fracX;
          }
          else {
            /* calculation for partial pixels */
            partX = 1 + zoomX * srcCol - LorlaRel.RTL.__Global.Trunc( zoomX * srcCol );
          }

          ptr = _bitmap[curLine];
          wrPos = 3 * dstX;
          srcCnt = 0;
          while( cnt < dstWidth ) {
            while( partX >= 1 ) {
              // Source black is written as 1,1,1, so 0,0,0 is never copied from the source into
              // the output.
              if( ( jj[srcPos] == 0 ) && ( jj[srcPos + 1] == 0 ) && ( jj[srcPos + 2] == 0 ) ) {
                System.Runtime.InteropServices.Marshal.WriteByte( ptr, wrPos, 1 );
                wrPos++;
                System.Runtime.InteropServices.Marshal.WriteByte( ptr, wrPos, 1 );
                wrPos++;
                System.Runtime.InteropServices.Marshal.WriteByte( ptr, wrPos, 1 );
                wrPos++;
              }
              else {
                System.Runtime.InteropServices.Marshal.WriteByte( ptr, wrPos, jj[srcPos] );
                wrPos++;
                System.Runtime.InteropServices.Marshal.WriteByte( ptr, wrPos, jj[srcPos + 1] );
                wrPos++;
                System.Runtime.InteropServices.Marshal.WriteByte( ptr, wrPos, jj[srcPos + 2] );
                wrPos++;
              }

              dstX++;
              if( dstX >= bmpWidth )
                break;
              cnt++;

              /* correction for non-full pixel */
              partX -= 1;
            }
            if( dstX >= bmpWidth )
              break;

            srcCnt++;
            // Past the last source pixel the final pixel is repeated.
            if( srcCnt < srcWidth )
              srcPos += 3;
            else
              srcPos = ( srcWidth - 1 ) * 3;

            /* calculation for partial pixels */
            partX += zoomX;
          }

          /* next output line */
          curLine++;
          // Stops at the bitmap bottom, even in the middle of a source line.
          if( curLine >= bmpHeight )
            break;
          partY -= 1;
          outLines++;
        }

        if( curLine >= bmpHeight )
          break;

        /* calculation for partial pixels */
        partY += zoomY;
        if( curSrcLine < lastLine )
          curSrcLine++;
      }

      // Alpha entries not filled up to dstWidth * dstHeight are set to 0.
      if( isPartialTransparent && ( alphaBuffer != null ) && ( alphaLines > 0 ) ) {
        for( curLine = alphaPos; curLine <= dstWidth * dstHeight - 1; curLine++ )
          alphaBuffer[curLine] = 0;
      }

      fbuf = null;
      return result;
    }

		/// <summary>
		/// Get bitmap from image directly.
		/// </summary>
		/// <param name="_bmp">
		/// bitmap object
		/// </param>
		/// <param name="_inImageExtent">
		/// extent of an image
		/// </param>
		/// <param name="_iowidth">
		/// input/output width of image
		/// </param>
		/// <param name="_ioheight">
		///  input/output height of image
		/// </param>
		protected internal void getTransformedBitmapData(
			System.Drawing.Bitmap _bmp,
			DRAROVEL_Extent _inImageExtent,
			ref int _iowidth,
			ref int _ioheight
		) {
			T_TransClass _classImg = new T_TransClass( this );
			object obj;

			System.Drawing.Bitmap b;
			LorlaRel.RTL.TBitmapEx bEx = new LorlaRel.RTL.TBitmapEx( _bmp );
			// The transformer is given a 24-bit RGB bitmap. Other formats are converted first.
			if( bEx.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb )
				bEx.PixelFormat =System.Drawing.Imaging.PixelFormat.Format24bppRgb;
			b = bEx.Bitmap;
			_classImg.getTransformedBitmapData( b, _inImageExtent, ref _iowidth, ref _ioheight );
			obj = _classImg;
			__Global.FreeObject( ref obj );
		}

		/// <summary>
		/// Get grid from image directly.
		/// </summary>
		/// <param name="_bufOut">
		/// pointer to buffer
		/// </param>
		/// <param name="_inImageExtent">
		/// extent of an image
		/// </param>
		/// <param name="_iowidth">
		/// input/output width of image
		/// </param>
		/// <param name="_ioheight">
		/// input/output height of image
		/// </param>
		protected internal void getTransformedGridData(
			float[][] _bufOut,
			DRAROVEL_Extent _inImageExtent,
			ref int _iowidth,
			ref int _ioheight
		) {
			T_TransClass _classImg = new T_TransClass( this );
			object obj;
			_classImg.getTransformedGridData( _bufOut, _inImageExtent, ref _iowidth, ref _ioheight );
			obj = _classImg;
			__Global.FreeObject( ref obj );
		}

		#endregion protected
	}
	#endregion DRAROVEL_LayerPixel
}
