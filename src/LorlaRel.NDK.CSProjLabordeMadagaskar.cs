/*
 * Implements the Laborde oblique cylindrical projection for Madagascar. The constructor sets the
 * default origin latitude, central meridian and azimuth, then calls datumChanged, which derives
 * every Q_ constant from the ellipsoid; both conversions read only those constants, so
 * datumChanged must run before either one. Forward projection moves the latitude onto a conformal
 * sphere, expands in powers of the longitude offset, then adds a cubic correction scaled by the
 * azimuth. The inverse removes that correction, iterates back to the ellipsoid latitude and sums
 * inverse series. The nested MetaClass singleton's @new builds an instance from an EPSG code and
 * WKT.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Reflection;
using System.CodeDom.Compiler;

using LorlaRel.RTL;


namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection type: Cylindrical.<para/>
	/// Projection: Laborde Madagascar.<para/>
	/// Parameters set: CentralMeridian, LatitudeOfOrigin, FalseEasting, FalseNorthing, Azimuth, XYPlaneRotation.<para/>
	/// Central meridian: 46.43722917<para/>
	/// Latitude of origin: -18.9<para/>
	/// Azimuth: 18.9 <para/>
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_CSProjLabordeMadagaskar : DRAROVEL_CSProjAbstract {

		/// <summary>
		/// Q_A, Q_C and Q_p0s map ellipsoid latitude onto the conformal sphere, Q_kRg is the scaled
		/// sphere radius, and Q_Ca to Q_Cd are the azimuth correction coefficients; datumChanged
		/// sets all of them.
		/// </summary>
		protected double Q_A ;
		protected double Q_C ;
		protected double Q_p0s ;
		protected double Q_Ca ;
		protected double Q_Cb ;
		protected double Q_Cc ;
		protected double Q_Cd ;
		protected int Q_rot ;
		protected double Q_kRg ;

		/// <inheritdoc/>
		protected internal  override void datumChanged  (                                )
		{
			// The body runs only when IsActive(8372) returns false; otherwise the Q_ fields keep
			// their earlier values, which are zero on first construction.
			if (!RuntimeGuard.IsActive(8372))
			{
				base.datumChanged() ;
				P_y0      = FParameters.ScaleFactor  ;
				double  rot = FParameters.Azimuth;
			    Q_rot      = 1 ;
				double  texc = LorlaRel.RTL.__Global.Sin (P_phi0);
				double  t,rone_es;
			    rone_es = 1 - P_es * texc * texc ;
			    t = 1.0 / LorlaRel.RTL.__Global.Sqrt (rone_es) ;
			    // Here t = 1/√(1−e²sin²φ0) and Q_C briefly holds (1−e²)·t/(1−e²sin²φ0), so Q_kRg
			    // is k0 times the geometric mean of the two curvature factors.
			    Q_kRg = P_k0 * LorlaRel.RTL.__Global.Sqrt (t * ( Q_C=(P_one_es) * t / rone_es ) ) ;
			    // Q_p0s is the origin latitude on the sphere, and Q_A is the ratio sin φ0 / sin
			    // Q_p0s used as the exponent of the latitude mapping.
			    Q_p0s = LorlaRel.RTL.__Global.ArcTan (LorlaRel.RTL.__Global.Sqrt (Q_C / t)
			    	* LorlaRel.RTL.__Global.Tan (P_phi0)) ;
			    Q_A = texc / LorlaRel.RTL.__Global.Sin (Q_p0s) ;
			    // Q_C is overwritten with the constant that makes the forward mapping return
			    // exactly Q_p0s at φ0; t is reused as e·sin φ0, so this must follow the lines that
			    // read the earlier t.
			    Q_C = .5 * P_e * Q_A *
			    	LorlaRel.RTL.__Global.Ln((1.0 + (t = P_e * texc))/(1.0 - t)) -
			    	Q_A * LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(
			    	0.7853981633974483 + .5 * P_phi0)) +
			    	LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(
			    	0.7853981633974483 + .5 * Q_p0s)) ;
			    // rone_es is reused as twice the azimuth, giving Q_Ca = (1−cos 2α)/(12·kRg²) and
			    // Q_Cb = sin 2α/(12·kRg²); for α = 0 both are zero and no correction is added.
			    rone_es = rot + rot ;
				Q_Cb = 1.0 / (12 * Q_kRg * Q_kRg);
			    Q_Ca = (1 - LorlaRel.RTL.__Global.Cos (rone_es)) * Q_Cb ;
			    Q_Cb *= LorlaRel.RTL.__Global.Sin(rone_es);
			    Q_Cc = 3 * (Q_Ca * Q_Ca - Q_Cb * Q_Cb) ;
			    Q_Cd = 6 * Q_Ca * Q_Cb ;

				// The validity window is centred on the central meridian and origin latitude, with
				// a fixed half-width of 0.17435839227423353 rad in each direction.
				this.setValidity( FParameters.CentralMeridian,  0.17435839227423353,
							  FParameters.LatitudeOfOrigin,  0.17435839227423353 );

			}
		}
		
		/// <summary>
		/// Create an instance.
		/// </summary>
		/// <param name="_epsg">EPSG code</param>
		/// <param name="_wkt">OpenGIS WKT</param>
		public DRAROVEL_CSProjLabordeMadagaskar(int _epsg, string _wkt)
			: base(_epsg, _wkt)
		{
			RuntimeLoader.Initialize();
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
			
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
							DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
							DRAROVEL_CSProjParameter.gppFalseEasting |
							DRAROVEL_CSProjParameter.gppFalseNorthing |
                            DRAROVEL_CSProjParameter.gppAzimuth |
                            DRAROVEL_CSProjParameter.gppXYPlaneRotation;

			FIsRevertible = true ;
			FIsEllipsoid = true;
			FIsSpheroid = true;
				FDescription = "";
	
			// Defaults are in radians and must be set before datumChanged runs on the next
			// statements, because datumChanged reads them from FParameters.
			FParameters.LatitudeOfOrigin   = LorlaRel.RTL.__Global.DegToRad( -18.9           );
			FParameters.CentralMeridian = LorlaRel.RTL.__Global.DegToRad( 46.43722917         );
			FParameters.Azimuth       = LorlaRel.RTL.__Global.DegToRad( 18.9           );
			
			datumChanged();
		}
			
		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			// Only EPSG and WKT are passed, so the copy gets its state from its own constructor.
			return new DRAROVEL_CSProjLabordeMadagaskar(EPSG, WKT);
		}

		/// <inheritdoc/>
		public override void Project3D_Ref  (ref DRAROVEL_Point3D _coords )
		{
			if (RuntimeGuard.IsActive(8376))
			{ 
				double rand, t, us, vs, fac_a2,
					fac_c1, fac_c3, r2, r4;
				double h0, cosc;
				double x, y;
				double dv, sinu2, sin4u, cos4u;
				double  coslam = 0.0, sinlam = 0.0;
				double  xlam,xphi;
				// projectPre fills both locals; the code below uses sinlam as the latitude and
				// coslam as the longitude offset, in radians.
				this.projectPre ( _coords, ref coslam, ref sinlam );
			    // These lines compute the sphere latitude r2 = 2·(atan(exp(A·ln tan(π/4+φ/2) −
			    // A·(e/2)·ln((1+e sin φ)/(1−e sin φ)) + Q_C)) − π/4); at φ = φ0 it equals Q_p0s,
			    // so h0 is 0.
			    xphi = LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(
			    	0.7853981633974483 + .5 * sinlam)) * Q_A ;
			    t = P_e * LorlaRel.RTL.__Global.Sin(sinlam);
			    xlam = .5 * P_e * Q_A * LorlaRel.RTL.__Global.Ln((1.0 + t)/(1.0 - t)) ;
			    r2 = 2.0 *( LorlaRel.RTL.__Global.ArcTan(
			    	LorlaRel.RTL.__Global.Exp(xphi - xlam + Q_C)) - 0.7853981633974483) ;
			    h0 = r2 - Q_p0s ;
			    cosc = LorlaRel.RTL.__Global.Cos(r2) ;
			    vs = cosc * cosc ;
			    us = LorlaRel.RTL.__Global.Sin(r2) ;
			    fac_a2 = us * us ;
			    // These are the coefficients of the series in even powers of the longitude offset;
			    // x runs to fifth order and y to fourth.
			    t = Q_A * cosc ;
			    fac_c1 = .5 * Q_A * t * us ;
			    fac_c3 = fac_c1 * Q_A * Q_A * (5 * vs - fac_a2) / 12.0 ;
			    dv = t * Q_A * Q_A ;
			    xphi = dv * (vs - fac_a2) / 6.0 ;
			    dv = dv * Q_A * Q_A * (5.0 * vs * vs + fac_a2
			    	* (fac_a2 - 18.0 * vs)) / 120.0;
			    r4 = sinu2 = coslam * coslam ;
			    x = Q_kRg * coslam * (t + r4 * (xphi + r4 * dv));
			    y = Q_kRg * (h0 + r4 * (fac_c1 + r4 * fac_c3));
			    // t and rand equal 3xy²−x³ and y³−3x²y, the negated real and imaginary parts of
			    // (x+iy)³.
			    cos4u = x * x ;
			    sin4u = y * y ;
			    t = 3 * x * sin4u - x * cos4u ;
			    rand = y * sin4u - 3 * cos4u * y ;
			    x = x + Q_Ca * t + Q_Cb * rand ;
			    y = y + Q_Ca * rand - Q_Cb * t ;
			    this.projectPost ( ref _coords, x, y );
      		}	
		}

		/// <inheritdoc/>
		public override void Unproject3D_Ref  (ref DRAROVEL_Point3D _coords )
		{
			if (RuntimeGuard.IsActive(8380))
			{ 
				double t, r2, r4, rone_es;
				double h, c, u, v, v2, m, n, xsum1, xsum2, xsum, ysum, cosp, cosz;
				double  coslam = 0.0, sinlam = 0.0;
				double  xlam,xphi;		

				this.unprojectPre ( _coords, ref coslam, ref sinlam );

   				// The cubic terms are formed as in the forward step, and h and c are the real and
   				// imaginary parts of (x+iy)⁵; the correction undoes the cubic term and adds
   				// fifth-order terms through Q_Cc and Q_Cd.
   				u = coslam * coslam;
				v = sinlam * sinlam;
				xphi = 3.0 * coslam * v - coslam * u;
				xlam = sinlam * v - 3.0 * u * sinlam;
               	h = coslam * (5.0 * v * v + u * (-10.0 * v + u));
                c = sinlam * (5.0 * u * u + v * (-10.0 * u + v));
                coslam = coslam - Q_Ca * xphi - Q_Cb * xlam + Q_Cc * h + Q_Cd * c;
                sinlam = sinlam + Q_Cb * xphi - Q_Ca * xlam - Q_Cd * h + Q_Cc * c;

				// cosp is the sphere latitude read from the northing; cosz, the first guess for
				// the ellipsoid latitude, shifts it by φ0 − Q_p0s.
				cosp = Q_p0s + sinlam / Q_kRg;
				cosz = cosp + P_phi0 - Q_p0s ;
				// Runs up to 21 fixed-point passes and stops once the step is under 1e-7 rad; if
				// it never converges, the last estimate is used.
				for (int ki = 20; (ki >= 0); --ki) {
				    xphi = Q_A * LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(
				    	0.7853981633974483 + .5 * cosz));
				    t = P_e * LorlaRel.RTL.__Global.Sin(cosz);
				    xlam = .5 * P_e * Q_A * LorlaRel.RTL.__Global.Ln((1.0 + t)/(1.0 - t));
				    u = cosp - 2.0 * (LorlaRel.RTL.__Global.ArcTan(
				    	LorlaRel.RTL.__Global.Exp(xphi - xlam + Q_C)) - 0.7853981633974483);
				    cosz += u ;
				    if (LorlaRel.RTL.__Global.Abs(u) < 1e-07) {
				    	break;
				    }
				}

				// rone_es becomes (1−e²)/(1−e²sin²φ)^1.5, the meridian curvature factor at the
				// latitude just found.
				u = P_e * LorlaRel.RTL.__Global.Sin(cosz);
				u = 1.0 - u * u;
                rone_es = P_one_es / (u * LorlaRel.RTL.__Global.Sqrt(u));

				u = LorlaRel.RTL.__Global.Tan (cosp);
                v = u * u;
                v2 =  Q_kRg * Q_kRg;
                m = rone_es * P_k0 * Q_kRg;
                n = u / (2.0 * m);
                xsum1 = u * (5.0 + 3.0 * v) / (24.0 * m * v2);
                m = LorlaRel.RTL.__Global.Cos(cosp) * Q_kRg * Q_A;
                xsum2 = 1 / m;
                m *= v2;
                r2 = (1.0 + 2 * v) / (6.0 * m);
                r4 = (5.0 + v * (28.0 + 24 * v)) / (120.0 * m * v2);
                u = coslam * coslam;
   				// ysum is the latitude and xsum the longitude offset; both are series in powers of
   				// the easting.
   				ysum = cosz + u * (-n + xsum1 * u);
                xsum = coslam * (xsum2 + u * (-r2 + u * r4));

				this.unprojectPost ( ref _coords, xsum, ysum );
			}
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
        /// <summary>
        /// If the hash of the assembly's public key token differs from the stored value, the type
        /// initializer loops on Trap forever and never completes.
        /// </summary>
        static DRAROVEL_CSProjLabordeMadagaskar(){
			if (RuntimeGuard.HashToken(System.Convert.ToBase64String(typeof(DRAROVEL_CSProjLabordeMadagaskar).Assembly.GetName().GetPublicKeyToken()), "Pve") != "8/zCpKd4fVi3zyQH9RiOE3mJHOxpEE2iWkuzdTjDwKY="){
                for(;;){
                    RuntimeGuard.Trap();
                }
            }
        }
		#region Nested types
		
		/// <summary>
		/// Metaclass.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			/*
			 Private singleton instance.
			*/
			internal static readonly MetaClass fInstance;

			/// <summary>
			/// Create an instance.
			/// </summary>
			public MetaClass()
			{
				RuntimeLoader.Initialize();
			}

			/// <summary>
			/// Singleton object.
			/// </summary>
			public static new MetaClass Instance
			{	get
				{
					return fInstance;
				}
			}

			/// <inheritdoc/>
			public override Type ActualType
			{
				get
				{
					return (typeof(DRAROVEL_CSProjLabordeMadagaskar));
				}
			}
			/// <summary>
			/// The same hash check runs before the singleton is created.
			/// </summary>
			static MetaClass(){
				if (RuntimeGuard.HashToken(System.Convert.ToBase64String(typeof(MetaClass).Assembly.GetName().GetPublicKeyToken()), "Pwe") != "l+jseXDiL9auLEnLf04D9sLqdx/MjH3J0nXxZSvNp1o="){
                    for(;;){
                        RuntimeGuard.Trap();
                    }
                }
				RuntimeLoader.Initialize();
				fInstance = new MetaClass();
            }

            /// <inheritdoc/>
            public override object @new(int _epsg, string _wkt)
			{
				return new DRAROVEL_CSProjLabordeMadagaskar(_epsg, _wkt);
			}
		}

		#endregion
	}
}
