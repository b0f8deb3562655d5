/*
 * Part of the legend dialog that moves values between its controls and the layer's parameter
 * objects, covering pixel grid zones, 3D display settings and the section list. The read methods
 * (gridZoneList_SelectedIndexChanged, read3D) fill editors between LockPause and UnlockPause. The
 * change handlers (doGridParamsChange, do3DParamsChange) write the editors back into
 * fSectionPixel, fSection, fSectionVector and fLayer only when IsPaused() is false, then refresh
 * the preview. fillSectionList rebuilds lstSections from fParamsList, then re-runs the selection
 * handler and updateState so the rest of the form follows the selected section.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eRcOvOehnaOwWvffFI;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using LorlaRel.RTL;
namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendForm : Form
	{
		/// <summary>
		/// Writes the grid editors into the pixel parameters, rebuilds the zone list and then
		/// either redraws or updates the preview.
		/// </summary>
		private void doGridParamsChange(object a, EventArgs b)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6264) )
			{
				// Set only when the grid band changes, which needs a full redraw instead of the
				// lighter updatePreview.
				bool refresh = false;
				if ( !IsPaused() )
				{
					DRAROVEL_ParamsPixel pars = fSectionPixel.Pixel;
					pars.GridShadow = chkGridShadowEnabled.Checked;
					string sPar;
					// With a zone selected, its edited values replace that combo item's text, so
					// the combo items hold the zone data.
					if ( cmbGridZones.SelectedIndex >= 0 )
					{
						// The colour button keeps its colour in Tag; without one the zone is saved
						// as black.
						if ( btnGridZoneColor.Tag != null )
						{
							sPar = __Global.DotFloatToStr(edtGridZoneMin.Value) + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298682) + __Global.DotFloatToStr(edtGridZoneMax.Value) + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298688) + __Global.ConstructParamColor(
								__Global.ConvertColor((System.Drawing.Color)btnGridZoneColor.Tag));
						}
						else
						{
							sPar = __Global.DotFloatToStr(edtGridZoneMin.Value) + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298694) + __Global.DotFloatToStr(edtGridZoneMax.Value) + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298700) + __Global.ConstructParamColor(
								__Global.ConvertColor(System.Drawing.Color.Black));
						}
						// The legend part is added only when the trimmed legend text is not empty.
						if ( System.String.Compare(LorlaRel.RTL.__Global.Trim(edtGridZoneLegend.Text), "") != 0 )
							sPar = sPar + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(298706) + LorlaRel.RTL.__Global.Trim(edtGridZoneLegend.Text);
						cmbGridZones.Items[cmbGridZones.SelectedIndex] = sPar;
					}
					// Clearing and re-adding copies the zone items in combo order, so the
					// parameters always match the list, duplicates included.
					pars.AltitudeMapZones.Clear();
					for ( int i = 0, stop_ = cmbGridZones.Items.Count - 1; i <= stop_; i++ )
					{
						pars.AltitudeMapZones.Add(cmbGridZones.Items[i].ToString());
					}
					// The band is stored as the combo index minus one, so the first item gives -1
					// and no selection gives -2.
					if ( pars.GridBand != cmbGridBandIndex.SelectedIndex - 1 )
					{
						refresh = true;
						pars.GridBand = cmbGridBandIndex.SelectedIndex - 1;
					}
				}
				// The zone editors are enabled only while a zone is selected, and the list label
				// only while there is at least one zone.
				btnGridZoneColor.Enabled = (cmbGridZones.SelectedIndex >= 0);
				edtGridZoneMin.Enabled = (cmbGridZones.SelectedIndex >= 0);
				edtGridZoneMax.Enabled = (cmbGridZones.SelectedIndex >= 0);
				edtGridZoneLegend.Enabled = (cmbGridZones.SelectedIndex >= 0);
				lblGridSelectedZone.Enabled = (cmbGridZones.SelectedIndex >= 0);
				lblGridZoneList.Enabled = (cmbGridZones.Items.Count > 0);
				if ( refresh )
				{
					DRAROVEL_LayerPixel layer = (fLayer as DRAROVEL_LayerPixel);
					// The layer's band is changed only for this redraw and is set back to
					// pGridBand afterwards.
					int pGridBand = layer.GridBand;
					// Any stored band below 1 is drawn as band 1, for example -1 from the first
					// combo item.
					if ( fSectionPixel.Pixel.GridBand < 1 )
					{
						layer.GridBand = 1;
					}
					else
					{
						layer.GridBand = fSectionPixel.Pixel.GridBand;
					}
					redrawPreview(null, new System.EventArgs());
					layer.GridBand = pGridBand;
				}
				else
				{
					updatePreview(a);
				}
			}
		}
		/// <summary>
		/// Parses the selected zone item and loads its parts into the editors. The order is min,
		/// max, colour, legend.
		/// </summary>
		private void gridZoneList_SelectedIndexChanged(object a, EventArgs b)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6268) )
			{
				// No selection leaves the editors as they are.
				if ( cmbGridZones.SelectedIndex < 0 )
					return;
				// The pause is held while the editors are set, and the outer finally releases it
				// even on an early return or a parse error.
				LockPause();
				try
				{
					DRAROVEL_Tokenizer tok = new DRAROVEL_Tokenizer();
					try
					{
						tok.ExecuteEx(cmbGridZones.Items[cmbGridZones.SelectedIndex].ToString());
						// An item that yields no tokens leaves the editors unchanged.
						if ( tok.Result.Count == 0 )
							return;
						if ( tok.Result.Count > 0 )
						{
							edtGridZoneMin.Value = __Global.DotStrToFloat(tok.Result[0]);
						}
						else
						{
							edtGridZoneMin.Value = 0;
						}
						if ( tok.Result.Count > 1 )
						{
							edtGridZoneMax.Value = __Global.DotStrToFloat(tok.Result[1]);
						}
						else
						{
							edtGridZoneMax.Value = 0;
						}
						if ( tok.Result.Count > 2 )
						{
							// The colour falls back to white when the token cannot be read as a
							// colour.
							SetButtonColor(btnGridZoneColor, __Global.ParamColor(tok.Result[2], System.Drawing.Color.White));
						}
						else
						{
							SetButtonColor(btnGridZoneColor, System.Drawing.Color.White);
						}
						if ( tok.Result.Count > 3 )
						{
							edtGridZoneLegend.Text = tok.Result[3];
						}
						else
						{
							edtGridZoneLegend.Text = "";
						}
					}
					finally
					{
						// FreeObject takes a ref object, so the tokenizer goes through a temporary
						// of type object and is cast back.
						object __temp_object = tok;
						__Global.FreeObject(ref __temp_object);
						tok = (DRAROVEL_Tokenizer)__temp_object;
					}
				}
				finally
				{
					UnlockPause();
				}
			}
		}
		/// <summary>
		/// Sets the localized captions of the 3D tab and links each field control to its edit box
		/// and commit handler.
		/// </summary>
		private void localize3D(object a)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6272) )
			{
				tab3D.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_3D;
				chk3DTreatAs2D.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_TREAT_AS_2D;
				chk3DTreatAsDem.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_TREAT_AS_DEM;
				chk3DTreatAsShapes.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_TREAT_AS_3DSHAPES;
				lbl3DScaleZ.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCALE_Z;
				lbl3DScaleM.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCALE_M;
				lbl3DFalseZ.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FALSE_Z;
				lbl3DFalseM.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FALSE_M;
				fld3DFalseZ.FieldControl = edt3DFalseZ;
				// Each call adds another handler to CommitClick.
				fld3DFalseZ.CommitClick += new System.EventHandler(falseZField3D_CommitClick);
				fld3DFalseM.FieldControl = edt3DFalseM;
				fld3DFalseM.CommitClick += new System.EventHandler(falseMField3D_CommitClick);
				lbl3DAdjustZ.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ADJUST_Z;
				// The item order here sets the indexes that read3D and do3DParamsChange use for
				// ground and basement types.
				cmb3DGroundType.Items.Clear();
				cmb3DGroundType.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RELATIVE_0);
				cmb3DGroundType.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RELATIVE_DEM);
				cmb3DGroundType.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_EQUAL_DEM);
				lbl3DAdjustBasement.Text = LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ADJUST_BASEMENT;
				cmb3DBasementType.Items.Clear();
				cmb3DBasementType.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF);
				cmb3DBasementType.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LOWEST);
			}
		}
		/// <summary>
		/// Loads the layer's 3D mode and the section's 3D values into the controls while the form
		/// is paused.
		/// </summary>
		private void read3D(object a)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6276) )
			{
				LockPause();
				try
				{
					// Unknown modes show as treat-as-2D.
					switch (fLayer.View3D.Mode)
					{
						case DRAROVEL_3DLayerType.gis3DLayerTypeOff:
							chk3DTreatAs2D.Checked = true;
							break;
						case DRAROVEL_3DLayerType.gis3DLayerTypeDem:
							chk3DTreatAsDem.Checked = true;
							break;
						case DRAROVEL_3DLayerType.gis3DLayerTypeShapes:
							chk3DTreatAsShapes.Checked = true;
							break;
						default:
							chk3DTreatAs2D.Checked = true;
							break;
					}
					// Scales are stored as fractions and shown as whole percentages. For example
					// ScaleZ 1.25 is shown as 125.
					edt3DScaleZ.Value = LorlaRel.RTL.__Global.Round(fSection.ScaleZ * 100);
					edt3DFalseZ.Value = fSection.FalseZ;
					// The M scale, M offset, ground and basement exist only on vector sections.
					if ( fSectionVector != null )
					{
						edt3DScaleM.Value = LorlaRel.RTL.__Global.Round(fSectionVector.ScaleM * 100);
						edt3DFalseM.Value = fSectionVector.FalseM;
						switch (fSectionVector.Ground)
						{
							case DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero:
								cmb3DGroundType.SelectedIndex = 0;
								break;
							case DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem:
								cmb3DGroundType.SelectedIndex = 1;
								break;
							case DRAROVEL_3DGroundType.gis3DGroundTypeOnDem:
								cmb3DGroundType.SelectedIndex = 2;
								break;
							default:
								cmb3DGroundType.SelectedIndex = 0;
								break;
						}
						switch (fSectionVector.Basement)
						{
							case DRAROVEL_3DBasementType.gis3DBasementTypeOff:
								cmb3DBasementType.SelectedIndex = 0;
								break;
							case DRAROVEL_3DBasementType.gis3DBasementTypeLowest:
								cmb3DBasementType.SelectedIndex = 1;
								break;
							default:
								cmb3DBasementType.SelectedIndex = 0;
								break;
						}
					}
					// Runs inside the pause so that the control visibility and the preview follow
					// the loaded values.
					do3DParamsChange(a, new System.EventArgs());
				}
				finally
				{
					UnlockPause();
				}
			}
		}
		/// <summary>
		/// Copies the 3D controls into the layer and section, then sets which controls are visible.
		/// </summary>
		private void do3DParamsChange(object a, EventArgs b)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6280) )
				return;
			if ( !IsPaused() )
			{
				// The first checked box wins. If none is checked, the mode is left unchanged.
				if ( chk3DTreatAs2D.Checked )
				{
					fLayer.View3D.Mode = DRAROVEL_3DLayerType.gis3DLayerTypeOff;
				}
				else if ( chk3DTreatAsDem.Checked )
				{
					fLayer.View3D.Mode = DRAROVEL_3DLayerType.gis3DLayerTypeDem;
				}
				else if ( chk3DTreatAsShapes.Checked )
				{
					fLayer.View3D.Mode = DRAROVEL_3DLayerType.gis3DLayerTypeShapes;
				}
				// Percent back to fraction. For example 150 gives ScaleZ 1.5.
				fSection.ScaleZ = edt3DScaleZ.Value / 100;
				fSection.FalseZ = edt3DFalseZ.Value;
				if ( fSectionVector != null )
				{
					fSectionVector.ScaleM = edt3DScaleM.Value / 100;
					fSectionVector.FalseM = edt3DFalseM.Value;
					// These index-to-enum mappings mirror read3D, and any other index falls back
					// to the first value.
					switch (cmb3DGroundType.SelectedIndex)
					{
						case 0:
							fSectionVector.Ground = DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero;
							break;
						case 1:
							fSectionVector.Ground = DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem;
							break;
						case 2:
							fSectionVector.Ground = DRAROVEL_3DGroundType.gis3DGroundTypeOnDem;
							break;
						default:
							fSectionVector.Ground = DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero;
							break;
					}
					switch (cmb3DBasementType.SelectedIndex)
					{
						case 0:
							fSectionVector.Basement = DRAROVEL_3DBasementType.gis3DBasementTypeOff;
							break;
						case 1:
							fSectionVector.Basement = DRAROVEL_3DBasementType.gis3DBasementTypeLowest;
							break;
						default:
							fSectionVector.Basement = DRAROVEL_3DBasementType.gis3DBasementTypeOff;
							break;
					}
				}
			}
			// The shapes option is offered only for vector and compound vector layers.
			chk3DTreatAsShapes.Visible = ((fLayer is DRAROVEL_LayerVector) || (fLayer is DRAROVEL_CompoundLayerVector));
			fld3DFalseZ.Visible = chk3DTreatAsShapes.Checked;
			if ( fSectionVector != null )
			{
				// CheckField gets the section's field-based offset when there is a vector section.
				fld3DFalseZ.CheckField(fSectionVector.FalseZEx);
			}
			fld3DFalseM.Visible = chk3DTreatAsShapes.Checked;
			if ( fSectionVector != null )
			{
				fld3DFalseM.CheckField(fSectionVector.FalseMEx);
			}
			// Z scale and Z offset are shown for DEM or shapes mode. M values, ground and basement
			// are shown for shapes mode only.
			lbl3DScaleZ.Visible = chk3DTreatAsDem.Checked ? true : chk3DTreatAsShapes.Checked;
			edt3DScaleZ.Visible = chk3DTreatAsDem.Checked ? true : chk3DTreatAsShapes.Checked;
			lbl3DScaleM.Visible = chk3DTreatAsShapes.Checked;
			edt3DScaleM.Visible = chk3DTreatAsShapes.Checked;
			lbl3DFalseZ.Visible = chk3DTreatAsDem.Checked ? true : chk3DTreatAsShapes.Checked;
			edt3DFalseZ.Visible = chk3DTreatAsDem.Checked ? true : chk3DTreatAsShapes.Checked;
			lbl3DFalseM.Visible = chk3DTreatAsShapes.Checked;
			edt3DFalseM.Visible = chk3DTreatAsShapes.Checked;
			lbl3DAdjustZ.Visible = chk3DTreatAsShapes.Checked;
			cmb3DGroundType.Visible = chk3DTreatAsShapes.Checked;
			lbl3DAdjustBasement.Visible = chk3DTreatAsShapes.Checked;
			cmb3DBasementType.Visible = chk3DTreatAsShapes.Checked;
			updatePreview(a);
		}
		/// <summary>
		/// Rebuilds one list entry per section, with visibility, scale limits, query and
		/// expression, then restores the selection.
		/// </summary>
		private void fillSectionList(object a)
		{
			if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(6284) )
				return;
			// BeginUpdate holds repainting during the rebuild, and the finally ensures EndUpdate
			// runs.
			lstSections.BeginUpdate();
			try
			{
				lstSections.Items.Clear();
				for ( int i = 0, stop_ = fParamsList.Count - 1; i <= stop_; i++ )
				{
					bool vis = fParamsList[i].Visible;
					string fQuery;
					string fExpr;
					// Only DRAROVEL_LayerVector sections supply a query and expression. Other
					// layers show empty strings.
					if ( fLayer is DRAROVEL_LayerVector )
					{
						fQuery = (fParamsList[i] as DRAROVEL_ParamsSectionVector).Query;
						fExpr = (fParamsList[i] as DRAROVEL_ParamsSectionVector).Render.Expression;
					}
					else
					{
						fQuery = "";
						fExpr = "";
					}
					double mzMin; 
					double mzMax;
					DRAROVEL_ParamsSection prm = fParamsList[i];
					// When the scale range is unlimited (min 0, max above 8.5E+307) but a zoom
					// limit is set, the zoom limits are turned into scales for display.
					if ( ( prm.MinScale == 0 ) && ( prm.MaxScale > 8.5E+307 ) && ( ( prm.MinZoom != 0 ) ||
						( prm.MaxZoom < 8.5E+307 ) ) )
					{
						double cZf = fLayer.Viewer.ScaleAsFloat / fLayer.Viewer.Zoom;
						double cZmf = fLayer.Viewer.ScaleAsFloat / fLayer.Viewer.ZoomEx;
						// Positive zooms use ScaleAsFloat/ZoomEx and negative ones use
						// ScaleAsFloat/Zoom with the sign dropped. For example ScaleAsFloat 0.001
						// and ZoomEx 2 turn MinZoom 4 into 0.002. With Zoom 0.5, MinZoom -3 gives
						// 0.006.
						if ( prm.MinZoom >= 0 )
							mzMin = cZmf * prm.MinZoom;
						else
							mzMin = -cZf * prm.MinZoom;
						if ( prm.MaxZoom >= 0 )
							mzMax = cZmf * prm.MaxZoom;
						else
							mzMax = -cZf * prm.MaxZoom;
					}
					else
					{
						mzMin = prm.MinScale;
						mzMax = prm.MaxScale;
					}
					lstSections.Items.Add(SectionDescription(vis, scaleLimitText(mzMin), scaleLimitText(mzMax), fQuery, fExpr));
				}
				// Reselects the stored section and calls the selection handler directly, so the
				// editors show that section.
				lstSections.SetSelected(fParamsList.Selected, true);
				sectionList_SelectedIndexChanged(a, new System.EventArgs());
			}
			finally
			{
				lstSections.EndUpdate();
			}
			// Runs after EndUpdate so the state update sees the finished list.
			updateState(a);
		}
	}

}
