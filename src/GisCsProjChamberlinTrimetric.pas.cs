/*
 * Chamberlin trimetric projection of geographic positions onto the plane. Three fixed control
 * points are first laid out as a plane triangle whose sides equal their great-circle distances,
 * and each input point is then placed from its distances to all three. The constructor sets the
 * control points and calls datumChanged, which builds the triangle. Project3D_Ref reads that
 * triangle and averages three position estimates. Both go through len, which leaves its distance
 * and azimuth in the shared fields Q_rv_r and Q_rv_az, so each caller copies them right after the
 * call. The projection is flagged as not revertible.
 */
using System ;

using LorlaRel.RTL ;
using LorlaRel.NDK ;

namespace LorlaRel.NDK
{
    #pragma warning disable 1591
        /// <summary>
        /// Holds one control point: its latitude and longitude in radians, their cosine and sine,
        /// the great-circle distance and azimuth from it to the next point in the cycle 0→1→2→0,
        /// and its plane position. datumChanged makes the longitude relative to the central
        /// meridian.
        /// </summary>
        public struct DRAROVEL_CSProjChamberlinTrimetric_Record1
        {
            internal  double phi        ;
            internal  double lam        ;
            internal  double cosphi     ;
            internal  double sinphi     ;
            internal  double v_r        ;
            internal  double v_az       ;
            internal  double p_x        ;
            internal  double p_y        ;
        }
    #pragma warning restore 1591

    /// <summary>
    ///   Chamberlin Trimetric.
    /// </summary>
    public partial class DRAROVEL_CSProjChamberlinTrimetric : DRAROVEL_CSProjAbstract
    {
        #region private
            /// <summary>
            /// Three control points. Index order matters, because side i runs from point i to point
            /// (i+1) mod 3.
            /// </summary>
            protected   DRAROVEL_CSProjChamberlinTrimetric_Record1[] Q_c ;
            /// <summary>
            /// Sum of the three control points' plane x values, which is −h + h + Q_c[2].p_x. It is
            /// the start value of the x sum in Project3D_Ref.
            /// </summary>
            protected   double Q_p_x ;
            /// <summary>
            /// Sum of the three control points' plane y values, which is 2·Q_c[0].p_y + 0.
            /// </summary>
            protected   double Q_p_y ;
            /// <summary>
            /// Triangle angles at point 0 and at point 1, plus π − β0, which is used for point 2's
            /// estimate.
            /// </summary>
            protected   double Q_beta_0 ;
            protected   double Q_beta_1 ;
            protected   double Q_beta_2 ;
            /// <summary>
            /// Outputs of len: the distance and azimuth of the last pair it measured.
            /// </summary>
            protected   double Q_rv_r ;
            protected   double Q_rv_az ;
        #endregion

        /// <summary>
        /// Computes the great-circle distance in radians on the unit sphere from point 1 to point
        /// 2, and the azimuth at point 1 toward point 2. When a step exceeds 1 radian in latitude
        /// or longitude it uses the spherical law of cosines; otherwise it uses the haversine form,
        /// which keeps precision over short distances.
        /// </summary>
        private void len(
            double dphi, double cosphi1, double sinphi1,
            double cosphi2, double sinphi2, double dlam
        ) {
            double cosdl, v_hav, lam_hav ;

            cosdl = Math.Cos( dlam ) ;

            if( ( Math.Abs(dphi) > 1 ) ||
                ( Math.Abs(dlam) > 1 )
              ) {
                Q_rv_r = utAacos(
                    sinphi1 * sinphi2 + cosphi1 * cosphi2 * cosdl
                )
                ;
            }
            else {
                v_hav      = Math.Sin(0.5 * dphi) ;
                lam_hav    = Math.Sin(0.5 * dlam) ;
                Q_rv_r = 2.0 * utAasin(Math.Sqrt(v_hav * v_hav + cosphi1 * cosphi2 * lam_hav * lam_hav)) ;
            }

            // A distance at or below EPS10 counts as coincident points, so both outputs become 0.
            // Callers test for that zero.
            if( Math.Abs(Q_rv_r) > EPS10 ) {
                Q_rv_az = LorlaRel.RTL.__Global.ArcTan2(
                    cosphi2 * Math.Sin(dlam),
                    cosphi1 * sinphi2 - sinphi1 * cosphi2 * cosdl
                  ) ;
            }
            else
                 Q_rv_r = Q_rv_az = 0 ;
        }

