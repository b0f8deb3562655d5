/*
 * Implements a conic projection for ellipsoid and sphere. Geodetic coordinates are mapped to a
 * sphere through Q_alph, Q_k1 and the eccentricity, tilted into an oblique frame by the azimuth
 * Q_am, then placed on a cone with exponent Q_n and reference radius Q_ro0. datumChanged fills
 * every Q_ field from FParameters and must run before Project3D_Ref or Unproject3D_Ref. All three
 * set FError 101 and stop when Q_phi1 is zero. Output is either scaled and rotated in the plane
 * or, when Q_mod is set, corrected by a fixed polynomial, and Q_north flips both axes. The inverse
 * reverses these steps and ends with a fixed-point latitude iteration.
 */
using System ;

namespace LorlaRel.NDK {

	//==============================================================================
	//  DRAROVEL_CSProjKrovak
	//==============================================================================

	/// <summary>
	///  Units supported classes available via <see cref="M:LorlaRel.NDK.DRAROVEL_CSFactory.ByEPSG(System.Int32)">DRAROVEL_CSFactory.ByEPSG</see> and <see cref="M:LorlaRel.NDK.DRAROVEL_CSFactory.ByWKT(System.String)">DRAROVEL_CSFactory.ByWKT</see> factory methods.
	/// </summary>
	public partial class DRAROVEL_CSProjKrovak : DRAROVEL_CSProjAbstract {
		//==============================================================================

		protected double Q_phi1 ;
		/// <summary>
		/// Angles copied from FParameters in datumChanged: Q_phi1 is the pseudo standard parallel,
		/// Q_am the azimuth, and Q_lonc and Q_phic the centre.
		/// </summary>
		protected double Q_am ;
		protected double Q_lonc ;
		protected double Q_phic ;
		protected double Q_k1 ;
		/// <summary>
		/// Q_kx and Q_ky scale the cone coordinates; Q_sinrot and Q_cosrot hold the XY plane
		/// rotation.
		/// </summary>
		protected double Q_kx ;
		protected double Q_ky ;
		protected double Q_sinrot ;
		protected double Q_cosrot ;
		/// <summary>
		/// Sphere-mapping constants set in datumChanged; on a sphere (P_e = 0) they reduce to
		/// Q_alph = 1, Q_u0 = Q_phic, Q_g = 1, Q_k1 = 1 and Q_n0 = 1.
		/// </summary>
		protected double Q_alph ;
		protected double Q_sinam ;
		protected double Q_cosam ;
		protected double Q_sinphic ;
		protected double Q_cosphic ;
		protected double Q_u0 ;
		protected double Q_g ;
		protected double Q_n0 ;
		/// <summary>
		/// Q_n = sin(Q_phi1) is the cone exponent; Q_ro0 is the cone radius at the pseudo standard
		/// parallel.
		/// </summary>
		protected double Q_n ;
		protected double Q_ro0 ;
		/// <summary>
		/// Q_north negates the output axes and Q_mod selects the polynomial correction;
		/// datumChanged resets both to false.
		/// </summary>
		protected bool Q_north ;
		protected bool Q_mod ;

		/// <summary>
		/// Fixed offsets subtracted before the correction polynomial is evaluated in the Q_mod
		/// branches.
		/// </summary>
		protected const double Q_X0 = 1089000 ;
		protected const double Q_Y0 = 654000 ;
		/// <summary>
		/// Coefficients of the correction polynomial; both directions evaluate the same snlmk and
		/// cslmk formulas.
		/// </summary>
		protected const double Q_C1 = 0.02946529277 ;
		protected const double Q_C2 = 0.02515965696 ;
		protected const double Q_C3 = 1.193845912e-07 ;
		protected const double Q_C4 = -4.668270147e-07 ;
		protected const double Q_C5 = 9.233980362e-12 ;
		protected const double Q_C6 = 1.523735715e-12 ;
		protected const double Q_C7 = 1.696780024e-18 ;
		protected const double Q_C8 = 4.408314235e-18 ;
		protected const double Q_C9 = -8.331083518e-24 ;
		protected const double Q_C10 = -3.689471323e-24 ;

		//==============================================================================

