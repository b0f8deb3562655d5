#if !NEW_RAD_GIS
namespace LorlaRel.NDK
{
    using System ;
    using System.Linq ;
    using RTL = LorlaRel.RTL ;

    /// <summary>
    ///   Abstract class layer.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///   CompoundLayer is a special type of layer designed to be server as a wrapper around a sublayers
    ///   of any type. The idea behind that abstract compound class is to perform operations on all sublayers.
    ///   </para>
    /// </remarks>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_CompoundLayerAbstract : DRAROVEL_LayerAbstract
    {
        #region protected

        // Perform internal structure initialization.
        // Should not be called explicit.
        protected internal override void setUp()
        {
            base.setUp();
            FFileInfo = "Compound Layer" ;
        }

        // Perform internal structure initialization.
        // Should not be called explicit.
        protected internal override void setUp2()
        {
            base.setUp2();

            View3D.Mode = DRAROVEL_3DLayerType.gis3DLayerTypeOff ;
        }

        // Set reference Viewer
        // param _value Viewer reference.
        protected override void setViewer(DRAROVEL_Viewer _value)
        {
            int lp ;
            base.setViewer(_value);
            for ( lp = 0 ; lp <= SubLayers.Count - 1 ; lp++ )
                (SubLayers[lp] as DRAROVEL_LayerAbstract).Viewer = _value ;
        }

        // Routine for LayersCount property
        protected int getLayersCount()
        {
            int result;
            result = SubLayers.Count;
            return result;
        }

        // Routine for properties Get
        // param _idx index of subtype layer
        protected DRAROVEL_LayerAbstract getLayer(int _idx)
        {
            DRAROVEL_LayerAbstract result;
            if ((_idx >= 0) && (_idx < SubLayers.Count))
                result = SubLayers[_idx] as DRAROVEL_LayerAbstract;
            else result = null;
            return result;
        }

        // Destroy the instance.
        protected override void doDestroy()
        {
            base.doDestroy();
        }

        protected override String getFileCopyrights()
        {
            int lp ;
            string str;
            if (!Active)
                return String.Empty ;
            str = "";
            for (lp = 0; lp < SubLayers.Count; lp++)
            {
                DRAROVEL_LayerAbstract layer = SubLayers[lp] as DRAROVEL_LayerAbstract;
                if (!layer.Active)
                    continue;

                if (String.IsNullOrEmpty(layer.FileCopyrights))
                    continue;

                if (!String.IsNullOrEmpty(str))
                    str = str + RTL.__Global.CRLF ;

                str = str + layer.Caption + " - " + layer.FileCopyrights;
            }
            return str ;
        }

        #endregion

        #region private

        // Check if a sublayer should be drawn in the current visible extent.
        // Invisible sublayers may be put into dormant state.
        private bool CheckVisibility(DRAROVEL_LayerAbstract _layer)
        {
            bool result;
            result = _layer.Active &&
                     !__Global.GisIsNoWorld(_layer.ProjectedExtent) &&
                     __Global.GisIsCommonExtent(_layer.ProjectedExtent, Viewer.VisibleExtent);
            if (!result && (_layer.DormantMode != DRAROVEL_LayerDormantMode.Off))
                _layer.Dormant();
            return result;
        }

        #endregion

        #region public

        ////========================== exposition region ===============================

        public DRAROVEL_CompoundLayerAbstract()
            : base()
        {
            ParamsList.SetUp(new DRAROVEL_ParamsSection());

            SubLayers      = new DRAROVEL_ObjectList(false);

            Path = "";

            Name = "";

            FIsModified    = false;
        }

        // Draw layer and call PaintEvent on Viewer
        public override void Paint()
        {
            DRAROVEL_PaintLayerEventArgs args;
            if (FOnPaintLayer != null)
            {
                args = new DRAROVEL_PaintLayerEventArgs(this);
                try
                {
                    FOnPaintLayer(Viewer, args);
                }
                finally
                {
                    object obj = args;
                    __Global.FreeObject(ref obj);
                    args = (DRAROVEL_PaintLayerEventArgs)obj;
                }
            }
            else
                Draw();
        }

        // Draw layer to Viewer's canvas.
        /// <returns>
        ///   <c>true</c> if async thread should continue,
        ///   <c>false</c> to stop.
        /// </returns>
        public override bool Draw()
        {
            DRAROVEL_LayerAbstract layer;
            int lp;
            int trans;
            bool bResult;

            if (Viewer.Zoom <= 0d)
                return false;

            if ( Viewer.IsEmpty )
                return false ;

            bResult = true;
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
            {
                layer = SubLayers[lp] as DRAROVEL_LayerAbstract;

                if (CheckVisibility(layer))
                {
                    if ((Viewer.InIncrementalPaint && layer.IncrementalPaint) || !Viewer.InIncrementalPaint)
                    {
                        trans = Viewer.LockTransparent(layer.Transparency, layer.Addition);
                        try
                        {
                            layer.Paint();
                            if (!layer.LabelsOnTop)
                            {
                                layer.PaintChart();
                                layer.PaintLabel();
                            }
                        }
                        catch (System.Exception )
                        {

                        }
                        finally
                        {
                            Viewer.UnlockTransparent(trans);
                        }
                    }
                }

                if (HourglassShake())
                    return bResult;
            }
            return bResult;
        }


        // Draw editing points layer to Viewer's canvas.
        public override void DrawEditingPoints()
        {
            int lp;
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
                (SubLayers[lp] as DRAROVEL_LayerAbstract).DrawEditingPoints();
        }

        // Perform actual drawing of Label for all shapes to Viewer's canvas.
        public override void PaintLabel()
        {
            int lp;
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
                (SubLayers[lp] as DRAROVEL_LayerAbstract).PaintLabel();
        }

        // Draw labels to Viewer's canvas. Should be called
        // after Draw call.
        /// <returns>
        ///   <c>true</c> if async thread should continue,
        ///   <c>false</c> to stop.
        /// </returns>
        public override bool DrawLabel()
        {
            int lp;
            bool bResult;

            bResult = false;
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
                bResult = (SubLayers[lp] as DRAROVEL_LayerAbstract).DrawLabel();
            return bResult;
        }

        //Perform actual drawing of Charts for all shapes to Viewer's canvas.
        public override void PaintChart()
        {
            int lp;
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
                (SubLayers[lp] as DRAROVEL_LayerAbstract).PaintChart();
        }

        // Walk all shapes and draw User Defined Charts.
        // Should be called after Draw call.
        /// <returns>
        ///   <c>true</c> if async thread should continue,
        ///   <c>false</c> to stop.
        /// </returns>
        public override bool DrawChart()
        {
            int lp;
            bool bResult;

            bResult = false;
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
                bResult = (SubLayers[lp] as DRAROVEL_LayerAbstract).DrawChart();
            return bResult;
        }

        // Remove any unsaved changes in vector layer or cached
        // pixels in raster layer. Does not remove permanent changes saved
        // at the disk. Pixel layers might restart transform preparation.
        public override void RevertAll()
        {
            int lp;
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
                (SubLayers[lp] as DRAROVEL_LayerAbstract).RevertAll();
        }

        // Recalculate layer extent.
        public override void RecalcExtent()
        {
            int lp;
            DRAROVEL_Extent layerExtent;

            if (!Active) return;

            layerExtent = __Global.GisNoWorld();
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
            {
                (SubLayers[lp] as DRAROVEL_LayerAbstract).RecalcProjectedExtent();

                if (__Global.GisIsNoWorld((SubLayers[lp] as DRAROVEL_LayerAbstract).ProjectedExtent))
                    continue;

                layerExtent = __Global.GisMaxExtent(layerExtent, (SubLayers[lp] as DRAROVEL_LayerAbstract).ProjectedExtent);
            }

            FExtent = layerExtent;
        }

        // Recalculate external projection extent.
        public override void RecalcProjectedExtent()
        {
            int lp;
            DRAROVEL_Extent rpj;

            if (!Active)
                return;

            rpj = __Global.GisNoWorld();
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
            {
                (SubLayers[lp] as DRAROVEL_LayerAbstract).RecalcProjectedExtent();

                if (__Global.GisIsNoWorld((SubLayers[lp] as DRAROVEL_LayerAbstract).ProjectedExtent))
                    continue;

                rpj = __Global.GisMaxExtent(rpj, (SubLayers[lp] as DRAROVEL_LayerAbstract).ProjectedExtent);
            }

            FProjectedExtent = rpj;
        }

        /// Add new subtype layer to the internal list. Do not call it directly.
        // param _layer new subtype layer
        // exception EGIS_Error raises if the same name already extits in .subLayers
        public void Add(DRAROVEL_LayerAbstract _layer)
        {
            if (!Active)
                return;

            _layer.Viewer = Viewer;
            _layer.ParentLayer = this;
            if (!_layer.IsOpened)
                _layer.Open();
            if (__Global.IsStringEmpty(_layer.Caption))
                _layer.Caption = _layer.Name;

            if (Get(_layer.Name) != null)
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYEREXIST), _layer.Name, 0);

