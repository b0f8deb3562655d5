/*
 * Reads three kinds of entity records from a group-code stream into shapes of this layer, and sets
 * the dxfVersion string from one value. Each reader calls readGroup to advance, tests the current
 * code with isGroup and reads currentValue, and stops at the next group 0 or end of file, so the
 * caller finds that group 0 still current. The readers share the currentShape field: each clears
 * it, opens a shape with AddCircleOrArc, AddHatch or AddShape, and then adds points. Each point
 * goes through transformPoint after prepareOcsMatrix has been built from the extrusion vector. The
 * shape is then unlocked and given its layer.
 */
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
	{
		#region Private

		/// <summary>
		/// Collects the vertices of a lightweight polyline and then emits them as points or bulge
		/// arcs on one shape. Group 10 starts a new vertex, 20 sets its Y and 42 stores its bulge
		/// in M. The vertex Z is the elevation read so far. Groups 210, 220 and 230 build the
		/// extrusion vector used for the transform.
		/// </summary>
		private void readLwPolyline(
		)
		{
			// When IsBlocked reports true, the method returns before reading any group, so the
			// current group is left as it was.
			if (Protector.Runtime.IsBlocked(10496)) return;

			int            flags     ;		string        handle    ;
			string         layerName ;		string        lineType  ;		string        lineWeight;
			int            color     ;		double        elevation ;
			int            i         ;
			DRAROVEL_Point3D   extrusion ;
			DRAROVEL_Point3D [] points;

			// The extrusion defaults to (0,0,1) and is used whenever no 210, 220 or 230 group
			// arrives.
			extrusion = LorlaRel.NDK.__Global.GisPoint3D( 0, 0, 1 );
			points = null;
			lineType = null;
			lineWeight = null;

			// Cleared so that the test after the loop sees only a shape opened while reading this
			// entity.
			currentShape = null;
			flags = 0;
			handle = "";
			layerName = "";
			color = 0;
			elevation = 0;
			i = 0;

			// The first group after the entity's group 0 is read here. The hidden-layer test below
			// applies only when the layer group comes first.
			readGroup(
			);

			if (
				  ( this.isGroup(8,"") )
				  &&
				  ( !(this.isLayerVisible(currentValue)) )
			   )
				return;

			// Ends on the next group 0 or at end of file. That group 0 stays current for the
			// caller.
			while ( !(isEof) && !(this.isGroup(0,"")) )
			{
				if ( isGroup(5,"") )
					handle = currentValue;
				else if ( isGroup(8,"") )
				{
					layerName = currentValue;
					// A layer name equal to this fixed string is replaced by this layer's own
					// name.
					if ( layerName == Protector.Runtime.GetString(483248) )
						layerName = this.layerName;
				}
				else if ( isGroup(62,"") )
					color = LorlaRel.RTL.__Global.StrToInt(currentValue);
				else if ( isGroup(6,"") )
					lineType = currentValue;
				else if ( isGroup(370,"") )
					lineWeight = currentValue;
				else if ( isGroup(70,"") )
					flags = LorlaRel.RTL.__Global.StrToInt(currentValue);
				else if ( isGroup(10,"") )
				{
					// Each 10 group grows the array by one, so later 20 and 42 groups write into
					// this newest vertex.
					i++;

					LorlaRel.RTL.__Global.SetLength( ref points, i );

					points[i - 1].X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
					// Z takes the elevation read so far, so a 38 group only affects vertices that
					// come after it.
					points[i - 1].Z = elevation;
				}
				else if ( isGroup(20,"") )
				{
					points[i - 1].Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(38,"") )
				{
					elevation = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(42,"") )
				{
					points[i - 1].M = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(210,"") )
				{
					extrusion.X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(220,"") )
				{
					extrusion.Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(230,"") )
				{
					extrusion.Z = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(1001,Protector.Runtime.GetString(483254)) )
				{
					// A shape is created as soon as the extended data group appears, so that the
					// "name=value" pairs of that block are stored in its fields. The same call after
					// the loop then finds the shape open and creates none.
					AddCircleOrArc(flags,handle,layerName,elevation,color,lineType,lineWeight);

					doProcessATTRIB(
					);
				}

				readGroup(
				);
			}// while

			// Only the exact flag value 1 closes the polyline, by appending a copy of the first
			// vertex. For example, three vertices become four, with the last equal to the first.
			if ( flags == 1 )
			{
				LorlaRel.RTL.__Global.SetLength( ref points, ( points!=null?points.Length:0 ) + 1 );
				points[points.Length - 1] = points[0];
			}

			// If the shape was already opened by the extended-data branch, this call opens none
			// and the points go into that shape.
			AddCircleOrArc(flags,handle,layerName,elevation,color,lineType,lineWeight);
			if ( currentShape != null )
			{
				// Must run before transformPoint, which maps each vertex through the matrix built
				// here from the extrusion.
				prepareOcsMatrix(extrusion);
				// A vertex with a nonzero bulge and a following vertex becomes
				// AddBulgeArc(points[j], points[j+1]). j still advances by one, so the following
				// vertex gets its own turn. For example, with A(M=0.5) and B(M=0), the arc A to B
				// is added, then B is added as a point. The last vertex is always added as a plain
				// point.
				for ( int j = 0 ; j < ( points!=null?points.Length:0 ) ; )
				{
					if ( points[j].M != 0 )
					{
						if ( !( ( points!=null?points.Length:0 ) > j + 1 ) )
						{
							currentShape.AddPoint3D(transformPoint(points[j]));
							j++;
						}
						else
						{
							AddBulgeArc(points[j],points[j+1]);
							j++;
						}
					}
					else
					{
						currentShape.AddPoint3D(transformPoint(points[j]));
						j++;
					}
				}

				// Unlock follows the point additions, and the layer is resolved through
				// getExtLayer after that.
				currentShape.Unlock(
				);

				currentShape.Layer = getExtLayer(layerName);
			}
			if (points != null) points = null;
		}

		/// <summary>
		/// Reads an entity made of plain vertices (groups 10 and 20) into one shape opened by
		/// AddHatch. Group 70 is read and ignored, and no 38 or 42 group is handled, so elevation
		/// stays 0 and no bulge is used. Vertex Z keeps its default.
		/// </summary>
		private void readVertexEntity(
		)
		{
			if (Protector.Runtime.IsBlocked(10500)) return;

			string        handle    ;		string        layerName ;
			string        lineType  ;		string        lineWeight;		int                color;
			double        elevation ;
			int           i         ;
			DRAROVEL_Point3D  extrusion ;
			DRAROVEL_Point3D [] points;

			extrusion = LorlaRel.NDK.__Global.GisPoint3D( 0, 0, 1 );
			points = null;
			lineType = null;
			lineWeight = null;

			currentShape = null;
			handle = "";
			layerName = "";
			color = 0;
			elevation = 0;
			i = 0;

			readGroup(
			);

			if (
				  ( this.isGroup(8,"") )
				  &&
				  ( !(this.isLayerVisible(currentValue)) )
			   )
				return;

			while ( !(isEof) && !(this.isGroup(0,"")) )
			{
				if ( isGroup(5,"") )
					handle = currentValue;
				else if ( isGroup(8,"") )
				{
					layerName = currentValue;
					if ( layerName == Protector.Runtime.GetString(483264) )
						layerName = this.layerName;
				}
				else if ( isGroup(62,"") )
					color = LorlaRel.RTL.__Global.StrToInt(currentValue);
				else if ( isGroup(6,"") )
					lineType = currentValue;
				else if ( isGroup(370,"") )
					lineWeight = currentValue;
				else if ( isGroup(70,"") )
				{

				}
				else if ( isGroup(10,"") )
				{
					i++;

					LorlaRel.RTL.__Global.SetLength( ref points, i );

					points[i - 1].X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(20,"") )
				{
					points[i - 1].Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(210,"") )
				{
					extrusion.X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(220,"") )
				{
					extrusion.Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(230,"") )
				{
					extrusion.Z = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}

				readGroup(
				);
			} // while

			// A shape is opened only when at least one 10 group was read. No closing vertex is
			// appended here.
			if ( ( points!=null?points.Length:0 ) > 0 )
			{
				AddHatch(handle,layerName,elevation,color,lineType,lineWeight);
				prepareOcsMatrix(extrusion);
				// Every collected vertex is added, the first one included.
				for ( int j = 0 ; j < ( points!=null?points.Length:0 ) ; j++ )
				{
					currentShape.AddPoint3D(transformPoint(points[j]));
				}

				currentShape.Unlock(
				);

				currentShape.Layer = getExtLayer(layerName);
			}
			if (points != null) points = null;
		}

		/// <summary>
		/// Builds one polygon from the boundary paths of a hatch. The first 92 group opens the
		/// polygon and prepares the transform. Each later 92 passes the previous path's collected
		/// data to AddPointInHatch before starting a new one. Line edges fill the start and end
		/// point arrays, while arc and ellipse edges fill single center, radius, angle and axis
		/// values.
		/// </summary>
		private void readHatch(
		)
		{
			if (Protector.Runtime.IsBlocked(10504)) return;

			string        handle    ;		string        layerName ;
			string        lineType  ;		string        lineWeight;		int                color;
			double        elevation ;
			DRAROVEL_Point3D  extrusion ;		DRAROVEL_Point3D  arcCenter ;
			DRAROVEL_Point3D  ellipseCenter;	DRAROVEL_Point3D  axisEnd   ;
			int           startCount ,endCount;
			DRAROVEL_Point3D [] startPoints ;		DRAROVEL_Point3D [] endPoints;
			int           pathFlags  ,edgeType;
			bool          isPolylinePath ,firstPath;
			int           vertexLimit ,pathCount;
			double        startAngle ,endAngle ,radius;
			bool          ignoreSeeds;

			arcCenter = default( DRAROVEL_Point3D );
			ellipseCenter = default( DRAROVEL_Point3D );
			axisEnd = default( DRAROVEL_Point3D );
			startPoints = null;
			endPoints = null;
			lineType = null;
			lineWeight = null;
			startAngle = 0;
			endAngle = 0;
			radius = 0;

			extrusion = LorlaRel.NDK.__Global.GisPoint3D( 0, 0, 1 );
			currentShape = null;
			handle = "";
			layerName = "";
			color = 0;
			elevation = 0;
			startCount = 0;
			endCount = 0;
			// -1 means no path has started yet, and until the first 92 group the 10, 11, 20, 21
			// and 42 groups are not stored as vertices.
			pathFlags = -1;
			isPolylinePath = false;
			vertexLimit = 0;
			edgeType = -1;
			firstPath = true;
			pathCount = 0;
			ignoreSeeds = false;

			readGroup(
			);

			if (
				  ( this.isGroup(8,"") )
				  &&
				  ( !(this.isLayerVisible(currentValue)) )
			   )
				return;

			while ( !(isEof) && !(this.isGroup(0,"")) )
			{
				if ( isGroup(5,"") )
					handle = currentValue;
				else if ( isGroup(8,"") )
				{
					layerName = currentValue;
					if ( layerName == Protector.Runtime.GetString(483270) )
						layerName = this.layerName;
				}
				else if ( isGroup(62,"") )
					color = LorlaRel.RTL.__Global.StrToInt(currentValue);
				else if ( isGroup(6,"") )
					lineType = currentValue;
				else if ( isGroup(370,"") )
					lineWeight = currentValue;
				else if ( isGroup(92,"") )     // boundary path type flag
				{
					if ( firstPath )
					{
						// The shape is opened here and not before the loop, so a hatch with no 92
						// group leaves currentShape null and nothing is unlocked.
						AddShape(DRAROVEL_ShapeType.gisShapeTypePolygon,handle,layerName,elevation,color,lineType,lineWeight);
						prepareOcsMatrix(extrusion);
						firstPath = false;
					}
					pathCount++;
					if ( pathFlags > -1 )
						AddPointInHatch(true,isPolylinePath,startPoints,edgeType,endPoints,startAngle,endAngle,arcCenter,radius,ref axisEnd,ellipseCenter);
					pathFlags = LorlaRel.RTL.__Global.StrToInt(currentValue);
					// Bit 2 marks a polyline path, and while it is set, 72 groups leave edgeType
					// unchanged. For example, a flag value of 7 gives 7 & 2 = 2.
					isPolylinePath = ((pathFlags & 2)) == 2;
					startCount = 0;
					endCount = 0;
				}
				else if ( isGroup(93,"") )
					vertexLimit = LorlaRel.RTL.__Global.StrToInt(currentValue) + 1;
				else if ( isGroup(72,"") )     // edge type
				{
					// edgeType below 2 collects line vertices, 2 fills the arc center, and 3 fills
					// the ellipse center and axis end.
					if ( !(isPolylinePath) )
						edgeType = LorlaRel.RTL.__Global.StrToInt(currentValue);
				}
				else if ( isGroup(75,"") )
					ignoreSeeds = true;
				else if ( isGroup(98,"") )
				{
					// Once a 75 or 98 group has been seen, later 10 and 20 groups are ignored for
					// the rest of the entity. The flag also enables the final AddPointInHatch call
					// after the loop.
					ignoreSeeds = true;
				}
				else if ( isGroup(10,"") )
				{
					if ( !(ignoreSeeds) )
					{
						// The 20 branch below allows one more vertex than this one, so a Y can
						// still land on the last X taken here.
						if ( pathFlags > -1 && !(startCount > vertexLimit) && edgeType < 2 )
						{
							startCount++;
							LorlaRel.RTL.__Global.SetLength( ref startPoints, startCount );
							startPoints[startCount - 1].X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
						}
						if ( edgeType == 2 )
							arcCenter.X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
						if ( edgeType == 3 )
							ellipseCenter.X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
					}
				}
				else if ( isGroup(20,"") )
				{
					if ( !(ignoreSeeds) )
					{
						if ( pathFlags > -1 && !(startCount > vertexLimit + 1) && edgeType < 2 )
						{
							startPoints[startCount - 1].Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
						}
						if ( edgeType == 2 )
							arcCenter.Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
						if ( edgeType == 3 )
							ellipseCenter.Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
					}
				}
				else if ( isGroup(11,"") )
				{
					// End points from groups 11 and 21 are not gated by ignoreSeeds, unlike the 10
					// and 20 groups.
					if ( pathFlags > -1 && !(endCount > vertexLimit) && edgeType < 2 )
					{
						endCount++;
						LorlaRel.RTL.__Global.SetLength( ref endPoints, endCount );
						endPoints[endCount - 1].X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
					}
					if ( edgeType == 3 )
						axisEnd.X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(21,"") )
				{
					if ( pathFlags > -1 && !(endCount > vertexLimit + 1) && edgeType < 2 )
					{
						endPoints[endCount - 1].Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
					}
					if ( edgeType == 3 )
						axisEnd.Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(40,"") )
					radius = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				else if ( isGroup(50,"") )
					startAngle = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				else if ( isGroup(51,"") )
					endAngle = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				else if ( isGroup(42,"") )     // bulge
				{
					// The bulge is stored in M of the last collected start vertex. A 42 read before
					// any vertex of the current path, such as a spline edge's weight, is skipped.
					if ( pathFlags > -1 && startCount > 0 && !(startCount > vertexLimit + 1) )
						startPoints[startCount - 1].M = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(210,"") )
				{
					extrusion.X = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(220,"") )
				{
					extrusion.Y = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}
				else if ( isGroup(230,"") )
				{
					extrusion.Z = LorlaRel.NDK.__Global.DotStrToFloat(currentValue);
				}

				readGroup(
				);
			} // while
			// The last path is passed on only when at least one path began and a 75 or 98 group
			// was seen.
			if ( pathCount > 0 && ignoreSeeds )
				AddPointInHatch(true,isPolylinePath,startPoints,edgeType,endPoints,startAngle,endAngle,arcCenter,radius,ref axisEnd,ellipseCenter);
			if ( currentShape != null )
			{
				currentShape.Unlock(
				);
				currentShape.Layer = getExtLayer(layerName);
			}
		}

		/// <summary>
		/// Reads one group and sets dxfVersion by comparing currentValue with a fixed list of
		/// strings. A value not in the list gives the last, default string.
		/// </summary>
		private void readLineStyle(
		)
		{
			if (Protector.Runtime.IsBlocked(10508)) return;

			readGroup(
			);

			if ( currentValue == Protector.Runtime.GetString(483276) )
				dxfVersion = Protector.Runtime.GetString(483292);
			else if ( currentValue == Protector.Runtime.GetString(483302) )
				dxfVersion = Protector.Runtime.GetString(483318);
			else if ( currentValue == Protector.Runtime.GetString(483342) )
				dxfVersion = Protector.Runtime.GetString(483358);
			else if ( currentValue == Protector.Runtime.GetString(483368) )
				dxfVersion = Protector.Runtime.GetString(483384);
			else if ( currentValue == Protector.Runtime.GetString(483394) )
				dxfVersion = Protector.Runtime.GetString(483410);
			else if ( currentValue == Protector.Runtime.GetString(483438) )
				dxfVersion = Protector.Runtime.GetString(483454);
			else if ( currentValue == Protector.Runtime.GetString(483482) )
				dxfVersion = Protector.Runtime.GetString(483498);
			else if ( currentValue == Protector.Runtime.GetString(483526) )
				dxfVersion = Protector.Runtime.GetString(483542);
			else if ( currentValue == Protector.Runtime.GetString(483570) )
				dxfVersion = Protector.Runtime.GetString(483586);
			else if ( currentValue == Protector.Runtime.GetString(483614) )
				dxfVersion = Protector.Runtime.GetString(483630);
			else if ( currentValue == Protector.Runtime.GetString(483658) )
				dxfVersion = Protector.Runtime.GetString(483674);
			else if ( currentValue == Protector.Runtime.GetString(483702) )
				dxfVersion = Protector.Runtime.GetString(483718);
			else if ( currentValue == Protector.Runtime.GetString(483746) )
				dxfVersion = Protector.Runtime.GetString(483762);
			else
				dxfVersion = Protector.Runtime.GetString(483790);

			// For binary input, a fixed suffix is appended to whichever version string was chosen.
			if ( isBinary )
				dxfVersion += Protector.Runtime.GetString(483808);
		}
		#endregion //Private
	} // DRAROVEL_LayerDXF
} // namespace LorlaRel.NDK
//==================================== END =====================================
