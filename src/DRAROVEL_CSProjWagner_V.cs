/*
 * Provides the Wagner V projection on top of the Mollweide class, which supplies the forward and
 * inverse math. The constructor assigns the three constants Q_C_x, Q_C_y and Q_C_p and the
 * parameter set, then calls datumChanged. That method runs the inherited setup and then sets a
 * validity area centred on the central meridian at latitude 0.
 */
namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;

    /// <summary>
    /// Proj4 Wag V implementation.
    /// </summary>
    /// <remarks>
    /// Requires WKT <b>Standard Parallel 1</b> to be defined.
    /// </remarks>
    public class DRAROVEL_CSProjWagner_V : DRAROVEL_CSProjMollweide
    {
        /// <inheritdoc/>
        override protected
        internal void datumChanged
         (
        )
        {

            // The inherited setup runs first, and this class's validity area is set after it.
            base.datumChanged();

            setValidity( FParameters.CentralMeridian,
                          3.141418120664594,
                          0,
                          1.570621793869697
                          );
        }


        public DRAROVEL_CSProjWagner_V(
                                     int    _epsg,
                                     string _wkt
                                   )
            : base(
                                     _epsg,
                                     _wkt
                                  )
        {

            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;

            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing |
                             DRAROVEL_CSProjParameter.gppStandardParallel_1;

            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // The constants are assigned before datumChanged is called, so the inherited setup and
            // the inherited projection math both use these values instead of the Mollweide ones.
            Q_C_x = 0.90977;
            Q_C_y = 1.65014;
            Q_C_p = 3.00896;

            datumChanged();
        }


        override public
        DRAROVEL_CSProjAbstract CreateCopy
        (
        )
        {
            // The copy is rebuilt from EPSG and WKT, so it goes through this constructor and its
            // constants again.
            return new DRAROVEL_CSProjWagner_V( EPSG,
                                            WKT
                                          );
        }

        override public
            DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        /// <summary>
        ///   Metaclass.
        /// </summary>
        public new class MetaClass : DRAROVEL_CSProjMollweide.MetaClass
        {
            /// <summary>
            /// A single instance is created when the class is initialized; Instance and
            /// GetMetaClass return it.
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
                get { return typeof(DRAROVEL_CSProjWagner_V); }
            }

            /// <inheritdoc/>
            public override Object @new
                                       ( int    _epsg,
                                         string _wkt
                                       )
            {
                // Lets callers build this projection through the metaclass from an EPSG code and
                // WKT.
                return new DRAROVEL_CSProjWagner_V( _epsg, _wkt ) ;
            }
        }
    }
}
