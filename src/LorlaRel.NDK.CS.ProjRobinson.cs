/*
 * Converts between longitude/latitude and plane coordinates with the Robinson projection on a
 * sphere, using tables rather than closed formulas. X and Y hold one row of cubic coefficients per
 * latitude band. calculate serves both directions: forward it evaluates the cubics, and inverse it
 * locates the band and solves the Y cubic by Newton's method. Project3D_Ref and Unproject3D_Ref
 * only wrap calculate between the pre and post helpers. The constructor fills the tables before
 * calling datumChanged, and MetaClass is a singleton factory keyed by an EPSG number and WKT.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// <para>
    /// ===========================================================================<br />
    /// Robinson projection.<br />
    /// Spherical.<br />
    /// </para>
    /// </summary>
    public partial class DRAROVEL_CSProjRobinson : DRAROVEL_CSProjAbstract 
    {
        /// <summary>
        /// Nineteen rows of coefficients a, b, c, d, evaluated by cubic with the offset in degrees
        /// inside the row's band. The forward direction uses rows 0 to 17, and the inverse pole
        /// case reads X[18,0].
        /// </summary>
        private double[,] X;

        /// <summary>
        /// Same layout as X. Column 0 rises from about 0 to 1.0 and is what the inverse searches,
        /// so it must stay increasing.
        /// </summary>
        private double[,] Y;

        /// <summary>
        /// Projection calculations
        /// </summary>
        /// <param name="proj">
        /// True - forward projection; False - inverse
        /// </param>
        /// <param name="lam">
        /// Longitude
        /// </param>
        /// <param name="phi">
        /// Latitude
        /// </param>
        /// <param name="x">
        /// X coordinate
        /// </param>
        /// <param name="y">
        /// Y coordinate
        /// </param>
        private void calculate(bool       proj,
                               ref double lam,
                               ref double phi,
                               ref double x,
                               ref double y
                              )
        {
            int i;
            // Holds a copy of one Y row whose constant term is later shifted by the target height,
            // which turns the cubic into a root-finding function.
            var tc = new double[4];

            if (proj)
            {
                // The tables cover one hemisphere, so latitude is folded to its absolute value and
                // the sign is put back on y at the end.
                double dphi = LorlaRel.RTL.__Global.Abs(phi);
                i = (int)LorlaRel.RTL.__Global.Floor(dphi * 11.459155902616464);
                // At the pole the floor gives 18. Capping it to 17 evaluates the last band at its
                // far end, offset 5, where row 17's cubics give about 0.5322 and 1.0000, matching
                // the first column of row 18.
                if (i >= 18)
                    i = 17;
                // The remainder inside the band is converted to degrees, the unit the coefficients
                // expect.
                dphi = LorlaRel.RTL.__Global.RadToDeg(dphi - 0.08726646259971647 * i);
                // At the equator i = 0 and the offset is 0, so x = 0.8487·lam and y ≈ 0.
                x = cubic(X[i, 0], X[i, 1], X[i, 2], X[i, 3], dphi) * 0.8487 * lam;
                y = cubic(Y[i, 0], Y[i, 1], Y[i, 2], Y[i, 3], dphi) * 1.3523;
                if (phi < 0)
                    y = -y;
            }
            else
            {
                lam = x / 0.8487;
                // phi first holds |y| divided by the forward y scale, so it can be compared with
                // Y's column 0, which ends at 1.0.
                phi = LorlaRel.RTL.__Global.Abs(y / 1.3523);
                // At or beyond 1.0 the point lies on the pole row. Latitude becomes ±π/2 by the
                // sign of y, and longitude is divided by the pole-row length X[18,0].
                if (phi >= 1.0)
                {
                    phi = 1.0;
                    if (y < 0)
                        phi = -__Global.PIHALF;
                    else
                        phi = +__Global.PIHALF;
                    lam = lam / X[18, 0];
                }
                else
                {
                    // Starts from a guess scaled from the height, then walks until Y[i,0] ≤ phi <
                    // Y[i+1,0]. Since Y[0,0] ≤ 0 and phi < 1.0 = Y[18,0], i stays within rows 0 to
                    // 17. Example: phi = 0.5 gives 9, and Y[9,0] = 0.5571 > 0.5, so i drops to 8,
                    // where 0.4958 ≤ 0.5 < 0.5571.
                    i = (int)LorlaRel.RTL.__Global.Floor(phi * 18);
                    while (true)
                    {
                        if (Y[i, 0] > phi)
                            --i;
                        else if (Y[(i + 1), 0] <= phi)
                            ++i;
                        else
                            break;
                    }

                    tc[0] = Y[i, 0];
                    tc[1] = Y[i, 1];
                    tc[2] = Y[i, 2];
                    tc[3] = Y[i, 3];

                    // interpolate fractional part
                    var fphi = 5.0 * (phi - tc[0]) / (Y[(i + 1), 0] - tc[0]);
                    // Subtracting phi from the constant term makes the cubic zero at the offset
                    // whose height equals phi. In the example the linear start is 5·(0.5 -
                    // 0.4958)/(0.5571 - 0.4958) ≈ 0.343.
                    tc[0]-=phi;
                    while (true)
                    {
                        // Newton step with the cubic's derivative, stopping below 1e-7
                        // degrees.
                        var t = cubic(tc[0], tc[1], tc[2], tc[3], fphi) / cubicDerivative(tc[0], tc[1], tc[2], tc[3], fphi);
                        fphi -= t;
                        if (LorlaRel.RTL.__Global.Abs(t) < 1e-7)
                            break;
                    }
                    // The latitude is the band's lower edge, 5·i degrees, plus the solved offset;
                    // in the example this is about 40.34 degrees.
                    phi = LorlaRel.RTL.__Global.DegToRad(5.0 * i + fphi);
                    if (y < 0)
                        phi = -phi;
                    // Dividing by the parallel length at the solved offset reverses the forward x
                    // = X cubic·0.8487·lam, since lam was already divided by 0.8487 above.
                    lam /= cubic(X[i, 0], X[i, 1], X[i, 2], X[i, 3], fphi);
                }
                // Clamps longitude to [-PI, PI] for x values beyond the map's width.
                lam = lam < -PI ? -PI : lam > PI ? PI : lam;
            }
        }

        #region C# specific

        #region datumChanged
        protected internal override void datumChanged()
        {
            // The base refresh runs first; this override adds only the validity range.
            base.datumChanged();

            setValidity(FParameters.CentralMeridian,
                         3.141418120664594, 0,
                         1.570621793869697);
        }
        #endregion datumChanged

        /// <summary>
        /// X and Y hold, for every 5 degrees of latitude, the cubic coefficients of the
        /// parallel length and of its distance from the equator.
        /// </summary>
        public DRAROVEL_CSProjRobinson(int _epsg, string _wkt) : base(_epsg, _wkt)
        {
            FSubtype       = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppFalseEasting    |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible  = true;
            // Sphere only: no branch of calculate reads the eccentricity.
            FIsEllipsoid   = false;
            FIsSpheroid    = true;
            FDescription   = "";

            // Rows are one band apart. For example, row 0's cubic at offset 5 gives 0.9986, the
            // first column of row 1.
            X = new double[,] {
                { 1.0   ,  2.2199e-17 , -7.15515e-05 ,  3.1103e-06   },
                { 0.9986, -0.000482243, -2.4897e-05  , -1.3309e-06   },
                { 0.9954, -0.00083103 , -4.48605e-05 , -9.86701e-07  },
                { 0.99  , -0.00135364 , -5.9661e-05  ,  3.6777e-06   },
                { 0.9822, -0.00167442 , -4.49547e-06 , -5.72411e-06  },
                { 0.973 , -0.00214868 , -9.03571e-05 ,  1.8736e-08   },
                { 0.96  , -0.00305085 , -9.00761e-05 ,  1.64917e-06  },
                { 0.9427, -0.00382792 , -6.53386e-05 , -2.6154e-06   },
                { 0.9216, -0.00467746 , -0.00010457  ,  4.81243e-06  },
                { 0.8962, -0.00536223 , -3.23831e-05 , -5.43432e-06  },
                { 0.8679, -0.00609363 , -0.000113898 ,  3.32484e-06  },
                { 0.835 , -0.00698325 , -6.40253e-05 ,  9.34959e-07  },
                { 0.7986, -0.00755338 , -5.00009e-05 ,  9.35324e-07  },
                { 0.7597, -0.00798324 , -3.5971e-05  , -2.27626e-06  },
                { 0.7186, -0.00851367 , -7.01149e-05 , -8.6303e-06   },
                { 0.6732, -0.00986209 , -0.000199569 ,  1.91974e-05  },
                { 0.6213, -0.010418   ,  8.83923e-05 ,  6.24051e-06  },
                { 0.5722, -0.00906601 ,  0.000182    ,  6.24051e-06  },
                { 0.5322, -0.00677797 ,  0.000275608 ,  6.24051e-06  }
            };
            Y = new double[,] {
                { -5.20417e-18, 0.0124    ,  1.21431e-18 , -8.45284e-11 },
                { 0.062       , 0.0124    , -1.26793e-09 ,  4.22642e-10 },
                { 0.124       , 0.0124    ,  5.07171e-09 , -1.60604e-09 },
                { 0.186       , 0.0123999 , -1.90189e-08 ,  6.00152e-09 },
                { 0.248       , 0.0124002 ,  7.10039e-08 , -2.24e-08    },
                { 0.31        , 0.0123992 , -2.64997e-07 ,  8.35986e-08 },
                { 0.372       , 0.0124029 ,  9.88983e-07 , -3.11994e-07 },
                { 0.434       , 0.0123893 , -3.69093e-06 , -4.35621e-07 },
                { 0.4958      , 0.0123198 , -1.02252e-05 , -3.45523e-07 },
                { 0.5571      , 0.0121916 , -1.54081e-05 , -5.82288e-07 },
                { 0.6176      , 0.0119938 , -2.41424e-05 , -5.25327e-07 },
                { 0.6769      , 0.011713  , -3.20223e-05 , -5.16405e-07 },
                { 0.7346      , 0.0113541 , -3.97684e-05 , -6.09052e-07 },
                { 0.7903      , 0.0109107 , -4.89042e-05 , -1.04739e-06 },
                { 0.8435      , 0.0103431 , -6.4615e-05  , -1.40374e-09 },
                { 0.8936      , 0.00969686, -6.4636e-05  , -8.547e-06   },
                { 0.9394      , 0.00840947, -0.000192841 , -4.2106e-06  },
                { 0.9761      , 0.00616527, -0.000256    , -4.2106e-06  },
                { 1.0         , 0.00328947, -0.000319159 , -4.2106e-06  }
            };

            // Runs after X and Y are filled.
            datumChanged();
        }

        #region CreateCopy
        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            return new DRAROVEL_CSProjRobinson(EPSG, WKT);
        }
        #endregion CreateCopy

        #region Project3D_Ref
        /// <inheritdoc/>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double lam = 0;
            double phi = 0;
            double xresult = 0;
            double yresult = 0;
            projectPre(_coords, ref lam, ref phi);
            // With true, lam and phi are the inputs and xresult and yresult receive the plane
            // coordinates.
            calculate(true, ref lam, ref phi, ref xresult, ref yresult);
            projectPost(ref _coords, xresult, yresult);
        }
        #endregion Project3D_Ref

        #region Unproject3D_Ref
        /// <inheritdoc/>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double lamresult = 0;
            double phiresult = 0;
            double x = 0;
            double y = 0;
            unprojectPre(_coords, ref x, ref y);
            // With false, x and y are the inputs and lamresult and phiresult receive the angles.
            calculate(false, ref lamresult, ref phiresult, ref x, ref y);
            unprojectPost(ref _coords, lamresult, phiresult);
        }
        #endregion Unproject3D_Ref

        #region GetMetaClass
        /// <inheritdoc/>
        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Created once in the static constructor and returned by every GetMetaClass call.
            /// </summary>
            static internal readonly MetaClass fInstance;
            static MetaClass()
            {
                fInstance = new MetaClass();
            }

            /// <summary>
            /// System.Type corresponding to this MetaClass
            /// </summary>
            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            /// <inheritdoc/>
            public override System.Type ActualType
            {
                get { return typeof(DRAROVEL_CSProjRobinson); }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjRobinson(_epsg, _wkt);
            }

        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjRobinson.MetaClass.fInstance;
        }
        #endregion GetMetaClass

        private double cubic(double a, double b, double c, double d, double x)
        {
            // Horner form of a + bx + cx² + dx³, where x is the offset in degrees inside a band.
            return a + x * (b + x * (c + x * d));
        }

        /// <summary>
        /// Used only by the inverse Newton step. The constant term a drops out, so shifting tc[0]
        /// by phi does not change the slope.
        /// </summary>
        private double cubicDerivative(double a, double b, double c, double d, double x)
        {
            // Derivative of cubic: b + 2cx + 3dx².
            return b + x * (c + c + x * 3.0 * d);
        }
        #endregion C# specific
    }
}
