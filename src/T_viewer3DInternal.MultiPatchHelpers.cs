/*
 * Builds multipatch geometry for a 3D viewer: triangle lists and fans become colored or textured
 * triangles with optional edge lines, while ring parts are fed as contours into the shared
 * triangulator polyRoof and triangulated once their ring group ends. Ring handling depends on part
 * order: an outer or first ring resets the triangulator and stores its orientation sign, and the
 * inner rings or ring that follow add ordered contours before the last one triangulates. Material
 * setup resolves per-part color, edge color, transparency and texture, caching textures in a
 * materials array and assigning texture subsets for the current textured tile in mpatchTileInfo.
 * Other helpers project shape points, keep selection records in arBufSelInfo, and compute vertex
 * reordering and elevation angles.
 */
namespace LorlaRel.NDK 
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows; 
	using System.Windows.Threading;
	using System.Windows.Media; 
	using System.Windows.Controls;
	using System.Drawing;
	using System.Windows.Media.Media3D;

	using LorlaRel.NDK;
	using LorlaRel.RTL;

internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
{
		#region otherMethods

		/// <summary>
		/// Emits a fan around vertices[0]: triangle i uses vertices[i+1] and vertices[i+2], so the
		/// array needs numTriangles + 2 entries; for example numTriangles 3 reads indices 0 through
		/// 4. Unlike addTriangles, vertex colors are not assigned here and come from the array.
		/// </summary>
		private void addTriangleFan(int numTriangles, T_textureVertex[] vertices, bool shapeHasNormals, DRAROVEL_Shape shape, bool textured, int subset, bool useMaterialEdges, bool hasEdgeColor, int edgeColor
		) {
			if (numTriangles < 1) 
			{
				return; 
			}
			int next = 1;
			T_textureVertex center = vertices[0];
			T_textureVertex v1, v2;
			for (int i = 0; i <= numTriangles - 1; i++)
			{
				center = vertices[0];
				v1 = vertices[next];
				v2 = vertices[next + 1];
				// When the shape has no usable normals, each vertex gets a normal from CalcNormal
				// over the three points rotated so that vertex comes first.
				if (!shapeHasNormals || shape.Layer.IgnoreShapeParams) 
				{
					center.N = CalcNormal( center.P, v1.P, v2.P );
					v1.N = CalcNormal( v1.P, v2.P, center.P );
					v2.N = CalcNormal( v2.P, center.P, v1.P );
				}
				if (textured) 
				{
					ogl_mpatch_3vertex_textured( center, v1, v2, subset );
				} 
				else
				{
					AddColorTriangle( center, v1, v2 );
				}
				// Advancing by one means each triangle shares its edge from center to v2 with the
				// next triangle.
				next++ ;
				// Edges are drawn only when vectorEdges is on and the layer ignores shape params,
				// material edges are off, or the material supplies an edge color; the vertices are
				// recolored with edgeColor before the three lines close the triangle.
				if (vectorEdges && ( shape.Layer.IgnoreShapeParams || !useMaterialEdges || hasEdgeColor )) 
				{
					center.Color = (uint)( edgeColor );
					v1.Color = (uint)( edgeColor );
					v2.Color = (uint)( edgeColor );
					AddEdgeLine( center, v1 );
					AddEdgeLine( v1, v2 );
					AddEdgeLine( v2, center );
				}
			}
		}

		/// <summary>
		/// Starts a polygon from an outer ring: resets the triangulator, adds the ring as contour 0
		/// and draws its edges. If the next part is an inner ring, triangulation is deferred and
		/// outerPositive records the orientation sign for processInnerRing; otherwise the ring is
		/// triangulated immediately.
		/// </summary>
		private void processOuterRing(int numPoints, ref int ringCounter, double orientation, int partNo, int numParts, DRAROVEL_Shape shape, ref bool outerPositive, T_textureVertex[] vertices, int color, bool useMaterialEdges, bool hasEdgeColor, int edgeColor, int subset, bool textured, bool extraFlag, int extraValue
		) {
			// ringCounter is reset before the size check, so inner ring numbering restarts even
			// when this outer ring is skipped.
			ringCounter = 0;
			if (numPoints < 3) 
			{
				return; 
			}
			int lastIndex;
			// A closed ring leaves its final point out of the contour; for 5 points lastIndex
			// becomes 3, so contour points 0 through 3 are used.
			if (IsRingClosed( numPoints, vertices )) 
			{
				lastIndex = numPoints - 2;
			} 
			else
			{
				lastIndex = numPoints - 1;
			}
			(polyRoof as T_Triangulate).InitVariables();
			AddRoofContour( 0, lastIndex, orientation, color, vertices );
			DrawPolygonEdges( numPoints, shape, useMaterialEdges, hasEdgeColor, vertices, edgeColor );
			int nextPart = partNo + 1;
			if (nextPart < numParts && shape.GetPartType( nextPart ) == DRAROVEL_PartType.gisPartTypeInnerRing) 
			{
				if (orientation < 0d) 
				{
					outerPositive = false;
				} 
				else
				{
					outerPositive = true;
				}
				return;
			}
			TriangulateRoof( ( orientation < 0d ), color, subset, textured, shape, extraFlag, extraValue );
		}

		/// <summary>
		/// Adds one inner ring to the polygon begun by processOuterRing, numbered by ringCounter
		/// and ordered against outerPositive. While another inner ring follows, only the contour
		/// and edges are added; the last inner ring triangulates the whole group with the negated
		/// outer sign.
		/// </summary>
		private void processInnerRing(int numPoints, ref int ringCounter, int partNo, int numParts, DRAROVEL_Shape shape, bool outerPositive, T_textureVertex[] vertices, int color, bool useMaterialEdges, bool hasEdgeColor, int edgeColor, int subset, bool textured, bool extraFlag, int extraValue
		) {
			if (numPoints < 3) 
			{
				return; 
			}
			// The counter grows only for rings with at least 3 points, so skipped rings do not
			// consume contour numbers.
			ringCounter = ringCounter + 1;
			int lastIndex;
			if (IsRingClosed( numPoints, vertices )) 
			{
				lastIndex = numPoints - 2;
			} 
			else
			{
				lastIndex = numPoints - 1;
			}
			int nextPart = partNo + 1;
			if (nextPart < numParts && shape.GetPartType( partNo + 1 ) == DRAROVEL_PartType.gisPartTypeInnerRing) 
			{
				AddRoofContourOrdered( ringCounter, lastIndex, outerPositive, color, vertices );
				DrawPolygonEdges( numPoints, shape, useMaterialEdges, hasEdgeColor, vertices, edgeColor );
				return;
			}
			AddRoofContourOrdered( ringCounter, lastIndex, outerPositive, color, vertices );
			TriangulateRoof( ! outerPositive, color, subset, textured, shape, extraFlag, extraValue );
			DrawPolygonEdges( numPoints, shape, useMaterialEdges, hasEdgeColor, vertices, edgeColor );
		}

		/// <summary>
		/// Same flow as processOuterRing, but the group stays open only when the next part is a
		/// plain ring, and the orientation sign goes to firstPositive.
		/// </summary>
		private void processFirstRing(int numPoints, double orientation, int partNo, int numParts, DRAROVEL_Shape shape, ref bool firstPositive, T_textureVertex[] vertices, int color, bool useMaterialEdges, bool hasEdgeColor, int edgeColor, int subset, bool textured, bool extraFlag, int extraValue
		) {
			if (numPoints < 3) 
			{
				return; 
			}
			int lastIndex;
			if (IsRingClosed( numPoints, vertices )) 
			{
				lastIndex = numPoints - 2;
			} 
			else
			{
				lastIndex = numPoints - 1;
			}
			(polyRoof as T_Triangulate).InitVariables();
			AddRoofContour( 0, lastIndex, orientation, color, vertices );
			DrawPolygonEdges( numPoints, shape, useMaterialEdges, hasEdgeColor, vertices, edgeColor );
			int nextPart = partNo + 1;
			if (nextPart < numParts && shape.GetPartType( nextPart ) == DRAROVEL_PartType.gisPartTypeRing) 
			{
				if (orientation < 0d) 
				{
					firstPositive = false;
				} 
				else
				{
					firstPositive = true;
				}
				return;
			}
			TriangulateRoof( ( orientation < 0d ), color, subset, textured, shape, extraFlag, extraValue );
		}

		/// <summary>
		/// A ring directly after a first ring joins it as contour 1 and triangulates the group with
		/// the negated first-ring sign. Only the immediately preceding part is checked, so a second
		/// ring after that starts its own polygon with a fresh triangulator.
		/// </summary>
		private void processRing(int numPoints, int partNo, DRAROVEL_Shape shape, bool firstPositive, double orientation, T_textureVertex[] vertices, int color, int subset, bool textured, bool extraFlag, int extraValue, bool useMaterialEdges, bool hasEdgeColor, int edgeColor
		) {
			if (numPoints < 3) 
			{
				return; 
			}
			int lastIndex;
			if (IsRingClosed( numPoints, vertices )) 
			{
				lastIndex = numPoints - 2;
			} 
			else
			{
				lastIndex = numPoints - 1;
			}
			// The partNo > 0 test keeps GetPartType from being asked for part -1.
			if (partNo > 0 && shape.GetPartType( partNo - 1 ) == DRAROVEL_PartType.gisPartTypeFirstRing) 
			{
				AddRoofContourOrdered( 1, lastIndex, firstPositive, color, vertices );
				TriangulateRoof( ! firstPositive, color, subset, textured, shape, extraFlag, extraValue );
				DrawPolygonEdges( numPoints, shape, useMaterialEdges, hasEdgeColor, vertices, edgeColor );
				return;
			}
			(polyRoof as T_Triangulate).InitVariables();
			AddRoofContour( 0, lastIndex, orientation, color, vertices );
			TriangulateRoof( ( orientation < 0d ), color, subset, textured, shape, extraFlag, extraValue );
			DrawPolygonEdges( numPoints, shape, useMaterialEdges, hasEdgeColor, vertices, edgeColor );
		}

		/// <summary>
		/// Treats the points as independent triples; lastTriangle is trunc(numPoints / 3) - 1, so 7
		/// points give triangles from indices 0-2 and 3-5, and point 6 is ignored.
		/// </summary>
		private void addTriangles(int numPoints, T_textureVertex[] vertices, int color, bool shapeHasNormals, DRAROVEL_Shape shape, bool textured, int subset, bool useMaterialEdges, bool hasEdgeColor, int edgeColor
		) {
			if (numPoints < 3) 
			{
				return; 
			}
			int first;
			int lastTriangle = ( int )( LorlaRel.RTL.__Global.Trunc( ( double )( numPoints ) / ( double )( 3 ) ) - 1L );
			T_textureVertex v0, v1, v2;
			for (int i = 0; i <= lastTriangle; i++)
			{
				first = i * 3;
				v0 = vertices[first];
				v1 = vertices[first + 1];
				v2 = vertices[first + 2];
				v0.Color = (uint)( color );
				v1.Color = (uint)( color );
				v2.Color = (uint)( color );
				// Normals are computed only when the shape has none or the layer ignores shape
				// params; bLightVector is passed on as the last argument.
				if (!shapeHasNormals || shape.Layer.IgnoreShapeParams) 
				{
					if (bLightVector) 
					{
						ComputeTriangleNormals( ref v0, ref v1, ref v2, true );
					} 
					else
					{
						ComputeTriangleNormals( ref v0, ref v1, ref v2, false );
					}
				}
				if (textured) 
				{
					ogl_mpatch_3vertex_textured( v0, v1, v2, subset );
				} 
				else
				{
					AddColorTriangle( v0, v1, v2 );
				}
				if (vectorEdges && ( shape.Layer.IgnoreShapeParams || !useMaterialEdges || hasEdgeColor )) 
				{
					v0.Color = (uint)( edgeColor );
					v1.Color = (uint)( edgeColor );
					v2.Color = (uint)( edgeColor );
					AddEdgeLine( v0, v1 );
					AddEdgeLine( v1, v2 );
					AddEdgeLine( v2, v0 );
				}
			}
		}

		/// <summary>
		/// For triangle-based part types the outputs are left untouched. Otherwise the component
		/// starts as value on axis 0, switches to -altA on axis 1 when it is under half of |altA|,
		/// then to altB on axis 2 when the current one is under half of |altB|. Example: value 0.2,
		/// altA 0.9, altB 0.3 gives -0.9 on axis 1, because 0.9 is not under 0.15.
		/// </summary>
		private void selectNormalComponent(DRAROVEL_PartType partType, double value, ref double component, ref int axis, double altA, double altB
		) {
			if (partType == DRAROVEL_PartType.gisPartTypeTriangleStrip ||
			    partType == DRAROVEL_PartType.gisPartTypeTriangleFan ||
			    partType == DRAROVEL_PartType.gisPartTypeTriangles) 
			{
				return;
			}
			component = value;
			axis = 0;
			if (LorlaRel.RTL.__Global.Abs( component ) < 0.5 * ( LorlaRel.RTL.__Global.Abs( altA ) )) 
			{
				component = -altA;
				axis = 1;
			}
			if (LorlaRel.RTL.__Global.Abs( component ) < 0.5 * ( LorlaRel.RTL.__Global.Abs( altB ) )) 
			{
				component = altB;
				axis = 2;
			}
		}

		/// <summary>
		/// Returns the subset index for the current texture pdataTEX_v in the current textured tile
		/// meshMPatchTilesCounterT. The first call (counter -1) grows the outer tile array and
		/// creates subset 0; later calls reuse a subset whose texture is the same reference,
		/// otherwise append one.
		/// </summary>
		private int getMPatchSubset(uint transparency
		) {
			if (mpatchSubsetCounter == -1) 
			{
				mpatchSubsetCounter ++;
				LorlaRel.RTL.__Global.SetLength<T_texTileInfo[]>( ref mpatchTileInfo, meshMPatchTilesCounterT + 1 );
				LorlaRel.RTL.__Global.SetLength<T_texTileInfo>( ref mpatchTileInfo[meshMPatchTilesCounterT], mpatchSubsetCounter + 1 );
				mpatchTileInfo[meshMPatchTilesCounterT][mpatchSubsetCounter].Subset = mpatchSubsetCounter;
				mpatchTileInfo[meshMPatchTilesCounterT][mpatchSubsetCounter].Tex = pdataTEX_v;
				mpatchTileInfo[meshMPatchTilesCounterT][mpatchSubsetCounter].Transp = transparency;
				return mpatchSubsetCounter;
			}
			for (int i = 0; i <= mpatchSubsetCounter; i++)
			{
				// The match is by texture reference alone, so a reused texture keeps the
				// transparency stored when its subset was first created.
				if (object.ReferenceEquals( mpatchTileInfo[meshMPatchTilesCounterT][i].Tex, pdataTEX_v )) 
				{
					return i;
				}
			}
			mpatchSubsetCounter ++ ;
			LorlaRel.RTL.__Global.SetLength<T_texTileInfo>( ref mpatchTileInfo[meshMPatchTilesCounterT], mpatchSubsetCounter + 1 );
			mpatchTileInfo[meshMPatchTilesCounterT][mpatchSubsetCounter].Subset = mpatchSubsetCounter;
			mpatchTileInfo[meshMPatchTilesCounterT][mpatchSubsetCounter].Tex = pdataTEX_v;
			mpatchTileInfo[meshMPatchTilesCounterT][mpatchSubsetCounter].Transp = transparency;
			return mpatchSubsetCounter;
		}

		/// <summary>
		/// Resolves a multipatch part's material into outputs: color, edge color, transparency,
		/// texture flag, texture dimension and subset. Textures are cached in materials by material
		/// index and shared between entries with equal checksums; lastTexture and lastTransparency
		/// carry the latest subset across calls.
		/// </summary>
		private void prepareMPatchMaterial(int partNo, ref SharpDX.Direct3D9.Texture lastTexture, ref uint lastTransparency, ref uint transparency, ref bool partFlagA, ref bool partFlagB, ref bool hasEdgeColor, ref bool hasTexture, DRAROVEL_Shape shape, ref DRAROVEL_PartDescriptor partDescriptor, ref T_mtrlInfo[] materials, ref int textureDimension, ref int color, ref int edgeColor, ref int subset
		) {
			DRAROVEL_Material material;
			int materialIndex;
			System.Drawing.Bitmap bmp = null;
			// When a new tile has no subsets yet, the texture and transparency from the previous
			// call are registered first, so they get a subset in this tile too.
			if (mpatchSubsetCounter == -1 && meshMPatchTilesCounterT > 0) 
			{
				pdataTEX_v = lastTexture;
				transparency = lastTransparency;
				getMPatchSubset( transparency );
			}
			// Defaults are set before the early returns: no texture, transparency 255. Color and
			// edgeColor are not reset and keep the caller's values when the material is invalid or
			// ignored.
			partFlagA = false;
			partFlagB = false;
			hasEdgeColor = false;
			hasTexture = false;
			pdataTEX_v = null;
			transparency = 255u;
			partDescriptor = ( (shape as DRAROVEL_ShapeMultiPatch).PartDescriptors[partNo] );
			materialIndex = partDescriptor.Material;
			if (materialIndex < 0 || materialIndex >= ( (shape as DRAROVEL_ShapeMultiPatch).Materials.NumMaterials )) 
			{
				return;
			}
			if (shape.Layer.IgnoreShapeParams) 
			{
				return;
			}
			material = (shape as DRAROVEL_ShapeMultiPatch).Materials[materialIndex];
			LorlaRel.RTL.TBitmapEx bmpEx;
			IntPtr scanLine;
			int i, j, checkSum;
			if (( (shape as DRAROVEL_ShapeMultiPatch).HasTextures && material.HasTextureMap ) && ( (shape as DRAROVEL_ShapeMultiPatch).Textures.GetPartSize(partNo) > 0 )) 
			{
				int count = (materials != null) ? materials.Length : 0;
				if (count == 0)
				{
					LorlaRel.RTL.__Global.SetLength<T_mtrlInfo>(ref materials, 1);
					materials[materials.Length - 1].MtrlId = materialIndex;
					materials[materials.Length - 1].CheckSum = materialCheckSum(material);
				}
				else
				{
					for (i = 0; i <= materials.Length - 1; i++)
					{
						if (( materials[i].MtrlId ) == materialIndex) 
						{
							pdataTEX_v = materials[i].Texture;
							break;
						}
					}
					// i past the end means the loop found no entry for this material index, so a
					// new entry is appended and an earlier entry with the same checksum may lend
					// its texture.
					if (i > materials.Length - 1) 
					{
						checkSum = materialCheckSum(material);
						LorlaRel.RTL.__Global.SetLength<T_mtrlInfo>(ref materials, materials.Length + 1);
						materials[materials.Length - 1].MtrlId = materialIndex;
						materials[materials.Length - 1].CheckSum = checkSum;
						for (j = 0; j <= materials.Length - 2; j++)
						{
							if (( materials[j].CheckSum ) == checkSum) 
							{
								pdataTEX_v = materials[j].Texture;
								materials[materials.Length - 1].Texture = pdataTEX_v;
								break;
							}
						}
					}
				}
				textureDimension = (shape as DRAROVEL_ShapeMultiPatch).Textures.TextureDimension;
				hasTexture = true;
			}
			if (material.HasTransparency) 
			{
				// Percent maps onto 0..255 with truncation; 50 gives trunc(0.5 * 255) = 127.
				transparency = ( uint )( LorlaRel.RTL.__Global.Trunc( ( double )( ( uint )( material.Transparency ) ) / ( double )( 100 ) * 255 ) );
			}
			// A 4-bytes-per-pixel material overrides any transparency with 256.
			if (material.Bpp == 4) 
			{
				transparency = 256u;
			}
			if (material.HasColor) 
			{
				color = material.Color.ToArgb();
			}
			if (material.HasEdgeColor) 
			{
				hasEdgeColor = true;
				edgeColor = material.EdgeColor.ToArgb();
			}
			if (hasTexture) 
			{
				// Only a texture not found in the cache is created; JPEGPlus always passes true,
				// JPEG passes true only for 4 bytes per pixel, uncompressed data is copied row by
				// row into a bitmap, and any other compression leaves no texture.
				if (pdataTEX_v == null) 
				{
					byte bpp;
					object bmpObj;
					DRAROVEL_CompressionType compression = material.CompressionType;
					switch ( compression ) 
					{
						case DRAROVEL_CompressionType.gisCompressionTypeJPEG:
							if (material.Bpp == 4) 
							{
								pdataTEX_v = __Global.create_texture1( pD3DDevice, material.Buffer, material.Size, true, material.Color );
							}
							else
							{
								pdataTEX_v = __Global.create_texture1( pD3DDevice, material.Buffer, material.Size, false, material.Color );
							}
							break;
						case DRAROVEL_CompressionType.gisCompressionTypeJPEGPlus:
							pdataTEX_v = __Global.create_texture1( pD3DDevice, material.Buffer, material.Size, true, material.Color );
							break;
						default:
							if (compression != DRAROVEL_CompressionType.gisCompressionTypeNone) 
							{
								break;
							}
							bpp = material.Bpp;
							// Bytes per pixel choose the bitmap format: 1 indexed 8-bit, 2 RGB565,
							// 3 24-bit RGB, 4 32-bit ARGB.
							switch ( bpp ) 
							{
								case 1:
									bmp = new System.Drawing.Bitmap(
										material.Width ,
										material.Height ,
										System.Drawing.Imaging.PixelFormat.Format8bppIndexed
									);
									break;
								case 2:
									bmp = new System.Drawing.Bitmap(
										material.Width ,
										material.Height ,
										System.Drawing.Imaging.PixelFormat.Format16bppRgb565
									);
									break;
								case 3:
									bmp = new System.Drawing.Bitmap(
										material.Width ,
										material.Height ,
										System.Drawing.Imaging.PixelFormat.Format24bppRgb
									);
									break;
								case 4:
									bmp = new System.Drawing.Bitmap(
										material.Width ,
										material.Height ,
										System.Drawing.Imaging.PixelFormat.Format32bppArgb
									);
									break;
							}
							bmpEx = new LorlaRel.RTL.TBitmapEx( bmp );
							for (int row = 0; row <= bmp.Height - 1; row++)
							{
								scanLine = bmpEx[row];
								// Each row copies Width * Bpp bytes, matching the source offset
								// advance per row. For example, with Width 64 and Bpp 3, row 2
								// starts at source byte 384 and 192 bytes land in its scan line.
								System.Runtime.InteropServices.Marshal.Copy( material.Buffer, ( row * bmp.Width ) * material.Bpp, scanLine, bmp.Width * material.Bpp );
							}
							// The 32-bit ARGB flag is passed with black; the temporary bitmap is
							// released through FreeObject after the texture exists.
							pdataTEX_v = __Global.create_texture( pD3DDevice, bmp, bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb, System.Drawing.Color.Black );
							bmpObj = bmp;
							__Global.FreeObject(ref bmpObj );
							bmp = (System.Drawing.Bitmap)bmpObj;
							break;
					}
					if (pdataTEX_v != null) 
					{
						// The new texture goes into the last materials entry, which is the one
						// appended above when the material index was new.
						materials[materials.Length - 1].Texture = pdataTEX_v;
					}
				}
				if (pdataTEX_v != null) 
				{
					// lastTexture and lastTransparency are read from the highest-numbered subset
					// of the tile, which feeds the carry-over at the start of the next call.
					subset = getMPatchSubset( transparency );
					lastTexture = mpatchTileInfo[meshMPatchTilesCounterT][mpatchSubsetCounter].Tex;
					lastTransparency = mpatchTileInfo[meshMPatchTilesCounterT][mpatchSubsetCounter].Transp;
				}
			}
		}

		/// <summary>
		/// Sums at most the first 2000 buffer bytes as values 0..255, so the result stays below
		/// 510000; for bytes 1, 2, 3 and Size 3 it is 6. Materials with equal sums are treated as
		/// sharing a texture.
		/// </summary>
		private int materialCheckSum(DRAROVEL_Material material
		) {
			int size;
			if (material.Size > 2000) 
			{
				size = 2000;
			} 
			else
			{
				size = material.Size;
			}
			int sum = 0;
			for (int i = 0; i <= size - 1; i++)
			{
				sum += ( material.Buffer[i] );
			}
			return sum;
		}

		/// <summary>
		/// Copies every part and point into target with projection applied, under a projection lock
		/// released after the loop. Z below -1e10 and non-NaN M below -1e10 become 0 before
		/// projecting.
		/// </summary>
		private void copyShapeProjected(DRAROVEL_Shape shape, ref T_shapeObject target
		) {
			shape.Lock( DRAROVEL_Lock.gisLockProjection );
			DRAROVEL_Point3D ptg;
			int pointCount;
			double z;
			for (int part = 0; part <= shape.GetNumParts() - 1; part++)
			{
				target.AddPart();
				pointCount = shape.GetPartSize( part );
				for (int point = 0; point <= pointCount - 1; point++)
				{
					ptg = shape.GetPoint3D( part, point );
					if (!__Global.IsNan(ptg.M) && ptg.M < -1e+10) 
					{
						ptg.M = 0d;
					}
					if (ptg.Z < -1e+10) 
					{
						ptg.Z = 0d;
					}
					// The unprojected Z is kept so it can replace the projected height when
					// bIgnoreEllipsoidHeight is set.
					z = ptg.Z;
					currentVL.Project3D_Ref( ref ptg );
					// M is scaled after projection by projFactor times projMFactor.
					ptg.M = ptg.M * projFactor * projMFactor;
					if (bIgnoreEllipsoidHeight) 
					{
						ptg.Z = z;
					}
					target.AddPoint3D( ptg );
				}
			}
			shape.Unlock();
		}

		/// <summary>
		/// Returns true for a shape with no parts, since the loop never runs.
		/// </summary>
		private bool allPartsHaveThreePoints(DRAROVEL_Shape shape
		) {
			for (int part = 0; part <= shape.GetNumParts() - 1; part++)
			{
				if (shape.GetPartSize( part ) < 3) 
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Bounds are inclusive, so a point on any edge of the extent counts as inside.
		/// </summary>
		private bool isPointInExtent(DRAROVEL_Point point, DRAROVEL_Extent extent
		) {
			bool result;
			if (( ( ( point.X >= extent.XMin ) && ( point.X <= extent.XMax ) ) && ( point.Y >= extent.YMin ) ) && ( point.Y <= extent.YMax )) 
			{
				result = true;
			} 
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns the arBufSelInfo slot for a buffer type and that type's current tile counter.
		/// Types 1 to 12 pick a counter; any other type uses index 0. The very first call creates
		/// slot 0 without comparing, and a miss appends an empty slot, both left for addBufSelInfo
		/// to fill.
		/// </summary>
		private int getBufSelInfoIndex(sbyte bufferType
		) {
			int found, bufferIndex;
			if (bufSelInfoCounter == 0) 
			{
				LorlaRel.RTL.__Global.SetLength<T_bufSelInfo>( ref arBufSelInfo, 1 );
				bufSelInfoCounter = 1;
				return bufSelInfoCounter - 1;
			}
			found = -1;
			bufferIndex = 0;
			switch ( bufferType ) 
			{
				case 1: 
					bufferIndex = meshVectTilesCounterCW;
					break;
				case 2: 
					bufferIndex = meshVectTilesCounterCR;
					break;
				case 3: 
					bufferIndex = meshVectTilesCounterTW;
					break;
				case 4: 
					bufferIndex = meshVectTilesCounterTR;
					break;
				case 5: 
					bufferIndex = meshDemTilesCounter;
					break;
				case 6: 
					bufferIndex = meshWallTilesCounter;
					break;
				case 7: 
					bufferIndex = meshTinTilesCounterC;
					break;
				case 8: 
					bufferIndex = meshTinTilesCounterT;
					break;
				case 9: 
					bufferIndex = meshMPatchTilesCounterC;
					break;
				case 10: 
					bufferIndex = meshMPatchTilesCounterT;
					break;
				case 11: 
					bufferIndex = meshLineTilesCounter;
					break;
				case 12: 
					bufferIndex = meshPointTilesCounter;
					break;
			}
			// The loop does not stop on a match, so with duplicates the last matching slot wins.
			for (int i = 0; i <= bufSelInfoCounter - 1; i++)
			{
				if (( arBufSelInfo[i].BufferType == bufferType ) && ( arBufSelInfo[i].BufferIndex == bufferIndex )) 
				{
					found = i;
				}
			}
			if (found == -1) 
			{
				bufSelInfoCounter ++ ;
				LorlaRel.RTL.__Global.SetLength<T_bufSelInfo>( ref arBufSelInfo, bufSelInfoCounter );
				return bufSelInfoCounter - 1;
			}
			return found;
		}

		/// <summary>
		/// Writes type and buffer index into a slot and appends one shape record with uid, part and
		/// offset. The layer is currentVL, or the first DEM's Lx when there is no current layer and
		/// DEMs exist; otherwise Layer keeps its previous value.
		/// </summary>
		private void addBufSelInfo(int index, int bufferIndex, int offset, sbyte bufferType, int uid, int part
		) {
			arBufSelInfo[index].BufferType = bufferType;
			arBufSelInfo[index].BufferIndex = bufferIndex;
			if (currentVL == null) 
			{
				if (curDemSize > 0) 
				{
					arBufSelInfo[index].Layer = curDem[0].Lx;
				}
			}
			else
			{
				arBufSelInfo[index].Layer = currentVL;
			}
			int count = (arBufSelInfo[index].ShpInfo != null) ? arBufSelInfo[index].ShpInfo.Length : 0;
			LorlaRel.RTL.__Global.SetLength<T_shpSelInfo>( ref arBufSelInfo[index].ShpInfo, count + 1 );
			T_shpSelInfo[] shpInfo = arBufSelInfo[index].ShpInfo;
			int last = shpInfo.Length - 1;
			shpInfo[last].Uid = uid;
			shpInfo[last].Part = part;
			shpInfo[last].Offset = offset;
		}

		/// <summary>
		/// Swaps only positions, leaving other vertex data in place, and never touches indices 0
		/// and 1. For numPoints 10, half is 5: i=2 swaps with 6, i=3 with 7, and i=4 with itself.
		/// </summary>
		private void reverseVertexOrder(int numPoints, T_colorVertex[] vertices
		) {
			int other;
			int half = ( int )( LorlaRel.RTL.__Global.Trunc( ( double )( numPoints ) / ( double )( 2 ) ) );
			SharpDX.Vector3 tmp;
			for (int i = 2; i <= half - 1; i++)
			{
				if (i % 2 == 0) 
				{
					other = numPoints - 2 - i;
				} 
				else
				{
					other = numPoints - i;
				}
				tmp = vertices[i].P;
				vertices[i].P = vertices[other].P;
				vertices[other].P = tmp;
			}
		}

		/// <summary>
		/// Projects the offset from origin onto the heading direction in the X-Z plane and returns
		/// minus the arctangent of height over that distance. Heading 0 with dX 10 and dY 10 gives
		/// -0.785.
		/// </summary>
		private double elevationAngle(T_colorVertex vertex, DRAROVEL_Point3D origin, double heading
		) {
			double cosH, sinH, horizontal, vertical, angle;
			cosH = LorlaRel.RTL.__Global.Cos( heading );
			sinH = LorlaRel.RTL.__Global.Sin( heading );
			horizontal = ( cosH * ( vertex.P.X - origin.X ) ) + ( sinH * ( vertex.P.Z - origin.Z ) );
			vertical = vertex.P.Y - origin.Y;
			// A zero horizontal distance gives -pi/2 whatever the sign of the vertical offset,
			// avoiding a division by zero.
			if (horizontal == 0d) 
			{
				angle = -1.5707963267948966;
			} 
			else
			{
				angle = -( LorlaRel.RTL.__Global.ArcTan( vertical / horizontal ) );
			}
			return angle;
		}
		#endregion otherMethods
	}
}
