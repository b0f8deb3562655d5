/*
 * Copies the label settings from the form's controls into the label parameters of fSectionVector,
 * then works out from the stored result which controls are enabled and what image each picker
 * button shows. It also sets the captions and page order of the chart tab. doLabelParamsChange
 * runs in a fixed order: write the parameters (skipped while IsPaused() is true), re-check the
 * field-bound controls, set enabling, draw the buttons, then call updatePreview and updateState.
 * Because the later steps read fSectionVector.Labels rather than the controls, calling it while
 * paused refreshes the UI from the current parameters without changing them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// Legend configuration form.
	/// </summary>
	internal partial class DRAROVEL_ControlLegendForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared change handler for the label page. Every step after the IsPaused guard still runs
		/// while paused, so it also works as a refresh-only call.
		/// </summary>
		private void doLabelParamsChange(object sender, System.EventArgs e)
		{
            DRAROVEL_Bitmap bmp;
            bool enabled;
            bool isFlat;
            bool flatCurv;
            DRAROVEL_ParamsLabel prm;

			if (!IsPaused())
			{
				prm = fSectionVector.Labels;

                // The numeric editors are rounded and then cast to int, so an edit value of 12.4
                // is stored as 12.
                prm.Width = (int)LorlaRel.RTL.__Global.Round(edtLabelWidth.Value);
                prm.Height = (int)LorlaRel.RTL.__Global.Round(edtLabelHeight.Value);

                // When the renderer box is checked, a fixed color from ConvertColor replaces the
                // user's choice. Otherwise the button's Tag is unboxed as a Color, so that Tag
                // must hold a Color whenever the box is unchecked.
                if (chkLabelFillColorRenderer.Checked)
                    prm.Color = LorlaRel.NDK.__Global.ConvertColor(16750899);
                else
		            prm.Color = (System.Drawing.Color)btnLabelFillColor.Tag;

                // The button's Tag holds a file path. An empty string clears the fill bitmap, and
                // any other value is loaded into a temporary bitmap.
                if ((btnLabelFillBitmap.Tag as string) != "")
                {
            	    bmp = null; bmp = new DRAROVEL_Bitmap(bmp);
            	    // If LoadFromFile throws, AssignBitmap is never reached and prm keeps its
            	    // earlier bitmap. The finally block frees the temporary whether or not loading
            	    // succeeds.
            	    try
                    {
				        bmp.LoadFromFile(btnLabelFillBitmap.Tag as string);
                        prm.AssignBitmap(bmp);
                    }
                    finally
                    {
                        // FreeObject takes an object by ref, so bmp goes through oTemp and is cast
                        // back to pick up whatever FreeObject leaves in it.
                        object oTemp = bmp; LorlaRel.NDK.__Global.FreeObject(ref oTemp); bmp = (LorlaRel.NDK.DRAROVEL_Bitmap)oTemp;
                    }
                }
                else
                    prm.Bitmap = null;

            	// The selected index is cast directly to the enum, so the combo's item order must
            	// match the enum's order.
            	prm.Pattern = (DRAROVEL_BrushStyle)cmbLabelFillPattern.SelectedIndex;

                // A new Font is built from the button font's properties, so prm gets its own Font
                // instance instead of the button's.
                prm.Font = new System.Drawing.Font(btnLabelTextFont.Font.Name,
                                                   btnLabelTextFont.Font.Size,
                                                   btnLabelTextFont.Font.Style,
                                                   btnLabelTextFont.Font.Unit,
                                                   btnLabelTextFont.Font.GdiCharSet,
                                                   btnLabelTextFont.Font.GdiVerticalFont);
                prm.FontColor = btnLabelTextFont.ForeColor;

                prm.Field = cmbLabelField.Text;
                prm.Value = edtLabelValueText.Text;
                // The editor works in degrees and the parameter is stored in radians, so 90
                // becomes about 1.5708.
                prm.Rotate = LorlaRel.RTL.__Global.DegToRad(edtLabelRotate.Value);

                // Position is a flag set: it starts at Undefined and ORs in one flag per checked
                // box. With NorthWest and Middle both checked, both flags are set.
                prm.Position = DRAROVEL_LabelPositions.gisLabelPositionUndefined;
                if (chkLabelPositionUpLeft.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorthWest;
                if (chkLabelPositionUpCenter.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorth;
                if (chkLabelPositionUpRight.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorthEast;
                if (chkLabelPositionMiddleLeft.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionWest;
                if (chkLabelPositionMiddleCenter.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionMiddle;
                if (chkLabelPositionMiddleRight.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionEast;
                if (chkLabelPositionDownLeft.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouthWest;
                if (chkLabelPositionDownCenter.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouth;
                if (chkLabelPositionDownRight.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouthEast;
                if (chkLabelPositionFlow.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionAlong;

                // The first checked box in this order wins. If no box is checked, Alignment keeps
                // its previous value.
                if (chkLabelAlignSingleLine.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentSingle;
                else if (chkLabelAlignLeftJustify.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify;
                else if (chkLabelAlignCenter.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
                else if (chkLabelAlignRightJustify.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify;
                else if (chkLabelAlignFollow.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentFollow;

                prm.Allocator = chkLabelAvoidOverlap.Checked;
                // Duplicates is the inverse of the checkbox: checking "avoid duplicates" stores
                // false.
                prm.Duplicates = !chkLabelAvoidDuplicates.Checked;

                prm.OutlineStyle = (DRAROVEL_PenStyle)cmbLabelOutlinePenStyle.SelectedIndex;
                // With the renderer box checked, a fixed constant is stored instead of the edited
                // width.
                if (chkLabelOutlineWidthRenderer.Checked)
                    prm.OutlineWidth = -268435455;
                else
				    prm.OutlineWidth = (int)LorlaRel.RTL.__Global.Round(edtLabelOutlineWidth.Value);

                if (chkLabelOutlineColorRenderer.Checked)
                    prm.OutlineColor = LorlaRel.NDK.__Global.ConvertColor(16750899);
                else
                    prm.OutlineColor = (System.Drawing.Color)btnLabelOutlineColorPick.Tag;

                // Same load, assign and free pattern as the fill bitmap, applied to the outline
                // bitmap.
                if ((btnLabelOutlineBitmapPick.Tag as string) != "")
                {
            	    bmp = null; bmp = new DRAROVEL_Bitmap(bmp);
            	    try
                    {
				        bmp.LoadFromFile(btnLabelOutlineBitmapPick.Tag as string);
                        prm.AssignOutlineBitmap(bmp);
                    }
                    finally
                    {
                        object oTemp = bmp; LorlaRel.NDK.__Global.FreeObject(ref oTemp); bmp = (LorlaRel.NDK.DRAROVEL_Bitmap)oTemp;
                    }
                }
                else
                    prm.OutlineBitmap = null;

                prm.OutlinePattern = (DRAROVEL_BrushStyle)cmbLabelOutlineBrushPattern.SelectedIndex;
                prm.SmartSize = (int)LorlaRel.RTL.__Global.Round(edtLabelSmartSize.Value);

                prm.SmartSizeField = cmbLabelSmartSizeFieldName.Text;

                prm.ShowLegend = chkLabelShowLegend.Checked;
                prm.Visible = chkLabelVisible.Checked;
            }

			// Each field-bound control exists only when it is not null. It is re-checked against
			// the matching Ex property so it reflects the values just written.
			if (fldLabelFillColor != null)
				fldLabelFillColor.CheckField(fSectionVector.Labels.ColorEx, false, true);

			if (fldLabelOutlineWidth != null)
				fldLabelOutlineWidth.CheckField(fSectionVector.Labels.OutlineWidthEx);

			if (fldLabelOutlineColor != null)
				fldLabelOutlineColor.CheckField(fSectionVector.Labels.OutlineColorEx, false, true);

			if (fldLabelFontColor != null)
				fldLabelFontColor.CheckField(fSectionVector.Labels.FontColorEx, false, true);

			if (fldLabelPosition != null)
				fldLabelPosition.CheckField(fSectionVector.Labels.PositionEx);

			if (fldLabelRotate != null)
				fldLabelRotate.CheckField(fSectionVector.Labels.RotateEx, false);

            // prm is read again because the writing block above may have been skipped while
            // paused.
            prm = fSectionVector.Labels;

            // Labels count as enabled when either a field name or fixed text is set. For example,
            // Field "" and Value "A" concatenate to "A", which gives true.
            enabled = ((prm.Field + prm.Value) != "");
			// isFlat is false only for Follow alignment. The Follow box is further gated by
			// flatCurv.
			isFlat = (prm.Alignment != DRAROVEL_LabelAlignment.gisLabelAlignmentFollow);
			// Bit 16 of SupportedShapes gates the Follow alignment option. The cast assumes the
			// layer is a DRAROVEL_LayerVector; any other type gives null and throws here.
			flatCurv = ((((int)(fLayer as DRAROVEL_LayerVector).SupportedShapes) & 16) != 0);

            // With Follow alignment, only the middle-center and along-the-line positions stay
            // enabled, because every other position also requires isFlat.
            chkLabelPositionUpLeft.Enabled = (enabled && isFlat);
            chkLabelPositionUpCenter.Enabled = (enabled && isFlat);
            chkLabelPositionUpRight.Enabled = (enabled && isFlat);
            chkLabelPositionMiddleLeft.Enabled = (enabled && isFlat);
            chkLabelPositionMiddleCenter.Enabled = enabled;
            chkLabelPositionMiddleRight.Enabled = (enabled && isFlat);
            chkLabelPositionDownLeft.Enabled = (enabled && isFlat);
            chkLabelPositionDownCenter.Enabled = (enabled && isFlat);
            chkLabelPositionDownRight.Enabled = (enabled && isFlat);
            chkLabelPositionFlow.Enabled = enabled;

            fldLabelPosition.Enabled = (enabled && isFlat);

            // The field-bound color and width controls also switch off while their renderer box is
            // checked, mirroring the fixed values written above.
            fldLabelFillColor.Enabled = (enabled && isFlat && !chkLabelFillColorRenderer.Checked);
            fldLabelOutlineWidth.Enabled = (enabled && isFlat && !chkLabelOutlineWidthRenderer.Checked);
            fldLabelOutlineColor.Enabled = (enabled && isFlat && !chkLabelOutlineColorRenderer.Checked);

            fldLabelFontColor.Enabled = (enabled && isFlat);
           
            chkLabelAlignSingleLine.Enabled = enabled;
            chkLabelAlignLeftJustify.Enabled = enabled;
            chkLabelAlignCenter.Enabled = enabled;
            chkLabelAlignRightJustify.Enabled = enabled;
            chkLabelAlignFollow.Enabled = (enabled && flatCurv);
            chkLabelAvoidOverlap.Enabled = enabled;
            chkLabelAvoidDuplicates.Enabled = enabled;
            lblLabelWidth.Enabled = enabled;

            edtLabelWidth.Enabled = enabled;
            lblLabelHeight.Enabled = enabled;
            edtLabelHeight.Enabled = enabled;
            // The fill color label and button work only when no fill bitmap is set and the
            // renderer is off. The renderer box itself is disabled whenever a bitmap is present.
            lblLabelFillColor.Enabled = enabled &&
                                                                (prm.Bitmap == null) &&
                                                                !chkLabelFillColorRenderer.Checked;
            btnLabelFillColor.Enabled = enabled &&
                                                                (prm.Bitmap == null) &&
                                                                !chkLabelFillColorRenderer.Checked;
            chkLabelFillColorRenderer.Enabled = enabled &&
                                                                (prm.Bitmap == null);

            lblLabelFillBitmap.Enabled = enabled;
            btnLabelFillBitmap.Enabled = enabled;
            // The fill pattern is disabled while a fill bitmap is set.
            lblLabelFillPattern.Enabled = enabled && (prm.Bitmap == null);
            cmbLabelFillPattern.Enabled = enabled && (prm.Bitmap == null);

            lblLabelTextFont.Enabled = enabled;
            btnLabelTextFont.Enabled = enabled;
            // The field chooser is enabled only while the fixed text is empty, and the text editor
            // is always enabled. Both ignore enabled, so labelling can always be switched on by
            // choosing a field or typing text.
            lblLabelField.Enabled = (edtLabelValueText.Text == "");
			cmbLabelField.Enabled = (edtLabelValueText.Text == "");
			lblLabelValueText.Enabled = true;
			edtLabelValueText.Enabled = true;
			lblLabelOutlinePenStyle.Enabled = enabled;

            cmbLabelOutlinePenStyle.Enabled = enabled;
            lblLabelOutlineWidth.Enabled = (enabled && !chkLabelOutlineWidthRenderer.Checked);
            edtLabelOutlineWidth.Enabled = (enabled && !chkLabelOutlineWidthRenderer.Checked);
            chkLabelOutlineWidthRenderer.Enabled = enabled;
            // The outline color follows the same rules as the fill color, keyed on OutlineBitmap.
            lblLabelOutlineColor.Enabled = (enabled && (prm.OutlineBitmap == null) && !chkLabelOutlineColorRenderer.Checked);
            btnLabelOutlineColorPick.Enabled = (enabled && (prm.OutlineBitmap == null) && !chkLabelOutlineColorRenderer.Checked);
            chkLabelOutlineColorRenderer.Enabled = (enabled && (prm.OutlineBitmap == null));

            lblLabelOutlineBitmap.Enabled = enabled;
            btnLabelOutlineBitmapPick.Enabled = enabled;
            lblLabelOutlineBrushPattern.Enabled = enabled && (prm.OutlineBitmap == null);
            cmbLabelOutlineBrushPattern.Enabled = enabled && (prm.OutlineBitmap == null);

			// The numeric smart size is editable only when no smart-size field name is chosen.
			lblLabelSmartSize.Enabled = (enabled && cmbLabelSmartSizeFieldName.Text == "");
            edtLabelSmartSize.Enabled = (enabled && cmbLabelSmartSizeFieldName.Text == "");
            lblLabelSmartSizeField.Enabled = enabled;

            cmbLabelSmartSizeFieldName.Enabled = enabled;

            chkLabelShowLegend.Enabled = enabled;
            chkLabelVisible.Enabled = enabled;

            fldLabelRotate.Enabled = enabled;
            edtLabelRotate.Enabled = enabled;
			lblLabelRotate.Enabled = ( enabled );

            // Button images are drawn from prm, so they show the stored values, not the raw
            // control state. Disabled buttons have their image cleared.
            if (btnLabelFillColor.Enabled)
            	SetButtonColor(btnLabelFillColor, prm.Color);
            else
                btnLabelFillColor.Image = null;

            // RestoreBitmap supplies the stored fill bitmap for the button image.
            if (btnLabelFillBitmap.Enabled)
            	SetButtonBitmap(btnLabelFillBitmap, prm.RestoreBitmap());
            else
                btnLabelFillBitmap.Image = null;

            if (btnLabelOutlineColorPick.Enabled)
            	SetButtonColor(btnLabelOutlineColorPick, prm.OutlineColor);
            else
                btnLabelOutlineColorPick.Image = null;

            if (btnLabelOutlineBitmapPick.Enabled)
            	SetButtonBitmap(btnLabelOutlineBitmapPick, prm.RestoreOutlineBitmap());
            else
                btnLabelOutlineBitmapPick.Image = null;

			// Preview and state are updated last, after the parameters and enabling are final.
			updatePreview(sender);
            updateState(sender);
		}

		/// <summary>
		/// Fills the chart page's captions from the resource strings. Only the three tab captions
		/// pass through PrepareLabel.
		/// </summary>
		private void localizeChart( object sender )
		{
			System.Windows.Forms.ComboBox.ObjectCollection items;

			this.tabChartMain.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_CHART));
			this.tabChartValues14.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_VALUES14));
			this.tabChartValues58.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_VALUES58));

			this.lblChartStyle.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE);
			// The chart type combo is cleared and refilled with exactly two entries whose text is
			// empty, so any earlier items are dropped.
			items = this.cmbChartType.Items;
			items.Clear();
			items.Add("");
			items.Add("");

			this.lblChartSize.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE);
			this.chkChartSizeRenderer.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER);
			this.lblChartMin.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINIMUM);
			this.lblChartMax.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXIMUM);
			this.lblChartValuesHeader.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUES);
			this.lblChartLegendsHeader.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGENDS);
			// The second pair of values and legends headers gets the same captions as the first
			// pair.
			this.lblChartValuesHeader2.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUES);
			this.lblChartLegendsHeader2.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGENDS);
			this.chkChartShowLegend.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);

			// Clearing and re-adding the tabs fixes the page order as main, values 1–4, values
			// 5–8, and removes any other page from pgcChart.
			this.pgcChart.Controls.Clear();
			this.pgcChart.Controls.Add(this.tabChartMain);
			this.pgcChart.Controls.Add(this.tabChartValues14);
			this.pgcChart.Controls.Add(this.tabChartValues58);
		}
	}
}
