/*
 * Creates Direct3D meshes and vector tile buffers for the 3D viewer, and rescales the heights
 * already stored in them. CreateTriangleMesh appends one mesh to a caller-owned array and fills
 * its vertex, index and attribute buffers from a T_triangleListBuffer2. RegisterLineTile and
 * RegisterPointTile copy the work buffers wPLBuf and wPBuf into a new slot of meshLineTiles or
 * meshPointTiles, and record a per-tile alpha in transpInfo. AddRoofVertex and AddRoofArrays fill
 * the roof height arrays, which ScaleZ later reads by tile index and vertex index. ScaleZ then
 * multiplies Z across every tile group and the labels.
 */
using System;
using System.Collections.Generic;
using LorlaRel.RTL;
using SharpDX.Direct3D9;
using SharpDX;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Internal object for 3D rendering.
    /// </summary>
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        ///   Create new mesh from a triangle list buffer.
        /// </summary>
        /// <param name="nm">
        ///   Number of meshes.
        /// </param>
        /// <param name="meshes">
        ///   List of meshes.
        /// </param>
        /// <param name="refBuffer">
        ///   Refference buffer.
        /// </param>
        /// <param name="ptnum">
        ///   Number of points.
        /// </param>
        /// <returns>
        ///   0 in case of success (any other in case of failure).
        /// </returns>
        private int CreateTriangleMesh( ref
                                        int             nm      ,
                                        ref
                                        Mesh[]          meshes  ,
                                        ref
                                        T_triangleListBuffer2 refBuffer ,
                                        int             ptnum
                                       )
        {
          int res                  ;
          int i1, i2, counter, nptn, mi;
          DataStream vbs = null    ;
          ushort [] idx            ;
          DataStream ibs = null    ;
          uint [] attb             ;
          Result unlbuf            ;


         // The output array grows by one before the mesh is created. On any failure below, nm and
         // meshes have therefore already grown, and the new slot holds whatever the failed call
         // left there.
         nm = nm + 1;
         LorlaRel.RTL.__Global.SetLength<Mesh>( ref meshes, nm );
         mi = nm - 1;

         // Faces are requested as ptnum and vertices as ptnum*3, and the vertex layout must match
         // the T_triangleListBuffer2.TriLst element written below.
         res = (int)LorlaRel.D3D.__Global.D3DXCreateMeshFVF(ptnum, // NumFaces,
                                                            ptnum * 3, // NumVertices,
                                                            MeshFlags.SystemMemory,
                                                            VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse | VertexFormat.Texture1,
                                                            pD3DDevice,
                                                            out meshes[mi]
                                                           );
         // Each failing step calls handleMeshError and returns the nonzero code at once, so later
         // buffers are not filled.
         if( res != 0)
         {
           handleMeshError() ;
           return res;
         }

         nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshes[mi] ) ;

         // Each buffer is handled the same way: lock it, read it into a managed array, change that
         // array, seek back to 0 and write it, then unlock.
         res = LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshes[mi], LockFlags.NoSystemLock, out vbs);
         if( res != 0)
         {
           handleMeshError() ;
           return res;
         }

         vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
         // The first NumPoints vertices of TriLst are written in their given order. NumPoints must
         // not exceed ptnum*3, the vertex count the mesh was created with.
         vbs.WriteRange(refBuffer.TriLst, 0, refBuffer.NumPoints);

         unlbuf = meshes[mi].UnlockVertexBuffer();
         res = unlbuf.Code;
         if( res != 0)
         {
           handleMeshError() ;
           return res;
         }

         res = LorlaRel.D3D.ID3DXMeshExtender.LockIndexBuffer(meshes[mi], LockFlags.NoSystemLock, out ibs);
         // The index buffer holds 3*ptnum 16-bit indices, three per face. They are read into idx
         // and then fully overwritten.
         idx = ibs.ReadRange<ushort>(3 * ptnum);
         if( res != 0)
         {
           handleMeshError() ;
           return res;
         }

         // Face k gets indices 3k, 3k+2, 3k+1, so the second and third vertices of each stored
         // triangle are swapped. For ptnum = 2 the result is 0,2,1,3,5,4. When ptnum is 0 the loop
         // is skipped.
         counter = 0;
         i1 = 0;
         i2 = ptnum - 1;

         if( i1 <= i2 )
         {
           do
           {
             idx[counter]     = (ushort)counter     ;
             idx[counter + 1] = (ushort)(counter + 2);
             idx[counter + 2] = (ushort)(counter + 1);
             counter           = counter + 3        ;

             ++i1;
           }
           while (i1 != i2 + 1);
         }

         ibs.Seek(0, System.IO.SeekOrigin.Begin) ;
         ibs.WriteRange(idx);
         unlbuf = meshes[mi].UnlockIndexBuffer();
         res = unlbuf.Code;
         if( res != 0)
         {
           handleMeshError() ;
           return res;
         }

         // The attribute buffer holds one uint per face. It is locked through the same ibs
         // variable used for the index buffer.
         res = LorlaRel.D3D.ID3DXMeshExtender.LockAttributeBuffer(meshes[mi], LockFlags.Discard, out ibs);
         attb = ibs.ReadRange<UInt32>(ptnum);
         if( res != 0)
         {
           handleMeshError() ;
           return res;
         }

         // Each face k takes refBuffer.Subset[k] as its attribute id, which places it in that
         // subset when the mesh is drawn by subset.
         i1 = 0;
         i2 = ptnum - 1;

         if( i1 <= i2 )
         {
           do
           {
             attb[i1] = (uint)refBuffer.Subset[i1];
             ++i1;
           }
           while (i1 != i2 + 1);
         }

         ibs.Seek(0, System.IO.SeekOrigin.Begin) ;
         ibs.WriteRange(attb);

         unlbuf = meshes[mi].UnlockAttributeBuffer();
         res = unlbuf.Code;
         if( res != 0)
         {
           handleMeshError() ;
           return res;
         }

         // Only 0 reaches this return, because every nonzero code returned earlier.
         return res;
        }

        /// <summary>
        ///   Add vertex coordinates to the roof height arrays.
        /// </summary>
        /// <param name="refNM">
        ///   Current position in the last array.
        /// </param>
        /// <param name="refAR">
        ///   Roof height arrays.
        /// </param>
        /// <param name="v1x">
        ///   Coordinate.
        /// </param>
        /// <param name="v1y">
        ///   Coordinate.
        /// </param>
        /// <param name="v1z">
        ///   Coordinate.
        /// </param>
        private void AddRoofVertex( ref int    refNM,
                                    ref
                                    float [][] refAR,
                                    float      v1x  ,
                                    float      v1y  ,
                                    float      v1z
        )
        {
         // last indexes the current array, which is the final element of refAR. refNM is the
         // caller's write position inside that array, and the caller keeps it between calls.
         int last;

         if( refAR != null )
           last = refAR.Length - 1;
         else
           last = -1;

         // Each array holds 58248 floats, and a vertex uses three of them. Starting from refNM =
         // 0, positions 0, 3, … 58239 pass this test (58239 + 6 = 58245). At 58242 a new array is
         // started, so each array takes 19414 vertices.
         if( refNM + 6 < 58248 )
         {
           refAR[ last ][refNM] = v1x;
           refNM++;
           refAR[ last ][refNM] = v1y;
           refNM++;
           refAR[ last ][refNM] = v1z;
           refNM++;
         }
         else
         {
           // A new inner array of 58248 floats is appended to refAR. The position resets to 0, so
           // the vertex lands at slots 0 to 2 of that array.
           last++;
           LorlaRel.RTL.__Global.SetLength<float[]>( ref refAR, last + 1 ) ;
           LorlaRel.RTL.__Global.SetLength<float>( ref refAR[ last ], 58248 ) ;
           refNM = 0;
           refAR[ last ][refNM] = v1x;
           refNM++;
           refAR[ last ][refNM] = v1y;
           refNM++;
           refAR[ last ][refNM] = v1z;
           refNM++;
         }
        }

        /// <summary>
        ///   Append a new array to the roof height arrays in use.
        /// </summary>
        private void AddRoofArrays()
        {
         int last;

         // Only a group whose counter is positive gets a new 58248-float array, appended after its
         // existing ones. The new array's index is the old Length. This keeps one roof array per
         // wall-and-roof tile, which ScaleZ reads by that same tile index.
         if (arVectPolyRoofCounterC > 0)
         {
           if( arVectPolyRoofC != null )
             last = arVectPolyRoofC.Length;
           else
             last = 0;
           LorlaRel.RTL.__Global.SetLength<float[]>( ref arVectPolyRoofC, last + 1 ) ;
           LorlaRel.RTL.__Global.SetLength<float>(ref arVectPolyRoofC[last], (58248));
         }
         // Same step for the T group: a new array is added only when arVectPolyRoofCounterT is
         // positive.
         if (arVectPolyRoofCounterT > 0)
         {
           if( arVectPolyRoofT != null )
             last = arVectPolyRoofT.Length;
           else
             last = 0;
           LorlaRel.RTL.__Global.SetLength<float[]>( ref arVectPolyRoofT, last + 1 ) ;
           LorlaRel.RTL.__Global.SetLength<float>(ref arVectPolyRoofT[last], (58248));
         }
        }

        /// <summary>
        ///   Register line tile.
        /// </summary>
        /// <param name="pntnum">
        ///   Number of points.
        /// </param>
        /// <returns>
        ///   0 in case of success (any other in case of failure).
        /// </returns>
        private int RegisterLineTile(int pntnum)
        {
         int i;
         int ptnum;

          // Each list is grown by one, so the new tile's index is counter − 1. meshLineTiles and
          // transpInfo.LT stay the same length and share that index.
          ++meshLineTilesCounter;
          LorlaRel.RTL.__Global.SetLength<T_vectTileInfo>( ref meshLineTiles, meshLineTilesCounter ) ;
          i = meshLineTilesCounter - 1;
          LorlaRel.RTL.__Global.SetLength<uint>( ref transpInfo.LT, meshLineTilesCounter ) ;
          // Transparency, a percentage, is mapped to 0..255 and truncated. For example, 50 gives
          // 127.5, which becomes 127.
          transpInfo.LT[i] = (UInt32)LorlaRel.RTL.__Global.Trunc((double)((double)currentVL.Transparency / 100 *255));

        // A line is stored as vertex pairs, so pntnum segments need 2*pntnum vertices from
        // wPLBuf.PntLst. Count records that vertex count, and ScaleZ later walks the buffer two at
        // a time.
        ptnum = pntnum * 2;
        LorlaRel.RTL.__Global.SetLength<T_colorVertex>(ref meshLineTiles[i].Buffer, (ptnum));
        System.Array.Copy( (Array)(  wPLBuf.PntLst ),
                           (Array)(  meshLineTiles[i].Buffer ),
                           ptnum
                         )
                         ;
        meshLineTiles[i].Count = (int)((long)(ptnum));

        // The new tile's index is registered with code 11. RegisterPointTile uses 12.
        _addVectorTileInfo(11, i);
        return 0;
       }

        /// <summary>
        ///   Register point tile.
        /// </summary>
        /// <param name="pntnum">
        ///   Number of points.
        /// </param>
        /// <returns>
        ///   0 in case of success (any other in case of failure).
        /// </returns>
        private int RegisterPointTile(int pntnum)
        {
         int i;
         int ptnum;

          // Same as RegisterLineTile, but for meshPointTiles and transpInfo.PT.
          ++meshPointTilesCounter;
          LorlaRel.RTL.__Global.SetLength<T_vectTileInfo>( ref meshPointTiles, meshPointTilesCounter ) ;
          i = meshPointTilesCounter - 1;
          LorlaRel.RTL.__Global.SetLength<uint>( ref transpInfo.PT, meshPointTilesCounter ) ;
          transpInfo.PT[i] = (UInt32)LorlaRel.RTL.__Global.Trunc((double)((double)currentVL.Transparency / 100 *255));

        // A point takes one vertex, so pntnum vertices are copied from wPBuf.PntLst.
        ptnum = pntnum ;
        LorlaRel.RTL.__Global.SetLength<T_colorVertex>(ref meshPointTiles[i].Buffer, (ptnum));
        System.Array.Copy((Array)(wPBuf.PntLst), (Array)(meshPointTiles[i].Buffer), ptnum);
        meshPointTiles[i].Count = (int)((long)(ptnum));

        _addVectorTileInfo(12, i);
        return 0;
       }

        /// <summary>
        ///   Transform Z dimension based on scale.
        /// </summary>
        /// <param name="uiTrZscale">
        ///   Z scale.
        /// </param>
        private void ScaleZ(double uiTrZscale)
        {
         T_textureVertex [] tbtx ;
         T_colorVertex   [] tbcx ;
         DataStream vbs = null   ;
         int i1, i, j, i2, i3, nptn;
         float a, b, c, h, g;

         // DEM tiles get a plain multiply of every vertex Z. Z is scaled in place, so repeated
         // calls compound: scaling by 2 and then by 3 leaves a factor of 6.
         if (meshDemTilesCounter > 0)
         {
           i1 = 0;
           i2 = meshDemTilesCounter - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshDemTiles[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshDemTiles[i1], LockFlags.NoSystemLock, out vbs);

               tbtx = vbs.ReadRange<T_textureVertex>(nptn) ;
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbtx[i].P.Z = (float)(tbtx[i].P.Z * uiTrZscale);
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               // ReadRange moved the stream past the vertices just read. Seeking back to 0 makes
               // the write overwrite them rather than append.
               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbtx);

               #pragma warning disable 219
               Result unlbuf = meshDemTiles[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // Wall tiles use textured vertices and the same plain multiply as the DEM tiles.
         if (meshWallTilesCounter > 0)
         {
           i1 = 0;
           i2 = meshWallTilesCounter - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshWallTiles[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshWallTiles[i1], LockFlags.NoSystemLock, out vbs);

               tbtx = vbs.ReadRange<T_textureVertex>(nptn) ;
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbtx[i].P.Z = (float)(tbtx[i].P.Z * uiTrZscale);
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbtx);

               #pragma warning disable 219
               Result unlbuf = meshWallTiles[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // The C group of TIN tiles holds T_colorVertex, and the T group holds T_textureVertex.
         // The stream must be read with the matching struct so that P.Z lands on the right bytes.
         if (meshTinTilesCounterC > 0)
         {
           i1 = 0;
           i2 = meshTinTilesCounterC - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshTinTilesC[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshTinTilesC[i1], LockFlags.NoSystemLock, out vbs);

               tbcx = vbs.ReadRange<T_colorVertex>(nptn) ;
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbcx[i].P.Z = (float)(tbcx[i].P.Z * uiTrZscale);
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbcx);

               #pragma warning disable 219
               Result unlbuf = meshTinTilesC[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         if (meshTinTilesCounterT > 0)
         {
           i1 = 0;
           i2 = meshTinTilesCounterT - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshTinTilesT[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshTinTilesT[i1], LockFlags.NoSystemLock, out vbs);

               tbtx = vbs.ReadRange<T_textureVertex>(nptn) ;
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbtx[i].P.Z = (float)(tbtx[i].P.Z * uiTrZscale);
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbtx);

               #pragma warning disable 219
               Result unlbuf = meshTinTilesT[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // MPatch tiles are split into colored (C) and textured (T) groups, like the TIN tiles.
         if (meshMPatchTilesCounterC > 0)
         {
           i1 = 0;
           i2 = meshMPatchTilesCounterC - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshMPatchTilesC[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshMPatchTilesC[i1], LockFlags.NoSystemLock, out vbs);

               tbcx = vbs.ReadRange<T_colorVertex>(nptn) ;
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbcx[i].P.Z = (float)(tbcx[i].P.Z * uiTrZscale);
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbcx);

               #pragma warning disable 219
               Result unlbuf = meshMPatchTilesC[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         if (meshMPatchTilesCounterT > 0)
         {
           i1 = 0;
           i2 = meshMPatchTilesCounterT - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshMPatchTilesT[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshMPatchTilesT[i1], LockFlags.NoSystemLock, out vbs);

               tbtx = vbs.ReadRange<T_textureVertex>(nptn) ;
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbtx[i].P.Z = (float)(tbtx[i].P.Z * uiTrZscale);
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbtx);

               #pragma warning disable 219
               Result unlbuf = meshMPatchTilesT[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // CW tiles are copied into the shared scratch buffer vTLBufCW.TriLst, which must hold at
         // least nptn vertices. The quad fix-up below reads neighbouring vertices from it.
         if (meshVectTilesCounterCW > 0)
         {
           i1 = 0;
           i2 = meshVectTilesCounterCW - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshVectTilesCW[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshVectTilesCW[i1], LockFlags.NoSystemLock, out vbs);

               tbcx = vbs.ReadRange<T_colorVertex>(nptn) ;
               Array.Copy( tbcx, vTLBufCW.TriLst, tbcx.Length);

               i = 0;

               // Vertices are processed in groups of six, two triangles per wall quad, so nptn is
               // expected to be a multiple of 6. Indices up to i+5 are read in each pass.
               for( ;; )
               {
                 a = vTLBufCW.TriLst[i    ].P.Z;
                 b = vTLBufCW.TriLst[i + 1].P.Z;
                 h = vTLBufCW.TriLst[i + 4].P.Z;
                 g = vTLBufCW.TriLst[i + 5].P.Z;
                 // Vertex i is scaled, and i+1 keeps its original height above it. For example,
                 // with a = 10, b = 25 and scale 2, vertex i becomes 20 and vertex i+1 becomes 35.
                 // Vertex i+3 is set to 35 as well, so both triangles share the top edge.
                 c = b - a                     ;
                 vTLBufCW.TriLst[i    ].P.Z = (float)(a * uiTrZscale)  ;
                 vTLBufCW.TriLst[i + 1].P.Z = vTLBufCW.TriLst[i].P.Z + c;
                 vTLBufCW.TriLst[i + 3].P.Z = vTLBufCW.TriLst[i + 1].P.Z;

                 // The same applies to the other edge: vertex i+4 is scaled, i+5 keeps its height
                 // above it, and i+2 takes the new i+4 value.
                 c = g - h                     ;
                 vTLBufCW.TriLst[i + 4].P.Z = (float)(h * uiTrZscale)  ;
                 vTLBufCW.TriLst[i + 5].P.Z = vTLBufCW.TriLst[i + 4].P.Z + c;
                 vTLBufCW.TriLst[i + 2].P.Z = vTLBufCW.TriLst[i + 4].P.Z;

                 i += 6;
                 if( i >= nptn )
                   break;
               }

               // Only Z is copied back into tbcx. The stream therefore gets the original X, Y and
               // other fields together with the adjusted heights.
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbcx[i].P.Z = vTLBufCW.TriLst[i].P.Z;
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbcx);

               #pragma warning disable 219
               Result unlbuf = meshVectTilesCW[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // Roof tiles scale the offset from the stored height, z' = (z − r)·s + r, where r comes
         // from arVectPolyRoofC at this tile index and vertex index. For example, z = 12, r = 10
         // and s = 2 gives 14, while r itself stays unchanged.
         if (meshVectTilesCounterCR > 0)
         {
           i1 = 0;
           i2 = meshVectTilesCounterCR - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshVectTilesCR[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshVectTilesCR[i1], LockFlags.NoSystemLock, out vbs);

               tbcx = vbs.ReadRange<T_colorVertex>(nptn) ;
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbcx[i].P.Z = (float)((double)(tbcx[i].P.Z - arVectPolyRoofC[i1][i]) * uiTrZscale + arVectPolyRoofC[i1][i]);
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbcx);

               #pragma warning disable 219
               Result unlbuf = meshVectTilesCR[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // This is the textured counterpart of the CW step, using the scratch buffer
         // vTLBufTW.TriLst and the same six-vertex rules.
         if (meshVectTilesCounterTW > 0)
         {
           i1 = 0;
           i2 = meshVectTilesCounterTW - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshVectTilesTW[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshVectTilesTW[i1], LockFlags.NoSystemLock, out vbs);

               tbtx = vbs.ReadRange<T_textureVertex>(nptn) ;
               Array.Copy( tbtx, vTLBufTW.TriLst, tbtx.Length);

               i = 0;

               for( ;; )
               {
                 a = vTLBufTW.TriLst[i    ].P.Z;
                 b = vTLBufTW.TriLst[i + 1].P.Z;
                 h = vTLBufTW.TriLst[i + 4].P.Z;
                 g = vTLBufTW.TriLst[i + 5].P.Z;
                 c = b - a                     ;
                 vTLBufTW.TriLst[i    ].P.Z = (float)(a * uiTrZscale)  ;
                 vTLBufTW.TriLst[i + 1].P.Z = vTLBufTW.TriLst[i].P.Z + c;
                 vTLBufTW.TriLst[i + 3].P.Z = vTLBufTW.TriLst[i + 1].P.Z;

                 c = g - h                     ;
                 vTLBufTW.TriLst[i + 4].P.Z = (float)(h * uiTrZscale)  ;
                 vTLBufTW.TriLst[i + 5].P.Z = vTLBufTW.TriLst[i + 4].P.Z + c;
                 vTLBufTW.TriLst[i + 2].P.Z = vTLBufTW.TriLst[i + 4].P.Z;

                 i += 6;
                 if( i >= nptn )
                   break;
               }

               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbtx[i].P.Z = vTLBufTW.TriLst[i].P.Z;
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbtx);

               #pragma warning disable 219
               Result unlbuf = meshVectTilesTW[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // This is the textured counterpart of the CR step, using arVectPolyRoofT.
         if (meshVectTilesCounterTR > 0)
         {
           i1 = 0;
           i2 = meshVectTilesCounterTR - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshVectTilesTR[i1] ) ;

               LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshVectTilesTR[i1], LockFlags.NoSystemLock, out vbs);

               tbtx = vbs.ReadRange<T_textureVertex>(nptn) ;
               i = 0;
               i3 = nptn - 1;

               if( i <= i3 )
               {
                 do
                 {
                   tbtx[i].P.Z = (float)((double)(tbtx[i].P.Z - arVectPolyRoofT[i1][i]) * uiTrZscale + arVectPolyRoofT[i1][i]);
                   ++i;
                 }
                 while (i != i3 + 1);
               }

               vbs.Seek(0, System.IO.SeekOrigin.Begin) ;
               vbs.WriteRange(tbtx);

               #pragma warning disable 219
               Result unlbuf = meshVectTilesTR[i1].UnlockVertexBuffer();
               #pragma warning restore 219

               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // Line tiles are scaled directly in their managed Buffer, with no lock. Count vertices
         // form segment pairs (0-1, 2-3, …). A pair whose two vertices have equal X and Y is a
         // vertical segment.
         if (meshLineTilesCounter > 0)
         {
           i1 = 0;
           i2 = meshLineTilesCounter - 1;

           if( i1 <= i2 )
           {
             do
             {
               nptn= meshLineTiles[i1].Count ;
               int cptn = meshLineTiles[i1].Count;
               int start=0;
               int next = 0;
               // Each pass handles one run that begins at next. The pass ends once next reaches
               // the vertex count.
               for (; ; )
               {
                 int del = 0;
                 // From start, vertical pairs are counted in del, two vertices each, until a pair
                 // that is not vertical or the end of the buffer.
                 for (; ; )
                 {
                   if ((meshLineTiles[i1].Buffer[start].P.X == meshLineTiles[i1].Buffer[start + 1].P.X)
                      && (meshLineTiles[i1].Buffer[start].P.Y == meshLineTiles[i1].Buffer[start + 1].P.Y))
                     del += 2;
                   else
                     break;
                   start += 2;
                   if (start >= cptn)
                     break;
                 }

                 // When no vertical run starts here, every vertex from next to the end is
                 // multiplied and next jumps to the end, so this is always the last pass.
                 if (del == 0)
                 {
                   i = next;
                   i3 = nptn - 1;

                   if( i <= i3 )
                   {
                     do
                     {
                       meshLineTiles[i1].Buffer[i].P.Z = (float)(meshLineTiles[i1].Buffer[i].P.Z * uiTrZscale);
                       ++i;
                     }
                     while (i != i3 + 1);
                   }

                   next = cptn;
                 }
                 else if (del == cptn)
                 {
                   // When the entire buffer is vertical pairs, each pair's lower vertex is scaled
                   // and its upper vertex keeps its height above it: z0' = z0·s, z1' = z0·s + (z1
                   // − z0).
                   i = 0;
                   for (; ; )
                   {
                     a = (float)(meshLineTiles[i1].Buffer[i + 1].P.Z - meshLineTiles[i1].Buffer[i].P.Z);
                     meshLineTiles[i1].Buffer[i + 1].P.Z = (float)((meshLineTiles[i1].Buffer[i + 1].P.Z - a) * uiTrZscale + a);
                     meshLineTiles[i1].Buffer[i].P.Z = (float)(meshLineTiles[i1].Buffer[i].P.Z * uiTrZscale);
                     i += 2;
                     if (i >= del)
                       break;
                   }
                   next = i;
                 }
                 else
                 {
                   // A vertical run of del vertices is taken to be followed by del vertices of top
                   // outline. The vertical pairs are scaled as above, and their top heights are
                   // copied into that outline.
                   i = next;
                   j = 1;
                   for (; ; )
                   {
                     a = (float)(meshLineTiles[i1].Buffer[i + 1].P.Z - meshLineTiles[i1].Buffer[i].P.Z);
                     meshLineTiles[i1].Buffer[i + 1].P.Z = (float)((meshLineTiles[i1].Buffer[i + 1].P.Z - a) * uiTrZscale + a);
                     meshLineTiles[i1].Buffer[i].P.Z = (float)(meshLineTiles[i1].Buffer[i].P.Z * uiTrZscale);
                     // Example with del = 4 and next = 0. The pairs are 0-1 and 2-3. The top of
                     // pair 0-1 goes to vertices 4 and 7, and the top of pair 2-3 goes to vertices
                     // 5 and 6, which closes the outline 4-5 and 6-7.
                     if( j==1 )
                     {
                       meshLineTiles[i1].Buffer[i + del].P.Z     = meshLineTiles[i1].Buffer[i + 1].P.Z;
                       meshLineTiles[i1].Buffer[i + del + del - 1].P.Z = meshLineTiles[i1].Buffer[i + 1].P.Z;
                       j = 0;
                     }
                     else
                     {
                       meshLineTiles[i1].Buffer[i - 1 + del].P.Z = meshLineTiles[i1].Buffer[i + 1].P.Z;
                       meshLineTiles[i1].Buffer[i + del].P.Z     = meshLineTiles[i1].Buffer[i + 1].P.Z;
                     }

                     i += 2;
                     if (i >= (next + del))
                       break;
                   }
                   // The next pass starts after both the vertical run and its outline, which is
                   // 2*del vertices further on.
                   next = next + 2 * del;
                 }

                 if (next >= nptn)
                   break;

                 start = next;
                 next = start;
               }
               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }

         // Labels are handled only when labelInfo is non-null and non-empty.
         if( ((labelInfo!= null) && labelInfo.Length - 1 >= 0))
         {
           i1 = 0;
           i2 = labelInfo.Length - 1;

           if( i1 <= i2 )
           {
             do
             {
               // h is the label's height above LabelB. LabelB is scaled and LabelZ becomes
               // LabelB·s + h. For example, B = 10, Z = 15 and s = 2 give B = 20 and Z = 25.
               h = (float)(labelInfo[i1].LabelZ - labelInfo[i1].LabelB);
               labelInfo[i1].LabelZ = (labelInfo[i1].LabelZ - h) * uiTrZscale + h;
               labelInfo[i1].LabelB = labelInfo[i1].LabelB * uiTrZscale;
               ++i1;
             }
             while (i1 != i2 + 1);
           }
         }
        }

    }
}
