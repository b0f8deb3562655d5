//=========================================================================================
//
//    VARIOUS AZIMUTHAL PROJECTIONS SUPPORT
//
//=========================================================================================

using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    #region GIS_CSProjGnomic

    /// <summary>
    ///   Gnomic projection class.
    ///   <para>
    ///     For EPSG geodetic and projected coordinate reference systems visit http://epsg-registry.org/
    ///   </para>
    /// </summary>
    public class DRAROVEL_CSProjGnomic: DRAROVEL_CSProjAbstract
    {
        #region Mode constants
            /// <summary>
            /// Mode values stored in Q_mode by datumChanged and read by the switches in
            /// Project3D_Ref and Unproject3D_Ref. The equit_north and equit_south values are the
            /// ones picked when phi0 sits at a pole, so each value names a branch of the formulas
            /// and not a literal location.
            /// </summary>
            private const int GIS_CSPROJ_gnom_equit_north = 0;
            private const int GIS_CSPROJ_gnom_equit_south = 1;
            private const int GIS_CSPROJ_gnom_equit       = 2;
            private const int GIS_CSPROJ_gnom_obliq       = 3;
        #endregion

        #region Protected fields
            /// <summary>
            ///   Sine of phi0.
            /// </summary>
            protected double Q_sinph0;

            /// <summary>
            ///   Cosine of phi0.
            /// </summary>
            protected double Q_cosph0;

            /// <summary>
            ///  Mode (related to the projection method).
            /// </summary>
            protected int    Q_mode;
        #endregion

        /// <summary>
        /// Perform datum updated.
        /// </summary>
        protected internal override void datumChanged()
        {
            // The base call runs before the mode is chosen, and the mode choice reads P_phi0.
            base.datumChanged();

            // The mode is chosen from phi0 with a 1e-10 tolerance: |phi0| within it of π/2 gives
            // the south value for a negative phi0 and the north value otherwise, phi0 within it of
            // zero gives the equatorial mode, and anything else is oblique. For example, phi0 =
            // -π/2 selects equit_south, 0 selects equit, and 0.5 selects obliq.
            if ( LorlaRel.RTL.__Global.Abs( ( LorlaRel.RTL.__Global.Abs( P_phi0 ) ) - Math.PI / 2 ) < 1e-10 )
            {
                if (P_phi0 < 0)
                    this.Q_mode = GIS_CSPROJ_gnom_equit_south;
                else
                    this.Q_mode = GIS_CSPROJ_gnom_equit_north;
            }
            else if (LorlaRel.RTL.__Global.Abs(P_phi0) < 1e-10)
                this.Q_mode = GIS_CSPROJ_gnom_equit;
            else
            {
                // Only the oblique branch caches sin and cos of phi0. Both the forward and the
                // inverse formulas read Q_sinph0 and Q_cosph0 only in the oblique cases, so other
                // modes can leave them stale.
                this.Q_mode = GIS_CSPROJ_gnom_obliq;
                this.Q_sinph0 = LorlaRel.RTL.__Global.Sin(P_phi0);
                this.Q_cosph0 = LorlaRel.RTL.__Global.Cos(P_phi0);
            }

            // The validity window is reset after every datum change and is built around the
            // current central meridian and latitude of origin.
            setValidity(FParameters.CentralMeridian, 1.0470230182713982, FParameters.LatitudeOfOrigin, 1.0470230182713982);
        }

        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="_epsg">epsg code</param>
        /// <param name="_wkt">wkt description</param>
        public DRAROVEL_CSProjGnomic(int    _epsg,
                                  string _wkt)
            : base(_epsg, _wkt)
        {
            // The projection is flagged as azimuthal and as accepting central meridian, latitude
            // of origin and false easting and northing. It is also marked invertible and spherical
            // only, which matches the formulas below: they never read the eccentricity.
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal;
            FParametersSet  = DRAROVEL_CSProjParameter.gppCentralMeridian    |
                                DRAROVEL_CSProjParameter.gppLatitudeOfOrigin   |
                                DRAROVEL_CSProjParameter.gppFalseEasting     |
                                DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible   = true;
            FIsEllipsoid    = false;
            FIsSpheroid     = true;
            FDescription    = "";

            // The constructor calls datumChanged last, so Q_mode and the cached sines exist before
            // the first Project3D_Ref or Unproject3D_Ref call.
            datumChanged();
        }

        #region Overrides

            // <inheritdoc/>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // The copy is rebuilt from the EPSG code and WKT, not from copied fields. Its
                // constructor reruns datumChanged, so the mode and cached trig values are derived
                // again.
                return new DRAROVEL_CSProjGnomic(this.EPSG, this.WKT);
            }


            // <inheritdoc/>
            public override void Project3D_Ref(
                ref DRAROVEL_Point3D _coords
            )
            {
                double lam = 0, phi = 0;
                double sinphi = 0, cosphi = 0;
                double cosLam;
                double x, y;

                // projectPre turns the input point into the lam and phi that every formula below
                // works on. projectPost later turns the planar x and y back into the output point.
                projectPre(_coords, ref lam, ref phi);
                LorlaRel.RTL.__Global.SinCos(phi, ref sinphi, ref cosphi);

                cosLam = LorlaRel.RTL.__Global.Cos(lam);

                // This switch computes y as the cosine of the angular distance from the projection
                // centre. For example, in the oblique mode with phi0 = π/4 and the point at the
                // centre (phi = π/4, lam = 0), y = sin²(π/4) + cos²(π/4) = 1.
                switch (Q_mode)
                {
                    case GIS_CSPROJ_gnom_equit:
                        y = cosphi * cosLam;
                        break;

                    case GIS_CSPROJ_gnom_obliq:
                        y = Q_sinph0 * sinphi + Q_cosph0 * cosphi * cosLam;
                        break;

                    case GIS_CSPROJ_gnom_equit_south:
                        y = -sinphi;
                        break;

                    case GIS_CSPROJ_gnom_equit_north:
                        y = sinphi;
                        break;

                    default:
                        y = 0;
                        break;
                }

                // Points whose cosine falls below the fixed threshold are refused, and that
                // includes every point with a negative value. The refusal sets FError to 100 and
                // writes 0,0 through projectPost. An unknown mode reaches this test with y = 0 and
                // is refused the same way.
                if (y < 0.17453292519943295)
                {
                    FError = 100;
                    projectPost(ref _coords, 0, 0);
                    return;
                }

                // y becomes the reciprocal of the cosine, which scales both coordinates. In the
                // equatorial mode with phi = 0 and lam = π/4: cos = 0.7071, y = 1.4142, and x =
                // 1.4142 · 1 · 0.7071 = 1.0.
                y = 1.0 / y;
                x = y * cosphi * LorlaRel.RTL.__Global.Sin(lam);

                // This switch multiplies the scale by each mode's northing numerator. No default
                // is needed, because an unknown mode has already returned above. Continuing the
                // equatorial example, y *= sin 0 gives 0, so the point maps to (1, 0).
                switch (Q_mode)
                {
                    case GIS_CSPROJ_gnom_equit:
                        y *= sinphi;
                        break;

                    case GIS_CSPROJ_gnom_obliq:
                        y *= Q_cosph0 * sinphi - Q_sinph0 * cosphi * cosLam;
                        break;

                    // The north and south polar northings differ only in sign. North gives -cos
                    // φ·cos λ / sin φ, and south gives +cos φ·cos λ / (-sin φ).
                    case GIS_CSPROJ_gnom_equit_north:
                        y = -y * cosphi * cosLam;
                        break;

                    case GIS_CSPROJ_gnom_equit_south:
                        y = y * cosphi * cosLam;
                        break;
                }

                projectPost(ref _coords, x, y);
            }


            // <inheritdoc/>
            public override void Unproject3D_Ref(
                ref DRAROVEL_Point3D _coords
            )
            {
                double lam, phi;
                double x = 0, y = 0;
                double rh;
                double sinz, cosz;

                unprojectPre(_coords, ref x, ref y);

                // rh is the planar distance from the centre. Its arctangent is the angular
                // distance c, which phi holds for the time being. Since c lies in [0, π/2), its
                // cosine is never negative, which is why it can be taken from a square root of 1 -
                // sin².
                rh = LorlaRel.RTL.__Global.Hypot(x, y);
                phi = LorlaRel.RTL.__Global.ArcTan(rh);

                sinz = LorlaRel.RTL.__Global.Sin(phi);
                cosz = LorlaRel.RTL.__Global.Sqrt(1.0 - sinz * sinz);

                // Within 1e-10 of the centre, the point maps straight to phi0 with lam 0. This
                // skips the later divisions by rh.
                if (LorlaRel.RTL.__Global.Abs(rh) <= 1e-10)
                {
                    phi = P_phi0;
                    lam = 0.0;
                }
                else
                {
                    switch (Q_mode)
                    {
                        case GIS_CSPROJ_gnom_obliq:
                            // Oblique inverse: the sine of the latitude is built from c and the
                            // cached phi0 trig. Values at or beyond ±1 are clamped to ±π/2, so
                            // ArcSin never gets an argument outside its domain.
                            phi = cosz * Q_sinph0 + y * sinz * Q_cosph0 / rh;

                            if (LorlaRel.RTL.__Global.Abs(phi) >= 1)
                            {
                                if (phi > 0 )
                                    phi = Math.PI / 2;
                                else
                                    phi = -Math.PI / 2;
                            }
                            else
                                phi = LorlaRel.RTL.__Global.ArcSin(phi);

                            // y and x are rewritten as the two components whose ArcTan2 gives the
                            // longitude at the end of the else branch.
                            y = (cosz - Q_sinph0 * LorlaRel.RTL.__Global.Sin(phi)) * rh;
                            x = x * sinz * Q_cosph0;
                            break;

                        // Equatorial inverse: the same steps as the oblique case with sin phi0 = 0
                        // and cos phi0 = 1, so the latitude sine reduces to y·sin c / rh.
                        case GIS_CSPROJ_gnom_equit:
                            phi = y * sinz / rh;

                            if (LorlaRel.RTL.__Global.Abs(phi) >= 1)
                            {
                                if (phi > 0)
                                    phi = Math.PI / 2;
                                else
                                    phi = -Math.PI / 2;
                            }
                            else
                                phi = LorlaRel.RTL.__Global.ArcSin(phi);

                            y = cosz * rh;
                            x *= sinz;
                            break;

                        // South polar: latitude = c - π/2. For example, rh = 1 gives c = π/4 and
                        // phi = -π/4.
                        case GIS_CSPROJ_gnom_equit_south:
                            phi -= Math.PI / 2;
                            break;

                        // North polar: latitude = π/2 - c, and y is negated to undo the sign the
                        // forward north-polar formula applied.
                        case GIS_CSPROJ_gnom_equit_north:
                            phi = Math.PI / 2 - phi;
                            y = -y;
                            break;
                    }

                    // The longitude comes from ArcTan2 of the components that the chosen mode left
                    // in x and y.
                    lam = LorlaRel.RTL.__Global.ArcTan2(x, y);
                }

                unprojectPost(ref _coords, lam, phi);
            }


            /// <inheritdoc/>
            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
            {
                // Every instance returns the same shared MetaClass object.
                return DRAROVEL_CSProjGnomic.MetaClass.Instance;
            }
        #endregion // Overrides

        #region MetaClass

        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Being static readonly, the shared MetaClass is created once for the type.
            /// </summary>
            internal static readonly DRAROVEL_CSProjGnomic.MetaClass    fInstance = new MetaClass();
            #region Constructors
                /// <summary>
                ///   Constructor.
                /// </summary>
                public MetaClass()
                    : base()
                {
                }
            #endregion Constructor

            #region Properties
                /// <summary>
                ///   Retrieve a static instance of a metaclass.
                /// </summary>
                /// <value>
                ///   Static instance of a metaclass.
                /// </value>
                public static MetaClass Instance
                {
                    get
                    {
                        return fInstance;
                    }
                }


                /// <inheritdoc/>
                public override System.Type ActualType
                {
                    get
                    {
                        return typeof(DRAROVEL_CSProjGnomic);
                    }
                }
            #endregion Properties

            #region Overrides

                /// <inheritdoc/>
                public override object @new(
                    int    _epsg,
                    string _wkt
                )
                {
                    return new DRAROVEL_CSProjGnomic(_epsg, _wkt);
                }

            #endregion Overrides
        }
        #endregion MetaClass
    }
    #endregion // GIS_CSProjGnomic

    #region GIS_CSProjLambertAzimuthalEqualArea  (EPSG::9820)

    /// <summary>
    ///   Lambert Azimuthal Equal Area  class.
    ///   <para>
    ///     For EPSG geodetic and projected coordinate reference systems visit http://epsg-registry.org/
    ///   </para>
    /// </summary>
    public class DRAROVEL_CSProjLambertAzimuthalEqualArea  : DRAROVEL_CSProjAbstract
    {
        #region Mode constants
            /// <summary>
            /// Mode values chosen in datumChanged from phi0. Both the ellipsoidal and spherical
            /// formulas, forward and inverse, switch on them.
            /// </summary>
            private const int GIS_CSPROJ_laea_N_POLE = 0;
            private const int GIS_CSPROJ_laea_S_POLE = 1;
            private const int GIS_CSPROJ_laea_EQUIT  = 2;
            private const int GIS_CSPROJ_laea_OBLIQ  = 3;
        #endregion

        #region Protected fields
            /// <summary>
            ///   Center Latitude  - sin and cos
            /// </summary>
            protected double Q_sinb1;   protected double Q_cosb1;

            /// <summary>
            /// Total forward easting and northing and mod scales.
            /// </summary>
            protected double Q_xmf;   protected double Q_ymf;   protected double Q_mmf;

            /// <summary>
            /// Qn at P_one_es
            /// </summary>
            protected double Q_qp;
            /// <summary>
            /// Factor. Used only in oblique and equatorial
            /// </summary>
            protected double Q_dd;
            /// <summary>
            ///  Factor. Used only in oblique and equatorial
            /// </summary>
            protected double Q_rq;

            /// <summary>
            ///   Authalic latitude array.
            /// </summary>
            protected double[] Q_apa;

            /// <summary>
            ///  Sine of phi0.
            /// </summary>
            protected double Q_sinph0;
            /// <summary>
            ///   Cosine of phi0.
            /// </summary>
            protected double Q_cosph0;
            /// <summary>
            ///  Mode (related to the projection method).
            /// </summary>
            protected int Q_mode;
        #endregion

        /// <summary>
        /// Perform datum updated.
        /// </summary>
        protected internal override void datumChanged()
        {
            // The base call comes before the mode selection and the ellipsoid constants, which
            // read P_phi0, P_es and P_one_es.
            base.datumChanged();

            double dummy = LorlaRel.RTL.__Global.Abs(P_phi0);

            // The same tolerance rule as the gnomic class applies: a pole within 1e-10 gives a
            // polar mode signed by phi0, zero gives equatorial, and anything else gives oblique.
            if (LorlaRel.RTL.__Global.Abs(dummy - Math.PI / 2) < 1e-10)
            {
                if (P_phi0 < 0)
                    this.Q_mode = GIS_CSPROJ_laea_S_POLE;
                else
                    this.Q_mode = GIS_CSPROJ_laea_N_POLE;
            }
            else if (LorlaRel.RTL.__Global.Abs(dummy) < 1e-10)
                this.Q_mode = GIS_CSPROJ_laea_EQUIT;
            else
                this.Q_mode = GIS_CSPROJ_laea_OBLIQ;

            // A nonzero P_es selects the ellipsoidal setup, and P_e is derived from it here. A
            // zero P_es leaves the spherical constants only.
            if (P_es != 0)
            {
                P_e = Math.Sqrt(P_es);

                // Q_qp is utQsfn evaluated with a sine of 1. The forward code divides each point's
                // q by it to get sinb, and the polar inverse divides rho² by it.
                this.Q_qp = this.utQsfn(1,P_e,P_one_es);
                this.Q_mmf = 0.5 / (1.0 - P_es);
                // Q_apa is the table that utAuthlat reads in Unproject3D_Ref to turn the recovered
                // latitude back into a geodetic one.
                this.Q_apa = this.utAuthset(P_es);

                switch (this.Q_mode)
                {
                    case GIS_CSPROJ_laea_N_POLE:
                    case GIS_CSPROJ_laea_S_POLE:

                        // The polar modes set Q_dd to 1, and neither the polar forward nor the
                        // polar inverse formulas read Q_xmf, Q_ymf or Q_rq.
                        this.Q_dd   = 1.0;
                        break;

                    case GIS_CSPROJ_laea_EQUIT:
                        
                        // Equatorial constants: Q_rq = sqrt(Q_qp/2) and Q_dd = 1/Q_rq. Easting is
                        // unscaled (Q_xmf = 1) and northing is scaled by Q_qp/2. The inverse
                        // multiplies y by Q_dd and divides x by it to undo this.
                        this.Q_rq   = Math.Sqrt(0.5 * this.Q_qp);
                        this.Q_dd   = 1.0/this.Q_rq;
                        this.Q_xmf  = 1.0;
                        this.Q_ymf = 0.5 * this.Q_qp;

                        break;

                    case GIS_CSPROJ_laea_OBLIQ:
                        
                        this.Q_rq   = Math.Sqrt(0.5 * this.Q_qp);
                        double sinphi = LorlaRel.RTL.__Global.Sin(P_phi0);
                        // The authalic sine and cosine of the origin latitude come from q at phi0
                        // normalised by Q_qp. Q_dd then combines cos phi0, the radius-of-curvature
                        // term and Q_rq·Q_cosb1.
                        this.Q_sinb1 = this.utQsfn(sinphi,P_e,P_one_es)/this.Q_qp;
                        this.Q_cosb1 = Math.Sqrt(1.0 - this.Q_sinb1 * this.Q_sinb1);
                        this.Q_dd = Math.Cos(P_phi0)/(LorlaRel.RTL.__Global.Sqrt(1.0 - P_es * sinphi * sinphi) * this.Q_rq *  Q_cosb1);
                    
                        // Q_xmf holds Q_rq first so that Q_ymf = Q_rq / Q_dd can be formed before
                        // Q_xmf is scaled to Q_rq · Q_dd. Swapping these three lines would change
                        // Q_ymf.
                        this.Q_xmf = this.Q_rq;
                        this.Q_ymf = this.Q_xmf / this.Q_dd;
                        this.Q_xmf *= this.Q_dd;

                        break;
                }
            }
            else
            {
                // In the spherical case only the oblique mode needs cached phi0 trig. Both
                // spherical formulas read Q_sinph0 and Q_cosph0 only when the mode is oblique.
                if (this.Q_mode == GIS_CSPROJ_laea_OBLIQ )
                {
                    this.Q_sinph0 = LorlaRel.RTL.__Global.Sin(P_phi0);
                    this.Q_cosph0 = LorlaRel.RTL.__Global.Cos(P_phi0);
                }
            }

            // The validity window depends on the mode. The north and south polar calls mirror each
            // other in the sign of their latitude arguments, and the equatorial and oblique modes
            // share one window built around the latitude of origin.
            switch (this.Q_mode)
            {
                case GIS_CSPROJ_laea_N_POLE:
                    setValidity(
                        FParameters.CentralMeridian, 3.141418120664594,
                        -3.141418120664594, 3.141418120664594,
                        Math.PI / 4, 3.141418120664594,
                        0.00017453292519943296, 1.570621793869697);
                    break;
                case GIS_CSPROJ_laea_S_POLE:
                    setValidity(
                        FParameters.CentralMeridian, 3.141418120664594,
                        -3.141418120664594, 3.141418120664594,
                        -Math.PI / 4, 3.141418120664594,
                        -1.570621793869697, -0.00017453292519943296);
                    break;
                case GIS_CSPROJ_laea_EQUIT:
                case GIS_CSPROJ_laea_OBLIQ:
                    setValidity(
                        FParameters.CentralMeridian, 2.966885195465161,
                        -3.141418120664594, 3.141418120664594,
                        FParameters.LatitudeOfOrigin,
                        1.570621793869697,
                        -3.141418120664594, 3.141418120664594 );
                    break;
            }
        }

        #region constructor

            /// <summary>
            ///   Constructor.
            /// </summary>
            /// <param name="_epsg">epsg code</param>
            /// <param name="_wkt">wkt description</param>
            public DRAROVEL_CSProjLambertAzimuthalEqualArea(
                int _epsg,
                string _wkt )
                : base(_epsg, _wkt)
            {
                // The projection is marked as supporting both ellipsoid and sphere, matching the
                // two branches on P_es in the forward and inverse methods.
                FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal;
                FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian  |
                                    DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                                    DRAROVEL_CSProjParameter.gppFalseEasting   |
                                    DRAROVEL_CSProjParameter.gppFalseNorthing;
                FIsRevertible = true;
                FIsEllipsoid = true;
                FIsSpheroid = true;
                FDescription = "Lambert Azimuthal Equal Area";

                // datumChanged runs last, so the mode, Q_qp, Q_apa and the scale factors exist
                // before any projection call.
                datumChanged();
            }
        #endregion constructor

        #region Overrides

            // <inheritdoc/>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // The copy is rebuilt from EPSG and WKT, and its constructor recomputes every
                // derived constant through datumChanged.
                return new DRAROVEL_CSProjLambertAzimuthalEqualArea(this.EPSG,this.WKT);
            }


            // <inheritdoc/>
            public override void Project3D_Ref(
                ref DRAROVEL_Point3D _coords
            )
            {
                double coslam, sinlam;
                double sinphi = 0, cosphi = 0, q, sinb, cosb;
                double x, y, dummy;
                double lam = 0, phi = 0;

                projectPre(_coords, ref lam, ref phi);

                // This is the ellipsoidal branch, taken when P_es is nonzero. The spherical
                // formulas are in the else branch.
                if (P_es != 0)
                {
                    coslam = LorlaRel.RTL.__Global.Cos(lam);
                    sinlam = LorlaRel.RTL.__Global.Sin(lam);

                    sinphi = LorlaRel.RTL.__Global.Sin(phi);

                    // Each point gets its own q. In the equatorial and oblique modes, q/Q_qp is
                    // the authalic sine sinb. The polar modes never read sinb or cosb, so they are
                    // zeroed there.
                    q = utQsfn(sinphi, P_e, P_one_es);
                    if (Q_mode == GIS_CSPROJ_laea_OBLIQ || Q_mode == GIS_CSPROJ_laea_EQUIT)
                    {
                        sinb = q/Q_qp;
                        cosb = LorlaRel.RTL.__Global.Sqrt(1.0 - sinb * sinb);
                    }
                    else
                    {
                        sinb = cosb = 0;
                    }

                    // dummy is the denominator checked next. For the polar modes, the switch also
                    // turns q into the squared radius: Q_qp - q for north, Q_qp + q for south. For
                    // example, a point exactly at the north pole has q = Q_qp, so the radius is 0.
                    switch (Q_mode)
                    {
                        case GIS_CSPROJ_laea_OBLIQ:
                            dummy = 1 + Q_sinb1 * sinb + Q_cosb1 * cosb * coslam;
                            break;
                        case GIS_CSPROJ_laea_EQUIT:
                            dummy = 1 + cosb * coslam;
                            break;
                        case GIS_CSPROJ_laea_N_POLE:
                            dummy = Math.PI / 2 + phi;
                            q = Q_qp - q;
                            break;
                        case GIS_CSPROJ_laea_S_POLE:
                            dummy = phi - Math.PI / 2;
                            q = Q_qp + q;
                            break;
                        default:
                            dummy = 0 ;
                            break;
                    }

                    // A near-zero denominator means the point is opposite the centre. The method
                    // sets FError to 100 and writes 0,0. For example, in the equatorial mode, the
                    // point at phi = 0, lam = π has cosb·coslam = -1, so dummy = 0.
                    if (LorlaRel.RTL.__Global.Abs(dummy) < 1e-10 )
                    {
                        FError = 100;
                        projectPost(ref _coords, 0, 0);
                        return;
                    }
                    switch (Q_mode)
                    { 
                        case GIS_CSPROJ_laea_OBLIQ:
                            // Oblique forward: the scale sqrt(2/dummy) is applied with the
                            // separate Q_xmf and Q_ymf factors set in datumChanged.
                            dummy = LorlaRel.RTL.__Global.Sqrt(2.0 / dummy);
                            y = Q_ymf * dummy * (Q_cosb1 * sinb - Q_sinb1 * cosb * coslam);
                            x = Q_xmf * dummy * cosb * sinlam;
                            break;
                        case GIS_CSPROJ_laea_EQUIT:
                            // The equatorial scale is recomputed from 1 + cosb·coslam. This is the
                            // same value that was checked as dummy above.
                            dummy = LorlaRel.RTL.__Global.Sqrt(2.0 / (1.0 + cosb * coslam));
                            y = dummy * sinb * Q_ymf;
                            x = Q_xmf * dummy * cosb * sinlam;
                            break;
                        case GIS_CSPROJ_laea_N_POLE:
                        case GIS_CSPROJ_laea_S_POLE:
                            // The polar radius is sqrt(q). A q of zero or less, which happens at
                            // the projection pole, puts the point at the origin.
                            if (q > 0.0)
                            {
                                dummy = LorlaRel.RTL.__Global.Sqrt(q);
                                x = dummy * sinlam;
                                // South keeps y = rho·cos λ and north uses -rho·cos λ, so
                                // meridians run in opposite directions in the two polar modes.
                                if (Q_mode == GIS_CSPROJ_laea_S_POLE)
                                    y = coslam * dummy;
                                else
                                    y = -coslam * dummy;
                            }
                            else
                            {
                                x = 0.0;
                                y = 0.0;
                            }
                            break;
                        default:
                            x = 0;
                            y = 0;
                            break;
                    }
                }
                else
                {
                    LorlaRel.RTL.__Global.SinCos(phi, ref sinphi, ref cosphi);

                    coslam = LorlaRel.RTL.__Global.Cos(lam);

                    switch(Q_mode)
                    {
                        case GIS_CSPROJ_laea_OBLIQ:
                            // Spherical oblique: y is 1 + cos c. A value at or below 1e-10 means
                            // the antipode of the centre, which sets FError to 100 and writes 0,0.
                            y = 1.0 + Q_sinph0 * sinphi + Q_cosph0 * cosphi * coslam;
                            if (y <= 1e-10)
                            {
                                FError = 100;
                                projectPost(ref _coords, 0, 0);
                                return;
                            }
                            y = LorlaRel.RTL.__Global.Sqrt(2.0 / y);
                            x = y * cosphi * LorlaRel.RTL.__Global.Sin(lam);
                            y = y * (Q_cosph0 * sinphi - Q_sinph0 * cosphi * coslam);
                            break;
                        case GIS_CSPROJ_laea_EQUIT:
                            // Spherical equatorial example: at phi = 0, lam = π/2, y = 1, the
                            // scale is sqrt(2) = 1.414, x = 1.414·1·1 = 1.414, and y = 1.414·0 =
                            // 0.
                            y = 1.0 + cosphi * coslam;
                            if (y <= 1e-10)
                            {
                                FError = 100;
                                projectPost(ref _coords, 0, 0);
                                return;
                            }
                            else
                            {
                                y = LorlaRel.RTL.__Global.Sqrt(2.0 / y);
                                x = y * cosphi * LorlaRel.RTL.__Global.Sin(lam);
                                y *= sinphi;
                            }

                            break;
                        case GIS_CSPROJ_laea_N_POLE:
                        case GIS_CSPROJ_laea_S_POLE:
                            // Negating coslam in the north mode makes the final y = -rho·cos λ,
                            // the same sign convention the ellipsoidal polar branch uses.
                            if (Q_mode == GIS_CSPROJ_laea_N_POLE)
                                coslam = -coslam;

                            // phi = -phi0 is the opposite pole, so it is refused with FError 100.
                            if (LorlaRel.RTL.__Global.Abs( phi + P_phi0) < 1e-10)
                            {
                                FError = 100;
                                projectPost(ref _coords, 0, 0);
                                return;
                            }

                            // The radius is 2·sin(π/4 - φ/2) for north and 2·cos(π/4 - φ/2) for
                            // south. For example, in the north mode, phi = 0 gives 2·0.7071 =
                            // 1.414, and phi = π/2 gives 0.
                            y = Math.PI / 4 - phi * 0.5;
                            if (Q_mode == GIS_CSPROJ_laea_S_POLE)
                                y = 2.0 * LorlaRel.RTL.__Global.Cos(y);
                            else
                                y = 2.0 * LorlaRel.RTL.__Global.Sin(y);

                            x = y * LorlaRel.RTL.__Global.Sin(lam);
                            y *= coslam;

                            break;

                        default:
                            x = 0;
                            y = 0;
                            break;
                    }
                }
                projectPost(ref _coords, x, y);
            }


            // <inheritdoc/>
            public override void Unproject3D_Ref(
                ref DRAROVEL_Point3D _coords
            )
            {
                double x = 0, y = 0;
                double cosz = 0;
                double rh, sinz = 0;
                double phi, lam;

                unprojectPre(_coords, ref x, ref y);

                if (P_es != 0)
                {
                    switch (Q_mode)
                    {
                        case GIS_CSPROJ_laea_EQUIT:
                        case GIS_CSPROJ_laea_OBLIQ:
                            // Dividing easting and multiplying northing by Q_dd undoes the forward
                            // scaling, so rh is the distance on the authalic sphere.
                            x /= Q_dd;
                            y *= Q_dd;
                            rh = LorlaRel.RTL.__Global.Hypot(x, y);

                            // Within 1e-10 of the centre, the point maps to phi0 with lam 0,
                            // before any division by rh.
                            if (rh < 1e-10)
                            {
                                lam = 0;
                                phi = P_phi0;
                                unprojectPost(ref _coords, lam, phi);
                                return;
                            }

                            // sinz first holds rh / (2·Q_rq). A value above 1 lies outside the
                            // projected disc, and the code then returns phi0 with lam 0 without
                            // setting FError.
                            sinz = 0.5 * rh / Q_rq;
                            if (sinz > 1.0)
                            {
                                lam = 0;
                                phi = P_phi0;
                                unprojectPost(ref _coords, lam, phi);
                                return;
                            }

                            // The angular distance c = 2·asin(...) is stored in sinz, and then its
                            // cosine and sine replace it. Their order matters because the cosine
                            // must be taken before sinz is overwritten.
                            sinz = 2.0 * LorlaRel.RTL.__Global.ArcSin(sinz);
                            cosz = LorlaRel.RTL.__Global.Cos(sinz);
                            sinz = LorlaRel.RTL.__Global.Sin(sinz);
                            x *= sinz;
                            // phi holds the sine of the authalic latitude here. ArcSin and
                            // utAuthlat after the switch convert it. y is rewritten as the second
                            // ArcTan2 component.
                            if (Q_mode == GIS_CSPROJ_laea_OBLIQ)
                            {
                                phi = cosz * this.Q_sinb1 + y * sinz * Q_cosb1 / rh;
                                y = rh * Q_cosb1 * cosz - y * Q_sinb1 * sinz;
                            }
                            else
                            {
                                phi = y * sinz / rh;
                                y = rh * cosz;
                            }
                            break;

                        case GIS_CSPROJ_laea_N_POLE:
                        case GIS_CSPROJ_laea_S_POLE:

                            // Negating y in the north mode undoes the forward sign. q is then the
                            // squared polar radius, and q = 0 returns phi0 directly.
                            if (Q_mode == GIS_CSPROJ_laea_N_POLE)
                                y = -y;

                            double q = (x * x + y * y);

                            if (q == 0.0)
                            {
                                lam = 0;
                                phi = P_phi0;
                                unprojectPost(ref _coords, lam, phi);
                                return;
                            }

                            // phi holds 1 - rho²/Q_qp, the authalic sine, negated for south. For
                            // example, rho² = Q_qp/2 gives 0.5, and ArcSin gives an authalic
                            // latitude of π/6 before utAuthlat.
                            phi = 1.0 - q / this.Q_qp;

                            if (Q_mode == GIS_CSPROJ_laea_S_POLE)
                                phi = -phi;

                            break;
                        default:
                            // For an unknown mode, phi = 0 still passes through ArcSin and
                            // utAuthlat below, and x and y are used as read.
                            phi = 0;
                            break;
                    }

                    lam = LorlaRel.RTL.__Global.ArcTan2(x, y);
                    // ArcSin gives the authalic latitude. utAuthlat with the Q_apa table built in
                    // datumChanged converts it to the returned latitude.
                    phi = this.utAuthlat( LorlaRel.RTL.__Global.ArcSin( phi), Q_apa);
                }
                else
                {
                    // Spherical inverse: rh/2 above 1 means rh exceeds 2, beyond any forward
                    // result. The method sets FError to 100 and writes 0,0.
                    rh = LorlaRel.RTL.__Global.Hypot(x, y);
                    phi = rh * 0.5 ;

                    if (phi > 1.0)
                    {
                        FError = 100;
                        unprojectPost(ref _coords, 0, 0);

                        return;
                    }

                    // c = 2·asin(rh/2). For example, rh = 1.414 gives asin(0.707) = π/4, so c =
                    // π/2. Only the equatorial and oblique modes need sin c and cos c.
                    phi = 2.0 * LorlaRel.RTL.__Global.ArcSin(phi);
                    if (Q_mode == GIS_CSPROJ_laea_OBLIQ || Q_mode == GIS_CSPROJ_laea_EQUIT)
                    {
                        LorlaRel.RTL.__Global.SinCos(phi, ref sinz, ref cosz);
                    }
                    else
                    {
                        sinz = 0;
                        cosz = 0;
                    }

                    switch (Q_mode)
                    {
                        case GIS_CSPROJ_laea_EQUIT:
                            // At the centre the equatorial latitude is 0, because ArcSin would
                            // otherwise divide by rh.
                            if (LorlaRel.RTL.__Global.Abs(rh) <= 1e-10)
                                phi = 0.0;
                            else
                                phi = LorlaRel.RTL.__Global.ArcSin( y * sinz / rh);

                            x *= sinz;
                            y = cosz * rh;
                            break;
                        case GIS_CSPROJ_laea_OBLIQ:
                            // At the centre the oblique latitude is phi0. Elsewhere, x and y are
                            // rewritten as ArcTan2 components using the cached phi0 trig.
                            if (LorlaRel.RTL.__Global.Abs(rh) <= 1e-10)
                                phi = P_phi0;
                            else
                                phi = LorlaRel.RTL.__Global.ArcSin( cosz * Q_sinph0 + y * sinz * Q_cosph0 / rh);

                            x = x * sinz * Q_cosph0;
                            y = (cosz - LorlaRel.RTL.__Global.Sin(phi) * Q_sinph0) * rh;
                            break;

                        // North polar: the latitude is π/2 - c, and y is negated to undo the
                        // forward sign. South polar: the latitude is c - π/2.
                        case GIS_CSPROJ_laea_N_POLE:
                            y = -y;
                            phi = Math.PI / 2 -  phi;
                            break;

                        case GIS_CSPROJ_laea_S_POLE:
                            phi -= Math.PI / 2;
                            break;

                        default:
                            break;
                    }
                    // When y is exactly zero in the equatorial or oblique modes, the longitude is
                    // set to 0 instead of calling ArcTan2.
                    if (y == 0.0 && (Q_mode == GIS_CSPROJ_laea_EQUIT || Q_mode == GIS_CSPROJ_laea_OBLIQ))
                        lam = 0.0;
                    else
                        lam = LorlaRel.RTL.__Global.ArcTan2(x, y);
                }

                unprojectPost( ref _coords, lam, phi);
            }


            // <inheritdoc/>
            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
            {
                // Every instance returns the same shared MetaClass object.
                return DRAROVEL_CSProjLambertAzimuthalEqualArea.MetaClass.Instance;
            }
        #endregion // Overrides

        #region MetaClass

        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            internal static readonly DRAROVEL_CSProjLambertAzimuthalEqualArea.MetaClass fInstance = new MetaClass();
            #region Constructors
                /// <summary>
                ///   Constructor.
                /// </summary>
                public MetaClass()
                    : base()
                {
                }
            #endregion Constructor

            #region Properties
                /// <summary>
                ///   Retrieve a static instance of a metaclass.
                /// </summary>
                /// <value>
                ///   Static instance of a metaclass.
                /// </value>
                public static MetaClass Instance
                {
                    get
                    {
                        return fInstance;
                    }
                }

                /// <inheritdoc/>
                public override System.Type ActualType
                {
                    get
                    {
                        return typeof(DRAROVEL_CSProjLambertAzimuthalEqualArea);
                    }
                }

            #endregion Properties

            #region Overrides

                /// <inheritdoc/>
                public override object @new(
                    int    _epsg,
                    string _wkt
                )
                {
                    return new DRAROVEL_CSProjLambertAzimuthalEqualArea(_epsg, _wkt);
                }

            #endregion Overrides
        }
        #endregion MetaClass
    }

    #endregion // GIS_CSProjLambertAzimuthalEqualArea
    #region GIS_CSProjLarrivee

    /// <summary>
    ///   Larrivee projection class.
    ///   <para>
    ///     For EPSG geodetic and projected coordinate reference systems visit http://epsg-registry.org/
    ///   </para>
    /// </summary>
    public class DRAROVEL_CSProjLarrivee  : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Perform datum updated.
        /// </summary>
        protected internal override void datumChanged()
        {
            // No derived constants are cached, so only the base update runs.
            base.datumChanged();
        }

        #region constructor

            /// <summary>
            ///   Constructor.
            /// </summary>
            /// <param name="_epsg">epsg code</param>
            /// <param name="_wkt">wkt description</param>
            public DRAROVEL_CSProjLarrivee(
                int _epsg,
                string _wkt ) 
                : base(_epsg,_wkt)
            {
                // The projection is marked miscellaneous, not invertible and spherical only. The
                // class overrides only the forward projection.
                FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;
                FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian  |
                                    DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                                    DRAROVEL_CSProjParameter.gppFalseEasting   |
                                    DRAROVEL_CSProjParameter.gppFalseNorthing;
                FIsRevertible = false;
                FIsEllipsoid = false;
                FIsSpheroid = true;
                FDescription = "";

                // The constructor ends with datumChanged, as the other projections in this file
                // do.
                datumChanged();
            }
        #endregion constructor

        #region Overrides

            // <inheritdoc/>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // The copy is rebuilt from the EPSG code and WKT.
                return new DRAROVEL_CSProjLarrivee(this.EPSG,this.WKT);
            }


            // <inheritdoc/>
            public override void Project3D_Ref(
                ref DRAROVEL_Point3D _coords
            )
            {

                double lp = 0, p = 0;
                double x, y;

                // lp and p receive the longitude and latitude from projectPre. Both formulas below
                // use them directly, with no mode or eccentricity.
                projectPre(_coords, ref lp, ref p);

                // x = ½·λ·(1 + √cos φ). For example, phi = 0 and lam = 0.6 give x = 0.5·0.6·2 =
                // 0.6.
                x = 0.5 * lp * (1.0 + Math.Sqrt(Math.Cos(p)));
                
                // y = φ / (cos(φ/2)·cos(λ/6)). For example, phi = 1 and lam = 0 give y = 1 / cos
                // 0.5 = 1 / 0.8776 = 1.1395, and phi = 0 always gives y = 0.
                y = p / (Math.Cos(0.5 * p) * Math.Cos(0.166666666666666666 * lp));

                projectPost(ref _coords, x, y);
            }

            // <inheritdoc/>
            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
            {
                // Every instance returns the same shared MetaClass object.
                return DRAROVEL_CSProjLarrivee.MetaClass.Instance;
            }
        #endregion // Overrides

        #region MetaClass

        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Being static readonly, the shared instance is created once for the type.
            /// </summary>
            internal static readonly DRAROVEL_CSProjLarrivee.MetaClass fInstance = new MetaClass();
            #region Constructors
                /// <summary>
                ///   Constructor.
                /// </summary>
                public MetaClass()
                    : base()
                {
                }
            #endregion Constructor

            #region Properties
                /// <summary>
                ///   Retrieve a static instance of a metaclass.
                /// </summary>
                /// <value>
                ///   Static instance of a metaclass.
                /// </value>
                public static MetaClass Instance
                {
                    get
                    {
                        return fInstance;
                    }
                }

                /// <inheritdoc/>
                public override System.Type ActualType
                {
                    get
                    {
                        return typeof(DRAROVEL_CSProjLarrivee);
                    }
                }

            #endregion Properties

            #region Overrides

                /// <inheritdoc/>
                public override object @new(
                    int    _epsg,
                    string _wkt
                )
                {
                    // The factory passes the EPSG code and WKT to the constructor, which sets the
                    // flags and runs datumChanged.
                    return new DRAROVEL_CSProjLarrivee(_epsg, _wkt);
                }

            #endregion Overrides
        }
        #endregion MetaClass
    }
    #endregion // GIS_CSProjLarrivee
}
//==================================== end of file ========================================
