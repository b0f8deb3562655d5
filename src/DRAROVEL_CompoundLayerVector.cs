#if !NEW_RAD_GIS
namespace LorlaRel.NDK
{
    using System  ;
    using System.Linq  ;
    using RTL = LorlaRel.RTL  ;

        /// <summary>
        ///   Vector layer which aggregates a layers, but treats
        //    them as a one big (vector) layer, including edition and drawing.
        /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_CompoundLayerVector : DRAROVEL_CompoundLayerAbstract
    {

        #region public

        //======================== exposition region ==================================

        // Locate the nearest shape against specified point.
        // param _ptg location.
        // param _prec distance threshold.
        // param _uid if -1 then consider all shapes; otherwise returns
        //          shapes with UID greater than _uid.
        // param _dist distance from a point to the closest shape .
        // param _part part number, or 0.
        // param _proj the closes location in projected coordinates.
        // param _visible if True, then only a visible layers are taken
        //                into account, otherwise also invisible layers.
        // return shape closest to the specified point.
        public DRAROVEL_ShapeAbstract LocateEx(DRAROVEL_Point _ptg, double _prec, int _uid, ref double _dist,
                                           ref int _part, ref DRAROVEL_Point _proj, bool _visible)
        {
            int lp ;
            double err                 = 0 ;
            int plr                    = 0 ;
            DRAROVEL_ShapeAbstract shp     = null;
            double best                = 1.7e+308 ;
            DRAROVEL_ShapeAbstract result  = null ;
            DRAROVEL_Point pn              = default(DRAROVEL_Point);

            for ( lp = ( SubLayers.Count - 1 ) ; lp >= 0 ; lp-- )
            {
                if ((SubLayers[lp] as DRAROVEL_LayerAbstract).Active)
                {
                    try
                    {
                        if (SubLayers[lp] is DRAROVEL_LayerVector)
                        {
                            DRAROVEL_LayerVector lv = (DRAROVEL_LayerVector)SubLayers[lp];
                            shp = lv.LocateEx(_ptg, _prec, -1, ref err, ref plr, ref pn, _visible);
                        }
                        else if (SubLayers[lp] is DRAROVEL_CompoundLayerVector)
                        {
                            DRAROVEL_CompoundLayerVector compound = (DRAROVEL_CompoundLayerVector)SubLayers[lp];
                            shp = compound.LocateEx(_ptg, _prec, 
                                -1, ref err, ref plr, ref pn, _visible);
                        }
                        else
                        {
                            shp = null;
                        }

                        if (shp != null)
                        {
                            if (err <= best)
                            {
                                result = shp;
                                best = err;
                                _dist = err;
                                _part = plr;
                                _proj = pn;
                            }
                        }
                    }
                    catch (System.Exception )
                    {}
                }
            }

            return result;
        }


        /// <summary>
        ///   Get metadata information of the type.
        /// </summary>
        /// <returns>
        ///   Metaclass.
        /// </returns>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass() {
          return DRAROVEL_CompoundLayerVector.MetaClass.Instance;
        }


        /// <summary>
        ///   Constructor.
        /// </summary>
        public DRAROVEL_CompoundLayerVector()
            : base()
        { }

    #endregion public

        #region public static

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public new class MetaClass : DRAROVEL_CompoundLayerAbstract.MetaClass {
            static internal DRAROVEL_CompoundLayerVector.MetaClass fInstance = new DRAROVEL_CompoundLayerVector.MetaClass();
            static public new DRAROVEL_CompoundLayerVector.MetaClass Instance { get { return fInstance; } }
          public override System.Type ActualType { get { return typeof( DRAROVEL_CompoundLayerVector ); } }
          public override object @new() { return new DRAROVEL_CompoundLayerVector(); }
    }
        #endregion public static
    }
}
#endif
