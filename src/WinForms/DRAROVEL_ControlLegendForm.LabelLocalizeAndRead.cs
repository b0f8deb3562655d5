/*
 * Fills the label page of the legend dialog with captions and list entries, then copies a layer's
 * label settings into its controls. localizeLabel sets the captions, builds the pattern and pen
 * style lists in a fixed order, and puts the tab pages in their display order.
 * DN_Global_ParamsToGui reads fSectionVector.Labels and fLayer and writes each value into the
 * matching control. It chooses list entries by index, so it must run after localizeLabel has
 * filled the lists. When loading ends, it calls doLabelParamsChange once.
 */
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
		/// Sets the text of every control on the label page from the GIS_RS_LEGEND_* fields and
		/// rebuilds the two pattern lists and the pen style list. It can be called more than once,
		/// because each list and the tab control are cleared before they are filled again.
		/// </summary>
		private void localizeLabel(
		object arg
		)
		{
			// Only the four tab captions go through PrepareLabel after the _rsrc lookup; every
			// other caption below uses the _rsrc result as it is.
			tabLabelGeneral    .Text = LorlaRel.NDK.__Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_LABEL   ) ) ;
			tabLabelPosition  .Text = LorlaRel.NDK.__Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_POSITION) ) ;
			tabLabelOutline   .Text = LorlaRel.NDK.__Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE ) ) ;
			tabLabelSmart     .Text = LorlaRel.NDK.__Global.PrepareLabel ( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SMART   ) ) ;

			// The fill width and the outline width both take their caption from
			// GIS_RS_LEGEND_PRM_WIDTH. Each "use renderer" checkbox shares
			// GIS_RS_LEGEND_PRM_USERENDERER.
			lblLabelWidth       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH        ) ;
			lblLabelHeight      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HEIGHT       ) ;
			lblLabelFillColor      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR        ) ;
			chkLabelFillColorRenderer   .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			lblLabelFillBitmap       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP       ) ;
			lblLabelFillPattern       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN      ) ;

			// Clearing first keeps a second call from adding the eight entries twice. Their order
			// sets the index of each entry, and DN_Global_ParamsToGui selects by that index.
			cmbLabelFillPattern.Items.Clear();
			cmbLabelFillPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NOBLEND ) ;
			cmbLabelFillPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NORMAL  ) ;
			cmbLabelFillPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LUMINOR ) ;
			cmbLabelFillPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SHAPEN  ) ;
			cmbLabelFillPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HSL     ) ;
			cmbLabelFillPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HARD    ) ;
			cmbLabelFillPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MULTIPLY) ;
			cmbLabelFillPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCREEN  ) ;

			lblLabelTextFont       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FONT       ) ;
			lblLabelField       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD      ) ;
			lblLabelValueText       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VALUE      ) ;
			lblLabelOutlinePenStyle      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE      ) ;
			// Six styles, with "none" at index 0. The order must match the OutlineStyle enum,
			// because the loader uses the enum value as the index.
			cmbLabelOutlinePenStyle.Items.Clear() ;
			cmbLabelOutlinePenStyle.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NONE      ) ;
			cmbLabelOutlinePenStyle.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SOLID     ) ;
			cmbLabelOutlinePenStyle.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DASH      ) ;
			cmbLabelOutlinePenStyle.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DOT       ) ;
			cmbLabelOutlinePenStyle.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DASHDOT   ) ;
			cmbLabelOutlinePenStyle.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DASHDOTDOT) ;

			lblLabelOutlineWidth      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH        ) ;
			chkLabelOutlineWidthRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			lblLabelOutlineColor      .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR        ) ;
			chkLabelOutlineColorRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER  ) ;
			lblLabelOutlineBitmap       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP       ) ;
			lblLabelOutlineBrushPattern       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN      ) ;

			// This list has the same eight entries in the same order as cmbLabelFillPattern, so
			// one enum can select from either list.
			cmbLabelOutlineBrushPattern.Items.Clear();
			cmbLabelOutlineBrushPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NOBLEND ) ;
			cmbLabelOutlineBrushPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_NORMAL  ) ;
			cmbLabelOutlineBrushPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LUMINOR ) ;
			cmbLabelOutlineBrushPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SHAPEN  ) ;
			cmbLabelOutlineBrushPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HSL     ) ;
			cmbLabelOutlineBrushPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HARD    ) ;
			cmbLabelOutlineBrushPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MULTIPLY) ;
			cmbLabelOutlineBrushPattern.Items.Add(LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SCREEN  ) ;

			// These captions cover the flow checkbox, the alignment checkboxes and the overlap and
			// duplicate options that the loader sets from Position, Alignment, Allocator and
			// Duplicates.
			groupBoxPosition.Text    = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_POSITION      ) ;
			chkLabelPositionFlow.Text           = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FLOW          ) ;
			groupBoxAlignment.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ALIGNMENT     ) ;
			chkLabelAlignSingleLine.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SINGLELINE   ) ;
			chkLabelAlignLeftJustify.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEFTJUSTIFY  ) ;
			chkLabelAlignCenter.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CENTER        ) ;
			chkLabelAlignRightJustify.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RIGHTJUSTIFY) ;
			chkLabelAlignFollow.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FOLLOW        ) ;
			chkLabelAvoidOverlap.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AVOIDOVERLAP ) ;
			chkLabelAvoidDuplicates.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_AVOIDDUPLICATES ) ;

			lblLabelSmartSize       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE             ) ;
			lblLabelSmartSizeField       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD            ) ;

			chkLabelShowLegend.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND);
			chkLabelVisible.Text   = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_VISIBLE      ) ;
			lblLabelRotate       .Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LABELROTATE  ) ;

			// Removing all pages and adding them again sets the tab order to General, Outline,
			// Smart, Position. This differs from the order in which their captions were set above.
			tabControlLabel.Controls.Clear ();
			tabControlLabel.Controls.Add ( tabLabelGeneral   ) ;
			tabControlLabel.Controls.Add ( tabLabelOutline  ) ;
			tabControlLabel.Controls.Add ( tabLabelSmart    ) ;
			tabControlLabel.Controls.Add ( tabLabelPosition ) ;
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


			// All control writes happen between LockPause and UnlockPause. The finally block makes
			// sure UnlockPause still runs if any assignment throws.
			LockPause() ;
			try
			{
				var lbl = fSectionVector.Labels ;

				edtLabelWidth.Value = lbl.Width ;
				edtLabelHeight.Value = lbl.Height ;
				// The "use renderer" box is checked only when Color equals the fixed value from
				// ConvertColor(16750899). In that case the color button is not updated and keeps
				// the color it had before.
				chkLabelFillColorRenderer.Checked = lbl.Color == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !chkLabelFillColorRenderer.Checked )
					SetButtonColor( btnLabelFillColor, lbl.Color ) ;

				// The bitmap button is always updated, whatever the renderer checkbox shows.
				SetButtonBitmap( btnLabelFillBitmap, lbl.RestoreBitmap() ) ;

				// The enum value is used directly as the combo index. This relies on the pattern
				// items added in localizeLabel being in the same order as the enum.
				cmbLabelFillPattern.SelectedIndex = (Int32)lbl.Pattern ;

				SetButtonFont( btnLabelTextFont, lbl.Font, lbl.FontColor ) ;

				// A copy of the control's font is made with every attribute kept except
				// GdiCharSet, which comes from fLayer. Field names then show in the layer's
				// character set. fLayer is dereferenced here without a null check, so it must be
				// set whenever fSectionVector is.
				cmbLabelField.Font = new System.Drawing.Font(
					cmbLabelField.Font.Name, cmbLabelField.Font.Size, cmbLabelField.Font.Style,
					cmbLabelField.Font.Unit, fLayer.GdiCharSet, cmbLabelField.Font.GdiVerticalFont
				) ;
				// Setting Text instead of SelectedIndex lets a field name that is not in the list
				// still show.
				cmbLabelField.Text = lbl.Field ;

				edtLabelValueText.Font = new System.Drawing.Font(
					edtLabelValueText.Font.Name, edtLabelValueText.Font.Size, edtLabelValueText.Font.Style,
					edtLabelValueText.Font.Unit, fLayer.GdiCharSet, edtLabelValueText.Font.GdiVerticalFont
				) ;
				edtLabelValueText.Text = lbl.Value ;

				// Rotate is stored in radians and shown in degrees. For example, a stored value of
				// π/2 shows as 90.
				edtLabelRotate.Value = LorlaRel.RTL.__Global.RadToDeg( lbl.Rotate ) ;

				// Position is a bit mask. Each box is checked when every bit of its flag is set in
				// Position, so several boxes can be checked at once. If Position combines UpLeft
				// and MiddleCenter, only those two boxes end up checked. The flow box maps to
				// gisLabelPositionAlong.
				chkLabelPositionUpLeft.Checked       = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionUpLeft       & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionUpLeft      ;
				chkLabelPositionUpCenter.Checked     = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionUpCenter     & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionUpCenter    ;
				chkLabelPositionUpRight.Checked      = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionUpRight      & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionUpRight     ;
				chkLabelPositionMiddleLeft.Checked   = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft   & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft  ;
				chkLabelPositionMiddleCenter.Checked = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
				chkLabelPositionMiddleRight.Checked  = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleRight  & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionMiddleRight ;
				chkLabelPositionDownLeft.Checked     = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionDownLeft     & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionDownLeft    ;
				chkLabelPositionDownCenter.Checked   = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionDownCenter   & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionDownCenter  ;
				chkLabelPositionDownRight.Checked    = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionDownRight    & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionDownRight   ;
				chkLabelPositionFlow.Checked         = ((Int32)DRAROVEL_LabelPositions.gisLabelPositionAlong         & (Int32)lbl.Position)==(Int32)DRAROVEL_LabelPositions.gisLabelPositionAlong        ;


				// Alignment is compared for exact equality with each value, not tested bit by bit
				// like Position, so each box reflects a single alignment value.
				chkLabelAlignSingleLine.Checked   = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentSingle == (Int32)lbl.Alignment ;
				chkLabelAlignLeftJustify.Checked  = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify    == (Int32)lbl.Alignment ;
				chkLabelAlignCenter.Checked       = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentCenter  == (Int32)lbl.Alignment ;
				chkLabelAlignRightJustify.Checked = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify   == (Int32)lbl.Alignment ;
				chkLabelAlignFollow.Checked       = (Int32)DRAROVEL_LabelAlignment.gisLabelAlignmentFollow  == (Int32)lbl.Alignment ;
				chkLabelAvoidOverlap.Checked    = lbl.Allocator ;
				// The checkbox reads "avoid duplicates", so it shows the opposite of the
				// Duplicates flag.
				chkLabelAvoidDuplicates.Checked = !lbl.Duplicates;

				// The enum value is used as the combo index, so the style items in
				// localizeLabel must follow the enum order, starting with "none" at 0.
				cmbLabelOutlinePenStyle.SelectedIndex = (Int32)lbl.OutlineStyle ;

				// The width renderer box is checked when OutlineWidth equals the fixed value
				// -268435455. In that case the width editor is left unchanged. Otherwise the
				// editor shows the stored width.
				chkLabelOutlineWidthRenderer.Checked = lbl.OutlineWidth == -268435455 ;
				if ( !chkLabelOutlineWidthRenderer.Checked )
					edtLabelOutlineWidth.Value = lbl.OutlineWidth ;
				// Same rule as the fill color: when OutlineColor matches ConvertColor(16750899),
				// the box is checked and the color button is left unchanged.
				chkLabelOutlineColorRenderer.Checked = lbl.OutlineColor == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !chkLabelOutlineColorRenderer.Checked )
					SetButtonColor( btnLabelOutlineColorPick, lbl.OutlineColor ) ;
				SetButtonBitmap( btnLabelOutlineBitmapPick, lbl.RestoreOutlineBitmap() ) ;

				// This uses the same order rule as cmbLabelFillPattern; the two pattern lists must
				// stay identical.
				cmbLabelOutlineBrushPattern.SelectedIndex = (Int32)lbl.OutlinePattern ;

				// SmartSize is rounded before it reaches the editor. With common rounding, a
				// stored 12.6 would show as 13.
				edtLabelSmartSize.Value = LorlaRel.RTL.__Global.Round( lbl.SmartSize ) ;
				cmbLabelSmartSizeFieldName.Text = lbl.SmartSizeField ;

				chkLabelShowLegend.Checked = lbl.ShowLegend  ;
				chkLabelVisible.Checked    = lbl.Visible ;
			}
			finally
			{
				UnlockPause() ;

				// This call is inside finally, so it runs after UnlockPause even when loading
				// stopped partway through with an exception. It passes the form as sender with
				// empty event arguments.
				doLabelParamsChange( this, new EventArgs() ) ;
			}
		}
		#endregion getters and setters_public
	}
}
