/*
 * Recolors shapes already stored in vector tiles or Direct3D meshes, and builds the geometry of
 * extruded shapes: it projects points into the viewer's rough extent, computes wall and triangle
 * normals, feeds roof contours to the polyRoof triangulator and sends triangles and edge lines to
 * the ogl_ calls. Each colorize method asks _updateEBoldParams for a vertex range [first, last)
 * and a color, then rewrites only that range. Roof geometry needs AddRoofContour to fill polyRoof
 * before TriangulateRoof reads it back. UpdateMeshSubset shares one subset counter between its
 * roof and wall paths.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Drawing;
	using System.IO;
	
	
	internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
	{
		
#region Internal
		
		#region Methods
		
		#region Private
		
		/// <summary>
		/// Recolors one shape inside a vector tile's vertex buffer. Null is passed where the mesh
		/// variants pass the mesh array.
		/// </summary>
		private void ColorizeVectTileShape(ref T_vectTileInfo[] tiles, DRAROVEL_Shape shape, int bufIndex, int tileIndex, ref int color, int uid, int shapeIndex, bool selected, System.Drawing.Color selectionColor, int transparency)
		{
			int i; int first = 0; int last = 0;
			if (shape == null) {
				return;
			}
			// first, last and color are ref outputs of this call. A false result leaves every
			// vertex untouched.
			if (!_updateEBoldParams(ref first, ref last, null, bufIndex, uid, shapeIndex, tileIndex, shape, selected, selectionColor, ref color, transparency))
			{
				return;
			}
			int start = first;
			T_shpSelInfo[] shpInfo = arBufSelInfo[bufIndex].ShpInfo;
			int shpCount = shpInfo != null ? shpInfo.Length : 0;
			// Reads the final ShpInfo entry. When this shape starts at that offset it is the last
			// shape in the buffer, so its range runs to the tile's Count instead of the returned
			// last.
			if (start == shpInfo[shpCount - 1].Offset)
			{
				last = tiles[tileIndex].Count;
			}
			i = first;
			// The loop runs i from first to last - 1. It does nothing when last <= first; for
			// example first 4 and last 7 recolor vertices 4, 5 and 6.
			int stop = last - 1; if (i<=stop) { stop++; do
			{
				tiles[tileIndex].Buffer[i].Color = (uint)color;
				i++; } while(i!=stop); }
		}
		
		/// <summary>
		/// Recolors one shape inside a color-vertex mesh. The vertex buffer is locked, read,
		/// changed in place and written back.
		/// </summary>
		private void ColorizeColorMeshShape(ref SharpDX.Direct3D9.Mesh[] meshes, ref T_triangleListBuffer buffer, DRAROVEL_Shape shape, int meshIndex, ref int numVertices, ref SharpDX.DataStream stream, ref T_colorVertex[] vertices, ref int color, int bufIndex, int uid, int shapeIndex, bool selected, System.Drawing.Color selectionColor, int transparency)
		{
			int i; int first = 0; int last = 0;
			if (shape == null) {
				return;
			}
			if (!_updateEBoldParams(ref first, ref last, meshes, bufIndex, uid, shapeIndex, meshIndex, shape, selected, selectionColor, ref color, transparency))
			{
				return;
			}
			// Reads the whole vertex buffer through the locked stream, because only a range inside
			// it changes.
			numVertices = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices(meshes[meshIndex]);
			LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshes[meshIndex], SharpDX.Direct3D9.LockFlags.NoSystemLock, out stream);
			vertices = stream.ReadRange<T_colorVertex>(numVertices);
			// The vertices are copied into buffer.TriLst before any recoloring, so TriLst gets the
			// colors as they were read.
			T_colorVertex[] source = vertices; T_colorVertex[] target = buffer.TriLst; System.Array.Copy(source, target, vertices != null ? vertices.Length : 0);
			i = 0;
			// Every vertex is visited, but only indices with first <= i < last take the new color.
			// With first 6 and last 9, vertices 6, 7 and 8 change.
			int stop = numVertices - 1; if (i<=stop) { stop++; do
			{
				if (i >= first && i < last)
				{
					vertices[i].Color = (uint)color;
				}
				i++; } while(i!=stop); }
			// The read left the stream at its end. Rewinding makes the write replace the buffer
			// from vertex 0, and the unlock then releases the lock.
			stream.Seek(0, System.IO.SeekOrigin.Begin);
			stream.WriteRange<T_colorVertex>(vertices);
			meshes[meshIndex].UnlockVertexBuffer();
		}
		
		/// <summary>
		/// Same steps as ColorizeColorMeshShape, for texture vertices and a T_triangleListBuffer2.
		/// </summary>
		private void ColorizeTextureMeshShape2(ref SharpDX.Direct3D9.Mesh[] meshes, ref T_triangleListBuffer2 buffer, DRAROVEL_Shape shape, int meshIndex, ref int numVertices, ref SharpDX.DataStream stream, ref T_textureVertex[] vertices, ref int color, int bufIndex, int uid, int shapeIndex, bool selected, System.Drawing.Color selectionColor, int transparency)
		{
			int i; int first = 0; int last = 0;
			if (shape == null) {
				return;
			}
			if (!_updateEBoldParams(ref first, ref last, meshes, bufIndex, uid, shapeIndex, meshIndex, shape, selected, selectionColor, ref color, transparency))
			{
				return;
			}
			numVertices = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices(meshes[meshIndex]);
			LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshes[meshIndex], SharpDX.Direct3D9.LockFlags.NoSystemLock, out stream);
			vertices = stream.ReadRange<T_textureVertex>(numVertices);
			T_textureVertex[] source = vertices; T_textureVertex[] target = buffer.TriLst; System.Array.Copy(source, target, vertices != null ? vertices.Length : 0);
			i = 0;
			int stop = numVertices - 1; if (i<=stop) { stop++; do
			{
				if (i >= first && i < last)
				{
					vertices[i].Color = (uint)color;
				}
				i++; } while(i!=stop); }
			stream.Seek(0, System.IO.SeekOrigin.Begin);
			stream.WriteRange<T_textureVertex>(vertices);
			meshes[meshIndex].UnlockVertexBuffer();
		}
		
		/// <summary>
		/// Same steps as ColorizeTextureMeshShape2, with a T_triangleListBuffer1 as the copy
		/// target.
		/// </summary>
		private void ColorizeTextureMeshShape1(ref SharpDX.Direct3D9.Mesh[] meshes, ref T_triangleListBuffer1 buffer, DRAROVEL_Shape shape, int meshIndex, ref int numVertices, ref SharpDX.DataStream stream, ref T_textureVertex[] vertices, ref int color, int bufIndex, int uid, int shapeIndex, bool selected, System.Drawing.Color selectionColor, int transparency)
		{
			int i; int first = 0; int last = 0;
			if (shape == null) {
				return;
			}
			if (!_updateEBoldParams(ref first, ref last, meshes, bufIndex, uid, shapeIndex, meshIndex, shape, selected, selectionColor, ref color, transparency))
			{
				return;
			}
			numVertices = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices(meshes[meshIndex]);
			LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer(meshes[meshIndex], SharpDX.Direct3D9.LockFlags.NoSystemLock, out stream);
			vertices = stream.ReadRange<T_textureVertex>(numVertices);
			T_textureVertex[] source = vertices; T_textureVertex[] target = buffer.TriLst; System.Array.Copy(source, target, vertices != null ? vertices.Length : 0);
			i = 0;
			int stop = numVertices - 1; if (i<=stop) { stop++; do
			{
				if (i >= first && i < last)
				{
					vertices[i].Color = (uint)color;
				}
				i++; } while(i!=stop); }
			stream.Seek(0, System.IO.SeekOrigin.Begin);
			stream.WriteRange<T_textureVertex>(vertices);
			meshes[meshIndex].UnlockVertexBuffer();
		}
		
		/// <summary>
		/// Gives the current object (index NumObjects) of the roof (R) or wall (W) buffer a subset
		/// number. A new subset opens only when pdataTEX_v is a different object from the texture
		/// that side used last. For roof textures A, A, B, the first A raises curMeshSubset, the
		/// second reuses lastMeshSubsetR and B raises it again. Both sides advance the same
		/// curMeshSubset, so roof and wall subsets never share a number.
		/// </summary>
		private void UpdateMeshSubset(bool roof)
		{
			if (roof)
			{
				if (!object.ReferenceEquals(curMeshTexR, pdataTEX_v))
				{
					curMeshSubset++;
					// Grows the outer array so the current tile index exists. The inner row is
					// sized to curMeshSubset + 1 so the subset number can be used as its index.
					LorlaRel.RTL.__Global.SetLength<T_texTileInfo[]>(ref meshTileInfoR, meshVectTilesCounterTR + 1);
					LorlaRel.RTL.__Global.SetLength<T_texTileInfo>(ref meshTileInfoR[meshVectTilesCounterTR], curMeshSubset + 1);
					meshTileInfoR[meshVectTilesCounterTR][curMeshSubset].Subset = curMeshSubset;
					meshTileInfoR[meshVectTilesCounterTR][curMeshSubset].Tex = pdataTEX_v;
					curMeshTexR = pdataTEX_v;
					vTLBufTR.Subset[vTLBufTR.NumObjects] = curMeshSubset;
					lastMeshSubsetR = curMeshSubset;
				}
				else
				{
					// Same texture as before, so this object joins the subset opened last on the
					// roof side.
					vTLBufTR.Subset[vTLBufTR.NumObjects] = lastMeshSubsetR;
				}
			}
			else
			{
				// The wall side follows the same rules, using its own texture, tile counter and
				// last subset.
				if (!object.ReferenceEquals(curMeshTexW, pdataTEX_v))
				{
					curMeshSubset++;
					LorlaRel.RTL.__Global.SetLength<T_texTileInfo[]>(ref meshTileInfoW, meshVectTilesCounterTW + 1);
					LorlaRel.RTL.__Global.SetLength<T_texTileInfo>(ref meshTileInfoW[meshVectTilesCounterTW], curMeshSubset + 1);
					meshTileInfoW[meshVectTilesCounterTW][curMeshSubset].Subset = curMeshSubset;
					meshTileInfoW[meshVectTilesCounterTW][curMeshSubset].Tex = pdataTEX_v;
					curMeshTexW = pdataTEX_v;
					vTLBufTW.Subset[vTLBufTW.NumObjects] = curMeshSubset;
					lastMeshSubsetW = curMeshSubset;
				}
				else
				{
					vTLBufTW.Subset[vTLBufTW.NumObjects] = lastMeshSubsetW;
				}
			}
		}
		
		/// <summary>
		/// tinBmp picks the texture or the color vertex array. v0, v1 and v2 are ref outputs that
		/// receive the three positions. Each vertex's normal comes from CalcNormal with that vertex
		/// placed first and the other two following in cyclic order.
		/// </summary>
		private void AddTinTriangle(T_textureVertex[] texVertices, ref SharpDX.Vector3 v0, ref SharpDX.Vector3 v1, ref SharpDX.Vector3 v2, T_colorVertex[] colVertices)
		{
			if (tinBmp)
			{
				v0 = texVertices[0].P;
				v1 = texVertices[1].P;
				v2 = texVertices[2].P;
				texVertices[0].N = CalcNormal(v0, v1, v2);
				texVertices[1].N = CalcNormal(v1, v2, v0);
				texVertices[2].N = CalcNormal(v2, v0, v1);
			}
			else
			{
				v0 = colVertices[0].P;
				v1 = colVertices[1].P;
				v2 = colVertices[2].P;
				colVertices[0].N = CalcNormal(v0, v1, v2);
				colVertices[1].N = CalcNormal(v1, v2, v0);
				colVertices[2].N = CalcNormal(v2, v0, v1);
			}
			if (tinBmp)
			{
				ogl_btv_3vertex(texVertices[0], texVertices[1], texVertices[2]);
			}
			else
			{
				ogl_btin_3orT_colorVertex(colVertices[0], colVertices[1], colVertices[2]);
			}
		}
		
		/// <summary>
		/// Measures only the X/Y distance and ignores Z. The result is true only when the distance
		/// is strictly greater than pixSize * iVectorSmartSize; for example, with 2 and 3 the
		/// segment must exceed 6.
		/// </summary>
		private bool IsSegmentLongEnough(DRAROVEL_Point3D ptA, DRAROVEL_Point3D ptB)
		{
			double dist = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Sqr(ptA.X - ptB.X) + LorlaRel.RTL.__Global.Sqr(ptA.Y - ptB.Y)); bool result;
			if (dist > pixSize * iVectorSmartSize)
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
		/// Projects a shape point into viewer space. Z and M are scaled by the shape's parameters,
		/// and X/Y are mapped from vectExtent onto roughExtent.
		/// </summary>
		private T_textureVertex MakeTextureVertex(DRAROVEL_Point3D point, DRAROVEL_Shape shape, int color)
		{
			double dx, dy, z; DRAROVEL_Point3D ptg;
			ptg = point;
			z = ptg.Z;
			currentVL.Project3D_Ref(ref ptg);
			// Projection may change Z. This flag restores the point's own height.
			if (bIgnoreEllipsoidHeight)
			{
				ptg.Z = z;
			}
			ptg.Z = ptg.Z * shape.Params.ScaleZ + shape.Params.FalseZ;
			ptg.Z = ptg.Z * zFactor;
			ptg.M = ptg.M * shape.Params.ScaleM + shape.Params.FalseM;
			// dx and dy are fractions measured from the max edges of vectExtent. X keeps its
			// direction, because XMax - dx * width maps back linearly. Y is mirrored: with Y
			// running 0..100, a point at 25 gives dy 0.75 and lands three quarters of the way up
			// roughExtent.
			dx = (vectExtent.XMax - ptg.X) / (vectExtent.XMax - vectExtent.XMin);
			dy = (vectExtent.YMax - ptg.Y) / (vectExtent.YMax - vectExtent.YMin); T_textureVertex vertex = default(T_textureVertex);
			vertex.P.X = (float)(roughExtent.XMax - dx * (roughExtent.XMax - roughExtent.XMin));
			vertex.P.Y = (float)(roughExtent.YMin + dy * (roughExtent.YMax - roughExtent.YMin));
			// Height is taken relative to zLevel and scaled by projFactor / zUnit.
			vertex.P.Z = (float)(projFactor * (ptg.Z - zLevel) / zUnit);
			// A non-zero M adds extra height, scaled by mFactor in the same units as Z.
			if (ptg.M != 0)
			{
				vertex.P.Z = (float)(vertex.P.Z + ptg.M * projFactor * mFactor / zUnit);
			}
			// Every vertex starts with a +Y normal. Callers recompute it later where a real normal
			// is needed.
			vertex.N = __Global.D3DXVector3Init(0, 1, 0);
			vertex.Color = (uint)color;
			return vertex;
		}
		
		/// <summary>
		/// Compares the first and last positions with exact float equality on all three axes.
		/// vertices must hold at least count entries.
		/// </summary>
		private bool IsRingClosed(int count, T_textureVertex[] vertices)
		{
			bool result;
			if (vertices[0].P.X == vertices[count - 1].P.X && vertices[0].P.Y == vertices[count - 1].P.Y && vertices[0].P.Z == vertices[count - 1].P.Z)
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
		/// Draws a polygon outline as closed line segments. When the layer follows shape parameters
		/// and overrideEdges is set, showEdges decides whether edges are drawn. Otherwise the
		/// global vectorEdges decides.
		/// </summary>
		private void DrawPolygonEdges(int count, DRAROVEL_Shape shape, bool overrideEdges, bool showEdges, T_textureVertex[] vertices, int color)
		{
			T_colorVertex v1 = default(T_colorVertex);
			T_colorVertex v2 = default(T_colorVertex);
			if (!shape.Layer.IgnoreShapeParams)
			{
				if (!overrideEdges)
				{
					if (!vectorEdges)
					{
						return;
					}
				}
				else
				{
					if (!showEdges)
					{
						return;
					}
				}
			}
			else
			{
				if (!vectorEdges)
				{
					return;
				}
			}
			int i = 0;
			// Draws segments i to i+1 for i = 0..count-2, then the closing segment from count-1
			// back to 0. For count 4 this gives 0-1, 1-2, 2-3 and 3-0. For count 1 only a
			// zero-length segment 0-0 is drawn.
			int stop = count - 2; if (i<=stop) { stop++; do
			{
				v1.P = vertices[i].P;
				v1.N = vertices[i].N;
				v1.Color = (uint)color;
				v2.P = vertices[i + 1].P;
				v2.N = vertices[i + 1].N;
				v2.Color = (uint)color;
				ogl_polyline_vertices(v1, v2);
				i++; } while(i!=stop); }
			v1.P = vertices[count - 1].P;
			v1.N = vertices[count - 1].N;
			v1.Color = (uint)color;
			v2.P = vertices[0].P;
			v2.N = vertices[0].N;
			v2.Color = (uint)color;
			ogl_polyline_vertices(v1, v2);
		}
		
		/// <summary>
		/// Vertices come in pairs (j, j+1) that share one normal. Each pair's normal is the halved
		/// sum of two CalcNormal results, built from the previous pair, the next vertex and the one
		/// after it. The halved sum is stored without renormalizing.
		/// </summary>
		private void ComputeWallNormals(int count, ref T_textureVertex[] vertices)
		{
			SharpDX.Vector3 normal, normal1, normal2, current, previous, next, afterNext;
			int j = 0; int prevIndex, limit; int n = count;
			// With count 10 the loop handles j = 0, 2, 4, 6. j then stops at 8, and that final
			// pair copies the normals of pair 0.
			limit = n - 3; while (j < limit)
			{
				current = VertexPosition(j, vertices);
				if (j == 0)
				{
					// The first pair has no predecessor, so it uses index n - 4, the pair just
					// before the final one. The final pair receives pair 0's normals below.
					prevIndex = n - 4;
				}
				else
				{
					prevIndex = j - 2;
				}
				previous = VertexPosition(prevIndex, vertices);
				next = VertexPosition(j + 1, vertices);
				afterNext = VertexPosition(j + 2, vertices);
				// For polygon sources the CalcNormal arguments are in the opposite order, which
				// reverses the winding the normals assume.
				if (srcShpType == DRAROVEL_ShapeType.Polygon)
				{
					normal1 = CalcNormal(current, next, previous);
					normal2 = CalcNormal(current, afterNext, next);
				}
				else
				{
					normal1 = CalcNormal(current, previous, next);
					normal2 = CalcNormal(current, next, afterNext);
				}
				LorlaRel.D3D.__Global.D3DXVec3Add(out normal, normal1, normal2);
				normal.X = normal.X / 2;
				normal.Y = normal.Y / 2;
				normal.Z = normal.Z / 2;
				vertices[j].N = normal;
				vertices[j + 1].N = normal;
				j += 2;
			}
			// j is now the final pair, which reuses the first pair's normals so the wall closes
			// with a matching normal.
			vertices[j].N = vertices[0].N;
			vertices[j + 1].N = vertices[1].N;
		}
		
		/// <summary>
		/// Copies a vertex position into a new Vector3.
		/// </summary>
		private SharpDX.Vector3 VertexPosition(int index, T_textureVertex[] vertices)
		{
			SharpDX.Vector3 position = default(SharpDX.Vector3);
			position.X = vertices[index].P.X;
			position.Y = vertices[index].P.Y;
			position.Z = vertices[index].P.Z;
			return position;
		}
		
		/// <summary>
		/// Each vertex gets its own CalcNormal with itself first and the other two in cyclic order.
		/// When faceUp is false, all three normals are negated.
		/// </summary>
		private void ComputeTriangleNormals(ref T_textureVertex vertexA, ref T_textureVertex vertexB, ref T_textureVertex vertexC, bool faceUp)
		{
			SharpDX.Vector3 posA = default(SharpDX.Vector3);
			SharpDX.Vector3 posB = default(SharpDX.Vector3);
			SharpDX.Vector3 posC = default(SharpDX.Vector3);
			posA.X = vertexA.P.X;
			posA.Y = vertexA.P.Y;
			posA.Z = vertexA.P.Z;
			posB.X = vertexB.P.X;
			posB.Y = vertexB.P.Y;
			posB.Z = vertexB.P.Z;
			posC.X = vertexC.P.X;
			posC.Y = vertexC.P.Y;
			posC.Z = vertexC.P.Z;
			vertexA.N = CalcNormal(posA, posB, posC);
			vertexB.N = CalcNormal(posB, posC, posA);
			vertexC.N = CalcNormal(posC, posA, posB);
			if (!faceUp)
			{
				vertexA.N.X = -vertexA.N.X;
				vertexA.N.Y = -vertexA.N.Y;
				vertexA.N.Z = -vertexA.N.Z;
				vertexB.N.X = -vertexB.N.X;
				vertexB.N.Y = -vertexB.N.Y;
				vertexB.N.Z = -vertexB.N.Z;
				vertexC.N.X = -vertexC.N.X;
				vertexC.N.Y = -vertexC.N.Y;
				vertexC.N.Z = -vertexC.N.Z;
			}
		}
		
		/// <summary>
		/// Adds vertices 0..lastIndex of one contour part to polyRoof, forward when orientation
		/// &lt; 0 and backward otherwise. plane chooses which coordinates go into the first two
		/// slots (0: X,Y; 1: X,Z; 2: Y,Z), with the first slot negated. TriangulateRoof undoes this
		/// mapping.
		/// </summary>
		private void AddRoofContour(int part, int lastIndex, double orientation, int plane, T_textureVertex[] vertices)
		{
			int i; int stop;
			if (orientation < 0)
			{
				i = 0;
				stop = lastIndex; if (i<=stop) { stop++; do
				{
					switch (plane)
					{
						case 0:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.X, vertices[i].P.Y, vertices[i].P.Z, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
						case 1:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.X, vertices[i].P.Z, vertices[i].P.Y, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
						case 2:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.Y, vertices[i].P.Z, vertices[i].P.X, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
					}
					i++; } while(i!=stop); }
			}
			else
			{
				i = lastIndex;
				stop = 0; if (i>=stop) { stop--; do
				{
					switch (plane)
					{
						case 0:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.X, vertices[i].P.Y, vertices[i].P.Z, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
						case 1:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.X, vertices[i].P.Z, vertices[i].P.Y, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
						case 2:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.Y, vertices[i].P.Z, vertices[i].P.X, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
					}
					i--; } while(i!=stop); }
			}
		}
		
		/// <summary>
		/// Same as AddRoofContour, but the direction comes from reverse: true goes from lastIndex
		/// down to 0.
		/// </summary>
		private void AddRoofContourOrdered(int part, int lastIndex, bool reverse, int plane, T_textureVertex[] vertices)
		{
			int i; int stop;
			if (reverse)
			{
				i = lastIndex;
				stop = 0; if (i>=stop) { stop--; do
				{
					switch (plane)
					{
						case 0:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.X, vertices[i].P.Y, vertices[i].P.Z, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
						case 1:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.X, vertices[i].P.Z, vertices[i].P.Y, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
						case 2:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.Y, vertices[i].P.Z, vertices[i].P.X, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
					}
					i--; } while(i!=stop); }
			}
			else
			{
				i = 0;
				stop = lastIndex; if (i<=stop) { stop++; do
				{
					switch (plane)
					{
						case 0:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.X, vertices[i].P.Y, vertices[i].P.Z, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
						case 1:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.X, vertices[i].P.Z, vertices[i].P.Y, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
						case 2:
							(polyRoof as T_Triangulate).AddVertexTuv(part, -vertices[i].P.Y, vertices[i].P.Z, vertices[i].P.X, 0, vertices[i].N.X, vertices[i].N.Y, vertices[i].N.Z, vertices[i].Tu, vertices[i].Tv);
							break;
					}
					i++; } while(i!=stop); }
			}
		}
		
		/// <summary>
		/// Converts two texture vertices to color vertices, keeping position, normal and color, and
		/// draws the line between them.
		/// </summary>
		private void AddEdgeLine(T_textureVertex vertexA, T_textureVertex vertexB)
		{
			T_colorVertex colA = default(T_colorVertex);
			T_colorVertex colB = default(T_colorVertex);
			colA.P = vertexA.P;
			colA.N = vertexA.N;
			colA.Color = vertexA.Color;
			colB.P = vertexB.P;
			colB.N = vertexB.N;
			colB.Color = vertexB.Color;
			ogl_polyline_vertices(colA, colB);
		}
		
		/// <summary>
		/// Same conversion for three vertices, drawn as a colored triangle patch.
		/// </summary>
		private void AddColorTriangle(T_textureVertex vertexA, T_textureVertex vertexB, T_textureVertex vertexC)
		{
			T_colorVertex colA = default(T_colorVertex);
			T_colorVertex colB = default(T_colorVertex);
			T_colorVertex colC = default(T_colorVertex);
			colA.P = vertexA.P;
			colA.N = vertexA.N;
			colA.Color = vertexA.Color;
			colB.P = vertexB.P;
			colB.N = vertexB.N;
			colB.Color = vertexB.Color;
			colC.P = vertexC.P;
			colC.N = vertexC.N;
			colC.Color = vertexC.Color;
			ogl_mpatch_3orT_colorVertex(colA, colB, colC);
		}
		
		/// <summary>
		/// Runs the triangulation over the contours added to polyRoof and emits each triangle. A
		/// zero triangle count draws nothing.
		/// </summary>
		private void TriangulateRoof(bool faceUp, int plane, int color, bool hasNormals, DRAROVEL_Shape shape, bool useTexture, int textureColor)
		{
			T_textureVertex vertexA = default(T_textureVertex);
			T_textureVertex vertexB = default(T_textureVertex);
			T_textureVertex vertexC = default(T_textureVertex);
			int triangleCount = (polyRoof as T_Triangulate).Go();
			if (triangleCount == 0)
			{
				return;
			}
			int n = 0;
			int stop = triangleCount - 1; if (n<=stop) { stop++; do
			{
				// The slot order for each plane matches AddRoofContour, so each coordinate returns
				// to its own axis.
				switch (plane)
				{
					case 0:
						(polyRoof as T_Triangulate).GetTriangle(n, ref vertexA.P.X, ref vertexA.P.Y, ref vertexA.P.Z, ref vertexB.P.X, ref vertexB.P.Y, ref vertexB.P.Z, ref vertexC.P.X, ref vertexC.P.Y, ref vertexC.P.Z);
						break;
					case 1:
						(polyRoof as T_Triangulate).GetTriangle(n, ref vertexA.P.X, ref vertexA.P.Z, ref vertexA.P.Y, ref vertexB.P.X, ref vertexB.P.Z, ref vertexB.P.Y, ref vertexC.P.X, ref vertexC.P.Z, ref vertexC.P.Y);
						break;
					case 2:
						(polyRoof as T_Triangulate).GetTriangle(n, ref vertexA.P.Y, ref vertexA.P.Z, ref vertexA.P.X, ref vertexB.P.Y, ref vertexB.P.Z, ref vertexB.P.X, ref vertexC.P.Y, ref vertexC.P.Z, ref vertexC.P.X);
						break;
				}
				// Undoes the sign flip on the first slot: X for planes 0 and 1, Y for plane 2.
				if (plane < 2)
				{
					vertexA.P.X = -vertexA.P.X;
					vertexB.P.X = -vertexB.P.X;
					vertexC.P.X = -vertexC.P.X;
				}
				else
				{
					vertexA.P.Y = -vertexA.P.Y;
					vertexB.P.Y = -vertexB.P.Y;
					vertexC.P.Y = -vertexC.P.Y;
				}
				vertexA.Color = (uint)color;
				vertexB.Color = (uint)color;
				vertexC.Color = (uint)color;
				(polyRoof as T_Triangulate).GetTriangleTuv(n, ref vertexA.N, ref vertexB.N, ref vertexC.N, ref vertexA.Tu, ref vertexA.Tv, ref vertexB.Tu, ref vertexB.Tv, ref vertexC.Tu, ref vertexC.Tv);
				// Normals from GetTriangleTuv are kept only when the shape supplies normals and
				// the layer follows shape parameters. When bLightVector is false, the recomputed
				// normals face the other way.
				if (!hasNormals || shape.Layer.IgnoreShapeParams)
				{
					if (bLightVector)
					{
						ComputeTriangleNormals(ref vertexA, ref vertexB, ref vertexC, faceUp);
					}
					else
					{
						ComputeTriangleNormals(ref vertexA, ref vertexB, ref vertexC, !faceUp);
					}
				}
				if (useTexture)
				{
					ogl_mpatch_3vertex_textured(vertexA, vertexB, vertexC, textureColor);
				}
				else
				{
					AddColorTriangle(vertexA, vertexB, vertexC);
				}
				n++; } while(n!=stop); }
		}
		
		/// <summary>
		/// Draws walls as a list of overlapping triangles (j, j+1, j+2) for j = 0..count-1, so
		/// vertices needs count + 2 entries. Normals are computed first when the caller has none.
		/// </summary>
		private void DrawWalls(int count, bool hasNormals, ref T_textureVertex[] vertices, bool useTexture, int textureColor, DRAROVEL_Shape shape, bool overrideEdges, bool showEdges, int edgeColor)
		{
			if (count < 1)
			{
				return;
			}
			if (!hasNormals)
			{
				ComputeWallNormals(count + 2, ref vertices);
			}
			int j = 0;
			int k; int lastEdge; T_textureVertex vertexA; T_textureVertex vertexB; T_textureVertex vertexC;
			int stop = count - 1; if (j<=stop) { stop++; do
			{
				vertexA = vertices[j];
				vertexB = vertices[j + 1];
				vertexC = vertices[j + 2];
				if (useTexture)
				{
					ogl_mpatch_3vertex_textured(vertexA, vertexB, vertexC, textureColor);
				}
				else
				{
					AddColorTriangle(vertexA, vertexB, vertexC);
				}
				j++; } while(j!=stop); }
			// When the layer follows shape parameters and overrideEdges is set, showEdges can stop
			// edge drawing. Edges still need vectorEdges below in every case.
			if (!shape.Layer.IgnoreShapeParams)
			{
				if (!overrideEdges)
				{
					if (!vectorEdges)
					{
						return;
					}
				}
				else
				{
					if (!showEdges)
					{
						return;
					}
				}
			}
			// Counts the vertex pairs. For count 8 there are 10 vertices and 5 pairs, so lastEdge
			// is 4 and lines join vertices 0-1, 2-3, 4-5, 6-7 and 8-9 in edgeColor.
			lastEdge = (int)(LorlaRel.RTL.__Global.Trunc((count + 2) / 2.0) - 1);
			if (vectorEdges)
			{
				j = 0;
				stop = lastEdge; if (j<=stop) { stop++; do
				{
					k = j * 2;
					vertexA = vertices[k];
					vertexB = vertices[k + 1];
					vertexA.Color = (uint)edgeColor;
					vertexB.Color = (uint)edgeColor;
					AddEdgeLine(vertexA, vertexB);
					j++; } while(j!=stop); }
			}
		}
		#endregion
		#endregion
		
	#endregion
	}
}