        /// <summary>
        /// Builds the plane triangle. Points 0 and 1 lie on the line y = Q_c[0].p_y, each half of
        /// side 0→1 away from x = 0, and point 2 lies on y = 0.
        /// </summary>
        protected internal override void datumChanged(
        )
        {
            int i, j ;

            base.datumChanged();

            for( i = 0 ; i <= 2 ; i++ )
            {
                Q_c[i].lam = utAdjlon(Q_c[i].lam - P_lam0);
                Q_c[i].cosphi = Math.Cos(Q_c[i].phi);
                Q_c[i].sinphi = Math.Sin(Q_c[i].phi);
            }

            for( i = 0 ; i <= 2 ; i++ )
            {
                if( ( i == 2 ) )
                    j = 0 ;
                else
                    j = i + 1 ;
                len(
                    Q_c[j].phi - Q_c[i].phi, Q_c[i].cosphi, Q_c[i].sinphi,
                    Q_c[j].cosphi, Q_c[j].sinphi, Q_c[j].lam - Q_c[i].lam
                ) ;

                Q_c[i].v_r  = Q_rv_r ;
                Q_c[i].v_az = Q_rv_az ;
                // Two coinciding control points give no triangle. Error 101 is set, and the angles
                // and plane positions keep their earlier values.
                if( Q_c[i].v_r == 0.0 )
                {
                    FError = 101 ;
                    return ;
                }
            }

            // β0 sits at point 0 between sides 0→1 and 2→0, opposite side 1→2. β1 sits at point 1
            // between sides 0→1 and 1→2.
            Q_beta_0 = ab_Angle(Q_c[0].v_r, Q_c[2].v_r, Q_c[1].v_r);
            Q_beta_1 = ab_Angle(Q_c[0].v_r, Q_c[1].v_r, Q_c[2].v_r);
            Q_beta_2 = Math.PI - Q_beta_0;

            // Height of points 0 and 1 above point 2, equal to side 2→0 times sin β0.
            Q_c[1].p_y = Q_c[2].v_r * Math.Sin(Q_beta_0);
            Q_c[0].p_y = Q_c[1].p_y;
            Q_p_y = 2 * Q_c[0].p_y;
            Q_c[2].p_y = 0;

            Q_c[1].p_x = 0.5 * Q_c[0].v_r;
            Q_c[0].p_x = -Q_c[1].p_x;
            Q_c[2].p_x = Q_c[0].p_x + Q_c[2].v_r * Math.Cos(Q_beta_0);
            Q_p_x      = Q_c[2].p_x;

        }

        /// <summary>
        /// The three reference points are the standard ones of the North America map:
        /// 55N 150W, 55N 35W and 10N 92W.
        /// </summary>
        public DRAROVEL_CSProjChamberlinTrimetric(
            int _epsg, string _wkt
        ) : base( _epsg, _wkt )
        {
            FSubtype       = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous ;
            FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing ;
            FIsRevertible  = false ;
            FIsEllipsoid   = false ;
            FIsSpheroid    = true ;
            FDescription   = "" ;

            // Control points are given in radians here; datumChanged then shifts their longitudes
            // and derives the triangle.
            Q_c = new DRAROVEL_CSProjChamberlinTrimetric_Record1[ 3 ] ;
            Q_c[0].phi = LorlaRel.RTL.__Global.DegToRad(  55.0 ) ;
            Q_c[0].lam = LorlaRel.RTL.__Global.DegToRad( -150.0 ) ;
            Q_c[1].phi = LorlaRel.RTL.__Global.DegToRad(  55.0 ) ;
            Q_c[1].lam = LorlaRel.RTL.__Global.DegToRad( -35.0 ) ;
            Q_c[2].phi = LorlaRel.RTL.__Global.DegToRad(  10.0 ) ;
            Q_c[2].lam = LorlaRel.RTL.__Global.DegToRad( -92.0 ) ;

            datumChanged() ;
        }

        /// <summary>
        /// Copies through the constructor, so the copy gets the default control points and a fresh
        /// datumChanged run for the same EPSG and WKT.
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy(
        )
        {
            DRAROVEL_CSProjAbstract p ;

            p = new DRAROVEL_CSProjChamberlinTrimetric(EPSG,WKT) ;
            return p ;
        }

