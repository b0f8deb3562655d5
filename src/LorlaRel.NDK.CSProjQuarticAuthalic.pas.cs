/*
 * Configures the shared DRAROVEL_CSProjKavraisky_V formulas with Q_C_x 1, Q_C_y 2, Q_C_p 0.5 and
 * the sine-based mode, assigning them after the base constructor has run. Both projection
 * directions are inherited unchanged, so the behaviour of this class comes entirely from those
 * four values. Copies and metaclass-created instances are rebuilt from the EPSG code and WKT text.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Reflection;
	
    using LorlaRel.RTL;

    /// <summary>
    ///   Class implementing Quartic Authalic projection.
    /// </summary>
    public class DRAROVEL_CSProjQuarticAuthalic : DRAROVEL_CSProjKavraisky_V
    {
        /// <inheritdoc />
        protected internal override void datumChanged()
        {
            base.datumChanged();            
            // This repeats the same limits that base.datumChanged has just applied.
            setValidity( FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697 );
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
        public DRAROVEL_CSProjQuarticAuthalic( int _epsg, string _wkt )
            : base( _epsg, _wkt )
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // With mode 0 the inherited formulas give x' = lon · cos(lat) / cos(lat/2) and y' = 2
            // · sin(lat/2). Example: lat 0 gives x' = lon and y' = 0.
            Q_C_x = 1;
            Q_C_y = 2;
            Q_C_p = 0.5;
            // Zero selects the sine and utAasin branches. These factors are the same as Foucaut's
            // except for this mode.
            Q_tan_mode = 0;

            // Runs after the factor assignments, because the base constructor's datumChanged call
            // happened while the Kavraisky V factors were in place.
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // Rebuilding through the constructor restores these factors in the copy.
            var result = new DRAROVEL_CSProjQuarticAuthalic( EPSG, WKT );
            return result;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #pragma warning disable 1591
        /// <summary>
        /// Hides the inherited metaclass so that GetMetaClass returns this class's own singleton.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjKavraisky_V.MetaClass
        {
            /* DRAROVEL_CSProjQuarticAuthalic.MetaClass() Constructor */
            public MetaClass()
            {
            }
            internal static readonly DRAROVEL_CSProjQuarticAuthalic.MetaClass fInstance =
                      new DRAROVEL_CSProjQuarticAuthalic.MetaClass();
            public static DRAROVEL_CSProjQuarticAuthalic.MetaClass Instance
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
                    return typeof( DRAROVEL_CSProjQuarticAuthalic );
                }
            }

            static MetaClass()
            {
            }

            /// <summary>
            /// Creates the projection from an EPSG code and WKT text without naming the concrete
            /// type.
            /// </summary>
            public override object @new(int _epsg, string _wkt)
            {
                return new DRAROVEL_CSProjQuarticAuthalic(_epsg, _wkt);
            }
    }
    #pragma warning restore 1591
    }
}
