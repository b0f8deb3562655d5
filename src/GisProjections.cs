/*
 * Five spherical map projections (Wagner III, Wagner VII, Winkel I, Winkel II and an oblique
 * cylindrical equal-area form) are defined, each as a subclass of DRAROVEL_CSProjAbstract with the
 * same layout. A nested MetaClass singleton builds instances from an EPSG code and WKT text
 * through @new, and GetMetaClass hands back that singleton. Each constructor fills in the subtype,
 * the accepted parameter mask and the revertible/ellipsoid/spheroid flags, and then calls
 * datumChanged, which turns FParameters into cached constants and, in most classes, sets the
 * validity range. Project3D_Ref and Unproject3D_Ref all follow the same path: projectPre or
 * unprojectPre yields two doubles, a closed formula maps them using the cached constants, and
 * projectPost or unprojectPost writes the result back into the ref point.
 */
using System;

using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    using Global = LorlaRel.RTL.__Global;
    #region Wagner III

    /// <summary>
    /// Projection Wagner III.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public class DRAROVEL_CSProjWagner_III : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Meta support for reflection mechanism.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Initializes new instance of DRAROVEL_CSProjWagner_III.MetaClass.
            /// </summary>
            public MetaClass() {
            }

            /// <summary>
            /// Get meta singleton
            /// </summary>
            public static DRAROVEL_CSProjWagner_III.MetaClass Instance
            {
              get {
                return fInstance;
              }
            }

            /// <summary>
            /// Get metaclass type (used to support reflection).
            /// </summary>
            public override System.Type ActualType
            {
              get {
                return typeof(DRAROVEL_CSProjWagner_III);
              }
            }

            /// <summary>
            /// The static constructor runs once, before first use of the metaclass, so fInstance is
            /// filled before Instance or GetMetaClass can read it.
            /// </summary>
            static MetaClass() {
              fInstance = new DRAROVEL_CSProjWagner_III.MetaClass();
            }

            /// <summary>
            /// This single readonly instance is what both Instance and GetMetaClass return, so
            /// every Wagner III object shares one metaclass.
            /// </summary>
            internal static readonly DRAROVEL_CSProjWagner_III.MetaClass fInstance;

            /// <inheritdoc/>
            public override object @new(int _epsg, string _wkt)
            {
                // The factory goes through the public constructor, so an object built this way has
                // already run datumChanged and has Q_C_x set.
                return new DRAROVEL_CSProjWagner_III(    _epsg,  _wkt ) ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // This returns the shared singleton and never allocates a new metaclass.
            return DRAROVEL_CSProjWagner_III.MetaClass.fInstance ;
        }

        /// <inheritdoc/>
        protected internal override void datumChanged() {
            // The base class work runs first, and then Q_C_x and the validity range are derived
            // from the current FParameters. Call this again after any parameter change, or the
            // projection keeps using stale constants.
            base.datumChanged();
            double sp = FParameters.StandardParallel_1;
            // Q_C_x = cos(sp) / cos(2sp/3). For example, sp = 0 gives 1/1 = 1, so the forward
            // formula scales x only by cos(2y/3).
            Q_C_x = Global.Cos(sp) / Global.Cos(2.0 * sp / 3.0);
            // The validity range is centred on the central meridian, with fixed numeric extents
            // that are the same for Wagner VII and Winkel I.
            setValidity(FParameters.CentralMeridian,
                        3.141418120664594,
                        0.000,
                        1.570621793869697
                       ) ;
        }

        /// <summary>
        /// Creates a new instance of projection.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT (if defined EPSG can be set to 0)</param>
        public DRAROVEL_CSProjWagner_III(int _epsg, string _wkt )
        : base( _epsg,  _wkt )
        {

            //ctor

              FSubtype              = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;

              // The mask is a bitwise OR of parameter flags. The standard parallel has to be part
              // of it because datumChanged reads StandardParallel_1 to build Q_C_x.
              FParametersSet        =   DRAROVEL_CSProjParameter.gppCentralMeridian     |
                                        DRAROVEL_CSProjParameter.gppFalseEasting        |
                                        DRAROVEL_CSProjParameter.gppFalseNorthing       |
                                        DRAROVEL_CSProjParameter.gppStandardParallel_1
                                        ;
              // This is marked revertible because the class overrides Unproject3D_Ref below. Only
              // the spherical form is offered.
              FIsRevertible         = true  ;
              FIsEllipsoid          = false ;
              FIsSpheroid           = true  ;
              FDescription          = ""  ;

             // This runs last, so Q_C_x is computed before any projection call. Without it Q_C_x
             // stays 0, the forward result collapses to x = 0 and the inverse divides by zero.
             datumChanged() ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {

            // The copy is rebuilt from the EPSG code and WKT alone through the constructor, so its
            // constants are derived again rather than copied field by field.
            return new DRAROVEL_CSProjWagner_III( EPSG,
                                               WKT
                                              ) ;
        }

        #region protected varables

        /// <summary>
        /// Q_C_x.
        /// </summary>
        protected double Q_C_x ;

        #endregion

        #region Project3D

        /// <inheritdoc/>
        public override void Project3D_Ref( ref DRAROVEL_Point3D _coords)
        {
            double x = 0, y = 0 ;

            // projectPre supplies the two input values that the formula below treats as angles in
            // radians.
            projectPre(_coords, ref x, ref y) ;

            // Easting is Q_C_x · x · cos(2y/3), and northing is y unchanged. For example, with
            // Q_C_x = 1, x = 1 and y = π/2: cos(π/3) = 0.5, so the result is (0.5, π/2).
            double _x = Q_C_x * x * Global.Cos( 2.0 / 3.0 * y ) ;
            double _y = y ;

            // projectPost writes the computed pair back into the caller's point.
            projectPost(ref _coords, _x, _y) ;

        }//Project

        #endregion

        #region Unproject3D

        /// <inheritdoc/>
        public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords)
        {
            double x = 0, y = 0 ;

            unprojectPre(_coords, ref x, ref y) ;

            // Northing equals the input y, so the inverse reuses it directly as y and can rebuild
            // the same cosine factor.
            double _y = y ;
            // This divides by the same factor the forward pass multiplied by. Continuing the
            // example, 0.5 / (1 · cos(π/3)) = 0.5 / 0.5 = 1, which restores x.
            double _x = x / (Q_C_x * Global.Cos( 2.0 / 3.0 * y ));

            unprojectPost(ref _coords, _x, _y) ;

        }//Unproject

        #endregion
    }

    #endregion

    #region Wagner VII

    /// <summary>
    /// Projection Wagner VII.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public class DRAROVEL_CSProjWagner_VII : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Meta support for reflection mechanism.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Initializes new instance of DRAROVEL_CSProjWagner_VII.MetaClass.
            /// </summary>
            public MetaClass() {
            }

            /// <summary>
            /// Get meta singleton
            /// </summary>
            public static DRAROVEL_CSProjWagner_VII.MetaClass Instance
            {
              get {
                return fInstance;
              }
            }

            /// <summary>
            /// Get metaclass type (used to support reflection).
            /// </summary>
            public override System.Type ActualType
            {
              get {
                return typeof(DRAROVEL_CSProjWagner_VII);
              }
            }

            /// <summary>
            /// The static constructor creates the one metaclass instance before its first use.
            /// </summary>
            static MetaClass() {
              fInstance = new DRAROVEL_CSProjWagner_VII.MetaClass();
            }

            internal static readonly DRAROVEL_CSProjWagner_VII.MetaClass fInstance;

            /// <inheritdoc/>
            public override object @new(int _epsg, string _wkt)
            {
                // The factory goes through the constructor, so the new object has already run
                // datumChanged.
                return new DRAROVEL_CSProjWagner_VII(    _epsg,  _wkt ) ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjWagner_VII.MetaClass.fInstance ;
        }

        /// <inheritdoc/>
        protected internal override void datumChanged() {
            base.datumChanged();
            // Wagner VII caches no constants because its formulas use only literal coefficients,
            // so the override only sets the validity range around the central meridian.
            setValidity(FParameters.CentralMeridian,
                        3.141418120664594,
                        0.000,
                        1.570621793869697
                       ) ;
        }

        /// <summary>
        /// Creates a new instance of projection.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT (if defined EPSG can be set to 0)</param>
        public DRAROVEL_CSProjWagner_VII(int _epsg, string _wkt )
        : base( _epsg,  _wkt )
        {

            //ctor

              FSubtype              = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous ;
              // No standard parallel is in the mask, since nothing in this class reads one.
              FParametersSet        =   DRAROVEL_CSProjParameter.gppCentralMeridian     |
                                        DRAROVEL_CSProjParameter.gppFalseEasting        |
                                        DRAROVEL_CSProjParameter.gppFalseNorthing
                                       ;
              // This is marked not revertible, and the class overrides only Project3D_Ref, with no
              // Unproject3D_Ref.
              FIsRevertible         = false ;
              FIsEllipsoid          = false ;
              FIsSpheroid           = true  ;
              FDescription          = ""  ;

             datumChanged() ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {

            return new DRAROVEL_CSProjWagner_VII( EPSG,
                                               WKT
                                              ) ;
        }

        #region Project3D

        /// <inheritdoc/>
        public override void Project3D_Ref( ref DRAROVEL_Point3D _coords)
        {
            // theta, t and c are intermediate values of the forward formula. Only the cosine of
            // theta is used later.
            double x = 0, y = 0, theta;
            double t, c, _x, _y;

            projectPre(_coords, ref x, ref y) ;


            // The local named phi holds a fixed multiple of sin(y). It becomes the sine of theta
            // in the next line and is reused as the northing factor.
            double phi = 0.90630778703664987 * Global.Sin(y) ;
            theta = Global.ArcSin(phi) ;
            // Longitude is divided by 3 before any trigonometry, so the sine and cosine below see
            // one third of the input angle.
            x   /= 3.0 ;

            c   = Global.Cos(theta) ;

            // Before scaling, the easting is 2.66723 · cos(theta) · sin(x/3).
            _x = 2.66723*c*Global.Sin(x) ;

            // t = 1 / sqrt(0.5 · (1 + c · cos(x/3))). For example, with y = 0 and x/3 = π/2: c = 1
            // and cos = 0, so t = 1/√0.5 ≈ 1.41421, and the easting becomes 2.66723 · 1 · 1 ·
            // 1.41421 ≈ 3.7721 while the northing is 0.
            t = 1.0 / Global.Sqrt(0.5 * (1.0 + c * Global.Cos(x))) ;

            _x *= t ;
            // Both outputs share the factor t. At x = y = 0 this gives t = 1, phi = 0 and a result
            // of (0, 0).
            _y = 1.24104 * t * phi ;

            projectPost(ref _coords, _x, _y);

        }

        #endregion
    }

    #endregion

    #region Winkel I

    /// <summary>
    /// Projection Winkel I.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public class DRAROVEL_CSProjWinkel_I : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Meta support for reflection mechanism.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Initializes new instance of DRAROVEL_CSProjWinkel_I.MetaClass.
            /// </summary>
            public MetaClass() {
            }

            /// <summary>
            /// Get meta singleton
            /// </summary>
            public static DRAROVEL_CSProjWinkel_I.MetaClass Instance
            {
              get {
                return fInstance;
              }
            }

            /// <summary>
            /// Get metaclass type (used to support reflection).
            /// </summary>
            public override System.Type ActualType
            {
              get {
                return typeof(DRAROVEL_CSProjWinkel_I);
              }
            }

            /// <summary>
            /// The static constructor creates the single metaclass instance returned by Instance
            /// and GetMetaClass.
            /// </summary>
            static MetaClass() {
              fInstance = new DRAROVEL_CSProjWinkel_I.MetaClass();
            }

            internal static readonly DRAROVEL_CSProjWinkel_I.MetaClass fInstance;

            /// <inheritdoc/>
            public override object @new(int _epsg, string _wkt)
            {
                // The factory goes through the constructor, so the new object has Q_cosphi1 set.
                return new DRAROVEL_CSProjWinkel_I(    _epsg,  _wkt ) ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjWinkel_I.MetaClass.fInstance ;
        }

        /// <inheritdoc/>
        protected internal override void datumChanged() {
            base.datumChanged();
            // This caches the cosine of the standard parallel, which both the forward and inverse
            // formulas add to cos(y).
            Q_cosphi1 = Global.Cos(FParameters.StandardParallel_1);
            setValidity(FParameters.CentralMeridian,
                        3.141418120664594,
                        0.000,
                        1.570621793869697
                       ) ;
        }

        /// <summary>
        /// Creates a new instance of projection.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT (if defined EPSG can be set to 0)</param>
        public DRAROVEL_CSProjWinkel_I(int _epsg, string _wkt )
        : base( _epsg,  _wkt )
        {

            //ctor

              FSubtype              = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
              FParametersSet        =   DRAROVEL_CSProjParameter.gppCentralMeridian     |
                                        DRAROVEL_CSProjParameter.gppFalseEasting        |
                                        DRAROVEL_CSProjParameter.gppFalseNorthing       |
                                        DRAROVEL_CSProjParameter.gppStandardParallel_1
                                        ;
              FIsRevertible         = true  ;
              FIsEllipsoid          = false ;
              FIsSpheroid           = true  ;
              FDescription          = ""  ;

             // This runs last so Q_cosphi1 is set before any call. If it is skipped, Q_cosphi1 is
             // 0 and the inverse divides by zero wherever cos(y) is also 0.
             datumChanged() ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {

            return new DRAROVEL_CSProjWinkel_I( EPSG,
                                               WKT
                                              ) ;
        }

        #region protected variables

        /// <summary>
        /// Q_cosphi1.
        /// </summary>
        protected double Q_cosphi1 ;

        #endregion

        #region Project3D

        /// <inheritdoc/>
        public override void Project3D_Ref( ref DRAROVEL_Point3D _coords)
        {
            double x = 0, y = 0 ;

            projectPre(_coords, ref x, ref y) ;

            // Easting is half of x times (cos φ1 + cos y). For example, with φ1 = 0 (Q_cosphi1 =
            // 1) and y = π/2: cos y = 0, so the easting is x/2. At the equator it is x.
            double _x = 0.5 * x*(Q_cosphi1 + Global.Cos(y)) ;
            // The northing is the input y unchanged, which the inverse relies on to rebuild the
            // same factor.
            double _y = y ;

            projectPost(ref _coords, _x, _y) ;

        }//Project

        #endregion

        #region Unproject3D

        /// <inheritdoc/>
        public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords)
        {
            double x = 0, y = 0 ;

            unprojectPre(_coords, ref x, ref y) ;

            double _y = y ;
            // This reverses the forward scaling. In the example above, easting 0.5 at y = π/2
            // gives 2 · 0.5 / (1 + 0) = 1.
            double _x = 2.0 * x / (Q_cosphi1 + Global.Cos(y)) ;

            unprojectPost(ref _coords, _x, _y) ;

        }//Unproject

        #endregion

    }

    #endregion

    #region Winkel II

    /// <summary>
    /// Projection Winkel II.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public class DRAROVEL_CSProjWinkel_II : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Meta support for reflection mechanism.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Initializes new instance of DRAROVEL_CSProjWinkel_II.MetaClass.
            /// </summary>
            public MetaClass() {
            }

            /// <summary>
            /// Get meta singleton
            /// </summary>
            public static DRAROVEL_CSProjWinkel_II.MetaClass Instance
            {
              get {
                return fInstance;
              }
            }

            /// <summary>
            /// Get metaclass type (used to support reflection).
            /// </summary>
            public override System.Type ActualType
            {
              get {
                return typeof(DRAROVEL_CSProjWinkel_II);
              }
            }

            /// <summary>
            /// The static constructor creates the single metaclass instance before its first use.
            /// </summary>
            static MetaClass() {
              fInstance = new DRAROVEL_CSProjWinkel_II.MetaClass();
            }

            internal static readonly DRAROVEL_CSProjWinkel_II.MetaClass fInstance;

            /// <inheritdoc/>
            public override object @new(int _epsg, string _wkt)
            {
                return new DRAROVEL_CSProjWinkel_II(    _epsg,  _wkt ) ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjWinkel_II.MetaClass.fInstance ;
        }

        /// <inheritdoc/>
        protected internal override void datumChanged() {
            base.datumChanged();
            // Only Q_cosphi1 is cached here. No setValidity call is made in this override, unlike
            // the other classes in this file.
            Q_cosphi1 = Global.Cos(FParameters.StandardParallel_1) ;
        }

        /// <summary>
        /// Creates a new instance of projection.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT (if defined EPSG can be set to 0)</param>
        public DRAROVEL_CSProjWinkel_II(int _epsg, string _wkt )
        : base( _epsg,  _wkt )
        {

            //ctor

              FSubtype              = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
              FParametersSet        =   DRAROVEL_CSProjParameter.gppCentralMeridian     |
                                        DRAROVEL_CSProjParameter.gppLatitudeOfOrigin    |
                                        DRAROVEL_CSProjParameter.gppFalseEasting        |
                                        DRAROVEL_CSProjParameter.gppFalseNorthing       |
                                        DRAROVEL_CSProjParameter.gppStandardParallel_1
                                       ;
              // This is marked not revertible, and only the forward projection is overridden.
              FIsRevertible         = false ;
              FIsEllipsoid          = false ;
              FIsSpheroid           = true  ;
              FDescription          = ""  ;

             // This runs last so Q_cosphi1 holds the cosine of the standard parallel before the
             // first projection.
             datumChanged() ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {

            return new DRAROVEL_CSProjWinkel_II( EPSG,
                                               WKT
                                              ) ;
        }

        #region protected variables

        /// <summary>
        /// Q_cosphi1.
        /// </summary>
        protected double Q_cosphi1 ;

        #endregion

        #region Project3D

        /// <inheritdoc/>
        public override void Project3D_Ref( ref DRAROVEL_Point3D _coords)
        {
            double x = 0, y = 0, theta, th1 ;
            int i;

            projectPre(_coords, ref x, ref y) ;

            double _x, _y;

            // _y temporarily holds the linear term 2y/π. It is combined with the sine of the
            // solved angle at the end.
            _y = y * (2.0 / Math.PI) ;
            // theta is the target of a Newton iteration that solves a + sin a = π · sin(y) for an
            // angle a, seeded from 1.8 · y.
            theta = Math.PI * Global.Sin(y);
            y *= 1.8;
            i = 10;
            // There are at most 10 Newton steps. The counter is decremented before each step, so
            // it reads 0 after the tenth pass.
            while (i > 0) {
               --i;
               // Each step is f/f′ with f = a + sin a − theta and f′ = 1 + cos a. For example, at
               // y = 0: theta = 0 and a = 0, so th1 = 0/2 = 0, and the loop breaks with i = 9.
               th1 = (y + Global.Sin(y) - theta) / (1d + Global.Cos(y));
               y -= th1;
               if (Global.Abs(th1) < 1e-7)
                   break;
            }
            // When the counter has reached 0, the angle is clamped to ±π/2 according to its sign
            // instead of being halved.
            if (i == 0) {
                if (y < 0.0)
                    y = - Math.PI / 2;
                else
                    y =  Math.PI / 2;
            } else
                y *= 0.5;
            // Easting is half of x times (cos of the solved angle + cos φ1). At y = 0 this is 0.5
            // · x · (1 + Q_cosphi1).
            _x = 0.5 * x*(Global.Cos(y) + Q_cosphi1);
            // Northing is π/4 · (sin of the solved angle + 2y/π). At y = 0 both terms are 0, so
            // the northing is 0.
            _y = Math.PI / 4 * (Global.Sin(y) + _y);

            projectPost(ref _coords, _x, _y);

        }

        #endregion
    }

    #endregion

    #region Indirect transformations (for rotated polar azimuthal grid)

    #region Oblique Cylindrical Equal Area (Azimuth)

    /// <summary>
    /// Projection Oblique Cylindrical Equal Area (Azimuth).
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public class DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Meta support for reflection mechanism.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Initializes new instance of DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth.MetaClass.
            /// </summary>
            public MetaClass() {
            }

            /// <summary>
            /// Get meta singleton
            /// </summary>
            public static DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth.MetaClass Instance
            {
              get {
                return fInstance;
              }
            }

            /// <summary>
            /// Get metaclass type (used to support reflection).
            /// </summary>
            public override System.Type ActualType
            {
              get {
                return typeof(DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth);
              }
            }

            /// <summary>
            /// The static constructor creates the one shared metaclass instance.
            /// </summary>
            static MetaClass() {
              fInstance = new DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth.MetaClass();
            }

            internal static readonly DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth.MetaClass fInstance;

            /// <inheritdoc/>
            public override object @new(int _epsg, string _wkt)
            {
                // The factory goes through the constructor, which fixes Q_mode to 0 and the
                // default azimuth before datumChanged runs.
                return new DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth(    _epsg,  _wkt ) ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth.MetaClass.fInstance ;
        }

        /// <inheritdoc/>
        protected internal override void datumChanged() {
            base.datumChanged();
            // Q_mode selects how the oblique axis is defined. 0 uses the azimuth and the longitude
            // of centre, and any other value uses two points. In this class only the constructor
            // assigns it, always to 0.
            if (Q_mode == 0) {        // azimuth parameters alpha and lon
                double alpha;
                double lonx;

                alpha = FParameters.Azimuth;
                lonx  = FParameters.LongitudeOfCenter;

                // When sin(alpha) is within 1e-7 of zero, the ratio is not formed. The longitude
                // of centre is used directly, and the angle stored in Q_sinphi is 0.
                if (Global.Abs(Global.Sin(alpha)) > 1e-7 ){
                    // The two minus signs cancel, so this is ArcTan(cos α / sin α) + lonx. For the
                    // default α = π/2: ArcTan(0) = 0, so the angle is lonx, and ArcSin(sin(π/2))
                    // gives π/2 for the Q_sinphi angle.
                    Q_singam   = Global.ArcTan(-Global.Cos(alpha) / -Global.Sin(alpha)) + lonx;
                    Q_sinphi   = Global.ArcSin( Global.Sin(alpha));
                } else {
                    Q_singam = lonx;
                    Q_sinphi = 0;
                }
            } else {                  // 2 point parameters phi1 lon1 phi2 lon2
                double lon_1, lon_2, lat_1, lat_2;

                lon_1 = FParameters.LongitudeOfPoint_1;
                lat_1 = FParameters.LatitudeOfPoint_1;
                lon_2 = FParameters.LongitudeOfPoint_2;
                lat_2 = FParameters.LatitudeOfPoint_2;

                // In two-point mode, both the angle kept in Q_singam and the one kept in Q_sinphi
                // are built from the latitudes and longitudes of the two points. The second one
                // depends on the first.
                Q_singam = Global.ArcTan2(Global.Cos(lat_1) * Global.Sin(lat_2) * Global.Cos(lon_1) - Global.Sin(lat_1) *  Global.Cos(lat_2) * Global.Cos(lon_2),
                                   Global.Sin(lat_1) * Global.Cos(lat_2) * Global.Sin(lon_2) - Global.Cos(lat_1) * Global.Sin(lat_2) * Global.Sin(lon_1));
                Q_sinphi = Global.ArcTan( -Global.Cos(Q_singam - lon_1) / Global.Tan(lat_1));
            }

            // Q_singam and Q_sinphi hold angles up to this point. P_lam0 is taken from the angle
            // before it is replaced by its sine.
            P_lam0 = Q_singam + Math.PI / 2;
            // Order matters here. The cosine has to be taken before the same field is overwritten
            // with the sine on the next line, and the same holds for Q_cosgam and Q_singam below.
            // With the defaults, Q_cosphi = 0 and Q_sinphi = 1.
            Q_cosphi = Global.Cos(Q_sinphi);
            Q_sinphi = Global.Sin(Q_sinphi);
            Q_cosgam = Global.Cos(Q_singam);
            Q_singam = Global.Sin(Q_singam);

            // The validity range is centred on the derived P_lam0 rather than on a central
            // meridian parameter.
            setValidity(P_lam0,
                        1.570621793869697,
                        0.000,
                        1.570621793869697
                       ) ;
        }

        /// <summary>
        /// Creates a new instance of projection.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT (if defined EPSG can be set to 0)</param>
        public DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth(int _epsg, string _wkt )
        : base( _epsg,  _wkt )
        {

            //ctor

              FSubtype              = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
              FParametersSet        =   DRAROVEL_CSProjParameter.gppLatitudeOfOrigin    |
                                        DRAROVEL_CSProjParameter.gppFalseEasting        |
                                        DRAROVEL_CSProjParameter.gppFalseNorthing       |
                                        DRAROVEL_CSProjParameter.gppLongitudeOfCenter   |
                                        DRAROVEL_CSProjParameter.gppAzimuth
                                        ;
              FIsRevertible         = true  ;
              FIsEllipsoid          = false ;
              FIsSpheroid           = true  ;
              FDescription          = ""  ;

              // The default azimuth of 90 degrees is stored in radians, and mode 0 is set before
              // datumChanged, so the first derivation uses the azimuth branch.
              FParameters.Azimuth   = Global.DegToRad(90);
              Q_mode                = 0;

             datumChanged() ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {

            // The copy is rebuilt from the EPSG code and WKT through the constructor, which resets
            // the azimuth default and Q_mode as above.
            return new DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth( EPSG,
                                               WKT
                                              ) ;
        }

        #region protected variables

        /// <summary>
        /// Q_sinphi.
        /// </summary>
        protected double Q_sinphi ;
        /// <summary>
        /// Q_cosphi.
        /// </summary>
        protected double Q_cosphi ;
        /// <summary>
        /// Q_singam.
        /// </summary>
        protected double Q_singam ;
        /// <summary>
        /// Q_cosgam.
        /// </summary>
        protected double Q_cosgam ;
        /// <summary>
        /// Mode.
        /// (0 - alpha and lon
        /// else 2 point parameters)
        /// </summary>
        protected int    Q_mode   ;

        #endregion


        #region Project3D

        /// <inheritdoc/>
        public override void Project3D_Ref( ref DRAROVEL_Point3D _coords)
        {
            double cosphi,sinphi,t;
            double x = 0,y = 0;

            projectPre(_coords, ref x, ref y) ;

            // The locals named sinphi and cosphi hold the sine and cosine of the input x, not of a
            // latitude.
            sinphi = Global.Sin(x);
            cosphi = Global.Cos(x);

            // ArcTan loses the half-plane, so π is added when cos(x) < 0 to keep the angle
            // consistent with the sign of the denominator.
            t = Global.ArcTan((Global.Tan(y)*Q_cosphi+Q_sinphi*sinphi)/cosphi);
            if (cosphi<0)
              t+=Math.PI ;
            // The along-axis coordinate is divided by P_k0, while the next line multiplies the
            // cross-axis one by P_k0.
            t/=P_k0;
            // x is reused for the northing, k0 · (sinφ · sin y − cosφ · cos y · sin x). With the
            // defaults (Q_cosphi = 0, Q_sinphi = 1) and P_k0 = 1, t reduces to x for |x| < π/2 and
            // the northing to sin y.
            x=P_k0*(Q_sinphi*Global.Sin(y)-Q_cosphi*Global.Cos(y)*sinphi);

            // The along-axis value t is passed as the first coordinate and the reused x as the
            // second.
            projectPost(ref _coords, t, x) ;
        }

        #endregion

        #region Unproject3D

        /// <inheritdoc/>
        public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords)
        {
            double t,cosys,sinys,sinphi;
            double x = 0,y = 0;

            unprojectPre(_coords, ref x, ref y) ;

            // These undo the P_k0 scaling from the forward pass, in the reverse direction for each
            // axis.
            y/=P_k0;
            x*=P_k0;
            // cosys = sqrt(1 − y²). An input with |y / P_k0| > 1 makes Sqrt return NaN, and that
            // NaN carries through to both results.
            cosys=Global.Sqrt(1-y*y);
            sinys=Global.Sin(x);
            // The local named sinphi ends up holding the latitude angle from ArcSin, not a sine.
            // With the defaults (Q_sinphi = 1, Q_cosphi = 0) it is ArcSin(y), which reverses the
            // forward sin y.
            sinphi=Global.ArcSin(y*Q_sinphi+cosys*Q_cosphi*sinys);
            // The longitude comes from ArcTan2 of the rotated components. With the defaults its
            // two arguments reduce to cosys · sin x and cosys · cos x.
            t=Global.ArcTan2(cosys*Q_sinphi*sinys-y*Q_cosphi,cosys*Global.Cos(x));

            // unprojectPost receives the longitude first and the latitude second, mirroring the
            // order used by projectPost.
            unprojectPost(ref _coords, t, sinphi) ;

        }

        #endregion
    }

    #endregion

    #endregion
}

// end of file
