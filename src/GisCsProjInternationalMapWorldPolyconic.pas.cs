/*
 * Projects to and from the International Map of the World polyconic on the ellipsoid. datumChanged
 * turns the two standard parallels into interpolation coefficients and circle data. forward places
 * a point where the circle of its parallel meets the straight meridian line joining that
 * meridian's points on the two standard parallels. Project3D_Ref calls forward once, while
 * Unproject3D_Ref inverts it by iteration, calling forward repeatedly and reading back the yc it
 * writes. The constructor sets parallels of 30° and 45° and runs datumChanged, so the coefficients
 * exist before any projection call.
 */
using System ;

using LorlaRel.RTL ;
using LorlaRel.NDK ;


namespace LorlaRel.NDK
{
    /// <summary>
    ///   International Map of the World Polyconic.
    /// </summary>
    public class DRAROVEL_CSProjInternationalMapWorldPolyconic : DRAROVEL_CSProjAbstract
    {
        #region private
            /// <summary>
            /// Linear interpolation over meridian distance m: Q_P + Q_Q·m gives a y and Q_Pp +
            /// Q_Qp·m gives an x. Both match the first parallel's point at m1 and the second's at
            /// m2.
            /// </summary>
            protected    double Q_P           ;
            protected    double Q_Pp          ;
            protected    double Q_Q           ;
            protected    double Q_Qp          ;
            /// <summary>
            /// Circle radius and sine of latitude for each standard parallel, filled in by radii.
            /// </summary>
            protected    double Q_R_1         ;
            protected    double Q_R_2         ;
            protected    double Q_sphi_1      ;
            protected    double Q_sphi_2      ;
            /// <summary>
            /// Vertical offset of the second parallel's circle: its point at longitude lam lies at
            /// y = Q_C2 + Q_R_2·(1 − cos(lam·Q_sphi_2)).
            /// </summary>
            protected    double Q_C2          ;
            protected    double Q_phi_1       ;
            protected    double Q_phi_2       ;
            /// <summary>
            /// Longitude in radians of the meridian kept true to length, chosen from the mean
            /// latitude.
            /// </summary>
            protected    double Q_lam_1       ;
            protected    double[] Q_en        ;
            /// <summary>
            /// 0 means both parallels use their circles. 1 replaces the first parallel by the line
            /// y = 0, and −1 replaces the second by the line y = Q_C2.
            /// </summary>
            protected    double Q_mode        ;
        #endregion

        /// <summary>
        /// Maps lam and phi in radians to x and y. It returns through yc the y of this meridian's
        /// point on the first standard parallel. The equator maps straight: phi = 0 gives (lam, 0).
        /// </summary>
        private void forward(
            ref double yc, double lam, double phi, out double x, out double y
        ) {
            double a, E, sinphi, rp, p      ;
            double bi, cij, axis, Ai, ab    ;
            double[] t = new double[ 2 ]    ;

            if( phi == 0 ) {
                x = lam ;
                y = 0 ;
                return;
            }

            sinphi = Math.Sin(phi) ;
            // t is where this parallel meets the meridian at Q_lam_1, interpolated along the
            // straight line between that meridian's points on the two standard parallels. The
            // parallel's circle of radius a is then centred at x = 0, y = t[1] ± sqrt(a² − t[0]²),
            // so that it passes through t; the minus sign applies south of the equator.
            E = utMlfn(phi, sinphi, Math.Cos(phi), Q_en) ;
            t[ 0] = Q_Pp + Q_Qp * E ;
            t[ 1] = Q_P  + Q_Q  * E ;

            // Radius of the parallel's circle on a unit semi-major axis, the same formula radii
            // uses.
            a  = 1 / (Math.Tan(phi)*Math.Sqrt(1 - P_es*sinphi*sinphi)) ;
            axis = Math.Sqrt(Math.Abs(a*a - t[0]*t[0])) ;

            if( phi < 0 ) {
                axis = -axis ;
            }

            axis = axis + t[1] - a ;

            // Points of this meridian on the standard parallels: (bi, cij) on the second and (ab,
            // yc) on the first. Each lies on its parallel's arc at angle lam·sin φ, unless the
            // mode replaces that parallel by a straight line.
            if( Q_mode < 0 ) {
                bi    = lam ;
                cij   = Q_C2;
            }
            else {
                p   = lam * Q_sphi_2;
                bi  = Q_R_2 * Math.Sin(p);
                cij = Q_C2 + Q_R_2 *
                    (1 - Math.Cos(p));
            }

            if( Q_mode > 0 ) {
                ab  = lam ;
                yc  = 0 ;
            }
            else {
                p   = lam * Q_sphi_1 ;
                ab  = Q_R_1 * Math.Sin(p);
                yc  = Q_R_1 * (1 - Math.Cos(p)) ;
            }

            // Ai is dx/dy along the meridian line through both points, and rp is the line's x at
            // the circle centre's height. The next steps solve x = rp + Ai·u together with x² + u²
            // = a², where u = y − centre, picking the root by hemisphere.
            Ai = (bi - ab) / (cij - yc) ;

            rp = ab + Ai*(axis + a - yc) ;

            x = Ai * Math.Sqrt(Math.Abs(a*a*(1 + Ai*Ai) - rp*rp) ) ;

            if( phi > 0 ) x = -x ;

            x = ( rp + x )  / ( 1 + Ai*Ai )  ;

            y = Math.Sqrt( Math.Abs( a*a - x*x ) );

            if( phi > 0 )
                y = -y;

            y = y + axis + a ;
        }

