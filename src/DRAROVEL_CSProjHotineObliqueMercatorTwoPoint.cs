/*
 * Implements the two-point Hotine oblique Mercator projection for an ellipsoid or a sphere.
 * datumChanged reads the parameters, rejects unusable point sets, and derives the constants Q_bl,
 * Q_al, Q_el, Q_gamma, Q_alpha, Q_u_0 and their sine and cosine pairs, which Project3D_Ref and
 * Unproject3D_Ref then share. The constructor sets Q_azi to false before calling datumChanged, so
 * the two-point parameters are read unless Q_azi is later set true and the setup rerun. The
 * forward path turns latitude into a ratio via utTsfn or a tangent, builds u and v in the skew
 * frame, subtracts Q_u_0 and rotates; the inverse undoes these in reverse order.
 */
namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;

    /// <summary>
    /// Proj4 HOM2PNO implementation.
    /// </summary>
    public partial class DRAROVEL_CSProjHotineObliqueMercatorTwoPoint
           : DRAROVEL_CSProjAbstract

    {

        #region Private

        /// <summary>
        /// Q_alpha is the centre-line azimuth: it is read in the azimuth form and derived at the
        /// end of the two-point setup.
        /// </summary>
        protected internal double Q_alpha;
        protected internal double Q_lamc;
        protected internal double Q_lam1;
        protected internal double Q_phi1;
        protected internal double Q_lam2;
        protected internal double Q_phi2;
        protected internal double Q_gamma;
        /// <summary>
        /// Q_bl is the exponent applied to utTsfn results and the factor on longitude, Q_al scales
        /// u and v, and Q_el multiplies the latitude term when the ratio com is formed in both
        /// directions.
        /// </summary>
        protected internal double Q_al;
        protected internal double        Q_bl;
        protected internal double        Q_el;
        protected internal double        Q_singam;
        protected internal double        Q_cosgam;
        /// <summary>
        /// These start as the sine and cosine of Q_alpha, but are replaced by those of
        /// XYPlaneRotation when it differs, so they hold the final rotation of (u, v).
        /// </summary>
        protected internal double        Q_sinrot;
        protected internal double        Q_cosrot;
        /// <summary>
        /// Offset of the origin along v; it is subtracted when projecting and added back when
        /// unprojecting.
        /// </summary>
        protected internal double        Q_u_0;
        /// <summary>
        /// True selects the azimuth form (centre, latitude, azimuth); false selects the two-point
        /// form.
        /// </summary>
        protected internal bool          Q_azi;

        #endregion


        /// <inheritdoc/>
        override protected
        internal void datumChanged
         (
        )
        {
            double com;
            double cosph0;
            double d;
            double f;
            double h;

            // The base setup runs before any parameter or ellipsoid value is read below.
            base.datumChanged();

            P_k0 = FParameters.ScaleFactor;

            if (Q_azi) {
                Q_lamc = FParameters.LongitudeOfCenter;
                P_phi0 = FParameters.LatitudeOfCenter;
                Q_alpha = FParameters.Azimuth;
            } else {
                P_phi0 = FParameters.LatitudeOfOrigin;
                Q_lam1 = FParameters.LongitudeOfPoint_1;
                Q_phi1 = FParameters.LatitudeOfPoint_1;
                Q_lam2 = FParameters.LongitudeOfPoint_2;
                Q_phi2 = FParameters.LatitudeOfPoint_2;
            }

            double t;
            // t holds the absolute latitude of point 1 only for the check below, and is reused
            // later as scratch.
            t = LorlaRel.RTL.__Global.Abs(Q_phi1);
            // In the two-point form, setup stops with error 101 when the two latitudes are equal,
            // the first point lies on the equator, or the origin or either point lies at a pole,
            // because the later divisions and tangents fail there.
            if ( !Q_azi && ( ( LorlaRel.RTL.__Global.Abs( Q_phi1 - Q_phi2 ) <= 1e-10 )
                || ( t <= 1e-10 )
                || ( LorlaRel.RTL.__Global.Abs(t - GIS_HALF_PI) <= 1e-10 )
                || ( LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs( P_phi0 ) - GIS_HALF_PI) <= 1e-10)
                || ( LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs( Q_phi2 ) - GIS_HALF_PI) <= 1e-10) )
            ) {
                // Returning here leaves every derived constant at its previous value.
                this.FError= 101;
                return;
            }


          // com is the square root of P_one_es on an ellipsoid and 1 on a sphere.
          if (P_es > 0) {
            com = LorlaRel.RTL.__Global.Sqrt (P_one_es);
          } else {
            com = 1.0;
          }
          // For a non-equatorial origin, Q_bl, Q_al and h come from phi0; on a sphere they reduce
          // to Q_bl = 1, Q_al = k0 and h = 1/cos(phi0), e.g. phi0 = 60° gives h = 2.
          if (LorlaRel.RTL.__Global.Abs(P_phi0) > 1e-7) {/* fLat0 != 0 */
            d = LorlaRel.RTL.__Global.Sin (P_phi0);
            cosph0 = LorlaRel.RTL.__Global.Cos (P_phi0);
            if (P_es != 0) {  /* ellipsoid */
              t = 1.0 - P_es * d * d;
              Q_bl = cosph0 * cosph0;
              Q_bl = LorlaRel.RTL.__Global.Sqrt (1.0 + P_es * Q_bl * Q_bl / P_one_es);
              Q_al = Q_bl * P_k0 * com / t;
              h = Q_bl * com / (cosph0 * LorlaRel.RTL.__Global.Sqrt (t));
            } else {
              Q_bl = 1.0;
              Q_al = P_k0;
              h = 1.0 / cosph0;
            }
            // f = sqrt(h² − 1) carries the sign of phi0 and is clamped to 0 when rounding makes h²
            // − 1 non-positive; then h is added, so phi0 = 60° on a sphere gives f = 2 + √3 ≈
            // 3.732.
            f = h * h - 1.0;
            if (f <= 0.0) {
              f = 0.0;
            } else {
              f = LorlaRel.RTL.__Global.Sqrt (f);
              if (P_phi0 < 0.0)
                f = -f;
            }
            f += h;
            // Q_el is f times the latitude term of phi0; on the sphere at 60° this is 3.732 × tan
            // 15° ≈ 3.732 × 0.2679 ≈ 1.0.
            Q_el = f;
            if (P_es != 0) { // ellipsoid
              Q_el *= LorlaRel.RTL.__Global.Power(utTsfn (P_phi0, d, P_e), Q_bl);
            } else {                                       /* sphere */
              Q_el *= LorlaRel.RTL.__Global.Tan (0.5 * ( GIS_HALF_PI - P_phi0 ));
            }
          } else {
            // At an equatorial origin h, f and Q_el are all 1, so sqrt(h² − 1) is 0 and Q_u_0
            // later becomes 0.
            Q_bl = 1.0 / com;
            Q_al = P_k0;
            f = 1.0;
            h = 1.0;
            Q_el = 1.0;
          }
          if (Q_azi /* tpoint_center */) {
            // Azimuth form: gamma follows from the azimuth and h, and lam0 is offset from the
            // centre longitude by an arcsine term divided by Q_bl.
            Q_gamma = LorlaRel.RTL.__Global.ArcSin (LorlaRel.RTL.__Global.Sin (Q_alpha) / h);
            P_lam0 = Q_lamc - LorlaRel.RTL.__Global.ArcSin (.5 * (f - 1.0 / f)
                                         * LorlaRel.RTL.__Global.Tan (Q_gamma)) / Q_bl;
          } else { /* tpoint_two_points */
            double d2;
            if (P_es != 0) { // ellipsoid
                  // d and d2 are the latitude terms of point 1 and point 2, built the same way as
                  // the factor applied to Q_el above.
                  d = LorlaRel.RTL.__Global.Power(utTsfn(Q_phi1, LorlaRel.RTL.__Global.Sin(Q_phi1), P_e), Q_bl);
                  d2 = LorlaRel.RTL.__Global.Power(utTsfn(Q_phi2, LorlaRel.RTL.__Global.Sin(Q_phi2), P_e), Q_bl);
            } else {   /* sphere */
                  d = LorlaRel.RTL.__Global.Tan(0.5 * ( GIS_HALF_PI - Q_phi1 ));
                  d2 = LorlaRel.RTL.__Global.Tan(0.5 * ( GIS_HALF_PI - Q_phi2 ));
            }
            f = Q_el / d;
            // p and j are the ratios used for the centre longitude; p has d2 − d in its numerator,
            // which the equal-latitude check above keeps away from zero.
            double p = (d2 - d) / (d2 + d);
            double j = Q_el * Q_el;
            j = (j - (d2 * d)) / (j + (d2 * d));
            // Q_lam2 is moved by 2π when the longitudes differ by more than π, so the pair is
            // taken the short way round: lam1 = 170°, lam2 = −170° gives t = 340°, and lam2
            // becomes 190°.
            t = Q_lam1 - Q_lam2;
            if (t < -Math.PI) {
                Q_lam2 -= LorlaRel.RTL.__Global.M_TWOPI;
            }
            else if (t > Math.PI) {
                Q_lam2 += LorlaRel.RTL.__Global.M_TWOPI;
            }
            // lam0 is the midpoint of the two longitudes minus the arctangent correction scaled by
            // 1/Q_bl, passed through utAdjlon.
            P_lam0 = utAdjlon (.5 * (Q_lam1 + Q_lam2)
                            - LorlaRel.RTL.__Global.ArcTan (j * LorlaRel.RTL.__Global.Tan (.5 * Q_bl *
                                                        (Q_lam1 - Q_lam2)) / p)
                            / Q_bl);
            // gamma comes from point 1's longitude relative to the new lam0 and from f = Q_el/d;
            // alpha is then asin(h·sin gamma).
            Q_gamma = LorlaRel.RTL.__Global.ArcTan (2.0 * LorlaRel.RTL.__Global.Sin (Q_bl * utAdjlon (Q_lam1 - P_lam0))
                                 / (f - 1.0 / f));
            Q_alpha = LorlaRel.RTL.__Global.ArcSin (h * LorlaRel.RTL.__Global.Sin (Q_gamma));
          }
          
          Q_singam = LorlaRel.RTL.__Global.Sin (Q_gamma);  Q_cosgam = LorlaRel.RTL.__Global.Cos (Q_gamma);
          Q_sinrot = LorlaRel.RTL.__Global.Sin (Q_alpha);  Q_cosrot = LorlaRel.RTL.__Global.Cos (Q_alpha);
          
          // Q_u_0 is computed while Q_cosrot still holds cos(alpha), before the rotation override
          // below, and then takes the sign of phi0.
          Q_u_0 = LorlaRel.RTL.__Global.Abs(Q_al * LorlaRel.RTL.__Global.ArcTan (LorlaRel.RTL.__Global.Sqrt (h * h - 1.0) / Q_cosrot) / Q_bl);
          if (P_phi0 < 0.0) Q_u_0 = -Q_u_0;

          // The comparison is exact, so the azimuth values are kept only when the configured
          // rotation equals Q_alpha exactly.
          if (FParameters.XYPlaneRotation != Q_alpha) { // setup a rotate
            Q_sinrot = LorlaRel.RTL.__Global.Sin(FParameters.XYPlaneRotation);
            Q_cosrot = LorlaRel.RTL.__Global.Cos(FParameters.XYPlaneRotation);
          }

          // The azimuth form is valid around its centre; its lam0 may lie up to 90 degrees away.
          setValidity( Q_azi ? Q_lamc : P_lam0,
                        1.0470230182713982,
                        P_phi0,
                        1.0470230182713982,
                        -1.570621793869697,
                        1.570621793869697
                        );
        }

        /// <summary>
        /// Two-point form: the centre line passes through point 1 and point 2.
        /// </summary>
        public DRAROVEL_CSProjHotineObliqueMercatorTwoPoint( int    _epsg,
                                                         string _wkt
                                                       )
            : base( _epsg, _wkt )
        {
            // Q_azi is set to false before datumChanged, so setup reads the two-point parameters
            // listed in FParametersSet.
            FSubtype       = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting       |
                             DRAROVEL_CSProjParameter.gppFalseNorthing      |
                             DRAROVEL_CSProjParameter.gppScaleFactor        |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin   |
                             DRAROVEL_CSProjParameter.gppLongitudeOfPoint_1 |
                             DRAROVEL_CSProjParameter.gppLatitudeOfPoint_1  |
                             DRAROVEL_CSProjParameter.gppLongitudeOfPoint_2 |
                             DRAROVEL_CSProjParameter.gppLatitudeOfPoint_2;
            FIsRevertible  = true;
            FIsEllipsoid   = true;
            FIsSpheroid    = true;
            FDescription   = "";
            Q_azi          = false;
            // datumChanged runs last, after all flags are set; if the points are rejected, FError
            // is 101 when construction ends.
            datumChanged();
        }

        /// <inheritdoc/>
        override public
        DRAROVEL_CSProjAbstract CreateCopy
        (
        )
        {
            // The copy is rebuilt from EPSG and WKT, so it runs the constructor and datumChanged
            // again instead of copying the derived fields.
            return new DRAROVEL_CSProjHotineObliqueMercatorTwoPoint( EPSG,
                                                                 WKT
                                                               );
        }

        /// <inheritdoc/>
        override public
        void Project3D_Ref( ref DRAROVEL_Point3D _coords )
        {
          double com;
          double s;
          double cos_om;
          double d;
          double u;
          double v;
          double U;
          double V;
          double sin_om;

          double lon = 0;
          double lat = 0;
          projectPre(_coords, ref  lon, ref  lat);

          // Longitude enters the oblique frame scaled by Q_bl.
          sin_om = LorlaRel.RTL.__Global.Sin (Q_bl * lon);

          // At a pole the latitude ratio cannot be formed (on the sphere the tangent below is zero
          // there), so d is set directly to ±sin gamma and v becomes Q_al·lat/Q_bl.
          if (LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs(lat) - GIS_HALF_PI) <= 1e-7 ) {
            if (lat < 0.0)
              d = -Q_singam;
            else
              d = Q_singam;
            v= Q_al * lat / Q_bl;
          } else {
            if (P_es != 0) { 
                    // com = Q_el / tsfn^Q_bl, which is the same form used for the setup ratios.
                    com = Q_el / LorlaRel.RTL.__Global.Power( utTsfn( lat,
                                                          LorlaRel.RTL.__Global.Sin( lat ),
                                                          P_e
                                                       ),
                                                  Q_bl
                                                );
           
            } else {
              com = Q_el/LorlaRel.RTL.__Global.Tan(0.5 * ( GIS_HALF_PI - lat ));
            }
            // With com = e^q, s is sinh q and (com + 1/com)/2 is cosh q, so d is a sine-like value
            // that must stay inside (−1, 1).
            s = 0.5 * (com - 1.0 / com);
            d = 2.0 * (s * Q_singam - sin_om * Q_cosgam) / (com + 1.0 / com);
            cos_om = LorlaRel.RTL.__Global.Cos(Q_bl * lon);
            // Near cos_om = 0 the arctangent is replaced by the linear term; for negative cos_om,
            // π·Q_al/Q_bl is added so v continues past the quadrant.
            if (LorlaRel.RTL.__Global.Abs(cos_om) >= 1e-10) {
              v = Q_al * LorlaRel.RTL.__Global.ArcTan((s * Q_cosgam + sin_om * Q_singam) / cos_om) / Q_bl;
              if (cos_om < 0.0) {
                v += Math.PI * Q_al / Q_bl;
              }
            } else {
              v = Q_al * Q_bl * lon;
            }
          }
          
          // When |d| is near 1 the logarithm below has no finite value, so the point gets FError
          // 100 and zeros are passed to projectPost.
          if (LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs(d) - 1) <= 1e-7) { // [-1; 1]
            FError= 100;
            projectPost(ref _coords, default( Double), default( Double));
            return;
          }
          
          // u = (Q_al/Q_bl)·½·ln((1 − d)/(1 + d)); for example, d = 0 gives u = 0.
          u = 0.5 * Q_al * LorlaRel.RTL.__Global.Ln((1 - d) / (1 + d)) / Q_bl;
          // v is shifted by Q_u_0 before (u, v) is rotated by the angle held in Q_sinrot and
          // Q_cosrot.
          v -= Q_u_0;
          U = u * Q_cosrot + v * Q_sinrot;
          V = v * Q_cosrot - u * Q_sinrot;
          
          double x;
          double y;
          x = U;
          y = V;
          projectPost(ref _coords, x, y);
        }

        /// <inheritdoc/>
        override public
        void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
        {
          double t;
           double U;
           double V;
           double com;
           double v; 
           double u;
           double Qp;
           double lon;
           double lat;
           double sin_v;

            double x = 0;
            double y = 0;
            this.
            unprojectPre( _coords,
                          ref x,
                          ref  y
                         );
            U = x;
            V = y;

            // This reverses Project3D_Ref in the opposite order: it rotates back first and then
            // adds Q_u_0.
            u = U * Q_cosrot - V * Q_sinrot;
            v = V * Q_cosrot + U * Q_sinrot;
            v += Q_u_0;
            // t inverts the forward logarithm, and Qp rebuilds the forward d value from u and v.
            t = LorlaRel.RTL.__Global.Exp (-Q_bl * u / Q_al);
            com = 0.5 * (t - 1.0/t);
            sin_v = LorlaRel.RTL.__Global.Sin (Q_bl * v / Q_al);
            Qp = 2.0 * (sin_v * Q_cosgam + com * Q_singam) / (t + 1.0/t);

          // Qp at ±1 marks a pole: longitude is set to 0 and latitude to ±π/2 by the sign of Qp.
          if (LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs(Qp) - 1) < 1.0e-7) { // [-1; 1]
            lon = 0;
            if (Qp < 0.0) 
                lat = -GIS_HALF_PI;
            else    
                lat = GIS_HALF_PI;

          } else {
            // lat temporarily holds the latitude ratio; below it is raised to 1/Q_bl and inverted
            // through utPhi2, or through an arctangent on the sphere.
            lat = Q_el / LorlaRel.RTL.__Global.Sqrt ((1.0 + Qp) / (1.0 - Qp));
            if (P_es != 0) {
              lat = utPhi2(LorlaRel.RTL.__Global.Power(lat,(1 / Q_bl)), P_e);
              // When utPhi2 returns exactly 1.7e+308, that is treated as failure, with FError 100
              // and zeros passed on.
              if (lat == 1.7e+308  ) {
                FError= 100;
                unprojectPost(ref _coords,
                              default( Double),
                              default( Double)
                             );
                return;
              }
            } else {
              lat = GIS_HALF_PI - 2.0 * LorlaRel.RTL.__Global.ArcTan (lat);
             
            }
            // Longitude comes from atan2 of the rebuilt terms, scaled by 1/Q_bl with the sign
            // reversed.
            lon = -LorlaRel.RTL.__Global.ArcTan2(com * Q_cosgam -
                             sin_v * Q_singam,
                             LorlaRel.RTL.__Global.Cos (Q_bl * v / Q_al)) / Q_bl;
          }
          
          unprojectPost(ref  _coords,
                        lon,
                        lat
                      );
        }

        /// <inheritdoc/>
        override public
            DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

         /// <summary>
        ///   Metaclass.
        /// </summary>
        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// A single instance is created when the class is initialized; Instance and
            /// GetMetaClass both return it.
            /// </summary>
            internal static readonly MetaClass
                fInstance = new MetaClass();
            /// <summary>
            ///   Access to the sole instance of the class.
            /// </summary>
            public static MetaClass Instance
            {
                get { return fInstance; }
            }
            /// <summary>
            ///   Get object type.
            /// </summary>
            public override Type ActualType
            {
                get { return typeof(DRAROVEL_CSProjHotineObliqueMercatorTwoPoint); }
            }

             /// <inheritdoc/>
             public override Object @new(int    _epsg,
                                         string _wkt
                                       )
            {
                // Lets callers build the projection through the metaclass from an EPSG code and
                // WKT.
                return new DRAROVEL_CSProjHotineObliqueMercatorTwoPoint( _epsg,
                                                                     _wkt
                                                                   );
            }
        }
    }
}
