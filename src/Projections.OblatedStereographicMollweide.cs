/*
 * Defines fixed-centre modified stereographic projections and the Mollweide family of
 * pseudocylindrical projections. Four classes derive from
 * DRAROVEL_CSProjMillerOblatedStereographic and override no projection code here. They differ in
 * the centre written into FParameters, the complex coefficient table Q_zcoeff and, for GS48, GS50
 * and the Alaska class, the radius and the sine and cosine of the origin latitude stored in
 * Q_schio and Q_cchio. Each constructor sets flags, coefficients and centre, then calls
 * datumChanged, which runs the base version first and then overwrites what it produced.
 * DRAROVEL_CSProjMollweide derives three coefficients from a bounding parallel and projects with a
 * Newton iteration, and DRAROVEL_CSProjWagner_IV reuses it with another parallel.
 */
using System;

namespace LorlaRel.NDK
{
    [System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
	public partial class DRAROVEL_CSProjLeeOblatedStereographic : DRAROVEL_CSProjMillerOblatedStereographic
	{
		#region datumChanged

		/// <summary>
		/// This override changes no coefficients; the three Lee terms are built only in the
		/// constructor, so a datum change only rebuilds the validity window.
		/// </summary>
		protected internal override void datumChanged()
		{
            // Runs first so the base can derive its datum values before the window below is set.
            base.datumChanged();
            // The eight-argument form reads the central meridian and latitude of origin from
            // FParameters, so those must already hold the intended centre when this runs.
            setValidity(FParameters.CentralMeridian, 1.570621793869697, -3.141418120664594, 3.141418120664594, FParameters.LatitudeOfOrigin, 1.570621793869697, -1.570621793869697, 1.570621793869697);
		}

		#endregion

        /// <summary>
        /// Centred on 165W, 10S with the Lee coefficients for the Pacific Ocean.
        /// </summary>
        public DRAROVEL_CSProjLeeOblatedStereographic(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthalModified;
            // Only false easting and false northing are flagged; the centre is fixed below
            // instead, unlike the Alaska class, which also flags central meridian and latitude of
            // origin.
            FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting |
                                          DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible = true;
            // Marked spheroid-only, matching a datumChanged that has no ellipsoid branch.
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";
            // Three terms: index 0 is real, index 1 is zero and index 2 has both parts.
            Q_zcoeff = new DRAROVEL_Complex[] {
                __Global.GisComplex(0.721316, 0),
                __Global.GisComplex(0, 0),
                __Global.GisComplex(-0.0088162, -0.00617325)
            };
            // Centre from the summary: DegToRad(-165) ≈ -2.879793 rad and DegToRad(-10) ≈
            // -0.174533 rad.
            FParameters.CentralMeridian = RTL.__Global.DegToRad(-165.0);
            FParameters.LatitudeOfOrigin = RTL.__Global.DegToRad(-10.0);
            // Called last, after coefficients and centre are in place, because the setValidity
            // call inside datumChanged reads this centre.
            datumChanged();
        }

        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt by the constructor from EPSG and WKT alone, so it starts from
            // the constructor's centre and coefficients rather than from this instance's current
            // fields.
            DRAROVEL_CSProjAbstract lres = new DRAROVEL_CSProjLeeOblatedStereographic(EPSG, WKT);
            return lres;
        }

		#region GetMetaClass

		/// <summary>
		/// Returns the singleton of this class's own nested MetaClass, which hides the inherited
		/// one via new.
		/// </summary>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}

		#endregion

		#region class MetaClass

        /// <exclude/>
		[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
            public new class MetaClass : DRAROVEL_CSProjMillerOblatedStereographic.MetaClass
        {
			#region static

			/// <summary>
			/// The static constructor runs before any static member is first used, so Instance
			/// never returns an unassigned fInstance.
			/// </summary>
			static MetaClass()
			{
				fInstance = new MetaClass();
			}

			#endregion

			public MetaClass() : base()
			{
			}

			#region INSTANCE

			/// <summary>
			/// Typed as this class's MetaClass so Instance needs no cast.
			/// </summary>
			internal static readonly DRAROVEL_CSProjLeeOblatedStereographic.MetaClass fInstance;

			public static DRAROVEL_CSProjLeeOblatedStereographic.MetaClass Instance
			// Class instance
			{
				get { return fInstance ; }
			}

			#endregion

			#region ActualType

			/// <summary>
			///   Class handle.
			/// </summary>
			public override System.Type ActualType{
				get {
					// Lets a holder of only the meta object learn which concrete projection @new
					// builds.
					return typeof( DRAROVEL_CSProjLeeOblatedStereographic );
				}
			}

			#endregion

			#region NEW

			// Create new projection class.
			//
			// _epsg
			//   EPSG code of the projection
			// _wkt
			//   WKT code of the prjection
			public override Object @new(
				System.Int32 _epsg,
				String _wkt
			)
			{
				// Gives the same default centre and coefficients as a direct constructor call,
				// with the EPSG code and WKT passed through.
				return new DRAROVEL_CSProjLeeOblatedStereographic( _epsg, _wkt ) ;
			}

			#endregion
		}
        #endregion

    }

    [System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
    public partial class DRAROVEL_CSProjGS48 : DRAROVEL_CSProjMillerOblatedStereographic
    {
        #region datumChanged

        /// <summary>
        /// Forces a sphere whatever the datum: after the base set-up the eccentricity terms become
        /// zero and the radius 6370997, so the real coefficients always act on that sphere.
        /// </summary>
        protected internal override void datumChanged()
        {
            // Must come first; calling it after the lines below would let the base overwrite the
            // forced values.
            base.datumChanged();
            P_es = 0.0;
            P_a = 6370997.0;
            // Recomputed because P_a was just replaced; a reciprocal set earlier would still match
            // the previous radius.
            P_ra = 1/ P_a;
            P_one_es = 0.0;
            P_rone_es = 0;
            // The variable holds the latitude of origin itself, not its sine; on a sphere the
            // conformal latitude equals the latitude, so its sine and cosine go straight into
            // Q_schio and Q_cchio.
            double sinphi0 = P_phi0;
            Q_schio = Math.Sin(sinphi0);
            Q_cchio = Math.Cos(sinphi0);

            // Four-argument form, with the same value beside each centre coordinate.
            setValidity(FParameters.CentralMeridian, 0.785223630472249, FParameters.LatitudeOfOrigin, 0.785223630472249);
        }
        #endregion

        /// <summary>
        /// Centred on 96W, 39N with the coefficients for the 48 United States.
        /// </summary>
        public DRAROVEL_CSProjGS48(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthalModified;
            FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting |
                                          DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";
            // Five real terms, with zeros at indexes 1 and 3.
            Q_zcoeff = new DRAROVEL_Complex[] {
                __Global.GisComplex(0.98879, 0),
                __Global.GisComplex(0, 0),
                __Global.GisComplex(-0.050909, 0),
                __Global.GisComplex(0, 0),
                __Global.GisComplex(0.075528, 0)
            };
            // DegToRad(-96) ≈ -1.675516 rad and DegToRad(39) ≈ 0.680678 rad.
            FParameters.CentralMeridian = RTL.__Global.DegToRad(-96.0);
            FParameters.LatitudeOfOrigin = RTL.__Global.DegToRad(39.0);
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // Built from EPSG and WKT only, like the other copies in this file.
            DRAROVEL_CSProjAbstract lres = new DRAROVEL_CSProjGS48(EPSG, WKT);
            return lres;
        }

        #region GetMetaClass

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #endregion

        #region class MetaClass

        /// <exclude/>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
         public new class MetaClass : DRAROVEL_CSProjMillerOblatedStereographic.MetaClass
            {
            #region static

            /// <summary>
            /// Fills the singleton once per type, before Instance is first read.
            /// </summary>
            static MetaClass()
            {
                fInstance  = new MetaClass();
            }

            #endregion

            /// <inheritdoc/>
            public MetaClass()
                : base()
            {
            }

            #region INSTANCE

            internal static readonly DRAROVEL_CSProjGS48.MetaClass fInstance;

            /// <inheritdoc/>
            public static DRAROVEL_CSProjGS48.MetaClass Instance
            // Class instance
            {
                get { return fInstance; }
            }

            #endregion

            #region ActualType

            /// <summary>
            ///   Class handle.
            /// </summary>
            public override Type ActualType
            {
                get{
                    // Reports GS48, so a factory holding this meta object builds GS48 and not the
                    // base projection.
                    return typeof(DRAROVEL_CSProjGS48);
                }
            }

            #endregion

            #region NEW

            // Create new projection class.
            //
            // _epsg
            //   EPSG code of the projection
            // _wkt
            //   WKT code of the prjection
            /// <inheritdoc/>
            public override Object @new(Int32 _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjGS48(_epsg, _wkt);
            }

            #endregion
        }
        #endregion

    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_CSProjGS50 : DRAROVEL_CSProjMillerOblatedStereographic
    {
        #region datumChanged

        /// <summary>
        /// Picks one of two ten-term tables by whether the base set-up left a non-zero eccentricity
        /// squared, then stores the sine and cosine of the origin's conformal latitude.
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();
            // .NET arrays have fixed length, so the table is resized to ten entries before indexes
            // 0 to 9 are written; the constructor never builds it.
            LorlaRel.RTL.__Global.SetLength(ref Q_zcoeff, 10);

            double lchio;

            // P_es is what base.datumChanged produced, so an ellipsoidal datum takes this branch
            // and only an exact 0 takes the sphere branch.
            if (P_es != 0.0)
            {
                // These fixed values replace the datum's own axis and eccentricity, so the datum's
                // figure decides only the branch; P_e is recomputed to stay the square root of the
                // new P_es.
                P_a = 6378206.4;
                P_es = 0.00676866;
                P_e = Math.Sqrt(P_es);

                Q_zcoeff[0] = __Global.GisComplex(0.9827497, 0);
                Q_zcoeff[1] = __Global.GisComplex(0.0210669, 0.0053804);
                Q_zcoeff[2] = __Global.GisComplex(-0.1031415, -0.0571664);
                Q_zcoeff[3] = __Global.GisComplex(-0.0323337, -0.0322847);
                Q_zcoeff[4] = __Global.GisComplex(0.0502303, 0.1211983);
                Q_zcoeff[5] = __Global.GisComplex(0.0251805, 0.0895678);
                Q_zcoeff[6] = __Global.GisComplex(-0.0012315, -0.1416121);
                Q_zcoeff[7] = __Global.GisComplex(0.0072202, -0.1317091);
                Q_zcoeff[8] = __Global.GisComplex(-0.0194029, 0.0759677);
                Q_zcoeff[9] = __Global.GisComplex(-0.0210072, 0.0834037);

                double esphi = P_e * Math.Sin(P_phi0);
                // Conformal latitude of the origin: 2·atan(tan(π/4 + φ0/2)·((1 − e·sinφ0)/(1 +
                // e·sinφ0))^(e/2)) − π/2. With φ0 = 45° (0.785398 rad) and e ≈ 0.082272, esphi ≈
                // 0.058175 and the result is about 0.7820 rad, slightly south of φ0.
                lchio = 2 * Math.Atan(Math.Tan((Math.PI / 2 + P_phi0) / 2) * Math.Pow((1 - esphi) / (1 + esphi), P_e / 2)) - (Math.PI / 2);
            }
            else
            {
                // Sphere branch: only the radius changes, and a slightly different table is used.
                P_a = 6370997.0;  /* spheroid */
                Q_zcoeff[0] = __Global.GisComplex(0.984299, 0);
                Q_zcoeff[1] = __Global.GisComplex(0.0211642, 0.0037608);
                Q_zcoeff[2] = __Global.GisComplex(-0.1036018, -0.0575102);
                Q_zcoeff[3] = __Global.GisComplex(-0.0329095, -0.0320119);
                Q_zcoeff[4] = __Global.GisComplex(0.0499471, 0.1223335);
                Q_zcoeff[5] = __Global.GisComplex(0.0260460, 0.0899805);
                Q_zcoeff[6] = __Global.GisComplex(0.0007388, -0.1435792);
                Q_zcoeff[7] = __Global.GisComplex(0.0075848, -0.1334108);
                Q_zcoeff[8] = __Global.GisComplex(-0.0216473, 0.0776645);
                Q_zcoeff[9] = __Global.GisComplex(-0.0225161, 0.0853673);

                // On a sphere conformal and geodetic latitude coincide, so φ0 is used as is.
                lchio = P_phi0;
            }

            // Set after the branch, so both are zero whichever branch ran, including the one that
            // just made P_es non-zero.
            P_one_es = 0.0;
            P_rone_es = 0;
            // Both values come from lchio, so they follow the branch taken above.
            Q_schio = Math.Sin(lchio);
            Q_cchio = Math.Cos(lchio);

            setValidity(FParameters.CentralMeridian, 0.610690705272816, FParameters.LatitudeOfOrigin, 0.610690705272816);
        }
        #endregion

        public DRAROVEL_CSProjGS50(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthalModified;
            FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting |
                                          DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible = true;
            // Both flags are true because datumChanged has a branch for each case.
            FIsEllipsoid = true;
            FIsSpheroid = true;
            FDescription = "Miller Oblated Stereographic — Great Britain (Low Accuracy)";
            // DegToRad(-120) ≈ -2.094395 rad and DegToRad(45) ≈ 0.785398 rad.
            FParameters.CentralMeridian = RTL.__Global.DegToRad(-120.0);
            FParameters.LatitudeOfOrigin = RTL.__Global.DegToRad(45.0);
            // Sizes and fills Q_zcoeff as well as setting the window, so the object holds no
            // coefficients until this has run.
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract lres = new DRAROVEL_CSProjGS50(EPSG, WKT);
            return lres;
        }

        #region GetMetaClass

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #endregion

        #region class MetaClass

        /// <exclude/>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            public new class MetaClass : DRAROVEL_CSProjMillerOblatedStereographic.MetaClass
            {
            #region static

            /// <summary>
            /// Same once-only singleton set-up as the other meta classes in this file.
            /// </summary>
            static MetaClass()
            {
                fInstance  = new MetaClass();
            }

            #endregion

            /// <inheritdoc/>
            public MetaClass()
                : base()
            {
            }

            #region INSTANCE

            internal static readonly DRAROVEL_CSProjGS50.MetaClass fInstance;

            /// <inheritdoc/>
            public static DRAROVEL_CSProjGS50.MetaClass Instance
            // Class instance
            {
                get { return fInstance; }
            }

            #endregion

            #region ActualType

            /// <summary>
            ///   Class handle.
            /// </summary>
            public override Type ActualType
            {
                get{
                    return typeof(DRAROVEL_CSProjGS50);
                }
            }

            #endregion

            #region NEW

            // Create new projection class.
            //
            // _epsg
            //   EPSG code of the projection
            // _wkt
            //   WKT code of the prjection
            /// <inheritdoc/>
            public override Object @new(Int32 _epsg, String _wkt)
            {
                // Factory path; the coefficient table is filled by datumChanged during this
                // construction.
                return new DRAROVEL_CSProjGS50(_epsg, _wkt);
            }

            #endregion
        }
        #endregion

    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_CSProjModifiedStererographicsForAlaska : DRAROVEL_CSProjMillerOblatedStereographic
    {
        #region datumChanged

        /// <summary>
        /// Same two-branch scheme as GS50, with six-term tables for an origin at 64°N.
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();
            // Resized to ten entries, but only indexes 0 to 5 are written below; indexes 6 to 9
            // keep whatever SetLength leaves in them.
            LorlaRel.RTL.__Global.SetLength(ref Q_zcoeff, 10);

            double lchio;
            // Compared with the integer literal 0, which C# converts to 0.0, so the test matches
            // GS50's.
            if (P_es != 0)
            {
                P_a = 6378206.4;
                P_es = 0.00676866;
                // Kept as the square root of the fixed P_es used in the formula below.
                P_e = Math.Sqrt(P_es);

                Q_zcoeff[0] = __Global.GisComplex(0.9945303, 0);
                Q_zcoeff[1] = __Global.GisComplex(0.0052083, -0.0027404);
                Q_zcoeff[2] = __Global.GisComplex(0.0072721, 0.0048181);
                Q_zcoeff[3] = __Global.GisComplex(-0.0151089, -0.1932526);
                Q_zcoeff[4] = __Global.GisComplex(0.0642675, -0.1381226);
                Q_zcoeff[5] = __Global.GisComplex(0.3582802, -0.2884586);

                double esphi = P_e * Math.Sin(P_phi0);
                // Same conformal-latitude formula as GS50. At φ0 = 64° (1.117011 rad), esphi ≈
                // 0.073945 and the result is about 1.1143 rad, around 0.15° south of φ0.
                lchio = 2 * Math.Atan(Math.Tan((Math.PI / 2 + P_phi0) / 2) * Math.Pow((1 - esphi) / (1 + esphi), P_e / 2)) - (Math.PI / 2);
            }
            else
            {
                P_a = 6370997.0;  /* spheroid */
                Q_zcoeff[0] = __Global.GisComplex(0.9972523, 0);
                Q_zcoeff[1] = __Global.GisComplex(0.0052513, -0.0041175);
                Q_zcoeff[2] = __Global.GisComplex(0.0074606, 0.0048125);
                Q_zcoeff[3] = __Global.GisComplex(-0.0153783, -0.1968253);
                Q_zcoeff[4] = __Global.GisComplex(0.0636871, -0.1408027);
                Q_zcoeff[5] = __Global.GisComplex(0.3660976, -0.2937382);
                // The sphere branch uses the latitude of origin directly.
                lchio = P_phi0;
            }
            P_one_es = 0.0;
            P_rone_es = 0;
            Q_schio = Math.Sin(lchio);
            Q_cchio = Math.Cos(lchio);

            // Six-argument form: the centre pair plus an extra pair of bounds.
            setValidity(FParameters.CentralMeridian, 0.3488913174736665, FParameters.LatitudeOfOrigin, 0.3488913174736665, -1.570621793869697, 1.570621793869697);
        }
        #endregion

        public DRAROVEL_CSProjModifiedStererographicsForAlaska(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthalModified;
            // Unlike the other three stereographic classes, the centre parameters are flagged as
            // well.
            FParametersSet =    DRAROVEL_CSProjParameter.gppCentralMeridian |
                                          DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                                          DRAROVEL_CSProjParameter.gppFalseEasting |
                                          DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible = true;
            FIsEllipsoid = true;
            FIsSpheroid = true;
            FDescription = "";
            // DegToRad(-152) ≈ -2.652900 rad and DegToRad(64) ≈ 1.117011 rad.
            FParameters.CentralMeridian = RTL.__Global.DegToRad(-152.0);
            FParameters.LatitudeOfOrigin = RTL.__Global.DegToRad(64.0);
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract lres = new DRAROVEL_CSProjModifiedStererographicsForAlaska(EPSG, WKT);
            return lres;
        }

        #region GetMetaClass

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Qualified with the outer class name; it resolves to the same nested singleton as an
            // unqualified MetaClass.Instance.
            return DRAROVEL_CSProjModifiedStererographicsForAlaska.MetaClass.Instance;
        }

        #endregion

        #region class MetaClass

        /// <exclude/>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            public new class MetaClass : DRAROVEL_CSProjMillerOblatedStereographic.MetaClass
            {
            #region static

            static MetaClass()
            {
                fInstance  = new MetaClass();
            }

            #endregion

            /// <inheritdoc/>
            public MetaClass()
                : base()
            {
            }

            #region INSTANCE

            /// <summary>
            /// Static readonly, so it is fixed for the life of the process after the static
            /// constructor.
            /// </summary>
            internal static readonly DRAROVEL_CSProjModifiedStererographicsForAlaska.MetaClass fInstance;

            /// <inheritdoc/>
            public static DRAROVEL_CSProjModifiedStererographicsForAlaska.MetaClass Instance
            // Class instance
            {
                get { return fInstance; }
            }

            #endregion

            #region ActualType

            /// <summary>
            ///   Class handle.
            /// </summary>
            public override Type ActualType
            {
                get{
                    return typeof(DRAROVEL_CSProjModifiedStererographicsForAlaska);
                }
            }

            #endregion

            #region NEW

            // Create new projection class.
            //
            // _epsg
            //   EPSG code of the projection
            // _wkt
            //   WKT code of the prjection
            /// <inheritdoc/>
            public override Object @new(Int32 _epsg, String _wkt)
            {
                // Builds with the default Alaska centre; datumChanged runs inside the constructor.
                return new DRAROVEL_CSProjModifiedStererographicsForAlaska(_epsg, _wkt);
            }

            #endregion
        }
        #endregion

    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public partial class DRAROVEL_CSProjMollweide : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Horizontal scale: xout = Q_C_x · λ · cosθ. Set only by setup.
        /// </summary>
        protected double Q_C_x;
        /// <summary>
        /// Vertical scale: yout = Q_C_y · sinθ. Set only by setup.
        /// </summary>
        protected double Q_C_y;
        /// <summary>
        /// Right-hand factor of 2θ + sin2θ = Q_C_p · sinφ, used in both directions.
        /// </summary>
        protected double Q_C_p;

        #region datumChanged
        /// <summary>
        /// Uses the base datum set-up with a window around the central meridian; the family's
        /// coefficients are untouched here.
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();
            setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
        }
        #endregion

        /// <summary>
        /// The coefficients follow from the bounding parallel p = pi/2 (see setup).
        /// </summary>
        public DRAROVEL_CSProjMollweide(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";
            // Coefficients must exist before projecting. For p = π/2, p2 = π and sin p2 = 0, so r
            // = √2, Q_C_x ≈ 0.900316, Q_C_y ≈ 1.414214 and Q_C_p = π.
            setup(Math.PI / 2);
            datumChanged();
        }

        /// <summary>
        /// Coefficients of the Mollweide family for the parallel p bounding the equal-area
        /// ellipse: p = pi/2 gives Mollweide, p = pi/3 Wagner IV.
        /// </summary>
        protected void setup(double _p)
        {
            // Derives all three coefficients from p alone, overwriting earlier values, so the last
            // call wins.
            double p2 = _p + _p;
            double sp = Math.Sin(_p);
            // Radius scale that keeps the ellipse equal-area. For p = π/3: sp ≈ 0.866025, p2 + sin
            // p2 ≈ 2.960420 and r ≈ 1.355746.
            double r  = Math.Sqrt(2 * Math.PI * sp / (p2 + Math.Sin(p2)));

            // For p = π/3 this gives Q_C_x ≈ 0.863104, Q_C_y ≈ 1.565481 and Q_C_p ≈ 2.960420.
            Q_C_x = 2 * r / Math.PI;
            Q_C_y = r / sp;
            Q_C_p = p2 + Math.Sin(p2);
        }

        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjAbstract lres = new DRAROVEL_CSProjMollweide(EPSG, WKT);
            return lres;
        }

