/*
 * Sets up a spherical pseudocylindrical projection by reusing the forward and inverse formulas of
 * DRAROVEL_CSProjKavraisky_V with a different set of factors. The base constructor runs first, and
 * then this constructor overwrites Q_C_x, Q_C_y, Q_C_p and Q_tan_mode and calls datumChanged
 * again, so the inherited math works with these values. CreateCopy and the nested MetaClass
 * singleton both build fresh instances from an EPSG code and WKT text alone.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Reflection;
	
    using LorlaRel.RTL;

    /// <summary>
    ///   Class implementing Flat-Polar Sine (No. 1) projection.
    /// </summary>
    public class DRAROVEL_CSProjFlatPolarSine1 : DRAROVEL_CSProjKavraisky_V
    {
        /// <inheritdoc />
        protected internal override void datumChanged()
        {
            // The base override already calls setValidity with the same arguments, so the second
            // call leaves the limits unchanged; keep the two in step if either set of bounds is
            // edited.
            base.datumChanged();            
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
        public DRAROVEL_CSProjFlatPolarSine1( int _epsg, string _wkt )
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

            // With Q_tan_mode 0 the inherited Project3D_Ref computes x' = 0.9169370277 · lon ·
            // cos(lat) / cos(0.7325524324 · lat) and y' = 1.48875 · sin(0.7325524324 · lat).
            Q_C_x = 0.91693702770780850000;
            Q_C_y = 1.48875;
            Q_C_p = 0.73255243244035204000;
            Q_tan_mode = 0;

            // The base constructor has already called this overridden datumChanged once, through
            // virtual dispatch, before these factors were assigned.
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // Only the EPSG code and WKT text are passed on, so the copy goes through the full
            // constructor, including the factor setup.
            return new DRAROVEL_CSProjFlatPolarSine1( EPSG, WKT );
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #pragma warning disable 1591
        /// <summary>
        /// Hides, rather than overrides, the inherited MetaClass, so MetaClass.Instance inside this
        /// class names its own singleton.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjKavraisky_V.MetaClass
        {
            /* DRAROVEL_CSProjFlatPolarSine1.MetaClass() Constructor */
            public MetaClass()
            {
            }
            internal static readonly DRAROVEL_CSProjFlatPolarSine1.MetaClass fInstance =
                      new DRAROVEL_CSProjFlatPolarSine1.MetaClass();
            public static DRAROVEL_CSProjFlatPolarSine1.MetaClass Instance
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
                    return typeof( DRAROVEL_CSProjFlatPolarSine1 );
                }
            }

            /// <summary>
            /// An explicit static constructor, even an empty one, makes C# initialise fInstance
            /// when the type is first used.
            /// </summary>
            static MetaClass()
            {
            }

            public override object @new(int _epsg, string _wkt)
            {
                return new DRAROVEL_CSProjFlatPolarSine1(_epsg, _wkt);
            }
    }
    #pragma warning restore 1591
    }
}
