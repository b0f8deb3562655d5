/*
 * Parses a DXF POLYLINE entity from the group stream into a vector shape of this layer.
 * ReadPolyline reads the header groups, then calls ReadVertex for each vertex entity. ReadVertex
 * appends to the shared vertexBuffer and, for face records, to faceIndices; both arrays are reset
 * at the start of each polyline. After the end marker one of three outlines is built: mesh grid
 * edges when flag 16 is set, polyface edges when flag 64 is set, or else a vertex chain with bulge
 * arcs. Points pass through transformPoint only after prepareOcsMatrix has been set from the
 * extrusion vector.
 */
using System.Windows.Media.Media3D;
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using LorlaRel.RTL;
namespace LorlaRel.NDK
{
	public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
	{
		void ReadPolyline()
		{
			DRAROVEL_LayerDXF layer = this;
			// If this check fails the method returns before reading anything, leaving currentShape
			// and both buffers as they were.
			if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10488))
			{
				return ;
			}
			int index;
			int row;
			int col;
			int flags;
			string handle;
			string layerName;
			int color;
			double elevation;
			string lineType = null;
			string lineWeight = null;
			int countM;
			int countN;
			int densityM;
			int densityN;
			int count;
			// Extrusion defaults to +Z (0,0,1), and groups 210/220/230 overwrite it one axis at a
			// time before it feeds prepareOcsMatrix.
			DRAROVEL_Point3D extrusion = __Global.GisPoint3D(0, 0, 1);
			currentShape = null;
			flags = 0;
			handle = "";
			layerName = "";
			color = 0;
			elevation = 0;
			countM = 0;
			countN = 0;
			densityM = 0;
			densityN = 0;
			// vertexBuffer and faceIndices are shared with ReadVertex, so they are cleared before
			// any vertex is read to keep out vertices of an earlier polyline.
			vertexBuffer = null;
			faceIndices = null;
			// Tests the group that is current on entry, before the first readGroup; on a hidden
			// layer the method returns with currentShape null and no group consumed.
			if (layer.isGroup(8, "") && !layer.isLayerVisible(currentValue))
			{
				return ;
			}
			layer.readGroup();
			// Header loop: stores the polyline's properties until the next group 0, which starts
			// the first vertex or the end marker.
			while (true)
			{
				if (isEof || layer.isGroup(0, ""))
				{
					break;
				}
				if (layer.isGroup(5, ""))
				{
					handle = currentValue;
				}
				else if (layer.isGroup(8, ""))
				{
					layerName = currentValue;
					// A layer name equal to this string is replaced by the value of
					// this.layerName (the layer of the enclosing INSERT).
					if (layerName == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(483200))
					{
						layerName = this.layerName;
					}
				}
				else if (layer.isGroup(62, ""))
				{
					color = LorlaRel.RTL.__Global.StrToInt(currentValue);
				}
				else if (layer.isGroup(6, ""))
				{
					lineType = currentValue;
				}
				else if (layer.isGroup(370, ""))
				{
					lineWeight = currentValue;
				}
				else if (layer.isGroup(30, ""))
				{
					elevation = __Global.DotStrToFloat(currentValue);
				}
				else if (layer.isGroup(210, ""))
				{
					extrusion.X = __Global.DotStrToFloat(currentValue);
				}
				else if (layer.isGroup(220, ""))
				{
					extrusion.Y = __Global.DotStrToFloat(currentValue);
				}
				else if (layer.isGroup(230, ""))
				{
					extrusion.Z = __Global.DotStrToFloat(currentValue);
				}
				else if (layer.isGroup(70, ""))
				{
					flags = LorlaRel.RTL.__Global.StrToInt(currentValue);
				}
				else if (layer.isGroup(71, ""))
				{
					countM = LorlaRel.RTL.__Global.StrToInt(currentValue);
				}
				else if (layer.isGroup(72, ""))
				{
					countN = LorlaRel.RTL.__Global.StrToInt(currentValue);
				}
				else if (layer.isGroup(73, ""))
				{
					densityM = LorlaRel.RTL.__Global.StrToInt(currentValue);
				}
				else if (layer.isGroup(74, ""))
				{
					densityN = LorlaRel.RTL.__Global.StrToInt(currentValue);
				}
				else if (layer.isGroup(1001, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(483206)))
				{
					// Builds the shape now from whatever properties have been read so far, then
					// hands the following groups to doProcessATTRIB.
					layer.AddCircle(extrusion, flags, handle, layerName, elevation, color, lineType, lineWeight);
					layer.doProcessATTRIB();
				}
				layer.readGroup();
			}
			// Must run before any transformPoint call below, since it uses the extrusion completed
			// by the header loop.
			layer.prepareOcsMatrix(extrusion);
			// Reads vertex entities until group 0 carries the end string, or until
			// isEof is set.
			while (true)
			{
				if (isEof || layer.isGroup(0, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(483216)))
				{
					break;
				}
				if (layer.isGroup(0, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(483232)))
				{
					// ReadVertex consumes groups itself up to the next group 0, so this branch
					// needs no readGroup.
					layer.ReadVertex(elevation);
				}
				else
				{
					layer.readGroup();
				}
			}
			// Steps past the end marker's group 0; the next loop skips its remaining groups so the
			// reader stops at the following entity.
			layer.readGroup();
			while (true)
			{
				if (isEof || layer.isGroup(0, ""))
				{
					break;
				}
				layer.readGroup();
			}
			if ((vertexBuffer == null ? 0 : vertexBuffer.Length) > 0)
			{
				// Mesh branch: nonzero groups 73/74 replace the 71/72 counts, and if countM*countN
				// exceeds the vertices read, countM drops to the rows that fit. The long cast
				// keeps the product from overflowing int. Example: countM 3, countN 4 and 10
				// vertices give 12 > 10, so countM becomes 10/4 = 2.
				if ((flags & 16) != 0)
				{
					layer.AddCircle(extrusion, flags, handle, layerName, elevation, color, lineType, lineWeight);
					if (densityM != 0)
					{
						countM = densityM;
					}
					if (densityN != 0)
					{
						countN = densityN;
					}
					if (countN > 0 && (long)countM * countN > vertexBuffer.Length)
					{
						countM = vertexBuffer.Length / countN;
					}
					// One part holds the whole grid as consecutive point pairs, each pair one
					// edge, with vertex (row, col) at row*countN+col. Edges go to the next row,
					// and on the last row bit 1 links back to row 0. Edges also go to col+1, and
					// on the last column bit 32 links back to the row start. A countN of 0 or less
					// adds no points.
					currentShape.AddPart();
					for (row = 0;row <= countM - 1;row ++)
					{
						for (col = 0;col <= countN - 1;col ++)
						{
							if (row < countM - 1)
							{
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[row * countN + col]));
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[(row + 1) * countN + col]));
							}
							else if ((flags & 1) == 1)
							{
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[row * countN + col]));
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[col]));
							}
							if (col < countN - 1)
							{
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[row * countN + col]));
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[row * countN + col + 1]));
							}
							else if ((flags & 32) == 32)
							{
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[row * countN + col]));
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[row * countN]));
							}
						}
					}
				}
				else if ((flags & 64) == 64)
				{
					layer.AddCircle(extrusion, flags, handle, layerName, elevation, color, lineType, lineWeight);
					// Polyface branch: each face record holds up to four 1-based vertex indices
					// from groups 71 to 74. Records whose first or second index is 0, or that have
					// any index outside plus or minus the vertex count, are skipped.
					for (index = 0;index <= (faceIndices == null ? 0 : faceIndices.Length) - 1;index ++)
					{
						if (faceIndices[index][0] == 0 || faceIndices[index][1] == 0)
						{
							continue;
						}
						if (!layer.IsFaceVertexIndex(faceIndices[index][0]) || !layer.IsFaceVertexIndex(faceIndices[index][1]) || !layer.IsFaceVertexIndex(faceIndices[index][2]) || !layer.IsFaceVertexIndex(faceIndices[index][3]))
						{
							continue;
						}
						// An edge is drawn, as its own part, only when its start index is
						// positive, and its end index is taken through Abs. Example: record (1,
						// -2, 3, 0) gives edge 1 to 2, skips 2 to 3, and closes with 3 to 1
						// because the fourth index is 0.
						if (faceIndices[index][0] > 0)
						{
							currentShape.AddPart();
							currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[faceIndices[index][0] - 1]));
							currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[LorlaRel.RTL.__Global.Abs(faceIndices[index][1]) - 1]));
						}
						// A zero third index ends the face after its first edge.
						if (faceIndices[index][2] == 0)
						{
							continue;
						}
						if (faceIndices[index][1] > 0)
						{
							currentShape.AddPart();
							currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[faceIndices[index][1] - 1]));
							currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[LorlaRel.RTL.__Global.Abs(faceIndices[index][2]) - 1]));
						}
						if (faceIndices[index][3] == 0)
						{
							if (faceIndices[index][2] > 0)
							{
								currentShape.AddPart();
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[faceIndices[index][2] - 1]));
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[LorlaRel.RTL.__Global.Abs(faceIndices[index][0]) - 1]));
							}
						}
						else
						{
							if (faceIndices[index][2] > 0)
							{
								currentShape.AddPart();
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[faceIndices[index][2] - 1]));
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[LorlaRel.RTL.__Global.Abs(faceIndices[index][3]) - 1]));
							}
							if (faceIndices[index][3] > 0)
							{
								currentShape.AddPart();
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[faceIndices[index][3] - 1]));
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[LorlaRel.RTL.__Global.Abs(faceIndices[index][0]) - 1]));
							}
						}
					}
				}
				else
				{
					layer.AddCircle(extrusion, flags, handle, layerName, elevation, color, lineType, lineWeight);
					// Chain branch: a vertex with zero bulge M is added as a point. A nonzero
					// bulge with a following vertex goes with that neighbour to AddBulgeArc, and
					// the neighbour is handled on the next pass. A bulge on the last vertex is
					// ignored and that vertex is added as a plain point.
					currentShape.AddPart();
					index = 0;
					count = vertexBuffer == null ? 0 : vertexBuffer.Length;
					while (true)
					{
						if (index >= count)
						{
							break;
						}
						if (vertexBuffer[index].M == 0)
						{
							currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[index]));
							index ++;
						}
						else
						{
							if (index >= count - 1)
							{
								currentShape.AddPoint3D(layer.transformPoint(vertexBuffer[index]));
								index ++;
							}
							else
							{
								layer.AddBulgeArc(vertexBuffer[index], vertexBuffer[index + 1]);
								index ++;
							}
						}
					}
				}
			}
			// currentShape stays null when no vertex was read and no 1001 group was met, and then
			// nothing is finalized.
			if (currentShape != null)
			{
				currentShape.Unlock();
				currentShape.Layer = layer.getExtLayer(layerName);
			}
		}

		/// <summary>
		/// Reads one vertex entity up to the next group 0 and appends it to
		/// vertexBuffer. Its optional 71 to 74 groups go into the newest
		/// face record.
		/// </summary>
		void ReadVertex(double elevation)
		{
			DRAROVEL_LayerDXF layer = this;
			if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(10492))
			{
				return ;
			}
			layer.readGroup();
			// The fourth value M holds the bulge from group 42 and starts at 0, which the chain
			// branch treats as a straight segment.
			DRAROVEL_Point3D vertex = __Global.GisPoint3D(0, 0, 0, 0);
			while (true)
			{
				if (isEof || layer.isGroup(0, ""))
				{
					break;
				}
				if (layer.isGroup(10, ""))
				{
					vertex.X = __Global.DotStrToFloat(currentValue);
				}
				else if (layer.isGroup(20, ""))
				{
					vertex.Y = __Global.DotStrToFloat(currentValue);
				}
				else if (layer.isGroup(30, ""))
				{
					vertex.Z = __Global.DotStrToFloat(currentValue);
				}
				else if (layer.isGroup(42, ""))
				{
					try
					{
						// A value that fails to parse is ignored, leaving the bulge at 0.
						vertex.M = __Global.DotStrToFloat(currentValue);
					}
					catch (global::System.Exception)
					{
					}
				}
				else if (layer.isGroup(70, ""))
				{
					int vertexFlags = LorlaRel.RTL.__Global.StrToInt(currentValue);
					// A vertex whose group 70 has bit 64 clear opens a new face record of four
					// zeros for groups 71 to 74 to fill; such groups met before any record is
					// opened are dropped.
					if ((vertexFlags & 64) == 0)
					{
						LorlaRel.RTL.__Global.SetLength<int>(ref faceIndices, (faceIndices == null ? 0 : faceIndices.Length) + 1, 4);
					}
				}
				else if (layer.isGroup(71, ""))
				{
					if (faceIndices != null && faceIndices.Length > 0)
					{
						faceIndices[faceIndices.Length - 1][0] = LorlaRel.RTL.__Global.StrToInt(currentValue);
					}
				}
				else if (layer.isGroup(72, ""))
				{
					if (faceIndices != null && faceIndices.Length > 0)
					{
						faceIndices[faceIndices.Length - 1][1] = LorlaRel.RTL.__Global.StrToInt(currentValue);
					}
				}
				else if (layer.isGroup(73, ""))
				{
					if (faceIndices != null && faceIndices.Length > 0)
					{
						faceIndices[faceIndices.Length - 1][2] = LorlaRel.RTL.__Global.StrToInt(currentValue);
					}
				}
				else if (layer.isGroup(74, ""))
				{
					if (faceIndices != null && faceIndices.Length > 0)
					{
						faceIndices[faceIndices.Length - 1][3] = LorlaRel.RTL.__Global.StrToInt(currentValue);
					}
				}
				layer.readGroup();
			}
			// Every vertex entity is appended here, face records included, so polyface indices and
			// IsFaceVertexIndex count them too.
			LorlaRel.RTL.__Global.SetLength<DRAROVEL_Point3D>(ref vertexBuffer, (vertexBuffer == null ? 0 : vertexBuffer.Length) + 1);
			vertexBuffer[vertexBuffer.Length - 1] = vertex;
			vertexBuffer[vertexBuffer.Length - 1].M = vertex.M;
			// A nonzero header elevation replaces the vertex's own Z; an elevation of 0 keeps it.
			if (elevation != 0)
			{
				vertexBuffer[vertexBuffer.Length - 1].Z = elevation;
			}
		}

		/// <summary>
		/// Accepts values from -count to count, zero included; with 5 vertices, -5 through 5 pass.
		/// Negative values must pass because ReadPolyline uses their sign to skip an edge.
		/// </summary>
		private bool IsFaceVertexIndex(int value)
		{
			int count = vertexBuffer == null ? 0 : vertexBuffer.Length;
			return value >= -count && value <= count;
		}
	}
}
