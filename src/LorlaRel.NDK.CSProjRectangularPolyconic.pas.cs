namespace LorlaRel.NDK
{
    using System;
    using System.Reflection;
	
    using LorlaRel.RTL;

    /// <summary>
    ///   Class implementing Rectangular Polyconic projection.
    /// </summary>
    public class DRAROVEL_CSProjRectangularPolyconic : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        ///   Projection internal factors.
        /// </summary>
        protected double Q_phi1;

        /// <summary>
        ///   Projection internal factors.
        /// </summary>
        protected double Q_fxb;

        /// <summary>
        ///   Projection internal factors.
        /// </summary>
        protected double Q_fxa;
        /// <inheritdoc />
        protected internal override void datumChanged()
        {
            // The base datum update runs first so the parameter values read below are current when
            // the factors are derived.
            base.datumChanged();
            Q_phi1 = FParameters.StandardParallel_1;
            // Q_fxb is half the sine of the standard parallel; at the 45 degree default this is
            // about 0.3536, giving Q_fxa about 1.414.
            Q_fxb = 0.5 * Math.Sin(Q_phi1);
            // Q_fxa divides by Q_fxb, so a standard parallel of zero gives an infinite value; the
            // projection then relies on the Q_phi1 != 0 test to avoid using it.
            Q_fxa = 0.5 / Q_fxb;
        }

        /// <summary>
        ///   Create instance of projection.
        /// </summary>
        /// <param name="_epsg">
        ///        an EPSG code of projection
        /// </param>
        /// <param name="_wkt">
        ///        a WKT text of projection
        /// </param>
        public DRAROVEL_CSProjRectangularPolyconic( int _epsg, string _wkt )
            : base( _epsg, _wkt )
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing |
                             DRAROVEL_CSProjParameter.gppStandardParallel_1;
            FIsRevertible = false;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";
            // The default standard parallel is 45 degrees, stored in radians like the other
            // parameters.
            FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 45 );
            // Recomputes the factors from the default parallel; without it Q_fxb and Q_fxa stay
            // zero until the datum next changes.
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from the EPSG code and WKT text, so it gets its parameters from
            // those rather than from this instance's current fields.
            var result = new DRAROVEL_CSProjRectangularPolyconic( EPSG, WKT );
            return result;
        }

        /// <inheritdoc/>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {

            double lam;
            double x = 0, y = 0;


            projectPre(_coords, ref x, ref y);

            // Any non-zero standard parallel uses the tangent scaling; a zero parallel falls
            // back to halving the longitude.
            if (Q_phi1 != 0)
                lam = (Math.Tan(x * Q_fxb) * Q_fxa);
            else
                lam = 0.5 * x;

            double xx, yy;
            // Near the equator the cotangent of latitude would blow up, so points within 1e-10
            // radians of it use the straight-line limit instead.
            if (Math.Abs(y) < 1e-10)
            {
                // On the equator the easting is twice the scaled longitude and the northing is the
                // negative latitude of origin.
                xx = lam + lam;
                yy = -P_phi0;
            }
            else
            {
                // yy temporarily holds the cotangent of latitude, reused by both the easting and
                // the northing below.
                yy = 1 / Math.Tan(y);
                // lam is reused here as the angle around the parallel's circle, so the earlier
                // scaled longitude is no longer available after this line.
                lam = 2 * Math.Atan(lam * Math.Sin(y));
                xx = Math.Sin(lam) * yy;
                yy = y - P_phi0 + (1 - Math.Cos(lam)) * yy;
            }

            projectPost( ref _coords, xx, yy );
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #pragma warning disable 1591
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /* DRAROVEL_CSProjRectangularPolyconic.MetaClass() Constructor */
            public MetaClass()
            {
            }
            internal static readonly DRAROVEL_CSProjRectangularPolyconic.MetaClass fInstance =
                      new DRAROVEL_CSProjRectangularPolyconic.MetaClass();
            public static DRAROVEL_CSProjRectangularPolyconic.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            public override System.Type ActualType
            {
                get
                {
                    return typeof( DRAROVEL_CSProjRectangularPolyconic );
                }
            }

            static MetaClass()
            {
            }

            public override object @new(int _epsg, string _wkt)
            {
                return new DRAROVEL_CSProjRectangularPolyconic(_epsg, _wkt);
            }
    }
    #pragma warning restore 1591
    }
}
