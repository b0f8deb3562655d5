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
		/// Copies the label settings on the form into the layer's Labels, then sets each control's
		/// Enabled state and swatch images from the result. The copy runs only when the guard below
		/// returns false; the enabling part always runs.
		/// </summary>
		private void FOEEDDPNDBHIMKKPAIOMBHFAPDPEILKPHIIA(object sender, System.EventArgs e)
		{
            DRAROVEL_Bitmap bmp;
            bool enabled;
            bool isFlat;
            bool flatCurv;
            DRAROVEL_ParamsLabel prm;

			// When this returns true, nothing is written to the layer and only the control states
			// are refreshed from the current Labels.
			if (!IsPaused())
			{
				prm = fSectionVector.Labels;

                prm.Width = (int)LorlaRel.RTL.__Global.Round(MCDDLNJNMKKLLGPNFHEDKJAMJBJJDEAJDLPG.Value);
                prm.Height = (int)LorlaRel.RTL.__Global.Round(MAGCIKPEBNBDBALLJAMONIBCNKINHFNPAPLL.Value);

                if (LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked)
                    prm.Color = LorlaRel.NDK.__Global.ConvertColor(16750899);
                else
		            prm.Color = (System.Drawing.Color)ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM.Tag;

                // An empty Tag means no fill bitmap was picked, so the bitmap is cleared. A null
                // Tag is not equal to "" and takes the load branch.
                if ((GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Tag as string) != "")
                {
            	    // A fresh bitmap is built for each load. It is freed in the finally block even
            	    // when loading fails, so an exception from LoadFromFile leaves the layer's
            	    // bitmap as it was.
            	    bmp = null; bmp = new DRAROVEL_Bitmap(bmp);
            	    try
                    {
				        bmp.LoadFromFile(GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Tag as string);
                        prm.AssignBitmap(bmp);
                    }
                    finally
                    {
                        // FreeObject takes the bitmap through an object reference, so it goes
                        // through a temporary and the result is cast back into bmp.
                        object oTemp = bmp; LorlaRel.NDK.__Global.FreeObject(ref oTemp); bmp = (LorlaRel.NDK.DRAROVEL_Bitmap)oTemp;
                    }
                }
                else
                    prm.Bitmap = null;

            	// The list index is cast straight to the brush style, so the list items must stay
            	// in the enum's order.
            	prm.Pattern = (DRAROVEL_BrushStyle)CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.SelectedIndex;

                // Builds a new Font from the preview control's font settings rather than passing
                // that control's Font object to the layer.
                prm.Font = new System.Drawing.Font(HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.Name,
                                                   HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.Size,
                                                   HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.Style,
                                                   HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.Unit,
                                                   HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.GdiCharSet,
                                                   HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.GdiVerticalFont);
                prm.FontColor = HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.ForeColor;

                prm.Field = JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Text;
                prm.Value = OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Text;
                // The form edits the angle in degrees; the layer stores it in radians, so 90
                // becomes about 1.5708.
                prm.Rotate = LorlaRel.RTL.__Global.DegToRad(LBAMBILIJMJBFKFEOAGGDCADFFAOFMPDDKIH.Value);

                // Starts from Undefined and ORs in one flag per checked box, so several positions
                // can be set at once. With none checked, the position stays Undefined.
                prm.Position = DRAROVEL_LabelPositions.gisLabelPositionUndefined;
                if (LCPFAKPBCFGHFEDGKPLGHCGEHPPABAAMDIEI.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorthWest;
                if (ENGPDJJLMLAPEPFBELJPOBNNBBBBEBAGGGDA.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorth;
                if (HPOBIIJGFGMBHIGEHHJPGMKBBAFBOPIGKFFM.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorthEast;
                if (JCBIDAAJJOAJGIOGFJJBIDPPLPGPDAIOBMMO.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionWest;
                if (NKNFLBKAOHJPGPIHNEFCONBOBEHKPLELMBJA.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionMiddle;
                if (KDJGIPHELEAFDMPLIDFEFAOGAADDLOANHNIJ.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionEast;
                if (JCPECBJMNKBFAPADMOKOHKKBEMGJLHCKCKMG.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouthWest;
                if (OGJNBCIDBIFGMKNFHLKHHJONFBHLACJNAHGC.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouth;
                if (OOFKPJOFCAPIFIAEBDLJNBOIMBFFFKJHEBFG.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouthEast;
                if (PFNLDDLPEGGNPICBLMFILBMAKPFEBILCPGMN.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionAlong;

                // The first checked option wins. If none is checked, Alignment keeps its previous
                // value.
                if (AIIFDKFFPNLJCACNHJJGJIGJCDHAHLLJOMPB.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentSingle;
                else if (KCLJJAIGFGHAIFBKCJMOMDEDOPNELJFJELHF.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify;
                else if (KKCPCKEODADNBOCFELCGACJIBFPHDBOHDFJM.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
                else if (HFELKDHELDODLLNNNDHMGPEEANEOOPIONCAG.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify;
                else if (CFEEPOOCEGHONBLMOKEDJOJLOEGHFNFGGLAJ.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentFollow;

                prm.Allocator = AAKFCODCFLNEIPFNPPADPCPLJNLEEFEOHNAG.Checked;
                // The checkbox is the inverse of Duplicates: checked means duplicates are off.
                prm.Duplicates = !CNFLEGCIENALCIJEFIOGGHMDJNDOLAJGNIFC.Checked;

                // Same ordering rule as the fill pattern: the list index must match the pen style
                // enum.
                prm.OutlineStyle = (DRAROVEL_PenStyle)OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.SelectedIndex;
                // When this box is checked, a fixed sentinel width is stored instead of the spin
                // value.
                if (IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked)
                    prm.OutlineWidth = -268435455;
                else
				    prm.OutlineWidth = (int)LorlaRel.RTL.__Global.Round(ADFGMLDAILILMEAGIKOKFAIFFFOJEIFINACJ.Value);

                if (JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked)
                    prm.OutlineColor = LorlaRel.NDK.__Global.ConvertColor(16750899);
                else
                    prm.OutlineColor = (System.Drawing.Color)EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD.Tag;

                // Same rule as the fill bitmap: an empty Tag clears the outline bitmap, and the
                // temporary bitmap is always freed.
                if ((AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Tag as string) != "")
                {
            	    bmp = null; bmp = new DRAROVEL_Bitmap(bmp);
            	    try
                    {
				        bmp.LoadFromFile(AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Tag as string);
                        prm.AssignOutlineBitmap(bmp);
                    }
                    finally
                    {
                        object oTemp = bmp; LorlaRel.NDK.__Global.FreeObject(ref oTemp); bmp = (LorlaRel.NDK.DRAROVEL_Bitmap)oTemp;
                    }
                }
                else
                    prm.OutlineBitmap = null;

                // The list index is cast to the brush style, so the items must follow the enum's
                // order.
                prm.OutlinePattern = (DRAROVEL_BrushStyle)LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.SelectedIndex;
                prm.SmartSize = (int)LorlaRel.RTL.__Global.Round(FGLDCIIGIKAMNHPNBFLNIODDJKFFPFFMGJJL.Value);

                prm.SmartSizeField = MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Text;

                prm.ShowLegend = HLBENILBFLOPMGIMLNAHAGPJODAJKPGLBBKC.Checked;
                prm.Visible = OCLBANLPJLMEPAKDAIFCLKMCNDGAFPNBLEIA.Checked;
            }

			// Each attached field control is refreshed from the matching extended property. Each
			// one is checked for null because it may not be present.
			if (DFIPAJBGJNACLCDOMMLEDJAMHJDLDAPKELLP != null)
				DFIPAJBGJNACLCDOMMLEDJAMHJDLDAPKELLP.CheckField(fSectionVector.Labels.ColorEx, false, true);

			if (NGAIJHFFABCHJLBAOFHLEOKCNJJEJKLDHKNP != null)
				NGAIJHFFABCHJLBAOFHLEOKCNJJEJKLDHKNP.CheckField(fSectionVector.Labels.OutlineWidthEx);

			if (ANJALDNPMNBGPLHNHNBNHKNPCIOCFIIJFAIC != null)
				ANJALDNPMNBGPLHNHNBNHKNPCIOCFIIJFAIC.CheckField(fSectionVector.Labels.OutlineColorEx, false, true);

			if (EHNHEDIPBMPFBMCAILINOBHIIPIGIHMEDHAK != null)
				EHNHEDIPBMPFBMCAILINOBHIIPIGIHMEDHAK.CheckField(fSectionVector.Labels.FontColorEx, false, true);

			if (OGLLNPNOOOFGOIDGFPHDOAEEGMPHCOJJFLGN != null)
				OGLLNPNOOOFGOIDGFPHDOAEEGMPHCOJJFLGN.CheckField(fSectionVector.Labels.PositionEx);

			if (FGHGNJHDGMHJGNHHDGLABLIMDGJHEAIBDCLD != null)
				FGHGNJHDGMHJGNHHDGLABLIMDGJHEAIBDCLD.CheckField(fSectionVector.Labels.RotateEx, false);

            // Reread from the layer, so the states below match the stored values even when the
            // copy above was skipped.
            prm = fSectionVector.Labels;

            // Label controls are enabled only when a field or a fixed value is set; with both
            // empty, almost everything below is disabled.
            enabled = ((prm.Field + prm.Value) != "");
			// The Follow alignment makes labels run along the shape, so the fixed compass
			// positions and several fields are turned off.
			isFlat = (prm.Alignment != DRAROVEL_LabelAlignment.gisLabelAlignmentFollow);
			// Bit 16 of SupportedShapes gates the Follow alignment option. The cast assumes the
			// layer is a DRAROVEL_LayerVector; any other type gives null and throws here.
			flatCurv = ((((int)(fLayer as DRAROVEL_LayerVector).SupportedShapes) & 16) != 0);

            LCPFAKPBCFGHFEDGKPLGHCGEHPPABAAMDIEI.Enabled = (enabled && isFlat);
            ENGPDJJLMLAPEPFBELJPOBNNBBBBEBAGGGDA.Enabled = (enabled && isFlat);
            HPOBIIJGFGMBHIGEHHJPGMKBBAFBOPIGKFFM.Enabled = (enabled && isFlat);
            JCBIDAAJJOAJGIOGFJJBIDPPLPGPDAIOBMMO.Enabled = (enabled && isFlat);
            // The middle and along positions stay available under Follow; the eight compass
            // positions do not.
            NKNFLBKAOHJPGPIHNEFCONBOBEHKPLELMBJA.Enabled = enabled;
            KDJGIPHELEAFDMPLIDFEFAOGAADDLOANHNIJ.Enabled = (enabled && isFlat);
            JCPECBJMNKBFAPADMOKOHKKBEMGJLHCKCKMG.Enabled = (enabled && isFlat);
            OGJNBCIDBIFGMKNFHLKHHJONFBHLACJNAHGC.Enabled = (enabled && isFlat);
            OOFKPJOFCAPIFIAEBDLJNBOIMBFFFKJHEBFG.Enabled = (enabled && isFlat);
            PFNLDDLPEGGNPICBLMFILBMAKPFEBILCPGMN.Enabled = enabled;

            OGLLNPNOOOFGOIDGFPHDOAEEGMPHCOJJFLGN.Enabled = (enabled && isFlat);

            // Each field-driven control is turned off while its matching checkbox is ticked,
            // because that checkbox supplies the value instead.
            DFIPAJBGJNACLCDOMMLEDJAMHJDLDAPKELLP.Enabled = (enabled && isFlat && !LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked);
            NGAIJHFFABCHJLBAOFHLEOKCNJJEJKLDHKNP.Enabled = (enabled && isFlat && !IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked);
            ANJALDNPMNBGPLHNHNBNHKNPCIOCFIIJFAIC.Enabled = (enabled && isFlat && !JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked);

            EHNHEDIPBMPFBMCAILINOBHIIPIGIHMEDHAK.Enabled = (enabled && isFlat);
           
            AIIFDKFFPNLJCACNHJJGJIGJCDHAHLLJOMPB.Enabled = enabled;
            KCLJJAIGFGHAIFBKCJMOMDEDOPNELJFJELHF.Enabled = enabled;
            KKCPCKEODADNBOCFELCGACJIBFPHDBOHDFJM.Enabled = enabled;
            HFELKDHELDODLLNNNDHMGPEEANEOOPIONCAG.Enabled = enabled;
            CFEEPOOCEGHONBLMOKEDJOJLOEGHFNFGGLAJ.Enabled = (enabled && flatCurv);
            AAKFCODCFLNEIPFNPPADPCPLJNLEEFEOHNAG.Enabled = enabled;
            CNFLEGCIENALCIJEFIOGGHMDJNDOLAJGNIFC.Enabled = enabled;
            BDOKLOPKFMKPMALOHNDMADMFGFJGEMFNGNCC.Enabled = enabled;

            MCDDLNJNMKKLLGPNFHEDKJAMJBJJDEAJDLPG.Enabled = enabled;
            GJHHBHENOECKEPPLPMLEGEMNIHGCBPJANPFI.Enabled = enabled;
            MAGCIKPEBNBDBALLJAMONIBCNKINHFNPAPLL.Enabled = enabled;
            // Colour controls are turned off while a fill bitmap is set, since the bitmap takes
            // the place of a plain colour.
            DLOCPFJIDFIDCHOJLFAOBEMMDDCACBLHEHHP.Enabled = enabled &&
                                                                (prm.Bitmap == null) &&
                                                                !LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked;
            ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM.Enabled = enabled &&
                                                                (prm.Bitmap == null) &&
                                                                !LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked;
            LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Enabled = enabled &&
                                                                (prm.Bitmap == null);

            ALAKOPFPKPCHLMMJHIFPICIEPFCDGGBMICHA.Enabled = enabled;
            GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Enabled = enabled;
            DFGMOFGAGIJHBHNAJKNMIDJCODADHFEAFPDF.Enabled = enabled && (prm.Bitmap == null);
            CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Enabled = enabled && (prm.Bitmap == null);

            FLBCFBIEAKLBCEMJLLDCHEPAACJEOKBBENHE.Enabled = enabled;
            HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Enabled = enabled;
            // A fixed value replaces the field, so field selection is offered only while the value
            // text is empty.
            APFKEJFBNCHOOODKHCKLKCPNNNNMMFEPBHEH.Enabled = (OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Text == "");
			JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Enabled = (OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Text == "");
			// These two stay enabled even when nothing is set, otherwise there would be no way to
			// enter a field or value.
			NDHPKOCJDPABEHAFFAHAFLDAANHKPMPGFIFO.Enabled = true;
			OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Enabled = true;
			EJHFPPMBAMDILOKGDNDEIAODCMDMMOPMFGNH.Enabled = enabled;

            OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Enabled = enabled;
            AJJFJOHFKFHFINPHPMFCIODLCHFHMJDIEMKN.Enabled = (enabled && !IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked);
            ADFGMLDAILILMEAGIKOKFAIFFFOJEIFINACJ.Enabled = (enabled && !IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked);
            IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Enabled = enabled;
            EFOPBALAGDDGNCHGFOADMKBCEGGKDMEOGGPA.Enabled = (enabled && (prm.OutlineBitmap == null) && !JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked);
            EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD.Enabled = (enabled && (prm.OutlineBitmap == null) && !JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked);
            JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Enabled = (enabled && (prm.OutlineBitmap == null));

            KDHLNFBBHONHCNOMICFIFDOHOBNPLADOGHEP.Enabled = enabled;
            AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Enabled = enabled;
            MBOADBOBHPMKPKODLAGOHEJPFIDGBFEGHPIN.Enabled = enabled && (prm.OutlineBitmap == null);
            LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Enabled = enabled && (prm.OutlineBitmap == null);

			// A smart-size field takes the place of the fixed smart size, so that spin box is only
			// enabled while the field text is empty.
			EGHGIMJCBMHGIEKKFMOBJHLJBMHGLNKKFDOJ.Enabled = (enabled && MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Text == "");
            FGLDCIIGIKAMNHPNBFLNIODDJKFFPFFMGJJL.Enabled = (enabled && MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Text == "");
            JJACLKKGJCOHHHNLFNKCLIBGAJEHJJMPEEHN.Enabled = enabled;

            MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Enabled = enabled;

            HLBENILBFLOPMGIMLNAHAGPJODAJKPGLBBKC.Enabled = enabled;
            OCLBANLPJLMEPAKDAIFCLKMCNDGAFPNBLEIA.Enabled = enabled;

            FGHGNJHDGMHJGNHHDGLABLIMDGJHEAIBDCLD.Enabled = enabled;
            LBAMBILIJMJBFKFEOAGGDCADFFAOFMPDDKIH.Enabled = enabled;
			JPLDLKOHNNJOJBHBOKLGOGGGOCJJANPJOKGE.Enabled = ( enabled );

            // A swatch is drawn only on an enabled control; disabled ones show no image, so a
            // stale colour or bitmap is not displayed.
            if (ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM.Enabled)
            	SetButtonColor(ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM, prm.Color);
            else
                ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM.Image = null;

            if (GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Enabled)
            	SetButtonBitmap(GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP, prm.RestoreBitmap());
            else
                GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Image = null;

            if (EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD.Enabled)
            	SetButtonColor(EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD, prm.OutlineColor);
            else
                EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD.Image = null;

            if (AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Enabled)
            	SetButtonBitmap(AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK, prm.RestoreOutlineBitmap());
            else
                AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Image = null;

			// Runs after all Enabled states are final, so both follow-up calls see the updated
			// form.
			updatePreview(sender);
            updateState(sender);
		}

		/// <summary>
		/// Sets the captions for the chart tab and the two value tabs, and the labels inside them,
		/// from resource strings. It then re-adds the three tabs in a fixed order.
		/// </summary>
		private void localizeChart( object sender )
		{
			System.Windows.Forms.ComboBox.ObjectCollection items;

			this.tabChartMain.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_CHART));
			this.tabChartValues14.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_VALUES14));
			this.tabChartValues58.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_VALUES58));

			this.lblChartStyle.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE);
			// The style list is rebuilt with two empty entries. Its selected index is what
			// matters, not the text.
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
			// This caption reuses the same resource strings as the pair above, so both pairs show
			// the same text.
			this.lblChartValuesHeader2.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUES);
			this.lblChartLegendsHeader2.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGENDS);
			this.chkChartShowLegend.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);

			// Clearing and re-adding the pages sets the tab order to chart first, then the two
			// value tabs.
			this.pgcChart.Controls.Clear();
			this.pgcChart.Controls.Add(this.tabChartMain);
			this.pgcChart.Controls.Add(this.tabChartValues14);
			this.pgcChart.Controls.Add(this.tabChartValues58);
		}
	}
}
