/*
 * Projects with an oblique Mercator on an ellipsoid in two stages. The ellipsoid is first mapped
 * conformally onto a sphere through Q_c and Q_K. That sphere is then rotated so the centre sits on
 * the equator of a Mercator projection scaled by Q_kR. datumChanged derives every Q_ constant from
 * the centre, scale factor and eccentricity and must run before either projection method; the
 * constructor writes default parameters and then calls it. The inverse undoes the rotation in
 * closed form and finds geodetic latitude by Newton iteration, reporting failure through FError.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// <para>
    /// ===========================================================================<br />
    /// Swiss. Obl. Mercator projection.<br />
    /// </para>
    /// </summary>
    public class DRAROVEL_CSProjSwissObliqueMercator : DRAROVEL_CSProjAbstract 
    {
        protected double Q_K     ;
        protected double Q_c     ;
        protected double Q_hlf_e ;
        protected double Q_kR    ;
        protected double Q_cosp0 ;
        protected double Q_sinp0 ;

        #region C# specific

        #region datumChanged
        protected internal override void datumChanged()
        {

            base.datumChanged();
            // After the base refresh, the centre and scale used here are taken from
            // FParameters.LongitudeOfCenter, LatitudeOfCenter and ScaleFactor.
            P_lam0   = FParameters.LongitudeOfCenter;
            P_phi0   = FParameters.LatitudeOfCenter;
            P_k0     = FParameters.ScaleFactor;

            Q_hlf_e  = 0.5 * P_e;

            double cp = LorlaRel.RTL.__Global.Cos(P_phi0);
            // cp becomes cos²φ0 here, so cp·cp below is cos⁴φ0 inside Q_c.
            cp *= cp;
            Q_c    = LorlaRel.RTL.__Global.Sqrt(1 + P_es * cp * cp * P_rone_es);
            double sp = LorlaRel.RTL.__Global.Sin(P_phi0);
            // Q_sinp0 and Q_cosp0 are the sine and cosine of the centre's latitude on the
            // intermediate sphere, which the rotation uses to bring the centre onto the oblique
            // equator.
            Q_sinp0 = sp / Q_c;
            double phi = utAasin(Q_sinp0);
            Q_cosp0 = LorlaRel.RTL.__Global.Cos(phi);
            sp = P_e * sp;
            // Q_K is chosen so that the forward sphere mapping takes P_phi0 exactly to
            // asin(Q_sinp0); sp has been reused as e·sin φ0.
            Q_K = LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(__Global.PIFOUR + 0.5 * phi)) - Q_c * (LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(__Global.PIFOUR + 0.5 * P_phi0)) - Q_hlf_e * LorlaRel.RTL.__Global.Ln((1 + sp) / (1 - sp)));
            // At this point sp·sp equals es·sin²φ0.
            Q_kR      = P_k0 * LorlaRel.RTL.__Global.Sqrt(P_one_es) / (1.0 - sp * sp);

            setValidity(FParameters.LongitudeOfCenter  ,
                        0.785223630472249, FParameters.LatitudeOfCenter,
                        0.785223630472249,
                       -1.570621793869697, 1.570621793869697);
        }
        #endregion datumChanged

        #region constructor
        /// <summary>
        /// Projection constructor.
        /// </summary>
        /// <param name="_epsg">
        /// EPSG CS number
        /// </param>
        /// <param name="_wkt">
        /// custom WKT string
        /// </param>
        public DRAROVEL_CSProjSwissObliqueMercator(int    _epsg,
                                               String _wkt
                                              )
          : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;

            FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting      |
                             DRAROVEL_CSProjParameter.gppFalseNorthing     |
                             DRAROVEL_CSProjParameter.gppScaleFactor       |
                             DRAROVEL_CSProjParameter.gppLongitudeOfCenter |
                             DRAROVEL_CSProjParameter.gppLatitudeOfCenter;
            FIsRevertible  = true;
            FIsEllipsoid   = true;
            // Ellipsoid only, since every formula uses P_e.
            FIsSpheroid    = false   ;
            FDescription   = ""     ;

            // These defaults are written before datumChanged copies them into P_lam0, P_phi0 and
            // P_k0.
            FParameters.LongitudeOfCenter = LorlaRel.RTL.__Global.DegToRad(7.43953750);
            FParameters.LatitudeOfCenter  = LorlaRel.RTL.__Global.DegToRad(46.952191667);
            FParameters.FalseEasting      = 600000.0;
            FParameters.FalseNorthing     = 200000.0;
            FParameters.ScaleFactor       = 1.0;
            datumChanged();
        }
        #endregion constructor

        #region CreateCopy
        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            return new DRAROVEL_CSProjSwissObliqueMercator(EPSG, WKT);
        }
        #endregion CreateCopy

        #region Project3D_Ref
        /// <inheritdoc/>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double phi, lam, sil, b, s, cb, xresult, yresult;
            double phiresult = 0;
            double lamresult = 0;
            projectPre(_coords, ref lamresult, ref phiresult);

            sil = P_e * LorlaRel.RTL.__Global.Sin(phiresult);
            // Latitude on the sphere: ln tan(π/4 + φ/2) minus the eccentricity term, scaled by Q_c
            // and shifted by Q_K, then converted back through 2·atan(exp(·)) - π/2.
            phi = 2 * LorlaRel.RTL.__Global.ArcTan(LorlaRel.RTL.__Global.Exp(Q_c * (LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(__Global.PIFOUR + 0.5 * phiresult)) - Q_hlf_e * LorlaRel.RTL.__Global.Ln((1 + sil) / (1 - sil))) + Q_K)) - __Global.PIHALF;
            lam = Q_c * lamresult;
            cb = LorlaRel.RTL.__Global.Cos(phi);
            // b and s are the latitude and longitude on the rotated sphere. At the centre with
            // zero longitude, phi equals asin(Q_sinp0), so b = asin(Q_cosp0·Q_sinp0 -
            // Q_sinp0·Q_cosp0) = 0 and s = 0, giving x = y = 0 before projectPost.
            b = utAasin(Q_cosp0 * LorlaRel.RTL.__Global.Sin(phi) - Q_sinp0 * cb * LorlaRel.RTL.__Global.Cos(lam));
            s = utAasin(cb * LorlaRel.RTL.__Global.Sin(lam) / LorlaRel.RTL.__Global.Cos(b));
            xresult = Q_kR * s;
            // Mercator northing of the oblique latitude; x is the oblique longitude times the same
            // scale.
            yresult = Q_kR * LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(__Global.PIFOUR + 0.5 * b));
            projectPost(ref _coords, xresult, yresult);
        }
        #endregion Project3D_Ref

        #region Unproject3D_Ref
        /// <inheritdoc/>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double c, sc, cc, fphi, dphi = 0;
            int i;
            double lamresult = 0;
            double phiresult = 0;
            double lam = 0;
            double phi = 0;

            // lam and phi receive the plane easting and northing here, not angles.
            unprojectPre(_coords, ref lam, ref phi);
            // Inverse Mercator: c is the oblique latitude from the northing, and sc is the oblique
            // longitude from the easting.
            c    = 2 * (LorlaRel.RTL.__Global.ArcTan(LorlaRel.RTL.__Global.Exp(phi / Q_kR)) - __Global.PIFOUR);
            sc   = lam / Q_kR;
            cc   = LorlaRel.RTL.__Global.Cos(c);
            // Rotates back to the intermediate sphere; the plus sign undoes the minus in the
            // forward formula.
            phiresult = utAasin(Q_cosp0 * LorlaRel.RTL.__Global.Sin(c) + Q_sinp0 * cc * LorlaRel.RTL.__Global.Cos(sc));
            lamresult = utAasin(cc * LorlaRel.RTL.__Global.Sin(sc) / LorlaRel.RTL.__Global.Cos(phiresult));
            // fphi is the value that ln tan(π/4 + φ/2) - (e/2)·ln((1 + e sin φ)/(1 - e sin φ))
            // must cancel. The loop starts from the sphere latitude and subtracts Newton steps
            // dphi until one falls below 1e-10.
            fphi = (Q_K - LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(__Global.PIFOUR + 0.5 * phiresult))) / Q_c;
            i    = 6;
            while (i > 0)
            {
                --i;
                double sil = P_e * LorlaRel.RTL.__Global.Sin(phiresult);
                dphi = (fphi + LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(__Global.PIFOUR + 0.5 * phiresult)) - Q_hlf_e * LorlaRel.RTL.__Global.Ln((1 + sil) / (1 - sil))) * (1 - sil * sil) * LorlaRel.RTL.__Global.Cos(phiresult) * P_rone_es;
                phiresult = phiresult - dphi;
                if (LorlaRel.RTL.__Global.Abs(dphi) < 1e-10)
                    break;
            }

            // After six steps without converging, the call sets FError 100 and writes a zero
            // result.
            if (i == 0)
            {
                FError = 100;
                unprojectPost(ref _coords, 0, 0);
                return;
            }

            // xresult holds latitude and yresult longitude, so unprojectPost receives longitude
            // first. Dividing by Q_c undoes the forward longitude scaling.
            double xresult = phiresult;
            double yresult = lamresult / Q_c;
            unprojectPost(ref _coords, yresult, xresult);
        }
        #endregion Unproject3D_Ref

        #region GetMetaClass
        /// <inheritdoc/>
        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Created once in the static constructor and shared through GetMetaClass.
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
                get { return typeof(DRAROVEL_CSProjSwissObliqueMercator); }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjSwissObliqueMercator(_epsg, _wkt);
            }

        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjSwissObliqueMercator.MetaClass.fInstance;
        }
        #endregion GetMetaClass

        #endregion C# specific
    }
}
