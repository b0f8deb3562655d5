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
					meshMPatchTilesC[i].DrawSubset( 0 ) ;
					// Subset 1 is always drawn with blending on, whatever the patch transparency,
					// so blending is re-enabled here after subset 0.
					SetDiffuseAlphaBlend() ;
					meshMPatchTilesC[i].DrawSubset( 1 ) ;

					// Blending is switched off after each patch so the next iteration starts from
					// a known state.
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

					// A null info entry gives jLast of -1, so the inner loop draws no subsets for
					// that tile.
					int jLast = ( mpatchTileInfo[i]==null?0:mpatchTileInfo[i].Length ) - 1;
					
					for ( int j = 0; j < ( jLast + 1 ); j ++ )
					{
						switch( mpatchTileInfo[i][j].Transp )
						{
							case 255		: 
								pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ; 
								break ;
							// A Transp value of 256 selects plain source-alpha blending, with
							// alpha taken from the texture alone; 255 means opaque and other
							// values use setAlphaBlending.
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

						pD3DDevice.SetTexture( 0, mpatchTileInfo[i][j].Tex ) ;
						meshMPatchTilesT[i].DrawSubset( j ) ;					
					}

					
				}
			}
		
		}

		private unsafe void renderLineTiles()
		{
			SharpDX.DataStream p = null ;
			T_colorVertex[] b = null ;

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
					// The shared color buffer is rewritten for every line tile, so each draw must
					// follow its own upload before the next tile overwrites it.
					lockColorVB( ref p ) ;
					int last = meshLineTiles[i].Count;
					p.WriteRange( meshLineTiles[i].Buffer ) ;
					unlockColorVB( ref p, ref b ) ;

					if( transpInfo.LT[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}

					// A line list uses two vertices per line; an odd trailing vertex is dropped by
					// the truncation. Example: 7 vertices draw 3 lines.
					LorlaRel.D3D.IDirect3DDevice9Extender.DrawPrimitive( pD3DDevice, PrimitiveType.LineList, 0u, (uint)LorlaRel.RTL.__Global.Trunc(last/2.0));					

				}
			}
		}

		private unsafe void renderPointTiles()
		{
			SharpDX.DataStream p = null ;
			T_colorVertex[] b = null ;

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
					lockColorVB( ref p ) ;
					int last = meshPointTiles[i].Count;
					p.WriteRange( meshPointTiles[i].Buffer ) ;
					unlockColorVB( ref p, ref b ) ;

					if( transpInfo.PT[i] != 255 )
					{
						SetDiffuseAlphaBlend() ;
					}
					else
					{
						pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
					}

					// Each vertex is one point, so the primitive count equals the vertex count.
					LorlaRel.D3D.IDirect3DDevice9Extender.DrawPrimitive( pD3DDevice, PrimitiveType.PointList, 0u, (uint)last);					

				}
			}
		}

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
					// Subset 0 is drawn when the tile is opaque and subset 1 when it has
					// transparency; only one of them is drawn per tile.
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

		private bool checkReRender()
		{
			// A forced re-render short-circuits every other test, including fast mode.
			bool bResult = bMustReRender;
			if( bResult )
				return bResult;
			double factor = 0.25;
			bResult = true;
			// In fast mode no re-render is requested unless it was forced above.
			if ( bFastMode )
			{
				bResult = false;
				return bResult;
			} 
			// A re-render is needed only when the radius changes by more than a quarter of itself,
			// turn or fly moves more than a quarter of the window width, or the Z scale changes.
			// The last values are stored only when one of these holds, so small moves accumulate
			// until they cross the threshold.
			if ( ( LorlaRel.RTL.__Global.Abs( lastRadius - dRadius ) > factor * dRadius ) 
				|| ( LorlaRel.RTL.__Global.Abs( lastTurn - dTurn ) > factor * wndXSize )
				|| ( LorlaRel.RTL.__Global.Abs( lastFly - dFly ) > factor * wndXSize 
				|| ( lastScaleZ != zFactor ) )
				)
			{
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


		private int sizeToPixels( int a)
		{
			int rc;
			double dimV;

			T_viewer3DInternal iThis = this;
			if ( a < 0 )
			{
				// Negative values below the offset threshold are taken directly as a pixel count;
				// a result of zero is raised to 1 so nothing vanishes.
				if( a <= -1000000000 )
				{
					// Values at or below -1000000000 carry an offset size; the remainder, scaled
					// by 100, is divided by the pixel size in X. Example: -1000000500 gives 500 *
					// 100 / pixel size.
					rc = (int)LorlaRel.RTL.__Global.Round(-(a + 1000000000) * 100 / iThis.GetPixelSize().X);
				}
			 	else
				{
						rc = -a;
				}
				
				if ( rc == 0 )
					rc = 1;
			}
			else if( a > 0 )
			{
				if( a >= 1000000000 )
				{
					// Values at or above 1000000000 are offset by that amount, scaled by
					// GetScale3D, and converted at 96 pixels per 1440 units. Example: 1000001440
					// at scale 1 gives 96 pixels.
					dimV = 1d * (a - 1000000000) * iThis.GetScale3D() * 96;
					rc = (int)(LorlaRel.RTL.__Global.Round(dimV / 1440));
				}
				else
				{
					// Plain positive values use the same 96/1440 ratio without scaling; anything
					// not above 1440 after multiplying by 96 (a up to 15) becomes 1 pixel, so a
					// nonzero size never yields zero.
					dimV = 1d * a * 96;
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

		private int unlockTextureVB( ref SharpDX.DataStream a, ref T_textureVertex[] b)
		{
			// Staged vertices in b are copied over the start of the locked buffer before
			// unlocking; an empty or null b leaves the buffer contents as written through the
			// stream.
			if ( b != null && b.Length > 0 )
			{
				a.Seek( 0L, System.IO.SeekOrigin.Begin);
				a.WriteRange( b );
			}

			// Failures are reported as -1 instead of an exception; callers here do not check the
			// result.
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

		private int unlockColorVB( ref SharpDX.DataStream a, ref T_colorVertex[] b)
		{
			if ( b != null && b.Length > 0 )
			{
				a.Seek( 0L, System.IO.SeekOrigin.Begin ) ;
				a.WriteRange( b );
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

		private int lockTextureVB( ref SharpDX.DataStream a)
		{			
			try
			{
				// Locking with offset and size 0 maps the whole vertex buffer.
				LorlaRel.D3D.IDirect3DVertexBuffer9Extender.Lock( pdataVB, 0, 0, out a, LockFlags.None );
				return 0 ;
			}
			catch(System.Exception)
			{
				return -1;
			}
		}

		private int lockColorVB( ref SharpDX.DataStream a)
		{			
			try
			{
				LorlaRel.D3D.IDirect3DVertexBuffer9Extender.Lock( cdataVB, 0, 0, out a, LockFlags.None );
				return 0 ;
			}
			catch(System.Exception)
			{
				return -1;
			}
		}


		private void freeObjects()
		{
			T_viewer3DInternal b = this;
			try
			{
				
				b.releaseMeshes();

				object a = polyRoof;
				__Global.FreeObject( ref a );
				polyRoof = (object)a;
				a = oTimer;
				__Global.FreeObject( ref a );
				oTimer = (System.Windows.Forms.Timer)a;
				a = oTextureHelper;
				__Global.FreeObject( ref a );
				oTextureHelper = (object)a;

			}
			catch(System.Exception)
			{

			}
		}

		private void doOnTimer( object a, System.EventArgs b)
		{
			T_viewer3DInternal c = this;
			// The tick difference is unsigned, so it stays correct across a GetTickCount wrap.
			// Ticks under 1500 ms since the last run are ignored.
			uint t = LorlaRel.RTL.Windows.GetTickCount() - iTimerLast;
			if ( t < 1500 )
				return;

			// The render is skipped while either lock is held, and the timer is left running so a
			// later tick retries; the last-tick time is still reset, giving another 1500 ms wait.
			if ( !timerLock && (generalLock == 0))
			{
				oTimer.Enabled = false ;
				c.ReRenderOrg();
			}

			iTimerLast = LorlaRel.RTL.Windows.GetTickCount();
        }

		private DRAROVEL_Point screenToMap3D( System.Drawing.Point a)
		{
			SharpDX.Vector3 m = new SharpDX.Vector3(0.0f, 0.0f, 0.0f);
			SharpDX.Vector3 m2 = new SharpDX.Vector3(a.X, a.Y, 0f);
			SharpDX.Vector3 m3 = new SharpDX.Vector3(a.X, a.Y, 0f + 1f);

			SharpDX.Direct3D9.Viewport lpViewport;
			SharpDX.Vector3 nearPnt;
			SharpDX.Vector3 farPnt;
			SharpDX.Vector3 dirPnt;
			SharpDX.Vector3 pointA = new SharpDX.Vector3(0, 0, 0);
			SharpDX.Vector3 vector2 = new SharpDX.Vector3(0, 0, 1);
			SharpDX.Plane oPlane;
			DRAROVEL_Point res = new DRAROVEL_Point();

			LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out lpViewport ) ;

			// Unprojecting screen depths 0 and 1 gives points on the near and far planes, forming
			// the pick ray through the pixel.
			LorlaRel.D3D.__Global.D3DXVec3Unproject( out nearPnt, m2, lpViewport, mtxProjection, mtxView, mtxWorld);
			LorlaRel.D3D.__Global.D3DXVec3Unproject( out farPnt, m3, lpViewport, mtxProjection, mtxView, mtxWorld);

			dirPnt.X = farPnt.X - nearPnt.X ;
			dirPnt.Y = farPnt.Y - nearPnt.Y ;
			dirPnt.Z = farPnt.Z - nearPnt.Z ;

			SharpDX.Vector3 i = new SharpDX.Vector3(nearPnt.X + dirPnt.X,nearPnt.Y + dirPnt.Y, nearPnt.Z + dirPnt.Z) ;

			// The ray is intersected with the plane z = 0, so picked positions ignore terrain
			// height.
			LorlaRel.D3D.__Global.D3DXPlaneFromPointNormal(out oPlane, pointA, vector2 );
			LorlaRel.D3D.__Global.D3DXPlaneIntersectLine(out m, oPlane, nearPnt, i );

			res.X = m.X ;
			res.Y = m.Y ;
			return res ;
		}


		private System.Drawing.Point mapToScreen3D(DRAROVEL_Point a)
		{
			SharpDX.Vector3 vector;
			SharpDX.Vector3 v = new SharpDX.Vector3( 0f, 0f, 0f);
			
			double minX, minY, maxY, maxX, rx, ry, px, py;

			minX = -baseSize;
			maxX = baseSize;
			minY = -baseSize * grdRatio;
			maxY = baseSize * grdRatio;
			rx = demFrameSize / (2 * baseSize);
			ry = demFrameSize / (2 * maxY);
			// The map point is scaled into the DEM frame, with Y flipped so YMax maps to 0; the
			// grid extent must have nonzero width and height.
			px = demFrameSize * (a.X - gridsExt.XMin) / (gridsExt.XMax - gridsExt.XMin) ;
			py = - demFrameSize * (a.Y - gridsExt.YMax) / (gridsExt.YMax - gridsExt.YMin);

			// The frame position plus the turn and fly offsets is mapped onto the scene range from
			// -baseSize to baseSize in X and the ratio-scaled range in Y, at height 0.
			v.X = (float)(minX + ( px + dTurn * rx) * (maxX - minX) / demFrameSize);
			v.Y = (float)(minY + ( py + dFly * ry) * (maxY - minY) / demFrameSize);
			v.Z = 0;

			SharpDX.Direct3D9.Viewport lpViewport;
			LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out lpViewport ) ;
			LorlaRel.D3D.__Global.D3DXVec3Project( out vector, v, lpViewport, mtxProjection, mtxView, mtxWorld) ;
			return new System.Drawing.Point( (int)LorlaRel.RTL.__Global.Round(vector.X), (int)LorlaRel.RTL.__Global.Round(vector.Y) )  ;
		}

		private DRAROVEL_Extent getVerticesExtent(T_colorVertex[] a, int b)
		{
			double mx, mnx, mny, my;

			// Start values near the float limit make the first vertex replace them; with b of 0
			// the inverted sentinels are returned unchanged.
			mnx = 3.4e+38 ;
			mny = 3.4e+38 ;
			mx = -3.4e+38 ;
			my = -3.4e+38 ;

			for ( int i = 0; i <= ( b - 1 ); i ++ )
			{
				if ( mnx > a[i].P.X )
					mnx = a[i].P.X ;
				if ( mny > a[i].P.Y )
					mny = a[i].P.Y ;
				if ( mx < a[i].P.X )
					mx = a[i].P.X ;
				if ( my < a[i].P.Y )
					my = a[i].P.Y ;
			}
			return __Global.GisExtent( mnx, mny, mx, my ) ;
		}

		/// <summary>
		/// Returns the Z range packed into a point: X holds the minimum and Y the maximum.
		/// </summary>
		private DRAROVEL_Point getVerticesZRange(T_colorVertex[] a, int b)
		{
			double rmn, rmx ;
			DRAROVEL_Point res;
			res = new DRAROVEL_Point( );

			rmn = 3.4e+38 ;
			rmx = -3.4e+38 ;				

			for ( int i = 0; i <= ( b - 1 ); i ++ )
			{
				if ( rmn > a[i].P.Z )
					rmn = a[i].P.Z ;

				if ( rmx < a[i].P.Z )
					rmx = a[i].P.Z ;
			}

			res.X = rmn ;
			res.Y = rmx ;
			return res ;
		}

		private void computeZUnit()
		{
			DRAROVEL_CSProjectedCoordinateSystem a;
			DRAROVEL_CSGeographicCoordinateSystem b;
			double c, d;
			DRAROVEL_Point e, f, g, h, i;
			
			i = new DRAROVEL_Point();
			e = i;
			i = new DRAROVEL_Point();
			f = i;
			
			b = new DRAROVEL_CSGeographicCoordinateSystem(4326, @"Longitude / Latitude, WGS 1984", 6326, 8901, 9122);
			// unitDistance is the WGS ellipsoid distance across the extent width, measured along
			// its middle latitude.
			DRAROVEL_Extent ex = oGIS.CS.ExtentToWGS( exExtent );
			e.X = ex.XMin;
			e.Y = 0.5 * ( ex.YMax + ex.YMin);
			f.X = ex.XMax;
			f.Y = 0.5 * ( ex.YMax + ex.YMin);
			
			unitDistance = b.Datum.Ellipsoid.Distance(e,f);
			object k = b;
			__Global.FreeObject( ref k );
			b = (DRAROVEL_CSGeographicCoordinateSystem)k;



			e.X = exExtent.XMin;
			e.Y = 0.5 * ( exExtent.YMax + exExtent.YMin);
			f.X = exExtent.XMax;
			f.Y = 0.5 * ( exExtent.YMax + exExtent.YMin);


			if ( oGIS.CS is DRAROVEL_CSProjectedCoordinateSystem )
			{
				a = oGIS.CS as DRAROVEL_CSProjectedCoordinateSystem;
				c = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr( f.X - e.X) +
					LorlaRel.RTL.__Global.Sqr( f.Y - e.Y)  
					);

				d = a.Units.ToBase(c);
				// zUnit is half the extent width in base units per baseSize, mapping scene units
				// to real distance.
				zUnit  = 0.5 * d / baseSize;
			}
			else if ( oGIS.CS is DRAROVEL_CSGeographicCoordinateSystem )
			{
				b = oGIS.CS as DRAROVEL_CSGeographicCoordinateSystem;
				g = b.ToWGS( e );
				h = b.ToWGS( f );

				d = b.Datum.Ellipsoid.Distance(g, h);
				zUnit = 0.5 * d / baseSize;
			}
			else
			{
				d = exExtent.XMax - exExtent.XMin;
				zUnit = 0.5 * (exExtent.XMax - exExtent.XMin) / baseSize;
			}

			// gisCSzUnit gives base units per coordinate unit across the extent width; a
			// zero-width extent divides by zero.
			gisCSzUnit = d / (exExtent.XMax - exExtent.XMin);

		}

		/// <summary>
		/// Returns the Z unit as it would be in another coordinate system, scaled against
		/// unitDistance so results compare with the WGS distance across the extent.
		/// </summary>
		private double getCSUnitFactor(DRAROVEL_CSCoordinateSystem a)
		{
			double d, res, factor;
			DRAROVEL_CSProjectedCoordinateSystem b;
			DRAROVEL_CSGeographicCoordinateSystem c;
			DRAROVEL_Point e, f, g, h, i;
			
			i = new DRAROVEL_Point();
			e = i;
			i = new DRAROVEL_Point();
			f = i;			
			
			e.X = exExtent.XMin;
			e.Y = 0.5 * ( exExtent.YMax + exExtent.YMin);
			f.X = exExtent.XMax;
			f.Y = 0.5 * ( exExtent.YMax + exExtent.YMin);
			e = oGIS.CS.ToCS( a, e);
			f = oGIS.CS.ToCS( a, f);
			
			
			if( a is DRAROVEL_CSProjectedCoordinateSystem )
			{
				b = a as DRAROVEL_CSProjectedCoordinateSystem;
				d = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr( f.X - e.X) +
					LorlaRel.RTL.__Global.Sqr( f.Y - e.Y)  
					);

				factor = b.Units.ToBase(d);
				res = 0.5 * factor / baseSize;

				if ( oGIS.CS is DRAROVEL_CSProjectedCoordinateSystem )
				{
					b = oGIS.CS as DRAROVEL_CSProjectedCoordinateSystem;						
					// The result is divided by the current projection's unit factor when it is not
					// 1.
					if ( b.Units.Factor != 1.0 )
						res = res / b.Units.Factor;
					res = res * unitDistance / factor;
				}
			}	
			else if( a is DRAROVEL_CSGeographicCoordinateSystem )
			{
				c = a as DRAROVEL_CSGeographicCoordinateSystem;
				g = c.ToWGS( e );
				h = c.ToWGS( f );

				factor = c.Datum.Ellipsoid.Distance(g, h);
				res = 0.5 * factor / baseSize;
				res = res * unitDistance / factor;
			}
			else
			{
				res = 0.5 * (exExtent.XMax - exExtent.XMin) / baseSize;
			}

			return res;
		}

		private void initMaterial()
		{
			T_viewer3DInternal iThis=this;

			iThis.oMtrl = new SharpDX.Direct3D9.Material();
			LorlaRel.D3D.TD3DMaterial9Extender.SetDiffuse( ref iThis.oMtrl, LorlaRel.D3D.__Global.GetDirectXColor(1f, 1f, 1f, 1f) );
			// Ambient, specular and emissive are black, so lighting comes only from the white
			// diffuse term.
			LorlaRel.D3D.TD3DMaterial9Extender.SetAmbient( ref iThis.oMtrl, LorlaRel.D3D.__Global.GetDirectXColor(1f, 0f, 0f, 0f) );
			LorlaRel.D3D.TD3DMaterial9Extender.SetSpecular( ref iThis.oMtrl, LorlaRel.D3D.__Global.GetDirectXColor(1f, 0f, 0f, 0f) );
			LorlaRel.D3D.TD3DMaterial9Extender.SetEmissive( ref iThis.oMtrl, LorlaRel.D3D.__Global.GetDirectXColor(1f, 0f, 0f, 0f) );
			LorlaRel.D3D.TD3DMaterial9Extender.SetPower( ref iThis.oMtrl, 1.0f );
		}
	}

}
