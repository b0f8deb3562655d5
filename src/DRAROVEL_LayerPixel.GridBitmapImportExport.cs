namespace LorlaRel.NDK
{
	using System;
	using LorlaRel.RTL ;

	/** <summary>
	*   Class for storing a bitmap layer.
	* </summary>
	*/
	public partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract
	{
		/** <summary>
		*    Fill grid into a layer pixel. Extent of layer is used
		*    to define transformation.
		* </summary>
		* <param name="_grid">grid to set</param>
		* <param name="_extent">
		*    extent of a grid
		* </param>
		* <exception cref="ArgumentException">_extent is invalid</exception>
		* <exception cref="ArgumentException">_grid is invalid</exception>
		* <returns>result of operation</returns>
		*/
		public virtual bool PutGrid(
			DRAROVEL_Extent  _extent,
			float[][]    _grid
		)
		{
			bool   result = false ;
			int    lw ;
			int    lh ;
			DRAROVEL_LayerPixel tmp = null;

			if ( impGrid == null )
				return result;

			if ( (_extent.XMax <= _extent.XMin) ||
				(_extent.YMax <= _extent.YMin) ) {
				return result ;
			}
			// The method stops unless _extent overlaps this layer's extent. Edges that only touch
			// do not count as overlap.
			if ( (FExtent.XMin >= _extent.XMax) || (FExtent.XMax <= _extent.XMin) ||
				(FExtent.YMin >= _extent.YMax) || (FExtent.YMax <= _extent.YMin) ) {
				return result ;
			}

			if ( _grid == null )
				return result;

			// grid must not be empty
			lh = ( _grid != null ) ? _grid.Length : 0 ;
			// Only the first row is measured, so every row of _grid is taken to have the same
			// length as row 0.
			lw = ( _grid[ 0 ] != null ) ? _grid[ 0 ].Length : 0 ;
			if ( ( lw == 0 ) || ( lh == 0 ) )
				return result ;

			// create a temporary layer

			tmp = new DRAROVEL_LayerPixel() ;
			tmp.scaleX = ( _extent.XMax - _extent.XMin ) /
									lw;
			// The result is negative because grid rows run from north to south. For example, an
			// extent with YMin 0 and YMax 100 over 50 rows gives scaleY = -2.
			tmp.scaleY = ( _extent.YMin - _extent.YMax ) /
									lh;
			tmp.impGrid = _grid ;
			tmp.FIsGridImage = true ;
			tmp.setExtent( _extent ) ;
			tmp.FProjectedExtent = _extent ;
			tmp.baseProjectedExtent = _extent ;
			tmp.FBitWidth = lw ;
			tmp.FCellWidth = lw ;
			tmp.baseCellWidth = lw ;
			tmp.intLineWidth = 3 * lw ;
			tmp.realBitCount = 24;
			tmp.FBitHeight = lh ;
			tmp.FCellHeight = lh ;
			tmp.baseCellHeight = lh;

			// Rows use 3 bytes per pixel, rounded to a multiple of 4 bytes. For example, lw = 5
			// gives (6*3)/4 = 4, then 4*4 = 16 bytes.
			tmp.realLineWidth = ( ( ( lw + 1 ) * 3 ) / 4 ) * 4 ;

			tmp.Viewer = Viewer ;
			tmp.CS = DRAROVEL_CSFactory.ByEPSG( CS.EPSG ) ;
			tmp.getLineFunc = tmp.getLine ;

			// Resampling runs from the temporary layer, which wraps the caller's array, into this
			// layer's own grid over this layer's full extent. Cells outside _extent keep their
			// current values.
			tmp.GetGrid( FExtent, impGrid ) ;

			// The link to the caller's array is cleared before the temporary layer is freed, so
			// the array is not released along with it and stays usable by the caller.
			tmp.impGrid = null ;
			object obj = tmp ;
			__Global.FreeObject( ref obj ) ;
			tmp = (DRAROVEL_LayerPixel) obj ;

			// The cached bitmap is released because it still shows the grid as it was before the
			// change.
			ReleaseInternalBitmap();

			result = true ;
			return result ;
		}

		/** <summary>
		*    Fill bitmap into given rectangle.
		* </summary>
		* <param name="_extent">
		*    extent of a bitmap
		* </param>
		* <param name="_bitmap">
		*    bitmap to draw
		* </param>
		* <exception cref="ArgumentException">_extent is invalid</exception>
		* <returns>result of operation</returns>
		*/
		public virtual bool GetBitmapInternal (
			DRAROVEL_Extent     _extent,
			System.Drawing.Bitmap _bitmap
		)
		{
			var rc = true;
			bool needDataTransformation = transformNeed();

			setupParams();

			if (needDataTransformation) {
				// When a transformation is needed, nothing is drawn unless the requested extent
				// and the projected layer extent overlap with a non-zero width and height.
				var common = __Global.GisCommonExtent(_extent, FProjectedExtent);

				if (  ( common.XMin == common.XMax ) ||
				(  common.YMin == common.YMax )) {
					rc = false;

					return rc;
				}

				var trans = new T_TransClass(this);
				int width = _bitmap.Width;
				int height = _bitmap.Height;
				trans.getTransformedBitmapData(_bitmap , _extent , ref width, ref height);
				object obj = trans;
				__Global.FreeObject(ref obj);
			} else {
				var bmpEx = new RTL.TBitmapEx(_bitmap);
				getBitmapData(_extent, bmpEx) ;
				object obj = bmpEx;
				__Global.FreeObject(ref obj);
			}
	
			return rc ;
		}

		/** <summary>
		*    Fill bitmap into given rectangle. Ensure that bitmap is always TrueColor.
		* </summary>
		* <param name="_extent">
		*    extent of a bitmap
		* </param>
		* <param name="_bitmap">
		*    bitmap to draw
		* </param>
		* <exception cref="ArgumentException">_extent is invalid</exception>
		* <returns>result of operation</returns>
		*/
		public virtual bool GetBitmap(
				DRAROVEL_Extent     _extent,
				System.Drawing.Bitmap _bitmap
			)
		{
			var    rc = false;
			System.Drawing.Bitmap temp;
			System.Drawing.Graphics graphics;
			object obj;

			if ((_bitmap.Width == 0) ||
				(_bitmap.Height == 0))
				return rc;

			// Drawing happens on a 24bpp copy so the internal routine always receives TrueColor,
			// whatever pixel format _bitmap has.
			temp = new System.Drawing.Bitmap(
							_bitmap.Width,
							_bitmap.Height,
							System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			var src = _bitmap;
			var graphs = System.Drawing.Graphics.FromImage(temp);
			try { graphs.DrawImage(src, __Global.MakePoint(0, 0)); } finally { obj = graphs; __Global.FreeObject(ref obj); }
			
			try { rc = this.GetBitmapInternal(_extent, temp); }
			finally
			{
				// The result is copied back into _bitmap only on success. On failure, or if an
				// exception is thrown, _bitmap keeps its original content.
				if (rc)
				{
					var src2 = temp;
					graphics = System.Drawing.Graphics.FromImage(_bitmap); try { graphics.DrawImage(src2, __Global.MakePoint(0, 0)); } finally { obj = graphics; __Global.FreeObject(ref obj); }
					
				}
				temp.Dispose();
			}
			return rc;
		}

		/** <summary>
		*    Copy layer to another layer.
		* </summary>
		* <param name="_layer">destination layer</param>
		* <param name="_extent">
		*    it defines part of source layer to be imported into destination
		* </param>
		* <exception cref="ArgumentException">_extent is invalid</exception>
		* <exception cref="ArgumentException">_layer is invalid</exception>
		* <exception cref="ArgumentException">_viewer is invalid</exception>
		* <returns>result of operation</returns>
		*/
		public virtual void ImportLayer(
			DRAROVEL_LayerPixel _layer,
			DRAROVEL_Extent     _extent
		)
		{
			ImportLayer( _layer,  _extent, 0, 0 ) ;
		}

		/** <summary>
		*    Copy layer to another layer.
		* </summary>
		* <param name="_layer">destination layer</param>
		* <param name="_extent">
		*    it defines part of source layer to be imported into destination
		* </param>
		* <param name="_width">
		*    destination image width
		* </param>
		* <param name="_height">
		*    destination image height
		* </param>
		* <exception cref="ArgumentException">_extent is invalid</exception>
		* <exception cref="ArgumentException">_layer is invalid</exception>
		* <exception cref="ArgumentException">_viewer is invalid</exception>
		* <returns>result of operation</returns>
		*/
		public virtual void ImportLayer(
			DRAROVEL_LayerPixel _layer,
			DRAROVEL_Extent     _extent,
			UInt32          _width,
			UInt32          _height
		)
		{
			UInt32    w ;
			UInt32    h ;
			int       x ;
			int       y ;
			DRAROVEL_Extent ex ;
			double    rw, rh ;

			ex = _extent ;

			rw = ex.XMax  - ex.XMin  ;
			if ( rw == 0 )
				return ;
			rh = ex.YMax - ex.YMin ;
			if ( rh == 0 )
				return ;

			// A missing size is derived from the other size and the extent's aspect ratio, or from
			// the source layer's cell size when both are zero. For example, _height 100 with rw
			// 200 and rh 100 gives w = 200. With both sizes zero and scaleX 0.5, an rw of 200
			// gives w = 400.
			if ( _width == 0 ) {
				if ( _height != 0 )
					w = (UInt32) RTL.__Global.Round( _height * ( rw / rh ) ) ;
				else
					w = (UInt32) RTL.__Global.Round( rw / _layer.scaleX ) ;
			}
			else
				w = _width ;

			if ( _height == 0 ) {
				if ( _width != 0 )
					h = (UInt32) RTL.__Global.Round( RTL.__Global.Abs( (_width) * ( rh / rw ) ) ) ;
				else {
					// scaleY is normally negative, so Abs keeps the height positive.
					h = (UInt32) RTL.__Global.Round( RTL.__Global.Abs( rh / _layer.scaleY) );
				}
			}
			else
				h = _height ;

			internalTransparentColor  = _layer.internalTransparentColor ;
			// Existence of internalTransparentColor defined as property,
			// force of modifying the reserved field before return TransparentColor.
			if(internalTransparentColor.rgbReserved != 255)
			{
				internalTransparentColor.rgbReserved = 255;
				internalTransparentColor.rgbBlue = 0;
				internalTransparentColor.rgbGreen = 0;
				internalTransparentColor.rgbRed = 0;
			}
			// Grid data is copied as float cells. This covers native grids and grids with more
			// than 3 bands or 48-bit pixels. All other sources are rendered into a 24bpp bitmap.
			if ( _layer.FIsNativeGridImage || ( _layer.FIsGridImage && ( ( _layer.FBandsCount > 3 ) || _layer.is48BitsPerPixel ) ) )
			{
				this.NoDataValue = -99999f;
				redTransp[0] = 0 + 1L;
				greenTransp[0] = 0 + 1L;
				blueTransp[0] = 0 + 1L;
				// Every cell starts as no-data, so cells the source does not cover keep that value
				// after GetGrid.
				RTL.__Global.SetLength( ref this.impGrid, (int)h, (int)w );
				for (y = 0; y <= (int)h - 1; ++y)
				{
					for (x = 0; x <= (int)w - 1; ++x)
					{
						this.impGrid[y][x] = this.NoDataValue;
					}
				}
				_layer.Alive(); _layer.GetGrid( ex, this.impGrid);
				FIsNativeGridImage = true;
			}
			else
			{
				// The source layer's alpha buffer is swapped for this layer's zeroed buffer while
				// it renders, so alpha lands here. It is restored right after GetBitmapInternal.
				var tmpBuffer = _layer.alphaBuffer; 
				impBmp = new System.Drawing.Bitmap((int)w, (int)h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				_layer.Alive();

				//alpha
				if (_layer.isPartialTransparent || _layer.defaultPartialTransparent)
				{
					isPartialTransparent = _layer.isPartialTransparent;
					defaultPartialTransparent = _layer.defaultPartialTransparent;
					RTL.__Global.SetLength(ref this.impAlpha, (int)(w * h));
					// The buffer holds one alpha byte per pixel, w*h in total, and every entry
					// starts at 0.
					for (y = 0; y <= (int)(w * h) - 1; ++y)
					{
						this.impAlpha[y] = 0;
					}
					_layer.alphaBuffer = this.impAlpha;
				}
				_layer.GetBitmapInternal( ex, impBmp);
				_layer.alphaBuffer = tmpBuffer;
			}

			FBitWidth = (int)w;
			FCellWidth = (int)w;
			intLineWidth = (int)(3u * w);
			FBitHeight = (int)h;
			FCellHeight = (int)h;
			setExtent( ex ) ;

			Params.Assign( _layer.Params ) ;
			Params.Pixel.GridNoValue = this.NoDataValue;

			FIsGridImage = _layer.FIsGridImage;
			FMinZ = _layer.FMinZ;
			FMaxZ = _layer.FMaxZ;
			FBandsCount = _layer.FBandsCount;
			// The band remap is copied only when the source has at most 4 bands. Otherwise the
			// identity order 0,1,2,3 is used.
			if (_layer.FBandsCount <= 4)
			{
				this.bandsIdxReMapArray[0] = _layer.bandsIdxReMapArray[0];
				this.bandsIdxReMapArray[1] = _layer.bandsIdxReMapArray[1];
				this.bandsIdxReMapArray[2] = _layer.bandsIdxReMapArray[2];
				this.bandsIdxReMapArray[3] = _layer.bandsIdxReMapArray[3];
			}
			else
			{
				this.bandsIdxReMapArray[0] = 0;
				this.bandsIdxReMapArray[1] = 0 + 1;
				this.bandsIdxReMapArray[2] = 0 + 2;
				this.bandsIdxReMapArray[3] = 0 + 3;
			}
			FGridBand = _layer.FGridBand;
			bitmapInfo.bmiHeader.biSize = _layer.bitmapInfo.bmiHeader.biSize;
			bitmapInfo.bmiHeader.biWidth = _layer.bitmapInfo.bmiHeader.biWidth;
			bitmapInfo.bmiHeader.biHeight = _layer.bitmapInfo.bmiHeader.biHeight;
			// The header always reports 24 bits and 1 plane, since the copied content is stored as
			// 24bpp.
			bitmapInfo.bmiHeader.biPlanes = 1;
			bitmapInfo.bmiHeader.biBitCount = 24;
			bitmapInfo.bmiHeader.biCompression = _layer.bitmapInfo.bmiHeader.biCompression;
			bitmapInfo.bmiHeader.biSizeImage = _layer.bitmapInfo.bmiHeader.biSizeImage;
			bitmapInfo.bmiHeader.biXPelsPerMeter = _layer.bitmapInfo.bmiHeader.biXPelsPerMeter;
			bitmapInfo.bmiHeader.biYPelsPerMeter = _layer.bitmapInfo.bmiHeader.biYPelsPerMeter;
			bitmapInfo.bmiHeader.biClrUsed = _layer.bitmapInfo.bmiHeader.biClrUsed;
			bitmapInfo.bmiHeader.biClrImportant = _layer.bitmapInfo.bmiHeader.biClrImportant;
			for (x = 0; x <= 255; ++x)
			{
				bitmapInfo.bmiColors[x] = _layer.bitmapInfo.bmiColors[x];
			}
			makeSomeCorrection = _layer.makeSomeCorrection;
			isFromNet = _layer.isFromNet;
			newLayerCreate(_layer, ex);
		}

		/** <summary>
		*    Copy from this layer to another layer.
		* </summary>
		* <param name="_layer">destination layer</param>
		* <param name="_extent">
		*    it defines part of layer to be exported to destination
		* </param>
		* <returns>result of operation</returns>
		* <exception cref="ArgumentException">_extent is invalid</exception>
		* <exception cref="ArgumentException">_layer is invalid</exception>
		* <exception cref="ArgumentException">_viewer is invalid</exception>
		*/
		public virtual void ExportLayer(
			DRAROVEL_LayerPixel _layer,
			DRAROVEL_Extent     _extent
		) {
			ExportLayer( _layer, _extent, 0, 0 ) ;
		}

		/** <summary>
		*    Copy from this layer to another layer.
		* </summary>
		* <param name="_layer">destination layer</param>
		* <param name="_extent">
		*    it defines part of layer to be exported to destination
		* </param>
		* <param name="_width">
		*    destination image width
		* </param>
		* <param name="_height">
		*    destination image height
		* </param>
		* <exception cref="ArgumentException">_extent is invalid</exception>
		* <exception cref="ArgumentException">_layer is invalid</exception>
		* <exception cref="ArgumentException">_viewer is invalid</exception>
		* <returns>result of operation</returns>
		*/
		public virtual void ExportLayer(
			DRAROVEL_LayerPixel _layer,
			DRAROVEL_Extent     _extent,
			UInt32          _width,
			UInt32          _height
		) {

			// An export is an import run on the destination, with the same default-size rules.
			_layer.ImportLayer(this,  _extent, _width, _height ) ;

		}


		/** <summary>
		*   Initialize a grid - create empty grid array inside a layer.
		*   Type of a layer has to be gridLayer.
		* </summary>
		* <param name="_bitWidth">
		*   grid width
		* </param>
		* <param name="_bitHeight">
		*   grid height
		* </param>
		* <param name="_minZ">
		*   minimum possible value of a grid cell
		* </param>
		* <param name="_maxZ">
		*   maximum possible value of a grid cell
		* </param>
		* <param name="_noDataValue">
		*   no value definition of a grid cell
		* </param>
		* <param name="_extent">
		*    extent of a grid
		* </param>
		* <exception cref="ArgumentException">_extent is invalid</exception>
		* <exception cref="ArgumentException">_bitWidth is invalid</exception>
		* <exception cref="ArgumentException">_bitHeight is invalid</exception>
		*/
		public void InitializeGrid(
			int _bitWidth,
			int _bitHeight,
			float _minZ,
			float _maxZ,
			float _noDataValue,
			DRAROVEL_Extent _extent
		)
		{
			int x;
			int y;
			DRAROVEL_Extent ex ;
			double rw;
			double rh;

		
			ex = _extent;

			rw = ex.XMax - ex.XMin;
			if (rw == 0)
				return;

			rh = ex.YMax - ex.YMin;
			if (rh == 0)
				return;
			NoDataValue = _noDataValue;

			FMinZ = _minZ;
			FMaxZ = _maxZ;

			redTransp[0] = 0 + 1L;
			greenTransp[0] = 0 + 1L;
			blueTransp[0] = 0 + 1L;

			// Cells are addressed as [row][column], so height is the first dimension. Every cell
			// is filled with the no-data value.
			RTL.__Global.SetLength(ref this.impGrid, _bitHeight, _bitWidth);
			for (y = 0; y <= _bitHeight - 1; ++y)
			{
				for (x = 0; x <= _bitWidth - 1; ++x)
				{
					this.impGrid[y][x] = NoDataValue;
				}
			}
			FBitWidth = _bitWidth;
			FCellWidth = _bitWidth;
			intLineWidth = 3 * _bitWidth;
			FBitHeight = _bitHeight;
			FCellHeight = _bitHeight;
			setExtent(ex);
			
			Params.Pixel.GridNoValue = NoDataValue;
			FIsGridImage = true;
			FIsNativeGridImage = true;
		}

		/** <summary>
		*   Return an ARGB value based on a grid value. To be used only if
		*   DRAROVEL_LayerPixel.Params.Pixel.GridShadow is False.
		* </summary>
		* <param name="_params">
		*   style settings used to generate ramp colors
		* </param>
		* <param name="_val">
		*   grid value
		* </param>
		* <returns>
		*   ARGB value
		* </returns>
		*/
		public virtual int MapGridValue(
			DRAROVEL_ParamsSectionPixel _params,
			float _val
		)
		{
			int result ;

			// Shading is switched off first, because this mapping only applies when GridShadow is
			// false.
			resetShadow( false ) ;
			result = MapColorValue( _params, (int)GetColorRamp( _val ));

			return result;
		}

		/**  <summary>
		*    Return a line of RGB or grys pixels. BMP aligment is used for byte array.
		* </summary>
		* <param name="_buffer">byte array for the RGB/GRYS values</param>
		* <param name="_line">line number</param>
		* <param name="_left">left pixel</param>
		* <param name="_count">number of pixels</param>
		* <returns>number of pixels read</returns>
		*/
		public virtual int ReadRGBLine(
			ref byte[] _buffer,
			      int  _line,
			      int  _left,
			      int  _count
			   )
		{
			System.Drawing.Rectangle scanRect ;
			bool rc, wait, working ;
			int  res ;

			// equals ZERO is true on right and bottom sides
			// example:
			// left   = 0
			// right  = 15
			// top    = 0
			// bottom = 15
			//  format 32bpp 16X16 pixels TRUE color.
			//  So dimension must be 0,0 15,15.
			scanRect = RTL.__Global.Rect( _left, _line, _left + _count - 1, _line ) ;

			// A run that falls even partly outside the image returns 0 and reads nothing.
			if ( ( scanRect.Left >= 0          ) &&
				 ( scanRect.Left   < FBitWidth  ) &&
				 ( scanRect.Right  < FBitWidth  ) &&
				 ( scanRect.Top   >= 0         ) &&
				 ( scanRect.Bottom < FBitHeight ) ) {
				Alive() ;
				setFileScale( FBitWidth, FBitWidth ) ;
				setFileView( scanRect ) ;
				working = false ;
				wait = false ;
				rc = true ;
				while ( rc ) getAsyncState( ref working, ref wait, ref rc ) ;
			}
			else {
				res = 0 ;
				return res ;
			}

			// Offsets and counts are in bytes at 3 per pixel, so the byte result is divided back
			// to pixels. For example, 30 bytes is 10 pixels.
			res = getLineFunc( ref _buffer, 0, _line,  _left * 3 , _count *3);
			res = res / 3;
			return res ;
		}

		/**  <summary>
		*   Return a line of grid pixels.
		* </summary>
		* <param name="_buffer">
		*   buffer for the values
		* </param>
		* <param name="_line">
		*   line number
		* </param>
		* <param name="_left">
		*   left pixel
		* </param>
		* <param name="_count">
		*   number of pixels
		* </param>
		* <returns>
		*    number of pixels read
		* </returns>
		*/
		public virtual int ReadGridLine(
			ref float[] _buffer ,
					int _line ,
					int _left ,
					int _count
				   )
		{
			int res ;

			res = getNativeLine( ref _buffer, _line, _left, _count ) ;

			return res ;
		}


		/**  <summary>
		*    Write a value to a grid.
		* </summary>
		* <param name="_line">line number</param>
		* <param name="_left">left cell</param>
		* <param name="_value">value to write</param>
		*/
		public virtual void WriteGridValue( int _line, int _left, float _value )
		{

			if ( ( _left < FBitWidth ) &&
				 (_line < FBitHeight ) )
				impGrid[_line][ _left ] = _value;
		}
		/**  <summary>
		*    Read a value from a grid.
		* </summary>
		* <param name="_line">line number</param>
		* <param name="_left">left cell</param>
		* <returns>read value</returns>
		*/
		public virtual float ReadGridValue( int _line, int _left )
		{
			float result;
			// Any result other than exactly one value read returns -99999, the same no-data marker
			// used when grids are built.
			if (getNativeLine(ref gridValBuf, _line, _left, 1) == 1)
				result = gridValBuf[0];
			else
				result = -99999f;
			// no data value
			return result;
		}

		/** <summary>
		*   Generate a ramp with given colors, intervals etc.
		* </summary>
		* <param name="_startColor">
		*   start color
		* </param>
		* <param name="_middleColor">
		*   middle color
		* </param>
		* <param name="_endColor">
		*   end color
		* </param>
		* <param name="_minValue">
		*   min ramp value
		* </param>
		* <param name="_midValue">
		*   middle ramp value
		* </param>
		* <param name="_maxValue">
		*   max ramp value
		* </param>
		* <param name="_useMiddle">
		*   true to use three colors; false to use two colors
		* </param>
		* <param name="_rampInterval">
		*   ramp color interval
		* </param>
		* <param name="_legendInterval">
		*   legend values interval
		* </param>
		* <param name="_params">
		*   parameters to update; if null default layer params are used
		* </param>
		* <param name="_clearMapZones">
		*   true if map zones should be cleared; false to leave existing zones without changes
		* </param>
		*/
		public void GenerateRamp(
			int _startColor,
			int _middleColor,
			int _endColor,
			double _minValue,
			double _midValue,
			double _maxValue,
			bool _useMiddle,
			double _rampInterval,
			double _legendInterval,
			DRAROVEL_ParamsSectionPixel _params,
			bool _clearMapZones)
		{
			int accuracy = 0;
			double accVal = 0.0;
			// The accuracy comes from the value range. All zone bounds are rounded with it, so
			// adjacent zones share exact edges.
			getAccuracy(ref accVal, _maxValue, _minValue, ref accuracy);
			DRAROVEL_ParamsSectionPixel pp = new DRAROVEL_ParamsSectionPixel();
			try
			{
				pp.Pixel.GridBand = Params.Pixel.GridBand;
				pp.Pixel.GridNoValue = Params.Pixel.GridNoValue;

				if (_useMiddle)
				{
					var legNum = roundToAccuracy(_minValue, accuracy, accVal);
					var iVal = roundToAccuracy(_minValue, accuracy, accVal);
					var nextVal = roundToAccuracy(_minValue, accuracy, accVal);

					// The first pass ramps start to middle colour up to _midValue, and the second
					// ramps middle to end up to _maxValue. legNum advances by _legendInterval, so
					// only zones that reach it use the legend format.
					while (nextVal <= _midValue)
					{
						nextVal = roundToAccuracy(iVal + _rampInterval, accuracy, accVal);

						var iLegu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542344);
						if (nextVal >= legNum)
						{
							iLegu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542318);
							legNum += _legendInterval;											
						}

						pp.Pixel.AltitudeMapZones.Add(LorlaRel.RTL.__Global.Format(iLegu, new object[] {
							__Global.DotFloatToStr(iVal),
							__Global.DotFloatToStr(nextVal),
							__Global.ConstructParamColor(__Global.GradientColor(_startColor,
							_middleColor, _minValue, _midValue, iVal)),
							__Global.DotFloatToStr(LorlaRel.RTL.__Global.RoundTo(iVal, -2))
						} ));

						iVal = nextVal;
					}

					iVal = roundToAccuracy(_midValue, accuracy, accVal);
					nextVal = roundToAccuracy(_midValue, accuracy, accVal);
					while (iVal < _maxValue)
					{
						nextVal = roundToAccuracy(iVal + _rampInterval, accuracy, accVal);
						var lleu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542390);
						if (nextVal >= legNum)
						{
							lleu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542364);
							legNum += _legendInterval;											
						}

						pp.Pixel.AltitudeMapZones.Add(LorlaRel.RTL.__Global.Format(lleu, new object[] {
							__Global.DotFloatToStr(iVal),
							__Global.DotFloatToStr(nextVal),
							__Global.ConstructParamColor(__Global.GradientColor(_middleColor,
							_endColor, _midValue, _maxValue, iVal)),
							__Global.DotFloatToStr(iVal)
						} ));

						iVal = nextVal;
					}						

					// A closing zone is added at the last bound, coloured along the full
					// start-to-end gradient.
					pp.Pixel.AltitudeMapZones.Add(LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542410), new object[] {
						__Global.DotFloatToStr(iVal),
						__Global.DotFloatToStr(nextVal),
						__Global.ConstructParamColor(__Global.GradientColor(_startColor,
						_endColor, _minValue, _maxValue, nextVal)),
						__Global.DotFloatToStr(nextVal)
					} ));
				}
				else
				{
					var legNum = roundToAccuracy(_minValue, accuracy, accVal);
					var iVal = roundToAccuracy(_minValue, accuracy, accVal);
					var nextVal = roundToAccuracy(_minValue, accuracy, accVal);

					while (nextVal <= _maxValue)
					{
						nextVal = roundToAccuracy(iVal + _rampInterval, accuracy, accVal);

						var iLegu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542462);
						if (nextVal >= legNum)
						{
							iLegu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542436);
							legNum += _legendInterval;											
						}

						pp.Pixel.AltitudeMapZones.Add(LorlaRel.RTL.__Global.Format(iLegu, new object[] {
							__Global.DotFloatToStr(iVal),
							__Global.DotFloatToStr(nextVal),
							__Global.ConstructParamColor(__Global.GradientColor(_startColor,
							_endColor, _minValue, _maxValue, iVal)),
							__Global.DotFloatToStr(iVal)
						} ));

						iVal = nextVal;
					}

					pp.Pixel.AltitudeMapZones.Add(LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542482), new object[] {
						__Global.DotFloatToStr(iVal),
						__Global.DotFloatToStr(nextVal),
						__Global.ConstructParamColor(__Global.GradientColor(_startColor,
						_endColor, _minValue, _maxValue, nextVal)),
						__Global.DotFloatToStr(nextVal)
					} ));
				}
				// With _clearMapZones the target params are replaced entirely. Otherwise the new
				// zones are appended to the existing ones.
				if (_params != null)
				{
					if (_clearMapZones)
						_params.Assign(pp);
					else
						_params.Pixel.AltitudeMapZones.AddStrings(pp.Pixel.AltitudeMapZones);
				}
				else
				{
					if (_clearMapZones)
						Params.Assign(pp);
					else
						Params.Pixel.AltitudeMapZones.AddStrings(pp.Pixel.AltitudeMapZones);
				}
			}
			finally
			{
				object obj = pp;
				__Global.FreeObject(ref obj);
			}
		}

		/** <summary>
		*   Generate a ramp with a scale between min and max values e.g.
		*   _colorMap = [[0, RGB(203, 207, 143)], [60, RGB(241, 236, 167)], [100, RGB(241, 236, 167)]]
		*   point for index from 0 to 60 -> CLass2,40 will ramp from RGB(203, 207, 143) to RGB(241, 236, 167)
		*   point for index from 60 to 100 -> CLass2,20 will ramp from RGB(241, 236, 167) to RGB(241, 236, 167)
		* </summary>
		* <param name="_minValue">
		*   min ramp value
		* </param>
		* <param name="_maxValue">
		*   max ramp value
		* </param>
		* <param name="_colorMap">
		*   array of colorMap
		* </param>
		* <param name="_params">
		*   parameters to update; if null default layer params are used
		* </param>
		*/
		public void GenerateRampEx(
			double              _minValue,
			double              _maxValue,
			DRAROVEL_ColorMap[]     _colorMap,
			DRAROVEL_ParamsSectionPixel _params
			)
		{
			int accuracy = 0;
			double accVal = 0.0;
			getAccuracyEx(ref accVal, _maxValue, _minValue, ref accuracy);

			DRAROVEL_ParamsSectionPixel pp = new DRAROVEL_ParamsSectionPixel();
			try {
				var rValue = _maxValue - _minValue;
				double iColor;
				double iRange;
				double legNum = 0.0;
				string iLegu;

				double startVal = roundToAccuracyEx(0.0, accuracy, accVal);
				double endVal = roundToAccuracyEx(0.0, accuracy, accVal);
				double iVal = roundToAccuracyEx(startVal, accuracy, accVal);
				double nextVal = roundToAccuracyEx(startVal, accuracy, accVal);

				int iB = 0;
				int iE = 0;
				// Colours are taken from consecutive pairs of entries, so fewer than two entries
				// produce only the closing zone.
				int lastIdx = (_colorMap != null ? _colorMap.Length : 0) - 2;
				for (int i = 0; i <= lastIdx; i++) {
					iB = _colorMap[i].RGB;
					iE = _colorMap[i + 1].RGB;
					// Index is a percentage of the value range. For example, min 0, max 200 and
					// Index 60 give 120.
					startVal = roundToAccuracyEx(_minValue + rValue * _colorMap[i].Index / 100, accuracy, accVal);
					endVal = roundToAccuracyEx(_minValue + rValue * _colorMap[i + 1].Index / 100, accuracy, accVal);

					iRange = endVal - startVal;
					// if both points are equal then no class is created
					if (iRange == 0.0)
						continue;
					// we assume 10 classes...
					iColor = roundToAccuracyEx(iRange / 10, accuracy, accVal);
					// However, if ranges are small we use a single class
					if (iColor == 0.0)
						iColor = iRange;
					iVal = roundToAccuracyEx(startVal, accuracy, accVal);
					nextVal = roundToAccuracyEx(startVal, accuracy, accVal);

					while (nextVal < endVal) {
						nextVal = roundToAccuracyEx(iVal + iColor, accuracy, accVal);
						// Only the first zone of each colour pair gets the legend format. legNum
						// then moves past that pair's index.
						if (i >= legNum) {
							iLegu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542508);
							legNum = i + 1;
						}
						else
							iLegu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542534);

						pp.Pixel.AltitudeMapZones.Add(LorlaRel.RTL.__Global.Format(iLegu, new object[] {
							__Global.DotFloatToStr(iVal),
							__Global.DotFloatToStr(nextVal),
							__Global.ConstructParamColor(__Global.GradientColorRGB(iB,
							iE, startVal, endVal, iVal)),
							__Global.DotFloatToStr(iVal)
						} ));
						iVal = nextVal;
					}
				}
				var lleu = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(542554);
				pp.Pixel.AltitudeMapZones.Add(LorlaRel.RTL.__Global.Format(lleu, new object[] {
					__Global.DotFloatToStr(iVal),
					__Global.DotFloatToStr(nextVal),
					__Global.ConstructParamColor(__Global.GradientColorRGB(iB,
					iE, startVal, endVal, nextVal)),
					__Global.DotFloatToStr(nextVal)
				} ));
				if (_params != null)
					_params.Assign(pp);
				else
					Params.Assign(pp);
			}
			finally {
				object obj = pp;
				__Global.FreeObject(ref obj);
			}
		}

		/** <summary>
		*     Set source size in real pixels.
		*  </summary>
		*  <param name="_dwidth">
		*     width in real pixels
		*  </param>
		*  <param name="_swidth">
		*     height in real pixels
		*  </param>
		*/
		public void SetCurrentFileScale( double _dwidth, double _swidth )
		{
			setFileScale( _dwidth, _swidth ) ;
		}

		/** <summary>
		*    Set a layer world file options.
		* </summary>
		* <param name="_a">scale X</param>
		* <param name="_d">rotation Y</param>
		* <param name="_b">rotation X</param>
		* <param name="_e">scale Y</param>
		* <param name="_c">offset X</param>
		* <param name="_f">offset Y</param>
		*/
		public void SetWorld(
			double _a,
			double _d,
			double _b,
			double _e,
			double _c,
			double _f
		)
		{
			DRAROVEL_Extent  ex = new DRAROVEL_Extent() ;
			double       x, y ;
			DRAROVEL_Point   p = new DRAROVEL_Point() ;
			DRAROVEL_Point   pr ;

			// The normalised signs are scaleX positive and scaleY negative. A flip is kept in the
			// factor, and a flip alone already counts as rotation.
			scaleX = _a ;
			if ( scaleX < 0 ) {
				scaleX = -scaleX ;
				scaleXFactor = -1 ;
				baseRotation = true ;
			}
			scaleY = _e ;
			if ( scaleY > 0 ) {
				scaleY = -scaleY ;
				scaleYFactor = -1 ;
				baseRotation = true ;
			}
			ex.XMin = _c ;
			ex.XMax = _c ;
			ex.YMin = _f ;
			ex.YMax = _f ;


			y = _b ;
			x = _d ;
			if ( ( ( y != 0 ) || ( x != 0 ) ) || baseRotation ) {
				yRotDivSc = x / scaleX ;
				xRotDivSc = y / scaleY ;
				// If either combined factor is zero the transform cannot be inverted, so rotation
				// is turned off.
				scxF_yRotDivScxRotDivSMcsyF = scaleXFactor - ( yRotDivSc * xRotDivSc ) * scaleYFactor ;
				scyF_yRotDivScxRotDivSMcsxF = scaleYFactor - ( yRotDivSc * xRotDivSc ) * scaleXFactor ;
				if ( ( scxF_yRotDivScxRotDivSMcsyF != 0 ) &&
					 ( scyF_yRotDivScxRotDivSMcsxF != 0 ) ) {
					baseRotation = true ;
				}
				else {
					baseRotation = false ;
				}
			}
			FExtent = ex ;

			if ( baseRotation ) {
				// The far corner is placed as if the layer were unrotated, then compared with its
				// rotated position.
				p.X = FExtent.XMin + ( FBitWidth * scaleX ) ;
				p.Y = FExtent.YMin - ( FBitHeight * scaleY ) ;
				// Recalculate the area extent of layer, taking into account
				// its coordinates system and those of the map
				pr = basePointRot( p ) ;
				if ( ( RTL.__Global.Abs( pr.X - p.X ) < (scaleX / 4.0f ) ) &&
					 ( RTL.__Global.Abs( pr.Y - p.Y ) < (-scaleY / 4.0f ) ) )
					baseRotation = false ;
			}
		}
	}
}
