namespace LorlaRel.NDK
{
   #region delphi

   internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
   {
      /// <summary>
      /// Only vTLBuf's NumObjects is tested, and only vTLBuf's counters are reset at the end. The
      /// mesh itself is built from the field buffer vTLBufCR when isAsphalt is set, otherwise from
      /// vTLBufCW, and the tile is registered under kind 2 or 1 respectively. Returns 0 or throws.
      /// </summary>
      private int CreateMergedVectTriangleList(bool isAsphalt, ref T_triangleListBuffer vTLBuf)
      {
         int CreateMergedVectTriangleList_result = 0;
         if (vTLBuf.NumObjects == 0)
         {
            CreateMergedVectTriangleList_result = 0;
            return CreateMergedVectTriangleList_result;
         }
         if (isAsphalt)
         {
            {
               CreateMergedVectTriangleList_result = default(int);
               // addColorMeshTile appends a tile and advances meshVectTilesCounterCR, so the
               // counter is at least 1 by the time it is indexed with counter - 1 below.
               CreateMergedVectTriangleList_result = this.addColorMeshTile(ref meshVectTilesCounterCR, ref meshVectTilesCR, ref vTLBufCR, vTLBufCR.NumObjects);
               if (CreateMergedVectTriangleList_result != 0)
               {
                  {
                     // Both branches throw the same EGIS_Exception with the last Win32 error and
                     // code 3, so every nonzero result ends the call here.
                     if (CreateMergedVectTriangleList_result == unchecked((int)0x8007000E))
                     { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 3); }
                     else
                     { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 3); }
                  }
               }
               else
               {
                  {
                     // The transparency array is resized to the tile count so that the last slot
                     // belongs to the tile just added.
                     LorlaRel.RTL.__Global.SetLength(ref transpInfo.PCTR, meshVectTilesCounterCR);
                     // Converts the layer's percent transparency to a 0–255 value. Example:
                     // Transparency 40 gives 40/100*255 = 102.0, which truncates to 102.
                     transpInfo.PCTR[meshVectTilesCounterCR - 1] = (uint)(int)LorlaRel.RTL.__Global.Trunc(System.Convert.ToDouble(this.currentVL.Transparency) / (double)100 * 255);
                  }
                  this._addVectorTileInfo(2, meshVectTilesCounterCR - 1);
               }
            }
         }
         else
         {
            // Non-asphalt path: it is built the same way but into the CW tile set, with error code
            // 4, the PCTW transparency array and tile kind 1.
            CreateMergedVectTriangleList_result = this.addColorMeshTile(ref meshVectTilesCounterCW, ref meshVectTilesCW, ref vTLBufCW, vTLBufCW.NumObjects);
            { if (CreateMergedVectTriangleList_result != 0) { if (CreateMergedVectTriangleList_result == unchecked((int)0x8007000E)) { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 4); } else { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 4); } } else { { LorlaRel.RTL.__Global.SetLength(ref transpInfo.PCTW, meshVectTilesCounterCW); transpInfo.PCTW[meshVectTilesCounterCW - 1] = (uint)(int)LorlaRel.RTL.__Global.Trunc(System.Convert.ToDouble(this.currentVL.Transparency) / (double)100 * 255); } this._addVectorTileInfo(1, meshVectTilesCounterCW - 1); } }
         }
         vTLBuf.NumPoints = 0;
         vTLBuf.NumObjects = 0;
         CreateMergedVectTriangleList_result = 0;
         return CreateMergedVectTriangleList_result;
      } // CreateMergedVectTriangleList

      /// <summary>
      /// Works like CreateMergedVectTriangleList but for textured triangle buffers. It builds from
      /// vTLBufTR (kind 4, PTTR) or vTLBufTW (kind 3, PTTW) through CreateTriangleMesh and always
      /// returns 0.
      /// </summary>
      private int CreateMergedVectTriangleList2(bool isAsphalt, ref T_triangleListBuffer2 vTLBuf)
      {
         int CreateMergedVectTriangleList2_result = 0;
         if (vTLBuf.NumObjects == 0)
         {
            CreateMergedVectTriangleList2_result = 0;
            return CreateMergedVectTriangleList2_result;
         }
         if (isAsphalt)
         {
            // The value returned by CreateTriangleMesh is not examined on this path, so
            // transparency and tile info are recorded without a status check.
            this.CreateTriangleMesh(ref meshVectTilesCounterTR, ref meshVectTilesTR, ref vTLBufTR, vTLBufTR.NumObjects);
            {
               LorlaRel.RTL.__Global.SetLength(ref transpInfo.PTTR, meshVectTilesCounterTR);
               transpInfo.PTTR[meshVectTilesCounterTR - 1] = (uint)(int)LorlaRel.RTL.__Global.Trunc(System.Convert.ToDouble(this.currentVL.Transparency) / (double)100 * 255);
            }
            this._addVectorTileInfo(4, meshVectTilesCounterTR - 1);
         }
         else
         {
            this.CreateTriangleMesh(ref meshVectTilesCounterTW, ref meshVectTilesTW, ref vTLBufTW, vTLBufTW.NumObjects);
            { LorlaRel.RTL.__Global.SetLength(ref transpInfo.PTTW, meshVectTilesCounterTW); transpInfo.PTTW[meshVectTilesCounterTW - 1] = (uint)(int)LorlaRel.RTL.__Global.Trunc(System.Convert.ToDouble(this.currentVL.Transparency) / (double)100 * 255); } this._addVectorTileInfo(3, meshVectTilesCounterTW - 1);
         }
         vTLBuf.NumPoints = 0;
         vTLBuf.NumObjects = 0;
         CreateMergedVectTriangleList2_result = 0;
         return CreateMergedVectTriangleList2_result;
      } // CreateMergedVectTriangleList2

      /// <summary>
      /// Flushes the wall triangle buffer wTLBufT into a wall tile. When walls are invisible, the
      /// buffer is emptied without building anything, so wall geometry collected in that mode is
      /// dropped.
      /// </summary>
      private int DefineWall_Ex()
      {
         int DefineWall_Ex_result = 0;
         if ((int)demWall == (int)DRAROVEL_Viewer3DDemWall.gis3DDemWallInvisible)
         {
            {
               wTLBufT.NumObjects = 0;
               wTLBufT.NumPoints = 0;
               DefineWall_Ex_result = 0;
               return DefineWall_Ex_result;
            }
         }
         else  if (wTLBufT.NumObjects == 0)
         {
            DefineWall_Ex_result = 0;
            return DefineWall_Ex_result;
         }
         // The wall texture is bound before the tile is built, and it is swapped back further
         // down.
         if (this.pdataTEX_w != null)
         {
            {
               pD3DDevice.SetTexture(0, pdataTEX_w);
            }
         }
         // Any nonzero result from addWallMeshTile throws with code 5, so the reset and texture
         // restore below run only on success.
         DefineWall_Ex_result = this.addWallMeshTile(wTLBufT.NumObjects);
         { if (DefineWall_Ex_result != 0) { if (DefineWall_Ex_result == unchecked((int)0x8007000E)) { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 5); } else { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 5); } } else { } }
         wTLBufT.NumPoints = 0;
         wTLBufT.NumObjects = 0;
         // Rebinds texture stage 0 according to curTEX: 1 selects pdataTEX_r and 2 selects
         // pdataTEX_d. With 0 or any other value, the wall texture stays bound.
         switch (this.curTEX)
         {
            case 0:
               break;
            case 1:
               { pD3DDevice.SetTexture(0, pdataTEX_r); }
               break;
            case 2:
               { pD3DDevice.SetTexture(0, pdataTEX_d); }
               break;
         }
         DefineWall_Ex_result = 0;
         return DefineWall_Ex_result;
      } // DefineWall_Ex

      /// <summary>
      /// Builds the TIN surface tile from tinBufT. The stream source and FVF must be set first,
      /// because the vertex buffer is read as T_textureVertex records.
      /// </summary>
      private unsafe int DefineTIN_Surface()
      {
         int DefineTIN_Surface_result = 0;
         if (tinBufT.NumObjects == 0)
         {
            DefineTIN_Surface_result = 0;
            return DefineTIN_Surface_result;
         }
         // The stride is sizeof(T_textureVertex), which needs the unsafe context. It must match
         // the Position|Normal|Diffuse|Texture1 layout declared on the next line.
         pD3DDevice.SetStreamSource(0, pdataVB, 0, sizeof(T_textureVertex));
         LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF(pD3DDevice, SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse | SharpDX.Direct3D9.VertexFormat.Texture1);
         if (this.pdataTEX_t != null)
         {
            {
               pD3DDevice.SetTexture(0, pdataTEX_t);
            }
         }
         // Kind 8 is passed to _addMeshTile before the tile is created, and the same kind is used
         // again for _addVectorTileInfo after it.
         this._addMeshTile(8, 0, 0);
         DefineTIN_Surface_result = this.addTinMeshTileT(tinBufT.NumObjects);
         { if (DefineTIN_Surface_result != 0) { if (DefineTIN_Surface_result == unchecked((int)0x8007000E)) { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 6); } else { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 6); } } else { } }
         tinBufT.NumPoints = 0;
         tinBufT.NumObjects = 0;
         // The tile is registered by index meshTinTilesCounterT - 1, which relies on
         // addTinMeshTileT having advanced that counter.
         _addVectorTileInfo(8, meshTinTilesCounterT - 1);
         DefineTIN_Surface_result = 0;
         return DefineTIN_Surface_result;
      } // DefineTIN_Surface

      /// <summary>
      /// Same sequence as DefineTIN_Surface for the contour buffer tinBufC, using kind 7 and error
      /// code 7. No texture or vertex format is set here.
      /// </summary>
      private int DefineTIN_Contours()
      {
         int DefineTIN_Contours_result = 0;
         if (tinBufC.NumObjects == 0)
         {
            DefineTIN_Contours_result = 0;
            return DefineTIN_Contours_result;
         }
         this._addMeshTile(7, 0, 0);
         DefineTIN_Contours_result = this.addTinMeshTileC(tinBufC.NumObjects);
         { if (DefineTIN_Contours_result != 0) { if (DefineTIN_Contours_result == unchecked((int)0x8007000E)) { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 7); } else { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 7); } } else { } }
         tinBufC.NumPoints = 0;
         tinBufC.NumObjects = 0;
         _addVectorTileInfo(7, meshTinTilesCounterC - 1);
         DefineTIN_Contours_result = 0;
         return DefineTIN_Contours_result;
      } // DefineTIN_Contours

      /// <summary>
      /// Flushes the colored multipatch buffer mpatchBufC into a color mesh tile (kind 9). It
      /// records the tile's transparency in transpInfo.MPC.
      /// </summary>
      private int DefineMPatchC()
      {
         int DefineMPatchC_result = 0;
         if (mpatchBufC.NumObjects == 0)
         {
            DefineMPatchC_result = 0;
            return DefineMPatchC_result;
         }
         // A failure throws with code 1, so in practice NumPoints is reset on every path that
         // continues past this point.
         DefineMPatchC_result = this.addColorMeshTile(ref meshMPatchTilesCounterC, ref meshMPatchTilesC, ref mpatchBufC, mpatchBufC.NumObjects);
         { if (DefineMPatchC_result != 0) { if (DefineMPatchC_result == unchecked((int)0x8007000E)) { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 1); } else { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 1); } } else { mpatchBufC.NumPoints = 0; } }
         mpatchBufC.NumObjects = 0;
         { LorlaRel.RTL.__Global.SetLength(ref transpInfo.MPC, meshMPatchTilesCounterC); transpInfo.MPC[meshMPatchTilesCounterC - 1] = (uint)(int)LorlaRel.RTL.__Global.Trunc(System.Convert.ToDouble(this.currentVL.Transparency) / (double)100 * 255); } this._addVectorTileInfo(9, meshMPatchTilesCounterC - 1);
         DefineMPatchC_result = 0;
         return DefineMPatchC_result;
      } // DefineMPatchC

      /// <summary>
      /// Flushes the textured multipatch buffer mpatchBufT through CreateTriangleMesh (kind 10,
      /// transparency in MPT). It also resets mpatchSubsetCounter to -1 after each flush.
      /// </summary>
      private int DefineMPatchT()
      {
         int DefineMPatchT_result = 0;
         if (mpatchBufT.NumObjects == 0)
         {
            DefineMPatchT_result = 0;
            return DefineMPatchT_result;
         }
         DefineMPatchT_result = this.CreateTriangleMesh(ref meshMPatchTilesCounterT, ref meshMPatchTilesT, ref mpatchBufT, mpatchBufT.NumObjects);
         { if (DefineMPatchT_result != 0) { if (DefineMPatchT_result == unchecked((int)0x8007000E)) { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 2); } else { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 2); } } else { mpatchBufT.NumPoints = 0; mpatchBufT.NumObjects = 0; } }
         { LorlaRel.RTL.__Global.SetLength(ref transpInfo.MPT, meshMPatchTilesCounterT); transpInfo.MPT[meshMPatchTilesCounterT - 1] = (uint)(int)LorlaRel.RTL.__Global.Trunc(System.Convert.ToDouble(this.currentVL.Transparency) / (double)100 * 255); } mpatchSubsetCounter = (int)-1;this._addVectorTileInfo(10, meshMPatchTilesCounterT - 1);
         DefineMPatchT_result = 0;
         return DefineMPatchT_result;
      } // DefineMPatchT

      /// <summary>
      /// Sends the buffered wPLBuf objects to RegisterLineTile and resets both counters; any
      /// nonzero status throws with code 8.
      /// </summary>
      private int DefinePoints()
      {
         int DefinePoints_result = 0;
         if (wPLBuf.NumObjects == 0)
         {
            DefinePoints_result = 0;
            return DefinePoints_result;
         }
         DefinePoints_result = this.RegisterLineTile(wPLBuf.NumObjects);
         { if (DefinePoints_result != 0) { if (DefinePoints_result == unchecked((int)0x8007000E)) { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 8); } else { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 8); } } else { } }
         wPLBuf.NumPoints = 0;
         wPLBuf.NumObjects = 0;
         DefinePoints_result = 0;
         return DefinePoints_result;
      } // DefinePoints

      /// <summary>
      /// Sends wPBuf to RegisterPointTile (error code 9). Only NumObjects is reset here; NumPoints
      /// is left as it was.
      /// </summary>
      private int DefinePoints2d()
      {
         int DefinePoints2d_result = 0;
         if (wPBuf.NumObjects == 0)
         {
            DefinePoints2d_result = 0;
            return DefinePoints2d_result;
         }
         DefinePoints2d_result = this.RegisterPointTile(wPBuf.NumObjects);
         { if (DefinePoints2d_result != 0) { if (DefinePoints2d_result == unchecked((int)0x8007000E)) { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 9); } else { throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL), _rtl.Windows.Error_Api.GetLastError(), 9); } } else { } }
         wPBuf.NumObjects = 0;
         DefinePoints2d_result = 0;
         return DefinePoints2d_result;
      } // DefinePoints2d

      /// <summary>
      /// Estimates how many pixels the diagonal of ext spans, writes that value to Size, and
      /// returns true when it exceeds iVectorSmartSize.
      /// </summary>
      private bool CheckForSmart(DRAROVEL_Extent ext, ref int Size)
      {
         {
            double diag = 0;
            if (oGIS.CS.EPSG == currentVL.CS.EPSG)
            {
               // Same EPSG as the viewer: the diagonal is in viewer map units and is divided by
               // the pixel width. Example: a 300 by 400 extent gives a diagonal of 500, and with a
               // pixel size of 2, Size is 250.
               diag = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(ext.XMax - ext.XMin) + LorlaRel.RTL.__Global.Sqr(ext.YMax - ext.YMin));
               Size = (int)LorlaRel.RTL.__Global.Trunc(diag / this.GetPixelSize().X);
            }
            else
            {
               diag = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(ext.XMax - ext.XMin) + LorlaRel.RTL.__Global.Sqr(ext.YMax - ext.YMin));
               // Different EPSG: the diagonal is scaled by windowWidth relative to the width of
               // cutVectExtentL, so it is converted to pixels as a fraction of that cut extent.
               Size = (int)LorlaRel.RTL.__Global.Trunc((double)this.windowWidth * diag / (this.cutVectExtentL.XMax - this.cutVectExtentL.XMin));
            }
         }
         return Size > this.iVectorSmartSize;
      } // CheckForSmart

      /// <summary>
      /// Sets scrExtent to a square of half-size l around the point the view looks at, sorts its
      /// corners, and returns whatever ClipWorld produces from that state.
      /// </summary>
      private DRAROVEL_Extent CalcScrExtent()
      {
         {
            double l = 0;
            System.Drawing.Point o = default(System.Drawing.Point);
            o = new System.Drawing.Point();

            l = wndXSize;
            // The window size grows with camera distance. Example: wndXSize 10, dRadius 100 and
            // zEyeTo + zOffset = 50 give l = 10 * 150 / 100 = 15.
            l = l * (dRadius + zEyeTo + zOffset) / dRadius;
            if (scrRatio > 1)
            {
               // A ratio above 1 widens the square (15 becomes 30 at scrRatio 2); a ratio of 1 or
               // less leaves l unchanged.
               l = l * scrRatio;
            }
            l = System.Convert.ToDouble(this.vectorCoeff) * this.detailCoeff * l;
            if (referenceMode == DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveDem)
            {
               o.X = (int)LorlaRel.RTL.__Global.Trunc((double)0.5 * this.windowWidth);
               // cos(90 - spinX) equals sin(spinX), so the sample point moves from mid-height
               // (spinX 0) to three quarters of the height (spinX 90).
               o.Y = (int)LorlaRel.RTL.__Global.Trunc((0.5 + 0.25 * LorlaRel.RTL.__Global.Cos(LorlaRel.RTL.__Global.DegToRad(90 - this.spinX))) * this.windowHeight);

               DRAROVEL_Point pt = this.screenToMap3D(o);
               // The map Y of the picked point is negated to match the scene's Y orientation.
               this.scrExtent = __Global.GisExtent(pt.X - l, -pt.Y - l, pt.X + l, -pt.Y + l);
            }
            else
            {
               // Not in the above-DEM mode: the square is centred on the negated turn and fly
               // offsets, with no screen pick.
               this.scrExtent = __Global.GisExtent(-dTurn - l, -dFly - l, -dTurn + l, -dFly + l);
            }
         }
         // A negative l, from negative coefficients or distances, would invert the square; these
         // swaps keep Min <= Max.
         if (this.scrExtent.XMin > this.scrExtent.XMax)
         {
            double tmp = this.scrExtent.XMin;
            this.scrExtent.XMin = this.scrExtent.XMax;
            this.scrExtent.XMax = tmp;
         }
         if (this.scrExtent.YMin > this.scrExtent.YMax)
         {
            double tmp = this.scrExtent.YMin;
            this.scrExtent.YMin = this.scrExtent.YMax;
            this.scrExtent.YMax = tmp;
         }
         DRAROVEL_Extent result = this.ClipWorld();
         return result;
      } // CalcScrExtent

      /// <summary>
      /// Adds roof vertices to polyRoof for ring k from the odd entries of cV, taken as pairs (i-1,
      /// i). The height h is the Z rise from each even vertex to the odd vertex after it. Example:
      /// cnt 6 gives j = 4, so i = 1 and 3 are visited in order when AddLeft is true, and 3 then 1
      /// when it is false. The last entry, index cnt-1, is never read. X is negated before it is
      /// passed on.
      /// </summary>
      private void MergeVertices(int k, T_colorVertex[] cV, int cnt, bool AddLeft)
      {
         #region variables declaration
         int i = 0;
         double h = 0;
         #endregion variables declaration
         int j = cnt - 2;
         if (AddLeft)
         {
            {
               for (i = 1; (i <= j); i++)
               {
                  if (i % 2 != 0)
                  {
                     float z = cV[i - 1].P.Z;
                     if (z == cV[i].P.Z)
                     {
                        h = 0;
                     }
                     else
                     {
                        h = cV[i].P.Z - z;
                     }
                     ((polyRoof) as LorlaRel.NDK.T_Triangulate).AddVertex(k, -cV[i].P.X, cV[i].P.Y, cV[i].P.Z, h);
                  }
               } // for
            }
         }
         else
         {
            {
               for (i = j; (i >= 1); i--)
               {
                  //reverse order
                  if (i % 2 != 0)
                  {
                     float z = cV[i - 1].P.Z;
                     if (z == cV[i].P.Z)
                     {
                        h = 0;
                     }
                     else
                     {
                        h = cV[i].P.Z - z;
                     }
                     ((polyRoof) as LorlaRel.NDK.T_Triangulate).AddVertex(k, -cV[i].P.X, cV[i].P.Y, cV[i].P.Z, h);
                  }
               } // for
            }
         }
      } // MergeVertices

      /// <summary>
      /// Maps a map point into the scene box. X goes to [-baseSize, baseSize] and Y to [-h, h] with
      /// h = baseSize * grdRatio. Z and M are scaled by the same factor as X, 2*baseSize divided by
      /// the grid width, so heights keep their proportion to horizontal distances. Example:
      /// gridsExt X from 0 to 1000 with baseSize 1 sends X 500 to 0 and X 1000 to 1.
      /// </summary>
      private DRAROVEL_Point3D gll_PC(DRAROVEL_Point3D pp)
      {
         #region variables declaration
         DRAROVEL_Point3D PC2 = default(DRAROVEL_Point3D);
         double h = 0;
         #endregion variables declaration
         PC2 = new DRAROVEL_Point3D();
         PC2.X = 2 * baseSize * (pp.X - gridsExt.XMin) / (gridsExt.XMax - gridsExt.XMin);
         PC2.X = -baseSize + PC2.X;
         h = baseSize * grdRatio;
         PC2.Y = 2 * h * (pp.Y - gridsExt.YMin) / (gridsExt.YMax - gridsExt.YMin);
         PC2.Y = -h + PC2.Y;
         PC2.Z = 2 * baseSize * pp.Z / (gridsExt.XMax - gridsExt.XMin);
         PC2.M = 2 * baseSize * pp.M / (gridsExt.XMax - gridsExt.XMin);
         return PC2;
      } // gll_PC

      /// <summary>
      /// Exact inverse of gll_PC using the same baseSize, grdRatio and gridsExt. Example: scene X 0
      /// with gridsExt X 0..1000 and baseSize 1 gives (1 * 1000) / 2 = 500.
      /// </summary>
      private DRAROVEL_Point3D gll_PCinv(DRAROVEL_Point3D pp)
      {
         #region variables declaration
         DRAROVEL_Point3D PC2 = default(DRAROVEL_Point3D);
         double h = 0;
         #endregion variables declaration
         PC2 = new DRAROVEL_Point3D();
         PC2.X = baseSize + pp.X;
         PC2.X = gridsExt.XMin + PC2.X * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
         h = baseSize * grdRatio;
         PC2.Y = h + pp.Y;
         PC2.Y = gridsExt.YMin + PC2.Y * (gridsExt.YMax - gridsExt.YMin) / (2 * h);
         PC2.Z = pp.Z * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
         PC2.M = pp.M * (gridsExt.XMax - gridsExt.XMin) / (2 * baseSize);
         return PC2;
      } // gll_PCinv

      /// <summary>
      /// Forces the U texture coordinate of all three vertices to 0.1 and leaves their other fields
      /// untouched.
      /// </summary>
      private void CorrectUVT(ref T_textureVertex vA, ref T_textureVertex vB, ref T_textureVertex vC)
      {
         {
            vA.Tu = 0.1f;
            vB.Tu = 0.1f;
            vC.Tu = 0.1f;
         }
      } // CorrectUVT

      /// <summary>
      /// Redraws arBitmap_w as 256 rows, one per Z step from zLevelMin upward, and replaces
      /// pdataTEX_w with a texture built from it. Columns 0–3 take pKPixel and columns 4–15 take
      /// pWPixel, written as B, G, R bytes. Isoline rows and the row-0 border override both colors.
      /// </summary>
      private void CreateWallBitmap()
      {
         #region variables declaration
         System.IntPtr pBPixel = default(System.IntPtr);
         TRGB_Pixel pWPixel = default(TRGB_Pixel);
         TRGB_Pixel pKPixel = default(TRGB_Pixel);
         DRAROVEL_LayerPixel Lx = null;
         double minZ = 0;
         double maxZ = 0;
         int iz = 0;
         double delta = 0;
         double curz = 0;
         int h = 0;
         int row = 0;
         int secMark = 0;
         double per = 0;
         LorlaRel.RTL.TBitmapEx _sth1 = null;
         object obj = null;
         #endregion variables declaration
         pKPixel = new TRGB_Pixel();
         pWPixel = new TRGB_Pixel();
         minZ = zLevelMin;
         maxZ = zLevelMax;
         // Each early return leaves the existing bmpWall and pdataTEX_w unchanged. The ScaleZ test
         // also protects the division by ScaleZ in the loop.
         if (noDem)
            return;
         if (curDemSize == 0)
            return;
         Lx = curDem[0].Lx;
         if (Lx == null)
            return;
         if (Lx.Params.ScaleZ == 0)
            return;

         secMark = 0;
         per = 1;
         // Each of the 256 rows covers one 1/256 share of the Z range.
         delta = (maxZ - minZ) / 256;
         curz = 0;
         if (isolineGap != 0)
         {
            // Finds the first isoline level at or above zLevelMin. Example: a gap of 5 with
            // zLevelMin 0 gives 5 (strictly above), while zLevelMin -7 steps -5, -10 and then back
            // to -5.
            if (zLevelMin >= 0)
            {
               do
               {
                  curz = curz + isolineGap;
               } while (!(curz > zLevelMin));
            }
            else
            {
               do
               {
                  curz = curz - isolineGap;
               } while (!(curz < zLevelMin));
               curz = curz + isolineGap;
            }
         }

         // secMark picks which isolines get drawn two rows thick. When 5*gap truncates to 0, per
         // is scaled up. Example: gap 0.05 gives per 10 (secMark 2), then per 100 (secMark 25),
         // where the loop stops.
         secMark = (int)LorlaRel.RTL.__Global.Trunc(5 * isolineGap);
         if (secMark == 0 && isolineGap != 0)
         {
            do
            {
               per = per * 10;
               secMark = (int)LorlaRel.RTL.__Global.Trunc(5 * per * isolineGap);
            } while (secMark <= 10);
         }
         bool lexFlg = false;

         DRAROVEL_Point3D pt = default(DRAROVEL_Point3D);
         try
         {
            _sth1 = new LorlaRel.RTL.TBitmapEx(arBitmap_w);
            _sth1.PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;

            pt = __Global.GisPoint3D(((0.5) * (Lx.ProjectedExtent.XMin + Lx.ProjectedExtent.XMax)), ((0.5) * (Lx.ProjectedExtent.YMin + Lx.ProjectedExtent.YMax)), (0));
            {
               for (row = 0; (row <= 255); row++)
               {
                  pBPixel = _sth1[row];
                  // Each row samples the DEM's centre X,Y at the row's height. The point is
                  // unprojected unless bIgnoreEllipsoidHeight is set, then normalized with FalseZ
                  // and ScaleZ into a grid value for the color lookup.
                  DRAROVEL_Point3D ptRow = pt;
                  ptRow.Z = minZ;
                  if(!bIgnoreEllipsoidHeight) 
                     Lx.Unproject3D_Ref(ref ptRow);
                  iz = Lx.MapGridValue(Lx.Params, (System.Convert.ToSingle((ptRow.Z - Lx.Params.FalseZ) / Lx.Params.ScaleZ)));
                  pWPixel.R = (byte)(int)this.GetRGBColor((uint)iz);
                  pWPixel.G = (byte)(int)this.GetGColor((uint)iz);
                  pWPixel.B = (byte)(int)this.GetBColor((uint)iz);
                  iz = (int)this.solidWallColor;
                  pKPixel.R = (byte)this.GetRGBColor((uint)iz); pKPixel.G = (byte)this.GetGColor((uint)iz); pKPixel.B = (byte)this.GetBColor((uint)iz);
                  iz = (int)this.isolineColor;
                  if (isolineGap != 0)
                  {
                     // A row gets the isoline color when its Z is within half a step of curz, or
                     // when the previous row set lexFlg.
                     if (LorlaRel.RTL.__Global.Abs(((curz) - (minZ))) <= delta / 2 || lexFlg)
                     {
                        if (lexFlg)
                        {
                           { pWPixel.R = (byte)(int)this.GetRGBColor((uint)iz); pWPixel.G = (byte)(int)this.GetGColor((uint)iz); pWPixel.B = (byte)(int)this.GetBColor((uint)iz); }
                           pKPixel = pWPixel;
                           lexFlg = !lexFlg;
                        }
                        else
                        {
                           // When the truncated scaled level is a multiple of secMark, lexFlg is
                           // set so the next row is also painted, making that isoline thicker. The
                           // following row then clears the flag.
                           if (LorlaRel.RTL.__Global.Trunc(curz * per) % secMark == 0)
                           {
                              lexFlg = true;
                           }
                           { pWPixel.R = (byte)(int)this.GetRGBColor((uint)iz); pWPixel.G = (byte)(int)this.GetGColor((uint)iz); pWPixel.B = (byte)(int)this.GetBColor((uint)iz); }
                           pKPixel = pWPixel;
                           curz = curz + isolineGap;
                        }
                     }
                     if (row == 0)
                     {
                        { pWPixel.R = borderColor.R; pWPixel.G = borderColor.G; pWPixel.B = borderColor.B; }
                        pKPixel = pWPixel;
                     }
                  }
                  // pBPixel is the row start returned by the wrapper in 24bpp format, so pixel h
                  // starts at byte 3*h.
                  for (h = 0; h <= 3; h++) { System.Runtime.InteropServices.Marshal.WriteByte(pBPixel, 3 * h, pKPixel.B); System.Runtime.InteropServices.Marshal.WriteByte(pBPixel, 3 * h + 1, pKPixel.G); System.Runtime.InteropServices.Marshal.WriteByte(pBPixel, 3 * h + 2, pKPixel.R); };
                  for (h = 4; h <= 15; h++) { System.Runtime.InteropServices.Marshal.WriteByte(pBPixel, 3 * h, pWPixel.B); System.Runtime.InteropServices.Marshal.WriteByte(pBPixel, 3 * h + 1, pWPixel.G); System.Runtime.InteropServices.Marshal.WriteByte(pBPixel, 3 * h + 2, pWPixel.R); };
                  minZ = minZ + delta;
                  maxZ = maxZ - delta;
               } // for
            }
         }
         finally
         {
            // Only the wrapper is freed; arBitmap_w keeps the pixels that are written to the
            // stream below.
            obj = _sth1;
            __Global.FreeObject(ref obj);
            _sth1 = null;
         }
         if (bmpWall != null)
         {
            obj = bmpWall;
            __Global.FreeObject(ref obj);
            bmpWall = null;
         }
         bmpWall = new System.IO.MemoryStream();
         LorlaRel.RTL.TBitmapExtender.SaveToStream(arBitmap_w, bmpWall);
         if (pdataTEX_w != null)
         {
            obj = pdataTEX_w;
            __Global.ReleaseInterface(ref obj);
            pdataTEX_w = null;
         }

         // SaveToStream leaves the stream position at the end, so it is rewound before D3DX reads
         // the image back.
         bmpWall.Position = 0;
         LorlaRel.D3D.__Global.D3DXCreateTextureFromFileInMemory(pD3DDevice, bmpWall, (int)LorlaRel.RTL.TStreamExtender.Size(bmpWall), out pdataTEX_w);
      } // CreateWallBitmap

      /// <summary>
      /// Sets the scene bounds and a ±maxExt screen extent, and maps that extent back into grid
      /// coordinates as gridWindow. It then samples demFrameSize columns across that window and
      /// stores in leftColumn the first column whose X reaches gridsExt.XMin.
      /// </summary>
      private void CalculatePositionOnGrid()
      {
         #region variables declaration
         int k = 0;
         #endregion variables declaration
         this.xMin = -baseSize;
         this.xMax = baseSize;
         YMin = -baseSize * grdRatio;
         yMax = baseSize * grdRatio;
         scrExtent = __Global.GisExtent(-maxExt, -maxExt, maxExt, maxExt);
         double gridX = gridsExt.XMax - gridsExt.XMin;
         double gridY = gridsExt.YMax - gridsExt.YMin;
         double baseX = xMax - xMin;
         double baseY = yMax - YMin;
         // This inverts the gll_PC scaling for each edge: a scene distance times the
         // grid-per-scene ratio, offset from the grid edge.
         double left = gridsExt.XMin - gridX * (xMin - scrExtent.XMin) / baseX;
         double top = gridsExt.YMax - gridY * (scrExtent.YMax - YMin) / baseY;
         double right = gridsExt.XMin + gridX * (scrExtent.XMax - xMin) / baseX;
         double bottom = gridsExt.YMax + gridY * (YMin - scrExtent.YMin) / baseY;
         DRAROVEL_Extent gridWindow = __Global.GisExtent(left, top, right, bottom);
         {
            double px = (gridWindow.XMax - gridWindow.XMin) / (demFrameSize - 1);
            // Example: gridWindow.XMin -100 with px 10 and gridsExt.XMin 0 first reaches the grid
            // at k = 10. If no column reaches it, the loop exits with k = demFrameSize.
            for (k = 0; k <= demFrameSize - 1; k++)
            {
               double tx = gridWindow.XMin + k * px;
               if (tx >= gridsExt.XMin)
               {
                  break;
               } // if
            } // for
            leftColumn = k;
         }
      } // CalculatePositionOnGrid

   }
   #endregion delphi
}
