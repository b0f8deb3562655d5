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
        /// X and Y hold cubic coefficients per 5° latitude band, row 18 being the pole; they are
        /// read at indices 0..18.
        /// </summary>
        private double[,] X;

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
            var tc = new double[4];

            if (proj)
            {
                double dphi = __Global.Abs(phi);
                // The multiplier is 180/(5π), turning radians into a 5° band index; latitude 90°
                // gives 18, clamped to 17 so row i+1 exists for the inverse.
                i = (int)__Global.Floor(dphi * 11.459155902616464);
                if (i >= 18)
                    i = 17;
                // Offset inside the band in degrees, 0..5, for the cubic; 0.0873 rad is 5°.
                dphi = __Global.RadToDeg(dphi - 0.08726646259971647 * i);
                // 0.8487 and 1.3523 scale the tabulated length and ordinate into map units; the
                // inverse divides by the same values.
                x = nmC(X[i, 0], X[i, 1], X[i, 2], X[i, 3], dphi) * 0.8487 * lam;
                y = nmC(Y[i, 0], Y[i, 1], Y[i, 2], Y[i, 3], dphi) * 1.3523;
                if (phi < 0)
                    y = -y;
            }
            else
            {
                lam = x / 0.8487;
                // Only the northern half is solved; the sign of y is restored at the end.
                phi = __Global.Abs(y / 1.3523);
                // At or beyond the tabulated maximum the point is placed on the pole and scaled by
                // the polar length.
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
                    // The first guess assumes equal bands, then it walks until Y[i,0] <= phi <
                    // Y[i+1,0].
                    i = (int)__Global.Floor(phi * 18);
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
                    // Subtracting phi turns the cubic into an equation whose root is the degree
                    // offset in the band.
                    tc[0]-=phi;
                    while (true)
                    {
                        // Newton step with the cubic's derivative from dnmC, stopping below 1e-7
                        // degrees.
                        var t = nmC(tc[0], tc[1], tc[2], tc[3], fphi) / dnmC(tc[0], tc[1], tc[2], tc[3], fphi);
                        fphi -= t;
                        if (__Global.Abs(t) < 1e-7)
                            break;
                    }
                    phi = __Global.DegToRad(5.0 * i + fphi);
                    if (y < 0)
                        phi = -phi;
                    lam /= nmC(X[i, 0], X[i, 1], X[i, 2], X[i, 3], fphi);
                }
                // Longitude is clamped to ±π, so points outside the map width land on its edge.
                lam = lam < -3.141592653589793 ? -3.141592653589793 : lam > 3.141592653589793 ? 3.141592653589793 : lam;
            }
        }

        #region C# specific

        #region datumChanged
        protected internal override void datumChanged()
        {
            base.datumChanged();

            setValidity(FParameters.CentralMeridian,
                         3.141418120664594, 0,
                         1.570621793869697);
        }
        #endregion datumChanged

        #region CreateCopy
        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            var result = new DRAROVEL_CSProjRobinson(EPSG, WKT);
            return result;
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
            projectPre(_coords, out lam, out phi);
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
            unprojectPre(_coords, out x, out y);
            calculate(false, ref lamresult, ref phiresult, ref x, ref y);
            unprojectPost(ref _coords, lamresult, phiresult);
        }
        #endregion Unproject3D_Ref

        #region GetMetaClass
        /// <inheritdoc/>
        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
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

        private double nmC(double a, double b, double c, double d, double x)
        {
            double result = a + x * (b + x * (c + x * d));
            return result;
        }

        private double dnmC(double a, double b, double c, double d, double x)
        {
            // Derivative of nmC: b + 2cx + 3dx².
            double result = b + x * (c + c + x * 3.0 * d);
            return result;
        }
        #endregion C# specific
    }
}
