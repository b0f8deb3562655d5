/*
 * Turns one shape object into Direct3D geometry for the 3D view, with three variants:
 * drawVectorModel extrudes each part into a wall strip and adds one roof, drawDotModel handles
 * thin or widened lines with optional spheres at segment ends, and drawPolyModel builds one marker
 * or column per point. Each variant maps every point from vectExtent into roughExtent, reads
 * ground height from the DEM grid, and emits a base vertex and a top vertex per point, with the
 * top raised by the scaled M value. The vertex array is filled between lockColorVB and
 * unlockColorVB, and drawing calls come only after the unlock succeeds. Per-shape flags (ground,
 * basement, roof, wall, texture) and the running basement minima live in instance fields that are
 * reset at the start of each call, and the shape's LabelZ and LabelB receive heights taken at the
 * end.
 */
#region Related units

using System;

//----------------------------------------------------------------------------
//		Direct3D wrapper
//----------------------------------------------------------------------------
using SharpDX;
using SharpDX.Direct3D9;
#endregion

namespace LorlaRel.NDK
{
	/// <summary>
	/// View Drawing procedures.
	/// </summary>
	internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
	{
		#region Private

		/// <summary>
		/// Returns false only when locking or unlocking the vertex buffer or drawing the roof
		/// fails. A null shape counts as nothing to draw and returns true. shp is cast with as, so
		/// it must be a T_shapeObject.
		/// </summary>
		private bool drawVectorModel( Object shp )
		{
			T_colorVertex[] pVBv = null, pVB1v = null;
			DataStream vStream = null;
			int result;
			DRAROVEL_ShapeType shpType;
			DRAROVEL_Point3D ptg, prev = new DRAROVEL_Point3D ();
			int I, JJ;
			double px, py;
			uint rangeTrans;
			int prSize;

			if (shp == null)
				return true;

			#region price variables

			double price;
			bool toAdd;

			#endregion

			double total;		// temporary used to calculate perimiter
			double area;		// signed area used to detect orientation

			// Top and base heights of the first buffered vertex pair of the last part processed,
			// later stored as the label heights.
			double oldImgH = 0, oldImgB = 0;

			// Stays true only while every M value seen so far is zero. Walls are drawn only once a
			// nonzero M gives the shape height.
			bool anoPolygon;

			T_shapeObject vShpV = shp as T_shapeObject;

			groundType = vShpV.Ground;
			basementType = vShpV.Basement;

			// Layer transparency in percent, scaled to 0..255 and truncated, e.g. 40 gives 102.
			rangeTrans = (uint)LorlaRel.RTL.__Global.Trunc( (double)currentVL.Transparency / (double)100 * 255 );

			// Both minima start near the float maximum so the first base vertex and the first top
			// vertex replace them. They are not reset between parts, so each part sees the minimum
			// over all parts so far.
			minBasement = 3.4e+38;
			minBasement1 = 3.4e+38;

			shpType = vShpV.ShapeType;
			srcShpType = shpType;

			price = -1;
			int outlineArgb;
			outlineArgb = vShpV.OutlineColor.ToArgb();

			int fillArgb;
			fillArgb = vShpV.Color.ToArgb();

			int fillColor = fillArgb;
			int outlineColor = outlineArgb;

			if( !vShpV.ShowCeiling )
				noRoof = true;
			else
				noRoof = false;

			if( !vShpV.ShowWalls )
				noWall = true;
			else
				noWall = false;

			if( String.IsNullOrEmpty( vShpV.Texture ) )
				arBmp = false;
			else
				arBmp = true;

			if( String.IsNullOrEmpty( vShpV.OutlineTexture ) )
				ouBmp = false;
			else
				ouBmp = true;

			// A selected shape uses the selection color for both fill and outline, overriding the
			// shape's own colors.
			if( vShpV.IsSelected )
			{
				int selArgb;
				selArgb = oGIS.SelectionColor.ToArgb();

				fillColor = selArgb;
				outlineColor = fillColor;
			}

			(polyRoof as T_Triangulate).InitVariables();
			// The roof triangulator is cleared before any part can add vertices to it, and the
			// perimeter and signed area start at zero.
			total = 0;
			area = 0;
			toAdd = true;
			anoPolygon = true;

			for( I = 0; I <= vShpV.GetNumParts() - 1; I++ )
			{
				// Each part fills its own buffer: lock first, write pVBv, then unlock before any
				// draw call. A nonzero lock result aborts the whole shape.
				result = (int)lockColorVB( ref vStream );
				if( 0 != result ) return false;
	
				// Two buffer entries per point, a base vertex at ground level and a top vertex
				// above it, so a 5-point part needs 10.
				prismVBSize = 2 * vShpV.GetPartSize( I );
				LorlaRel.RTL.__Global.SetLength( ref pVBv, prismVBSize );
				prSize = 0;
				for( JJ = 0; JJ <= vShpV.GetPartSize( I ) - 1; JJ++ )
				{
					ptg = vShpV.GetPoint3D( I, JJ );

					// The signed area uses only the first part and the raw source X/Y. Each
					// consecutive pair adds prev.X*cur.Y - cur.X*prev.Y, so the sign of the sum
					// gives the ring's winding.
					if( I == 0 )
					{
						if( JJ > 0 )
							area += prev.X * ptg.Y - ptg.X * prev.Y;

						prev = ptg;
					}

					// Z gets the shape's scale and false offset, then the view's zFactor. M gets
					// its own scale and offset and becomes the wall height.
					ptg.Z = ptg.Z * vShpV.ScaleZ + vShpV.FalseZ;
					ptg.Z = ptg.Z * zFactor;
					ptg.M = ptg.M * vShpV.ScaleM + vShpV.FalseM;
					if( ptg.M != 0 )
						anoPolygon = false;

				#region calculate vector offset related to view extent
					// px and py are the point's fractions measured from the extent's max edge,
					// e.g. X=25 in an extent of 0..100 gives px=0.75.
					px = (vectExtent.XMax - ptg.X) / (vectExtent.XMax - vectExtent.XMin);
					py = (vectExtent.YMax - ptg.Y) / (vectExtent.YMax - vectExtent.YMin);
				#endregion
				
					// X maps linearly with its direction kept, while Y is mirrored: py=0.75 in a
					// -1..1 rough extent gives Y=0.5, although the source Y sat near the bottom.
					pVBv[prSize].P.X = (float)(roughExtent.XMax - px * (roughExtent.XMax - roughExtent.XMin));
					pVBv[prSize].P.Y = (float)(roughExtent.YMin + py * (roughExtent.YMax - roughExtent.YMin));

				#region calculate elevation
					int jj,ii;
					// The DEM grid cell comes from the same fractions. With demFrameSize 256,
					// px=0.75 gives column 64 and py=0.75 gives row 192. Indices outside
					// 0..demFrameSize-2, such as px=0 giving 256, fall back to defaultZ.
					jj = (int)( demFrameSize - LorlaRel.RTL.__Global.Trunc( px * demFrameSize ) );
					ii = (int)( py * demFrameSize );
					if( ( ii < 0 || ii >= demFrameSize - 1 || jj < 0 || jj >= demFrameSize - 1 ) )
						pVBv[prSize].P.Z = (float)defaultZ;
					else
						pVBv[prSize].P.Z = (float)GETDemElevation( jj, ii );
			
					// AboveDem adds the scaled Z to the terrain height, AboveZero replaces it with
					// Z relative to zLevel, and any other ground type keeps the bare DEM height.
					if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem )
						pVBv[prSize].P.Z = (float)(pVBv[prSize].P.Z + projFactor * ptg.Z / zUnit);
					else
						if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero)
						pVBv[prSize].P.Z = (float)(projFactor * (ptg.Z - zLevel) / zUnit);
				
					if( pVBv[prSize].P.Z < minBasement )
						minBasement = pVBv[prSize].P.Z;
				#endregion
			
					pVBv[prSize].Color = (uint)outlineColor;
					// pVBv[prSize - 2] is the previous point's base vertex because entries
					// alternate base and top. The 2D segment lengths add up over all parts into
					// total, which is passed to DrawTexturedShape.
					if( JJ >= 1 )
						total += Math.Sqrt( LorlaRel.RTL.__Global.Sqr( pVBv[prSize].P.X - pVBv[prSize - 2].P.X ) + LorlaRel.RTL.__Global.Sqr( pVBv[prSize].P.Y - pVBv[prSize - 2].P.Y ) );
					prSize++;

					// The top vertex copies the base X/Y and rises by M*mFactor/zUnit. With M zero
					// it coincides with the base.
					pVBv[prSize].P.Z = (float)(pVBv[prSize - 1].P.Z + ptg.M * mFactor / zUnit);
				
					if( pVBv[prSize].P.Z < minBasement1 )
						minBasement1 = pVBv[prSize].P.Z;

					pVBv[prSize].Color = (uint)outlineColor;

					pVBv[prSize].P.X = pVBv[prSize - 1].P.X;
					pVBv[prSize].P.Y = pVBv[prSize - 1].P.Y;
				
					prSize++;
				}

				// Winding is decided once, from the first part, and reused for every later part. A
				// negative sum keeps the order; a zero or positive sum reverses each part's buffer
				// before normals are built.
				if( I == 0 )
				{
					if( area < 0.0 )
						toAdd = true;
					else
						toAdd = false;
				}

				if( !toAdd )
					reverseVertexOrder( prSize, pVBv );
				// Normals are built after any reversal, so they follow the final vertex order.
				BuildvBufferSurfNormals( prSize, ref pVBv );

				// A full-box basement is fitted only when the shape sits on or above the DEM,
				// using the minima gathered so far.
				if( basementType == DRAROVEL_3DBasementType.PFullBox )
				{
				if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeOnDem || groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem )
						AdjustBasement( 0, PrimitiveType.TriangleStrip, ref pVBv, ref pVB1v, 0, prSize, minBasement, minBasement1 );
				}

