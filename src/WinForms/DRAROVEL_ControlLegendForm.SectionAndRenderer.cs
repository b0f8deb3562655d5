/*
 * Loads one legend section and its renderer settings into the dialog's controls, and writes
 * section edits back to the layer. localizeSection and localizeRenderer set captions from resource
 * strings. updateControl and readRenderer copy values from fSection, fSectionVector and its Render
 * parameters into the controls. They wrap those writes in LockPause/UnlockPause and then call one
 * handler after the pause ends. checkBox_CheckedChanged goes the other way: it rebuilds the
 * selected list entry and stores visibility, scale range, legend text and query on fSection, and
 * it refreshes buttons and visibility even while paused.
 */
namespace LorlaRel.NDK.WinForms
{
	using System;

	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows;

	using LorlaRel.NDK;
	internal partial class DRAROVEL_ControlLegendForm : System.Windows.Forms.Form
	{
		#region Private methods

		/// <summary>
        /// Set scale, query and legend labels.
        /// </summary>
        private void localizeSection(object a)
        {
            chkSectionIsVisible.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VISIBLE);
            lblSectionMinScale.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINSCALE);
            // Both "current scale" labels, this one and the max one below, use the same resource
            // key.
            lblSectionMinScaleCurrent.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCALE_CURRENT);
            lblSectionMaxScale.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXSCALE);
            lblSectionMaxScaleCurrent.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCALE_CURRENT);
            lblSectionQuery.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_QUERY);
            lblSectionLegend.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGEND);
        }

        /// <summary>
        /// form update.
        /// </summary>
        private void updateControl(object a)
        {
            // Each control write below can raise change events; while paused,
            // checkBox_CheckedChanged skips its write-back block, so half-loaded values are not
            // stored on the section.
            LockPause();
            try
            {
                // fSectionVector is null for sections without vector data; the query box is then
                // left as it was.
                if (fSectionVector != null)
                {
                    // The font is rebuilt with the same face, size, style, unit and vertical flag,
                    // changing only the character set to the layer's GdiCharSet, so the query
                    // shows in the layer's character set.
                    cmbSectionQuery.Font = new System.Drawing.Font(cmbSectionQuery.Font.Name,
                                        cmbSectionQuery.Font.Size, cmbSectionQuery.Font.Style,
                                        cmbSectionQuery.Font.Unit, fLayer.GdiCharSet,
                                        cmbSectionQuery.Font.GdiVerticalFont);
                    cmbSectionQuery.Text = fSectionVector.Query;
                }
                chkSectionIsVisible.Checked = fSection.Visible;
                // The zoom limits are used only when the scale limits are unset (MinScale 0 and
                // MaxScale above 8.5e+307) and at least one zoom limit is set; otherwise the
                // stored scales are shown as they are.
                if ((fSection.MinScale == 0) && (fSection.MaxScale > 8.5e+307)
                    && ((fSection.MinZoom != 0) || (fSection.MaxZoom < 8.5e+307)))
                {
                    // baseScale is the viewer scale per unit of Zoom, and baseScaleEx is the scale
                    // per unit of ZoomEx; for example, ScaleAsFloat 0.01 and ZoomEx 4 give
                    // baseScaleEx 0.0025.
                    double baseScale = fLayer.Viewer.ScaleAsFloat / fLayer.Viewer.Zoom;
                    double baseScaleEx = fLayer.Viewer.ScaleAsFloat / fLayer.Viewer.ZoomEx;
                    // A zoom of zero or more is scaled by baseScaleEx, and a negative one by
                    // baseScale with the sign flipped. With baseScaleEx 0.0025, MinZoom 2 gives
                    // 0.005. With Zoom 5, baseScale is 0.002, and MinZoom -3 gives -0.002 * -3 =
                    // 0.006.
                    if (fSection.MinZoom >= 0)
                        edtSectionMinScale.Value = baseScaleEx * fSection.MinZoom;
                    else
                        edtSectionMinScale.Value = -baseScale * fSection.MinZoom;
                    if (fSection.MaxZoom >= 0)
                        edtSectionMaxScale.Value = baseScaleEx * fSection.MaxZoom;
                    else
                        edtSectionMaxScale.Value = -baseScale * fSection.MaxZoom;
                }
                else
                {
                    // Explicit scale limits, or no zoom limits at all, are shown directly.
                    edtSectionMinScale.Value = fSection.MinScale;
                    edtSectionMaxScale.Value = fSection.MaxScale;
                }
                // The same character-set rebuild as for the query box.
                edtSectionLegendText.Font = new System.Drawing.Font(edtSectionLegendText.Font.Name,
                                         edtSectionLegendText.Font.Size, edtSectionLegendText.Font.Style,
                                         edtSectionLegendText.Font.Unit, fLayer.GdiCharSet,
                                         edtSectionLegendText.Font.GdiVerticalFont);
                edtSectionLegendText.Text = fSection.Legend;
            }
            finally
            {
                UnlockPause();
                // This runs after the lock is released, so the handler passes its IsPaused test.
                // It refreshes the legend list item and the enabled state of the buttons, and
                // writes the just-loaded values back to the layer.
                checkBox_CheckedChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// form update.
        /// </summary>
        private void checkBox_CheckedChanged(object a, System.EventArgs b)
        {
            // While paused (during a loader or the list update below), only the button and
            // visibility refresh at the end runs.
            if (!IsPaused())
            {
                // The pause keeps handlers that test IsPaused, this one included, from acting
                // while the list entry is replaced.
                LockPause();
                try
                {
                    // With no selection the first entry is used, which needs at least one entry in
                    // the list.
                    if (lstSections.SelectedIndex < 0) lstSections.SelectedIndex = 0;
                    string wQuery, wLegend;
                    if (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector)
                    { wQuery = cmbSectionQuery.Text; wLegend = edtRendererExpression.Text; }
                    else { wQuery = ""; wLegend = ""; }
                    // The entry text is rebuilt from the controls, using the Text of the scale
                    // boxes rather than their numeric Value.
                    lstSections.Items[lstSections.SelectedIndex] = SectionDescription(
                                chkSectionIsVisible.Checked, edtSectionMinScale.Text,
                                edtSectionMaxScale.Text, wQuery, wLegend);
                }
                finally { UnlockPause(); }

                fSection.Visible = chkSectionIsVisible.Checked;
                // A changed scale clears both zoom limits to 0 and 1.7e+308, which makes the zoom
                // test in updateControl false from then on. For example, a load that derived 0.005
                // from MinZoom 2 leaves MinScale at 0. The first write-back then finds a
                // difference, resets the zooms and stores 0.005 as a fixed scale.
                if ((fSection.MinScale != edtSectionMinScale.Value) || (fSection.MaxScale != edtSectionMaxScale.Value))
                {
                    fSection.MinZoom = 0;
                    fSection.MaxZoom = 1.7e+308;
                }
                fSection.MinScale = edtSectionMinScale.Value;
                fSection.MaxScale = edtSectionMaxScale.Value;
                fSection.Legend = edtSectionLegendText.Text;
                // Only vector sections have a query. An exception from assigning Query is caught
                // here, so the rest of the handler still runs.
                if (fSectionVector != null)
                {
                    try
                    {
                        fSectionVector.Query = cmbSectionQuery.Text;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            // A clear button is enabled only when its box has text; it shows image 2 when enabled
            // and no image (-1) when disabled.
            btnSectionClearMinScale.Enabled = (edtSectionMinScale.Text != "");
            if (btnSectionClearMinScale.Enabled) btnSectionClearMinScale.ImageIndex = 2;
            else btnSectionClearMinScale.ImageIndex = -1;
            btnSectionClearMaxScale.Enabled = (edtSectionMaxScale.Text != "");
            if (btnSectionClearMaxScale.Enabled) btnSectionClearMaxScale.ImageIndex = 2;
            else btnSectionClearMaxScale.ImageIndex = -1;
            // The query and legend controls appear only for vector layers, matching the empty
            // query and legend that the list description gets for other layers.
            lblSectionQuery.Visible = (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector);
            cmbSectionQuery.Visible = (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector);
            lblSectionLegend.Visible = (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector);
            edtSectionLegendText.Visible = (fLayer is LorlaRel.NDK.DRAROVEL_LayerVector);
        }

        /// <summary>
        /// form update.
        /// </summary>
        private void localizeRenderer(object a)
        {
            // PrepareLabel is applied only to the tab captions, not to the field labels.
            tabRendererFirst.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(
                                        ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_FIRST));
            tabRendererSecond.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(
                                        ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SECOND));
            lblRendererZones.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ZONES);
            lblRendererMinVal.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINVAL);
            lblRendererMaxVal.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXVAL);
            lblRendererStartColor.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTCOLOR);
            lblRendererEndColor.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDCOLOR);
            lblRendererDefaultColor.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULTCOLOR);
            lblRendererStartSize.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTSIZE);
            lblRendererEndSize.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDSIZE);
            lblRendererDefaultSize.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULTSIZE);

            // The Ex labels reuse the same resource keys as the first set, so both sets read the
            // same.
            lblRendererZonesEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ZONES);
            lblRendererMinValEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINVAL);
            lblRendererMaxValEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXVAL);
            lblRendererStartColorEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTCOLOR);
            lblRendererEndColorEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDCOLOR);
            lblRendererDefaultColorEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULTCOLOR);
            lblRendererStartSizeEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STARTSIZE);
            lblRendererEndSizeEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ENDSIZE);
            lblRendererDefaultSizeEx.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULTSIZE);

            lblRendererExpression.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_EXPRESSION);
            lblRendererRound.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ROUND);

            // Clearing and re-adding the pages puts the tab control in first, second order.
            tabControlRenderer.Controls.Clear();
            tabControlRenderer.Controls.Add(tabRendererFirst);
            tabControlRenderer.Controls.Add(tabRendererSecond);
        }

        /// <summary>
        /// form update.
        /// </summary>
        private void readRenderer(object a)
        {
            // Non-vector sections have no render parameters; the method returns before the pause
            // and the final doRenderControlsChange call.
            if (fSectionVector == null) return;
            LockPause();
            try
            {
                // Every field below is read from this one Render value.
                LorlaRel.NDK.DRAROVEL_ParamsRender prm = fSectionVector.Render;
                edtRendererMinVal.Value = prm.MinVal;
                edtRendererMaxVal.Value = prm.MaxVal;
                SetButtonColor(btnRendererStartColor, prm.StartColor);
                SetButtonColor(btnRendererEndColor, prm.EndColor);
                SetButtonColor(btnRendererDefaultColor, prm.ColorDefault);
                edtRendererStartSize.Value = prm.StartSize;
                edtRendererEndSize.Value = prm.EndSize;
                edtRendererDefaultSize.Value = prm.SizeDefault;
                edtRendererZones.Value = prm.Zones;
                edtRendererRound.Value = prm.Round;

                edtRendererExpression.Font = new System.Drawing.Font(edtRendererExpression.Font.Name,
                                            edtRendererExpression.Font.Size, edtRendererExpression.Font.Style,
                                            edtRendererExpression.Font.Unit, fLayer.GdiCharSet,
                                            edtRendererExpression.Font.GdiVerticalFont);
                edtRendererExpression.Text = prm.Expression;
                edtRendererMinValEx.Value = prm.MinValEx;
                edtRendererMaxValEx.Value = prm.MaxValEx;
                SetButtonColor(btnRendererStartColorEx, prm.StartColorEx);
                SetButtonColor(btnRendererEndColorEx, prm.EndColorEx);
                // Both default-colour buttons are loaded from ColorDefault, and both default-size
                // boxes from SizeDefault.
                SetButtonColor(btnRendererDefaultColorEx, prm.ColorDefault);
                edtRendererStartSizeEx.Value = prm.StartSizeEx;
                edtRendererEndSizeEx.Value = prm.EndSizeEx;
                // Both default-size boxes take SizeDefault; no separate Ex value is read for it.
                edtRendererDefaultSizeEx.Value = prm.SizeDefault;
                edtRendererZonesEx.Value = prm.ZonesEx;
            }
            finally
            {
                UnlockPause();
                // doRenderControlsChange runs once, after the pause is lifted and every renderer
                // control holds its loaded value.
                doRenderControlsChange(null, new System.EventArgs());
            }
        }
		#endregion
	}
}
