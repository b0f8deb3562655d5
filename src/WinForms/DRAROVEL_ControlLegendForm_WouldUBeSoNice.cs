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
		private void DN_Global_Localize(
		object arg
		)
		{
			tabLabels    .Text = __Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_LABEL   ) ) ;
			tabPosition  .Text = __Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_POSITION) ) ;
			tabOutline   .Text = __Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE ) ) ;
			tabSmart     .Text = __Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SMART   ) ) ;

			label4       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH        ) ;
			label15      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HEIGHT       ) ;
			label10      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR        ) ;
			chBoxColor   .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			label6       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP       ) ;
			label5       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN      ) ;

			// The item order here must match the pattern enum, because DN_Global_ParamsToGui
			// selects items by enum value.
			comboBoxPattern.Items.Clear();
			comboBoxPattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_NOBLEND ) ;
			comboBoxPattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_NORMAL  ) ;
			comboBoxPattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_LUMINOR ) ;
			comboBoxPattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_SHAPEN  ) ;
			comboBoxPattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_HSL     ) ;
			comboBoxPattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_HARD    ) ;
			comboBoxPattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_MULTIPLY) ;
			comboBoxPattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_SCREEN  ) ;

			label3       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FONT       ) ;
			label1       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD      ) ;
			label2       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUE      ) ;
			label18      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE      ) ;
			// The item order here must match the outline-style enum, because DN_Global_ParamsToGui
			// selects items by enum value.
			comboBoxOutlineStyle.Items.Clear() ;
			comboBoxOutlineStyle.Items.Add(__Global.GIS_RS_LEGEND_PRM_NONE      ) ;
			comboBoxOutlineStyle.Items.Add(__Global.GIS_RS_LEGEND_PRM_SOLID     ) ;
			comboBoxOutlineStyle.Items.Add(__Global.GIS_RS_LEGEND_PRM_DASH      ) ;
			comboBoxOutlineStyle.Items.Add(__Global.GIS_RS_LEGEND_PRM_DOT       ) ;
			comboBoxOutlineStyle.Items.Add(__Global.GIS_RS_LEGEND_PRM_DASHDOT   ) ;
			comboBoxOutlineStyle.Items.Add(__Global.GIS_RS_LEGEND_PRM_DASHDOTDOT) ;

			label16      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH        ) ;
			chBoxOutlineWidthDef.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			label11      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR        ) ;
			chBoxOutlineColor.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			label9       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP       ) ;
			label7       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN      ) ;

			comboBoxOutlinePattern.Items.Clear();
			comboBoxOutlinePattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_NOBLEND ) ;
			comboBoxOutlinePattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_NORMAL  ) ;
			comboBoxOutlinePattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_LUMINOR ) ;
			comboBoxOutlinePattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_SHAPEN  ) ;
			comboBoxOutlinePattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_HSL     ) ;
			comboBoxOutlinePattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_HARD    ) ;
			comboBoxOutlinePattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_MULTIPLY) ;
			comboBoxOutlinePattern.Items.Add(__Global.GIS_RS_LEGEND_PRM_SCREEN  ) ;

			groupBoxPosition.Text    = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_POSITION      ) ;
			chBoxFlow.Text           = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FLOW          ) ;
			groupBoxAlignment.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ALIGNMENT     ) ;
			radioButtonSingleLine.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SINGLELINE   ) ;
			radioButtonLeftJustify.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEFTJUSTIFY  ) ;
			radioButtonCenter.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CENTER        ) ;
			radioButtonRightJustify.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RIGHTJUSTIFY) ;
			radioButtonFollow.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FOLLOW        ) ;
			checkBoxAvoidOverlap.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AVOIDOVERLAP ) ;
			checkBoxAvoidDuplicates.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AVOIDDUPLICATES ) ;

			label13       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE             ) ;
			label14       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD            ) ;

			chBoxShowLegend.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);
			chBoxVisible.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VISIBLE      ) ;
			label17       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LABELROTATE  ) ;

			// The tab pages are removed and re-added so that they always appear as labels,
			// outline, smart, position, whatever order the designer left them in.
			tabControlMain.Controls.Clear ();
			tabControlMain.Controls.Add ( tabLabels   ) ;
			tabControlMain.Controls.Add ( tabOutline  ) ;
			tabControlMain.Controls.Add ( tabSmart    ) ;
			tabControlMain.Controls.Add ( tabPosition ) ;
		}
		#endregion getters and setters_handlers

		#region getters and setters_public

		/// <summary>
		/// Copies the layer's current label settings (oParams.Labels) into the dialog controls.
		/// Does nothing when oParams is null, so the controls keep whatever they held before.
		/// </summary>
		private void DN_Global_ParamsToGui(
		object arg
		)
		{
			if ( oParams == null ) return ;


			// Updates are locked while the controls are filled, so each control's change handler
			// does not react to the half-loaded state. The finally block always unlocks and then
			// raises one change notification, even if an assignment throws.
			lockUpdates() ;
			try
			{
				var lbl = oParams.Labels ;

				spinEditWidth.Value = lbl.Width ;
				spinEditHeight.Value = lbl.Height ;
				// A label color equal to ConvertColor(16750899) is taken as the renderer-supplied
				// color. The checkbox is ticked and the color button keeps its previous
				// appearance.
				chBoxColor.Checked = lbl.Color == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !chBoxColor.Checked )
					DN_Convert_Color( buttonColor, lbl.Color ) ;

				DN_Convert_Bitmap( buttonBitmap, lbl.RestoreBitmap() ) ;

				// The enum value is used directly as the combo index. This relies on the pattern
				// items added in DN_Global_Localize being in the same order as the enum.
				comboBoxPattern.SelectedIndex = (Int32)lbl.Pattern ;

				DN_Convert_Font( buttonFont, lbl.Font, lbl.FontColor ) ;

				// The font is rebuilt with the layer's GdiCharSet so field names in the layer's
				// code page display correctly. Only the charset changes.
				comboBoxField.Font = new System.Drawing.Font(
					comboBoxField.Font.Name, comboBoxField.Font.Size, comboBoxField.Font.Style,
					comboBoxField.Font.Unit, FoLayer.GdiCharSet, comboBoxField.Font.GdiVerticalFont
				) ;
				comboBoxField.Text = lbl.Field ;

				// The same charset rebuild is applied for the label value text.
				edtLabelValue.Font = new System.Drawing.Font(
					edtLabelValue.Font.Name, edtLabelValue.Font.Size, edtLabelValue.Font.Style,
					edtLabelValue.Font.Unit, FoLayer.GdiCharSet, edtLabelValue.Font.GdiVerticalFont
				) ;
				edtLabelValue.Text = lbl.Value ;

				// The layer stores rotation in radians while the spin edit shows degrees. For
				// example, 1.5708 rad shows as about 90.
				spinEditRotate.Value = LorlaRel.RTL.__Global.RadToDeg( lbl.Rotate ) ;

				// Position is a bit set, so each checkbox tests its own flag and several can be
				// ticked at once. Flow is tested the same way.
				chBoxUpLeft.Checked       = ((Int32)DRAROVEL_LabelPosition.UpLeft       & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.UpLeft      ;
				chBoxUpCenter.Checked     = ((Int32)DRAROVEL_LabelPosition.UpCenter     & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.UpCenter    ;
				chBoxUpRight.Checked      = ((Int32)DRAROVEL_LabelPosition.UpRight      & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.UpRight     ;
				chBoxMiddleLeft.Checked   = ((Int32)DRAROVEL_LabelPosition.MiddleLeft   & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.MiddleLeft  ;
				chBoxMiddleCenter.Checked = ((Int32)DRAROVEL_LabelPosition.MiddleCenter & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.MiddleCenter;
				chBoxMiddleRight.Checked  = ((Int32)DRAROVEL_LabelPosition.MiddleRight  & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.MiddleRight ;
				chBoxDownLeft.Checked     = ((Int32)DRAROVEL_LabelPosition.DownLeft     & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.DownLeft    ;
				chBoxDownCenter.Checked   = ((Int32)DRAROVEL_LabelPosition.DownCenter   & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.DownCenter  ;
				chBoxDownRight.Checked    = ((Int32)DRAROVEL_LabelPosition.DownRight    & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.DownRight   ;
				chBoxFlow.Checked         = ((Int32)DRAROVEL_LabelPosition.Flow         & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPosition.Flow        ;


				// Alignment is a single value, so at most one radio button ends up checked.
				radioButtonSingleLine.Checked   = (Int32)DRAROVEL_Alignment.BestFit == (Int32)lbl.Alignment ;
				radioButtonLeftJustify.Checked  = (Int32)DRAROVEL_Alignment.Left    == (Int32)lbl.Alignment ;
				radioButtonCenter.Checked       = (Int32)DRAROVEL_Alignment.Center  == (Int32)lbl.Alignment ;
				radioButtonRightJustify.Checked = (Int32)DRAROVEL_Alignment.Right   == (Int32)lbl.Alignment ;
				radioButtonFollow.Checked       = (Int32)DRAROVEL_Alignment.Follow  == (Int32)lbl.Alignment ;
				checkBoxAvoidOverlap.Checked    = lbl.Allocator ;
				// The checkbox means "avoid duplicates", so it is the inverse of the Duplicates
				// flag.
				checkBoxAvoidDuplicates.Checked = !lbl.Duplicates;

				// The enum value is used as the combo index, so the style items in
				// DN_Global_Localize must follow the enum order, starting with "none" at 0.
				comboBoxOutlineStyle.SelectedIndex = (Int32)lbl.OutlineStyle ;

				// An outline width of -268435455 is taken as the renderer-supplied width. The spin
				// edit is only updated for any other value, because that value could fall outside
				// its range.
				chBoxOutlineWidthDef.Checked = lbl.OutlineWidth == -268435455 ;
				if ( !chBoxOutlineWidthDef.Checked )
					spinEditOutlineWidth.Value = lbl.OutlineWidth ;
				// This uses the same renderer-color test as the fill color above.
				chBoxOutlineColor.Checked = lbl.OutlineColor == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !chBoxOutlineColor.Checked )
					DN_Convert_Color( buttonOutlineColor, lbl.OutlineColor ) ;
				DN_Convert_Bitmap( buttonOutlineBitmap, lbl.RestoreOutlineBitmap() ) ;

				// This uses the same order rule as comboBoxPattern; the two pattern lists must
				// stay identical.
				comboBoxOutlinePattern.SelectedIndex = (Int32)lbl.OutlinePattern ;

				// The smart size is rounded because the spin edit takes a whole value.
				spinEditSmartSize.Value = LorlaRel.RTL.__Global.Round( lbl.SmartSize ) ;
				comboBoxSmartSizeField.Text = lbl.SmartSizeField ;

				chBoxShowLegend.Checked = lbl.ShowLegend  ;
				chBoxVisible.Checked    = lbl.Visible ;
			}
			finally
			{
				unlockUpdates() ;

				// Fired once after unlocking so that dependent controls are refreshed from the
				// fully loaded values rather than once per control.
				ControlLegendForm_Changed( this, new EventArgs() ) ;
			}
		}
		#endregion getters and setters_public
	}
}