            SubLayers.Add(_layer);
            RecalcExtent();

            _layer.ReadConfig();

            if (_layer.IsPersistent)
                FIsModified = true;
        }

        /// <summary>
        ///   Get sub layer with specific name from layers list.
        /// </summary>
        /// <param name="_name">
        ///   layer name
        /// </param>
        /// <returns>
        ///   null if layer not found else layer
        /// </returns>
        public DRAROVEL_LayerAbstract Get(String _name)
        {
            int lp;
            DRAROVEL_LayerAbstract result;
            result = null;
            for (lp = 0; lp <= SubLayers.Count - 1; lp++)
                if (RTL.__Global.CompareText((SubLayers[lp] as DRAROVEL_LayerAbstract).Name, _name) == 0)
                {
                    result = SubLayers[lp] as DRAROVEL_LayerAbstract;
                    return result ;
                }
            return result ;
        }

        /// <summary>
        ///   Number of sublayers.
        /// </summary>
        public int LayersCount
        {
            get { return getLayersCount(); }
        }

        /// <summary>
        ///   Sublayer at given index or null if index is out of range.
        /// </summary>
        /// <param name="_idx">
        ///   index of sublayer
        /// </param>
        [System.Runtime.CompilerServices.IndexerName("Layer")]
        public DRAROVEL_LayerAbstract this[int _idx]
        {
            get { return getLayer(_idx); }
        }

        ////==========================END=============================================
        #endregion

        #region public static

        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass() {
          return DRAROVEL_CompoundLayerAbstract.MetaClass.Instance;
        }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public new class MetaClass : DRAROVEL_LayerAbstract.MetaClass {
            static internal DRAROVEL_CompoundLayerAbstract.MetaClass fInstance = new DRAROVEL_CompoundLayerAbstract.MetaClass();
            static public new DRAROVEL_CompoundLayerAbstract.MetaClass Instance { get { return fInstance; } }
          public override System.Type ActualType { get { return typeof( DRAROVEL_CompoundLayerAbstract ); } }
          public override object @new() { return new DRAROVEL_CompoundLayerAbstract(); }
    }
        #endregion
    }
}
#endif
