namespace LorlaRel.NDK.WinForms
{
	using System ;
	using System.Drawing ;
	using System.Windows ;
	using System.Windows.Forms ;
	using System.Windows.Media ;

	using LorlaRel.NDK ;
	using LorlaRel.RTL ;


	internal partial class DRAROVEL_ControlLegendForm : System.Windows.Forms.Form
	{
		#region getters and setters_handlers

		/// <summary>
		/// Fills the captions with translated resource strings and rebuilds the combo lists. The
		/// combos are cleared first so that calling this again does not append duplicate items.
		/// </summary>
		private void localizeLabel(
		object arg
		)
		{
			FMBGKHLNFFFEFGNHCFOAPBHINFBCAMIAPBLH    .Text = LorlaRel.NDK.__Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_LABEL   ) ) ;
			tabLabelPosition  .Text = LorlaRel.NDK.__Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_POSITION) ) ;
			tabLabelOutline   .Text = LorlaRel.NDK.__Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE ) ) ;
			tabLabelSmart     .Text = LorlaRel.NDK.__Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SMART   ) ) ;

			BDOKLOPKFMKPMALOHNDMADMFGFJGEMFNGNCC       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH        ) ;
			GJHHBHENOECKEPPLPMLEGEMNIHGCBPJANPFI      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HEIGHT       ) ;
			DLOCPFJIDFIDCHOJLFAOBEMMDDCACBLHEHHP      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR        ) ;
			LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO   .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			ALAKOPFPKPCHLMMJHIFPICIEPFCDGGBMICHA       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP       ) ;
			DFGMOFGAGIJHBHNAJKNMIDJCODADHFEAFPDF       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN      ) ;

			// The item order here must match the pattern enum, because DN_Global_ParamsToGui
			// selects items by enum value.
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Clear();
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NOBLEND ) ;
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NORMAL  ) ;
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LUMINOR ) ;
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SHAPEN  ) ;
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HSL     ) ;
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HARD    ) ;
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MULTIPLY) ;
			CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCREEN  ) ;

			FLBCFBIEAKLBCEMJLLDCHEPAACJEOKBBENHE       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FONT       ) ;
			APFKEJFBNCHOOODKHCKLKCPNNNNMMFEPBHEH       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD      ) ;
			NDHPKOCJDPABEHAFFAHAFLDAANHKPMPGFIFO       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUE      ) ;
			EJHFPPMBAMDILOKGDNDEIAODCMDMMOPMFGNH      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE      ) ;
			// The item order here must match the outline-style enum, because DN_Global_ParamsToGui
			// selects items by enum value.
			OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Items.Clear() ;
			OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NONE      ) ;
			OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SOLID     ) ;
			OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DASH      ) ;
			OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DOT       ) ;
			OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DASHDOT   ) ;
			OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DASHDOTDOT) ;

			AJJFJOHFKFHFINPHPMFCIODLCHFHMJDIEMKN      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH        ) ;
			IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			EFOPBALAGDDGNCHGFOADMKBCEGGKDMEOGGPA      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR        ) ;
			JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			KDHLNFBBHONHCNOMICFIFDOHOBNPLADOGHEP       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP       ) ;
			MBOADBOBHPMKPKODLAGOHEJPFIDGBFEGHPIN       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN      ) ;

			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Clear();
			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NOBLEND ) ;
			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NORMAL  ) ;
			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LUMINOR ) ;
			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SHAPEN  ) ;
			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HSL     ) ;
			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HARD    ) ;
			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MULTIPLY) ;
			LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCREEN  ) ;

			groupBoxPosition.Text    = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_POSITION      ) ;
			PFNLDDLPEGGNPICBLMFILBMAKPFEBILCPGMN.Text           = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FLOW          ) ;
			groupBoxAlignment.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ALIGNMENT     ) ;
			AIIFDKFFPNLJCACNHJJGJIGJCDHAHLLJOMPB.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SINGLELINE   ) ;
			KCLJJAIGFGHAIFBKCJMOMDEDOPNELJFJELHF.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEFTJUSTIFY  ) ;
			KKCPCKEODADNBOCFELCGACJIBFPHDBOHDFJM.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CENTER        ) ;
			HFELKDHELDODLLNNNDHMGPEEANEOOPIONCAG.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RIGHTJUSTIFY) ;
			CFEEPOOCEGHONBLMOKEDJOJLOEGHFNFGGLAJ.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FOLLOW        ) ;
			AAKFCODCFLNEIPFNPPADPCPLJNLEEFEOHNAG.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AVOIDOVERLAP ) ;
			CNFLEGCIENALCIJEFIOGGHMDJNDOLAJGNIFC.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AVOIDDUPLICATES ) ;

			EGHGIMJCBMHGIEKKFMOBJHLJBMHGLNKKFDOJ       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE             ) ;
			JJACLKKGJCOHHHNLFNKCLIBGAJEHJJMPEEHN       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD            ) ;

			HLBENILBFLOPMGIMLNAHAGPJODAJKPGLBBKC.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);
			OCLBANLPJLMEPAKDAIFCLKMCNDGAFPNBLEIA.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VISIBLE      ) ;
			JPLDLKOHNNJOJBHBOKLGOGGGOCJJANPJOKGE       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LABELROTATE  ) ;

			// The tab pages are removed and re-added so that they always appear as labels,
			// outline, smart, position, whatever order the designer left them in.
			OLFJCMJNIIALNDIPEPNIHPCJJJCOLBIBABNF.Controls.Clear ();
			OLFJCMJNIIALNDIPEPNIHPCJJJCOLBIBABNF.Controls.Add ( FMBGKHLNFFFEFGNHCFOAPBHINFBCAMIAPBLH   ) ;
			OLFJCMJNIIALNDIPEPNIHPCJJJCOLBIBABNF.Controls.Add ( tabLabelOutline  ) ;
			OLFJCMJNIIALNDIPEPNIHPCJJJCOLBIBABNF.Controls.Add ( tabLabelSmart    ) ;
			OLFJCMJNIIALNDIPEPNIHPCJJJCOLBIBABNF.Controls.Add ( tabLabelPosition ) ;
		}
		#endregion getters and setters_handlers

		#region getters and setters_public

		/// <summary>
		/// Copies the layer's current label settings (fSectionVector.Labels) into the dialog controls.
		/// Does nothing when fSectionVector is null, so the controls keep whatever they held before.
		/// </summary>
		private void DN_Global_ParamsToGui(
		object arg
		)
		{
			if ( fSectionVector == null ) return ;


			// Updates are locked while the controls are filled, so each control's change handler
			// does not react to the half-loaded state. The finally block always unlocks and then
			// raises one change notification, even if an assignment throws.
			LockPause() ;
			try
			{
				var lbl = fSectionVector.Labels ;

				MCDDLNJNMKKLLGPNFHEDKJAMJBJJDEAJDLPG.Value = lbl.Width ;
				MAGCIKPEBNBDBALLJAMONIBCNKINHFNPAPLL.Value = lbl.Height ;
				// A label color equal to ConvertColor(16750899) is taken as the renderer-supplied
				// color. The checkbox is ticked and the color button keeps its previous
				// appearance.
				LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked = lbl.Color == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !LFNLJCNFKBEJOAANMJPDCGEDGCHEIKEFLIOO.Checked )
					SetButtonColor( ALOKLGHAKJPAJDHFEFGKBOBOICAMKPLPCGLM, lbl.Color ) ;

				SetButtonBitmap( GNDFBIJAAOODOFEMNDBGFGLMHGPPJBMHACEP, lbl.RestoreBitmap() ) ;

				// The enum value is used directly as the combo index. This relies on the pattern
				// items added in localizeLabel being in the same order as the enum.
				CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD.SelectedIndex = (Int32)lbl.Pattern ;

				SetButtonFont( HJMPDBAHBENCGBGKJMHADECAJGNNDDMDKPME, lbl.Font, lbl.FontColor ) ;

				// The font is rebuilt with the layer's GdiCharSet so field names in the layer's
				// code page display correctly. Only the charset changes.
				JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Font = new System.Drawing.Font(
					JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Font.Name, JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Font.Size, JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Font.Style,
					JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Font.Unit, fLayer.GdiCharSet, JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Font.GdiVerticalFont
				) ;
				JLKFGHMPEPGGBKMPAPABJGMMMPDBIBHKJMAO.Text = lbl.Field ;

				// The same charset rebuild is applied for the label value text.
				OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Font = new System.Drawing.Font(
					OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Font.Name, OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Font.Size, OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Font.Style,
					OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Font.Unit, fLayer.GdiCharSet, OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Font.GdiVerticalFont
				) ;
				OBDBPICJIMOGOHPELNKACKDPBKODNJEJHLJA.Text = lbl.Value ;

				// The layer stores rotation in radians while the spin edit shows degrees. For
				// example, 1.5708 rad shows as about 90.
				LBAMBILIJMJBFKFEOAGGDCADFFAOFMPDDKIH.Value = LorlaRel.RTL.__Global.RadToDeg( lbl.Rotate ) ;

				// Position is a bit set, so each checkbox tests its own flag and several can be
				// ticked at once. Flow is tested the same way.
				LCPFAKPBCFGHFEDGKPLGHCGEHPPABAAMDIEI.Checked       = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionUpLeft       & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionUpLeft      ;
				ENGPDJJLMLAPEPFBELJPOBNNBBBBEBAGGGDA.Checked     = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionUpCenter     & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionUpCenter    ;
				HPOBIIJGFGMBHIGEHHJPGMKBBAFBOPIGKFFM.Checked      = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionUpRight      & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionUpRight     ;
				JCBIDAAJJOAJGIOGFJJBIDPPLPGPDAIOBMMO.Checked   = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft   & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft  ;
				NKNFLBKAOHJPGPIHNEFCONBOBEHKPLELMBJA.Checked = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
				KDJGIPHELEAFDMPLIDFEFAOGAADDLOANHNIJ.Checked  = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleRight  & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleRight ;
				JCPECBJMNKBFAPADMOKOHKKBEMGJLHCKCKMG.Checked     = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionDownLeft     & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionDownLeft    ;
				OGJNBCIDBIFGMKNFHLKHHJONFBHLACJNAHGC.Checked   = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionDownCenter   & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionDownCenter  ;
				OOFKPJOFCAPIFIAEBDLJNBOIMBFFFKJHEBFG.Checked    = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionDownRight    & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionDownRight   ;
				PFNLDDLPEGGNPICBLMFILBMAKPFEBILCPGMN.Checked         = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionAlong         & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionAlong        ;


				// Alignment is a single value, so at most one radio button ends up checked.
				AIIFDKFFPNLJCACNHJJGJIGJCDHAHLLJOMPB.Checked   = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentSingle == (Int32)lbl.Alignment ;
				KCLJJAIGFGHAIFBKCJMOMDEDOPNELJFJELHF.Checked  = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify    == (Int32)lbl.Alignment ;
				KKCPCKEODADNBOCFELCGACJIBFPHDBOHDFJM.Checked       = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentCenter  == (Int32)lbl.Alignment ;
				HFELKDHELDODLLNNNDHMGPEEANEOOPIONCAG.Checked = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify   == (Int32)lbl.Alignment ;
				CFEEPOOCEGHONBLMOKEDJOJLOEGHFNFGGLAJ.Checked       = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentFollow  == (Int32)lbl.Alignment ;
				AAKFCODCFLNEIPFNPPADPCPLJNLEEFEOHNAG.Checked    = lbl.Allocator ;
				// The checkbox means "avoid duplicates", so it is the inverse of the Duplicates
				// flag.
				CNFLEGCIENALCIJEFIOGGHMDJNDOLAJGNIFC.Checked = !lbl.Duplicates;

				// The enum value is used as the combo index, so the style items in
				// localizeLabel must follow the enum order, starting with "none" at 0.
				OHOKCMFBGIGFKONHJBEJOIIICEOHNIKOLMBN.SelectedIndex = (Int32)lbl.OutlineStyle ;

				// An outline width of -268435455 is taken as the renderer-supplied width. The spin
				// edit is only updated for any other value, because that value could fall outside
				// its range.
				IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked = lbl.OutlineWidth == -268435455 ;
				if ( !IOLJNLLPBGHPIBOLMBFNEMMOFCMALAIFFKFC.Checked )
					ADFGMLDAILILMEAGIKOKFAIFFFOJEIFINACJ.Value = lbl.OutlineWidth ;
				// This uses the same renderer-color test as the fill color above.
				JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked = lbl.OutlineColor == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !JNEDBDMFLACPPGHPBIKFOCANNLLEOIDOHAAP.Checked )
					SetButtonColor( EGLPMEBDJNKOJBICIPFBIJMIEPEDBBKLNPDD, lbl.OutlineColor ) ;
				SetButtonBitmap( AOKLBLOKEBEMODBACEAEEKBKHCMMINOEJCDK, lbl.RestoreOutlineBitmap() ) ;

				// This uses the same order rule as CHJEEAMLIEABCNLOGEEDDIBAIGNHFJHNBPGD; the two pattern lists must
				// stay identical.
				LCBNNKAOJNDONJKMNCODMOCMNMALABIPIADB.SelectedIndex = (Int32)lbl.OutlinePattern ;

				// The smart size is rounded because the spin edit takes a whole value.
				FGLDCIIGIKAMNHPNBFLNIODDJKFFPFFMGJJL.Value = LorlaRel.RTL.__Global.Round( lbl.SmartSize ) ;
				MJNONMCIJIOJGFJKFJKPJFGLCELPIAHNFJJB.Text = lbl.SmartSizeField ;

				HLBENILBFLOPMGIMLNAHAGPJODAJKPGLBBKC.Checked = lbl.ShowLegend  ;
				OCLBANLPJLMEPAKDAIFCLKMCNDGAFPNBLEIA.Checked    = lbl.Visible ;
			}
			finally
			{
				UnlockPause() ;

				// Fired once after unlocking so that dependent controls are refreshed from the
				// fully loaded values rather than once per control.
				FOEEDDPNDBHIMKKPAIOMBHFAPDPEILKPHIIA( this, new EventArgs() ) ;
			}
		}
		#endregion getters and setters_public
	}
}
