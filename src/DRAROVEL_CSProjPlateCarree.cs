/*
 * Implements a cylindrical projection in which projected y is the y value from projectPre, and
 * projected x is the x value scaled by the cosine of standard parallel 1. datumChanged caches that
 * cosine in Q_rc. Project3D_Ref multiplies by it between projectPre and projectPost, and
 * Unproject3D_Ref divides by it between unprojectPre and unprojectPost. The nested MetaClass is a
 * singleton factory for this type.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
        /// <summary>
        /// Plate Carree projection class.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public class DRAROVEL_CSProjPlateCarree : DRAROVEL_CSProjAbstract
        {
            /// <summary>
            /// Cosine of standard parallel 1, set in datumChanged and used as the x scale factor in
            /// both directions.
            /// </summary>
            protected double  Q_rc ;

            /// <inheritdoc/>
            protected internal override void datumChanged()
            {
                base.datumChanged();

                // Example: a standard parallel of 60° gives Q_rc = 0.5, so an x value of 1 radian
                // projects to xx = 0.5.
                Q_rc = RTL.__Global.Cos( FParameters.StandardParallel_1  ) ;
                // A negative cosine, for instance from a standard parallel of 120°, sets error
                // 101. The method does not return, so setValidity still runs and Q_rc keeps the
                // negative value.
                if ( Q_rc < 0 )
                    FError = 101 ;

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
            public DRAROVEL_CSProjPlateCarree(int _epsg, string _wkt)
                : base(_epsg, _wkt)
            {
                FSubtype     = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
                FParametersSet =
                    DRAROVEL_CSProjParameter.gppCentralMeridian    |
                    DRAROVEL_CSProjParameter.gppFalseEasting       |
                    DRAROVEL_CSProjParameter.gppFalseNorthing      |
                    DRAROVEL_CSProjParameter.gppStandardParallel_1     ;
                FIsRevertible = true ;
                FIsEllipsoid  = false ;
                FIsSpheroid   = true ;
                FDescription  = "Plate Carree" ;
                // Computes Q_rc from whatever standard parallel FParameters holds once the flags
                // above are set.
                datumChanged();
            }

            /// <inheritdoc/>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // The copy is rebuilt through the constructor, which recomputes Q_rc.
                return new DRAROVEL_CSProjPlateCarree( this.EPSG, this.WKT ) ;
            }

            /// <inheritdoc/>
            public override void Project3D_Ref(
                                                   ref DRAROVEL_Point3D _coords
                                               )
            {
                double x = 0,
                       y = 0 ;

                this.projectPre( _coords, ref x, ref y ) ;

                // Only x is scaled and y passes through unchanged, so meridians are evenly spaced
                // at Q_rc per radian.
                double  xx = Q_rc * x ;
                double  yy = y ;

                this.projectPost( ref _coords, xx, yy ) ;

            }

            /// <inheritdoc/>
            public override void Unproject3D_Ref(
                                                     ref DRAROVEL_Point3D _coords
                                                 )
            {
                double x, y ;
                double  xx = 0,
                       yy = 0 ;

                this.unprojectPre( _coords, ref xx, ref yy ) ;
                y = yy ;
                // Undoes the forward scaling: with Q_rc = 0.5, xx = 0.5 gives back x = 1.
                x = xx / Q_rc ;

                this.unprojectPost( ref _coords, x, y ) ;

            }

            /// <inheritdoc/>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
            {
                /// <summary>
                /// Singleton returned by Instance and GetMetaClass.
                /// </summary>
                internal readonly static MetaClass fInstance = new MetaClass();

                /// <summary>
                ///   Meta info instance.
                /// </summary>
                public static new MetaClass Instance { get { return fInstance ; } }

                /// <inheritdoc/>
                public override Type ActualType { get { return typeof(DRAROVEL_CSProjPlateCarree); } }
                /// <inheritdoc/>
                public override object  @new( int _epsg, string _wkt) { return  new DRAROVEL_CSProjPlateCarree(_epsg, _wkt) ; }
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