				oldImgH = pVBv[1].P.Z;
				oldImgB = pVBv[0].P.Z;

				// Only polygons with a visible roof pass each part's vertices to MergeVertices,
				// ahead of the single DrawPolyRoof call after the loop.
				if( srcShpType == DRAROVEL_ShapeType.gisShapeTypePolygon && !noRoof )
					MergeVertices( I, pVBv, prSize, true );

				
				if( unlockColorVB( ref vStream, ref pVBv ) != 0 )
					return false;

				// Walls need some nonzero M and at least one point pair. prSize - 2 is the strip's
				// triangle count, e.g. 4 points give 8 vertices and 6 triangles, which is three
				// wall quads. A set OutlineTexture switches to a textured strip that uses the
				// perimeter.
				if( !anoPolygon )
				{
					if( prSize > 1 && !noWall )
					{
						if( !ouBmp )
						{
							_addMeshTile( FreeBasementMap.MapSlice1W, vShpV.Uid, I );
							addColorTriangleStrip( false, pVBv, prSize - 2 );
						}
						else
						{
							_addMeshTile( FreeBasementMap.MapSlice1B, vShpV.Uid, I );
							DrawTexturedShape( vShpV, false, pVBv,
								PrimitiveType.TriangleStrip, prSize, total );
						}					
					}
				}

