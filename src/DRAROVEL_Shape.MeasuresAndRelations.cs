using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///  Abstract class for vector shape. 
	/// </summary>
	public abstract partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract
	{
		#region Geometry


        /// <summary>
        ///   Get a distance from the shape to another shape.
        /// </summary>
        /// <param name="_shp">
        ///   shape to which a distance will be measured
        /// </param>
        /// <returns>
        ///   distance from the shape to another shape (less than 0 if value
        ///   can not be determined)
        /// </returns>
        /// <remarks>
        ///   if shape has more than one part calculation is done
        ///   for nearest part
        /// </remarks>
        public virtual double Distance2Shape(DRAROVEL_Shape _shp)
        {
            DRAROVEL_Shape shp1;
            DRAROVEL_Shape shp2;
            DRAROVEL_Point ptg = new DRAROVEL_Point();
            DRAROVEL_Point ptg12 = new DRAROVEL_Point();
            DRAROVEL_Point ptg2 = new DRAROVEL_Point();
            DRAROVEL_Point ptg21 = new DRAROVEL_Point();
            int      i, ii;
            int      j, jj;
            int      part_size;
            int      part_size2;
            bool     is2D;
            bool     is2Dj;
            double   distance;
            int      part1;
            int      part2;

            shp1 = this;
            shp2 = _shp;

            // Start from a value near the largest double so the first measured pair always
            // replaces it through Math.Min.
            distance = 1.7E+308;

            // An empty or missing shape on either side yields -1, which callers read as "cannot be
            // determined".
            if (IsEmpty || _shp == null || _shp.IsEmpty)
            {
              distance = -1;
              return distance;
            }

            // When the boundary relation test does not hold, 0 is returned at once and no segment
            // pairs are measured.
            if (!Relate(_shp, DRAROVEL_Utils.GIS_INTERSECTION_MATRIX_BOUNDARY))
            {
              distance = 0;
              return distance;
            }

            // The minus one here and the plus one below cancel out, so part1 is simply the part
            // count.
            part1 = shp1.GetNumParts() - 1;

            part1++;

            for (i = 0; i <= part1 - 1; i++)
            {
                part_size = shp1.GetPartSize(i);
                // Each part is walked as segments from point ii to ii+1; a one-point part is
                // treated as a lone point instead.
                for (ii = 0; ii <= part_size - 1; ii++)
                {
                    if (part_size > 1)
                    {
                        // Stop one point early in multi-point parts, because the last point only
                        // ever serves as the end of the previous segment.
                        if (ii == part_size - 1)
                        {
                            break;
                        }
                    }

                    ptg = shp1.GetPoint(i, ii);
                    if (part_size > 1)
                    {
                        ptg12 = shp1.GetPoint(i, ii + 1);
                        is2D = false;
                    }
                    else
                    {
                        is2D = true;
                    }

                    part2 = shp2.GetNumParts();

                    for (j = 0; j <= part2 - 1; j++)
                    {
                        part_size2 = shp2.GetPartSize(j);
                        for (jj = 0; jj <= part_size2 - 1; jj++)
                        {
                            if (part_size2 > 1)
                            {
                                if (jj == part_size2 - 1)
                                {
                                    break;
                                }
                            }

                            ptg2 = shp2.GetPoint(j, jj);
                            if (part_size2 > 1)
                            {
                                ptg21 = shp2.GetPoint(j, jj + 1);
                                is2Dj = false;
                            }
                            else
                            {
                                is2Dj = true;
                            }

                            // Pick the measure by what each side holds: point to point, segment to
                            // point, or segment to segment.
                            if (is2D && is2Dj)
                            {
                                distance = Math.Min(distance,
                                                    __Global.GisPoint2Point(ptg, ptg2));
                            }
                            else if (is2D)
                            {
                                // Here this shape gives a lone point and the other shape gives a
                                // segment, so the segment is passed first.
                                distance = Math.Min(distance,
                                                    __Global.GisLine2Point(ptg2, ptg21, ptg));
                            }
                            else if (is2Dj)
                            {
                                distance = Math.Min(distance,
                                                    __Global.GisLine2Point(ptg, ptg12, ptg2));
                            }
                            else
                            {
                                distance = Math.Min(distance,
                                                   __Global.GisLine2Line(ptg, ptg12, ptg2, ptg21));
                            }

                            // A touching or crossing pair cannot get any closer, so clamp to 0 and
                            // stop the inner loop early.
                            if (distance <= 0)
                            {
                                distance = 0;
                                break;
                            }
                        }

                        // Carry the early stop out of the part loop too; the outer loops still run
                        // but only repeat the Math.Min against 0.
                        if (distance <= 0)
                        {
                            break;
                        }
                    }
                }
            }

            return distance;
        }

		
		/// <summary>
		///   Get a centroid point of the shape.
		/// </summary>
		/// <returns>
		///   centroid point
		/// </returns>
		public virtual DRAROVEL_Point Centroid()
		{
		    // Base implementation returns the point (0,0); the method is virtual so shape types
		    // can supply their own.
		    DRAROVEL_Point ptg;

		    ptg.X = 0;
		    ptg.Y = 0;

		    return ptg;
		}

		/// <summary>
		///   Get a point on the shape.
		/// </summary>
		/// <returns>
		///   point on the shape
		/// </returns>
		public virtual DRAROVEL_Point PointOnShape()
		{
			// Falls back to the centroid, so in the base class this is also (0,0).
			return Centroid();
		}

        /// <summary>
		///   Calculate the area of this polygon shape in shape's coordinate system.
        /// </summary>
        /// <returns>
        ///   projected area
        /// </returns>
		/// <remarks>
		///   Area is always positive.
		/// </remarks>
		public virtual double Area()
		{
		    // Base implementation always gives 0; the method is virtual so shape types can supply
		    // their own.
		    return 0.0;
		}

		/// <summary>
		///   Calculate the area of this polygon shape in the coordinate systems
		///   defined in shape's Layer.
		/// </summary>
		/// <returns>
		///   projected area
		/// </returns>
		/// <remarks>
		///   If Layer is not assigned -1.0 is returned.
		///   If shape spans several UTM zones, then the area of the shape
		///   will be calculated for first zone found.<br/>
		///   <br/>
		///   If coordinate system is not a projected one -1.0 is returned.
		/// </remarks>
		public virtual double AreaCS()
		{
			DRAROVEL_Shape shp     = this ;
			DRAROVEL_CSCoordinateSystem cs ;
			
			// -1 is the "no layer" result; it is also what is returned when the layer CS is
			// neither projected nor geographic.
			double value = -1.0; 

			if (shp.Layer == null)
				return value;

			cs = shp.Layer.CS;

		    // Both projected and geographic systems give 0 in this base implementation.
		    if( cs is DRAROVEL_CSProjectedCoordinateSystem ){
		         value = 0.0 ;
		     }
		     else if( cs is DRAROVEL_CSGeographicCoordinateSystem ){
		         value = 0.0 ;
		     }

		    return value;
		}

		/// <summary>
		///   Calculate length of this arc shape.
		/// </summary>
		/// <returns>
		///   projected length                              
		/// </returns>
		public virtual double Length()
		{
		    // Base implementation always gives 0; the method is virtual so shape types can supply
		    // their own.
		    return 0.0;
		}

		/// <summary>
		///   Calculate the length of this arc shape in the coordinate systems.
		///   defined in shape's Layer.
		/// </summary>
		/// <returns>
		///   projected length                              
		/// </returns>
		/// <remarks>
		///   If Layer is not assigned -1.0 is returned.
		///   If shape spans several UTM zones, then the area of the shape
		///   will be calculated for first zone found.<br/>
		///   <br/>
		///   If coordinate system is not a projected one -1.0 is returned.
		/// </remarks>
		public virtual double LengthCS()
		{
			DRAROVEL_Shape shp     = this ;
			DRAROVEL_CSCoordinateSystem cs ;
			
			// Same rule as AreaCS: -1 without a layer or for any other CS type, otherwise 0 here.
			double value = -1.0; 
			
			if (shp.Layer == null)
				return value;

			cs = shp.Layer.CS;

		    if( cs is DRAROVEL_CSProjectedCoordinateSystem ){
		         value = 0.0 ;
		     }
		     else if( cs is DRAROVEL_CSGeographicCoordinateSystem ){
		         value = 0.0 ;
		     }

		    return value;
		}

		/// <summary>
		///   Calculate the length of this arc shape part in shape's coordinate system.
		/// </summary>
		/// <param name="_part">
		///   part number
		/// </param>
		/// <returns>
		///   projected length                            
		/// </returns>
		public virtual  double PartLength(int _part)
		{
		    // Base implementation always gives 0 whatever the part number.
		    return 0.0;
		}

		/// <summary>
		///   Calculate the length of this arc shape part in the coordinate systems
		///   defined in shape's Layer.
		/// </summary>
		/// <param name="_part">
		///   part number
		/// </param>
		/// <returns>
		///   projected length                             
		/// </returns>
		/// <remarks>
		///   If Layer is not assigned -1.0 is returned.
		///   If shape spans several UTM zones, then the area of the shape
		///   will be calculated for first zone found.<br/>
		///   <br/>
		///   If coordinate system is not a projected one -1.0 is returned.
		/// </remarks>
		public virtual double PartLengthCS(int _part)
		{
			DRAROVEL_Shape shp     = this ;
			DRAROVEL_CSCoordinateSystem cs ;
			
			// Same rule as AreaCS: -1 without a layer or for any other CS type, otherwise 0 here.
			double value = -1.0; 
			
			if (shp.Layer == null)
				return value;

			cs = shp.Layer.CS;

		    if( cs is DRAROVEL_CSProjectedCoordinateSystem ){
		         value = 0.0 ;
		     }
		     else if( cs is DRAROVEL_CSGeographicCoordinateSystem ){
		         value = 0.0 ;
		     }

			return value;
		}

		/// <summary>
		///   Check if shape is within the circular area.
		/// </summary>
		/// <param name="_center">
		///   circle center point
		/// </param>
		/// <param name="_range">
		///   radius of the circle
		/// </param>
		/// <param name="_itype">
		///   type of shape position (full,partial or centroidal)
		/// </param>
		/// <returns>
		///   True if shape position is as requested by _itype
		///   and False in other case.
		/// </returns>
		public virtual bool IsInsideCircle(
							DRAROVEL_Point _center ,
							double _range      ,
							DRAROVEL_InsideType _itype
						 )
		{
		    // Base implementation always answers false; the method is virtual so shape types can
		    // supply their own.
		    return false;
		}

		/// <summary>
		///   Check if shape is within the specified extent.
		/// </summary>
		/// <param name="_extent">
		///   minimum bounding rectangle as world coordinates
		/// </param>
		/// <param name="_itype">
		///   type of shape position (full,partial or centroidal)
		/// </param>
		/// <returns>
		///   True if shape position is as requested by _itype
		///   and False in other case.
		/// </returns>
		public virtual bool IsInsideExtent(
							DRAROVEL_Extent _extent ,
							DRAROVEL_InsideType _itype
						 )
		{
			int  i,ii ;
			bool result  ;
			DRAROVEL_Point ptg;
			DRAROVEL_Extent extent;

			if (IsEmpty)
			{
				result = false;
				return result;
			}

			// Below the projection lock level the projected extent is compared, otherwise the raw
			// extent, so the test works in the units the caller's extent is in.
			if ((ushort)LockLevel < (ushort)DRAROVEL_Lock.gisLockProjection)
			   extent = ProjectedExtent;
			else
			   extent = Extent;

			result = false ;
			// Quick rejection: if the bounding boxes do not even touch, no inside type can hold.
			if ( ( extent.XMin   > _extent.XMax ) ||
			   ( extent.YMin   > _extent.YMax ) ||
			   ( extent.XMax   < _extent.XMin ) ||
			   ( extent.YMax   < _extent.YMin )    )
			   return result ;

			switch (_itype)
			{
				case DRAROVEL_InsideType.gisInsideExtent:
						// Full inside means the whole shape box lies in the given extent; edges
						// that are equal still count as inside.
						if ((extent.XMin >= _extent.XMin) && (extent.YMin >= _extent.YMin) && (extent.XMax <= _extent.XMax) && (extent.YMax <= _extent.YMax))
							result = true;
						else
							result = false;
						break;
				case DRAROVEL_InsideType.gisInsideCentroid:
						// Only the centroid is tested, so a large shape can pass while most of it
						// lies outside.
						ptg = Centroid();
						if ((ptg.X < _extent.XMin) || (ptg.X > _extent.XMax) || (ptg.Y < _extent.YMin) || (ptg.Y > _extent.YMax))
							result = false;
						else
							result = true;
						break;
				case DRAROVEL_InsideType.gisInsidePartialExtent:
						// This test is strict, so boxes that only share an edge are not taken as
						// partial overlap.
						if ((extent.XMin < _extent.XMax) && (extent.YMin < _extent.YMax) && (extent.XMax > _extent.XMin) && (extent.YMax > _extent.YMin))
					  {
					     for (i = 0; i <= GetNumParts() - 1; i++)
					     {

					        for (ii = 0; ii <= GetPartSize(i) - 1; ii++)
					         {
					            // Any single vertex within the extent is enough for a partial
					            // match; the loops stop at the first one.
					            ptg = GetPoint(i, ii);
								if ((ptg.X < _extent.XMin) || (ptg.X > _extent.XMax) ||
							   (ptg.Y < _extent.YMin) || (ptg.Y > _extent.YMax))
							   {
								   continue;
							   }
								   result = true;
								   break;
							}//ii

							if (result)
								break;
					     }//i

						 // Arcs and multipoints can pass through the extent with no vertex inside
						 // it, so a further check by testIfPolygonInView is made for them.
						 if ((!result) &&
						      ((ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc) ||
						      (ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint)))
						    result=testIfPolygonInView(_extent);
					  }
						else
							result = false;
						break;
				// Any other inside type answers false.
				default: result = false;
						 break;
			}

			return result;
		}

		/// <summary>
		///   Check if shape is within the specified polygon shape.
		/// </summary>
		/// <param name="_shape">
		///   polygon shape against which check is done
		/// </param>
		/// <param name="_itype">
		///   type of shape position (full,partial or centroidal)
		/// </param>
		/// <returns>
		///   True if shape position is as requested by _itype
		///   and False in other case.
		/// </returns>
		public virtual bool IsInsidePolygon(
							DRAROVEL_ShapePolygon _shape  ,
							DRAROVEL_InsideType _itype
						 )
		{
		    // Base implementation always answers false.
		    return false;
		}

		/// <summary>
		///   Check if shape is common with the specified one.
		/// </summary>
		/// <param name="_shape">
		///   one-point shape against which check is done
		/// </param>
		/// <returns>
		///   True if shapes have a common point
		///   and False in other case.
		/// </returns>
		public virtual bool IsCommonPoint(
							DRAROVEL_Shape _shape
						 )
		{
		    // Base implementation always answers false.
		    return false;
		}

		/// <summary>
		///   Get all crossings of this shape with the specified arc or polygon shape.
		/// </summary>
		/// <param name="_shape">
		///   arc or polygon shape against which crossings are done
		/// </param>
		/// <returns>
		///   List of points where crossings occurred;
		///   If nothing found a list is empty; null if shapes are not compatible.
		///  Returned list is a new instance so user has to free it.
		/// </returns>
		/// <remarks>
		///   Shapes must have the same coordinate system.<br />
		///   If input shape has more parts or points, every intersection point may
		///   appear more than once.
		/// </remarks>
		public DRAROVEL_PointList GetCrossings(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Topology topo ;
			DRAROVEL_PointList result ;

			// A null shape gives null rather than an empty list.
			if (_shape == null)
				{
				result = null;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				result = topo.GetCrossings(this, _shape);
				}
			finally
				{
				// The topology helper is freed in finally so it is released even if the crossing
				// search throws.
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		 /// <summary>
		///   Get the part of the shape within the given extent.
		/// </summary>
		/// <param name="_extent">
		///   area of interest
		/// </param>
		/// <returns>
		///   resulting shape
		/// </returns>
		public virtual DRAROVEL_Shape  GetIntersect ( DRAROVEL_Extent _extent)
		{

		    // The projection lock makes the clip run on projected coordinates; the finally
		    // releases it on every return path.
		    Lock(DRAROVEL_Lock .gisLockProjection) ;
				try{

					// 3D shapes use their own clip path so Z values are kept.
					if( FShape3D )
						return getIntersectInternal3D(_extent, false);
					else
						return getIntersectInternal(_extent, false);

				}finally{
					Unlock();
				}

			
		}

		 /// <summary>
		///   Get intersection of this shape and the rectangle of the given extent.
		/// </summary>
		/// <param name="_extent">
		///   area of interest
		/// </param>
		/// <returns>
		///   new shape with result of operation or null
		/// </returns>
		public virtual DRAROVEL_Shape  GetIntersection ( DRAROVEL_Extent _extent)
		{


            Lock(DRAROVEL_Lock.gisLockProjection);
            try
            {
                // The extent is turned into a four-corner polygon and intersected with this shape.
                DRAROVEL_Shape shape = new DRAROVEL_ShapePolygon();
                try
				{
                    shape.AddPart();
					// Corners go min-min, min-max, max-max, max-min, so the ring runs clockwise in
					// a Y-up frame.
					shape.AddPoint( __Global.GisPoint (_extent.XMin, _extent.YMin));
					shape.AddPoint( __Global.GisPoint (_extent.XMin, _extent.YMax));
					shape.AddPoint( __Global.GisPoint (_extent.XMax, _extent.YMax));
					shape.AddPoint( __Global.GisPoint (_extent.XMax, _extent.YMin));
                    return this.Intersection(shape, true);
				}
                finally
                {
                    // The temporary rectangle polygon is freed after Intersection returns, so the
                    // result must not refer to it.
                    object obj = shape;
                    __Global.FreeObject(ref obj);
                }
            }
            finally
            {
                Unlock();
            }
		}

        /// <summary>
		///   Get angle for an arc shape (trend from first or last point).
		/// </summary>
		/// <param name="_reverse">
		///   If False, return for first point, otherwise return for last point
		/// </param>
		/// <returns>
		///   trend in radians
		/// </returns>
		public double GetAngle( bool _reverse )
		{
			int part ;
			int size ;
			double value;
			DRAROVEL_Point ptg1;
			DRAROVEL_Point ptg2;

		    // A part with fewer than two points has no direction, so 0 is returned then.
		    value = 0;
		    if (_reverse)
		    {
		        part = GetNumParts() - 1;
		        size = GetPartSize(part);
		        if (size < 2)
		        {
		            return value;
		        }
		        // For the reverse case the direction runs from the last point back toward the one
		        // before it.
		        ptg1 = GetPoint(part, size - 1);
		        ptg2 = GetPoint(part, size - 2);
		    }
		    else
		    {
		        part = 0;
		        if (GetPartSize(part) < 2)
		        {
		            return value;
		        }
		        ptg1 = GetPoint(part, 0);
		        ptg2 = GetPoint(part, 1);
		    }

		    // ArcTan2 is called with dx first and dy second, so the angle is measured from the Y
		    // axis; for example dx=1, dy=0 gives pi/2.
		    value = LorlaRel.RTL.__Global.ArcTan2(ptg2.X - ptg1.X, ptg2.Y - ptg1.Y);
		    // Negative angles are shifted into 0..2*pi; for example -pi/2 becomes 3*pi/2.
		    if (value < 0)
		    {
		        value = 2 * Math.PI + value;
		    }

			return value ;
		}

		/// <summary>
		///   Split a multipart shape into list of singlepart shapes.
		/// </summary>
		/// <returns>
		///   ObjectList list or null if failure.
		/// </returns>
		/// <remarks>
		///   Ownership of the returned object belongs to caller.
		/// </remarks>
		public DRAROVEL_ObjectList Split(
                            )
		{
			int i,ii ;
			DRAROVEL_Shape shp  ;
		    DRAROVEL_ObjectList res;
		    int      parts;

             res = null;
		     parts = GetNumParts();
		     // A shape with fewer than two parts gives null, not a list of one shape.
		     if (parts < 2)
		     {
		       return res;
		     }

		     // The list is created as owning its items, and the caller owns the list.
		     res = new DRAROVEL_ObjectList(true);
			 Lock(DRAROVEL_Lock .gisLockProjection) ;

			 for( i = 0; i <= parts - 1; i++
			 )
			 {
			     // Empty parts are skipped, so the list may hold fewer shapes than there are
			     // parts.
			     if( GetPartSize( i ) <= 0
			     )
			     {
			       continue;
			     }
			     // CreateCopy keeps the layer and attributes; Reset then drops the geometry so
			     // only part i is added.
			     shp = CreateCopy();
			     // The copy is locked to projection level so the points read from this shape are
			     // stored without being reprojected.
			     shp.Lock( DRAROVEL_Lock.gisLockProjection );
			     shp.Reset();
			     shp.AddPart();
					
			        for( ii = 0; ii <= GetPartSize( i ) - 1; ii++ ) { 
                        shp.AddPoint( GetPoint( i, ii )  ) ; 
                    }
						
					shp.Unlock();
					res.Add(shp);
			 }
			Unlock();

		    return res;
		}

		/// <summary>
		///   Shape instance joined with the given one (instance inherit
		///   all parts of the given shape). New instance is returned.
		///   The Layer and shape type for the new shape
		///   are taken from the given shape.
		///   The shape enables you to merge two lines in one or two polygon
		///   in one.
		/// </summary>
		/// <param name="_shape">
		///   shape to obtain data from.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   New shape instance or null if the shape type is not supported.
		/// </returns>
		public DRAROVEL_Shape Join(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Shape result ;
			result = Join(_shape, true) ;
			return result ;
		}

		/// <summary>
		///   Shape instance joined with the given one (instance inherit
		///   all parts of the given shape). New instance is returned.
		///   The Layer and shape type for the new shape
		///   are taken from the given shape.
		///   The shape enables you to merge two lines in one or two polygon
		///   in one.
		/// </summary>
		/// <param name="_shape">
		///   shape to obtain data from.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <param name="_returnnewobj">
		/// if True then new object will be created; if False result will be 
		/// copied into internal geometry and self is returned.
		/// </param>
		/// <returns>
		///   New shape instance or null if the shape type is not supported.
		/// </returns>
		public DRAROVEL_Shape Join(
							DRAROVEL_Shape _shape,
							bool _returnnewobj
						 )
		{
			int i, ii, parts, p_size;
			DRAROVEL_Shape shp;
			DRAROVEL_Point3D orig, ptg, org_last ;
			bool merge;
			
			orig = new DRAROVEL_Point3D();

			// The result type and layer follow the given shape, not this one; points and anything
			// else unknown give null.
			switch(_shape.ShapeType )
			{
				case DRAROVEL_ShapeType.gisShapeTypePolygon:
					// The dimension is taken from this shape even though type and layer come from
					// the other one.
					shp = new DRAROVEL_ShapePolygon( null, null, false, 0, _shape.Layer, Dimension );
					break;

				case DRAROVEL_ShapeType.gisShapeTypeArc:
					shp = new DRAROVEL_ShapeArc( null, null, false, 0, _shape.Layer, Dimension );
					break;

				case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
					shp = new DRAROVEL_ShapeMultiPoint( null, null, false, 0, _shape.Layer, Dimension );
					break;

				case DRAROVEL_ShapeType.gisShapeTypePoint:
					shp = null ;
					return shp;

				default:
					 shp = null ;
					 return shp;
			}

			parts      = GetNumParts();
			// Both shapes are locked at internal level so points are copied as stored.
			shp.Lock(DRAROVEL_Lock.gisLockInternal);
			Lock(DRAROVEL_Lock.gisLockInternal);
			try
			{
				merge = false;

				for (i = 0; i <= parts - 1; i++)
				{

					p_size = GetPartSize(i);
					for (ii = 0; ii <= p_size - 1; ii++)
					{
						// Every nonempty part of this shape starts a new part in the result; merge
						// then stays true once any point was added.
						if (ii == 0)
						{
							merge = true;
							shp.AddPart();
						}

						// orig ends up holding the last point of this shape, which is where a join
						// may continue.
						orig = GetPoint3D(i, ii);
						shp.AddPoint3D(orig);

					}

				}

				// Multipoints never merge parts, since they have no line ends to join.
				if (_shape.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint)
				   merge=false;

				org_last = orig;

				parts = _shape.GetNumParts();
				for (i = 0; i <= parts - 1; i++)
				{
					p_size = _shape.GetPartSize(i);
					for (ii = 0; ii <= p_size - 1; ii++)
					{
						ptg = _shape.GetPoint3D(i, ii);
						// Merging only happens when the first point of the other shape equals the
						// last point of this one; any distance above 0 cancels it.
						if( merge && ( __Global.GisPoint2Point3D( ptg, org_last ) > 0 ) )
							merge = false ;

						if (ii == 0)
						{
							// On a merge the first part of the other shape continues the last part
							// instead of opening a new one, so the shared point appears twice.
							if (merge)
							{
								merge = false;
							}
							else
							{
								shp.AddPart();
							}
						}
						shp.AddPoint3D(ptg);
					}
				}
			}
			finally
			{
				// Unlocks run in reverse order of the locks.
				Unlock();
				shp.Unlock();
			   // In place mode the geometry is copied into this shape, the temporary result is
			   // freed and this shape is returned.
			   if (!_returnnewobj)
				{
					if (shp != null)
					{
						CopyGeometry(shp);
						object obj = shp;
						__Global.FreeObject(ref obj);
					}
							shp=this;
				}
			}
			return shp;
		}

		/// <summary>
		///   Reverse order of points of the shape. Returns null
		///   for polygon shapes.
		/// </summary>
		/// <returns>
		///   new shape with reversed points
		/// </returns>
		public DRAROVEL_Shape Reverse(

						 )
		{
			DRAROVEL_Shape result ;
			result = Reverse(true) ;
			return result ;
		}

		/// <summary>
		///   Reverse order of points of the shape. Returns null
		///   for polygon shapes.
		/// </summary>
		/// <param name="_returnnewobj">
		/// if True then new object will be created; if False result will be 
		/// copied into internal geometry and self is returned.
		/// </param>
		/// <returns>
		///   new shape with reversed points or self
		/// </returns>
		public DRAROVEL_Shape Reverse( bool _returnnewobj )
		{
			DRAROVEL_Shape shp ;
		    int parts ;
			int i,ii, p_size;
			DRAROVEL_Point orig ;
		    shp = null;
		    // Polygons give null whatever _returnnewobj says, so in place mode leaves this shape
		    // unchanged.
		    if (ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon)
		    {
		        return shp;
		    }

		    parts = GetNumParts();
		    // CreateCopy keeps layer and attributes; Reset clears the points so the reversed ones
		    // can be added.
		    shp = CreateCopy();
		    shp.Reset();
		    shp.Lock(DRAROVEL_Lock.gisLockInternal);
		    Lock(DRAROVEL_Lock.gisLockInternal);
		    try
		    {
		        // Both part order and point order are reversed; empty parts are dropped.
		        for (i = parts - 1; i >= 0; i--)
		        {
		            p_size = GetPartSize(i);
		            if (p_size <= 0)
		            {
		                continue;
		            }
		            shp.AddPart();
		            for (ii = p_size - 1; ii >= 0; ii--)
		            {
		                orig = GetPoint(i, ii);
		                shp.AddPoint(orig); 
		            }//ii
		        }//i
		    }
		    finally
		    {
		        Unlock();
		        shp.Unlock();
		        if (!_returnnewobj)
		        {
		            if (shp != null)
		            {
		                CopyGeometry(shp);
		                object obj = shp;
		                __Global.FreeObject(ref obj);
		            }
		            shp = this;
		        }
		    }

			return shp ;
		}

        /// <summary>
		///   Simplify the shape by removing points that are closer
		///   than the given tolerance.
		/// </summary>
		/// <param name="_tolerance">
		/// distance tollerance (in internal points measure unit)
		/// </param>
		/// <returns>
		///   The resultant shape
		/// </returns>
		public DRAROVEL_Shape Simplify(double _tolerance)
		{
		    DRAROVEL_Shape result;
		    result = Simplify(_tolerance, true);
		    return result;
		}

        /// <summary>
		///   Simplify the shape by removing points that are closer
		///   than the given tolerance.
		/// </summary>
		/// <param name="_tolerance">
		/// distance tollerance (in internal points measure unit)
		/// </param>
		/// <param name="_returnnewobj">
		/// if True then new object will be created; if False result will be 
		/// copied into internal geometry and self is returned.
		/// </param>
		/// <returns>
		///   The resultant shape
		/// </returns>
		public DRAROVEL_Shape Simplify(double _tolerance, bool _returnnewobj)
		{
			DRAROVEL_Shape shp ;

			int    i;
			DRAROVEL_Point3D[] pts3 = null;
			DRAROVEL_Point[] pts2 = null;
			int   [] marker2 = null;
			double tolerance;
			
		    switch (ShapeType)
		    {
		        case DRAROVEL_ShapeType.gisShapeTypePolygon:
		            shp = new DRAROVEL_ShapePolygon(null, null, false, 0, this.Layer, this.Dimension);
		            break;

		        case DRAROVEL_ShapeType.gisShapeTypeArc:
		            shp = new DRAROVEL_ShapeArc(null, null, false, 0, this.Layer, this.Dimension);
		            break;

		        // Points and multipoints are not simplified: null for a new object, this shape for
		        // in place.
		        case DRAROVEL_ShapeType.gisShapeTypePoint:
		        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
		            if (_returnnewobj)
		                shp = null;
		            else
		                shp = this;
		            return shp;

		        default:
		            if (_returnnewobj)
		                shp = null;
		            else
		                shp = this;
		            return shp;
		    }

		    // The tolerance is squared so squared distances can be compared without square roots;
		    // for example 2 becomes 4.
		    tolerance = _tolerance * _tolerance;

		    shp.Lock(DRAROVEL_Lock.gisLockExtent);
		    try
		    {
		        for (i = 0; i <= GetNumParts() - 1; i++)
		        {
		            // A part is added to the result for every source part, so part counts match
		            // even when a part is reduced.
		            shp.AddPart();
		            // The 3D path gets both the plain and the squared tolerance, the 2D path only
		            // the squared one.
		            if (FShape3D) //on surface
		            {
		                simplifyPart3D(i,_tolerance,ref pts3,pts2,ref marker2,shp,tolerance);
		            }
		            else
		            {
		                simplifyPart(i,ref pts2,ref marker2,tolerance,shp);
		            }
		        }
		    }
		    finally
		    {
		        shp.Unlock();
		        // In place mode copies the result back, frees the temporary shape and returns this
		        // shape.
		        if (!_returnnewobj)
		        {
		            CopyGeometry(shp);
		            object obj = shp;
		            __Global.FreeObject(ref obj);
		            shp = this;
		        }
		    }

			return shp;
		}
		
		/// <summary>
		///   Smooth the shape - result is another shape.
		/// </summary>
		/// <param name="_factor">
		///  smoothing factor  
		/// </param>
		/// <returns>
		///   The resultant shape
		/// </returns>
		public DRAROVEL_Shape Smooth(int _factor)
		{
			DRAROVEL_Shape result ;
			result = Smooth(_factor, true) ;
			return result ;
		}

		/// <summary>
		///   Smooth the shape - result is another shape.
		/// </summary>
		/// <param name="_factor">
		///  smoothing factor  
		/// </param>
		/// <param name="_returnnewobj">
		/// if True then new object will be created; if False result will be 
		/// copied into internal geometry and self is returned.
		/// </param>
		/// <returns>
		///   The resultant shape
		/// </returns>
		public DRAROVEL_Shape Smooth(int _factor, bool _returnnewobj)
		{
			DRAROVEL_Shape shp ;
			DRAROVEL_Point3D[] pts = null;
			DRAROVEL_Point3D[] pts2 = null;
			int i,ii,len,iii,parts;
			DRAROVEL_Point3D p0,p1,p2,p3,p4,p01;
		    p0 = new DRAROVEL_Point3D();
		    p1 = new DRAROVEL_Point3D();
		    p2 = new DRAROVEL_Point3D();
		    p3 = new DRAROVEL_Point3D();
		    p01 = new DRAROVEL_Point3D();

		    switch (ShapeType)
		    {
		        case DRAROVEL_ShapeType.gisShapeTypePolygon:
		            shp = new DRAROVEL_ShapePolygon(null, null, false, 0, this.Layer, this.Dimension);
		            break;

		        case DRAROVEL_ShapeType.gisShapeTypeArc:
		            shp = new DRAROVEL_ShapeArc(null, null, false, 0, this.Layer, this.Dimension);
		            break;

		        // Points and multipoints are not smoothed: null for a new object, this shape for
		        // in place.
		        case DRAROVEL_ShapeType.gisShapeTypePoint:
		        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
		            if (_returnnewobj)
		                shp = null;
		            else
		                shp = this;
		            return shp;

		        default:
		            if (_returnnewobj)
		                shp = null;
		            else
		                shp = this;
		            return shp;
		    }

		    // The projection lock makes the smoothed points be stored as given.
		    shp.Lock(DRAROVEL_Lock.gisLockProjection);
		    try
		    {
                parts = GetNumParts();
				for (ii = 0; ii <= parts - 1; ii++)
				{
					len=GetPartSize(ii);
					LorlaRel.RTL.__Global.SetLength<DRAROVEL_Point3D>(ref pts, len);
					for (i = 0; i <= len - 1; i++)
					{
						pts[i] = GetPoint3D(ii, i);
					}
					// pts2 has one extra slot at each end so each spline window of four points has
					// neighbours at the part ends.
					LorlaRel.RTL.__Global.SetLength<DRAROVEL_Point3D>(ref pts2, len+2);
					for (i = 1; i <= len; i++)
					{
						pts2[i] = pts[i - 1];
					}

				switch (ShapeType)
		        {
		        case DRAROVEL_ShapeType.gisShapeTypePolygon:
						// Polygon parts are closed rings, so the padding wraps around; with a
						// closing point equal to the first, index len-1 is the point before the
						// join and index 2 the point after it.
						pts2[0] = pts2[len - 1];
						pts2[len + 1] = pts2[2];
						break;

		        case DRAROVEL_ShapeType.gisShapeTypeArc:
						// Arc ends are padded by repeating the end points, so the curve does not
						// bend past them.
						pts2[0] = pts2[1];
						pts2[len+1] = pts2[len];
						break;
				}

				   shp.AddPart();
				   // One spline segment runs per pair of neighbouring points, so len points give
				   // len-1 segments.
				   for (i = 1; i <= len - 1; i++)
				   {
					   hermiteParams(i,pts2,ref p0,ref p1,ref p2,ref p3);
					   p4=interpolateHermite(0, p0,p1,p2,p3);
						   // The start of a segment is skipped when it equals the end of the
						   // previous one, so joins are not doubled.
						   if (!__Global.GisIsSamePoint( __Global.GisPoint2DFrom3D(p4) , __Global.GisPoint2DFrom3D(p01)) )
							shp.AddPoint3D(p4);

					// Each segment adds _factor points at parameters 1/_factor up to 1; for
					// example a factor of 4 adds points at 0.25, 0.5, 0.75 and 1.
					for (iii = 1; iii <= _factor; iii++)
					{
						p01=interpolateHermite(1.0*iii/_factor, p0,p1,p2,p3);
						shp.AddPoint3D(p01);
						p4=p01;
					}
				   }
			}
		    }
		    finally
		    {
		        shp.Unlock();
		        // In place mode copies the result back, frees the temporary shape and returns this
		        // shape.
		        if (!_returnnewobj)
		        {
		            CopyGeometry(shp);
		            object obj = shp;
		            __Global.FreeObject(ref obj);
		            shp = this;
		        }
		    }

			return shp;
		}

		/// <summary>
		///   Topological test for the exact spatial relationship between
		///   two sets of shapes - pair-wise test. For more information see the
		///   OpenGis "Coordinate Transformation Services Implementation Specification"
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   shape to be compared.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <param name="_isectionMatrix">
		///   string representation of intersection matrix:
		///   specify "T" to see if shapes have any point in common, "F" if not
		/// </param>
		/// <returns>
		///   True if specified relationship exist, False otherwise.
		/// </returns>
		public bool Relate(
							DRAROVEL_Shape _shape          ,
							string _isectionMatrix
						 )
		{
            // A new topology helper is made per call and freed in finally, even when Relate
            // throws.
            DRAROVEL_Topology topo = new DRAROVEL_Topology();
            try
            {
				return topo.Relate(this, _shape, _isectionMatrix) ;
            }
            finally
            {
                object obj = topo;
                __Global.FreeObject(ref obj);
            }
		}

		/// <summary>
		///   Spatial test for the given shape.
		///   For more information see the OpenGis "Simple Feature Access" Specification
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   the shape to compare.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   True if shapes have the same point coordinates, ie. if
		///   (INTERIOR) INTERSECTS (second) AND
		///   NOT(INTERIOR) DISJOINT (second) AND
		///   NOT (CLOSURE) OVERLAPS (second).
		/// </returns>
		public bool Equality(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Topology topo ;
			bool result ;

			// A null shape gives false here, as it does in Intersect, Touch, Cross, Within,
			// Contains and Overlap.
			if (_shape == null)
				{
				result = false;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				result = topo.Equality(this, _shape);
				}
			finally
				{
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		/// <summary>
		///   Spatial test for the given shape.
		///   For more information see the OpenGis "Simple Feature Access" Specification
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   the shape to compare.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   True if shapes do not have any point in common, ie.
		///   NOT (CLOSURE) INTERSECTS (second).
		/// </returns>
		public bool Disjoint(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Topology topo ;
			bool result ;

			// A null shape counts as disjoint, the only test here that answers true for null.
			if (_shape == null)
				{
				result = true;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				result = topo.Disjoint(this, _shape);
				}
			finally
				{
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		/// <summary>
		///   Spatial test for the given shape.
		///   For more information see the OpenGis "Simple Feature Access" Specification
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   the shape to compare.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   True if shapes have at least one point in common, ie.
		///   NOT disjoint(second).
		/// </returns>
		public bool Intersect(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Topology topo ;
			bool result ;

			if (_shape == null)
				{
				result = false;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				result = topo.Intersect(this, _shape);
				}
			finally
				{
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		/// <summary>
		///   Topological test for the given shape.
		///   For more information see the OpenGis "Coordinate Transformation Services Implementation
		///   Specification"
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   the shape to compare.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   True if shapes have at least one point in common but their interiors do not intersect
		///   first.Relate(second, "FT*******") or
		///   first.Relate(second, "F**T*****") or
		///   first.Relate(second, "F***T****").
		/// </returns>
		public bool Touch(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Shape self_ = this ;
			DRAROVEL_Topology topo ;
			bool result ;

			if (_shape == null)
				{
				result = false;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				// The shapes are passed with the lower shape type value first, so Touch(a,b) and
				// Touch(b,a) use the same call.
				if ((ushort)self_.ShapeType > (ushort)_shape.ShapeType)
					result = topo.Touch(_shape, this);
				else
					result = topo.Touch(this, _shape);
				}
			finally
				{
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		/// <summary>
		///   Topological test for the given shape.
		///   For more information see the OpenGis "Coordinate Transformation Services Implementation
		///   Specification"
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   the shape to compare.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   True if shapes have at least one point in common but their interiors do not intersect
		///   (the geometry intersection has a dimension that is the maximum of the dimension of the shapes
		///   involved).
		///   first.Relate(second, "T*T***T**") (first is a line).
		///   first.Relate(second, "T*****T**") (first is a point or a multipoint).
		/// </returns>
		public bool Cross(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Topology topo ;
			bool result ;

			if (_shape == null)
				{
				result = false;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				result = topo.Cross(this, _shape);
				}
			finally
				{
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		/// <summary>
		///   Topological test for the given shape.
		///   For more information see the OpenGis "Coordinate Transformation Services Implementation
		///   Specification"
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   the shape to compare.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   True if self is completely inside shape and they share common coordinates, ie.
		///   INTERIOR and CLOSURE of self intersects INTERIOR of second and
		///   NOT INTERIOR of self and CLOSURE of second is empty.
		///   first.Relate(second, "T*F**F***") may be used instead usually.
		/// </returns>
		public bool Within(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Topology topo ;
			bool result ;

			if (_shape == null)
				{
				result = false;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				result = topo.Within(this, _shape);
				}
			finally
				{
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		/// <summary>
		///   Topological test for the given shape.
		///   For more information see the OpenGis "Coordinate Transformation Services Implementation
		///   Specification"
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   the shape to compare.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   True if second is completely inside self and they share common coordinates, ie.
		///   Second.Within(self).
		///   It is the "inside" relation between shapes.
		/// </returns>
		public bool Contains(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Topology topo ;
			bool result ;

			if (_shape == null)
				{
				result = false;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				result = topo.Contains(this, _shape);
				}
			finally
				{
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		/// <summary>
		///   Spatial test for the given shape.
		///   For more information see the OpenGis "Simple Feature Access" Specification
		///   at http://www.opengeospatial.org/.
		/// </summary>
		/// <param name="_shape">
		///   the shape to compare.
		///   All passed coordinates have to be in the same
		///   cordinate system as self e.g. shape.Lock( DRAROVEL_Lock.gisLockProjection ).
		///   Use DRAROVEL_CSUtils.WKTToCoordinateSystem to
		///   define proper coordinate system before adding records e.g.
		///   GIS_Utils.CSWktPCS83TM33()
		/// </param>
		/// <returns>
		///   True if shapes have some but not all points in common, and the intersection
		///   has the same dimension as the shapes themselves.
		/// </returns>
		public bool Overlap(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Topology topo ;
			bool result ;

			if (_shape == null)
				{
				result = false;
				return result;
				}

			topo = new DRAROVEL_Topology();
			try
				{
				result = topo.Overlap(this, _shape);
				}
			finally
				{
				object obj = topo;
				__Global.FreeObject(ref obj);
				}
			return result;
		}

		#endregion "Geometry"

		#region Functions

		/// <summary>
		///   Copy all geometry from another shape (set shape). Method affects only an
		///   instace on which it is preformed.
		/// </summary>
		/// <param name="_shape">
		///   shape, from which geometry will be copied
		/// </param>
		/// <remarks>
		///   Source shape must have the same shape type. Previous geometry is removed
		///   and data is replaced with the given one in the "setshape" manner. To Layer
		///   and object ID is not impacted. Method is much faster then creating a copy
		///   of shape by CreateCopy method and is usefull when you must edit a big number
		///   of shapes.
		/// </remarks>
		public virtual void CopyGeometry(
							 DRAROVEL_Shape _shape
						 )
		{
			int i, ii;

			// A null source leaves this shape untouched; Reset only runs once a source exists.
			if ( _shape == null ) return ;

			// Existing geometry is dropped before copying, so the result holds only the source's
			// parts.
			Reset();

			// The extent lock covers the whole copy and is released in finally.
			Lock(DRAROVEL_Lock.gisLockExtent);
			try
				{
		        for (i = 0; i <= _shape.GetNumParts() - 1; i++)
		        {
		            AddPart();
		            // Part types are copied along with points, by matching index, which relies on
		            // Reset leaving no parts.
		            SetPartType(i, _shape.GetPartType(i));
		            for (ii = 0; ii <= _shape.GetPartSize(i) - 1; ii++)
		            {
		                // The unconditional add keeps every source point, including repeated ones.
		                AddPointUnconditional3D(_shape.GetPoint3D(i, ii));
		            }
		        }
				}
			finally
				{
				Unlock();
				}
		}

		/// <summary>
		///   Incrementaly extend another shape (append shape) by coordinates from
		///   another shape (set shape). Method affects only a instace on which
		///   it is preformed.
		/// </summary>
		/// <param name="_shape">
		///   shape, from which coordinates will be copied
		/// </param>
		/// <remarks>
		///   Source shape must have the same shape type. Contrary to CopyShape
		///   method coordinates from the given shape are added to the existing
		///   list of coordinates.
		/// </remarks>
		public void AppendGeometry(
							 DRAROVEL_Shape _shape
						 )
		{
			int i, ii;

			if ( _shape == null ) return ;

			Lock(DRAROVEL_Lock.gisLockExtent);
			try
				{
		        for (i = 0; i <= _shape.GetNumParts() - 1; i++)
		        {
		            AddPart();
		            // Part type is set on the part just added, since existing parts shift the
		            // index.
		            SetPartType(GetNumParts() - 1, _shape.GetPartType(i));
		            for (ii = 0; ii <= _shape.GetPartSize(i) - 1; ii++)
		            {
		                AddPointUnconditional3D(_shape.GetPoint3D(i, ii));
		            }
		        }
				}
			finally
				{
				Unlock();
				}
		}

		/// <summary>
		///   Copy all featrure field values from another shape (set shape).
		///   Method affects only an instace on which it is preformed.
		/// </summary>
		/// <param name="_shape">
		///   shape, from which coordinates will be copied
		/// </param>
		/// <remarks>
		///   It copies only the fields having the same names in both shapes. Ignores not
		///   existing in the target shape field names. Method doesn not copies the
		///   system fields.
		/// </remarks>
		public void CopyFields(
							 DRAROVEL_Shape _shape
						 )
		{
			int        i;
			int        j;
			DRAROVEL_FieldInfo fsource;
			DRAROVEL_FieldInfo fdest;
			bool       roflag;
			DRAROVEL_Shape shape_self = this ;

			if( _shape == null ) return ;

		    // Fields can only be matched through layers, so a missing layer on either side copies
		    // nothing.
		    if (_shape.Layer == null) return;
		    if (shape_self.Layer == null) return;

		    for (i = 0; i <= _shape.Layer.Fields.Count - 1; i++)
		    {
		        fsource = _shape.Layer.FieldInfo(i);
		        // Fields flagged FileFormat are skipped on both sides.
		        if (fsource.FileFormat)
		        {
		            continue;
		        }
		        // Fields are matched by NewName; a name missing in the target is skipped.
		        j = shape_self.Layer.FindField(fsource.NewName);
		        if (j < 0) continue;

		        fdest = shape_self.Layer.FieldInfo(j);
		        if (fdest.FileFormat)
		        {
		            continue;
		        }

		        // The read only flag is lifted only for this write and restored in finally, even
		        // if SetField throws.
		        roflag = fdest.ReadOnly;
		        fdest.ReadOnly = false;
				try{
					shape_self.SetField(fdest.NewName, _shape.GetFieldEx(fsource.NewName));
				}finally{
					fdest.ReadOnly = roflag;
				}
		    }
		}

		/// <summary>
		/// Perform Topology combine operations on two shapes.
		/// </summary>
		/// <param name="_shape">
		///   shape with whom operation is to be executed
		/// </param>
		/// <param name="_operation">
		///   type of operation
		/// </param>
		/// <returns>
		///   new shape with result of operation or null
		/// </returns>
		public DRAROVEL_Shape Combine(
							DRAROVEL_Shape _shape,
							DRAROVEL_TopologyCombineType _operation
						 )
		{
			DRAROVEL_Shape result ;
			result = Combine(_shape, _operation, true) ;
			return result ;
		}

		/// <summary>
		/// Perform Topology combine operations on two shapes.
		/// </summary>
		/// <param name="_shape">
		///   shape with whom operation is to be executed
		/// </param>
		/// <param name="_operation">
		///   type of operation
		/// </param>
		/// <param name="_returnnewobj">
		/// if True then new object will be created; if False result will be 
		/// copied into internal geometry and self is returned.
		/// </param>
		/// <returns>
		///   new shape with result of operation or null
		/// </returns>
		public DRAROVEL_Shape Combine(
							DRAROVEL_Shape _shape,
							DRAROVEL_TopologyCombineType _operation ,
							bool _returnnewobj
						 )
		{
			DRAROVEL_Shape result;
			DRAROVEL_Topology topo = new DRAROVEL_Topology();
            result = null;
            try
            {
				result = topo.Combine(this, _shape, _operation);
            }
            finally
			{
				// The topology helper is freed before the in place copy, so the result must not
				// depend on it.
				object obj = topo;
				__Global.FreeObject(ref obj);
			   if (!_returnnewobj)
				{
					// In place mode with a null result clears this shape rather than keeping the
					// old geometry; this shape is returned either way.
					if (result != null)
					{
							CopyGeometry(result);
							obj = result;
							__Global.FreeObject(ref obj);
					}
					else
						Reset();
					result=this;
				}
			}

			return result;
		}

		/// <summary>
		/// Return union of this and given shape.
		/// </summary>
		/// <param name="_shape">
		///   shape with whom operation is to be executed
		/// </param>
		/// <returns>
		///   new shape with result of operation or null
		/// </returns>
		public DRAROVEL_Shape Union(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Shape result ;
			result = Union(_shape, true) ;
			return result ;
		}

		/// <summary>
		/// Return union of this and given shape.
		/// </summary>
		/// <param name="_shape">
		///   shape with whom operation is to be executed
		/// </param>
		/// <param name="_returnnewobj">
		/// if True then new object will be created; if False result will be 
		/// copied into internal geometry and self is returned.
		/// </param>
		/// <returns>
		///   new shape with result of operation or null
		/// </returns>
		public DRAROVEL_Shape Union(
							DRAROVEL_Shape _shape,
							bool _returnnewobj
						 )
		{
			DRAROVEL_Shape result;
			DRAROVEL_Topology topo = new DRAROVEL_Topology();
            result = null;
            try
            {
				result = topo.Combine(this, _shape, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion);
            }
            finally
			{
				object obj = topo;
				__Global.FreeObject(ref obj);
			   if (!_returnnewobj)
				{
					// Same in place rule as Combine: a null union clears this shape, and this
					// shape is returned.
					if (result != null)
					{
							CopyGeometry(result);
							obj = result;
							__Global.FreeObject(ref obj);
					}
					else
						Reset();
					result=this;
				}
			}

			return result;
		}

		/// <summary>
		/// Return intersection of this and given shape.
		/// </summary>
		/// <param name="_shape">
		///   shape with whom operation is to be executed
		/// </param>
		/// <returns>
		///   new shape with result of operation or null
		/// </returns>
		public DRAROVEL_Shape Intersection(
							DRAROVEL_Shape _shape
						 )
		{
			DRAROVEL_Shape result ;
			result = Intersection(_shape, true) ;
			return result ;
		}
		#endregion "Functions"
	}
}