        #region Project3D_Ref
        /// <summary>
        /// Solves 2θ + sin2θ = Q_C_p·sinφ for the auxiliary angle by Newton's method, then scales
        /// cosθ and sinθ.
        /// </summary>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double V, theta;

            double x = 0, y = 0;
            // projectPre supplies x and y, which the formulas below use as longitude and latitude
            // angles.
            projectPre(_coords, ref x, ref y);
            // Target of the iteration; y starts at φ and becomes the estimate of 2θ.
            V = Q_C_p * Math.Sin(y);
            // At most ten Newton steps, each subtracting f/f′ with f = y + sin y − V and f′ = 1 +
            // cos y.
            int i = 10;
            while (i > 0)
            {
                i--;
                // Example on Mollweide with φ = 30°: V = π/2, the first step moves y from 0.5236
                // to about 0.8168, and y settles near 0.8317 after a few steps.
                theta = (y + Math.Sin(y) - V) / (1 + Math.Cos(y));
                y -= theta;
                // Stops once a step falls below 1e-7; near y = ±π the derivative 1 + cos y goes to
                // zero and the steps shrink slowly.
                if (Math.Abs(theta) < 1e-07)
                    break;
            }
            // If all ten steps were used, y is replaced by ±π/2 from its sign; this value is
            // already θ, so it is not halved.
            if (i == 0)
            {
                if (y < 0)
                    y = -1.570796326794897;
                else
                    y = 1.570796326794897;
            }
            else
                y *= 0.5;
            double xout = Q_C_x * x * Math.Cos(y);
            // For the 30° example, yout ≈ 1.414214 · 0.40397 ≈ 0.571.
            double yout = Q_C_y * Math.Sin(y);

           
            projectPost(ref _coords, xout, yout);
        }
        #endregion

        #region Unproject3D_Ref
        /// <summary>
        /// Inverts the forward formulas directly, with no iteration.
        /// </summary>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double lon, lat;

            double x = 0, y = 0;
            unprojectPre(_coords, ref x, ref y);
            // Recovers θ from yout = Q_C_y·sinθ.
            lat = utAasin(y / Q_C_y);
            // Longitude from xout = Q_C_x·λ·cosθ, using θ before it is doubled.
            lon = (x / (Q_C_x * Math.Cos(lat)));
            // Forms 2θ so the next line can evaluate (2θ + sin2θ)/Q_C_p, which equals sinφ.
            lat += lat;
            lat = utAasin((lat + Math.Sin(lat)) / Q_C_p);
            

            unprojectPost(ref _coords, lon, lat);
        }
        #endregion

        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Returns this class's singleton; the Wagner IV class returns its own.
            return DRAROVEL_CSProjMollweide.MetaClass.Instance;
        }
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            #region static
            static MetaClass()
            {
                // Built once per type before its first use.
                fInstance = new MetaClass();
            }
            #endregion
            public MetaClass()
                : base()
            {

            }
            #region INSTANCE
            internal static readonly DRAROVEL_CSProjMollweide.MetaClass fInstance;

            /// <exclude/>
            public static DRAROVEL_CSProjMollweide.MetaClass Instance // Class instance
            {
                get { return fInstance; }
            }
            #endregion
            #region ActualType

            /// <summary>
            ///   Class handle.
            /// </summary>
            public override Type ActualType{
                get{
                    // Reports Mollweide, which Wagner IV overrides with its own type.
                    return typeof(DRAROVEL_CSProjMollweide);
                }
            }
            #endregion
            #region NEW
            public override Object @new(Int32 _epsg, String _wkt)
            {
                // The new instance gets p = π/2 coefficients from the constructor.
                return new DRAROVEL_CSProjMollweide(_epsg, _wkt);
            }
            #endregion
        }
    }


    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public partial class DRAROVEL_CSProjWagner_IV : DRAROVEL_CSProjMollweide
    {
        #region datumChanged
        /// <summary>
        /// Same window arguments as the Mollweide override, so it does not depend on p.
        /// </summary>
        protected internal override void datumChanged()
        {
            base.datumChanged();
            setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
        }
        #endregion

        /// <summary>
        /// Mollweide formulas for the bounding parallel p = pi/3.
        /// </summary>
        public DRAROVEL_CSProjWagner_IV(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            // The Mollweide constructor has already run setup(π/2) and datumChanged; this
            // overwrites the coefficients with p = π/3 and reruns datumChanged, and flags and
            // subtype are inherited unchanged.
            setup(Math.PI / 3);
            datumChanged();
        }

        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            // Built through the Wagner constructor, so the copy has p = π/3 coefficients.
            DRAROVEL_CSProjAbstract lres = new DRAROVEL_CSProjWagner_IV(EPSG, WKT);
            return lres;
        }

        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            // Without this override the inherited method would return the Mollweide meta object.
            return DRAROVEL_CSProjWagner_IV.MetaClass.Instance;
        }
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass  : DRAROVEL_CSProjMollweide.MetaClass
        {
            #region static
            static MetaClass()
            {
                // Its own singleton, separate from the Mollweide one that it hides.
                fInstance = new MetaClass();
            }
            #endregion
            public MetaClass()
                : base()
            {

            }
            #region INSTANCE
            internal static readonly DRAROVEL_CSProjWagner_IV.MetaClass fInstance;

            /// <exclude/>
            public static DRAROVEL_CSProjWagner_IV.MetaClass Instance // Class instance
            {
                get { return fInstance; }
            }
            #endregion
            #region ActualType

            /// <summary>
            ///   Class handle.
            /// </summary>
            public override Type ActualType{
                get{
                    // Reports Wagner IV, so factory users get the π/3 coefficients.
                    return typeof(DRAROVEL_CSProjWagner_IV);
                }
            }
            #endregion
            #region NEW
            public override Object @new(Int32 _epsg, String _wkt)
            {
                // Runs both constructors, ending with p = π/3 coefficients.
                return new DRAROVEL_CSProjWagner_IV(_epsg, _wkt);
            }
            #endregion
        }
    }
}
