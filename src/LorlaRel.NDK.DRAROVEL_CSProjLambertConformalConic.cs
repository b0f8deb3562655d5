/*
 * Projects geographic coordinates to the Lambert Conformal Conic plane and back, on an ellipsoid
 * when P_es is nonzero and on a sphere otherwise. datumChanged turns the parameters into the cone
 * constant Q_n, the scale constant Q_c and the origin radius Q_rho0, which both projection methods
 * then read. It must run again after any parameter change; the constructor calls it once after
 * setting default parallels. Failures are reported through FError rather than exceptions, and a
 * nested singleton MetaClass supplies the type and a factory.
 */
namespace LorlaRel.NDK {
#pragma warning disable 1591
	using System;
	using LorlaRel.RTL;

	/// <summary>
	/// Lambert Conformal Conic projection.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, 
												  CharSet = System.Runtime.InteropServices.CharSet.Auto )]
	public class DRAROVEL_CSProjLambertConformalConic : DRAROVEL_CSProjAbstract  {

		#region protected
			protected Double Q_phi1;
			protected Double Q_phi2;
			protected Double Q_n;
			protected Double Q_rho;

			protected Double Q_rho0;
			protected Double Q_c;
			protected Double Q_west;

			/* (INHERITED)
			 * Recalculate internal parameters due to parameters change
			 */
			protected internal override void datumChanged() {
				base.datumChanged();

				P_k0 = FParameters.ScaleFactor;
				Q_phi1 = FParameters.StandardParallel_1;
				Q_phi2 = FParameters.StandardParallel_2;
				// Reset to 1 on every recalculation; the west-oriented subclass overrides this to
				// -1 after calling this method.
				Q_west = 1d;

				// Parallels mirrored about the equator, such as 30° and -30°, would make the cone
				// constant zero, so this returns with error 101 and leaves the other fields from
				// the previous calculation.
				if( LorlaRel.RTL.__Global.Abs(Q_phi1 + Q_phi2) < DtConsts.Epsilon10 ) {
					FError = 101;
					return;
				}

				Double sinphi1 = Math.Sin( Q_phi1 );
				// With a tangent cone (both parallels equal) the cone constant is just sin(phi1);
				// the secant branches below replace it.
				Q_n = sinphi1;

				Double cosphi1 = Math.Cos( Q_phi1 );
				Boolean secant = LorlaRel.RTL.__Global.Abs( Q_phi1 - Q_phi2 ) >= DtConsts.Epsilon10;

				Double ts1 = 0d;
				Double m1 = 0d;

				if( P_es != 0 )  {
					P_e = Math.Sqrt( P_es );
					m1 = utMsfn( sinphi1, cosphi1, P_es );
					ts1 = utTsfn( Q_phi1, sinphi1, P_e );
					if( secant ) { /* secant cone */
						sinphi1 = Math.Sin( Q_phi2 );
						Q_n = Math.Log(m1 / utMsfn( sinphi1, Math.Cos( Q_phi2 ), P_es ));
						Q_n /= Math.Log(ts1 / utTsfn( Q_phi2, sinphi1, P_e ));
					}
					// Q_c is kept as the constant that Project3D_Ref multiplies by t^n; Q_rho0 is
					// then that radius taken at the latitude of origin.
					Q_rho0 = m1 * Math.Pow( ts1, -Q_n ) / Q_n;
					Q_c = Q_rho0;
					// When the origin lies at a pole, it is the cone apex, so its radius is zero.
					if( LorlaRel.RTL.__Global.Abs( LorlaRel.RTL.__Global.Abs( P_phi0 ) - DtConsts.HalfPiPa ) < DtConsts.Epsilon10 ) {
						Q_rho0 = 0;
					}
					else {
						Q_rho0 *= Math.Pow( utTsfn( P_phi0, Math.Sin( P_phi0 ), P_e ), Q_n );
					}
				}
				else {
					if( secant ) { /* secant cone */
						Q_n = Math.Log( cosphi1 / Math.Cos( Q_phi2 ) ) /
							Math.Log(Math.Tan( DtConsts.HalfPiPa * 0.5 +  0.5 * Q_phi2 ) /
							Math.Tan( DtConsts.HalfPiPa * 0.5 + 0.5 * Q_phi1 ));
					}

					// Spherical counterpart of Q_c, paired with tan(pi/4 + phi/2)^-n in
					// Project3D_Ref.
					Q_c = cosphi1 * Math.Pow(Math.Tan( DtConsts.HalfPiPa * 0.5 + 0.5 * Q_phi1 ), Q_n) / Q_n;

					if( LorlaRel.RTL.__Global.Abs( LorlaRel.RTL.__Global.Abs( P_phi0 ) - DtConsts.HalfPiPa ) < DtConsts.Epsilon10 ) {
						Q_rho0 = 0;
					}
					else {
						Q_rho0 = Q_c * Math.Pow( Math.Tan( DtConsts.HalfPiPa * 0.5 + 0.5 * P_phi0 ), -Q_n );
					}
				}

				// Midpoint of the parallels, e.g. 40° for the default 20° and 60°, used as the
				// centre latitude of the validity area.
				Double center_lat = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;

				setValidity( FParameters.CentralMeridian,
							 3.141418120664594, -3.141418120664594, 3.141418120664594,
							 center_lat,
							 1.570621793869697, -1.570621793869697, 1.570621793869697
						   );
			}
		#endregion

		#region constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="_epsg">
		///   number, identifying EPSG standards
		/// </param>
		/// <param name="_wkt">
		///   definition string in WKT form
		/// </param>
		public DRAROVEL_CSProjLambertConformalConic( int _epsg, string _wkt ) : base(_epsg, _wkt) {
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic;
			FParametersSet =   DRAROVEL_CSProjParameter.gppCentralMeridian |
							   DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
							   DRAROVEL_CSProjParameter.gppFalseEasting |
							   DRAROVEL_CSProjParameter.gppFalseNorthing |
							   DRAROVEL_CSProjParameter.gppStandardParallel_1 |
							   DRAROVEL_CSProjParameter.gppStandardParallel_2 |
							   DRAROVEL_CSProjParameter.gppScaleFactor;

			FIsRevertible   = true;
			FIsEllipsoid    = true;
			FIsSpheroid     = true;

			FDescription    = "";
			// Defaults are set before datumChanged so the derived fields are usable right after
			// construction.
			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad(20d);
			FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad(60d);
			datumChanged();
		}

		#endregion constructor

		#region DRAROVEL_CSProjAbstract

		/* (INHERITED)
		 * Duplicate an object instance.
		 * <returns>
		 * Duplicated object.
		 * </returns>
		 */
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjLambertConformalConic( EPSG, WKT );
		}

		/* (INHERITED)
		 * Project ry ref.
		 * <param name="_coords">
		 * source and destination coordinates as 3d point
		 * </param> 
		 */
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords )
		{
		   Double l = 0d, lat = 0d;
		   Double x, y ;
		  
		   projectPre(_coords, ref l, ref lat );

			// At a pole, only the pole on the cone's own side (same sign as Q_n) maps to the apex;
			// the other one gives error 100 and output (0, 0).
			if( LorlaRel.RTL.__Global.Abs( LorlaRel.RTL.__Global.Abs( lat ) - DtConsts.HalfPiPa ) < DtConsts.Epsilon10 ) {
				if( lat * Q_n <= 0) {
					FError = 100;
					projectPost(ref _coords, 0d, 0d );
					return;
				}
				Q_rho = 0;
			}
			else {
				if( P_es != 0 ) {
					Q_rho = Q_c * Math.Pow( utTsfn( lat, Math.Sin( lat ), P_e ), Q_n );
				}
				else {
					Q_rho = Q_c * Math.Pow( Math.Tan( DtConsts.HalfPiPa * 0.5 + 0.5 * lat ), -Q_n );
				}
			}
			// The map angle is the longitude times the cone constant, e.g. n = 0.5 turns 60° into
			// 30°.
			l *= Q_n;
			x = Q_west * P_k0 * ( Q_rho * Math.Sin( l) );
			// y is measured from the origin's radius Q_rho0, so the latitude of origin maps to y =
			// 0 on the central meridian.
			y = P_k0 * ( Q_rho0 - Q_rho * Math.Cos( l ) );

			projectPost(ref _coords, x, y );
		}

		/* (INHERITED)
		 * Unproject ref.
		 * <param name="_coords">
		 * source and destination coordinates as 3d point
		 * </param> 
		 */
		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			Double x, y;
			Double l, lat;

			x  = 0;
			y = 0;

		    // Mirrors X about P_x0 (X becomes 2*P_x0 - X) to undo the sign flip that Q_west
		    // applies in Project3D_Ref.
		    if( Q_west < 0 ) _coords.X = -_coords.X + 2*P_x0;

			unprojectPre(_coords, ref x, ref y );

			x /= P_k0;
			y /= P_k0;

			// Converts northing back to a distance from the cone apex, inverting y = Q_rho0 -
			// rho*cos in Project3D_Ref.
			y = Q_rho0 - y;

			Q_rho = LorlaRel.RTL.__Global.Hypot( x, y );

			if( Q_rho != 0 ) {
				// For a negative cone constant, flipping the signs keeps rho positive and lets
				// Atan2 return the angle on the correct side.
				if( Q_n < 0) {
					Q_rho = -Q_rho;
					x = -x;
					y = -y;
				}
				if( P_es != 0 ) {
					lat = utPhi2( Math.Pow( Q_rho / Q_c, 1 / Q_n ), P_e );
					// This value is treated as the helper's failure result and reported as error
					// 100.
					if (lat == 1.7e+308) {
						FError = 100;
						unprojectPost(ref _coords, 0, 0);
						return;
					}
				}
				else {
					lat = 2 * Math.Atan( Math.Pow( Q_c / Q_rho, 1 / Q_n ) ) - DtConsts.HalfPiPa;
				}
				// Dividing by Q_n reverses the angle scaling done in Project3D_Ref.
				l = Math.Atan2( x, y ) / Q_n;
			}
			else  {
				// A zero radius is the cone apex, which maps back to the pole on the side given by
				// the sign of Q_n.
				l = 0;
				if (Q_n > 0) lat = DtConsts.HalfPiPa; else lat = -DtConsts.HalfPiPa;
			}
			unprojectPost(ref _coords, l, lat );
		}

		/* (INHERITED)
		 * Access meta class.
		 * <returns>
		 * Meta class.
		 * </returns>
		 */
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_CSProjLambertConformalConic.MetaClass.Instance;
		}

		#endregion DRAROVEL_CSProjAbstract

		#region Nested Types
		/// <summary>
		/// Meta class.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto )]
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass {
			static internal readonly MetaClass fInstance = new MetaClass();
			/// <summary>
			/// Public object constructor.
			/// </summary>
			public MetaClass() { }

			/// <summary>
			///  Singleton.
			/// </summary>
			public static MetaClass Instance {
				get {
					return fInstance;
				}
			}

			/// <summary>
			/// Returns object type.
			/// </summary>
			public override Type ActualType {
				get {
					return typeof( DRAROVEL_CSProjLambertConformalConic );
				}
			}
			
			/// <inheritdoc/>
			public override object @new( int _epsg, String _wkt ) {
				return new DRAROVEL_CSProjLambertConformalConic( _epsg, _wkt );
			}
	}	
	#endregion
	}
#pragma warning restore 1591
}
