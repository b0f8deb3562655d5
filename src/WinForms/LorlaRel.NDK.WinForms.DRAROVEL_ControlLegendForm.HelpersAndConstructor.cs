/*
 * Holds the helper routines and constructor of a form for editing legend parameters. The
 * constructor builds the controls, attaches page handlers and then runs InitForm, which opens each
 * tab control at a fixed page, localizes captions and creates the parameter list. Colour, bitmap,
 * symbol and font buttons share one pattern: a Set method paints a preview into the button and
 * stores the current value in its Tag or its font, and the matching Pick method reads that value
 * back, shows a dialog, and calls the Set logic only when the user confirms with OK. A pause
 * counter, the section field, a preview timer and a busy counter together decide when the form
 * treats itself as paused and how long it waits before continuing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  /// Form responisble for modification Legend parameters layer by layer.
  /// </summary>
  internal partial class DRAROVEL_ControlLegendForm : System.Windows.Forms.Form
  {
      #region Private
        #region private functions
            /// <summary>
            /// Needs the designer controls to exist already, so it may only run after
            /// InitializeComponent, as the constructor does.
            /// </summary>
            private void InitForm()
            {
                // Opens every tab control at a fixed page, so the form always starts at the same
                // place whatever page was last selected in the designer.
                tabControlMain.SelectedTab = tabLayer;
                tabControlSection.SelectedTab = tabSectionPage1;
                tabControlRenderer.SelectedTab = tabRendererFirst;
                tabControlLine.SelectedTab = tabLineMain;
                pgcArea.SelectedTab = tabAreaMain;
                pgcMarker.SelectedTab = tabMarkerMain;
                tabControlLabel.SelectedTab = tabLabelGeneral;
                pgcChart.SelectedTab = tabChartMain;

                // GdiCharSet cannot be changed on an existing Font, so when it differs from the
                // charset GisLocalizedCharset returns, a new Font is built that copies the name,
                // size, style, unit and vertical flag and changes only the charset.
                byte charSet = LorlaRel.NDK.__Global.GisLocalizedCharset();
                if ( this.Font.GdiCharSet != charSet )
                {
                    this.Font = new System.Drawing.Font( this.Font.Name, this.Font.Size, this.Font.Style, this.Font.Unit,
                                                         charSet, this.Font.GdiVerticalFont );
                }

                // Each caption is set to whatever _rsrc returns for the given resource identifier,
                // which is passed by reference.
                btnLegendFormOk.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_OK);
                btnLegendFormCancel.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL);
                btnLegendFormHelp.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_HELP);
                btnLegendFormApply.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_APPLY);
                btnLegendFormWizard.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_WIZARD);
                tabLayer.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_LAYER);
                tabSection.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_SECTION);
                tabRenderer.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_RENDERER);
                tabLinePage.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_LINE);
                tabAreaPage.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_AREA);
                tabMarkerPage.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_MARKER);
                tabLabels.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_LABEL);
                tabChartPage.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_CHART);
                tabPixel.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_PIXEL);
                tabGrid.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_PAG_GRID);

                // Each helper is passed this form and sets the captions of its own group of pages.
                this.localizeLayer(this);
                this.localizeSection(this);
                this.localizeRenderer(this);
                this.initLineLabels(this);
                this.localizeArea(this);
                this.initLabels(this);
                this.localizeLabel(this);
                this.localizeChart(this);
                this.localizePixel(this);
                this.localizeGrid(this);
                this.localize3D(this);

                // A new parameter list is created each time InitForm runs; the constructor runs it
                // once, so each form gets one instance.
                fParamsList = new DRAROVEL_ParamsList();

                // The wizard button is hidden and the 3D tab is made visible, whatever the
                // designer set.
                btnLegendFormWizard.Visible = false;
                tab3D.Visible = true;
            }

            //! <summary>
            //!   Change background color.
            //! </summary>
            //! <param name="AButton">
            //!   button to be painted
            //! </param>
            //! <param name="ACol">
            //!   new color; kept in Tag
            //! </param>
            private void SetButtonColor( System.Windows.Forms.Button AButton, System.Drawing.Color ACol )
            {
                // The swatch is 12 pixels smaller than the display rectangle in each direction,
                // leaving a margin; a 75 by 23 rectangle gives a 63 by 11 bitmap. If either side
                // is 12 or less, the Bitmap constructor throws ArgumentException.
                int w = AButton.DisplayRectangle.Width - 12;
                int h = AButton.DisplayRectangle.Height - 12;

                Bitmap bitmap = new Bitmap( w, h );
                Brush brush = new SolidBrush( ACol );
                Pen  pen = new Pen( ColorTranslator.FromWin32(0x00010816), 1 );

                Graphics graphics = System.Drawing.Graphics.FromImage( bitmap );

                graphics.FillRectangle( brush, 0, 0, w, h );

                AButton.Image = bitmap;
                AButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // The colour is boxed into Tag, and PickButtonColor unboxes it from there as the
                // button's current colour.
                AButton.Tag = ACol;
            }

            /// <summary>
            /// Returns true only when the user confirms the colour dialog with OK; if the user
            /// cancels, the button is left unchanged and the result is false.
            /// </summary>
            private bool PickButtonColor( object sender )
            {
                bool result = false;

                // The cast requires that Tag already holds a Color, normally put there by
                // SetButtonColor; a null or non-Color Tag throws before the dialog opens.
                dlgLegendColor.Color = (System.Drawing.Color)(sender as System.Windows.Forms.Button).Tag;

                if ( dlgLegendColor.ShowDialog() == DialogResult.OK )
                {
                    SetButtonColor( sender as System.Windows.Forms.Button, dlgLegendColor.Color );
                    result = true;
                }

                return result;
            }

            /// <summary>
            /// With a bitmap, the button shows a new Bitmap built from it and Tag keeps its path,
            /// or "" when the path is null. With null, the button shows a blank swatch in the
            /// form's background colour and Tag becomes "". In both cases Tag ends as a string that
            /// PickButtonBitmap can read back.
            /// </summary>
            private void SetButtonBitmap( System.Windows.Forms.Button AButton, DRAROVEL_Bitmap bmp )
            {
                if ( bmp != null )
                {
                    System.Drawing.Bitmap image = new System.Drawing.Bitmap( bmp.Bitmap );
                    AButton.Image = image;
                    AButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    if ( bmp.Path != null )
                        AButton.Tag = bmp.Path;
                    else
                        AButton.Tag = "";
                }
                else
                {
                   int w = AButton.DisplayRectangle.Width - 12;
                   int h = AButton.DisplayRectangle.Height - 12;

                   System.Drawing.Bitmap image = new System.Drawing.Bitmap( w, h );
                   Brush brush = new SolidBrush( this.BackColor );
                   Pen  pen = new Pen( ColorTranslator.FromWin32(0x00010816), 1 );

                   Graphics graphics = System.Drawing.Graphics.FromImage( image );

                   graphics.FillRectangle( brush, 0, 0, w, h );

                   AButton.Image = image;
                   AButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                   AButton.Tag = "";
                }
            }

            /// <summary>
            /// Returns true when the bitmap dialog closes with OK, even if the chosen bitmap is
            /// null, because that choice clears the button.
            /// </summary>
            private bool PickButtonBitmap( object sender )
            {
                DRAROVEL_ControlLegendBMP dialog;
                string path;
                System.Windows.Forms.Button button;
                bool result = false;

                dialog = new DRAROVEL_ControlLegendBMP();
                try
                {
                    button = sender as System.Windows.Forms.Button;
                    // The "as" cast gives null when Tag is not a string, so the dialog then opens
                    // with a null path.
                    path = button.Tag as string;

                    if ( dialog.Execute( path, pOnHelp ) == DialogResult.OK )
                    {
                        // A null bitmap from the dialog reaches the blank-swatch branch of
                        // SetButtonBitmap.
                        if ( dialog.Bitmap != null )
                            SetButtonBitmap( sender as System.Windows.Forms.Button, dialog.Bitmap );
                        else
                            SetButtonBitmap( sender as System.Windows.Forms.Button, null );
                        result = true;
                    }
                }
                finally
                {
                    // FreeObject takes an object by reference, so the dialog is moved into an
                    // object variable and cast back afterwards. Because this is in a finally
                    // block, the dialog is released even if Execute throws.
                    object obj = dialog;
                    LorlaRel.NDK.__Global.FreeObject( ref obj );
                    dialog = (DRAROVEL_ControlLegendBMP)obj;
                }

                return result;
            }

            //! <summary>
            //!   Change symbol.
            //! </summary>
            //! <param name="AButton">
            //!   button to be painted
            //! </param>
            //! <param name="ASymbol">
            //!   symbol to be drawn; name kept in Tag
            //! </param>
            private void SetButtonSymbol( System.Windows.Forms.Button AButton, DRAROVEL_SymbolAbstract ASymbol )
            {
                DRAROVEL_ViewerBmp   viewer;
                DRAROVEL_LayerVector layer;
                DRAROVEL_Shape       shape;
                // This preview uses a 6-pixel margin, half that of the colour and bitmap swatches.
                int w = AButton.DisplayRectangle.Width - 6;
                int h = AButton.DisplayRectangle.Height - 6;
                System.Drawing.Bitmap   bitmap;
                System.Drawing.Brush    brush;
                System.Drawing.Pen      pen;
                System.Drawing.Graphics graphics;

                if ( ASymbol != null )
                {
                    viewer = new DRAROVEL_ViewerBmp( w, h );
                    try
                    {
                        layer = new DRAROVEL_LayerVector();

                        viewer.Add( layer );

                        // The layer extent is centred on the origin and spans the bitmap size, so
                        // one map unit matches one pixel; a 60 by 20 image gives an extent from
                        // (-30,-10) to (30,10).
                        layer.Extent = LorlaRel.NDK.__Global.GisExtent( -w/2.0, -h/2.0, w/2.0, h/2.0 );

                        // Line symbols are previewed on a horizontal arc across the full width at
                        // y = 0; every other symbol is drawn as a single point marker at the
                        // centre.
                        if ( ( ASymbol is DRAROVEL_SymbolLine ) || ( ASymbol is DRAROVEL_SymbolLineEx ) )
                        {
                            shape = layer.CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc );
                            // Geometry edits are made between Lock and Unlock with the extent
                            // lock.
                            shape.Lock( DRAROVEL_Lock.gisLockExtent );

                            shape.AddPart();
                            shape.AddPoint( LorlaRel.NDK.__Global.GisPoint( -w/2.0, 0 ) );
                            shape.AddPoint( LorlaRel.NDK.__Global.GisPoint(  w/2.0, 0 ) );

                            shape.Unlock();
                            // The viewer takes the button's background, and FullExtent is called
                            // after the shape exists so the view covers the extent set above.
                            viewer.BackColor = AButton.BackColor;
                            viewer.FullExtent();

                            shape.Params.Line.Symbol       = ASymbol;
                            shape.Params.Line.Color        = System.Drawing.Color.Black;
                            shape.Params.Line.OutlineColor = System.Drawing.Color.Black;
                            shape.Params.Line.Width        = -2;
                        }
                        else
                        {
                            shape = layer.CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint );
                            shape.Lock( DRAROVEL_Lock.gisLockExtent );

                            shape.AddPart();
                            shape.AddPoint( LorlaRel.NDK.__Global.GisPoint( 0, 0 ) );

                            shape.Unlock();
                            viewer.BackColor = AButton.BackColor;
                            viewer.FullExtent();

                            shape.Params.Marker.Symbol = ASymbol;

                            // Font symbols get black fill and outline; all other markers get the
                            // colour that ConvertColor returns for the fixed value.
                            if ( ASymbol is DRAROVEL_SymbolFont )
                            {
                                shape.Params.Marker.Color        = System.Drawing.Color.Black;
                                shape.Params.Marker.OutlineColor = System.Drawing.Color.Black;
                            }
                            else
                            {
                                shape.Params.Marker.Color        = LorlaRel.NDK.__Global.ConvertColor(16750899);
                                shape.Params.Marker.OutlineColor = LorlaRel.NDK.__Global.ConvertColor(16750899);
                            }

                            // The marker size is set to the negative of the image height; for h =
                            // 20 it is -20.
                            shape.Params.Marker.Size = -h;
                        }

                        viewer.Draw();

                        // The viewer's bitmap is copied into a new Bitmap before the finally block
                        // frees the viewer, so the button image does not depend on the viewer.
                        AButton.Image = new Bitmap( viewer.Bitmap );
                        AButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    }
                    finally
                    {
                        object obj = viewer;
                        LorlaRel.NDK.__Global.FreeObject( ref obj );
                        viewer = (DRAROVEL_ViewerBmp)obj;
                    }
                    // Tag gets the symbol name, which PickButtonSymbol passes to the symbol dialog
                    // as the current selection.
                    AButton.Tag = ASymbol.Name;
                }
                else
                {
                    // With no symbol, the button gets a blank swatch in the form's background
                    // colour and an empty Tag, like the null case of SetButtonBitmap.
                    bitmap = new System.Drawing.Bitmap( w, h );
                    brush = new SolidBrush( BackColor );
                    pen = new Pen( ColorTranslator.FromWin32(0x00010816), 1 );

                    graphics = System.Drawing.Graphics.FromImage( bitmap );

                    graphics.FillRectangle( brush, 0, 0, w, h );

                    AButton.Image = bitmap;
                    AButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    AButton.Tag = "";
                }
            }

            /// <summary>
            /// Returns true when the symbol dialog closes with OK; dialog.Symbol is passed on as it
            /// is, so a null symbol gives the blank preview.
            /// </summary>
            private bool PickButtonSymbol( object sender )
            {
                DRAROVEL_ControlLegendSYM dialog;
                String symbolName;
                bool result = false;

                dialog = new DRAROVEL_ControlLegendSYM();
                try
                {
                    // A non-string Tag becomes null, so the dialog then opens with no current
                    // symbol name.
                    symbolName = (sender as System.Windows.Forms.Button).Tag as string;

                    if ( dialog.Execute( symbolName, pOnHelp ) == DialogResult.OK )
                    {
                        SetButtonSymbol( sender as System.Windows.Forms.Button, dialog.Symbol );
                        result = true;
                    }
                }
                finally
                {
                    object obj = dialog;
                    LorlaRel.NDK.__Global.FreeObject( ref obj );
                    dialog = (DRAROVEL_ControlLegendSYM)obj;
                }

                return result;
            }

            /// <summary>
            /// The button previews its own font: it gets a copy of the font with the same style,
            /// takes the colour as its text colour, and shows the font name as its text.
            /// </summary>
            private void SetButtonFont( System.Windows.Forms.Button ABtnFont, System.Drawing.Font AFont,
                                        System.Drawing.Color  AColor )
            {
                ABtnFont.Font = new System.Drawing.Font
                                        ( AFont, AFont.Style
                                        );
                ABtnFont.ForeColor = AColor;
                ABtnFont.Text = AFont.Name;
            }

            /// <summary>
            /// Change font.
            /// </summary>
            /// <param name="sender">
            /// sender event
            /// </param>
            private bool PickButtonFont( object sender )
            {
                bool     result = false;

                // The dialog starts from a copy of the button's current font and text colour, and
                // ShowColor lets the user pick a colour along with the font.
                dlgLegendFont.Font = new System.Drawing.Font
                                                        ( ( sender as System.Windows.Forms.Button ).Font,
                                                          ( sender as System.Windows.Forms.Button ).Font.Style
                                                        );

                dlgLegendFont.ShowColor = true;
                dlgLegendFont.Color = ( sender as System.Windows.Forms.Button ).ForeColor;

                if ( dlgLegendFont.ShowDialog() == DialogResult.OK )
                {
                    ( sender as System.Windows.Forms.Button ).Font = new System.Drawing.Font
                                                                ( dlgLegendFont.Font,
                                                                  dlgLegendFont.Font.Style
                                                                );
                    ( sender as System.Windows.Forms.Button ).ForeColor = dlgLegendFont.Color;
                    ( sender as System.Windows.Forms.Button ).Text = dlgLegendFont.Font.Name;
                    // On OK the button gets the same font, colour and name caption that
                    // SetButtonFont would give it.
                    result = true;
                }

                return result;
            }

            /// <summary>
            /// Set text TAG to 0 if text equals combobox text.
            /// Otherwise set it to 1.
            /// </summary>
            /// <param name="AComboBox">
            /// combo box comparison
            /// </param>
            /// <param name="AText">
            /// text comparison
            /// </param>
            private void MarkTextTag( System.Windows.Forms.ComboBox    AComboBox,
                                      System.Windows.Forms.TextBox     AText
                                    )
            {
                // Tag is set to the boxed int 0 when the text matches the combo box text, and 1
                // otherwise.
                if ( AText.Text == AComboBox.Text )
                    AText.Tag = 0;
                else
                    AText.Tag = 1;
            }

            /// <summary>
            /// If text TAG equal -1, set text with combobox text.
            /// Otherwise leave unchanged.
            /// </summary>
            /// <param name="AComboBox">
            /// combo box comparison
            /// </param>
            /// <param name="AText">
            /// text comparison
            /// </param>
            private void SyncTextWithCombo( System.Windows.Forms.ComboBox    AComboBox,
                                            System.Windows.Forms.TextBox     AText
                                          )
            {
                // The text copies the combo box text only while Tag is null or prints as "-1".
                // Afterwards a matching text gets Tag = the char '0', whose ToString is "0", just
                // as for MarkTextTag's int 0. Neither value equals "-1", so later calls leave the
                // text alone.
                if ( (AText.Tag == null) || ( AText.Tag.ToString() == "-1" )  )
                    AText.Text = AComboBox.Text;

                if ( AText.Text == AComboBox.Text )
                    AText.Tag = '0';
            }
            /// <summary>
            /// Enable pause lock.
            /// </summary>
            private void LockPause(
                                  )
            {
                // Locks nest: each LockPause must be matched by one UnlockPause, and IsPaused
                // stays true while the count is above zero.
                fPauseCount = fPauseCount + 1;
            }

            /// <summary>
            /// Release pause lock.
            /// </summary>
            private void UnlockPause(
                                    )
            {
                fPauseCount = fPauseCount - 1;
            }

            /// <summary>
            /// Is paused.
            /// </summary>
            /// <returns>
            /// Paused state
            /// </returns>
            private bool IsPaused(
                                 )
            {
                bool result;

                // The form also counts as paused whenever fSection is null, even when the count is
                // zero.
                result = ( fPauseCount > 0 ) || ( fSection == null );
                return result;
            }

            /// <summary>
            /// Wait for a pause lock release (process events intermittently).
            /// </summary>
            private void WaitForPauseRelease(
                                            )
            {
                // Busy-waits in two stages: first until the preview timer is disabled, then until
                // fLegendBusyCount returns to zero. Each pass calls DoEvents so that queued
                // handlers can run and change these values; if neither changes, the method does
                // not return.
                do {
                    System.Windows.Forms.Application.DoEvents();
                } while (  tmrLegendPreview.Enabled );

                do {
                    System.Windows.Forms.Application.DoEvents();
                } while (  fLegendBusyCount != 0 );
            }

            /// <summary>
            /// Starts with the visible or hidden text and appends one " &amp;(name: value)" part
            /// for each non-empty argument. For example, visible with AScaleMin "100", AScaleMax ""
            /// and the other arguments empty gives the visible text followed by " &amp;(" + scale
            /// text + ": 100/)".
            /// </summary>
            private string SectionDescription( bool AVisible, string AScaleMin, string AScaleMax,
                                               string AQuery, string ARenderer
                                             )
            {
                String result;

                if ( AVisible == true )
                    result = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_VISIBLE);
                else
                    result = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_HIDDEN);

                // Each argument is compared with "" only, so a null argument still counts as
                // present and is passed to Format.
                if ( ( AScaleMin!="" ) || ( AScaleMax!="" ) )
                    result = result + LorlaRel.RTL.__Global.Format( " &(%s: %s/%s)",
                                              new object[]{ LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_SCALE),
                                                            AScaleMin, AScaleMax } );

                if ( AQuery != "" )
                    result = result + LorlaRel.RTL.__Global.Format( " &(%s: %s)",
                                              new object[]{ LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_QUERY), AQuery });

                if ( ARenderer != "" )
                    result = result + LorlaRel.RTL.__Global.Format( " &(%s: %s)",
                                            new object[]{ LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_SEC_RENDERER), ARenderer });

                return result;
            }
        #endregion

        #region Constructor, destructor
            /// <summary>
            /// The order matters: InitializeComponent creates the controls, attachPageHandlers
            /// wires the pages, and InitForm then sets pages, fonts and captions on the controls
            /// that now exist.
            /// </summary>
            public DRAROVEL_ControlLegendForm( ) : base()
            {
                InitializeComponent() ;
                attachPageHandlers() ;

                InitForm() ;
            }
        #endregion
      #endregion
  }
}
