/*
 * Configures the Sinusoidal base class as a sphere-only pseudocylindrical projection with shape
 * constants Q_m = 1 and Q_n = 2.5707963267948966. Forward and inverse projection are inherited
 * from DRAROVEL_CSProjSinusoidal, whose datumChanged turns those constants into scale factors. The
 * nested MetaClass is a singleton factory that reports this type and builds instances from an EPSG
 * code and WKT.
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
        ///  Eckert VI projection class.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public class  DRAROVEL_CSProjEckert_VI : DRAROVEL_CSProjSinusoidal
        {
            /// <inheritdoc/>
            protected internal override void datumChanged()
            {
                // Runs the Sinusoidal setup. Because Q_sphr is set, that setup zeroes P_es and
                // derives Q_C_x and Q_C_y from Q_m and Q_n.
                base.datumChanged();

                // Repeats the validity call with the same arguments the Sinusoidal datumChanged
                // has just used.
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
            public DRAROVEL_CSProjEckert_VI(int _epsg, string _wkt)
                : base(_epsg, _wkt)
            {
                FSubtype       = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
                FParametersSet =
                    DRAROVEL_CSProjParameter.gppCentralMeridian    |
                    DRAROVEL_CSProjParameter.gppFalseEasting       |
                    DRAROVEL_CSProjParameter.gppFalseNorthing          ;
                FIsRevertible = true ;
                FIsEllipsoid  = false ;
                FIsSpheroid   = true ;
                FDescription  = "" ;
                // Worked constants: with Q_m = 1 and Q_n ≈ 2.5708, datumChanged gives Q_C_y =
                // sqrt(2 / 2.5708) ≈ 0.8820 and Q_C_x = Q_C_y / 2 ≈ 0.4410. At latitude 0 the
                // Newton solve keeps the angle at 0, so xx ≈ 0.8820 times the longitude value.
                Q_m           = 1 ;
                Q_n           = 2.57079632679489660 ;
                Q_sphr        = true ;
                // The base constructor already called this override, but before these fields were
                // set. At that point Q_C_x and Q_C_y came from the Sinusoidal defaults Q_m = 0 and
                // Q_n = 1, and P_es was not forced to 0. This second call recomputes them from the
                // values above.
                datumChanged();
            }


            /// <inheritdoc/>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // The copy is rebuilt through the constructor from EPSG and WKT, so its derived
                // constants are recomputed rather than copied.
                return new DRAROVEL_CSProjEckert_VI( this.EPSG,
                                                                     this.WKT
                                                                   ) ;
            }


            /// <inheritdoc/>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public new class MetaClass : DRAROVEL_CSProjSinusoidal.MetaClass
            {
                /// <summary>
                /// Hides the inherited Sinusoidal singleton so that Instance and GetMetaClass yield
                /// metadata and a factory for this type.
                /// </summary>
                internal readonly static new MetaClass fInstance = new MetaClass();

                /// <summary>
                ///   Meta info instance.
                /// </summary>
                public static new MetaClass Instance { get { return fInstance ; } }

                /// <inheritdoc/>
                public override Type ActualType { get { return typeof(DRAROVEL_CSProjEckert_VI); } }
                /// <inheritdoc/>
                public override object  @new( int _epsg, string _wkt) { return  new DRAROVEL_CSProjEckert_VI(_epsg, _wkt) ; }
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
