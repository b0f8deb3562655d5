#if !NEW_RAD_GIS
namespace LorlaRel.NDK
{
    using System ;
    using RTL = LorlaRel.RTL ;

    /// <summary>
    ///   Pixel layer which aggregates a layers, but treats
    //    them as a one big (pixel) layer.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_CompoundLayerPixel : DRAROVEL_CompoundLayerAbstract
    {

        #region public

        //======================== exposition region ==================================

        /// <summary>
        ///   Locate a pixel value of the shape and
        ///   mapped color as ARGB.
        /// </summary>
        /// <param name="_ptg">
        ///   point of search
        /// </param>
        /// <param name="_rgbMapped">
        ///   if not null will be filled with mapped color value
        /// </param>
        /// <param name="_nativesVals">
        ///   if not null array of native band value,
        ///   else up to 3 bands will be read
        /// </param>
        /// <param name="_transparency">
        ///   if not null transparency information
        /// </param>
        /// <returns>
        ///   false if point was not found
        /// </returns>
        public bool Locate(DRAROVEL_Point _ptg, ref DRAROVEL_RGBTriple _rgbMapped, ref double[] _nativesVals,
                           ref bool _transparency)
        {
            return false;
        }


        /// <summary>
        ///   Get metadata information of the type.
        /// </summary>
        /// <returns>
        ///   Metaclass.
        /// </returns>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass() {
          return DRAROVEL_CompoundLayerPixel.MetaClass.Instance;
        }

        /// <summary>
        ///   Constructor.
        /// </summary>
        public DRAROVEL_CompoundLayerPixel()
        : base()
        { }
    #endregion public

        #region public static

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public new class MetaClass : DRAROVEL_CompoundLayerAbstract.MetaClass {
            static internal DRAROVEL_CompoundLayerPixel.MetaClass fInstance = new DRAROVEL_CompoundLayerPixel.MetaClass();
            static public new DRAROVEL_CompoundLayerPixel.MetaClass Instance { get { return fInstance; } }
          public override System.Type ActualType { get { return typeof( DRAROVEL_CompoundLayerPixel ); } }
          public override object @new() { return new DRAROVEL_CompoundLayerPixel(); }
    }
        #endregion public static
    }
}
#endif
