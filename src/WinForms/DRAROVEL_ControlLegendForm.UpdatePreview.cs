/*
 * Rebuilds the legend preview by first showing or hiding the side panel controls for the selected
 * tab. If the preview viewer holds a layer, it then copies the selected parameter set onto that
 * layer and overrides parts of it for the active tab. The vector overrides depend on which tab is
 * selected (line, marker, area, labels or chart), and several are applied only when their preview
 * checkbox is ticked. Finally the vector query is cleared and the zoom and scale limits are
 * widened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;


namespace LorlaRel.NDK.WinForms
{
#pragma warning disable 1591
    internal partial class DRAROVEL_ControlLegendForm : Form
    {
        /// <summary>
        /// The sender is never read; every input comes from the form fields fLayer, fParamsList and
        /// fSectionVector and from the tab and checkbox controls.
        /// </summary>
        private void updatePreview(System.Object sender)
        {
            DRAROVEL_LayerAbstract layer;
            int i;
            string values = null;
            // The timer is switched off first and switched back on only once the viewer is known
            // to hold something, so an empty viewer leaves it stopped.
            tmrLegendPreview.Enabled = false;
            // On the layer tab the section list and its labels are hidden; on every other tab they
            // are shown, and the vector-only label appears only when the edited layer is a vector
            // layer.
            if (tabControlMain.SelectedTab == tabLayer) {
                lblFormSide1.Visible = false;
                lblFormSide2.Visible = false;
                lblFormSide3.Visible = false;
                lstSections.Visible = false;
                lblFormSideVectorOnly.Visible = false;
            } else {
                lblFormSide1.Visible = true;
                lblFormSide2.Visible = true;
                lblFormSide3.Visible = true;
                lstSections.Visible = true;
                lblFormSideVectorOnly.Visible = (fLayer is DRAROVEL_LayerVector);
            }
            if (viewerLegendPreview.IsEmpty) {
                return ;
            }
            tmrLegendPreview.Enabled = true;
            // The first item in the preview viewer is the layer that gets restyled.
            layer = (viewerLegendPreview.Items[0] as DRAROVEL_LayerAbstract);
            // The selected parameter set is copied onto the preview layer, so the overrides below
            // are applied on top of the values being edited.
            layer.Params.Assign(fParamsList[(int)(fParamsList.Selected)]);
            if (layer is DRAROVEL_LayerPixel) {
                (layer as DRAROVEL_LayerPixel).Params.Pixel.GridNoValue = -99999;
            }
            DRAROVEL_ParamsSectionVector paramsVector = null;
            // paramsVector is set only when the edited layer is a vector layer; otherwise it stays
            // null.
            if (fLayer is DRAROVEL_LayerVector) {
                paramsVector = (layer.Params as DRAROVEL_ParamsSectionVector);
            }
            // On the line, marker and area tabs, label text and chart settings are cleared, and
            // each checked preview box forces its property to a fixed value such as gray, black or
            // an outline width of 1.
            if (tabControlMain.SelectedTab == tabLinePage) {
                paramsVector.Labels.Value = "";
                paramsVector.Labels.Field = "";
                if (chkPreviewLineColor.Checked) {
                    paramsVector.Line.Color = System.Drawing.Color.Gray;
                }
                if (chkPreviewLineWidth.Checked) {
                    paramsVector.Line.Width = -3;
                }
                if (chkPreviewLineOutlineColor.Checked) {
                    paramsVector.Line.OutlineColor = System.Drawing.Color.Black;
                }
                if (chkPreviewLineOutlineWidth.Checked) {
                    paramsVector.Line.OutlineWidth = 1;
                }
                paramsVector.Render.Chart = "";
                paramsVector.Chart.Values = "";
            } else if (tabControlMain.SelectedTab == tabMarkerPage) {
                paramsVector.Labels.Value = "";
                paramsVector.Labels.Field = "";
                if (chkMarkerColorRenderer.Checked) {
                    // The marker color depends on whether a symbol is set: with a symbol it takes
                    // the converted numeric color, and without one it is gray.
                    if (paramsVector.Marker.Symbol != null) {
                        paramsVector.Marker.Color = LorlaRel.NDK.__Global.ConvertColor(16750899);
                    } else {
                        paramsVector.Marker.Color = System.Drawing.Color.Gray;
                    }
                }
                if (chkMarkerSizeRenderer.Checked) {
                    paramsVector.Marker.Size = -5;
                }
                if (chkMarkerOutlineColorRenderer.Checked) {
                    paramsVector.Marker.OutlineColor = System.Drawing.Color.Black;
                }
                if (chkMarkerOutlineWidthRenderer.Checked) {
                    paramsVector.Marker.OutlineWidth = 1;
                }
                paramsVector.Render.Chart = "";
                paramsVector.Chart.Values = "";
            } else if (tabControlMain.SelectedTab == tabAreaPage) {
                paramsVector.Labels.Value = "";
                paramsVector.Labels.Field = "";
                if (chkAreaColorRenderer.Checked) {
                    paramsVector.Area.Color = System.Drawing.Color.Gray;
                }
                if (chkAreaOutlineColorRenderer.Checked) {
                    paramsVector.Area.OutlineColor = System.Drawing.Color.Black;
                }
                if (chkAreaOutlineWidthRenderer.Checked) {
                    paramsVector.Area.OutlineWidth = 1;
                }
                paramsVector.Render.Chart = "";
                paramsVector.Chart.Values = "";
            } else if (tabControlMain.SelectedTab == tabLabels) {
                // The labels tab sets the marker size to zero and centres the label position.
                paramsVector.Marker.Size = 0;
                paramsVector.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
                paramsVector.Labels.Value = (paramsVector.Labels.Value);
                // If a label value or a label field is present, the value is replaced by a fixed
                // template string; when both are empty it is left unchanged.
                if (paramsVector.Labels.Value != "" || paramsVector.Labels.Field != "") {
                    paramsVector.Labels.Value = (("(Name=\'{#NAZEV}\')") + ("&{#SORCE}$SORCE=\'AdRsCyDtP\'"));
                }
                // Follow-aligned labels get a clear pattern, no outline, and a rotation of 45
                // degrees converted to radians; a ticked outline-width box can still set the width
                // back to 1 afterwards.
                if (paramsVector.Labels.Alignment == DRAROVEL_LabelAlignment.gisLabelAlignmentFollow) {
                    if (paramsVector.Labels.Pattern != DRAROVEL_BrushStyle.gisBsClear) {
                        paramsVector.Labels.Pattern = DRAROVEL_BrushStyle.gisBsClear;
                    }
                    paramsVector.Labels.OutlineWidth = 0;
                    paramsVector.Labels.Rotate = LorlaRel.RTL.__Global.DegToRad(45);
                }
                if (chkLabelFillColorRenderer.Checked) {
                    paramsVector.Labels.Color = System.Drawing.Color.Gray;
                }
                if (chkLabelOutlineColorRenderer.Checked) {
                    paramsVector.Labels.OutlineColor = System.Drawing.Color.Black;
                }
                if (chkLabelOutlineWidthRenderer.Checked) {
                    paramsVector.Labels.OutlineWidth = 1;
                }
                paramsVector.Render.Chart = "";
                // values is still null at this point, because it is assigned only on the chart
                // tab.
                paramsVector.Chart.Values = values;
            } else if (tabControlMain.SelectedTab == tabChartPage) {
                paramsVector.Marker.Size = 0;
                // The chart string starts from the fixed template and gets one pipe-separated
                // entry for each chart object from index 2 to Count - 1. For example, Count 5 adds
                // three entries: a chart entry for each non-null object and 'nil' for each null
                // one.
                values = (("(Name=\'{#NAZEV}\')") + ("&{#SORCE}$SORCE=\'AdRsCyDtP\'"));
                if (fSectionVector.Render.ChartObj != null) {
                    for (i = 2; i <= (fSectionVector.Render.ChartObj.Count - 1); i++) {
                        if (fSectionVector.Render.ChartObj[i] != null) {
                            values += (("|\'{#CHART}$CHART=\'AdRsCyDtP\'")) ; 
                        } else {
                            values += (("|\'nil\'")) ; 
                        }
                    }
                }
                paramsVector.Render.Chart = "";
                paramsVector.Chart.Values = values;
                // Only when the chart size equals this exact value is it replaced by minus half
                // the viewer width; for example, width 150 gives -75 by integer division.
                if (paramsVector.Chart.Size == -268435455) {
                    paramsVector.Chart.Size = -(viewerLegendPreview.Width / 2);
                }
            }
            if (fLayer is DRAROVEL_LayerVector) {
                paramsVector = (layer.Params as DRAROVEL_ParamsSectionVector);
                paramsVector.Query = "";
            }
            {
                // The zoom and scale ranges are widened to 0 through 1.7e+308, so limits copied
                // from the section do not restrict the preview.
                DRAROVEL_ParamsSection section = (layer.Params);
                section.MinZoom = 0;
                section.MaxZoom = 1.7e+308;
                section.MinScale = 0;
                section.MaxScale = 1.7e+308;
            }
        }
    }
}
#pragma warning restore 1591
