using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
	internal partial class  DRAROVEL_ControlLegendForm : System.Windows.Forms.Form {
		/// <summary>
		/// Applies the fill and outline choices to the layer's area settings, then enables only the
		/// controls that fit the chosen symbol kind and refreshes the previews. When the check
		/// below returns true, nothing is applied or refreshed.
		/// </summary>
		private void doAreaChange(object sender, System.EventArgs e) {
			if (LicenseTicks.IsExpired(6208)) {
			} else {
				bool isFont, isCgm, isSvg, isPicture, isLine, isBitmap;
				// When locked, the settings are not written, but control enabling and previews
				// below still run from the current area settings.
				if (!IsPaused()) {
					DRAROVEL_Bitmap bmp;
					DRAROVEL_ParamsArea area = sectionParams.Area;
					// When the render box is checked, a fixed colour value is stored instead of
					// the button colour. The colour field control is disabled to match this
					// further down.
					if (chkAreaColorRender.Checked) {
						area.Color = __Global.ConvertColor(16750899);
					}
					else {
						area.Color = (System.Drawing.Color)btnAreaColor.Tag;
					}
					object obj;
					// An empty bitmap path clears the area bitmap instead of loading one.
					if (!__Global.IsStringEmpty(btnAreaBitmap.Tag as string)) {
						bmp = null;
						bmp = new DRAROVEL_Bitmap(bmp);
						// The temporary bitmap is freed in the finally block even when loading or
						// assigning throws. The exception still propagates, and the settings after
						// this point are then not applied.
						try {
							bmp.LoadFromFile(btnAreaBitmap.Tag as string);
							area.AssignBitmap(bmp);
						}
						finally {
							obj = bmp;
							__Global.FreeObject(ref obj);
							bmp = (DRAROVEL_Bitmap)obj;
						}
					}
					else {
						area.Bitmap = null;
					}
					area.Pattern = (DRAROVEL_BrushStyle)cmbAreaPattern.SelectedIndex;
					area.Symbol = __Global.SymbolList().Prepare(btnAreaSymbol.Tag as string);
					area.SymbolGap = (int)LorlaRel.RTL.__Global.Round(speAreaSymbolGap.Value);
					// The spin box holds degrees and the area stores radians, so 90 becomes about
					// 1.5708.
					area.SymbolRotate = LorlaRel.RTL.__Global.DegToRad(speAreaSymbolRotate.Value);
					area.SymbolSize = (int)LorlaRel.RTL.__Global.Round(speAreaSymbolSize.Value);
					area.OutlineStyle = (DRAROVEL_PenStyle)cmbAreaOutlineStyle.SelectedIndex;
					// When checked, a fixed width value is stored in place of the spin box width.
					if (chkAreaOutlineWidthRender.Checked) {
						area.OutlineWidth = -268435455;
					}
					else {
						area.OutlineWidth = (int)LorlaRel.RTL.__Global.Round(speAreaOutlineWidth.Value);
					}
					if (chkAreaOutlineColorRender.Checked) {
						area.OutlineColor = __Global.ConvertColor(16750899);
					}
					else {
						area.OutlineColor = (System.Drawing.Color)btnAreaOutlineColor.Tag;
					}
					// Handled the same way as the fill bitmap: an empty path clears it, otherwise
					// a temporary is loaded, assigned and always freed.
					if (!__Global.IsStringEmpty(btnAreaOutlineBitmap.Tag as string)) {
						bmp = null;
						bmp = new DRAROVEL_Bitmap(bmp);
						try {
							bmp.LoadFromFile(btnAreaOutlineBitmap.Tag as string);
							area.AssignOutlineBitmap(bmp);
						}
						finally {
							obj = bmp;
							__Global.FreeObject(ref obj);
							bmp = (DRAROVEL_Bitmap)obj;
						}
					}
					else {
						area.OutlineBitmap = null;
					}
					area.OutlinePattern = (DRAROVEL_BrushStyle)cmbAreaOutlinePattern.SelectedIndex;
					area.OutlineSymbol = __Global.SymbolList().Prepare(btnAreaOutlineSymbol.Tag as string);
					area.OutlineSymbolGap = (int)LorlaRel.RTL.__Global.Round(speAreaOutlineSymbolGap.Value);
					area.OutlineSymbolRotate = LorlaRel.RTL.__Global.DegToRad(speAreaOutlineSymbolRotate.Value);
					// The smart-size value is written even when a field is chosen. Only the spin
					// box's enabled state depends on the field text.
					area.SmartSize = (int)LorlaRel.RTL.__Global.Round(speAreaSmartSize.Value);
					area.SmartSizeField = cmbAreaSmartSizeField.Text;
					area.ShowLegend = chkAreaShowLegend.Checked;
				}
				// Each field control is optional, so it is checked for null before its expression
				// is synced. Its enabled state follows the matching render box.
				if (fldAreaColor != null) {
					fldAreaColor.CheckField(sectionParams.Area.ColorEx, false, true);
					fldAreaColor.Enabled = !chkAreaColorRender.Checked;
				}
				if (fldAreaSymbolRotate != null) {
					fldAreaSymbolRotate.CheckField(sectionParams.Area.SymbolRotateEx, false);
				}
				if (fldAreaOutlineWidth != null) {
					fldAreaOutlineWidth.CheckField(sectionParams.Area.OutlineWidthEx);
					fldAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
				}
				if (fldAreaOutlineColor != null) {
					fldAreaOutlineColor.CheckField(sectionParams.Area.OutlineColorEx, false, true);
					fldAreaOutlineColor.Enabled = !chkAreaOutlineColorRender.Checked;
				}
				// The enabling below reads the settings as just written above, so it must come
				// after the assignments.
				isFont = sectionParams.Area.Symbol != null && sectionParams.Area.Symbol is DRAROVEL_SymbolFont;
				isCgm = sectionParams.Area.Symbol != null && sectionParams.Area.Symbol is DRAROVEL_SymbolCGM;
				isSvg = sectionParams.Area.Symbol != null && sectionParams.Area.Symbol is DRAROVEL_SymbolSVG;
				isPicture = sectionParams.Area.Symbol != null && sectionParams.Area.Symbol is DRAROVEL_SymbolPicture;
				isLine = sectionParams.Line.Symbol != null && (sectionParams.Line.Symbol is DRAROVEL_SymbolLine || sectionParams.Line.Symbol is DRAROVEL_SymbolLineEx);
				// A bitmap counts only when no symbol is set, so a symbol always takes precedence
				// over the bitmap.
				isBitmap = sectionParams.Area.Bitmap != null && sectionParams.Area.Symbol == null;
				// The branches are tested in order: vector-type symbols first, then picture, then
				// bitmap, then plain pattern fill. The first match wins.
				if (isFont || isCgm || isSvg || isLine) {
					lblAreaPattern.Enabled = false;
					cmbAreaPattern.Enabled = false;
					lblAreaBitmap.Enabled = false;
					btnAreaBitmap.Enabled = false;
					lblAreaColor.Enabled = !chkAreaColorRender.Checked;
					btnAreaColor.Enabled = !chkAreaColorRender.Checked;
					chkAreaColorRender.Enabled = true;
					lblAreaSymbol.Enabled = true;
					btnAreaSymbol.Enabled = true;
					lblAreaSymbolGap.Enabled = true;
					speAreaSymbolGap.Enabled = true;
					lblAreaSymbolSize.Enabled = true;
					speAreaSymbolSize.Enabled = true;
					lblAreaSymbolRotate.Enabled = true;
					speAreaSymbolRotate.Enabled = true;
					fldAreaSymbolRotate.Enabled = true;
				}
				else if (isPicture) {
					lblAreaPattern.Enabled = false;
					cmbAreaPattern.Enabled = false;
					lblAreaBitmap.Enabled = false;
					btnAreaBitmap.Enabled = false;
					lblAreaColor.Enabled = false;
					btnAreaColor.Enabled = false;
					chkAreaColorRender.Enabled = false;
					lblAreaSymbol.Enabled = true;
					btnAreaSymbol.Enabled = true;
					lblAreaSymbolGap.Enabled = true;
					speAreaSymbolGap.Enabled = true;
					lblAreaSymbolSize.Enabled = true;
					speAreaSymbolSize.Enabled = true;
					lblAreaSymbolRotate.Enabled = true;
					speAreaSymbolRotate.Enabled = true;
					fldAreaSymbolRotate.Enabled = true;
				}
				else if (isBitmap) {
					lblAreaPattern.Enabled = false;
					cmbAreaPattern.Enabled = false;
					lblAreaBitmap.Enabled = true;
					btnAreaBitmap.Enabled = true;
					lblAreaColor.Enabled = false;
					btnAreaColor.Enabled = false;
					chkAreaColorRender.Enabled = false;
					lblAreaSymbol.Enabled = true;
					btnAreaSymbol.Enabled = true;
					lblAreaSymbolGap.Enabled = false;
					speAreaSymbolGap.Enabled = false;
					lblAreaSymbolSize.Enabled = false;
					speAreaSymbolSize.Enabled = false;
					lblAreaSymbolRotate.Enabled = true;
					speAreaSymbolRotate.Enabled = true;
					fldAreaSymbolRotate.Enabled = false;
				}
				else {
					lblAreaPattern.Enabled = true;
					cmbAreaPattern.Enabled = true;
					lblAreaBitmap.Enabled = true;
					btnAreaBitmap.Enabled = true;
					lblAreaColor.Enabled = !chkAreaColorRender.Checked;
					btnAreaColor.Enabled = !chkAreaColorRender.Checked;
					chkAreaColorRender.Enabled = true;
					lblAreaSymbol.Enabled = true;
					btnAreaSymbol.Enabled = true;
					lblAreaSymbolGap.Enabled = false;
					speAreaSymbolGap.Enabled = false;
					lblAreaSymbolSize.Enabled = false;
					speAreaSymbolSize.Enabled = false;
					lblAreaSymbolRotate.Enabled = false;
					speAreaSymbolRotate.Enabled = false;
					fldAreaSymbolRotate.Enabled = false;
				}
				// Button previews test the enabled state set above, so they must follow the
				// enabling step. A disabled button has its image cleared.
				if (btnAreaBitmap.Enabled) {
					this.SetButtonBitmap(btnAreaBitmap, sectionParams.Area.RestoreBitmap());
				}
				else {
					btnAreaBitmap.Image = null;
				}
				if (btnAreaColor.Enabled) {
					this.SetButtonColor(btnAreaColor, sectionParams.Area.Color);
				}
				else {
					btnAreaColor.Image = null;
				}
				if (btnAreaSymbol.Enabled) {
					this.SetButtonSymbol(btnAreaSymbol, sectionParams.Area.Symbol);
				}
				else {
					btnAreaSymbol.Image = null;
				}
				// The outline is classified the same way as the fill, using the outline symbol and
				// outline bitmap. The same variables are reused.
				isFont = sectionParams.Area.OutlineSymbol != null && sectionParams.Area.OutlineSymbol is DRAROVEL_SymbolFont;
				isCgm = sectionParams.Area.OutlineSymbol != null && sectionParams.Area.OutlineSymbol is DRAROVEL_SymbolCGM;
				isSvg = sectionParams.Area.OutlineSymbol != null && sectionParams.Area.OutlineSymbol is DRAROVEL_SymbolSVG;
				isPicture = sectionParams.Area.OutlineSymbol != null && sectionParams.Area.OutlineSymbol is DRAROVEL_SymbolPicture;
				isLine = sectionParams.Line.Symbol != null && (sectionParams.Line.Symbol is DRAROVEL_SymbolLine || sectionParams.Line.Symbol is DRAROVEL_SymbolLineEx);
				isBitmap = sectionParams.Area.OutlineBitmap != null && sectionParams.Area.OutlineSymbol == null;
				// The width controls stay tied to their render box in every branch. Only the
				// style, colour, bitmap, pattern and symbol controls change per kind.
				if (isFont || isCgm || isSvg || isLine) {
					lblAreaOutlineStyle.Enabled = false;
					cmbAreaOutlineStyle.Enabled = false;
					lblAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
					speAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
					chkAreaOutlineWidthRender.Enabled = true;
					lblAreaOutlineColor.Enabled = !chkAreaOutlineColorRender.Checked;
					btnAreaOutlineColor.Enabled = !chkAreaOutlineColorRender.Checked;
					chkAreaOutlineColorRender.Enabled = true;
					lblAreaOutlineBitmap.Enabled = false;
					btnAreaOutlineBitmap.Enabled = false;
					lblAreaOutlinePattern.Enabled = false;
					cmbAreaOutlinePattern.Enabled = false;
					lblAreaOutlineSymbol.Enabled = true;
					btnAreaOutlineSymbol.Enabled = true;
					lblAreaOutlineSymbolGap.Enabled = true;
					speAreaOutlineSymbolGap.Enabled = true;
					lblAreaOutlineSymbolRotate.Enabled = true;
					speAreaOutlineSymbolRotate.Enabled = true;
				}
				else if (isPicture) {
					lblAreaOutlineStyle.Enabled = false;
					cmbAreaOutlineStyle.Enabled = false;
					lblAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
					speAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
					chkAreaOutlineWidthRender.Enabled = true;
					lblAreaOutlineColor.Enabled = false;
					btnAreaOutlineColor.Enabled = false;
					chkAreaOutlineColorRender.Enabled = false;
					lblAreaOutlineBitmap.Enabled = false;
					btnAreaOutlineBitmap.Enabled = false;
					lblAreaOutlinePattern.Enabled = false;
					cmbAreaOutlinePattern.Enabled = false;
					lblAreaOutlineSymbol.Enabled = true;
					btnAreaOutlineSymbol.Enabled = true;
					lblAreaOutlineSymbolGap.Enabled = true;
					speAreaOutlineSymbolGap.Enabled = true;
					lblAreaOutlineSymbolRotate.Enabled = true;
					speAreaOutlineSymbolRotate.Enabled = true;
				}
				else if (isBitmap) {
					lblAreaOutlineStyle.Enabled = true;
					cmbAreaOutlineStyle.Enabled = true;
					lblAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
					speAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
					chkAreaOutlineWidthRender.Enabled = true;
					lblAreaOutlineColor.Enabled = false;
					btnAreaOutlineColor.Enabled = false;
					chkAreaOutlineColorRender.Enabled = false;
					lblAreaOutlineBitmap.Enabled = true;
					btnAreaOutlineBitmap.Enabled = true;
					lblAreaOutlinePattern.Enabled = false;
					cmbAreaOutlinePattern.Enabled = false;
					lblAreaOutlineSymbol.Enabled = true;
					btnAreaOutlineSymbol.Enabled = true;
					lblAreaOutlineSymbolGap.Enabled = false;
					speAreaOutlineSymbolGap.Enabled = false;
					lblAreaOutlineSymbolRotate.Enabled = true;
					speAreaOutlineSymbolRotate.Enabled = true;
				}
				else {
					lblAreaOutlineStyle.Enabled = true;
					cmbAreaOutlineStyle.Enabled = true;
					lblAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
					speAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRender.Checked;
					chkAreaOutlineWidthRender.Enabled = true;
					lblAreaOutlineColor.Enabled = !chkAreaOutlineColorRender.Checked;
					btnAreaOutlineColor.Enabled = !chkAreaOutlineColorRender.Checked;
					chkAreaOutlineColorRender.Enabled = true;
					lblAreaOutlineBitmap.Enabled = true;
					btnAreaOutlineBitmap.Enabled = true;
					lblAreaOutlinePattern.Enabled = true;
					cmbAreaOutlinePattern.Enabled = true;
					lblAreaOutlineSymbol.Enabled = true;
					btnAreaOutlineSymbol.Enabled = true;
					lblAreaOutlineSymbolGap.Enabled = false;
					speAreaOutlineSymbolGap.Enabled = false;
					lblAreaOutlineSymbolRotate.Enabled = false;
					speAreaOutlineSymbolRotate.Enabled = false;
				}
				// The outline previews likewise depend on the enabled state set just above.
				if (btnAreaOutlineBitmap.Enabled) {
					this.SetButtonBitmap(btnAreaOutlineBitmap, sectionParams.Area.RestoreOutlineBitmap());
				}
				else {
					btnAreaOutlineBitmap.Image = null;
				}
				if (btnAreaOutlineColor.Enabled) {
					this.SetButtonColor(btnAreaOutlineColor, sectionParams.Area.OutlineColor);
				}
				else {
					btnAreaOutlineColor.Image = null;
				}
				if (btnAreaOutlineSymbol.Enabled) {
					this.SetButtonSymbol(btnAreaOutlineSymbol, sectionParams.Area.OutlineSymbol);
				}
				else {
					btnAreaOutlineSymbol.Image = null;
				}
				// The smart-size spin box is usable only while no size field is chosen.
				speAreaSmartSize.Enabled = __Global.IsStringEmpty(cmbAreaSmartSizeField.Text);
				// The previews and state are refreshed last, after all settings and enabled flags
				// are final.
				this.updatePreview(sender);
				this.updateState(sender);
			}
		}
	}
}