				if( vectorEdges )
					DrawEdges( prSize, ref pVBv );
			}

			// The roof is drawn once for the whole shape after all parts, colored or textured
			// depending on whether Texture is set. If it fails, the method returns false.
			if( !noRoof )
			{
				if( !arBmp )
					_addMeshTile( FreeBasementMap.MapRoofC, vShpV.Uid, 0 );
				else
					_addMeshTile( FreeBasementMap.MapRoofB, vShpV.Uid, 0 );

				if( !DrawPolyRoof( fillColor, price, vShpV, true ) )
					return false;
			}

			vShpV.LabelZ = oldImgH;
			vShpV.LabelB = oldImgB;

			return true;
		}

		/// <summary>
		/// Draws each part of a line-like shape. With Size 1 or less, it draws a wall strip if any
		/// point has height and otherwise a flat line in the fill color. With a larger Size, no
		/// height and walls hidden, it draws spheres along the segments. In the remaining cases it
		/// widens the line with computeProperOutline and draws walls and a roof strip.
		/// </summary>
		private bool drawDotModel( Object shp )
		{
			T_colorVertex[] pVBv = null, pVB1v = null;
			int prSize;
			DataStream vStream = null;
			int result;
			DRAROVEL_ShapeType shpType;
			DRAROVEL_Point3D ptg;
			int I, i;
			double px, py;
			uint rangeTrans;

			#region variables added for polygon center line display

			int prSize1, midPrSize;

			#endregion

			int fillColor, outlineColor;

			#region variables needed to support size like lines or markers

			bool joinflag, hasHeight;
			double total;
			bool anoPolygon;

			#endregion

			double oldImgH = 0, oldImgB = 0;

			if (shp == null)
				return true;

			total = 0;
			prSize = 0;
			anoPolygon = true;
			hasHeight = false;

			T_shapeObject shpV = shp as T_shapeObject;
			groundType = shpV.Ground;
			basementType = shpV.Basement;
			rangeTrans = (uint)LorlaRel.RTL.__Global.Trunc( (double)currentVL.Transparency / (double)100 * 255 );

			minBasement = 3.4e+38;
			minBasement1 = 3.4e+38;

			shpType = shpV.ShapeType;
			srcShpType = shpType;

			double myScale;
			// Scene units per window pixel at the camera distance, used to turn shpV.Size into a
			// height. For example, dRadius 100, a 45 degree half angle and a 500-pixel window give
			// 0.2, which is enlarged by scrRatio when scrRatio is above 1.
			myScale = dRadius * LorlaRel.RTL.__Global.Tan( LorlaRel.RTL.__Global.DegToRad( cameraHalfViewAngle ) ) / windowHeight;

			if( scrRatio > 1)
				myScale *= scrRatio;

			int outlineArgb;
			outlineArgb = shpV.OutlineColor.ToArgb();

			int fillArgb;
			fillArgb = shpV.Color.ToArgb();
			fillColor = fillArgb;
			outlineColor = outlineArgb;

			if( !shpV.ShowCeiling )
				noRoof = true;
			else
				noRoof = false;

			if( !shpV.ShowWalls )
				noWall = true;
			else
				noWall = false;

			if( String.IsNullOrEmpty( shpV.Texture ) )
				arBmp = false;
			else
				arBmp = true;

			if( String.IsNullOrEmpty( shpV.OutlineTexture ) )
				ouBmp = false;
			else
				ouBmp = true;

			if( shpV.IsSelected )
			{
				fillArgb = oGIS.SelectionColor.ToArgb();
				fillColor = fillArgb;
				outlineColor = fillColor;
			}

			// prSize1 starts as the requested size and is later overwritten with the widened
			// vertex count, which keeps it above 1 for later parts.
			prSize1 = shpV.Size;

			int NP, SP;
			for( I = 0; I <= shpV.GetNumParts() - 1; I++ )
			{
				NP = I;
				result = (int)lockColorVB( ref vStream );
				if( 0 != result ) return false;

				// Wide lines reserve 4n+2 entries because the outline doubles the 2n base/top
				// entries and adds two. Thin lines need 2n.
				if( prSize1 > 1 )
					prismVBSize = 4 * shpV.GetPartSize( I ) + 2;
				else
					prismVBSize = 2 * shpV.GetPartSize( I );

				LorlaRel.RTL.__Global.SetLength( ref pVBv, prismVBSize );
				prSize = 0;
				joinflag = false;
				// midPrSize is the middle point index, e.g. 5 points give 2. The top height of
				// that point becomes the label height.
				midPrSize = (int)LorlaRel.RTL.__Global.Trunc( shpV.GetPartSize( I ) / 2 );

				for( SP = 0; SP <= shpV.GetPartSize( I ) - 1; SP++ )
				{
					ptg = shpV.GetPoint3D( I, SP );
					ptg.Z = ptg.Z * shpV.ScaleZ + shpV.FalseZ;
					ptg.Z = ptg.Z * zFactor;
					// A missing (NaN) M skips the scale, so the height falls back to FalseM alone.
					if( !Double.IsNaN( ptg.M ) )
						ptg.M = ptg.M * shpV.ScaleM + shpV.FalseM;
					else
						ptg.M = shpV.FalseM;
					if( ptg.M != 0 )
						anoPolygon = false;

			#region calculate vector offset related to view extent
					px = (vectExtent.XMax - ptg.X) / (vectExtent.XMax - vectExtent.XMin);
					py = (vectExtent.YMax - ptg.Y) / (vectExtent.YMax - vectExtent.YMin);
			#endregion

					pVBv[prSize].P.X = (float)(roughExtent.XMax - px * (roughExtent.XMax - roughExtent.XMin));
					pVBv[prSize].P.Y = (float)(roughExtent.YMin + py * (roughExtent.YMax - roughExtent.YMin));

			#region calculate elevation
					int jj,ii;
					jj = (int)( demFrameSize - LorlaRel.RTL.__Global.Trunc( px * demFrameSize ) );
					ii = (int)( py * demFrameSize );
					if( ( ii < 0 || ii >= demFrameSize - 1 || jj < 0 || jj >= demFrameSize - 1 ))
						pVBv[prSize].P.Z = (float)defaultZ;
					else
						pVBv[prSize].P.Z =  (float)GETDemElevation( jj, ii );
			
					if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem )
						pVBv[prSize].P.Z = (float)(pVBv[prSize].P.Z + projFactor * ptg.Z / zUnit);
					else
					if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero )
						pVBv[prSize].P.Z = (float)(projFactor * ( ptg.Z - zLevel) / zUnit);
				
					if( pVBv[prSize].P.Z < minBasement )
						minBasement = pVBv[prSize].P.Z;
			#endregion

					pVBv[prSize].Color = (uint)outlineColor;
					if( SP >= 1 )
						total += Math.Sqrt( LorlaRel.RTL.__Global.Sqr( pVBv[prSize].P.X - pVBv[prSize - 2].P.X ) + LorlaRel.RTL.__Global.Sqr( pVBv[prSize].P.Y - pVBv[prSize - 2].P.Y ) );

					prSize++;
					pVBv[prSize].P.Z = (float)(pVBv[prSize - 1].P.Z + ptg.M * mFactor / zUnit);

					if( pVBv[prSize].P.Z < minBasement1 )
						minBasement1 = pVBv[prSize].P.Z;

					pVBv[prSize].Color = (uint)outlineColor;

					pVBv[prSize].P.X = pVBv[prSize - 1].P.X;
					pVBv[prSize].P.Y = pVBv[prSize - 1].P.Y;

					// hasHeight and anoPolygon are set only once per shape, so a point with height
					// in any earlier part also affects later parts.
					if( pVBv[prSize - 1].P.Z != pVBv[prSize].P.Z )
						hasHeight = true;

					if( SP == midPrSize )
						oldImgH = pVBv[prSize].P.Z;

					// oldImgB ends up as the base height of the last point.
					oldImgB = pVBv[prSize - 1].P.Z;
					prSize++;
				}
				// Marker path: spheres are placed at the segment ends, and the label is lifted by
				// the marker size in scene units.
				if( prSize1 > 1 && anoPolygon && noWall )
				{
					if( unlockColorVB( ref vStream, ref pVBv ) != 0 )
						return false;

					_addMeshTile( FreeBasementMap.MapMulti, shpV.Uid, NP );

					paintMarker( shpV.Uid, NP, prSize, pVBv, (uint)fillColor,
						shpV.Size );

					oldImgH += myScale * shpV.Size;
				}
				else
				{
					if( prSize1 > 1 )
					{
						// computeProperOutline builds 2*prSize+2 vertices into pVB1v, which are
						// copied back over pVBv in the outline color. For example, 3 points give 6
						// entries widened to 14, which fits the 4n+2 allocation.
						pVB1v = new T_colorVertex[2 * prSize + 2];
						computeProperOutline( shpV.Size, prSize, ref pVB1v, ref pVBv, myScale );
						for( i = 0; i <= 2 * prSize + 1; i++ )
						{
							pVBv[i].P.X = pVB1v[i].P.X;
							pVBv[i].P.Y = pVB1v[i].P.Y;
							pVBv[i].P.Z = pVB1v[i].P.Z;
							pVBv[i].Color = (uint)outlineColor;
						}
						prSize = prSize * 2 + 2;
						prSize1 = prSize;
						joinflag = true;
					}
					// A thin line with any height is drawn as a wall strip. Without height it
					// becomes a flat line in the fill color.
					if( prSize1 <= 1 )
					{
						if( hasHeight )
						{
							BuildvBufferSurfNormals( prSize, ref pVBv );
							if( basementType == DRAROVEL_3DBasementType.PFullBox )
							{
								if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeOnDem || groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem )
									AdjustBasement( 0, PrimitiveType.TriangleStrip, ref pVBv, ref pVB1v, 0, prSize, minBasement, minBasement1 );
							}

							if( unlockColorVB( ref vStream, ref pVBv ) != 0 )
								return false;

							if( prSize > 1 && !noWall )
							{
								if( !ouBmp )
								{
									_addMeshTile( FreeBasementMap.MapSlice1W, shpV.Uid, NP );
									addColorTriangleStrip( false, pVBv, prSize - 2 );
								}
								else
								{
									_addMeshTile( FreeBasementMap.MapSlice1B, shpV.Uid, NP );
									oldImgH = DrawTexturedShape( shpV, false, pVBv,
										PrimitiveType.TriangleStrip, prSize, total );
								}
							}

							if( vectorEdges )
								DrawEdges( prSize, ref pVBv );
						}
						else
						{
							//if lightSwitch is set to false no further lighting calculations are needed
							if( lightSwitch )
								_setLightOn();

							if( basementType == DRAROVEL_3DBasementType.PFullBox )
							{
								if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeOnDem || groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem )
									AdjustBasement( 0, PrimitiveType.TriangleStrip, ref pVBv, ref pVB1v, 0, prSize, minBasement, minBasement1 );
							}

							if( prSize > 1 && !noRoof )
							{
								// The flat line takes the fill color on every vertex, and
								// addAlternateLines then receives prSize - 1.
								for( i = 0; i <= prSize - 1; i++ )
									pVBv[i].Color = (uint)fillColor;

								if( unlockColorVB( ref vStream, ref pVBv ) != 0 )
									return false;
								_addMeshTile( FreeBasementMap.Map1D, shpV.Uid, NP );
								addAlternateLines( pVBv, prSize - 1 );
							}

							if( lightSwitch )
								_setLightOff();
						}
					}
					else
					{
						// Widened lines get walls only if some M is nonzero.
						BuildvBufferSurfNormals( prSize, ref pVBv );

						if( basementType == DRAROVEL_3DBasementType.PFullBox )
						{
							if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeOnDem || groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem )
								AdjustBasement( 0, PrimitiveType.TriangleStrip, ref pVBv, ref pVB1v, 0, prSize, minBasement, minBasement1 );
						}

						if( unlockColorVB( ref vStream, ref pVBv ) != 0 )
							return false;

						if( prSize > 1 && !anoPolygon && !noWall )
						{
							if( !ouBmp )
							{
								_addMeshTile( FreeBasementMap.MapSlice1W, shpV.Uid, NP );
								addColorTriangleStrip( false, pVBv, prSize - 2 );
							}
							else
							{
								_addMeshTile( FreeBasementMap.MapSlice1B, shpV.Uid, NP );
								DrawTexturedShape( shpV, false, pVBv, PrimitiveType.TriangleStrip, prSize, total );
							}
						}

						if( vectorEdges )
							DrawEdges( prSize, ref pVBv );
					}
					// joinflag is set only for widened lines, so only they get a roof strip over
					// the outline.
					if( joinflag && !noRoof )
					{
						if( !arBmp )
							_addMeshTile( FreeBasementMap.MapRoofC, shpV.Uid, NP );
						else
							_addMeshTile( FreeBasementMap.MapRoofB, shpV.Uid, NP );

						DrawRoofStrip( prSize1, ref pVBv, ref pVB1v,
							fillColor, ref joinflag, ref shpType, shpV );
					}
				}
			}
			shpV.LabelZ = oldImgH;
			shpV.LabelB = oldImgB;

			return true;
		}

		/// <summary>
		/// Walks the base vertices two entries apart and, for each segment between consecutive
		/// points, places a sphere at each end, oriented by the segment's direction. With 3 points
		/// (prSize 6) it handles i=0 and i=2, giving two segments. The loop body runs before its
		/// test.
		/// </summary>
		private void paintMarker( int uid, int part, int prSize, T_colorVertex[] pVBv, uint color, int size )
		{
			int i, segments;
			T_colorVertex v1, v2;
			double halfLen, angleY, angleZ, dx, dz;
			DRAROVEL_Point3D center;
			// The sphere radius scales size by wndXSize/windowWidth, and 30 slices and 30 stacks
			// are used.
			double radius = size * wndXSize / windowWidth;

			segments = 30;
			i = 0;
			do
			{
				v1 = pVBv[i];
				v2 = pVBv[i + 2];
				halfLen = Math.Sqrt( LorlaRel.RTL.__Global.Sqr( v1.P.X - v2.P.X ) + LorlaRel.RTL.__Global.Sqr( v1.P.Y - v2.P.Y ) + LorlaRel.RTL.__Global.Sqr( v1.P.Z - v2.P.Z ) ) / 2;
				center = __Global.GisPoint3D( ( v1.P.X + v2.P.X ) / 2, ( v1.P.Y + v2.P.Y ) / 2, ( v1.P.Z + v2.P.Z ) / 2 );
				dx = v2.P.X - v1.P.X;
				dz = v2.P.Z - v1.P.Z;
				// A segment with no X change gets a fixed -90 degree angle instead of dividing by
				// zero.
				if( dx == 0 )
					angleY = -Math.PI / 2;
				else
					angleY = LorlaRel.RTL.__Global.ArcTan( dz / dx );

				angleZ = elevationAngle( v1, center, angleY );
				CreateSphereVertical( __Global.GisPoint3D( -halfLen, 0, 0 ), radius, segments, segments, true, center, angleY, angleZ, color );
				CreateSphereVertical( __Global.GisPoint3D( halfLen, 0, 0 ), radius, segments, segments, false, center, angleY, angleZ, color );
				i += 2;
			}
			while( i + 2 < prSize );
		}

		/// <summary>
		/// Draws every point of every part as its own item, locking and unlocking a 26-entry buffer
		/// per point and resetting the roof triangulator each time. Size 1 or less gives a point or
		/// a vertical line. Size 2 or more with zero M and walls hidden gives a marker from
		/// CreateMarkerVertices. Any other case gets marker points with walls, edges and a roof.
		/// </summary>
		private bool drawPolyModel( Object shp )
		{
			T_colorVertex[] pVBv = null, pVB1v = null;
			int prSize;
			DataStream vStream = null;
			int result;
			DRAROVEL_ShapeType shpType;
			DRAROVEL_Point3D ptg;
			int IA, JA, i;
			double px, py;
			uint rangeTrans;
			double pricePerMeter, total;

			double oldImgH, oldImgB, myScale;

			int fillColor, outlineColor;
			T_shapeObject vShpV;
			if( shp == null )
				return true;

			oldImgH = 0;
			oldImgB = 0;
			vShpV = shp as T_shapeObject;
			groundType = vShpV.Ground;
			basementType = vShpV.Basement;
			rangeTrans = (uint)LorlaRel.RTL.__Global.Trunc( (double)currentVL.Transparency / (double)100 * 255 );

			minBasement = 3.4e+38;
			minBasement1 = 3.4e+38;

			shpType = vShpV.ShapeType;
			srcShpType = shpType;

			pricePerMeter = 1;
			total = 0;

			myScale = dRadius * LorlaRel.RTL.__Global.Tan( LorlaRel.RTL.__Global.DegToRad( cameraHalfViewAngle ) ) / windowHeight;
			if( scrRatio > 1 )
				myScale *= scrRatio;

			int outlineArgb;
			outlineArgb = vShpV.OutlineColor.ToArgb();

			int fillArgb;
			fillArgb = vShpV.Color.ToArgb();

			outlineColor = outlineArgb;
			fillColor = fillArgb;

			if( !vShpV.ShowCeiling )
				noRoof = true;
			else
				noRoof = false;

			if( !vShpV.ShowWalls )
				noWall = true;
			else
				noWall = false;

			if( String.IsNullOrEmpty( vShpV.Texture ) )
				arBmp = false;
			else
				arBmp = true;

			if( String.IsNullOrEmpty( vShpV.OutlineTexture ) )
				ouBmp = false;
			else
				ouBmp = true;

			(polyRoof as T_Triangulate).InitVariables();

			if( vShpV.IsSelected )
			{
				fillArgb = oGIS.SelectionColor.ToArgb();
				fillColor = fillArgb;
				outlineColor = fillColor;
			}

			for( IA = 0; IA <= vShpV.GetNumParts() - 1; IA++ )
			{
				for( JA = 0; JA <= vShpV.GetPartSize( IA ) - 1; JA++ )
				{
					result = (int)lockColorVB( ref vStream );
					if( 0 != result ) return false;

					prismVBSize = 26;
					LorlaRel.RTL.__Global.SetLength( ref pVBv, prismVBSize );
					prSize = 0;

					(polyRoof as T_Triangulate).InitVariables();
					ptg = vShpV.GetPoint3D( IA, JA );

					ptg.Z = ptg.Z * vShpV.ScaleZ + vShpV.FalseZ;
					ptg.Z = ptg.Z * zFactor;
					ptg.M = ptg.M * vShpV.ScaleM + vShpV.FalseM;

				#region calculate vector offset related to view extent
					px = (vectExtent.XMax - ptg.X) / (vectExtent.XMax - vectExtent.XMin);
					py = (vectExtent.YMax - ptg.Y) / (vectExtent.YMax - vectExtent.YMin);
				#endregion

					pVBv[prSize].P.X = (float)(roughExtent.XMax - px * (roughExtent.XMax - roughExtent.XMin));
					pVBv[prSize].P.Y = (float)(roughExtent.YMin + py * (roughExtent.YMax - roughExtent.YMin));

				#region calculate elevation
					int jj,ii;
					jj = (int)( demFrameSize - LorlaRel.RTL.__Global.Trunc( px * demFrameSize ) );
					ii = (int)( py * demFrameSize );
					if( ( ii < 0 || ii >= demFrameSize - 1 || jj < 0 || jj >= demFrameSize - 1 ) )
						pVBv[prSize].P.Z = defaultZ;
					else
						pVBv[prSize].P.Z = (float)GETDemElevation( jj, ii );
			
					if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem )
						pVBv[prSize].P.Z = (float)(pVBv[prSize].P.Z + projFactor * ptg.Z / zUnit);
					else
						if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero )
						pVBv[prSize].P.Z = (float)(projFactor * (ptg.Z - zLevel)/ zUnit);

					if( pVBv[prSize].P.Z < minBasement )
						minBasement = pVBv[prSize].P.Z;
				#endregion

					pVBv[prSize].Color = (uint)outlineColor;
					
					prSize++;
					pVBv[prSize].P.X = pVBv[prSize - 1].P.X;
					pVBv[prSize].P.Y = pVBv[prSize - 1].P.Y;
					pVBv[prSize].P.Z = (float)(pVBv[prSize - 1].P.Z + ptg.M * mFactor / zUnit);

					if( pVBv[prSize].P.Z < minBasement1 )
						minBasement1 = pVBv[prSize].P.Z;

					pVBv[prSize].Color = (uint)outlineColor;
					oldImgH = pVBv[prSize].P.Z;
					oldImgB = pVBv[prSize - 1].P.Z;

					// total holds the column height, top minus base, and is zero when the two
					// match.
					if( pVBv[prSize].P.Z == pVBv[prSize - 1].P.Z )
						total = 0;
					else
						total = pVBv[prSize].P.Z - pVBv[prSize - 1].P.Z;

					// With Size 1 or less, a zero M gives a single point and any other M gives a
					// base-to-top line. The labels are set here for each point.
					if( vShpV.Size <= 1 )
					{
						pVBv[prSize - 1].Color = (uint)fillColor;
						pVBv[prSize].Color = (uint)fillColor;

						if( unlockColorVB( ref vStream, ref pVBv ) != 0 )
							return false;
						if( ptg.M == 0 )
						{
							_addMeshTile( FreeBasementMap.MapZeroV, vShpV.Uid, IA );
							ogl_ptv( pVBv[prSize - 1] );
						}
						else
						{
							_addMeshTile( FreeBasementMap.Map1D, vShpV.Uid, IA );
							ogl_polyline_vertices( pVBv[prSize - 1], pVBv[prSize] );
						}
						vShpV.LabelZ = oldImgH;
						vShpV.LabelB = oldImgB;
					}

					else if( vShpV.Size >= 2 && ptg.M == 0 && noWall ) //prism markers display for multipoint files
					{
						if( vShpV.MarkerStyle == DRAROVEL_3DMarkerStyle.Pyramid || vShpV.MarkerStyle == DRAROVEL_3DMarkerStyle.Prism )
						{
							// Pyramid and prism markers stretch the pair by half the marker size
							// in each direction, e.g. myScale 0.2 and Size 10 move the base down 1
							// and the top up 1.
							pVBv[0].P.Z = (float)( pVBv[0].P.Z - myScale * vShpV.Size / 2);
							pVBv[1].P.Z = (float)( pVBv[1].P.Z + myScale * vShpV.Size / 2);
							prSize = AddMarkerPoints(vShpV.Size, vShpV.MarkerStyle, ref pVBv, myScale, fillColor);
							BuildvBufferSurfNormals( prSize, ref pVBv );
						}

						_addMeshTile( FreeBasementMap.MapMulti, vShpV.Uid, IA );
						oldImgH = CreateMarkerVertices( vShpV.Size, vShpV.MarkerStyle, ref pVBv, myScale, fillColor );
						
						if( unlockColorVB( ref vStream, ref pVBv ) != 0 )
							return false;
					}
					else
					{
						prSize = AddMarkerPoints(vShpV.Size, vShpV.MarkerStyle, ref pVBv, myScale, outlineColor);
						DRAROVEL_ShapeType localType = DRAROVEL_ShapeType.gisShapeTypePolygon;
						// Top vertices sit at odd indices. The loop adds 1, 3, ... and stops after
						// the first index at or above prSize-3, e.g. prSize 10 adds 1, 3, 5 and 7.
						for( i = 1; ; i += 2 )
						{
							(polyRoof as T_Triangulate).AddVertex(0, pVBv[i].P.X, pVBv[i].P.Y, pVBv[i].P.Z, total);
							if( i >= prSize - 3 )
								break;
						}
						BuildvBufferSurfNormals( prSize, ref pVBv );

						if( basementType == DRAROVEL_3DBasementType.PFullBox )
						{
							if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeOnDem || groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem )
								AdjustBasement( 0, PrimitiveType.TriangleStrip, ref pVBv, ref pVB1v, 0, prSize, minBasement, minBasement1 );
						}

						if( unlockColorVB( ref vStream, ref pVBv ) != 0 )
							return false;

						if( prSize > 1 )
						{
							if( !noWall && ptg.M != 0 )
							{
								if( !ouBmp )
								{
									_addMeshTile( FreeBasementMap.MapSlice1W, vShpV.Uid, IA );
									addColorTriangleStrip( false, pVBv, prSize - 2 );
								}
								else
								{
									_addMeshTile( FreeBasementMap.MapSlice1B, vShpV.Uid, IA );
									DrawTexturedShape( vShpV, false, pVBv, PrimitiveType.TriangleStrip, prSize, 0 );
								}
							}
						}

						if( vectorEdges )
							DrawEdges( prSize, ref pVBv );

						// localType is always polygon here, so the roof is drawn whenever it is
						// shown.
						if( ( localType == DRAROVEL_ShapeType.gisShapeTypePolygon ) && !noRoof )
						{
							if( !arBmp )
								_addMeshTile( FreeBasementMap.MapRoofC, vShpV.Uid, IA );
							else
								_addMeshTile( FreeBasementMap.MapRoofB, vShpV.Uid, IA );

							if( !DrawPolyRoof( fillColor, pricePerMeter, vShpV, true ) )
								return false;
						}
					}
				}
			}
			// The labels end with the heights of the last point drawn.
			vShpV.LabelZ = oldImgH;
			vShpV.LabelB = oldImgB;

			return true;
		}
		#endregion
	}
}
