/*
 * Converts coordinates between angles and planar map positions for four Van der Grinten variants
 * and the Wagner II formula. Each class derives from DRAROVEL_CSProjAbstract, except the third
 * variant, which derives from the second, inherits its forward formula and flips it through the
 * Q_mode field. Every Project3D_Ref or Unproject3D_Ref reads its inputs with projectPre or
 * unprojectPre, does its math, and hands the two results to projectPost or unprojectPost. When the
 * input is out of range, the method sets FError to 100 and posts (0, 0) instead. Each constructor
 * sets its descriptive flags first and then calls datumChanged. A nested MetaClass singleton
 * reports the concrete type and builds new instances from an EPSG code and WKT text.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// VanDerGrinten (I) projection.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

    public class DRAROVEL_CSProjVanDerGrinten_I
        : DRAROVEL_CSProjAbstract
    {
        #region protected
        /// <inheritdoc/>
        protected override internal void datumChanged(
                                       )
        {
            // The base refresh runs first, and the validity range below is applied after it on
            // every datum change.
            base.datumChanged();

            // Sets the accepted range around the current central meridian using fixed literals.
            // Wagner II below passes the same values.
            setValidity(FParameters.CentralMeridian,
                         3.141418120664594,
                         0,
                         1.570621793869697);

        }

        #endregion  //protected

        #region public

            #region .ctor
                /// <summary>
                ///   Create and initializes object.
                /// </summary>
                public DRAROVEL_CSProjVanDerGrinten_I(
                   int     _epsg,
                   string  _wkt
                   ) : base(_epsg, _wkt)
                {
                    // The spheroid-only flags and FIsRevertible = true go with this class
                    // overriding both Project3D_Ref and Unproject3D_Ref.
                    FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

                    // The flags are combined with bitwise OR, so only these three parameters are
                    // declared for this projection.
                    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                                     DRAROVEL_CSProjParameter.gppFalseEasting    |
                                     DRAROVEL_CSProjParameter.gppFalseNorthing;
                    FIsRevertible  = true;
                    FIsEllipsoid   = false;
                    FIsSpheroid    = true;
                    FDescription   = "";

                    // Called last so the flags above are already set. Because datumChanged is
                    // virtual, a subclass override runs here as well.
                    datumChanged();
                }
            #endregion  //.ctor

            #region CreateCopy
                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract CreateCopy(
                                       )
                {
                    // The copy is rebuilt through the constructor from EPSG and WKT alone, so it
                    // goes through the same initialization and datumChanged call as a fresh
                    // instance.
                    DRAROVEL_CSProjVanDerGrinten_I obj = new DRAROVEL_CSProjVanDerGrinten_I(EPSG, WKT );

                    return obj;
                }
            #endregion //CreateCopy

            #region Project3D
            /// <inheritdoc/>
            public override void Project3D_Ref(
                                           ref DRAROVEL_Point3D _coords
                                           )
            {
              // lam ends up as the easting-like output and az as the northing-like output, and
              // both are passed to projectPost. ep1 is reused for intermediate values partway
              // through.
              double lam, x1, t, bt, ct, ft, ep1, x2, az;
              double x = 0, y = 0;

              // projectPre fills x and y from _coords. y is compared with HALFPI below, so it is
              // treated as an angle expected within plus or minus HALFPI.
              projectPre(_coords, ref x, ref y);

              // Normalizes the latitude-like value to 0..1. For example, y = HALFPI/2 gives ep1 =
              // 0.5.
              ep1 = Math.Abs(y / HALFPI);
              // Values above 1 by more than the 1e-10 tolerance are rejected: error code 100 is
              // set, (0, 0) is posted, and the method returns.
              if(ep1 - 1e-10 > 1)
              {
                 FError = 100;
                 projectPost(ref _coords, 0, 0);
                 return;
              }

              // Clamps values that exceeded 1 only within tolerance, so Math.Asin and Math.Sqrt(1
              // - ep1*ep1) below stay defined.
              if (ep1 > 1)
                 ep1 = 1;

              // On the equator, the easting equals x unchanged and the northing is 0.
              if (Math.Abs(y) <= 1e-10) {
                 lam = x;
                 az = 0;
              }
              else if (Math.Abs(x) <= 1e-10 || Math.Abs(ep1 - 1) < 1e-10) {
                 // Handles the central meridian and the poles. This also keeps the general branch
                 // from dividing by x. The northing is PI*tan(asin(ep1)/2): at a pole, ep1 = 1
                 // gives tan of a quarter turn, 1, so the northing is PI. The sign is taken from
                 // y.
                 lam = 0;
                 az = PI * Math.Tan(.5 * Math.Asin(ep1));
                  if (y < 0)
                    az = -az;
              }
              else {
                  // General case. az holds half of |PI/x - x/PI|, so x = PI gives az = 0. The
                  // absolute value drops the sign of x, which is restored after lam is found.
                  az = .5 * Math.Abs(PI / x - x / PI);
                  x1 = az * az;
                  // Here 0 < ep1 < 1, so t > 0, and ep1 + t exceeds 1 (0.5 + 0.866 for ep1 = 0.5).
                  // That keeps the divisor of bt positive.
                  t = Math.Sqrt(1 - ep1 * ep1);
                  bt = t / (ep1 + t - 1);
                  ct = bt * bt;
                  // From here on, ep1 no longer holds the normalized latitude; it is reused as an
                  // intermediate term.
                  ep1 = bt * (2 / ep1 - 1);
                  ep1 *= ep1;
                  lam = bt - ep1;
                  bt = ep1 + x1;
                  // Takes the root of a quadratic for the easting. Trace for x = PI and y =
                  // HALFPI/2: az = 0, bt ≈ 2.366, ct ≈ 5.598, ep1 ≈ 50.38, and lam ≈
                  // PI*47.50/50.38 ≈ 0.943*PI.
                  lam = PI * (az * lam + Math.Sqrt(x1 * lam * lam - bt * (ct - ep1))) / bt;
                  // Restores the sign that Math.Abs removed from x when az was computed.
                  if (x < 0) lam = -lam;
                  x2 = Math.Abs(lam / PI);
                  // Computes the northing term from the easting ratio. Continuing the trace, x2 ≈
                  // 0.943 and az = 0 give ft ≈ 0.111, whose root is ≈ 0.333. A value below -1e-10
                  // is an error, a small negative value is clamped to 0, and otherwise the square
                  // root is taken.
                  if ((ft = 1 - x2 * (x2 + 2 * az)) < -1e-10)
                  {
                      FError = 100;
                      projectPost(ref _coords, 0, 0);
                      return;// error
                  }
                  else if (ft < 0)
                    ft = 0;
                  else
                    ft = Math.Sqrt(ft);
                  // The hemisphere sign comes from the input y because ft was computed from
                  // absolute values.
                  if (y < 0)
                    ft = -ft;
                  // In the traced example, the northing is about PI/3.
                  az = ft * PI;
               }

               // Posts the easting lam and the northing az, whichever branch produced them.
               projectPost(ref _coords, lam, az);
            }
            #endregion //Project

            #region Unproject3D
            /// <inheritdoc/>
            public override void Unproject3D_Ref(
                                           ref DRAROVEL_Point3D _coords
                                           )
            {
              double c, x2, ay, y2, r, r2, c1, c2, c3, c4, q, m, ct;
              double lam = 0;
              double phi = 0;
              double x = 0;
              double y = 0;

              // unprojectPre fills x and y with the planar coordinates to invert.
              unprojectPre(_coords, ref x, ref y);

              x2 = x * x;
              ay = Math.Abs(y);
              // On the equator line, latitude is 0 and only the easting is inverted. Trace for x =
              // 2: c ≈ 192.37, its root is ≈ 13.87, and lam = 0.5*(4 - 9.87 + 13.87)/2 = 2,
              // matching the forward equator case that outputs lam = x.
              if (ay < 1e-10) {
                   phi = 0;
                   c = x2 * x2 + 19.739208802178716 * (x2 + 4.934802200544679);
                   // An easting near 0 maps straight to longitude 0, which avoids dividing by x.
                   if(Math.Abs(x) <= 1e-10)
                      lam=0;
                   else
                      lam = .5 * (x2 - 9.869604401089358
                            + Math.Sqrt(c)) / x;
                   // Posts and returns early so the cubic solution below only runs off the
                   // equator.
                   unprojectPost(ref _coords, lam, phi);
                 return;
              }
              // r is the squared distance from the origin and r2 its square. Both feed the cubic
              // coefficients.
              y2 = y * y;
              r = x2 + y2;
              r2 = r * r;
              // c1, c2, c3 and c4 are the coefficients of a cubic in the latitude. Only |y| is
              // used, and the sign of y is applied to phi afterwards.
              c1 = -PI * ay * (r + 9.869604401089358);
              c3 = r2 + 6.283185307179586 * (ay * r
               + PI * (y2 + PI * (ay + 1.5707963267948966)));
              c2 = c1 + 9.869604401089358 * (r - 3 * y2);
              c4 = PI * ay;
              // Dividing by c3 normalizes the cubic. q is the depressed-cubic coefficient, and m =
              // 2*sqrt(-q/3) is the amplitude for its trigonometric root.
              c2 /= c3;
              q = c1 / c3 - .3333333333333333 * c2 * c2;
              m = 2 * Math.Sqrt(-.3333333333333333 * q);
              // ct becomes the cosine argument of the trigonometric cubic solution. It must lie in
              // -1..1 for Math.Acos.
              ct = .07407407407407407 * c2 * c2 * c2 +
                   (c4 * c4 - .3333333333333333 * c2 * c1) / c3;
              ct = 3 * ct / (q * m);
              // The magnitude is accepted up to 1 + 1e-10. Values just past 1 are clamped to the
              // angle Math.Acos would give at plus or minus 1: 0 for positive and PI for negative.
              c = Math.Abs(ct);
              if (c - 1e-10 <= 1) {
                  if (c > 1)
                  {
                    if (ct > 0)
                      ct = 0;
                    else
                      ct = PI;
                  }
                  else
                    ct = Math.Acos(ct);

                  // Takes one cubic root, shifted back by c2/3 and scaled by PI, as the latitude.
                  // The sign of y is restored afterwards.
                  phi = PI * ( m * Math.Cos(ct * .3333333333333333 + 4.188790204786391) -
                    .3333333333333333 * c2);
                  if (y < 0)
                    phi = -phi;

                  // c is the discriminant for the longitude. When it is zero or negative the
                  // square-root term is dropped so Math.Sqrt never gets a negative value. A
                  // near-zero x again gives longitude 0 without dividing.
                  c = r2 +  19.739208802178716 * (x2 - y2 + 4.934802200544679);
                  if(Math.Abs(x) < 1e-10)
                      lam=0;
                  else
                      if (c <= 0)
                        lam = .5 * (r - 9.869604401089358) / x;
                      else
                        lam = .5 * (r - 9.869604401089358 + Math.Sqrt(c)) / x;
              } else
                {
                  // A cosine argument outside the tolerance means there is no valid latitude:
                  // error 100 is set, (0, 0) is posted, and the method returns.
                  FError = 100;
                  unprojectPost(ref _coords, 0, 0);
                  return;
                }

              // Posts the recovered longitude and latitude.
              unprojectPost(ref _coords, lam, phi);
            }
            #endregion //Unproject

            #region GetMetaClass
                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass(
                                                                    )
                {
                    // Returns the shared singleton, not a new object, so every instance of this
                    // class reports the same metaclass.
                    return DRAROVEL_CSProjVanDerGrinten_I.MetaClass.Instance;
                }
            #endregion //GetMetaClass
        #endregion //public

        #region class MetaClass
        /// <summary>
        /// Metaclass.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

        public new class MetaClass
                        : DRAROVEL_CSProjAbstract.MetaClass
        {
            #region private instance
            /// <summary>
            /// Created once when the nested type initializes. It is static and readonly, so
            /// Instance always returns this same object.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            #endregion //private instance

            #region Public

                #region .ctor
                /// <summary>
                /// MetaClass constructor.
                /// </summary>
                public MetaClass(
                ) : base()
                {
                  // nop
                }
                #endregion //.ctor

                #region Instance
                    /// <summary>
                    ///   Singleton of MetaClass stored instance.
                    /// </summary>
                    /// <returns>
                    ///  MetaClass instance
                    /// </returns>
                    public static MetaClass Instance
                    {
                        get
                        {
                            return fInstance;
                        }
                    }
                #endregion //Instance

                #region ActualType
                    /// <inheritdoc/>
                    public override System.Type ActualType
                    {
                    get
                        {
                            // Lets callers holding only the metaclass find the concrete projection
                            // type it stands for.
                            return typeof(DRAROVEL_CSProjVanDerGrinten_I);
                        }
                    }
                #endregion ActualType
            #endregion // Public

            #region creation
            /// <inheritdoc/>
            public override object @new(
                                     int    _epsg,
                                     string _wkt
                                    )
            {
              // Factory entry point. It goes through the public constructor, so the flags and
              // datumChanged are set up exactly as with direct construction.
              DRAROVEL_CSProjVanDerGrinten_I obj = new DRAROVEL_CSProjVanDerGrinten_I(_epsg, _wkt);
              return obj;
            }
            #endregion //creation
        }
        #endregion //class MetaClass
    }

    /// <summary>
    /// VanDerGrinten (II) projection.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

    public class DRAROVEL_CSProjVanDerGrinten_II
        : DRAROVEL_CSProjAbstract
    {
        #region protected
        /// <summary>
        /// Chooses the forward formula in Project3D_Ref. This class sets it to 0, and the
        /// DRAROVEL_CSProjVanDerGrinten_III constructor sets it to 1.
        /// </summary>
        protected int Q_mode;
        /// <inheritdoc/>
        protected override internal void datumChanged(
                                       )
        {
            // Only forwards to the base. Unlike the first variant, no validity range is set here.
            base.datumChanged();
        }
        #endregion //protected
        #region public

            #region .ctor
                /// <summary>
                ///   Create and initializes object.
                /// </summary>
                public DRAROVEL_CSProjVanDerGrinten_II(
                   int     _epsg,
                   string  _wkt
                   ) : base(_epsg, _wkt)
                {
                    FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;
                    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                                     DRAROVEL_CSProjParameter.gppFalseEasting    |
                                     DRAROVEL_CSProjParameter.gppFalseNorthing;
                    // FIsRevertible is false to match this class overriding only the forward
                    // Project3D_Ref.
                    FIsRevertible  = false;
                    FIsEllipsoid   = false;
                    FIsSpheroid    = true;
                    FDescription   = "";
                    // Assigned before datumChanged so the field already has its default formula
                    // when the method runs.
                    Q_mode = 0;

                    datumChanged();
                }
            #endregion  //.ctor

            #region CreateCopy
                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract CreateCopy(
                                       )
                {
                    // Rebuilding through this constructor resets Q_mode to 0 in the copy.
                    DRAROVEL_CSProjVanDerGrinten_II obj = new DRAROVEL_CSProjVanDerGrinten_II(EPSG, WKT );

                    return obj;
                }
            #endregion //CreateCopy

            #region Project3D
            /// <inheritdoc/>
            public override void Project3D_Ref(
                                           ref DRAROVEL_Point3D _coords
                                           )
            {
                double  a1, x2, s, d;
                double x = 0, y =0;

                projectPre(_coords, ref x, ref y);

                // s is |y| normalized by the constant factor. y = HALFPI gives s ≈ 1, and y = 0
                // gives s = 0.
                s = Math.Abs(0.6366197723675814 * y);
                // d = sqrt(1 - s*s). It is clamped to 0 when s exceeds 1 so Math.Sqrt never gets a
                // negative argument.
                d = 1 - s * s;
                if (d < 0)
                    d = 0;
                else
                    d = Math.Sqrt(d);

                double lam;
                double phi;

                // Along the central meridian, the easting is 0 and the northing is PI*s/(1 + d),
                // which also avoids PI/x below. At a pole, s = 1 and d = 0, so the northing is PI.
                // At the equator, s = 0, so the northing is 0.
                if (Math.Abs(x) < 1e-10)
                {
                    lam = 0;
                    if (y < 0)
                        phi = -PI * s / (1 + d);
                    else
                        phi = PI * s / (1 + d);
                }
                else
                {
                    // Same half-difference term as the first variant, taken as an absolute value.
                    // x = PI gives x2 = 0.
                    x2 = .5 * Math.Abs(PI / x - x / PI);

                    // In mode 1, the northing PI*a1 depends only on latitude. Example: x = PI and
                    // y = 0 give a1 = 0, so lam = PI*(sqrt(0 + 1) - 0) = PI and phi = 0.
                    if (Q_mode == 1)
                    {
                        a1 = s / (1 + d);
                        lam = PI * (Math.Sqrt(x2 * x2 + 1 - a1 * a1) - x2);
                        phi = PI * a1;
                    }
                    else
                    {
                        // In mode 0, the easting ratio comes first and the northing is derived
                        // from it. Example: x = PI and y = 0 give a1 = 1 and lam = PI. The 1e-10
                        // added under the square root keeps the argument from going negative
                        // through rounding, and here it leaves phi ≈ 1e-5*PI.
                        a1 = (d * Math.Sqrt(1 + x2 * x2) - x2 * d * d) /
                            (1 + x2 * x2 * s * s);
                        lam = PI * a1;
                        phi = PI * Math.Sqrt(1 - a1 * (a1 + 2 * x2) + 1e-10);
                    }
                    // Both formulas work on absolute values, so the input signs are restored here.
                    if (x < 0)
                        lam = -lam;
                    if (y < 0)
                        phi = -phi;
                }
              // Posts the easting and northing from whichever branch ran.
              projectPost(ref _coords, lam, phi);
            }
            #endregion //Project

            #region GetMetaClass
                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass(
                                                                    )
                {
                    // Returns this class's own singleton. The III class overrides this method to
                    // return its own.
                    return DRAROVEL_CSProjVanDerGrinten_II.MetaClass.Instance;
                }
            #endregion //GetMetaClass
        #endregion //public

        #region class MetaClass
        /// <summary>
        /// Metaclass.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

        public new class MetaClass
                        : DRAROVEL_CSProjAbstract.MetaClass
        {
            #region private instance
            /// <summary>
            /// Separate from the other nested MetaClass singletons because each nested class
            /// declares its own static field.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            #endregion //private instance

            #region Public

                #region .ctor
                /// <summary>
                /// MetaClass constructor.
                /// </summary>
                public MetaClass(
                ) : base()
                {
                  // nop
                }
                #endregion //.ctor

                #region Instance
                    /// <summary>
                    ///   Singleton of MetaClass stored instance.
                    /// </summary>
                    /// <returns>
                    ///  MetaClass instance
                    /// </returns>
                    public static MetaClass Instance
                    {
                        get
                        {
                            return fInstance;
                        }
                    }
                #endregion //Instance

                #region ActualType
                    /// <inheritdoc/>
                    public override System.Type ActualType
                    {
                    get
                        {
                            // Reports the concrete type DRAROVEL_CSProjVanDerGrinten_II.
                            return typeof(DRAROVEL_CSProjVanDerGrinten_II);
                        }
                    }
                #endregion ActualType
            #endregion // Public

            #region creation
            /// <inheritdoc/>
            public override object @new(
                                     int    _epsg,
                                     string _wkt
                                    )
            {
              // Creates through the public constructor, so the new instance starts with Q_mode =
              // 0.
              DRAROVEL_CSProjVanDerGrinten_II obj = new DRAROVEL_CSProjVanDerGrinten_II(_epsg, _wkt);
              return obj;
            }
            #endregion //creation
        }
        #endregion //class MetaClass
    }

    /// <summary>
    /// VanDerGrinten (III) projection.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

    public class DRAROVEL_CSProjVanDerGrinten_III
        : DRAROVEL_CSProjVanDerGrinten_II
    {
        #region protected
        /// <inheritdoc/>
        protected override internal void datumChanged(
                                       )
        {
            // Only forwards, so the chain ends in the second variant's datumChanged and then the
            // abstract base.
            base.datumChanged();
        }
        #endregion //protected
        #region public

            #region .ctor
                /// <summary>
                ///   Create and initializes object.
                /// </summary>
                public DRAROVEL_CSProjVanDerGrinten_III(
                   int     _epsg,
                   string  _wkt
                   ) : base(_epsg, _wkt)
                {
                    // Repeats the settings the base constructor has already made. Only the Q_mode
                    // assignment below changes behavior.
                    FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;
                    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                                     DRAROVEL_CSProjParameter.gppFalseEasting    |
                                     DRAROVEL_CSProjParameter.gppFalseNorthing;
                    FIsRevertible  = false;
                    FIsEllipsoid   = false;
                    FIsSpheroid    = true;
                    FDescription   = "";

                    // Runs after the base constructor has set Q_mode to 0 and called datumChanged,
                    // so datumChanged runs twice for each instance of this class. Project3D_Ref is
                    // inherited, and this value switches it to the mode-1 formula.
                    Q_mode = 1;

                    datumChanged();
                }
            #endregion  //.ctor

            #region CreateCopy
                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract CreateCopy(
                                       )
                {
                    // The copy comes from this class's constructor, so it keeps Q_mode = 1.
                    DRAROVEL_CSProjVanDerGrinten_III obj = new DRAROVEL_CSProjVanDerGrinten_III(EPSG, WKT );
                    return obj;
                }
            #endregion //CreateCopy

            #region GetMetaClass

                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass(
                                                                    )
                {
                    return DRAROVEL_CSProjVanDerGrinten_III.MetaClass.Instance;
                }
            #endregion //GetMetaClass
        #endregion //public

        #region class MetaClass

        /// <summary>
        /// Metaclass.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

        public new class MetaClass
                        : DRAROVEL_CSProjVanDerGrinten_II.MetaClass
        {
            #region private instance
            /// <summary>
            /// This MetaClass derives from the second variant's MetaClass but hides it with new and
            /// keeps its own static instance.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            #endregion //private instance

            #region Public

                #region .ctor
                /// <summary>
                /// MetaClass constructor.
                /// </summary>
                public MetaClass(
                ) : base()
                {
                  // nop
                }
                #endregion //.ctor

                #region Instance
                    /// <summary>
                    ///   Singleton of MetaClass stored instance.
                    /// </summary>
                    /// <returns>
                    ///  MetaClass instance
                    /// </returns>
                    public static MetaClass Instance
                    {
                        get
                        {
                            return fInstance;
                        }
                    }
                #endregion //Instance

                #region ActualType
                    /// <inheritdoc/>
                    public override System.Type ActualType
                    {
                    get
                        {
                            // Reports the concrete type DRAROVEL_CSProjVanDerGrinten_III,
                            // overriding the type the inherited metaclass would report.
                            return typeof(DRAROVEL_CSProjVanDerGrinten_III);
                        }
                    }
                #endregion ActualType
            #endregion // Public

            #region creation
            /// <inheritdoc/>
            public override object @new(
                                     int    _epsg,
                                     string _wkt
                                    )
            {
              // Factory for this class. It runs the full constructor chain, so the new instance
              // ends with Q_mode = 1.
              DRAROVEL_CSProjVanDerGrinten_III obj = new DRAROVEL_CSProjVanDerGrinten_III(_epsg, _wkt);
              return obj;
            }
            #endregion //creation
        }
        #endregion //class MetaClass
    }

    /// <summary>
    /// VanDerGrinten (IV) projection.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

    public class DRAROVEL_CSProjVanDerGrinten_IV
        : DRAROVEL_CSProjAbstract
    {
        #region protected
        protected int Q_mode;
        /// <inheritdoc/>
        protected override internal void datumChanged(
                                       )
        {
            // Only forwards to the base. No validity range is set here.
            base.datumChanged();
        }
        #endregion //protected

        #region public

            #region .ctor
                /// <summary>
                ///   Create and initializes object.
                /// </summary>
                public DRAROVEL_CSProjVanDerGrinten_IV(
                   int     _epsg,
                   string  _wkt
                   ) : base(_epsg, _wkt)
                {
                    FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;
                    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                                     DRAROVEL_CSProjParameter.gppFalseEasting    |
                                     DRAROVEL_CSProjParameter.gppFalseNorthing;
                    // Not revertible: this class overrides only the forward Project3D_Ref.
                    FIsRevertible  = false;
                    FIsEllipsoid   = false;
                    FIsSpheroid    = true;
                    FDescription   = "";

                    Q_mode = 0;

                    datumChanged();
                }
            #endregion  //.ctor

            #region CreateCopy
                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract CreateCopy(
                                       )
                {
                    // The copy is rebuilt from EPSG and WKT through the constructor.
                    DRAROVEL_CSProjVanDerGrinten_IV obj = new DRAROVEL_CSProjVanDerGrinten_IV(EPSG, WKT );

                    return obj;
                }
            #endregion //CreateCopy

            #region Project3D
            /// <inheritdoc/>
            public override void Project3D_Ref(
                                           ref DRAROVEL_Point3D _coords
                                           )
            {
                double c, x2, bt, ct, d2, x22, b2, t;
                double lam;
                double phi ;
                double x = 0;
                double y = 0;

                // projectPre fills x and y. Both are compared with HALFPI below.
                projectPre(_coords, ref x, ref y);

                // On the equator, the output is (x, 0) unchanged.
                if (Math.Abs(y) < 1e-10) {
                    lam = x;
                    phi = 0;
                  }
                  else if (Math.Abs(x) < 1e-10 || Math.Abs(Math.Abs(y) - HALFPI) < 1e-10) {
                    // On the central meridian or at a pole, the output is (0, y), with y passed
                    // through unscaled.
                    lam = 0;
                    phi = y;
                  }
                  else {
                    // c is |y| normalized, so c = 1 at a pole. The branches above exclude c near 0
                    // and near 1, so ct*(c - 1), the divisor of bt, is nonzero.
                    c = Math.Abs(.6366197723675814 * y);
                    ct = c * c;
                    bt = .5 * (c * (8 - c * (2 + ct)) - 5) / (ct * (c - 1));
                    d2 = bt * bt;
                    // With a = x times the constant factor, x2 becomes a + 1/a. a is nonzero
                    // because x near 0 was handled above.
                    x2 = .6366197723675814 * x;
                    x2 += 1 / x2;
                    // The square root of (a + 1/a)^2 - 4 equals |a - 1/a|, so x = HALFPI (a ≈ 1)
                    // gives x2 ≈ 0. The sign is then flipped for |x| < HALFPI, so x2 is negative
                    // inside that band and positive outside it.
                    x2 = Math.Sqrt(x2 * x2 - 4);
                    if ((Math.Abs(x) - HALFPI) < 0)
                        x2 = -x2;
                    x22 = x2 * x2;
                    // phi is used as a temporary here, holding (c + bt)^2 until the final northing
                    // is computed below.
                    phi = c + bt;
                    phi *= phi;
                    b2 = c + 3 * bt;
                    // t is first a discriminant built from c, bt and x2. It is then replaced by
                    // the quadratic root that gives the easting ratio.
                    t = phi * (ct + d2 * x22 - 1) + (1 - ct) *
                        (ct * (b2 * b2 + 4 * d2) + d2 * (12 * c * bt + 4 * d2));
                    t = (x2 * (phi + d2 - 1) + 2 * Math.Sqrt(t)) / (4 * phi + x22);

                    // The easting is HALFPI times the ratio. The northing uses x2*|t| so that it
                    // matches the signed x2 from above.
                    lam = HALFPI * t;
                    phi = HALFPI * Math.Sqrt(1 + x2 * Math.Abs(t) - t * t);

                    // Restores the signs of the inputs, because c and the easting ratio were built
                    // from magnitudes.
                    if (x < 0)
                        lam = -lam;
                    if (y < 0)
                        phi = -phi;
                  }
              // Posts the result from whichever of the three branches ran.
              projectPost(ref _coords, lam, phi);
            }
            #endregion //Project

            #region GetMetaClass
                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass(
                                                                    )
                {
                    // Returns this class's own metaclass singleton.
                    return DRAROVEL_CSProjVanDerGrinten_IV.MetaClass.Instance;
                }
            #endregion //GetMetaClass
        #endregion //public

        #region class MetaClass
        /// <summary>
        /// Metaclass.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

        public new class MetaClass
                        : DRAROVEL_CSProjAbstract.MetaClass
        {
            #region private instance
            /// <summary>
            /// Created once at type initialization and shared by every instance through Instance.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            #endregion //private instance

            #region Public

                #region .ctor
                /// <summary>
                /// MetaClass constructor.
                /// </summary>
                public MetaClass(
                ) : base()
                {
                  // nop
                }
                #endregion //.ctor

                #region Instance
                    /// <summary>
                    ///   Singleton of MetaClass stored instance.
                    /// </summary>
                    /// <returns>
                    ///  MetaClass instance
                    /// </returns>
                    public static MetaClass Instance
                    {
                        get
                        {
                            return fInstance;
                        }
                    }
                #endregion //Instance

                #region ActualType
                    /// <inheritdoc/>
                    public override System.Type ActualType
                    {
                    get
                        {
                            // Reports the concrete type DRAROVEL_CSProjVanDerGrinten_IV.
                            return typeof(DRAROVEL_CSProjVanDerGrinten_IV);
                        }
                    }
                #endregion ActualType
            #endregion // Public

            #region creation
            /// <inheritdoc/>
            public override object @new(
                                     int    _epsg,
                                     string _wkt
                                    )
            {
              // Creates through the public constructor, so flags and datumChanged are set up as
              // usual.
              DRAROVEL_CSProjVanDerGrinten_IV obj = new DRAROVEL_CSProjVanDerGrinten_IV(_epsg, _wkt);
              return obj;
            }
            #endregion //creation
        }
        #endregion //class MetaClass
    }

    /// <summary>
    /// Wagner_II projection.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

    public class DRAROVEL_CSProjWagner_II
        : DRAROVEL_CSProjAbstract
    {
        #region protected
        /// <inheritdoc/>
        protected override internal void datumChanged(
                                       )
        {
            // Same order as the first variant: the base refresh runs, then the fixed validity
            // range is applied around the central meridian.
            base.datumChanged();

            setValidity(FParameters.CentralMeridian,
                         3.141418120664594,
                         0,
                         1.570621793869697);

        }

        #endregion //protected
        #region public

            #region .ctor
                /// <summary>
                ///   Create and initializes object.
                /// </summary>
                public DRAROVEL_CSProjWagner_II(
                   int     _epsg,
                   string  _wkt
                   ) : base(_epsg, _wkt)
                {
                    // Registered as cylindrical, unlike the Van der Grinten classes in this file,
                    // which use the miscellaneous subtype.
                    FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
                    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                                     DRAROVEL_CSProjParameter.gppFalseEasting    |
                                     DRAROVEL_CSProjParameter.gppFalseNorthing;
                    // Revertible, because both Project3D_Ref and Unproject3D_Ref are overridden
                    // here.
                    FIsRevertible  = true;
                    FIsEllipsoid   = false;
                    FIsSpheroid    = true;
                    FDescription   = "";

                    datumChanged();
                }
            #endregion  //.ctor

            #region CreateCopy
                /// <inheritdoc/>
                public override DRAROVEL_CSProjAbstract CreateCopy(
                                       )
                {
                    // The copy is rebuilt from EPSG and WKT through the constructor.
                    DRAROVEL_CSProjWagner_II obj = new DRAROVEL_CSProjWagner_II(EPSG, WKT );

                    return obj;
                }
            #endregion //CreateCopy



            #region Project3D
            /// <inheritdoc/>
            public override void Project3D_Ref(
                                           ref DRAROVEL_Point3D _coords
                                           )
            {
              double       x = 0d;
              double       y = 0d;

              // projectPre fills x and y, which are overwritten in place with the projected
              // values.
              projectPre(_coords, ref x, ref y );

              // y is transformed first because the easting on the next line uses the cosine of
              // this intermediate angle, not the input latitude.
              y = utAasin( 0.88022 * Math.Sin( 0.8855 * y ));
              x = 0.92483 * x * Math.Cos( y );
              // The northing scale is applied last, after x has already used the unscaled
              // intermediate angle.
              y = 1.38725 * y;

              projectPost( ref _coords, x, y );
            }
            #endregion //Project

             #region Unproject3D
            /// <inheritdoc/>
            public override void Unproject3D_Ref(
                                           ref DRAROVEL_Point3D _coords
                                           )
            {
              double  x, y;
              double  x1 = 0d;
              double  y1 = 0d;

              // unprojectPre fills x1 and y1. x and y receive the results, so the inputs stay
              // available during the steps.
              unprojectPre(_coords, ref x1, ref y1);

              // Undoes the forward steps in reverse order. Dividing out the northing scale
              // recovers the intermediate angle, which the easting division needs before the final
              // latitude is found.
              y            = y1 / 1.38725;
              x            = x1 / ( 0.92483 * Math.Cos( y ));
              // Inverts the inner sine step: divide by the amplitude factor, apply utAasin, then
              // divide by the latitude factor.
              y            = utAasin( Math.Sin( y )/ 0.88022 ) / 0.8855;

              // Posts the recovered longitude and latitude.
              unprojectPost( ref _coords, x, y );
            }
            #endregion //Unproject

            #region GetMetaClass

            /// <inheritdoc/>
            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass(
                                                                )
            {
                // Returns this class's own metaclass singleton.
                return DRAROVEL_CSProjWagner_II.MetaClass.Instance;
            }
            #endregion //GetMetaClass
        #endregion //public

        #region class MetaClass
        /// <summary>
        /// Metaclass.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

        public new class MetaClass
                        : DRAROVEL_CSProjAbstract.MetaClass
        {
            #region private instance
            /// <summary>
            /// One shared instance, created when the nested type initializes.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            #endregion //private instance

            #region Public

                #region .ctor
                /// <summary>
                /// MetaClass constructor.
                /// </summary>
                public MetaClass(
                ) : base()
                {
                  // nop
                }
                #endregion //.ctor

                #region Instance
                    /// <summary>
                    ///   Singleton of MetaClass stored instance.
                    /// </summary>
                    /// <returns>
                    ///  MetaClass instance
                    /// </returns>
                    public static MetaClass Instance
                    {
                        get
                        {
                            return fInstance;
                        }
                    }
                #endregion //Instance

                #region ActualType
                    /// <inheritdoc/>
                    public override System.Type ActualType
                    {
                    get
                        {
                            // Reports the concrete type DRAROVEL_CSProjWagner_II.
                            return typeof(DRAROVEL_CSProjWagner_II);
                        }
                    }
                #endregion ActualType
            #endregion // Public

            #region creation
            /// <inheritdoc/>
            public override object @new(
                                     int    _epsg,
                                     string _wkt
                                    )
            {
              // Factory for this class. It runs the constructor, which applies the validity range
              // through datumChanged.
              DRAROVEL_CSProjWagner_II obj = new DRAROVEL_CSProjWagner_II(_epsg, _wkt);
              return obj;
            }
            #endregion //creation
        }
        #endregion //class MetaClass
    }
}
