using System;
using System.Linq;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Use internally by LorlaRel Developser Kernel for the cross compiler
	/// compatibility.
	/// </summary>
	public static partial class __Global
	{
		/// <summary>
		/// Message for geometry which cannot be parsed.
		/// </summary>
		public static string GIS_RS_ERR_UNSUPPORTED_PARSING ;
		/// <summary>
		/// Message for a projection which cannot be solved.
		/// </summary>
		public static string GIS_RS_ERR_PRJ_NOTSOLVABLE ;

#pragma warning disable 1591



		#region "GisExportMultiPatchToVAR"
		/// <summary>
		/// <para>
		/// Export Multi-Patch shape as single patch Polygon.
		/// </para>
		/// <para>
		/// Useful for web and other legacy systems which do not support Multi-Patch.
		/// </para>
		/// </summary>
		/// <param name="_shp">Multi-Patch shape</param>
		/// <param name="_var">WKB structure</param>
		public static void GisExportMultiPatchToVAR(
								   DRAROVEL_Shape _shp ,
								   ref Object _var
							  ) {
			int      sz ;
			byte[]      pb ;
			int      ifo ;

			if ( _shp.IsEmpty )
				return ;

			// The buffer size is the stored geometry plus, for each Z and M block, 16 bytes of
			// min/max doubles and the coordinate buffer. A Z-only shape also reserves M space as
			// 16 bytes plus PointsMSize, while the fake M buffer written below is PointsZSize
			// long. The layout is parts, part types, points, then Z, then M.
			sz = _shp.GeometrySize ;
			if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) || ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) )
				sz += 16 + _shp.PointsZSize + 16 + _shp.PointsMSize ;
			else if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
				sz += 16 + _shp.PointsMSize ;

			// The variant array is created with bounds 0..sz and type code 5, then used as a
			// byte[]. If the cast gives null, every write below fails.
			_var = LorlaRel.RTL.__Global.VarArrayCreate( new int[] {0, sz }, 5 );
			pb = _var as byte[];
			ifo = 0;

			try {
				write_wkb( ref pb, ref ifo, _shp.Parts, (uint)_shp.PartsSize );
				write_wkb( ref pb, ref ifo, _shp.PartTypes, (uint)_shp.PartTypesSize );
				write_wkb( ref pb, ref ifo, _shp.Points, (uint)_shp.PointsSize );
				if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) || ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) ) {
					write_wkb( ref pb, ref ifo, System.BitConverter.GetBytes(_shp.PointsZMin), 8 );
					write_wkb( ref pb, ref ifo, System.BitConverter.GetBytes(_shp.PointsZMax), 8 );
					write_wkb( ref pb, ref ifo, _shp.PointsZ, (uint)_shp.PointsZSize );
				}
				if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) || ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM ) ) {
					write_wkb( ref pb, ref ifo, System.BitConverter.GetBytes(_shp.PointsMMin), 8 );
					write_wkb( ref pb, ref ifo, System.BitConverter.GetBytes(_shp.PointsMMax), 8 );
					write_wkb( ref pb, ref ifo, _shp.PointsM, (uint)_shp.PointsMSize );
				} else if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) || ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) ) {					
					//fake M min/max
					write_wkb( ref pb, ref ifo, System.BitConverter.GetBytes(0.0), 8 );
					write_wkb( ref pb, ref ifo, System.BitConverter.GetBytes(0.0), 8 );
					//fake M buffer
					write_fakebuf( ref pb, ref ifo, (uint)_shp.PointsZSize );
				}
			}
			finally{
			}
		}
		#endregion "GisExportMultiPatchToVAR"

		#region "GisCreateReprojectedShape"

		/// <summary>
		/// Create a new shape (clone of the existing) but repojected into a new
		/// CS system.
		/// </summary>
		/// <param name="_shp">
		/// shape which should be reprojected
		/// </param>
		/// <param name="_src_cs">
		/// source CS system
		/// </param>
		/// <param name="_dst_cs">
		/// destination CS system
		/// </param>
		/// <returns></returns>
		public static DRAROVEL_Shape GisCreateReprojectedShape(
								   DRAROVEL_Shape _shp ,
								   DRAROVEL_CSCoordinateSystem _src_cs ,
								   DRAROVEL_CSCoordinateSystem _dst_cs
							  ) {
			#region .locals			
			int            i   ;
			int            j   ;
			DRAROVEL_Shape     prj ;
			DRAROVEL_Point3D   ptg ;
			bool           reproject ;
			#endregion .locals

			prj = null ;

			if ( ( _shp == null ) || ( _src_cs == null ) || ( _dst_cs == null )  )
				return prj ;

			// Only point, multipoint, arc, polygon and complex shapes are handled. Any other type
			// returns null.
			switch ( _shp.ShapeType ) {
				case DRAROVEL_ShapeType.gisShapeTypePoint        : prj = new DRAROVEL_ShapePoint       ( null, null, false, _shp.Uid, null, _shp.Dimension )   ;
															   break ;
				case DRAROVEL_ShapeType.gisShapeTypeMultiPoint   : prj = new DRAROVEL_ShapeMultiPoint  ( null, null, false, _shp.Uid, null, _shp.Dimension )   ;
															   break ;
				case DRAROVEL_ShapeType.gisShapeTypeArc          : prj = new DRAROVEL_ShapeArc         ( null, null, false, _shp.Uid, null, _shp.Dimension )   ;
															   break ;
				case DRAROVEL_ShapeType.gisShapeTypePolygon      : prj = new DRAROVEL_ShapePolygon     ( null, null, false, _shp.Uid, null, _shp.Dimension )   ;
															   break ;
				case DRAROVEL_ShapeType.gisShapeTypeComplex      : prj = new DRAROVEL_ShapeComplex     ( null, null, false, _shp.Uid, null, _shp.Dimension )   ;
															   break ;
			}

			if ( prj != null ) {
				// A complex shape is rebuilt child by child through recursion, without locking. A
				// child of an unsupported type is added as null.
				if ( prj.ShapeType == DRAROVEL_ShapeType.gisShapeTypeComplex ) {
					for ( i = 0 ; i <= ( _shp as DRAROVEL_ShapeComplex ).ShapesCount - 1 ; i++ )
						( prj as DRAROVEL_ShapeComplex ).AddShape( GisCreateReprojectedShape( ( _shp as DRAROVEL_ShapeComplex ).GetShape( i ), _src_cs, _dst_cs ) )    ;
					return prj ;
				}
				prj.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				_shp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
				try {
                    // The layer transform, when active, is applied to each point before the
                    // coordinate conversion, so it acts on source coordinates.
                    reproject = ( ( _shp.Layer != null ) && ( _shp.Layer.Transform != null ) && ( _shp.Layer.Transform.Active ) );
					for ( i = 0 ; i <= _shp.GetNumParts() - 1 ; i++ ) {
						prj.AddPart() ;
						for ( j = 0 ; j <= _shp.GetPartSize( i ) - 1 ; j++ ) {
							ptg = _shp.GetPoint3D( i, j ) ;
							if ( reproject )
								_shp.Layer.Transform.Transform3D_Ref( ref ptg ) ;
							ptg = _dst_cs.FromCS3D( _src_cs, ptg ) ;
                            // The first point that the destination system cannot convert aborts
                            // the whole reprojection. The finally block still unlocks both shapes.
                            if (_dst_cs.Error != 0) throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_PRJ_NOTSOLVABLE), "", 0);
							prj.AddPoint3D( ptg ) ;
						}
					}
				}
				finally {
				prj.Unlock()  ;
				_shp.Unlock()  ;
				}
			}
			return prj ;
		}

		#endregion "GisCreateReprojectedShape"

		#region "GisBuildPolygonFromEdges"

		/// <summary>
		/// Build polygon from edges.
		/// </summary>
		/// <param name="_edges">
		/// edges list
		/// </param>
		/// <param name="_tolerance">
		/// tolerance
		/// </param>
		/// <param name="_source">
		/// Shape to be used as model
		/// </param>
		/// <param name="_ptr"></param>
		/// <param name="_mapped"></param>
		/// <param name="_uid"></param>
		/// <param name="_layer"></param>
		/// <param name="_fixShape"></param>
		/// <returns></returns>
		public static DRAROVEL_Shape GisBuildPolygonFromEdges(
								   DRAROVEL_List _edges ,
								   double _tolerance ,
								   DRAROVEL_Shape _source ,
								   DRAROVEL_Bytes _ptr ,
								   bool _mapped ,
								   int _uid ,
								   DRAROVEL_LayerVector _layer ,
								   bool _fixShape
							  ) {
			#region .locals
			int          k        ;
			int          i        ;
			int          pno      ;
			bool[]       taken    = null ;
			int          ntaken;
			bool         changed  ;
			double       tol      ;
			double       scale    ;
			int          idx      ;
			bool         reversed ;
			DRAROVEL_ShapeArc shp      ;
			DRAROVEL_Topology tpo      ;
			DRAROVEL_ShapePolygon edge;
            #endregion .locals
            DRAROVEL_DimensionType dim;
			DRAROVEL_Shape result = null;

			result = null;
			
			if ( ( _edges == null ) || ( _edges.Count == 0 ) )
				return result ;
			
			k = _edges.Count ;
			ntaken = k;
			pno = -1;

			LorlaRel.RTL.__Global.SetLength(ref taken, k); 
			// The dimension comes from the first edge only. An edge that is not a DRAROVEL_ShapeArc
			// makes the casts here and below return null.
			if (k>0) dim = (_edges[0] as DRAROVEL_ShapeArc).Dimension; else dim = DRAROVEL_DimensionType.gisDimensionType2D;
			edge = new DRAROVEL_ShapePolygon(_source, _ptr, _mapped, _uid, _layer, dim);
			result = edge;
			try
			{
				edge.Lock(DRAROVEL_Lock.gisLockProjection);
				// Each outer pass starts a new part at the first edge not yet taken. If edges
				// never close, a part can end open, but the loop still ends because every pass
				// takes at least one edge.
				while (ntaken > 0)
				{
					i = 0;
					while (taken[i] == true) i++;

					shp = _edges[i] as DRAROVEL_ShapeArc;
					edge.AddPart();
					
					pno++;
					appendEdgePoints(shp, false, edge);
					taken[i] = true;
					ntaken--;
					
					changed = true;
					tol = _tolerance;
					scale = 0;
					// The current ring is extended until its first and last points meet within the
					// tolerance, nothing is left, or a full pass attaches no edge. scale is reset
					// for each ring and passed by reference to pointsWithinTolerance.
					while ((!pointsWithinTolerance(edge, pno, 0, edge, pno, edge.GetPartSize(pno) - 1, ref scale)) && (ntaken > 0) && (changed))
					{
						idx = -1;
						reversed = false;
						changed = false;
						tol = _tolerance;
						// Every free edge is tested against the ring's last point, at both its
						// start and its end. If several match, the last one tested wins. A match
						// at the end point means the edge is appended reversed. tol is passed by
						// reference, so a match can tighten it for the edges that follow.
						for (i = 0; i <= k - 1; i++)
						{
							if (taken[i] == true)
								continue;
							shp = _edges[i] as DRAROVEL_ShapeArc;
							if (pointsWithinTolerance(shp, 0, 0, edge, pno, edge.GetPartSize(pno) - 1, ref tol))
							{
								idx = i;
								reversed = false;
							}
							if (pointsWithinTolerance(shp, 0, shp.GetPartSize(0) - 1, edge, pno, edge.GetPartSize(pno) - 1, ref tol))
							{
								idx = i;
								reversed = true;
							}
						}
						if (idx != -1)
						{
							shp = _edges[idx] as DRAROVEL_ShapeArc;
							appendEdgePoints(shp, reversed, edge);
							taken[idx] = true;
							ntaken--;
							changed = true;
						}
					}
					tol = _tolerance;
				}
			}
			finally
			{
				edge.Unlock();
				result = edge;
			}
			// Topology fixing runs after Unlock, on the finished polygon. The topology object is
			// always freed, even when FixShape throws.
			if (_fixShape)
			{
				tpo = new DRAROVEL_Topology();
				try
				{
					tpo.FixShape(result);
				}
				finally
				{
					object obj = tpo;
					FreeObject(ref obj);
					tpo = obj as DRAROVEL_Topology;
				}
			}

			return result;
		}

		#endregion "GisBuildPolygonFromEdges"



		#region "calculate circle by 3 points - for arcs & circles conversion"
		/// <summary>
		/// <para>
		/// Create a circle defined by three points in a two-dimensional space.
		/// </para>
		/// <para>
		/// Three points define a shape. This is used by the LorlaRel Editor for Arc
		/// and Circle defined by three points generation.
		/// </para>
		/// </summary>
		/// <param name="_ptg1">
		/// first point of the circle (X, Y) in source units
		/// </param>
		/// <param name="_ptg2">
		/// second point of the circle (X, Y) in source units
		/// </param>
		/// <param name="_ptg3">
		/// third point of the circle (X, Y) in source units
		/// </param>
		/// <param name="_center">
		/// center point (X, Y) in source units
		/// </param>
		/// <param name="_radius">
		/// an result radius
		/// </param>
		/// <param name="_start">
		/// start angle from _ptg1 in radians
		/// </param>
		/// <param name="_stop">
		/// stop angle in radians
		/// </param>
		/// <returns>
		/// True if circle found, otherwise false
		/// </returns>
		public static bool GisCircleFrom3Points(
								   DRAROVEL_Point _ptg1 ,
								   DRAROVEL_Point _ptg2 ,
								   DRAROVEL_Point _ptg3 ,
								   ref DRAROVEL_Point _center ,
								   ref double _radius ,
								   ref double _start ,
								   ref double _stop
							  ){
			#region .locals
			double angleA ;
			double angleB ;
			DRAROVEL_Point pt1      ;
			DRAROVEL_Point pt2      ;
			DRAROVEL_Point pt3      ;
			bool fResult ;
			#endregion .locals

			angleA = 0 ;
			angleB = 0 ;
			fResult = true ;
			pt1 = _ptg1 ;
			pt2 = _ptg2 ;
			pt3 = _ptg3 ;
			// If the first and third points coincide, the three points are treated as a full
			// circle whose diameter runs from point 1 to point 2. Example: (0,0), (2,0), (0,0)
			// gives center (1,0) and radius 1.
			if ( ( Math.Abs( pt1.X - pt3.X ) < 0.00000001 ) && ( Math.Abs( pt1.Y - pt3.Y ) < 0.00000001 ) ) {
				// shortcut: points are the same
				_center.X = pt1.X + ( pt2.X - pt1.X ) / 2 ;
				_center.Y = pt1.Y + ( pt2.Y - pt1.Y ) / 2 ;
				_radius = Math.Sqrt( (_center.X-pt1.X)*(_center.X-pt1.X) + (_center.Y-pt1.Y)*(_center.Y-pt1.Y) ) ;
			}
			else {
				// Points are swapped so that neither chord is vertical, which keeps the slope
				// divisions finite. If a vertical or equal-slope chord remains, fResult is set to
				// false and the outputs keep their input values, apart from start and stop.
				if ( ( pt1.X == pt2.X ) || ( pt1.Y == pt2.Y ) )
					SwapPoints( ref pt2, ref pt3 ) ;
				
				if ( pt2.X == pt3.X ) {
					SwapPoints( ref pt1, ref pt2 ) ;
				}
				if ( pt1.X != pt2.X ) {
					angleA = ( pt2.Y - pt1.Y ) / ( pt2.X - pt1.X ) ;
				}
				else {
					fResult = false;
				}
				if ( pt2.X != pt3.X ) {
					angleB = ( pt3.Y - pt2.Y ) / ( pt3.X - pt2.X ) ;
				}
				else {
					fResult = false;
				}
				if ( ( ( angleA == 0 ) && ( angleB == 0 ) ) || ( Math.Abs( angleB - angleA ) < 0.00000001 ) ) {
					fResult = false ;
				}
				if ( fResult == true ) {
					// The center is where the perpendicular bisectors of chords 1-2 and 2-3 meet,
					// written with the chord slopes angleA and angleB. Y is taken from the
					// bisector of the chord with nonzero slope, to avoid dividing by zero.
					_center.X= ( (angleA*angleB)*(pt1.Y-pt3.Y) + angleB*(pt1.X+pt2.X) - 
						        angleA*(pt2.X+pt3.X) )/( 2*(angleB-angleA) );
					if ( angleA != 0 )
						_center.Y = -( _center.X-( pt1.X+pt2.X ) / 2 ) / angleA + ( pt1.Y+pt2.Y ) / 2 ;
					else
						_center.Y = -( _center.X-( pt2.X+pt3.X ) / 2 ) / angleB + ( pt2.Y+pt3.Y ) / 2 ;
					_radius = circumRadiusOrZero( pt1, pt2,  pt3);
				}
			}
			// Start and stop are always set to a full turn, even when no circle is found. The arc
			// variants overwrite them only when a circle is found.
			_start= 0;
			_stop= __Global.TWOPI;
			return fResult;
		}

		/// <summary>
		/// <para>
		/// Create a circle defibned by three points in the three-dimensional space.
		/// </para>
		/// <para>
		/// Three points define a shape. This is used by the LorlaRel Editor for Arc
		/// and Circle defined by three points generation.
		/// </para>
		/// </summary>
		/// <param name="_ptg1">
		/// first point of the circle (X, Y, Z) in source units
		/// </param>
		/// <param name="_ptg2">
		/// second point of the circle (X, Y, Z) in source units
		/// </param>
		/// <param name="_ptg3">
		/// third point of the circle (X, Y, Z) in source units
		/// </param>
		/// <param name="_center">
		/// center point (X, Y, Z) in source units
		/// </param>
		/// <param name="_radius">
		/// an result radius
		/// </param>
		/// <param name="_start">
		/// start angle from _ptg1 in radians
		/// </param>
		/// <param name="_stop">
		/// stop angle in radians
		/// </param>
		/// <returns>
		/// True if circle found, otherwise false
		/// </returns>
		public static bool GisCircleFrom3Points3D(
								   DRAROVEL_Point3D _ptg1 ,
								   DRAROVEL_Point3D _ptg2 ,
								   DRAROVEL_Point3D _ptg3 ,
								   ref DRAROVEL_Point3D _center ,
								   ref double _radius ,
								   ref double _start ,
								   ref double _stop
							  ) {
			#region .locals
			double angleA ;
			double angleB ;
			DRAROVEL_Point3D pt1      ;
			DRAROVEL_Point3D pt2      ;
			DRAROVEL_Point3D pt3      ;
			bool fResult ;
			#endregion .locals

			angleA = 0 ;
			angleB = 0 ;
			fResult = true ;
			pt1 = _ptg1 ;
			pt2 = _ptg2 ;
			pt3 = _ptg3 ;
			if ( ( Math.Abs( pt1.X - pt3.X ) < 0.00000001 ) && ( Math.Abs( pt1.Y - pt3.Y ) < 0.00000001 ) ) {
				// shortcut: points are the same
				_center.X = pt1.X + ( pt2.X - pt1.X ) / 2 ;
				_center.Y = pt1.Y + ( pt2.Y - pt1.Y ) / 2 ;
				_center.Z = pt1.Z + ( pt2.Z - pt1.Z ) / 2 ;
				// The radius here is measured in XY only; Z does not count.
				_radius = Math.Sqrt( (_center.X-pt1.X)*(_center.X-pt1.X) + (_center.Y-pt1.Y)*(_center.Y-pt1.Y) ) ;
			}
			else {
				if ( ( pt1.X == pt2.X ) || ( pt1.Y == pt2.Y ) )
					SwapPoints3D( ref pt2, ref pt3 ) ;
				
				if ( pt2.X == pt3.X ) {
					SwapPoints3D( ref pt1, ref pt2 ) ;
				}
				if ( pt1.X != pt2.X ) {
					angleA = ( pt2.Y - pt1.Y ) / ( pt2.X - pt1.X ) ;
				}
				else {
					fResult = false;
				}
				if ( pt2.X != pt3.X ) {
					angleB = ( pt3.Y - pt2.Y ) / ( pt3.X - pt2.X ) ;
				}
				else {
					fResult = false;
				}
				if ( ( ( angleA == 0 ) && ( angleB == 0 ) ) || ( Math.Abs( angleB - angleA ) < 0.00000001 ) ) {
					fResult = false ;
				}
				if ( fResult == true ) {
					_center.X= ( (angleA*angleB)*(pt1.Y-pt3.Y) + angleB*(pt1.X+pt2.X) - 
						angleA*(pt2.X+pt3.X) )/( 2*(angleB-angleA) );
					if ( angleA != 0 )
						_center.Y = -( _center.X-( pt1.X+pt2.X ) / 2 ) / angleA + ( pt1.Y+pt2.Y ) / 2 ;
					else
						_center.Y = -( _center.X-( pt2.X+pt3.X ) / 2 ) / angleB + ( pt2.Y+pt3.Y ) / 2 ;
					// Z is pt1.Z plus half of pt3.Z - pt2.Z, measured after any swaps. It is not
					// the mean of the three Z values.
					_center.Z = pt1.Z + ( pt3.Z - pt2.Z ) / 2 ;
					_radius =  circumRadiusOrZero( pt1, pt2,  pt3);
				}
			}
			_start= 0;
			_stop= __Global.TWOPI;
			return fResult;
		}

		/// <summary>
		/// <para>
		/// Create an arc defibned by three points in the three-dimensional space.
		/// </para>
		/// <para>
		/// Three points define a shape. This is used by the LorlaRel Editor for Arc
		/// generation.
		/// </para>
		/// </summary>
		/// <param name="_ptg1">
		/// first point of the circle (X, Y, Z) in source units
		/// </param>
		/// <param name="_ptg2">
		/// second point of the circle (X, Y, Z) in source units
		/// </param>
		/// <param name="_ptg3">
		/// third point of the circle (X, Y, Z) in source units
		/// </param>
		/// <param name="_center">
		/// center point (X, Y, Z) in source units
		/// </param>
		/// <param name="_radius">
		/// an result radius
		/// </param>
		/// <param name="_start">
		/// start angle from _ptg1 in radians
		/// </param>
		/// <param name="_stop">
		/// stop angle in radians
		/// </param>
		/// <returns>
		/// True if arc found, otherwise false
		/// </returns>
		public static bool GisArcFrom3Points3D(
								   DRAROVEL_Point3D _ptg1 ,
								   DRAROVEL_Point3D _ptg2 ,
								   DRAROVEL_Point3D _ptg3 ,
								   ref DRAROVEL_Point3D _center ,
								   ref double _radius ,
								   ref double _start ,
								   ref double _stop
							  ) {
			bool result = GisCircleFrom3Points3D( _ptg1, _ptg2, _ptg3, ref  _center, ref  _radius, ref  _start, ref  _stop ) ;

			if ( result == true ) {
				// Arc angles are worked out in the XY plane only, so Z is dropped from the points
				// and the center.
				calculateArcAngles( GisPoint2DFrom3D( _ptg1 ), GisPoint2DFrom3D( _ptg2 ), GisPoint2DFrom3D( _ptg3 ), GisPoint2DFrom3D( _center ), ref  _start, ref  _stop ) ;
			}
			return result;
		}

		/// <summary>
		/// <para>
		/// Create an arc defibned by three points in a two-dimensional space.
		/// </para>
		/// <para>
		/// Three points define a shape. This is used by the LorlaRel Editor for Arc
		/// generation.
		/// </para>
		/// </summary>
		/// <param name="_ptg1">
		/// first point of the circle (X, Y) in source units
		/// </param>
		/// <param name="_ptg2">
		/// second point of the circle (X, Y) in source units
		/// </param>
		/// <param name="_ptg3">
		/// third point of the circle (X, Y) in source units
		/// </param>
		/// <param name="_center">
		/// center point (X, Y) in source units
		/// </param>
		/// <param name="_radius">
		/// an result radius
		/// </param>
		/// <param name="_start">
		/// start angle from _ptg1 in radians
		/// </param>
		/// <param name="_stop">
		/// stop angle in radians
		/// </param>
		/// <returns>
		/// True if arc found, otherwise false
		/// </returns>
		public static bool GisArcFrom3Points(
								   DRAROVEL_Point _ptg1 ,
								   DRAROVEL_Point _ptg2 ,
								   DRAROVEL_Point _ptg3 ,
								   ref DRAROVEL_Point _center ,
								   ref double _radius ,
								   ref double _start ,
								   ref double _stop
							  ) {
			bool result = GisCircleFrom3Points( _ptg1, _ptg2, _ptg3, ref  _center, ref  _radius, ref  _start, ref  _stop ) ;

			if ( result == true ) {
				calculateArcAngles( _ptg1, _ptg2, _ptg3, _center, ref  _start, ref  _stop ) ;
			}
			return result;
		}

		#endregion
		internal static void read_wkb (
		   byte[] _b,
		   ref int _o,
		   ref byte[] _v,
		   uint _count
		) {
			// The read copies _count bytes from offset _o and advances the offset. The caller
			// sizes _v; an overrun throws ArgumentException.
			System.Buffer.BlockCopy( _b, _o, _v, 0, (int)_count ) ;
			_o = _o + (int)_count;
		}

		internal static void write_wkb (
		   ref byte[] _b,
		   ref int _o,
		   byte[] _v,
		   uint _count
		) {
			System.Buffer.BlockCopy( _v, 0, _b, _o, (int)_count ) ;
			_o = _o + (int)_count;
		}

		internal static void write_wkb (
		   ref byte[] _b,
		   ref int _o,
		   byte[] _v,
           int _vo,
		   uint _count
		) {
			System.Buffer.BlockCopy( _v, _vo, _b, _o, (int)_count ) ;
			_o = _o + (int)_count;
		}

		internal static void write_fakebuf(
		   ref byte[] _p,
		   ref int _o,
		   uint _size
		) {
			byte[] a = null;

			if ( _size > 0 ) {
				LorlaRel.RTL.__Global.SetLength( ref a, (int)_size ) ;
				for ( int i = 0 ; i <= (int)_size - 1 ; i++ )
					a[i] = 0;
				write_wkb( ref _p, ref _o, a, _size ) ;
				a = null;
			}
		}

		internal static void read_gdo (
		   byte[] _b,
		   ref int _o,
		   ref byte[] _v,
		   uint _count
		) {
			System.Buffer.BlockCopy( _b, _o, _v, 0, (int)_count ) ;
			_o = _o + (int)_count;
		}

		internal static void write_gdo (
		   ref byte[] _b,
		   ref int _o,
		   byte[] _v,
		   uint _count
		) {
			System.Buffer.BlockCopy( _v, 0, _b, _o, (int)_count ) ;
			_o = _o + (int)_count;
		}

		internal static void write_dword (
		   ref byte[] _b,
		   ref int _o,
		   uint _v
		) {
			byte[] tb = new byte[4];

			// The value is written as four bytes, least significant first, whatever the machine's
			// byte order.
			tb[0] = (byte)(_v        );
			tb[1] = (byte)(_v >>  8  );
			tb[2] = (byte)(_v >> 16 );
			tb[3] = (byte)(_v >> 24  );
			write_gdo( ref _b, ref _o, tb, 4 ) ;
		}

		internal static void write_double (
		   ref byte[] _b,
		   ref int _o,
		   double _v
		) {
			byte[] tb = new byte[8];

			// BitConverter uses the machine's byte order, unlike write_dword, which fixes its
			// order.
			tb = BitConverter.GetBytes( _v ) ;
			write_gdo( ref _b, ref _o, tb, 8 ) ;
		}

		internal static void write_point (
		   ref byte[] _b,
		   ref int _o,
		   DRAROVEL_Point _v
		) {
			byte[] tb = new byte[8];

			tb = BitConverter.GetBytes( _v.X ) ;
			write_gdo( ref _b, ref _o, tb, 8 ) ;
			tb = BitConverter.GetBytes( _v.Y ) ;
			write_gdo( ref _b, ref _o, tb, 8 ) ;
		}

		/// <summary>
		/// Check if given part is clockwise.
		/// </summary>
		/// <param name="_shp">chain</param>
		/// <param name="_partNo">part number</param>
		/// <returns>True if part is clockwise</returns>
		internal static bool isClockwisePart (
		   DRAROVEL_Shape _shp,
		   int _partNo
		) {
			int        i      ;
			int        j      ;
			double     dsum   ;
			DRAROVEL_Point shft   ;
			DRAROVEL_Point p1     ;
			DRAROVEL_Point p2     ;
			int        npBuf  ;
			bool       // output variable
					   result ;

			result = false;

			dsum = 0;

			// Coordinates are shifted so the extent minimum sits at the origin before the cross
			// products. This keeps products of large absolute coordinates from losing precision,
			// and the sign of the area does not change.
			shft = new DRAROVEL_Point( 0, 0 ) ;
			shft.X = -_shp.ProjectedExtent.XMin;
			shft.Y = -_shp.ProjectedExtent.YMin;

			result = false;

			npBuf = _shp.GetPartSize( _partNo ) ;
			for ( i = 0; i <= npBuf - 2; i++ )
			{
				j = i + 1;
				p1 = _shp.GetPoint( _partNo, i ) ;
				p1.X = p1.X + shft.X;
				p1.Y = p1.Y + shft.Y;
				p2 = _shp.GetPoint( _partNo, j ) ;
				p2.X = p2.X + shft.X;
				p2.Y = p2.Y + shft.Y;

				// This is the shoelace sum over consecutive vertices. The closing edge from last
				// back to first is not added, so the ring is expected to repeat its first point at
				// the end. A negative sum means clockwise in a Y-up system. A part with fewer than
				// two points gives a sum of 0, which reports false.
				dsum = dsum + ( p2.Y * p1.X - p1.Y * p2.X );
			}

			if ( dsum < 0 )
				result = true;

			return result;
		}

		internal static DRAROVEL_Shape buildShapeFromEWKB(
								   byte[] _wkb ,
								   DRAROVEL_Shape _source ,
								   DRAROVEL_Bytes _ptr ,
								   bool _mapped ,
								   int _uid ,
								   DRAROVEL_LayerVector _layer
							  ) {
			uint shpt;
			int d;
			bool be;
			int st = 0;
			bool ptf = false;
			bool sf, mf;
			int srid;

			DRAROVEL_Point[] xyarr = null;
			DRAROVEL_Point3D[] xyzarr = null;

			d = 0;
			// The first byte is the byte-order mark. A value of 1 sets be to true, and every later
			// readWkbUInt32 read uses that order.
			be = readByte(_wkb, ref d) == 1 ? true : false;
			shpt = readWkbUInt32(be, _wkb, ref d);

			sf = false;
			mf = false;
			ptf = false;
			srid = 0;

			if ((shpt & 0x80000000) == 0x80000000)  // Z
				sf = true;

			if ((shpt & 0x40000000) == 0x40000000)  // M
				mf = true;

			// The SRID value is read only when the base type masks to 7. For any other type the
			// flag is only stripped, and the four SRID bytes are left for buildShapeFromWkb to handle through
			// ptf.
			if ((shpt & 0x1FFFFFFF) == 7)
			{
				if ((shpt & EWKB_SRID_FLAG) == EWKB_SRID_FLAG)
				{
					ptf = true;
					srid = (int)readWkbUInt32(be, _wkb, ref d);
				}
			}

			// The top three bits carry the Z, M and SRID flags. Masking with 0x1FFFFFFF leaves the
			// base type, which then gets the ISO-style +1000 for Z and +2000 for M. Example:
			// 0x80000003 becomes 3, then 1003.
			if ((sf) || (mf) || ((shpt & EWKB_SRID_FLAG) == EWKB_SRID_FLAG))
				shpt = shpt & 0x1FFFFFFF;

			if (sf)
				shpt = shpt + 1000;

			if (mf)
				shpt = shpt + 2000;

			// The offset is reset to zero, so buildShapeFromWkb parses the buffer again from the byte-order mark.
			// Because ptf is passed as well, buildShapeFromWkb can skip the SRID.
			d = 0;
			try
			{
				return buildShapeFromWkb(ref shpt, ref st, _source, _ptr, _mapped, _uid, _layer, ref be, ref d, ptf, _wkb, ref srid, sf, mf, ref xyarr, ref xyzarr);
			}
			catch (Exception)
			{
				// Any failure while parsing is rethrown as a single unsupported-parsing error. The
				// offset reported is d as it stood when the failure happened.
				throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_UNSUPPORTED_PARSING), "", d);
			}
		}

		internal static void calculateArcAngles(
		   DRAROVEL_Point _ptg1,
		   DRAROVEL_Point _ptg2,
		   DRAROVEL_Point _ptg3,
		   DRAROVEL_Point _center,
		   ref double _start,
		   ref double _stop
	   ){
			double angleOfFirst;
			double angleOfSecond;
			double angleOfThird;
			// The Atan2 result is negated, so the angles grow clockwise in a Y-up system. Callers
			// that draw the arc must use the same sign.
			angleOfFirst = -Math.Atan2( _ptg1.Y - _center.Y, _ptg1.X - _center.X ) ;
			angleOfSecond = -Math.Atan2( _ptg2.Y - _center.Y, _ptg2.X - _center.X ) ;
			angleOfThird = -Math.Atan2( _ptg3.Y - _center.Y, _ptg3.X - _center.X ) ;

			// The angles are negated Atan2 values in (-PI, PI]. Second is lifted by whole turns
			// until it is not below first, then third until it is not below second, so start <=
			// mid <= stop along an increasing sweep. Example: first 3.0, second -3.0 gives second
			// 3.283.
			while ( angleOfSecond < angleOfFirst ) {
				angleOfSecond = angleOfSecond + 2 * Math.PI;
			}

			while ( angleOfThird < angleOfSecond ) {
				angleOfThird = angleOfThird + 2 * Math.PI;
			}

            // Reached only when the sweep from first to third angle exceeds a full turn. The
            // angles are then unwound downward, so the arc runs the other way and start is the
            // larger value.
            if (angleOfThird - angleOfFirst > __Global.TWOPI)
            {
            while ( angleOfSecond > angleOfFirst ) {
                angleOfSecond = angleOfSecond - 2 * Math.PI;
            }
            while ( angleOfThird > angleOfSecond ) {
                angleOfThird = angleOfThird - 2 * Math.PI;
            }
            }
			_start= angleOfFirst ;
			_stop= angleOfThird ;
		}
	}
}
