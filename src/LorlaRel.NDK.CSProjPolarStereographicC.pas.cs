/*
 * Sets up a polar stereographic projection on top of DRAROVEL_CSProjStereographic, where a
 * standard parallel is given instead of a latitude of origin and its sign picks the pole.
 * datumChanged forces the latitude of origin to ±π/2 and sets Q_mf to 1 before the base
 * datumChanged runs. It then sets validity limits for the chosen hemisphere. Projecting and
 * unprojecting are not overridden here, so the inherited methods do the work.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    ///   Class providing a specialized projection for polar aspect.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_CSProjPolarStereographic_C : global::LorlaRel.NDK.DRAROVEL_CSProjStereographic
    {
        /// <inheritdoc/>
        protected override internal void datumChanged()
        {
            // A negative standard parallel selects the south pole; zero or positive selects the
            // north pole. Any earlier latitude of origin is overwritten.
            if (FParameters.StandardParallel_1 < 0)
            {
                FParameters.LatitudeOfOrigin = -System.Math.PI / 2;
            }
            else
            {
                FParameters.LatitudeOfOrigin = System.Math.PI / 2;
            }
            // Assigned before base.datumChanged so that call sees this value together with the
            // polar origin.
            Q_mf = 1;

            base.datumChanged();

            // The limits depend on the hemisphere; the two calls differ only in the last pair,
            // which is mirrored in sign.
            if (FParameters.LatitudeOfOrigin > 0)
            {
                this.setValidity(FParameters.CentralMeridian,
                    3.141418120664594, -3.141418120664594, 3.141418120664594,
                    0, 3.141418120664594, -1.0470230182713982, 1.570621793869697);
            }
            else
            {
                this.setValidity(FParameters.CentralMeridian,
                    3.141418120664594, -3.141418120664594, 3.141418120664594,
                    0, 3.141418120664594, -1.570621793869697, 1.0470230182713982);
            }
        }

        /// <summary>
        /// Create a new instance of polar stereographic projection class.
        /// </summary>
        /// <param name="_epsg">
        /// EPSG value
        /// </param>
        /// <param name="_wkt">
        /// WKT value
        /// </param>
        public DRAROVEL_CSProjPolarStereographic_C(int _epsg,
                                               string _wkt
                                               )
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal;
            FParametersSet = (DRAROVEL_CSProjParameter.gppCentralMeridian |
                              DRAROVEL_CSProjParameter.gppFalseEasting |
                              DRAROVEL_CSProjParameter.gppFalseNorthing |
                              DRAROVEL_CSProjParameter.gppStandardParallel_1);
            FIsRevertible  = true;
            FIsEllipsoid   = true;
            FIsSpheroid    = false;
            FDescription   = ("");
            // The preset origin and a scale factor of 1 are in place when datumChanged runs; the
            // scale factor is not part of FParametersSet.
            FParameters.LatitudeOfOrigin = System.Math.PI / 2;
            FParameters.ScaleFactor = 1;

            datumChanged();
        }

        /// <inheritdoc/>
        public override global::LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT alone; no other state of this instance is
            // passed on.
            global::LorlaRel.NDK.DRAROVEL_CSProjAbstract result = new global::LorlaRel.NDK.DRAROVEL_CSProjPolarStereographic_C(this.EPSG, this.WKT);
            return result;
        }

        /// <inheritdoc/>
        public override global::LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return global::LorlaRel.NDK.DRAROVEL_CSProjPolarStereographic_C.MetaClass.Instance;
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : global::LorlaRel.NDK.DRAROVEL_CSProjStereographic.MetaClass
        {
            internal static readonly global::LorlaRel.NDK.DRAROVEL_CSProjPolarStereographic_C.MetaClass fInstance;

            static MetaClass()
            {
                fInstance = new global::LorlaRel.NDK.DRAROVEL_CSProjPolarStereographic_C.MetaClass();
            }

            public MetaClass()
            {
            }

            public static global::LorlaRel.NDK.DRAROVEL_CSProjPolarStereographic_C.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            public override global::System.Type ActualType
            {
                get
                {
                    return typeof(global::LorlaRel.NDK.DRAROVEL_CSProjPolarStereographic_C);
                }
            }

            public override object @new(int _epsg, string _wkt)
            {
                return new global::LorlaRel.NDK.DRAROVEL_CSProjPolarStereographic_C(_epsg, _wkt);
            }
        }
    }
}