        protected internal override void datumChanged(
        )
        {
            double  t                  ;
            double  del, sig, phi0     ;
            double  x1, y1, x2, y2     ;
            double  m1, m2, dphi, h, E ;
            int i                      ;

            base.datumChanged();

            Q_phi_1 = FParameters.StandardParallel_1;
            Q_phi_2 = FParameters.StandardParallel_2;

            del  = 0 ;
            sig  = 0 ;
            phi0 = 0 ;

            // setup rejects a zero parallel (−41) and parallels that coincide or are symmetric
            // about the equator (−42). Any nonzero code sets error 101 and leaves the coefficients
            // unchanged.
            i =  setup( ref del, ref sig, ref phi0 ) ;

            if( i != 0 ) {
                FError = 101 ;
                return ;
            }

            // Orders the parallels so Q_phi_1 is the smaller one. Unproject3D_Ref starts at
            // Q_phi_2 and interpolates toward Q_phi_1.
            if( Q_phi_2 < Q_phi_1 ){
                t        = Q_phi_1 ;
                Q_phi_1  = Q_phi_2 ;
                Q_phi_2  = t ;
            }

            // Example: parallels of 30° and 45° give a mean of 37.5°, which is at most 60, so the
            // true-length meridian sits 2° from the central meridian.
            t = Math.Abs( LorlaRel.RTL.__Global.RadToDeg( sig ) );
            if( t <= 60 )
                t = 2;
            else
            if( t <= 76 )
                t = 4;
            else
                t = 8;

            Q_lam_1 = LorlaRel.RTL.__Global.DegToRad(t);

            if( Q_phi_1 != 0 )
                radii( ref Q_phi_1, out x1, out y1, out Q_sphi_1, out Q_R_1 ) ;
            else {
                Q_mode = 1 ;
                y1 = 0 ;
                x1 = Q_lam_1 ;
            }
            if( Q_phi_2 != 0 )
                radii( ref Q_phi_2, out x2, out y2, out Q_sphi_2, out Q_R_2 ) ;
            else {
                Q_mode = -1 ;
                y2 = 0 ;
                x2 = Q_lam_1 ;
            }

            Q_en   = utEnfn( P_es ) ;
            m1     = utMlfn( Q_phi_1, Q_sphi_1, Math.Cos(Q_phi_1), Q_en );
            m2     = utMlfn( Q_phi_2, Q_sphi_2, Math.Cos(Q_phi_2), Q_en );
            dphi   = m2 - m1 ;
            h      = x2 - x1 ;
            // E places the second parallel's point at Q_lam_1 so that its straight distance from
            // the first point, sqrt(h² + (E − y1)²), equals the meridian arc m2 − m1.
            E      = Math.Sqrt(dphi*dphi - h*h) + y1 ;

            Q_C2 = E - y2;

            dphi = 1 / dphi ;

            // At m = m1 these coefficients give y1 and x1, and at m = m2 they give E and x2. For
            // example, Q_P + Q_Q·m1 reduces to (m2·y1 − m1·y1)/(m2 − m1) = y1.
            Q_P  = ( m2 * y1 - m1 * E ) * dphi;
            Q_Q  = ( E - y1 ) * dphi;
            Q_Pp = ( m2 * x1 - m1 * x2 ) * dphi;
            Q_Qp = ( x2 - x1 ) * dphi;
            setValidity(FParameters.CentralMeridian, 0.610690705272816, phi0, 0.610690705272816,
                                  -1.570621793869697, 1.570621793869697);
        }


        public override DRAROVEL_CSProjAbstract CreateCopy(
        )
        {
            DRAROVEL_CSProjAbstract p ;

            p = new DRAROVEL_CSProjInternationalMapWorldPolyconic(EPSG,WKT) ;
            return p ;
        }

        /// <summary>
        /// One forward pass between the base class's pre- and post-processing; the yc it returns is
        /// not used.
        /// </summary>
        public override void Project3D_Ref(
            ref DRAROVEL_Point3D _coords
        )
        {
            double lon, lat     ;
            double xx, yy, yc   ;

            lon = 0 ;
            lat = 0 ;
            yc  = 0 ;

            projectPre( _coords, ref lon, ref lat ) ;
            forward( ref yc, lon, lat, out xx, out yy );
            projectPost( ref _coords, xx, yy ) ;
        }

