/*
 * Defines six conic projection classes flagged for a spheroid. Each is a subclass of
 * DRAROVEL_CSProjEuler with its own default standard parallels, its own Q_mode value and its own
 * arguments to setValidity. Each constructor first runs the base constructor, then fills in the
 * subtype, the parameter flags and the shape flags. It then assigns the default parallels and
 * Q_mode, and calls datumChanged last. That override runs the base version, derives a latitude
 * from the standard parallels, and uses that latitude's sign to pick one of two setValidity calls.
 * Each class has a nested singleton MetaClass that builds the class from an EPSG code and WKT and
 * reports its concrete Type, and CreateCopy goes through the same constructor.
 */
using System;

namespace LorlaRel.NDK
{
    /* class DRAROVEL_CSProjTissot
   */


    /// <summary>
    ///   Tissot projection. Conic, conformal.
    /// </summary>
    /// <include file='LorlaRel.NDK.Documentation.XML' path='Projections/Euler/*/*'/>
    public class DRAROVEL_CSProjTissot : DRAROVEL_CSProjEuler
    {
        /// <inheritdoc/>
        protected internal override void datumChanged()
        {
            // The base datumChanged runs before setValidity, so setting the validity here is the
            // last step of the override and comes after any work the base class does for the same
            // change.
            base.datumChanged();
            // Lat1 is passed to setValidity as its third argument, and its sign is the only thing
            // the test below looks at.
            double Lat1 = 0;
            Lat1 = (FParameters.StandardParallel_1 + FParameters.StandardParallel_1) / 2;
            // Both branches pass the same arguments, so for this class the sign of Lat1 changes
            // nothing and only its value reaches setValidity.
            if (Lat1 >= 0)
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 3.141418120664594, -1.570621793869697, 1.570621793869697);
            else
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 3.141418120664594, -1.570621793869697, 1.570621793869697);
        }

        /// <summary>
        ///   Create a projection.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG projection code
        /// </param>
        /// <param name="_wkt">
        ///   extended WKT
        /// </param>
        public DRAROVEL_CSProjTissot( int _epsg, String _wkt ) : base( _epsg, _wkt )
        {
            // Marks the projection as conic; all six classes in this group set this same subtype.
            FSubtype                = LorlaRel.NDK.DRAROVEL_CSProjType.gisProjectionTypeConic;
            // Combines six flags with bitwise OR to declare the parameters this projection takes:
            // central meridian, latitude of origin, false easting, false northing and both
            // standard parallels.
            FParametersSet           = DRAROVEL_CSProjParameter.gppCentralMeridian
                                  | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
                                  | DRAROVEL_CSProjParameter.gppFalseEasting
                                  | DRAROVEL_CSProjParameter.gppFalseNorthing
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_1
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_2;
            FIsRevertible             = true;
            // Sets the ellipsoid flag off and the spheroid flag on; every constructor in this
            // group sets these shape flags, and the reverse flag, to the same values.
            FIsEllipsoid              = false;
            FIsSpheroid               = true;
            FDescription             = "";
            // The default parallels are assigned after the base constructor has returned, so they
            // replace whatever it left in FParameters, and datumChanged below reads these values.
            FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
            FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );
            // Each class in this group has its own Q_mode value: Tissot 5, Murdoch I 1, Murdoch II
            // 2, Murdoch III 3, Vitkovsky I 6, perspective conic 4. It is assigned before
            // datumChanged, so any read of it during that call sees this value.
            Q_mode = 5;
            // datumChanged must come after the assignments above so that validity is set from
            // these defaults. Called earlier, it would use the parallels and Q_mode left by the
            // base constructor.
            datumChanged();
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is built only from EPSG and WKT through the full constructor. Whatever the
            // constructors set from those two values and their defaults is what the copy holds; no
            // other field of this instance is carried over here.
            var prj = new DRAROVEL_CSProjTissot( EPSG, WKT ) as DRAROVEL_CSProjAbstract;
            return prj;
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Returns the shared singleton, so every instance of this class reports the same
            // MetaClass object.
            return DRAROVEL_CSProjTissot.MetaClass.Instance;
        }

        /// <inheritdoc/>
        new public class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
        {
            /// <summary>
            /// This static readonly field is created once, when the nested type is initialized.
            /// Instance always hands out this object, though the public constructor still lets
            /// callers make separate ones.
            /// </summary>
            internal static readonly DRAROVEL_CSProjTissot.MetaClass fInstance
                        = new DRAROVEL_CSProjTissot.MetaClass();

            /// <summary>
            ///   Singleton instance.
            /// </summary>
            public static DRAROVEL_CSProjTissot.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass()
                        : base()
            {
            }

            /// <inheritdoc/>
            public override Object @new( int _epsg, String _wkt )
            {
                // The factory runs the full constructor, so its result gets the same defaults and
                // validity setup as a direct new. It is typed as Object, so callers cast it to use
                // it as a projection.
                return new DRAROVEL_CSProjTissot( _epsg, _wkt );
            }

            /// <summary>
            ///   Actual type of this class.
            /// </summary>
            public override System.Type ActualType
            {
                get
                {
                    // Reports the projection class rather than the metaclass, so code holding only
                    // the metaclass can tell which type @new builds.
                    return typeof( DRAROVEL_CSProjTissot );
                }
            }
        }
       
    }

    /* class DRAROVEL_CSProjMurdoch_I
    */

    /// <summary>
    ///   Murdoch I projection. Conic, good simulation of sinusoidal
    ///   projection.
    /// </summary>
    /// <include file='LorlaRel.NDK.Documentation.XML' path='Projections/Euler/*/*'/>
    public class DRAROVEL_CSProjMurdoch_I : DRAROVEL_CSProjEuler
    {
        /// <inheritdoc/>
        protected internal override void datumChanged()
        {
            // As in the other overrides, base work comes first and setValidity is the final step.
            base.datumChanged();
            // Lat1 is the mean of the two standard parallels. For example, parallels of -0.2 and
            // 0.6 give 0.2, and -0.6 and 0.2 give -0.2; the order of the two parallels does not
            // matter.
            double Lat1 = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
            // Lat1 of exactly 0 takes the first branch because the test is >=. Here both branches
            // pass identical arguments anyway.
            if (Lat1 >= 0)
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 3.141418120664594, -1.570621793869697, 1.570621793869697);
            else
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 3.141418120664594, -1.570621793869697, 1.570621793869697);
        }

        /// <summary>
        ///   Create a projection.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG projection code
        /// </param>
        /// <param name="_wkt">
        ///   extended WKT
        /// </param>
        public DRAROVEL_CSProjMurdoch_I( int _epsg, String _wkt ) : base( _epsg, _wkt )
        {
            // Same conic subtype and parameter set as the Tissot class; only Q_mode and the
            // datumChanged override tell these classes apart.
            FSubtype                = LorlaRel.NDK.DRAROVEL_CSProjType.gisProjectionTypeConic;
            FParametersSet           = DRAROVEL_CSProjParameter.gppCentralMeridian
                                  | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
                                  | DRAROVEL_CSProjParameter.gppFalseEasting
                                  | DRAROVEL_CSProjParameter.gppFalseNorthing
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_1
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_2;
            FIsRevertible             = true;
            FIsEllipsoid              = false;
            FIsSpheroid               = true;
            FDescription             = "";
            // These are the same defaults as the Tissot class. Their mean, halfway between
            // DegToRad(29.5) and DegToRad(45.5), is what datumChanged passes on as Lat1 when the
            // constructor finishes.
            FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
            FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );
            // Q_mode 1 is the value that separates this class from Murdoch II and III, which share
            // its defaults, flags and parameter set.
            Q_mode = 1;
            // datumChanged runs here, once the defaults and Q_mode are in place.
            datumChanged();
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // Like the other CreateCopy overrides, this builds a new object from EPSG and WKT
            // rather than cloning fields.
            var prj = new DRAROVEL_CSProjMurdoch_I( EPSG, WKT ) as DRAROVEL_CSProjAbstract;
            return prj;
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjMurdoch_I.MetaClass.Instance;
        }

        /// <inheritdoc/>
        new public class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
        {
            /// <summary>
            /// Initialized once, with the type, and shared by all callers of Instance and
            /// GetMetaClass.
            /// </summary>
            internal static readonly DRAROVEL_CSProjMurdoch_I.MetaClass fInstance
                        = new DRAROVEL_CSProjMurdoch_I.MetaClass();

            /// <summary>
            ///   Singleton instance.
            /// </summary>
            public static DRAROVEL_CSProjMurdoch_I.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass()
                        : base()
            {
            }

            /// <inheritdoc/>
            public override Object @new( int _epsg, String _wkt )
            {
                // Builds a fresh projection with constructor defaults for the given EPSG code and
                // WKT.
                return new DRAROVEL_CSProjMurdoch_I( _epsg, _wkt );
            }

            /// <summary>
            ///   Actual type of this class.
            /// </summary>
            public override System.Type ActualType
            {
                get
                {
                    // Lets a caller holding the metaclass find the concrete class it creates.
                    return typeof( DRAROVEL_CSProjMurdoch_I );
                }
            }
        }

    }

    /* class DRAROVEL_CSProjMurdoch_II
    */

    /// <summary>
    ///   Murdoch II projection. Conic, good simulation of sinusoidal
    ///   projection.
    /// </summary>
    /// <include file='LorlaRel.NDK.Documentation.XML' path='Projections/Euler/*/*'/>
    public class DRAROVEL_CSProjMurdoch_II : DRAROVEL_CSProjEuler
    {
        /// <inheritdoc/>
        override protected internal void datumChanged()
        {
            // The base work runs first, as in the classes above.
            base.datumChanged();
            // Same mean of the two parallels as in Murdoch I; for example, 0.4 and 0.8 give 0.6.
            double Lat1 = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
            // Unlike the classes above, the two branches differ. The fourth argument is a smaller
            // fixed value than in the other classes. The last pair is (-0.6106..., 1.5706...) when
            // Lat1 ≥ 0 and (-1.5706..., 0.6106...) when it is below zero, so the pair is mirrored
            // about zero with its wider end on the side of Lat1's sign. Parallels 0.4 and 0.8 take
            // the first pair; -0.4 and -0.8 give Lat1 -0.6 and take the second.
            if (Lat1 >= 0)
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 1.570621793869697, -0.610690705272816, 1.570621793869697);
            else
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 1.570621793869697, -1.570621793869697, 0.610690705272816);
        }

        /// <summary>
        ///   Create a projection.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG projection code
        /// </param>
        /// <param name="_wkt">
        ///   extended WKT
        /// </param>
        public DRAROVEL_CSProjMurdoch_II( int _epsg, String _wkt ) : base( _epsg, _wkt )
        {
            // Conic subtype and six-parameter set as in the other classes here.
            FSubtype                = LorlaRel.NDK.DRAROVEL_CSProjType.gisProjectionTypeConic;
            FParametersSet           = DRAROVEL_CSProjParameter.gppCentralMeridian
                                  | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
                                  | DRAROVEL_CSProjParameter.gppFalseEasting
                                  | DRAROVEL_CSProjParameter.gppFalseNorthing
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_1
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_2;
            FIsRevertible             = true;
            FIsEllipsoid              = false;
            FIsSpheroid               = true;
            FDescription             = "";
            // With both defaults positive-valued inputs to DegToRad, the first branch of
            // datumChanged is the one the constructor's call follows, provided DegToRad keeps the
            // sign.
            FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
            FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );
            Q_mode = 2;
            // Validity is set from the defaults just assigned.
            datumChanged();
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy gets only EPSG and WKT from this object; the rest comes from the
            // constructors.
            var prj = new DRAROVEL_CSProjMurdoch_II( EPSG, WKT ) as DRAROVEL_CSProjAbstract;
            return prj;
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Returns the Murdoch II singleton shared by all instances.
            return DRAROVEL_CSProjMurdoch_II.MetaClass.Instance;
        }

        /// <inheritdoc/>
        new public class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
        {
            /// <summary>
            /// The single shared metaclass, created when the nested type is initialized.
            /// </summary>
            internal static readonly DRAROVEL_CSProjMurdoch_II.MetaClass fInstance
                        = new DRAROVEL_CSProjMurdoch_II.MetaClass();

            /// <summary>
            ///   Singleton instance.
            /// </summary>
            public static DRAROVEL_CSProjMurdoch_II.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass()
                        : base()
            {
            }

            /// <inheritdoc/>
            public override Object @new( int _epsg, String _wkt )
            {
                // Runs the Murdoch II constructor, including its final datumChanged call.
                return new DRAROVEL_CSProjMurdoch_II( _epsg, _wkt );
            }

            /// <summary>
            ///   Actual type of this class.
            /// </summary>
            public override System.Type ActualType
            {
                get
                {
                    // The concrete class @new builds.
                    return typeof( DRAROVEL_CSProjMurdoch_II );
                }
            }
        }

    }

    /* class DRAROVEL_CSProjMurdoch_III
    */

    /// <summary>
    ///   Murdoch III projection. Conic, good simulation of sinusoidal
    ///   projection.
    /// </summary>
    /// <include file='LorlaRel.NDK.Documentation.XML' path='Projections/Euler/*/*'/>
    public class DRAROVEL_CSProjMurdoch_III : DRAROVEL_CSProjEuler
    {
        /// <inheritdoc/>
        override protected internal void datumChanged()
        {
            // Base datumChanged first, then validity.
            base.datumChanged();
            double Lat1 = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
            // The branches match each other and match Murdoch I, so with equal parallels these two
            // classes pass the same arguments to setValidity.
            if (Lat1 >= 0)
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 3.141418120664594, -1.570621793869697, 1.570621793869697);
            else
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 3.141418120664594, -1.570621793869697, 1.570621793869697);
        }

        /// <summary>
        ///   Create a projection.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG projection code
        /// </param>
        /// <param name="_wkt">
        ///   extended WKT
        /// </param>
        public DRAROVEL_CSProjMurdoch_III( int _epsg, String _wkt ) : base( _epsg, _wkt )
        {
            // Subtype and parameter flags match every other class here.
            FSubtype                = LorlaRel.NDK.DRAROVEL_CSProjType.gisProjectionTypeConic;
            FParametersSet           = DRAROVEL_CSProjParameter.gppCentralMeridian
                                  | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
                                  | DRAROVEL_CSProjParameter.gppFalseEasting
                                  | DRAROVEL_CSProjParameter.gppFalseNorthing
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_1
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_2;
            FIsRevertible             = true;
            FIsEllipsoid              = false;
            FIsSpheroid               = true;
            FDescription             = "";
            FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
            FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );
            // Q_mode 3 is the only setting that separates this constructor from Murdoch I.
            Q_mode = 3;
            // Called last, so setValidity sees the defaults and Q_mode above.
            datumChanged();
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // Rebuilt through the constructor from EPSG and WKT, like the other copies.
            var prj = new DRAROVEL_CSProjMurdoch_III( EPSG, WKT ) as DRAROVEL_CSProjAbstract;
            return prj;
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // All Murdoch III objects share this metaclass.
            return DRAROVEL_CSProjMurdoch_III.MetaClass.Instance;
        }

        /// <inheritdoc/>
        new public class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
        {
            /// <summary>
            /// Created once, with the nested type.
            /// </summary>
            internal static readonly DRAROVEL_CSProjMurdoch_III.MetaClass fInstance
                        = new DRAROVEL_CSProjMurdoch_III.MetaClass();

            /// <summary>
            ///   Singleton instance.
            /// </summary>
            public static DRAROVEL_CSProjMurdoch_III.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass()
                        : base()
            {
            }

            /// <inheritdoc/>
            public override Object @new( int _epsg, String _wkt )
            {
                // Factory path to the Murdoch III constructor.
                return new DRAROVEL_CSProjMurdoch_III( _epsg, _wkt );
            }

            /// <summary>
            ///   Actual type of this class.
            /// </summary>
            public override System.Type ActualType
            {
                get
                {
                    // The concrete type this metaclass builds.
                    return typeof( DRAROVEL_CSProjMurdoch_III );
                }
            }
        }

    }

    /* class DRAROVEL_CSProjVitkovsky_I
    */

    /// <summary>
    ///   Vitkovsky I projection. Conic.
    /// </summary>
    /// <include file='LorlaRel.NDK.Documentation.XML' path='Projections/Euler/*/*'/>
    public class DRAROVEL_CSProjVitkovsky_I : DRAROVEL_CSProjEuler
    {
        /// <inheritdoc/>
        override protected internal void datumChanged()
        {
            // Runs the base override before the validity step.
            base.datumChanged();
            // The mean does not depend on which parallel is larger, so the defaults 60 and 30 give
            // the same Lat1 as 30 and 60.
            double Lat1 = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
            // Both branches pass the same arguments, so only the value of Lat1 reaches
            // setValidity.
            if (Lat1 >= 0)
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 3.141418120664594, -1.570621793869697, 1.570621793869697);
            else
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 3.141418120664594, -1.570621793869697, 1.570621793869697);
        }

        /// <summary>
        ///   Create a projection.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG projection code
        /// </param>
        /// <param name="_wkt">
        ///   extended WKT
        /// </param>
        public DRAROVEL_CSProjVitkovsky_I( int _epsg, String _wkt ) : base( _epsg, _wkt )
        {
            // Conic subtype, like the other five classes.
            FSubtype                = LorlaRel.NDK.DRAROVEL_CSProjType.gisProjectionTypeConic;
            FParametersSet           = DRAROVEL_CSProjParameter.gppCentralMeridian
                                  | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
                                  | DRAROVEL_CSProjParameter.gppFalseEasting
                                  | DRAROVEL_CSProjParameter.gppFalseNorthing
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_1
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_2;
            FIsRevertible             = true;
            FIsEllipsoid              = false;
            FIsSpheroid               = true;
            FDescription             = "";
            // Unlike the other classes, the first default parallel is the larger one (60 against
            // 30); this order has no effect on the Lat1 computed in datumChanged.
            FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 60.0 );
            FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 30.0 );
            // Q_mode 6 is used by no other class here.
            Q_mode = 6;
            // Validity follows the 60 and 30 defaults set above.
            datumChanged();
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // New object from EPSG and WKT through the constructor, not a field copy.
            var prj = new DRAROVEL_CSProjVitkovsky_I( EPSG, WKT ) as DRAROVEL_CSProjAbstract;
            return prj;
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Singleton metaclass for Vitkovsky I.
            return DRAROVEL_CSProjVitkovsky_I.MetaClass.Instance;
        }

        /// <inheritdoc/>
        new public class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
        {
            /// <summary>
            /// One instance, created with the nested type.
            /// </summary>
            internal static readonly DRAROVEL_CSProjVitkovsky_I.MetaClass fInstance
                        = new DRAROVEL_CSProjVitkovsky_I.MetaClass();

            /// <summary>
            ///   Singleton instance.
            /// </summary>
            public static DRAROVEL_CSProjVitkovsky_I.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass()
                        : base()
            {
            }

            /// <inheritdoc/>
            public override Object @new( int _epsg, String _wkt )
            {
                return new DRAROVEL_CSProjVitkovsky_I( _epsg, _wkt );
            }

            /// <summary>
            ///   Actual type of this class.
            /// </summary>
            public override System.Type ActualType
            {
                get
                {
                    // The concrete class this metaclass builds.
                    return typeof( DRAROVEL_CSProjVitkovsky_I );
                }
            }
        }

    }

    /* class DRAROVEL_CSProjPerspectiveConic
    */

    /// <summary>
    ///   Tobler's perspective conic projection.
    /// </summary>
    /// <include file='LorlaRel.NDK.Documentation.XML' path='Projections/Euler/*/*'/>
    public class DRAROVEL_CSProjPerspectiveConic : DRAROVEL_CSProjEuler
    {
        /// <inheritdoc/>
        override protected internal void datumChanged()
        {
            // The base work runs before the sign test below.
            base.datumChanged();
            // Mean of the parallels; for example, 0.2 and 0.6 give 0.4, and -0.2 and -0.6 give
            // -0.4.
            double Lat1 = (FParameters.StandardParallel_1 + FParameters.StandardParallel_2) / 2;
            // Only the second argument depends on the sign: the larger fixed value when Lat1 ≥ 0,
            // and the smaller one below zero. The fourth argument is the same in both branches and
            // differs from every other class here. Lat1 of 0.4 takes the first branch and -0.4 the
            // second.
            if (Lat1 >= 0)
                setValidity(FParameters.CentralMeridian, 3.141418120664594, Lat1, 1.2215559434708312, -1.570621793869697, 1.570621793869697);
            else
                setValidity(FParameters.CentralMeridian, 1.570621793869697, Lat1, 1.2215559434708312, -1.570621793869697, 1.570621793869697);
        }

        /// <summary>
        ///   Create a projection.
        /// </summary>
        /// <param name="_epsg">
        ///   EPSG projection code
        /// </param>
        /// <param name="_wkt">
        ///   extended WKT
        /// </param>
        public DRAROVEL_CSProjPerspectiveConic( int _epsg, String _wkt ) : base( _epsg, _wkt )
        {
            // Same conic subtype as the other classes.
            FSubtype               = LorlaRel.NDK.DRAROVEL_CSProjType.gisProjectionTypeConic;
            FParametersSet           = DRAROVEL_CSProjParameter.gppCentralMeridian
                                  | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
                                  | DRAROVEL_CSProjParameter.gppFalseEasting
                                  | DRAROVEL_CSProjParameter.gppFalseNorthing
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_1
                                  | DRAROVEL_CSProjParameter.gppStandardParallel_2;
            FIsRevertible             = true;
            FIsEllipsoid              = false;
            FIsSpheroid               = true;
            FDescription             = "";
            FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad( 29.5 );
            FParameters.StandardParallel_2 = LorlaRel.RTL.__Global.DegToRad( 45.5 );
            // Q_mode 4 separates this class from the others, which share its parameter flags.
            Q_mode = 4;
            // Called last, so setValidity uses the defaults assigned just above.
            datumChanged();
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy comes from the constructor with this object's EPSG and WKT.
            var prj = new DRAROVEL_CSProjPerspectiveConic( EPSG, WKT ) as DRAROVEL_CSProjAbstract;
            return prj;
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Every perspective conic object returns this same metaclass.
            return DRAROVEL_CSProjPerspectiveConic.MetaClass.Instance;
        }

        /// <inheritdoc/>
        new public class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjEuler.MetaClass
        {
            /// <summary>
            /// Single metaclass, created once with the nested type.
            /// </summary>
            internal static readonly DRAROVEL_CSProjPerspectiveConic.MetaClass fInstance
                        = new DRAROVEL_CSProjPerspectiveConic.MetaClass();

            /// <summary>
            ///   Singleton instance.
            /// </summary>
            public static DRAROVEL_CSProjPerspectiveConic.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass()
                        : base()
            {
            }

            /// <inheritdoc/>
            public override Object @new( int _epsg, String _wkt )
            {
                // Runs the full constructor, so the result starts from the 29.5 and 45.5 defaults.
                return new DRAROVEL_CSProjPerspectiveConic ( _epsg, _wkt );
            }

            /// <summary>
            ///   Actual type of this class.
            /// </summary>
            public override System.Type ActualType
            {
                get
                {
                    // Reports the perspective conic class as the type @new produces.
                    return typeof( DRAROVEL_CSProjPerspectiveConic );
                }
            }
        }

    }
}
