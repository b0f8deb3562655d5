/*
 * Implements a Landsat-style space oblique projection. datumChanged fixes a path and row and
 * checks them. It then sets P_lam0, Q_p22 and the angle alf, derives ellipsoid factors, and fills
 * the Fourier coefficients Q_b, Q_a2, Q_a4, Q_c1 and Q_c3 by weighted sampling through
 * accumulateSeries. Both conversions read these fields, so datumChanged must run first, as the
 * constructor ensures. Project3D_Ref solves iteratively for the transformed angle LAMDP and then
 * evaluates the series; Unproject3D_Ref iterates the series backwards before recovering longitude
 * and latitude. The nested MetaClass singleton's @new creates instances from an EPSG code and WKT.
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
	/// Projection: Landsat.<para/>
	/// Parameters set: CentralMeridian, LatitudeOfOrigin, FalseEasting, FalseNorthing.<para/>
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_CSProjLandsat : DRAROVEL_CSProjAbstract {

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
					return (typeof(DRAROVEL_CSProjLandsat));
				}
			}
			static MetaClass(){
				// If the public key token hash does not match, the type initializer loops on Trap
				// forever.
				if (RuntimeGuard.HashToken(System.Convert.ToBase64String(typeof(MetaClass).Assembly.GetName().GetPublicKeyToken()), "Pye") != "3MlqyblVitw9bVKq7quBgPorw4smaYM0Dr5ul1u7z7o="){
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
				return new DRAROVEL_CSProjLandsat(_epsg, _wkt);
			}
		}

		#endregion

		/// <summary>
		/// Q_b, Q_a2, Q_a4, Q_c1 and Q_c3 are series coefficients; Q_w, Q_q, Q_t, Q_u and Q_xj are
		/// ellipsoid factors; Q_sa and Q_ca are the sine and cosine of alf; Q_rlm to Q_rlm2 is the
		/// window accepted for LAMDP.
		/// </summary>
		internal double Q_a2 ;
		internal double Q_a4 ;
		internal double Q_b ;
		internal double Q_c1 ;
		internal double Q_c3 ;
		internal double Q_q ;
		internal double Q_t ;
		internal double Q_u ;
		internal double Q_w ;
		internal double Q_p22 ;
		internal double Q_sa ;
		internal double Q_ca ;
		internal double Q_xj ;
		internal double Q_rlm ;
		internal double Q_rlm2 ;
		
		/// <summary>
		/// The datum has been changed - prepare internal parameters.
		/// </summary>
		protected internal  override void datumChanged  (                                )
		{
			DRAROVEL_CSProjLandsat self = this ;
			// The body runs only when IsActive(8384) returns true.
			if (RuntimeGuard.IsActive(8384))
			{		
				base.datumChanged() ;
				// nPath and nRow are fixed locals, so the range checks pass and the path ≤ 3
				// branch is taken; row 150 gives P_lam0 = 2.2492058070450924 −
				// 0.025032610785576042·150 ≈ −1.50569 rad.
				int nPath=1;
			  	int nRow=150;
				
				// An out-of-range path or row sets FError to 101 and returns before any Q_ field
				// changes.
				if ((nPath <= 0) || (nPath > 5)) { 
					FError = 101 ;
					return;
				}
				int ti; 
				// The row limit is 251 for paths 1 to 3 and 233 for paths 4 and 5.
				if (nPath <= 3) { 
					ti=251;
				} else {
					ti=233;
				}

				if ((nRow <= 0) || (nRow > ti)) {
					FError = 101 ;
					return ;
				}
				double alf;
				if (nPath <= 3) { 
					P_lam0 = 2.2492058070450924 - 0.025032610785576042 * nRow;
					Q_p22   = 103.2669323;
					alf = 1.729481662386221;
				} else { 
					P_lam0 = 2.2567107228286685 - 0.026966460545835135 * nRow;
			  		Q_p22   = 98.8841202;
					alf = 1.7139133254584316;
				}
				// After the division by 1440, Q_p22 is the factor that multiplies the track angle
				// when LAMTP is formed in both conversions.
				Q_p22 /= 1440.0;
  
                Q_sa = LorlaRel.RTL.__Global.Sin(alf);
                Q_ca = LorlaRel.RTL.__Global.Cos(alf);
                // A cosine under 1e-10 in magnitude is replaced by +1e-10, even when it was
                // negative.
                if (LorlaRel.RTL.__Global.Abs(Q_ca) < 1e-10) Q_ca = 1e-10;
                double esc = P_es * Q_ca * Q_ca;
                double ess = P_es * Q_sa * Q_sa;
                Q_w = (1.0 - esc) * P_rone_es;
                Q_w = Q_w * Q_w - 1.0;
                Q_q = ess * P_rone_es;
                Q_t = ess * (2.0 - P_es) * P_rone_es * P_rone_es;
                Q_u = esc * P_rone_es;
                Q_xj = P_one_es * P_one_es * P_one_es;

                // Q_rlm2 is Q_rlm + 2π, so the accepted window for LAMDP is exactly one turn wide.
                Q_rlm = 1.6341348883592068 ;
                Q_rlm2 = Q_rlm + 6.283185307179586 ;
                // The coefficients are reset because accumulateSeries only adds to them; a second
                // datumChanged would otherwise double them.
                Q_c3 = 0.0;
                Q_c1 = Q_c3;
                Q_b = Q_c3;
                Q_a4 = Q_c3;
                Q_a2 = Q_c3;
                // Simpson weights at 9° spacing: 0° ×1, 9°, 27°, 45°, 63° and 81° ×4, 18°, 36°,
                // 54° and 72° ×2, and 90° ×1, for eleven samples; the +0.0001 limits keep the last
                // sample despite rounding.
                self.accumulateSeries (0.0, 1.0);
                alf = 9.0;
                do {   
                    self.accumulateSeries(alf, 4.0);
			  		alf += 18;
                } while (alf <= 81.0001);
                alf = 18.0;
                do {   
                    self.accumulateSeries(alf, 2.0);
			  		alf += 18;
                } while (alf <= 72.0001);
                self.accumulateSeries(90.0, 1.0);
                // These divisions scale each weighted sum into its final coefficient.
                Q_a2 /= 30.0 ;
                Q_a4 /= 60.0 ;
                Q_b  /= 30.0 ;
                Q_c1 /= 15.0 ;
                Q_c3 /= 45.0 ;
			}
		}
			

	  	/// <summary>
		/// Create an instance.
		/// </summary>
		/// <param name="_epsg">EPSG code</param>
		/// <param name="_wkt">OpenGIS WKT</param>
		public DRAROVEL_CSProjLandsat(int _epsg, string _wkt)
			: base(_epsg, _wkt)
		{
			RuntimeLoader.Initialize();
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
			
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
							DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
							DRAROVEL_CSProjParameter.gppFalseEasting |
							DRAROVEL_CSProjParameter.gppFalseNorthing ;

			FIsRevertible = true ;
			FIsEllipsoid = true;
			// datumChanged runs last, after FSubtype, FParametersSet and the flags are set.
			FIsSpheroid = false;
	  		FDescription = "California Aris Plots (TM and MSS)";
			
			datumChanged();
		}
			
		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			// Only EPSG and WKT are carried into the copy.
			DRAROVEL_CSProjLandsat __self = this ;
			DRAROVEL_CSProjAbstract projObj = new DRAROVEL_CSProjLandsat(__self.EPSG, __self.WKT);

			return projObj;
		}

		/// <inheritdoc/>
		public override void Project3D_Ref  (ref DRAROVEL_Point3D _coords )
		{
			const double HALFPI = 1.5707963267948966 ;
			const double S_POLE_TOL = 1e-07 ;

			DRAROVEL_CSProjLandsat __self = this ;
			if (RuntimeGuard.IsActive(8388))
			{ 
				double CONV = 1e-07 ;

				int NITER, L;
				double LAMTP = 0.0, LAMDP = 0.0, LAMPP, SAV, CL, M, B, TANPHI, LT,
						DEN, FAC, XI, EPS;
				double x, y;
				double  coslam = 0.0, sinlam = 0.0;
				__self.projectPre ( _coords, ref coslam, ref sinlam );
				// sinlam is used as the latitude and coslam as the longitude; the latitude is
				// clamped to ±π/2 before Tan.
				if (sinlam > HALFPI) { 
					sinlam = HALFPI;
				} else { 
					if (sinlam < -HALFPI) { 
						sinlam = -HALFPI;
					}
				}
				// The starting quadrant for LAMPP is π/2 in the north and 3π/2 in the south.
				if (sinlam >= 0) { 
					LAMPP = HALFPI ;
				} else { 
					LAMPP = 3 * HALFPI ;
				}
                TANPHI = LorlaRel.RTL.__Global.Tan(sinlam);

                L = 0;
                EPS = 0;
                // EPS stays 0, so the while condition never ends the loop; it exits only by break,
                // after three passes, at NITER 0, or once LAMDP lies inside the window; otherwise
                // it restarts from 5π/2 if LAMDP is below the window, or from π/2 if above.
                do {
                    SAV = LAMPP;
                    LAMTP = coslam + Q_p22 * LAMPP;  
                    CL = LorlaRel.RTL.__Global.Cos(LAMTP);
                    if (CL < 0) { 
                    	FAC = -HALFPI ;
                    } else { 
                    	FAC = HALFPI ;
                    }
                    // LT is the quadrant offset for atan: with LAMPP = π/2, FAC = π/2 gives LT = 0
                    // and FAC = −π/2 gives LT = π.
                    LT = LAMPP - LorlaRel.RTL.__Global.Sin(LAMPP) * FAC;

                    // This fixed-point iteration runs up to 51 times; LAMTP = λ + Q_p22·SAV, and
                    // it stops when |SAV| and |LAMDP| differ by less than 1e-7.
                    for (NITER = 50; NITER >= 0; --NITER) {
                        LAMTP = coslam + Q_p22 * SAV;
                        CL = LorlaRel.RTL.__Global.Cos(LAMTP);
                        if (LorlaRel.RTL.__Global.Abs(CL) < S_POLE_TOL) {
							LAMTP -= S_POLE_TOL;
                        }
                        M = (P_one_es * TANPHI * Q_sa + LorlaRel.RTL.__Global.Sin(LAMTP) * Q_ca) / CL;
                        LAMDP = LorlaRel.RTL.__Global.ArcTan(M) + LT;
                        if (LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs(SAV) - LorlaRel.RTL.__Global.Abs(LAMDP)) < CONV) break;
                        SAV = LAMDP;
                    }
                    L++;
                    if (NITER == 0 || L >= 3 ||
                        (LAMDP > Q_rlm && LAMDP < Q_rlm2)) break;
                    if (LAMDP <= Q_rlm) LAMPP = 5 * HALFPI ; else
                    if (LAMDP >= Q_rlm2) LAMPP = HALFPI ;
                } while (!(EPS > 0));
                // When NITER is 0, x and y are set to 1.7e308 as the result instead.
                if (NITER != 0) {
                    DEN = LorlaRel.RTL.__Global.Sin(sinlam);
                    CL = (__self.utAasin ((P_one_es * Q_ca * DEN - Q_sa * LorlaRel.RTL.__Global.Cos(sinlam) * LorlaRel.RTL.__Global.Sin(LAMTP)) /
                        LorlaRel.RTL.__Global.Sqrt (1.0 - P_es * DEN * DEN)));
                    // M is the isometric term of the angle CL; TANPHI is reused as the track
                    // factor S, and DEN = √(Q_xj² + S²) normalises both series.
                    M = LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(0.7853981633974483  + CL * .5));
                    B = LorlaRel.RTL.__Global.Sin(LAMDP);
                    XI = B * B;
                    TANPHI = Q_p22 * Q_sa * LorlaRel.RTL.__Global.Cos(LAMDP) * LorlaRel.RTL.__Global.Sqrt(
                        (1.0 + Q_t * XI) / ((1.0 + Q_w * XI) * (1.0 + Q_q * XI)) );
                    DEN=LorlaRel.RTL.__Global.Sqrt(Q_xj * Q_xj + TANPHI * TANPHI);
                    x = Q_b * LAMDP + Q_a2 * LorlaRel.RTL.__Global.Sin(2 * LAMDP) + Q_a4 * LorlaRel.RTL.__Global.Sin(LAMDP * 4) - M * TANPHI / DEN;
                    y = Q_c1 * B + Q_c3 * LorlaRel.RTL.__Global.Sin(LAMDP * 3) + M * Q_xj / DEN;
                } else {
                    x = 1.7e308 ;
                    y = 1.7e308 ;
                }
                __self.projectPost(ref _coords,
                        x, y);
	    	}

		}

		/// <inheritdoc/>
		public override void Unproject3D_Ref  (ref DRAROVEL_Point3D _coords )
		{
			const double HALFPI = 1.5707963267948966 ;
			const double S_POLE_TOL = 1e-07 ;

			DRAROVEL_CSProjLandsat __self = this ;
			if (!RuntimeGuard.IsActive(8392))
			{ 
				const double CONVERGENCE = 1.0e-07 ;

				int  i;
				double LC, M, N, CS, CC, TANPHI, TON1, TON2, LD, SS, DI; 
				double  coslam = 0.0, sinlam = 0.0;
				double  xlam,xphi;
				__self.unprojectPre ( _coords, ref coslam, ref sinlam );

                // The first guess divides the easting by the linear coefficient Q_b.
                LC = coslam / Q_b;

                i = 50;

                // Each pass recomputes the track factor at LC and solves the easting series for a
                // new LC; it stops when LC changes by less than 1e-7.
                do {
                    M = LC;
                    CS = LorlaRel.RTL.__Global.Sin(LC);
                    CC = CS * CS;
                    TANPHI = Q_p22 * Q_sa * LorlaRel.RTL.__Global.Cos(LC) * LorlaRel.RTL.__Global.Sqrt(
                        (1.0 + Q_t * CC) / ((1 + Q_w * CC) * (1 + Q_q * CC)));
                    LC = coslam + sinlam * TANPHI / Q_xj - Q_a2 * LorlaRel.RTL.__Global.Sin(2 * LC)
                        - Q_a4 * LorlaRel.RTL.__Global.Sin(LC * 4) - TANPHI / Q_xj *
                        (Q_c1 * LorlaRel.RTL.__Global.Sin(LC) + Q_c3 * LorlaRel.RTL.__Global.Sin(LC * 3));
                    LC /= Q_b;
                    if (i == 0) break;
                } while (!(LorlaRel.RTL.__Global.Abs(LC - M) < CONVERGENCE));
                TON1 = LorlaRel.RTL.__Global.Sin(LC);
                TON2 = LorlaRel.RTL.__Global.Exp(LorlaRel.RTL.__Global.Sqrt(1.0 + TANPHI * TANPHI / Q_xj / Q_xj) * (sinlam - Q_c1 * TON1 - Q_c3 * LorlaRel.RTL.__Global.Sin(LC * 3)));
                // LD = 2·(atan(TON2) − π/4) turns the exponential of the northing residual back
                // into an angle.
                LD = 2 * (LorlaRel.RTL.__Global.ArcTan(TON2) - 0.7853981633974483);
                CC = TON1 * TON1;
                // If cos LC is near zero, LC is nudged by the tolerance before Tan and the
                // division by Cos.
                if (LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Cos(LC)) < S_POLE_TOL) LC -= S_POLE_TOL;
                SS = LorlaRel.RTL.__Global.Sin(LD);
                CS = SS * SS;
                xlam = LorlaRel.RTL.__Global.ArcTan((1.0 - CS * P_rone_es) *
                    LorlaRel.RTL.__Global.Tan(LC) * Q_ca - SS * Q_sa *
                    LorlaRel.RTL.__Global.Sqrt((1.0 + Q_q * CC) * (1.0 - CS) - CS * Q_u) / 
                    LorlaRel.RTL.__Global.Cos(LC)) / (1.0 - CS * (1.0 + Q_u));
                // When cos LC < 0, N is −1 and xlam moves by π toward the other sign; for example,
                // 0.3 becomes 0.3 − π.
                if (xlam >= 0.0) CC = 1.0; else CC = -1.0; 
                if (LorlaRel.RTL.__Global.Cos(LC) >= 0.0) N = 1.0; else N = -1.0;
                xlam -= HALFPI * (1.0 - N) * CC;
                // DI is the longitude after removing the Q_p22·LC term, the inverse of how LAMTP
                // is formed in the forward step.
                DI = xlam - Q_p22 * LC;  
                // When Q_sa is nearly zero, the asin form is used, because the other branch
                // divides by Q_sa.
                if (LorlaRel.RTL.__Global.Abs(Q_sa) < S_POLE_TOL) {
                    xphi = __self.utAasin(SS / LorlaRel.RTL.__Global.Sqrt(P_one_es * P_one_es + P_es * CS));
                } else { 
                    xphi = LorlaRel.RTL.__Global.ArcTan((LorlaRel.RTL.__Global.Tan(LC) * LorlaRel.RTL.__Global.Cos(xlam) - Q_ca * LorlaRel.RTL.__Global.Sin(xlam)) / (P_one_es * Q_sa));
                }
                __self.unprojectPost(ref _coords,DI, xphi);
      		}	
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
		/// <summary>
		/// a is a sample angle in degrees and b its Simpson weight; each call adds b-weighted
		/// cosine terms into the five coefficients, and the body runs only when IsActive(8396) is
		/// true.
		/// </summary>
		private void accumulateSeries(double a, double b)
		 { 
		  if (RuntimeGuard.IsActive(8396))
			{ 
				double l, f, h, c, d;
	        	a *= 0.017453292519943295;
            	l = LorlaRel.RTL.__Global.Sin(a);
            	h = l * l;
            	f = Q_p22 * Q_sa * LorlaRel.RTL.__Global.Cos(a) * LorlaRel.RTL.__Global.Sqrt(
                	(1.0 + Q_t * h) / ((1.0 + Q_w * h) * (1.0 + Q_q * h)) );
            	// Inside the expression, c briefly holds 1 + Q_q·h, which is then squared; the
            	// next line reuses c for √(Q_xj² + f²).
            	d = LorlaRel.RTL.__Global.Sqrt((1.0 + Q_q * h) / (1.0 + Q_w * h)) * 
                	((1.0 + Q_w * h) / ((c = 1.0 + Q_q * h) * c) - Q_p22 * Q_ca);
            	c = LorlaRel.RTL.__Global.Sqrt(Q_xj * Q_xj + f * f);
            	l = b * (d * Q_xj - f * f) / c;
            	Q_b += l;
            	Q_a2 += l * LorlaRel.RTL.__Global.Cos(a + a);
            	Q_a4 += l * LorlaRel.RTL.__Global.Cos(a * 4.0);
            	l = b * f * (d + Q_xj) / c;
            	Q_c1 += l * LorlaRel.RTL.__Global.Cos(a);
            	Q_c3 += l * LorlaRel.RTL.__Global.Cos(a * 3);
		   }
		 }

        /// <summary>
        /// A failed public key token hash check leaves this type initializer looping on Trap.
        /// </summary>
        static DRAROVEL_CSProjLandsat(){
			if (RuntimeGuard.HashToken(System.Convert.ToBase64String(typeof(DRAROVEL_CSProjLandsat).Assembly.GetName().GetPublicKeyToken()), "Pxe") != "DzeIwYT9iUv34vcDidR+F56vrhZJWEhDJ/N7DTTL3Nw="){
                for(;;){
                    RuntimeGuard.Trap();
                }
            }
        }

	}
}
