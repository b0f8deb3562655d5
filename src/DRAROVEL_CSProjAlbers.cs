/*
 * Converts between geodetic and plane coordinates with the Albers equal-area cone, using ellipsoid
 * formulas when P_es is nonzero and sphere formulas otherwise. datumChanged derives the cone
 * constant Q_n, the constant Q_c, its inverse Q_dd and the origin radius Q_rho0 from the two
 * standard parallels. The constructor sets parallels of 29.5 and 45.5 degrees in radians and calls
 * datumChanged before any transform runs. Project3D_Ref and Unproject3D_Ref read those constants
 * between the base class pre and post steps. Both also use the Q_rho field as scratch, so calls on
 * one instance must not overlap.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK {
	/// <summary>
	///  Transformation from geodetic to plane coordinates by
	///  Albers conical equal-area projection.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto )]
	public class DRAROVEL_CSProjAlbers : DRAROVEL_CSProjAbstract
	{
	 #region fields
		  protected double Q_ec ;
		  protected double Q_n ;
		  protected double Q_c ;
		  protected double Q_dd ;
		  protected double Q_n2 ;
		  protected double Q_rho0 ;
		  protected double Q_rho ;
		  protected double Q_phi1 ;
		  protected double Q_phi2 ;
		  protected double[] Q_en ;
	 #endregion

	 #region protected

		// <summary>
		// Recalculate parameters.
		// </summary>
		protected override internal void datumChanged()
		{
			base.datumChanged();

			Q_phi1 = FParameters.StandardParallel_1 ;
			Q_phi2 = FParameters.StandardParallel_2 ;

			// Parallels symmetric about the equator (sum within 1e-10 of zero) are rejected with
			// FError 101, and the method returns before any cone constant is rewritten.
			if( Math.Abs( Q_phi1 + Q_phi2 ) < 1e-10 )
			{
			   FError = 101;
			   return ;
			}

			double sinphi = Math.Sin( Q_phi1 );
			Q_n = sinphi ;
			double cosphi = Math.Cos( Q_phi1 );
			// Equal parallels give a tangent cone, where n stays sin(phi1); differing parallels
			// give a secant cone, and n is recomputed below.
			bool secant = Math.Abs( Q_phi1 - Q_phi2 ) >= 1e-10 ;
			if( P_es != 0 )
			{
					 Q_en = utEnfn( P_es ) ;
					 double m1, ml1 ;
					 // m1 and ml1 are the utMsfn and utQsfn values at the first parallel; Q_c and
					 // the secant n both depend on them.
					 m1  = utMsfn( sinphi, cosphi, P_es ) ;
					 ml1 = utQsfn( sinphi, P_e, P_one_es ) ;
					 if( secant )  /* secant cone */
					 {
						 double ml2, m2 ;
						 sinphi = Math.Sin( Q_phi2 );
						 cosphi = Math.Cos( Q_phi2 );
						 m2  = utMsfn( sinphi, cosphi, P_es ) ;
						 ml2 = utQsfn( sinphi, P_e, P_one_es ) ;
						 Q_n = ( m1 * m1 - m2 * m2 ) / ( ml2 - ml1 ) ;
					 }
					 // Q_ec is the q value at the pole; Unproject3D_Ref compares the recovered q
					 // against it to snap latitudes to plus or minus pi/2.
					 Q_ec = 1 - .5 * P_one_es * Math.Log( (1 -P_e) / (1 +P_e) ) / P_e ;
					 Q_c  = m1 * m1 + Q_n * ml1 ;
					 Q_dd = 1 / Q_n ;
					 // Q_rho0 is the radius at the latitude of origin P_phi0, so that latitude
					 // maps to northing zero on the central meridian.
					 Q_rho0 = Q_dd * Math.Sqrt( Q_c - Q_n * utQsfn( Math.Sin( P_phi0 ), P_e, P_one_es ) ) ;
			}
			 else
			{
					 // On the sphere n is the mean of the parallels' sines. With 29.5 and 45.5
					 // degrees, n = (0.4924 + 0.7133) / 2 = 0.6028, Q_c = 0.8704^2 + 1.2057 *
					 // 0.4924 = 1.351 and Q_dd = 1.659.
					 if( secant )  Q_n = .5 * ( Q_n + Math.Sin( Q_phi2 ) ) ;
					 Q_n2  = Q_n + Q_n ;
					 Q_c = cosphi * cosphi + Q_n2 * sinphi ;
					 Q_dd = 1 / Q_n ;
					 Q_rho0 = Q_dd * Math.Sqrt( Q_c - Q_n2 * Math.Sin( P_phi0 ) ) ;
			}

			setValidity(FParameters.CentralMeridian,
						3.141418120664594,0,1.570621793869697
						) ;
		}

	 #endregion

	 #region public

		// <summary>
		// Constructor.
		// </summary>
		// <param name="_epsg">
		//   EPSG Id of the object
		// </param>
		// <param name="_wkt">
		//   OpenGIS WKT of the object
		// </param>
		public DRAROVEL_CSProjAlbers ( int _epsg, string _wkt )
			: base(_epsg, _wkt )
		{
			FSubtype           = DRAROVEL_CSProjType.gisProjectionTypeConic ;
			FParametersSet     = DRAROVEL_CSProjParameter.gppCentralMeridian
								 | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
								 | DRAROVEL_CSProjParameter.gppFalseEasting
								 | DRAROVEL_CSProjParameter.gppFalseNorthing
								 | DRAROVEL_CSProjParameter.gppStandardParallel_1
								 | DRAROVEL_CSProjParameter.gppStandardParallel_2
								 ;
			FIsRevertible      = true;
			FIsEllipsoid       = true;
			FIsSpheroid        = true;
			FDescription       = "Albers Conical Equal-Area" ;

			FParameters.StandardParallel_1 =  29.5 * Math.PI/180 ;
			FParameters.StandardParallel_2 =  45.5 * Math.PI/180 ;

		  	datumChanged() ;
		}

		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			// Builds a fresh instance from EPSG and WKT, so the constructor and datumChanged run
			// again instead of fields being copied.
			return new DRAROVEL_CSProjAlbers(EPSG, WKT);
		}


		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double x = 0;
			double y = 0 ;
			// projectPre fills x and y, which are used below as longitude and latitude in radians.
			projectPre(_coords, ref x, ref y) ;

			double azi1, r;
			if( P_es != 0 )
			{
					Q_rho = Q_c - Q_n
								  * utQsfn( Math.Sin( y ), P_e, P_one_es ) ;
			}
			 else
			{
					Q_rho = Q_c - Q_n2 * Math.Sin( y ) ;
			}
			 // A negative value under the root has no real radius, so the point is reported with
			 // FError 100 and passed on as 0, 0.
			 if( Q_rho < 0 )
			{
						 FError = 100;
						 projectPost(ref _coords, 0, 0) ;
						 return ;
			}

			Q_rho = Q_dd * Math.Sqrt( Q_rho );

			// The angle on the cone is n times the longitude; easting is rho sin of that angle,
			// and northing is rho0 minus rho cos of it.
			azi1 = x * Q_n ;
			r = Q_rho * Math.Sin( azi1 );
			y = Q_rho0 - Q_rho * Math.Cos( azi1 );

			projectPost( ref _coords, r, y ) ;
		}

		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			 double lat, azi1 ;
			 double lon = 0 ;
			 double t = 0 ;
			unprojectPre(_coords, ref lon, ref t);

			// Northing becomes the offset from the cone apex, making lon and t the components of
			// the radius vector.
			t = Q_rho0 - t ;
			Q_rho = Math.Sqrt( lon * lon + t * t );
			if( Q_rho != 0 )
			{
					 // For a negative cone constant the signs are flipped, so rho and the atan2
					 // below keep the orientation used for positive n.
					 if( Q_n < 0 )
					 {
						 Q_rho = -Q_rho;
							lon = -lon;
							t = -t;
					 }
					 lat = Q_rho / Q_dd;
					 if( P_es != 0 )
					 {
						 // This recovers q. If q is not within 1e-7 of the pole value, utPhi1
						 // iterates to the latitude, and a result of 1.7e+308 signals failure with
						 // FError 100.
						 lat = ( Q_c - lat * lat ) / Q_n;
							 if( Math.Abs( Q_ec - Math.Abs( lat ) ) > 1e-7 ) {
								if( (lat = utPhi1( lat, P_e, P_one_es)) == 1.7e+308)
								{
												 FError = 100;
												 unprojectPost(ref _coords, 0, 0) ;
												 return ;
								}
							} else {
								if( lat < 0 ) lat = -Math.PI / 2 ;
								else lat = Math.PI / 2 ;
						 }
					 }
					  else
					 {
						 // On the sphere this is sin(phi); values beyond plus or minus 1 are
						 // clamped to the nearest pole.
						 lat = ( Q_c - lat * lat ) / Q_n2 ;
							 if( Math.Abs( lat ) <= 1 ) lat = Math.Asin( lat );
						 else if( lat < 0 ) lat = -Math.PI / 2 ;
						 else lat =  Math.PI / 2 ;
					 }
					azi1 = Math.Atan2( lon, t ) / Q_n ;
			}
			 else
			{
					 // A zero radius is the cone apex, which maps to the pole on the side given by
					 // the sign of n.
					 azi1 = 0 ;
					 if( Q_n > 0 ) lat = Math.PI / 2 ;
					 else lat = -Math.PI /2 ;
			}

				unprojectPost( ref _coords, azi1, lat );
		}


		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			 return DRAROVEL_CSProjAlbers.MetaClass.Instance ;
		}
	 #endregion


	 #region "METACLASS"


		/// <summary>
		///   Meta Class of this object.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto )]
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			/// <summary>
			/// Single instance, built by the static constructor and returned by Instance.
			/// </summary>
			internal static readonly MetaClass fInstance;

			// <summary>
			//   Meta Class constructor.
			// </summary>
			public MetaClass(  ) : base(  ){ }

			/// <summary>
			///   Get only instance of the meta class.
			/// </summary>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}


			/// <summary>
			///   Get raw type of the object.
			/// </summary>
			override public Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_CSProjAlbers);
				}
			}

			static MetaClass()
			{
				fInstance = new MetaClass(  );
			}

			public override object @new( int _epsg, string _wkt)
			{
				return new DRAROVEL_CSProjAlbers(_epsg, _wkt);
			}
		}
	 #endregion

	}
}
//==================================== END =====================================
