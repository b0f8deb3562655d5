/*
 * Converts geodetic longitude and latitude to planar coordinates in two stages. First, a Gauss
 * conformal transformation maps the ellipsoid onto a sphere. Then a stereographic projection,
 * centred on the conformal latitude of origin, maps that sphere onto the plane. datumChanged fills
 * every Q_ field through gaussSetup and must run before any projection; the constructor calls it.
 * Project3D_Ref runs projectPre, gaussForward, the planar formulas and projectPost in that order,
 * and Unproject3D_Ref mirrors this with unprojectPre, the inverse planar formulas, gaussInverse
 * and unprojectPost.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    ///   Class providing an Oblique Stereographic projection.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_CSProjObliqueStereographic : global::LorlaRel.NDK.DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Conformal latitude of the origin, written by gaussSetup; it is also returned as the
        /// latitude when the plane origin is unprojected.
        /// </summary>
        protected double Q_phic0;
        /// <summary>
        /// Cosine and sine of Q_phic0, cached by datumChanged for the planar formulas in both
        /// directions.
        /// </summary>
        protected double Q_cosc0;
        protected double Q_sinc0;
        /// <summary>
        /// Twice the conformal sphere radius R from gaussSetup; it is the numerator of the forward
        /// scale and the divisor in the inverse angle.
        /// </summary>
        protected double Q_r2;
        /// <summary>
        /// Gauss constants set by gaussSetup: Q_en_C multiplies longitude and is the exponent on
        /// the latitude term, Q_en_K makes gaussForward send the latitude of origin exactly to
        /// Q_phic0, Q_en_e is the eccentricity and Q_en_ratexp is C·e/2.
        /// </summary>
        protected double Q_en_C;
        protected double Q_en_K;
        protected double Q_en_e;
        protected double Q_en_ratexp;

        #region private internal routine srat
        /// <summary>
        /// Returns ((1 - a)/(1 + a)) raised to the given exponent, where callers pass e·sin(lat) as
        /// a; at a = 0 the result is 1 for any exponent.
        /// </summary>
        private double srat(double halfe_sinphi, double halfe)
        {
            double result = global::LorlaRel.RTL.__Global.Power((1 - halfe_sinphi) / (1 + halfe_sinphi), halfe);
            return result;
        }
        #endregion private internal routine srat

        #region private internal routine gaussSetup
        /// <summary>
        /// Computes R = sqrt(1 - e²)/(1 - e² sin² lat0), C = sqrt(1 + e² cos⁴ lat0/(1 - e²)), chi =
        /// asin(sin lat0 / C) and K. For e = 0 this gives R = 1, C = 1, chi = lat0, ratexp = 0,
        /// srat = 1 and K = 1, so the Gauss mapping becomes the identity.
        /// </summary>
        private void gaussSetup(double e, double lat0, ref double chi, ref double R)
        {
            double es, sp, cp;

            es = e * e;

            Q_en_e = e;
            sp = global::LorlaRel.RTL.__Global.Sin(lat0);
            cp = global::LorlaRel.RTL.__Global.Cos(lat0);

            // cp now holds cos² lat0, so the product cp * cp below is cos⁴ lat0.
            cp *= cp;
            R = global::LorlaRel.RTL.__Global.Sqrt(1 - es) / (1 - es * sp * sp);
            Q_en_C = global::LorlaRel.RTL.__Global.Sqrt(1 + es * cp * cp / (1 - es));
            chi = global::LorlaRel.RTL.__Global.ArcSin(sp / Q_en_C);

            Q_en_ratexp = 0.5 * Q_en_C * e;

            // Dividing by the same expression gaussForward evaluates at lat0 makes the forward
            // mapping return exactly chi at the latitude of origin.
            Q_en_K = global::LorlaRel.RTL.__Global.Tan(0.5 * chi + System.Math.PI / 4) /
                (global::LorlaRel.RTL.__Global.Power(global::LorlaRel.RTL.__Global.Tan(0.5 * lat0 + System.Math.PI / 4), this.Q_en_C)
                * this.srat(this.Q_en_e * sp, this.Q_en_ratexp));
        }
        #endregion private internal routine gaussSetup

        #region private internal routine gaussForward
        /// <summary>
        /// Maps geodetic values to the conformal sphere in place: longitude is multiplied by C, and
        /// latitude becomes 2·atan(K·tan(lat/2 + π/4)^C·srat(e·sin lat, ratexp)) − π/2. It depends
        /// on gaussSetup having run.
        /// </summary>
        private void gaussForward(ref double lon, ref double lat)
        {
            lat = 2 * global::LorlaRel.RTL.__Global.ArcTan(this.Q_en_K *
                global::LorlaRel.RTL.__Global.Power(global::LorlaRel.RTL.__Global.Tan(0.5 * lat + System.Math.PI / 4), this.Q_en_C) *
                this.srat(this.Q_en_e * global::LorlaRel.RTL.__Global.Sin(lat), this.Q_en_ratexp)) - System.Math.PI / 2;
            lon = this.Q_en_C * lon;
        }
        #endregion private internal routine gaussForward

        #region private method datumChanged
        protected override internal void datumChanged()
        {
            // Receives R from gaussSetup; only 2R is kept, in Q_r2.
            double that = 0;

            base.datumChanged();

            // The scale factor is read only here, so a change to it takes effect the next time
            // datumChanged runs.
            P_k0 = FParameters.ScaleFactor;

            // gaussSetup writes Q_phic0 through its ref argument, so the sine and cosine below
            // must come after this call.
            gaussSetup(this.P_e, this.P_phi0, ref Q_phic0, ref that);
            Q_sinc0 = global::LorlaRel.RTL.__Global.Sin(Q_phic0);
            Q_cosc0 = global::LorlaRel.RTL.__Global.Cos(Q_phic0);
            Q_r2 = 2 * that;

            this.setValidity(FParameters.CentralMeridian,
                1.570621793869697, -3.141418120664594, 3.141418120664594,
                0, 1.570621793869697, -3.141418120664594, 3.141418120664594);
        }
        #endregion private method datumChanged

        /// <summary>
        /// Create a new instance of OblQiqueStereographic pojection class.
        /// </summary>
        /// <param name="_epsg">
        /// EPSG value
        /// </param>
        /// <param name="_wkt">
        /// WKT value
        /// </param>
        public DRAROVEL_CSProjObliqueStereographic(int _epsg,
                                               string _wkt
                                               )
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal;
            FParametersSet = (DRAROVEL_CSProjParameter.gppCentralMeridian |
                              DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                              DRAROVEL_CSProjParameter.gppFalseEasting |
                              DRAROVEL_CSProjParameter.gppFalseNorthing |
                              DRAROVEL_CSProjParameter.gppScaleFactor);
            FIsRevertible  = true;
            FIsEllipsoid   = true;
            FIsSpheroid    = false;
            FDescription   = (".. Oblique Stereographic");

            // Fills all derived constants so the instance can project right after construction.
            datumChanged();
        }

        /// <inheritdoc/>
        public override global::LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT alone; no other state of this instance is
            // passed on.
            global::LorlaRel.NDK.DRAROVEL_CSProjAbstract result = new global::LorlaRel.NDK.DRAROVEL_CSProjObliqueStereographic(this.EPSG, this.WKT);
            return result;
        }

        /// <inheritdoc/>
        public override void Project3D_Ref(ref global::LorlaRel.NDK.DRAROVEL_Point3D _coords)
        {
            double LamL, PhiL, csq2L, scale;
            double s02L = 0;
            double cs02L = 0;
            double x = 0;
            double y = 0;

            this.projectPre(_coords, ref x, ref y);

            // x and y now hold longitude and latitude on the conformal sphere.
            gaussForward(ref x, ref y);

            global::LorlaRel.RTL.__Global.SinCos(y, ref s02L, ref cs02L);
            csq2L = global::LorlaRel.RTL.__Global.Cos(x);

            // Scale is k0·2R/(1 + cos d), where the bracket is one plus the cosine of the
            // spherical distance d from the centre. At the centre the bracket is 2, giving k0·R
            // with both outputs 0.
            scale = P_k0 * Q_r2 / (1 + Q_sinc0 * s02L + Q_cosc0 * cs02L * csq2L);

            LamL = scale * cs02L * global::LorlaRel.RTL.__Global.Sin(x);
            PhiL = scale * (Q_cosc0 * s02L - Q_sinc0 * cs02L * csq2L);

            this.projectPost(ref _coords, LamL, PhiL);
        }

        /// <inheritdoc/>
        public override void Unproject3D_Ref(ref global::LorlaRel.NDK.DRAROVEL_Point3D _coords)
        {
            double rho;
            double c;
            double sinc, cosc;
            double lon, lat;
            double x = 0;
            double y = 0;

            this.unprojectPre(_coords, ref x, ref y);

            // Removing k0 first leaves distances on the conformal sphere of radius R.
            x /= P_k0;
            y /= P_k0;

            rho = global::LorlaRel.RTL.__Global.Hypot(x, y);
            if (rho != 0)
            {
                // Angular distance from the centre, c = 2·atan(rho/(2R)), which inverts the
                // forward scale.
                c = 2 * global::LorlaRel.RTL.__Global.ArcTan2(rho, Q_r2);
                sinc = global::LorlaRel.RTL.__Global.Sin(c);
                cosc = global::LorlaRel.RTL.__Global.Cos(c);
                lat = global::LorlaRel.RTL.__Global.ArcSin(cosc * Q_sinc0 + y * sinc * Q_cosc0 / rho);
                lon = global::LorlaRel.RTL.__Global.ArcTan2(x * sinc, rho * Q_cosc0 * cosc - y * Q_sinc0 * sinc);
            }
            else
            {
                // At the plane origin the direction is undefined, so the centre itself is
                // returned: the conformal latitude of origin and longitude 0.
                lat = Q_phic0;
                lon = 0;
            }

            // Converts the spherical lon and lat back to geodetic values before unprojectPost.
            this.gaussInverse(ref lon, ref lat, ref _coords);
            this.unprojectPost(ref _coords, lon, lat);
        }

        /// <inheritdoc/>
        public override global::LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return global::LorlaRel.NDK.DRAROVEL_CSProjObliqueStereographic.MetaClass.Instance;
        }

        #region private internal routine sratInverse
        /// <summary>
        /// Same formula as srat; gaussInverse calls it with exponent −e/2.
        /// </summary>
        private double sratInverse(double halfe_sinphi, double halfe)
        {
            double result = global::LorlaRel.RTL.__Global.Power((1 - halfe_sinphi) / (1 + halfe_sinphi), halfe);
            return result;
        }
        #endregion private internal routine sratInverse

        #region private internal routine gaussInverse
        /// <summary>
        /// Inverts gaussForward. Longitude is divided by C. Latitude is found by fixed-point
        /// iteration lat = 2·atan(esinp·srat(e sin lat, −e/2)) − π/2, starting from the conformal
        /// latitude, with esinp = (tan(lat/2 + π/4)/K)^(1/C) computed once.
        /// </summary>
        private void gaussInverse(ref double lon, ref double lat, ref global::LorlaRel.NDK.DRAROVEL_Point3D _coords)
        {
            var chi = lon / Q_en_C;
            double that;
            int maxiter = 10;
            double esinp = global::LorlaRel.RTL.__Global.Power(
                global::LorlaRel.RTL.__Global.Tan(.5 * lat + System.Math.PI / 4) / Q_en_K, 1 / Q_en_C);
            double lastlat = lat;

            that = 0;
            // Runs at most 10 steps. A break leaves maxiter at 1 or more, so maxiter reaches 0
            // only when the tenth step still moves by 1e-14 or more.
            do
            {
                that = 2 * global::LorlaRel.RTL.__Global.ArcTan(esinp * this.sratInverse(
                    Q_en_e * global::LorlaRel.RTL.__Global.Sin(lastlat), -.5 * Q_en_e)) - System.Math.PI / 2;
                if (global::LorlaRel.RTL.__Global.Abs(that - lastlat) < 1e-14)
                    break;
                lastlat = that;
            } while (--maxiter > 0);

            // Sets error code 100 and returns before lon and lat are written, so the caller goes
            // on with the values it passed in.
            if (maxiter == 0)
            {
                FError = 100;
                this.projectPost(ref _coords, 0, 0);

                return;
            }
            lon = chi;
            lat = that;
        }
        #endregion private internal routine gaussInverse

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : global::LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass
        {
            internal static readonly global::LorlaRel.NDK.DRAROVEL_CSProjObliqueStereographic.MetaClass fInstance;

            static MetaClass()
            {
                fInstance = new global::LorlaRel.NDK.DRAROVEL_CSProjObliqueStereographic.MetaClass();
            }

            public MetaClass()
            {
            }

            public static global::LorlaRel.NDK.DRAROVEL_CSProjObliqueStereographic.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            public override global::System.Type ActualType
            {
                get
                {
                    return typeof(global::LorlaRel.NDK.DRAROVEL_CSProjObliqueStereographic);
                }
            }

            public override object @new(int _epsg, string _wkt)
            {
                return new global::LorlaRel.NDK.DRAROVEL_CSProjObliqueStereographic(_epsg, _wkt);
            }
        }
    }
}
