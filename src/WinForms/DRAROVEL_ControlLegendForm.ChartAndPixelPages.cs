/*
 * Implements the Chart, Pixel and Grid pages of the legend dialog, moving values between the page
 * controls and the parameter objects held in fSectionVector and fSectionPixel. Each fill method
 * sets the controls inside a LockPause/UnlockPause pair, so the change handlers, which check
 * IsPaused, skip writing back while controls are being assigned. After filling, a change handler
 * runs once to copy the shown values into the parameters, update which controls are enabled and
 * refresh the preview. Band combos on both pixel pages use the same layout: Off, Default, then one
 * entry per band.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows;

using System.Windows.Forms;
using System.Drawing ;

using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Legend properties dialog.
    /// </summary>
    internal partial class DRAROVEL_ControlLegendForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Loads the Chart page from fSectionVector. When fSectionVector is null it returns before
        /// LockPause, so no control changes and doChartParamsChange is not called.
        /// </summary>
        private void form_OnPopulate(
            Object _paramSender
        )
        {
             if ( fSectionVector == null ) {
              return ;
             }
             //
             //---------------------
             //Chart Page
             //--------------------
             LockPause() ;
             // LockPause is taken before the try so the finally's UnlockPause always pairs with
             // it; while locked, doChartParamsChange only updates enabled states and the preview,
             // and writes nothing into the parameters.
             try {
              DRAROVEL_ParamsChart p ;
              DRAROVEL_ParamsRender r ;

              // chart initialization
              p = fSectionVector.Chart ;

              // The combo item order must follow the DRAROVEL_ChartStyle enum order, because the index
              // is cast directly both ways.
              cmbChartType.SelectedIndex    = (int)p.Style ;
              // The checkbox is ticked only when Size equals the fixed value written by
              // doChartParamsChange. In that case the numeric control keeps whatever value it
              // already had.
              chkChartSizeRenderer.Checked          = p.Size == -268435455 ;
              // NumericUpDown.Value throws ArgumentOutOfRangeException when the value falls
              // outside the control's Minimum and Maximum, so a stored Size outside that range
              // fails here.
              if ( !chkChartSizeRenderer.Checked )
                   numericUpDownChartSize.Value  = p.Size ;
              chkChartShowLegend.Checked           = p.ShowLegend ;

              //values
              r = fSectionVector.Render ;

              // Indexes 0 to 9 follow the order in which doChartParamsChange joins the fields with
              // formatChartItem: 0 is min, 1 is max, and 2 to 9 are value items 1 to 8.
              textBoxChartMin.Text     = getChartItem( r.Chart, 0 ) ;
              textBoxChartMax.Text     = getChartItem( r.Chart, 1 ) ;
              cmbChartValueItem1.Text  = getChartItem( r.Chart, 2 ) ;
              cmbChartValueItem2.Text  = getChartItem( r.Chart, 3 ) ;
              cmbChartValueItem3.Text  = getChartItem( r.Chart, 4 ) ;
              cmbChartValueItem4.Text  = getChartItem( r.Chart, 5 ) ;
              cmbChartValueItem5.Text  = getChartItem( r.Chart, 6 ) ;
              cmbChartValueItem6.Text  = getChartItem( r.Chart, 7 ) ;
              cmbChartValueItem7.Text  = getChartItem( r.Chart, 8 ) ;
              cmbChartValueItem8.Text  = getChartItem( r.Chart, 9 ) ;

              // Legend entries are read from index 2 onward so legend N lines up with value item
              // N; indexes 0 and 1 are the empty slots written in front of the legend in
              // doChartParamsChange.
              p = fSectionVector.Chart ;

              // legend initialization

              //legend
              edtChartLegend1.Text = getChartItem( p.Legend, 2 ) ;
              edtChartLegend2.Text = getChartItem( p.Legend, 3 ) ;
              edtChartLegend3.Text = getChartItem( p.Legend, 4 ) ;
              edtChartLegend4.Text = getChartItem( p.Legend, 5 ) ;
              edtChartLegend5.Text = getChartItem( p.Legend, 6 ) ;
              edtChartLegend6.Text = getChartItem( p.Legend, 7 ) ;
              edtChartLegend7.Text = getChartItem( p.Legend, 8 ) ;
              edtChartLegend8.Text = getChartItem( p.Legend, 9 ) ;
             }
             finally {
                 // Unlocking comes first so the following doChartParamsChange call is not paused
                 // and writes the loaded values back. Because this is a finally block, it also
                 // runs if filling threw partway, and then the partly filled controls are written
                 // back.
                 UnlockPause() ;
                 doChartParamsChange( this, new EventArgs() ) ;
             }
        }

        /// <summary>
        /// Handler for the Chart page controls. When not paused, it rebuilds the chart parameters
        /// from the controls. In every case it then sets which controls are enabled and refreshes
        /// the preview.
        /// </summary>
        private void doChartParamsChange(
            Object _paramSender, EventArgs _paramE
        )
        {
              if ( !IsPaused() ) {
               DRAROVEL_ParamsChart p = fSectionVector.Chart ;

               // The reverse of the index cast in form_OnPopulate; it relies on the same order of
               // combo items and enum values.
               p.Style = (DRAROVEL_ChartStyle)cmbChartType.SelectedIndex ;
               if ( chkChartSizeRenderer.Checked )
                    p.Size = -268435455 ;
               else
                    p.Size = (int)LorlaRel.RTL.__Global.Round( numericUpDownChartSize.Value ) ;
               p.ShowLegend = chkChartShowLegend.Checked ;

               // The join order here fixes the indexes that form_OnPopulate passes to
               // getChartItem, so reordering a term means changing both methods.
               fSectionVector.Render.Chart = formatChartItem( textBoxChartMin.Text    ) +
                                           formatChartItem( textBoxChartMax.Text    ) +
                                           formatChartItem( cmbChartValueItem1.Text ) +
                                           formatChartItem( cmbChartValueItem2.Text ) +
                                           formatChartItem( cmbChartValueItem3.Text ) +
                                           formatChartItem( cmbChartValueItem4.Text ) +
                                           formatChartItem( cmbChartValueItem5.Text ) +
                                           formatChartItem( cmbChartValueItem6.Text ) +
                                           formatChartItem( cmbChartValueItem7.Text ) +
                                           formatChartItem( cmbChartValueItem8.Text ) ;
               // Chart.Values receives the same string just stored in Render.Chart, so both hold
               // min, max and the eight value items in one order.
               fSectionVector.Chart.Values = fSectionVector.Render.Chart ;
               // The two empty leading entries keep the legend string positionally aligned with
               // the values string, so legend item N sits at the same index as value item N.
               fSectionVector.Chart.Legend = formatChartItem( ""                       ) +
                                           formatChartItem( ""                       ) +
                                           formatChartItem( edtChartLegend1.Text ) +
                                           formatChartItem( edtChartLegend2.Text ) +
                                           formatChartItem( edtChartLegend3.Text ) +
                                           formatChartItem( edtChartLegend4.Text ) +
                                           formatChartItem( edtChartLegend5.Text ) +
                                           formatChartItem( edtChartLegend6.Text ) +
                                           formatChartItem( edtChartLegend7.Text ) +
                                           formatChartItem( edtChartLegend8.Text ) ;
              }

              // This part runs even while paused, so the enabled states follow the checkbox and
              // style during form_OnPopulate as well.
              lblChartSize.Enabled         = !chkChartSizeRenderer.Checked ;
              numericUpDownChartSize.Enabled = !chkChartSizeRenderer.Checked ;
              chkChartSizeRenderer.Enabled      = true ;
              // Min and max apply only to the Bar style; for any other style their labels and text
              // boxes are disabled, but their text is still included in Render.Chart.
              lblChartMin.Enabled          = fSectionVector.Chart.Style == DRAROVEL_ChartStyle.Bar ;
              textBoxChartMin.Enabled        = fSectionVector.Chart.Style == DRAROVEL_ChartStyle.Bar ;
              lblChartMax.Enabled          = fSectionVector.Chart.Style == DRAROVEL_ChartStyle.Bar ;
              textBoxChartMax.Enabled        = fSectionVector.Chart.Style == DRAROVEL_ChartStyle.Bar ;

              // Runs after the parameters have been written, so the preview and zoom use the
              // values just taken from the controls.
              updatePreview( _paramSender ) ;
              zoomExtent( _paramSender ) ;
        }

        /// <summary>
        /// Sets the Pixel page captions from the text that _rsrc returns for each GIS_RS_LEGEND_PRM
        /// resource field, plus the reset button caption from GIS_RS_BTN_RESET.
        /// </summary>
        private void localizePixel(
            Object _paramSender
        )
        {
              //
              //---------------------
              //Pixel Page
              //--------------------
              labelRed.Text              = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_RED ) ;
              labelGreen.Text            = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_GREEN ) ;
              labelBlue.Text             = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BLUE ) ;
              labelBrightness.Text       = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BRIGHTNESS ) ;
              labelContrast.Text         = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_CONTRAST ) ;
              labelRedBand.Text          = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_REDBAND ) ;
              labelGreenBand.Text        = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_GREENBAND ) ;
              labelBlueBand.Text         = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_BLUEBAND ) ;
              labelAlphaBand.Text        = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_ALPHABAND ) ;
              chkPixelInversion.Text        = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_INVERSION ) ;
              chkPixelGrayScale.Text     = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_GRAYSCALE ) ;
              chkPixelHistogram.Text     = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_HISTOGRAM ) ;
              buttonReset.Text           = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_RESET ) ;
        }

        /// <summary>
        /// Loads the Pixel page from fSectionPixel, then rebuilds the four band combos from the
        /// layer's band count.
        /// </summary>
        private void updatePixelControls(
            Object _paramSender
        )
        {
              if ( fSectionPixel == null ) return ;
              // For a grid image it returns before locking, so the controls keep their previous
              // values and pixelControl_Change is not called.
              if ( ( fLayer as DRAROVEL_LayerPixel ).IsGridImage ) return ;

              LockPause() ;
              try {
               int i ;
               DRAROVEL_ParamsPixel pix = fSectionPixel.Pixel ;

               edtPixelRed.Value           = pix.Red ;
               edtPixelGreen.Value         = pix.Green ;
               edtPixelBlue.Value          = pix.Blue ;
               edtPixelBrightness.Value    = pix.Brightness ;
               edtPixelContrast.Value      = pix.Contrast ;
               chkPixelInversion.Checked           = pix.Inversion ;
               chkPixelGrayScale.Checked        = pix.GrayScale ;
               chkPixelHistogram.Checked        = pix.Histogram ;

               labelRedBand.Visible             = true ;
               labelGreenBand.Visible           = true ;
               labelBlueBand.Visible            = true ;
               labelAlphaBand.Visible           = true ;

               comboBoxRedBand.Visible          = true ;
               comboBoxGreenBand.Visible        = true ;
               comboBoxBlueBand.Visible         = true ;
               comboBoxAlphaBand.Visible        = true ;

               // The combos are cleared before they are refilled, so repeated calls do not build
               // up duplicate entries.
               comboBoxRedBand.Items.Clear()       ;
               comboBoxGreenBand.Items.Clear()     ;
               comboBoxBlueBand.Items.Clear()      ;
               comboBoxAlphaBand.Items.Clear()     ;

               // Item order in every band combo: index 0 is Off, index 1 is Default, and index k+1
               // is the text of band k, for k from 1 to BandsCount.
               if ( fLayer is DRAROVEL_LayerPixel ) {
                    comboBoxRedBand.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF    )) ;
                    comboBoxGreenBand.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF  )) ;
                    comboBoxBlueBand.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF   )) ;
                    comboBoxAlphaBand.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF  )) ;

                    comboBoxRedBand.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULT    ) ) ;
                    comboBoxGreenBand.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULT  ) ) ;
                    comboBoxBlueBand.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULT   ) ) ;
                    comboBoxAlphaBand.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULT  ) ) ;

                    // The loop adds the 1-based labels "1" to BandsCount; for a layer with 4 bands
                    // each combo ends with Off, Default, 1, 2, 3, 4.
                    for ( i=0; i<=( fLayer as DRAROVEL_LayerPixel ).BandsCount-1; i++ ) {
                        comboBoxRedBand.Items.Add(LorlaRel.RTL.__Global.IntToStr(i+1)) ;
                        comboBoxGreenBand.Items.Add(LorlaRel.RTL.__Global.IntToStr(i+1)) ;
                        comboBoxBlueBand.Items.Add(LorlaRel.RTL.__Global.IntToStr(i+1)) ;
                        comboBoxAlphaBand.Items.Add(LorlaRel.RTL.__Global.IntToStr(i+1)) ;
                    }

                    // The stored band maps to item band+1: -1 selects Off, 0 selects Default, and
                    // 3 selects item 4, which shows "3".
                    comboBoxRedBand.SelectedIndex    = pix.RedBand+1 ;
                    comboBoxGreenBand.SelectedIndex  = pix.GreenBand+1 ;
                    comboBoxBlueBand.SelectedIndex   = pix.BlueBand+1 ;
                    comboBoxAlphaBand.SelectedIndex  = pix.AlphaBand+1 ;
               }
              }
              finally {
                  UnlockPause() ;
                  // This runs after unlocking, so it writes the displayed values back into
                  // fSectionPixel and refreshes the preview.
                  pixelControl_Change( this , new EventArgs () ) ;
              }
        }

        /// <summary>
        /// Handler for the Pixel page controls. When not paused, it copies the control values into
        /// fSectionPixel.Pixel and chooses how the preview is redrawn.
        /// </summary>
        private void pixelControl_Change(
            Object _paramSender, EventArgs _paramE
        )
        {
            // redraw stays false while paused, so a locked call only goes through updatePreview
            // and writes nothing into fSectionPixel.
            bool redraw = false ;

            if ( IsPaused() == false ) {
              // pixel
              DRAROVEL_ParamsPixel pix = fSectionPixel.Pixel ;

              // Each numeric value is rounded by __Global.Round and then cast to int, matching how
              // the Chart page stores its size.
              pix.Red         = (int)LorlaRel.RTL.__Global.Round( edtPixelRed.Value ) ;
              pix.Green       = (int)LorlaRel.RTL.__Global.Round( edtPixelGreen.Value ) ;
              pix.Blue        = (int)LorlaRel.RTL.__Global.Round( edtPixelBlue.Value ) ;
              pix.Brightness  = (int)LorlaRel.RTL.__Global.Round( edtPixelBrightness.Value ) ;
              pix.Contrast    = (int)LorlaRel.RTL.__Global.Round( edtPixelContrast.Value ) ;
              pix.Inversion   = chkPixelInversion.Checked ;
              pix.GrayScale   = chkPixelGrayScale.Checked ;
              pix.Histogram   = chkPixelHistogram.Checked ;
              // This reverses the +1 used when the combos are filled: Off gives -1, Default gives
              // 0, and the item showing "3" gives 3.
              pix.RedBand     = comboBoxRedBand.SelectedIndex-1 ;
              pix.GreenBand   = comboBoxGreenBand.SelectedIndex-1 ;
              pix.BlueBand    = comboBoxBlueBand.SelectedIndex-1 ;
              pix.AlphaBand   = comboBoxAlphaBand.SelectedIndex-1 ;

              // The special redraw path is taken only when the layer has more than 3 bands and the
              // handlers are not locked. Otherwise the preview goes through updatePreview
              // like the other pages.
              if ( ( fLayer as DRAROVEL_LayerPixel ).BandsCount > 3 )
                   redraw = true ;
            }

            // The band indices are copied onto the layer's own parameters only for the duration of
            // redrawPreview and then restored. This redraws with the dialog's choice without
            // committing it to the layer. The restore must come after the call, or the preview
            // would show the old bands.
            if ( redraw )
               { // special bitmap reset (only pixels)
              // lay is read through an as cast; the code goes on to use its Params.Pixel band
              // fields directly.
              var lay = fLayer as DRAROVEL_LayerPixel ;
              int old_RedBand, old_GreenBand, old_BlueBand, old_AlphaBand ;
              old_RedBand   = lay.Params.Pixel.RedBand ;
              old_GreenBand = lay.Params.Pixel.GreenBand ;
              old_BlueBand  = lay.Params.Pixel.BlueBand ;
              old_AlphaBand = lay.Params.Pixel.AlphaBand ;
              lay.Params.Pixel.RedBand   = fSectionPixel.Pixel.RedBand ;
              lay.Params.Pixel.GreenBand = fSectionPixel.Pixel.GreenBand ;
              lay.Params.Pixel.BlueBand  = fSectionPixel.Pixel.BlueBand ;
              lay.Params.Pixel.AlphaBand = fSectionPixel.Pixel.AlphaBand ;

              redrawPreview( null, new EventArgs() ) ;

              lay.Params.Pixel.RedBand   = old_RedBand ;
              lay.Params.Pixel.GreenBand = old_GreenBand ;
              lay.Params.Pixel.BlueBand  = old_BlueBand ;
              lay.Params.Pixel.AlphaBand = old_AlphaBand ;
               }
            else
                updatePreview( _paramSender ) ;
        }

        /// <summary>
        /// Sets the Grid page captions from the text that _rsrc returns for the min, max, legend,
        /// shadow and grid band resource fields.
        /// </summary>
        private void localizeGrid(
            Object _paramSender
        )
        {
            labelMin.Text            = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MIN ) ;
            labelMax.Text            = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_MAX ) ;
            labelLegend.Text         = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_LEGEND ) ;
            chkGridShadowEnabled.Text  = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_SHADOW ) ;
            labelGridBand.Text       = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_GRIDBAND ) ;
        }

        /// <summary>
        /// Loads the Grid page from fSectionPixel: the shadow flag, the altitude zone list and the
        /// grid band combo. With a null fSectionPixel it returns before locking.
        /// </summary>
        private void fillPixelLayerPanel(
            Object _paramSender
        )
        {
              if ( fSectionPixel == null ) return ;

              LockPause() ;
              try {
               DRAROVEL_ParamsPixel pix ;

               pix = fSectionPixel.Pixel ;

               chkGridShadowEnabled.Checked = pix.GridShadow ;
               // The zone combo is cleared first, then gets one item for each element of
               // AltitudeMapZones, in list order.
               cmbGridZones.Items.Clear() ;

               for ( int i = 0; i<=pix.AltitudeMapZones.Count - 1; i++ ) {
                cmbGridZones.Items.Add( pix.AltitudeMapZones[i] ) ;
               }

               // The band label and combo are made visible before the layer type is checked, so
               // for a non-pixel layer they show an empty, cleared list.
               labelGridBand.Visible = true ;
               cmbGridBandIndex.Visible = true ;
               cmbGridBandIndex.Items.Clear() ;

               // The grid band combo has the same layout as the Pixel page band combos: Off,
               // Default, then the labels "1" to BandsCount.
               if ( fLayer is DRAROVEL_LayerPixel ) {
                   var layp = fLayer as DRAROVEL_LayerPixel ;

                   cmbGridBandIndex.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_OFF ));
                   cmbGridBandIndex.Items.Add(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PRM_DEFAULT ));

                   for ( int i=0; i<=layp.BandsCount-1; i++ ) {
                      cmbGridBandIndex.Items.Add(LorlaRel.RTL.__Global.IntToStr(i+1));
                   }

                   // Uses the same +1 offset as the Pixel page, so GridBand -1 selects Off and
                   // GridBand 0 selects Default.
                   cmbGridBandIndex.SelectedIndex = pix.GridBand+1 ;
               }

               // This runs before UnlockPause, unlike the other fill methods, so
               // doGridParamsChange is invoked while the handlers are still locked.
               doGridParamsChange( _paramSender, new EventArgs() ) ;
              }
              finally {
               UnlockPause() ;
              }
        }

    }
}
