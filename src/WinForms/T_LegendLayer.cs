/*
 * Builds, paints and hit-tests one layer's entry in a legend control, and holds that entry's
 * legend rows and a child entry for each sublayer. Update rebuilds the rows from the layer's
 * parameter sections, or from altitude zones for grid images. It creates the child entries only
 * once and recomputes the heights. Draw paints the header (background, expand image, active image,
 * caption), then the rows and then each child, recording iSubXMin and iSubYMin on the way. Test
 * walks the same layout from those recorded positions and passes any hit to doAction, which
 * toggles expansion or activity or sets the selection. All shared state, including the canvas,
 * images, options, selection fields and continueRec, lives on pParent.
 */
using System.Windows;
using System.Drawing;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// One node of the legend tree: a layer's header row, its T_LegendItem rows in oList and its
    /// child entries in subList.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class T_LegendLayer
    {
        /// <summary>
        /// Owning legend control; every drawing, option check and selection change goes through it,
        /// so it must be non-null from construction on.
        /// </summary>
        internal DRAROVEL_ControlLegend pParent;
        /// <summary>
        /// Layer given at construction; the Layer property looks it up again in the viewer on each
        /// read.
        /// </summary>
        internal DRAROVEL_LayerAbstract pLayer;
        /// <summary>
        /// Parent entry's resolved layer, taken in the constructor; null for a top-level entry.
        /// doAction turns it on when this child is switched on.
        /// </summary>
        internal DRAROVEL_LayerAbstract pParentLayer;
        /// <summary>
        /// Parent entry, walked upward by isSubLayerOf.
        /// </summary>
        internal T_LegendLayer pParentItem;
        /// <summary>
        /// Header height: the larger of image height and caption text height, plus 1, set in
        /// Update.
        /// </summary>
        internal int iHeightMin;
        /// <summary>
        /// Full height. Update sets it to header plus rows plus expanded children plus 4, and Draw
        /// overwrites it with updateMaxHeight.
        /// </summary>
        internal int iHeightMax;
        /// <summary>
        /// Header plus row heights, taken before children and padding are added.
        /// </summary>
        internal int iYMin;
        /// <summary>
        /// Sum of the expanded children's HeightMax from the last Update; zero while this layer is
        /// collapsed.
        /// </summary>
        internal int iSubHeightMax;
        /// <summary>
        /// Left edge where Draw started this entry; the parent's Test passes it back as this
        /// child's x.
        /// </summary>
        internal int iSubXMin;
        /// <summary>
        /// Y where Draw began painting children; Test starts child hit-testing from this value.
        /// </summary>
        internal int iSubYMin;
        /// <summary>
        /// T_LegendItem rows built by Update; cleared and refilled on each rebuild.
        /// </summary>
        internal DRAROVEL_List oList;
        /// <summary>
        /// Child T_LegendLayer entries, one per sublayer, created once and kept across rebuilds.
        /// </summary>
        internal DRAROVEL_List subList;
        /// <summary>
        /// Caption text from the control's getLayerCaption, measured in Update and drawn in Draw.
        /// </summary>
        internal string sLegend;
        /// <summary>
        /// Layer name captured at construction; getSubListItemByName matches against it.
        /// </summary>
        internal string sName;
        /// <summary>
        /// Set once children exist, so a later Update with clearing does not add them a second
        /// time.
        /// </summary>
        internal bool bHasSubItems;

      /// <summary>
      /// Returns pLayer only if it can still be found, else null. It compares each top-level viewer
      /// item by reference, then that item's SubLayers, then asks a project item's Get. If nothing
      /// matched it asks the hierarchy manager for a group layer by name. The outer loop condition
      /// stops at the first non-null result.
      /// </summary>
      protected  DRAROVEL_LayerAbstract getLayer()
        {
            int i;                                                              // loop index
            DRAROVEL_LayerAbstract result = default(DRAROVEL_LayerAbstract);            // result

            result = null;

            if (pLayer == null)
                return result;

            if (pParent == null)
                return result;

            if (pParent.pGISViewer == null)
                return result;

            // viewer layers
            for (i = 0; (i < pParent.pGISViewer.Items.Count) && (result == null); i++)
            {
                // Reference comparison, so a different layer object with the same name does not
                // match here.
                if (pParent.pGISViewer.Items[i] == pLayer)
                {
                    result = pLayer;
                    break;
                }

                // The as-cast assumes every viewer item is a DRAROVEL_LayerAbstract.
                var sl = (pParent.pGISViewer.Items[i] as DRAROVEL_LayerAbstract).SubLayers;
                // The break inside the inner loop leaves only that loop; the outer loop's result
                // == null test ends the scan.
                if (sl != null)
                {
                    for (int j = 0; j < sl.Count; j++)
                    {
                        if (sl[j] == pLayer)
                        {
                            result = sl[j] as DRAROVEL_LayerAbstract; break;
                        }
                    }
                }

                // project subitems
                if (pParent.pGISViewer.Items[i] as DRAROVEL_LayerProject != null)
                {
                    // The project's own Get does the lookup; a non-null answer leaves this loop.
                    for (int j = 0; j < (pParent.pGISViewer.Items[i] as DRAROVEL_LayerProject).Items.Count; j++)
                    {
                        result = (pParent.pGISViewer.Items[i] as DRAROVEL_LayerProject).Get(pLayer);

                        if (result != null)
                            break;
                    }
                }
            }

            if (result == null)
            {  //   hiearchy layers
                // Reached only when no viewer item matched; the hierarchy lookup uses the layer's
                // name, not the reference.
                if ( pParent.oHierarchyMgr != null )
                        result = pParent.oHierarchyMgr.getGroupLayer(pLayer.Name);
            }

            return result;
        }

        /// <summary>
        /// Frees every row through FreeObject before emptying oList; Update calls this at the start
        /// of a rebuild.
        /// </summary>
        protected  void clearList()
        {
            T_LegendItem itm;                                                   // item
            int i;                                                              // loop index

            for (i = 0; i < oList.Count; i++)
            {
                itm = oList[i] as T_LegendItem;
                object obj = itm;
                LorlaRel.NDK.__Global.FreeObject(ref obj);
                itm = (T_LegendItem)obj;
            }
            oList.Clear();
        }

        /// <summary>
        /// Frees every child entry through FreeObject, then empties subList.
        /// </summary>
        protected  void clearSubList()
        {
            T_LegendLayer itm;                                                  // item
            int i;                                                              // loop index

            for (i = 0; i < subList.Count; i++)
            {
                itm = subList[i] as T_LegendLayer;
                object obj = itm;
                LorlaRel.NDK.__Global.FreeObject(ref obj);
                itm = (T_LegendLayer)obj;
            }
            subList.Clear();
        }

        /// <summary>
        /// Applies a hit to _itm, which is either this entry or one of its children. Expand wins
        /// over check and check wins over select, so at most one action runs even when several
        /// flags are true. Returns true only if an action ran. Expand toggles Collapsed and calls
        /// updateLayers to recompute the layout. Check toggles Active and raises
        /// pOnLayerActiveChange. Both need their option enabled and a resolvable layer.
        /// </summary>
        protected bool doAction(T_LegendLayer _itm, bool _check, bool _expand, bool _select)
        {
            bool result = default(bool);                                        // result

            result = false;
            if (_expand)
            {
                if (pParent.isOption(DRAROVEL_ControlLegendOptions.gisControlLegendAllowExpand) && (_itm.Layer != null))
                {
                    // Toggling Collapsed changes the heights, so updateLayers must follow to
                    // recompute them before the next paint.
                    _itm.Layer.Collapsed = !_itm.Layer.Collapsed;
                    pParent.GIS_Layer = _itm.Layer;
                    pParent.selectedItem = _itm;
                    pParent.selectedLastItem = _itm;
                    result = true;
                    pParent.updateLayers();
                }
            }
            else if (_check)
            {
                if (pParent.isOption(DRAROVEL_ControlLegendOptions.gisControlLegendAllowActive) && (_itm.Layer != null))
                {
                    _itm.Layer.Active = !_itm.Layer.Active;
                    // setActive pushes the new state down to every descendant entry's layer.
                    _itm.setActive(_itm.Layer.Active);
                    // The parent layer is only switched on here, never off: activating a child
                    // activates its parent.
                    if (_itm.pParentLayer != null && _itm.Layer.Active)
                    {
                        _itm.pParentLayer.Active = _itm.Layer.Active;
                    }
                    result = true;
                    pParent.GIS_Layer = _itm.Layer;
                    pParent.selectedItem = _itm;
                    pParent.selectedLastItem = _itm;
                    // The sender is this entry even when _itm is a child.
                    if (pParent.pOnLayerActiveChange != null)
                        pParent.pOnLayerActiveChange(this,
                                                   new DRAROVEL_LayerEventArgs(_itm.Layer));

                    pParent.gisUpdate();
                }
            }
            else
            {
                // Select needs no option; with no resolvable layer it still moves the selection
                // but leaves GIS_Layer as it was.
                if (_select)
                {
                    if (_itm.Layer != null)
                    {
                        pParent.GIS_Layer = _itm.Layer;
                    }
                    pParent.selectedItem = _itm;
                    pParent.selectedLastItem = _itm;
                    result = true;
                }
            }

            // Runs whether or not an action happened, and records whether the selected entry is a
            // child (it has a parent layer).
            if (pParent.isOption(DRAROVEL_ControlLegendOptions.gisControlLegendAllowMove))
            {
                pParent.isSelected = true;
                pParent.selectedIsSubLayer = (_itm.pParentLayer != null);
            }

            return result;
        }

        /// <summary>
        /// Links the entry into the tree and calls Update at once. Update constructs the child
        /// entries, each of which runs its own Update, so the whole subtree is built and measured
        /// here. pParentLayer goes through the parent's Layer lookup, so it is null if that layer
        /// cannot be found.
        /// </summary>
        public T_LegendLayer(DRAROVEL_ControlLegend _parent, T_LegendLayer _parentItem,
                             DRAROVEL_LayerAbstract _layer)
        {
            pParent = _parent;
            pParentItem = _parentItem;
            if (_parentItem != null)
                pParentLayer = _parentItem.Layer;
            pLayer = _layer;
            // With a null layer sName stays null and no name lookup will match it.
            if (_layer != null)
                sName = _layer.Name;
            oList = new DRAROVEL_List();
            subList = new DRAROVEL_List();
            bHasSubItems = false;
            Update();
        }

        /// <summary>
        /// With _clearItems true, rebuilds the caption, the rows and, on first use, the children.
        /// With false, it only re-measures the header and recomputes the heights from the existing
        /// rows and children. It is called with no argument in the constructor and in updateLayers,
        /// so those always rebuild.
        /// </summary>
        public void Update(bool _clearItems = true)
        {
            int i;
            int height;
            DRAROVEL_ParamsSection prms;
            DRAROVEL_ParamsSectionVector prms_vec;
            DRAROVEL_ShapeType shp;
            DRAROVEL_Tokenizer tkn;
            bool dynamicBmp;
            if (_clearItems)
            {
              clearList();
              // Caption comes from the control so any naming rules there apply before it is
              // measured below.
              sLegend = pParent.getLayerCaption(pLayer);
              if (pLayer is DRAROVEL_LayerVector)
              {
                // The section index i is given to each row so the row can refer back to its
                // parameter section.
                for (i = 0; i < pLayer.ParamsList.Count; i++)
                {
                  prms = (pLayer.ParamsList[i]);
                  // Non-vector sections in a vector layer still get one row with all-zero indices.
                  if (prms is DRAROVEL_ParamsSectionVector)
                  {
                    prms_vec = (DRAROVEL_ParamsSectionVector)(prms);
                    // Invisible sections add no rows at all.
                    if (prms_vec.Visible)
                    {
                      shp = (pLayer as DRAROVEL_LayerVector).SupportedShapes;
                      // Bits 4 or 8 of SupportedShapes enable marker rows, 16 line rows and 32
                      // area rows. Chart and label rows are not gated by shape bits.
                      if (((4 & (int)(shp)) != 0) || ((8 & (int)(shp)) != 0))
                        if (prms_vec.Marker.ShowLegend)
                          addListItemMarker(i, prms_vec);
                      if ((16 & (int)(shp)) != 0)
                        if (prms_vec.Line.ShowLegend)
                          addListItemLine(i, prms_vec);
                      if ((32 & (int)(shp)) != 0)
                        if (prms_vec.Area.ShowLegend)
                          addListItemArea(i, prms_vec);
                      if (prms_vec.Chart.ShowLegend)
                        addListItemChart(i, prms_vec, prms_vec);
                      if (prms_vec.Labels.ShowLegend)
                        addListItemLabel(i, prms_vec);
                    }
                  }
                  else
                    oList.Add(new T_LegendItem(this, i, 0, 0, 0));
                }
                // The same child-creation block appears in all three branches. bHasSubItems makes
                // it run once per entry lifetime.
                if ((pLayer.SubLayers != null) && !bHasSubItems && (pParent.canShowSubLayers()))
                {
                  for (i = 0; i < pLayer.SubLayers.Count; i++)
                  {
                    subList.Add(new T_LegendLayer(pParent, this,
                                                    pLayer.SubLayers[i] as
                                                        DRAROVEL_LayerAbstract));
                  }
                  bHasSubItems = true;
                }
              }
              else if (pLayer is DRAROVEL_LayerPixel)
              {
                // Only grid images produce rows; other pixel layers get just their children.
                if ((pLayer as DRAROVEL_LayerPixel).IsGridImage)
                {
                  prms = (pLayer as DRAROVEL_LayerPixel).Params;
                  if (prms.Visible)
                  {
                    DRAROVEL_ParamsPixel pxl = (prms as DRAROVEL_ParamsSectionPixel).Pixel;
                    // The tokenizer is freed in finally even if ExecuteEx throws part way through
                    // the zones.
                    tkn = new DRAROVEL_Tokenizer();
                    try
                    {
                      for (i = 0; i < pxl.AltitudeMapZones.Count; i++)
                      {
                        tkn.ExecuteEx(pxl.AltitudeMapZones[i]);
                        // A zone whose text splits into fewer than four tokens gets no row; the
                        // row index is the zone index i.
                        if (tkn.Result.Count >= 4)
                          oList.Add(new T_LegendItem(this, i, 0, 0, 0));
                      }
                    }
                    finally
                    {
                      object obj = tkn;
                      LorlaRel.NDK.__Global.FreeObject(ref obj);
                      tkn = (DRAROVEL_Tokenizer)obj;
                    }
                  }
                }
                if ((pLayer.SubLayers != null) && !bHasSubItems && (pParent.canShowSubLayers()))
                {
                  for (i = 0; i < pLayer.SubLayers.Count; i++)
                  {
                    subList.Add(new T_LegendLayer(pParent, this,
                                                    pLayer.SubLayers[i] as
                                                        DRAROVEL_LayerAbstract));
                  }
                  bHasSubItems = true;
                }
              }
              else
              {
                if ((pLayer.SubLayers != null) && !bHasSubItems && (pParent.canShowSubLayers()))
                {
                  for (i = 0; i < pLayer.SubLayers.Count; i++)
                  {
                    subList.Add(new T_LegendLayer(pParent, this,
                                                    pLayer.SubLayers[i] as
                                                        DRAROVEL_LayerAbstract));
                  }
                  bHasSubItems = true;
                }
              }
            }
            // The title font is set on the shared canvas before measuring, so TextHeight matches
            // the font Draw uses for the caption.
            pParent.oCanvas.Font.Assign(pParent.FontTitle);
            pParent.oCanvas.Font.Color = pParent.FontTitleColor;
            if (Layer != null)
              pParent.oCanvas.Font.GdiCharset = Layer.GdiCharSet;
            dynamicBmp = false;
            // When the canvas has no device attached, it is bound to the control's Graphics just
            // for measuring. dynamicBmp records that and goes to ReleaseCanvas in finally.
            if (!pParent.oCanvas.AssignedCanvasEx)
              dynamicBmp = pParent.oCanvas.AssignCanvas(pParent.CreateGraphics(),
                                                        pParent.ClientRectangle);
            try
            {
              // Example: image height 16 and caption height 14 give max 16, plus 1, so iHeightMin
              // is 17.
              iHeightMin = LorlaRel.RTL.__Global.Max(pParent.oImages.ImageSize.Height,
                                                     pParent.oCanvas.TextHeight(sLegend)) +
                           1;
            }
            finally
            {
              pParent.oCanvas.ReleaseCanvas(dynamicBmp);
            }
            // Example: header 17 with two rows of 18 gives 53, so iYMin is 53. With expanded
            // children summing to 40, iHeightMax is 53 + 40 + 4 = 97.
            iHeightMax = iHeightMin;
            height = 0;
            for (i = 0; i < oList.Count; i++)
            {
              iHeightMax += (oList[i] as T_LegendItem).Height;
            }
            iYMin = iHeightMax;
            // Children count only while this layer is expanded. Their HeightMax comes from their
            // own latest Update; updateLayers updates children first so these values are fresh.
            if ((pLayer != null) && !pLayer.Collapsed)
            {
              for (i = 0; i < subList.Count; i++)
              {
                height += (subList[i] as T_LegendLayer).HeightMax;
              }
            }
            iHeightMax += height;
            iHeightMax += 4;
            iSubHeightMax = height;
        }

        /// <summary>
        /// Paints this entry at _rect.Top + _y, clipped to _rect, and restores the previous clip in
        /// finally. The order is background, expand image, active image, caption, then (if
        /// expanded) rows and children. Children are drawn into a narrower rectangle that starts 13
        /// pixels to the right. With pParent.bDeviceDC set, background and images are skipped and
        /// inactive children are left out.
        /// </summary>
        public void Draw(System.Drawing.Rectangle _rect, int _y, bool _transparent = false)
        {
            int i;
            int counter;
            int x1, y1, x2, y2;
            int y;
            System.Drawing.Rectangle rect = default(System.Drawing.Rectangle);
            System.Drawing.Rectangle subRect;
            T_LegendItem itm;
            T_LegendLayer item;
            System.Drawing.Rectangle savedRect = default(System.Drawing.Rectangle);

            // The clip in force on entry is saved here and put back at the end of finally.
            pParent.oCanvas.GetClipBoxEx(ref savedRect);
            try
            {
                pParent.oCanvas.SetClip(_rect);
                // Highlighted when the selected layer is this entry's layer, or when the last
                // selected entry's layer is the layer of this entry or one of its ancestors.
                if ((pParent.GIS_Layer != null)
                    && ((pParent.GIS_Layer == pLayer) || isSubLayerOf(pParent.selectedLastItem)))
                  pParent.oCanvas.Brush.Color = pParent.ColorSelected;
                else
                  pParent.oCanvas.Brush.Color = pParent.BackColor;
                // Recomputed on each paint from the current collapse states; a collapsed entry
                // yields just iHeightMin.
                iHeightMax = updateMaxHeight();
                // fill background
                if ((Layer != null)
                    && !Layer.Collapsed)
                  rect = LorlaRel.NDK.__Global.MakeRect(_rect.Left, _rect.Top + _y,
                                                       _rect.Right,
                                                       _rect.Top + _y + iHeightMax);
                else
                  rect = LorlaRel.NDK.__Global.MakeRect(_rect.Left, _rect.Top + _y,
                                                       _rect.Right,
                                                       _rect.Top + _y + iHeightMin);
                // Transparent painting and device contexts skip the background fill and frame.
                if (!_transparent && !pParent.bDeviceDC)
                {
                  pParent.oCanvas.FillRect(rect);
                  // The frame marks only the exact selected layer, not descendants highlighted
                  // through isSubLayerOf.
                  if ((pParent.GIS_Layer == pLayer)
                      && (pParent.oCanvas.Brush.Color == pParent.ColorSelected))
                  {
                    System.Drawing.Color savedColor = default(System.Drawing.Color);
                    // frame selected element
                    savedColor = pParent.oCanvas.Brush.Color;
                    try
                    {
                      pParent.oCanvas.Brush.Color = pParent.ColorSelectedFrame;
                      pParent.oCanvas.FrameRect(rect);
                    }
                    finally
                    {
                      pParent.oCanvas.Brush.Color = savedColor;
                    }
                  }
                }
                pParent.oCanvas.SetTextAlign(DRAROVEL_GdiTextAlign.gisGdiTaLeft);
                if (_transparent || pParent.bDeviceDC)
                  pParent.oCanvas.SetBkMode(DRAROVEL_GdiBlendMode.gisGdiBmTransparent);
                else
                  pParent.oCanvas.SetBkMode(DRAROVEL_GdiBlendMode.gisGdiBmOpaque);
                x1 = rect.Left;
                y1 = rect.Top + 1;
                y = y1;
                counter = 0;
                iSubXMin = x1;
                if (!pParent.bDeviceDC)
                {
                  if (pParent.isOption(DRAROVEL_ControlLegendOptions.gisControlLegendAllowExpand))
                  {
                    bool cond = default(bool);

                    // Lock and Unlock bracket each image draw, with Unlock in finally.
                    pParent.oCanvas.Lock();
                    try
                    {
                      // The expand image appears only when there are rows or children to show. x1
                      // still moves by one image width, so captions line up. Index 3 is drawn when
                      // expanded and 2 when collapsed.
                      cond = (oList.Count > 0) || (subList.Count > 0);
                      if (cond)
                      {
                        if ((Layer != null) && !Layer.Collapsed)
                          pParent.oCanvas.Draw(x1, y, pParent.oImages, 3);
                        else
                          pParent.oCanvas.Draw(x1, y, pParent.oImages, 2);
                      }
                    }
                    finally
                    {
                      pParent.oCanvas.Unlock();
                    }
                    x1 += pParent.iImageWidth;
                    counter++;
                  }
                  x1 += 1;
                  // Centres the image in the header. Example: iHeightMin 17 and image 16 give (17
                  // - 16) / 2 = 0 in integer division, so y equals y1.
                  y = y1 + ((iHeightMin - pParent.iImageHeight) / 2);
                  // Image index 0 when the layer is active, 1 otherwise.
                  if (pParent.isOption(DRAROVEL_ControlLegendOptions.gisControlLegendAllowActive))
                  {
                    pParent.oCanvas.Lock();
                    try
                    {
                      if ((Layer != null) && Layer.Active)
                        pParent.oCanvas.Draw(x1, y, pParent.oImages, 0);
                      else
                        pParent.oCanvas.Draw(x1, y, pParent.oImages, 1);
                    }
                    finally
                    {
                      pParent.oCanvas.Unlock();
                    }
                    x1 += pParent.iImageWidth;
                    counter++;
                  }
                  x1 += pParent.getSpacingPX();
                }
                pParent.oCanvas.Font.Assign(pParent.FontTitle);
                pParent.oCanvas.Font.Color = pParent.FontTitleColor;
                // Uses pLayer directly, unlike the Layer lookup in Update.
                pParent.oCanvas.Font.GdiCharset = pLayer.GdiCharSet;
                // Centres the caption in the header. Example: iHeightMin 17 and text 14 give an
                // offset of 3 / 2 = 1 below rect.Top + 1.
                y = rect.Top + 1 +
                    ((iHeightMin - pParent.oCanvas.TextHeight(sLegend)) / 2);
                // The brush is clear only for the caption, then set back to solid for later fills.
                pParent.oCanvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear;
                pParent.oCanvas.TextOut(x1, y, sLegend);
                pParent.oCanvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid;
                // Rows are indented one image width plus 1 to the left of the caption. Example:
                // left 0, image 16, both images, spacing 4 puts the caption at 37, and rows start
                // at 37 - 17 = 20. On a device context rows start two space widths from the left.
                if (!pParent.bDeviceDC)
                {
                  if (counter > 0)
                    x1 -= (pParent.iImageWidth + 1);
                }
                else
                {
                  x1 = rect.Left + pParent.oCanvas.TextWidth("  ");
                }
                // A collapsed layer stops after its header; the finally block still runs.
                if ((Layer != null) && Layer.Collapsed)
                {
                  return;
                }
                // y is the caption's top here, so the first row sits one header height below it.
                if (oList.Count > 0)
                {
                  y += iHeightMin;
                }
                for (i = 0; i <= (oList.Count - 1); i++)
                {
                  itm = oList[i] as T_LegendItem;
                  itm.Draw(x1, y, _rect);
                  y += itm.Height;
                }
                // Child clip rectangle runs from _rect.Left + 13 to _rect.Right - 1 and down to
                // _rect.Bottom.
                x2 = _rect.Left + 13;
                y2 = _rect.Top;
                x1 = _rect.Right - 1;
                y1 = _rect.Bottom;
                // With no rows, y is converted to an offset from _rect.Top: one header lower if
                // there are children, otherwise that offset becomes the clip's top.
                if (oList.Count == 0)
                {
                  if (subList.Count > 0)
                    y = y - _rect.Top + iHeightMin;
                  else
                    y2 = y - _rect.Top;
                }
                subRect = LorlaRel.NDK.__Global.MakeRect(x2, y2, x1, y1);
                // Stored so Test can start hit-testing the children from the same y.
                iSubYMin = y;
                for (i = 0; i <= (subList.Count - 1); i++)
                {
                  item = subList[i] as T_LegendLayer;
                  // On a device context an inactive child is neither drawn nor given vertical
                  // space.
                  if (pParent.bDeviceDC && (item.Layer != null) && !item.Layer.Active)
                  {
                  }
                  else
                  {
                    item.Draw(subRect, y);
                    // Advances exactly as Test does, using HeightMax for expanded children and
                    // HeightMin for collapsed ones.
                    if ((item.Layer != null) && !item.Layer.Collapsed)
                      y += item.HeightMax;
                    else
                      y += item.HeightMin;
                  }
                }
            }
            finally
            {
                // When the control has oBitmap, two boxes at its right edge are refilled with this
                // entry's background color. One covers the top image height and one the bottom
                // image height, and each is clipped to this entry's rectangle and drawn only where
                // they overlap. The strip is two images wide when a layer is selected and moving
                // is allowed. Example: Width 200 and image 16 give x1 = 168.
                if (pParent.oBitmap != null)
                {
                  if ((pParent.GIS_Layer != null) && pParent.isOption(DRAROVEL_ControlLegendOptions.gisControlLegendAllowMove))
                    x1 = pParent.Width - pParent.iImageWidth - pParent.iImageWidth;
                  else
                    x1 = pParent.Width - pParent.iImageWidth;
                  y1 = pParent.Height - pParent.iImageHeight;
                  if ((pParent.GIS_Layer != null)
                      && ((pParent.GIS_Layer == pLayer) || isSubLayerOf(pParent.selectedLastItem)))
                    pParent.oCanvas.Brush.Color = pParent.ColorSelected;
                  else
                    pParent.oCanvas.Brush.Color = pParent.BackColor;
                  if (((x1 <= rect.Right)
                       && (!(pParent.Width < rect.Left))
                       && (!(0 > rect.Bottom)))
                      && (pParent.iImageHeight >= rect.Top))
                    pParent.oCanvas.FillRect(LorlaRel.NDK.__Global.MakeRect(
                                                                          LorlaRel.RTL.__Global.Max(
                                                                                                  x1,
                                                                                                  rect.Left),
                                                                          LorlaRel.RTL.__Global.Max(
                                                                                                  0, rect.Top),
                                                                          LorlaRel.RTL.__Global.Min(
                                                                                                  pParent.Width,
                                                                                                  rect.Right),
                                                                          LorlaRel.RTL.__Global.Min(
                                                                                                  pParent.iImageHeight,
                                                                                                  rect.Bottom)));
                  if (((x1 <= rect.Right)
                       && (!(pParent.Width < rect.Left))
                       && (!(y1 > rect.Bottom)))
                      && (pParent.Height >= rect.Top))
                    pParent.oCanvas.FillRect(LorlaRel.NDK.__Global.MakeRect(
                                                                          LorlaRel.RTL.__Global.Max(
                                                                                                  x1,
                                                                                                  rect.Left),
                                                                          LorlaRel.RTL.__Global.Max(
                                                                                                  y1,
                                                                                                  rect.Top),
                                                                          LorlaRel.RTL.__Global.Min(
                                                                                                  pParent.Width,
                                                                                                  rect.Right),
                                                                          LorlaRel.RTL.__Global.Min(
                                                                                                  pParent.Height,
                                                                                                  rect.Bottom)));
                }
                // ResetClip clears the clip this method set, then the clip saved at the start is
                // restored.
                pParent.oCanvas.ResetClip();
                pParent.oCanvas.SetClip(savedRect);
            }
        }

        /// <summary>
        /// Hit-tests _pt against this entry laid out at (_x, _y), and then, if expanded, against
        /// its children starting at iSubYMin. The four flags come from the rectangle tests. With
        /// _doAction the hit is applied through doAction; otherwise only pParent.lastItem is set.
        /// When an action succeeds, continueRec becomes false and the hit position is stored on the
        /// control.
        /// </summary>
        public bool Test(int _x, int _y, System.Drawing.Point _pt, bool _doAction,
                         ref bool _expand, ref bool _check, ref bool _select,
                         ref bool _general)
        {
          int testX, testY;
          bool hit;
          System.Drawing.Rectangle itmRect;
          T_LegendLayer item;
          int i;
          bool subresult;

          itmRect = default(System.Drawing.Rectangle);
          _expand = false;
          _check = false;
          _select = false;
          _general = false;
          subresult = false;
          // The order matters because each test reads itmRect as the previous one left it.
          // testRectGnr sets the row, testRectExpand sets the expand box, and testRectCheck places
          // the check box right of it. Example: _x 0 and image 16 give an expand box from 1 to 17
          // and a check box from 18 to 34.
          _general = testRectGnr(_x, _y, ref itmRect, _pt);
          _expand = testRectExpand(_x, _y, ref itmRect, _pt);
          _check = testRectCheck(ref itmRect, _y, _pt);
          _select = testRectSelect(_x, _y, ref itmRect, _pt);
          if (_general)
          {
            if (_doAction)
            {
              subresult = doAction(this, _check, _expand, _select);
            }
            else
            {
              pParent.lastItem = this;
            }
          }
          if (subresult)
          {
            pParent.continueRec = false;
            pParent.selectedX = _x;
            // The stored y is relative to the point's own Y.
            pParent.selectedY = _y - _pt.Y;
            return subresult;
          }
          // A collapsed or unresolvable layer does not test its children.
          if ((Layer != null) && !Layer.Collapsed)
          {
            testY = iSubYMin;
          }
          else
          {
            return false;
          }
          // testY advances like Draw: HeightMax for an expanded child, HeightMin otherwise. testX
          // is each child's iSubXMin recorded in Draw, so Draw must have laid out the children
          // first.
          for (i = 0; i <= (subList.Count - 1); i++)
          {
            item = subList[i] as T_LegendLayer;
            testX = item.iSubXMin;
            hit = item.Test(testX, testY, _pt, _doAction, ref _expand,
                            ref _check, ref _select, ref _select);
            // A child hit that left continueRec true is applied here, using the flags the child's
            // Test set.
            if (hit && pParent.continueRec)
            {
              subresult = doAction(item, _check, _expand, _select);
              pParent.continueRec = false;
              pParent.selectedX = testX;
              pParent.selectedY = testY - _pt.Y;
            }
            if (subresult)
              break;
            // The scan also stops once any descendant has cleared continueRec.
            if (!pParent.continueRec)
              break;
            if ((item.Layer != null) && !item.Layer.Collapsed)
              testY += item.HeightMax;
            else
              testY += item.HeightMin;
          }
          return subresult;
        }

        /// <summary>
        /// Depth-first search over descendants only (not this entry) for sName equal to _name. On a
        /// match it returns that entry's subList, which is never null, and sets _itm to that entry.
        /// With no match it returns null and leaves _itm unchanged.
        /// </summary>
        public DRAROVEL_List getSubListItemByName(string _name, ref object _itm)
        {
            int i;                                                              // loop index
            DRAROVEL_List result = default(DRAROVEL_List);                              // result

            result = null;

            for (i = 0; i < subList.Count; i++)
            {
                if ((subList[i] as T_LegendLayer).sName == _name)
                {
                    result = (subList[i] as T_LegendLayer).subList;
                    _itm = subList[i] as T_LegendLayer;
                    break;
                }
                else
                {
                    result = (subList[i] as T_LegendLayer).getSubListItemByName(_name, ref _itm);
                    if (result != null)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Children are set first, then this layer, so the whole subtree ends in the same state.
        /// </summary>
        public void setActive(bool _active)
        {
            int i;                                                              // loop index

            for (i = 0; i < subList.Count; i++)
            {
                (subList[i] as T_LegendLayer).setActive(_active);
            }
            if (pLayer != null)
                pLayer.Active = _active;
        }

        /// <summary>
        /// Children are updated before this entry, so their HeightMax values are current when
        /// Update adds them up.
        /// </summary>
        public void updateLayers()
        {
            int i;

            for (i = 0; i <= subList.Count - 1; i++)
            {
              (subList[i] as T_LegendLayer).updateLayers();
            }
            Update();
        }
        /// <summary>
        /// Recursive height used by Draw. It returns the header height, and when expanded adds 4,
        /// each child's own updateMaxHeight and all row heights. Example: header 17, two rows of 18
        /// and one collapsed child with header 17 give 17 + 4 + 17 + 36 = 74.
        /// </summary>
        public int updateMaxHeight()
        {
            int i, result;     // loop index, result

            result = iHeightMin;
            if ((Layer != null)
                && !Layer.Collapsed)
            {
                result += 4;
                for (i = 0; i <= (subList.Count - 1); i++)
                {
                    result += (subList[i] as T_LegendLayer).updateMaxHeight();
                }
                for (i = 0; i <= (oList.Count - 1); i++)
                {
                    result += (oList[i] as T_LegendItem).Height;
                }
            }

            return result;
        }

        /// <summary>
        /// True when _parent's layer is the layer of this entry or of any ancestor, compared
        /// through pLayer references up the pParentItem chain. Returns false for null, or when
        /// _parent is this very entry.
        /// </summary>
        public bool isSubLayerOf(object _parent)
        {
            T_LegendLayer parLayer;                                             // parent layer
            bool result = default(bool);                                        // result

            result = false;
            if (_parent == null)
                return result;

            parLayer = this;
            if (_parent == this)
                return result;
            while (parLayer != null)
            {
                result = (_parent as T_LegendLayer).pLayer == parLayer.pLayer;
                if (result)
                    break;
                parLayer = parLayer.pParentItem;
            }

            return result;
        }

        /// <summary>
        /// Each read runs the full getLayer search, so it is null whenever the layer can no longer
        /// be found. Repeated reads in Draw and Test repeat that search.
        /// </summary>
        public DRAROVEL_LayerAbstract Layer
        {
            get
            {
              return getLayer();
            }
        } // Layer

        public int HeightMin
        {
            get
            {
                return iHeightMin;
            }

        } // HeightMin

        /// <summary>
        /// Holds whichever of Update or the latest Draw wrote last.
        /// </summary>
        public int HeightMax
        {
            get
            {
                return iHeightMax;
            }
        } // HeightMax

        /// <summary>
        /// Adds marker rows. Zone rows are used when size, color, outline width or outline color
        /// equals one of the fixed comparison values, and the render also has an expression and a
        /// nonzero zone count. Otherwise there is one row with zone 0. ZonesEx rows get indices -1
        /// to -n and Zones rows 1 to n, counting by absolute value. Example: ZonesEx -2 and Zones 3
        /// give -1, -2, 1, 2, 3. The last argument is 1 here, and 2 to 5 in the sibling methods.
        /// </summary>
        private void addListItemMarker(int _layerIdx, DRAROVEL_ParamsSectionVector _prms)
        {
            int j;
            bool isHatchOnly;
            DRAROVEL_ParamsMarker prm = _prms.Marker;
            isHatchOnly = false;
            isHatchOnly = isHatchOnly || (prm.Size == -268435455);
            isHatchOnly = isHatchOnly || (LorlaRel.NDK.__Global.ConvertColor(prm.Color) == 0xFF9933);
            isHatchOnly = isHatchOnly || (prm.OutlineWidth == -268435455);
            isHatchOnly = isHatchOnly || (LorlaRel.NDK.__Global.ConvertColor(prm.OutlineColor) == 0xFF9933);
            isHatchOnly = isHatchOnly && !(LorlaRel.NDK.__Global.IsStringEmpty(_prms.Render.Expression));
            isHatchOnly = isHatchOnly && ((_prms.Render.Zones != 0) || (_prms.Render.ZonesEx != 0));
            if (isHatchOnly)
            {
                for (j = 0; j <= LorlaRel.RTL.__Global.Abs(_prms.Render.ZonesEx) - 1; j++)
                {
                    oList.Add(new T_LegendItem(this, _layerIdx, -(j + 1), 0, 1));
                }
                for (j = 0; j <= LorlaRel.RTL.__Global.Abs(_prms.Render.Zones) - 1; j++)
                {
                    oList.Add(new T_LegendItem(this, _layerIdx, j + 1, 0, 1));
                }
            }
            else
            {
                oList.Add(new T_LegendItem(this, _layerIdx, 0, 0, 1));
            }

        } // addListItemMarker

        /// <summary>
        /// Same row rules as markers, checking line width instead of size; the last argument is 2.
        /// </summary>
        private void addListItemLine(int _layerIdx, DRAROVEL_ParamsSectionVector _prms)
        {
              int j;
              bool isHatchOnly;
              DRAROVEL_ParamsLine prm = _prms.Line;
              isHatchOnly = false;
              isHatchOnly = isHatchOnly || (prm.Width == -268435455);
              isHatchOnly = isHatchOnly || (LorlaRel.NDK.__Global.ConvertColor(prm.Color) == 0xFF9933);
              isHatchOnly = isHatchOnly || (prm.OutlineWidth == -268435455);
              isHatchOnly = isHatchOnly || (LorlaRel.NDK.__Global.ConvertColor(prm.OutlineColor) == 0xFF9933);
              isHatchOnly = isHatchOnly && !(LorlaRel.NDK.__Global.IsStringEmpty(_prms.Render.Expression));
              isHatchOnly = isHatchOnly && ((_prms.Render.Zones != 0) || (_prms.Render.ZonesEx != 0));
              if (isHatchOnly)
              {
                  for (j = 0; j <= LorlaRel.RTL.__Global.Abs(_prms.Render.ZonesEx) - 1; j++)
                  {
                      oList.Add(new T_LegendItem(this, _layerIdx, -j -1 , 0, 2));
                  }
                  for (j = 0; j <= LorlaRel.RTL.__Global.Abs(_prms.Render.Zones) - 1; j++)
                  {
                      oList.Add(new T_LegendItem(this, _layerIdx, j +1, 0, 2));
                  }
              }
              else
              {
                  oList.Add(new T_LegendItem(this, _layerIdx, 0, 0, 2));
              } 

        } // addListItemLine

        /// <summary>
        /// Same row rules but with no size or width check, only color, outline width and outline
        /// color; the last argument is 3.
        /// </summary>
        private void addListItemArea(int _layerIdx, DRAROVEL_ParamsSectionVector _prms)
        {
            int j;
            bool isHatchOnly;
            DRAROVEL_ParamsArea prm = _prms.Area;
            isHatchOnly = false;
            isHatchOnly = isHatchOnly || (LorlaRel.NDK.__Global.ConvertColor(prm.Color) == 0xFF9933);
            isHatchOnly = isHatchOnly || (prm.OutlineWidth == -268435455);
            isHatchOnly = isHatchOnly || (LorlaRel.NDK.__Global.ConvertColor(prm.OutlineColor) == 0xFF9933);
              isHatchOnly = isHatchOnly && !(LorlaRel.NDK.__Global.IsStringEmpty(_prms.Render.Expression));
              isHatchOnly = isHatchOnly && ((_prms.Render.Zones != 0) || (_prms.Render.ZonesEx != 0));
              if (isHatchOnly)
            {
                  for (j = 0; j <= LorlaRel.RTL.__Global.Abs(_prms.Render.ZonesEx) - 1; j++)
                  {
                      oList.Add(new T_LegendItem(this, _layerIdx, -j-1, 0, 3));
                  }
                  for (j = 0; j <= LorlaRel.RTL.__Global.Abs(_prms.Render.Zones) - 1; j++)
                  {
                      oList.Add(new T_LegendItem(this, _layerIdx, j+1, 0, 3));
                  }
              }
              else
              {
                  oList.Add(new T_LegendItem(this, _layerIdx, 0, 0, 3));
              } 

        } // addListItemArea

        /// <summary>
        /// Same checks as areas, applied to the label parameters; the last argument is 5.
        /// </summary>
        private void addListItemLabel(int _layerIdx, DRAROVEL_ParamsSectionVector _prms)
        {
              int j;
              bool isHatchOnly;
              DRAROVEL_ParamsLabel prm = _prms.Labels;
              isHatchOnly = false;
              isHatchOnly = isHatchOnly || (LorlaRel.NDK.__Global.ConvertColor(prm.Color) == 0xFF9933);
              isHatchOnly = isHatchOnly || (prm.OutlineWidth == -268435455);
              isHatchOnly = isHatchOnly || (LorlaRel.NDK.__Global.ConvertColor(prm.OutlineColor) == 0xFF9933);
              isHatchOnly = isHatchOnly && !(LorlaRel.NDK.__Global.IsStringEmpty(_prms.Render.Expression));
              isHatchOnly = isHatchOnly && ((_prms.Render.Zones != 0) || (_prms.Render.ZonesEx != 0));
              if (isHatchOnly)
              {
                  for (j = 0; j <= LorlaRel.RTL.__Global.Abs(_prms.Render.ZonesEx) - 1; j++)
                  {
                      oList.Add(new T_LegendItem(this, _layerIdx, -j-1, 0, 5));
                  }
                  for (j = 0; j <= LorlaRel.RTL.__Global.Abs(_prms.Render.Zones) - 1; j++)
                  {
                      oList.Add(new T_LegendItem(this, _layerIdx, j+1, 0, 5));
                  }
              }
              else
              {
                  oList.Add(new T_LegendItem(this, _layerIdx, 0, 0, 5));
              } 

        } // addListItemLabel

        /// <summary>
        /// Adds nothing when the master section has no chart text. Zone rows use the fourth
        /// argument 2 and depend only on Size, expression and zone counts. The loop after them
        /// always runs and adds one row per non-null ChartObj entry from index 2 upward.
        /// </summary>
        private void addListItemChart(int _layerIdx, DRAROVEL_ParamsSectionVector _prms,
                                      DRAROVEL_ParamsSectionVector _prmsMaster)
        {
              if (LorlaRel.NDK.__Global.IsStringEmpty(_prmsMaster.Render.Chart))
              {
                  return;
              }
              int i;
              bool isHatchOnly;
              DRAROVEL_ParamsChart prm = _prms.Chart;
              isHatchOnly = false;
              isHatchOnly = isHatchOnly || (prm.Size == -268435455);
              isHatchOnly = isHatchOnly && !(LorlaRel.NDK.__Global.IsStringEmpty(_prms.Render.Expression));
              isHatchOnly = isHatchOnly && ((_prms.Render.Zones != 0) || (_prms.Render.ZonesEx != 0));
              if (isHatchOnly)
            {
                  for (i = 0; i <= LorlaRel.RTL.__Global.Abs(_prms.Render.ZonesEx) - 1; i++)
                  {
                      oList.Add(new T_LegendItem(this, _layerIdx, -i-1, 2, 4));
                  }
                  for (i = 0; i <= LorlaRel.RTL.__Global.Abs(_prms.Render.Zones) - 1; i++)
                {
                      oList.Add(new T_LegendItem(this, _layerIdx, i+1, 2, 4));
                }
            }
              for (i = 2; i <= _prms.Render.ChartObj.Count - 1; i++)
            {
                if (_prms.Render.ChartObj[i] != null)
                  oList.Add(new T_LegendItem(this, _layerIdx, 0, i, 4));
            }

        } // addListItemChart

        /// <summary>
        /// Edges are inclusive: a point exactly on Right or Bottom counts as a hit.
        /// </summary>
        private bool legendItemHit(System.Drawing.Point _pt, System.Drawing.Rectangle _rect)
        {
          bool result = default(bool);
          if (_pt.X < _rect.Left)
          {
            return result;
          }
          if (_pt.X > _rect.Right)
          {
            return result;
          }
          if (_pt.Y < _rect.Top)
          {
            return result;
          }
          if (_pt.Y > _rect.Bottom)
          {
            return result;
          }
          result = true;
          return result;
        }

        /// <summary>
        /// Row rectangle from _x to the control's full width, using iHeightMax when expanded and
        /// iHeightMin otherwise.
        /// </summary>
        private bool testRectGnr(int _x, int _y, ref System.Drawing.Rectangle _rect,
                                 System.Drawing.Point _pt)
        {
            bool result;

            if ((Layer != null) && !Layer.Collapsed)
            {
                _rect = LorlaRel.NDK.__Global.MakeRectEx(_x, _y, pParent.Width, _y + iHeightMax);
            }
            else
            {
                _rect = LorlaRel.NDK.__Global.MakeRectEx(_x, _y, pParent.Width, _y + iHeightMin);
            }
            result = legendItemHit(_pt, _rect);
            return result;
        }

        /// <summary>
        /// With expansion allowed, the hit box is one image in size, offset 1 pixel right and down
        /// from (_x, _y), matching where Draw puts the expand image.
        /// </summary>
        private bool testRectExpand(int _x, int _y, ref System.Drawing.Rectangle _rect, System.Drawing.Point _pt)
        {
            bool result = default(bool);

            if (pParent.isOption(DRAROVEL_ControlLegendOptions.gisControlLegendAllowExpand))
            {
                _rect = LorlaRel.NDK.__Global.MakeRectEx(_x + 1, _y + 1, _x + 1 + pParent.iImageWidth, _y + 1 + pParent.iImageHeight);
                result = legendItemHit(_pt, _rect);
            }
            else
            {
                // The right edge is set to _x so that testRectCheck places the check box at _x + 1.
                _rect = LorlaRel.NDK.__Global.MakeRectEx(_rect.Left, _rect.Top, _x, _rect.Bottom);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Places an image-sized box 1 pixel right of _rect's right edge and centres it vertically
        /// in the header, as Draw does. Example: iHeightMin 17 and image 16 put its top at _y + 0.
        /// </summary>
        private bool testRectCheck(ref System.Drawing.Rectangle _rect, int _y, System.Drawing.Point _pt)
        {
          int w, h;
          bool result;
          if (pParent.isOption(DRAROVEL_ControlLegendOptions.gisControlLegendAllowActive))
          {
            w = pParent.iImageWidth;
            h = pParent.iImageHeight;
            _rect = LorlaRel.NDK.__Global.MakeRectEx(_rect.Right + 1, _y +
                                                                    ((iHeightMin - h) /
                                                                         2), _rect.Right +
                                                                                 1 + w,
                                                    _y + ((iHeightMin - h) / 2) + h);
            result = legendItemHit(_pt, _rect);
          }
          else
          {
            result = false;
          }
          return result;
        }

        /// <summary>
        /// Expanded: covers header, 4 pixels and all row heights, excluding the children.
        /// Collapsed: keeps the bottom of whatever rectangle the earlier tests left in _rect, so
        /// the call order in Test decides its height.
        /// </summary>
        private bool testRectSelect(int _x, int _y, ref System.Drawing.Rectangle _rect, System.Drawing.Point _pt)
        {
          int h, x;
          bool result = default(bool);

          if ((Layer != null) && !Layer.Collapsed)
          {
            h = iHeightMin + 4;
            for (x = 0; x <= (oList.Count - 1); x++)
            {
              h += (oList[x] as T_LegendItem).Height;
            }
            _rect = LorlaRel.NDK.__Global.MakeRectEx(_x, _y, pParent.Width, _y + h);
          }
          else
          {
            _rect = LorlaRel.NDK.__Global.MakeRectEx(_x, _y, pParent.Width, _rect.Bottom);
          }
          result = legendItemHit(_pt, _rect);

          return result;
        }
    }
}
