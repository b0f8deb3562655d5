/*
 * Writes the line-style controls of the legend form into the shared fSectionVector.Line params
 * object, then derives the UI back from that object. The chosen symbol type, fill bitmap and
 * outline bitmap select one of four enablement layouts. Button images are drawn or cleared
 * according to each button's new Enabled state. Finally updatePreview and updateState run with the
 * original sender. That last step happens even when the write-back is skipped because IsPaused
 * returns true.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendForm
	{
		/// <summary>
		/// Handler for every line-style control: copies the controls into fSectionVector.Line unless
		/// locked, then re-derives which controls are enabled and repaints previews from the stored
		/// params, so the UI always reflects what was actually applied.
		/// </summary>
		private void PNLSketchChanged(object a, EventArgs b)
		{
			// While IsPaused is true, nothing is written. Enablement, button images and the
			// previews below still run, so they then reflect whatever is already in
			// fSectionVector.Line.
			if ( !IsPaused() )
			
			{
				// Every control is written into Prline, and the code further down reads
				// fSectionVector.Line to decide what the form shows.
				LorlaRel.NDK.DRAROVEL_ParamsLine Prline = fSectionVector.Line;
				// Combo index is cast straight to the enum, so item order in cmbLineStyle must match
				// DRAROVEL_PenStyle order.
				Prline.Style = (DRAROVEL_PenStyle)cmbLineStyle.SelectedIndex;
				// With the default box checked, a fixed constant is stored and edtLineWidth's
				// value is ignored. Unchecking it stores the rounded edit value on the next
				// change.
				if (  chkLineWidthRenderer.Checked )
				Prline.Width = -268435455 ;
				else Prline.Width = (int)LorlaRel.RTL.__Global.Round( edtLineWidth.Value ) ;
				// When the default box is checked, the fixed value passed to ConvertColor is
				// stored instead of the button colour; btnLineColor.Tag must hold a Color otherwise,
				// or the cast throws.
				if ( chkLineColorRenderer.Checked )
				Prline.Color = LorlaRel.NDK.__Global.ConvertColor( 16750899 )  ;
				else Prline.Color =  (System.Drawing.Color) ( btnLineColor.Tag ) ;
				// btnLineBitmap.Tag holds a file path. A null or empty path clears the fill bitmap
				// instead of loading one.
				if ( !LorlaRel.NDK.__Global.IsStringEmpty( btnLineBitmap.Tag as string ) )
				{
					LorlaRel.NDK.DRAROVEL_Bitmap bitmap = null ;
					bitmap = new LorlaRel.NDK.DRAROVEL_Bitmap( bitmap ) ;
					// The finally frees the temporary bitmap whether LoadFromFile or AssignBitmap
					// succeeds or throws. On a throw, the exception leaves this handler, so the
					// enablement, image and preview steps below are skipped for that event.
					try
					{
						bitmap.LoadFromFile( btnLineBitmap.Tag as string ) ;
						Prline.AssignBitmap( bitmap );
					}
					finally
					{
						// FreeObject takes an object by ref, so the bitmap goes through a local of
						// type object and is cast back afterwards.
						Object obj = bitmap;
						LorlaRel.NDK.__Global.FreeObject( ref obj );
						bitmap=(LorlaRel.NDK.DRAROVEL_Bitmap)obj;;
					}
				}
				else
				Prline.Bitmap = null  ;
				// As with the style, cmbLinePattern item order must match DRAROVEL_BrushStyle.
				Prline.Pattern = (DRAROVEL_BrushStyle)cmbLinePattern.SelectedIndex ;
				// The Tag string is passed to the symbol list's Prepare. The runtime type of the
				// result later chooses the enablement branch.
				Prline.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare( btnLineSymbol.Tag as string );
				Prline.SymbolGap = (int)LorlaRel.RTL.__Global.Round( edtLineSymbolGap.Value ) ;
				// The edit is in degrees and the stored SymbolRotate is the DegToRad result.
				Prline.SymbolRotate = LorlaRel.RTL.__Global.DegToRad( edtLineSymbolRotate.Value ) ;
				// Outline settings follow the same rules as the fill ones above: index-cast style,
				// a fixed constant for the default width and colour boxes, and a Tag path for the
				// bitmap.
				Prline.OutlineStyle = (DRAROVEL_PenStyle)cmbOutlineStyle.SelectedIndex ;
				if (  chkOutlineWidthRenderer.Checked )
				Prline.OutlineWidth = -268435455 ;
				else Prline.OutlineWidth = (int)LorlaRel.RTL.__Global.Round( edtOutlineWidth.Value ) ;
				if ( chkOutlineColorRenderer.Checked )
				Prline.OutlineColor = LorlaRel.NDK.__Global.ConvertColor( 16750899 )  ;
				else Prline.OutlineColor =  (System.Drawing.Color) ( btnOutlineColor.Tag ) ;
				// Outline bitmap loading mirrors the fill bitmap block, and an empty Tag clears
				// OutlineBitmap.
				if ( !LorlaRel.NDK.__Global.IsStringEmpty( btnOutlineBitmap.Tag as string ) )
				{
					LorlaRel.NDK.DRAROVEL_Bitmap bitmap = null ;
					bitmap = new LorlaRel.NDK.DRAROVEL_Bitmap( bitmap ) ;
					try
					{
						bitmap.LoadFromFile( btnOutlineBitmap.Tag as string ) ;
						Prline.AssignOutlineBitmap( bitmap );
					}
					finally
					{
						Object obj = bitmap;
						LorlaRel.NDK.__Global.FreeObject( ref obj );
						bitmap=(LorlaRel.NDK.DRAROVEL_Bitmap)obj;;
					}
				}
				else
				Prline.OutlineBitmap = null  ;
				// Same index-to-enum rule as cmbLinePattern, for the outline combo.
				Prline.OutlinePattern = (DRAROVEL_BrushStyle)cmbOutlinePattern.SelectedIndex ;
				Prline.SmartSize = (int)LorlaRel.RTL.__Global.Round( edtSmartSize.Value ) ;
				// The field name is stored as typed in the combo text. A non-empty value disables
				// edtSmartSize further down.
				Prline.SmartSizeField = cmbSmartSizeField.Text ;
				Prline.ShowLegend = chkShowLegend.Checked ;
			}
			// Each predicate control may be absent. When present, it is re-checked against its Ex
			// field and disabled while the matching default box is checked, so field-driven and
			// fixed defaults are not both active.
			if ( __predLineWidth != null )
			{
				__predLineWidth.CheckField( fSectionVector.Line.WidthEx );
				__predLineWidth.Enabled = !chkLineWidthRenderer.Checked ;
			}
			if ( __predLineColor != null )
			{
				__predLineColor.CheckField( fSectionVector.Line.ColorEx ,false,true );
				__predLineColor.Enabled = !chkLineColorRenderer.Checked ;
			}
			// The rotate predicate has no default box. Its Enabled state is set inside each branch
			// below, following whether symbol rotation applies.
			if ( __predLineRotate != null )
			__predLineRotate.CheckField( fSectionVector.Line.SymbolRotateEx ,false);
			if ( __predLineOutlineWidth != null )
			{
				__predLineOutlineWidth.CheckField( fSectionVector.Line.OutlineWidthEx );
				__predLineOutlineWidth.Enabled = !chkOutlineWidthRenderer.Checked ;
			}
			if ( __predLineOutlineColor != null )
			{
				__predLineOutlineColor.CheckField( fSectionVector.Line.OutlineColorEx ,false,true );
				__predLineOutlineColor.Enabled = !chkOutlineColorRenderer.Checked ;
			}
			// Flags are read from fSectionVector.Line, not the controls, so they describe the stored
			// state.
			bool isFont;
			bool isCgm;
			bool isSvg;
			bool isPicture;
			bool isLine;
			bool isBitmap;
			bool isOutlineBitmap;
			isFont = fSectionVector.Line.Symbol != null &&  (fSectionVector.Line.Symbol is DRAROVEL_SymbolFont) ;
			isCgm = fSectionVector.Line.Symbol != null &&  (fSectionVector.Line.Symbol is DRAROVEL_SymbolCGM) ;
			isSvg = fSectionVector.Line.Symbol != null &&  (fSectionVector.Line.Symbol is DRAROVEL_SymbolSVG) ;
			isPicture = fSectionVector.Line.Symbol != null &&  (fSectionVector.Line.Symbol is DRAROVEL_SymbolPicture) ;
			// isLine covers both line symbol types, and both fall into the first branch together
			// with font, CGM and SVG symbols.
			isLine = fSectionVector.Line.Symbol != null && (fSectionVector.Line.Symbol is DRAROVEL_SymbolLine || fSectionVector.Line.Symbol is DRAROVEL_SymbolLineEx );
			// A fill bitmap counts only when no symbol is set. For example, with both a picture
			// symbol and a bitmap stored, isPicture wins and the bitmap controls are disabled.
			isBitmap = fSectionVector.Line.Bitmap != null && fSectionVector.Line.Symbol == null;
			isOutlineBitmap = fSectionVector.Line.OutlineBitmap != null;
			// Vector and font symbols: style, fill bitmap, pattern and most outline settings do
			// not apply, but colour and outline colour do.
			if ( isFont || isCgm || isSvg || isLine )
			{
			lblLineStyle.Enabled = false;
			cmbLineStyle.Enabled = false;
			lblLineWidth.Enabled =  !chkLineWidthRenderer.Checked ;
			edtLineWidth.Enabled =  !chkLineWidthRenderer.Checked ;
			// In every branch, the width edit is hidden whenever WidthEx names a field, regardless
			// of Enabled.
			edtLineWidth.Visible =  LorlaRel.NDK.__Global.IsStringEmpty( fSectionVector.Line.WidthEx.Field  ) ;
			chkLineWidthRenderer.Enabled = true;
			lblLineColor.Enabled =  !chkLineColorRenderer.Checked ;
			btnLineColor.Enabled =  !chkLineColorRenderer.Checked ;
			chkLineColorRenderer.Enabled = true;
			lblLineBitmap.Enabled = false;
			btnLineBitmap.Enabled = false;
			lblLinePattern.Enabled = false;
			cmbLinePattern.Enabled = false;
			lblLineSymbol.Enabled = true;
			btnLineSymbol.Enabled = true;
			lblLineSymbolGap.Enabled = true;
			edtLineSymbolGap.Enabled = true;
			lblLineSymbolRotate.Enabled = true;
			edtLineSymbolRotate.Enabled = true;
			if ( __predLineRotate != null ) __predLineRotate.Enabled = true;
			lblOutlineStyle.Enabled = false;
			cmbOutlineStyle.Enabled = false;
			lblOutlineWidth.Enabled = false;
			edtOutlineWidth.Enabled = false;
			chkOutlineWidthRenderer.Enabled = false;
			lblOutlineColor.Enabled = !chkOutlineColorRenderer.Checked ;
			btnOutlineColor.Enabled = !chkOutlineColorRenderer.Checked ;
			chkOutlineColorRenderer.Enabled = true;
			lblOutlineBitmap.Enabled = false;
			btnOutlineBitmap.Enabled = false;
			lblOutlinePattern.Enabled = false;
			cmbOutlinePattern.Enabled = false;
			}
			else if (  isPicture )
			{
			// Picture symbols carry their own appearance. Every colour control, including the
			// default boxes, and every outline control is disabled, leaving only width and the
			// symbol settings.
			lblLineStyle.Enabled = false;
			cmbLineStyle.Enabled = false;
			lblLineWidth.Enabled =  !chkLineWidthRenderer.Checked ;
			edtLineWidth.Enabled =  !chkLineWidthRenderer.Checked ;
			edtLineWidth.Visible =  LorlaRel.NDK.__Global.IsStringEmpty( fSectionVector.Line.WidthEx.Field  ) ;
			chkLineWidthRenderer.Enabled = true;
			lblLineColor.Enabled = false;
			btnLineColor.Enabled = false;
			chkLineColorRenderer.Enabled = false;
			lblLineBitmap.Enabled = false;
			btnLineBitmap.Enabled = false;
			lblLinePattern.Enabled = false;
			cmbLinePattern.Enabled = false;
			lblLineSymbol.Enabled = true;
			btnLineSymbol.Enabled = true;
			lblLineSymbolGap.Enabled = true;
			edtLineSymbolGap.Enabled = true;
			lblLineSymbolRotate.Enabled = true;
			edtLineSymbolRotate.Enabled = true;
			if ( __predLineRotate != null ) __predLineRotate.Enabled = true;
			lblOutlineStyle.Enabled = false;
			cmbOutlineStyle.Enabled = false;
			lblOutlineWidth.Enabled = false;
			edtOutlineWidth.Enabled = false;
			chkOutlineWidthRenderer.Enabled = false;
			lblOutlineColor.Enabled = false;
			btnOutlineColor.Enabled = false;
			chkOutlineColorRenderer.Enabled = false;
			lblOutlineBitmap.Enabled = false;
			btnOutlineBitmap.Enabled = false;
			lblOutlinePattern.Enabled = false;
			cmbOutlinePattern.Enabled = false;
			}
			else if (  isBitmap )
			{
			// A fill bitmap replaces colour and pattern, and gap and rotation apply only to
			// symbols. Style, width and the whole outline group stay usable.
			lblLineStyle.Enabled = true;
			cmbLineStyle.Enabled = true;
			lblLineWidth.Enabled =  !chkLineWidthRenderer.Checked ;
			edtLineWidth.Enabled =  !chkLineWidthRenderer.Checked ;
			edtLineWidth.Visible =  LorlaRel.NDK.__Global.IsStringEmpty( fSectionVector.Line.WidthEx.Field  ) ;
			chkLineWidthRenderer.Enabled = true;
			lblLineColor.Enabled = false;
			btnLineColor.Enabled = false;
			chkLineColorRenderer.Enabled = false;
			lblLineBitmap.Enabled = true;
			btnLineBitmap.Enabled = true;
			lblLinePattern.Enabled = false;
			cmbLinePattern.Enabled = false;
			lblLineSymbol.Enabled = true;
			btnLineSymbol.Enabled = true;
			lblLineSymbolGap.Enabled = false;
			edtLineSymbolGap.Enabled = false;
			lblLineSymbolRotate.Enabled = false;
			edtLineSymbolRotate.Enabled = false;
			if ( __predLineRotate != null ) __predLineRotate.Enabled = false;
			lblOutlineStyle.Enabled = true;
			cmbOutlineStyle.Enabled = true;
			lblOutlineWidth.Enabled =  !chkOutlineWidthRenderer.Checked ;
			edtOutlineWidth.Enabled =  !chkOutlineWidthRenderer.Checked ;
			chkOutlineWidthRenderer.Enabled = true;
			// An outline bitmap overrides outline colour and pattern. In this branch it also
			// disables the outline colour default box.
			lblOutlineColor.Enabled =  !isOutlineBitmap && !chkOutlineColorRenderer.Checked ;
			btnOutlineColor.Enabled =  !isOutlineBitmap && !chkOutlineColorRenderer.Checked ;
			chkOutlineColorRenderer.Enabled = !isOutlineBitmap ;
			lblOutlineBitmap.Enabled = true;
			btnOutlineBitmap.Enabled = true;
			lblOutlinePattern.Enabled =  !isOutlineBitmap ;
			cmbOutlinePattern.Enabled =  !isOutlineBitmap ;
			}
			else 
			{
			// No symbol and no fill bitmap: a plain pen where everything except symbol gap and
			// rotation is usable.
			lblLineStyle.Enabled = true;
			cmbLineStyle.Enabled = true;
			lblLineWidth.Enabled =  !chkLineWidthRenderer.Checked ;
			edtLineWidth.Enabled =  !chkLineWidthRenderer.Checked ;
			edtLineWidth.Visible =  LorlaRel.NDK.__Global.IsStringEmpty( fSectionVector.Line.WidthEx.Field  ) ;
			chkLineWidthRenderer.Enabled = true;
			lblLineColor.Enabled =  !chkLineColorRenderer.Checked ;
			btnLineColor.Enabled =  !chkLineColorRenderer.Checked ;
			chkLineColorRenderer.Enabled = true;
			lblLineBitmap.Enabled = true;
			btnLineBitmap.Enabled = true;
			lblLinePattern.Enabled = true;
			cmbLinePattern.Enabled = true;
			lblLineSymbol.Enabled = true;
			btnLineSymbol.Enabled = true;
			lblLineSymbolGap.Enabled = false;
			edtLineSymbolGap.Enabled = false;
			lblLineSymbolRotate.Enabled = false;
			edtLineSymbolRotate.Enabled = false;
			if ( __predLineRotate != null ) __predLineRotate.Enabled = false;
			lblOutlineStyle.Enabled = true;
			cmbOutlineStyle.Enabled = true;
			lblOutlineWidth.Enabled =  !chkOutlineWidthRenderer.Checked ;
			edtOutlineWidth.Enabled =  !chkOutlineWidthRenderer.Checked ;
			chkOutlineWidthRenderer.Enabled = true;
			lblOutlineColor.Enabled =  !isOutlineBitmap && !chkOutlineColorRenderer.Checked ;
			btnOutlineColor.Enabled =  !isOutlineBitmap && !chkOutlineColorRenderer.Checked ;
			// Unlike the bitmap branch, the outline colour default box stays enabled here even
			// when an outline bitmap is set.
			chkOutlineColorRenderer.Enabled = true;
			lblOutlineBitmap.Enabled = true;
			btnOutlineBitmap.Enabled = true;
			lblOutlinePattern.Enabled =  !isOutlineBitmap ;
			cmbOutlinePattern.Enabled =  !isOutlineBitmap ;
			}
			// This reads the combo text directly rather than the stored SmartSizeField, so it also
			// tracks edits made while paused.
			edtSmartSize.Enabled = LorlaRel.NDK.__Global.IsStringEmpty( cmbSmartSizeField.Text );
			// This must come after the branches, because each button's Enabled state, just set
			// above, decides whether its image is drawn from the stored params or cleared.
			if ( btnLineColor.Enabled )
			{
				SetButtonColor( btnLineColor,  fSectionVector.Line.Color );
			}
			else
			{
				btnLineColor.Image = null;
			}
			if ( btnLineBitmap.Enabled )
			{
				// The button image comes from RestoreBitmap on the stored params, not from the
				// file path in the Tag.
				SetButtonBitmap( btnLineBitmap, fSectionVector.Line.RestoreBitmap() );
			}
			else
			{
				btnLineBitmap.Image = null;
			}
			if ( btnLineSymbol.Enabled )
			{
				// The symbol image is drawn from the stored Symbol, which is null when Prepare
				// returned none.
				SetButtonSymbol( btnLineSymbol, fSectionVector.Line.Symbol );
			}
			else
			{
				btnLineSymbol.Image = null;
			}
			if ( btnOutlineColor.Enabled )
			{
				SetButtonColor( btnOutlineColor,  fSectionVector.Line.OutlineColor );
			}
			else
			{
				btnOutlineColor.Image = null;
			}
			if ( btnOutlineBitmap.Enabled )
			{
				SetButtonBitmap( btnOutlineBitmap, fSectionVector.Line.RestoreOutlineBitmap() );
			}
			else
			{
				btnOutlineBitmap.Image = null;
			}
			// The preview is refreshed before updateState, and both receive the sender that raised
			// this event.
			updatePreview( a );
			updateState( a );
		}

	}
}
