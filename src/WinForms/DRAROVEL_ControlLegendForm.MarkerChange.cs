/*
 * Writes the marker settings from the legend dialog's controls into the marker of fSectionVector,
 * then rebuilds which marker controls are enabled. When the form is paused, the write-back is
 * skipped, but the field editors, enablement, button images, preview and state are still refreshed
 * from the current marker. The marker's symbol type, then its bitmap, chooses one of four
 * enablement layouts. The button images are then drawn from the marker itself, not from the
 * control tags, and updatePreview and updateState run last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms {
    internal partial class DRAROVEL_ControlLegendForm : Form {
        /// <summary>
        /// Change handler for the marker controls. It reads the dialog, writes the marker, and then
        /// re-derives the UI from what the marker now holds, so a value the marker adjusts on
        /// assignment is what the buttons end up showing.
        /// </summary>
        private void doMarkerChange( object _sender , EventArgs _e ) {
#region doMarkerChange

                // While paused, nothing is written to the marker. The refresh below still runs, so
                // the controls keep matching the marker as it stands.
                if( !IsPaused() ) {

                    DRAROVEL_ParamsMarker mp ;
                    // mp is used for every write-back below, and the refresh reads
                    // fSectionVector.Marker again, so the same marker serves both steps.
                    mp = fSectionVector.Marker ;
                    // The combo's item order must match the enum's order: index 2 becomes the
                    // style whose value is 2. With no selection, SelectedIndex is -1 and that
                    // value is cast as it is.
                    mp.Style = (DRAROVEL_MarkerStyle)cmbMarkerShape.SelectedIndex ;
                    // A checked renderer box stores a fixed constant in place of the edited size.
                    // The same pattern repeats for color, outline width and outline color.
                    if ( chkMarkerSizeRenderer.Checked ) {
                        mp.Size = -268435455 ;
                    } else {
                        mp.Size = (int)LorlaRel.RTL.__Global.Round( edtMarkerSize.Value ) ;
                    }
                    if ( chkMarkerColorRenderer.Checked ) {
                        mp.Color = __Global.ConvertColor( 16750899 ) ;
                    } else {
                        // The cast needs Tag to hold a boxed Color; unboxing any other value, or
                        // null, throws.
                        mp.Color = (Color)btnPickMarkerColor.Tag ;
                    }
                
                    // The Tag is read with "as string", so a Tag that is not a string counts as
                    // empty and the marker bitmap is set to null.
                    if ( !__Global.IsStringEmpty( btnPickMarkerBitmap.Tag as string ) ) {
                        DRAROVEL_Bitmap bitmap = null ;
                        try {
                            bitmap = new DRAROVEL_Bitmap( bitmap ) ;
                            bitmap.LoadFromFile( btnPickMarkerBitmap.Tag as string ) ;
                            // AssignBitmap is called before the finally block frees bitmap. The marker
                            // must therefore not depend on bitmap staying alive after this call.
                            mp.AssignBitmap( bitmap ) ;
                        } finally {
                            // FreeObject takes a ref object, so the bitmap goes through a local
                            // object and is cast back afterwards. This runs even when loading or
                            // assigning throws.
                            object obj = bitmap; __Global.FreeObject( ref obj ); bitmap = (DRAROVEL_Bitmap)obj;
                        }
                    }
                    else
                        mp.Bitmap = null ;
                    // Like the shape combo, this relies on the pattern list order matching
                    // DRAROVEL_BrushStyle.
                    mp.Pattern = (DRAROVEL_BrushStyle)cmbMarkerPattern.SelectedIndex ;
                    // The symbol is looked up from the name kept in the button's Tag. Its runtime
                    // type later chooses the enablement layout.
                    mp.Symbol = __Global.SymbolList().Prepare(btnPickMarkerSymbol.Tag as string) ;
                    // The edit holds degrees and the marker stores radians: 90 becomes about
                    // 1.5708.
                    mp.SymbolRotate = LorlaRel.RTL.__Global.DegToRad( edtMarkerSymbolRotate.Value ) ;            
                    mp.OutlineStyle = (DRAROVEL_PenStyle)cmbMarkerOutlinePenStyle.SelectedIndex ;            
                    if ( chkMarkerOutlineWidthRenderer.Checked ) {
                        mp.OutlineWidth = -268435455 ;
                    } else {
                        mp.OutlineWidth = (int)LorlaRel.RTL.__Global.Round( edtMarkerOutlineWidth.Value ) ;
                    }
                    if ( chkMarkerOutlineColorRenderer.Checked ) {
                        mp.OutlineColor = __Global.ConvertColor( 16750899 ) ;
                    } else {
                        mp.OutlineColor = (Color)btnPickMarkerOutlineColor.Tag ;
                    }
                    // The outline bitmap follows the same load, assign and free sequence as the
                    // fill bitmap, using its own button's Tag.
                    if ( !__Global.IsStringEmpty( btnPickMarkerOutlineBitmap.Tag as string ) ) {
                        DRAROVEL_Bitmap bitmap = null ;
                        try {
                            bitmap = new DRAROVEL_Bitmap( bitmap ) ;
                            bitmap.LoadFromFile( btnPickMarkerOutlineBitmap.Tag as string ) ;
                            mp.AssignOutlineBitmap( bitmap ) ;
                        } finally {
                            object obj = bitmap; __Global.FreeObject( ref obj ); bitmap = (DRAROVEL_Bitmap)obj;
                        }
                    }
                    else
                        mp.OutlineBitmap = null ;
                    mp.OutlinePattern = (DRAROVEL_BrushStyle)cmbMarkerOutlineBrushPattern.SelectedIndex ;


                    // The smart size is rounded to an integer. The field name comes from the
                    // label's text, not from an edit box.
                    mp.SmartSize = (int)LorlaRel.RTL.__Global.Round( edtMarkerSmartSize.Value ) ;
                    mp.SmartSizeField = lblMarkerSmartSizeFieldName.Text ;
                    mp.ShowLegend = chkMarkerShowLegend.Checked ;
                }

                // Each field editor is optional and only touched when present. CheckField is given
                // the marker's expression property, and the editor is disabled while the matching
                // renderer box is checked.
                if( fldMarkerSize != null ) {
                    fldMarkerSize.CheckField( fSectionVector.Marker.SizeEx ) ;
                    fldMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                }

                if ( fldMarkerColor != null ) {
                    fldMarkerColor.CheckField( fSectionVector.Marker.ColorEx, false, true ) ;
                    fldMarkerColor.Enabled = !chkMarkerColorRenderer.Checked;
                }

                // The rotation field editor is only checked here. Whether it is enabled is set
                // inside each layout branch below.
                if ( fldMarkerSymbolRotate != null ) {
                    fldMarkerSymbolRotate.CheckField( fSectionVector.Marker.SymbolRotateEx, false ) ;
                }

                if ( fldMarkerOutlineWidth != null ) {
                    fldMarkerOutlineWidth.CheckField( fSectionVector.Marker.OutlineWidthEx ) ;
                    fldMarkerOutlineWidth.Enabled = !chkMarkerOutlineWidthRenderer.Checked;
                }

                if ( fldMarkerOutlineColor != null ) {
                    fldMarkerOutlineColor.CheckField( fSectionVector.Marker.OutlineColorEx, false, true ) ;
                    fldMarkerOutlineColor.Enabled = !chkMarkerOutlineColorRenderer.Checked;
                }

                // The symbol's runtime type is classified once, so the branches below compare
                // flags instead of repeating the type tests.
                Boolean isFont = (fSectionVector.Marker.Symbol != null) && (fSectionVector.Marker.Symbol is DRAROVEL_SymbolFont);
                Boolean isCgm  = (fSectionVector.Marker.Symbol != null) && (fSectionVector.Marker.Symbol is DRAROVEL_SymbolCGM );
                Boolean isSvg  = (fSectionVector.Marker.Symbol != null) && (fSectionVector.Marker.Symbol is DRAROVEL_SymbolSVG );
                Boolean isPict = (fSectionVector.Marker.Symbol != null) && (fSectionVector.Marker.Symbol is DRAROVEL_SymbolPicture );
                // isLine tests the Marker symbol. A line symbol on the marker puts the dialog into
                // the font, CGM and SVG layout.
                Boolean isLine = (fSectionVector.Marker.Symbol != null) && ((fSectionVector.Marker.Symbol is DRAROVEL_SymbolLine ) || (fSectionVector.Marker.Symbol is DRAROVEL_SymbolLineEx));
                // bmp and bmpo record whether the marker now holds a fill or outline bitmap, after
                // the write-back above.
                Boolean bmp    = (fSectionVector.Marker.Bitmap != null );
                Boolean bmpo   = (fSectionVector.Marker.OutlineBitmap != null );
                // The branch order sets precedence. A font, CGM, SVG or line symbol wins over a
                // picture symbol, which wins over a bitmap; the plain shape layout applies only
                // when none is set. For example, a marker with both a font symbol and a bitmap
                // takes this branch, and its bitmap button is disabled.
                if ( isFont || isCgm || isSvg || isLine ) {
                    lblMarkerStyle.Enabled = false ;
                    cmbMarkerShape.Enabled = false ;
                    lblMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                    edtMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                    // The size edit is hidden whenever a field is bound to SizeEx, even if it is
                    // enabled.
                    edtMarkerSize.Visible = __Global.IsStringEmpty(fSectionVector.Marker.SizeEx.Field);
                    chkMarkerSizeRenderer.Enabled = true ;
                    lblMarkerColor.Enabled = !chkMarkerColorRenderer.Checked;
                    btnPickMarkerColor.Enabled = !chkMarkerColorRenderer.Checked;
                    chkMarkerColorRenderer.Enabled = true ;
                    lblMarkerBitmap.Enabled = false ;
                    btnPickMarkerBitmap.Enabled = false ;
                    lblMarkerPattern.Enabled = false ;
                    cmbMarkerPattern.Enabled = false ;
                    lblMarkerSymbol.Enabled = true ;
                    btnPickMarkerSymbol.Enabled = true ;
                    lblMarkerSymbolRotate.Enabled = true ;
                    edtMarkerSymbolRotate.Enabled = true ;
                    if ( fldMarkerSymbolRotate != null ) fldMarkerSymbolRotate.Enabled = true ;
                    lblMarkerOutlineStyle.Enabled = false ;
                    cmbMarkerOutlinePenStyle.Enabled = false ;
                    lblMarkerOutlineWidth.Enabled = false ;
                    edtMarkerOutlineWidth.Enabled = false ;
                    // In this layout the outline width and its renderer box are off, while the
                    // outline color stays editable.
                    chkMarkerOutlineWidthRenderer.Enabled = false ;
                    lblMarkerOutlineColor.Enabled = !chkMarkerOutlineColorRenderer.Checked;
                    btnPickMarkerOutlineColor.Enabled = !chkMarkerOutlineColorRenderer.Checked;
                    chkMarkerOutlineColorRenderer.Enabled = true ;
                    lblMarkerOutlineBitmap.Enabled = false ;
                    btnPickMarkerOutlineBitmap.Enabled = false ;
                    lblMarkerOutlinePattern.Enabled = false ;
                    cmbMarkerOutlineBrushPattern.Enabled = false ;
                }
                else if ( isPict ) {
                    // A picture symbol disables every color, bitmap, pattern and outline control.
                    // Only size, symbol and rotation remain.
                    lblMarkerStyle.Enabled = false ;
                    cmbMarkerShape.Enabled = false ;
                    lblMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                    edtMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                    edtMarkerSize.Visible = __Global.IsStringEmpty(fSectionVector.Marker.SizeEx.Field);
                    chkMarkerSizeRenderer.Enabled = true ;
                    lblMarkerColor.Enabled = false;
                    btnPickMarkerColor.Enabled = false;
                    chkMarkerColorRenderer.Enabled = false ;
                    lblMarkerBitmap.Enabled = false;
                    btnPickMarkerBitmap.Enabled = false;
                    lblMarkerPattern.Enabled = false;
                    cmbMarkerPattern.Enabled = false;
                    lblMarkerSymbol.Enabled = true ;
                    btnPickMarkerSymbol.Enabled = true ;
                    lblMarkerSymbolRotate.Enabled = true ;
                    edtMarkerSymbolRotate.Enabled = true ;
                    if ( fldMarkerSymbolRotate != null ) fldMarkerSymbolRotate.Enabled = true ;
                    lblMarkerOutlineStyle.Enabled = false ;
                    cmbMarkerOutlinePenStyle.Enabled = false ;
                    lblMarkerOutlineWidth.Enabled = false ;
                    edtMarkerOutlineWidth.Enabled = false ;
                    chkMarkerOutlineWidthRenderer.Enabled = false ;
                    lblMarkerOutlineColor.Enabled = false ;
                    btnPickMarkerOutlineColor.Enabled = false ;
                    chkMarkerOutlineColorRenderer.Enabled = false ;
                    lblMarkerOutlineBitmap.Enabled = false ;
                    btnPickMarkerOutlineBitmap.Enabled = false ;
                    lblMarkerOutlinePattern.Enabled = false ;
                    cmbMarkerOutlineBrushPattern.Enabled = false ;
                }
                else if ( bmp ) {
                    // A fill bitmap replaces shape, color and pattern and turns rotation off.
                    // Outline settings stay available.
                    lblMarkerStyle.Enabled = false ;
                    cmbMarkerShape.Enabled = false ;
                    lblMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                    edtMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                    edtMarkerSize.Visible = __Global.IsStringEmpty(fSectionVector.Marker.SizeEx.Field);
                    chkMarkerSizeRenderer.Enabled = true ;
                    lblMarkerColor.Enabled = false;
                    btnPickMarkerColor.Enabled = false;
                    chkMarkerColorRenderer.Enabled = false ;
                    lblMarkerBitmap.Enabled = true;
                    btnPickMarkerBitmap.Enabled = true;
                    lblMarkerPattern.Enabled = false;
                    cmbMarkerPattern.Enabled = false;
                    lblMarkerSymbol.Enabled = true ;
                    btnPickMarkerSymbol.Enabled = true ;
                    lblMarkerSymbolRotate.Enabled = false ;
                    edtMarkerSymbolRotate.Enabled = false ;
                    if ( fldMarkerSymbolRotate != null ) fldMarkerSymbolRotate.Enabled = false ;
                    lblMarkerOutlineStyle.Enabled = true ;
                    cmbMarkerOutlinePenStyle.Enabled = true ;
                    lblMarkerOutlineWidth.Enabled = !chkMarkerOutlineWidthRenderer.Checked;
                    edtMarkerOutlineWidth.Enabled = !chkMarkerOutlineWidthRenderer.Checked;
                    chkMarkerOutlineWidthRenderer.Enabled = true ;
                    // With an outline bitmap present, outline color and outline pattern are
                    // disabled. Here the outline color renderer box is also disabled, which the
                    // plain shape layout below does not do.
                    lblMarkerOutlineColor.Enabled = !bmpo && !chkMarkerOutlineColorRenderer.Checked ;
                    btnPickMarkerOutlineColor.Enabled = !bmpo && !chkMarkerOutlineColorRenderer.Checked ;
                    chkMarkerOutlineColorRenderer.Enabled = !bmpo;
                    lblMarkerOutlineBitmap.Enabled = true ;
                    btnPickMarkerOutlineBitmap.Enabled = true ;
                    lblMarkerOutlinePattern.Enabled = !bmpo;
                    cmbMarkerOutlineBrushPattern.Enabled = !bmpo;
                }
                else {
                    // Plain shape layout: the style, fill color, bitmap and pattern are all
                    // editable. Rotation is off because no symbol is drawn.
                    lblMarkerStyle.Enabled = true ;
                    cmbMarkerShape.Enabled = true ;
                    lblMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                    edtMarkerSize.Enabled = !chkMarkerSizeRenderer.Checked;
                    edtMarkerSize.Visible = __Global.IsStringEmpty(fSectionVector.Marker.SizeEx.Field);
                    chkMarkerSizeRenderer.Enabled = true ;
                    lblMarkerColor.Enabled = !chkMarkerColorRenderer.Checked;
                    btnPickMarkerColor.Enabled = !chkMarkerColorRenderer.Checked;
                    chkMarkerColorRenderer.Enabled = true ;
                    lblMarkerBitmap.Enabled = true;
                    btnPickMarkerBitmap.Enabled = true;
                    lblMarkerPattern.Enabled = true;
                    cmbMarkerPattern.Enabled = true;
                    lblMarkerSymbol.Enabled = true ;
                    btnPickMarkerSymbol.Enabled = true ;
                    lblMarkerSymbolRotate.Enabled = false ;
                    edtMarkerSymbolRotate.Enabled = false ;
                    if ( fldMarkerSymbolRotate != null ) fldMarkerSymbolRotate.Enabled = false ;
                    lblMarkerOutlineStyle.Enabled = true ;
                    cmbMarkerOutlinePenStyle.Enabled = true ;
                    lblMarkerOutlineWidth.Enabled = !chkMarkerOutlineWidthRenderer.Checked;
                    edtMarkerOutlineWidth.Enabled = !chkMarkerOutlineWidthRenderer.Checked;
                    chkMarkerOutlineWidthRenderer.Enabled = true ;
                    lblMarkerOutlineColor.Enabled = !bmpo && !chkMarkerOutlineColorRenderer.Checked ;
                    btnPickMarkerOutlineColor.Enabled = !bmpo && !chkMarkerOutlineColorRenderer.Checked ;
                    chkMarkerOutlineColorRenderer.Enabled = true ;
                    lblMarkerOutlineBitmap.Enabled = true ;
                    btnPickMarkerOutlineBitmap.Enabled = true ;
                    lblMarkerOutlinePattern.Enabled = !bmpo;
                    cmbMarkerOutlineBrushPattern.Enabled = !bmpo;
                }

                // The smart size edit is only usable while no smart size field name is shown in
                // the label.
                edtMarkerSmartSize.Enabled = __Global.IsStringEmpty( lblMarkerSmartSizeFieldName.Text ) ;
                // Each button image is drawn from the marker only if the layout left that button
                // enabled; otherwise the image is cleared. The enablement block above must
                // therefore run first.
                if( btnPickMarkerColor.Enabled )
                    SetButtonColor( btnPickMarkerColor, fSectionVector.Marker.Color) ;
                else
                    btnPickMarkerColor.Image = null ;

                // The bitmap button shows the marker's RestoreBitmap result, not the file path
                // held in its Tag.
                if ( btnPickMarkerBitmap.Enabled )
                    SetButtonBitmap( btnPickMarkerBitmap, fSectionVector.Marker.RestoreBitmap() ) ;
                else 
                    btnPickMarkerBitmap.Image = null ;

                if ( btnPickMarkerSymbol.Enabled )
                    SetButtonSymbol( btnPickMarkerSymbol, fSectionVector.Marker.Symbol) ; 
                else
                    btnPickMarkerSymbol.Image = null ;

                if ( btnPickMarkerOutlineColor.Enabled )
                    SetButtonColor(btnPickMarkerOutlineColor, fSectionVector.Marker.OutlineColor ) ;
                else
                    btnPickMarkerOutlineColor.Image = null ;

                if ( btnPickMarkerOutlineBitmap.Enabled ) 
                    SetButtonBitmap(btnPickMarkerOutlineBitmap, fSectionVector.Marker.RestoreOutlineBitmap() ) ;
                else
                    btnPickMarkerOutlineBitmap.Image = null ;

                // The preview is refreshed after the marker and controls are final, and
                // updateState runs last, on the finished layout.
                updatePreview( _sender ) ;
                updateState( _sender ) ;
#endregion doMarkerChange
        }
    }
}