        /// <summary>
        /// From each control point, measures the distance and azimuth to the input. Each azimuth is
        /// turned relative to that point's side azimuth, so its sign tells which side of the side
        /// line the input lies on.
        /// </summary>
        public override void Project3D_Ref(
            ref DRAROVEL_Point3D _coords
        )
        {
            T_ChamberlinTrimetric_Record2[] v ;
            double  x, y, d             ;
            double lon, lat ;
            double sp, cp ;
            int i, j ;

            v = new T_ChamberlinTrimetric_Record2[ 3 ] ;

            lon = 0 ;
            lat = 0 ;
            sp  = 0 ;
            cp  = 0 ;

            projectPre( _coords, ref lon, ref lat ) ;

            LorlaRel.RTL.__Global.SinCos( lat, ref sp, ref cp ) ;
            for( i = 0 ; i <= 2 ; i++ ) {
                len( lat - Q_c[i].phi, Q_c[i].cosphi, Q_c[i].sinphi,
                     cp, sp, lon - Q_c[i].lam ) ;
                v[i].r  = Q_rv_r ;
                v[i].az = Q_rv_az ;
                // An input on a control point stops the loop with i at that point, and that
                // point's plane position is returned directly. For example, r = 0 at i = 1 yields
                // (Q_c[1].p_x, Q_c[1].p_y).
                if( v[i].r == 0 ) break ;
                v[i].az = utAdjlon(v[i].az - Q_c[i].v_az) ;
            }
            if (i < 3)
            {
                x = Q_c[i].p_x;
                y = Q_c[i].p_y;
            }
            else
            {
                x = Q_p_x;
                y = Q_p_y;
                for( i = 0 ; i <= 2 ; i++ )
                {
                    if( ( i == 2 ) )
                        j = 0 ;
                    else
                        j = i + 1 ;
                    // Plane angle at control point i between side i→j and the direction to the
                    // input, taken from the triangle with sides Q_c[i].v_r, v[i].r and v[j].r. A
                    // negative relative azimuth mirrors it.
                    d = side_Angle( Q_c[i].v_r, v[i].r, v[j].r ) ;
                    if( v[i].az < 0 )
                        d = -d;
                    // Each branch adds one estimate of the point, measured from control point i
                    // along a direction turned by d. For points 1 and 2 the direction is referred
                    // to β1 and to π − β0.
                    if( ( i == 0 ) ) {
                        x = x + v[i].r * Math.Cos(d);
                        y = y - v[i].r * Math.Sin(d);
                    }
                    else
                    if( ( i == 1 ) ) {
                        d = Q_beta_1 - d;
                        x = x - v[i].r * Math.Cos(d);
                        y = y - v[i].r * Math.Sin(d);
                    }
                    else {
                        d = Q_beta_2 - d;
                        x = x + v[i].r * Math.Cos(d);
                        y = y + v[i].r * Math.Sin(d);
                    }
                }
                // Dividing by three turns the sum of the three estimates, whose base points are
                // already in Q_p_x and Q_p_y, into their mean.
                x = x * 0.3333333333333333;
                y = y * 0.3333333333333333;
            }

            projectPost( ref _coords, x, y ) ;
        }

        #region ProjectInternal

            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass(
            )
            {
                return DRAROVEL_CSProjChamberlinTrimetric.MetaClass.fInstance ;
            }

        #endregion

        /// <summary>
        /// Law-of-cosines angle between sides a and b opposite side c, through utAacos. For an
        /// equilateral triangle the argument is 0.5 and the angle is π/3.
        /// </summary>
        private double ab_Angle(
            double a, double b, double c
        ) {
            return utAacos( 0.5 * (a * a + b * b - c * c)/(a * b) );
        }

        /// <summary>
        /// Same law-of-cosines angle as ab_Angle, applied to triangles whose other two sides come
        /// from the input point.
        /// </summary>
        private double side_Angle(
            double a, double b, double c
        ) {
            return utAacos( 0.5 * (a * a + b * b - c * c)/(a * b) );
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
                    return typeof(DRAROVEL_CSProjChamberlinTrimetric) ;
                }
            }

            static MetaClass(
            )
            {
                fInstance = new MetaClass() ;

            }
            public override object @new(int _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjChamberlinTrimetric(_epsg, _wkt );
            }

        }

#endregion

    }
}
