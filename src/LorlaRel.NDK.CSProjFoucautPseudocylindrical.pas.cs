/*
 * Configures the shared DRAROVEL_CSProjKavraisky_V formulas for a tangent-based variant by
 * overwriting the four Q factors after the base constructor has run. Because Q_tan_mode is 1,
 * projection multiplies the easting by the squared cosine of the scaled latitude and uses its
 * tangent for the northing, and unprojection reverses this with an arctangent. Copies and
 * metaclass-created instances are rebuilt from the EPSG code and WKT text only.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Reflection;
	
    using LorlaRel.RTL;

    /// <summary>
    ///   Class implementing Foucaut Pseudocylindrical projection.
    /// </summary>
    public class DRAROVEL_CSProjFoucautPseudocylindrical : DRAROVEL_CSProjKavraisky_V
    {
        /// <inheritdoc />
        protected internal override void datumChanged()
        {
            base.datumChanged();
            // This repeats the limits that base.datumChanged has just set, with identical
            // arguments.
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
        public DRAROVEL_CSProjFoucautPseudocylindrical( int _epsg, string _wkt )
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

            // The inherited formulas give x' = lon · cos(lat) · cos²(lat/2) and y' = 2 ·
            // tan(lat/2). Example: lat 0 gives a cosine of 1, so x' = lon and y' = 0. The inverse
            // with y' = 0 gives atan(0) = 0, so lon = x'.
            Q_C_x = 1;
            Q_C_y = 2;
            Q_C_p = 0.5;
            // A value above zero selects the tangent branch in both Project3D_Ref and
            // Unproject3D_Ref, and those methods must agree on it.
            Q_tan_mode = 1;

            // The factors must be assigned before this call, because the base constructor's
            // earlier datumChanged call ran while the Kavraisky V values were still set.
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The new instance re-runs the constructor from the EPSG code and WKT text, which
            // restores the factors above.
            return new DRAROVEL_CSProjFoucautPseudocylindrical( EPSG, WKT );
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #pragma warning disable 1591
        /// <summary>
        /// Derives from the Kavraisky V metaclass but hides its Instance, so each class keeps its
        /// own singleton.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjKavraisky_V.MetaClass
        {
            /* DRAROVEL_CSProjFoucautPseudocylindrical.MetaClass() Constructor */
            public MetaClass()
            {
            }
            internal static readonly DRAROVEL_CSProjFoucautPseudocylindrical.MetaClass fInstance =
                      new DRAROVEL_CSProjFoucautPseudocylindrical.MetaClass();
            public static DRAROVEL_CSProjFoucautPseudocylindrical.MetaClass Instance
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
                    return typeof( DRAROVEL_CSProjFoucautPseudocylindrical );
                }
            }

            static MetaClass()
            {
            }

            /// <summary>
            /// Lets callers that hold only the metaclass create this projection without naming the
            /// concrete type.
            /// </summary>
            public override object @new(int _epsg, string _wkt)
            {
                return new DRAROVEL_CSProjFoucautPseudocylindrical(_epsg, _wkt);
            }
    }
    #pragma warning restore 1591
    }
}