		/// <inheritdoc/>
		protected internal override void datumChanged() {
			base.datumChanged();

			// A zero scale would be a divisor in the inverse, so it is replaced by 1; negative
			// values pass through unchanged.
			if ( FParameters.XScale == 0 )
				FParameters.XScale = 1 ;
			if ( FParameters.YScale == 0 )
				FParameters.YScale = 1 ;

			// Both flags are cleared on every recompute.
			Q_north = false;
			Q_mod = false;

			// Defaults apply only when both values are zero; if either one is set, neither is
			// replaced.
			if ( (FParameters.PseudoStandardParallel_1 == 0) && (FParameters.Azimuth == 0) ) {
				FParameters.PseudoStandardParallel_1 = LorlaRel.RTL.__Global.DegToRad(78.5);
				FParameters.Azimuth = LorlaRel.RTL.__Global.DegToRad(30.28813975277778);
			}

			P_k0 = FParameters.ScaleFactor;
			Q_phi1 = FParameters.PseudoStandardParallel_1;
			Q_am = FParameters.Azimuth;
			Q_lonc = FParameters.LongitudeOfCenter;
			Q_phic = FParameters.LatitudeOfCenter;

			Q_kx = FParameters.XScale ;
			Q_ky = FParameters.YScale ;
			Q_sinrot = LorlaRel.RTL.__Global.Sin(FParameters.XYPlaneRotation) ;
			Q_cosrot = LorlaRel.RTL.__Global.Cos(FParameters.XYPlaneRotation) ;

			Q_sinam = Math.Sin(Q_am);
			Q_cosam = Math.Cos(Q_am);


			// Q_alph = sqrt(1 + e²·cos⁴(φc)/(1 − e²)) scales the longitude difference and is the
			// exponent linking ellipsoid latitude to sphere latitude.
			Q_alph = Math.Sqrt(1 + P_es * Math.Pow(Math.Cos(Q_phic), 4) / (1 - P_es));
			Q_sinphic = Math.Sin(Q_phic);
			Q_cosphic = Math.Cos(Q_phic);
			// Q_u0 and Q_g make Q_k1 map the centre latitude Q_phic exactly onto Q_u0 in the
			// forward psi formula, because esinlat at Q_phic equals Q_g.
			Q_u0 = Math.Asin(Q_sinphic / Q_alph);
			Q_g = Math.Pow((1 + P_e * Q_sinphic) / (1 - P_e * Q_sinphic), Q_alph * P_e * 0.5);

			Q_k1 = Math.Tan(Q_u0 / 2 + Math.PI / 4) / Math.Pow(Math.Tan(Q_phic / 2 + Math.PI / 4), Q_alph) * Q_g;
			Q_n0 = Math.Sqrt(1 - P_es) / (1 - P_es * Q_sinphic * Q_sinphic);
			Q_n = Math.Sin(Q_phi1);

			// Checked before Q_ro0 because tan(0) = 0 would be the divisor; setValidity is also
			// skipped on this error.
			if (Q_phi1 == 0) {
				FError = 101;
				return;
			}

			Q_ro0 = P_k0 * Q_n0 / Math.Tan(Q_phi1);
			// Validity is fixed at 17° and 49° with the given extent, whatever the centre
			// parameters are.
			setValidity( LorlaRel.RTL.__Global.DegToRad(17.0), 0.17435839227423353, 
						 LorlaRel.RTL.__Global.DegToRad(49.0), 0.17435839227423353);
		}
		//==============================================================================

		#region Overridden methods