        public override void Unproject3D_Ref(
            ref DRAROVEL_Point3D _coords
        )
        {
            double x, y, lon, lat ;
            double xx, yy, yc     ;
            int nn ;

            x  = 0 ;
            y  = 0 ;
            yc = 0 ;

            unprojectPre( _coords, ref x, ref y ) ;

            // Starts from the second parallel, with lon scaled by 1/cos of it. Each pass corrects
            // lat by linear interpolation between the first parallel (at y = yc) and the current
            // guess (at y = yy), and scales lon by x/xx.
            lat = Q_phi_2 ;
            lon = x / Math.Cos( lat ) ;

            nn    = 0 ;

            do{
               forward( ref yc, lon, lat, out xx, out yy ) ;
               lat = ( lat - Q_phi_1 ) * ( y - yc ) / ( yy - yc ) + Q_phi_1 ;
               if( xx != 0 )
                   lon = lon * x / xx ;
               else
                   lon = 0 ;

               nn = nn + 1 ;
               // After 100 passes without both residuals within EPS10, error 100 is set and
               // _coords is returned without unprojectPost.
               if( nn > 100 ) {
                   FError = 100 ;
                   return ;
               }

             } while( ( Math.Abs( xx - x ) > EPS10 ) ||
                      ( Math.Abs( yy - y ) > EPS10 )
                    );

            unprojectPost( ref _coords, lon, lat ) ;
        }

        #region ProjectInternal

            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass(
            )
            {
                return DRAROVEL_CSProjInternationalMapWorldPolyconic.MetaClass.Instance ;
            }

        #endregion

        /// <summary>
        /// del and sig are half the difference and half the sum of the parallels, and phi0 is set
        /// to sig. An early return for a zero parallel leaves all three at the caller's values.
        /// </summary>
        private int setup(
            ref double del, ref double sig, ref double phi0
        ) {
            int phi12 ;

            phi12 = 0 ;
            if( ( Q_phi_1 == 0 ) || ( Q_phi_2 == 0 ) ) {
                phi12 = -41;
                return phi12;
            }

            del  = 0.5*( Q_phi_2 - Q_phi_1 );
            sig  = 0.5*( Q_phi_2 + Q_phi_1 );
            phi0 = sig ;

            if( Math.Abs(del) < EPS10 ||  Math.Abs(sig) < EPS10 ) {
                phi12 = -42;
            }

            return phi12;
        }

        /// <summary>
        /// For parallel phi, s is sin phi and r is the radius of its circle. (x, y) is the point at
        /// longitude Q_lam_1 on that circle, at arc angle Q_lam_1·s, measured from where the
        /// parallel crosses the central meridian. Q_lam_1 must be set first, as datumChanged does.
        /// </summary>
        private void radii(
            ref double phi, out double x, out double y, out double s, out double r
        ) {
            s = Math.Sin(phi) ;
            r = 1 / ( Math.Tan(phi)*Math.Sqrt(1 - P_es*s*s) );
            double o = Q_lam_1*s ;
            y = r*(1 - Math.Cos(o)) ;
            x = r*Math.Sin(o) ;
        }

#region MetaClass

        /// <summary>
        /// Per-type factory: one instance, built in the static constructor, reports the projection
        /// type and creates new projections from EPSG and WKT.
        /// </summary>
        new public class MetaClass
            : DRAROVEL_CSProjAbstract.MetaClass
        {
            internal static readonly MetaClass fInstance ;

            public MetaClass(
            )
            {
            }

            public static MetaClass Instance
            {
                get
                {
                    return fInstance ;
                }
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjInternationalMapWorldPolyconic) ;
                }
            }

            static MetaClass(
            )
            {
                fInstance = new MetaClass() ;
            }
            public override object @new(int _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjInternationalMapWorldPolyconic(_epsg, _wkt );
            }

        }

#endregion

        public DRAROVEL_CSProjInternationalMapWorldPolyconic(
            int _epsg, String _wkt
        )
            : base( _epsg, _wkt )
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic ;
            FParametersSet =
                DRAROVEL_CSProjParameter.gppCentralMeridian
                | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
                | DRAROVEL_CSProjParameter.gppFalseEasting
                | DRAROVEL_CSProjParameter.gppFalseNorthing
                | DRAROVEL_CSProjParameter.gppStandardParallel_1
                | DRAROVEL_CSProjParameter.gppStandardParallel_2
                ;


            FIsRevertible   = true ;
            FIsEllipsoid    = true ;
            FIsSpheroid     = false ;
            FDescription    =
                "International Map of the World Polyconic (DMA: PV-11; FGDC: 28)" ;

            // The defaults are given in radians, and datumChanged runs last so the coefficients
            // match them.
            FParameters.StandardParallel_1  = LorlaRel.RTL.__Global.DegToRad( 30 ) ;
            FParameters.StandardParallel_2  = LorlaRel.RTL.__Global.DegToRad( 45 ) ;

            datumChanged() ;
        }

    }
}
