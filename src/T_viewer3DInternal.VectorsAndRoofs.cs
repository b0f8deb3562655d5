/*
 * Draws the vector layers of a Direct3D 9 scene and builds roof and edge geometry for extruded
 * shapes. DrawVectorsCached either hands off to DrawVectorsPartial when bPartialUpdate is set, or
 * runs a full pass over curVL when that call returns false. Both passes store per-layer projection
 * factors, cut extent and edge colour in shared fields such as currentVL, projFactor and edColor
 * before shapes are processed. They then render vector, multipatch, line and point tiles between
 * BeginScene and EndScene.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using LorlaRel.RTL;
    using LorlaRel.D3D;
    using SharpDX.Direct3D9;

	internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
	{
		/// <summary>
		/// Returns 0 on every path. An empty layer list draws nothing, and a successful partial
		/// update skips the full pass. Exceptions inside the pass, including the EGIS_Exception
		/// thrown below, are caught and passed to doPaintException.
		/// </summary>
		private int DrawVectorsCached(
		)
		{
			int pVIcounter        = 0      ;
			int vlIndexIn = 0;

			DRAROVEL_LayerVector lv;

			uint Al                        ;
			byte r                        ;
			byte g                        ;
			byte b                        ;      

			System.Drawing.Bitmap lBmp     ;
			
			double           zUnit1             ;
			bool curRe                  ;

			if ( this.curVLSize == 0 )
			{
				return 0;
			} 
			// Sizes curVLlist to one slot per listed layer, so each layer's shape count can be
			// stored at its loop index.
			LorlaRel.RTL.__Global.SetLength<int>( ref this.curVLlist, this.curVLSize );
			this.curVLListSize = this.curVLSize;
			if ( this.bPartialUpdate && (this.DrawVectorsPartial()) )
			{
			   return 0;
			}

			try
			{
				// curRe keeps reRenderCall's value on entry, before the next steps may force it
				// true. DEM layers rebuild their TIN only from this entry value or on the first
				// scene.
				curRe = this.reRenderCall;
				Al = (uint)255;
				this.pixSize = this.GetPixelSize().X;

				this.pD3DDevice.BeginScene();

				this.pD3DDevice.SetStreamSource( 0, this.cdataVB, 0,
					System.Runtime.InteropServices.Marshal.SizeOf( typeof( T_colorVertex ) ) );

                LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( this.pD3DDevice, SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse );
				this.pD3DDevice.SetTexture( 0, null );
				if ( this.lightSwitch )
				{
					this._setLightOn();
				}
				else
				{
					this._setLightOff();
				}
				if ( this.curVLListSize != this.curVLSize &&
					this.shpNo != 0 )
				{
					this.shpNo = 0;
				}
				if ( this.shpNo == 0 )
				{
					this.reRenderCall = true;
				}

				// zUnit is saved here and written back before each EndScene and before both
				// throws.
				zUnit1 = this.zUnit;
				for ( pVIcounter = 0; pVIcounter < this.curVLSize; pVIcounter++ )
				{                                                               
					lv = this.curVL[pVIcounter].Lv;
					this.currentVL = lv;
					this.projFactor = this.curVL[pVIcounter].Zu;
					this.projMFactor = this.curVL[pVIcounter].Fx;
					this.cutVectExtentL = this.oGIS.CS.ExtentToCS( this.currentVL.CS, this.cutVectExtentV ); 
					// Maps transparency 0..100 to alpha 0..255 with truncation, so 50 gives 127.5,
					// truncated to 127, and 100 gives 255. The edge colour keeps the RGB of
					// edgesColor with this alpha.
					Al = (uint)LorlaRel.RTL.__Global.Trunc( ( (double)currentVL.Transparency / 100.0 ) * 255 );
					r = (byte)LorlaRel.RTL.__Global.GetRValue( (uint)this.edgesColor );
					g = (byte)LorlaRel.RTL.__Global.GetGValue( (uint)this.edgesColor );
					b = (byte)LorlaRel.RTL.__Global.GetBValue( (uint)this.edgesColor );
					this.edColor = LorlaRel.D3D.__Global.D3DCOLOR_ARGB( (int)Al, r, g, b );

					this.SetLayerTransparency();
	  
					if ( lv.View3D.Mode == DRAROVEL_3DLayerType.gis3DLayerTypeDem )
					{
						this.tinBmp = false;
						lBmp = (System.Drawing.Bitmap)this.currentVL.Params.Area.Bitmap;
						if ( ( lBmp != null ) )
						{
							this.tinBmp = true;
							// The texture is prepared only when the area bitmap differs from
							// curTxt, the bitmap last used for a TIN surface.
							if ( ( (Object)lBmp != (Object)this.curTxt ) )
							{
								this.pdataTEX_t = ((T_textureHelper)this.oTextureHelper).Get(
									((T_textureHelper)this.oTextureHelper).Prepare( this.pD3DDevice, lBmp ));
							}
							if ( Al != 255 )                  
							{
								this.SetDiffuseAlphaBlend();
							}
						}
						if ( ( curRe || this.firstScene ) )
						{
							// The callback returns the negation of abort, so setting abort stops
							// the iteration. A false result raises an error only when shpNo is
							// above zero. Before throwing, blending is switched off for a
							// transparent layer, the scene is ended and zUnit is restored.
							if ( !lv.ForEach( this.cutVectExtentL, "", null, "", true, this.oGIS.ScaleAsFloat, 
								new DRAROVEL_ForEachShape( _shp => { bool abort = false; this.process_ogl_tins( _shp, ref abort ); return !abort; } ) ) )
							{
								if ( this.shpNo > 0 )
								{
									if ( currentVL.Transparency != 100 )
									{
										this.pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 );
									}
									
									this.pD3DDevice.EndScene();
									this.zUnit = zUnit1;
									throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_3D_FAIL ), __Global.E3D_FAIL, 0 );
								}
							}
							// After DefineTIN_Surface, the colour vertex stream, vertex format and
							// null texture are bound again for the layers that follow.
							if ( this.tinBmp )
							{
								this.curTxt = lBmp;                    
								this.DefineTIN_Surface();      
                                
								this.pD3DDevice.SetStreamSource( 0, this.cdataVB, 0,
									System.Runtime.InteropServices.Marshal.SizeOf( typeof( T_colorVertex ) ) );

                                LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( this.pD3DDevice, SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse );
								this.pD3DDevice.SetTexture( 0, null );      
							}
							else
							{
								this.DefineTIN_Contours();
							}
						}
						else
						{
							if ( this.tinBmp )
							{
								this.curTxt = lBmp;
							}
							this.drawTinMeshes();
						}   
					}
					// Shapes layers are reprocessed only while a rebuild is in effect. Labels and
					// cached textures are cleared first. On success, the running shpNo is stored
					// at this layer's index.
					if ( ( lv.View3D.Mode == DRAROVEL_3DLayerType.gis3DLayerTypeShapes ) && ( this.reRenderCall ) )
					{  
						__Global.LabelsReg(  ).Reset();
						( (T_textureHelper)this.oTextureHelper ).Clear();             
						this.shpIsTin = this._isMultiPatchLayer();
						if ( !lv.ForEach( this.cutVectExtentL, "", null, "", true, this.oGIS.ScaleAsFloat,
							new DRAROVEL_ForEachShape( _shp => { bool abort = false; this.processShape( _shp, ref abort ); return !abort; } ) ) )
						{
							if ( this.shpNo > 0 )
							{
								if ( ( this.currentVL != null ) && ( this.currentVL.Transparency != 100 ) )
								{
									this.pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 );
								}
                                this.pD3DDevice.EndScene();
                                this.zUnit = zUnit1;   
								throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_3D_FAIL ), __Global.E3D_FAIL, 1 );
							}
						}
						else
						{
							this.curVLlist[pVIcounter] = this.shpNo;
						}    
						// Once all shapes are processed, each merge helper runs once with true and
						// once with false, and then the point, roof and label buffers are
						// finished.
						this.SaveMultiPatchBuffer();
						this.CreateMergedVectTriangleList( true, ref this.vTLBufCR );
						this.CreateMergedVectTriangleList( false, ref this.vTLBufCW );
						this.CreateMergedVectTriangleList2( true, ref this.vTLBufTR );
						this.CreateMergedVectTriangleList2( false, ref this.vTLBufTW );
						this.DefinePoints();
						this.DefinePoints2d();    	
						this.AddRoofArrays();
						this.SaveLabelBuffer();
					}   	 
				} 

				// Al still holds the alpha of the last layer in the loop, so blending for the tile
				// render follows that layer.
				if ( Al != 255 )                  
				{
					this.SetDiffuseAlphaBlend();
				}
				this.renderVectTiles();
				this.renderMPatchTiles();
				this.renderLineTiles();
				this.renderPointTiles();
				this.zUnit = zUnit1;

				if ( ( this.currentVL != null ) && ( this.currentVL.Transparency != 100 ) )
				{
					this.pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 );
				}                
				this.pD3DDevice.EndScene();
				vlIndexIn = 0;
			}
			catch ( System.Exception e )
			{
				this.doPaintException( currentVL.Name, e );
			}      
			return vlIndexIn;
		}

		/// <summary>
		/// When no vector tiles exist, it clears bPartialUpdate and returns false so the caller
		/// does a full pass. Otherwise it redraws the flagged layers, renders all tiles in one
		/// scene and returns true.
		/// </summary>
		private bool DrawVectorsPartial(
		)
		{
			int pVIcounter = 0;
			int j = 0;
			DRAROVEL_LayerVector lv = null;
			
			int i;
			DRAROVEL_LayerAbstract vl;

			uint Al;
			byte r;
			byte g;
			byte b;
			double           zUnit1;
			bool result = false;        

			if ( this.vectorTilesInfoCounter == 0 )
			{
				this.bPartialUpdate = false;
				return result;
			} 

			// Walks the GIS items from last to first, releasing every tile of each uncached vector
			// layer and marking it ToDraw. The walk stops at the first cached vector layer or
			// non-vector layer, so only the uninterrupted run at the end of the list is refreshed.
			// Items that are not DRAROVEL_LayerAbstract are skipped.
			for ( j = this.oGIS.Items.Count - 1; j >= 0; j-- )
			{
				vl = this.oGIS.Items[j] as DRAROVEL_LayerAbstract;

				if ( vl != null )
				{
					if ( ( vl is DRAROVEL_LayerVector ) && ! vl.CachedPaint )
					{
						for ( i = 0; i < this.vectorTilesInfoCounter; i++ )
						{
							if ( ( Object )vl == ( Object )this.arVectorTilesInfo[i].Layer )
							{
                                this.ReleaseVectorTile(i);
								this.arVectorTilesInfo[i].ToDraw = true;
							}
						}
					}
					else
					{
						break;
					}
				}
			}  
	                
			this.shpNo = 0;
			zUnit1 = this.zUnit;
			if ( this.lightSwitch )
			{
				this._setLightOn();
			}
			else
			{
				this._setLightOff();
			}
			this.pixSize = this.GetPixelSize().X;
			this.currentVL = null;
			this._freeLabels();
			// Layer state is set up only when a tile's layer differs from the previous tile's
			// layer, so a layer's tiles must be consecutive. ToDraw is checked only on that first
			// tile, and j is its curVL index. If no entry matches, j ends at curVLSize and lv
			// keeps its earlier value.
			for ( pVIcounter = 0; pVIcounter < this.vectorTilesInfoCounter; pVIcounter++ )
			{
				if ( ( Object )this.currentVL != ( Object )this.arVectorTilesInfo[pVIcounter].Layer )
				{
					this.currentVL = this.arVectorTilesInfo[pVIcounter].Layer;
					for ( j = 0; j < this.curVLSize; j++ )
					{
						if ( ( Object )this.curVL[j].Lv == ( Object )this.currentVL )
						{
							lv = this.currentVL;
							this.projFactor = this.curVL[j].Zu;
							this.projMFactor = this.curVL[j].Fx;
							this.cutVectExtentL = this.oGIS.CS.ExtentToCS( this.currentVL.CS, this.cutVectExtentV );
							Al = (uint)LorlaRel.RTL.__Global.Trunc( ( (double)this.currentVL.Transparency / 100.0 ) * 255 );
							r = (byte)LorlaRel.RTL.__Global.GetRValue( (uint)this.edgesColor );
							g = (byte)LorlaRel.RTL.__Global.GetGValue( (uint)this.edgesColor );
							b = (byte)LorlaRel.RTL.__Global.GetBValue( (uint)this.edgesColor );
							this.edColor = LorlaRel.D3D.__Global.D3DCOLOR_ARGB( (int)Al, r, g, b );

							this.SetLayerTransparency();
							break;
						}
					}
					if ( this.arVectorTilesInfo[pVIcounter].ToDraw )
					{
						this.DrawVectorLayer( lv, zUnit1, j );
					}
				}
			}       
			this.bPartialUpdate = false;
			this.pD3DDevice.BeginScene();

			this.pD3DDevice.SetStreamSource( 0, this.cdataVB, 0,
				System.Runtime.InteropServices.Marshal.SizeOf( typeof( T_colorVertex ) ) );

            LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( this.pD3DDevice, SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse ); 
			this.pD3DDevice.SetTexture( 0, null );

			this.renderVectTiles();
			this.renderMPatchTiles();
			this.renderLineTiles();
			this.renderPointTiles();

			if ( ( this.currentVL != null ) && ( this.currentVL.Transparency != 100 ) )
			{
				this.pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 );
			}
			this.pD3DDevice.EndScene();
			this.zUnit = zUnit1;
			result = true;
			return result;
		}

		/// <summary>
		/// Triangulates polyRoof and sends the triangles, with X scaled by factor, in the given
		/// colour to the textured or coloured path. It also records each triangle's GetTriangleM
		/// values in the matching roof array. Returns true on every path.
		/// </summary>
		private bool DrawPolyRoof(
			int       color,
			double    factor,
			Object    shp,
			bool      invert
		)
		{
			bool result = true;
			int i;
			int j;
			T_shapeObject SHP;
			int k = 0;
			int l;
			T_colorVertex[] pData;      

			SHP = shp as T_shapeObject;

			pData = null;
			float x = 0;
			float y = 0;
			float z = 0;
			SharpDX.DataStream pV2 = null;

			i = ((T_Triangulate)this.polyRoof).Go();

			if ( i == 0 )
			{
				return result ;
			} 
			// A nonzero Emergency_Exit records a topology error naming the layer and the shape
			// Uid, but drawing goes on with the triangles Go produced.
			if ( ((T_Triangulate)this.polyRoof).Emergency_Exit > 0 )
			{
				this.errorMsg = LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_ERR_3D_TOPOLOGY ),
					new Object[] { this.currentVL.Name, SHP.Uid } );
				this.errorTreatment = true;
			}
			// The size is three vertices per triangle, capped at 58248 (19416 triangles). For
			// example, 20000 triangles are drawn as a batch of 19416 and then a final batch of
			// 584.
			this.prismVBSize = 3 * i;

			if ( this.prismVBSize > 58248 )
			{
				this.prismVBSize = 58248;
			}
			if ( this.lockColorVB(ref pV2) != 0 )
			{
				return result;
			} 
 
			LorlaRel.RTL.__Global.SetLength<T_colorVertex>(ref pData, this.prismVBSize);
			k = 0;
			l = 0;
			for ( j = 0; j < i; j++ )
			{
				( (T_Triangulate)this.polyRoof ).GetTriangle( j, ref pData[l].P.X, ref pData[l].P.Y, ref pData[l].P.Z,
					ref pData[l + 1].P.X, ref pData[l + 1].P.Y, ref pData[l + 1].P.Z,
					ref pData[l + 2].P.X, ref pData[l + 2].P.Y, ref pData[l + 2].P.Z );
				pData[l].P.X = (float)( factor * pData[l].P.X );
				pData[l + 1].P.X = (float)( factor * pData[l + 1].P.X );
				pData[l + 2].P.X = (float)( factor * pData[l + 2].P.X );
				pData[l].Color = (uint)color;
				pData[l + 1].Color = (uint)color;
				pData[l + 2].Color = (uint)color;

				this._setTriangleNormals(ref pData[l], ref pData[l + 1], ref pData[l + 2], invert);

				// For sources other than multipatch, the Z component of the normals is flipped
				// after they are computed.
				if ( this.srcShpType != DRAROVEL_ShapeType.gisShapeTypeMultiPatch )
				{
					pData[l].N.Z = -pData[l].N.Z;
					pData[l + 1].N.Z = -pData[l + 1].N.Z;
					pData[l + 2].N.Z = -pData[l + 2].N.Z;
				}
				( (T_Triangulate)this.polyRoof ).GetTriangleM( j, ref x, ref y, ref z );
				if ( this.arBmp )
				{
					this.AddRoofVertex(ref this.arVectPolyRoofCounterT, ref this.arVectPolyRoofT, x, y, z); 
				}
				else
				{
					this.AddRoofVertex(ref this.arVectPolyRoofCounterC, ref this.arVectPolyRoofC, x, y, z);
				}
				l = l + 3;
				k = k + 1;

				// When the buffer is full, the k triangles are drawn, the counters reset, and the
				// buffer is relocked and resized for the remaining triangles.
				if ( l >= 58248 )
				{
					if ( this.unlockColorVB(ref pV2, ref pData) != 0 )
					{
						return result;
					} 
					if ( this.arBmp )
					{
						this.DrawTexturedShape(shp, true, pData, PrimitiveType.TriangleList, k, 0);
					} 
					else
					{
						this.addColorTriangleList(true, pData, k);
					} 
					k = 0;
					l = 0;
					if ( this.lockColorVB(ref pV2) != 0 )
					{
						return result;
					} 
					LorlaRel.RTL.__Global.SetLength<T_colorVertex>(ref pData, this.prismVBSize);
				}
			}

			// k is zero here when the triangle count is an exact multiple of 19416.
			if ( this.unlockColorVB(ref pV2, ref pData) != 0 )
			{
				return result;
			} 
			if ( this.arBmp )
			{
				this.DrawTexturedShape(shp, true, pData, PrimitiveType.TriangleList, k, 0);
			}
			else
			{
				this.addColorTriangleList(true, pData, k);
			}
			return result;
		}

		/// <summary>
		/// Builds a triangle strip from vertex pairs taken from both ends of vertices, then reports
		/// through firstPart and shapeType that the shape now counts as an arc. Needs count of at
		/// least four, since vertices[3] and vertices[count - 1] are read before the loop.
		/// </summary>
		private void DrawRoofStrip(
			int count,
			ref T_colorVertex[] buffer,
			ref T_colorVertex[] vertices,
			int color,
			ref bool firstPart,
			ref DRAROVEL_ShapeType shapeType,
			Object shp
		)
		{
			int i;
			int j;
			int k;
			int vCount;
			bool first;
			float z1, z3, z2, z4;
			T_colorVertex[] pData = null;
			SharpDX.DataStream pV2 = null;

			if ( this.lockColorVB(ref pV2) != 0 )
			{
				return;
			}
			LorlaRel.RTL.__Global.SetLength<T_colorVertex>(ref pData, ( int )LorlaRel.RTL.__Global.Trunc(( this.prismVBSize / 2.0 )));

			// For a flat basement on a rectangle or envelope ground, the caller's vertices are
			// lowered in place before the strip is read from them.
			if ( this.basementType == DRAROVEL_3DBasementType.Flat )
			{
				if ( ( this.groundType == DRAROVEL_3DGroundType.Rectangle )
					|| ( this.groundType == DRAROVEL_3DGroundType.Envelope ) )
				{
					this.AdjustBasement(1, PrimitiveType.TriangleStrip,
						ref pData, ref vertices, 0, count, this.minBasement, this.minBasement1);
				}
			}
			// k starts at 3 and i at the last index, and they step inward by two until k passes
			// count / 2. For example, count 12 gives j 6 and the pairs (3,11) and (5,9), which is
			// four strip vertices.
			k = 3;
			i = count - 1;
			j = ( int )LorlaRel.RTL.__Global.Trunc(( count / 2.0 ));
			vCount = 0;
			first = true;
			z1 = vertices[k].P.Z - vertices[k - 1].P.Z;
			z2 = vertices[i].P.Z - vertices[i - 1].P.Z;
			while ( true )
			{
				if ( k > j )
				{
					break;
				} 
				pData[vCount].P.X = vertices[k].P.X;
				pData[vCount].P.Y = vertices[k].P.Y;
				pData[vCount].P.Z = vertices[k].P.Z;
				pData[vCount].Color = ( uint )color;
				vCount++;
				pData[vCount].P.X = vertices[i].P.X;
				pData[vCount].P.Y = vertices[i].P.Y;
				pData[vCount].P.Z = vertices[i].P.Z;
				pData[vCount].Color = ( uint )color;
				vCount++;
				// z3 and z4 are the Z steps from each chosen vertex to its predecessor. From the
				// second pair on, two roof entries are built from the previous and current steps.
				z3 = vertices[k].P.Z - vertices[k - 1].P.Z;
				z4 = vertices[i].P.Z - vertices[i - 1].P.Z;
				if ( !( first ) )
				{
					if ( this.arBmp )
					{
						this.AddRoofVertex( ref this.arVectPolyRoofCounterT, ref this.arVectPolyRoofT, z1, z2, z3 );
						this.AddRoofVertex( ref this.arVectPolyRoofCounterT, ref this.arVectPolyRoofT, z2, z3, z4 );
					}
					else
					{
						this.AddRoofVertex( ref this.arVectPolyRoofCounterC, ref this.arVectPolyRoofC, z1, z2, z3 );
						this.AddRoofVertex( ref this.arVectPolyRoofCounterC, ref this.arVectPolyRoofC, z2, z3, z4 ); 
					}
					z1 = z3;
					z2 = z4;
				}
				first = false;
				i = i - 2;
				k = k + 2;
			}
			// A strip of vCount vertices holds vCount - 2 triangles, which is the count the
			// coloured path takes. The textured path takes the vertex count.
			this.BuildvBufferSurfNormals( vCount, ref pData );
			if ( this.unlockColorVB(ref pV2, ref pData) != 0 )
			{
				return;
			}
			if ( this.arBmp )
			{
				this.DrawTexturedShape(shp, true, pData, PrimitiveType.TriangleStrip, vCount, 0);
			}
			else
			{
				this.addColorTriangleStrip(true, pData, vCount - 2);
			}
			firstPart = false;
			shapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
		}

		/// <summary>
		/// Draws edges in edColor with lighting off. First addLineList runs with j = (count - 2) /
		/// 2, truncated. Then a line strip runs through the odd-indexed vertices. pData is the
		/// caller's array, so the colours and the copied points overwrite vertices.
		/// </summary>
		private void DrawEdges(
			int       count,
			ref T_colorVertex[] vertices
		)
		{
			int idx;
			int last;
			int j, k;
			T_colorVertex[] pData;
			SharpDX.DataStream pV2 = null;

			if ( count < 3 )
			{
				return;
			}
			if ( this.lightSwitch )
			{
				this._setLightOff();
			}
			if ( this.lockColorVB(ref pV2) != 0 )
			{
				return;
			}
			pData = vertices;

			last = count - 1;
			for ( idx = 0; idx <= last; idx++ )
			{
				pData[idx].Color = ( uint )this.edColor;
			}
			last = last - 1;
			j = ( int )LorlaRel.RTL.__Global.Trunc(( last / 2.0 ));

			// If the line buffer cannot take 4 * j + 1 more points within 58248, DefinePoints is
			// called first.
			if ( ( ( this.wPLBuf.NumPoints + ( 4 * j ) ) + 1 ) > 58248 )
			{
				this.DefinePoints();
			}

			if ( this.unlockColorVB(ref pV2, ref pData) != 0 )
			{
				return;
			}
			this.addLineList(pData, j);

			if ( this.lockColorVB(ref pV2) != 0 )
			{
				return;
			}
			// Copies vertices 1, 3, 5 and so on to the front until an odd index reaches or passes
			// last. For example, count 10 gives last 8, indices 1 to 9 land in 0 to 4, and the
			// strip gets j - 1 = 4 segments.
			j = 0;
			for ( k = 1; ; k = k + 2 )
			{
				pData[j].P.X = pData[k].P.X;
				pData[j].P.Y = pData[k].P.Y;
				pData[j].P.Z = pData[k].P.Z;
				pData[j].Color = (uint)this.edColor;
				j++;
				if ( k >= last )
				{
					break;
				}
			}

			if ( this.unlockColorVB(ref pV2, ref pData) != 0 )
			{
				return;
			}

			this.addLineStrip(pData, j - 1);

			if ( this.lightSwitch )
			{
				this._setLightOn();
			}
		}     
 
		/// <summary>
		/// Lowers Z in place. For a strip it edits first when target is 0 and second otherwise,
		/// over indices 0..count-1, ignoring start. Each even vertex is set to baseZ, and the next
		/// odd vertex drops by the same amount, so even 10 and odd 25 with baseZ 2 become 2 and 17.
		/// For a list it sets first[start] through first[count] inclusive to groundZ, within float
		/// rounding, so first needs more than count entries.
		/// </summary>
		private void AdjustBasement(
			int       target,
			PrimitiveType primitive,
			ref T_colorVertex[] first,
			ref T_colorVertex[] second,
			int       start,
			int       count,
			double baseZ,
			double groundZ
		)
		{
			int e;
			int i;
			double j = 0;

			i = count - 1;
			if ( primitive == PrimitiveType.TriangleStrip )
			{
				if ( target == 0 )
				{
					for ( e = 0; e <= i; e++ )
					{
						if ( ( e % 2 ) == 0 )
						{
							j = first[e].P.Z - baseZ;
							first[e].P.Z = (float)baseZ;
						}
						else
						{
							first[e].P.Z = (float)( first[e].P.Z - j );
						}
					}
				}
				else
				{
					for ( e = 0; e <= i; e++ )
					{
						if ( ( e % 2 ) == 0 )
						{
							j = second[e].P.Z - baseZ;
							second[e].P.Z = (float)baseZ;
						}
						else
						{
							second[e].P.Z = (float)( second[e].P.Z - j );
						}
					}
				}
			}
			else if ( primitive == PrimitiveType.TriangleList )
			{
				for ( e = start; e <= count; e++ )
				{
					j = first[e].P.Z - groundZ;
					first[e].P.Z = (float)( first[e].P.Z - j );
				}
			}
		}
	}  
}
