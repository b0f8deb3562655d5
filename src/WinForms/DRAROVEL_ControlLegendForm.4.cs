using System;
using System.Windows.Forms;

using System.Drawing;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendForm
	{
		/// <summary>
		/// Handler for every line-style control: copies the controls into __section.Line unless
		/// locked, then re-derives which controls are enabled and repaints previews from the stored
		/// params, so the UI always reflects what was actually applied.
		/// </summary>
		private void PNLSketchChanged(object a, EventArgs b)
		{
			// When locked (controls being filled from the params), nothing is written back; the
			// enable and preview logic below still runs.
			if ( !isLocked() )
			
			{
				LorlaRel.NDK.DRAROVEL_ParamsLine Prline = __section.Line;
				// Combo index is cast straight to the enum, so item order in cmbStyle must match
				// DRAROVEL_PenStyle order.
				Prline.Style = (DRAROVEL_PenStyle)cmbStyle.SelectedIndex;
				if (  chkWidthDefault.Checked )
				Prline.Width = -268435455 ;
				else Prline.Width = (int)LorlaRel.RTL.__Global.Round( speWidth.Value ) ;
				// When the default box is checked, the fixed value passed to ConvertColor is
				// stored instead of the button colour; btnColor.Tag must hold a Color otherwise,
				// or the cast throws.
				if ( chkColorDefault.Checked )
				Prline.Color = LorlaRel.NDK.__Global.ConvertColor( 16750899 )  ;
				else Prline.Color =  (System.Drawing.Color) ( btnColor.Tag ) ;
				// An empty path clears the bitmap; otherwise the file is loaded into a temporary
				// bitmap whose content is assigned to the line.
				if ( !LorlaRel.NDK.__Global.IsStringEmpty( btnBitmap.Tag as string ) )
				{
					LorlaRel.NDK.DRAROVEL_Bitmap proj = null ;
					proj = new LorlaRel.NDK.DRAROVEL_Bitmap( proj ) ;
					try
					{
						proj.LoadFromFile( btnBitmap.Tag as string ) ;
						Prline.AssignBitmap( proj );
					}
					finally
					{
						// FreeObject takes an object by ref, so the bitmap goes through a local of
						// type object and the result is cast back.
						Object _object_storage_proj = (Object)proj;
						LorlaRel.NDK.__Global.FreeObject( ref _object_storage_proj );
						proj=(LorlaRel.NDK.DRAROVEL_Bitmap)_object_storage_proj;;
					}
				}
				else
				Prline.Bitmap = null  ;
				// As with the style, cmbPattern item order must match DRAROVEL_BrushStyle.
				Prline.Pattern = (DRAROVEL_BrushStyle)cmbPattern.SelectedIndex ;
				// The symbol is looked up by the name kept in the button tag.
				Prline.Symbol = LorlaRel.NDK.__Global.SymbolList().Prepare( btnSymbol.Tag as string );
				Prline.SymbolGap = (int)LorlaRel.RTL.__Global.Round( speSymbolGap.Value ) ;
				// The spinner holds degrees; the params store radians, so 90 becomes about 1.5708.
				Prline.SymbolRotate = LorlaRel.RTL.__Global.DegToRad( speSymbolRotate.Value ) ;
				Prline.OutlineStyle = (DRAROVEL_PenStyle)cmbOutlineStyle.SelectedIndex ;
				if (  chkOutlineWidthDefault.Checked )
				Prline.OutlineWidth = -268435455 ;
				else Prline.OutlineWidth = (int)LorlaRel.RTL.__Global.Round( speOutlineWidth.Value ) ;
				if ( chkOutlineColorDefault.Checked )
				Prline.OutlineColor = LorlaRel.NDK.__Global.ConvertColor( 16750899 )  ;
				else Prline.OutlineColor =  (System.Drawing.Color) ( btnOutlineColor.Tag ) ;
				if ( !LorlaRel.NDK.__Global.IsStringEmpty( btnOutlineBitmap.Tag as string ) )
				{
					LorlaRel.NDK.DRAROVEL_Bitmap proj = null ;
					proj = new LorlaRel.NDK.DRAROVEL_Bitmap( proj ) ;
					try
					{
						proj.LoadFromFile( btnOutlineBitmap.Tag as string ) ;
						Prline.AssignOutlineBitmap( proj );
					}
					finally
					{
						Object _object_storage_proj = (Object)proj;
						LorlaRel.NDK.__Global.FreeObject( ref _object_storage_proj );
						proj=(LorlaRel.NDK.DRAROVEL_Bitmap)_object_storage_proj;;
					}
				}
				else
				Prline.OutlineBitmap = null  ;
				// Same index-to-enum rule as cmbPattern, for the outline combo.
				Prline.OutlinePattern = (DRAROVEL_BrushStyle)cmbOutlinePattern.SelectedIndex ;
				Prline.SmartSize = (int)LorlaRel.RTL.__Global.Round( speSmartSize.Value ) ;
				Prline.SmartSizeField = cmbSmartSizeField.Text ;
				Prline.ShowLegend = chkShowLegend.Checked ;
			}
			// The field-binding helpers may be absent; each is checked before use, and a binding
			// is only editable when its default box is clear.
			if ( __predLineWidth != null )
			{
				__predLineWidth.CheckField( __section.Line.WidthEx );
				__predLineWidth.Enabled = !chkWidthDefault.Checked ;
			}
			if ( __predLineColor != null )
			{
				__predLineColor.CheckField( __section.Line.ColorEx ,false,true );
				__predLineColor.Enabled = !chkColorDefault.Checked ;
			}
			if ( __predLineRotate != null )
			__predLineRotate.CheckField( __section.Line.SymbolRotateEx ,false);
			if ( __predLineOutlineWidth != null )
			{
				__predLineOutlineWidth.CheckField( __section.Line.OutlineWidthEx );
				__predLineOutlineWidth.Enabled = !chkOutlineWidthDefault.Checked ;
			}
			if ( __predLineOutlineColor != null )
			{
				__predLineOutlineColor.CheckField( __section.Line.OutlineColorEx ,false,true );
				__predLineOutlineColor.Enabled = !chkOutlineColorDefault.Checked ;
			}
			// Flags are read from __section.Line, not the controls, so they describe the stored
			// state.
			bool isFont;
			bool isCgm;
			bool isSvg;
			bool isPicture;
			bool isLine;
			bool isBitmap;
			bool isOutlineBitmap;
			isFont = __section.Line.Symbol != null &&  (__section.Line.Symbol is DRAROVEL_SymbolFont) ;
			isCgm = __section.Line.Symbol != null &&  (__section.Line.Symbol is DRAROVEL_SymbolCGM) ;
			isSvg = __section.Line.Symbol != null &&  (__section.Line.Symbol is DRAROVEL_SymbolSVG) ;
			isPicture = __section.Line.Symbol != null &&  (__section.Line.Symbol is DRAROVEL_SymbolPicture) ;
			isLine = __section.Line.Symbol != null && (__section.Line.Symbol is DRAROVEL_SymbolLine || __section.Line.Symbol is DRAROVEL_SymbolLineEx );
			// A bitmap counts only when no symbol is set; a symbol takes precedence.
			isBitmap = __section.Line.Bitmap != null && __section.Line.Symbol == null;
			isOutlineBitmap = __section.Line.OutlineBitmap != null;
			// Vector and font symbols: style, fill bitmap, pattern and most outline settings do
			// not apply, but colour and outline colour do. __predLineRotate is used without a null
			// check in every branch below.
			if ( isFont || isCgm || isSvg || isLine )
			{
			lblStyle.Enabled = false;
			cmbStyle.Enabled = false;
			lblWidth.Enabled =  !chkWidthDefault.Checked ;
			speWidth.Enabled =  !chkWidthDefault.Checked ;
			// The width spinner is hidden when the width is bound to a field.
			speWidth.Visible =  LorlaRel.NDK.__Global.IsStringEmpty( __section.Line.WidthEx.Field  ) ;
			chkWidthDefault.Enabled = true;
			lblColor.Enabled =  !chkColorDefault.Checked ;
			btnColor.Enabled =  !chkColorDefault.Checked ;
			chkColorDefault.Enabled = true;
			lblBitmap.Enabled = false;
			btnBitmap.Enabled = false;
			lblPattern.Enabled = false;
			cmbPattern.Enabled = false;
			lblSymbol.Enabled = true;
			btnSymbol.Enabled = true;
			lblSymbolGap.Enabled = true;
			speSymbolGap.Enabled = true;
			lblSymbolRotate.Enabled = true;
			speSymbolRotate.Enabled = true;
			__predLineRotate.Enabled = true;
			lblOutlineStyle.Enabled = false;
			cmbOutlineStyle.Enabled = false;
			lblOutlineWidth.Enabled = false;
			speOutlineWidth.Enabled = false;
			chkOutlineWidthDefault.Enabled = false;
			lblOutlineColor.Enabled = !chkOutlineColorDefault.Checked ;
			btnOutlineColor.Enabled = !chkOutlineColorDefault.Checked ;
			chkOutlineColorDefault.Enabled = true;
			lblOutlineBitmap.Enabled = false;
			btnOutlineBitmap.Enabled = false;
			lblOutlinePattern.Enabled = false;
			cmbOutlinePattern.Enabled = false;
			}
			else if (  isPicture )
			{
			lblStyle.Enabled = false;
			cmbStyle.Enabled = false;
			lblWidth.Enabled =  !chkWidthDefault.Checked ;
			speWidth.Enabled =  !chkWidthDefault.Checked ;
			speWidth.Visible =  LorlaRel.NDK.__Global.IsStringEmpty( __section.Line.WidthEx.Field  ) ;
			chkWidthDefault.Enabled = true;
			lblColor.Enabled = false;
			btnColor.Enabled = false;
			chkColorDefault.Enabled = false;
			lblBitmap.Enabled = false;
			btnBitmap.Enabled = false;
			lblPattern.Enabled = false;
			cmbPattern.Enabled = false;
			lblSymbol.Enabled = true;
			btnSymbol.Enabled = true;
			lblSymbolGap.Enabled = true;
			speSymbolGap.Enabled = true;
			lblSymbolRotate.Enabled = true;
			speSymbolRotate.Enabled = true;
			__predLineRotate.Enabled = true;
			lblOutlineStyle.Enabled = false;
			cmbOutlineStyle.Enabled = false;
			lblOutlineWidth.Enabled = false;
			speOutlineWidth.Enabled = false;
			chkOutlineWidthDefault.Enabled = false;
			lblOutlineColor.Enabled = false;
			btnOutlineColor.Enabled = false;
			chkOutlineColorDefault.Enabled = false;
			lblOutlineBitmap.Enabled = false;
			btnOutlineBitmap.Enabled = false;
			lblOutlinePattern.Enabled = false;
			cmbOutlinePattern.Enabled = false;
			}
			else if (  isBitmap )
			{
			lblStyle.Enabled = true;
			cmbStyle.Enabled = true;
			lblWidth.Enabled =  !chkWidthDefault.Checked ;
			speWidth.Enabled =  !chkWidthDefault.Checked ;
			speWidth.Visible =  LorlaRel.NDK.__Global.IsStringEmpty( __section.Line.WidthEx.Field  ) ;
			chkWidthDefault.Enabled = true;
			lblColor.Enabled = false;
			btnColor.Enabled = false;
			chkColorDefault.Enabled = false;
			lblBitmap.Enabled = true;
			btnBitmap.Enabled = true;
			lblPattern.Enabled = false;
			cmbPattern.Enabled = false;
			lblSymbol.Enabled = true;
			btnSymbol.Enabled = true;
			lblSymbolGap.Enabled = false;
			speSymbolGap.Enabled = false;
			lblSymbolRotate.Enabled = false;
			speSymbolRotate.Enabled = false;
			__predLineRotate.Enabled = false;
			lblOutlineStyle.Enabled = true;
			cmbOutlineStyle.Enabled = true;
			lblOutlineWidth.Enabled =  !chkOutlineWidthDefault.Checked ;
			speOutlineWidth.Enabled =  !chkOutlineWidthDefault.Checked ;
			chkOutlineWidthDefault.Enabled = true;
			// An outline bitmap replaces outline colour and pattern, so those are off while one is
			// set.
			lblOutlineColor.Enabled =  !isOutlineBitmap && !chkOutlineColorDefault.Checked ;
			btnOutlineColor.Enabled =  !isOutlineBitmap && !chkOutlineColorDefault.Checked ;
			chkOutlineColorDefault.Enabled = !isOutlineBitmap ;
			lblOutlineBitmap.Enabled = true;
			btnOutlineBitmap.Enabled = true;
			lblOutlinePattern.Enabled =  !isOutlineBitmap ;
			cmbOutlinePattern.Enabled =  !isOutlineBitmap ;
			}
			else 
			{
			lblStyle.Enabled = true;
			cmbStyle.Enabled = true;
			lblWidth.Enabled =  !chkWidthDefault.Checked ;
			speWidth.Enabled =  !chkWidthDefault.Checked ;
			speWidth.Visible =  LorlaRel.NDK.__Global.IsStringEmpty( __section.Line.WidthEx.Field  ) ;
			chkWidthDefault.Enabled = true;
			lblColor.Enabled =  !chkColorDefault.Checked ;
			btnColor.Enabled =  !chkColorDefault.Checked ;
			chkColorDefault.Enabled = true;
			lblBitmap.Enabled = true;
			btnBitmap.Enabled = true;
			lblPattern.Enabled = true;
			cmbPattern.Enabled = true;
			lblSymbol.Enabled = true;
			btnSymbol.Enabled = true;
			lblSymbolGap.Enabled = false;
			speSymbolGap.Enabled = false;
			lblSymbolRotate.Enabled = false;
			speSymbolRotate.Enabled = false;
			__predLineRotate.Enabled = false;
			lblOutlineStyle.Enabled = true;
			cmbOutlineStyle.Enabled = true;
			lblOutlineWidth.Enabled =  !chkOutlineWidthDefault.Checked ;
			speOutlineWidth.Enabled =  !chkOutlineWidthDefault.Checked ;
			chkOutlineWidthDefault.Enabled = true;
			lblOutlineColor.Enabled =  !isOutlineBitmap && !chkOutlineColorDefault.Checked ;
			btnOutlineColor.Enabled =  !isOutlineBitmap && !chkOutlineColorDefault.Checked ;
			// Unlike the bitmap branch, the outline colour default box stays enabled here even
			// with an outline bitmap.
			chkOutlineColorDefault.Enabled = true;
			lblOutlineBitmap.Enabled = true;
			btnOutlineBitmap.Enabled = true;
			lblOutlinePattern.Enabled =  !isOutlineBitmap ;
			cmbOutlinePattern.Enabled =  !isOutlineBitmap ;
			}
			// A smart-size field overrides the fixed smart size, so the spinner is only editable
			// when no field is named.
			speSmartSize.Enabled = LorlaRel.NDK.__Global.IsStringEmpty( cmbSmartSizeField.Text );
			// Previews depend on the Enabled states just set: disabled buttons lose their image
			// rather than show a stale one.
			if ( btnColor.Enabled )
			{
				paintColorButton( btnColor,  __section.Line.Color );
			}
			else
			{
				btnColor.Image = null;
			}
			if ( btnBitmap.Enabled )
			{
				paintBitmapButton( btnBitmap, __section.Line.RestoreBitmap() );
			}
			else
			{
				btnBitmap.Image = null;
			}
			if ( btnSymbol.Enabled )
			{
				paintSymbolButton( btnSymbol, __section.Line.Symbol );
			}
			else
			{
				btnSymbol.Image = null;
			}
			if ( btnOutlineColor.Enabled )
			{
				paintColorButton( btnOutlineColor,  __section.Line.OutlineColor );
			}
			else
			{
				btnOutlineColor.Image = null;
			}
			if ( btnOutlineBitmap.Enabled )
			{
				paintBitmapButton( btnOutlineBitmap, __section.Line.RestoreOutlineBitmap() );
			}
			else
			{
				btnOutlineBitmap.Image = null;
			}
			// The preview is refreshed before change listeners are told.
			updatePreview( a );
			notifyChange( a );
		}

	}
}
