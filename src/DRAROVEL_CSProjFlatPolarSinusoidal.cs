/*
 * Reuses the Sinusoidal projection in sphere-only form with Q_m = 0.5 and Q_n =
 * 1.7853981633974483. These values send the spherical forward path through its Newton iteration,
 * and the inverse through an arcsine of (0.5·θ + sin θ) / Q_n. Only construction, copying and
 * metadata are defined here; the base datumChanged turns the constants into the x and y scale
 * factors.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
        /// <summary>
        /// FlatPolarSinusoidal projection class.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public class  DRAROVEL_CSProjFlatPolarSinusoidal : DRAROVEL_CSProjSinusoidal
        {
            /// <inheritdoc/>
            protected internal override void datumChanged()
            {
                base.datumChanged();

                // Applies the same validity arguments the Sinusoidal datumChanged has just used.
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
            public DRAROVEL_CSProjFlatPolarSinusoidal(int _epsg, string _wkt)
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
                FDescription  = "Flat Polar Sinusoidal" ;
                // Worked constants: Q_C_y = sqrt(1.5 / 1.7854) ≈ 0.9166 and Q_C_x = Q_C_y / 1.5 ≈
                // 0.6111. At the equator a longitude value x therefore becomes xx ≈ 0.6111·x·1.5 ≈
                // 0.9166·x.
                Q_m           = 0.5 ;
                Q_n           = 1.78539816339744830 ;
                // With Q_sphr set, the base datumChanged zeroes P_es, so after it runs the
                // inherited projection code takes its spherical branches.
                Q_sphr        = true ;
                // Needed again because the base constructor's datumChanged ran while Q_m, Q_n and
                // Q_sphr still held the Sinusoidal defaults.
                datumChanged();
            }


            /// <inheritdoc/>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // Builds a fresh instance from EPSG and WKT, so the constructor reapplies the
                // constants above instead of copying fields.
                return new DRAROVEL_CSProjFlatPolarSinusoidal( this.EPSG,
                                                                     this.WKT
                                                                   ) ;
            }

            /// <inheritdoc/>
            [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
            public new class MetaClass : DRAROVEL_CSProjSinusoidal.MetaClass
            {
                /// <summary>
                /// Hides the Sinusoidal metaclass singleton, so lookups through this class get a
                /// factory that creates DRAROVEL_CSProjFlatPolarSinusoidal.
                /// </summary>
                internal readonly static new MetaClass fInstance = new MetaClass();

                /// <summary>
                ///   Meta info instance.
                /// </summary>
                public static new MetaClass Instance { get { return fInstance ; } }

                /// <inheritdoc/>
                public override Type ActualType { get { return typeof(DRAROVEL_CSProjFlatPolarSinusoidal); } }
                /// <inheritdoc/>
                public override object  @new( int _epsg, string _wkt) { return  new DRAROVEL_CSProjFlatPolarSinusoidal(_epsg, _wkt) ; }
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
