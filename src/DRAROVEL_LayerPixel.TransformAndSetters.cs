/*
 * Turns a raster layer's source rows into a 24-bit output buffer scaled to the view, and decides
 * when reprojection, rotation or cutting is needed. transformNeed and projectionNeed compare the
 * layer's and viewer's coordinate systems; basePointRot, basePointUnRot and the extent helpers map
 * coordinates through an affine transform built from the scale and cntrRot fields. cutBitmapExt
 * steps through source rows with a fractional counter, reads each row through getLineFunc and
 * passes it to zoom24bLineExt and zoomAlphaLine. It then writes the rows bottom-up into the
 * caller's buffer. Setters keep the bitmap size, grid buffer, cutting polygon and scale in step
 * with the extent, and check_set_histogram copies 256-bin histograms between two layers.
 */
namespace LorlaRel
{
namespace NDK
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Runtime.InteropServices;

	using System.Data.Common;


	using LorlaRel.RTL;
	

#pragma warning disable 1591

	//#Region LorlaRel.NDK.DRAROVEL_LayerPixel
	/// <summary>
	///   Layer for raster images.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract
	{
		internal int     imageType ;
		internal bool    makeGrayMap ;
		internal bool    makeRGBMap ;
		internal bool    makeRedMap ;
		internal bool    makeGreenMap ;
		internal bool    makeBlueMap ;
		internal bool    isHistogram ;
		internal bool    isBasicHistogram ;
		internal bool    isInverted ;
		internal bool    extraGridTransparent ;
		/// <summary>
		/// check_set_histogram reads and writes entries 0 to 255 of each of these arrays, so each
		/// must hold at least 256 entries.
		/// </summary>
		internal TRGBQuad[] paletteCpy ;
		internal TRGBQuad[] palette2ndCpy ;
		internal int[] hisRed ;
		internal int[] hisGreen ;
		internal int[] hisBlue ;
		internal int[] hisGray ;
		internal TRGBTriple[] corRGB ;
		internal TRGBTriple[] mapRGB ;
		internal TRGBTriple[] corFullRGB ;
		internal TRGBTriple[] isCorFullRGB ;
		internal TRGBTriple[] mapGray2RGB ;
		protected internal DRAROVEL_Extent  baseProjectedExtent ;
		protected internal int baseCellWidth;
		protected internal int baseCellHeight;
		protected internal bool wasTransform;
		protected internal bool activeTransform;
		protected internal int  rowsNr;
		protected internal bool isFromNet;

		protected internal bool isProgressiveView;
		protected internal bool noBigImgMinMax;
		protected internal System.Drawing.Rectangle workDestRect;
		protected internal System.Drawing.Rectangle workSrcRect;
		protected internal System.Drawing.Rectangle partSrcRect;
 		protected internal bool specialImport;
 		protected internal bool useCallBack;

		protected internal bool isEffectivePartialTransparent;
		protected internal bool isPartialTransparent;
		protected internal bool defaultPartialTransparent;
		/// <summary>
		/// cutBitmapExt passes this to zoomAlphaLine, starting at offset _dstwidth*(_dstheight-1)
		/// and moving back one row per output line, so it must hold at least _dstwidth*_dstheight
		/// bytes.
		/// </summary>
		protected internal byte[] alphaBuffer;
		protected internal byte[] lineAlphaBuffer;
		DRAROVEL_Extent workExtent;
		DRAROVEL_Extent workProjectedExtent;
        
		 protected bool makeFullRGBMap;
		 protected bool makeSomeCorrection;
		 /// <summary>
		 /// setBitWidth and setBitHeight create this as a 24bpp bitmap only while it is null. When
		 /// it is null and the source is 24-bit on a little-endian host, cutBitmapExt runs
		 /// makeLineSafe on every line.
		 /// </summary>
		 protected Bitmap impBmp;
		 protected byte[] impAlpha;
		 protected byte[] workAlpha;
		 protected double sizeShadow;
		 /// <summary>
		 /// Sized to FBitHeight rows of FBitWidth values and refilled with -99999f whenever either
		 /// dimension is set on a grid image.
		 /// </summary>
		 protected float[][] impGrid;
		 /// <summary>
		 /// resetShadow seeds this from gridCol for a given line, or from FNoDataValue when gridCol
		 /// is null.
		 /// </summary>
		 protected DRAROVEL_PrevShadow prevShadow;
		 protected bool isShadow;

		protected internal byte[] testMask;
		protected internal bool isColorMapping;
		protected internal DRAROVEL_AltitudeZone[] altitudeZones;
		protected internal int colorNoData;
		protected internal TRGBQuad internalTransparentColor;
		protected internal float[] gridValBuf;
		protected internal int[] bandsMap;
		protected internal int iRedBand;
		protected internal int iGreenBand;
		protected internal int iBlueBand;
		protected internal int iAlphaBand;
		protected internal int iGridBand;

		protected string FPathTAB;
		protected int FBitWidth;
		protected int FBitHeight;
		protected int FCellWidth;
		protected int FCellHeight;
		protected int FBandsCount;
		protected bool FExtraFill;
		protected int FPagesCount;
		protected int FCurrentPage;
		protected bool FIsGridImage;
		protected bool FIsNativeGridImage;
		protected float FMinZ;
		protected float FMaxZ;
		protected int FGridBand;
		protected float FNoDataValue;
		protected DRAROVEL_PixelFileInfo FPixelFileInfo;
		protected int FMemoryThreshold;
		protected DRAROVEL_ShapePolygon FCuttingPolygon;
		protected bool FAntialias;

		protected internal double extZoom;
		protected internal bool isGrayScaleImage;
		protected internal bool is48BitsPerPixel;
		protected internal int colorsNo;
		protected internal DRAROVEL_BaseStream fileStream;
		protected internal TBitmapFileHeader fileHeader;
		protected internal TBitmapInfo bitmapInfo;
		protected internal int bitsOffset;
		/// <summary>
		/// When there is no Viewer, setExtent sets these to map units per pixel. scaleY is
		/// negative, so Y falls as the row number rises.
		/// </summary>
		protected internal double scaleX;
		protected internal double scaleY;
		protected internal double yRotDivSc;
		protected internal double xRotDivSc;
		protected internal double cntrRotX;
		protected internal double cntrRotFactX;
		protected internal double cntrRotY;
		protected internal double cntrRotFactY;
		/// <summary>
		/// basePointUnRot divides by these two values, so they must not be zero once a rotation is
		/// in use.
		/// </summary>
		protected internal double scxF_yRotDivScxRotDivSMcsyF;
		protected internal double scyF_yRotDivScxRotDivSMcsxF;
		protected internal int scaleXFactor;
		protected internal int scaleYFactor;
		protected internal bool baseRotation;
		protected internal long imageSize;
		protected internal int realBitCount;
		protected internal int realLineWidth;
		protected internal int intBitCount;
		protected internal int intLineWidth;
		protected internal bool makeTransparent;
		protected internal long[] redTransp;
		protected internal long[] greenTransp;
		protected internal long[] blueTransp;
		protected internal int[] bandsIdxMapArray;
		/// <summary>
		/// zoom24bLineExt reads entries 0 to 2 as byte offsets inside each 3-byte source pixel, for
		/// output bytes 0, 1 and 2.
		/// </summary>
		protected internal int[] bandsIdxReMapArray;
		/// <summary>
		/// Per line, entry [0] and entry [1] become prevShadow.value and prevShadow.delta in
		/// resetShadow.
		/// </summary>
		protected internal float[][] gridCol;
		/// <summary>
		/// cutBitmapExt calls this to fill a line buffer with byteWidth bytes of the source row.
		/// </summary>
		protected internal T_GetLineFunc getLineFunc;

		// compute shadow size for the current view
		 protected void prepareShadow( DRAROVEL_Extent _extent,
									  int _width
									 ) 
		{
			// Below 360 units of width, the size is the ratio of view pixel size to layer pixel
			// size, times scaleX and 40000000/360. For example, a view 1000 units wide over 500 px
			// (2 per px) against a layer 100 units wide over 1000 px (0.1 per px) gives
			// 20*scaleX*111111.1. Otherwise the size is just the view's units per pixel.
			if ( FProjectedExtent.XMax - FProjectedExtent.XMin < 360 )
				sizeShadow = ( ( ( _extent.XMax - _extent.XMin ) / _width ) / ( ( FProjectedExtent.XMax - FProjectedExtent.XMin ) / BitWidth ) ) * scaleX * 40000000 / 360; 
			else
				sizeShadow = ( _extent.XMax - _extent.XMin ) / _width;
		}

		// reset shadow
		 protected void resetShadow( bool _shadow )
		{
            // -1 means no line, so prevShadow keeps its value when gridCol exists.
            resetShadow(_shadow, -1);
        }

        // reset shadow
		protected void resetShadow( bool _shadow,
									int  _line
								  )
		{
			// With gridCol present, prevShadow changes only for a real line. Without it, both
			// parts become FNoDataValue whatever the line.
			if ( gridCol != null )
			{
				if ( _line != -1 )
				{
					prevShadow.value = gridCol[_line][0] ;
					prevShadow.delta = gridCol[_line][1] ;
				}
			}
			else
			{
				prevShadow.value = FNoDataValue ;
				prevShadow.delta = FNoDataValue ;
			}
			isShadow = _shadow ;

			// The shadow stays on only if the viewer paints fully; with no viewer the requested
			// flag stands.
			if ( Viewer != null )
				isShadow &= Viewer.FullPaint ;
		}

		// need to transform image?
		 protected internal bool transformNeed()
		{
			bool isRotation;
			DRAROVEL_Point p ;
			T_TransClass t;
			DRAROVEL_Point res;
			double delta;
			object obj;

			if ( Viewer == null )
				isRotation = false;
			else
			{
				// Both systems must carry positive, different EPSG codes, or the viewer must be
				// rotated.
				isRotation = ( ( CS.EPSG > 0 )
					            && ( Viewer.CS.EPSG > 0 )
					            && ( CS.EPSG != Viewer.CS.EPSG )
					          ) || ( Viewer.RotationAngle != 0 );
				// If the projected extent matches the native extent within one pixel on every
				// side, a probe point is projected. The probe is the extent centre moved by a
				// tenth of the shorter side. If it moves less than a tenth of a pixel on both
				// axes, isRotation is cleared, whichever test set it.
				if ( isRotation &&
					    Math.Abs( FProjectedExtent.XMin - FExtent.XMin ) < Math.Abs(scaleX) &&
					    Math.Abs( FProjectedExtent.XMax - FExtent.XMax ) < Math.Abs(scaleX) &&
					    Math.Abs( FProjectedExtent.YMin - FExtent.YMin ) < Math.Abs(scaleY) &&
					    Math.Abs( FProjectedExtent.YMax - FExtent.YMax ) < Math.Abs(scaleY)
				   )
				{
					p = __Global.GisCenterPoint( FExtent );
					delta = Math.Min( Extent.XMax - Extent.XMin,
					                  Extent.YMax - Extent.YMin
					                ) / 10;
					p.X += delta;
					p.Y += delta;
					t = new T_TransClass( this );
					res = t.projected (p ) ;
					if ( Math.Abs( res.X - p.X ) < Math.Abs(scaleX) / 10 &&
					     Math.Abs( res.Y - p.Y ) < Math.Abs(scaleY) / 10
					   ) isRotation = false ;
					obj = t ;
					// The transformer is released through an object reference, as FreeObject takes
					// a ref object.
					__Global.FreeObject( ref obj );
				}
			}

			// Base rotation, a cutting polygon or an active transform each force a transform, even
			// with no viewer.
			return ( isRotation
					 || baseRotation
					 || ( CuttingPolygon != null )
					 || activeTransform
					);
		}

		// need to project image?
		 protected internal bool projectionNeed()
		{
			// Uses the same EPSG test as transformNeed, but without the rotation-angle check and
			// without the one-pixel probe.
			if ( Viewer == null )
				return false;
			else
				return ( ( CS.EPSG > 0 )
			            && ( Viewer.CS.EPSG > 0 )
			            && ( CS.EPSG != Viewer.CS.EPSG )
			           );
		}

		// need to rotate image?
		 protected internal bool rotationNeed()
		{
			return ( Viewer != null )
			       && ( Viewer.RotationAngle != 0 ) ;
		}

		// base point imposition with rotation
		 protected  internal DRAROVEL_Point basePointRot( DRAROVEL_Point _pt )
		{
			DRAROVEL_Point pt = new DRAROVEL_Point();

			// Each axis is scaled by its integer factor, offset, and sheared by the other axis
			// relative to the rotation centre. With factors of 1 and zero offsets and shear, the
			// point comes back unchanged.
			pt.X = scaleXFactor * _pt.X + cntrRotFactX + ( _pt.Y - cntrRotY ) * xRotDivSc ;
			pt.Y = scaleYFactor * _pt.Y + cntrRotFactY + ( _pt.X - cntrRotX ) * yRotDivSc ;

			return pt ;
	   }

		// base point imposition without rotation
		 protected internal DRAROVEL_Point basePointUnRot( DRAROVEL_Point _pt )
		{
			DRAROVEL_Point pt = new DRAROVEL_Point();

			// Recovers x by putting the Y equation of basePointRot into the X equation. This is
			// exact when scaleYFactor is 1 or -1, with the divisor equal to scaleXFactor -
			// xRotDivSc*yRotDivSc*scaleYFactor; the Y line mirrors it with the axes swapped.
			pt.X = ( _pt.X - cntrRotFactX - xRotDivSc * ( scaleYFactor*( _pt.Y - cntrRotFactY + yRotDivSc * cntrRotX ) - cntrRotY ) )
				     / scxF_yRotDivScxRotDivSMcsyF ;

			pt.Y = ( _pt.Y - cntrRotFactY - yRotDivSc * ( scaleXFactor*( _pt.X - cntrRotFactX + xRotDivSc * cntrRotY ) - cntrRotX ) )
				     / scyF_yRotDivScxRotDivSMcsxF ;

			return pt ;
	   }

		// rotated extent for current view
		 protected internal DRAROVEL_Extent baseRotatedExtent( DRAROVEL_Extent _ext )
		{
		    DRAROVEL_Point tl ;
		    DRAROVEL_Point tr ;
		    DRAROVEL_Point br ;
		    DRAROVEL_Point bl ;
			DRAROVEL_Extent res = new DRAROVEL_Extent();

			// All four corners are transformed and the box around them is taken, because rotation
			// can move any corner to an edge of the box. The variable names do not match the
			// corners they hold.
			tl = basePointRot( __Global.GisPoint( _ext.XMin, _ext.YMin ) );
			tr = basePointRot( __Global.GisPoint( _ext.XMin, _ext.YMax ) );
			br = basePointRot( __Global.GisPoint( _ext.XMax, _ext.YMax ) );
			bl = basePointRot( __Global.GisPoint( _ext.XMax, _ext.YMin ) );

			res.XMin = Math.Min( Math.Min( Math.Min( tl.X, tr.X ), br.X ), bl.X );
			res.YMin = Math.Min( Math.Min( Math.Min( tl.Y, tr.Y ), br.Y ), bl.Y );
			res.XMax = Math.Max( Math.Max( Math.Max( tl.X, tr.X ), br.X ), bl.X );
			res.YMax = Math.Max( Math.Max( Math.Max( tl.Y, tr.Y ), br.Y ), bl.Y );

			return res ;
		}

		// unrotated extent for current view
		 protected internal DRAROVEL_Extent baseUnrotatedExtent( DRAROVEL_Extent _ext )
		{
			DRAROVEL_Point tl ;
			DRAROVEL_Point tr ;
			DRAROVEL_Point br ;
			DRAROVEL_Point bl ;
			DRAROVEL_Extent res = new DRAROVEL_Extent() ;

			// Same corner-and-box approach as baseRotatedExtent, using the inverse mapping.
			tl = basePointUnRot( __Global.GisPoint( _ext.XMin, _ext.YMin ) );
			tr = basePointUnRot( __Global.GisPoint( _ext.XMin, _ext.YMax ) );
			br = basePointUnRot( __Global.GisPoint( _ext.XMax, _ext.YMax ) );
			bl = basePointUnRot( __Global.GisPoint( _ext.XMax, _ext.YMin ) );

			res.XMin = Math.Min( Math.Min( Math.Min( tl.X, tr.X ), br.X ), bl.X );
			res.YMin = Math.Min( Math.Min( Math.Min( tl.Y, tr.Y ), br.Y ), bl.Y );
			res.XMax = Math.Max( Math.Max( Math.Max( tl.X, tr.X ), br.X ), bl.X );
			res.YMax = Math.Max( Math.Max( Math.Max( tl.Y, tr.Y ), br.Y ), bl.Y );

			return res ;
		}

		// check which layer must be corrected (if left has no histogram)
		 protected internal void check_set_histogram( DRAROVEL_LayerPixel _sl )
		{
			// When exactly one of the two layers holds a basic histogram, its four histograms are
			// copied to the other layer, which is then marked basic. When both are basic, this
			// layer's values overwrite _sl's. When neither is, nothing happens.
			if( isBasicHistogram != _sl.isBasicHistogram )
			{
				DRAROVEL_LayerPixel l_basic ;
				DRAROVEL_LayerPixel l_no_basic ;
				int i ;

				if( _sl.isBasicHistogram )
				{
					l_basic = _sl;
					l_no_basic = this;
				}
				else
				{
					l_basic = this;
					l_no_basic = _sl;
				}

            	for(i=0; i<256; i++)
					l_no_basic.hisRed[i]=l_basic.hisRed[i];

            	for(i=0; i<256; i++)
					l_no_basic.hisGreen[i]=l_basic.hisGreen[i];

            	for(i=0; i<256; i++)
					l_no_basic.hisBlue[i]=l_basic.hisBlue[i];

            	for(i=0; i<256; i++)
					l_no_basic.hisGray[i]=l_basic.hisGray[i];

				l_no_basic.isBasicHistogram = true;
			}
			else if( isBasicHistogram )
			{
            	for(int i=0; i<256; i++)
					_sl.hisRed[i]=hisRed[i];

            	for(int i=0; i<256; i++)
					_sl.hisGreen[i]=hisGreen[i];

            	for(int i=0; i<256; i++)
					_sl.hisBlue[i]=hisBlue[i];

            	for(int i=0; i<256; i++)
					_sl.hisGray[i]=hisGray[i];
			}
		}

		protected virtual DRAROVEL_ParamsSectionPixel getParams()
		{
			// Returns null when Params is not a pixel parameter section.
			return ( base.Params as DRAROVEL_ParamsSectionPixel );
		}

		protected virtual void setParams( DRAROVEL_ParamsSectionPixel _value )
		{
			base.Params = _value ;
		}

		protected void setBitWidth( Int32 _value )
		{
			// Negative sizes are ignored. The new width is combined with the current FBitHeight,
			// so the result depends on which dimension was set first.
			if ( _value < 0 ) return ;

			FBitWidth = _value;
			if ( FIsGridImage )
			{
				// Old grid values are not kept; every cell is reset to -99999f.
				LorlaRel.RTL.SystemUnit.SetLength( ref impGrid, FBitHeight, FBitWidth );
				for ( int i = 0; i <= FBitHeight - 1; i++ )
					for ( int j = 0; j <= FBitWidth - 1; j++ )
						impGrid[i][j] = -99999f;
			}
			else
			{
				// An existing bitmap is kept as it is, so later size changes do not resize it.
				if ( impBmp == null )
					impBmp = new Bitmap( _value, FBitHeight, PixelFormat.Format24bppRgb );
			}
		}

		protected void setBitHeight( Int32 _value )
		{
			if ( _value < 0 ) return ;

			FBitHeight = _value;
			if ( FIsGridImage )
			{
				LorlaRel.RTL.SystemUnit.SetLength( ref impGrid, FBitHeight, FBitWidth );
				for ( int i = 0; i<= FBitHeight-1; i++ )
					for ( int j = 0; j <= FBitWidth-1; j++ )
						impGrid[i][j] = -99999f;
			}
			else
			{
				if ( impBmp == null )
					impBmp = new Bitmap( FBitWidth, _value, PixelFormat.Format24bppRgb );
			}
		}

		protected virtual void setGridImage( bool _value )
		{
			// Runs when the flag changes, or when Params' grid band no longer matches FGridBand.
			if ( ( FIsGridImage != _value )
				    || ( Params.Pixel.GridBand != FGridBand )
			   )
			{
				FIsGridImage = _value;
				if ( FIsGridImage )
				{
					// A grid band beyond the band count falls back to band 1. Turning grid mode
					// off stores band 0.
					if ( FGridBand > FBandsCount )
						FGridBand = 1;

					Params.Pixel.GridBand = FGridBand;
				}
				else
					Params.Pixel.GridBand = 0;

				setupParams();
			}

			// This check runs even when nothing changed, so a grid image always leaves the 3D view
			// in DEM mode.
			if ( IsGridImage )
			{
				View3D.Mode = DRAROVEL_3DLayerType.gis3DLayerTypeDem;
			}
		}
        
		protected virtual void setAntialias( bool _value )
		{
			// The value passed in is ignored; antialiasing is always stored as off.
			FAntialias = false;
		}

		protected virtual void setPage( int _value )
		{
		}

		// setter for cuttingPolygon
		protected virtual void setCuttingPolygon( DRAROVEL_ShapePolygon _value )
		{
			object obj;

			// The old polygon is released before a new one is stored or null is given. The field
			// briefly takes whatever FreeObject leaves in the reference.
			if ( _value != null )
			{
				if (_value is DRAROVEL_ShapePolygon)
				{
					if ( FCuttingPolygon != null )
					{
						obj = FCuttingPolygon ;
						__Global.FreeObject( ref obj );
						FCuttingPolygon = obj as DRAROVEL_ShapePolygon ;
					}

					FCuttingPolygon = _value;
				}
			}
			else
			{
				if ( FCuttingPolygon != null )
				{
					obj = FCuttingPolygon ;
					__Global.FreeObject( ref obj );
					FCuttingPolygon = obj as DRAROVEL_ShapePolygon ;
				}
			}
		}

		/// <summary>
		///  Setter of the Extent.
		/// </summary>
		/// <param name="_value">
		///  new Extent value
		/// </param>
		protected override void setExtent(DRAROVEL_Extent _value)
		{
			// The base extent is set first; an empty extent stops here, leaving cell size and
			// scale unchanged.
			base.setExtent( _value );

			if ( __Global.GisIsEmptyExtent( _value ) )
				return;

			if ( ( FBitWidth != 0 )  &&  ( FBitHeight != 0 ) )
			{
                // A cell size of 1 or less defaults to the full bitmap size.
                if ( FCellWidth <= 1 )
                {
                    FCellWidth = FBitWidth;
                    FCellHeight = FBitHeight;
                }
                if (Viewer == null)
				{
					// For example, an extent from 0 to 1000 by 0 to 400 over 500 by 200 px gives
					// scaleX 2 and scaleY -2.
					scaleX = ( Extent.XMax - Extent.XMin ) / FBitWidth;
					scaleY = -( Extent.YMax - Extent.YMin ) / FBitHeight;
				}
			}
		}

		protected internal double readDoubleLE()
		{
			double res = default(double);
			fileStream.Read(ref res, 8);
			return res;
		}

	    protected internal double readDoubleBE()
		{
			byte tmp;
			int i;
			byte[] tab = null;
			LorlaRel.RTL.__Global.SetLength(ref tab , 8 );
			fileStream.Read( tab, 8 );
			for(i=0; i<4; i++)
			{
				tmp = tab[i];
				tab[i] = tab[7-i];
				tab[7-i] = tmp;
			}
			return BitConverter.ToDouble( tab, 0 );
		}

		protected internal void zoom24bLineExt(byte[] _srcbuffer, // input buffer
			int _srcoffset, // start of input buffer
			byte[] _dstbuffer, // result buffer
			int _dstoffset, // start of result buffer
			double _swidth, // scr size
			double _dwidth, // dst size
			double _initialval // factor for first pixel
			)
		{
			int i = 0;
			double cv = _initialval;
			int j;
			// de is output pixels per source pixel, and cv is how many outputs the current source
			// pixel still owes. Stretching 2 px to 5 with _initialval 1 writes source pixels
			// 0,1,1,1,1. Shrinking 4 px to 2 writes pixels 0 and 2.
			double de = _dwidth / _swidth ;
			j = 0;
			byte rd, gr, bl;
			int soffset, doffset;
			bool go_r, go_g, go_b;

			// Grid images switch all three output bytes by GridBand alone. Otherwise byte 0
			// follows BlueBand, byte 1 GreenBand and byte 2 RedBand, and a band of -1 writes 0.
			if ( FIsGridImage )
			{
				if ( Params.Pixel.GridBand == -1 )
				{
					go_r = false;
					go_g = false;
					go_b = false;
				}
				else
				{
					go_r = true;
					go_g = true;
					go_b = true;
				}
			}
			else
			{
				if ( Params.Pixel.BlueBand == -1 )
					go_b = false;
				else
					go_b = true;

				if ( Params.Pixel.GreenBand == -1 )
					go_g = false;
				else
					go_g = true;

				if ( Params.Pixel.RedBand == -1 )
					go_r = false;
				else
					go_r = true;
			}

			// In 1-bit mode every visited source pixel is ANDed into the accumulators, including
			// pixels skipped while shrinking, so any 0 among merged pixels wins. The accumulators
			// reset to 255 after each output. Both branches read 3 bytes per source pixel.
			if ( realBitCount == 1 )
			{
				rd = 255;
				gr = 255;
				bl = 255;

				while ( i < _dwidth )
				{
					soffset = _srcoffset + 3 * j;

					if ( !go_b )
						rd = 0;
					else
						rd &= _srcbuffer[soffset+bandsIdxReMapArray[0]];

					if ( !go_g )
						gr = 0;
					else
						gr &= _srcbuffer[soffset+bandsIdxReMapArray[1]];

					if ( !go_r )
						bl = 0;
					else
						bl &= _srcbuffer[soffset+bandsIdxReMapArray[2]];

					if ( cv >= 1 )
					{
						doffset = _dstoffset + 3 * i;
						_dstbuffer[doffset] = rd;
						_dstbuffer[doffset+1] = gr;
						_dstbuffer[doffset+2] = bl;
						rd = 255;
						gr = 255;
						bl = 255;
						cv--;
						i++;
					}
					if ( cv < 1 )
					{
						cv += de;
						j++;
						if ( j >= _swidth )
							j = (int)(LorlaRel.RTL.__Global.Round( _swidth ) - 1) ;
					}
				}
			}
			else
			{
				while ( i < _dwidth )
				{
					if ( cv >= 1 )
					{
						soffset = _srcoffset + 3 * j;
						doffset = _dstoffset + 3 * i;
						if ( !go_b )
							_dstbuffer[doffset] = 0;
						else
							_dstbuffer[doffset] = _srcbuffer[soffset+bandsIdxReMapArray[0]];

						if ( !go_g )
							_dstbuffer[doffset+1] = 0;
						else
							_dstbuffer[doffset+1] = _srcbuffer[soffset+bandsIdxReMapArray[1]];

						if ( !go_r )
							_dstbuffer[doffset+2] = 0;
						else
							_dstbuffer[doffset+2] = _srcbuffer[soffset+bandsIdxReMapArray[2]];

						cv--;
						i++;
					}
					if ( cv < 1 )
					{
						cv += de;
						j++;
						// The source index is clamped to the last pixel, so rounding in cv cannot
						// read past the row. The 1-bit branch above has the same clamp.
						if ( j >= _swidth )
							j = (int)(LorlaRel.RTL.__Global.Round( _swidth ) - 1) ;
					}
				}
			}
		}

		protected internal void zoomGridLine (
			  float[] _srcbuffer, // input buffer
			  int  _srcidx,   // start of input buffer
			  int  _srcwidth, // input buffer width
			  float[] _dstbuffer, // result buffer
			  int  _dstidx,   // start of result buffer
			  int  _dstwidth, // result buffer width
			  double _scale,  // scale factor
			  double _initialval // decrease factor for first pixel
	        )
		{
			float[] gridInterpolate = new float[5];
			double sPos, tmp ;
			int i, i1, left, right, upper;
			float intValue ;

			// t is the last destination index. If it runs past the buffer it is reset to Length -
			// _dstidx - 1; a null buffer counts as length 0.
			int t = _dstidx + _dstwidth - 1 ;
			if ( t >= ( ( _dstbuffer == null ) ? 0 : _dstbuffer.Length ) )
				t = ( ( _dstbuffer == null ) ? 0 : _dstbuffer.Length ) - _dstidx - 1 ;

			// right caps the source index in the same way.
			right = _srcidx + _srcwidth - 1 ;
			if ( right >= ( ( _srcbuffer == null ) ? 0 : _srcbuffer.Length ) )
				right = ( ( _srcbuffer == null ) ? 0 : _srcbuffer.Length ) - _srcidx - 1 ;

			if ( _scale >= 1 )
			{
				// sPos counts how many outputs the current source value still fills. i1 starts at
				// index 0 of the source array, not at _srcidx. With _scale 2 and _initialval 1,
				// the outputs take source values 0,1,1,2,2, and NoData values leave the
				// destination as it was.
				sPos = _initialval;
				i1 = 0 ;

				for( i = _dstidx ; i <= t; ++i )
				{
					if( i1 > right )
						i1 = right;

					if ( _srcbuffer[i1] != NoDataValue )
						_dstbuffer[i] = _srcbuffer[i1];

					--sPos;
					if( sPos <= 0 )
					{
						sPos += _scale ;
						++i1;
					}
				}
			}
			else
			{
				for( i = _dstidx ; i <= t; ++i )
				{
					// tmp is the source position of the output. For example, with _scale 0.5 the
					// output 3 places after _dstidx maps to 6, giving left 5 and upper 7.
					// calcContribs fills the weights that weightedGridValue applies, and a NoData
					// result is not written.
					tmp = i / _scale - _dstidx / _scale ;
					left = (int)LorlaRel.RTL.__Global.Trunc( tmp ) - 1 ;
					upper = (int)LorlaRel.RTL.__Global.Trunc( tmp ) + 1 ;
					this.calcContribs( left, upper, gridInterpolate, tmp, right );
					intValue =  weightedGridValue( left, upper, right, _srcbuffer, gridInterpolate );
					if ( intValue != NoDataValue )
						_dstbuffer[i] = intValue ;
				}
			}
		}

		protected internal void zoomAlphaLine(
			  byte[] _srcbuffer, // input buffer
			  int   _srcoffset, // start of input buffer
			  byte[] _dstbuffer, // result buffer
			  int   _dstoffset, // start of result buffer
			  double _swidth, // scr size
			  double _dwidth, // dst size
			  double _initialval // factor for first pixel
	)
		{
			// With no destination buffer nothing is written.
			if ( _dstbuffer == null )
				return;

			int i = 0;
			double cv = _initialval;
			int j;
			double de = _dwidth / _swidth ;
			j = 0;
			double val = 1;
			while ( i < _dwidth )
			{
				if ( cv >= 1 )
				{
					_dstbuffer[_dstoffset+i] = _srcbuffer[_srcoffset+j];
					cv -= val;
					i++;
				}
				if ( cv < 1 )
				{
					cv += de;
					j++;
					// Uses the same stepping as zoom24bLineExt at one byte per pixel, but the
					// source index is capped at baseCellWidth rather than at _swidth.
					if ( j >= baseCellWidth )
						j = baseCellWidth - 1 ;
				}
			}
		}

		/// <summary>
		/// Cut and return part of image, which is visible in Extent.
		/// </summary>
		/// <param name="_pbitmap">
		/// cutted bitmap buffer []
		/// </param>
		/// <param name="_srcrect">
		/// rectangle in source bitmap
		/// </param>
		/// <param name="_dstheight">
		/// result imag height
		/// </param>
		/// <param name="_dstwidth">
		/// result imag width
		/// </param>
		protected internal void cutBitmapExt(
			ref byte[] _pbitmap, // cutted bitmap
			System.Drawing.Rectangle _srcrect,
			int _dstheight,
			int _dstwidth )
		{
			int width, left, byteWidth;
			int dstOffset, dstBytesPerLine, dstBitOffset;
			double phase;
			byte[] lineBuffer = null;
			int nLinesProcessed;
			int dstSrcLine;
			double initialval;
			double stepped;

			int t ;

			// Right and Left are both counted as inclusive, so Left 10 and Right 19 give 10
			// pixels.
			width = _srcrect.Right - _srcrect.Left + 1;

			if ( ( _srcrect.Bottom - _srcrect.Top ) < 0 )
				stepped = _dstheight / ( Math.Abs( _srcrect.Bottom   - _srcrect.Top  ) + 1.0 );
			else
				stepped = _dstheight / ( _srcrect.Bottom   - _srcrect.Top  + 1.0 );

			initialval = 1;

            left = _srcrect.Left *3;
			byteWidth = width * 3;

			dstOffset = 3*_dstwidth ;
			// Output rows are padded to 4 bytes: 5 pixels make 15 bytes, stored in 16.
			dstBytesPerLine = ( dstOffset + 3 ) / 4 * 4;
			phase   = 1.0;
			dstSrcLine = _srcrect.Top ;
			nLinesProcessed = 0 ;
			// Writing starts at the last row and moves up, so the first source row lands at the
			// bottom of the buffer. The alpha offset t does the same without padding.
			dstBitOffset = dstBytesPerLine * ( _dstheight - 1 );
			t = _dstwidth * ( _dstheight - 1);

			// Returns before allocating anything when the source width is zero or negative.
			if (byteWidth <= 0)
				return ;

			LorlaRel.RTL.__Global.SetLength( ref lineBuffer, byteWidth );

			int srcAlphaOffset = 0;
			byte[] alphaLine = null;
		    if ( isPartialTransparent )
				LorlaRel.RTL.__Global.SetLength( ref alphaLine, byteWidth / 3) ;

			// phase works like cv in zoom24bLineExt but over rows. When enlarging, a source row is
			// read again for each output row it fills. When shrinking, skipped rows are never
			// read, and dstSrcLine is not clamped.
			while ( nLinesProcessed < _dstheight )
			{
				if ( phase >= 1 )
				{
					// The shadow state is seeded from this row's gridCol entry before the row is
					// read.
					resetShadow( Params.Pixel.GridShadow, dstSrcLine );

					this.getLineFunc(ref lineBuffer, 0 , dstSrcLine, left, byteWidth );
					if ( isPartialTransparent )
					{
						// Unless default transparency is in use, workAlpha refers to the line
						// buffer itself, not a copy, before the alpha row is fetched.
						if( !defaultPartialTransparent )
							workAlpha = lineBuffer;
						getAlphaLine( ref alphaLine, srcAlphaOffset, dstSrcLine, left / 3, byteWidth / 3);
						zoomAlphaLine( alphaLine, srcAlphaOffset, alphaBuffer, t, width, _dstwidth, initialval );
					}

					// makeLineSafe runs only for non-grid 24-bit data with no bitmap on a
					// little-endian host. makeLineGrid runs only for grid data that is neither
					// native grid nor 48 bits per pixel.
					if ( !FIsGridImage )
					{
						if ( ( impBmp == null ) &&
							 ( realBitCount == 24 ) &&
							 BitConverter.IsLittleEndian
						   )
							this.makeLineSafe( lineBuffer, 0, byteWidth );
					}
					else
					if ( ( ( FIsNativeGridImage ) == false ) && ( is48BitsPerPixel == false ) )
						this.makeLineGrid( lineBuffer, 0, byteWidth );

					this.zoom24bLineExt( lineBuffer, 0, _pbitmap, dstBitOffset, width, _dstwidth, initialval );

					// Grayscale conversion takes priority over fullCorrection. fullRGBCorrection
					// then runs on its own after either. Both get the unpadded row length of
					// 3*_dstwidth.
					if ( Params.Pixel.GrayScale )
						this.full2Gray( ref _pbitmap, dstBitOffset, dstOffset );
					else
                    if (makeSomeCorrection)
						this.fullCorrection( _pbitmap, dstBitOffset, dstOffset );

					if ( makeFullRGBMap )
						this.fullRGBCorrection( _pbitmap, dstBitOffset, dstOffset );

					dstBitOffset -= dstBytesPerLine;
					if ( isPartialTransparent )
						t -= _dstwidth;

					--phase;
					++nLinesProcessed;
				}
				if ( phase < 1 )
				{
					phase += stepped;
					++ dstSrcLine;
				}
			}
			lineBuffer = null;
			if ( isPartialTransparent )
				alphaLine = null;
		}

		#pragma warning restore 1591
	}

} // namespace LorlaRel.NDK
} // LorlaRel
