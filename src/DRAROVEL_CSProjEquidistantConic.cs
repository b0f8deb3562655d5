/*
 * Implements an equidistant conic projection for a sphere or an ellipsoid, in which the cone
 * radius is a constant minus the meridional distance. datumChanged reads both standard parallels
 * and the origin latitude, then caches the cone constant Q_n, the apex value Q_c and the origin
 * radius Q_rho0. It uses closed-form spherical formulas when P_es is 0 and the utMsfn/utMlfn
 * series otherwise. Project3D_Ref and Unproject3D_Ref read those cached values between the shared
 * pre and post steps, so datumChanged must have finished without error first. The nested MetaClass
 * is a singleton factory for the type.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;

using LorlaRel.RTL;


namespace LorlaRel.NDK
{
        /// <summary>
        /// Equidistant Conic projection class.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public class DRAROVEL_CSProjEquidistantConic : DRAROVEL_CSProjAbstract
        {
            protected double  Q_phi1 ;
            protected double  Q_phi2 ;
            /// <summary>
            /// Cone constant that multiplies longitude to give the polar angle on the map. It
            /// equals sin of standard parallel 1 when the cone is tangent.
            /// </summary>
            protected double  Q_n ;
            /// <summary>
            /// Radius of the most recently projected or unprojected point. Each call overwrites
            /// this instance field.
            /// </summary>
            protected double  Q_rho ;
            /// <summary>
            /// Radius at the origin latitude. Both directions subtract from it, so latitude P_phi0
            /// at zero longitude maps to y = 0 before projectPost.
            /// </summary>
            protected double  Q_rho0 ;
            /// <summary>
            /// Apex reference: a point's radius is Q_c minus its meridional distance on an
            /// ellipsoid, or minus its latitude on a sphere.
            /// </summary>
            protected double  Q_c ;
            /// <summary>
            /// Series coefficients from utEnfn, passed to utMlfn and utInv_mlfn.
            /// </summary>
            protected double[] Q_en ;
            protected double  Q_rc ;

            /// <inheritdoc/>
            protected internal override void datumChanged()
            {
                base.datumChanged();

                Q_phi1 =  FParameters.StandardParallel_1 ;
                Q_phi2 =  FParameters.StandardParallel_2 ;
                // Parallels symmetric about the equator give a secant cone constant of 0, because
                // cos φ1 − cos φ2 is 0 on the sphere, and later steps divide by Q_n. The method
                // therefore sets error 101 and returns, which leaves earlier cached values in
                // place and skips setValidity.
                if ( RTL.__Global.Abs( Q_phi1 + Q_phi2 ) < 1e-10 ) {
                    FError = 101 ;
                    return ;
                }
                Q_en = this.utEnfn( P_es ) ;

                // Q_n starts as sin φ1, the tangent-cone constant. It is replaced only when the
                // parallels differ by at least 1e-10.
                double cos_phi1,
                       sin_phi1 = RTL.__Global.Sin( Q_phi1 ) ;
                Q_n = sin_phi1 ;
                cos_phi1 = RTL.__Global.Cos( Q_phi1 ) ;
                bool secant = RTL.__Global.Abs( Q_phi1 - Q_phi2
                                              ) >= 1e-10 ;
                if ( P_es > 0 )      {
                                      double ml1, m1 ;
                                      // m1 comes from utMsfn at φ1, and ml1 is the meridional
                                      // distance to φ1. For a secant cone, sin_phi1 and cos_phi1
                                      // are reused for φ2, and Q_n becomes the change in utMsfn
                                      // divided by the change in meridional distance between the
                                      // two parallels.
                                      m1 =this.utMsfn( sin_phi1, cos_phi1, P_es ) ;
                                      ml1 =this.utMlfn( Q_phi1,
                                                       sin_phi1, cos_phi1, Q_en ) ;
                                      if ( secant )       {
                                                           sin_phi1 = RTL.__Global.Sin( Q_phi2 ) ;
                                                           cos_phi1 = RTL.__Global.Cos( Q_phi2 ) ;
                                                           Q_n =
                                                               (m1 - this.utMsfn( sin_phi1, cos_phi1, P_es ) )/
                                                               (this.utMlfn( Q_phi2,
                                                                               sin_phi1, cos_phi1, Q_en )-ml1
                                                               ) ;
                                                          }
                                      // Q_c places φ1 at radius m1 / Q_n from the apex. Q_rho0 is
                                      // that apex value minus the meridional distance to the
                                      // origin latitude.
                                      Q_c = ml1 + m1 / Q_n ;
                                      Q_rho0 = Q_c - this.utMlfn( P_phi0,
                                                                     RTL.__Global.Sin( P_phi0 ),
                                                                     RTL.__Global.Cos( P_phi0 ),
                                                                     Q_en ) ;
                                     }
                else             {
                                  // Spherical example with the default parallels of 20° and 60°:
                                  // Q_n = (0.9397 − 0.5) / (1.0472 − 0.3491) ≈ 0.6298, and Q_c =
                                  // 0.3491 + 0.9397 / 0.6298 ≈ 1.8411. With P_phi0 = 0, Q_rho0 ≈
                                  // 1.8411.
                                  if ( secant )    Q_n = (cos_phi1 -
                                                     RTL.__Global.Cos( Q_phi2 ) )/
                                                    (Q_phi2 - Q_phi1 ) ;
                                  Q_c = Q_phi1 + RTL.__Global.Cos( Q_phi1 ) / Q_n ;
                                  Q_rho0 = Q_c - P_phi0 ;
                                 }
                this.setValidity( FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697 ) ;
            }

            /// <summary>
            /// Create a projection.
            /// </summary>
            /// <param name="_epsg">
            /// EPSG code of projection type
            /// </param>
            /// <param name="_wkt">
            /// (if epsg id is different than 0) WKT version is used instead of _epsg code
            /// </param>
            public DRAROVEL_CSProjEquidistantConic(int _epsg, string _wkt)
                : base(_epsg, _wkt)
            {
                FSubtype       = DRAROVEL_CSProjType.gisProjectionTypeConic ;
                FParametersSet =
                    DRAROVEL_CSProjParameter.gppCentralMeridian     |
                    DRAROVEL_CSProjParameter.gppLatitudeOfOrigin    |
                    DRAROVEL_CSProjParameter.gppFalseEasting        |
                    DRAROVEL_CSProjParameter.gppFalseNorthing       |
                    DRAROVEL_CSProjParameter.gppStandardParallel_1  |
                    DRAROVEL_CSProjParameter.gppStandardParallel_2      ;
                FIsRevertible = true ;
                FIsEllipsoid  = true ;
                FIsSpheroid   = true ;
                FDescription  = "" ;
                // Default parallels of 20° and 60° are set before datumChanged, so the first
                // computation of the cone constants uses them.
                FParameters.StandardParallel_1 =
                    RTL.__Global.DegToRad(20) ;
                FParameters.StandardParallel_2 =
                    RTL.__Global.DegToRad(60) ;
                datumChanged();
            }


            /// <inheritdoc/>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                return new DRAROVEL_CSProjEquidistantConic( this.EPSG,
                                                                     this.WKT
                                                                   ) ;
            }

            /// <inheritdoc/>
            public override void Project3D_Ref(
                                                   ref DRAROVEL_Point3D _coords
                                               )
            {
                double x = 0,
                       y = 0 ;

                this.projectPre( _coords, ref x, ref y ) ;


                if (P_es != 0) {
                    // The radius shrinks by the meridional distance to y, so equal steps along the
                    // meridian stay equal distances on the map.
                    Q_rho = Q_c - this.utMlfn( y, RTL.__Global.Sin( y ), RTL.__Global.Cos(y), Q_en) ;
                }  else {
                    Q_rho =  Q_c - y ;
                }
                // Scaling by Q_n turns longitude into the polar angle. At the origin latitude with
                // x = 0, Q_rho equals Q_rho0, so the point lands at xx = 0, yy = 0.
                x    = x * Q_n ;
                var  xx = Q_rho * RTL.__Global.Sin( x ) ;
                var  yy = Q_rho0 - Q_rho * RTL.__Global.Cos( x ) ;

                this.projectPost( ref _coords, xx, yy ) ;

            }

            /// <inheritdoc/>
            public override void Unproject3D_Ref(
                                                     ref DRAROVEL_Point3D _coords
                                                 )
            {
                double  x, y ;
                double  xx = 0,
                       yy = 0 ;

                this.unprojectPre( _coords, ref xx, ref yy ) ;
                // Measuring y from Q_rho0 moves the apex to the origin, so Q_rho becomes the
                // distance from the apex. With the default sphere parameters, input (0, 0) gives
                // Q_rho ≈ 1.8411 and y = Q_c − Q_rho = 0.
                yy = Q_rho0 - yy ;
                Q_rho =  RTL.__Global.Hypot( xx, yy ) ;
                if ( Q_rho != 0)     {
                                      // For a negative cone constant, the radius and both
                                      // coordinates are negated. This keeps ArcTan2 measuring the
                                      // angle in the same sense as the forward step and keeps Q_c
                                      // − Q_rho equal to the latitude term.
                                      if (Q_n < 0)     {
                                                        Q_rho = - Q_rho ;
                                                        xx = - xx ;
                                                        yy = - yy ;
                                                       }
                                      y = Q_c - Q_rho ;
                                      // On an ellipsoid, Q_c − Q_rho is a meridional distance,
                                      // which utInv_mlfn converts back to latitude.
                                      if ( P_es != 0)     y =  this.utInv_mlfn( y, P_es, Q_en) ;
                                      x = RTL.__Global.ArcTan2( xx,  yy ) / Q_n ;
                                   } else {
                                            // A zero radius is the cone apex. It maps to the pole
                                            // on the side given by the sign of Q_n, with longitude
                                            // 0.
                                            x = 0 ;
                                            if (Q_n > 0)  y =  RTL.__Global.PiHalf ;
                                            else y = - RTL.__Global.PiHalf ;
                                          }
                this.unprojectPost( ref _coords, x, y ) ;
            }

            /// <inheritdoc/>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
            {
                /// <summary>
                /// Singleton used by Instance and GetMetaClass. It hides the abstract base's
                /// instance.
                /// </summary>
                internal readonly static MetaClass fInstance = new MetaClass();

                /// <summary>
                ///   Meta info instance.
                /// </summary>
                public static new MetaClass Instance { get { return fInstance ; } }

                /// <inheritdoc/>
                public override Type ActualType { get { return typeof(DRAROVEL_CSProjEquidistantConic); } }
                /// <inheritdoc/>
                public override object  @new( int _epsg, string _wkt) { return  new DRAROVEL_CSProjEquidistantConic(_epsg, _wkt) ; }
            }

            /// <summary>
            /// Obtain a DRAROVEL_ProjectedCoordinateSystemMetaClass instance.
            /// </summary>
            /// <returns>
            /// MetaClass instance
            /// </returns>
            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
            {
                return MetaClass.Instance ;
            }

        }
}
