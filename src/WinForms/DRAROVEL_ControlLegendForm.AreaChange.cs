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
					DRAROVEL_ParamsArea area = fSectionVector.Area;
					// When the render box is checked, a fixed colour value is stored instead of
					// the button colour. The colour field control is disabled to match this
					// further down.
					if (LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Checked) {
						area.Color = __Global.ConvertColor(16750899);
					}
					else {
						area.Color = (System.Drawing.Color)OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM.Tag;
					}
					object obj;
					// An empty bitmap path clears the area bitmap instead of loading one.
					if (!__Global.IsStringEmpty(ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM.Tag as string)) {
						bmp = null;
						bmp = new DRAROVEL_Bitmap(bmp);
						// The temporary bitmap is freed in the finally block even when loading or
						// assigning throws. The exception still propagates, and the settings after
						// this point are then not applied.
						try {
							bmp.LoadFromFile(ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM.Tag as string);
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
					area.Pattern = (DRAROVEL_BrushStyle)CGCIAEGCEEEJGAIKIHJOPLEHKJABEFMBKPKB.SelectedIndex;
					area.Symbol = __Global.SymbolList().Prepare(GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ.Tag as string);
					area.SymbolGap = (int)LorlaRel.RTL.__Global.Round(KMJCJIEAMHLPCGPAIPJDFNOIFFLGDKCCMPKO.Value);
					// The spin box holds degrees and the area stores radians, so 90 becomes about
					// 1.5708.
					area.SymbolRotate = LorlaRel.RTL.__Global.DegToRad(HHONMNKOJACKGAEOOHLINBIKFFJNJDPIEBFO.Value);
					area.SymbolSize = (int)LorlaRel.RTL.__Global.Round(KABOEPBHIBBIEFOBCLKFLPCBAENCLJHHDNLF.Value);
					area.OutlineStyle = (DRAROVEL_PenStyle)LNBPBBFMHCILGJLKJNOOBOCAMCJELICPKIBO.SelectedIndex;
					// When checked, a fixed width value is stored in place of the spin box width.
					if (HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked) {
						area.OutlineWidth = -268435455;
					}
					else {
						area.OutlineWidth = (int)LorlaRel.RTL.__Global.Round(DGNHBELECCAHKDOBAHHLOGLAFMKALEMBIIFP.Value);
					}
					if (PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Checked) {
						area.OutlineColor = __Global.ConvertColor(16750899);
					}
					else {
						area.OutlineColor = (System.Drawing.Color)CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL.Tag;
					}
					// Handled the same way as the fill bitmap: an empty path clears it, otherwise
					// a temporary is loaded, assigned and always freed.
					if (!__Global.IsStringEmpty(EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE.Tag as string)) {
						bmp = null;
						bmp = new DRAROVEL_Bitmap(bmp);
						try {
							bmp.LoadFromFile(EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE.Tag as string);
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
					area.OutlinePattern = (DRAROVEL_BrushStyle)HKOJLOOIDHPCPGBLAGJAHGNPAJFBCACOPPDF.SelectedIndex;
					area.OutlineSymbol = __Global.SymbolList().Prepare(FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB.Tag as string);
					area.OutlineSymbolGap = (int)LorlaRel.RTL.__Global.Round(BPKFECFAACMEDKDCLCFJHJOALGCLIJKHKAFA.Value);
					area.OutlineSymbolRotate = LorlaRel.RTL.__Global.DegToRad(ELKIKDMBFNFJKIBBKOCKJJBLIINIMNHBHLDD.Value);
					// The smart-size value is written even when a field is chosen. Only the spin
					// box's enabled state depends on the field text.
					area.SmartSize = (int)LorlaRel.RTL.__Global.Round(BJMEMDKEIHGJAPDKMDCCJADDKGJMLJKFBAJA.Value);
					area.SmartSizeField = NJCINFDDFGEMAFBBGDLONKJMBIOMEEODBHIK.Text;
					area.ShowLegend = OGPHDEBNLJCBCDNDGBLGMAICEMDIEAGHICGB.Checked;
				}
				// Each field control is optional, so it is checked for null before its expression
				// is synced. Its enabled state follows the matching render box.
				if (fldAreaColor != null) {
					fldAreaColor.CheckField(fSectionVector.Area.ColorEx, false, true);
					fldAreaColor.Enabled = !LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Checked;
				}
				if (fldAreaSymbolRotate != null) {
					fldAreaSymbolRotate.CheckField(fSectionVector.Area.SymbolRotateEx, false);
				}
				if (fldAreaOutlineWidth != null) {
					fldAreaOutlineWidth.CheckField(fSectionVector.Area.OutlineWidthEx);
					fldAreaOutlineWidth.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
				}
				if (fldAreaOutlineColor != null) {
					fldAreaOutlineColor.CheckField(fSectionVector.Area.OutlineColorEx, false, true);
					fldAreaOutlineColor.Enabled = !PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Checked;
				}
				// The enabling below reads the settings as just written above, so it must come
				// after the assignments.
				isFont = fSectionVector.Area.Symbol != null && fSectionVector.Area.Symbol is DRAROVEL_SymbolFont;
				isCgm = fSectionVector.Area.Symbol != null && fSectionVector.Area.Symbol is DRAROVEL_SymbolCGM;
				isSvg = fSectionVector.Area.Symbol != null && fSectionVector.Area.Symbol is DRAROVEL_SymbolSVG;
				isPicture = fSectionVector.Area.Symbol != null && fSectionVector.Area.Symbol is DRAROVEL_SymbolPicture;
				isLine = fSectionVector.Area.Symbol != null && (fSectionVector.Area.Symbol is DRAROVEL_SymbolLine || fSectionVector.Area.Symbol is DRAROVEL_SymbolLineEx);
				// A bitmap counts only when no symbol is set, so a symbol always takes precedence
				// over the bitmap.
				isBitmap = fSectionVector.Area.Bitmap != null && fSectionVector.Area.Symbol == null;
				// The branches are tested in order: vector-type symbols first, then picture, then
				// bitmap, then plain pattern fill. The first match wins.
				if (isFont || isCgm || isSvg || isLine) {
					FCMNJEFFINPBLGMAFMJOHHCKNHOMFIPJBIDG.Enabled = false;
					CGCIAEGCEEEJGAIKIHJOPLEHKJABEFMBKPKB.Enabled = false;
					CPMDCIBKEHBDFACJGIHBGGMEGGPENDAMEPPP.Enabled = false;
					ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM.Enabled = false;
					MJBLHPJHCFLBGAOMGEIPCMAPKLINHHKHAOGM.Enabled = !LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Checked;
					OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM.Enabled = !LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Checked;
					LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Enabled = true;
					DPOFKFDJADMHIIGAAFOKOCEOGHMIBAEJAGBK.Enabled = true;
					GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ.Enabled = true;
					BCGFOIKNEEJFDGHLMMCOAPDFOOGFJDGBGNNE.Enabled = true;
					KMJCJIEAMHLPCGPAIPJDFNOIFFLGDKCCMPKO.Enabled = true;
					EEIFGOEHJJBBLPNKDFPLOGBJFMIAHGPNAHMH.Enabled = true;
					KABOEPBHIBBIEFOBCLKFLPCBAENCLJHHDNLF.Enabled = true;
					IPIGCOJBHOBGANIHCHNMLIADBEJLFNKEDIPD.Enabled = true;
					HHONMNKOJACKGAEOOHLINBIKFFJNJDPIEBFO.Enabled = true;
					fldAreaSymbolRotate.Enabled = true;
				}
				else if (isPicture) {
					FCMNJEFFINPBLGMAFMJOHHCKNHOMFIPJBIDG.Enabled = false;
					CGCIAEGCEEEJGAIKIHJOPLEHKJABEFMBKPKB.Enabled = false;
					CPMDCIBKEHBDFACJGIHBGGMEGGPENDAMEPPP.Enabled = false;
					ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM.Enabled = false;
					MJBLHPJHCFLBGAOMGEIPCMAPKLINHHKHAOGM.Enabled = false;
					OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM.Enabled = false;
					LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Enabled = false;
					DPOFKFDJADMHIIGAAFOKOCEOGHMIBAEJAGBK.Enabled = true;
					GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ.Enabled = true;
					BCGFOIKNEEJFDGHLMMCOAPDFOOGFJDGBGNNE.Enabled = true;
					KMJCJIEAMHLPCGPAIPJDFNOIFFLGDKCCMPKO.Enabled = true;
					EEIFGOEHJJBBLPNKDFPLOGBJFMIAHGPNAHMH.Enabled = true;
					KABOEPBHIBBIEFOBCLKFLPCBAENCLJHHDNLF.Enabled = true;
					IPIGCOJBHOBGANIHCHNMLIADBEJLFNKEDIPD.Enabled = true;
					HHONMNKOJACKGAEOOHLINBIKFFJNJDPIEBFO.Enabled = true;
					fldAreaSymbolRotate.Enabled = true;
				}
				else if (isBitmap) {
					FCMNJEFFINPBLGMAFMJOHHCKNHOMFIPJBIDG.Enabled = false;
					CGCIAEGCEEEJGAIKIHJOPLEHKJABEFMBKPKB.Enabled = false;
					CPMDCIBKEHBDFACJGIHBGGMEGGPENDAMEPPP.Enabled = true;
					ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM.Enabled = true;
					MJBLHPJHCFLBGAOMGEIPCMAPKLINHHKHAOGM.Enabled = false;
					OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM.Enabled = false;
					LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Enabled = false;
					DPOFKFDJADMHIIGAAFOKOCEOGHMIBAEJAGBK.Enabled = true;
					GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ.Enabled = true;
					BCGFOIKNEEJFDGHLMMCOAPDFOOGFJDGBGNNE.Enabled = false;
					KMJCJIEAMHLPCGPAIPJDFNOIFFLGDKCCMPKO.Enabled = false;
					EEIFGOEHJJBBLPNKDFPLOGBJFMIAHGPNAHMH.Enabled = false;
					KABOEPBHIBBIEFOBCLKFLPCBAENCLJHHDNLF.Enabled = false;
					IPIGCOJBHOBGANIHCHNMLIADBEJLFNKEDIPD.Enabled = true;
					HHONMNKOJACKGAEOOHLINBIKFFJNJDPIEBFO.Enabled = true;
					fldAreaSymbolRotate.Enabled = false;
				}
				else {
					FCMNJEFFINPBLGMAFMJOHHCKNHOMFIPJBIDG.Enabled = true;
					CGCIAEGCEEEJGAIKIHJOPLEHKJABEFMBKPKB.Enabled = true;
					CPMDCIBKEHBDFACJGIHBGGMEGGPENDAMEPPP.Enabled = true;
					ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM.Enabled = true;
					MJBLHPJHCFLBGAOMGEIPCMAPKLINHHKHAOGM.Enabled = !LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Checked;
					OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM.Enabled = !LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Checked;
					LMKMBIFGPPHHFNNNODAAHJKBFCMPDEEODEEM.Enabled = true;
					DPOFKFDJADMHIIGAAFOKOCEOGHMIBAEJAGBK.Enabled = true;
					GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ.Enabled = true;
					BCGFOIKNEEJFDGHLMMCOAPDFOOGFJDGBGNNE.Enabled = false;
					KMJCJIEAMHLPCGPAIPJDFNOIFFLGDKCCMPKO.Enabled = false;
					EEIFGOEHJJBBLPNKDFPLOGBJFMIAHGPNAHMH.Enabled = false;
					KABOEPBHIBBIEFOBCLKFLPCBAENCLJHHDNLF.Enabled = false;
					IPIGCOJBHOBGANIHCHNMLIADBEJLFNKEDIPD.Enabled = false;
					HHONMNKOJACKGAEOOHLINBIKFFJNJDPIEBFO.Enabled = false;
					fldAreaSymbolRotate.Enabled = false;
				}
				// Button previews test the enabled state set above, so they must follow the
				// enabling step. A disabled button has its image cleared.
				if (ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM.Enabled) {
					this.SetButtonBitmap(ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM, fSectionVector.Area.RestoreBitmap());
				}
				else {
					ADMJMFGFDKOCAKLFGHLKAPFDOMJACPPACODM.Image = null;
				}
				if (OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM.Enabled) {
					this.SetButtonColor(OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM, fSectionVector.Area.Color);
				}
				else {
					OCGAJELMNKJMMLPADOGJBHPAEGOMMPOPOMNM.Image = null;
				}
				if (GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ.Enabled) {
					this.SetButtonSymbol(GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ, fSectionVector.Area.Symbol);
				}
				else {
					GLHKIIGPANCDNHONMOJKLBBFABFMEMJDGHNJ.Image = null;
				}
				// The outline is classified the same way as the fill, using the outline symbol and
				// outline bitmap. The same variables are reused.
				isFont = fSectionVector.Area.OutlineSymbol != null && fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolFont;
				isCgm = fSectionVector.Area.OutlineSymbol != null && fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolCGM;
				isSvg = fSectionVector.Area.OutlineSymbol != null && fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolSVG;
				isPicture = fSectionVector.Area.OutlineSymbol != null && fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolPicture;
				isLine = fSectionVector.Area.OutlineSymbol != null && (fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolLine || fSectionVector.Area.OutlineSymbol is DRAROVEL_SymbolLineEx);
				isBitmap = fSectionVector.Area.OutlineBitmap != null && fSectionVector.Area.OutlineSymbol == null;
				// The width controls stay tied to their render box in every branch. Only the
				// style, colour, bitmap, pattern and symbol controls change per kind.
				if (isFont || isCgm || isSvg || isLine) {
					MJOMKCIFAJGAAKKPKFGJAIDBEALFFBPMOLII.Enabled = false;
					LNBPBBFMHCILGJLKJNOOBOCAMCJELICPKIBO.Enabled = false;
					JDLMCFBODILBFHCDHJIPMHJFGJEEDBJLPBPC.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
					DGNHBELECCAHKDOBAHHLOGLAFMKALEMBIIFP.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
					HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Enabled = true;
					HFCCIIMOPHOFHDLCDNOOPEIAHHCKGFCNNLKP.Enabled = !PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Checked;
					CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL.Enabled = !PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Checked;
					PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Enabled = true;
					ICFNLEJAFOJOPDCBJJCBGMKPLJPNEIOIJACH.Enabled = false;
					EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE.Enabled = false;
					FFABFAMDGJPCBLBKMANHNJOIPPNLMJIHAEJA.Enabled = false;
					HKOJLOOIDHPCPGBLAGJAHGNPAJFBCACOPPDF.Enabled = false;
					KEPCNPBCCKIHJEEPPHELNPGOAMKKNAFJNJMC.Enabled = true;
					FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB.Enabled = true;
					NCHJEHPCFMMJBKNHHBHMKDDKINKCDMFBIACP.Enabled = true;
					BPKFECFAACMEDKDCLCFJHJOALGCLIJKHKAFA.Enabled = true;
					JGBOPFKHCBLJOHGBKNNOHBAIKFKEKOEFFALL.Enabled = true;
					ELKIKDMBFNFJKIBBKOCKJJBLIINIMNHBHLDD.Enabled = true;
				}
				else if (isPicture) {
					MJOMKCIFAJGAAKKPKFGJAIDBEALFFBPMOLII.Enabled = false;
					LNBPBBFMHCILGJLKJNOOBOCAMCJELICPKIBO.Enabled = false;
					JDLMCFBODILBFHCDHJIPMHJFGJEEDBJLPBPC.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
					DGNHBELECCAHKDOBAHHLOGLAFMKALEMBIIFP.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
					HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Enabled = true;
					HFCCIIMOPHOFHDLCDNOOPEIAHHCKGFCNNLKP.Enabled = false;
					CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL.Enabled = false;
					PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Enabled = false;
					ICFNLEJAFOJOPDCBJJCBGMKPLJPNEIOIJACH.Enabled = false;
					EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE.Enabled = false;
					FFABFAMDGJPCBLBKMANHNJOIPPNLMJIHAEJA.Enabled = false;
					HKOJLOOIDHPCPGBLAGJAHGNPAJFBCACOPPDF.Enabled = false;
					KEPCNPBCCKIHJEEPPHELNPGOAMKKNAFJNJMC.Enabled = true;
					FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB.Enabled = true;
					NCHJEHPCFMMJBKNHHBHMKDDKINKCDMFBIACP.Enabled = true;
					BPKFECFAACMEDKDCLCFJHJOALGCLIJKHKAFA.Enabled = true;
					JGBOPFKHCBLJOHGBKNNOHBAIKFKEKOEFFALL.Enabled = true;
					ELKIKDMBFNFJKIBBKOCKJJBLIINIMNHBHLDD.Enabled = true;
				}
				else if (isBitmap) {
					MJOMKCIFAJGAAKKPKFGJAIDBEALFFBPMOLII.Enabled = true;
					LNBPBBFMHCILGJLKJNOOBOCAMCJELICPKIBO.Enabled = true;
					JDLMCFBODILBFHCDHJIPMHJFGJEEDBJLPBPC.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
					DGNHBELECCAHKDOBAHHLOGLAFMKALEMBIIFP.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
					HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Enabled = true;
					HFCCIIMOPHOFHDLCDNOOPEIAHHCKGFCNNLKP.Enabled = false;
					CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL.Enabled = false;
					PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Enabled = false;
					ICFNLEJAFOJOPDCBJJCBGMKPLJPNEIOIJACH.Enabled = true;
					EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE.Enabled = true;
					FFABFAMDGJPCBLBKMANHNJOIPPNLMJIHAEJA.Enabled = false;
					HKOJLOOIDHPCPGBLAGJAHGNPAJFBCACOPPDF.Enabled = false;
					KEPCNPBCCKIHJEEPPHELNPGOAMKKNAFJNJMC.Enabled = true;
					FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB.Enabled = true;
					NCHJEHPCFMMJBKNHHBHMKDDKINKCDMFBIACP.Enabled = false;
					BPKFECFAACMEDKDCLCFJHJOALGCLIJKHKAFA.Enabled = false;
					JGBOPFKHCBLJOHGBKNNOHBAIKFKEKOEFFALL.Enabled = true;
					ELKIKDMBFNFJKIBBKOCKJJBLIINIMNHBHLDD.Enabled = true;
				}
				else {
					MJOMKCIFAJGAAKKPKFGJAIDBEALFFBPMOLII.Enabled = true;
					LNBPBBFMHCILGJLKJNOOBOCAMCJELICPKIBO.Enabled = true;
					JDLMCFBODILBFHCDHJIPMHJFGJEEDBJLPBPC.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
					DGNHBELECCAHKDOBAHHLOGLAFMKALEMBIIFP.Enabled = !HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Checked;
					HKKFHMBCJEBPEPAAOPPEHMFAPINICFKJHONF.Enabled = true;
					HFCCIIMOPHOFHDLCDNOOPEIAHHCKGFCNNLKP.Enabled = !PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Checked;
					CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL.Enabled = !PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Checked;
					PDDCELPPJJAKKCNKCIPBOIEGIOPHGBDCFEII.Enabled = true;
					ICFNLEJAFOJOPDCBJJCBGMKPLJPNEIOIJACH.Enabled = true;
					EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE.Enabled = true;
					FFABFAMDGJPCBLBKMANHNJOIPPNLMJIHAEJA.Enabled = true;
					HKOJLOOIDHPCPGBLAGJAHGNPAJFBCACOPPDF.Enabled = true;
					KEPCNPBCCKIHJEEPPHELNPGOAMKKNAFJNJMC.Enabled = true;
					FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB.Enabled = true;
					NCHJEHPCFMMJBKNHHBHMKDDKINKCDMFBIACP.Enabled = false;
					BPKFECFAACMEDKDCLCFJHJOALGCLIJKHKAFA.Enabled = false;
					JGBOPFKHCBLJOHGBKNNOHBAIKFKEKOEFFALL.Enabled = false;
					ELKIKDMBFNFJKIBBKOCKJJBLIINIMNHBHLDD.Enabled = false;
				}
				// The outline previews likewise depend on the enabled state set just above.
				if (EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE.Enabled) {
					this.SetButtonBitmap(EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE, fSectionVector.Area.RestoreOutlineBitmap());
				}
				else {
					EDIMKDCGCMNMGOGJLILNHMNKKDJFPEPJCJOE.Image = null;
				}
				if (CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL.Enabled) {
					this.SetButtonColor(CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL, fSectionVector.Area.OutlineColor);
				}
				else {
					CCPIEBPMFEAELMKFIDHPAMPMOIDGLCGPEDOL.Image = null;
				}
				if (FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB.Enabled) {
					this.SetButtonSymbol(FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB, fSectionVector.Area.OutlineSymbol);
				}
				else {
					FCBLKPPGMHBMHJGINKKFJKMEAFGHDBIPGAAB.Image = null;
				}
				// The smart-size spin box is usable only while no size field is chosen.
				BJMEMDKEIHGJAPDKMDCCJADDKGJMLJKFBAJA.Enabled = __Global.IsStringEmpty(NJCINFDDFGEMAFBBGDLONKJMBIOMEEODBHIK.Text);
				// The previews and state are refreshed last, after all settings and enabled flags
				// are final.
				this.updatePreview(sender);
				this.updateState(sender);
			}
		}
	}
}
