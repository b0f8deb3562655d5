/*
 * Event handlers for a modal dialog that edits the legend (rendering parameters) of one layer,
 * fLayer. All edits go to fprmParamsClone, a working copy of the layer's parameter list. Choosing
 * a section in bccbxParams points fprmParams and its typed views vSectionVector or vSectionPixel
 * at that section, then rebuilds every parameter page. Ok and Apply first call prepareParams, then
 * copy the clone and the general settings back into fLayer and raise the change event. Cancel
 * leaves the layer untouched, and closing the form frees the clone. The preview viewer fplegLegend
 * shows sample shapes for the selected tab, and the wizards edit the clone and then refresh that
 * preview.
 */
namespace LorlaRel.NDK.WinForms
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using LorlaRel.NDK;
    using LorlaRel.RTL;

    /// <summary>
    ///   Legend settings control.
    /// </summary>
    internal partial class DRAROVEL_ControlLegendForm : Form
    {
        /// <summary>
        /// Called when form is closed.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void onClosed(
            object _sender,
            System.EventArgs e
        )
        {
            // FreeObject takes an object by reference, so the typed field goes through an object
            // local and the result is written back. After this the field holds whatever FreeObject
            // left in the reference.
            object _p = fprmParamsClone;
            LorlaRel.NDK.__Global.FreeObject(ref _p);
            fprmParamsClone = (DRAROVEL_ParamsList)_p;
        }

        /// <summary>
        /// Form. Validate value
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.
        ///  provided.</param>
        private void formValidating(object _sender,
                                    CancelEventArgs e)
        {
            DRAROVEL_ControlLegendForm _this = this;

                // prepareParams runs on every validation and Cancel is always cleared, so
                // validation never keeps the form from closing.
                _this.prepareParams();
                e.Cancel = false;
        }

        /// <summary>
        /// Called when form is key down.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void onKeyDown(
             object _sender,
            System.Windows.Forms.KeyEventArgs e
        )
        {
            DRAROVEL_ControlLegendForm _this = this;

            // Escape acts like Cancel and F1 like the help button. Return acts like Ok unless the
            // help or cancel button has focus (checked below), so Enter on those buttons does not
            // also accept the dialog.
            if (e.KeyCode == Keys.Escape)
                bcbtnCancel_Click(_sender, e);
            else if (e.KeyCode == Keys.Return)
            {
                if ((_this.ActiveControl != bcbtnParamHelp) &&
                    (_this.ActiveControl != bcbtnCancel))
                    bcbtnOk_Click(_sender, e);
            }
            else if (e.KeyCode == Keys.F1)
                bcbtnParamHelp_Click(_sender, e);
        }

        /// <summary>
        /// Called when parameter section index changes.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bccbxParamsItemChange(object _sender,
                                           EventArgs e)
        {
            DRAROVEL_ControlLegendForm _this = this;
            

            // A negative index means no item is selected, so there is no section to show and
            // nothing is rebuilt.
            if ((bccbxParams.SelectedIndex < 0) )
                return;

            // The first section (index 0) cannot be deleted, so Delete is enabled only for later
            // sections. ImageIndex -1 removes the button's glyph while it is disabled.
            bcbtnDel.Enabled = (bccbxParams.SelectedIndex > 0);
            if (bcbtnDel.Enabled == true)
                bcbtnDel.ImageIndex = 1;
            else
                bcbtnDel.ImageIndex = -1;

            // FreezeList and UnFreezeList bracket the rebuild. The finally block makes sure the
            // list is unfrozen even if a page builder throws.
            _this.FreezeList();
            try {

            // The clone's Selected index is kept equal to the combo index, so that indexing the
            // clone yields the section being edited.
            fprmParamsClone.Selected = bccbxParams.SelectedIndex;

            fprmParams = fprmParamsClone[fprmParamsClone.Selected];
            // Both typed views are cleared first, so only the one that matches the layer kind is
            // set. For a layer that is neither vector nor pixel, both stay null.
            vSectionVector = null;
            vSectionPixel = null;
            if (fLayer is DRAROVEL_LayerVector)
                vSectionVector = fprmParams as DRAROVEL_ParamsSectionVector;
            else if (fLayer is DRAROVEL_LayerPixel)
                vSectionPixel = fprmParams as DRAROVEL_ParamsSectionPixel;

            // Every page is rebuilt from the newly selected section, so no page keeps values from
            // the previous one.
            _this.createPageGroup(this);
            _this.createPageArea(this);
            _this.createPageOutline(this);
            _this.createPageHatchStyle(this);
            _this.createPagePattern(this);
            _this.createPageSymbol(this);
            _this.createPageText(this);
            _this.createPageCss(this);
            _this.createPageChartBar(this);
            _this.createPageChartPie(this);
            } finally {
               _this.UnFreezeList();
            }

        }

        /// <summary>
        /// Called when form is shown.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void onShown(object _sender, System.EventArgs e)
        {
            // Selects the tab in additSectsCtrl whose index equals bcpgParams.TabIndex when the
            // form first appears.
            additSectsCtrl.SelectedIndex = bcpgParams.TabIndex;
        }

        /// <summary>
        /// Called when delete parameter section button is pressed.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnDel_Click(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;

            // With one section or none there is nothing deletable, because the first section is
            // kept.
            if (bccbxParams.Items.Count <= 1)
                return;

            // The index is read before Delete changes the list. Selected is then clamped to the
            // new last index. For example, with 4 sections, deleting index 3 leaves Count 3 and
            // Selected = Min(3, 2) = 2. Deleting index 1 leaves Selected 1, now the section that
            // followed it.
            int i = bccbxParams.SelectedIndex;
            fprmParamsClone.Delete();
            fprmParamsClone.Selected = LorlaRel.RTL.__Global.Min(i, fprmParamsClone.Count - 1);

            // Refreshes the combo state and all pages for the adjusted selection.
            _this.bccbxParamsItemChange(_sender);
        }

        /// <summary>
        /// Called when clear parameter sections button is pressed.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnClear_Click(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;
            
            
            
            int i;
            DRAROVEL_ParamsSectionVector sv;
            DRAROVEL_ParamsSectionPixel sp;

            // The loop runs Count-1 times, each time selecting index 1 and deleting it, which
            // leaves only section 0. With 5 sections it deletes 4 times. The Min guard selects 0
            // if only one section remains.
            int cnt = fprmParamsClone.Count - 1;
            for (i = 1; i <= cnt; i++)
            {
                fprmParamsClone.Selected = LorlaRel.RTL.__Global.Min(1, fprmParamsClone.Count - 1);
                fprmParamsClone.Delete();
            }
            // After the loop Count is 1, so this selects section 0.
            fprmParamsClone.Selected = LorlaRel.RTL.__Global.Min(0, fprmParamsClone.Count - 1);
            Object tmp_obj;
            // Section 0 is reset by assigning a freshly created default section of the same kind
            // to it. The temporary section is freed afterwards.
            if (fprmParamsClone[0] is DRAROVEL_ParamsSectionVector)
            {
                sv = new DRAROVEL_ParamsSectionVector();
                (fprmParamsClone[0] as DRAROVEL_ParamsSectionVector).Assign(sv);
                tmp_obj = (sv);
                LorlaRel.NDK.__Global.FreeObject(ref tmp_obj);
                sv = ((DRAROVEL_ParamsSectionVector)(tmp_obj));
            }
            else
                if (fprmParamsClone[0] is DRAROVEL_ParamsSectionPixel)
                {
                    sp = new DRAROVEL_ParamsSectionPixel();
                    // For pixel sections the grid no-value setting is copied into the fresh
                    // section first, so it survives the reset while everything else returns to
                    // defaults.
                    sp.Pixel.GridNoValue = (fprmParamsClone[0] as DRAROVEL_ParamsSectionPixel).Pixel.GridNoValue;

                    (fprmParamsClone[0] as DRAROVEL_ParamsSectionPixel).Assign(sp);
                    tmp_obj = (sp);
                    LorlaRel.NDK.__Global.FreeObject(ref tmp_obj);
                    sp = ((DRAROVEL_ParamsSectionPixel)(tmp_obj));
                }

            // Refreshes pages so they show the single reset section.
            _this.bccbxParamsItemChange(_sender);
        }

        /// <summary>
        /// Called when add new section button is pressed.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcibtnAlwaysAdd_Click(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;

            // Appends a new section to the clone, then refreshes the combo state and pages.
            fprmParamsClone.Add();
            _this.bccbxParamsItemChange(_sender);
        }

        /// <summary>
        /// Called when 'Apply' button is clicked.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnApply_Click(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;
            // prepareParams runs first so values still held in the page controls reach the clone
            // before the clone is copied into the layer.
            _this.prepareParams();
            fLayer.ParamsList.Assign(fprmParamsClone);
            fLayer.Caption = prepareCaption();
            fLayer.CachedPaint = bcbxCached.Checked;
            fLayer.IncrementalPaint = bcbxIncremental.Checked;
            fLayer.LabelsOnTop = bcbxLabelsOnTop.Checked;

            fLayer.Transparency = adTranspDoubleAdvEdit.Value;
            fLayer.Addition = bcValCmbxOperation.SelectedIndex;
            fLayer.Comments = bccbxComment.Text;
            fLayer.CodePage = bccbxCodePage.SelectedIndex;
            // IgnoreShapeParams exists only on vector layers, so pixel layers skip it.
            if (fLayer is DRAROVEL_LayerVector)
                (fLayer as DRAROVEL_LayerVector).IgnoreShapeParams = bcblbxIgnoreShpParams.SelectedIndex;
            

            // The change event is raised only when a host control is attached.
            if (MyCtrl != null) MyCtrl.FireEventLayerParamsChange(this, new DRAROVEL_LayerEventArgs(fLayer));
            // Unlike Ok, Apply keeps the dialog open, so the viewer and host are updated here to
            // show the new settings at once.
            fLayer.Viewer.Update();

            if (MyCtrl != null) MyCtrl.Update();
        }

        /// <summary>
        /// Called when 'Cancel' button is pressed.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnCancel_Click(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;
            
            // The layer is never assigned from the clone here, so every edit made in the dialog is
            // discarded. Setting DialogResult closes a modal form.
            _this.prepareParams();

            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Called when 'Ok' button is pressed.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnOk_Click(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;
            
            // Same transfer as Apply, but without redrawing the viewer. Setting DialogResult to OK
            // then closes the modal form.
            _this.prepareParams();
            fLayer.ParamsList.Assign(fprmParamsClone);
            fLayer.Caption = prepareCaption();
            fLayer.CachedPaint = bcbxCached.Checked;
            fLayer.IncrementalPaint = bcbxIncremental.Checked;
            fLayer.LabelsOnTop = bcbxLabelsOnTop.Checked;
            fLayer.Transparency = adTranspDoubleAdvEdit.Value;
            fLayer.Addition = bcValCmbxOperation.SelectedIndex;
            fLayer.Comments = bccbxComment.Text;
            fLayer.CodePage = bccbxCodePage.SelectedIndex;
            if (fLayer is DRAROVEL_LayerVector)
                (fLayer as DRAROVEL_LayerVector).IgnoreShapeParams = bcblbxIgnoreShpParams.SelectedIndex;

            if (MyCtrl != null) MyCtrl.FireEventLayerParamsChange(this, new DRAROVEL_LayerEventArgs(fLayer));

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Called when parameter section help button is pressed.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnParamHelp_Click(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;

            // The help request carries the form's Name and is raised only when a handler is
            // assigned.
            if (pOnHelp != null) pOnHelp(_sender, new DRAROVEL_HelpEventArgs(_this.Name));
        }

        /// <summary>
        /// Called when Wizard button is clicked.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void pbcWizToolClick(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;
          

            System.Windows.Forms.DialogResult i;
            

            DRAROVEL_ControlLegendVectorWiz ctrl;
            DRAROVEL_ControlLegendGridWiz ctrlGrid;
            
            // Only vector layers and grid-image pixel layers have a wizard. For any other layer
            // the button does nothing.
            if (fLayer is DRAROVEL_LayerVector)
            {
                ctrl = new DRAROVEL_ControlLegendVectorWiz();

                if (MyCtrl != null)
                {
                    // Limits come from the host's dialog options. Without a host, fixed defaults
                    // of 256 and 16384 are used.
                    ctrl.UniqueLimit = MyCtrl.DialogOptions.VectorWizardUniqueLimit;
                    ctrl.UniqueSearchLimit = MyCtrl.DialogOptions.VectorWizardUniqueSearchLimit;
                }
                else
                {
                    ctrl.UniqueLimit = 256;
                    ctrl.UniqueSearchLimit = 16384;
                }
                try
                {
                    DRAROVEL_ShapeType shpType = DRAROVEL_ShapeType.gisShapeTypeUnknown;
                    // The wizard's shape type follows the selected tab: points, arcs or areas. Any
                    // other tab passes gisShapeTypeUnknown.
                    if (additSectsCtrl.SelectedTab == addptsSection)
                        shpType = DRAROVEL_ShapeType.gisShapeTypePoint;
                    else
                        if (additSectsCtrl.SelectedTab == addarcsSection)
                            shpType = DRAROVEL_ShapeType.gisShapeTypeArc;
                        else
                            if (additSectsCtrl.SelectedTab == addareasSection)
                                shpType = DRAROVEL_ShapeType.gisShapeTypePolygon;
                            else
                                shpType = DRAROVEL_ShapeType.gisShapeTypeUnknown;

                    // The wizard edits fprmParamsClone directly, so its changes stay in the dialog
                    // until Ok or Apply.
                    i = ctrl.Execute(
                            fLayer as DRAROVEL_LayerVector,
                            shpType,
                            fprmParamsClone,
                            pOnHelp);
                }
                finally {
                    // The wizard is freed in finally, even if Execute throws.
                    Object tmp_obj = ctrl;
                    LorlaRel.NDK.__Global.FreeObject(ref tmp_obj);
                    ctrl = ((DRAROVEL_ControlLegendVectorWiz)(tmp_obj));
                }

                // On OK the preview and pages are rebuilt to show the sections the wizard
                // produced.
                if (i == DialogResult.OK)
                {
                    bcbtnLegend_OnClick(null, e);
                    bccbxParamsItemChange(null);
                }
            }
            else
                if ((fLayer is DRAROVEL_LayerPixel) && ((fLayer as DRAROVEL_LayerPixel).IsGridImage == true))
                {
                    ctrlGrid = new DRAROVEL_ControlLegendGridWiz();
                    try
                    {
                        // The grid wizard works on the current pixel section, vSectionPixel, which
                        // bccbxParamsItemChange set.
                        i = ctrlGrid.Execute(
                                fLayer as DRAROVEL_LayerPixel,
                                vSectionPixel,
                                pOnHelp);
                    }
                    finally {
                        Object tmp_obj = ctrlGrid;
                        LorlaRel.NDK.__Global.FreeObject(ref tmp_obj);
                        ctrlGrid = ((DRAROVEL_ControlLegendGridWiz)(tmp_obj));
                    }

                    if (i == DialogResult.OK)
                    {
                        // On OK the preview is rebuilt and the chart-bar page is recreated.
                        bcbtnLegend_OnClick(null, e);
                        createPageChartBar(null);
                    }

                }
        }

        /// <summary>
        /// Called when button Legend or Hilite is clicked.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnLegend_OnClick(
            object _sender,
            System.EventArgs e
         ) {
            DRAROVEL_ControlLegendForm _this = this;

            // The preview viewer is cleared and hidden before the sample is rebuilt. It becomes
            // visible again in bcbtnLegendPreview_OnClick.
            fplegLegend.FullPaint = true;
            fplegLegend.Close();
            fplegLegend.Visible = false;

            DRAROVEL_LayerVector lLayer = null;


            // Each vector tab gets a sample shape in a new temporary layer. Lock with
            // gisLockExtent brackets the edits and Unlock ends them.
            if (additSectsCtrl.SelectedTab == addarcsSection)
            {
                lLayer = new DRAROVEL_LayerVector();
                fplegLegend.Add(lLayer);
                DRAROVEL_Shape shp = lLayer.CreateShape(DRAROVEL_ShapeType.gisShapeTypeArc);
                shp.Lock(DRAROVEL_Lock.gisLockExtent);
                shp.AddPart();
                // The arc sample is a diagonal line from (-2,-2) to (2,2).
                shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(-2, -2));
                shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(2, 2));
                shp.Unlock();
            }
            else
                if (additSectsCtrl.SelectedTab == addptsSection)
                {
                    lLayer = new DRAROVEL_LayerVector();
                    fplegLegend.Add(lLayer);
                    DRAROVEL_Shape shp = lLayer.CreateShape(DRAROVEL_ShapeType.gisShapeTypePoint);
                    shp.Lock(DRAROVEL_Lock.gisLockExtent);
                    shp.AddPart();
                    // The point sample is a single point at the origin. The text and labels tabs
                    // use the same sample.
                    shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(0, 0));
                    shp.Unlock();
                }
                else
                    if (additSectsCtrl.SelectedTab == addareasSection)
                    {
                        lLayer = new DRAROVEL_LayerVector();
                        fplegLegend.Add(lLayer);
                        DRAROVEL_Shape shp = lLayer.CreateShape(DRAROVEL_ShapeType.gisShapeTypePolygon);
                        shp.Lock(DRAROVEL_Lock.gisLockExtent);
                        shp.AddPart();
                        // The area sample is a diamond through (-2,0), (0,2), (2,0) and (0,-2).
                        // Its last point repeats the first.
                        shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(-2, 0));
                        shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(0, 2));
                        shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(2, 0));
                        shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(0, -2));
                        shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(-2, 0));
                        shp.Unlock();
                    }
                    else
                        if (additSectsCtrl.SelectedTab == addshpTextSection)
                        {
                            lLayer = new DRAROVEL_LayerVector();
                            fplegLegend.Add(lLayer);
                            DRAROVEL_Shape shp = lLayer.CreateShape(DRAROVEL_ShapeType.gisShapeTypePoint);
                            shp.Lock(DRAROVEL_Lock.gisLockExtent);
                            shp.AddPart();
                            shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(0, 0));
                            shp.Unlock();
                        }
                        else
                            if (additSectsCtrl.SelectedTab == addlabelsSection)
                            {
                                lLayer = new DRAROVEL_LayerVector();
                                fplegLegend.Add(lLayer);
                                DRAROVEL_Shape shp = lLayer.CreateShape(DRAROVEL_ShapeType.gisShapeTypePoint);
                                shp.Lock(DRAROVEL_Lock.gisLockExtent);
                                shp.AddPart();
                                shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(0, 0));
                                shp.Unlock();
                            }
                            else if ((additSectsCtrl.SelectedTab == addpxlSection) ||
                                     (additSectsCtrl.SelectedTab == addAttributeSection))
                            {
                                DRAROVEL_LayerPixel pxlLayer = new DRAROVEL_LayerPixel();
                                // The pixel and attribute tabs preview the real layer instead: it
                                // is imported over the overlap of the viewer's visible extent and
                                // the layer's projected extent, at the preview's pixel width.
                                pxlLayer.ImportLayer(fLayer as DRAROVEL_LayerPixel,
                                                     LorlaRel.NDK.__Global.GisCommonExtent(
                                                                      fLayer.Viewer.VisibleExtent,
                                                                      fLayer.ProjectedExtent),
                                                     (uint)(fplegLegend.Width), 
                                                     0);
                                fplegLegend.Close();    //must be done here due ImportLayer messages
                                fplegLegend.Add(pxlLayer);

                                
                                // The preview copy is set to the source layer's current page when
                                // the two differ.
                                if ((fplegLegend.Items[0] as DRAROVEL_LayerPixel).CurrentPage !=
                                    (fLayer as DRAROVEL_LayerPixel).CurrentPage)
                                (fplegLegend.Items[0] as DRAROVEL_LayerPixel).CurrentPage =
                                    (fLayer as DRAROVEL_LayerPixel).CurrentPage;


                                // The preview is zoomed to the same overlapping extent that was
                                // imported.
                                fplegLegend.VisibleExtent =
                                    LorlaRel.NDK.__Global.GisCommonExtent(
                                                     fLayer.Viewer.VisibleExtent,
                                                     fLayer.ProjectedExtent);
                            }

            // Only the vector tabs set lLayer. Other tabs skip the frame.
            if (lLayer != null)
            {
                // A hidden square from -3 to 3 frames the samples, which reach at most ±2.
                // FullExtent therefore leaves a margin, and the sample spans 4 of 6 units, about
                // two thirds of the preview.
                DRAROVEL_Shape shp = lLayer.CreateShape(DRAROVEL_ShapeType.gisShapeTypePolygon);
                shp.Lock(DRAROVEL_Lock.gisLockExtent);
                shp.AddPart();
                shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(-3, -3));
                shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(-3, 3));
                shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(3, 3));
                shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(3, -3));
                shp.AddPoint(LorlaRel.NDK.__Global.GisPoint(-3, -3));
                shp.Unlock();
                shp.IsHidden = true;

                fplegLegend.FullExtent();
            }

            _this.bcbtnLegendPreview_OnClick(_sender);

        }

        /// <summary>
        /// Called when button Preview is clicked.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnLegendPreview_OnClick(
                object _sender,
                System.EventArgs e
            )
        {
            // The counter is raised for the whole update and lowered in finally, so it stays
            // balanced even if drawing throws. Being a counter, it also handles nested calls.
            m__prohibit__evDelphiEvents ++;
            try {
                bcbtnPreview.Enabled = false;
                fplegLegend.Visible = true;
                // LabelsReg is reset on every preview update, before Update redraws the shown
                // preview.
                fplegLegend.LabelsReg.Reset();

                fplegLegend.Update();
            } finally {
               m__prohibit__evDelphiEvents --;
            }
        }

        /// <summary>
        /// Called when coordinate system button is clicked.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnCS_Click(
             object _sender,
             System.EventArgs e
          )
        {
            DRAROVEL_ControlLegendForm _this = this;

            System.Windows.Forms.DialogResult i;
            DRAROVEL_ControlCSSystem ctrl = new DRAROVEL_ControlCSSystem();
            try
            {
                // The coordinate-system dialog starts from the layer's current CS. On OK the layer
                // takes the chosen CS and the general page is rebuilt to show it.
                i = ctrl.Execute(fLayer.CS, pOnHelp);
                if (i == DialogResult.OK)
                {
                    fLayer.CS = ctrl.CS;
                    _this.createPageGeneral(this);
                }
            }
            finally {
                // The dialog is freed in finally, whether or not Execute succeeded.
                Object tmp_obj = ctrl;
                LorlaRel.NDK.__Global.FreeObject(ref tmp_obj);
                ctrl = ((DRAROVEL_ControlCSSystem)(tmp_obj));
            }
        }

        /// <summary>
        /// Called when button setting minimum scale from viewer is clicked.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnMinScale_Click(
             object _sender,
             System.EventArgs e
          )
        {
            // Sets the minimum scale 1% below the viewer's current scale. For example, 0.001 gives
            // 0.00099.
            bcseMinScale.Value = fLayer.Viewer.ScaleAsFloat * 0.99;
        }

        /// <summary>
        /// Called when button setting maximum scale from viewer is clicked.
        /// </summary>
        /// <param name="_sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void bcbtnMaxScale_Click(
             object _sender,
             System.EventArgs e
          )
        {
            // Sets the maximum scale 1% above the viewer's current scale. For example, 0.001 gives
            // 0.00101.
            bcseMaxScale.Value = fLayer.Viewer.ScaleAsFloat * 1.01;
        }

  }
}
