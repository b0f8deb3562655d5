/*
 * Copies the area fill and outline settings from the form's editors into fSectionVector.Area. It
 * then works out, from the kinds of symbol and bitmap the area now holds, which editors to enable,
 * and refreshes the picker button images. doAreaChange has two phases: a write phase that is
 * skipped while IsPaused() is true, and a UI phase that runs whether or not the form is paused.
 * The UI phase reads fSectionVector.Area rather than the controls, so the enable rules follow what
 * the area holds after assignment. It finishes by calling updatePreview and then updateState with
 * the original sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
	internal partial class  DRAROVEL_ControlLegendForm : System.Windows.Forms.Form {
		private void doAreaChange(object sender, System.EventArgs e) {
			// When LicenseTicks.IsExpired returns true for this argument, nothing happens at all:
			// no area write, no enabling, no preview or state update.
			if (LicenseTicks.IsExpired(6208)) {
			} else {
				// These flags are filled once for the fill symbol and then overwritten for the
				// outline symbol.
				bool isFont, isCgm, isSvg, isPicture, isLine, isBitmap;
				// While paused, the area is left untouched, but the enabling and button images
				// below are still recomputed from its current contents.
				if (!IsPaused()) {
					DRAROVEL_Bitmap bmp;
					DRAROVEL_ParamsArea area = fSectionVector.Area;
					// A checked renderer box stores a fixed constant instead of the picked colour,
					// and further down it disables the colour picker and fldAreaColor.
					if (chkAreaColorRenderer.Checked) {
						area.Color = __Global.ConvertColor(16750899);
					}
					else {
						// The button's Tag must hold a boxed Color. Unboxing a null Tag throws
						// NullReferenceException, and any other type throws InvalidCastException.
						area.Color = (System.Drawing.Color)btnPickAreaColor.Tag;
					}
					object obj;
					// The button's Tag carries a file path. An empty or non-string Tag clears the
					// area bitmap instead of loading one.
					if (!__Global.IsStringEmpty(btnPickAreaBitmap.Tag as string)) {
						bmp = null;
						bmp = new DRAROVEL_Bitmap(bmp);
						// The try/finally releases the temporary bitmap through FreeObject even
						// when LoadFromFile or AssignBitmap throws.
						try {
							bmp.LoadFromFile(btnPickAreaBitmap.Tag as string);
							area.AssignBitmap(bmp);
						}
						finally {
							// FreeObject takes a ref object, and C# needs a variable of exactly
							// that type, so the bitmap goes through obj and is read back
							// afterwards.
							obj = bmp;
							__Global.FreeObject(ref obj);
							bmp = (DRAROVEL_Bitmap)obj;
						}
					}
					else {
						area.Bitmap = null;
					}
					// The enum is cast straight from the combo index, so the items must stay in
					// enum order. An empty selection gives -1.
					area.Pattern = (DRAROVEL_BrushStyle)cmbAreaPattern.SelectedIndex;
					area.Symbol = __Global.SymbolList().Prepare(btnPickAreaSymbol.Tag as string);
					// Editor values are rounded before the int cast, so 12.4 becomes 12 rather
					// than being truncated by the cast alone.
					area.SymbolGap = (int)LorlaRel.RTL.__Global.Round(edtAreaSymbolGap.Value);
					// The editor holds degrees and the area stores radians, so 90 becomes about
					// 1.5708.
					area.SymbolRotate = LorlaRel.RTL.__Global.DegToRad(edtAreaSymbolRotate.Value);
					area.SymbolSize = (int)LorlaRel.RTL.__Global.Round(edtAreaSymbolSize.Value);
					area.OutlineStyle = (DRAROVEL_PenStyle)cmbAreaOutlineStyle.SelectedIndex;
					if (chkAreaOutlineWidthRenderer.Checked) {
						// A checked width renderer box stores this fixed constant in place of the
						// edited width. The same box later disables fldAreaOutlineWidth and, in
						// every branch, the width editor.
						area.OutlineWidth = -268435455;
					}
					else {
						area.OutlineWidth = (int)LorlaRel.RTL.__Global.Round(edtAreaOutlineWidth.Value);
					}
					if (chkAreaOutlineColorRenderer.Checked) {
						area.OutlineColor = __Global.ConvertColor(16750899);
					}
					else {
						area.OutlineColor = (System.Drawing.Color)btnPickAreaOutlineColor.Tag;
					}
					// The outline bitmap follows the same load, assign and free sequence as the
					// fill bitmap above.
					if (!__Global.IsStringEmpty(btnPickAreaOutlineBitmap.Tag as string)) {
						bmp = null;
						bmp = new DRAROVEL_Bitmap(bmp);
						try {
							bmp.LoadFromFile(btnPickAreaOutlineBitmap.Tag as string);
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
					area.OutlineSymbol = __Global.SymbolList().Prepare(btnPickAreaOutlineSymbol.Tag as string);
					area.OutlineSymbolGap = (int)LorlaRel.RTL.__Global.Round(edtAreaOutlineSymbolGap.Value);
					area.OutlineSymbolRotate = LorlaRel.RTL.__Global.DegToRad(edtAreaOutlineSymbolRotate.Value);
					area.SmartSize = (int)LorlaRel.RTL.__Global.Round(edtAreaSmartSize.Value);
					// The field name comes from the combo's text, so typed text counts as well as
					// a picked item.
					area.SmartSizeField = cmbAreaSmartSizeField.Text;
					area.ShowLegend = chkAreaShowLegend.Checked;
				}
				// The fld* controls may be null, and each is touched only when it exists.
				if (fldAreaColor != null) {
					fldAreaColor.CheckField(fSectionVector.Area.ColorEx, false, true);
					fldAreaColor.Enabled = !chkAreaColorRenderer.Checked;
				}
				if (fldAreaSymbolRotate != null) {
					fldAreaSymbolRotate.CheckField(fSectionVector.Area.SymbolRotateEx, false);
				}
				if (fldAreaOutlineWidth != null) {
					fldAreaOutlineWidth.CheckField(fSectionVector.Area.OutlineWidthEx);
					fldAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
				}
				if (fldAreaOutlineColor != null) {
					fldAreaOutlineColor.CheckField(fSectionVector.Area.OutlineColorEx, false, true);
					fldAreaOutlineColor.Enabled = !chkAreaOutlineColorRenderer.Checked;
				}
				// The symbol is sorted into kinds by its runtime type. A symbol of any other type
				// leaves every flag false except possibly isBitmap.
				isFont = fSectionVector.Area.Symbol != null && fSectionVector.Area.Symbol is DRAROVEL_SymbolFont;
				isCgm = fSectionVector.Area.Symbol != null && fSectionVector.Area.Symbol is DRAROVEL_SymbolCGM;
				isSvg = fSectionVector.Area.Symbol != null && fSectionVector.Area.Symbol is DRAROVEL_SymbolSVG;
				isPicture = fSectionVector.Area.Symbol != null && fSectionVector.Area.Symbol is DRAROVEL_SymbolPicture;
				isLine = fSectionVector.Area.Symbol != null && (fSectionVector.Area.Symbol is DRAROVEL_SymbolLine || fSectionVector.Area.Symbol is DRAROVEL_SymbolLineEx);
				// isBitmap counts only when there is no symbol at all, so a symbol always outranks
				// a bitmap.
				isBitmap = fSectionVector.Area.Bitmap != null && fSectionVector.Area.Symbol == null;
				// The order of the branches decides ties. With both a font symbol and a bitmap
				// set, the first branch wins and the bitmap picker is disabled.
				if (isFont || isCgm || isSvg || isLine) {
					lblAreaPattern.Enabled = false;
					cmbAreaPattern.Enabled = false;
					lblAreaBitmap.Enabled = false;
					btnPickAreaBitmap.Enabled = false;
					lblAreaColor.Enabled = !chkAreaColorRenderer.Checked;
					btnPickAreaColor.Enabled = !chkAreaColorRenderer.Checked;
					chkAreaColorRenderer.Enabled = true;
					lblAreaSymbol.Enabled = true;
					btnPickAreaSymbol.Enabled = true;
					lblAreaSymbolGap.Enabled = true;
					edtAreaSymbolGap.Enabled = true;
					lblAreaSymbolSize.Enabled = true;
					edtAreaSymbolSize.Enabled = true;
					lblAreaSymbolRotate.Enabled = true;
					edtAreaSymbolRotate.Enabled = true;
					if (fldAreaSymbolRotate != null) fldAreaSymbolRotate.Enabled = true;
				}
				else if (isPicture) {
					lblAreaPattern.Enabled = false;
					cmbAreaPattern.Enabled = false;
					lblAreaBitmap.Enabled = false;
					btnPickAreaBitmap.Enabled = false;
					lblAreaColor.Enabled = false;
					btnPickAreaColor.Enabled = false;
					chkAreaColorRenderer.Enabled = false;
					lblAreaSymbol.Enabled = true;
					btnPickAreaSymbol.Enabled = true;
					lblAreaSymbolGap.Enabled = true;
					edtAreaSymbolGap.Enabled = true;
					lblAreaSymbolSize.Enabled = true;
					edtAreaSymbolSize.Enabled = true;
					lblAreaSymbolRotate.Enabled = true;
					edtAreaSymbolRotate.Enabled = true;
					if (fldAreaSymbolRotate != null) fldAreaSymbolRotate.Enabled = true;
				}
				else if (isBitmap) {
					lblAreaPattern.Enabled = false;
					cmbAreaPattern.Enabled = false;
					lblAreaBitmap.Enabled = true;
					btnPickAreaBitmap.Enabled = true;
					lblAreaColor.Enabled = false;
					btnPickAreaColor.Enabled = false;
					chkAreaColorRenderer.Enabled = false;
					lblAreaSymbol.Enabled = true;
					btnPickAreaSymbol.Enabled = true;
					lblAreaSymbolGap.Enabled = false;
					edtAreaSymbolGap.Enabled = false;
					lblAreaSymbolSize.Enabled = false;
					edtAreaSymbolSize.Enabled = false;
					lblAreaSymbolRotate.Enabled = true;
					edtAreaSymbolRotate.Enabled = true;
					if (fldAreaSymbolRotate != null) fldAreaSymbolRotate.Enabled = false;
				}
				else {
					lblAreaPattern.Enabled = true;
					cmbAreaPattern.Enabled = true;
					lblAreaBitmap.Enabled = true;
					btnPickAreaBitmap.Enabled = true;
					lblAreaColor.Enabled = !chkAreaColorRenderer.Checked;
					btnPickAreaColor.Enabled = !chkAreaColorRenderer.Checked;
					chkAreaColorRenderer.Enabled = true;
					lblAreaSymbol.Enabled = true;
					btnPickAreaSymbol.Enabled = true;
					lblAreaSymbolGap.Enabled = false;
					edtAreaSymbolGap.Enabled = false;
					lblAreaSymbolSize.Enabled = false;
					edtAreaSymbolSize.Enabled = false;
					lblAreaSymbolRotate.Enabled = false;
					edtAreaSymbolRotate.Enabled = false;
					if (fldAreaSymbolRotate != null) fldAreaSymbolRotate.Enabled = false;
				}
				// Button images are set after the enable rules, so a disabled picker always has
				// its image cleared rather than showing a stale one.
				if (btnPickAreaBitmap.Enabled) {
					this.SetButtonBitmap(btnPickAreaBitmap, fSectionVector.Area.RestoreBitmap());
				}
				else {
					btnPickAreaBitmap.Image = null;
				}
				if (btnPickAreaColor.Enabled) {
					this.SetButtonColor(btnPickAreaColor, fSectionVector.Area.Color);
				}
				else {
					btnPickAreaColor.Image = null;
				}
				if (btnPickAreaSymbol.Enabled) {
					this.SetButtonSymbol(btnPickAreaSymbol, fSectionVector.Area.Symbol);
				}
				else {
					btnPickAreaSymbol.Image = null;
				}
				// The outline symbol is classified the same way, reusing the fill flags.
				isFont = fSectionVector.Area.OutlineSymbol != null && fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolFont;
				isCgm = fSectionVector.Area.OutlineSymbol != null && fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolCGM;
				isSvg = fSectionVector.Area.OutlineSymbol != null && fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolSVG;
				isPicture = fSectionVector.Area.OutlineSymbol != null && fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolPicture;
				isLine = fSectionVector.Area.OutlineSymbol != null && (fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolLine || fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolLineEx);
				isBitmap = fSectionVector.Area.OutlineBitmap != null && fSectionVector.Area.OutlineSymbol == null;
				// In every outline branch the width editor follows only its renderer checkbox. The
				// branches differ in style, colour, bitmap, pattern, gap and rotation.
				if (isFont || isCgm || isSvg || isLine) {
					lblAreaOutlineStyle.Enabled = false;
					cmbAreaOutlineStyle.Enabled = false;
					lblAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
					edtAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
					chkAreaOutlineWidthRenderer.Enabled = true;
					lblAreaOutlineColor.Enabled = !chkAreaOutlineColorRenderer.Checked;
					btnPickAreaOutlineColor.Enabled = !chkAreaOutlineColorRenderer.Checked;
					chkAreaOutlineColorRenderer.Enabled = true;
					lblAreaOutlineBitmap.Enabled = false;
					btnPickAreaOutlineBitmap.Enabled = false;
					lblAreaOutlinePattern.Enabled = false;
					cmbAreaOutlinePattern.Enabled = false;
					lblAreaOutlineSymbol.Enabled = true;
					btnPickAreaOutlineSymbol.Enabled = true;
					lblAreaOutlineSymbolGap.Enabled = true;
					edtAreaOutlineSymbolGap.Enabled = true;
					lblAreaOutlineSymbolRotate.Enabled = true;
					edtAreaOutlineSymbolRotate.Enabled = true;
				}
				else if (isPicture) {
					lblAreaOutlineStyle.Enabled = false;
					cmbAreaOutlineStyle.Enabled = false;
					lblAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
					edtAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
					chkAreaOutlineWidthRenderer.Enabled = true;
					lblAreaOutlineColor.Enabled = false;
					btnPickAreaOutlineColor.Enabled = false;
					chkAreaOutlineColorRenderer.Enabled = false;
					lblAreaOutlineBitmap.Enabled = false;
					btnPickAreaOutlineBitmap.Enabled = false;
					lblAreaOutlinePattern.Enabled = false;
					cmbAreaOutlinePattern.Enabled = false;
					lblAreaOutlineSymbol.Enabled = true;
					btnPickAreaOutlineSymbol.Enabled = true;
					lblAreaOutlineSymbolGap.Enabled = true;
					edtAreaOutlineSymbolGap.Enabled = true;
					lblAreaOutlineSymbolRotate.Enabled = true;
					edtAreaOutlineSymbolRotate.Enabled = true;
				}
				else if (isBitmap) {
					lblAreaOutlineStyle.Enabled = true;
					cmbAreaOutlineStyle.Enabled = true;
					lblAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
					edtAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
					chkAreaOutlineWidthRenderer.Enabled = true;
					lblAreaOutlineColor.Enabled = false;
					btnPickAreaOutlineColor.Enabled = false;
					chkAreaOutlineColorRenderer.Enabled = false;
					lblAreaOutlineBitmap.Enabled = true;
					btnPickAreaOutlineBitmap.Enabled = true;
					lblAreaOutlinePattern.Enabled = false;
					cmbAreaOutlinePattern.Enabled = false;
					lblAreaOutlineSymbol.Enabled = true;
					btnPickAreaOutlineSymbol.Enabled = true;
					lblAreaOutlineSymbolGap.Enabled = false;
					edtAreaOutlineSymbolGap.Enabled = false;
					lblAreaOutlineSymbolRotate.Enabled = true;
					edtAreaOutlineSymbolRotate.Enabled = true;
				}
				else {
					lblAreaOutlineStyle.Enabled = true;
					cmbAreaOutlineStyle.Enabled = true;
					lblAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
					edtAreaOutlineWidth.Enabled = !chkAreaOutlineWidthRenderer.Checked;
					chkAreaOutlineWidthRenderer.Enabled = true;
					lblAreaOutlineColor.Enabled = !chkAreaOutlineColorRenderer.Checked;
					btnPickAreaOutlineColor.Enabled = !chkAreaOutlineColorRenderer.Checked;
					chkAreaOutlineColorRenderer.Enabled = true;
					lblAreaOutlineBitmap.Enabled = true;
					btnPickAreaOutlineBitmap.Enabled = true;
					lblAreaOutlinePattern.Enabled = true;
					cmbAreaOutlinePattern.Enabled = true;
					lblAreaOutlineSymbol.Enabled = true;
					btnPickAreaOutlineSymbol.Enabled = true;
					lblAreaOutlineSymbolGap.Enabled = false;
					edtAreaOutlineSymbolGap.Enabled = false;
					lblAreaOutlineSymbolRotate.Enabled = false;
					edtAreaOutlineSymbolRotate.Enabled = false;
				}
				// Outline button images likewise depend on the enable state that was just
				// computed.
				if (btnPickAreaOutlineBitmap.Enabled) {
					this.SetButtonBitmap(btnPickAreaOutlineBitmap, fSectionVector.Area.RestoreOutlineBitmap());
				}
				else {
					btnPickAreaOutlineBitmap.Image = null;
				}
				if (btnPickAreaOutlineColor.Enabled) {
					this.SetButtonColor(btnPickAreaOutlineColor, fSectionVector.Area.OutlineColor);
				}
				else {
					btnPickAreaOutlineColor.Image = null;
				}
				if (btnPickAreaOutlineSymbol.Enabled) {
					this.SetButtonSymbol(btnPickAreaOutlineSymbol, fSectionVector.Area.OutlineSymbol);
				}
				else {
					btnPickAreaOutlineSymbol.Image = null;
				}
				// The smart size editor is enabled only while no smart size field name is entered.
				edtAreaSmartSize.Enabled = __Global.IsStringEmpty(cmbAreaSmartSizeField.Text);
				// The preview is refreshed before updateState runs, and both receive the original
				// sender.
				this.updatePreview(sender);
				this.updateState(sender);
			}
		}
	}
}
