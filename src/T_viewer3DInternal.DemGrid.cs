/*
 * Draws a digital elevation grid through Direct3D 9 (SharpDX) and keeps the extents that tie the
 * screen, the grid model space and the GIS grid together. RenderVertices opens a scene and picks
 * the terrain texture: the elevation ramp, the rough image or the detail image. It binds the
 * vertex buffer and format, then either draws the prepared meshes or calls FillCells for each
 * frame row, and ends the scene. The strip and wall methods turn rows of T_textureVertex into
 * triangles, while SetDemTexel and GETDemElevation read demFrameSize-square grids into texture
 * coordinates and heights. The extent helpers share the fields scrExtent, exExtent, gridsExt,
 * xMin/xMax/YMin/yMax and xxMin..yyMax, so each one's result depends on what the others last
 * stored there.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
#pragma warning disable 1591

    //  Viewer3D internal implementation.
    internal partial class T_viewer3DInternal :
        DRAROVEL_BaseObjectDisposable
    {

        //==============================================================================
        // Private methods
        //==============================================================================

        private void DrawStripV1(
          ref T_textureVertex[] col,
          int        n,
          bool       fixEdges
        )
        {
          // With noDem set, the whole strip goes to addDemMeshTile with the index range 0 to n -
          // 2, and the method returns before any clipping or drawing.
          if ( noDem )
          {               
            addDemMeshTile( ref col, 0, n - 2 ) ;
            return ;
          }

          // n1 is the vertex count handed to the buffer calls; every path below sets it to n - 2.
          int n1 = n - 2 ;
          DRAROVEL_Extent scrExt = normExt ;

          // do not proceed if frame is completely outside
          if (col[1].P.Y > (float)scrExt.YMax) return;
          // Early rejection uses only the first two vertices: the strip is dropped when col[1]
          // lies above normExt.YMax or col[0] lies below normExt.YMin.
          if (col[0].P.Y < (float)scrExt.YMin) return;

          // Wire mode draws the bare strip with n - 2 and skips the edge walls and DefineWall_Ex.
          if (demWall == DRAROVEL_Viewer3DDemWall.Wire) // in case of DEM wall mode
          {
              DRAROVEL_Viewer3D_NormalXBuffer(ref col, n1);
              return;
          }

          double size, d ;
          bool done      = false;
          // drawStrip is a field set to true for each strip and read again only after the edge
          // projections below.
          drawStrip = true ;

          // A side counts as touched when the strip end is within one X step of it, the step being
          // the distance from col[0] to col[2]. Example: col[0].X = 10 and col[2].X = 12 give size
          // 2, so with XMin = 9 the distance d is 1 and the left wall is projected.
          if ( fixEdges )
          {
          // both ends are out and stripping can damage the area that is displayed
            size = Math.Abs( col[2].P.X - col[0].P.X ) ;

            // check X min side
            d = Math.Abs( col[0].P.X - scrExt.XMin ) ;
            if ( d <= size )
              ProjectLeftWall( ref col ) ;

            // check X max side
            n1 = n - 2 ;
            // The right side is measured from the last vertex the buffer uses, col[n - 2].
            d = Math.Abs( col[n1].P.X - scrExt.XMax ) ;
            if ( d <= size )
              ProjectRightWall( ref col, n1 ) ;


            // check Y min side
            size = Math.Abs( col[1].P.Y - col[0].P.Y ) ;

            // For the Y sides the step is the distance from col[0] to col[1]. A gap under 0.01 is
            // snapped to 0, so a vertex lying on the edge within rounding counts as touching.
            // Example: YMin = 5 and col[1].Y = 4.995 give d = 0.005, which becomes 0 and triggers
            // ProjectRowWalls.
            d = Math.Abs( col[1].P.Y - scrExt.YMin ) ;
            if (d < 0.01) d = 0;

            n1 = n - 2 ;
            if ((col[1].P.Y < (float)scrExt.YMin && d < size) || (d == 0))
            {
              // done records that row or column walls were built, so DefineWall_Ex runs after the
              // strip is drawn.
              done = true ;
              ProjectRowWalls( ref col, n1 ) ;
            }

            // check Y max side
            d                = Math.Abs( col[0].P.Y - scrExt.YMax ) ;
            n1               = n - 2 ;
            if ( ( col[0].P.Y > (float)scrExt.YMax && d < size ) || ( d == 0 ) )
            {
              done = true ;
              ProjectColumnWalls( ref col, n1 ) ;
            }

          }

          // Without fixEdges, n1 is still n - 2 here and the strip is always drawn.
          if ( drawStrip )
            DRAROVEL_Viewer3D_NormalXBuffer( ref col, n1 ) ;

          // DefineWall_Ex also runs when wTLBufT holds more than half of demFrameSize objects,
          // using integer division. With demFrameSize = 256 that means more than 128.
          if ( ( done ) || ( wTLBufT.NumObjects > demFrameSize / 2 ) )
            DefineWall_Ex() ;
        }

        private void Draw3DWallVertex(
          ref T_textureVertex a,
          ref T_textureVertex b,
          int                 side
        )
        {
          // in case of DEM wall mode
          if ( demWall == DRAROVEL_Viewer3DDemWall.Wire )
            return;

          // Builds one vertical wall quad below edge a-b as two triangles. The first is v (b
          // dropped to defaultZ), b, a; the second is v, a and a dropped to defaultZ. Top vertices
          // get Tv from LevelToZ of their elevation, bottom ones get Tv 0, and all get Tu 0.5.
          // Because a and b are ref, the caller's a keeps its new Tu/Tv and the caller's b ends as
          // the dropped copy of a. Wire mode returns before touching either.
          T_textureVertex v ;

          v                 = b ;
          v.P.Z             = defaultZ ;     // minimal level for interpolation
          v.Tu              = 0.5F ;	 // mid texture x
          v.Tv              = 0 ;	 // bottom texture y

          a.Tu = 0.5F ;
          a.Tv = LevelToZ( a.P.Z ) ; // elevation based

          b.Tu = 0.5F ;
          b.Tv = LevelToZ( b.P.Z ) ; // elevation based


          // In Full mode CorrectUVT adjusts all three vertices before the first triangle; v keeps
          // that change for the second triangle, while b is rebuilt from a at the second step.
          if ( demWall == DRAROVEL_Viewer3DDemWall.Full )
            CorrectUVT( ref a, ref b, ref v ) ;

          // Sides 0 and 2 emit v, b, a and sides 1 and 3 emit a, b, v. The reversed winding makes
          // the normal that SetVertexN3d computes face the other way. Any other side value emits
          // no triangle, but a and b are still changed.
          switch ( side )
          {
            // we are constructing triangles for each visible side of the DEM
            // order of vertices are depended in which direction are our surface normals look
            case 0 :
              DRAROVEL_Viewer3D_SetVertexN3d( ref v, ref  b, ref  a ) ;
              ogl_tv_3vertex( v, b, a ) ;
            break ;
            case 1 :
              DRAROVEL_Viewer3D_SetVertexN3d( ref  a, ref  b, ref v ) ;
              ogl_tv_3vertex( a, b, v ) ;
            break ;
            case 2 :
              DRAROVEL_Viewer3D_SetVertexN3d( ref  v, ref b, ref a ) ;
              ogl_tv_3vertex( v, b, a ) ;
            break ;
            case 3 :
              DRAROVEL_Viewer3D_SetVertexN3d( ref  a, ref b, ref v ) ;
              ogl_tv_3vertex( a, b, v ) ;
            break ;
          }


          // The second triangle's bottom vertex is a copy of a, including any CorrectUVT change,
          // lowered to defaultZ with bottom texture Tv 0.
          b                 = a ;
          b.P.Z             = defaultZ ; // minimal level for interpolation
          b.Tv              = 0 ;	 // bottom texture y

          switch ( side )
          {
            // we are constructing triangles for each visible side of the DEM
            // order of vertices are depended in which direction are our surface normals look
            case 0 :
              DRAROVEL_Viewer3D_SetVertexN3d( ref  v, ref a, ref b ) ;
              ogl_tv_3vertex( v, a, b ) ;
            break ;
            case 1 :
              DRAROVEL_Viewer3D_SetVertexN3d( ref  b, ref a, ref v ) ;
              ogl_tv_3vertex( b, a, v ) ;
            break ;
            case 2 :
              DRAROVEL_Viewer3D_SetVertexN3d( ref  v, ref a, ref b ) ;
              ogl_tv_3vertex( v, a, b ) ;
            break ;
            case 3 :
              DRAROVEL_Viewer3D_SetVertexN3d( ref   b, ref a, ref v ) ;
              ogl_tv_3vertex( b, a, v ) ;
            break ;
          }
        }

        /// <summary>
        /// Sets the texture coordinates and colour for vertex index of the strip. With image texture it
        /// maps grid indices into the frame; otherwise it maps the elevation onto the vertical
        /// colour ramp.
        /// </summary>
        private void SetDemTexel(
          ref T_textureVertex[] col,
          int                 index,
          int                 lowerX,
          int                 lowerY,
          double              elev
        )
        {
          if ( imageTexture )
          {
            // Only a no-data vertex (elev equal to defaultZ) with noImg set takes this search. It
            // looks one lodStep away for a neighbour whose height from D3DXVector3Get is not
            // defaultZ and copies that neighbour's grid coordinates, so the vertex samples a valid
            // pixel. Otherwise it falls back to its own coordinates.
            if ( noImg )
              if ( elev == defaultZ ) // correction for unknown pixels to texture other clear pixel
                                      // (a bit slower)
              {
                // x * (size[0])  + y
                // left-top pixel
                SharpDX.Vector3 p ;
                bool done ;
                done = false ;

                // Even and odd strip indices search in mirrored orders. Example for an even index
                // with lodStep 4, lowerX 8 and lowerY 12: it tries (8,8), (12,12), (4,12) and
                // (4,8) in turn, and the last two only because lowerX >= 4.
                if ( index % 2 == 0 )
                {
                  p = D3DXVector3Get( lowerX, lowerY - lodStep ) ;
                  if ( p.Z != defaultZ )
                  {
                    col[index].Tu = GetVertexTextureU( lowerX ) ;
                    col[index].Tv = GetVertexTextureV( lowerY - lodStep ) ;
                    done = true ;
                  }

                  if ( !done )
                  // right-bottom pixel
                  {
                    p = D3DXVector3Get( lowerX + lodStep, lowerY ) ;
                    if ( p.Z != defaultZ )
                    {
                      col[index].Tu = GetVertexTextureU( lowerX + lodStep ) ;
                      col[index].Tv = GetVertexTextureV( lowerY ) ;
                      done = true ;
                    }
                  }

                  // The lowerX >= lodStep guards keep the leftward lookups from asking for a
                  // negative column.
                  if ( ( !done ) && ( lowerX >= lodStep ) )
                  // left-bottom pixel
                  {
                    p = D3DXVector3Get( lowerX - lodStep, lowerY ) ;
                    if ( p.Z != defaultZ )
                    {
                      col[index].Tu = GetVertexTextureU( lowerX - lodStep ) ;
                      col[index].Tv = GetVertexTextureV( lowerY ) ;
                      done = true ;
                    }
                  }

                  if ( ( !done ) && ( lowerX >= lodStep ) && ( lowerY >= lodStep ) )
                  // left-top pixel
                  {
                    p = D3DXVector3Get( lowerX - lodStep, lowerY - lodStep ) ;
                    if ( p.Z != defaultZ )
                    {
                      col[index].Tu = GetVertexTextureU( lowerX - lodStep ) ;
                      col[index].Tv = GetVertexTextureV( lowerY - lodStep ) ;
                      done = true ;
                    }
                  }

                  if ( !done )
                  {
                    col[index].Tu = GetVertexTextureU( lowerX ) ;
                    col[index].Tv = GetVertexTextureV( lowerY ) ;
                  }
                }
                else
                //---------------------
                // right-top pixel
                // (mirror attempt)
                // --------------------
                {
                  // The odd index tries, in order, the next row (x, y + lodStep), the next column,
                  // the diagonal (x + lodStep, y + lodStep) and finally the previous column.
                  p = D3DXVector3Get( lowerX, lowerY + lodStep ) ;
                  if ( p.Z != defaultZ )
                  {
                    col[index].Tu = GetVertexTextureU( lowerX ) ;
                    col[index].Tv = GetVertexTextureV( lowerY + lodStep ) ;
                    done = true ;
                  }

                  if ( !done )
                  {
                    // right-bottom pixel
                    p = D3DXVector3Get( lowerX + lodStep, lowerY ) ;
                    if ( p.Z != defaultZ )
                    {
                      col[index].Tu = GetVertexTextureU( lowerX + lodStep ) ;
                      col[index].Tv = GetVertexTextureV( lowerY ) ;
                      done = true ;
                    }
                  }

                  if ( !done )
                  // right-right-bottom pixel
                  {
                    p = D3DXVector3Get( lowerX + lodStep, lowerY + lodStep ) ;
                    if ( p.Z != defaultZ )
                    {
                      col[index].Tu = GetVertexTextureU( lowerX + lodStep ) ;
                      col[index].Tv = GetVertexTextureV( lowerY + lodStep ) ;
                      done = true ;
                    }
                  }

                  if ( ( !done ) && ( lowerX >= lodStep ) )
                  // left-top pixel
                  {
                    p = D3DXVector3Get( lowerX - lodStep, lowerY ) ;
                    if ( p.Z != defaultZ )
                    {
                      col[index].Tu = GetVertexTextureU( lowerX - lodStep ) ;
                      col[index].Tv = GetVertexTextureV( lowerY ) ;
                      done = true ;
                    }
                  }

                  if ( !done )
                  {
                    col[index].Tu = GetVertexTextureU( lowerX ) ;
                    col[index].Tv = GetVertexTextureV( lowerY ) ;
                  }
                }
                // In Wire mode any neighbour found by the search is discarded and the vertex uses
                // its own grid coordinates.
                if ( demWall == DRAROVEL_Viewer3DDemWall.Wire )
                {
                  col[index].Tu = GetVertexTextureU( lowerX ) ;
                  col[index].Tv = GetVertexTextureV( lowerY ) ;
                }
              }
              else
              {
                col[index].Tu = GetVertexTextureU( lowerX ) ;
                col[index].Tv = GetVertexTextureV( lowerY ) ;
              }
            else
            {
              col[index].Tu = GetVertexTextureU( lowerX ) ;
              col[index].Tv = GetVertexTextureV( lowerY ) ;
            }
          }
          else
          {
            // Without an image the texture is a vertical colour ramp: Tv = (elev * zUnit + zLevel
            // - zLevelMin) / zDelta, then divided by zScaleFactor and held inside 0.01..0.99.
            // Example: elev 2, zUnit 1, zLevel 10, zLevelMin 0, zDelta 20 gives 0.6, and
            // zScaleFactor 2 gives 0.3.
            col[index].Tu = 0.5F ;
            col[index].Tv = (float)( ( elev * zUnit + zLevel - zLevelMin ) / zDelta ) ;
            if ( zScaleFactor != 0 )
            {
              col[index].Tv = (float)( col[index].Tv / zScaleFactor ) ;
              if ( col[index].Tv > 1 )
                col[index].Tv = 0.99F ;
              if ( col[index].Tv < 0 )
                col[index].Tv = 0.01F ;
            }
            else
              col[index].Tv = (float)( col[index].Tv / 0.001 ) ;
          }

          // The vertex colour is white; only its alpha comes from demTransparency.
          col[index].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB(
              (int)( demTransparency ), 255, 255, 255 ) ;
        }

        private void SetImgTexel(
          ref T_textureVertex[] col,
          int                 index,
          int                 lowerX,
          int                 lowerY
        )
      {
              // Maps the vertex position linearly onto scrExtent, so XMin gives 0 and XMax gives
              // 1. Example: XMin -10, XMax 10 and P.X 5 give Tu 0.75.
              double sizeX ;
              double sizeY ;
              sizeX = scrExtent.XMax - scrExtent.XMin ;
              sizeY = scrExtent.YMax - scrExtent.YMin ;
              col[index].Tu = (float)( ( col[index].P.X - scrExtent.XMin ) / sizeX ) ;
              col[index].Tv = (float)( ( col[index].P.Y - scrExtent.YMin ) / sizeY ) ;
      }

      private float GetVertexTextureU(
          int x
          )
      {
          int pxlU;
          float result;

        // Clamps the grid column into 0..demFrameSize - 1 and divides by demFrameSize - 1. With
        // demFrameSize 257, x = 64 gives 0.25, x = -3 gives 0 and x = 300 gives 1.
        pxlU = x;
        if (pxlU < 0)
        {
          pxlU = 0;
        }

        if (pxlU > demFrameSize - 1)
        {
          pxlU = demFrameSize - 1;
        }

        result = (float)(1.0 * pxlU / (demFrameSize - 1));

        return result;
      }

      private float GetVertexTextureV(
          int y
          )
      {
          int pxlV;
          float result;

          // Same clamp and scale as GetVertexTextureU, applied to the grid row.
          pxlV = y;
          if (pxlV < 0)
          {
              pxlV = 0;
          }

          if (pxlV > demFrameSize - 1)
          {
              pxlV = demFrameSize - 1;
          }

          result = (float)(1.0 * pxlV / (demFrameSize - 1));

          return result;
      }

      private double DemElevationX(
          int y
          )
      {
          // Linear map from grid index to model X: index 0 gives xMin and index demFrameSize - 1
          // gives xMax. With xMin -1, xMax 1 and demFrameSize 257, index 128 gives 0.
          var lod_y = xMin + ((double)(y) * (xMax - xMin)) / (demFrameSize - 1);
          return lod_y;
      }

      private double DemElevationY(
          int x
          )
      {
          // Same map for Y, from YMin at index 0 to yMax at the last index.
          var lod_x = YMin + ((double)(x) * (yMax - YMin)) / (demFrameSize - 1);
          return lod_x;
      }

      private float GETDemElevation(
          int x,
          int y
          )
      {
          float result;
          int i;
          int j;

        // arGrid_r is indexed [row j][column i]; indices above demFrameSize - 1 are pulled back to
        // the last row or column.
        i = x;
        j = y;
        if (j > demFrameSize - 1)
        {
          j = demFrameSize - 1;
        }

        if (i > demFrameSize - 1)
        {
          i = demFrameSize - 1;
        }

        // A no-data cell becomes defaultZ, which is the value SetDemTexel and the wall code test
        // for unknown pixels.
        if (arGrid_r[j][i] == (float)noDataValue)
        {
          result = defaultZ;
          return result;
        }

        // Above dIgnoreAbove, the cell becomes sglIgnoreAbove only when the ignore limit does not
        // exceed the cut limit; otherwise it is flattened to the scaled dCutAbove height.
        if (arGrid_r[j][i] > (float)dIgnoreAbove)
        {
          if (dIgnoreAbove <= dCutAbove)
          {
            result = sglIgnoreAbove;
            return result;
          }
          else
          {
            result = (float)(zScaleFactor * (dCutAbove - zLevel) / zUnit);
            return result;
          }
        }

        // Below dIgnoreBelow, the cell becomes sglIgnoreBelow only when the ignore limit is above
        // the cut limit; otherwise it is sglCutBelow.
        if (arGrid_r[j][i] < (float)dIgnoreBelow)
        {
          if (dIgnoreBelow > dCutBelow)
          {
            result = sglIgnoreBelow;
            return result;
          }
          else
          {
            result = sglCutBelow;
            return result;
          }
        }

        if (arGrid_r[j][i] < (float)dCutBelow)
        {
          result = sglCutBelow;
          return result;
        }

        if (arGrid_r[j][i] > (float)dCutAbove)
        {
          result = (float)(zScaleFactor * (dCutAbove - zLevel) / zUnit);
          return result;
        }

        // The normal height is zScaleFactor * (h - zLevel) / zUnit. Example: h 120, zLevel 100,
        // zUnit 1 and zScaleFactor 2 give 40.
        result = (float)(zScaleFactor * (arGrid_r[j][i] - zLevel) / zUnit);
        return result;
      }

      private DRAROVEL_Extent AdjustGridExtent(
      )
      {
          double d;
          DRAROVEL_Extent result;

        // The model extent is reset to ±baseSize in X and ±baseSize * grdRatio in Y before the
        // screen extent is mapped onto it.
        xMin = -baseSize;
        xMax = baseSize;
        YMin = -baseSize * grdRatio;
        yMax = baseSize * grdRatio;

        // Each overshoot slides the window back while keeping its size. Example: xxMax 10 with
        // scrExtent X 4..12 gives d = 2, and the window becomes 2..10.
        if (scrExtent.XMax > xxMax)
        {
          d = scrExtent.XMax - xxMax;
          scrExtent.XMax = xxMax;
          scrExtent.XMin = scrExtent.XMin - d;
        }

        if (scrExtent.XMin < xxMin)
        {
          d = scrExtent.XMin - xxMin;
          scrExtent.XMin = xxMin;
          scrExtent.XMax = scrExtent.XMax - d;
        }

        if (scrExtent.YMax > yyMax)
        {
          d = scrExtent.YMax - yyMax;
          scrExtent.YMax = yyMax;
          scrExtent.YMin = scrExtent.YMin - d;
        }

        if (scrExtent.YMin < yyMin)
        {
          d = scrExtent.YMin - yyMin;
          scrExtent.YMin = yyMin;
          scrExtent.YMax = scrExtent.YMax - d;
        }

        // Only the X width is tested; a window wider than xxMin..xxMax cannot be slid into range
        // and is replaced by the full ±maxExt extent.
        if (scrExtent.XMax - scrExtent.XMin > xxMax - xxMin)
        {
          scrExtent = LorlaRel.NDK.__Global.GisExtent(
            -maxExt, -maxExt, maxExt, maxExt
          );
        }

        double sizeX, sizeY;
        double xWide, xHigh;
        sizeX = gridsExt.XMax - gridsExt.XMin;
        sizeY = gridsExt.YMax - gridsExt.YMin;
        xWide = xMax - xMin;
        xHigh = yMax - YMin;

        // X maps linearly from model space to gridsExt. Example: gridsExt X 1000..2000, xMin -1,
        // xMax 1 and scrExtent.XMin -0.5 give 1000 + 1000 * 0.5 / 2 = 1250. Both Y values are
        // measured from gridsExt.YMax.
        result = LorlaRel.NDK.__Global.GisExtent(
            gridsExt.XMin - sizeX * ( xMin - scrExtent.XMin ) / xWide,
            gridsExt.YMax - sizeY * ( scrExtent.YMax - YMin ) / xHigh,
            gridsExt.XMin + sizeX * ( scrExtent.XMax - xMin ) / xWide,
            gridsExt.YMax + sizeY * ( YMin - scrExtent.YMin ) / xHigh
            );

        return result;
      }

      private void AdjustExtents(
      )
      {
          double clickX, clickY;
          double sizeX, sizeY;

        // Forces exExtent to the grid aspect by moving YMax so that its height is width *
        // grdRatio.
        sizeX = exExtent.XMax - exExtent.XMin;                               // scrn
        sizeY = sizeX * grdRatio;
        exExtent.YMax = exExtent.YMin + sizeY;

        clickX = ( gridsExt.XMin + gridsExt.XMax ) / 2;
        clickY = ( gridsExt.YMin + gridsExt.YMax ) / 2;

        // Each limit scales the model edge by how far exExtent reaches from the gridsExt centre
        // compared with how far gridsExt reaches. Example: gridsExt X 0..100 (centre 50),
        // exExtent.XMin 25 and xMin -1 give xxMin = -1 * 25 / 50 = -0.5. The Y pairs are crossed,
        // with yyMin taken from the exExtent top.
        xxMin = xMin * ( clickX - exExtent.XMin )                   // grid
          / ( clickX - gridsExt.XMin ) ;
        xxMax = xMax * ( exExtent.XMax - clickX )
          / ( gridsExt.XMax - clickX ) ;
        yyMin = YMin * ( exExtent.YMax - clickY )
          / ( gridsExt.YMax - clickY ) ;
        yyMax = yMax * ( clickY - exExtent.YMin )
          / ( clickY - gridsExt.YMin ) ;
      }

      private bool Enable_Decimation(
      )
      {
          bool result;

        // Returns false and clears demWallMode only when detailExtent equals ±maxExt exactly on
        // all four sides, the same full extent AdjustGridExtent falls back to. Any other detail
        // extent returns true with demWallMode set.
        result = true;
        demWallMode = true;

        if (
             (detailExtent.XMin == -maxExt) &&
             (detailExtent.XMax == maxExt) &&
             (detailExtent.YMin == -maxExt) &&
             (detailExtent.YMax == maxExt)
           )
        {
          demWallMode = false;
          result = false;
        }

        return result;
      }

      private void PrepareFrame2Dxy_points(
          DRAROVEL_Extent ext,
          ref double px1,
          ref double py1,
          ref double wideStep
      )
      {
          double winWide, winHigh;
          double clickX, clickY;

        // px1 and py1 are the negated model coordinates of the centre of ext, found through its
        // relative position inside exExtent; py1 is measured down from yMax.
        clickX = ( ext.XMin + ext.XMax ) / 2 ;
        clickY = ( ext.YMin + ext.YMax ) / 2 ;

        // window
        winWide = exExtent.XMax - exExtent.XMin;
        winHigh = exExtent.YMax - exExtent.YMin;

        // area of DEM 
        px1 = - ( xMin + ( ( clickX - exExtent.XMin ) / winWide ) * ( xMax - xMin ) );
        py1 = - ( yMax - ( ( clickY - exExtent.YMin ) / winHigh ) * ( yMax - YMin ) );

        // area of DEM really visible
        px1 = px1 + 0.00000001 ;
        py1 = py1 + 0.00000001 ;

        // wideStep is the width of ext converted from exExtent units to model units. Example:
        // exExtent width 200, ext width 50 and a model width of 2 give 0.5.
        wideStep = ext.XMax - ext.XMin;
        wideStep = wideStep / winWide * ( xMax - xMin );
      }

        private void DeleteGrid(
          ref float[][] arGrid
          )
      {
          int i, j;

        // Marks every cell of the demFrameSize-square grid as noDataValue, so GETDemElevation
        // returns defaultZ for all of them. The jagged array must have at least that many rows and
        // columns.
        for (i = 0; i <= demFrameSize - 1; i++)
        {
          for (j = 0; j <= demFrameSize - 1; j++)
          {
            arGrid[i][j] = (float)noDataValue;
          }
        }
      }

      //*** Calc default window size depending from zoom level and distance to terrain
      private void CalcWindowSize(
        bool detail
      )
      {
          double unit;
          double newSize;
          // default size of detail window
          double dX, dY;
          double pX, pY;
          double ratio1;
          SharpDX.Vector3 p1;

          double pDist;

          p1 = default(SharpDX.Vector3);

          // The half-size starts at wndXSize. It grows by (dRadius + zEyeTo + zOffset) / dRadius
          // when the origin point is above zLevel, by scrRatio when that exceeds 1, and finally by
          // detailCoeff.
          newSize = wndXSize   ;          // default size

          unit = (GetOriginPoint().Z - zLevel) / zUnit;

          if (unit > 0)
            newSize = newSize * (dRadius + zEyeTo + zOffset) / dRadius;


          if (scrRatio > 1)
          {
              newSize = newSize * scrRatio;
          }

          newSize = detailCoeff * newSize;

          if (detail)
          {
              // dX and dY are half the offset from the camera to (-dTurn, dFly), so the first
              // target below is the midpoint between the camera and that point.
              dX = 0.5 * (-dTurn - cameraPositionEx.X);      // moving window
              dY = 0.5 * (dFly - cameraPositionEx.Y);

              // Below zLevel, or with cameraPosition.X no greater than cameraHalfViewAngle, the
              // midpoint is used; otherwise the point (-dTurn, dFly) itself. In both cases the
              // result comes from _intersectPlane against the z = 0 plane given by three points.
              if ((unit < 0) || (cameraPosition.X <= cameraHalfViewAngle))
              {
                  if (_intersectPlane(
                      new SharpDX.Vector3((float)cameraPositionEx.X, (float)cameraPositionEx.Y, (float)cameraPositionEx.Z),
                      new SharpDX.Vector3((float)(-dTurn - dX), (float)(dFly - dY), 0f),
                      new SharpDX.Vector3(20f, 0f, 0f),
                      new SharpDX.Vector3(0f, 20f, 0f),
                      new SharpDX.Vector3(-20f, -20f, 0f),
                      out p1,
                      out pDist)
                      )
                  {
                      // The hit's X is negated into pX so that the extent below, built around -pX,
                      // uses the hit X.
                      pX = -p1.X;                                           // conversion
                      pY = p1.Y;
                  }
                  else
                  {
                      // Without a hit, the midpoint is taken directly, with X negated as in the
                      // hit case.
                      pX = -0.5 * (-dTurn + cameraPositionEx.X);         // alternative
                      pY = 0.5 * (dFly + cameraPositionEx.Y);
                  }
              }
              else
              {
                  if (_intersectPlane(
                      new SharpDX.Vector3( (float)cameraPositionEx.X, (float)cameraPositionEx.Y, (float)cameraPositionEx.Z ),
                      new SharpDX.Vector3( (float)( -dTurn ), (float)dFly, 0 ),
                      new SharpDX.Vector3( 20, 0, 0 ), new SharpDX.Vector3( 0, 20, 0 ), new SharpDX.Vector3( -20, -20, 0 ), out p1, out pDist
                      )
                      )
                  {
                      pX = -p1.X;                                           // convertion
                      pY = p1.Y;
                  }
                  else
                  {
                      pX = -0.5 * (-dTurn + cameraPositionEx.X);         // alternative
                      pY = 0.5 * (dFly + cameraPositionEx.Y);
                  }

              }

              scrExtent = LorlaRel.NDK.__Global.GisExtent(
                  -pX - newSize , -pY - newSize , -pX + newSize, -pY + newSize
              );
          }
          else
          {
              // The rough window is centred on (-dTurn, -dFly) and scaled by roughCoeff instead of
              // being placed by the camera ray.
              newSize = roughCoeff * newSize;  // default size of rough window

              scrExtent = LorlaRel.NDK.__Global.GisExtent(
                  -dTurn - newSize , -dFly - newSize , -dTurn + newSize, -dFly + newSize
              );

          }

          // A negative size, for example from a negative coefficient, would leave min above max;
          // the edges are swapped so that later code sees an ordered extent.
          if (scrExtent.XMin > scrExtent.XMax)
          {
              ratio1 = scrExtent.XMin;
              scrExtent.XMin = scrExtent.XMax;
              scrExtent.XMax = ratio1;
          }

          if (scrExtent.YMin > scrExtent.YMax)
          {
              ratio1 = scrExtent.YMin;
              scrExtent.YMin = scrExtent.YMax;
              scrExtent.YMax = ratio1;
          }
      }

      private int RenderVertices(
          uint   frame_bottom,
          bool   detail
      )
      {
          int res;
          int line;
          int     frame_top, bottom;
          bool    isDetail;

          // Returns 0 on success and 1 when BeginScene, texture selection, SetFVF or EndScene
          // throws.
          try
          {
              pD3DDevice.BeginScene();
              res = 0;
          }
          catch (Exception e)
          {
              res = 1;
          }

          if ( res != 0 )
              return res;

          //**** select texture for terrain (image or elevations based)
          if (imageTexture == false )
          {
              try
              {
                  pD3DDevice.SetTexture(0, pdataTEX_w);
                  res = 0;
              }
              catch ( Exception e )
              {
                  res = 1;
              }
              // curTEX records the bound texture: 0 for the elevation ramp, 1 for the rough image
              // and 2 for the detail image.
              curTEX = 0;
          }
          else
          {
              if ( detail )
              {
                  try
                  {
                      pD3DDevice.SetTexture(0, pdataTEX_d);
                      res = 0;
                  }
                  catch ( Exception e )
                  {
                      res = 1;
                  }
                  curTEX = 2;
              }
              else
              {
                  try
                  {
                      pD3DDevice.SetTexture(0, pdataTEX_r);
                      res = 0;
                  }
                  catch ( Exception e )
                  {
                      res = 1;
                  }
                  curTEX = 1;
              }

          }

          if (res != 0)
          {
              return res;
          }

          //**** select active resources (texture, vertexes, etc.)
          pD3DDevice.SetStreamSource(0, pdataVB, 0, Marshal.SizeOf(typeof(T_textureVertex)));
          try
          {
              // The format flags (position, normal, diffuse, one texture set) must match the
              // T_textureVertex layout whose size is passed as the stream stride above.
              LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF(pD3DDevice, SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse | SharpDX.Direct3D9.VertexFormat.Texture1);
              res = 0;
          }
          catch ( Exception e )
          {
              res = 1;
          }

          if ( res != 0 )
          {
              return res;
          }

          //**** do first drawing
          bottom = (int)frame_bottom;
          if ( detail )
          {
              // Detail mode walks rows detWnd.Top + 1 to detWnd.Bottom; rough mode starts at row 0
              // and ends at frame_bottom.
              frame_top = detWnd.Top + 1;                    // make frame (stripe drawing)
              bottom  = detWnd.Bottom;
              isDetail = true ;
          }
          else
          {
              frame_top = 0;
              // Rough drawing takes the model extent from roughExtent and replaces detWnd through
              // MakeRectEx with vertexBufferSize, vertexBufferSize, 0, 0.
              xMin = roughExtent.XMin;
              YMin = roughExtent.YMin;
              xMax = roughExtent.XMax;
              yMax = roughExtent.YMax;
              detWnd = LorlaRel.NDK.__Global.MakeRectEx(
                  vertexBufferSize, vertexBufferSize, 0, 0);

              isDetail  = false ;
          }

          if ( lightSwitch )
            _setLightOn() ;
          else
            _setLightOff() ;

          // Row tracking is cleared for each render, before the first FillCells call.
          firstRowFound = false;
          currentVL     = null ;

          // redraw pane
          if ( ( !noDem ) || ( !noImg ) )
          {
            // 2. draw all terrain frames
            if ( demMeshExists )
              drawDemMeshes() ;
            else
              for ( line = frame_top ; line <= bottom ; line++ )
              {
                FillCells( line, isDetail ) ;

                // HourglassShake returning true stops the row loop early; EndScene still runs.
                if ( oGIS.HourglassShake() )
                  break;
              }
          }

          //** finish drawing
          try
          {
              pD3DDevice.EndScene();
              res = 0;
          }
          catch ( Exception e )
          {
              res = 1;
          }

          return res;
      }

    private int AddMarkerPoints(
      int                  nPoints,
      DRAROVEL_MarkerStyle     ms,
      ref T_colorVertex[]  point,
      double               wndXSize,
      int                  PT_NE_GRIDS_SIZE
    )
    {
        int result;
        double x, y, z, zBase;

        // The marker position comes from point[0] and its base height from point[1], so the array
        // needs at least two entries.
        result = 0;

        x = point[0].P.X;
         y = point[0].P.Y;
         z = point[0].P.Z;
         zBase = point[1].P.Z;

        // Each marker style has its own builder, and all are called with the same arguments; a
        // style without a case leaves the result 0.
        switch (ms)
        {
        case DRAROVEL_MarkerStyle.Box:

           result = testMarkerEx1(
            x,
            y,
            z,
            zBase,
            wndXSize,
            nPoints,
            PT_NE_GRIDS_SIZE,
            ref point
            );
         break;

        case DRAROVEL_MarkerStyle.Circle:

           result = testMarkerEx4(
            x,
            y,
            z,
            zBase,
            wndXSize,
            nPoints,
            PT_NE_GRIDS_SIZE,
            ref point
            );
         break;

        case DRAROVEL_MarkerStyle.Cross:

         result = testMarkerEx7(
            x,
            y,
            z,
            zBase,
            wndXSize,
            nPoints,
            PT_NE_GRIDS_SIZE,
            ref point
            );
         break;

        case DRAROVEL_MarkerStyle.DiagCross:

         result = testMarkerEx8(
            x,
            y,
            z,
            zBase,
            wndXSize,
            nPoints,
            PT_NE_GRIDS_SIZE,
            ref point
            );
         break;

        case DRAROVEL_MarkerStyle.TriangleUp:

         result = testMarkerEx3(
            x,
            y,
            z,
            zBase,
            wndXSize,
            nPoints,
            PT_NE_GRIDS_SIZE,
            ref point
            );
         break;

        case DRAROVEL_MarkerStyle.TriangleDown:

         result = testMarkerEx2(
            x,
            y,
            z,
            zBase,
            wndXSize,
            nPoints,
            PT_NE_GRIDS_SIZE,
            ref point
            );
         break;

        case DRAROVEL_MarkerStyle.TriangleLeft:

         result = testMarkerEx5(
            x,
            y,
            z,
            zBase,
            wndXSize,
            nPoints,
            PT_NE_GRIDS_SIZE,
            ref point
            );
         break;

        case DRAROVEL_MarkerStyle.TriangleRight:

         result = testMarkerEx6(
            x,
            y,
            z,
            zBase,
            wndXSize,
            nPoints,
            PT_NE_GRIDS_SIZE,
            ref point
            );
         break;

        }

        return result;
    }
  #pragma warning restore 1591
  }
}
