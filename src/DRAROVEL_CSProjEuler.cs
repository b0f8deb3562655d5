/*
 * Projects longitude and latitude on a sphere to a conic grid and back, using one of seven formula
 * sets selected by Q_mode. datumChanged derives the shared constants Q_n, Q_sig, Q_rho_c and
 * Q_rho_0 from the two standard parallels and P_phi0; mode 4 uses Q_c1 and Q_c2 in place of
 * Q_rho_c. datumChanged must run before Project3D_Ref or Unproject3D_Ref read these constants, and
 * the constructor calls it once. Both transforms wrap their math in the base class's pre and post
 * steps, which supply and take back radian angles and plane coordinates. The nested MetaClass is
 * one shared factory that builds instances from an EPSG code and WKT.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

		#pragma warning disable 1591 

		public
            class DRAROVEL_CSProjEuler : DRAROVEL_CSProjAbstract
		#pragma warning restore 1591 
        {
            /// <summary>
            /// Scales longitude into the angle on the plane: lam *= Q_n going forward, and
            /// ArcTan2(x, y) / Q_n going back. In every mode its other factors are even in c and
            /// positive while |c| &lt; π/2, so its sign follows sin(Q_sig) and swapping the
            /// parallels leaves it unchanged.
            /// </summary>
            protected double Q_n;
            /// <summary>
            /// Radius offset for the shared formula rho = Q_rho_c - phi; mode 4 never sets it.
            /// </summary>
            protected double Q_rho_c;
            /// <summary>
            /// Radius of the P_phi0 parallel; the forward y is Q_rho_0 - rho·cos(lam), so the
            /// origin maps to y = 0 before projectPost.
            /// </summary>
            protected double Q_rho_0;
            /// <summary>
            /// Mean of the two standard parallels, in radians.
            /// </summary>
            protected double Q_sig;
            /// <summary>
            /// Used only in mode 4: Q_c1 = 1/tan(Q_sig), and Q_c2 = cos of half the parallel
            /// difference.
            /// </summary>
            protected double Q_c1;
            protected double Q_c2;
            /// <summary>
            /// Picks the branch in datumChanged and in both transforms; the constructor sets 0, and
            /// only modes 2 and 4 have their own radius formulas in the transforms.
            /// </summary>
            protected int Q_mode;

            /// <summary>
            /// Set datum.
            /// </summary>
            protected internal override void datumChanged()
            {
                base.datumChanged();

                double phi_1, phi_2, c;


                phi_1 = FParameters.StandardParallel_1;
                phi_2 = FParameters.StandardParallel_2;

                // c is half the parallel difference and is reused as scratch inside each mode;
                // with the defaults of 30° and 60°, c = π/12 ≈ 0.2618 and Q_sig = π/4 ≈ 0.7854.
                c = 0.5 * (phi_2 - phi_1);
                Q_sig = 0.5 * (phi_2 + phi_1);

                // Equal parallels (c ≈ 0) or parallels symmetric about the equator, such as +30°
                // and -30° (Q_sig ≈ 0), set error 101 and return before any constant or the
                // validity extent changes, so the values from the previous successful call remain.
                if ((LorlaRel.RTL.__Global.Abs(c) < 1e-7) || (LorlaRel.RTL.__Global.Abs(Q_sig) < 1e-7))
                {
                    FError = 101;
                    return;
                }

                switch (Q_mode)
                {
                    // The square root needs (Q_rho_c - 2·sin(P_phi0)) / Q_n to be zero or more.
                    case 5:
                        Q_n = LorlaRel.RTL.__Global.Sin(Q_sig);
                        c = LorlaRel.RTL.__Global.Cos(c);
                        Q_rho_c = Q_n / c + c / Q_n;
                        Q_rho_0 = LorlaRel.RTL.__Global.Sqrt((Q_rho_c - 2.0 * LorlaRel.RTL.__Global.Sin(P_phi0)) / Q_n);
                        break;
                    case 1:
                        Q_rho_c = LorlaRel.RTL.__Global.Sin(c) / (c * LorlaRel.RTL.__Global.Tan(Q_sig)) + Q_sig;
                        Q_rho_0 = Q_rho_c - P_phi0;
                        Q_n = LorlaRel.RTL.__Global.Sin(Q_sig);
                        break;
                    case 2:
                        // c becomes sqrt(cos(c)) and scales both Q_rho_c and Q_n, while Q_rho_0
                        // uses the same tan(Q_sig - phi) term that the forward pass adds.
                        c = LorlaRel.RTL.__Global.Sqrt(LorlaRel.RTL.__Global.Cos(c));
                        Q_rho_c = c / LorlaRel.RTL.__Global.Tan(Q_sig);
                        Q_rho_0 = Q_rho_c + LorlaRel.RTL.__Global.Tan(Q_sig - P_phi0);
                        Q_n = LorlaRel.RTL.__Global.Sin(Q_sig) * c;
                        break;
                    case 3:
                        Q_rho_c = c / (LorlaRel.RTL.__Global.Tan(Q_sig) * LorlaRel.RTL.__Global.Tan(c)) + Q_sig;
                        Q_rho_0 = Q_rho_c - P_phi0;
                        Q_n = LorlaRel.RTL.__Global.Sin(Q_sig) * LorlaRel.RTL.__Global.Sin(c) * LorlaRel.RTL.__Global.Tan(c) / (c * c);
                        break;
                    // Default case traced: Q_n = sin(0.7854)·sin(0.2618)/0.2618 ≈ 0.6991; c then
                    // halves to 0.1309, so Q_rho_c ≈ 0.1309/(0.1317·1) + 0.7854 ≈ 1.7797 and
                    // Q_rho_0 ≈ 1.7797 - P_phi0.
                    case 0:
                        Q_n = LorlaRel.RTL.__Global.Sin(Q_sig) * LorlaRel.RTL.__Global.Sin(c) / c;
                        // Halving after Q_n is set means Q_rho_c uses a quarter of the parallel
                        // difference, while Q_n uses half.
                        c *= 0.5;
                        Q_rho_c = c / (LorlaRel.RTL.__Global.Tan(c) * LorlaRel.RTL.__Global.Tan(Q_sig)) + Q_sig;
                        Q_rho_0 = Q_rho_c - P_phi0;
                        break;
                    case 4:  /* Mod. Stererographic*/
                        Q_n = LorlaRel.RTL.__Global.Sin(Q_sig);
                        Q_c2 = LorlaRel.RTL.__Global.Cos(c);
                        Q_c1 = 1.0 / LorlaRel.RTL.__Global.Tan(Q_sig);
                        c = P_phi0 - Q_sig;
                        // P_phi0 must lie less than 90° from Q_sig, with 1e-10 slack; otherwise
                        // tan(c) in Q_rho_0 sits at or past its pole, and error 101 is set.
                        if (LorlaRel.RTL.__Global.Abs(c) - 1.0E-10 >= Math.PI / 2)
                        {
                            FError = 101;
                            return;
                        }
                        Q_rho_0 = Q_c2 * (Q_c1 - LorlaRel.RTL.__Global.Tan(c));
                        break;

                    case 6:
                        // phi_1 is reused to hold tan(c) for both formulas below.
                        phi_1 = LorlaRel.RTL.__Global.Tan(c);
                        Q_n = phi_1 * LorlaRel.RTL.__Global.Sin(Q_sig) / c;
                        Q_rho_c = c / (phi_1 * LorlaRel.RTL.__Global.Tan(Q_sig)) + Q_sig;
                        Q_rho_0 = Q_rho_c - P_phi0;
                        break;
                }

                // Reached only when no error was set; the value equals Q_sig.
                double validityOrigin = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;

                if (validityOrigin >= 0)

                    setValidity( FParameters.CentralMeridian,
                                3.141418120664594,
                                validityOrigin,
                                3.141418120664594,
                                -1.570621793869697,
                                1.570621793869697);
                else
                     setValidity(FParameters.CentralMeridian,
                                3.141418120664594,
                                validityOrigin,
                                3.141418120664594,
                                -1.570621793869697,
                                1.570621793869697);
            }

            /// <summary>
            /// Declares a spherical-only, invertible conic whose parameters are the central
            /// meridian, the origin latitude, false easting and northing, and two parallels. It
            /// writes the defaults of 30°, 60° and mode 0 after the base constructor, then runs
            /// datumChanged last so the constants match them.
            /// </summary>
            public DRAROVEL_CSProjEuler(int _epsg, string _wkt) : base (_epsg, _wkt)
            {
                FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic;
                FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                                       DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                                       DRAROVEL_CSProjParameter.gppFalseEasting |
                                       DRAROVEL_CSProjParameter.gppFalseNorthing |
                                       DRAROVEL_CSProjParameter.gppStandardParallel_1 |
                                       DRAROVEL_CSProjParameter.gppStandardParallel_2;
                FIsRevertible = true;
                FIsEllipsoid = false;
                FIsSpheroid = true;
                FDescription = "";
                FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad(30.0);
                FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad(60.0);
                Q_mode = 0;

                datumChanged();
            }


            /// <summary>
            /// The copy receives only EPSG and WKT, and its constructor rewrites the parallels and
            /// mode to their defaults before rebuilding the constants.
            /// </summary>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // do not change - copy constructor
                DRAROVEL_CSProjAbstract prj =
                    new DRAROVEL_CSProjEuler(this.EPSG, this.WKT);
                return prj;
            }
            /// <summary>
            /// projectPre yields lam and phi. The mode turns phi into a radius, lam is scaled by
            /// Q_n, and the polar pair becomes x and y measured from Q_rho_0 before projectPost
            /// writes them back.
            /// </summary>
            public override void  Project3D_Ref( ref DRAROVEL_Point3D _coords ) 
            {
                double x, y;
                double lam = 0, phi= 0;
                double rho;

                projectPre(_coords, ref lam, ref phi);

                switch (Q_mode)
                {
                    case 2:
                        rho = Q_rho_c + LorlaRel.RTL.__Global.Tan(Q_sig - phi);
                        break;
                    case 4:
                        // Rejects points 90° or more from Q_sig on the far side, where tan(phi -
                        // Q_sig) reaches its pole; it sets error 100 and still passes 0, 0 to
                        // projectPost.
                        if ((phi <= Q_sig - Math.PI / 2 && Q_sig > 0) ||
                            (phi >= Q_sig + Math.PI / 2 && Q_sig < 0))
                        {
                            FError = 100;
                            projectPost(ref _coords, 0.0, 0.0);
                            return;
                        }
                        // Cot(Q_sig) equals Q_c1 from datumChanged, so this matches the inverse's
                        // Q_c1 - rho/Q_c2.
                        rho = Q_c2 * (LorlaRel.RTL.__Global.Cot(Q_sig) - LorlaRel.RTL.__Global.Tan(phi - Q_sig));
                        break;
                    default:
                        rho = Q_rho_c - phi;
                        break;
                }
                lam *= Q_n;

                // Default-mode trace: lam 0 and phi = P_phi0 give rho = Q_rho_0, hence x = 0 and y
                // = 0.
                x = rho * LorlaRel.RTL.__Global.Sin(lam);
                y = Q_rho_0 - rho * LorlaRel.RTL.__Global.Cos(lam);

                projectPost(ref _coords, x, y);
            }

            /// <summary>
            /// Reverses Project3D_Ref by measuring y back from Q_rho_0, recovering rho and the
            /// plane angle, then applying the mode's inverse radius formula.
            /// </summary>
            public override void  Unproject3D_Ref( ref DRAROVEL_Point3D _coords ) 
            {
                double lam, phi;
                double x = 0, y = 0;
                double rho;

                unprojectPre(_coords, ref x, ref y);


                // Undoes y = Q_rho_0 - rho·cos(lam), so (x, y) is again rho times the sine and
                // cosine of the scaled longitude.
                y = Q_rho_0 - y;

                rho = LorlaRel.RTL.__Global.Hypot(x, y);

                // Hypot never returns a negative value, but with a negative Q_n the forward radius
                // can be negative; negating rho, x and y restores that sign and keeps ArcTan2
                // consistent with lam·Q_n.
                if (Q_n < 0)
                {
                    rho = -rho;
                    x = -x;
                    y = -y;
                }
                // Dividing by Q_n undoes lam *= Q_n.
                lam = LorlaRel.RTL.__Global.ArcTan2(x, y) / Q_n;

                switch (Q_mode)
                {
                    case 4:
                        // Inverse of rho = Q_c2·(Q_c1 - tan(phi - Q_sig)).
                        phi = LorlaRel.RTL.__Global.ArcTan(Q_c1 - rho / Q_c2) + Q_sig;
                        break;
                    case 2:

                        // Inverse of rho = Q_rho_c + tan(Q_sig - phi).
                        phi = Q_sig - LorlaRel.RTL.__Global.ArcTan(rho - Q_rho_c);
                        break;
                    default:
                        // Inverse of rho = Q_rho_c - phi for all remaining modes.
                        phi = Q_rho_c - rho;
                        break;
                }

                unprojectPost(ref _coords, lam, phi);
            }

            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
            {
                return DRAROVEL_CSProjEuler.MetaClass.Instance;
            }

            #pragma warning disable 1591

            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
            {
                internal static readonly MetaClass fInstance;

                public MetaClass()
                {
                }

                public static MetaClass Instance
                {
                    get {return fInstance;}
                }

                public override System.Type ActualType {get {return typeof(DRAROVEL_CSProjEuler);}}

                static MetaClass(){

                    fInstance = new MetaClass();
                }
                 public override object @new(int _epsg, string _wkt)
                {
                    return new DRAROVEL_CSProjEuler(_epsg, _wkt);
                }
            }   
            #pragma warning restore 1591
        }
}
