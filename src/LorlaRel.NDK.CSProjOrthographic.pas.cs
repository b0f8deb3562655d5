/*
 * Projects longitude and latitude orthographically on a sphere; these methods apply no radius or
 * scale factor. datumChanged, run by the constructor, picks one of four aspects from the latitude
 * of origin and caches its sine and cosine for the oblique aspect; both directions then branch on
 * Q_mode. Points on the far hemisphere, and plane points more than one unit from the origin, set
 * FError to 100 and emit zero coordinates instead of a result.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    ///   Class providing an Orthographic projection.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_CSProjOrthographic : global::LorlaRel.NDK.DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Sine and cosine of the latitude of origin, set only when Q_mode is 3 and read only in
        /// that mode.
        /// </summary>
        protected double Q_sinph0;
        protected double Q_cosph0;
        /// <summary>
        /// Aspect code: 0 north polar, 1 south polar, 2 equatorial, 3 oblique.
        /// </summary>
        protected int Q_mode;

        #region private method datumChanged
        protected override internal void datumChanged()
        {
            base.datumChanged();

            // A latitude of origin within 1e-10 of ±π/2 counts as polar: for example −π/2 gives
            // mode 1, 0.5 gives mode 3, and 0 gives mode 2.
            if (System.Math.Abs(System.Math.Abs(P_phi0) - System.Math.PI / 2) <= 1e-10)
            {
                if (P_phi0 < 0)
                {
                    Q_mode = 1; //DS_SOUTH
                }
                else
                {
                    Q_mode = 0; //DS_NORTH
                }
            }
            else if (global::LorlaRel.RTL.__Global.Abs(P_phi0) > 1e-10)
            {
                Q_mode = 3; //OBLIQ
                Q_sinph0 = global::LorlaRel.RTL.__Global.Sin(P_phi0);
                Q_cosph0 = global::LorlaRel.RTL.__Global.Cos(P_phi0);
            }
            else
            {
                Q_mode = 2; //EQ
            }
            this.setValidity(FParameters.CentralMeridian,
                1.570621793869697, FParameters.LatitudeOfOrigin, 1.570621793869697);
        }

        #endregion private method datumChanged

        /// <summary>
        /// Create a new instance of Orthographic pojection class.
        /// </summary>
        /// <param name="_epsg">
        /// EPSG value
        /// </param>
        /// <param name="_wkt">
        /// WKT value
        /// </param>
        public DRAROVEL_CSProjOrthographic(int _epsg,
                                       string _wkt
                          )
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal;
            FParametersSet = (DRAROVEL_CSProjParameter.gppCentralMeridian |
                              DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                              DRAROVEL_CSProjParameter.gppFalseEasting |
                              DRAROVEL_CSProjParameter.gppFalseNorthing);
            FIsRevertible  = true;
            FIsEllipsoid   = false;
            FIsSpheroid    = true;
            FDescription   = ("");

            datumChanged();
        }

        /// <inheritdoc/>
        public override global::LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT alone; no other state of this instance is
            // passed on.
            global::LorlaRel.NDK.DRAROVEL_CSProjAbstract result = new global::LorlaRel.NDK.DRAROVEL_CSProjOrthographic(this.EPSG, this.WKT);
            return result;
        }

        /// <inheritdoc/>
        public override void Project3D_Ref(ref global::LorlaRel.NDK.DRAROVEL_Point3D _coords)
        {
            double sinphi, cosphi;
            double lam;
            double phi;

            double coslam;
            {
                double x = 0, y = 0;
                this.projectPre(_coords, ref x, ref y);
                lam = x; phi = y;
            }

            cosphi = global::LorlaRel.RTL.__Global.Cos(phi);
            coslam = global::LorlaRel.RTL.__Global.Cos(lam);
            switch (Q_mode)
            {
                case 2://EQ
                    // cos φ·cos λ is the cosine of the angular distance from the centre (0, 0); a
                    // negative value means the far hemisphere, with 1e-10 of tolerance at the
                    // limb.
                    if (cosphi * coslam < -1e-10)
                    {
                        FError = 100;
                        this.projectPost(ref _coords, 0, 0);

                        return;
                    }
                    sinphi = global::LorlaRel.RTL.__Global.Sin(phi);
                    break;
                case 3://OBLIQ
                    sinphi = global::LorlaRel.RTL.__Global.Sin(phi);
                    // The same visibility test for a general centre: sin φ0 sin φ + cos φ0 cos φ
                    // cos λ.
                    if (Q_sinph0 * sinphi + Q_cosph0 * cosphi * coslam < -1e-10)
                    {
                        FError = 100;
                        this.projectPost(ref _coords, 0, 0);

                        return;
                    }
                    // sinphi is reused to hold the northing passed to projectPost.
                    sinphi = Q_cosph0 * sinphi - Q_sinph0 * cosphi * coslam;
                    break;
                case 0://DS_NORTH
                case 1://DS_SOUTH
                    if (Q_mode == 0)
                    {
                        // Flipping the sign makes the north-aspect northing −cos φ cos λ, so
                        // points on the central meridian lie below the pole.
                        coslam = -coslam;
                    }
                    // Polar points are accepted while their latitude is within π/2 plus 1e-10 of
                    // the pole.
                    if (global::LorlaRel.RTL.__Global.Abs(phi - P_phi0) - 1e-10 > System.Math.PI / 2)
                    {
                        FError = 100;
                        this.projectPost(ref _coords, 0, 0);

                        return;
                    }
                    sinphi = cosphi * coslam;
                    break;
                default:
                    sinphi = 0;
                    break;
            }

            // The easting cos φ sin λ is the same for every aspect.
            this.projectPost(ref _coords, cosphi * global::LorlaRel.RTL.__Global.Sin(lam), sinphi);
        }

        /// <inheritdoc/>
        public override void Unproject3D_Ref(ref global::LorlaRel.NDK.DRAROVEL_Point3D _coords)
        {
            double rho;
            double cosc;
            double c;

            double lam, phi;
            double x = 0;
            double y = 0;

            this.unprojectPre(_coords, ref x, ref y);

            rho = global::LorlaRel.RTL.__Global.Hypot(x, y);

            // The plane distance equals the sine of the angular distance c, so it cannot exceed 1;
            // values up to 1 + 1e-10 are clamped to 1, and larger ones set error 100.
            c = rho;
            if (c > 1)
            {
                if (c - 1 > 1e-10)
                {
                    FError = 100;
                    this.unprojectPost(ref _coords, 0, 0);

                    return;
                }
                c = 1;
            }
            cosc = System.Math.Sqrt(1 - c * c);
            // At the origin the centre is returned directly, which also avoids dividing by rho
            // below.
            if (global::LorlaRel.RTL.__Global.Abs(rho) <= 1e-10)
            {
                phi = P_phi0;
                lam = 0;
            }
            else
            {
                switch (Q_mode)
                {
                    case 0://DS_NORTH
                        // Undoes the sign flip the forward pass applies to the north-aspect
                        // northing, so atan2(x, y) below yields λ.
                        y = -y;
                        // For a polar aspect the latitude follows from the distance alone, since
                        // cos φ equals c.
                        phi = global::LorlaRel.RTL.__Global.ArcCos(c);
                        break;
                    case 1://DS_SOUTH
                        phi = -global::LorlaRel.RTL.__Global.ArcCos(c);
                        break;
                    case 2://EQ
                    case 3://OBLIQ
                        if (Q_mode == 2)//EQ
                        {
                            // phi first holds sin φ, while x and y are rewritten as the numerator
                            // and denominator of the longitude's tangent.
                            phi = y * c / rho;
                            x = x * c;
                            y = cosc * rho;
                        }
                        else
                        {
                            phi = cosc * Q_sinph0 + y * c * Q_cosph0 / rho;
                            y = (cosc - Q_sinph0 * phi) * rho;
                            x = x * c * Q_cosph0;
                        }
                        // Rounding can push sin φ past ±1, so such values are pinned to the pole
                        // instead of being passed to Asin.
                        if (global::LorlaRel.RTL.__Global.Abs(phi) >= 1)
                        {
                            if (phi < 0)
                            {
                                phi = -System.Math.PI / 2;
                            }
                            else
                            {
                                phi = System.Math.PI / 2;
                            }
                        }
                        else
                        {
                            phi = System.Math.Asin(phi);
                        }
                        break;
                    default:
                        phi = 0;
                        break;
                }
                // A zero denominator in the two non-polar aspects gives longitude 0 or ±π/2,
                // chosen by the sign of x.
                if (y == 0 && (Q_mode == 3 || Q_mode == 2))
                {
                    if (x == 0)
                    {
                        lam = 0;
                    }
                    else if (x < 0)
                    {
                        lam = -System.Math.PI / 2;
                    }
                    else
                    {
                        lam = System.Math.PI / 2;
                    }
                }
                else
                {
                    // Example, equatorial: input (0.5, 0) gives c = 0.5, cosc ≈ 0.866, φ = 0, x =
                    // 0.25, y ≈ 0.433, so λ = atan2(0.25, 0.433) = π/6, the point that projects
                    // back to (0.5, 0).
                    lam = global::LorlaRel.RTL.__Global.ArcTan2(x, y);
                }
            }

            this.unprojectPost(ref _coords, lam, phi);
        }

        /// <inheritdoc/>
        public override global::LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return global::LorlaRel.NDK.DRAROVEL_CSProjOrthographic.MetaClass.Instance;
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : global::LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass
        {
            internal static readonly global::LorlaRel.NDK.DRAROVEL_CSProjOrthographic.MetaClass fInstance;

            static MetaClass()
            {
                fInstance = new global::LorlaRel.NDK.DRAROVEL_CSProjOrthographic.MetaClass();
            }

            public MetaClass()
            {
            }

            public static global::LorlaRel.NDK.DRAROVEL_CSProjOrthographic.MetaClass Instance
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
                    return typeof(global::LorlaRel.NDK.DRAROVEL_CSProjOrthographic);
                }
            }

            public override object @new(int _epsg, string _wkt)
            {
                return new global::LorlaRel.NDK.DRAROVEL_CSProjOrthographic(_epsg, _wkt);
            }
        }
    }
}
