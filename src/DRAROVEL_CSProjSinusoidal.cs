/*
 * Implements a family of pseudocylindrical projections. With P_es non-zero it uses ellipsoidal
 * sinusoidal formulas: meridional distance for y and the parallel radius for x. With P_es at 0 it
 * uses xx = Q_C_x·x·(Q_m + cos θ) and yy = Q_C_y·θ, where θ is derived from the latitude through
 * Q_m and Q_n. Subclasses set Q_m, Q_n and Q_sphr in their constructors and call datumChanged
 * again, which zeroes P_es for sphere-only variants and turns Q_m and Q_n into scale factors.
 * Project3D_Ref and Unproject3D_Ref read these cached fields between the shared pre and post
 * steps.
 */
using System;
using System.Collections.Generic;using System.Linq;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;

using LorlaRel.RTL;


namespace LorlaRel.NDK
{
        /// <summary>
        /// Sinusoidal projection class.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public class DRAROVEL_CSProjSinusoidal : DRAROVEL_CSProjAbstract
        {
            /// <summary>
            /// Meridional-distance series coefficients from utEnfn. Only the ellipsoidal branches
            /// here use them.
            /// </summary>
            protected double[] Q_en ;
            /// <summary>
            /// Shape constants of the equation Q_m·θ + sin θ = Q_n·sin φ, which defines the
            /// auxiliary angle θ. Q_m = 0 with Q_n = 1 gives the plain sinusoidal.
            /// </summary>
            protected double Q_m ;
            protected double Q_n ;
            /// <summary>
            /// Scale factors, derived in datumChanged only when P_es is 0. The ellipsoidal branches
            /// do not read them.
            /// </summary>
            protected double Q_C_x ;
            protected double Q_C_y ;
            /// <summary>
            /// When true, datumChanged sets P_es to 0, so the spherical branches are taken.
            /// </summary>
            protected bool Q_sphr ;


            /// <inheritdoc/>
            protected internal override void datumChanged()
            {
                base.datumChanged();

                // Overwrites the inherited eccentricity value, so a sphere-only variant ignores
                // its datum's ellipsoid in later projection calls.
                if ( Q_sphr )
                    P_es      = 0 ;
                Q_en          = this.utEnfn( P_es ) ;
                if ( P_es == 0 )    {
                                     // Example for the defaults Q_m = 0 and Q_n = 1: Q_C_y =
                                     // sqrt(1 / 1) = 1 and Q_C_x = 1 / 1 = 1, so the spherical
                                     // path reduces to xx = x·cos y and yy = y.
                                     Q_C_y = RTL.__Global.Sqrt( ( Q_m + 1) / Q_n) ;
                                     Q_C_x = Q_C_y / (Q_m + 1 ) ;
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
            public DRAROVEL_CSProjSinusoidal(int _epsg, string _wkt)
                : base(_epsg, _wkt)
            {
                FSubtype       = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
                FParametersSet =
                    DRAROVEL_CSProjParameter.gppCentralMeridian    |
                    DRAROVEL_CSProjParameter.gppFalseEasting       |
                    DRAROVEL_CSProjParameter.gppFalseNorthing          ;
                FIsRevertible = true ;
                FIsEllipsoid  = true ;
                FIsSpheroid   = true ;
                FDescription  = "Sinusoidal" ;
                // Sinusoidal defaults. This constructor's datumChanged uses them, and subclass
                // constructors overwrite them afterwards.
                Q_n           = 1;
                Q_m           = 0 ;
                Q_sphr        = false ;
                datumChanged();
            }


            /// <inheritdoc/>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                return new DRAROVEL_CSProjSinusoidal( this.EPSG,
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


                double xx, yy ;
                double c ;
                int  k;
                if (P_es != 0 )    {
                                    double s = 0, cs = 0 ;
                                    RTL.__Global.SinCos( y, ref s, ref cs ) ;
                                    // Ellipsoidal branch: y becomes the meridional distance, and x
                                    // is scaled by the parallel radius cos φ / sqrt(1 −
                                    // P_es·sin²φ).
                                    yy =this.utMlfn( y, s, cs,
                                                                 Q_en ) ;
                                    xx = x * cs / RTL.__Global.Sqrt( 1 - P_es * s*s ) ;
                                   } else {
                                            // With Q_m = 0 the defining equation is sin θ =
                                            // Q_n·sin φ, which utAasin solves directly. When Q_n =
                                            // 1, θ = φ, so y is left unchanged.
                                            if (Q_m == 0)   {
                                                             if ( Q_n != 1)   y = this.utAasin( Q_n* RTL.__Global.Sin( y )) ;
                                                            }
                                            else       {
                                                        // Otherwise the equation is solved by Newton's
                                                        // method starting from θ = φ, using the derivative
                                                        // Q_m + cos θ, for at most 8 steps. It stops once
                                                        // the residual V is below 1e-7. Example: at φ = 0, c
                                                        // = 0 and V = 0 on the first pass, so θ stays 0 and
                                                        // the loop breaks.
                                                        k = 8 ;
                                                        c = Q_n * RTL.__Global.Sin(y ) ;
                                                        while ( k > 0 ) {
                                                               k-- ;
                                                               var V = Q_m * y + RTL.__Global.Sin( y ) - c ;
                                                               y = y  - V / (Q_m + RTL.__Global.Cos( y ) ) ;
                                                               if ( RTL.__Global.Abs( V ) < 1e-7) break ;
                                                           }
                                                        // When the step counter reaches 0, error 100 is set
                                                        // and projectPost receives 0, 0 instead of a
                                                        // projected point.
                                                        if ( k == 0)    {
                                                                         FError = 100 ;
                                                                         this.projectPost( ref _coords, 0,0 ) ;
                                                                         return ;
                                                                        }
                                                        }
                                            // Example for the Q_m = 1, Q_n ≈ 2.5708 variant at θ =
                                            // 0: xx = 0.4410·x·2 ≈ 0.8820·x and yy = 0.
                                            xx =Q_C_x * x * (Q_m + RTL.__Global.Cos( y )) ;
                                            yy = Q_C_y * y ;
                                          }




                this.projectPost( ref _coords, xx, yy ) ;
            }

            /// <inheritdoc/>
            public override void Unproject3D_Ref(
                                                     ref DRAROVEL_Point3D _coords
                                                 )
            {
                double x, y ;
                double ar ;
                double  xx = 0,
                       yy = 0 ;

                this.unprojectPre( _coords, ref xx, ref yy ) ;


                if (P_es != 0)    {
                                   // Ellipsoidal inverse: utInv_mlfn turns the northing back into
                                   // latitude ar, and x undoes the parallel-radius scaling. At
                                   // |ar| ≥ π/2 the cosine would be zero, so a point within 1e-10
                                   // of the pole gets x = 0. Anything farther out sets error 100
                                   // and passes 0, 0 to unprojectPost.
                                   ar = this.utInv_mlfn( yy , P_es, Q_en) ;
                                   double s = RTL.__Global.Abs( ar ) ;
                                   if ( s < RTL.__Global.PiHalf)       {
                                    s = RTL.__Global.Sin( ar ) ;
                                    x = xx * RTL.__Global.Sqrt( 1 -  P_es * s*s)/ RTL.__Global.Cos( ar ) ;

                                                           } else if (s  - 1e-10 < RTL.__Global.PiHalf) x = 0 ;
                                                                 else         {
                                                                               FError = 100 ;
                                                                               this.unprojectPost( ref _coords, 0,0 ) ;
                                                                               return ;
                                                                              }
                                  } else {
                                          // Spherical inverse: dividing by Q_C_y recovers θ, and
                                          // the defining equation gives sin φ = (Q_m·θ + sin θ) /
                                          // Q_n. x divides out the same Q_C_x·(Q_m + cos θ) factor
                                          // the forward step applied, which is why it uses θ
                                          // rather than φ.
                                          yy    =yy / Q_C_y ;
                                          if (Q_m != 0)     ar = this.utAasin( ( Q_m*yy + RTL.__Global.Sin( yy ) ) / Q_n ) ;
                                          else if (Q_n != 1) ar =  this.utAasin( RTL.__Global.Sin( yy ) / Q_n ) ;
                                            else ar = yy ;
                                          x = xx / (Q_C_x  * (Q_m + RTL.__Global.Cos( yy))) ;
                                         }
                                    this.unprojectPost( ref _coords, x, ar ) ;
            }

            /// <inheritdoc/>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
            {
                /// <summary>
                /// Singleton returned by Instance and GetMetaClass. Subclass metaclasses hide it
                /// with their own.
                /// </summary>
                internal readonly static MetaClass fInstance = new MetaClass();

                /// <summary>
                ///   Meta info instance.
                /// </summary>
                public static new MetaClass Instance { get { return fInstance ; } }

                /// <inheritdoc/>
                public override Type ActualType { get { return typeof(DRAROVEL_CSProjSinusoidal); } }
                /// <inheritdoc/>
                public override object  @new( int _epsg, string _wkt) { return  new DRAROVEL_CSProjSinusoidal(_epsg, _wkt) ; }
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
