/*
 * Reads pixel or grid values from the layer's file or stream and writes them into caller buffers
 * or onto the viewer. getGridData clips a requested map extent against FExtent and maps it to
 * source rows and columns. It then resamples source lines into the caller's Single[][] grid
 * through getNativeLine and zoomGridLine, and GetGrid chooses between that path and a transformed
 * read. getGridData, Locate and CountPixels use the same read sequence: setFileScale, setFileView
 * on partSrcRect, a spin on getAsyncState until nothing changes, then getLineFunc or
 * getNativeLine. Alive opens fileStream lazily and Dormant releases it, while
 * RecalcProjectedExtent records the viewer state it used so a repeat call can return early.
 */
namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;
    using System.Drawing.Drawing2D;
    using body = System.Drawing;
    using RtlGlobal = LorlaRel.RTL.__Global;
    using LorlaRel.NDK;

   public partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract
    {
       #region GIS commons
       /// <summary>
       /// Fills _grid with values for _extent and reports success. Returns false when the extent
       /// misses the layer, a cell size is zero, the grid is empty, the start falls outside the
       /// grid, or a source line cannot be read. Output rows are written top-down: windowLinePos
       /// advances once per written row, and fileLinePos advances once per source row. A fractional
       /// accumulator, spanYskip, decides how many output rows each source row fills.
       /// </summary>
       protected internal virtual Boolean getGridData ( DRAROVEL_Extent _extent,
                                                        Single[][] _grid
                                                      )
       {
           Single[] lineBuf ;
           Single[] zoomLine ;
           DRAROVEL_Extent workExt        ;
           Int32 iStart              , jStart;
           Int32 cellCountY          ;

           Int32 j                   ,
                   iter              ,
                   cellCount         , lineCells         ,
                   workWidth         , workHeight        ,
                   isReal            ,
                   fileLinePos       , windowLinePos     ;

           // Receives one source line per read and is sized to baseCellWidth below.
           Single[] workLine = null ;

           Boolean isReady           ,
                   wasChanged        ,
                   machNative        ,
                   result            ;

           Double scaleY             ,
                    scaleX           ,
                    leftXSkip        ,
                    topYSkip         ,
                    spanXskip        ,
                    spanYskip        ,
                    DHeight          ,
                    DWidth           ,
                    DHeightZoom      ,
                    fileZoom         ,
                    zoomFactor       ,
                    cellOffset       ;

          Int32 gridRows
              , gridCols
              , lastRow
              , lastCol
              , xStartPoint
              , tmpCol
              , tmpRow   ;

          {
                lineBuf = null ;

                workExt = default( DRAROVEL_Extent ) ;
                isReady = false ;
                machNative = false ;

                // Only requests lying entirely outside FExtent are rejected here; a partial
                // overlap is clipped further down.
                if ( ( _extent.XMin > FExtent.XMax )
                              ||
                     ( _extent.XMax < FExtent.XMin )
                              ||
                     ( _extent.YMin > FExtent.YMax )
                              ||
                     ( _extent.YMax < FExtent.YMin )
                    )
                              return false;

                if ( ( FCellWidth == 0 )
                      ||
                     ( FCellHeight == 0 )
                     )
                             return false ;

                // Rows come from the outer array length and columns from the first row, so every
                // row is expected to be as long as _grid[0].
                Single[][] localGridRef     = _grid;
                gridRows = (localGridRef != null ? localGridRef.Length
                             : 0);
                Single[] localGridRowRef    = _grid[0];
                gridCols = (localGridRowRef != null ? localGridRowRef.Length
                             : 0);

                if ( ( gridRows == 0 )
                      ||
                     ( gridCols == 0 )
                     )
                             return false ;

                // Images that are not grids are sampled by getBitmapGridData, and this method
                // returns true whatever that call yields.
                if ( ! FIsGridImage )
                {
                   getBitmapGridData( gridCols, gridRows, _extent, _grid) ;

                   return true ;
                }


                // Makes sure fileStream is open before any line is read.
                Alive() ;

                // Map units per output cell; for example, a 1000-unit wide extent into 200 columns
                // gives scaleX 5.
                scaleX = ( _extent.XMax - _extent.XMin ) / gridCols ;
                scaleY = ( _extent.YMax - _extent.YMin ) / gridRows  ;

                if ( ( scaleX == 0 )
                      ||
                     ( scaleY == 0 )
                     )
                         return false ;

                // cellOffset is map units per source column and DHeight map units per source row.
                // DWidth and DHeightZoom are how many output cells one source column or row spans.
                // For example, FExtent 2000 wide over 400 columns gives cellOffset 5; with scaleX
                // 2.5, DWidth is 2.
                cellOffset = ( FExtent.XMax - FExtent.XMin ) / baseCellWidth ;

                DHeight = ( FExtent.YMax - FExtent.YMin ) / baseCellHeight;

                DWidth = cellOffset / scaleX;

                DHeightZoom = DHeight / scaleY;

                // The left edge lies inside the layer, so output starts at column 0 and tmpCol is
                // the first source column. leftXSkip is the part of that column already passed, in
                // output cells. For example, an offset of 12 with cellOffset 5 gives tmpCol 2 and
                // fraction 0.4, which times DWidth 2 gives 0.8.
                if ( _extent.XMin >= FExtent.XMin )
                {
                      workExt.XMin  = _extent.XMin ;
                      xStartPoint = 0 ;
                      tmpCol = (Int32)RtlGlobal.Trunc( ( _extent.XMin - FExtent.XMin )
                                    / cellOffset ) ;
                      leftXSkip = ( ( ( _extent.XMin - FExtent.XMin )
                                    / cellOffset ) - tmpCol
                                   ) * DWidth;
                }
                else
                {
                   // The left edge lies before the layer, so output columns left of FExtent.XMin
                   // are skipped by starting at xStartPoint, and reading begins at source column
                   // 0.
                   workExt.XMin = FExtent.XMin ;
                   xStartPoint =
                           (Int32)RtlGlobal.Round( ( FExtent.XMin - _extent.XMin )
                                              / scaleX) ;

                   leftXSkip = 0.0 ;
                   tmpCol = 0 ;
               }

               // workExt becomes the intersection of the request with FExtent.
               if ( _extent.YMin > FExtent.YMin )
                     workExt.YMin = _extent.YMin ;
               else
                  workExt.YMin = FExtent.YMin ;


               if ( _extent.XMax < FExtent.XMax )
                     workExt.XMax = _extent.XMax ;
               else
                  workExt.XMax = FExtent.XMax ;

               // Same as the X case but measured downward from FExtent.YMax: tmpRow is the first
               // source row, and topYSkip is the part of it already passed, in output rows.
               if ( _extent.YMax <= FExtent.YMax )
               {
                  workExt.YMax = _extent.YMax ;

                  iStart = 0 ;

                  tmpRow = (Int32)RtlGlobal.Trunc( ( FExtent.YMax - _extent.YMax )
                                       / DHeight );

                  topYSkip = ( ( ( FExtent.YMax - _extent.YMax )
                                  / DHeight ) - tmpRow) * DHeightZoom ;
                  }
               else
               {
                  // The request starts above the layer, so output rows above FExtent.YMax are
                  // skipped by starting at row iStart.
                  workExt.YMax = FExtent.YMax ;
                  iStart =
                        (Int32)RtlGlobal.Round( RtlGlobal.Abs( ( _extent.YMax - FExtent.YMax )
                                / scaleY ) ) ;

                  topYSkip = 0.0 ;

                  tmpRow = 0 ;
               }

               lastRow = gridRows - 1 ;
               lastCol = gridCols - 1 ;

               // A start beyond the last output column or row means nothing of the layer lands in
               // the grid.
               if ( xStartPoint > lastCol )
                     return false ;

               if ( iStart > lastRow )
                      return false ;

               // Shifts the intersection so that X is measured from the layer's left edge and Y
               // from its top edge, which makes the Y values zero or negative.
               workExt.XMin  = workExt.XMin  - FExtent.XMin ;
               workExt.XMax  = workExt.XMax  - FExtent.XMin ;
               workExt.YMin  = workExt.YMin  - FExtent.YMax ;
               workExt.YMax  = workExt.YMax  - FExtent.YMax ;

               workWidth = (Int32)(RtlGlobal.Round((workExt.XMax - workExt.XMin) / scaleX));

                // Counts source columns as the difference of the column indexes of both edges.
                // When both edges fall in the same column the count is 0 and is raised to 1.
                cellCount = (Int32)(RtlGlobal.Trunc(workExt.XMax / cellOffset) -
                                    RtlGlobal.Trunc(workExt.XMin / cellOffset));
               if (cellCount == 0)
                  cellCount++;

               // Number of source rows spanned; the negative Y offsets cancel out in the
               // difference.
               cellCountY = (Int32)RtlGlobal.Round( ( workExt.YMax - workExt.YMin )
                                                    / DHeight ) ;

               // When the returned fileZoom is below 1.0, the code rescales every source index,
               // count and span by it. For example, fileZoom 0.5 turns tmpCol 40 into 20 and
               // doubles DWidth.
               fileZoom = setFileScale( workWidth, cellCount );

               Alive() ;

               if ( fileZoom < 1.0 )
               {
                   tmpCol = (Int32)RtlGlobal.Round(tmpCol * fileZoom);

                   tmpRow = (Int32)RtlGlobal.Round(tmpRow * fileZoom);

                   // jStart is the last source row fileLinePos may reach, counted in the rescaled
                   // rows; for example, 1000 rows at fileZoom 0.5 gives 499.
                   jStart = 
                      (Int32)((RtlGlobal.Round(baseCellHeight * fileZoom)) - 1);

                   cellCount = (Int32)RtlGlobal.Round(cellCount * fileZoom);

                   cellCountY = (Int32)RtlGlobal.Round(cellCountY * fileZoom);

                   // One rescaled source cell covers more output cells, so both spans grow and the
                   // sub-cell skips are dropped.
                   DHeightZoom /= fileZoom;

                   DWidth /= fileZoom;

                   topYSkip = 0.0;

                   leftXSkip = 0.0;
               }
               else
               {
                   // At full scale fileLinePos may advance up to the last row of the layer.
                   jStart = baseCellHeight - 1;
               }

               workHeight = (Int32)RtlGlobal.Round((workExt.YMax - workExt.YMin) / scaleY);

               // A zero width or height is raised to 1. Otherwise the count is clipped so that
               // writes starting at xStartPoint or iStart stay inside the grid.
               if (workWidth == 0)
               {
                   workWidth++;
               }
               else
               {
                   if ((xStartPoint + workWidth) > gridCols)
                   {
                       workWidth = gridCols - xStartPoint;
                   }
               }

               if (workHeight == 0)
               {
                   workHeight++;
               }
               else
               {
                   if ((iStart + workHeight) > gridRows)
                   {
                       workHeight = gridRows - iStart;
                   }
               }

               j = 0;

               // spanYskip is how many output rows the current source row still has to fill. Each
               // written row takes 1 from it and each new source row adds DHeightZoom. For
               // example, DHeightZoom 2 with topYSkip 0.8 gives 1.2, so the first source row fills
               // one output row and later rows fill two. Below 1.0 the start is 1 plus the
               // fraction of DHeightZoom * tmpRow, which always lies between 1 and 2, so the first
               // row is read.
               if (DHeightZoom > 1.0)
               {
                   spanYskip = DHeightZoom - topYSkip;
               }
               else
               {
                   spanYskip = 1.0 + DHeightZoom * tmpRow -
                       RtlGlobal.Trunc(DHeightZoom * tmpRow);
               }

               // fileLinePos is the source row to read and windowLinePos the output row to write.
               fileLinePos = tmpRow;

               windowLinePos = iStart ;

               isReal = 1 ;

               // With more than three bands, the grid band is switched to FGridBand for the read.
               // The previous value, kept in isReal, is restored both on the read-failure return
               // and at the normal end.
               if ( BandsCount > 3 )
               {
                   isReal = Params.Pixel.GridBand   ;

                   Params.Pixel.GridBand = FGridBand    ;
                   setupParams();
               }

               result = true ;

               // Sized to the full source line width.
               RtlGlobal.SetLength(ref workLine, baseCellWidth) ;

               // The source rectangle spans workWidth columns and workHeight rows from tmpCol and
               // tmpRow, and it is handed to setFileView before any line is read.
               partSrcRect =  RtlGlobal.Rect(  tmpCol , tmpRow  , tmpCol + workWidth - 1,
                                      tmpRow + workHeight - 1
                                   ) ;
               setFileView( partSrcRect) ;

               // Keeps the requested columns within baseCellWidth, the length of workLine.
               if ( tmpCol + cellCount > baseCellWidth )
                        cellCount = baseCellWidth - tmpCol ;

               // Same rule as spanYskip, applied along the line and passed to zoomGridLine.
               if (DWidth > 1.0)
               {
                   spanXskip = DWidth - leftXSkip;
               }
               else
               {
                   spanXskip = 1.0 + DWidth * tmpCol -
                       RtlGlobal.Trunc(DWidth * tmpCol);
               }

               // extZoom stretches the line length only at fileZoom 1.0; extZoom is set back to
               // 1.0 when the read ends or fails.
               if ( fileZoom != 1.0 )
                   zoomFactor = 1.0 ;
               else
                   zoomFactor = extZoom ;

               // When more source rows are spanned than output rows, and the first source row is
               // at neither end of the layer, reading starts one source row lower.
               if ( cellCountY > workHeight )
               {
                   if ( ( fileLinePos > 0 ) && ( fileLinePos < baseCellHeight - 1 ) )
                       fileLinePos++ ;
               }

               // Length handed to zoomGridLine; for example, cellCount 40 with zoomFactor 1.5
               // gives 60.
               lineCells = (Int32)RtlGlobal.Round( cellCount * zoomFactor ) ;

               // Each pass reads a source line only when spanYskip has reached 1, then writes it
               // to as many output rows as spanYskip allows. When a source row spans less than one
               // output row, a pass writes nothing and only moves on to the next source row.
               while ( j < workHeight )
               {
                  if (spanYskip >= 1.0)
                  {
                      wasChanged = true;
                      // Waits until getAsyncState reports no further change before reading.
                      while (wasChanged)
                      {
                          getAsyncState(ref isReady, ref machNative, ref wasChanged);
                      }
                      getNativeLine(ref workLine,
                                      fileLinePos, tmpCol, cellCount
                                      ) ;

                      lineBuf = workLine ;

                      // A failed read ends the method with false after restoring extZoom and the
                      // grid band.
                      if ( lineBuf == null  )
                      {
                          extZoom = 1.0 ;

                          if (BandsCount > 3)
                          {
                              Params.Pixel.GridBand = isReal;
                          } 
                        return false ;
                      }
                   }

                   zoomLine = lineBuf ;

                   // The same source line is written to successive output rows while spanYskip
                   // stays at 1 or more.
                   while ( spanYskip >= 1.0 )
                   {
                      iter = xStartPoint;

                     // The call gets the source line and its lineCells length, the target row, the
                     // first output column xStartPoint, workWidth columns, and the spans DWidth
                     // and spanXskip.
                     zoomGridLine(zoomLine, 0, lineCells, _grid[windowLinePos]
                                   ,iter, workWidth, DWidth,
                                   spanXskip ) ;

                     // With a positive FNoDataValue, values at or above it count as no data;
                     // otherwise values at or below it do. Matches become -99999, the same value
                     // Build assigns to NoDataValue. For example, FNoDataValue 32767 also marks
                     // 40000.
                     if ( FNoDataValue > 0 )
                     {
                        for (iter=0 ; iter < workWidth ; iter++)
                        {
                           if ( _grid[ windowLinePos][ iter + xStartPoint ]
                                 >=
                                FNoDataValue )
                           {
                              _grid[ windowLinePos ][ iter + xStartPoint]
                                                   = - 99999;
                           }
                        }
                     }
                     else
                     {
                        for (iter=0 ; iter < workWidth ; iter++)
                        {
                           if ( _grid[ windowLinePos][ iter + xStartPoint ]
                                 <= FNoDataValue )
                           {
                              _grid[ windowLinePos ][ iter + xStartPoint]
                                                   = -99999;
                           }
                        }
                     }

                     // windowLinePos never moves past lastRow.
                     if ( windowLinePos < lastRow )
                               windowLinePos++  ;

                     if (windowLinePos >= gridRows)
                           break ;

                     // One output row has been used up, and j counts written rows against
                     // workHeight.
                     spanYskip -= 1.0 ;
                     j++;
                   }

                   if ( windowLinePos >= gridRows)
                         break ;

                   // The next source row adds its span. fileLinePos stops at jStart, so the last
                   // source row is read again if more output rows remain.
                   spanYskip += DHeightZoom ;

                   if ( fileLinePos < jStart )
                      fileLinePos ++ ;
               }

             // Read state is reset for the next call.
             extZoom = 1.0 ;
             workLine = null ;

             if ( BandsCount > 3 )
             Params.Pixel.GridBand =  isReal ;

             return result ;
          }
       }

       /// <summary>
       /// Frees owned resources before base.doDestroy. When a Stream is set, fileStream refers to
       /// that Stream (see Alive), so the field is only cleared; otherwise the stream Alive opened
       /// from Path is freed.
       /// </summary>
       protected override void doDestroy()
       {
           DRAROVEL_LayerPixel localObj1;
           localObj1 = this;
           {
               if (FCuttingPolygon != null)
               {
                   // FreeObject takes an object by ref, so each field goes through a temporary and
                   // is cast back afterwards.
                   object FCuttingPolygon_A = FCuttingPolygon;
                   __Global.FreeObject(ref FCuttingPolygon_A);
                   FCuttingPolygon = FCuttingPolygon_A as DRAROVEL_ShapePolygon;
               }
               object FPixelFileInfo_A = FPixelFileInfo;
               __Global.FreeObject(ref FPixelFileInfo_A);
               FPixelFileInfo = FPixelFileInfo_A as DRAROVEL_PixelFileInfo;
               if (localObj1.Stream != null)
               {
                   fileStream = null;
               }
               else
               {
                   object fileStream_A = fileStream;
                   __Global.FreeObject(ref fileStream_A);
                   fileStream = fileStream_A as DRAROVEL_BaseStream;
               }
               if (impAlpha != null)
                   impAlpha = null;
               if (impBmp != null)
               {
                    object impBmp_A = impBmp;
                   __Global.FreeObject(ref impBmp_A);
                   impBmp = impBmp_A as body.Bitmap;
               }
               if (impGrid != null)
                   impGrid = null;
               // Empties the grid value buffer.
               RtlGlobal.SetLength(ref gridValBuf, 0);
               base.doDestroy();
           }
       }

       /// <summary>
       ///   For internal use only.
       /// </summary>
       public virtual void Build( String _path,
                                  DRAROVEL_Extent _extent,
                                  UInt32 _width,
                                  UInt32 _height,
                                  Boolean _grid,
                                  Int32 _subformat
                                )
       {
           DRAROVEL_LayerPixel localObj1 ;
           Int32 col, row;

           localObj1 = this;

           {
                // Nothing is changed when the width is zero or the extent has no area; a zero
                // height is accepted and derived below.
                if ( ( _width == 0 ) ||
                    ( _extent.XMin >= _extent.XMax ) ||
                    ( _extent.YMin >= _extent.YMax )
                   )
                   return;

             scaleX = ( _extent.XMax - _extent.XMin ) / _width;
             Int32 tmpHeight;
             tmpHeight = (Int32)_height;

             // A height of 0 means it is derived from the width to keep cells square. For example,
             // a 100 x 50 extent at width 200 gives scaleX 0.5, giving 100.
             if ( tmpHeight == 0 )
                tmpHeight = (Int32)( RtlGlobal.Round( ( _extent.YMax - _extent.YMin ) /
                                              scaleX ) ) ;
             // Negative because rows run downward from YMax; for example, 50 map units over 100
             // rows gives -0.5.
             scaleY = ( _extent.YMin - _extent.YMax ) / tmpHeight ;

             // Grid mode backs the layer with a float grid filled with NoDataValue. Setting entry
             // 0 of each transparency table makes the colour 0,0,0 pass the transparency test in
             // Locate.
             if ( _grid )
             {
                 FIsNativeGridImage = true ;
                FIsGridImage = true        ;

                localObj1.NoDataValue = -99999.0f ;

                redTransp[0] = 1;
                greenTransp[0] = 1;
                blueTransp[0] = 1;

                // The grid is allocated with tmpHeight rows, which covers a derived height too.
                RtlGlobal.SetLength(ref impGrid, tmpHeight, (Int32)_width);
                for (row = 0; row < tmpHeight; row++)
                {
                   for (col = 0; col < _width;col++)
                   {
                     impGrid[ row ][ col ] = localObj1.NoDataValue ;
                   }
                }
             }
             else
             {
                 // Otherwise the backing store is a 24-bit RGB bitmap of the same size.
                 impBmp = new body.Bitmap(   (Int32)_width, tmpHeight,
                                      body.Imaging.PixelFormat.Format24bppRgb
                                      );
             }

               // Both extents start as _extent, every width field takes _width, and every height
               // field takes tmpHeight, at 24 bits per pixel.
               FExtent = _extent ;
               FProjectedExtent = _extent ;

               this.baseProjectedExtent = _extent ;
               FBitWidth = (Int32)_width ;
               FCellWidth = (Int32)_width ;
               baseCellWidth = (Int32)_width ;
               this.intLineWidth = 3 * (Int32)_width ;
               realBitCount = 24 ;
               FBitHeight = tmpHeight ;
               FCellHeight = tmpHeight ;
               baseCellHeight = tmpHeight;
               // Row size in bytes at 3 bytes per pixel, rounded up to a multiple of 4; for
               // example, width 10 gives 30, padded to 32.
               realLineWidth = FBitWidth * 3;
               while (realLineWidth % 4 != 0) // align to 32 bit;
                     realLineWidth++;

               // This is the line reader that Locate and CountPixels call.
               this.getLineFunc = new T_GetLineFunc(getLine);
           }
        }

       /// <summary>
       /// Renders _bitmap, placed by _extent, onto this layer's bitmap. A temporary layer is built
       /// over _extent with the bitmap's size, its bitmap is swapped for _bitmap, and it gets this
       /// viewer and a CS looked up by this layer's EPSG. It then draws onto impBmp over
       /// FProjectedExtent. Returns false in grid mode (no impBmp), for an empty or disjoint
       /// extent, or for a missing or empty bitmap.
       /// </summary>
       public Boolean PutBitmap( DRAROVEL_Extent _extent,
                                 body.Bitmap _bitmap
                                )
       {
           DRAROVEL_LayerPixel localObj1;
           DRAROVEL_LayerPixel localImage;
           Int32 w, h;
           body.Bitmap bmp;
           localObj1 = this;
           {
               if (impBmp == null)
                   return false;
               if ((_extent.XMax <= _extent.XMin) ||
                    (_extent.YMax <= _extent.YMin))
                   return false;
               if ((FExtent.XMin >= _extent.XMax) ||
                    (FExtent.XMax <= _extent.XMin) ||
                    (FExtent.YMin >= _extent.YMax) ||
                    (FExtent.YMax <= _extent.YMin))
                   return false;
               if (_bitmap == null)
                   return false;
               if ((_bitmap.Width == 0) || (_bitmap.Height == 0))
                   return false;
               w = _bitmap.Width;
               h = _bitmap.Height;
               // Build gives the temporary layer a blank bitmap, kept in bmp and put back before
               // FreeObject, so the layer holds its own bitmap again rather than the caller's
               // _bitmap when it is released.
               localImage = new DRAROVEL_LayerPixel();
               localImage.Build("", _extent, (UInt32)w, (UInt32)h, false,
                                 0);
               bmp = localImage.impBmp;
           }
           {
               localImage.impBmp = _bitmap;
               localImage.Viewer = localObj1.Viewer;

               localImage.CS = LorlaRel.NDK.DRAROVEL_CSFactory.ByEPSG(
                                  localObj1.CS.EPSG );
               localImage.GetBitmap(FProjectedExtent, impBmp);
               localImage.impBmp = bmp;
               object localImage_A = localImage;
               __Global.FreeObject(ref localImage_A);
               localImage = localImage_A as DRAROVEL_LayerPixel;
               return true;
           }
        }

       /// <summary>
       /// Does nothing at zoom 0. An FOnPaintLayer handler takes the place of Draw entirely, and
       /// its event args are freed even if the handler throws.
       /// </summary>
       public override void Paint()
       {
           DRAROVEL_LayerPixel localObj1;
           localObj1 = this;

           if ( localObj1.Viewer.Zoom == 0 )
                     return ;

           if (localObj1.FOnPaintLayer != null)
           {
               DRAROVEL_PaintLayerEventArgs e;
               e = new DRAROVEL_PaintLayerEventArgs(this);
               try
               {
                   localObj1.FOnPaintLayer(localObj1.Viewer, e);
               }
               finally
               {
                   object eventToFree = e;
                   __Global.FreeObject(ref eventToFree);
                   e = eventToFree as DRAROVEL_PaintLayerEventArgs;
               }
           }
           else
           {
               Draw();
           }
        }

       /// <summary>
       /// Draws over drawExtent() through drawInternal and returns false when there is no viewer.
       /// </summary>
       public override Boolean Draw()
       {
           DRAROVEL_LayerPixel localObj1;
           Boolean res = false;
           localObj1 = this;
           if (localObj1.Viewer == null)
               return res;
           res = drawInternal(drawExtent());
           return res;
        }

       /// <summary>
       /// This layer draws no editing points, labels or charts; these overrides do nothing or
       /// return false.
       /// </summary>
       public override void DrawEditingPoints ()
       {
        }

       public override void PaintLabel ()
       {
        }

       public override Boolean DrawLabel ()
       {
            return false;
        }

       public override void PaintChart ()
       {
        }

       public override Boolean DrawChart ()
       {
            return false;
        }

       public override void RevertAll ()
       {
    	}

       public override void SaveData()
       {
           base.SaveData();
       }

       /// <summary>
       /// Reports that nothing needs saving, whatever state the layer is in.
       /// </summary>
       public override Boolean MustSave ()
       {
         return false;
        }

       public override void RecalcExtent ()
       {
        }

       /// <summary>
       /// Computes baseProjectedExtent, FProjectedExtent, scaleX and scaleY for the current viewer
       /// CS, layer CS, rotation and transform. Afterwards it records those inputs in the
       /// FProjectedExtent fields so that a later call can return early when none of them has
       /// changed.
       /// </summary>
       public override void RecalcProjectedExtent ()
       {
           DRAROVEL_LayerPixel localObj1 ;
           Boolean locBand, makeTransf;
           T_TransClass localTranClass;
           DRAROVEL_Point aLeftTop, aRightTop,
                   aLeftBottom, aRightBottom ;
           Double xbase = 0.0, ybase = 0.0;


           localObj1 =  ( this );
           {
              if ( __Global.GisIsNoWorld( localObj1.Extent ) ) return   ;


              // activeTransform is true only for an existing and active FTransform.
              if ( FTransform == null )
                   this.activeTransform = false ;
              else
                  if ( FTransform.Active )
                       this.activeTransform = true ;
                  else
                       this.activeTransform = false ;

              if (localObj1.Viewer != null)
              {
                 // The early return needs every recorded input to match. A transform that is
                 // active now, or was active on the previous call, always forces recalculation.
                 if (
                      (
                       ( FProjectedExtentViewerEPSG == localObj1.Viewer.CS.EPSG)
                       &&
                       ( FProjectedExtentEPSG == localObj1.CS.EPSG )
                       &&
                       ( FProjectedExtentRotationAngle  ==
                                          localObj1.Viewer.RotationAngle )
                       &&
                       ( __Global.GisIsSamePoint( FProjectedExtentRotationPoint,
                                   localObj1.Viewer.RotationPoint ) )
                       &&
                       ( ( ! this.activeTransform ) && (!this.wasTransform) )
                       &&
                       ( __Global.GisIsSameExtent( FProjectedExtentBase,
                                         localObj1.Extent ) )
                      )
                    ) return ;
              }

              if ( this.FExtent.XMax <= this.FExtent.XMin )
                     return ;                  //degenerate

              // Remembered so that switching a transform off still forces one more recalculation.
              wasTransform = this.activeTransform ;

              // Reprojection is needed when both CS codes are nonzero and differ, or when a
              // transform is active; makeTransf marks a rotated viewer.
              locBand = ((localObj1.Viewer != null) &&
                           ((( localObj1.Viewer.CS.EPSG != 0 ) &&
                            ( localObj1.CS.EPSG != 0 )) &&
                           (localObj1.Viewer.CS.EPSG != localObj1.CS.EPSG ))
                          );

              locBand = ( locBand || this.activeTransform );

              makeTransf = (localObj1.Viewer != null &&
                           localObj1.Viewer.RotationAngle != 0.0);


              if (locBand || makeTransf || this.baseRotation)
              {
                  localTranClass = new T_TransClass( this ) ;
                  try
                  {

                  // baseProjectedExtent is the reprojected extent when reprojecting or when
                  // baseRotation is set; otherwise it equals FExtent.
                  if ( locBand || this.baseRotation )
                     this.baseProjectedExtent =
                         localTranClass.projectedExt(this.FExtent) ;
                  else
                      this.baseProjectedExtent = this.FExtent;

                     // A zero bit size ends the method before the inputs are recorded, so the next
                     // call recalculates.
                     if (this.FBitWidth == 0)
                         return ;
                     else
                         this.scaleX = (this.baseProjectedExtent.XMax -
                             this.baseProjectedExtent.XMin) / this.FBitWidth;
                     if (this.FBitHeight == 0)
                         return ;
                     else
                         this.scaleY = -(this.baseProjectedExtent.YMax -
                             this.baseProjectedExtent.YMin) / this.FBitHeight;

                     // Without viewer rotation the projected extent is the base one; xbase and
                     // ybase start at 0 and are passed to ConvertExtLimits by ref.
                     if (!makeTransf)
                     {
                         this.FProjectedExtent = this.baseProjectedExtent ;

                         if ( ! __Global.GisIsEmptyExtent(this.FProjectedExtent) )
                         ConvertExtLimits( makeTransf, ref xbase , ref ybase ) ;
                     }
                     else
                     {
                         // With rotation plus reprojection, the viewer rotates the reprojected
                         // extent. With rotation only, all four corners are projected and their
                         // bounding box is taken, because the bounds of a rotated rectangle depend
                         // on every corner.
                         if ( locBand )
                         {
                             this.FProjectedExtent =
                                 localObj1.Viewer.RotatedExtent(
                                 this.baseProjectedExtent);
                         }
                         else
                         {
                             aLeftTop = localTranClass.projected(
                                            __Global.GisPoint( this.FExtent.XMin,
                                                      this.FExtent.YMin
                                                    ) );
                             aLeftBottom = localTranClass.projected(
                                           __Global.GisPoint( this.FExtent.XMin,
                                                     this.FExtent.YMax) );
                             aRightBottom = localTranClass.projected(
                                           __Global.GisPoint( this.FExtent.XMax,
                                                     this.FExtent.YMax) );
                             aRightTop = localTranClass.projected(
                                             __Global.GisPoint( this.FExtent.XMax ,
                                                       this.FExtent.YMin )
                                                 ) ;

                             this.FProjectedExtent.XMin =
                                   RtlGlobal.Min( RtlGlobal.Min( RtlGlobal.Min( aLeftTop.X , aLeftBottom.X ),
                                             aRightBottom.X ),
                                        aRightTop.X );
                             this.FProjectedExtent.YMin =
                                    RtlGlobal.Min( RtlGlobal.Min( RtlGlobal.Min( aLeftTop.Y , aLeftBottom.Y ),
                                              aRightBottom.Y ) ,
                                         aRightTop.Y );
                             this.FProjectedExtent.XMax =
                                    RtlGlobal.Max( RtlGlobal.Max( RtlGlobal.Max( aLeftTop.X , aLeftBottom.X ),
                                              aRightBottom.X),
                                         aRightTop.X) ;
                             this.FProjectedExtent.YMax =
                                    RtlGlobal.Max( RtlGlobal.Max( RtlGlobal.Max( aLeftTop.Y , aLeftBottom.Y ),
                                              aRightBottom.Y ),
                                         aRightTop.Y) ;
                         }

                         ConvertExtLimits( makeTransf, ref xbase , ref ybase ) ;
                     }
                 }
                 finally
                 {
                     object localTranClass_A = localTranClass;
                     __Global.FreeObject(ref localTranClass_A);
                     localTranClass = localTranClass_A as T_TransClass;
                 }
             }
             else
             {

                 // With no reprojection and no rotation, everything equals the native extent and
                 // the cell counts return to their base size.
                 baseProjectedExtent = this.FExtent;
                 FProjectedExtent = this.FExtent;
                 FCellWidth = baseCellWidth ;
                 FCellHeight = baseCellHeight ;

                 if (FBitWidth != 0)
                     this.scaleX = (localObj1.Extent.XMax -
                         localObj1.Extent.XMin) / FBitWidth;
                 if (FBitHeight != 0)
                     this.scaleY = -(localObj1.Extent.YMax -
                         localObj1.Extent.YMin) / FBitHeight;
             }

             // Records the inputs checked by the early return at the top.
             if (localObj1.Viewer != null)
             {
                 this.FProjectedExtentViewerEPSG = localObj1.Viewer.CS.EPSG;
                 this.FProjectedExtentRotationAngle =
                     localObj1.Viewer.RotationAngle;
                 this.FProjectedExtentRotationPoint =
                     localObj1.Viewer.RotationPoint;
             }
             this.FProjectedExtentEPSG = localObj1.CS.EPSG;
             this.FProjectedExtentBase = localObj1.Extent;
         }
      }

       /// <summary>
       /// After base.Alive, opens fileStream once. It reuses Stream rewound to position 0 when one
       /// is set, otherwise it opens Path if that names an existing file. An already open
       /// fileStream is left as it is.
       /// </summary>
       public override void Alive ()
       {
           DRAROVEL_LayerPixel localObj1;
           localObj1 = this;
           base.Alive();
           if (fileStream != null)
           {
               return;
           }
           if (localObj1.Stream != null)
           {
               localObj1.Stream.Position = 0L;
               fileStream = (DRAROVEL_FileStream)(object)(localObj1.Stream);
           }
           else
           {
               if ((!__Global.IsStringEmpty(localObj1.Path)) && __Global.SafeFileExists(localObj1.Path))
                   fileStream = new DRAROVEL_FileStream(localObj1.Path, 0);
           }
        }

        /// <summary>
        /// Frees fileStream only when no Stream is set; with a Stream, fileStream keeps referring
        /// to it.
        /// </summary>
        public override void Dormant()
       {
           DRAROVEL_LayerPixel localObj1;
           localObj1 = this;
           base.Dormant();
           if (localObj1.Stream == null)
           {
               object fileStream_A = fileStream;
               __Global.FreeObject(ref fileStream_A);
               fileStream = fileStream_A as DRAROVEL_BaseStream;
           }
        }

       /// <summary>
       ///   Locate specified point. Check if point is inside
       ///   any pixel from a raster.
       /// </summary>
       /// <param name="_ptg">
       ///   point to check
       /// </param>
       /// <param name="_rgbMapped">
       ///   pixel Value for multiband image
       /// </param>
       /// <param name="_nativesVals">
       ///   pixel Value for grid image
       /// </param>
       /// <param name="_transparency">
       ///   true if the pixel has the transparency color
       /// </param>
       /// <returns>
       ///   true, if point belongs to a raster
       /// </returns>
       public virtual Boolean Locate( DRAROVEL_Point _ptg,
                                      ref DRAROVEL_RGBTriple _rgbMapped,
                                      ref Double[] _nativesVals,
                                      ref Boolean _transparency
                                     )
       {
           DRAROVEL_LayerPixel localObj1 ;
           body.Point tmpPoint ;
           DRAROVEL_Point tmpPointI, tmpAPoint;

           Byte[] localBytesLine = null ;
           Int32 localLineLength ;
           Int32 dumpLinePos;
           Boolean isReady, isDump, wasChanged ;
           Int32 firstBandPos, secondBandPos, thirdBandPos ;
           Double xpt, ypt ;

           Boolean Result = false ;

           localObj1 = this;
           tmpPoint = default( body.Point ) ;
           tmpAPoint = default( DRAROVEL_Point ) ;

           // Opens the layer on first use.
           if ( ! localObj1.IsOpened )
                        Open() ;

           // The point must lie within ProjectedExtent, and once Unproject has mapped it back to
           // layer coordinates it must also lie within Extent.
           if ( ( _ptg.X > localObj1.ProjectedExtent.XMax )
                  ||
                ( _ptg.Y > localObj1.ProjectedExtent.YMax )
                 ||
                ( _ptg.X < localObj1.ProjectedExtent.XMin )
                 ||
                ( _ptg.Y < localObj1.ProjectedExtent.YMin )
              )
                   return Result ;

           if ( ( baseCellWidth == 0 ) || ( baseCellHeight == 0 ) )
                     return Result ;

           tmpPointI = Unproject( _ptg );

           if ( ( tmpPointI.X > localObj1.Extent.XMax )
                  ||
                ( tmpPointI.Y > localObj1.Extent.YMax )
                 ||
                ( tmpPointI.X < localObj1.Extent.XMin )
                 ||
                ( tmpPointI.Y < localObj1.Extent.YMin )
              )
                   return Result ;

           // Offsets from the top-left corner. tmpAPoint.Y and ypt are both zero or negative, so
           // the row comes out nonnegative. For example, Extent X 0..100 over 200 columns gives
           // xpt 0.5, so X 10.3 lands in column 20.
           tmpAPoint.X = tmpPointI.X - localObj1.Extent.XMin ;
           tmpAPoint.Y = tmpPointI.Y - localObj1.Extent.YMax ;

           xpt = ( localObj1.Extent.XMax - localObj1.Extent.XMin )
                            / baseCellWidth ;
           ypt = ( localObj1.Extent.YMin - localObj1.Extent.YMax )
                            / baseCellHeight ;

           tmpPoint.X = (Int32)( RtlGlobal.Trunc( tmpAPoint.X / xpt ) );
           tmpPoint.Y = (Int32)( RtlGlobal.Trunc( tmpAPoint.Y / ypt ) ) ;

           // A point exactly on XMax or YMin gives an index equal to the size and is rejected
           // here.
           if ( tmpPoint.Y < 0 ) return Result ;
           if ( tmpPoint.Y >= baseCellHeight ) return Result ;

           if ( tmpPoint.X < 0 ) return Result ;
           if ( tmpPoint.X >= baseCellWidth ) return Result ;

           Alive() ;

           // One pixel of 3 bytes is read; the buffer has 3 spare bytes.
           localLineLength = 3 ;

           setFileScale( baseCellWidth, baseCellWidth);

           RtlGlobal.SetLength(ref localBytesLine, localLineLength+3);

           try
           {
              localObj1.resetShadow(false);

              dumpLinePos = tmpPoint.Y ;
                 
              // A one-pixel source rectangle at the located column and row.
              partSrcRect =  RtlGlobal.Rect(  tmpPoint.X , dumpLinePos ,
                                    tmpPoint.X, dumpLinePos
                                 ) ;
              setFileView( partSrcRect) ;

              isReady = false;
              isDump = false;
              wasChanged = true;
             while(wasChanged)
             {
                getAsyncState(ref isReady , ref isDump, ref wasChanged );
             }

              // Reads 3 bytes starting at byte 3 * X of row Y into the start of the buffer.
              getLineFunc(ref localBytesLine, 0,
                              dumpLinePos, 3 * tmpPoint.X, localLineLength);

              firstBandPos = 0 ;
              secondBandPos = 1 ;

              thirdBandPos = 2 ;

              // Grid images report one native value from getNativeValue. Other images report three
              // band bytes, or getNativeValue's values for 48-bit images. A failed lookup sets
              // _nativesVals to null and returns false.
              if (localObj1.IsGridImage)
              {
                 RtlGlobal.SetLength(ref _nativesVals, 1);

                 if ( ! getNativeValue(tmpPoint ,_nativesVals) )
                 {
                    _nativesVals = null;
                    Result = false  ;
                    return Result;
                 }
              }
              else
              {
                 RtlGlobal.SetLength(ref _nativesVals, 3);

                 if ( is48BitsPerPixel )
                 {
                     if ( ! getNativeValue(tmpPoint ,_nativesVals) )
                     {
                        _nativesVals = null;
                        Result = false  ;
                        return Result;
                     }
                 }
                 else
                 {
                    _nativesVals[0] = (Int32)(localBytesLine[firstBandPos]);
                    _nativesVals[1] = (Int32)(localBytesLine[secondBandPos]) ;
                    _nativesVals[2] = (Int32)(localBytesLine[thirdBandPos]) ;
                 }
              }

              // The correction steps rewrite localBytesLine in place after the native values were
              // taken. As a result, _nativesVals keeps the raw values while _rgbMapped gets the
              // displayed colour.
              if (realBitCount == 24)
              localObj1.makeLineSafe(localBytesLine, 0, localLineLength) ;

              if (!localObj1.IsGridImage)
              {
              if (localObj1.Params.Pixel.GrayScale)
              {
                  localObj1.full2Gray(ref localBytesLine,
                                            0, localLineLength);
              }
              else
              {
                  if (makeSomeCorrection)
                  {
                      localObj1.fullCorrection(localBytesLine,
                          0, localLineLength);
                  }
              }

              if (makeFullRGBMap)
                  localObj1.fullRGBCorrection(localBytesLine, 0, localLineLength);
              }

               // Bytes are in blue, green, red order, as in 24-bit bitmap lines.
               _rgbMapped.rgbtRed = localBytesLine[2];
               _rgbMapped.rgbtGreen = localBytesLine[1];
               _rgbMapped.rgbtBlue = localBytesLine[0];

              // The bitwise AND of the three table entries for this colour must be nonzero; for
              // example, entries 1, 1, 1 mark the pixel transparent, while 1, 2, 1 give 0 and do
              // not.
              if (makeTransparent)
              {
                  if ((redTransp[_rgbMapped.rgbtRed] &
                      greenTransp[_rgbMapped.rgbtGreen] &
                      blueTransp[_rgbMapped.rgbtBlue]) != 0)
                  {
                      _transparency = true;
                  }
                  else
                  {
                      _transparency = false;
                  }
              }
              else
              {
                  _transparency = false;
              }

            }
            finally
            {
              // The buffer is dropped on both the early returns and the normal path.
              localBytesLine = null ;
            }

           Result = true ;
           return Result ;
         }

       /// <summary>
       ///  Calculate number of pixels for given value range.
       ///  Takes in account only corners of the pixel.
       /// </summary>
       /// <param name="_ntvsValsStart">
       ///   starting pixel Value <see cref="DRAROVEL_Point"></see> (lowest
       ///     value)
       /// </param>
       /// <param name="_ntvsValsStop">
       ///   ending pixel Value <see cref="DRAROVEL_Point"></see>
       ///     (highest value)
       /// </param>
       /// <param name="_extent"> extent for calculations </param>
       /// <returns> <see cref="Int32"></see> number of pixels </returns>
       public virtual Int32 CountPixels( Double[] _ntvsValsStart ,
                                     Double[] _ntvsValsStop,
                                     DRAROVEL_Extent _extent
                                    )
       {
           // Counts at full quality, zoom 1.0.
           Int32 Result = CountPixels( _ntvsValsStart,
                                        _ntvsValsStop,
                                        _extent,
                                        1.0 );
           return Result;
       }


        /// <summary>
        ///   Calculate the number of pixels for given value range.
        /// </summary>
        /// <param name="_ntvsValsStart">
        ///   starting pixel Value <see cref="DRAROVEL_Point">DRAROVEL_Point</see>
        ///   (lowest value)
        /// </param>
        /// <param name="_ntvsValsStop">
        ///   ending pixel Value <see cref="DRAROVEL_Point">DRAROVEL_Point</see>
        ///   (highest value)
        /// </param>
        /// <param name="_extent"> extent for calculations</param>
        /// <param name="_zoom">
        ///   calculation quality (1.0 = highest quality)
        /// </param>
        /// <returns>
        ///   <see cref="Int32">Int32</see> number of pixels
        /// </returns>
        public virtual Int32 CountPixels( Double[] _ntvsValsStart,
                                      Double[] _ntvsValsStop,
                                      DRAROVEL_Extent _extent,
                                      Double _zoom
                                    )
        {
           DRAROVEL_LayerPixel localObj1 ;
           Int32 fileReadWidth;

           Int32 fileLeft   , fileRight   ,
               fileTop    , fileBottom ;

           Double fileWidth ;

           Double scaleZoom  ;
           Int32 colIndx    , rowIndx    , fileIndx;
           Double inZoomX,
                 fileZoom ;
           body.Rectangle partSrcRect;
           Int32 secondBandPos ;

           Single[] lineValBuffor = null ;
           Byte[] localBytesLine = null ;

           Boolean isReady        ,
                   isMachNative   ,
                   wasChanged     ;


           Int32 Count = 0 ;
           Double indexCount;
           Single valSingle;

           localObj1 = this;

          isReady = false;
          isMachNative = false;

          // Returns 0 when the extent misses the layer or either bound array is null.
          if ( ! __Global.GisIsCommonExtent( _extent, localObj1.Extent ) ) return Count ;
          if ( ( _ntvsValsStart == null ) || ( _ntvsValsStop == null ) )
                              return Count ;

          // The common extent is turned into pixel positions: offsets from the top-left corner,
          // divided by scaleX and the negative scaleY, then multiplied by fileZoom. For example,
          // with scaleX 2 an offset of 40 is column 20, and at fileZoom 0.5 it becomes 10.
          DRAROVEL_Extent LocalObj2 = __Global.GisCommonExtent( _extent, localObj1.Extent );

          LocalObj2.XMin = LocalObj2.XMin - localObj1.Extent.XMin;

          LocalObj2.XMax = LocalObj2.XMax - localObj1.Extent.XMin;

          LocalObj2.YMin = LocalObj2.YMin - localObj1.Extent.YMax;

          LocalObj2.YMax = LocalObj2.YMax - localObj1.Extent.YMax;


          LocalObj2.XMin = LocalObj2.XMin / scaleX;
          LocalObj2.XMax = LocalObj2.XMax / scaleX;

          LocalObj2.YMin = LocalObj2.YMin / scaleY;
          LocalObj2.YMax = LocalObj2.YMax / scaleY;

          fileWidth = LocalObj2.XMax - LocalObj2.XMin;

          // inZoomX is the share of rows and columns that get counted; for example, _zoom 0.5 with
          // fileZoom 1.0 gives 0.5, so every second row and column is tested.
          fileZoom = setFileScale(fileWidth * _zoom, fileWidth);

          inZoomX = _zoom / fileZoom ;

          LocalObj2.XMin = LocalObj2.XMin * fileZoom ;
          LocalObj2.XMax = LocalObj2.XMax * fileZoom ;

          LocalObj2.YMin = LocalObj2.YMin * fileZoom ;
          LocalObj2.YMax = LocalObj2.YMax * fileZoom ;

          // Abs turns the negative Y offsets into row numbers, with YMax giving the top row.
          fileLeft = (Int32)RtlGlobal.Trunc( RtlGlobal.Abs( LocalObj2.XMin ) ) ;
          fileRight = (Int32)RtlGlobal.Trunc( RtlGlobal.Abs( LocalObj2.XMax ) ) ;
          fileTop = (Int32)RtlGlobal.Trunc( RtlGlobal.Abs( LocalObj2.YMax ) ) ;
          fileBottom = (Int32)RtlGlobal.Trunc( RtlGlobal.Abs( LocalObj2.YMin ) ) ;

          // Clamps the right and bottom edges to the last pixel of the layer.
          if ( fileRight >= FBitWidth )
                  fileRight = FBitWidth - 1 ;

          if ( fileBottom >= FBitHeight )
                   fileBottom = FBitHeight - 1 ;

          partSrcRect =  RtlGlobal.Rect( fileLeft, fileTop , fileRight, fileBottom ) ;

          scaleZoom = 0 ;

          fileIndx = fileTop ;

          // secondBandPos is the byte length of the rectangle's width in RGB pixels and is used as
          // the read length.
          fileReadWidth = partSrcRect.Right - partSrcRect.Left  + 1;
          secondBandPos = 3 * fileReadWidth ;

          // Buffers are sized to the full cell width.
          if (!localObj1.IsGridImage)
          {
              RtlGlobal.SetLength(ref localBytesLine,
                  3 * FCellWidth);
          }
          else
          {
              RtlGlobal.SetLength(ref lineValBuffor, FCellWidth);
          }

          setFileView(partSrcRect);

          #region reading and comparing
          wasChanged = true;
          while (wasChanged == true)
          {
              getAsyncState(ref isReady, ref isMachNative, ref wasChanged);
          }

          // The loop walks file rows from fileTop to fileBottom within the scaled height, and
          // reading stops at FCellHeight.
          while ( fileIndx < RtlGlobal.Trunc( FBitHeight * fileZoom ) )
          {
           if ( fileIndx >= FCellHeight )
                     break ;
           if ( fileIndx > fileBottom )
                     break ;
            // Row sampling uses the same accumulator as the columns below.
            scaleZoom = scaleZoom + inZoomX ;

            if ( scaleZoom >= 1.0 )
            {
              scaleZoom = scaleZoom - 1.0 ;

              if ( localObj1.IsGridImage )
              {
                  // Grid rows are read in full and indexed by absolute column.
                  getNativeLine(ref lineValBuffor, fileIndx,
                      0, FCellWidth);

                   indexCount = 0.0 ;
                   // The loop bound is inclusive, so the grid path includes the Right column, as
                   // the RGB path below does.
                   for ( colIndx = partSrcRect.Left; colIndx <= partSrcRect.Right;
                                                              colIndx++)
                   {
                     if ( colIndx >= FCellWidth )
                              break ;

                     indexCount = indexCount + inZoomX ;

                       if ( indexCount >= 1.0 )
                       {
                            indexCount = indexCount - 1.0 ;

                            // For grids only the first entry of each bound array is used.
                            valSingle = lineValBuffor[colIndx] ;

                            if ( ( valSingle >= (Single)_ntvsValsStart [0] )
                                  &&
                                 ( valSingle <= (Single)_ntvsValsStop[0] )
                               )
                                   Count++ ;
                       }
                   }
              }
              else
              {
                 // The shadow state is reset for each RGB row before reading.
                 localObj1.resetShadow(localObj1.Params.Pixel.GridShadow,
                                         fileIndx );

                 // RGB rows are read starting at byte 3 * Left, so colIndx counts from 0 within
                 // the read part while rowIndx walks the absolute columns.
                 getLineFunc(ref localBytesLine, 0, fileIndx,
                                     3 * partSrcRect.Left, secondBandPos );

                  colIndx = 0 ;

                          indexCount = 0.0 ;
                 for ( rowIndx = partSrcRect.Left;
                       rowIndx <= partSrcRect.Right;
                       rowIndx++
                     )
                 {
                   indexCount = indexCount + inZoomX ;

                   if ( indexCount >= 1.0 )
                   {
                     indexCount = indexCount - 1.0 ;

                     // A pixel counts only when each of its three bytes lies within the bounds of
                     // its own index, in byte order 0, 1, 2.
                     if ( ( localBytesLine [3 * colIndx] >= _ntvsValsStart [0] )
                             &&
                          ( localBytesLine [3 * colIndx] <= _ntvsValsStop [0] )
                             &&
                          ( localBytesLine [3 * colIndx + 1] >= _ntvsValsStart [1] )
                             &&
                          ( localBytesLine [3 * colIndx + 1] <= _ntvsValsStop [1] )
                             &&
                          ( localBytesLine [3 * colIndx + 2] >= _ntvsValsStart [2] )
                             &&
                          ( localBytesLine [3 * colIndx + 2] <= _ntvsValsStop [2] )
                        ) Count++ ;
                    }

                    colIndx++ ;

                 }

              } // else if
            }  // if

            fileIndx ++ ;
          }  //while
          #endregion

          // Releases whichever buffer was allocated.
          if (!localObj1.IsGridImage)
          {
              localBytesLine = null;
          }
          else
          {
              lineValBuffor = null;
          }

          return Count;
        }

        /// <summary>
        ///   For internal use only.
        /// </summary>
        public virtual Boolean GetGrid( DRAROVEL_Extent _extent ,
                                        Single[][] _grid )
       {
           // When transformNeed reports a transform, the grid is filled by getTransformedGridData
           // over the requested extent, once a zero-area overlap with FProjectedExtent has been
           // rejected. result stays true on that path whatever the call does. Otherwise
           // getGridData fills the grid directly.
           DRAROVEL_LayerPixel localObj1 ;
           T_TransClass localTranClass;

           Boolean transBand, result = true ;
           DRAROVEL_Extent commExt;
           Int32 sizeW, sizeH;

           localObj1 = this;

          transBand = localObj1.transformNeed();

          if ( transBand )
          {
                localTranClass = new T_TransClass( this ) ;

                try
                {
                    commExt = __Global.GisCommonExtent(_extent, FProjectedExtent);

                    if ((commExt.XMin == commExt.XMax) ||
                        (commExt.YMin == commExt.YMax))
                    {
                        result = false ;
                        return result ;
                    }

                    // The grid's row count and first-row length are passed by ref as the output
                    // size.
                    Single[][] localGridRef     = _grid;
                    sizeH = (localGridRef != null ? localGridRef.Length
                        : 0);
                    Single[] localGridRowRef    = _grid[0];
                    sizeW = (localGridRowRef != null ? localGridRowRef.Length
                        : 0);

                    localTranClass.getTransformedGridData(
                        _grid, _extent, ref sizeW, ref sizeH);
                }
                finally
                {
                    // The transform helper is freed on both the early return and the normal path.
                    object localTranClass_A = localTranClass;
                    __Global.FreeObject(ref localTranClass_A);
                    localTranClass = localTranClass_A as T_TransClass;
                }
          }
          else
          {
              // GetGrid reports whether the grid was filled, e.g. false when the extent misses
              // the layer.
              result = getGridData( _extent, _grid ) ;
          }

          return result ;
       }
       #endregion
   }
}
