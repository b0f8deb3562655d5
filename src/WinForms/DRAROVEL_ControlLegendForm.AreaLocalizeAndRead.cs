/*
 * Fills the area page of a legend form, in two steps: localizeArea sets captions from resource
 * strings and rebuilds the fixed combo lists and tab pages, and readArea copies the Area
 * parameters of fSectionVector into those controls. readArea selects combo items by casting
 * parameter values to integers, so it relies on the lists localizeArea has already built. It wraps
 * its writes in LockPause and UnlockPause and then calls doAreaChange once.
 */
using System;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendForm : Form
	{
		/// <summary>
		/// Each combo list is cleared before its items are added, so calling this method again
		/// rebuilds the lists instead of adding duplicate items.
		/// </summary>
		private void localizeArea( Object sender )
		{
			// The three tab captions go through PrepareLabel; the other captions use the raw
			// resource string.
			tabAreaMain.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_AREA ) ) ;
			tabAreaOutline.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_OUTLINE ) ) ;
			tabAreaSmart.Text = __Global.PrepareLabel( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_TAB_SMART ) ) ;
			
			lblAreaPattern.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN ) ;
			// The position of each item must match the integer value of the parameter that
			// readArea casts into SelectedIndex, so reordering these items changes which entry
			// gets selected.
			System.Windows.Forms.ComboBox.ObjectCollection items = cmbAreaPattern.Items ;
			items.Clear();
			items.Add("Solid") ;
			items.Add("Clear") ;
			items.Add("Dense 4") ;
			items.Add("Dense 7") ;
			items.Add("Dense 5") ;
			items.Add("Dense 6") ;
			items.Add("Dense 1") ;
			items.Add("Dense 2") ;
			
			lblAreaBitmap.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP ) ;
			lblAreaColor.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR ) ;

			// The same resource string labels all three renderer checkboxes (area color, outline
			// width, outline color).
			chkAreaColorRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER ) ;

			lblAreaSymbol.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL ) ;
			lblAreaSymbolGap.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLGAP ) ;
			lblAreaSymbolRotate.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE ) ;
			lblAreaSymbolSize.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLSIZE ) ;
			
			lblAreaOutlineStyle.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_STYLE ) ;
			items = cmbAreaOutlineStyle.Items ;
			items.Clear();
			items.Add("Dash") ;
			items.Add("Dash-dot") ;
			items.Add("Dot") ;
			items.Add("Solid") ;
			items.Add("Use patterns") ;
			items.Add("Use symbols") ;

			lblAreaOutlineWidth.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_WIDTH ) ;
			chkAreaOutlineWidthRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER ) ;
			lblAreaOutlineColor.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_COLOR ) ;
			chkAreaOutlineColorRenderer.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_USERENDERER ) ;
			lblAreaOutlineBitmap.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BITMAP ) ;
			lblAreaOutlinePattern.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_PATTERN ) ;
			// This list repeats the one in cmbAreaPattern in the same order, because
			// OutlinePattern is mapped to SelectedIndex the same way.
			items = cmbAreaOutlinePattern.Items ;
			items.Clear();
			items.Add("Solid") ;
			items.Add("Clear") ;
			items.Add("Dense 4") ;
			items.Add("Dense 7") ;
			items.Add("Dense 5") ;
			items.Add("Dense 6") ;
			items.Add("Dense 1") ;
			items.Add("Dense 2") ;

			lblAreaOutlineSymbol.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOL ) ;
			lblAreaOutlineSymbolGap.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLGAP ) ;
			lblAreaOutlineSymbolRotate.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SYMBOLROTATE ) ;

			lblAreaSmartSize.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SIZE ) ;
			lblAreaSmartSizeField.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_FIELD ) ;
			
			chkAreaShowLegend.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INCLUDEINLEGEND ) ;

			// Removing every page and adding them back sets the tab order to Main, Outline, Smart.
			pgcArea.Controls.Clear();
			pgcArea.Controls.Add( tabAreaMain );
			pgcArea.Controls.Add( tabAreaOutline );
			pgcArea.Controls.Add( tabAreaSmart );
		}

		/// <summary>
		/// Does nothing when fSectionVector is null, so in that case doAreaChange is not called
		/// either.
		/// </summary>
		private void readArea( Object sender )
		{
			if ( fSectionVector == null )
				return ;
			
			// Paired with UnlockPause in the finally block, so the pause is released even when an
			// assignment below throws.
			LockPause() ;
			
			try
			{
				DRAROVEL_ParamsArea params1 = fSectionVector.Area ;
				// SelectedIndex throws ArgumentOutOfRangeException when the value is below -1 or
				// not less than the item count, for example 8 with eight items; the finally block
				// still runs.
				cmbAreaPattern.SelectedIndex = (int)params1.Pattern ;
				SetButtonBitmap( btnPickAreaBitmap, params1.RestoreBitmap() ) ;
				// A color equal to this fixed value checks the renderer box, and the color button
				// then keeps whatever color it showed before.
				chkAreaColorRenderer.Checked = params1.Color == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !chkAreaColorRenderer.Checked )
					SetButtonColor( btnPickAreaColor, params1.Color ) ;
				SetButtonSymbol( btnPickAreaSymbol, params1.Symbol ) ;
				edtAreaSymbolGap.Value = params1.SymbolGap ;
				// Rotations are held in radians and shown in degrees, and the symbol size is
				// rounded for its editor.
				edtAreaSymbolRotate.Value = LorlaRel.RTL.__Global.RadToDeg( params1.SymbolRotate ) ;
				edtAreaSymbolSize.Value = LorlaRel.RTL.__Global.Round( params1.SymbolSize ) ;
				cmbAreaOutlineStyle.SelectedIndex = (int)params1.OutlineStyle ;
				// An outline width equal to this fixed value checks the width renderer box and
				// leaves edtAreaOutlineWidth unchanged.
				chkAreaOutlineWidthRenderer.Checked = params1.OutlineWidth == -268435455 ;
				if ( !chkAreaOutlineWidthRenderer.Checked )
					edtAreaOutlineWidth.Value = params1.OutlineWidth;
				chkAreaOutlineColorRenderer.Checked = params1.OutlineColor == LorlaRel.NDK.__Global.ConvertColor( 16750899 ) ;
				if ( !chkAreaOutlineColorRenderer.Checked )
					SetButtonColor( btnPickAreaOutlineColor, params1.OutlineColor ) ;
				SetButtonBitmap( btnPickAreaOutlineBitmap, params1.RestoreOutlineBitmap() ) ;
				cmbAreaOutlinePattern.SelectedIndex = (int)params1.OutlinePattern ;
				SetButtonSymbol( btnPickAreaOutlineSymbol, params1.OutlineSymbol ) ;
				edtAreaOutlineSymbolGap.Value = params1.OutlineSymbolGap ;
				edtAreaOutlineSymbolRotate.Value = LorlaRel.RTL.__Global.RadToDeg( params1.OutlineSymbolRotate ) ;
				edtAreaSmartSize.Value = params1.SmartSize ;
				// The field name is assigned through Text rather than SelectedIndex, so a name
				// that is not among the combo items is still shown.
				cmbAreaSmartSizeField.Text = params1.SmartSizeField ;
				chkAreaShowLegend.Checked = params1.ShowLegend ;
			}
			finally
			{
				UnlockPause() ;
				// Runs after the pause is released and even when reading failed, passing the
				// original sender and a new, empty EventArgs.
				doAreaChange( sender, new EventArgs() ) ;
			}
		}
	}
}
