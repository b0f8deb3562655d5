/*
 * Reads DXF arc, elliptical-arc and circle entities from the group-code stream into arc-type
 * shapes with Z values. Each reader loads the group after the entity start and drops the entity if
 * its layer is not visible. Otherwise it creates and locks a shape, then consumes groups until the
 * next group 0 or end of file. Styling groups go to the colour, line-style and line-weight
 * helpers, and geometry accumulates in locals. After the loop, the extrusion vector goes to
 * prepareOcsMatrix before any geometry is emitted, and finally the shape is unlocked and given its
 * layer through getExtLayer.
 */
namespace LorlaRel.NDK
{
	using System;
	using TU = LorlaRel.NDK.DRAROVEL_Utils;
	using LorlaRel.RTL;

	public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector

	{

  		/// <summary>
  		/// Builds an arc shape from centre (10/20/30), radius (40) and start/end angles (50/51)
  		/// given in degrees.
  		/// </summary>
  		private void ReadArc()
		{
			
			DRAROVEL_LayerDXF self = this ;

			if (LorlaRel.RTL.__Declarations.ldr56pzzz3aowvffhd(10464))
			{
				return;
			}
			DRAROVEL_Point3D __l1;
			// Despite its name, this holds the extrusion direction from groups 210/220/230; it
			// defaults to (0,0,1) when the entity has none.
			DRAROVEL_Point3D __oCenter;
			double __dStartAngle,__dEndAngle,__dRadius, __dSweepAngle;
			String __oLayer = null;


			__oCenter = __Global.GisPoint3D (0,0,1);
			// Loads the first group after the entity start so the layer check below can inspect
			// currentValue; the loop afterwards starts from this same group.
			self.readGroup() ;

			// The first line after the entity start is checked for a layer name; when isLayerVisible
			// rejects that layer, the whole entity is dropped before any shape is created.
			if (self.isGroup(8,"") && !self.isLayerVisible(currentValue))
				return;

			__dEndAngle = 0;__dStartAngle = 0;__dRadius = 0;
			__l1 = __Global.GisPoint3D (0,0,0,0) ;

			// The shape is locked from here until Unlock at the end, so parts, fields and points
			// are all added while it is locked.
			currentShape = self.CreateShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
			currentShape.Lock(DRAROVEL_Lock.gisLockProjection);
			currentShape.AddPart() ;
			currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482370), LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482390));

			// Stops at the next group 0 without consuming it, so that line stays current for
			// whoever reads the next entity; every branch falls through to readGroup at the
			// bottom.
			while ( (!isEof) && ( !self.isGroup(0,"")) )
			{
				if (self.isGroup(5,""))	// Handle
				{
					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482400), currentValue);
				}
				else if (self.isGroup(8,""))	// Layer
				{
          __oLayer = currentValue ;

          // workaround to easy change color by Layer: ByBlock
          if (__oLayer == LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482424))
            __oLayer = layerName ;

					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482430), __oLayer);
          self.ApplyColor(__oLayer, 0);
        }
				else if (self.isGroup(62,""))	// Color
				{
          self.ApplyColor("", LorlaRel.RTL.__Global.StrToInt(currentValue));
				}
				else if (self.isGroup(6,""))		// Linetype
				{
          self.ApplyLineStyle(currentValue) ;
				}
				else if (self.isGroup(370,""))		// Lineweight
				{
					self.UpdateLineWeight(currentValue) ;
				}
				else if (self.isGroup(10,""))
				{
					__l1.X = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(20,""))
				{
					__l1.Y = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(30,""))
				{
					__l1.Z = __Global.DotStrToFloat(currentValue);
					// The Z value is stored as a field as well as in the centre point.
					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482452), __l1.Z);
				}
				else if (self.isGroup(40,""))
				{
					__dRadius = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(50,""))
				{
					__dStartAngle = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(51,""))
				{
					__dEndAngle = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(210,""))
				{
					__oCenter.X = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(220,""))
				{
					__oCenter.Y = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(230,""))
				{
					__oCenter.Z = __Global.DotStrToFloat(currentValue);
				}

				self.readGroup() ;
			}

			// The extrusion must be read before AddEllipticArc, which uses the accumulated normal to
			// orient the arc.
			self.prepareOcsMatrix(__oCenter);

			// The sweep is kept positive across the 0° line: start 300, end 60 gives 60 - 300 +
			// 360 = 120 degrees.
			if (__dStartAngle > __dEndAngle)
				__dSweepAngle = __dEndAngle - __dStartAngle + 360;
			else
				__dSweepAngle = __dEndAngle - __dStartAngle;

			// A circular arc is an elliptic arc with equal radii; angles are converted from
			// degrees to radians only here.
			self.AddEllipticArc(__l1, __dRadius, __dRadius,
										 LorlaRel.RTL.__Global.DegToRad(__dStartAngle),
										 LorlaRel.RTL.__Global.DegToRad(__dSweepAngle));

				currentShape.Unlock() ;
			// __oLayer is still null here when the entity had no group 8 line.
			currentShape.Layer = self.getExtLayer(__oLayer);
		}

  		/// <summary>
  		/// Builds an elliptic arc from a centre (10/20/30), a major-axis endpoint offset
  		/// (11/21/31), a minor-to-major ratio (40) and start/end parameters (41/42) already in
  		/// radians.
  		/// </summary>
  		private void ReadArcEllipse()
		{
			
			DRAROVEL_LayerDXF self = this ;

			if (!LorlaRel.RTL.__Declarations.ldr56pzzz3aowvffhd(10468))
			{
				return;
			}
			DRAROVEL_Point3D __l1, __l2, __oCenter;

			double __dStartAngle,__dEndAngle,__dRadius, __dRadiusMinor, __dSweepAngle;
			String __oLayer = null;


			__oCenter = __Global.GisPoint3D (0,0,1);
			self.readGroup() ;

			if (self.isGroup(8,"") && !self.isLayerVisible(currentValue))
				return;

			__dEndAngle = 0;__dStartAngle = 0;__dRadiusMinor = 0;
			__l1 = __Global.GisPoint3D (0,0,0,0) ;
			__l2 = __Global.GisPoint3D (0,0,0,0) ;

			currentShape = self.CreateShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
			currentShape.Lock(DRAROVEL_Lock.gisLockProjection);
			currentShape.AddPart() ;
			currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482482),LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482502));

			while ( (!isEof) && ( !self.isGroup(0,"")) )
			{
				if (self.isGroup(5,""))	// Handle
				{
					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482512), currentValue);
				}
				else if (self.isGroup(8,""))	// Layer
				{
          __oLayer = currentValue ;

          // workaround to easy change color by Layer: ByBlock
          if (__oLayer == LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482536))
            __oLayer = layerName ;

					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482542), __oLayer);
          self.ApplyColor(__oLayer, 0);
        }
				else if (self.isGroup(62,""))	// Color
				{
          self.ApplyColor("", LorlaRel.RTL.__Global.StrToInt(currentValue));
				}
				else if (self.isGroup(6,""))		// Linetype
				{
          self.ApplyLineStyle(currentValue) ;
				}
				else if (self.isGroup(370,""))		// Lineweight
				{
					self.UpdateLineWeight(currentValue) ;
				}
				else if (self.isGroup(10,""))
				{
					__l1.X = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(11,""))  // point
				{
					// The offset is added to whatever __l1 holds at this moment, so the endpoint
					// is correct only when the matching centre group came first.
					__l2.X = __Global.DotStrToFloat(currentValue) + __l1.X;
				}
				else if (self.isGroup(20,""))
				{
					__l1.Y = __Global.DotStrToFloat(currentValue) + __l1.Y;
				}
				else if (self.isGroup(21,""))  // point
				{
					__l2.Y = __Global.DotStrToFloat(currentValue) + __l1.Y;
				}
				else if (self.isGroup(30,""))
				{
					__l1.Z = __Global.DotStrToFloat(currentValue);
					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482564), __l1.Z);
				}
				else if (self.isGroup(31,""))  // point
				{
					__l2.Z = __Global.DotStrToFloat(currentValue) + __l1.Z;
				}
				else if (self.isGroup(40,""))
				{
					__dRadiusMinor = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(41,""))
				{
					__dStartAngle = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(42,""))
				{
					__dEndAngle = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(210,""))
				{
					__oCenter.X = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(220,""))
				{
					__oCenter.Y = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(230,""))
				{
					__oCenter.Z = __Global.DotStrToFloat(currentValue);
				}


				self.readGroup() ;
			}

			self.prepareOcsMatrix(__oCenter);
			// The major radius is the 2D distance from the centre to the axis endpoint, e.g.
			// centre (0,0) and endpoint (4,3) give 5.
			__dRadius = __Global.GisPoint2Point(__Global.GisPoint(__l1.X, __l1.Y), __Global.GisPoint(__l2.X, __l2.Y));
			// Group 40 is a ratio, so it becomes a length here: ratio 0.5 with major radius 5
			// gives a minor radius of 2.5.
			__dRadiusMinor *= __dRadius;

			// Same wrap as in ReadArc, but in radians: start 5.0, end 1.0 gives 1.0 - 5.0 + 2π ≈
			// 2.28.
			if (__dStartAngle > __dEndAngle)
				__dSweepAngle = __dEndAngle - __dStartAngle + DRAROVEL_Utils.GIS_TWOPI;
			else
				__dSweepAngle = __dEndAngle - __dStartAngle;

			self.AddEllipticArc(__l1, __dRadius, __dRadiusMinor,__dStartAngle, __dSweepAngle);

				currentShape.Unlock() ;
			currentShape.Layer = self.getExtLayer(__oLayer);
		}

  		/// <summary>
  		/// Builds a closed 90-point polyline approximating a circle from centre (10/20/30) and
  		/// radius (40), after the OCS transform.
  		/// </summary>
  		private void ReadCircle()
		{
			
			DRAROVEL_LayerDXF self = this ;

			if (LorlaRel.RTL.__Declarations.ldr56pzzz3aowvffhd(10472))
			{
				return;
			}
			DRAROVEL_Point3D __l1, __oCenter,__l2,__l3 ;
			Double xc, yc,da,dr ;
			int i;
			double  MaxX, MaxY ,b1;
			String __oLayer = null;

			__oCenter = __Global.GisPoint3D (0,0,1);
			self.readGroup() ;

			if (self.isGroup(8,"") && !self.isLayerVisible(currentValue))
				return;

			da = 0; dr = 0;
      __l1 = __Global.GisPoint3D (0,0,0,0) ;

			currentShape = self.CreateShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
			currentShape.Lock(DRAROVEL_Lock.gisLockProjection);
			currentShape.AddPart() ;
			currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482594),LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482614));

			while ( (!isEof) && ( !self.isGroup(0,"")) )
			{
        if (self.isGroup(5,""))	// Handle
				{
					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482630), currentValue);
				}
				else if (self.isGroup(8,""))	// Layer
				{
          __oLayer = currentValue ;

          // workaround to easy change color by Layer: ByBlock
          if (__oLayer == LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482654))
            __oLayer = layerName ;

					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482660), __oLayer);
          self.ApplyColor(__oLayer, 0);
        }
				else if (self.isGroup(62,""))	// Color
				{
          self.ApplyColor("", LorlaRel.RTL.__Global.StrToInt(currentValue));
				}
				else if (self.isGroup(6,""))		// Linetype
				{
          self.ApplyLineStyle(currentValue) ;
				}
				else if (self.isGroup(10,""))
				{
					__l1.X = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(20,""))
				{
					__l1.Y = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(30,""))
				{
					__l1.Z = __Global.DotStrToFloat(currentValue);
					currentShape.SetField(LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl(482682), __l1.Z);
				}
				else if (self.isGroup(40,""))
				{
					dr = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(210,""))
				{
					__oCenter.X = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(220,""))
				{
					__oCenter.Y = __Global.DotStrToFloat(currentValue);
				}
				else if (self.isGroup(230,""))
				{
					__oCenter.Z = __Global.DotStrToFloat(currentValue);
				}


				self.readGroup() ;
			}

			self.prepareOcsMatrix(__oCenter);
			b1= dr;
			// Opposite corners of a cube around the centre are transformed, so the centre and
			// radius below come from transformed coordinates.
			__l2 = self.transformPoint ( __Global.GisPoint3D ( __l1.X-b1,__l1.Y-b1,__l1.Z-b1)) ;
			__l3 = self.transformPoint ( __Global.GisPoint3D ( __l1.X+b1,__l1.Y+b1,__l1.Z+b1)) ;
			__l1 = self.transformPoint ( __l1 ) ;
      // The new centre is the midpoint of the two transformed corners: centre (10,5,0) and radius
      // 2 with an identity transform give corners (8,3,-2) and (12,7,2), and the midpoint
      // (10,5,0).
      __l1 = __Global.GisPoint3D ( __l2.X+(__l3.X-__l2.X)/2,__l2.Y+(__l3.Y-__l2.Y)/2,__l2.Z+(__l3.Z-__l2.Z)/2) ;
      // The radius is half the X span of the transformed corners; for the example above, |12 - 8|
      // / 2 = 2.
      xc =(LorlaRel.RTL.__Global.Abs( __l3.X - __l2.X))/2;
			yc =  DRAROVEL_Utils.GIS_TWOPI;
			i = 89;
			// The step is 2π/89, so 89 steps after the first point cover exactly one turn.
			dr =  LorlaRel.RTL.__Global.Abs( yc )/i;
			// Starting at π/2 places the first point at (cx + r, cy), because the loop uses sine
			// for X and minus cosine for Y.
			da=da+DRAROVEL_Utils.GIS_HALFPI;
			// Emits 90 points for i = 0..89; the last angle is π/2 + 2π, so the last point repeats
			// the first and closes the ring.
			for( i = 0;i<=89;i++ )
			{
				MaxX = xc*LorlaRel.RTL.__Global.Cos(da);
				MaxY = xc*LorlaRel.RTL.__Global.Sin(da);
				currentShape.AddPoint3D(__Global.GisPoint3D(__l1.X + MaxY,__l1.Y - MaxX,__l1.Z));
				da = da+dr;

			}

				currentShape.Unlock() ;
			// The layer is assigned only after Unlock, as in the other two readers.
			currentShape.Layer = self.getExtLayer(__oLayer);
		}

  }

}
