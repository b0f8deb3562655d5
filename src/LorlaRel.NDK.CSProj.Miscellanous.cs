/*
 * Implements a spherical equal-area projection whose shape is set by two scale factors and a plane
 * rotation. datumChanged validates the scales and caches their reciprocals, halves and doubles,
 * plus the sine and cosine of P_phi0. Project3D_Ref and Unproject3D_Ref read only these caches, so
 * datumChanged must run after any parameter change and before projecting. Forward, a point's
 * azimuth and angular distance from the centre are split into two angles that are scaled into x
 * and y. The inverse undoes each step in reverse order.
 */
using System ;

namespace LorlaRel.NDK {

	//==============================================================================
	//  DRAROVEL_CSProjOblatedEqualArea
	//==============================================================================

	/// <summary>
	///  Units supported classes available via <see cref="M:LorlaRel.NDK.DRAROVEL_CSFactory.ByEPSG(System.Int32)">DRAROVEL_CSFactory.ByEPSG</see> and <see cref="M:LorlaRel.NDK.DRAROVEL_CSFactory.ByWKT(System.String)">DRAROVEL_CSFactory.ByWKT</see> factory methods.
	/// </summary>
	public class DRAROVEL_CSProjOblatedEqualArea : DRAROVEL_CSProjAbstract {
		//==============================================================================

		protected double Q_theta ;
		/// <summary>
		/// Q_m and Q_n are the x and y scale parameters; Q_theta is the plane rotation, added to
		/// the azimuth forward and subtracted in the inverse.
		/// </summary>
		protected double Q_m ;
		protected double Q_n ;
		/// <summary>
		/// Cached derived values: Q_two_r_* = 2/scale, Q_r* = 1/scale, Q_h* = scale/2; for example,
		/// a scale of 2 gives 1, 0.5 and 1.
		/// </summary>
		protected double Q_two_r_m ;
		protected double Q_two_r_n ;
		protected double Q_rm ;
		protected double Q_rn ;
		protected double Q_hm ;
		protected double Q_hn ;
		/// <summary>
		/// Cosine and sine of P_phi0, the latitude from which azimuth and distance are measured.
		/// </summary>
		protected double Q_cp0 ;
		protected double Q_sp0 ;

		//==============================================================================

		/// <inheritdoc/>
		protected internal override void datumChanged() {
			// The base refresh runs first; everything below is then recomputed from FParameters.
			base.datumChanged() ;

			Q_m = FParameters.XScale ;
			Q_n = FParameters.YScale ;
			Q_theta = FParameters.XYPlaneRotation ;

			// A zero or negative scale would break the reciprocals, so FError 101 is set and the
			// caches keep whatever they held before.
			if ( ( Q_m <= 0 ) || ( Q_n <= 0 ) ) {
				FError = 101 ;
				return ;
			}

			Q_sp0 = LorlaRel.RTL.__Global.Sin( P_phi0 ) ;
			Q_cp0 = LorlaRel.RTL.__Global.Cos( P_phi0 ) ;
			// With the default scales 1.33 and 2.27: Q_rm ≈ 0.7519, Q_two_r_m ≈ 1.5038, Q_hm =
			// 0.665, Q_rn ≈ 0.4405, Q_two_r_n ≈ 0.8811, Q_hn = 1.135.
			Q_rn = 1.0 / Q_n ;
			Q_rm = 1.0 / Q_m ;
			Q_two_r_n = 2 * Q_rn ;
			Q_two_r_m = 2 * Q_rm ;
			Q_hm = 0.5 * Q_m ;
			Q_hn = 0.5 * Q_n ;

			// The validity area is centred on CentralMeridian and LatitudeOfOrigin, using the
			// fixed extents passed here.
			setValidity( FParameters.CentralMeridian, 1.570621793869697,
						 FParameters.LatitudeOfOrigin, 0.785223630472249,
						 -1.570621793869697, 1.570621793869697 ) ;
		}
		//==============================================================================

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">EPSG code</param>
		/// <param name="_wkt">WKT definition</param>
		public DRAROVEL_CSProjOblatedEqualArea( int _epsg, string _wkt )
			: base(_epsg, _wkt) {
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

			// Accepts the centre, false offsets, both scales and the rotation; there are no
			// ellipsoid-specific parameters, matching the sphere-only flags below.
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
							 DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
							 DRAROVEL_CSProjParameter.gppFalseEasting |
							 DRAROVEL_CSProjParameter.gppFalseNorthing |
							 DRAROVEL_CSProjParameter.gppXScale |
							 DRAROVEL_CSProjParameter.gppYScale |
							 DRAROVEL_CSProjParameter.gppXYPlaneRotation
							;

			FIsRevertible = true;
			FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";

			//defaults
			FParameters.CentralMeridian = LorlaRel.RTL.__Global.DegToRad(-95);
			// Defaults: centre at −95° and 48°, scales 1.33 and 2.27, rotation 13.95°; all angles
			// are stored in radians.
			FParameters.LatitudeOfOrigin = LorlaRel.RTL.__Global.DegToRad(48);
			FParameters.XScale = 1.33;
			FParameters.YScale = 2.27;
			FParameters.XYPlaneRotation = LorlaRel.RTL.__Global.DegToRad(13.95);

			// Derived caches are filled here once; later parameter changes need another
			// datumChanged call.
			datumChanged() ;
		}
		//==============================================================================

		#region Overridden methods

