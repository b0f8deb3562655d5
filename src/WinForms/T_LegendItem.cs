/*
 * Builds and paints one legend row, which is a small sample picture of a layer's style followed by
 * a text label. Update checks the layer's zoom and scale limits, rebuilds the parent legend's
 * shared metafile viewer through Reset, loads the layer's parameters into one of that viewer's
 * four vector layers, draws it and copies the picture into this item's own metafile, then measures
 * the row height. Draw later paints that stored picture and the label on the parent's shared
 * canvas. Each Update overwrites the shared viewer's shapes and parameters before copying the
 * picture out.
 */
using System;
using System.Linq;

using System.Drawing;
using LorlaRel.NDK;


namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// One legend row tied to a parent legend layer. The constructor fills the descriptor fields
    /// and runs Update at once, so Height and the stored sample are ready right after construction.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,
                                          CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class T_LegendItem
    {
        /// <summary>
        /// Owning legend layer, which gives access to the source layer (pLayer.pLayer) and to the
        /// legend control (pLayer.pParent) whose viewer and canvas are shared.
        /// </summary>
        private T_LegendLayer pLayer;
        /// <summary>
        /// Index into the source layer's ParamsList for vector layers, or into the pixel layer's
        /// AltitudeMapZones for grids.
        /// </summary>
        private int dwParamsIdx;
        /// <summary>
        /// Render index passed to LegendInfo. When it is 0, no render-specific legend is fetched.
        /// </summary>
        private int dwRender;
        /// <summary>
        /// Chart position. When it is 0, charts are switched off for the sample. Otherwise it picks
        /// both the chart legend segment and where the "+" goes in the render chart string.
        /// </summary>
        private int dwChart;
        /// <summary>
        /// Sample kind, which selects the viewer layer and how sizes are clamped: 1 is marker, 2 is
        /// line, 3 is area, 4 is grid and 5 is labels only. The value 0 also changes the scale test
        /// in Update.
        /// </summary>
        private int dwType;
        /// <summary>
        /// Private copy of the rendered sample. It is created lazily in Update and is reassigned on
        /// every Update.
        /// </summary>
        private DRAROVEL_Metafile oMetafile;
        private String sLegend;
        /// <summary>
        /// Row height in pixels. It stays 0 when the item is outside its zoom or scale range.
        /// </summary>
        private int iHeight;

        public T_LegendItem(
               T_LegendLayer _parent,
               int _paramsidx,
               int _render,
               int _chart,
               int _type
                            )
        {
            pLayer = _parent;
            dwParamsIdx = _paramsidx;
            dwRender = _render;
            dwChart = _chart;
            dwType = _type;

            Update();
        }

        /// <summary>
        /// Recomputes the sample picture, legend text and row height. The shared viewer is reset
        /// before any early return, so it is rebuilt even when the item turns out to be hidden.
        /// </summary>
        public void Update() {
            this.Reset();

            // The height is cleared first, so each early return below leaves a zero-height
            // (hidden) row.
            iHeight = 0;

            DRAROVEL_LayerAbstract layer = pLayer.Layer;
            DRAROVEL_ParamsSection prm;

            if (layer == null) return;

            // For a non-zero type, the item's own params section must pass both the viewer zoom
            // range and the legend scale range. For type 0, only the layer-wide params are tested,
            // and only against scale.
            if (dwType != 0)
            {
                // The cast is unchecked, so dwParamsIdx must point at a DRAROVEL_ParamsSection.
                prm = layer.ParamsList[dwParamsIdx] as DRAROVEL_ParamsSection;
                // test scale
                double scale;
                scale = layer.Viewer.ZoomEx;
                // A zoom outside the [MinZoom, MaxZoom] range hides the item.
                if (scale < prm.MinZoom || scale > prm.MaxZoom) return;

                scale = pLayer.pParent.dScale;
                if (scale < prm.MinScale || scale > prm.MaxScale) return;

                sLegend = prm.Legend;
            }
            else
            {
                // Type 0 uses the layer-wide Params, and sLegend is not taken from it here.
                prm = pLayer.pLayer.Params;
                    
                // test scale
                double scale;
                scale = pLayer.pParent.dScale;
                if (scale < prm.MinScale || scale > prm.MaxScale) return;
            }
          
            if ( oMetafile == null ) oMetafile = new DRAROVEL_Metafile();

            DRAROVEL_LayerVector lyr = null;
            DRAROVEL_ParamsSectionVector pars = null;

            // lyr and pars are only out-values here. updateMetafile picks the viewer layer and
            // fills the metafile.
            updateMetafile(ref lyr, ref pars);

            if (oMetafile != null) iHeight = oMetafile.Height;

            DRAROVEL_ControlLegend pprnt = pLayer.pParent;
            DRAROVEL_GDI canvas = pprnt.oCanvas ;
            // The subtitle font and charset must match Draw, so the measured text height equals
            // the painted one.
            canvas.Font.Assign(pprnt.FontSubtitle );
            canvas.Font.Color = pprnt.FontSubtitleColor;

            if (pLayer.Layer != null)
                canvas.Font.GdiCharset = pLayer.Layer.GdiCharSet;
            bool released = false;

            // When the shared canvas has no device yet, it is bound temporarily to a Graphics of
            // the legend control. The returned flag goes to ReleaseCanvas, so only this temporary
            // binding is undone.
            if (!canvas.AssignedCanvasEx )
              released = canvas.AssignCanvas(pprnt.CreateGraphics(), pprnt.ClientRectangle);
            
            try {
                // The row is as tall as the taller of the picture and the text, plus 1. For
                // example, a 16 px picture and 14 px text give 17.
                iHeight = LorlaRel.RTL.__Global.Max(iHeight, canvas.TextHeight(sLegend)) + 1;
            } finally {
                canvas.ReleaseCanvas( released );
            }
        }
        
        /// <summary>
        /// Paints the row at (_x, _y). The sample and the text are each centred vertically within
        /// iHeight, and all output is limited to _clip.
        /// </summary>
        public void Draw( int _x, int _y, System.Drawing.Rectangle _clip )
        {
            System.Drawing.Rectangle rect = System.Drawing.Rectangle.Empty,
                                rect2 = System.Drawing.Rectangle.Empty;
            DRAROVEL_ControlLegend pprnt = pLayer.pParent;
            DRAROVEL_GDI canvas = pprnt.oCanvas ;
            canvas.Font.Assign(pprnt.FontSubtitle );
            canvas.Font.Color = pprnt.FontSubtitleColor;
            if (pLayer.Layer != null)
                   canvas.Font.GdiCharset = pLayer.Layer.GdiCharSet;
            
            int x = _x;
            if ( oMetafile != null )
            {

                // Centres the picture vertically, using integer division. For example, iHeight 17
                // and picture height 12 give an offset of 2.
                int y = _y + ( iHeight - oMetafile.Height ) / 2 ;

                // Saves the current clip box in rect so the finally block can restore it after the
                // temporary _clip.
                canvas.GetClipBox( ref rect );
                try {
                  canvas.SetClipRect( _clip );
                  // When GetClipBox reports 1 for the new clip, the sample is skipped. The finally
                  // block still restores the old clip, but the label is not drawn either, because
                  // the method returns.
                  if (canvas.GetClipBox(ref rect2) == 1)
                  return;
                    canvas.Lock();
                    try {
                        // draw sample
                        if (pprnt.bDeviceDC)
                        {
                            canvas.Print(x, y, oMetafile.Metafile);
                            
                        }
                        else
                         {
                             canvas.Draw(x, y, oMetafile,
                                  pLayer.pParent.BackColor);
                         }
                    } finally {
                        canvas.Unlock();
                    }
                } finally {
                  canvas.SetClipRect( rect );
                }

                // The label starts after the picture width plus the legend spacing. Without a
                // metafile, it starts at _x.
                x = x + oMetafile.Width + pprnt.getSpacingPX();
            }

            // Text is centred on the height that Update already measured. For example, iHeight 17
            // and text 14 give an offset of 1.
            int y1 = _y + ( iHeight - canvas.TextHeight( sLegend ) ) / 2 ;

            canvas.Font.Assign(pprnt.oFontSubtitle );
            canvas.Font.Color = pprnt.oFontSubtitleColor;
            if (pLayer.Layer != null)
                canvas.Font.GdiCharset = pLayer.Layer.GdiCharSet;
            canvas.SetClipRect( _clip );
            // A clear brush keeps the background behind the text transparent. The solid style is
            // restored afterwards for later users of the shared canvas.
            canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear ;
            canvas.TextOut(x, y1, sLegend);
            canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid ;
        }

        /// <summary>
        ///   Get element height.
        /// </summary>
        public int Height {
            get {
                return iHeight;
            }
        }

         /// <summary>
         /// Recreates the legend viewer at the legend's pixel size and reshapes the sample geometry
         /// of viewer items 1 to 3. Item 1 gets a diagonal line from (-w,-h) to (w,h), item 2 a
         /// closed triangle, and item 3 a closed rectangle spanning the full ±width/±height box.
         /// </summary>
         private void Reset()
        {
            DRAROVEL_ControlLegend pprnt = pLayer.pParent;
            int width = pprnt.getWidthPX();
            int height = pprnt.getHeightPX();

            pprnt.createViewerWMF(width, height);
            // Copies the DPI from the main canvas, so font sizes in the sample match the text
            // drawn beside it.
            pprnt.oViewerWMF.Canvas.Font.PixelsPerInch =
              pprnt.oCanvas.Font.PixelsPerInch;
            DRAROVEL_LayerVector lv = pprnt.oViewerWMF.Items[1] as DRAROVEL_LayerVector ;
            DRAROVEL_Shape shp = lv.GetShape(1);
            shp.Reset();
            // Each shape is locked for extent while its points are replaced and unlocked
            // afterwards, so the extent is updated once per shape.
            shp.Lock(DRAROVEL_Lock.gisLockExtent);
            shp.AddPart();
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                           -width, -height));
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                            width,  height));
            shp.Unlock();

            lv = pprnt.oViewerWMF.Items[2] as DRAROVEL_LayerVector ;
            shp = lv.GetShape(1);
            shp.Reset();
            shp.Lock(DRAROVEL_Lock.gisLockExtent);
            shp.AddPart();
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                           -width, -height));
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                            width,  height));
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                            width, -height));
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                           -width, -height));
            shp.Unlock();

            lv = pprnt.oViewerWMF.Items[3] as DRAROVEL_LayerVector ;
            shp = lv.GetShape(1);
            shp.Reset();
            shp.Lock(DRAROVEL_Lock.gisLockExtent);
            shp.AddPart();
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                           -width, -height));
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                           -width,  height));
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                            width,  height));
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                            width, -height));
            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(
                                           -width, -height));
            shp.Unlock();

            // zoom to full extent 
            pprnt.oViewerWMF.FullExtent();
            // After fitting the full extent, the view is centred on the origin and the zoom is
            // scaled up by the factor shown, before each sample is drawn.
            pprnt.oViewerWMF.CenterPtg = LorlaRel.NDK.__Global.GisPoint(0,0);
            pprnt.oViewerWMF.Zoom = pprnt.oViewerWMF.Zoom * 20000;
        }

    /// <summary>
    /// Fills the chosen viewer layer's params from the source vector layer's params section. It
    /// lifts all query, zoom and scale limits and clears the labels, so the sample always renders.
    /// It then adjusts sizes by dwType and sets sLegend for the render and chart cases.
    /// </summary>
    private void updateMetafileAsLayer(
        DRAROVEL_LayerVector _lv,
        ref DRAROVEL_ParamsSectionVector _pars
        )
    {
        int i;
        int lvl;

        // minsize is a negative pixel value, two pixels less than the legend height. For example,
        // a height of 20 gives -18. The "< minsize" tests below cap the magnitude of the negative
        // sizes.
        int minsize = -( pLayer.pParent.getHeightPX() - 2 );

        _lv.Params.Assign( pLayer.pLayer.ParamsList[dwParamsIdx] as DRAROVEL_ParamsSection );
        _lv.Params.Query = "";
        _lv.Params.MinZoom = 0;
        _lv.Params.MinScale = 0;
        _lv.Params.MaxZoom = 1.7e308;
        _lv.Params.MaxScale = 1.7e308;
        _lv.Params.Labels.Field = "";
        _lv.Params.Labels.Value = "";
        _lv.Params.Labels.Allocator = false;

        if (dwRender != 0)
        {
          // A temporary params copy is filled by LegendInfo for render dwRender, copied back into
          // the layer and then freed. The freed reference is written back to _pars.
          _pars = new DRAROVEL_ParamsSectionVector();
          _pars.Assign(_lv.Params);
          _lv.LegendInfo(dwRender, _pars);
          _lv.Params.Assign(_pars);
          object obj = _pars;
          __Global.FreeObject(ref obj);
          _pars = (DRAROVEL_ParamsSectionVector)obj;
          sLegend = _lv.Params.Legend;
        }

        if (dwChart != 0)
        {
          lvl = 0;
          String section = _lv.Params.Chart.Legend;
          // Without a render, the label is the dwChart-th (counted from 0) segment of the chart
          // legend, split at the separator character. For example, "A:B:C" with dwChart 1 gives
          // "B". When dwChart is past the last separator, the label is the last segment.
          if (dwRender == 0)
          {
            // Get valid chart name
            sLegend = "";
            int len = section != null ? section.Length : 0;
            for (i = 1; i <= len; i++)
            {
              if (section[i - 1]=='\u003a')
              {
                if (lvl == dwChart) break;
                else
                {
                  sLegend = "";
                  lvl++;
                }
              }
              else
              {
                sLegend += new String(section[i - 1], 1);
              }
            }
          }
          section = "";
          // Builds eight "1:" entries and puts "+" before entry dwChart-1. For example, dwChart 3
          // gives "1:+1:1:1:1:1:1:1:". Pie charts also get "+0:" appended.
          for (i = 1; i <= 8; i++)
          {
            if (dwChart - 1 == i)
              section = section + "+";

            section = section + "1:";
          }

          _lv.Params.Marker.Size = 0;

          if (_lv.Params.Chart.Style ==
                        DRAROVEL_ChartStyle.gisChartStylePie)
          {
            _lv.Params.Render.Chart = section + "+0:";
          }
          else
          {
            _lv.Params.Render.Chart = section;
          }

          // big enough
          if (_lv.Params.Chart.Size == unchecked((int)(0xf0000001)))
            _lv.Params.Chart.Size = minsize;
        }
        else
        {
          _lv.Params.Chart.Size = 0;
        }

        if (dwType == 1)
        {
          // The marker size is converted from twips to pixels and negated. For example, if the
          // result is -25 and minsize is -18, it is clamped to -18.
          _lv.Params.Marker.Size =
            -pLayer.pParent.GIS_Viewer.TwipsToPixels(
                             _lv.Params.Marker.Size);
          if (_lv.Params.Marker.Size < minsize)
            _lv.Params.Marker.Size = minsize;
        }
        else if (dwType == 2)
        {
          _lv.Params.Line.Width =
            -pLayer.pParent.GIS_Viewer.TwipsToPixels(
                       _lv.Params.Line.Width);

          // Line width is capped at two thirds of minsize and the outline at one third. For
          // example, with minsize -18 these are -12 and -6.
          if (_lv.Params.Line.Width < minsize * 2 / 3)
            _lv.Params.Line.Width = minsize * 2 / 3;

          _lv.Params.Line.OutlineWidth =
            -pLayer.pParent.GIS_Viewer.TwipsToPixels(
                       _lv.Params.Line.OutlineWidth);

          if (_lv.Params.Line.OutlineWidth < minsize / 3)
            _lv.Params.Line.OutlineWidth = minsize / 3;
        }
        else if (dwType == 3)
        {
          _lv.Params.Area.OutlineWidth =
            -pLayer.pParent.GIS_Viewer.TwipsToPixels(
                       _lv.Params.Area.OutlineWidth);

          if (_lv.Params.Area.OutlineWidth < minsize / 3)
            _lv.Params.Area.OutlineWidth = minsize / 3;
        }
        else if (dwType == 5)
        {
          // Type 5 shows only a label. All geometry and chart sizes are zeroed, the label is
          // centred, and curved labels become single-line without a pattern or outline.
          DRAROVEL_ParamsSectionVector pars = _lv.Params;
          pars.Line.Width = 0;
          pars.Line.OutlineWidth = 0;

          pars.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear ;
          pars.Area.OutlineWidth = 0;
          pars.Marker.Size = 0;
          pars.Marker.OutlineWidth = 0;
          pars.Chart.Size = 0;

          pars.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
          if (pars.Labels.Alignment == DRAROVEL_LabelAlignment.gisLabelAlignmentCurved)
          {
            pars.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentSingle;
            pars.Labels.Pattern = DRAROVEL_BrushStyle.gisBsClear;
            pars.Labels.OutlineWidth = 0;
          }
          pars.Labels.Value = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TEXT_DEFAULTLABEL);

          // The label font is resized to fit the legend's pixel height.
          float size = pLayer.pParent.oCanvas.AdjustFontSize(_lv.Params.Labels.Font.Size, pLayer.pParent.getHeightPX());
          _lv.Params.Labels.AssignSizeToFont(size);
        }
    }

    /// <summary>
    /// Fills the viewer layer from the pixel layer's params and lifts all limits. Colour and legend
    /// text come from the altitude zone string at dwParamsIdx.
    /// </summary>
    private void updateMetafileAsGrid(
        DRAROVEL_LayerVector _lv
        )
    {
      _lv.Params.Assign(pLayer.pLayer.Params);
      _lv.Params.Query = "";
      _lv.Params.MinZoom = 0;
      _lv.Params.MinScale = 0;
      _lv.Params.MaxZoom = 1.7e308;
      _lv.Params.MaxScale = 1.7e308;
      _lv.Params.Labels.Field = "";
      _lv.Params.Labels.Value = "";
      _lv.Params.Labels.Allocator = false;

      // The cast is unchecked. updateMetafile calls this method only when the source is a
      // DRAROVEL_LayerPixel.
      String limts = (pLayer.pLayer as DRAROVEL_LayerPixel).Params.Pixel.AltitudeMapZones[dwParamsIdx];

      DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer();
      try
      {
        tkn.ExecuteEx(limts);

        // The zone string is tokenized. Token 2, when present, sets the area colour, falling back
        // to the given default. Token 3, when present, becomes the legend text, and otherwise the
        // text is empty.
        if (tkn.Result.Count > 2)
          _lv.Params.Area.Color = __Global.ParamColor(tkn.Result[2], LorlaRel.NDK.__Global.ConvertColor(0xffffff));
        if (tkn.Result.Count > 3)
          sLegend = tkn.Result[3];
        else
          sLegend = "";
      }
      finally
      {
        // The tokenizer is freed even when tokenizing throws.
        object obj = tkn;
        __Global.FreeObject( ref obj );
        tkn = (DRAROVEL_Tokenizer)obj;
      }
      return;
    }

       /// <summary>
       /// Activates exactly one of the shared viewer's four layers, fills its params from the
       /// source layer, draws the viewer and copies the result into oMetafile. oMetafile must be
       /// non-null before the call.
       /// </summary>
       private void updateMetafile(
            ref DRAROVEL_LayerVector lv,
            ref DRAROVEL_ParamsSectionVector pars
          )
    {
         #region -> Code

            // All four layers are deactivated first, so only the one selected below appears in the
            // picture.
            lv = pLayer.pParent.oViewerWMF.Items[0] as DRAROVEL_LayerVector ;
            lv.Active = false;
            lv = pLayer.pParent.oViewerWMF.Items[1] as DRAROVEL_LayerVector ;
            lv.Active = false;
            lv = pLayer.pParent.oViewerWMF.Items[2] as DRAROVEL_LayerVector ;
            lv.Active = false;
            lv = pLayer.pParent.oViewerWMF.Items[3] as DRAROVEL_LayerVector ;
            lv.Active = false;

            // Types 0 and 4 use item 3 (the rectangle), types 1 and 5 and any unknown value use
            // item 0, type 2 uses item 1 (the line) and type 3 uses item 2 (the triangle).
            switch ( dwType )
            {
               case 0:
                  lv = pLayer.pParent.oViewerWMF.Items[3] as DRAROVEL_LayerVector ;
                  break;

               // marker
               case 1:
                  lv = pLayer.pParent.oViewerWMF.Items[0] as DRAROVEL_LayerVector ;
                  break;

             // line
               case 2:
                  lv = pLayer.pParent.oViewerWMF.Items[1] as DRAROVEL_LayerVector ;
                  break;

                  // polygon
               case 3:
                  lv = pLayer.pParent.oViewerWMF.Items[2] as DRAROVEL_LayerVector ;
                  break;

                // grid
               case 4:
                  lv = pLayer.pParent.oViewerWMF.Items[3] as DRAROVEL_LayerVector ;
                  break;

               case 5:
                  lv = pLayer.pParent.oViewerWMF.Items[0] as DRAROVEL_LayerVector ;
                  break;

               // default to marker
               default:
                  lv = pLayer.pParent.oViewerWMF.Items[0] as DRAROVEL_LayerVector ;
                  break;
            }
            lv.Active = true;

            // Vector layers go through updateMetafileAsLayer, and grid pixel layers through
            // updateMetafileAsGrid. For any other layer kind, the chosen viewer layer keeps its
            // existing params.
            if (pLayer.pLayer is DRAROVEL_LayerVector )
                updateMetafileAsLayer(lv, ref pars);
            else if ((pLayer.pLayer is DRAROVEL_LayerPixel )&&
              ((pLayer.pLayer as DRAROVEL_LayerPixel).IsGridImage)
              )
             updateMetafileAsGrid(lv);

            pLayer.pParent.oViewerWMF.Canvas.Font.PixelsPerInch =
              pLayer.pParent.oCanvas.Font.PixelsPerInch;
            // A transparent background lets the sample show whatever is behind it when Draw paints
            // it.
            pLayer.pParent.oViewerWMF.BackColor = System.Drawing.Color.Transparent;

            // make a 'picture'
            pLayer.pParent.oViewerWMF.Draw();
            // The viewer's metafile is shared and overwritten by the next item, so its contents
            // are copied into this item's own oMetafile.
            oMetafile.Assign(pLayer.pParent.oViewerWMF.Metafile  );
            #endregion -> Code
       }
   }
}
