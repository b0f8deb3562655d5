/*
 * Draws the viewer's tile meshes through a Direct3D 9 device and provides the helpers that drawing
 * needs. Each render method binds one of two shared vertex buffers (colour or textured) with a
 * matching vertex format. For each tile it reads that tile's entry in the transparency tables to
 * choose alpha blending, then draws mesh subsets. Line and point tiles are first copied into the
 * colour buffer through the lock and unlock helpers. The remaining members decide when a redraw is
 * due, convert sizes to pixels, map between screen and map coordinates with the view, projection
 * and world matrices, measure vertex ranges, derive the vertical unit from the coordinate system
 * and release held objects.
 */
namespace LorlaRel.NDK
{
    using System;
using LorlaRel.RTL;
using System.Windows.Forms;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using LorlaRel.D3D;
using SharpDX.Direct3D9;
using System.Runtime;


    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
		/// <summary>
		/// Draws the colour patch tiles first and the textured patch tiles second; each group is
		/// skipped when its counter is zero. A transparency value of 255 means opaque, so blending
		/// is switched off; any other value enables diffuse alpha blending.
		/// </summary>
		private unsafe void renderMPatchTiles()
		{
			if ( meshMPatchTilesCounterC > 0 )
			{
				pD3DDevice.SetStreamSource( 0, cdataVB, 0, sizeof( T_colorVertex ) ) ;
				LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse );
				pD3DDevice.SetTexture( 0, null );

				for ( int i = 0; i < ( meshMPatchTilesCounterC ); i ++ )
				{
					if( transpInfo.MPC[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}
					// Subset 0 is drawn with the tile's own blend choice, while subset 1 is always
					// drawn blended; blending is switched off afterwards so the next tile starts
					// from an opaque state.
					meshMPatchTilesC[i].DrawSubset( 0 ) ;
					SetDiffuseAlphaBlend() ;
					meshMPatchTilesC[i].DrawSubset( 1 ) ;

					pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					
				}
				pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
			}


			if( meshMPatchTilesCounterT > 0 )
			{

				pD3DDevice.SetStreamSource( 
					0,
					pdataVB, 
					0, 
					sizeof( T_textureVertex )
				) ;
				LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse | VertexFormat.Texture1 );

				pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;

				for ( int i = 0; i < ( meshMPatchTilesCounterT ); i ++ )
				{
					if( transpInfo.MPT[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}

					// A null subset-info array gives jLast of -1, so the inner loop does not run
					// and that tile draws nothing.
					int jLast = ( mpatchTileInfo[i]==null?0:mpatchTileInfo[i].Length ) - 1;
					
					for ( int j = 0; j < ( jLast + 1 ); j ++ )
					{
						switch( mpatchTileInfo[i][j].Transp )
						{
							// Each subset carries its own transparency code, which sets the blend
							// state immediately before that subset is drawn.
							case 255		: 
								pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ; 
								break ;
							// Code 256 blends with the alpha taken from the texture (source alpha
							// over inverse source alpha) instead of from the diffuse colour.
							case 256		: 
								pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 1) ;
								pD3DDevice.SetRenderState( RenderState.SourceBlend, (int)Blend.SourceAlpha ) ;
								pD3DDevice.SetRenderState( RenderState.DestinationBlend, (int)Blend.InverseSourceAlpha ) ;

								pD3DDevice.SetTextureStageState( 0, TextureStage.AlphaArg1, (int)TextureArgument.Texture ) ;
								break ;
							default			: 
								SetDiffuseAlphaBlend() ;								
								break ;
						}

						// Subset j is paired with entry j of the info array, so the array order
						// must match the mesh's subset order.
						pD3DDevice.SetTexture( 0, mpatchTileInfo[i][j].Tex ) ;
						meshMPatchTilesT[i].DrawSubset( j ) ;					
					}

					
				}
			}
		
		}

		/// <summary>
		/// Each line tile is written over the start of the shared colour buffer and drawn before
		/// the next tile replaces it, so the buffer only ever holds one tile at a time.
		/// </summary>
		private unsafe void renderLineTiles()
		{
			SharpDX.DataStream stream = null ;
			T_colorVertex[] noVertices = null ;

			pD3DDevice.SetStreamSource( 
				0,
				cdataVB, 
				0, 
				sizeof( T_colorVertex )
			) ;
			LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse );

			if ( meshLineTilesCounter > 0 )
			{
				for ( int i = 0; i < ( meshLineTilesCounter ); i ++ )
				{
					// The unlock call receives a null array, so it adds no extra copy; the tile's
					// vertices reach the buffer only through the stream write above.
					lockColorVB( ref stream ) ;
					int last = meshLineTiles[i].Count;
					stream.WriteRange( meshLineTiles[i].Buffer ) ;
					unlockColorVB( ref stream, ref noVertices ) ;

					if( transpInfo.LT[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}

					// A line list uses two vertices per line, so the count is halved and
					// truncated; for example, 7 vertices give 3 lines and the odd vertex is
					// ignored.
					LorlaRel.D3D.IDirect3DDevice9Extender.DrawPrimitive( pD3DDevice, PrimitiveType.LineList, 0u, (uint)LorlaRel.RTL.__Global.Trunc(last/2.0));					

				}
			}
		}

		/// <summary>
		/// Works like the line-tile pass, except that each vertex is drawn as one point, so the
		/// primitive count equals the vertex count.
		/// </summary>
		private unsafe void renderPointTiles()
		{
			SharpDX.DataStream stream = null ;
			T_colorVertex[] noVertices = null ;

			pD3DDevice.SetStreamSource( 
				0,
				cdataVB, 
				0, 
				sizeof( T_colorVertex )
			) ;
			LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse );

			if ( meshPointTilesCounter > 0 )
			{
				for ( int i = 0; i < ( meshPointTilesCounter ); i ++ )
				{
					lockColorVB( ref stream ) ;
					int last = meshPointTiles[i].Count;
					stream.WriteRange( meshPointTiles[i].Buffer ) ;
					unlockColorVB( ref stream, ref noVertices ) ;

					if( transpInfo.PT[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}

					LorlaRel.D3D.IDirect3DDevice9Extender.DrawPrimitive( pD3DDevice, PrimitiveType.PointList, 0u, (uint)last);					

				}
			}
		}

		/// <summary>
		/// Draws four groups in a fixed order: colour R, colour W, textured R and textured W. Each
		/// group is skipped when its counter is zero.
		/// </summary>
		private unsafe void renderVectTiles()
		{
			if ( meshVectTilesCounterCR > 0 )
			{

				pD3DDevice.SetStreamSource( 
					0,
					cdataVB, 
					0, 
					sizeof( T_colorVertex )
				) ;
				LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse );
				pD3DDevice.SetTexture( 0, null ) ;

				for ( int i = 0; i < ( meshVectTilesCounterCR ); i ++ )
				{
					// Colour vector meshes keep an opaque version in subset 0 and a blended
					// version in subset 1, so the transparency value chooses which single subset
					// is drawn.
					int j = 0;
					if( transpInfo.PCTR[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
						j = 1;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}
					meshVectTilesCR[i].DrawSubset( j ) ;
				}
			}

			if ( meshVectTilesCounterCW > 0 )
			{

				pD3DDevice.SetStreamSource( 
					0,
					cdataVB, 
					0, 
					sizeof( T_colorVertex )
				) ;
				LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse );
				pD3DDevice.SetTexture( 0, null ) ;
				

				for ( int i = 0; i < ( meshVectTilesCounterCW ); i ++ )
				{
					int j = 0;
					if( transpInfo.PCTW[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
						j = 1;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}
					meshVectTilesCW[i].DrawSubset( j ) ;
				}
			}


			if ( meshVectTilesCounterTR > 0 )
			{

				pD3DDevice.SetStreamSource( 
					0,
					pdataVB, 
					0, 
					sizeof( T_textureVertex )
				) ;
				LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse | VertexFormat.Texture1 );

				

				for ( int i = 0; i < ( meshVectTilesCounterTR ); i ++ )
				{
					if( transpInfo.PTTR[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}

					// Textured vector tiles draw one subset per info entry, each with its own
					// texture, under the blend state chosen for the whole tile.
					int jLast = ( meshTileInfoR[i]==null?0:meshTileInfoR[i].Length ) - 1;

					for ( int j = 0; j < ( jLast + 1 ); j ++ )
					{
						pD3DDevice.SetTexture( 0, meshTileInfoR[i][j].Tex ) ;
						meshVectTilesTR[i].DrawSubset( j ) ;					
					}
				}
			}

			if ( meshVectTilesCounterTW > 0 )
			{

				pD3DDevice.SetStreamSource( 
					0,
					pdataVB, 
					0, 
					sizeof( T_textureVertex )
				) ;
				LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse | VertexFormat.Texture1 );


				for ( int i = 0; i < ( meshVectTilesCounterTW ); i ++ )
				{
					if( transpInfo.PTTW[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}

					int jLast = ( meshTileInfoW[i]==null?0:meshTileInfoW[i].Length ) - 1;

					for ( int j = 0; j < ( jLast + 1 ); j ++ )
					{
						pD3DDevice.SetTexture( 0, meshTileInfoW[i][j].Tex ) ;
						meshVectTilesTW[i].DrawSubset( j ) ;					
					}
				}
			}
		}

		/// <summary>
		/// Returns true when a forced redraw is pending, or when the camera has moved far enough
		/// since the last rebuild. Fast mode always returns false unless a redraw is forced.
		/// </summary>
		private bool checkReRender()
		{
			bool bResult = bMustReRender;
			if( bResult )
				return bResult;
			// The 25% threshold applies to the current radius for zoom and to the window width for
			// turn and fly. For example, with dRadius 100 and lastRadius 70 the difference of 30
			// exceeds 25, so the method returns true.
			double factor = 0.25;
			bResult = true;
			if ( bFastMode )
			{
				bResult = false;
				return bResult;
			} 
			if ( ( LorlaRel.RTL.__Global.Abs( lastRadius - dRadius ) > factor * dRadius ) 
				|| ( LorlaRel.RTL.__Global.Abs( lastTurn - dTurn ) > factor * wndXSize )
				|| ( LorlaRel.RTL.__Global.Abs( lastFly - dFly ) > factor * wndXSize 
				|| ( lastScaleZ != zFactor ) )
				)
			{
				// The current camera values become the new reference only when a redraw is
				// triggered, so small moves add up until one of them crosses the threshold.
				lastRadius = dRadius;
				lastTurn = dTurn;
				lastFly = dFly;
				lastScaleZ = zFactor;
				return bResult;
			}
			else
				bResult = false;

			return bResult;
		}


		/// <summary>
		/// Converts an encoded size into pixels: negative values are plain pixel counts, values
		/// beyond plus or minus 1000000000 carry offset sizes, and 0 yields 0.
		/// </summary>
		private int sizeToPixels( int size)
		{
			int rc;
			double dimV;

			if ( size < 0 )
			{
				if( size <= -1000000000 )
				{
					// Values at or below -1000000000 carry an offset size; the remainder, scaled
					// by 100, is divided by the pixel size in X. Example: -1000000500 gives 500 *
					// 100 / pixel size.
					rc = (int)LorlaRel.RTL.__Global.Round(-(size + 1000000000) * 100 / GetPixelSize().X);
				}
			 	else
				{
						// A plain negative size is a pixel count taken as-is; for example, -5
						// gives 5.
						rc = -size;
				}
				
				// An offset size that rounds to 0 is raised to 1 pixel, so a nonzero input never
				// disappears.
				if ( rc == 0 )
					rc = 1;
			}
			else if( size > 0 )
			{
				if( size >= 1000000000 )
				{
					// The offset part is scaled by the 3D scale before the 96/1440 conversion; for
					// example, 1000000300 with a scale of 1 gives 300 * 96 / 1440 = 20.
					dimV = 1d * (size - 1000000000) * GetScale3D() * 96;
					rc = (int)(LorlaRel.RTL.__Global.Round(dimV / 1440));
				}
				else
				{
					// Plain positive values use the same 96/1440 ratio without scaling; anything
					// not above 1440 after multiplying by 96 (size up to 15) becomes 1 pixel, so a
					// nonzero size never yields zero.
					dimV = 1d * size * 96;
					if ( dimV > 1440)
						rc = (int)(LorlaRel.RTL.__Global.Round(dimV / 1440));
					else
						rc = 1;
				}				
			}
			else
				rc = 0;

			return rc;
			
			
		}

		/// <summary>
		/// Returns 0 when the texture buffer unlocks and -1 when the unlock throws; the caller must
		/// have locked pdataVB first.
		/// </summary>
		private int unlockTextureVB( ref SharpDX.DataStream stream, ref T_textureVertex[] vertices)
		{
			// Staged vertices are copied over the start of the locked buffer before
			// unlocking; an empty or null array leaves the buffer contents as written through the
			// stream.
			if ( vertices != null && vertices.Length > 0 )
			{
				// Rewinding to offset 0 makes the staged array overwrite whatever the stream has
				// already written.
				stream.Seek( 0L, System.IO.SeekOrigin.Begin);
				stream.WriteRange( vertices );
			}

			try
			{
				pdataVB.Unlock();
			    return 0;
			}
			catch(System.Exception)
			{
				return -1;
			}
		}

		private int unlockColorVB( ref SharpDX.DataStream stream, ref T_colorVertex[] vertices)
		{
			if ( vertices != null && vertices.Length > 0 )
			{
				stream.Seek( 0L, System.IO.SeekOrigin.Begin ) ;
				stream.WriteRange( vertices );
			}

			try
			{
				cdataVB.Unlock();
				return 0;
			}
			catch(System.Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Locks the whole textured buffer (offset 0, size 0) and hands back a stream for writing.
		/// It returns 0 on success and -1 on failure, and the stream is only usable after a
		/// successful lock.
		/// </summary>
		private int lockTextureVB( ref SharpDX.DataStream stream)
		{			
			try
			{
				LorlaRel.D3D.IDirect3DVertexBuffer9Extender.Lock( pdataVB, 0, 0, out stream, LockFlags.None );
				return 0 ;
			}
			catch(System.Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Colour-buffer counterpart of lockTextureVB; every lock must be matched by unlockColorVB
		/// before the device draws from cdataVB.
		/// </summary>
		private int lockColorVB( ref SharpDX.DataStream stream)
		{			
			try
			{
				LorlaRel.D3D.IDirect3DVertexBuffer9Extender.Lock( cdataVB, 0, 0, out stream, LockFlags.None );
				return 0 ;
			}
			catch(System.Exception)
			{
				return -1;
			}
		}


		/// <summary>
		/// Releases the meshes first, then the roof polygon, timer and texture helper. Any
		/// exception is swallowed, so a failure part way through leaves the later objects unfreed.
		/// </summary>
		private void freeObjects()
		{
			try
			{
				
				releaseMeshes();

				// Each field goes through an object temporary because FreeObject takes a ref
				// object; the result is then cast back into the field.
				object obj = polyRoof;
				__Global.FreeObject( ref obj );
				polyRoof = (object)obj;
				obj = oTimer;
				__Global.FreeObject( ref obj );
				oTimer = (System.Windows.Forms.Timer)obj;
				obj = oTextureHelper;
				__Global.FreeObject( ref obj );
				oTextureHelper = (object)obj;

			}
			catch(System.Exception)
			{

			}
		}

		/// <summary>
		/// A timer tick triggers a full re-render only after at least 1500 ms and when no lock is
		/// held; the timer is then disabled, so it fires once per arming.
		/// </summary>
		private void doOnTimer( object sender, System.EventArgs e)
		{
			// Unsigned subtraction keeps the elapsed time correct even when the tick counter wraps
			// around.
			uint t = LorlaRel.RTL.Windows.GetTickCount() - iTimerLast;
			if ( t < 1500 )
				return;

			if ( !timerLock && (generalLock == 0))
			{
				oTimer.Enabled = false ;
				ReRenderOrg();
			}

			// The reference time is updated even when a lock blocks the re-render, so a blocked
			// tick postpones the next attempt by another 1500 ms.
			iTimerLast = LorlaRel.RTL.Windows.GetTickCount();
        }

		/// <summary>
		/// Casts a ray from the near plane (depth 0) to the far plane (depth 1) through the screen
		/// point and returns the X and Y where it meets the scene plane z = 0.
		/// </summary>
		private DRAROVEL_Point screenToMap3D( System.Drawing.Point pt)
		{
			SharpDX.Vector3 intersection = new SharpDX.Vector3(0.0f, 0.0f, 0.0f);
			SharpDX.Vector3 screenNear = new SharpDX.Vector3(pt.X, pt.Y, 0f);
			SharpDX.Vector3 screenFar = new SharpDX.Vector3(pt.X, pt.Y, 0f + 1f);

			SharpDX.Direct3D9.Viewport lpViewport;
			SharpDX.Vector3 nearPnt;
			SharpDX.Vector3 farPnt;
			SharpDX.Vector3 dirPnt;
			SharpDX.Vector3 pointA = new SharpDX.Vector3(0, 0, 0);
			SharpDX.Vector3 vector2 = new SharpDX.Vector3(0, 0, 1);
			SharpDX.Plane oPlane;
			DRAROVEL_Point res = new DRAROVEL_Point();

			LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out lpViewport ) ;

			// Both unprojections use the same matrices as drawing, so the result matches what is
			// on screen only while those matrices are current.
			LorlaRel.D3D.__Global.D3DXVec3Unproject( out nearPnt, screenNear, lpViewport, mtxProjection, mtxView, mtxWorld);
			LorlaRel.D3D.__Global.D3DXVec3Unproject( out farPnt, screenFar, lpViewport, mtxProjection, mtxView, mtxWorld);

			dirPnt.X = farPnt.X - nearPnt.X ;
			dirPnt.Y = farPnt.Y - nearPnt.Y ;
			dirPnt.Z = farPnt.Z - nearPnt.Z ;

			// Near point plus direction gives the far point; that segment becomes the line passed
			// to the plane intersection.
			SharpDX.Vector3 rayEnd = new SharpDX.Vector3(nearPnt.X + dirPnt.X,nearPnt.Y + dirPnt.Y, nearPnt.Z + dirPnt.Z) ;

			// A plane through the origin with normal +Z is the ground plane z = 0 of the scene.
			LorlaRel.D3D.__Global.D3DXPlaneFromPointNormal(out oPlane, pointA, vector2 );
			LorlaRel.D3D.__Global.D3DXPlaneIntersectLine(out intersection, oPlane, nearPnt, rayEnd );

			res.X = intersection.X ;
			res.Y = intersection.Y ;
			return res ;
		}


		/// <summary>
		/// Converts a map point into scene coordinates, applies the current turn and fly offsets,
		/// and projects the point onto the screen at z = 0.
		/// </summary>
		private System.Drawing.Point mapToScreen3D(DRAROVEL_Point ptg)
		{
			SharpDX.Vector3 vector;
			SharpDX.Vector3 v = new SharpDX.Vector3( 0f, 0f, 0f);
			
			double minX, minY, maxY, maxX, rx, ry, px, py;

			minX = -baseSize;
			maxX = baseSize;
			minY = -baseSize * grdRatio;
			maxY = baseSize * grdRatio;
			// rx and ry convert frame units into scene units so the pan offsets dTurn and dFly can
			// be added in frame space.
			rx = demFrameSize / (2 * baseSize);
			ry = demFrameSize / (2 * maxY);
			// px scales X into 0..demFrameSize across gridsExt; py does the same for Y but
			// inverted, so YMax maps to 0.
			px = demFrameSize * (ptg.X - gridsExt.XMin) / (gridsExt.XMax - gridsExt.XMin) ;
			py = - demFrameSize * (ptg.Y - gridsExt.YMax) / (gridsExt.YMax - gridsExt.YMin);

			// The frame position is stretched into -baseSize..baseSize. For example, a point at
			// the middle of gridsExt with dTurn 0 gives px = demFrameSize / 2, so v.X = 0.
			v.X = (float)(minX + ( px + dTurn * rx) * (maxX - minX) / demFrameSize);
			v.Y = (float)(minY + ( py + dFly * ry) * (maxY - minY) / demFrameSize);
			v.Z = 0;

			SharpDX.Direct3D9.Viewport lpViewport;
			LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out lpViewport ) ;
			// The projected screen coordinates are rounded to the nearest pixel.
			LorlaRel.D3D.__Global.D3DXVec3Project( out vector, v, lpViewport, mtxProjection, mtxView, mtxWorld) ;
			return new System.Drawing.Point( (int)LorlaRel.RTL.__Global.Round(vector.X), (int)LorlaRel.RTL.__Global.Round(vector.Y) )  ;
		}

		/// <summary>
		/// Returns the X/Y bounding box of the first count vertices; count must not exceed the
		/// array length.
		/// </summary>
		private DRAROVEL_Extent getVerticesExtent(T_colorVertex[] vertices, int count)
		{
			double maxX, minX, minY, maxY;

			// Start values near the float limit make the first vertex replace them; with a count of 0
			// the inverted sentinels are returned unchanged.
			minX = 3.4e+38 ;
			minY = 3.4e+38 ;
			maxX = -3.4e+38 ;
			maxY = -3.4e+38 ;

			for ( int i = 0; i <= ( count - 1 ); i ++ )
			{
				if ( minX > vertices[i].P.X )
					minX = vertices[i].P.X ;
				if ( minY > vertices[i].P.Y )
					minY = vertices[i].P.Y ;
				if ( maxX < vertices[i].P.X )
					maxX = vertices[i].P.X ;
				if ( maxY < vertices[i].P.Y )
					maxY = vertices[i].P.Y ;
			}
			return __Global.GisExtent( minX, minY, maxX, maxY ) ;
		}

		/// <summary>
		/// Returns the Z range packed into a point: X holds the minimum Z and Y holds the maximum
		/// Z. With a count of 0, X stays at 3.4e+38 and Y at -3.4e+38.
		/// </summary>
		private DRAROVEL_Point getVerticesZRange(T_colorVertex[] vertices, int count)
		{
			double minZ, maxZ ;
			DRAROVEL_Point res;
			res = new DRAROVEL_Point( );

			minZ = 3.4e+38 ;
			maxZ = -3.4e+38 ;				

			for ( int i = 0; i <= ( count - 1 ); i ++ )
			{
				if ( minZ > vertices[i].P.Z )
					minZ = vertices[i].P.Z ;

				if ( maxZ < vertices[i].P.Z )
					maxZ = vertices[i].P.Z ;
			}

			res.X = minZ ;
			res.Y = maxZ ;
			return res ;
		}

		/// <summary>
		/// Sets unitDistance, zUnit and gisCSzUnit from the horizontal midline of exExtent.
		/// getCSUnitFactor reads unitDistance, so this method must run before it.
		/// </summary>
		private void computeZUnit()
		{
			DRAROVEL_CSProjectedCoordinateSystem prjCS;
			DRAROVEL_CSGeographicCoordinateSystem geoCS;
			double width, baseWidth;
			DRAROVEL_Point ptLeft, ptRight, wgsLeft, wgsRight;
			
			ptLeft = new DRAROVEL_Point();
			ptRight = new DRAROVEL_Point();
			
			// A temporary WGS 1984 geographic system measures the ellipsoid distance across the
			// extent converted to WGS; it is freed straight after use.
			geoCS = new DRAROVEL_CSGeographicCoordinateSystem(4326, @"Longitude / Latitude, WGS 1984", 6326, 8901, 9122);
			DRAROVEL_Extent ex = oGIS.CS.ExtentToWGS( exExtent );
			ptLeft.X = ex.XMin;
			ptLeft.Y = 0.5 * ( ex.YMax + ex.YMin);
			ptRight.X = ex.XMax;
			ptRight.Y = 0.5 * ( ex.YMax + ex.YMin);
			
			unitDistance = geoCS.Datum.Ellipsoid.Distance(ptLeft,ptRight);
			object obj = geoCS;
			__Global.FreeObject( ref obj );
			geoCS = (DRAROVEL_CSGeographicCoordinateSystem)obj;



			// The midline endpoints are rebuilt from the extent in the view's own coordinate
			// system for the width measurement below.
			ptLeft.X = exExtent.XMin;
			ptLeft.Y = 0.5 * ( exExtent.YMax + exExtent.YMin);
			ptRight.X = exExtent.XMax;
			ptRight.Y = 0.5 * ( exExtent.YMax + exExtent.YMin);


			// Projected systems measure straight-line width in base units, geographic systems use
			// ellipsoid distance after conversion to WGS, and any other system uses the raw X
			// span.
			if ( oGIS.CS is DRAROVEL_CSProjectedCoordinateSystem )
			{
				prjCS = oGIS.CS as DRAROVEL_CSProjectedCoordinateSystem;
				width = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr( ptRight.X - ptLeft.X) +
					LorlaRel.RTL.__Global.Sqr( ptRight.Y - ptLeft.Y)  
					);

				baseWidth = prjCS.Units.ToBase(width);
				// The scene spans 2 * baseSize, so zUnit is the real width per scene unit; for
				// example, a width of 10000 with baseSize 50 gives 100.
				zUnit  = 0.5 * baseWidth / baseSize;
			}
			else if ( oGIS.CS is DRAROVEL_CSGeographicCoordinateSystem )
			{
				geoCS = oGIS.CS as DRAROVEL_CSGeographicCoordinateSystem;
				wgsLeft = geoCS.ToWGS( ptLeft );
				wgsRight = geoCS.ToWGS( ptRight );

				baseWidth = geoCS.Datum.Ellipsoid.Distance(wgsLeft, wgsRight);
				zUnit = 0.5 * baseWidth / baseSize;
			}
			else
			{
				baseWidth = exExtent.XMax - exExtent.XMin;
				zUnit = 0.5 * (exExtent.XMax - exExtent.XMin) / baseSize;
			}

			// gisCSzUnit is the base width per coordinate-system unit of X; it divides by the X
			// span, so a zero-width extent makes it infinite or NaN.
			gisCSzUnit = baseWidth / (exExtent.XMax - exExtent.XMin);

		}

		/// <summary>
		/// Returns the real width per scene unit for the extent's midline after that midline is
		/// converted into cs.
		/// </summary>
		private double getCSUnitFactor(DRAROVEL_CSCoordinateSystem cs)
		{
			double width, res, factor;
			DRAROVEL_CSProjectedCoordinateSystem prjCS;
			DRAROVEL_CSGeographicCoordinateSystem geoCS;
			DRAROVEL_Point ptLeft, ptRight, wgsLeft, wgsRight;
			
			ptLeft = new DRAROVEL_Point();
			ptRight = new DRAROVEL_Point();			
			
			ptLeft.X = exExtent.XMin;
			ptLeft.Y = 0.5 * ( exExtent.YMax + exExtent.YMin);
			ptRight.X = exExtent.XMax;
			ptRight.Y = 0.5 * ( exExtent.YMax + exExtent.YMin);
			// Both endpoints move from the view's coordinate system into cs before the width is
			// measured.
			ptLeft = oGIS.CS.ToCS( cs, ptLeft);
			ptRight = oGIS.CS.ToCS( cs, ptRight);
			
			
			if( cs is DRAROVEL_CSProjectedCoordinateSystem )
			{
				prjCS = cs as DRAROVEL_CSProjectedCoordinateSystem;
				width = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr( ptRight.X - ptLeft.X) +
					LorlaRel.RTL.__Global.Sqr( ptRight.Y - ptLeft.Y)  
					);

				factor = prjCS.Units.ToBase(width);
				res = 0.5 * factor / baseSize;

				if ( oGIS.CS is DRAROVEL_CSProjectedCoordinateSystem )
				{
					prjCS = oGIS.CS as DRAROVEL_CSProjectedCoordinateSystem;						
					if ( prjCS.Units.Factor != 1.0 )
						res = res / prjCS.Units.Factor;
					// Multiplying by unitDistance / factor cancels the measured width, so here res
					// becomes 0.5 * unitDistance / (baseSize * unit factor).
					res = res * unitDistance / factor;
				}
			}	
			else if( cs is DRAROVEL_CSGeographicCoordinateSystem )
			{
				geoCS = cs as DRAROVEL_CSGeographicCoordinateSystem;
				wgsLeft = geoCS.ToWGS( ptLeft );
				wgsRight = geoCS.ToWGS( ptRight );

				factor = geoCS.Datum.Ellipsoid.Distance(wgsLeft, wgsRight);
				res = 0.5 * factor / baseSize;
				// As in the projected case, the result reduces to 0.5 * unitDistance / baseSize.
				res = res * unitDistance / factor;
			}
			else
			{
				// For any other system the factor comes from the raw X span of the extent in the
				// view's coordinate system.
				res = 0.5 * (exExtent.XMax - exExtent.XMin) / baseSize;
			}

			return res;
		}

		/// <summary>
		/// Builds the single material used for lit drawing: diffuse has all four components at 1,
		/// ambient, specular and emissive have only their first component at 1, and specular power
		/// is 1.
		/// </summary>
		private void initMaterial()
		{

			oMtrl = new SharpDX.Direct3D9.Material();
			LorlaRel.D3D.TD3DMaterial9Extender.SetDiffuse( ref oMtrl, LorlaRel.D3D.__Global.GetDirectXColor(1f, 1f, 1f, 1f) );
			LorlaRel.D3D.TD3DMaterial9Extender.SetAmbient( ref oMtrl, LorlaRel.D3D.__Global.GetDirectXColor(1f, 0f, 0f, 0f) );
			LorlaRel.D3D.TD3DMaterial9Extender.SetSpecular( ref oMtrl, LorlaRel.D3D.__Global.GetDirectXColor(1f, 0f, 0f, 0f) );
			LorlaRel.D3D.TD3DMaterial9Extender.SetEmissive( ref oMtrl, LorlaRel.D3D.__Global.GetDirectXColor(1f, 0f, 0f, 0f) );
			LorlaRel.D3D.TD3DMaterial9Extender.SetPower( ref oMtrl, 1.0f );
		}
	}

}
