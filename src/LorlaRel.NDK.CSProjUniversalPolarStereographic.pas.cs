/*
 * Sets up universal polar stereographic parameters on top of DRAROVEL_CSProjStereographic; only
 * the latitude of origin can be chosen, and its sign picks the pole. The constructor stores
 * central meridian, scale factor and false origin, then reruns datumChanged. datumChanged snaps
 * the latitude of origin to ±π/2 before the base datumChanged derives its constants, then sets
 * hemisphere-dependent validity limits. Projection itself is not overridden here.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    ///   Class providing a specialized projection for polar aspect.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public partial class DRAROVEL_CSProjUniversalPolarStereographic : global::LorlaRel.NDK.DRAROVEL_CSProjStereographic
    {
        /// <inheritdoc/>
        protected override internal void datumChanged()
        {
            // Any negative latitude becomes the south pole and zero or positive becomes the north
            // pole; for example −0.3 gives −π/2.
            if (FParameters.LatitudeOfOrigin < 0)
            {
                FParameters.LatitudeOfOrigin = -System.Math.PI / 2;
            }
            else
            {
                FParameters.LatitudeOfOrigin = System.Math.PI / 2;
            }

            // Runs after the snap, so the base computations see an exact pole.
            base.datumChanged();

            // Limits depend on the hemisphere; the two calls differ only in the last pair,
            // mirrored in sign.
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
        /// The hemisphere follows the latitude of origin; scale factor 0.994 and false origin
        /// 2000000, 2000000 are fixed by the UPS system.
        /// </summary>
        public DRAROVEL_CSProjUniversalPolarStereographic(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            // Only the latitude of origin is listed as settable; the values below are written
            // again on every construction.
            FParametersSet = global::LorlaRel.NDK.DRAROVEL_CSProjParameter.gppLatitudeOfOrigin;
            FParameters.CentralMeridian = 0;
            FParameters.ScaleFactor     = 0.994;
            FParameters.FalseEasting    = 2000000;
            FParameters.FalseNorthing   = 2000000;
            // Called after those values are stored so that the derived constants use them.
            datumChanged();
        }

        /// <inheritdoc/>
        public override global::LorlaRel.NDK.DRAROVEL_CSProjAbstract CreateCopy()
        {
            // The copy is rebuilt from EPSG and WKT alone; no other state of this instance is
            // passed on.
            global::LorlaRel.NDK.DRAROVEL_CSProjAbstract result = new global::LorlaRel.NDK.DRAROVEL_CSProjUniversalPolarStereographic(this.EPSG, this.WKT);
            return result;
        }

        /// <inheritdoc/>
        public override global::LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return global::LorlaRel.NDK.DRAROVEL_CSProjUniversalPolarStereographic.MetaClass.Instance;
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        public new class MetaClass : global::LorlaRel.NDK.DRAROVEL_CSProjStereographic.MetaClass
        {
            internal static readonly global::LorlaRel.NDK.DRAROVEL_CSProjUniversalPolarStereographic.MetaClass fInstance;

            static MetaClass()
            {
                fInstance = new global::LorlaRel.NDK.DRAROVEL_CSProjUniversalPolarStereographic.MetaClass();
            }

            public MetaClass()
            {
            }

            public static global::LorlaRel.NDK.DRAROVEL_CSProjUniversalPolarStereographic.MetaClass Instance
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
                    return typeof(global::LorlaRel.NDK.DRAROVEL_CSProjUniversalPolarStereographic);
                }
            }

            public override object @new(int _epsg, string _wkt)
            {
                return new global::LorlaRel.NDK.DRAROVEL_CSProjUniversalPolarStereographic(_epsg, _wkt);
            }
        }
    }
}