			//=========================================================================
			// DRAROVEL_CSProjOblatedEqualArea
			//=========================================================================
			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract CreateCopy() {
				return new DRAROVEL_CSProjOblatedEqualArea(EPSG, WKT);
			}
			//=========================================================================
			/// <inheritdoc/>
			public override void Project3D_Ref( ref DRAROVEL_Point3D _coords ) {
				double az, m_ang, n_ang, cosphi ;
				double sinlam = 0 ;
				double coslam = 0 ;
				double shz ;
				double lam = 0 ;
				double phi = 0 ;

				// projectPre supplies lam and phi, which the formulas below relate to the centre
				// through Q_sp0 and Q_cp0.
				projectPre( _coords, ref lam, ref phi ) ;

				cosphi = LorlaRel.RTL.__Global.Cos( phi ) ;
				LorlaRel.RTL.__Global.SinCos( lam, ref sinlam, ref coslam ) ;

				// Azimuth of the point as seen from the centre (spherical forward-azimuth
				// formula), then turned by Q_theta.
				az = utAatan2( cosphi * LorlaRel.RTL.__Global.Sin( lam ),
							   Q_cp0 * LorlaRel.RTL.__Global.Sin( phi ) - Q_sp0 * cosphi * coslam ) + Q_theta ;
				// Angular distance z from the centre comes from the spherical law of cosines, and
				// shz = sin(z/2). When lam is 0 and phi equals P_phi0, the cosine term is sin² +
				// cos² = 1, so z = 0, shz = 0 and x = y = 0.
				shz = LorlaRel.RTL.__Global.Sin( 0.5 * utAacos( Q_sp0 * LorlaRel.RTL.__Global.Sin( phi ) + Q_cp0 * cosphi * coslam ) ) ;
				// shz·sin(az) and shz·cos(az) become the angles m_ang and n_ang. n_ang carries the
				// factor cos(m_ang)/cos(2·m_ang/m) so the inverse can recover shz·cos(az) from it.
				m_ang = utAasin( shz * LorlaRel.RTL.__Global.Sin( az ) ) ;
				n_ang = utAasin( shz * LorlaRel.RTL.__Global.Cos( az ) * LorlaRel.RTL.__Global.Cos( m_ang ) /
								 LorlaRel.RTL.__Global.Cos( m_ang * Q_two_r_m ) ) ;

				double x ;
				// y = n·sin(2·n_ang/n) and x = m·sin(2·m_ang/m)·cos(n_ang)/cos(2·n_ang/n); the
				// inverse solves these in the opposite order, y first.
				double y = Q_n * LorlaRel.RTL.__Global.Sin( n_ang * Q_two_r_n ) ;
				x = Q_m * LorlaRel.RTL.__Global.Sin( m_ang * Q_two_r_m ) * LorlaRel.RTL.__Global.Cos( n_ang ) /
					LorlaRel.RTL.__Global.Cos( n_ang * Q_two_r_n ) ;

				projectPost( ref _coords, x, y ) ;
			}
			//=========================================================================
			/// <inheritdoc/>
			public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords ) {
				double n_ang, m_ang, xp, yp, z, az ;
				double sinz = 0 ;
				double cosz = 0 ;
				double cosaz, lam, phi ;
				double x = 0 ;
				double y = 0 ;

				unprojectPre( _coords, ref x, ref y ) ;

				// First inverts y = n·sin(2·n_ang/n), then solves x's formula for m_ang using that
				// n_ang; the order is forced because x depends on n_ang.
				n_ang = Q_hn * utAasin( y * Q_rn ) ;
				m_ang = Q_hm * utAasin( x * Q_rm * LorlaRel.RTL.__Global.Cos( n_ang * Q_two_r_n ) /
										LorlaRel.RTL.__Global.Cos( n_ang ) ) ;
				// xp and yp equal 2·shz·sin(az) and 2·shz·cos(az) from the forward pass, so their
				// hypot is 2·sin(z/2) and atan2 gives the rotated azimuth.
				xp = 2 * LorlaRel.RTL.__Global.Sin( m_ang ) ;
				yp = 2 * LorlaRel.RTL.__Global.Sin( n_ang ) * LorlaRel.RTL.__Global.Cos( m_ang * Q_two_r_m ) /
					 LorlaRel.RTL.__Global.Cos( m_ang ) ;
				az = utAatan2( xp, yp ) - Q_theta ;
				cosaz = LorlaRel.RTL.__Global.Cos( az ) ;
				// z is recovered from the half-angle sine; phi and lam then follow from the
				// spherical destination formulas measured from the centre.
				z = 2 * utAasin( 0.5 * LorlaRel.RTL.__Global.Hypot( xp, yp ) ) ;
				LorlaRel.RTL.__Global.SinCos( z, ref sinz, ref cosz ) ;
				phi = utAasin( Q_sp0 * cosz + Q_cp0 * sinz * cosaz ) ;
				lam = utAatan2( sinz * LorlaRel.RTL.__Global.Sin( az ), Q_cp0 * cosz - Q_sp0 * sinz * cosaz ) ;

				unprojectPost( ref _coords, lam, phi ) ;
			}
			//=========================================================================
			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() {
				return MetaClass.fInstance ;
			}
			//=========================================================================
			#endregion Overridden methods

		//==============================================================================

		#region Statics

			//=========================================================================
			// DRAROVEL_CSProjOblatedEqualArea
			//=========================================================================
			public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass {
				internal static readonly MetaClass fInstance = new MetaClass();

				public static MetaClass Instance {
					get { return fInstance; }
				}

				public override Type ActualType {
					 get { return typeof( LorlaRel.NDK.DRAROVEL_CSProjOblatedEqualArea ); } 
				}

				public override object @new( int _epsg, string _wkt ) {
					return new DRAROVEL_CSProjOblatedEqualArea( _epsg, _wkt ) ;
				}
			}

			//=========================================================================

			#endregion statics

		//==============================================================================
	}
}
