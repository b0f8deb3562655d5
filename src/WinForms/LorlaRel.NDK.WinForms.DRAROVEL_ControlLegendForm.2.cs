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
			DRAROVEL_ControlLegendForm _this = this;
            DRAROVEL_Bitmap bmp;
            bool enabled;
            bool isFlat;
            bool flatCurv;
            DRAROVEL_ParamsLabel prm;

			// When this returns true, nothing is written to the layer and only the control states
			// are refreshed from the current Labels.
			if (!_this.IsPaused())
			{
				prm = _this.fSectionVector.Labels;

                prm.Width = (int)LorlaRel.RTL.__Global.Round(_this.MCDDLNJNMKKLLGPNFHEDKJAMJBJJDEAJDLPG.Value);
                prm.Height = (int)LorlaRel.RTL.__Global.Round(_this.MAGCIKPEBNBDBALLJAMONIBCNKINHFNPAPLL.Value);

                if (_this.LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked)
                    prm.Color = LorlaRel.NDK.__Global.ConvertColor(16750899);
                else
		            prm.Color = (System.Drawing.Color)_this.ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM.Tag;

                // An empty Tag means no fill bitmap was picked, so the bitmap is cleared. A null
                // Tag is not equal to "" and takes the load branch.
                if ((_this.GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Tag as string) != "")
                {
            	    // A fresh bitmap is built for each load. It is freed in the finally block even
            	    // when loading fails, so an exception from LoadFromFile leaves the layer's
            	    // bitmap as it was.
            	    bmp = null; bmp = new DRAROVEL_Bitmap(bmp);
            	    try
                    {
				        bmp.LoadFromFile(_this.GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Tag as string);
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
            	prm.Pattern = (DRAROVEL_BrushStyle)_this.CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.SelectedIndex;

                // Builds a new Font from the preview control's font settings rather than passing
                // that control's Font object to the layer.
                prm.Font = new System.Drawing.Font(_this.HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.Name,
                                                   _this.HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.Size,
                                                   _this.HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.Style,
                                                   _this.HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.Unit,
                                                   _this.HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.GdiCharSet,
                                                   _this.HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Font.GdiVerticalFont);
                prm.FontColor = _this.HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.ForeColor;

                prm.Field = _this.JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Text;
                prm.Value = _this.OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Text;
                // The form edits the angle in degrees; the layer stores it in radians, so 90
                // becomes about 1.5708.
                prm.Rotate = LorlaRel.RTL.__Global.DegToRad(_this.LBAMBILIJMJBFKFEOAGGDCADFFAOFMPDDKIH.Value);

                // Starts from Undefined and ORs in one flag per checked box, so several positions
                // can be set at once. With none checked, the position stays Undefined.
                prm.Position = DRAROVEL_LabelPositions.gisLabelPositionUndefined;
                if (_this.LCPFAKPBCFGHFEDGKPLGHCGEHPPABAAMDIEI.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorthWest;
                if (_this.ENGPDJJLMLAPEPFBELJPOBNNBBBBEBAGGGDA.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorth;
                if (_this.HPOBIIJGFGMBHIGEHHJPGMKBBAFBOPIGKFFM.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionNorthEast;
                if (_this.JCBIDAAJJOAJGIOGFJJBIDPPLPGPDAIOBMMO.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionWest;
                if (_this.NKNFLBKAOHJPGPIHNEFCONBOBEHKPLELMBJA.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionMiddle;
                if (_this.KDJGIPHELEAFDMPLIDFEFAOGAADDLOANHNIJ.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionEast;
                if (_this.JCPECBJMNKBFAPADMOKOHKKBEMGJLHCKCKMG.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouthWest;
                if (_this.OGJNBCIDBIFGMKNFHLKHHJONFBHLACJNAHGC.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouth;
                if (_this.OOFKPJOFCAPIFIAEBDLJNBOIMBFFFKJHEBFG.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionSouthEast;
                if (_this.PFNLDDLPEGGNPICBLMFILBMAKPFEBILCPGMN.Checked) prm.Position |= DRAROVEL_LabelPositions.gisLabelPositionAlong;

                // The first checked option wins. If none is checked, Alignment keeps its previous
                // value.
                if (_this.AIIFDKFFPNLJCACNHJJGJIGJCDHAHLLJOMPB.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentSingle;
                else if (_this.KCLJJAIGFGHAIFBKCJMOMDEDOPNELJFJELHF.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify;
                else if (_this.KKCPCKEODADNBOCFELCGACJIBFPHDBOHDFJM.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
                else if (_this.HFELKDHELDODLLNNNDHMGPEEANEOOPIONCAG.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify;
                else if (_this.CFEEPOOCEGHONBLMOKEDJOJLOEGHFNFGGLAJ.Checked) prm.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentFollow;

                prm.Allocator = _this.AAKFCODCFLNEIPFNPPADPCPLJNLEEFEOHNAG.Checked;
                // The checkbox is the inverse of Duplicates: checked means duplicates are off.
                prm.Duplicates = !_this.CNFLEGCIENALCIJEFIOGGHMDJNDOLAJGNIFC.Checked;

                // Same ordering rule as the fill pattern: the list index must match the pen style
                // enum.
                prm.OutlineStyle = (DRAROVEL_PenStyle)_this.OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.SelectedIndex;
                // When this box is checked, a fixed sentinel width is stored instead of the spin
                // value.
                if (_this.IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked)
                    prm.OutlineWidth = -268435455;
                else
				    prm.OutlineWidth = (int)LorlaRel.RTL.__Global.Round(_this.ADFGMLDAILILMEAGIKOKFAIFFFOJEIFINACJ.Value);

                if (_this.JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked)
                    prm.OutlineColor = LorlaRel.NDK.__Global.ConvertColor(16750899);
                else
                    prm.OutlineColor = (System.Drawing.Color)_this.EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD.Tag;

                // Same rule as the fill bitmap: an empty Tag clears the outline bitmap, and the
                // temporary bitmap is always freed.
                if ((_this.AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Tag as string) != "")
                {
            	    bmp = null; bmp = new DRAROVEL_Bitmap(bmp);
            	    try
                    {
				        bmp.LoadFromFile(_this.AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Tag as string);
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
                prm.OutlinePattern = (DRAROVEL_BrushStyle)_this.LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.SelectedIndex;
                prm.SmartSize = (int)LorlaRel.RTL.__Global.Round(_this.FGLDCIIGIKAMNHPNBFLNIODDJKFFPFFMGJJL.Value);

                prm.SmartSizeField = _this.MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Text;

                prm.ShowLegend = _this.HLBENILBFLOPMGIMLNAHAGPJODAJKPGLBBKC.Checked;
                prm.Visible = _this.OCLBANLPJLMEPAKDAIFCLKMCNDGAFPNBLEIA.Checked;
            }

			// Each attached field control is refreshed from the matching extended property. Each
			// one is checked for null because it may not be present.
			if (_this.DFIPAJBGJNACLCDOMMLEDJAMHJDLDAPKELLP != null)
				_this.DFIPAJBGJNACLCDOMMLEDJAMHJDLDAPKELLP.CheckField(_this.fSectionVector.Labels.ColorEx, false, true);

			if (_this.NGAIJHFFABCHJLBAOFHLEOKCNJJEJKLDHKNP != null)
				_this.NGAIJHFFABCHJLBAOFHLEOKCNJJEJKLDHKNP.CheckField(_this.fSectionVector.Labels.OutlineWidthEx);

			if (_this.ANJALDNPMNBGPLHNHNBNHKNPCIOCFIIJFAIC != null)
				_this.ANJALDNPMNBGPLHNHNBNHKNPCIOCFIIJFAIC.CheckField(_this.fSectionVector.Labels.OutlineColorEx, false, true);

			if (_this.EHNHEDIPBMPFBMCAILINOBHIIPIGIHMEDHAK != null)
				_this.EHNHEDIPBMPFBMCAILINOBHIIPIGIHMEDHAK.CheckField(_this.fSectionVector.Labels.FontColorEx, false, true);

			if (_this.OGLLNPNOOOFGOIDGFPHDOAEEGMPHCOJJFLGN != null)
				_this.OGLLNPNOOOFGOIDGFPHDOAEEGMPHCOJJFLGN.CheckField(_this.fSectionVector.Labels.PositionEx);

			if (_this.FGHGNJHDGMHJGNHHDGLABLIMDGJHEAIBDCLD != null)
				_this.FGHGNJHDGMHJGNHHDGLABLIMDGJHEAIBDCLD.CheckField(_this.fSectionVector.Labels.RotateEx, false);

            // Reread from the layer, so the states below match the stored values even when the
            // copy above was skipped.
            prm = _this.fSectionVector.Labels;

            // Label controls are enabled only when a field or a fixed value is set; with both
            // empty, almost everything below is disabled.
            enabled = ((prm.Field + prm.Value) != "");
			// The Follow alignment makes labels run along the shape, so the fixed compass
			// positions and several fields are turned off.
			isFlat = (prm.Alignment != DRAROVEL_LabelAlignment.gisLabelAlignmentFollow);
			// Bit 16 of SupportedShapes gates the Follow alignment option. The cast assumes the
			// layer is a DRAROVEL_LayerVector; any other type gives null and throws here.
			flatCurv = ((((int)(_this.fLayer as DRAROVEL_LayerVector).SupportedShapes) & 16) != 0);

            _this.LCPFAKPBCFGHFEDGKPLGHCGEHPPABAAMDIEI.Enabled = (enabled && isFlat);
            _this.ENGPDJJLMLAPEPFBELJPOBNNBBBBEBAGGGDA.Enabled = (enabled && isFlat);
            _this.HPOBIIJGFGMBHIGEHHJPGMKBBAFBOPIGKFFM.Enabled = (enabled && isFlat);
            _this.JCBIDAAJJOAJGIOGFJJBIDPPLPGPDAIOBMMO.Enabled = (enabled && isFlat);
            // The middle and along positions stay available under Follow; the eight compass
            // positions do not.
            _this.NKNFLBKAOHJPGPIHNEFCONBOBEHKPLELMBJA.Enabled = enabled;
            _this.KDJGIPHELEAFDMPLIDFEFAOGAADDLOANHNIJ.Enabled = (enabled && isFlat);
            _this.JCPECBJMNKBFAPADMOKOHKKBEMGJLHCKCKMG.Enabled = (enabled && isFlat);
            _this.OGJNBCIDBIFGMKNFHLKHHJONFBHLACJNAHGC.Enabled = (enabled && isFlat);
            _this.OOFKPJOFCAPIFIAEBDLJNBOIMBFFFKJHEBFG.Enabled = (enabled && isFlat);
            _this.PFNLDDLPEGGNPICBLMFILBMAKPFEBILCPGMN.Enabled = enabled;

            _this.OGLLNPNOOOFGOIDGFPHDOAEEGMPHCOJJFLGN.Enabled = (enabled && isFlat);

            // Each field-driven control is turned off while its matching checkbox is ticked,
            // because that checkbox supplies the value instead.
            _this.DFIPAJBGJNACLCDOMMLEDJAMHJDLDAPKELLP.Enabled = (enabled && isFlat && !_this.LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked);
            _this.NGAIJHFFABCHJLBAOFHLEOKCNJJEJKLDHKNP.Enabled = (enabled && isFlat && !_this.IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked);
            _this.ANJALDNPMNBGPLHNHNBNHKNPCIOCFIIJFAIC.Enabled = (enabled && isFlat && !_this.JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked);

            _this.EHNHEDIPBMPFBMCAILINOBHIIPIGIHMEDHAK.Enabled = (enabled && isFlat);
           
            _this.AIIFDKFFPNLJCACNHJJGJIGJCDHAHLLJOMPB.Enabled = enabled;
            _this.KCLJJAIGFGHAIFBKCJMOMDEDOPNELJFJELHF.Enabled = enabled;
            _this.KKCPCKEODADNBOCFELCGACJIBFPHDBOHDFJM.Enabled = enabled;
            _this.HFELKDHELDODLLNNNDHMGPEEANEOOPIONCAG.Enabled = enabled;
            _this.CFEEPOOCEGHONBLMOKEDJOJLOEGHFNFGGLAJ.Enabled = (enabled && flatCurv);
            _this.AAKFCODCFLNEIPFNPPADPCPLJNLEEFEOHNAG.Enabled = enabled;
            _this.CNFLEGCIENALCIJEFIOGGHMDJNDOLAJGNIFC.Enabled = enabled;
            _this.BDOKLOPKFMKPMALOHNDMADMFGFJGEMFNGNCC.Enabled = enabled;

            _this.MCDDLNJNMKKLLGPNFHEDKJAMJBJJDEAJDLPG.Enabled = enabled;
            _this.GJHHBHENOECKEPPLPMLEGEMNIHGCBPJANPFI.Enabled = enabled;
            _this.MAGCIKPEBNBDBALLJAMONIBCNKINHFNPAPLL.Enabled = enabled;
            // Colour controls are turned off while a fill bitmap is set, since the bitmap takes
            // the place of a plain colour.
            _this.DLOCPFJIDFIDCHOJLFAOBEMMDDCACBLHEHHP.Enabled = enabled &&
                                                                (prm.Bitmap == null) &&
                                                                !_this.LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked;
            _this.ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM.Enabled = enabled &&
                                                                (prm.Bitmap == null) &&
                                                                !_this.LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked;
            _this.LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Enabled = enabled &&
                                                                (prm.Bitmap == null);

            _this.ALAKOPFPKPCHLMMJHIFPICIEPFCDGGBMICHA.Enabled = enabled;
            _this.GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Enabled = enabled;
            _this.DFGMOFGAGIJHBHNAJKNMIDJCODADHFEAFPDF.Enabled = enabled && (prm.Bitmap == null);
            _this.CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Enabled = enabled && (prm.Bitmap == null);

            _this.FLBCFBIEAKLBCEMJLLDCHEPAACJEOKBBENHE.Enabled = enabled;
            _this.HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME.Enabled = enabled;
            // A fixed value replaces the field, so field selection is offered only while the value
            // text is empty.
            _this.APFKEJFBNCHOOODKHCKLKCPNNNNMMFEPBHEH.Enabled = (_this.OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Text == "");
			_this.JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Enabled = (_this.OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Text == "");
			// These two stay enabled even when nothing is set, otherwise there would be no way to
			// enter a field or value.
			_this.NDHPKOCJDPABEHAFFAHAFLDAANHKPMPGFIFO.Enabled = true;
			_this.OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Enabled = true;
			_this.EJHFPPMBAMDILOKGDNDEIAODCMDMMOPMFGNH.Enabled = enabled;

            _this.OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Enabled = enabled;
            _this.AJJFJOHFKFHFINPHPMFCIODLCHFHMJDIEMKN.Enabled = (enabled && !_this.IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked);
            _this.ADFGMLDAILILMEAGIKOKFAIFFFOJEIFINACJ.Enabled = (enabled && !_this.IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked);
            _this.IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Enabled = enabled;
            _this.EFOPBALAGDDGNCHGFOADMKBCEGGKDMEOGGPA.Enabled = (enabled && (prm.OutlineBitmap == null) && !_this.JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked);
            _this.EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD.Enabled = (enabled && (prm.OutlineBitmap == null) && !_this.JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked);
            _this.JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Enabled = (enabled && (prm.OutlineBitmap == null));

            _this.KDHLNFBBHONHCNOMICFIFDOHOBNPLADOGHEP.Enabled = enabled;
            _this.AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Enabled = enabled;
            _this.MBOADBOBHPMKPKODLAGOHEJPFIDGBFEGHPIN.Enabled = enabled && (prm.OutlineBitmap == null);
            _this.LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Enabled = enabled && (prm.OutlineBitmap == null);

			// A smart-size field takes the place of the fixed smart size, so that spin box is only
			// enabled while the field text is empty.
			_this.EGHGIMJCBMHGIEKKFMOBJHLJBMHGLNKKFDOJ.Enabled = (enabled && _this.MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Text == "");
            _this.FGLDCIIGIKAMNHPNBFLNIODDJKFFPFFMGJJL.Enabled = (enabled && _this.MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Text == "");
            _this.JJACLKKGJCOHHHNLFNKCLIBGAJEHJJMPEEHN.Enabled = enabled;

            _this.MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Enabled = enabled;

            _this.HLBENILBFLOPMGIMLNAHAGPJODAJKPGLBBKC.Enabled = enabled;
            _this.OCLBANLPJLMEPAKDAIFCLKMCNDGAFPNBLEIA.Enabled = enabled;

            _this.FGHGNJHDGMHJGNHHDGLABLIMDGJHEAIBDCLD.Enabled = enabled;
            _this.LBAMBILIJMJBFKFEOAGGDCADFFAOFMPDDKIH.Enabled = enabled;
			_this.JPLDLKOHNNJOJBHBOKLGOGGGOCJJANPJOKGE.Enabled = ( enabled );

            // A swatch is drawn only on an enabled control; disabled ones show no image, so a
            // stale colour or bitmap is not displayed.
            if (_this.ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM.Enabled)
            	_this.SetButtonColor(_this.ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM, prm.Color);
            else
                _this.ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM.Image = null;

            if (_this.GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Enabled)
            	_this.SetButtonBitmap(_this.GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP, prm.RestoreBitmap());
            else
                _this.GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP.Image = null;

            if (_this.EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD.Enabled)
            	_this.SetButtonColor(_this.EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD, prm.OutlineColor);
            else
                _this.EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD.Image = null;

            if (_this.AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Enabled)
            	_this.SetButtonBitmap(_this.AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK, prm.RestoreOutlineBitmap());
            else
                _this.AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK.Image = null;

			// Runs after all Enabled states are final, so both follow-up calls see the updated
			// form.
			_this.updatePreview(sender);
            _this.updateState(sender);
		}

		/// <summary>
		/// Sets the captions for the chart tab and the two value tabs, and the labels inside them,
		/// from resource strings. It then re-adds the three tabs in a fixed order.
		/// </summary>
		private void localizeChart( object sender )
		{
			System.Windows.Forms.ComboBox.ObjectCollection items;

			this.LPPLPFGCCNBLKMAPMDGKLGJBHJOBJPPLIPGD.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_CHART));
			this.FPCHKFGJFLFHMJIAPMOFCPPDDJHJCAKPANAI.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_VALUES14));
			this.FKEMNOIMNCIGDMCHBCLMPNGGKJKEBOIAFOFN.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_VALUES58));

			this.BEGOIOMFNFILDDEDENDKOFHOJHMBDNMHMNBO.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE);
			// The style list is rebuilt with two empty entries. Its selected index is what
			// matters, not the text.
			items = this.HHJIPKOBLBDJBNBJJEIAOGBCJAJFIBPBEGFH.Items;
			items.Clear();
			items.Add("");
			items.Add("");

			this.JDODIDMCCFCFIENHOBJFBMEPLGPGDEFNMMLJ.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE);
			this.FFFNFJJJJCEPFDJCAEJGIACMPFEFAEIBPGJJ.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER);
			this.GAHDLBPKHJGCBBEPLHDHEMAJCHHCNKKKGCME.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MINIMUM);
			this.CBHAKEAFAKKEMOFCPKKENGEKEAFHOMGDFGDD.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAXIMUM);
			this.FGFMFAGDHJHFHAMFNPFJDEEECNNBAIGEAGLG.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUES);
			this.FLHFGJJNLDKHNNGMHLJLNIFGIBBPIBGCJAEG.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGENDS);
			// This caption reuses the same resource strings as the pair above, so both pairs show
			// the same text.
			this.ABKCCHOIHABMJGPLDENJNCFMMIIJFHMDJJLD.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUES);
			this.JJEHFMFBOJEHDMJJCIOKEFFFFBFNHENFDDML.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGENDS);
			this.LAMNKFEFDJJGJBLOHJMMJCOHJHIIGBAHHACN.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);

			// Clearing and re-adding the pages sets the tab order to chart first, then the two
			// value tabs.
			this.EBGMGPBFNBKCEANNJAAIAJKJOELPJMMAAJNE.Controls.Clear();
			this.EBGMGPBFNBKCEANNJAAIAJKJOELPJMMAAJNE.Controls.Add(this.LPPLPFGCCNBLKMAPMDGKLGJBHJOBJPPLIPGD);
			this.EBGMGPBFNBKCEANNJAAIAJKJOELPJMMAAJNE.Controls.Add(this.FPCHKFGJFLFHMJIAPMOFCPPDDJHJCAKPANAI);
			this.EBGMGPBFNBKCEANNJAAIAJKJOELPJMMAAJNE.Controls.Add(this.FKEMNOIMNCIGDMCHBCLMPNGGKJKEBOIAFOFN);
		}
	}
}
