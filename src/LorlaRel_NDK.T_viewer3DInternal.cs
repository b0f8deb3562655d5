/*
 * Builds Direct3D 9 meshes for a 3D viewer out of prepared vertex data, and passes painting
 * exceptions on to a subscriber. Each mesh builder grows its mesh array by one slot and creates a
 * system-memory D3DX mesh sized from a face count. It then copies the vertices in, fills a 16-bit
 * index buffer with generated triangle indices and unlocks the buffers. The DEM, wall and TIN
 * builders then draw subset 0 of the new mesh, while the generic colour builder instead sorts
 * faces into two attribute subsets by alpha. Vertex data comes either from arguments or from the
 * shared buffers wTLBufT, tinBufC and tinBufT, and pD3DDevice must hold a device before any
 * builder runs. A nonzero code from creating, locking or unlocking calls handleMeshError and is
 * returned at once.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

using LorlaRel.D3D;

using SharpDX;
using SharpDX.Direct3D9;
//! .cond IGNORE ENDIF
namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        #region Private
        //! .cond IGNORE BEGIN
            internal double dDemDetailExtentFactor;
            internal double dDemDraftExtentFactor;
            internal double dVectorExtentFactor;
            internal bool bVectorSimplification;
            internal int iVectorSmartSize;
            internal DRAROVEL_Viewer3DDemCacheSize enDemCachedSize;
            internal int iDemGridSize;
    
            internal System.Drawing.Point lastMouseDownPos;
            internal DRAROVEL_Viewer3DMode viewerMode;
            internal bool advNavigation;
            internal Vector3 vPickRayOrig;
            internal Vector3 vPickRayDir;
            internal DRAROVEL_Point3D mousePos3D;
    
            internal int iFps;
            internal double dIgnoreAbove;
            internal float sglIgnoreAbove;
            internal double dIgnoreBelow;
            internal float sglIgnoreBelow;
            internal double dCutAbove;
            internal double dCutBelow;
            internal float sglCutBelow;
            internal bool bFastMode;
            internal bool bIgnoreEllipsoidHeight;
            internal bool bWasProjected;
            internal int prismVBSize;
    
            internal bool timerLock;
            internal int generalLock;
            internal string errorMsg;
            internal DRAROVEL_Extent3D rangeExtent;
            internal DRAROVEL_Viewer3DReferenceMode referencePointMode;
            internal double referencePointOffset;
            internal Object oTextureHelper;
            internal System.Windows.Forms.Timer oTimer;
            internal UInt32 iTimerLast        = 0;
            internal UInt32 demTransparency   = 0;
            internal UInt32 curDemTransp      = 0;
            internal bool imageTexture;
            internal DRAROVEL_3DBasementType basementType;
            internal DRAROVEL_Viewer3DReferenceLevelMode referenceMode;
            internal double shadowsLevel       = 0;
            internal DRAROVEL_3DGroundType groundType;
            internal double isolineGap;
            internal int isolineColor;
    
            internal DRAROVEL_Viewer3DFlood Flood;
            internal DRAROVEL_Viewer3DBasePlane BasePlane;
            internal int solidWallColor;
            internal int edgesColor;
            internal int edColor;
            internal int curTEX        = 0;
            internal bool dispMode;
            internal bool labelMode    = false;
            internal bool lightSwitch;
            internal bool bArrow;
            internal bool drawArrow;
            internal bool preciseSwitch;
            internal System.Drawing.Color backColor;
            internal System.Drawing.Color borderColor;
            internal LorlaRel.D3D.IDirect3D9 pD3D;
            /// <summary>
            /// Device on which every mesh builder in this file creates its meshes, so it has to be
            /// set before any of them is called.
            /// </summary>
            internal SharpDX.Direct3D9.Device pD3DDevice;
            internal IntPtr hWindow;
            internal double zLevelMin;
            internal double zLevelMax;
            internal bool captureScreen = false;
            internal double dFly;
            internal double initFly;
            internal double dTurn;
            internal double initTurn;
            internal double spinZ;
            internal double spinX;
            internal double spinY;
            internal double cspinX;
            internal float eyeX;
            internal float eyeY;
            internal double dRadius;
            internal double initRadius;
            internal double zLevel;
            internal double zUnit;
            internal double zFactor;
            internal double zScaleFactor;
            internal double mFactor;
            internal DRAROVEL_Viewer oGIS;
    
            internal int vertexBufferSize;
            internal int demFrameSize;
            internal int imgFrameSize;
            internal bool vectorEdges;
            internal double roughCoeff;
            internal double detailCoeff;
            internal double vectorCoeff;
            internal SharpDX.Direct3D9.Material oMtrl;
            internal SharpDX.Direct3D9.Light oLight;
            internal Vector3 eyeAt;
            internal Vector3 eyeTo;
            internal Vector3 basicEyeAt;
            internal Vector3 basicEyeTo;
            internal double zEyeTo;
            internal double zOffset;
            internal DRAROVEL_Viewer3DDemWall demWall;
            internal SharpDX.Direct3D9.VertexBuffer pdataVB;
            internal SharpDX.Direct3D9.VertexBuffer cdataVB;
            internal SharpDX.Direct3D9.Texture pdataTEX_d;
            internal SharpDX.Direct3D9.Texture pdataTEX_r;
            internal SharpDX.Direct3D9.Texture pdataTEX_w;
            internal SharpDX.Direct3D9.Texture pdataTEX_v;
            internal SharpDX.Direct3D9.Texture pdataTEX_t;
            internal SharpDX.Direct3D9.Texture pdataTEX_b;
    
            internal double xMin;
            internal double xMax;
            internal double YMin;
            internal double yMax;
            internal double xMin1;
            internal double xMax1;
            internal double yMin1;
            internal double yMax1;
            internal int lod;
            internal int lodStep;
            internal int maxLod;
            internal int maxLodStep;
            internal int oldLodStep;
            internal int lockReadingData;
            internal Matrix mtxWorld;
            internal Matrix mtxView;
            internal Matrix mtxProjection;
            internal int grdColumns = -1;
            internal int grdRows    = -1;
            internal DRAROVEL_Extent exExtent;
            internal DRAROVEL_Extent normExt;
            internal DRAROVEL_Extent scrExtent;
            internal DRAROVEL_Extent mapExtent;
            internal DRAROVEL_Extent traceExtent;
            internal DRAROVEL_Extent gridsExt;
            internal double xDemSize;
            internal double yDemSize;
            internal double nxDemSize;
            internal double nyDemSize;
            internal double wndXSize;
    
            internal float[][] arGrid_r;
            internal float[][] arGrid_w;
            internal Bitmap arBitmap;
            internal Bitmap arBitmap_w;
            internal double zMin;
            internal double zDelta;
            internal double noDataValue;
            internal double grdRatio;
            internal double scrRatio;
            internal double adjustRatio;
            internal double xxMin;
            internal double xxMax;
            internal double yyMin;
            internal double yyMax;
    
            internal MemoryStream bmpRough;
            internal MemoryStream bmpDetail;
            internal MemoryStream bmpWall;
            internal double baseSize;
            internal DRAROVEL_Extent detailExtent;
            internal DRAROVEL_Extent roughExtent;
            internal DRAROVEL_Extent vectExtent;
            internal DRAROVEL_Extent cutVectExtentV;
            internal DRAROVEL_Extent cutVectExtentL;
            internal double maxExt;
            internal bool noDem;
            internal bool noImg;
            internal bool noRoof;
            internal bool noWall;
            internal Object polyRoof;
            internal DRAROVEL_ShapeType srcShpType;
            internal DRAROVEL_Point3D cameraPosition;
            internal DRAROVEL_Point3D cameraRotation;
            internal double cameraFocus;
            internal double cameraViewAngle;
            internal double cameraHalfViewAngle;
            internal DRAROVEL_Point3D cameraPositionEx;
            internal bool errorTreatment;
    
            internal int windowWidth;
            internal int windowHeight;
            internal DRAROVEL_Point sunPosition;
            internal T_triangleListBuffer vTLBufCR;
            internal T_triangleListBuffer vTLBufCW;
            internal T_triangleListBuffer2 vTLBufTR;
            internal T_triangleListBuffer2 vTLBufTW;
            /// <summary>
            /// Textured triangle list that addWallMeshTile copies into each new wall mesh, taking
            /// NumPoints vertices from the start of TriLst.
            /// </summary>
            internal T_triangleListBuffer1 wTLBufT;
            internal T_pointBuffer wPBuf;
            internal T_pointListBuffer wPLBuf;
            /// <summary>
            /// Source buffers of the two TIN builders: the textured list goes to addTinMeshTileT
            /// and the colour-only list to addTinMeshTileC.
            /// </summary>
            internal T_triangleListBuffer1 tinBufT;
            internal T_triangleListBuffer tinBufC;
            internal T_triangleListBuffer mpatchBufC;
            internal T_triangleListBuffer2 mpatchBufT;
    
            internal long timeStart;
            internal long timeEnd;
            internal int shpNo;
            internal float defaultZ;
            internal bool demWallMode;
            internal double minBasement;
            internal double minBasement1;
            /// <summary>
            /// Its Transparency value, read as a percentage, is what the TIN builders scale into
            /// the per-tile byte stored in transpInfo, so it must be set before they run.
            /// </summary>
            internal DRAROVEL_LayerVector currentVL;
            internal int leftColumn;
            internal bool bTrace;
            internal double origOffset;
            internal DRAROVEL_Viewer3DViewRestriction viewRestriction;
            internal System.Drawing.Rectangle detWnd;
    
            internal bool firstRowFound;
            internal T_vectorLayerInfo[] curVL;
            internal int[] curVLlist;
            internal T_demLayerInfo[] curDem;
            internal int curVLSize;
            internal int curVLListSize;
            internal int curDemSize;
            internal DRAROVEL_Viewer3DTransparencyPriority transpPrior;
            internal bool allowDemTransp;
            internal bool arBmp;
            internal bool ouBmp;
            internal bool tinBmp;
            internal Bitmap curTxt;
            internal double markerLgth;
            internal bool texDir;
            internal bool texMode;
            internal int ambColor;
            internal bool reRenderCall;
            internal bool inPaint;
            internal Object shpLst;
            internal double pixSize;
            internal bool wasReferenceSet;
            internal bool mustAdjust;
            internal double pixelSize3D;
            internal double heightRange;
            internal double heightRangeMin;
            internal double heightRangeMax;
    
            internal double gisZoom;
            internal double gisScale;
            internal double gisCSzUnit;
            internal double unitDistance;
            internal double projFactor;
            internal double projMFactor;
            internal bool drawStrip;
            internal EventHandler FOnUpdate;
            /// <summary>
            /// Handler called by doPaintException; while it is null no exception is reported,
            /// though pending messages are still pumped.
            /// </summary>
            internal DRAROVEL_PaintExceptionEvent FOnPaintException;
            internal int uponHandleChange = 1;
            internal int bufSelInfoCounter = 0;
            internal T_bufSelInfo[] arBufSelInfo;
            internal int vectorTilesInfoCounter = 0;
            internal T_vectorTilesInfo[] arVectorTilesInfo;
            /// <summary>
            /// Each builder raises its counter and then sets the matching array's length to it, so
            /// the newest mesh sits at counter - 1.
            /// </summary>
            internal Mesh[] meshDemTiles;
            internal int meshDemTilesCounter = 0;
            internal int meshDemDetailIndex  = 0;
            internal Mesh[] meshWallTiles;
            internal int meshWallTilesCounter = 0;
    
            /// <summary>
            /// The C arrays hold meshes whose vertices have position, normal and diffuse colour
            /// only, and the T arrays add one texture coordinate set.
            /// </summary>
            internal Mesh[] meshTinTilesC;
            internal int meshTinTilesCounterC = 0;
            internal Mesh[] meshTinTilesT;
            internal int meshTinTilesCounterT = 0;
    
            internal Mesh[] meshMPatchTilesC;
            internal int meshMPatchTilesCounterC = 0;
            internal Mesh[] meshMPatchTilesT;
            internal int meshMPatchTilesCounterT = 0;
            internal T_texTileInfo[][] mpatchTileInfo;
            internal int mpatchSubsetCounter = 0;
    
            internal float[][] arVectPolyRoofC;
            internal int arVectPolyRoofCounterC = 0;
            internal float[][] arVectPolyRoofT;
            internal int arVectPolyRoofCounterT = 0;
    
            internal Mesh[] meshVectTilesCR;
            internal int meshVectTilesCounterCR = 0;
    
            internal Mesh[] meshVectTilesCW;
            internal int meshVectTilesCounterCW = 0;
    
            internal Mesh[] meshVectTilesTR;
            internal int meshVectTilesCounterTR = 0;
    
            internal Mesh[] meshVectTilesTW;
            internal int meshVectTilesCounterTW = 0;
    
            internal T_vectTileInfo[] meshLineTiles;
            internal int meshLineTilesCounter = 0;
            internal T_vectTileInfo[] meshPointTiles;
            internal int meshPointTilesCounter = 0;
    
            internal T_texTileInfo[][] meshTileInfoR;
            internal T_texTileInfo[][] meshTileInfoW;
    
            internal Texture curMeshTexR;
            internal Texture curMeshTexW;
            internal int curMeshSubset = 0;
            internal int lastMeshSubsetR = 0;
            internal int lastMeshSubsetW = 0;
            internal bool demMeshExists = false;
    
            internal T_labelInfo[] labelInfo;
            internal T_meshTranspInfo transpInfo;
    
            internal bool firstScene = true;
            internal bool updateVector = true;
            internal bool bMustReRender = false;
            internal bool bPartialUpdate = false;
            internal double lastRadius;
            internal double lastTurn;
            internal double lastFly;
            internal double lastScaleZ;
            internal bool shpIsTin;
            internal bool bLightVector;
            internal bool falseMultiPatch;
            internal bool newTransform = false;
            internal bool ChangeRotationPoint = false;
            internal UInt32 anisotropy_factor;
    
            //! .endcond
        #endregion Private

        private void doPaintException( string
            offset                                     , Exception         P
        )
        {
            // The else belongs to the inner if, so nothing is reported when no handler is set. An
            // EGIS_PaintException is passed through unchanged, and any other exception is first
            // wrapped in a new EGIS_PaintException together with the offset string.
            if( FOnPaintException != null )
                if ( P is EGIS_PaintException )
                    FOnPaintException( this, new DRAROVEL_PaintExceptionArgs(
                                                     P as EGIS_PaintException
                                            ) );
                else
                    FOnPaintException( this, new DRAROVEL_PaintExceptionArgs(
                                                     new EGIS_PaintException(
                                                         offset, P
                                                     )
                                            ) );

            // Runs whether or not a handler exists, and lets queued window messages be processed;
            // those messages can re-enter event handlers before this method returns.
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Builds one DEM tile from a triangle strip held in aLst starting at index aCount: aIndex
        /// triangles over aIndex + 2 vertices, re-indexed as a triangle list. It then draws the
        /// tile and records it with _addMeshTile. It returns the failing D3DX code, or the
        /// DrawSubset result otherwise.
        /// </summary>
        private int addDemMeshTile(
      ref T_textureVertex[] aLst  ,
      int                      aCount,
      int                      aIndex
    )
    {
        int I;
        int J;
        int l;
        SharpDX.DataStream DataStream;
        SharpDX.DataStream DataStream2;
        ushort[] Buffer;
          int M;
          int N;
          int m1;
          int p1;
          SharpDX.Result hRet;

          // Grows the array by one and builds into the new last slot I.
          meshDemTilesCounter++;
          LorlaRel.RTL.__Global.SetLength( ref meshDemTiles, meshDemTilesCounter );
          I = meshDemTilesCounter - 1;

          // The face count comes first and the vertex count second: a strip of aIndex triangles
          // needs aIndex + 2 vertices, so 4 triangles use 6. The T_textureVertex values are
          // written raw into this position, normal, diffuse and one-texture format, so the
          // struct's layout has to agree with it.
          m1 = LorlaRel.D3D.__Global.D3DXCreateMeshFVF( aIndex,
                                           aIndex + 2,
                                           SharpDX.Direct3D9.MeshFlags.SystemMemory,
                                           SharpDX.Direct3D9.VertexFormat.Position
                                           | SharpDX.Direct3D9.VertexFormat.Normal
                                           | SharpDX.Direct3D9.VertexFormat.Diffuse
                                           | SharpDX.Direct3D9.VertexFormat.Texture1,
                                           pD3DDevice,
                                           out meshDemTiles[I]
                                         );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          // M is the vertex count of the new mesh, aIndex + 2, and it fixes how many entries of
          // aLst are copied.
          M = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshDemTiles[I] );
          m1 = LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(
                                            meshDemTiles[I],
                                            SharpDX.Direct3D9.LockFlags.NoSystemLock,
                                            out DataStream
                                          );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          DataStream.Seek( 0, System.IO.SeekOrigin.Begin );
          // Copies M vertices starting at aLst[aCount], so aLst must hold at least aCount + aIndex
          // + 2 entries.
          DataStream.WriteRange<T_textureVertex>( aLst, aCount, M );
          hRet = meshDemTiles[I].UnlockVertexBuffer( );
          m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          N = LorlaRel.D3D.ID3DXMeshExtender.GetNumFaces( meshDemTiles[I] );

          m1 = LorlaRel.D3D.ID3DXMeshExtender.LockIndexBuffer(
                                            meshDemTiles[I],
                                            SharpDX.Direct3D9.LockFlags.NoSystemLock,
                                            out DataStream2
                                          );
          // Reads the index buffer only to get an array of the right size, three indices per face;
          // every entry is overwritten below.
          Buffer = DataStream2.ReadRange<ushort>( 3 * N );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          p1 = 0;
          l = 0;
          // Face J uses strip vertices J, J+1 and J+2. Even faces list them with the last two
          // swapped and odd faces in plain order, which cancels the strip's alternating
          // orientation. Faces 0, 1 and 2 become (0,2,1), (1,2,3) and (2,4,3), all with the same
          // winding.
          for ( J = 0 ; J <= N - 1 ; J++ )
          {
            if ( l % 2 == 0 )
            {
                Buffer[ p1 + 0 ] = (ushort)l;
                Buffer[ p1 + 1 ] = (ushort)( l + 2 );
                Buffer[ p1 + 2 ] = (ushort)( l + 1 );
            }
            else
            {
                Buffer[ p1 + 0 ] = (ushort)l;
                Buffer[ p1 + 1 ] = (ushort)( l + 1 );
                Buffer[ p1 + 2 ] = (ushort)( l + 2 );
            }
            p1 += 3;
            l++;
          }
          // Rewinds first, because reading the indices moved the stream position to the end.
          DataStream2.Seek( 0, System.IO.SeekOrigin.Begin );
          DataStream2.WriteRange<ushort>( Buffer );
          hRet = meshDemTiles[I].UnlockIndexBuffer( );
          m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          // Draws the tile at once; this result becomes the return value without going through
          // handleMeshError.
          hRet = meshDemTiles[I].DrawSubset( 0 ); m1 = hRet.Code;


          // Registers the tile with code 5; the wall builder passes 6, and the TIN and colour
          // builders make no such call.
          _addMeshTile( 5, 0, 0 );

         return m1;
        }

        /// <summary>
        /// Turns the shared wall triangle list in wTLBufT into a new mesh in meshWallTiles, then
        /// draws it and registers it through _addMeshTile. It follows the same create, fill and
        /// unlock steps as the DEM builder, but the vertices are already separate triangles and
        /// need no strip conversion.
        /// </summary>
        private int addWallMeshTile(
      int    aVertexCount
    )
    {
        int M;
        int I;
        int J;
        int l;
        SharpDX.DataStream DataStream;
        SharpDX.DataStream DataStream2;
        ushort[] Buffer;
          SharpDX.Result hRet;
          int m1;

          meshWallTilesCounter++;
          LorlaRel.RTL.__Global.SetLength( ref meshWallTiles, meshWallTilesCounter );
          I = meshWallTilesCounter - 1;
          // D3DXCreateMeshFVF is given the number of faces first and then the number of vertices:
          // aVertexCount triangles of three vertices each, all of them indexed below.
          m1 = LorlaRel.D3D.__Global.D3DXCreateMeshFVF( aVertexCount,
                                           aVertexCount * 3,
                                            SharpDX.Direct3D9.MeshFlags.SystemMemory,
                                            SharpDX.Direct3D9.VertexFormat.Position
                                            | SharpDX.Direct3D9.VertexFormat.Normal
                                            | SharpDX.Direct3D9.VertexFormat.Diffuse
                                            | SharpDX.Direct3D9.VertexFormat.Texture1,
                                           pD3DDevice,
                                           out meshWallTiles[I]
                                         );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          M = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshWallTiles[I] ); m1 = LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer( meshWallTiles[I], SharpDX.Direct3D9.LockFlags.NoSystemLock, out DataStream );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          DataStream.Seek( 0, System.IO.SeekOrigin.Begin );
          // Copies wTLBufT.NumPoints vertices from the start of TriLst into a buffer sized for
          // aVertexCount * 3, so NumPoints must not be larger than that.
          DataStream.WriteRange<T_textureVertex>( wTLBufT.TriLst, 0, wTLBufT.NumPoints );
          hRet = meshWallTiles[I].UnlockVertexBuffer( ); m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          // M is the last triangle number, so the loop below runs aVertexCount times.
          M = aVertexCount - 1;
          m1 = LorlaRel.D3D.ID3DXMeshExtender.LockIndexBuffer( meshWallTiles[I], SharpDX.Direct3D9.LockFlags.NoSystemLock, out DataStream2 );
          Buffer = DataStream2.ReadRange<ushort>( 3 * aVertexCount );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          l = 0;
          // Vertices come in groups of three, so triangle J uses 3J, 3J+1 and 3J+2 with the last
          // two swapped to reverse the winding: triangle 1 becomes (3,5,4). Here l serves both as
          // the position in the index buffer and as the first vertex.
          for ( J = 0 ; J <= M ; J++ )
          {
              Buffer[ l + 0 ] = (ushort)l;
              Buffer[ l + 1 ] = (ushort)( l + 2 );
              Buffer[ l + 2 ] = (ushort)( l + 1 );

              l += 3;
          }
          DataStream2.Seek( 0, System.IO.SeekOrigin.Begin );
          DataStream2.WriteRange<ushort>( Buffer );
          hRet = meshWallTiles[I].UnlockIndexBuffer( ); m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          hRet = meshWallTiles[I].DrawSubset( 0 ); m1 = hRet.Code;

        // Registers the drawn wall tile with code 6, after the draw and whatever its result.
        _addMeshTile( 6, 0, 0 );
         return m1;
        }

        /// <summary>
        /// Builds a colour-only TIN tile from tinBufC, with vertices of position, normal and
        /// diffuse colour to match T_colorVertex. Like the wall builder it uses separate triangles
        /// with swapped winding and draws subset 0. It does not call _addMeshTile, and stores the
        /// tile's transparency in transpInfo.TCT instead.
        /// </summary>
        private int addTinMeshTileC(
            int aVertexCount
          )
        {
          int M;
          int I;
          int J;
          int mapIndex;
          int l;
          SharpDX.DataStream DataStream;
          SharpDX.DataStream DataStream2;
          ushort[] Buffer;
          SharpDX.Result hRet;
          int m1;


          meshTinTilesCounterC++;
          LorlaRel.RTL.__Global.SetLength( ref meshTinTilesC, meshTinTilesCounterC );
          I = meshTinTilesCounterC - 1;
          m1 = LorlaRel.D3D.__Global.D3DXCreateMeshFVF( aVertexCount,
                                           aVertexCount * 3,
                                            SharpDX.Direct3D9.MeshFlags.SystemMemory,
                                            SharpDX.Direct3D9.VertexFormat.Position
                                            | SharpDX.Direct3D9.VertexFormat.Normal
                                            | SharpDX.Direct3D9.VertexFormat.Diffuse,
                                           pD3DDevice,
                                           out meshTinTilesC[I]
                                         );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          // Keeps one byte per tile at the mesh's own index: the percentage is scaled to 0..255
          // and truncated, so 40 gives 102 and 50 gives 127 (127.5 truncated).
          LorlaRel.RTL.__Global.SetLength( ref transpInfo.TCT, meshTinTilesCounterC );
          transpInfo.TCT[I] = (UInt32)LorlaRel.RTL.__Global.
                                           Trunc( currentVL.Transparency / 100.0 * 255 );

          M = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshTinTilesC[I] );
          m1 = LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(
                                            meshTinTilesC[I],
                                            SharpDX.Direct3D9.LockFlags.NoSystemLock,
                                            out DataStream
                                          );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          DataStream.Seek( 0, System.IO.SeekOrigin.Begin );
          // Copies all NumPoints colour vertices of tinBufC, a count that must fit the
          // aVertexCount * 3 slots of the mesh.
          DataStream.WriteRange<T_colorVertex>( tinBufC.TriLst, 0, tinBufC.NumPoints );
          hRet = meshTinTilesC[I].UnlockVertexBuffer( ); m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          M       = aVertexCount - 1;
          m1 = LorlaRel.D3D.ID3DXMeshExtender.LockIndexBuffer( meshTinTilesC[I], SharpDX.Direct3D9.LockFlags.NoSystemLock, out DataStream2 );

          Buffer = DataStream2.ReadRange<ushort>( 3 * aVertexCount );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          mapIndex = 0;
          l = 0;
          // Same flipped-winding triangle list as the wall builder, with mapIndex and l moving
          // forward by 3 together: triangle 2 becomes (6,8,7).
          for ( J = 0 ; J <= M ; J++ )
          {
              Buffer[ mapIndex + 0 ] = (ushort)l;
              Buffer[ mapIndex + 1 ] = (ushort)( l + 2 );
              Buffer[ mapIndex + 2 ] = (ushort)( l + 1 );

              mapIndex += 3;
              l += 3;
          }
          DataStream2.Seek( 0, System.IO.SeekOrigin.Begin );
          DataStream2.WriteRange<ushort>( Buffer );
          hRet = meshTinTilesC[I].UnlockIndexBuffer( ); m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          // The draw result is returned as is, with no handleMeshError call.
          hRet = meshTinTilesC[I].DrawSubset( 0 ); m1 = hRet.Code;

          return m1;
        }

        /// <summary>
        /// Textured counterpart of addTinMeshTileC, with the same steps. The mesh format adds one
        /// texture coordinate set, the vertices come from tinBufT as T_textureVertex, and the
        /// transparency byte goes to transpInfo.TTT.
        /// </summary>
        private int addTinMeshTileT(
            int aVertexCount
          )
        {
        int I;
        int J;
        int M;
        int mapIndex;
        int l;
        SharpDX.DataStream DataStream;
        SharpDX.DataStream DataStream2;
        ushort[] Buffer;
        SharpDX.Result hRet;
          int m1;

          meshTinTilesCounterT++;
          LorlaRel.RTL.__Global.SetLength( ref meshTinTilesT, meshTinTilesCounterT );
          I = meshTinTilesCounterT - 1;
          m1 = LorlaRel.D3D.__Global.D3DXCreateMeshFVF( aVertexCount,
                                           aVertexCount * 3,
                                            SharpDX.Direct3D9.MeshFlags.SystemMemory,
                                            SharpDX.Direct3D9.VertexFormat.Position
                                            | SharpDX.Direct3D9.VertexFormat.Normal
                                            | SharpDX.Direct3D9.VertexFormat.Diffuse
                                            | SharpDX.Direct3D9.VertexFormat.Texture1,
                                           pD3DDevice,
                                           out meshTinTilesT[I]
                                         );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          LorlaRel.RTL.__Global.SetLength( ref transpInfo.TTT, meshTinTilesCounterT );
          transpInfo.TTT[I] = (UInt32)LorlaRel.RTL.__Global.
                                            Trunc( currentVL.Transparency / 100.0 * 255 );

          M = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshTinTilesT[I] );
          m1 = LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(
                                            meshTinTilesT[I],
                                            SharpDX.Direct3D9.LockFlags.NoSystemLock,
                                            out DataStream
                                          );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          DataStream.Seek( 0, System.IO.SeekOrigin.Begin );
          DataStream.WriteRange<T_textureVertex>( tinBufT.TriLst, 0, tinBufT.NumPoints );
          hRet = meshTinTilesT[I].UnlockVertexBuffer( ); m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          m1 = LorlaRel.D3D.ID3DXMeshExtender.LockIndexBuffer( meshTinTilesT[I], SharpDX.Direct3D9.LockFlags.NoSystemLock, out DataStream2 );
          Buffer = DataStream2.ReadRange<ushort>( 3 * aVertexCount );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          mapIndex = 0;
          l = 0;
          // M is reset here because it still held the vertex count from GetNumVertices.
          M = aVertexCount - 1;
          for ( J = 0 ; J <= M ; J++ )
          {
              Buffer[ mapIndex + 0 ] = (ushort)l;
              Buffer[ mapIndex + 1 ] = (ushort)( l + 2 );
              Buffer[ mapIndex + 2 ] = (ushort)( l + 1 );
              mapIndex += 3;

              l += 3;
          }
          DataStream2.Seek( 0, System.IO.SeekOrigin.Begin );
          DataStream2.WriteRange<ushort>( Buffer );
          hRet = meshTinTilesT[I].UnlockIndexBuffer( ); m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
          hRet = meshTinTilesT[I].DrawSubset( 0 ); m1 = hRet.Code;

          return m1;
        }

        /// <summary>
        /// Generic colour-mesh builder. The caller passes its counter and mesh array by ref, so one
        /// method serves several tile sets, and buf supplies X triangles of T_colorVertex. Besides
        /// the usual vertex and index filling, it splits the faces into two attribute subsets by
        /// alpha. It neither draws nor registers the mesh.
        /// </summary>
        private int addColorMeshTile(
      ref int                     n            ,
      ref SharpDX.Direct3D9.Mesh[] meshTilesBufor,
      ref T_triangleListBuffer    buf          ,
      int                         X ) {
         int l ;
        int I;
        int tt;
        int j;
        int M;
        SharpDX.DataStream DataStream;
        SharpDX.DataStream DataStream2;
        SharpDX.DataStream DataStream3;
        ushort[] Buffer;
        byte b;
        uint[] AttributeBuffer;
        SharpDX.Result hRet;
        int m1;

          // Because n and meshTilesBufor are ref parameters, the caller's own counter and array
          // are the ones that grow by one here.
          n++;

          LorlaRel.RTL.__Global.SetLength( ref meshTilesBufor, n );
          I = n-1;

          m1 = LorlaRel.D3D.__Global.D3DXCreateMeshFVF( X,
                                           X*3,
                                           SharpDX.Direct3D9.MeshFlags.SystemMemory,
                                           SharpDX.Direct3D9.VertexFormat.Position
                                           | SharpDX.Direct3D9.VertexFormat.Normal
                                           | SharpDX.Direct3D9.VertexFormat.Diffuse,
                                           pD3DDevice,
                                           out meshTilesBufor[I]
                                         );
         if ( m1 != 0 ) { handleMeshError( ); return m1; }

         j = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshTilesBufor[I] );
         m1 = LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(
                                           meshTilesBufor[I],
                                           SharpDX.Direct3D9.LockFlags.NoSystemLock,
                                           out DataStream
                                         );
         if ( m1 != 0 ) { handleMeshError( ); return m1; }

         DataStream.Seek( 0, System.IO.SeekOrigin.Begin );
         DataStream.WriteRange<T_colorVertex>( buf.TriLst, 0, buf.NumPoints );
         hRet = meshTilesBufor[I].UnlockVertexBuffer( ); m1 = hRet.Code;
         if ( m1 != 0 ) { handleMeshError( ); return m1; }

         m1 = LorlaRel.D3D.ID3DXMeshExtender.LockIndexBuffer(
                                                  meshTilesBufor[I],
                                                  SharpDX.Direct3D9.LockFlags.NoSystemLock,
                                                  out DataStream2
                                                );
          // Sized at three 16-bit indices per face and fully overwritten below.
          Buffer = DataStream2.ReadRange<ushort>( 3 * X );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }
         tt = 0;
         l  = 0;
         M  = X - 1;
         // Indices are stored as 16-bit values, so vertex numbers above 65535 cannot be reached;
         // with three vertices per triangle that is at most 21845 triangles per tile.
         for ( j= 0 ; j <= M ; j++ ){
               Buffer[ tt + 0 ] = ( ushort )l;
               Buffer[ tt + 1 ] = ( ushort )( l+2 );
               Buffer[ tt + 2 ] = ( ushort )( l+1 );
               tt += 3;
            l += 3;
            }
          DataStream2.Seek( 0, System.IO.SeekOrigin.Begin );
          DataStream2.WriteRange<ushort>( Buffer );
          hRet = meshTilesBufor[I].UnlockIndexBuffer( ); m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

         // The attribute buffer gives each face a subset id. Discard tells Direct3D the old
         // contents need not be kept, which holds because every entry is set below.
         m1 = LorlaRel.D3D.ID3DXMeshExtender.LockAttributeBuffer(
                                           meshTilesBufor[I],
                                           SharpDX.Direct3D9.LockFlags.Discard,
                                           out DataStream3
                                         );
          AttributeBuffer = DataStream3.ReadRange<uint>( X );
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

          M = X-1;
          // A face's subset comes from the alpha byte, the top 8 bits of Color, of its first
          // vertex TriLst[3j]; the other two vertices are not looked at. Alpha 255 puts the face
          // in subset 0 and any lower alpha in subset 1, so 0xFF00FF00 gives 0 and 0x8000FF00
          // gives 1.
          for ( j= 0 ; j <= M ; j++ )
          {
              b = (byte)( buf.TriLst[ j*3 ].Color >> 24 );
              if ( b == 255 ) AttributeBuffer[ j ] = 0;
              else AttributeBuffer[ j ] = 1;
          }
          DataStream3.Seek( 0, System.IO.SeekOrigin.Begin );
          DataStream3.WriteRange<uint>( AttributeBuffer );
          hRet = meshTilesBufor[I].UnlockAttributeBuffer( ); m1 = hRet.Code;
          if ( m1 != 0 ) { handleMeshError( ); return m1; }

        // Returns 0 when every step succeeded; with no draw here, this is the
        // UnlockAttributeBuffer result.
        return m1;
        }

    }
}
//! .endif
//! .endif
