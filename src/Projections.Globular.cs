/*
 * Forward-projects longitude and latitude with a family of spherical globular-style projections.
 * All of them share one formula in DRAROVEL_CSProjBaconGlobular and differ only in two flags. Each
 * subclass constructor runs the base constructor, then overwrites Q_bacn and Q_ortl and calls
 * datumChanged again, so the flag values that reach Project3D_Ref are the subclass's own.
 * Project3D_Ref takes lam and phi from projectPre, computes a horizontal value y and a vertical
 * value, and hands both to projectPost. Each class exposes a singleton MetaClass whose @new builds
 * instances from an EPSG code and WKT text.
 */
using System;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Implements the Bacon Old Globular projection algorithm.
    /// </summary>
    public class DRAROVEL_CSProjBaconGlobular : LorlaRel.NDK.DRAROVEL_CSProjAbstract
    {

        /// <summary>
        /// When true, latitude is remapped to HALF_PI * Sin(phi) before projecting; only the Bacon
        /// constructor leaves it true.
        /// </summary>
        protected bool Q_bacn;
        /// <summary>
        /// When true, longitudes more than HALF_PI from the central meridian use a separate outer
        /// formula; only the Ortelius constructor sets it.
        /// </summary>
        protected bool Q_ortl;

        protected internal override void datumChanged()
        {
            base.datumChanged();

        }

        public DRAROVEL_CSProjBaconGlobular(Int32 _epsg, String _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;

            // Marked not revertible; only the forward Project3D_Ref is overridden in these
            // classes.
            FIsRevertible = false;
            FIsEllipsoid = false;
            FIsSpheroid = true;

            FDescription = "";

            Q_bacn = true;
            Q_ortl = false;

            // P_es is set before datumChanged so that the recalculation sees a zero value,
            // consistent with the spheroid-only flags above.
            P_es = 0.0;

            datumChanged();
        }

        
        /// <summary>
        /// Rebuilds through the constructor from EPSG and WKT, so the copy's flags come from its
        /// constructor rather than from this instance.
        /// </summary>
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            return new DRAROVEL_CSProjBaconGlobular(EPSG, WKT);
        }

        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            Double x, y;
            Double lam = 0;
            Double phi = 0;

            projectPre(_coords, ref lam, ref phi);

            Double phi_mod;

            // Example: phi = π/6 gives Sin = 0.5, so phi_mod = π/4 ≈ 0.785; phi = ±π/2 maps to
            // ±π/2 unchanged.
            if (Q_bacn)
                phi_mod = (DRAROVEL_Utils.GIS_HALF_PI * Sin(phi));
            else
                phi_mod = phi;

            x = Abs(lam);

            // On or within 1E-7 of the central meridian y is forced to 0, which also keeps the
            // division by x in m away from zero.
            if (x > 1E-7)
            {
                // Outer branch example: for |lam| = π and phi = 0, y = Sqrt(π²/4 + 1E-7) + π − π/2
                // ≈ π. The 1E-7 keeps the root argument positive when |phi| equals HALF_PI. It
                // uses phi, which equals phi_mod here because the Ortelius constructor clears
                // Q_bacn.
                if ((Q_ortl) && (x > DRAROVEL_Utils.GIS_HALF_PI))
                {
                    y = Sqrt((DRAROVEL_Utils.GIS_HALF_PI * DRAROVEL_Utils.GIS_HALF_PI) - (phi * phi) + 1E-7) + x - DRAROVEL_Utils.GIS_HALF_PI;
                }
                else
                {
                    // m = (HALF_PI²/x + x)/2 is never below HALF_PI for positive x, so m² −
                    // phi_mod² stays non-negative while |phi_mod| ≤ HALF_PI. Example: x = π/2 and
                    // phi_mod = 0 give m = π/2 and y = π/2; with phi_mod = π/2 the root is 0 and y
                    // = 0.
                    Double m = 0.5 * (((DRAROVEL_Utils.GIS_HALF_PI * DRAROVEL_Utils.GIS_HALF_PI) / (x)) + (x));

                    y = x - m + ((Double)(Sqrt(m * m - phi_mod * phi_mod)));
                }
                // The formulas work on |lam|; restoring the sign mirrors the western side of the
                // map onto the eastern side.
                if (lam < 0)
                    y = -y;
            }
            else
                y = 0;

            // y is passed as the first value and phi_mod as the second, so the vertical coordinate
            // is the latitude itself, remapped only in the Bacon case.
            projectPost(ref _coords, y, phi_mod);
        }

        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjBaconGlobular.MetaClass.fInstance;
        }

        /// <summary>
        /// Meta-class for DRAROVEL_CSProjBaconGlobular.
        /// </summary>
        public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Shared singleton returned by both GetMetaClass and Instance.
            /// </summary>
            internal static readonly DRAROVEL_CSProjBaconGlobular.MetaClass
                                                          fInstance =  new DRAROVEL_CSProjBaconGlobular.MetaClass();
            /// <summary>
            ///   Create instance representaive to this class.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            ///   Access to this instance of the MetaClass.
            /// </summary>
            public static DRAROVEL_CSProjBaconGlobular.MetaClass Instance
            {
                get
                {
                    {
                        return fInstance;
                    }
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjBaconGlobular);
                }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                // Factory used through the meta-class to build an instance without naming the
                // concrete type.
                return new DRAROVEL_CSProjBaconGlobular(_epsg, _wkt);
            }
        } // MetaClass
    }

    /// <summary>
    /// Implements the Apian Globular I projection algorithm.
    /// </summary>
    public class DRAROVEL_CSProjApianGlobular_I : LorlaRel.NDK.DRAROVEL_CSProjBaconGlobular
    {

        protected internal override void datumChanged()
        {
            base.datumChanged();

        }

        /// <summary>
        /// The base constructor runs first, sets Q_bacn true and calls datumChanged; this body then
        /// overrides the flags and calls datumChanged again.
        /// </summary>
        public DRAROVEL_CSProjApianGlobular_I(Int32 _epsg, String _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;

            FIsRevertible = false;
            FIsEllipsoid = false;
            FIsSpheroid = true;

            FDescription = "";

            // Both flags false: plain latitude and the circular-arc formula for every longitude.
            Q_bacn = false;
            Q_ortl = false;

            P_es = 0.0;

            datumChanged();
        }

        
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            return new DRAROVEL_CSProjApianGlobular_I(EPSG, WKT);
        }

        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjApianGlobular_I.MetaClass.fInstance;
        }

        /// <summary>
        /// Meta-class for DRAROVEL_CSProjApianGlobular_I.
        /// </summary>
        public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjBaconGlobular.MetaClass
        {
            internal static readonly DRAROVEL_CSProjApianGlobular_I.MetaClass
                                                          fInstance =  new DRAROVEL_CSProjApianGlobular_I.MetaClass();
            /// <summary>
            ///   Create instance representaive to this class.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            ///   Access to this instance of the MetaClass.
            /// </summary>
            public static DRAROVEL_CSProjApianGlobular_I.MetaClass Instance
            {
                get
                {
                    {
                        return fInstance;
                    }
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjApianGlobular_I);
                }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjApianGlobular_I(_epsg, _wkt);
            }
        } // MetaClass
    }

    /// <summary>
    /// Implements the Ortelius Oval projection algorithm.
    /// </summary>
    public class DRAROVEL_CSProjOrteliusOval : LorlaRel.NDK.DRAROVEL_CSProjBaconGlobular
    {

        protected internal override void datumChanged()
        {
            base.datumChanged();

        }

        public DRAROVEL_CSProjOrteliusOval(Int32 _epsg, String _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;

            FIsRevertible = false;
            FIsEllipsoid = false;
            FIsSpheroid = true;

            FDescription = "";

            // Latitude is not remapped; only the outer-longitude branch is enabled.
            Q_bacn = false;
            Q_ortl = true;

            P_es = 0.0;

            datumChanged();
        }

        
        public override LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            return new DRAROVEL_CSProjOrteliusOval(EPSG, WKT);
        }

        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_CSProjOrteliusOval.MetaClass.fInstance;
        }

        /// <summary>
        /// Meta-class for DRAROVEL_CSProjOrteliusOval.
        /// </summary>
        public new class MetaClass : LorlaRel.NDK.DRAROVEL_CSProjBaconGlobular.MetaClass
        {
            internal static readonly DRAROVEL_CSProjOrteliusOval.MetaClass
                                                          fInstance =  new DRAROVEL_CSProjOrteliusOval.MetaClass();
            /// <summary>
            ///   Create instance representaive to this class.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            ///   Access to this instance of the MetaClass.
            /// </summary>
            public static DRAROVEL_CSProjOrteliusOval.MetaClass Instance
            {
                get
                {
                    {
                        return fInstance;
                    }
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjOrteliusOval);
                }
            }

            /// <inheritdoc/>
            public override object @new(Int32 _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjOrteliusOval(_epsg, _wkt);
            }
        } // MetaClass
    }
}