			//=========================================================================
			// DRAROVEL_CSProjKrovak
			//=========================================================================
			public DRAROVEL_CSProjKrovak(int _epsg, string _wkt) : base(_epsg, _wkt) {
				FSubtype       = DRAROVEL_CSProjType.gisProjectionTypeConic ;
				FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting |
								 DRAROVEL_CSProjParameter.gppFalseNorthing |
								 DRAROVEL_CSProjParameter.gppScaleFactor |
								 DRAROVEL_CSProjParameter.gppLongitudeOfCenter |
								 DRAROVEL_CSProjParameter.gppLatitudeOfCenter |
								 DRAROVEL_CSProjParameter.gppAzimuth |
								 DRAROVEL_CSProjParameter.gppPseudoStandardParallel_1 |
								 DRAROVEL_CSProjParameter.gppXScale |
								 DRAROVEL_CSProjParameter.gppYScale |
								 DRAROVEL_CSProjParameter.gppXYPlaneRotation ;
				FIsRevertible  = true ;
				FIsEllipsoid   = true ;
				FIsSpheroid    = true ;
				FDescription   = "" ;
				datumChanged() ;
			}

			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract CreateCopy() {
				return new DRAROVEL_CSProjKrovak(EPSG, WKT);
			}
			//=========================================================================
			/// <inheritdoc/>
			public override void Project3D_Ref(ref DRAROVEL_Point3D _coords) {
				double esinlat, sinlat, psi, lm;
				double sinpsi = 0;
				double cospsi = 0;
				double delta, xdel, inc, ydelta, xc, yc, xda, yda, cpjk, spjk, chpk, shpk, snlmk, cslmk;
				double Lon = 0;
				double Lat = 0;

				// Guards against a failed datumChanged, since Q_ro0 was never computed when Q_phi1
				// is 0.
				if (Q_phi1 == 0) {
					FError = 101;
					return;
				}

				projectPre(_coords, ref Lon, ref Lat);

				sinlat = Math.Sin(Lat);
				// esinlat and psi map the latitude onto the sphere; on a sphere esinlat = 1 and
				// Q_k1 = 1, so psi = 2·(atan(tan(Lat/2 + π/4)) − π/4) = Lat.
				esinlat = Math.Pow((1 + P_e * sinlat) / (1 - P_e * sinlat), Q_alph * P_e * 0.5);
				psi = 2 * (Math.Atan(Q_k1 * Math.Pow(Math.Tan(Lat / 2 + Math.PI / 4), Q_alph) / esinlat) - Math.PI / 4);
				LorlaRel.RTL.__Global.SinCos(psi, ref sinpsi, ref cospsi);
				// The longitude difference is taken as centre minus point and scaled by Q_alph;
				// the inverse undoes it with Q_lonc − h/Q_alph.
				lm = Q_alph * (Q_lonc - Lon);
				// delta and xdel are latitude and longitude in the frame tilted by the azimuth
				// Q_am; inc = Q_n·xdel is the angle on the cone.
				delta = Math.Asin(Q_cosam * sinpsi + Q_sinam * cospsi * Math.Cos(lm));
				xdel = Math.Asin(cospsi * Math.Sin(lm) / Math.Cos(delta));
				inc = Q_n * xdel;

				// Cone radius ρ = Q_ro0·(tan(φ1/2 + π/4)/tan(δ/2 + π/4))^Q_n; at delta = Q_phi1 it
				// equals Q_ro0.
				ydelta = Q_ro0 * Math.Pow(Math.Tan(Q_phi1 / 2 + Math.PI / 4), Q_n) / Math.Pow(Math.Tan(delta / 2 + Math.PI / 4), Q_n);
				xc = ydelta * Math.Cos(inc) * Q_kx;
				yc = ydelta * Math.Sin(inc) * Q_ky;

				double x, y;

				// For Q_mod, coordinates are multiplied by P_a, shifted by Q_X0 and Q_Y0,
				// corrected by the polynomial and divided by P_a again. The axes cross: x comes
				// from the yc side and y from the xc side.
				if (Q_mod)
				{
					xda = xc * P_a;
					yda = yc * P_a;
					cpjk = xda - Q_X0;
					spjk = yda - Q_Y0;
					chpk = cpjk * cpjk;
					shpk = spjk * spjk;
					snlmk = Q_C1 + Q_C3 * cpjk - Q_C4 * spjk - 2 * Q_C6 * cpjk * spjk + Q_C5 * (chpk - shpk) + Q_C7 * cpjk * (chpk - 3 * shpk) - Q_C8 * spjk * (3 * chpk - shpk) + 4 * Q_C9 * cpjk * spjk * (chpk - shpk) + Q_C10 * (chpk * chpk + shpk * shpk - 6 * chpk * shpk);
					cslmk = Q_C2 + Q_C3 * spjk + Q_C4 * cpjk + 2 * Q_C5 * cpjk * spjk + Q_C6 * (chpk - shpk) + Q_C8 * cpjk * (chpk - 3 * shpk) + Q_C7 * spjk * (3 * chpk - shpk) - 4 * Q_C10 * cpjk * spjk * (chpk - shpk) + Q_C9 * (chpk * chpk + shpk * shpk - 6 * chpk * shpk);
					x = (yda - cslmk) / P_a;
					y = (xda - snlmk) / P_a;
				}
				else 
				{
					// Otherwise the cone coordinates are rotated by XYPlaneRotation;
					// Unproject3D_Ref applies the opposite rotation.
					y = yc * Q_cosrot + xc * Q_sinrot;
					x = xc * Q_cosrot - yc * Q_sinrot;
				}

				projectPost( ref _coords, x, y );

				// The flip runs after projectPost, so it negates the full result projectPost wrote
				// into _coords.
				if (Q_north)
				{
					_coords.X = -_coords.X ;
					_coords.Y = -_coords.Y ;
				}
			}
			//=========================================================================
			/// <inheritdoc/>
			public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords) {
				double tmp, l, h;
				double sinphi = 0;
				double cosphi = 0;
				double cx, u, d, r, lat, c, tanphi;
				int i;
				double xdsp, ydsp, locy, locx, cpjk, spjk, chpk, shpk, snlmk, cslmk, lon, cy;
				double x_1 = 0;
				double y_1 = 0;

				if (Q_phi1 == 0) {
					FError = 101 ;
					return;
				}

				// The forward flip is undone first, because it was the last forward step.
				if (Q_north) {
					_coords.X = -_coords.X ;
					_coords.Y = -_coords.Y ;
				}

				// The Q_mod reversal works on raw coordinates, removing P_x0, P_y0 and the fixed
				// origin before unprojectPre runs, and crosses the axes as the forward branch
				// does.
				if (Q_mod) {
					locy = _coords.Y;
					locx = _coords.X;
					cpjk = locy - P_x0 - Q_X0;
					spjk = locx - P_y0 - Q_Y0;
					chpk = cpjk * cpjk;
					shpk = spjk * spjk;
					snlmk = Q_C1 + Q_C3 * cpjk - Q_C4 * spjk - 2 * Q_C6 * cpjk * spjk + Q_C5 * (chpk - shpk) + Q_C7 * cpjk * (chpk - 3 * shpk) - Q_C8 * spjk * (3 * chpk - shpk) + 4 * Q_C9 * cpjk * spjk * (chpk - shpk) + Q_C10 * (chpk * chpk + shpk * shpk - 6 * chpk * shpk);
					cslmk = Q_C2 + Q_C3 * spjk + Q_C4 * cpjk + 2 * Q_C5 * cpjk * spjk + Q_C6 * (chpk - shpk) + Q_C8 * cpjk * (chpk - 3 * shpk) + Q_C7 * spjk * (3 * chpk - shpk) - 4 * Q_C10 * cpjk * spjk * (chpk - shpk) + Q_C9 * (chpk * chpk + shpk * shpk - 6 * chpk * shpk);
					_coords.X = locy + snlmk;
					_coords.Y = locx + cslmk;
				}

				unprojectPre( _coords, ref x_1, ref y_1) ;

				// Undoes the plane rotation and divides by kx and ky to reverse the forward scaling.
				xdsp = (x_1 * Q_cosrot + y_1 * Q_sinrot) / Q_kx;
				ydsp = (y_1 * Q_cosrot - x_1 * Q_sinrot) / Q_ky;

				x_1 = xdsp;
				y_1 = ydsp; 

				// After the swap, r is the forward radius ρ, and d divided by Q_n = sin(Q_phi1)
				// recovers xdel, here named u.
				tmp = x_1;
				x_1 = y_1;
				y_1 = tmp;

				r = Math.Sqrt(x_1 * x_1 + y_1 * y_1);
				d = LorlaRel.RTL.__Global.ArcTan2(x_1, y_1);
				u = d / Math.Sin(Q_phi1);

				// Solves the radius formula for delta: tan(δ/2 + π/4) = (Q_ro0/r)^(1/Q_n)·tan(φ1/2
				// + π/4).
				cx = 2 * (Math.Atan(Math.Pow((Q_ro0 / r), 1 / Q_n) * Math.Tan(Q_phi1 * 0.5 + Math.PI / 4)) - Math.PI / 4) ;
				LorlaRel.RTL.__Global.SinCos(cx, ref sinphi, ref cosphi) ;
				// l and h undo the azimuth tilt, giving the sphere latitude and the scaled
				// longitude difference.
				l = Math.Asin(Q_cosam * sinphi - Q_sinam * cosphi * Math.Cos(u));
				h = Math.Asin((cosphi * Math.Sin(u)) / Math.Cos(l));
				lon = Q_lonc - (h / Q_alph);

				lat = l;
				// tanphi holds the sphere-side term of the latitude formula; the loop below seeks
				// the latitude whose eccentricity term matches it, starting from l.
				tanphi = Math.Pow(Q_k1, -1 / Q_alph) * Math.Pow(Math.Tan(l / 2 + Math.PI / 4), 1 / Q_alph);

				cy = 0d ;
				// Fixed-point iteration of at most 10 passes, stopping when successive latitudes
				// differ by less than 1e-12 rad. On a sphere c = 0 and tanphi = tan(l/2 + π/4), so
				// cy equals l on the first pass.
				i = 10;
				while (i > 0) {
					i--;
					c = P_e * Math.Sin(lat);
					cy = 2 * (Math.Atan(tanphi * Math.Pow((1 + c) / (1 - c), 0.5 * P_e)) - Math.PI / 4);

					if (Math.Abs(lat - cy) < 0.000000000001)
						break;

					lat = cy ;
				}

				// Non-convergence sets FError 100 and writes (0, 0) through unprojectPost instead
				// of a partial result.
				if (i == 0) {
					FError = 100 ;
					unprojectPost( ref _coords, 0, 0) ;
					return;
				}

				unprojectPost( ref _coords, lon, cy) ;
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
			// DRAROVEL_CSProjKrovak
			//=========================================================================
			public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass {
				internal static readonly MetaClass fInstance = new MetaClass();

				public static MetaClass Instance {
					get { return fInstance; }
				}

				public override Type ActualType {
					 get { return typeof( LorlaRel.NDK.DRAROVEL_CSProjKrovak ); } 
				}

				public override object @new( int _epsg, string _wkt ) {
					return new DRAROVEL_CSProjKrovak( _epsg, _wkt ) ;
				}
			}

			//=========================================================================

			#endregion statics

		//==============================================================================
	}
}
