/*
 * Projects longitude and latitude on a sphere to planar x and y and back, using two cones that
 * share one plane, and registers itself through a nested singleton MetaClass whose @new builds
 * instances from an EPSG code and a WKT string. The constructor fixes the projection's traits and
 * then calls datumChanged, which sets the validity window. Project3D_Ref and Unproject3D_Ref each
 * run their math between the base pre and post hooks. The forward path picks a cone from an
 * azimuth, builds a radius and an angle, then rotates the result while Q_noskew is set; the
 * inverse reverses those steps. An out-of-range intermediate sets FError to 100 and passes 0,0 to
 * the post hook.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class DRAROVEL_CSProjBipolarConic : DRAROVEL_CSProjAbstract
	{

		/// <summary>
		/// Metaobject reflecting the certain class.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
		new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			#pragma warning disable 1591
			/// <summary>
			/// One shared instance, returned by both Instance and GetMetaClass, so every caller
			/// gets the same metaclass object.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();

			public MetaClass()
				:base()
			{
			}
			#pragma warning restore 1591

			/// <summary>
			/// Class instance representing object of certain metaclass.
			/// </summary>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

            #region Overrides

            /// <summary>
            /// Class Type representing object of certain metaclass.
            /// </summary>
            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjBipolarConic);
                }
            }

            /// <summary>
            /// Create an object of the class represented by this metaclass.
            /// </summary>
            /// <param name="_epsg">generate with support of EPSG id</param>
            /// <param name="_wkt">generate with support of OGC WKT string based on _epsg</param>
            /// <returns>
            /// Class instance.
            /// </returns>
            public override Object @new(int _epsg, string _wkt)
            {
                // Passes both arguments unchanged to the constructor.
                return new DRAROVEL_CSProjBipolarConic(_epsg, _wkt);
            }

            #endregion Overrides
        }

		#pragma warning disable 1591
		/// <summary>
		/// While true, Project3D_Ref rotates its output and Unproject3D_Ref reverses that rotation;
		/// the constructor sets it to true, and no code in this class sets it again.
		/// </summary>
		protected bool Q_noskew;
		#pragma warning restore 1591


		#region Constructors
		#pragma warning disable 1591
		public DRAROVEL_CSProjBipolarConic( int _epsg, string _wkt ) : base(_epsg, _wkt)
		{
			unchecked
			{
				#region implementation

				FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic;
				FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing;
				FIsRevertible = true;
				FIsEllipsoid = false;
				FIsSpheroid = true;
				FDescription = "Bipolar conic of western hemisphere";
				Q_noskew = true;
				
				// Runs after the base constructor has filled FParameters, which setValidity reads,
				// so the window exists before the first projection call.
				datumChanged();
				#endregion implementation
			}
		}
		#pragma warning restore 1591
		#endregion Constructors

		#region Overrides
		#pragma warning disable 1591
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{			
			// Rebuilt from EPSG and WKT alone, so only state derived from those two values carries
			// over, and Q_noskew returns to true.
			return new DRAROVEL_CSProjBipolarConic(EPSG, WKT);
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		protected internal override void datumChanged()
		{
			base.datumChanged();
			// The window is centred on the current central meridian and latitude of origin, each
			// with half-width 0.3488913174736665, followed by a pair symmetric about zero.
			setValidity(FParameters.CentralMeridian, 0.3488913174736665, FParameters.LatitudeOfOrigin, 0.3488913174736665, -1.570621793869697, 1.570621793869697);
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			unchecked
			{
				#region implementation

				double h, i, ip, sp, cp, rp, c, t, Az, dAz, Azt, z, fac, xy_x, xy_y;
				int secant;
				double lam = 0.0, phi = 0.0;

				// projectPre fills lam and phi from _coords; the trigonometry below treats them as
				// radians.
				projectPre(_coords, ref lam, ref phi);

				sp = LorlaRel.RTL.__Global.Sin(phi);
				cp = LorlaRel.RTL.__Global.Cos(phi);
				// ip holds the longitude offset from -0.3489497672625068 and then, once rp has
				// taken its cosine, its sine, so the next two lines must stay in this order.
				ip = -0.3489497672625068 - lam;
				rp = LorlaRel.RTL.__Global.Cos(ip);
				ip = LorlaRel.RTL.__Global.Sin(ip);
				// Near ±1.5707963267948966 the ratio sp/cp would blow up, so Az is fixed at 0 or
				// 3.141592653589793 by sign, and Azt gets the sentinel 1.7e+308, which the secant
				// branch tests before it recomputes Az.
				if (LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs(phi) - 1.5707963267948966) < 1.0e-10)
				{
					Az = phi < 0 ? 3.141592653589793 : 0.0;
					Azt = 1.7e+308;
				}
				else
				{
					Azt = sp / cp;
					Az = LorlaRel.RTL.__Global.ArcTan2(ip, 0.7071067811865476 * (Azt - rp));
				}
				// An azimuth above 1.8226184385618593 selects the secant branch. Each branch turns
				// a dot product with a fixed direction into an angular distance c, and sets h, the
				// reference azimuth used when c is rescaled, and i, the starting y offset.
				if (Az > 1.8226184385618593)
					secant = 1;
				else
					secant = 0;
				if (secant != 0)
				{
					ip = lam + 1.9198621771937625;
					rp = LorlaRel.RTL.__Global.Cos(ip);
					ip = LorlaRel.RTL.__Global.Sin(ip);
					// Dot product with the direction given by the pair -0.3420201433256687 and
					// 0.9396926207859084, measured from the longitude shifted by
					// 1.9198621771937625; a magnitude above 1 sets FError 100.
					c = -0.3420201433256687 * sp + 0.9396926207859084 * cp * rp;
					if (LorlaRel.RTL.__Global.Abs(c) > 1.0)
					{
						if (LorlaRel.RTL.__Global.Abs(c) > 1.0e-10)
						{
							FError = 100;
							projectPost(ref _coords, 0,0);
							return;
						}
						else
							c = c < 0.0 ? -1.0 : 1.0;
					}
					else
						c = LorlaRel.RTL.__Global.ArcCos(c);
					// Keeps the pole azimuth set earlier when the sentinel is present; otherwise
					// Az is measured again about this branch's reference.
					if (Azt != 1.7e+308)
						Az = LorlaRel.RTL.__Global.ArcTan2(ip, 0.9396926207859084 * Azt - -0.3420201433256687 * rp);
					h = 0.8165004367468637;
					i = 1.2070912152156872;
				}
				else
				{
					// The same dot product with the pair 0.7071067811865476 and
					// 0.7071067811865476, which reuses the sine and cosine of the offset taken
					// earlier.
					c = 0.7071067811865476 * (sp + cp * rp);
					if (LorlaRel.RTL.__Global.Abs(c) > 1.0)
					{
						if (LorlaRel.RTL.__Global.Abs(c) > 1.0e-10)
						{
							FError = 100;
							projectPost(ref _coords, 0,0);
							return;
						}
						else
							c = c < 0.0 ? -1 : 1;
					}
					else
						c = LorlaRel.RTL.__Global.ArcCos(c);
					h = 1.8226184385618593;
					i = -1.2070912152156872;
				}
				// A negative distance also ends with FError 100.
				if (c < 0.0)
				{
					FError = 100;
					projectPost(ref _coords, 0,0);
					return;
				}
				// The radius dAz is 1.8972474256746104 times tan(c/2) raised to
				// 0.6305584488127469, the exponent that is used again for z and for the angle.
				t = LorlaRel.RTL.__Global.Power(LorlaRel.RTL.__Global.Tan(0.5 * c), 0.6305584488127469);
				dAz = 1.8972474256746104 * t;
				// Half the distance left to 1.8151424220741028; a negative remainder stops before
				// Power is applied to it.
				z = 0.5 * (1.8151424220741028 - c);
				if (z < 0.0)
				{
					FError = 100;
					projectPost(ref _coords, 0,0);
					return;
				}
				// Sum of both powered terms over 1.27246578267089, turned into an angle by ArcCos;
				// values above 1 abort.
				z = (t + LorlaRel.RTL.__Global.Power(z, 0.6305584488127469)) / 1.27246578267089;
				if (LorlaRel.RTL.__Global.Abs(z) > 1.0)
				{
					if (LorlaRel.RTL.__Global.Abs(z) > 1.0e-10)
					{
						FError = 100;
						projectPost(ref _coords, 0,0);
						return;
					}
					else
						z = z < 0.0 ? -1.0 : 1.0;
				}
				else
					z = LorlaRel.RTL.__Global.ArcCos(z);
				// The azimuth is rescaled about h. When |c| < z, dAz is divided by cos(z − c) on
				// branch 0 and by cos(z + c) on the secant branch.
				c = 0.6305584488127469 * (h - Az);
				if (LorlaRel.RTL.__Global.Abs(c) < z)
				{
					if (secant == 0)
						dAz /= LorlaRel.RTL.__Global.Cos(z - c);
					else
						dAz /= LorlaRel.RTL.__Global.Cos(z + c);
				}
				// x is dAz·sin c. y moves from i by dAz·cos c, subtracting where i is
				// 1.2070912152156872 and adding where it is -1.2070912152156872, so the two cones
				// sit on opposite sides of the origin.
				fac = dAz * LorlaRel.RTL.__Global.Sin(c);
				if (secant != 0)
					i -= dAz * LorlaRel.RTL.__Global.Cos(c);
				else
					i += dAz * LorlaRel.RTL.__Global.Cos(c);
				// Fixed rotation by the pair 0.6969152303867837 and 0.7171535133114361; Az holds
				// the old x while both new values are formed.
				if (Q_noskew)
				{
					Az = fac;
					fac = -fac * 0.6969152303867837 - i * 0.7171535133114361;
					i = -i * 0.6969152303867837 + Az * 0.7171535133114361;
				}
				xy_x = fac;
				xy_y = i;

				projectPost(ref _coords, xy_x, xy_y);
				#endregion implementation
			}
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			unchecked
			{
				#region implementation

				double h, i, j, t, lp, lamt, Azp, si, co, c;
				int ok, neutral;
				double lam, phi;
				double xy_x = 0.0, xy_y = 0.0;

				// unprojectPre fills xy_x and xy_y from _coords.
				unprojectPre(_coords, ref xy_x, ref xy_y);

				// Reverses the forward rotation, with t holding the old x; it must come before the
				// sign test, which reads the unrotated x.
				if (Q_noskew)
				{
					t = xy_x;
					xy_x = -xy_x * 0.6969152303867837 + xy_y * 0.7171535133114361;
					xy_y = -xy_y * 0.6969152303867837 - t * 0.7171535133114361;
				}
				// A negative x selects the constants of the forward secant branch: the
				// -0.342/0.940 pair and 0.8165004367468637. y is then measured from the matching
				// offset of 1.2070912152156872.
				if (xy_x < 0.0)
					neutral = 1;
				else    
					neutral = 0;
				if (neutral != 0)
				{
					xy_y = 1.2070912152156872 - xy_y;
					si = -0.3420201433256687;
					co = 0.9396926207859084;
					c = 0.8165004367468637;
				}
				else
				{
					xy_y = 1.2070912152156872 + xy_y;
					si = 0.7071067811865476;
					co = 0.7071067811865476;
					c = 1.8226184385618593;
				}
				// h, i and j all start at the radial distance; Azp is the polar angle from
				// ArcTan2(x, y), and lp is its magnitude.
				h = LorlaRel.RTL.__Global.Hypot(xy_x, xy_y);
				i = h;
				j = h;
				Azp = LorlaRel.RTL.__Global.ArcTan2(xy_x, xy_y);
				lp = LorlaRel.RTL.__Global.Abs(Azp);
				// At most 10 passes. lamt inverts the forward radius formula through the exponent
				// 1.585895806935677, phi rebuilds the forward bound z, and within that bound h is
				// corrected by cos(phi + Azp). The loop stops once h moves by less than 1e-7.
				ok = 10;
				lamt = 0.0;
				while (ok > 0)
				{
					lamt = 2.0 * LorlaRel.RTL.__Global.ArcTan(LorlaRel.RTL.__Global.Power(h / 1.8972474256746104, 1.585895806935677));
					if (1.8151424220741028 - lamt < 0.0)
					{
						FError = 100;
						unprojectPost(ref _coords,0,0);
						return;
					}
					phi = LorlaRel.RTL.__Global.ArcCos((LorlaRel.RTL.__Global.Power(LorlaRel.RTL.__Global.Tan(0.5 * lamt), 0.6305584488127469) + LorlaRel.RTL.__Global.Power(LorlaRel.RTL.__Global.Tan(0.5 * (1.8151424220741028 - lamt)), 0.6305584488127469)) / 1.27246578267089);
					if (lp < phi)
					{
						if (neutral == 0)
							Azp = -Azp;
						h = i * LorlaRel.RTL.__Global.Cos(phi + Azp);
					}
					if (LorlaRel.RTL.__Global.Abs(j - h) < 1.0e-7)
						break;
					j = h;
					ok--;
				}
				// Reaching zero passes without convergence ends with FError 100.
				if (ok <= 0)
				{
					FError = 100;
					unprojectPost(ref _coords,0,0);
					return;
				}
				// Reverses the forward rescaling, giving the azimuth about this branch's
				// reference.
				Azp = c - Azp / 0.6305584488127469;
				// An arcsine argument above 1 aborts before ArcSin is called.
				if (si * LorlaRel.RTL.__Global.Cos(lamt) + co * LorlaRel.RTL.__Global.Sin(lamt) * LorlaRel.RTL.__Global.Cos(Azp) > 1.0)
				{
					FError = 100;
					unprojectPost(ref _coords,0,0);
					return;
				}
				// Rotates back from the reference direction si and co: phi comes from ArcSin and
				// lam from ArcTan2 of the two components.
				phi = LorlaRel.RTL.__Global.ArcSin(si * LorlaRel.RTL.__Global.Cos(lamt) + co * LorlaRel.RTL.__Global.Sin(lamt) * LorlaRel.RTL.__Global.Cos(Azp));
				lam = LorlaRel.RTL.__Global.ArcTan2(LorlaRel.RTL.__Global.Sin(Azp), co / LorlaRel.RTL.__Global.Tan(lamt) - si * LorlaRel.RTL.__Global.Cos(Azp));
				// Undoes the forward longitude shift: subtract 1.9198621771937625 on the
				// negative-x branch, or mirror about -0.3489497672625068 on the other.
				if (neutral != 0)
					lam -= 1.9198621771937625;
				else
					lam = -0.3489497672625068 - lam;

				unprojectPost(ref _coords, lam, phi);
				#endregion implementation
			}
		}
		#pragma warning restore 1591

		/// <summary>
		/// <para>
		/// Get metadata representing class.
		/// </para>
		/// </summary>
		/// <returns>
		/// Created class.
		/// </returns>
		override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance;
		}
		#endregion Overrides

	}
}
