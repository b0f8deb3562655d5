/*
 * Computes forward and inverse transforms for several pseudocylindrical map projections on a
 * sphere, each as a subclass of DRAROVEL_CSProjAbstract. DRAROVEL_CSProjEckert_III holds four
 * coefficients that feed one shared formula. Three subclasses only replace those coefficients in
 * their constructors and reuse its project and unproject code. DRAROVEL_CSProjEckert_IV and
 * DRAROVEL_CSProjEckert_V use their own fixed formulas. Every transform here sits between
 * projectPre/projectPost or unprojectPre/unprojectPost and does only the planar math, and each
 * class has a nested MetaClass singleton that reports the concrete type and builds instances from
 * an EPSG code and WKT string.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    //P EC I 
	/// <summary>
	/// Internal object.
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSProjEckert_III : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Coefficients of the shared formula x' = Q_C_x * x * (Q_A + sqrt(1 - Q_B * y * y)) and y'
        /// = Q_C_y * y; subclasses change only these four values to get a different projection from
        /// the same code.
        /// </summary>
        protected double Q_C_x;
        protected double Q_C_y;
        /// <summary>
        /// Q_A shifts the root term; at y = 0 the root is 1, so Q_A = 1 doubles the x scale, Q_A =
        /// 0 leaves it at Q_C_x and Q_A = -0.5 halves it.
        /// </summary>
        protected double Q_A;
        protected double Q_B;

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.datumChanged" />
        /// </summary>
        protected internal override void datumChanged()
        {
            // Base handling runs before setValidity reads FParameters.CentralMeridian.
            base.datumChanged();

            // The validity area is re-centred on the central meridian on each datum change; the
            // other three bounds are fixed literals, identical in every projection class of this
            // document.
            setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
        }

        /// <summary>
        /// Constructor is not available for user.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT encoded string</param>
        public DRAROVEL_CSProjEckert_III(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical      ;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing     ;
            // Unproject3D_Ref inverts the formula in closed form, with no iteration.
            FIsRevertible = true;
            // Spherical formulas only: no ellipsoid terms appear in the math below.
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // Eckert III values. A subclass constructor runs this body first and then overwrites
            // all four, so these values stay in effect only for a plain DRAROVEL_CSProjEckert_III.
            Q_C_x = 0.42223820031577120;
            Q_C_y = 0.84447640063154240;
            Q_A = 1.00000000000000000;
            Q_B = 0.40528473456935110;

            // Called last so the validity range is set on the finished object; through virtual
            // dispatch a subclass's datumChanged override runs here, and it runs again when the
            // subclass constructor finishes.
            datumChanged();
        }
        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.CreateCopy" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract prj;

            // The copy is rebuilt from EPSG and WKT alone, so its constructor sets the
            // coefficients again instead of reading them from this instance.
            prj = new DRAROVEL_CSProjEckert_III(EPSG, WKT);
        
            return prj;
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.Project3D_Ref" />
        /// </summary>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double x = 0;
            double y = 0;

            // projectPre fills x and y from the input point; the formula below works only on those
            // two values.
            projectPre(_coords, ref x, ref y);

            double x_;
            double y_;
            // y is only scaled, which lets Unproject3D_Ref recover it first.
            y_ = Q_C_y * y;
            // Width shrinks as |y| grows. At y = 0 the root is 1, so Eckert III gives x' = 0.4222
            // * x * 2 = 0.8445 * x, while Putnins P1 gives 1.8949 * x * 0.5 = 0.94745 * x.
            x_ = Q_C_x * x * (Q_A + utAsqrt(1 - Q_B * y * y ));

            // projectPost receives the planar result and writes it back into _coords.
            projectPost(ref _coords, x_, y_);
        }
        
        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.Unproject3D_Ref" />
        /// </summary>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double x;
            double y;
            double xx;
            double yy;

            xx = 0;
            yy = 0;
            unprojectPre(_coords, ref xx, ref yy);

            // y must come first because the x scale factor depends on it.
            y = yy / Q_C_y;
            // Divides by the same factor the forward formula multiplied by, evaluated at the
            // recovered y; for example, Wagner VI at y = 0 gives x = xx / 0.94745.
            x = xx / ( Q_C_x * (Q_A + utAsqrt( 1 - Q_B * y * y ) ));

            unprojectPost(ref _coords, x, y);
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.GetMetaClass" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Returns this class's own MetaClass singleton, so each subclass overrides this method
            // to report its own type.
            return DRAROVEL_CSProjEckert_III.MetaClass.Instance;
        }

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Built once by the static constructor and shared by all callers of Instance.
            /// </summary>
            static internal readonly MetaClass fInstance;

            public MetaClass()
            {
            }

            /// <summary>
            /// Get DRAROVEL_CSProjEckert_III instance.
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjEckert_III);
                }
            }

            /// <summary>
            /// Fills fInstance before the first access to Instance.
            /// </summary>
            static MetaClass()
            {
fInstance = new MetaClass();
            }

            /// <summary>
            /// Factory used in place of calling the constructor directly; it takes the same EPSG
            /// code and WKT string.
            /// </summary>
            override public object @new(
                int _epsg,
                string _wkt
            )
            {
                return new DRAROVEL_CSProjEckert_III(_epsg, _wkt);
            }
        }

    }

    //P PS I
    /// <summary>
    /// Internal object.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSProjPutnins_P1 : DRAROVEL_CSProjEckert_III
    {
        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.datumChanged" />
        /// </summary>
        protected internal override void datumChanged()
        {
            // The Eckert III override already sets this same range, so setValidity runs twice with
            // identical arguments.
            base.datumChanged();

            setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
        }

        /// <summary>
        /// Constructor is not available for user.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT encoded string</param>
        public DRAROVEL_CSProjPutnins_P1(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            // The base constructor has already set these same flags and called datumChanged; they
            // are assigned again for this type.
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical      ;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing     ;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // Overwrites the Eckert III coefficients. Q_A = -0.5 halves the root term, so at y = 0
            // the x scale is 1.8949 * 0.5 = 0.94745, equal to Q_C_y.
            Q_C_x = 1.89490;
            Q_C_y = 0.94745;
            Q_A = -0.5;
            Q_B = 0.30396355092701331;

            // Second call, now with this type's coefficients in place; the first call came from
            // the base constructor.
            datumChanged();
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.CreateCopy" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract prj;

            // Constructing this type runs both constructors again and ends with the Putnins P1
            // coefficients.
            prj = new DRAROVEL_CSProjPutnins_P1(EPSG, WKT);

            return prj;
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.GetMetaClass" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Overridden so the result is this class's MetaClass; the inherited method would
            // return the Eckert III singleton, whose ActualType is Eckert III.
            return DRAROVEL_CSProjPutnins_P1.MetaClass.Instance;
        }

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjEckert_III.MetaClass
        {
            /// <summary>
            /// new hides the base fInstance, giving this class its own singleton separate from the
            /// Eckert III one.
            /// </summary>
            static internal new readonly MetaClass fInstance;

            public MetaClass()
            {
            }

            /// <summary>
            /// Get DRAROVEL_CSProjPutnins_P1 instance.
            /// </summary>
            public static new MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjPutnins_P1);
                }
            }

            static MetaClass()
            {
fInstance = new MetaClass();
            }

            override public object @new(
                int _epsg,
                string _wkt
            )
            {
                // Returns the Putnins P1 type through the same factory signature as the base
                // MetaClass.
                return new DRAROVEL_CSProjPutnins_P1(_epsg, _wkt);
            }
        }

    }

    //P PW I wagner VI
    /// <summary>
    /// Internal object.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSProjWagner_VI : DRAROVEL_CSProjEckert_III
    {
        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.datumChanged" />
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();

            // Same fixed bounds as the other classes, re-centred on the central meridian.
            setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
        }

        /// <summary>
        /// Constructor is not available for user.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT encoded string</param>
        public DRAROVEL_CSProjWagner_VI(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical      ;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing     ;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // With Q_A = 0 the formula becomes x' = 0.94745 * x * sqrt(1 - Q_B * y * y) and y' =
            // 0.94745 * y, so both axes share one scale at y = 0.
            Q_C_x = 0.94745;
            Q_C_y = 0.94745;
            Q_A = 0.00000000000000000;
            Q_B = 0.30396355092701331;

            // Runs after the Wagner VI coefficients are set; the base constructor's earlier call
            // saw the Eckert III values.
            datumChanged();
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.CreateCopy" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract prj;

            prj = new DRAROVEL_CSProjWagner_VI(EPSG, WKT);

            return prj;
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.GetMetaClass" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Overridden so the type reports Wagner VI instead of the inherited Eckert III
            // metaclass.
            return DRAROVEL_CSProjWagner_VI.MetaClass.Instance;
        }

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjEckert_III.MetaClass
        {
            /// <summary>
            /// Own singleton for Wagner VI, hiding the Eckert III field.
            /// </summary>
            static internal new readonly MetaClass fInstance;

            public MetaClass()
            {
            }

            /// <summary>
            /// Get DRAROVEL_CSProjWagner_VI instance.
            /// </summary>
            public static new MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjWagner_VI);
                }
            }

            static MetaClass()
            {
fInstance = new MetaClass();
            }

            override public object @new(
                int _epsg,
                string _wkt
            )
            {
                return new DRAROVEL_CSProjWagner_VI(_epsg, _wkt);
            }
        }

    }

    // P Kavrayskiy VII
    /// <summary>
    /// Internal object.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSProjKavraisky_VII : DRAROVEL_CSProjEckert_III
    {
        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.datumChanged" />
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();

            setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
        }

        /// <summary>
        /// Constructor is not available for user.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT encoded string</param>
        public DRAROVEL_CSProjKavraisky_VII(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical      ;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing     ;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // Q_C_y = 1 leaves y unscaled, so Unproject3D_Ref gets y = yy directly. Q_A = 0 and
            // the same Q_B as the two classes above give x' = 0.8660 * x * sqrt(1 - Q_B * y * y).
            Q_C_x = 0.86602540378440000 ;
            Q_C_y = 1.00000000000000000 ;
            Q_A = 0.00000000000000000 ;
            Q_B = 0.30396355092701331 ;

            // Second datumChanged call, made after the Kavraisky VII coefficients replace the
            // Eckert III ones.
            datumChanged();
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.CreateCopy" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract prj;

            prj = new DRAROVEL_CSProjKavraisky_VII(EPSG, WKT);

            return prj;
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.GetMetaClass" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjKavraisky_VII.MetaClass.Instance;
        }

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjEckert_III.MetaClass
        {
            /// <summary>
            /// Own singleton for Kavraisky VII, hiding the Eckert III field.
            /// </summary>
            static internal new readonly MetaClass fInstance;

            public MetaClass()
            {
            }

            /// <summary>
            /// Get DRAROVEL_CSProjKavraisky_VII instance.
            /// </summary>
            public static new MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjKavraisky_VII);
                }
            }

            static MetaClass()
            {
fInstance = new MetaClass();
            }

            override public object @new(
                int _epsg,
                string _wkt
            )
            {
                // Builds a Kavraisky VII instance, which runs the Eckert III constructor first.
                return new DRAROVEL_CSProjKavraisky_VII(_epsg, _wkt);
            }
        }

    }


    // P EC IV
    /// <summary>
    /// Internal object.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSProjEckert_IV : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.datumChanged" />
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();

            // Same fixed bounds as the Eckert III family, re-centred on the central meridian.
            setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
        }

        /// <summary>
        /// Constructor is not available for user.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT encoded string</param>
        public DRAROVEL_CSProjEckert_IV(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            // Derives straight from DRAROVEL_CSProjAbstract and uses fixed literals rather than Q_
            // fields.
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical      ;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing     ;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // Sets the validity range once the flags are assigned.
            datumChanged();
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.CreateCopy" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract prj;

            // Has no instance-specific coefficients, so rebuilding from EPSG and WKT gives an
            // equivalent projection.
            prj = new DRAROVEL_CSProjEckert_IV(EPSG, WKT);
        
            return prj;
        }

        /// <summary>
        /// Solves an angle equation by Newton iteration, then maps that angle to x and y. y is used
        /// as a radian angle by Math.Sin and Math.Cos.
        /// </summary>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double x = 0;
            double y = 0;
            projectPre(_coords, ref x, ref y);
            
            double t, p;
            // Right-hand side of y + sin(y) * (cos(y) + 2) = p, which the loop below solves for y.
            p = 3.5707963267948966 * Math.Sin(y);
            int i;

            
            t = y * y;
            // Starting guess: a polynomial in y * y scales the input angle, so Newton starts near
            // the root and needs few steps.
            y *= 0.895168 + t * ( 0.0218849 + t * 0.00826809) ;
            // Allows at most six Newton steps.
            i = 6;
            while (i > 0)
            {
                double c = Math.Cos(y);
                double s = Math.Sin(y);
                // Newton step. The numerator is f(y) = y + s*(c+2) - p and the denominator is its
                // derivative 1 + c*(c+2) - s*s. For input 0, p = 0 and the guess is 0, so v = 0 /
                // 4 = 0 and the loop stops at once with i still 6.
                double v = (y + s * (c + 2) - p) / (1 + c * (c + 2) - s * s);
                y -= v;
                // Stops once the step size falls below the tolerance.
                if (Math.Abs(v) < 1e-7)
                    break;
                --i;
            }
            
            double x_, y_;
            // i reaches 0 only when all 6 steps ran without converging; a step that converges,
            // the sixth too, breaks out before the count drops. This path is treated as a pole,
            // and y is snapped to ±1.3265004..., the pole ordinate.
            if (i == 0)
            {
                // At the pole cos(y) = 0, so the (1 + cos y) factor is 1 and only the constant
                // scale remains.
                x_ = 0.4222382003157712 * x;
                y_ = (y < 0) ? -1.3265004281770023 : 1.3265004281770023;
            }
            else
            {
                // Normal case. At y = 0 the factor (1 + cos y) is 2, so x_ = 0.8445 * x, and y_
                // follows sin y.
                x_ = 0.4222382003157712 * x * (1 + Math.Cos(y));
                y_ = 1.3265004281770023 * Math.Sin(y);
            }

            projectPost(ref _coords, x_, y_);
        }

        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double x;
            double y;
            double xx;
            double yy;
            double c;

            xx = 0;
            yy = 0;
            unprojectPre(_coords, ref xx, ref yy);

            // The inverse needs no iteration: c comes from yy through an arcsine, and both outputs
            // follow from c in closed form.
            c = utAasin(yy / 1.3265004281770023);
            // cos(c) is computed once and used in both formulas below.
            double c_cos = Math.Cos(c);
            // Undoes the forward x scaling, which used the same (1 + cos) factor at the solved
            // angle.
            x = xx / (0.4222382003157712 * (1.0 + c_cos));
            // Evaluates the left side of the forward equation at c and divides by the constant
            // that scaled sin(y) there, giving sin of the original y, which utAasin turns back
            // into an angle.
            y = utAasin((c + Math.Sin(c) * (c_cos + 2.0)) / 3.5707963267948966);

            unprojectPost(ref _coords, x, y);
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.GetMetaClass" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjEckert_IV.MetaClass.Instance;
        }

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Own singleton for Eckert IV, separate from the Eckert III metaclass chain.
            /// </summary>
            static internal readonly MetaClass fInstance;

            public MetaClass()
            {
            }

            /// <summary>
            /// Get DRAROVEL_CSProjEckert_IV instance.
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjEckert_IV);
                }
            }

            static MetaClass()
            {
fInstance = new MetaClass();
            }

            override public object @new(
                int _epsg,
                string _wkt
            )
            {
                return new DRAROVEL_CSProjEckert_IV(_epsg, _wkt);
            }
        }

    }


    // P EC V
    /// <summary>
    /// Internal object.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_CSProjEckert_V : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.datumChanged" />
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();

            setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
        }

        /// <summary>
        /// Constructor is not available for user.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT encoded string</param>
        public DRAROVEL_CSProjEckert_V(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical      ;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing     ;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // Sets the validity range once the flags are assigned.
            datumChanged();
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.CreateCopy" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract prj;

            prj = new DRAROVEL_CSProjEckert_V(EPSG, WKT);
        
            return prj;
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.Project3D_Ref" />
        /// </summary>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double x = 0;
            double y = 0;

            projectPre(_coords, ref x, ref y);


            // Width narrows by (1 + cos y); at y = 0 that factor is 2, giving x' = 0.8820 * x.
            double x_ = 0.441012771724551500 * (1.0 + Math.Cos(y)) * x;
            // This coefficient is exactly twice the x coefficient, so the x and y scales match at
            // y = 0.
            double y_ = 0.882025543449103000 * y;

            projectPost(ref _coords, x_, y_);
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.Unproject3D_Ref" />
        /// </summary>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double x;
            double y;
            double xx;
            double yy;

            xx = 0;
            yy = 0;
            unprojectPre(_coords, ref xx, ref yy);

            // 1.1337540... is the reciprocal of 0.8820255..., so this undoes the forward y scale.
            y = 1.133754013619113100 * yy;
            // 2.2675... is the reciprocal of 0.4410..., so this divides out the forward x
            // coefficient together with (1 + cos y) at the recovered y.
            x = 2.267508027238226200 * xx / (1.0 + Math.Cos(y));

            unprojectPost(ref _coords, x, y);
        }

        /// <summary>
        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_CSProjAbstract.GetMetaClass" />
        /// </summary>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjEckert_V.MetaClass.Instance;
        }

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Own singleton for Eckert V, built by the static constructor below.
            /// </summary>
            static internal readonly MetaClass fInstance;

            public MetaClass()
            {
            }

            /// <summary>
            /// Get DRAROVEL_CSProjEckert_V instance.
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjEckert_V);
                }
            }

            static MetaClass()
            {
fInstance = new MetaClass();
            }

            override public object @new(
                int _epsg,
                string _wkt
            )
            {
                // Builds an Eckert V instance from the given EPSG code and WKT string.
                return new DRAROVEL_CSProjEckert_V(_epsg, _wkt);
            }
        }

    }

}
