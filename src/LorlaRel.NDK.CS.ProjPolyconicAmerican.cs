/*
 * Projects between longitude/latitude and plane coordinates with the Polyconic (American)
 * projection, on an ellipsoid or on a sphere depending on whether P_es is zero. datumChanged
 * precomputes the meridian-distance coefficients Q_en and the origin term Q_ml0, and these must
 * exist before Project3D_Ref or Unproject3D_Ref reads them, so the constructor calls it last. The
 * forward direction is closed-form. The inverse recovers latitude by Newton iteration and reports
 * failure through FError with a zero result. MetaClass is a shared singleton factory that builds
 * instances from an EPSG number and WKT.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// <para>
    /// ===========================================================================<br />
    /// Polyconic (American) projection.<br />
    /// Also "American Polyconic" or Ordinary Polyconic.<br />
    /// </para>
    /// </summary>
    public class DRAROVEL_CSProjPolyconicAmerican : DRAROVEL_CSProjAbstract 
    {
        /// <summary>
        /// M0 constant
        /// </summary>
        protected double Q_ml0;
        /// <summary>
        /// Meridian distance coefficients
        /// </summary>
        protected double[] Q_en;

        #region C# specific

        #region datumChanged

        /// <summary>
        /// Rebuilds the derived constants after the base datum refresh. With an ellipsoid, Q_ml0 is
        /// the meridian distance to P_phi0. On a sphere it holds -P_phi0 instead, so the spherical
        /// equator case of the forward projection can use it directly as the y offset.
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();
            if (P_es != 0.0)
            {
                // Q_en is built only when P_es is nonzero; no spherical path reads it, so it can
                // stay unset for a sphere.
                Q_en = utEnfn(P_es);
                Q_ml0 = utMlfn(P_phi0, LorlaRel.RTL.__Global.Sin(P_phi0), LorlaRel.RTL.__Global.Cos(P_phi0), Q_en);
            }
            else
                Q_ml0 = -P_phi0;

            setValidity(FParameters.CentralMeridian,
                        1.0470230182713982, 0,
                        1.570621793869697);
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
        public DRAROVEL_CSProjPolyconicAmerican(int    _epsg,
                                            String _wkt
                                           )
          : base(_epsg, _wkt)
        {

            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic;

            // These four parameters are the ones this projection declares; the validity range in
            // datumChanged is also centred on FParameters.CentralMeridian.
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                             DRAROVEL_CSProjParameter.gppFalseEasting    |
                             DRAROVEL_CSProjParameter.gppFalseNorthing
                             ;
            FIsRevertible  = true;
            // Both flags are true because each projection method has separate ellipsoid and sphere
            // branches, chosen by P_es.
            FIsEllipsoid   = true;
            FIsSpheroid    = true   ;
            FDescription   = ""     ;
            // Called last so that Q_en and Q_ml0 are ready before any projection call.
            datumChanged()        ;
        }
        #endregion constructor

        #region CreateCopy
        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT, so its derived constants come from its own
            // constructor run.
            return new DRAROVEL_CSProjPolyconicAmerican(EPSG, WKT);
        }
        #endregion CreateCopy

        #region Project3D_Ref
        /// <inheritdoc/>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double sinphi   = 0;
            double cosphi   = 0;
            double al       = 0;
            double xresult  = 0 ;
            double yresult  = 0 ;

            double lam = 0;
            double phi = 0;
            // projectPre fills lam and phi from _coords; everything below works on those and hands
            // the plane values to projectPost.
            projectPre(_coords, ref lam, ref phi);

            if (P_es != 0.0)
            {
                // Near the equator sinphi tends to zero, and al divides by it. The equator is
                // therefore treated as a straight line where x equals lam and y is only the offset
                // from the origin parallel.
                if (LorlaRel.RTL.__Global.Abs(phi) > 1e-10)
                {
                    LorlaRel.RTL.__Global.SinCos(phi, ref sinphi, ref cosphi);
                    // At a pole cosphi is near zero and al is set to 0, so x becomes 0 and y
                    // reduces to the meridian distance from the origin parallel.
                    if (LorlaRel.RTL.__Global.Abs(cosphi) > 1e-10)
                        al = utMsfn(sinphi, cosphi, P_es) / sinphi;
                    else
                        al = 0.0;
                    // Longitude is scaled by sin(phi) to give the angle along the developed
                    // parallel arc, and al serves as that arc's radius for both x and y.
                    lam = lam * sinphi;
                    xresult = al * LorlaRel.RTL.__Global.Sin(lam);
                    // y is the meridian distance from the origin parallel plus the arc's rise
                    // al·(1 - cos lam) above its central point.
                    yresult = utMlfn(phi, sinphi, cosphi, Q_en) - Q_ml0 + al * (1.0 - LorlaRel.RTL.__Global.Cos(lam));
                }
                else
                {
                    xresult = lam;
                    yresult = -Q_ml0;
                }
            }
            else
            {
                if (LorlaRel.RTL.__Global.Abs(phi) > 1e-10)
                {
                    // Example with P_phi0 = 0, lam = 1 and phi = π/4: cot = 1 and l ≈ 0.7071, so x
                    // ≈ sin 0.7071 ≈ 0.6496 and y ≈ 0.7854 + (1 - cos 0.7071) ≈ 0.7854 + 0.2398 ≈
                    // 1.0252.
                    double cot = 1.0 / LorlaRel.RTL.__Global.Tan(phi);
                    double l = lam * LorlaRel.RTL.__Global.Sin(phi);
                    xresult = LorlaRel.RTL.__Global.Sin(l) * cot;
                    yresult = phi - P_phi0 + cot * (1.0 - LorlaRel.RTL.__Global.Cos(l));
                }
                else
                {
                    xresult = lam;
                    // On a sphere Q_ml0 holds -P_phi0 (see datumChanged), which is the value phi -
                    // P_phi0 takes at the equator.
                    yresult = Q_ml0;
                }
            }

            projectPost(ref _coords, xresult, yresult);
        }
        #endregion Project3D_Ref

        #region Unproject3D_Ref
        /// <inheritdoc/>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double lat      = 0 ;
            double lam      = 0 ;
            double sinphi   = 0 ;
            double cosphi   = 0 ;
            double di, c, phiy;
            double x, r, mlb, sp, cp;
            double xresult  = 0 ;
            double yresult  = 0 ;

            unprojectPre(_coords, ref xresult, ref yresult);

            if (P_es != 0.0)
            {
                // Adding Q_ml0 undoes the origin shift applied to forward y, so yresult is
                // measured from the equator.
                yresult  = yresult + Q_ml0;
                if (LorlaRel.RTL.__Global.Abs(yresult) <= 1e-10)
                {
                    lam = xresult;
                    lat = 0.0;
                }
                else
                {
                    // Here x holds x² + y², a term reused in every Newton step; it is not an
                    // easting.
                    x = yresult * yresult + xresult * xresult;
                    // Runs at most 20 Newton steps, starting with the y value taken as the
                    // latitude. Each step recomputes sin, cos and the meridian distance phiy for
                    // the current iterate.
                    int i   = 20;
                    lat = yresult;
                    while (i > 0)
                    {
                        i--;
                        LorlaRel.RTL.__Global.SinCos(lat, ref sinphi, ref cosphi);
                        r = sinphi * cosphi;
                        // A cosine near zero means the iterate reached a pole, where c and the
                        // step would divide by zero; the call sets FError 100 and writes zeros.
                        if (LorlaRel.RTL.__Global.Abs(cosphi) < 1e-12)
                        {
                            FError = 100;
                            unprojectPost(ref _coords, 0, 0);
                            return;
                        }

                        sp = LorlaRel.RTL.__Global.Sqrt(1 - P_es * sinphi * sinphi);
                        c = sinphi * sp / cosphi;
                        phiy = utMlfn(lat, sinphi, cosphi, Q_en);
                        mlb = phiy * phiy + x;
                        sp = P_one_es / (sp * sp * sp);
                        di = (phiy + phiy + c * mlb - 2.0 * yresult * (c * phiy + 1.0)) /
                            (P_es * r * (mlb - 2.0 * yresult * phiy) / c + 2.0 * (yresult - phiy) * (c * sp - 1.0 / r) - sp - sp);
                        lat = lat + di;
                        if (LorlaRel.RTL.__Global.Abs(di) <= 1e-12)
                            break;
                    }

                    // Running out of steps also sets FError 100 and writes a zero result.
                    if (i == 0)
                    {
                        FError = 100;
                        unprojectPost(ref _coords, 0, 0);
                        return;
                    }

                    // cp holds sin(lat). Longitude inverts the forward x = al·sin(lam·sin lat) by
                    // taking the arcsin and dividing by sin lat.
                    cp = LorlaRel.RTL.__Global.Sin(lat);
                    lam = LorlaRel.RTL.__Global.ArcSin(xresult * LorlaRel.RTL.__Global.Tan(lat) *
                            LorlaRel.RTL.__Global.Sqrt(1.0 - P_es * cp * cp)) / LorlaRel.RTL.__Global.Sin(lat);
                }
            }
            else
            {
                // Adding P_phi0 back gives the height above the equator, matching the forward y =
                // phi - P_phi0 + ….
                yresult = P_phi0 + yresult;
                if (LorlaRel.RTL.__Global.Abs(yresult) <= 1e-10)
                {
                    lam = xresult;
                    lat = 0.0;
                }
                else
                {
                    // Newton iteration on the sphere with at most 10 steps and a tolerance of
                    // 1e-10; c holds x² + y².
                    lat = yresult;
                    c = xresult * xresult + yresult * yresult;
                    int i = 10;
                    while (i > 0)
                    {
                        i--;
                        double tp = LorlaRel.RTL.__Global.Tan(lat);
                        di = (yresult * (lat * tp + 1.0) - lat - .5 * (lat * lat + c) * tp) /
                            ((lat - yresult) / tp - 1.0);
                        lat -= di;
                        if (LorlaRel.RTL.__Global.Abs(di) < 1e-10)
                            break;
                    }

                    if (i == 0)
                    {
                        FError = 100;
                        unprojectPost(ref _coords, 0, 0);
                        return;
                    }

                    // Inverts the forward x = sin(lam·sin lat)·cot lat.
                    lam = LorlaRel.RTL.__Global.ArcSin(xresult * LorlaRel.RTL.__Global.Tan(lat)) / LorlaRel.RTL.__Global.Sin(lat);
                }
            }

            unprojectPost(ref _coords, lam, lat);
        }
        #endregion Unproject3D_Ref

        #region GetMetaClass
        /// <inheritdoc/>
        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Created once in the static constructor and shared by every instance through
            /// GetMetaClass.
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
                get { return typeof(DRAROVEL_CSProjPolyconicAmerican); }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                // Factory that builds the projection from an EPSG number and WKT without naming
                // the concrete type.
                return new DRAROVEL_CSProjPolyconicAmerican(_epsg, _wkt);
            }

        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjPolyconicAmerican.MetaClass.fInstance;
        }
        #endregion GetMetaClass

        #endregion C# specific
    }
}
