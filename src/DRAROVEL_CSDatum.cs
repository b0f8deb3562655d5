using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	/// <para>
	/// Projection Datum.
	/// </para>
	/// <para>
	/// Corresponds to the WKT DATUM node.
	/// </para>
	/// </summary>
	/// <example>
	/// DRAROVEL_CSSystemRSList.GetObject(<i>&lt;Projection parameters&gt;</i>).Datum.Ellipsoid.A;
	/// </example>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] 
	public class DRAROVEL_CSDatum :
		DRAROVEL_CSAbstract
	{
		internal DRAROVEL_CSEllipsoid FEllipsoid;
		internal DRAROVEL_CSTransformAbstract FTransform;
        internal DRAROVEL_CSEllipsoid oEllipsoidWGS;


		/// <summary> 
		/// Create a datum. 
		/// </summary> 
		/// <param name="_epsg">EPSG Code</param> 
		/// <param name="_wkt">WKT code of a parameter</param>
		/// <param name="_ellipsoid">EPSG ellipsoid code</param>
		/// <param name="_transform">EPSG transform code</param>
		/// <exception cref="EGIS_Exception">thrown if ellipsoid not found</exception>
		public DRAROVEL_CSDatum( int    _epsg,
							string _wkt,
							int    _ellipsoid,
							int    _transform ) 
			: base( _epsg, _wkt )
		{
			FEllipsoid = __Global.CSEllipsoidList().ByEPSG( _ellipsoid ) ;
			if ( FEllipsoid == null )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_ELLIPSOID_NOEXIST ), "", _ellipsoid );

			// The WGS84 ellipsoid is looked up by its fixed EPSG code; the transform itself holds
			// its own WGS84 ellipsoid for the conversion.
			oEllipsoidWGS = __Global.CSEllipsoidList().ByEPSG( 7030 );

			// A missing transform is not an error: FTransform stays null and the conversions then
			// leave points unchanged.
			FTransform = __Global.CSTransformList().ByEPSG( _transform ) ;
		}

		/// <inheritdoc/>
		public override void Assign( Object _source )
		{
			base.Assign( _source );

			// Ellipsoid and transform references are shared with the source rather than copied, so
			// both datums point to the same objects.
			FEllipsoid = (_source as DRAROVEL_CSDatum).FEllipsoid ;
			FTransform = (_source as DRAROVEL_CSDatum).FTransform ;
		}

		/// <summary> 
		/// Convert from datum coordinates to WGS84.
		/// </summary> 
		/// <param name="_ptg">coordinates in datum</param>
		public void  ToWGS3D_Ref( ref DRAROVEL_Point3D _ptg) 
		{
			// Both datum wrappers forward a point only when it lies strictly inside the latitude
			// and longitude bounds in radians; any other point, including one exactly on a bound,
			// and every point when no transform was found, is returned unchanged rather than
			// raising an error.
			if ( FTransform != null )
				if ( ( _ptg.X > -3.1413017653811273 ) && ( _ptg.X < 3.1413017653811273 ) && ( _ptg.Y > -1.570505438586231 ) && ( _ptg.Y < 1.570505438586231 ) ) 
					FTransform.ToWGS3D_Ref( ref _ptg ) ;
		}

		/// <summary> 
		/// Convert from WGS84 to datum coordinates.
		/// </summary> 
		/// <param name="_ptg">coordinates in WGS84</param>
		public void  FromWGS3D_Ref( ref DRAROVEL_Point3D _ptg) 
		{
			// Same strict radian bounds as ToWGS3D_Ref, so a point that passes one direction also
			// passes the other only if it stays inside after the shift.
			if ( FTransform != null )
				if ( ( _ptg.X > -3.1413017653811273 ) && ( _ptg.X < 3.1413017653811273 ) && ( _ptg.Y > -1.570505438586231 ) && ( _ptg.Y < 1.570505438586231 ) ) 
					FTransform.FromWGS3D_Ref( ref _ptg ) ;
		}

		/// <summary> 
		/// Convert from datum coordinates to WGS84.
		/// </summary> 
		/// <param name="_ptg">coordinates in datum</param>           
		public DRAROVEL_Point ToWGS( DRAROVEL_Point _ptg)
		{
			DRAROVEL_Point3D ptg3d ;
			ptg3d.X = _ptg.X ;
			ptg3d.Y = _ptg.Y ;
			// A 2D point is lifted with zero height and measure; the resulting height after the
			// shift is dropped, so only X and Y reach the caller.
			ptg3d.Z = 0 ;
			ptg3d.M = 0 ;
			ToWGS3D_Ref( ref ptg3d ) ;

			DRAROVEL_Point ptg2d ;
			ptg2d.X = ptg3d.X ;
			ptg2d.Y = ptg3d.Y ;
			return ptg2d ;
		}

		/// <summary> 
		/// Convert from WGS84 to datum coordinates.
		/// </summary> 
		/// <param name="_ptg">coordinates in WGS84</param>           
		public DRAROVEL_Point FromWGS( DRAROVEL_Point _ptg)
		{
			DRAROVEL_Point3D ptg3d ;
			ptg3d.X = _ptg.X ;
			ptg3d.Y = _ptg.Y ;
			// Zero height and measure as in ToWGS; any height change from the transform is
			// discarded on return.
			ptg3d.Z = 0 ;
			ptg3d.M = 0 ;
			FromWGS3D_Ref( ref ptg3d ) ;
			
			DRAROVEL_Point ptg2d ;
			ptg2d.X = ptg3d.X ;
			ptg2d.Y = ptg3d.Y ;
			return ptg2d ;
		}

		/// <summary> 
		/// Convert from datum coordinates to WGS84.
		/// </summary> 
		/// <param name="_ptg">coordinates in datum</param>           
		public DRAROVEL_Point3D ToWGS3D( DRAROVEL_Point3D _ptg)
		{
			// The value-type point is copied so the caller's argument is never modified.
			DRAROVEL_Point3D ptg = _ptg ;
			ToWGS3D_Ref( ref ptg ) ;
			return ptg ;
		}

		/// <summary> 
		/// Convert from WGS84 to datum coordinates.
		/// </summary> 
		/// <param name="_ptg">coordinates in WGS84</param>           
		public DRAROVEL_Point3D FromWGS3D( DRAROVEL_Point3D _ptg)
		{
			DRAROVEL_Point3D ptg = _ptg ;
			FromWGS3D_Ref( ref ptg ) ;
			return ptg ;
		}

		/// <summary> 
		/// Ellipsoid (numerical value is an EPSG).
		/// </summary> 
		public DRAROVEL_CSEllipsoid Ellipsoid
		{
			get
			{
				return FEllipsoid ;
			}
		}

		/// <summary>
		/// Transformation 
		/// </summary> 
		public DRAROVEL_CSTransformAbstract Transform
		{
			get
			{
				return FTransform ;
			}
		}
	}

	/// <summary>
	///    Abstract class for transformers.
	/// </summary>
	/// <remarks>
	///    All available transformers:
	///    <list type="bullet">
	///        <item>
	///            DRAROVEL_CSTransformGeocentricTranslations
	///        </item>
	///        <item>
	///            DRAROVEL_CSTransformPositionVector7Params
	///            
	///        </item>
	///        <item>
	///            DRAROVEL_CSTransformCoordinateFrameRotation
	///            
	///        </item>
	///        <item>
	///            DRAROVEL_CSTransformGeographicalAndHighOffsets           
	///        </item>
	///    </list>
	/// </remarks>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] 
	public abstract class DRAROVEL_CSTransformAbstract :
		DRAROVEL_CSAbstract
	{
		#region internal members
        internal int FMethod;
        internal int FEllipsoid;
        internal int FNumber;
        internal int FArea;
        internal double FA;
        internal double FB;
        internal double FC;
        internal double FD;
        internal double FE;
        internal double FF;
        internal double FG;
        internal double FH;
        internal double FI;
        internal double FJ;

        internal DRAROVEL_CSEllipsoid oEllipsoid;
        internal DRAROVEL_CSEllipsoid oEllipsoidWGS;

		#region properties
          public int Method
          {
              get
              {
                  return FMethod;
              }
          }

          public int EllipsoidEPSG
          {
              get
              {
                  return FEllipsoid;
              }
          }

          public int Number
          {
              get
              {
                  return FNumber;
              }
          }

          public int AreaEPSG
          {
              get
              {
                  return FArea;
              }
          }

          public double A
          {
              get
              {
                  return FA;
              }
          }

          public double B
          {
              get
              {
                  return FB;
              }
          }

          public double C
          {
              get
              {
                  return FC;
              }
          }

          public double D
          {
              get
              {
                  return FD;
              }
          }

          public double E
          {
              get
              {
                  return FE;
              }
          }

          public double F
          {
              get
              {
                  return FF;
              }
          }

          public double G
          {
              get
              {
                  return FG;
              }
          }

          public double H
          {
              get
              {
                  return FH;
              }
          }

          public double I
          {
              get
              {
                  return FI;
              }
          }

          public double J
          {
              get
              {
                  return FJ;
              }
          }
		#endregion properties
		#endregion internal members

		/// <summary>
		/// Create a transformation. The meaning of _a to _j depends on the method of the derived
		/// class: translations X, Y, Z (meters), rotations X, Y, Z (radians), scale difference
		/// and evaluation point X, Y, Z.
		/// </summary>
		public DRAROVEL_CSTransformAbstract(
			int     _epsg,
			string  _wkt,
			int     _ellipsoid,
			int		_number,
			int		_area,
			double	_a,
			double	_b,
			double	_c,
			double	_d,
			double	_e,
			double	_f,
			double	_g,
			double	_h,
			double	_i,
			double	_j)
			: base( _epsg, _wkt )
		{
			FEllipsoid = _ellipsoid ;
			FNumber    = _number ;
			FArea      = _area ;
			FA = _a ; FB = _b ; FC = _c ; FD = _d ; FE = _e ;
			FF = _f ; FG = _g ; FH = _h ; FI = _i ; FJ = _j ;

			// Geocentric methods go from the source ellipsoid to WGS84 (EPSG 7030).
			oEllipsoid    = __Global.CSEllipsoidList().ByEPSG( _ellipsoid ) ;
			oEllipsoidWGS = __Global.CSEllipsoidList().ByEPSG( 7030 ) ;
		}


		/// <inheritdoc/>
		public override void Assign( Object _source )
		{
			base.Assign( _source );

			FMethod = (_source as DRAROVEL_CSTransformAbstract).FMethod ;
			FEllipsoid = (_source as DRAROVEL_CSTransformAbstract).FEllipsoid ;
			FNumber = (_source as DRAROVEL_CSTransformAbstract).FNumber ;
			FArea = (_source as DRAROVEL_CSTransformAbstract).FArea ;
			FA = (_source as DRAROVEL_CSTransformAbstract).FA ;
			FB = (_source as DRAROVEL_CSTransformAbstract).FB ;
			FC = (_source as DRAROVEL_CSTransformAbstract).FC ;
			FD = (_source as DRAROVEL_CSTransformAbstract).FD ;
			FE = (_source as DRAROVEL_CSTransformAbstract).FE ;
			FF = (_source as DRAROVEL_CSTransformAbstract).FF ;
			FG = (_source as DRAROVEL_CSTransformAbstract).FG ;
			FH = (_source as DRAROVEL_CSTransformAbstract).FH ;
			FI = (_source as DRAROVEL_CSTransformAbstract).FI ;
			FJ = (_source as DRAROVEL_CSTransformAbstract).FJ ;


			// Ellipsoid references are shared with the source, not copied.
			oEllipsoid = (_source as DRAROVEL_CSTransformAbstract).oEllipsoid ;
			oEllipsoidWGS = (_source as DRAROVEL_CSTransformAbstract).oEllipsoidWGS ;
		}
	
		/// <summary> 
		/// Convert coordinates to WGS84.
		/// </summary> 
		/// <param name="_ptg">coordinates in projection</param>           
		public DRAROVEL_Point ToWGS( DRAROVEL_Point _ptg )
		{
			DRAROVEL_Point3D ptg3d = __Global.GisPoint3DFrom2D( _ptg );
			ToWGS3D_Ref( ref ptg3d );
			return __Global.GisPoint2DFrom3D( ptg3d );
		}

		/// <summary> 
		/// Convert from WGS84 to projection.
		/// </summary> 
		/// <param name="_ptg">coordinates in WGS84</param>
		public DRAROVEL_Point FromWGS( DRAROVEL_Point _ptg )
		{
			DRAROVEL_Point3D ptg3d = __Global.GisPoint3DFrom2D( _ptg );
			FromWGS3D_Ref( ref ptg3d );
			return __Global.GisPoint2DFrom3D( ptg3d );
		}

		/// <summary> 
		/// Convert coordinates to WGS84.
		/// </summary> 
		/// <param name="_ptg">coordinates in projection</param>           
		public DRAROVEL_Point3D ToWGS3D( DRAROVEL_Point3D _ptg )
		{
			// The value-type copy keeps the argument untouched; only the returned point changes.
			DRAROVEL_Point3D ptg = _ptg;
			ToWGS3D_Ref( ref ptg );
			return ptg;
		}

		/// <summary> 
		/// Convert from WGS84 to projection.
		/// </summary> 
		/// <param name="_ptg">coordinates in WGS84</param>
		public DRAROVEL_Point3D FromWGS3D( DRAROVEL_Point3D _ptg )
		{
            DRAROVEL_Point3D ptg = _ptg ;
            FromWGS3D_Ref( ref ptg );
			return ptg;
		}
		
		/// <summary> 
		/// Convert coordinates to WGS84.
		/// </summary> 
		/// <param name="_ptg">coordinates in projection</param>
		public abstract void ToWGS3D_Ref( ref DRAROVEL_Point3D _ptg );

		/// <summary> 
		/// Convert from WGS84 to projection.
		/// </summary> 
		/// <param name="_ptg">coordinates in WGS84</param>
		public abstract void FromWGS3D_Ref( ref DRAROVEL_Point3D _ptg );
	}

	/// <summary> 
	/// Provides an implementation of the Geocentric translations transformation algorithm  
	/// for different projection parameters.
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] 
	public class DRAROVEL_CSTransformGeocentricTranslations : 
		DRAROVEL_CSTransformAbstract 
	{
        private double FDX;
        private double FDY;
        private double FDZ;
		#region constructors
		/// <summary> 
		/// Create a projection. 
		/// </summary>
		public DRAROVEL_CSTransformGeocentricTranslations(
			int     _epsg,
			string  _wkt,
			int     _ellipsoid,
			int		_number,
			int		_area,
			double	_a,
			double	_b,
			double	_c,
			double	_d,
			double	_e,
			double	_f,
			double	_g,
			double	_h,
			double	_i,
			double	_j)
            : base( _epsg, _wkt, _ellipsoid, _number, _area, _a, _b, _c, _d, _e, _f, _g, _h, _i, _j )
		{
			
			// Method code identifying the geocentric translation; the three translation parameters
			// come from _a, _b and _c, and the remaining parameters are kept only in the base
			// fields.
			FMethod = 9603;
            FDX = _a ;
            FDY = _b ;
            FDZ = _c;
		}
		#endregion constructors

		/// <inheritdoc/>
		public override void Assign( Object _source )
		{
			base.Assign( _source );

			FDX = (_source as DRAROVEL_CSTransformGeocentricTranslations).FDX ;
			FDY = (_source as DRAROVEL_CSTransformGeocentricTranslations).FDY ;
			FDZ = (_source as DRAROVEL_CSTransformGeocentricTranslations).FDZ ;
		}

		#region utilities

        private void shiftForward(ref DRAROVEL_Point3D _ptg)
        {
            _ptg.X += FDX;
            _ptg.Y += FDY;
            _ptg.Z += FDZ;
        }

        private void shiftBackward(ref DRAROVEL_Point3D _ptg)
        {
            _ptg.X -= FDX;
            _ptg.Y -= FDY;
            _ptg.Z -= FDZ;
        }

        /// <summary> 
        /// Convert coordinates to WGS84.
        /// </summary> 
        /// <param name="_ptg">coordinates in projection</param>
        override public void ToWGS3D_Ref( ref DRAROVEL_Point3D _ptg )
        {
            // The shift works on geocentric X, Y, Z, so the point is taken off the source
            // ellipsoid first and put back onto the WGS84 ellipsoid afterwards; swapping the
            // ellipsoids would apply the translation in the wrong frame.
            oEllipsoid.ToGeocentric_Ref(ref _ptg);

            shiftForward(ref _ptg);

            oEllipsoidWGS.ToGeodetic_Ref(ref _ptg);
        }

        /// <summary> 
        /// Convert from WGS84 to projection.
        /// </summary> 
        /// <param name="_ptg">coordinates in WGS84</param>
        override public void FromWGS3D_Ref( ref DRAROVEL_Point3D _ptg )
        {
            // The reverse direction starts on the WGS84 ellipsoid and ends on the datum ellipsoid,
            // the mirror of ToWGS3D_Ref.
            oEllipsoidWGS.ToGeocentric_Ref(ref _ptg);

            shiftBackward(ref _ptg);
          
            oEllipsoid.ToGeodetic_Ref(ref _ptg);
        }
		#endregion utilities
	}

	/// <summary> 
	/// Provides an implementation of the Geocentric 7Params transformation algorithm  
	/// for different projection parameters. 
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] 
	public class DRAROVEL_CSTransformPositionVector7Params : 
		DRAROVEL_CSTransformAbstract 
	{
        private double FDX;
        private double FDY;
        private double FDZ;
        private double FRX;
        private double FRY;
        private double FRZ;
        private double FScale;
        private double[,] FMatrix;
        private double[,] FMatrixInv;

		#region constructors
		/// <summary> 
		/// Create a transformation: _a, _b, _c translations, _d, _e, _f rotations (radians),
		/// _g scale difference.
		/// </summary>
		public DRAROVEL_CSTransformPositionVector7Params(
			int     _epsg,
			string  _wkt,
			int     _ellipsoid,
			int		_number,
			int		_area,
			double	_a,
			double	_b,
			double	_c,
			double	_d,
			double	_e,
			double	_f,
			double	_g,
			double	_h,
			double	_i,
			double	_j)
            : base( _epsg, _wkt, _ellipsoid, _number, _area, _a, _b, _c, _d, _e, _f, _g, _h, _i, _j )
		{
			FMethod = 9606;
            FDX = _a ;
            FDY = _b ;
            FDZ = _c ;
            FRX = _d ;
            FRY = _e ;
            FRZ = _f ;
            FScale = 1 + _g ;

            // Position vector rotation (X' = R * X with R = [1 -rz ry; rz 1 -rx; -ry rx 1]);
            // FMatrix holds R by columns, as shiftForward reads it.
            FMatrix = new double[3, 3];
            FMatrix[0, 0] = 1;     FMatrix[0, 1] = FRZ;   FMatrix[0, 2] = -FRY;
            FMatrix[1, 0] = -FRZ;  FMatrix[1, 1] = 1;     FMatrix[1, 2] = FRX;
            FMatrix[2, 0] = FRY;   FMatrix[2, 1] = -FRX;  FMatrix[2, 2] = 1;
            FMatrixInv = __Global.invMatrix( FMatrix );
		}
		#endregion constructors

		/// <inheritdoc/>
		public override void Assign( Object _source )
		{
			base.Assign( _source );

			FDX = (_source as DRAROVEL_CSTransformPositionVector7Params).FDX ;
			FDY = (_source as DRAROVEL_CSTransformPositionVector7Params).FDY ;
			FDZ = (_source as DRAROVEL_CSTransformPositionVector7Params).FDZ ;
			FRX = (_source as DRAROVEL_CSTransformPositionVector7Params).FRX ;
			FRY = (_source as DRAROVEL_CSTransformPositionVector7Params).FRY ;
			FRZ = (_source as DRAROVEL_CSTransformPositionVector7Params).FRZ ;
			FScale = (_source as DRAROVEL_CSTransformPositionVector7Params).FScale ;
			FMatrix = (_source as DRAROVEL_CSTransformPositionVector7Params).FMatrix ;
			FMatrixInv = (_source as DRAROVEL_CSTransformPositionVector7Params).FMatrixInv ;
		}

		#region utilities

        private void shiftForward(ref DRAROVEL_Point3D _ptg)
        {
            // The input is copied first because X, Y and Z are overwritten in turn while each new
            // value still needs all three old ones.
            var ptg = _ptg;
            // The matrix is read by column, with ptg.X scaling row 0, so FMatrix is used
            // transposed; FMatrixInv in shiftBackward is read the same way and must be the inverse
            // of the same layout for a round trip to return the input.
            _ptg.X = FScale * (ptg.X * FMatrix[0, 0] + ptg.Y * FMatrix[1, 0] + ptg.Z * FMatrix[2, 0]) + FDX;
            _ptg.Y = FScale * (ptg.X * FMatrix[0, 1] + ptg.Y * FMatrix[1, 1] + ptg.Z * FMatrix[2, 1]) + FDY;
            _ptg.Z = FScale * (ptg.X * FMatrix[0, 2] + ptg.Y * FMatrix[1, 2] + ptg.Z * FMatrix[2, 2]) + FDZ;
            _ptg.M = ptg.M;
        }

        private void shiftBackward(ref DRAROVEL_Point3D _ptg)
        {
            var ptg = _ptg;
            // Division by FScale means a zero scale yields infinities or NaN.
            _ptg.X = ((ptg.X - FDX) * FMatrixInv[0, 0] + (ptg.Y - FDY) * FMatrixInv[1, 0] + (ptg.Z - FDZ) * FMatrixInv[2, 0]) / FScale;
            _ptg.Y = ((ptg.X - FDX) * FMatrixInv[0, 1] + (ptg.Y - FDY) * FMatrixInv[1, 1] + (ptg.Z - FDZ) * FMatrixInv[2, 1]) / FScale;
            _ptg.Z = ((ptg.X - FDX) * FMatrixInv[0, 2] + (ptg.Y - FDY) * FMatrixInv[1, 2] + (ptg.Z - FDZ) * FMatrixInv[2, 2]) / FScale;
            _ptg.M = ptg.M;
        }

        /// <summary> 
        /// Convert coordinates to WGS84.
        /// </summary> 
        /// <param name="_ptg">coordinates in projection</param>
        override public void ToWGS3D_Ref( ref DRAROVEL_Point3D _ptg )
        {
            // Same ellipsoid round trip as the geocentric translation; only the shift between the
            // two steps differs.
            oEllipsoid.ToGeocentric_Ref(ref _ptg);

            shiftForward(ref _ptg);

            oEllipsoidWGS.ToGeodetic_Ref(ref _ptg);
        }

        /// <summary> 
        /// Convert from WGS84 to projection.
        /// </summary> 
        /// <param name="_ptg">coordinates in WGS84</param>
        override public void FromWGS3D_Ref( ref DRAROVEL_Point3D _ptg )
        {
            // Mirrors ToWGS3D_Ref: WGS84 to geocentric, inverse shift, then back to the datum
            // ellipsoid.
            oEllipsoidWGS.ToGeocentric_Ref(ref _ptg);

            shiftBackward(ref _ptg);

            oEllipsoid.ToGeodetic_Ref(ref _ptg);
        }
		#endregion utilities
	}

	/// <summary>
	/// Provides an implementation of the Geocentric 7Params transformation algorithm  
	/// for different projection parameters. 
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] 
	public class DRAROVEL_CSTransformCoordinateFrameRotation : 
		DRAROVEL_CSTransformAbstract 
	{
        private double FDX;
        private double FDY;
        private double FDZ;
        private double FRX;
        private double FRY;
        private double FRZ;
        private double FScale;
        private double[,] FMatrix;
        private double[,] FMatrixInv;

		#region constructors
		/// <summary> 
		/// Create a transformation: _a, _b, _c translations, _d, _e, _f rotations (radians),
		/// _g scale difference.
		/// </summary>
		public DRAROVEL_CSTransformCoordinateFrameRotation(
			int     _epsg,
			string  _wkt,
			int     _ellipsoid,
			int		_number,
			int		_area,
			double	_a,
			double	_b,
			double	_c,
			double	_d,
			double	_e,
			double	_f,
			double	_g,
			double	_h,
			double	_i,
			double	_j)
            : base( _epsg, _wkt, _ellipsoid, _number, _area, _a, _b, _c, _d, _e, _f, _g, _h, _i, _j )
		{
			FMethod = 9607;
            FDX = _a ;
            FDY = _b ;
            FDZ = _c ;
            FRX = _d ;
            FRY = _e ;
            FRZ = _f ;
            FScale = 1 + _g ;

            // Coordinate frame rotation: the rotations have the opposite sense of the position
            // vector ones, R = [1 rz -ry; -rz 1 rx; ry -rx 1]; FMatrix holds R by columns.
            FMatrix = new double[3, 3];
            FMatrix[0, 0] = 1;     FMatrix[0, 1] = -FRZ;  FMatrix[0, 2] = FRY;
            FMatrix[1, 0] = FRZ;   FMatrix[1, 1] = 1;     FMatrix[1, 2] = -FRX;
            FMatrix[2, 0] = -FRY;  FMatrix[2, 1] = FRX;   FMatrix[2, 2] = 1;
            FMatrixInv = __Global.invMatrix( FMatrix );
		}
		#endregion constructors

		/// <inheritdoc/>
		public override void Assign( Object _source )
		{
			base.Assign( _source );

			FDX = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FDX ;
			FDY = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FDY ;
			FDZ = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FDZ ;
			FRX = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FRX ;
			FRY = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FRY ;
			FRZ = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FRZ ;
			FScale = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FScale ;
			FMatrix = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FMatrix ;
			FMatrixInv = (_source as DRAROVEL_CSTransformCoordinateFrameRotation).FMatrixInv ;
		}

		#region utilities

        private void shiftForward(ref DRAROVEL_Point3D _ptg)
        {
            var ptg = _ptg;
            // Forward applies the scaled rotation to the geocentric point, then adds the
            // translation; shiftBackward reverses this by subtracting the translation first,
            // applying FMatrixInv and dividing by FScale, so this order must stay mirrored in both
            // methods.
            _ptg.X = FScale * (ptg.X * FMatrix[0, 0] + ptg.Y * FMatrix[1, 0] + ptg.Z * FMatrix[2, 0]) + FDX;
            _ptg.Y = FScale * (ptg.X * FMatrix[0, 1] + ptg.Y * FMatrix[1, 1] + ptg.Z * FMatrix[2, 1]) + FDY;
            _ptg.Z = FScale * (ptg.X * FMatrix[0, 2] + ptg.Y * FMatrix[1, 2] + ptg.Z * FMatrix[2, 2]) + FDZ;
            _ptg.M = ptg.M;
        }

        private void shiftBackward(ref DRAROVEL_Point3D _ptg)
        {
            var ptg = _ptg;
            _ptg.X = ((ptg.X - FDX) * FMatrixInv[0, 0] + (ptg.Y - FDY) * FMatrixInv[1, 0] + (ptg.Z - FDZ) * FMatrixInv[2, 0]) / FScale;
            _ptg.Y = ((ptg.X - FDX) * FMatrixInv[0, 1] + (ptg.Y - FDY) * FMatrixInv[1, 1] + (ptg.Z - FDZ) * FMatrixInv[2, 1]) / FScale;
            _ptg.Z = ((ptg.X - FDX) * FMatrixInv[0, 2] + (ptg.Y - FDY) * FMatrixInv[1, 2] + (ptg.Z - FDZ) * FMatrixInv[2, 2]) / FScale;
            _ptg.M = ptg.M;
        }

        /// <summary> 
        /// Convert coordinates to WGS84.
        /// </summary> 
        /// <param name="_ptg">coordinates in projection</param>
        override public void ToWGS3D_Ref( ref DRAROVEL_Point3D _ptg )
        {
            // Same ellipsoid round trip as the position vector transform.
            oEllipsoid.ToGeocentric_Ref(ref _ptg);

            shiftForward(ref _ptg);

            oEllipsoidWGS.ToGeodetic_Ref(ref _ptg);
        }

        /// <summary> 
        /// Convert from WGS84 to projection.
        /// </summary> 
        /// <param name="_ptg">coordinates in WGS84</param>
        override public void FromWGS3D_Ref( ref DRAROVEL_Point3D _ptg )
        {
            // Mirrors ToWGS3D_Ref with WGS84 as the starting ellipsoid.
            oEllipsoidWGS.ToGeocentric_Ref(ref _ptg);

            shiftBackward(ref _ptg);
          
            oEllipsoid.ToGeodetic_Ref(ref _ptg);
        }
		#endregion utilities
	}

	/// <summary> 
	/// Provides an implementation of the Geographical transformations with high offsets. 
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] 
	public class DRAROVEL_CSTransformGeographicalAndHighOffsets : 
		DRAROVEL_CSTransformAbstract 
	{
        private double FLongitudeOffset;
        private double FLatitudeOffset;
        private double FHeightOffset;
		#region constructors
		/// <summary> 
		/// Create a projection. 
		/// </summary>
        public DRAROVEL_CSTransformGeographicalAndHighOffsets(
          int _epsg,
          string _wkt,
          int _ellipsoid,
          int _number,
          int _area,
          double _a,
          double _b,
          double _c,
          double _d,
          double _e,
          double _f,
          double _g,
          double _h,
          double _i,
          double _j)
            : base(_epsg, _wkt, _ellipsoid, _number, _area, _a, _b, _c, _d, _e, _f, _g, _h, _i, _j)
        {
			
			// Method code identifying the geographic and height offsets transform.
			FMethod = 9618;
            // The first parameter is the latitude offset and the second the longitude offset, so
            // _a and _b are swapped here on purpose against the X longitude, Y latitude point
            // layout.
            FLongitudeOffset = _b;
            FLatitudeOffset = _a;
            FHeightOffset = _c;
		}
		#endregion constructors

        /// <inheritdoc/>
        public override void Assign( Object _source )
        {
            base.Assign( _source );

            FLongitudeOffset = (_source as DRAROVEL_CSTransformGeographicalAndHighOffsets).FLongitudeOffset ;
            FLatitudeOffset = (_source as DRAROVEL_CSTransformGeographicalAndHighOffsets).FLatitudeOffset ;
            FHeightOffset = (_source as DRAROVEL_CSTransformGeographicalAndHighOffsets).FHeightOffset ;
        }

        #region utilities

        private void shiftForward(ref DRAROVEL_Point3D _ptg)
        {
            _ptg.X += FLongitudeOffset;
            _ptg.Y += FLatitudeOffset;
            _ptg.Z += FHeightOffset;
        }

        private void shiftBackward(ref DRAROVEL_Point3D _ptg)
        {
            _ptg.X -= FLongitudeOffset;
            _ptg.Y -= FLatitudeOffset;
            _ptg.Z -= FHeightOffset;
        }

        /// <summary> 
        /// Convert coordinates to WGS84.
        /// </summary> 
        /// <param name="_ptg">coordinates in projection</param>
        override public void ToWGS3D_Ref( ref DRAROVEL_Point3D _ptg )
        {
            // Unlike the other transforms this shifts the geographic coordinates directly with no
            // geocentric step, so the offsets must be in the same units as the point.
            shiftForward(ref _ptg);
        }

        /// <summary> 
        /// Convert from WGS84 to projection.
        /// </summary> 
        /// <param name="_ptg">coordinates in WGS84</param>
        override public void FromWGS3D_Ref( ref DRAROVEL_Point3D _ptg )
        {
            // Subtracting the same offsets makes this the exact inverse of ToWGS3D_Ref.
            shiftBackward(ref _ptg);
        }
        #endregion utilities
    }

}
