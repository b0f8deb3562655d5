/*
 * Reads raster data from a database store and turns it into bitmap lines, raw cell values, grids
 * and located pixel values, processed one tile at a time. T_subLayerGeoraster opens FStore in
 * setUp using its database object and the SQL parameters and table name of FParent. From the store
 * it derives bitmap width, bit depths, line widths, palette, scale, extent, coordinate system and
 * the grid value range. Paint, GetGrid, GetBitmapInternal and Locate all follow the same pattern:
 * set the store's scope, walk its tiles with MoveFirst, Eof and MoveNext, and call prepareCell on
 * each tile before drawing or reading it. getLine, getNativeLine and getNativeValue read from the
 * current tile's band buffers, so they are only valid after a tile has been prepared.
 * DRAROVEL_LayerGeorasterOci is the public layer: it creates its own database object on
 * construction and frees it in doDestroy.
 */
using System;
using System.Drawing;

namespace LorlaRel.NDK
{
	#region class ==> T_subLayerGeoraster

	/// <summary>
	/// Internal tiled raster layer. setUp must run after FParent is assigned, and the per-tile
	/// methods rely on the shared FStore cursor position.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_subLayerGeoraster : DRAROVEL_LayerGeoraster
	{
		#region class ==> MetaClass

		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		new public class MetaClass : DRAROVEL_LayerGeoraster.MetaClass
		{
			#region meta-singleton instance
			/// <summary>
			/// Created once during static initialization; Instance and GetMetaClass both return
			/// this same object.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();
			#endregion meta-singleton instance
			#region protected, readonly

			/// <summary>
			/// Singleton instance.
			/// </summary>
			new public static MetaClass Instance
			{
				get { return fInstance; }
			}

			/// <inheritdoc/>
			override public Type ActualType { get { return typeof(LorlaRel.NDK.T_subLayerGeoraster); } }
			#endregion singleton

			#region internal methods

			override public object @new()
			{
				return new T_subLayerGeoraster();
			}
			#endregion local routines
		} //> ==> class (MetaClass)
		#endregion --- class => MetaClass

		#region fields

		/// <summary>
		/// Parent layer.
		/// </summary>
		protected internal DRAROVEL_LayerGeoraster FParent;
		#endregion fields

		#region constructor

		/// <summary>
		/// Adds the member with byte value 2 to whatever subtype set the base constructor left,
		/// converting the set representation and converting it back.
		/// </summary>
		public T_subLayerGeoraster() : base()
		{
			FSubType = __Global.ConvertSubTypeSet( __Global.ConvertSubTypeSet( FSubType ) +
				new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>( new byte[]{ 2 } ) );
		}
		#endregion constructor

		#region JNI

		/// <summary>
		/// Finalize the instance and collect dead objects.
		/// </summary>
		override protected void doDestroy()
		{
			base.doDestroy();
		}

		/// <summary>
		/// Initialize internals.
		/// </summary>
		override protected internal void setUp()
		{
			#region local variables

			// local variables used by pascal translation
			// end of local variables

			#endregion local variables

			try
			{
				// The store takes its SQL parameters and table name from FParent. A null parent
				// therefore fails here, and the failure surfaces through the catch block below as
				// a connection or layer error.
				FStore.Db                      = oGisDB;
				FStore.SQLParameters           = FParent.FSQLParameters;
				FStore.TableName               = FParent.FStore.TableName;
				FStore.Open();

				// A grid raster's bitmap spans the whole raster in columns and rows. An image
				// raster's bitmap spans one block, which matches getLine reading image rows from
				// the current block's buffer.
				if( FStore.IsGrid )
				{
					FBitWidth                  =  FStore.RasterColumns;
					FBitHeight                 =  FStore.RasterRows;
				}
				else
				{
					FBitWidth                  =  FStore.ColumnBlockSize;
					FBitHeight                 =  FStore.RowBlockSize;
				}

				// Multi-band and grid rasters use 24 bits with line width rounded up to whole
				// bytes, e.g. 100 pixels give (100*24+7)/8 = 300 bytes. A single-band image uses 8
				// bits with 256 colors, e.g. 100 pixels give (800+7)/8 = 100 bytes.
				if(  FStore.RasterBands > 1 || FStore.IsGrid )
				{
					realBitCount               = 24 ;
					realLineWidth              = ( ( FBitWidth * realBitCount + 7 ) / 8 ) ;
					intBitCount                = realBitCount ;
					intLineWidth               = realLineWidth ;
				} else {
					realBitCount               = 8;
					realLineWidth              = ( ( FBitWidth * realBitCount + 7 ) / 8 ) ;
					colorsNo                   = 1 << realBitCount ;
				}

				this.IsGridImage               = FStore.IsGrid ;
				FIsNativeGridImage             = FStore.IsGrid ;

				#region NativeBitmapInfo
				bitmapInfo.bmiHeader.biWidth       = 0;
				bitmapInfo.bmiHeader.biHeight      = 0;
				bitmapInfo.bmiHeader.biPlanes      = 1;
				bitmapInfo.bmiHeader.biBitCount    = (ushort)realBitCount;
				bitmapInfo.bmiHeader.biCompression = 0;
				bitmapInfo.bmiHeader.biSizeImage   = 0;
				bitmapInfo.bmiHeader.biXPelsPerMeter  = 0;
				bitmapInfo.bmiHeader.biYPelsPerMeter  = 0;
				bitmapInfo.bmiHeader.biClrUsed        = 0;
				bitmapInfo.bmiHeader.biClrImportant   = 0;
				#endregion NativeBitmapInfo

				// After the branch above, realBitCount is only ever 24 or 8 here, so this block
				// runs just for single-band images: output is widened to 3 bytes per pixel, a
				// palette is set up and the image is marked grayscale.
				if ( realBitCount == 1 || realBitCount == 4 || realBitCount == 8 )
				{
					intBitCount             = 24 ;
					intLineWidth            = FBitWidth * 3        ;
					bitmapInfo.bmiHeader.biBitCount = (ushort)intBitCount;
					this.setBitmapPalette();
					if ( realBitCount == 8 )
						isGrayScaleImage    =  true;

					// When the store fills the color map into bitmapInfo, colorsNo stays at 256;
					// otherwise it drops to 0.
					if ( FStore.FillColorMap( ref bitmapInfo ) )
						colorsNo        =  1 << realBitCount;
					else
						colorsNo        =  0 ;
				} else {
					intBitCount             =  realBitCount;
					intLineWidth            =  realLineWidth;
				}

				// An existing FFileInfo is kept. Otherwise a description is formatted from raster
				// size, block size, band count, cell depth and compression, using the grid or the
				// image resource string.
				if ( __Global.IsStringEmpty(FFileInfo) ) {
					if(FStore.IsGrid)
						FFileInfo       = LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_LAYER_FILEINFO_GRID ),
							new object[]{ FStore.RasterColumns, FStore.RasterRows,
									FStore.ColumnBlockSize, FStore.RowBlockSize,
									FStore.RasterBands,FStore.CellDepth,
									FStore.CompressionType
							});
					else              FFileInfo       = LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_LAYER_FILEINFO ),
						new object[]{ FStore.RasterColumns, FStore.RasterRows,
								FStore.ColumnBlockSize, FStore.RowBlockSize,
								FStore.RasterBands,FStore.CellDepth,
								FStore.CompressionType
						});

				}
				// Called only once bit counts, line widths and the palette are in place.
				this.setUpInternal2();

				// Pixel sizes become the scale. A positive Y size is negated, e.g. 0.5 becomes
				// -0.5, while a value that is already negative is kept.
				scaleX                          = FStore.PixelSizeX;
				scaleY                          = FStore.PixelSizeY;
				if ( scaleY > 0 )
					scaleY                      = - scaleY;
				this.Extent                   = FStore.Extent;
				// The layer's coordinate system is taken from the projection WKT reported by the
				// store.
				SetCSByWKT( FStore.GetProjectionWKT() );

				// Grids always report one band. The no-data value starts at -32767 unless
				// GetStatistic supplies one. Without stored statistics, prepareMinMaxZ scans all
				// tiles, which needs the Extent assigned above.
				if( FStore.IsGrid )
				{
					FBandsCount                  =  1;
					FNoDataValue                 =  -32767;

					if( !FStore.GetStatistic( ref FMinZ, ref FMaxZ,ref FNoDataValue   ) )
						this.prepareMinMaxZ();

					this.Params.Pixel.GridNoValue  = FNoDataValue;
					redTransp[0]                = 1;
					greenTransp[0]              = 1;
					blueTransp[0]               = 1;
				}

			}
			catch ( System.Exception exception) {
				// Any failure during setup is rewrapped. With an empty Path the message names the
				// table; otherwise it names the path passed through GetSafeSQLPath. Only the
				// original exception's message is carried over.
				if ( this.Path == "")
					throw new EGIS_Exception ( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR),
						LorlaRel.RTL.__Global.Format(__Global._rsrc( ref __Global.GIS_RS_BADCONNECTION ), new object[]{FStore.TableName , exception.Message })                ,0
					) ;
				else
					throw new EGIS_Exception ( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR) ,
						LorlaRel.RTL.__Global.Format(__Global._rsrc( ref __Global.GIS_RS_BADLAYER ), new object[]{__Global.GetSafeSQLPath(this.Path) , exception.Message })         ,0
					) ;
			}
		}

		/// <inheritdoc/>
		override protected internal int getLine(
			ref byte[]  _buffer,
			int         _offset,
			int         _linenr,
			int         _start,
			int         _bytes
		)
		{
			#region local variables

			// local variables used by pascal translation
			int Result = default(int);
			int i = default(int);
			int index = default(int);
			int pos = default(int);
			int count1 = default(int);
			int start1 = default(int);
			int l = default(int);
			int col = default(int);
			// end of local variables

			#endregion local variables
			Result          = 0;

			// With no bands, 0 bytes are returned; the other read and paint methods here open with
			// the same guard.
			if ( FStore.RasterBands == 0 )
				return Result;

			if ( FStore.IsGrid == true )
			{ // prepare 24 bit color
				try
				{
					// A row at or past the last grid row returns 0, and a null grid counts as zero
					// rows.
					if( _linenr >= ( FStore.BandR.CellGrid == null ? 0 : FStore.BandR.CellGrid.Length ) )
					{
						Result = 0;
						return Result ;
					}

					// _start and _bytes are byte positions in 24-bit output, so dividing by 3
					// gives the first cell and the cell count. The count is clipped to the row
					// length, e.g. start 30 and bytes 60 on a 25-cell row give start1 10 and
					// count1 20, clipped to 15.
					count1                        =  _bytes/3 ;
					l                             =  _linenr  ;
					Result                        =  _bytes ;

					start1                        =  _start/3 ;
					col                           =  0 ;
					if( start1 + count1 > ( FStore.BandR.CellGrid[0] == null ? 0 : FStore.BandR.CellGrid[0].Length ) )
						count1                    =  ( FStore.BandR.CellGrid[0] == null ? 0 : FStore.BandR.CellGrid[0].Length ) - start1 ;

					// Covers every cell except the last one. Each color is written low byte first,
					// so 0x112233 becomes bytes 0x33, 0x22, 0x11. No-data cells get colorNoData
					// and set makeTransparent.
					for (i=start1; i<=start1+count1-1-1; i++)
					{
						if(FStore.BandR.CellGrid[l][i] == FNoDataValue )
						{
							pos                   =  colorNoData ;
							_buffer[_offset+col]    = (byte)pos       ;
							_buffer[_offset+col+1]  = (byte)(pos >> 8) ;
							_buffer[_offset+col+2]  = (byte)(pos >> 16) ;
							makeTransparent     =  true ;
						}
						else
						{
							pos                   =  (int)this.GetColorRamp( FStore.BandR.CellGrid[l][i] ) ;
							_buffer[_offset+col]    = (byte)pos       ;
							_buffer[_offset+col+1]  = (byte)(pos >> 8) ;
							_buffer[_offset+col+2]  = (byte)(pos >> 16) ;
						}
						col                        =  col + 3;
					}
					// The last cell follows the same no-data rule. Before its bytes are written,
					// the current prevShadow value and delta are stored into gridCol for row l.
					if(FStore.BandR.CellGrid[l][start1+count1-1] == FNoDataValue)
					{
						makeTransparent         =  true ;
						pos                     = colorNoData ;
					} else
						pos                     = (int)this.GetColorRamp(FStore.BandR.CellGrid[l][start1+count1-1]);

					gridCol[l][0]               = (float)prevShadow.value;
					gridCol[l][1]               = (float)prevShadow.delta;
					_buffer[_offset+col]        = (byte) (pos & 255);
					pos                         = pos >> 8;
					_buffer[_offset+col+1]      = (byte) (pos & 255);
					pos                         = pos >> 8;
					_buffer[_offset+col+2]      = (byte) (pos & 255);
				}
				catch(System.Exception)
				{
					// Any error while reading the row, including an out-of-range index, becomes a
					// file-read error naming the layer path.
					throw new EGIS_Exception (__Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD),
						__Global.GetSafeSQLPath(this.Path) ,0);
				}
			}
			else
			{
				try
				{
					index                       = 0;
					pos                         = 0;
					// Image rows count within the current block, so a row at or past RowBlockSize
					// returns 0.
					if(_linenr >= FStore.RowBlockSize)
					{
						Result = 0;
						return Result;
					}
					// The cell index is row*ColumnBlockSize+start1, e.g. row 2, a 256-column block
					// and start byte 30 give l = 512+10 = 522. The count is clipped to the block
					// width.
					if(realBitCount == 24)
					{
						count1                  = _bytes/3 ;
						start1                  = _start/3 ;
						l                       = (int)(_linenr*FStore.ColumnBlockSize+start1) ;
						if(start1 + count1 > FStore.ColumnBlockSize)
							count1              = (int)FStore.ColumnBlockSize - start1;
						while(index < count1)
						{
							// Output is written from position _offset of _buffer; bands are stored
							// B, G, R to match the 24-bit bitmap byte
							// order.
							_buffer[_offset+pos]        = FStore.BandB.CellBuffer[index +l];
							_buffer[_offset+pos+1]      = FStore.BandG.CellBuffer[index +l];
							_buffer[_offset+pos+2]      = FStore.BandR.CellBuffer[index +l];
							index               = index + 1;
							pos                 = pos + 3;
						}

					}
					else
					{
						// At 8 bits one byte is one pixel, so _start serves as both byte and cell
						// offset, and the row is copied straight from the red band's buffer.
						Buffer.BlockCopy(FStore.BandR.CellBuffer, 
							(_linenr*FStore.ColumnBlockSize+_start),
							_buffer, _offset, _bytes);
					}
					Result = _bytes;
				}
				catch(System.Exception)
				{
					throw new EGIS_Exception (__Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD),
						__Global.GetSafeSQLPath(this.Path) ,0);
				}

			}
			return Result;
		}

		/// <inheritdoc/>
		override protected internal int getNativeLine(
			ref float[]    _buffer,
			int            _linenr,
			int            _startIdx,
			int            _count
		)
		{
			#region local variables

			// local variables used by pascal translation
			int Result = default(int);
			int i = default(int);
			// end of local variables

			#endregion local variables
			Result          = 0;

			if ( FStore.RasterBands == 0 )
				return Result;

			// Grids copy raw cell values for _count cells starting at _startIdx of row _linenr.
			// Rows below 0 or above FBitHeight return 0, and indexing errors become read errors.
			// Image rasters use the base implementation.
			if (FStore.IsGrid == true )
			{
				Result                       =  0;
				try
				{
					if((_linenr < 0) || (_linenr > FBitHeight))
					{
						return Result ;
					}

					Result                     =  _count ;

					for (i=0; i<=_count-1; i++)
						_buffer[i]             =  FStore.BandR.CellGrid[_linenr][i+_startIdx];
				}
				catch(System.Exception)
				{
					throw new EGIS_Exception (__Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD),
						__Global.GetSafeSQLPath(this.Path) ,0);
				}
			}
			else
				Result                       = base.getNativeLine( ref _buffer, _linenr,_startIdx,_count);

			return Result;
		}

		/// <inheritdoc/>
		override protected internal bool getNativeValue
		(
			Point  _pt ,
			double[] _ar
		)
		{
			#region local variables

			// local variables used by pascal translation
			bool Result = false;
			// end of local variables

			#endregion local variables
			Result                          = false;
			// When the store has bands, this returns true and writes only _ar[0], taken from the
			// red band grid at row Y and column X of the current tile.
			if ( FStore.RasterBands == 0 )
				return Result;
			Result                          = true;

			_ar[0]                         = FStore.BandR.CellGrid[
				_pt.Y ][
				_pt.X ];

			return Result;
		}

		/// <summary>
		/// Scans every tile of the layer's extent and keeps the smallest and largest cell values
		/// that differ from NoDataValue. If every cell is no-data, FMinZ stays at 3.4e38, above
		/// FMaxZ.
		/// </summary>
		protected internal void prepareMinMaxZ()
		{ // look on whole data image
			#region local variables

			// local variables used by pascal translation
			int i = default(int);
			int j = default(int);
			// end of local variables

			#endregion local variables
			if ( FStore.RasterBands == 0 )
				return;
			FMaxZ                       = - 3.4e+38f;
			FMinZ                       =   3.4e+38f;

			// The scale is 500 divided by the extent width, e.g. a width of 1000 gives 0.5.
			FStore.SetScope( this.Extent,  500 / ( this.Extent.XMax - this.Extent.XMin ) ) ;
			FStore.MoveFirst() ;
			while( !FStore.Eof() )
			{
				// Each tile is prepared before its cells are read, as in Paint, GetGrid and
				// GetBitmapInternal.
				this.prepareCell();
				for ( i  = 0; i<= FStore.RowBlockSize-1; i++ )
				{
					for ( j = 0; j<=FStore.ColumnBlockSize-1; j++ )
					{
						if ( FStore.BandR.CellGrid[i][j] != this.NoDataValue )
						{
							if ( FStore.BandR.CellGrid[i][j] < FMinZ )
								FMinZ              = FStore.BandR.CellGrid[i][j] ;
							if ( FStore.BandR.CellGrid[i][j] > FMaxZ )
								FMaxZ              = FStore.BandR.CellGrid[i][j] ;
						}
					}
				}
				FStore.MoveNext() ;
			}
		}

		/// Prepare new cell.
		protected internal void prepareCell()
		{
			#region local variables

			// local variables used by pascal translation
			// end of local variables

			#endregion local variables

			if( this.IsGridImage && gridCol == null )
				LorlaRel.RTL.__Global.SetLength<float>( ref gridCol, FCellHeight, 2 ) ;

			// Cell and base cell sizes follow the current tile's block size. resetGridShadow later
			// clears baseCellHeight rows of gridCol.
			FCellWidth                  = FStore.ColumnBlockSize;
			FCellHeight                 = FStore.RowBlockSize;
			baseCellWidth               = FStore.ColumnBlockSize;
			baseCellHeight              = FStore.RowBlockSize;

			// ustawia wlasciwosci poszczegolnych kafelkow
			realLineWidth               = ( ( FStore.ColumnBlockSize * realBitCount + 7 ) / 8 );
			// Any depth other than 24 is forced to 8, with line width taken from FBitWidth. At 24
			// bits the internal depth and width equal the real ones.
			if( realBitCount != 24 )
			{
				realBitCount            = 8;
				realLineWidth           = ( ( FBitWidth * realBitCount + 7 ) / 8 ) ;
			}
			else
			{
				intBitCount             = realBitCount;
				intLineWidth            = realLineWidth;
			}

			// Runs last, once sizes and line widths reflect the current tile.
			this.setUpInternal();
		}

		/// <inheritdoc/>
		override public void Paint(
		)
		{
			#region local variables

			// local variables used by pascal translation
			DRAROVEL_Extent extent1 = default(DRAROVEL_Extent);
			DRAROVEL_Extent extent2 = default(DRAROVEL_Extent);
			DRAROVEL_Extent extent3 = default(DRAROVEL_Extent);
			double gridScale = default(double);
			DRAROVEL_Extent gridExtent = default(DRAROVEL_Extent);
			double oldBottom = default(double);
			// end of local variables

			#endregion local variables

			if ( this.Viewer.InIncrementalPaint && !IncrementalPaint )
				return;
			if ( FStore.RasterBands == 0 )
				return;
			// Zoom times the ratio of the base projected width to the layer's extent width, e.g.
			// zoom 2 with widths 1000 and 500 gives 4.
			gridScale                = (double)(this.Viewer.Zoom*(baseProjectedExtent.XMax -baseProjectedExtent.XMin)/(FExtent.XMax - FExtent.XMin));
			extent1                  = this.drawExtent();

			// A rotated view is unrotated first. When layer and viewer EPSG codes are both
			// positive and differ, the extent is clipped to baseProjectedExtent and converted into
			// the layer's coordinate system.
			if( this.Viewer.RotationAngle != 0 )
				extent2              = this.Viewer.UnrotatedExtent( extent1 );
			else
				extent2              = extent1;

			if( ( ( this.CS.EPSG > 0) && ( this.Viewer.CS.EPSG > 0) ) &&
				( this.CS.EPSG != this.Viewer.CS.EPSG ) )
			{
				extent2              = __Global.GisCommonExtent( extent2, baseProjectedExtent );
				extent3              = this.CS.ExtentFromCS( this.Viewer.CS, extent2 );
			}
			else
				extent3              = extent2;

			// Only tiles overlapping the layer extent are visited, and each is drawn at its own
			// CellExtent.
			FStore.SetScope( __Global.GisCommonExtent( extent3, this.Extent ), gridScale);
			FStore.MoveFirst();

			oldBottom               = 0;
			// For grids the shadow state is reset at the start and whenever the next tile's bottom
			// edge differs from the previous one. Tiles sharing a bottom edge keep the shadow
			// values carried in gridCol.
			if (this.IsGridImage)
			{
				this.resetGridShadow();
				gridExtent           = FStore.BandR.CellExtent ;
				oldBottom            = gridExtent.YMin          ;
			}

			while( !FStore.Eof() )
			{
				// When HourglassShake returns true, painting stops and the remaining tiles are
				// left undrawn.
				if(this.HourglassShake())break;
				this.prepareCell();
				this.drawInternalPS(FStore.BandR.CellExtent, false);
				FStore.MoveNext();

				if (this.IsGridImage)
				{
					gridExtent           = FStore.BandR.CellExtent ;
					if (oldBottom != gridExtent.YMin)
						this.resetGridShadow();
					oldBottom        = gridExtent.YMin;
				}
			}
		}

		/// <inheritdoc/>
		override public bool GetGrid(
		   DRAROVEL_Extent            _extent ,
		   float[][] _grid
		)
		{
			#region local variables

			// local variables used by pascal translation
			bool Result = false;
			bool ret_val = false;
			DRAROVEL_Extent fullExtentNew = default(DRAROVEL_Extent);
			DRAROVEL_Extent fullExtentOld = default(DRAROVEL_Extent);
			DRAROVEL_Extent reqExtentIn = default(DRAROVEL_Extent);
			DRAROVEL_Extent extentIn = default(DRAROVEL_Extent);
			double zoomFactor = default(double);
			// end of local variables

			#endregion local variables

			Result                     =  false;
			if ( FStore.RasterBands == 0 )
				return Result;
			// FProjectedExtent and FExtent are temporarily replaced, FExtent once per tile, so
			// getGrid2 works against a single tile. Both are restored afterwards; the early return
			// below restores FProjectedExtent only, since FExtent has not changed yet.
			fullExtentNew              =  this.ProjectedExtent;
			FProjectedExtent           =  this.Extent;
			fullExtentOld              =  this.Extent;

			if( this.Viewer.InIncrementalPaint && !IncrementalPaint )
			{
				FProjectedExtent       =  fullExtentNew;
				return Result;
			}

			// A request in a different coordinate system is converted into the layer's system and
			// clipped to the layer extent.
			if( ( (this.CS.EPSG > 0) && (this.Viewer.CS.EPSG > 0)) &&
				(this.CS.EPSG != this.Viewer.CS.EPSG ) )
			{
				reqExtentIn            =  __Global.GisCommonExtent(
					this.CS.ExtentFromCS( this.Viewer.CS, _extent ),
					this.Extent ) ;
			}
			else
				reqExtentIn            =  _extent;
			extentIn                   =  __Global.GisCommonExtent( reqExtentIn, this.Extent );
			// Grid row count per unit of overlap width, e.g. 200 rows over a width of 1000 give
			// 0.2. A null grid gives 0.
			zoomFactor                 =  ( _grid == null ? 0 : _grid.Length )/(extentIn.XMax - extentIn.XMin);
			FStore.SetScope( extentIn, zoomFactor) ;
			FStore.MoveFirst() ;
			while( !FStore.Eof() )
			{
				this.prepareCell();
				FExtent                 =  FStore.BandR.CellExtent;
				ret_val                 =  this.getGrid2( reqExtentIn, _grid ) ;
				// The result is true if any tile filled part of the grid.
				Result                  = Result || ret_val;
				FStore.MoveNext();
			}
			FProjectedExtent            = fullExtentNew;
			FExtent                     = fullExtentOld;

			return Result;
		}

		/// <inheritdoc/>
		override public bool Locate(
			DRAROVEL_Point                   _ptg ,
			ref DRAROVEL_RGBTriple _rgbMapped,
			ref double[] _nativesVals,
			ref bool _transparency
		)
		{
			#region local variables

			// local variables used by pascal translation
			bool Result = false;
			DRAROVEL_Point pt1 = default(DRAROVEL_Point);
			DRAROVEL_Extent extent1 = default(DRAROVEL_Extent);
			bool flag = default(bool);
			double cellStepX = default(double);
			double cellStepY = default(double);
			// end of local variables

			#endregion local variables

			Result                  = false;
			pt1                     = _ptg ;

			if ( FStore.RasterBands == 0 )
				return Result;
			// Points outside the layer extent return false without touching the store.
			if (  _ptg.X < this.Extent.XMin || _ptg.X > this.Extent.XMax ||
				  _ptg.Y < this.Extent.YMin || _ptg.Y > this.Extent.YMax
			   )
				return Result;

			if( this.Viewer.InIncrementalPaint && !IncrementalPaint )
				return Result;

			// If the current tile already contains the point, it is used without calling
			// prepareCell. Otherwise the scope is set to the visible extent at the viewer zoom,
			// and tiles are walked until one contains the point.
			extent1                = FStore.BandR.CellExtent ;
			flag                   = false;

			if (  _ptg.X >= extent1.XMin && _ptg.X <= extent1.XMax &&
				  _ptg.Y >= extent1.YMin && _ptg.Y <= extent1.YMax
			   )
				flag               = true;
			else
			{
				FStore.SetScope( __Global.GisCommonExtent( this.drawExtent() , this.Extent ),
					   this.Viewer.Zoom );
				FStore.MoveFirst() ;
				while( !FStore.Eof() )
				{
					extent1            = FStore.BandR.CellExtent ;
					if (  _ptg.X >= extent1.XMin && _ptg.X <= extent1.XMax &&
						  _ptg.Y >= extent1.YMin && _ptg.Y <= extent1.YMax
					   )
					{
						this.prepareCell();
						flag           =  true;
						break;
					}
					else
						FStore.MoveNext();
				}
			}

			// If no tile contains the point, the result stays false.
			if( flag )
			{
				// Maps the point into full-layer coordinates, e.g. tile XMin 100, tile width 50,
				// CellWidth 100 and PixelSizeX 0.5 give a step of 1, so X 110 maps to
				// Extent.XMin+10. Y is measured down from the top.
				cellStepX           = this.CellWidth  / (extent1.XMax - extent1.XMin) * FStore.PixelSizeX;
				cellStepY           = this.CellHeight / (extent1.YMax - extent1.YMin) * FStore.PixelSizeY;
				pt1.X               = (  _ptg.X - extent1.XMin)          * cellStepX + this.Extent.XMin;
				pt1.Y               = this.Extent.YMax - (extent1.YMax - _ptg.Y) * cellStepY;
				Result              = this.getLocate(pt1, ref _rgbMapped, ref _nativesVals, ref _transparency ) ;
			}

			return Result;
		}

		/// <inheritdoc/>
		override public bool GetBitmapInternal(
		   DRAROVEL_Extent             _extent ,
		   Bitmap  _bitmap
		)
		{
			#region local variables

			// local variables used by pascal translation
			bool Result = false;
			bool ret_val = false;
			DRAROVEL_Extent fullExtentOld = default(DRAROVEL_Extent);
			DRAROVEL_Extent reqExtentIn = default(DRAROVEL_Extent);
			DRAROVEL_Extent extentIn = default(DRAROVEL_Extent);
			double zoomFactor = default(double);
			// end of local variables

			#endregion local variables

			Result                    =  false;
			if ( FStore.RasterBands == 0 )
				return Result;
			// The projected extent is saved here and restored after the tile loop. The early
			// returns below happen before it is changed.
			fullExtentOld             =  this.ProjectedExtent;
			if( this.Viewer.InIncrementalPaint && !IncrementalPaint )
				return Result;
			if( _bitmap == null )
				return Result ;
			FProjectedExtent          =  this.Extent;

			if( ( (this.CS.EPSG > 0) && (this.Viewer.CS.EPSG > 0)) &&
				(this.CS.EPSG != this.Viewer.CS.EPSG ) )
			{
				reqExtentIn           =  __Global.GisCommonExtent(
					this.CS.ExtentFromCS( this.Viewer.CS, _extent ),
					this.Extent ) ;
			}
			else
				reqExtentIn           =  _extent;
			// The zoom factor here must be computed from the extent clipped to the layer, not from
			// the raw request.
			extentIn                  =  __Global.GisCommonExtent( reqExtentIn, this.Extent );
			// Zoom factor is bitmap pixels per map unit across the requested width; SetScope turns
			// it into bitmap pixels per source pixel.
			zoomFactor                = _bitmap.Width/(extentIn.XMax - extentIn.XMin);
			FStore.SetScope( extentIn, zoomFactor);
			FStore.MoveFirst() ;
			while( !FStore.Eof() )
			{
				this.prepareCell();
				// Each tile's extent becomes FProjectedExtent, so getBitmapInternal2 draws that
				// tile alone into _bitmap. The result is true if any tile drew.
				FProjectedExtent       =  FStore.BandR.CellExtent;
				ret_val                =  this.getBitmapInternal2( reqExtentIn, _bitmap ) ;
				Result                 = Result || ret_val;
				FStore.MoveNext();
			}

			FProjectedExtent        = fullExtentOld;
			return Result;
		}

		/// <inheritdoc/>
		override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			// Returns the shared singleton rather than a new metaclass per call.
			return T_subLayerGeoraster.MetaClass.fInstance;
		}

		/// <summary>
		/// Sets both prevShadow fields to FNoDataValue and the first baseCellHeight rows of gridCol
		/// to NoDataValue. gridCol must already hold at least that many rows.
		/// </summary>
		private void resetGridShadow(
		)
		{
			#region local variables

			// local variables used by pascal translation
			int i = default(int);
			// end of local variables

			#endregion local variables
			prevShadow.value      = FNoDataValue;
			prevShadow.delta      = FNoDataValue;
			for ( i = 0; i <= baseCellHeight-1; i++)
			{
				gridCol[i][0]     = this.NoDataValue;
				gridCol[i][1]     = this.NoDataValue;
			}
		}
		#endregion JNI
	} //> ==> class (T_subLayerGeoraster)
	#endregion --- class => T_subLayerGeoraster

	#region class ==> DRAROVEL_LayerGeorasterOci

	/// <summary>
	/// Raster layer implementation for Oracle GeoRaster data.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_LayerGeorasterOci : DRAROVEL_LayerGeoraster
	{
		#region class ==> MetaClass

		/// <summary>
		/// Meta class implementation for DRAROVEL_LayerGeorasterOci class
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		new public class MetaClass : DRAROVEL_LayerGeoraster.MetaClass
		{
			#region meta-singleton instance
			/// <summary>
			/// Same singleton pattern as the sub-layer's metaclass, created once at static
			/// initialization.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();
			#endregion meta-singleton instance
			#region protected, readonly

			/// <summary>
			/// Singleton instance.
			/// </summary>
			new public static MetaClass Instance
			{
				get { return fInstance; }
			}

			/// <inheritdoc/>
			override public Type ActualType { get { return typeof(LorlaRel.NDK.DRAROVEL_LayerGeorasterOci); } }
			#endregion singleton

			#region internal methods

			/// <summary>
			/// Factory used through the metaclass to create a new layer instance.
			/// </summary>
			override public object @new()
			{
				return new DRAROVEL_LayerGeorasterOci();
			}
			#endregion local routines
		} //> ==> class (MetaClass)
		#endregion --- class => MetaClass

		#region constructor

		public DRAROVEL_LayerGeorasterOci() : base()
		{
			// Each instance creates its own database object, and doDestroy frees it before the
			// base teardown runs.
			oGisDB                   = new DRAROVEL_DbOci()            ;
		}
		#endregion constructor

		#region JNI

		/// <summary>
		/// Finalize the instance and collect dead objects.
		/// </summary>
		override protected void doDestroy()
		{
			{ object __o = oGisDB; __Global.FreeObject( ref __o ); oGisDB = (DRAROVEL_DbAbstract)__o; };
			base.doDestroy();
		}

		/// <inheritdoc/>
		override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			// Returns the shared singleton metaclass for this layer type.
			return DRAROVEL_LayerGeorasterOci.MetaClass.fInstance;
		}
		#endregion JNI
	} //> ==> class (DRAROVEL_LayerGeorasterOci)
	#endregion --- class => DRAROVEL_LayerGeorasterOci
}
