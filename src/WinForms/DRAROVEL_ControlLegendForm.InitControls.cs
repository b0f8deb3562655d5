/*
 * Wires up the legend form's controls in one pass. It attaches event handlers to the buttons,
 * lists, combo boxes, check boxes and text boxes that already exist on the form. It builds the
 * numeric spin edits and their companion field buttons in code and places each one in its page
 * panel. It fills one shared three-image list for the add, delete and clear buttons, and it
 * creates the preview viewer last, directly on the form. Most edits on a page go to one shared
 * handler for that page (doGeneralChange, doSectionChange, doAreaChange, doLineChange and so on),
 * while pickers, clear buttons and a few fields get their own handlers. The method reads the
 * Parent of some text boxes and adds to existing panels, so those controls must already exist. It
 * must also run only once: each call subscribes every handler again and adds another full set of
 * created controls.
 */
using LorlaRel.NDK;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using windows = System.Windows.Forms;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms {
  /// <summary>
  /// DRAROVEL_ControlLegendForm form class.
  /// </summary>
  internal partial class DRAROVEL_ControlLegendForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Sections follow the form's pages: general, section, area, line, marker, point, label, chart,
    /// pixel, grid and 3D, then the preview. Each control created here gets all of its properties
    /// first, then its TextChanged handler, and only then is added to a panel. Because of that
    /// order, none of the setup assignments (Value, MaxVal, Precision and so on) can reach the page
    /// handlers while the form is still being built. Keep the same order when adding a field.
    /// </summary>
    private void initControls()
    {
      // form and main buttons
      tmrUpdate.Tick += new EventHandler( tmrUpdate_Tick );
      // The closing event takes a CancelEventHandler, so frmClosing can set Cancel on its
      // arguments to keep the form open. Leave is raised when focus moves away from the form.
      this.KeyDown += new KeyEventHandler( frmKeyDown );
      this.Closing += new CancelEventHandler( frmClosing );
      this.Leave += new EventHandler( frmLeave );
      // Each dialog button has its own handler instead of going through a shared page handler.
      btnOK.Click += new EventHandler( btnOK_Click );
      btnCancel.Click += new EventHandler( btnCancel_Click );
      btnApply.Click += new EventHandler( btnApply_Click );
      btnHelp.Click += new EventHandler( btnHelp_Click );
      btnWizard.Click += new EventHandler( btnWizard_Click );
      lbParams.Click += new EventHandler( lbParams_Click );
      // In WinForms a double click on the list also raises Click first, so lbParams_Click has
      // already run by the time lbParams_DoubleClick is called.
      lbParams.DoubleClick += new EventHandler( lbParams_DoubleClick );

      // The images are added in a fixed order: add goes to index 0, delete to index 1 and clear to
      // index 2. Every ImageIndex set later in this method depends on that order, so reordering or
      // inserting an Add call changes the icons on all the buttons that share this list. Fuchsia
      // is passed as the transparent colour, so pixels of that colour in the resource bitmaps are
      // not drawn.
      imgListParams.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_LEGENDFORMIMAGE_ADD ), Color.Fuchsia );
      imgListParams.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_LEGENDFORMIMAGE_DELETE ), Color.Fuchsia );
      imgListParams.Images.Add( new Bitmap( LorlaRel.NDK.Properties.Resources.DRAROVEL_LEGENDFORMIMAGE_CLEAR ), Color.Fuchsia );

      // These three buttons use indices 1, 2 and 0, so each one shows the image that matches its
      // own action (delete, clear, add).
      btnDeleteParams.ImageList = imgListParams;
      btnDeleteParams.ImageIndex = 1;
      btnDeleteParams.Click += new EventHandler( btnDeleteParams_Click );
      btnClearParams.ImageList = imgListParams;
      btnClearParams.ImageIndex = 2;
      btnClearParams.Click += new EventHandler( btnClearParams_Click );
      btnAddParams.ImageList = imgListParams;
      btnAddParams.ImageIndex = 0;
      btnAddParams.Click += new EventHandler( btnAddParams_Click );

      // general layer page
      chkLayerActive.CheckedChanged += new EventHandler( doGeneralChange );
      // The layer mode combo is the one general-page input with its own handler, so a mode change
      // can do more than the shared change handler.
      cmbLayerMode.SelectedIndexChanged += new EventHandler( cmbLayerMode_SelectedIndexChanged );

      // Transparency spin for the layer, at the left of row y=189 in pnlLayer. MaxVal is 100 and
      // Increment is 10, a coarser step than the 1 used on most integer fields. MinVal is not set
      // here, so the lower bound is whatever the control itself starts with.
      speLayerTransparency = new DRAROVEL_SpinEdit();
      speLayerTransparency.Increment = 10;
      speLayerTransparency.Location = new Point( 0, 189 );
      speLayerTransparency.MaxVal = 100;
      speLayerTransparency.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speLayerTransparency.Precision = 0;
      speLayerTransparency.Size = new Size( 97, 21 );
      speLayerTransparency.TabIndex = 1;
      // Subscribed only after all the settings above, so configuring the control never calls
      // doGeneralChange.
      speLayerTransparency.TextChanged += new EventHandler( doGeneralChange );
      pnlLayer.Controls.Add( speLayerTransparency );

      // Selection transparency sits on the same row as the layer transparency at x=112. It has the
      // same range and step, and its TabIndex is 3, so the tab order reaches it after the first
      // spin at TabIndex 1.
      speLayerSelectionTransparency = new DRAROVEL_SpinEdit();
      speLayerSelectionTransparency.Increment = 10;
      speLayerSelectionTransparency.Location = new Point( 112, 189 );
      speLayerSelectionTransparency.MaxVal = 100;
      speLayerSelectionTransparency.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speLayerSelectionTransparency.Precision = 0;
      speLayerSelectionTransparency.Size = new Size( 97, 21 );
      speLayerSelectionTransparency.TabIndex = 3;
      speLayerSelectionTransparency.TextChanged += new EventHandler( doGeneralChange );
      pnlLayer.Controls.Add( speLayerSelectionTransparency );

      edtLayerName.TextChanged += new EventHandler( doGeneralChange );
      edtLayerCaption.TextChanged += new EventHandler( doGeneralChange );
      // The path box takes its container's background colour. This reads Parent, so the text box
      // must already be inside a container when this runs; a null Parent would throw here.
      edtLayerPath.BackColor = edtLayerPath.Parent.BackColor;
      edtLayerPath.TextChanged += new EventHandler( doGeneralChange );
      btnLayerInfo.Click += new EventHandler( btnLayerInfo_Click );
      chkLayerCached.CheckedChanged += new EventHandler( doGeneralChange );
      chkLayerBasemap.CheckedChanged += new EventHandler( doGeneralChange );
      // The extent box also takes its parent's colour, but it gets no TextChanged handler, so
      // changes to its text do not reach doGeneralChange.
      edtLayerExtent.BackColor = edtLayerExtent.Parent.BackColor;
      chkLayerIgnoreShapeParams.CheckedChanged += new EventHandler( doGeneralChange );
      // The projection box takes its parent's colour too, and unlike the extent box its text
      // changes do go to doGeneralChange.
      edtLayerProjection.BackColor = edtLayerProjection.Parent.BackColor;
      edtLayerProjection.TextChanged += new EventHandler( doGeneralChange );
      edtLayerComments.TextChanged += new EventHandler( doGeneralChange );

      // Cache size limit, at the same coordinates (0, 189) as the transparency spin. It does not
      // overlap that spin, because it is added to pnlLayerAdvanced and Location is measured from
      // the panel it belongs to. Increment is left unset, and MaxVal 9999999 allows seven digits.
      speLayerMaxCacheSize = new DRAROVEL_SpinEdit();
      speLayerMaxCacheSize.Location = new Point( 0, 189 );
      speLayerMaxCacheSize.MaxVal = 9999999;
      speLayerMaxCacheSize.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speLayerMaxCacheSize.Precision = 0;
      speLayerMaxCacheSize.Size = new Size( 97, 21 );
      speLayerMaxCacheSize.TabIndex = 5;
      speLayerMaxCacheSize.TextChanged += new EventHandler( doGeneralChange );
      pnlLayerAdvanced.Controls.Add( speLayerMaxCacheSize );

      // section page
      chkSectionVisible.Click += new EventHandler( doSectionChange );
      btnSectionQuery.Click += new EventHandler( btnSectionQuery_Click );
      // The clear-query button shares the image list and shows image 2, the clear icon.
      btnSectionClearQuery.ImageList = imgListParams;
      btnSectionClearQuery.ImageIndex = 2;
      btnSectionClearQuery.Click += new EventHandler( btnSectionClearQuery_Click );

      // Minimum scale spin, shown in red text and in spinSCALE mode, unlike the spinVALUE and
      // spinUNITS fields elsewhere. It sits at x=90 and the maximum scale spin sits at x=258, both
      // on row y=47 of pnlSection.
      speSectionMinScale = new DRAROVEL_SpinEdit();
      speSectionMinScale.ForeColor = Color.Red;
      speSectionMinScale.Location = new Point( 90, 47 );
      speSectionMinScale.MaxVal = 100;
      speSectionMinScale.Mode = DRAROVEL_SpinEditMode.spinSCALE;
      speSectionMinScale.Precision = 0;
      speSectionMinScale.Size = new Size( 71, 21 );
      speSectionMinScale.TabIndex = 4;
      speSectionMinScale.TextChanged += new EventHandler( doSectionChange );
      pnlSection.Controls.Add( speSectionMinScale );

      btnSectionScales.Click += new EventHandler( btnSectionScales_Click );
      // The clear-scales button also uses image 2, the same clear icon as the query clear button.
      btnSectionClearScales.ImageList = imgListParams;
      btnSectionClearScales.ImageIndex = 2;
      btnSectionClearScales.Click += new EventHandler( btnSectionClearScales_Click );

      // Maximum scale spin, the right-hand partner of the minimum one, with the same mode, colour
      // and MaxVal, and TabIndex 8.
      speSectionMaxScale = new DRAROVEL_SpinEdit();
      speSectionMaxScale.ForeColor = Color.Red;
      speSectionMaxScale.Location = new Point( 258, 47 );
      speSectionMaxScale.MaxVal = 100;
      speSectionMaxScale.Mode = DRAROVEL_SpinEditMode.spinSCALE;
      speSectionMaxScale.Precision = 0;
      speSectionMaxScale.Size = new Size( 73, 21 );
      speSectionMaxScale.TabIndex = 8;
      speSectionMaxScale.TextChanged += new EventHandler( doSectionChange );
      pnlSection.Controls.Add( speSectionMaxScale );

      // The query and legend text boxes have their own handlers instead of doSectionChange.
      edtSectionQuery.TextChanged += new EventHandler( edtSectionQuery_TextChanged );
      edtSectionLegend.TextChanged += new EventHandler( edtSectionLegend_TextChanged );

      // area page
      speAreaLevel = new DRAROVEL_SpinEdit();
      speAreaLevel.Increment = 1;
      speAreaLevel.Location = new Point( 0, 16 );
      speAreaLevel.MinVal = -100;
      speAreaLevel.MaxVal = 100;
      speAreaLevel.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speAreaLevel.Precision = 0;
      speAreaLevel.Size = new Size( 97, 21 );
      speAreaLevel.TabIndex = 1;
      speAreaLevel.Value = 0;
      speAreaLevel.TextChanged += new EventHandler( doAreaChange );
      pnlArea.Controls.Add( speAreaLevel );

      // The min and max value spins span the whole double range and use Precision 99 instead of
      // the 0 used by the integer fields. They sit at x=112 and x=224 on row y=16, next to the
      // level spin at x=0.
      speAreaMinValue = new DRAROVEL_SpinEdit();
      speAreaMinValue.Location = new Point( 112, 16 );
      speAreaMinValue.MinVal = double.MinValue;
      speAreaMinValue.MaxVal = double.MaxValue;
      speAreaMinValue.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speAreaMinValue.Precision = 99;
      speAreaMinValue.Size = new Size( 97, 21 );
      speAreaMinValue.TabIndex = 3;
      speAreaMinValue.TextChanged += new EventHandler( doAreaChange );
      pnlArea.Controls.Add( speAreaMinValue );

      speAreaMaxValue = new DRAROVEL_SpinEdit();
      speAreaMaxValue.Location = new Point( 224, 16 );
      speAreaMaxValue.MinVal = double.MinValue;
      speAreaMaxValue.MaxVal = double.MaxValue;
      speAreaMaxValue.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speAreaMaxValue.Precision = 99;
      speAreaMaxValue.Size = new Size( 97, 21 );
      speAreaMaxValue.TabIndex = 5;
      speAreaMaxValue.TextChanged += new EventHandler( doAreaChange );
      pnlArea.Controls.Add( speAreaMaxValue );

      // Colour, bitmap and symbol pickers each have their own click handler.
      btnAreaColor.Click += new EventHandler( btnAreaColor_Click );
      btnAreaBitmap.Click += new EventHandler( btnAreaBitmap_Click );
      btnAreaSymbol.Click += new EventHandler( btnAreaSymbol_Click );

      // Symbol size, symbol gap and outline width form a second row at y=112, at x = 0, 112 and
      // 224, the same columns as the row at y=16. All three use spinUNITS mode with an upper bound
      // of 1000000.
      speAreaSymbolSize = new DRAROVEL_SpinEdit();
      speAreaSymbolSize.Increment = 1;
      speAreaSymbolSize.Location = new Point( 0, 112 );
      speAreaSymbolSize.MaxVal = 1000000;
      speAreaSymbolSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speAreaSymbolSize.Precision = 0;
      speAreaSymbolSize.Size = new Size( 97, 21 );
      speAreaSymbolSize.TabIndex = 13;
      speAreaSymbolSize.TextChanged += new EventHandler( doAreaChange );
      pnlArea.Controls.Add( speAreaSymbolSize );

      speAreaSymbolGap = new DRAROVEL_SpinEdit();
      speAreaSymbolGap.Increment = 1;
      speAreaSymbolGap.Location = new Point( 112, 112 );
      speAreaSymbolGap.MaxVal = 1000000;
      speAreaSymbolGap.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speAreaSymbolGap.Precision = 0;
      speAreaSymbolGap.Size = new Size( 97, 21 );
      speAreaSymbolGap.TabIndex = 15;
      speAreaSymbolGap.TextChanged += new EventHandler( doAreaChange );
      pnlArea.Controls.Add( speAreaSymbolGap );

      speAreaOutlineWidth = new DRAROVEL_SpinEdit();
      speAreaOutlineWidth.Increment = 1;
      speAreaOutlineWidth.Location = new Point( 224, 112 );
      speAreaOutlineWidth.MaxVal = 1000000;
      speAreaOutlineWidth.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speAreaOutlineWidth.Precision = 0;
      speAreaOutlineWidth.Size = new Size( 97, 21 );
      speAreaOutlineWidth.TabIndex = 17;
      // Outline width uses its own TextChanged handler rather than doAreaChange, unlike the other
      // spins on this panel.
      speAreaOutlineWidth.TextChanged += new EventHandler( speAreaOutlineWidth_TextChanged );
      pnlArea.Controls.Add( speAreaOutlineWidth );

      // Selected-state level spin. It mirrors speAreaLevel: same coordinates, range, TabIndex and
      // starting value of 0, but it lives in pnlAreaSelected.
      speAreaSelLevel = new DRAROVEL_SpinEdit();
      speAreaSelLevel.Increment = 1;
      speAreaSelLevel.Location = new Point( 0, 16 );
      speAreaSelLevel.MinVal = -100;
      speAreaSelLevel.MaxVal = 100;
      speAreaSelLevel.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speAreaSelLevel.Precision = 0;
      speAreaSelLevel.Size = new Size( 97, 21 );
      speAreaSelLevel.TabIndex = 1;
      speAreaSelLevel.Value = 0;
      speAreaSelLevel.TextChanged += new EventHandler( doAreaChange );
      pnlAreaSelected.Controls.Add( speAreaSelLevel );

      // Selected-state min and max spins, again over the whole double range and with Precision 99,
      // like the normal-state pair.
      speAreaSelMinValue = new DRAROVEL_SpinEdit();
      speAreaSelMinValue.Location = new Point( 112, 16 );
      speAreaSelMinValue.MinVal = double.MinValue;
      speAreaSelMinValue.MaxVal = double.MaxValue;
      speAreaSelMinValue.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speAreaSelMinValue.Precision = 99;
      speAreaSelMinValue.Size = new Size( 97, 21 );
      speAreaSelMinValue.TabIndex = 3;
      speAreaSelMinValue.TextChanged += new EventHandler( doAreaChange );
      pnlAreaSelected.Controls.Add( speAreaSelMinValue );

      speAreaSelMaxValue = new DRAROVEL_SpinEdit();
      speAreaSelMaxValue.Location = new Point( 224, 16 );
      speAreaSelMaxValue.MinVal = double.MinValue;
      speAreaSelMaxValue.MaxVal = double.MaxValue;
      speAreaSelMaxValue.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speAreaSelMaxValue.Precision = 99;
      speAreaSelMaxValue.Size = new Size( 97, 21 );
      speAreaSelMaxValue.TabIndex = 5;
      speAreaSelMaxValue.TextChanged += new EventHandler( doAreaChange );
      pnlAreaSelected.Controls.Add( speAreaSelMaxValue );

      // Selected-state pickers get handlers separate from the normal-state ones.
      btnAreaSelColor.Click += new EventHandler( btnAreaSelColor_Click );
      btnAreaSelBitmap.Click += new EventHandler( btnAreaSelBitmap_Click );
      btnAreaSelSymbol.Click += new EventHandler( btnAreaSelSymbol_Click );

      // Selected-state units row at y=112, matching the normal-state layout.
      speAreaSelSymbolSize = new DRAROVEL_SpinEdit();
      speAreaSelSymbolSize.Increment = 1;
      speAreaSelSymbolSize.Location = new Point( 0, 112 );
      speAreaSelSymbolSize.MaxVal = 1000000;
      speAreaSelSymbolSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speAreaSelSymbolSize.Precision = 0;
      speAreaSelSymbolSize.Size = new Size( 97, 21 );
      speAreaSelSymbolSize.TabIndex = 13;
      speAreaSelSymbolSize.TextChanged += new EventHandler( doAreaChange );
      pnlAreaSelected.Controls.Add( speAreaSelSymbolSize );

      speAreaSelSymbolGap = new DRAROVEL_SpinEdit();
      speAreaSelSymbolGap.Increment = 1;
      speAreaSelSymbolGap.Location = new Point( 112, 112 );
      speAreaSelSymbolGap.MaxVal = 1000000;
      speAreaSelSymbolGap.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speAreaSelSymbolGap.Precision = 0;
      speAreaSelSymbolGap.Size = new Size( 97, 21 );
      speAreaSelSymbolGap.TabIndex = 15;
      speAreaSelSymbolGap.TextChanged += new EventHandler( doAreaChange );
      pnlAreaSelected.Controls.Add( speAreaSelSymbolGap );

      speAreaSelOutlineWidth = new DRAROVEL_SpinEdit();
      speAreaSelOutlineWidth.Increment = 1;
      speAreaSelOutlineWidth.Location = new Point( 224, 112 );
      speAreaSelOutlineWidth.MaxVal = 1000000;
      speAreaSelOutlineWidth.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speAreaSelOutlineWidth.Precision = 0;
      speAreaSelOutlineWidth.Size = new Size( 97, 21 );
      speAreaSelOutlineWidth.TabIndex = 17;
      // As with the normal-state outline width, this spin has its own handler rather than
      // doAreaChange.
      speAreaSelOutlineWidth.TextChanged += new EventHandler( speAreaSelOutlineWidth_TextChanged );
      pnlAreaSelected.Controls.Add( speAreaSelOutlineWidth );

      // The style combo applies to the area page as a whole and is wired to the shared area
      // handler.
      cmbAreaStyle.SelectedIndexChanged += new EventHandler( doAreaChange );

      // Priority spin in pnlAreaExtra, limited to -10..10 with a starting value of 0 that is set
      // before the handler is attached.
      speAreaPriority = new DRAROVEL_SpinEdit();
      speAreaPriority.Increment = 1;
      speAreaPriority.Location = new Point( 228, 23 );
      speAreaPriority.MinVal = -10;
      speAreaPriority.MaxVal = 10;
      speAreaPriority.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speAreaPriority.Precision = 0;
      speAreaPriority.Size = new Size( 97, 21 );
      speAreaPriority.TabIndex = 3;
      speAreaPriority.Value = 0;
      speAreaPriority.TextChanged += new EventHandler( doAreaChange );
      pnlAreaExtra.Controls.Add( speAreaPriority );

      // line page
      cmbLineStyle.SelectedIndexChanged += new EventHandler( doLineChange );

      // Line width in units, at x=105 with a width of 82, so it ends at x=187.
      speLineWidth = new DRAROVEL_SpinEdit();
      speLineWidth.Increment = 1;
      speLineWidth.Location = new Point( 105, 16 );
      speLineWidth.MaxVal = 1000000;
      speLineWidth.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speLineWidth.Precision = 0;
      speLineWidth.Size = new Size( 82, 21 );
      speLineWidth.TabIndex = 3;
      speLineWidth.TextChanged += new EventHandler( doLineChange );
      pnlLine.Controls.Add( speLineWidth );

      // This auto-width box uses CheckedChanged, which also fires when code sets Checked. The auto
      // boxes on the outline panel use Click instead, which does not fire for changes made in
      // code.
      chkLineAutoWidth.CheckedChanged += new EventHandler( doLineChange );

      // Field button for the line width. It is placed at x=189, two pixels right of the spin's
      // edge at 187, and FieldControl links it to speLineWidth. Its Text is cleared, and its
      // CommitClick goes to a dedicated handler rather than doLineChange.
      fbtnLineWidth = new DRAROVEL_FieldButton();
      fbtnLineWidth.Location = new Point( 189, 16 );
      fbtnLineWidth.Size = new Size( 21, 21 );
      fbtnLineWidth.Text = "";
      fbtnLineWidth.TabIndex = 5;
      fbtnLineWidth.FieldControl = speLineWidth;
      fbtnLineWidth.CommitClick += new EventHandler( fbtnLineWidth_CommitClick );
      pnlLine.Controls.Add( fbtnLineWidth );

      btnLineColor.Click += new EventHandler( btnLineColor_Click );
      chkLineAutoColor.CheckedChanged += new EventHandler( doLineChange );

      // Here FieldControl is given the colour button from the designer instead of a spin edit. The
      // field button sits at x=301, at the right end of the same row.
      fbtnLineColor = new DRAROVEL_FieldButton();
      fbtnLineColor.Location = new Point( 301, 16 );
      fbtnLineColor.Size = new Size( 21, 21 );
      fbtnLineColor.Text = "";
      fbtnLineColor.TabIndex = 9;
      fbtnLineColor.FieldControl = btnLineColor;
      fbtnLineColor.CommitClick += new EventHandler( fbtnLineColor_CommitClick );
      pnlLine.Controls.Add( fbtnLineColor );

      // Bitmap and symbol pickers get their own handlers, while the pattern combo goes to the
      // shared line handler.
      btnLineBitmap.Click += new EventHandler( btnLineBitmap_Click );
      cmbLinePattern.SelectedIndexChanged += new EventHandler( doLineChange );
      btnLineSymbol.Click += new EventHandler( btnLineSymbol_Click );

      // Symbol gap spin on row y=128, starting at x=104.
      speLineSymbolGap = new DRAROVEL_SpinEdit();
      speLineSymbolGap.Increment = 1;
      speLineSymbolGap.Location = new Point( 104, 128 );
      speLineSymbolGap.MaxVal = 1000000;
      speLineSymbolGap.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speLineSymbolGap.Precision = 0;
      speLineSymbolGap.Size = new Size( 84, 21 );
      speLineSymbolGap.TabIndex = 17;
      speLineSymbolGap.TextChanged += new EventHandler( doLineChange );
      pnlLine.Controls.Add( speLineSymbolGap );

      // Symbol rotation ranges from -180 to 360 in steps of 5. The same range and step are used
      // for the marker, point and label rotation spins.
      speLineSymbolRotate = new DRAROVEL_SpinEdit();
      speLineSymbolRotate.Increment = 5;
      speLineSymbolRotate.Location = new Point( 204, 128 );
      speLineSymbolRotate.MinVal = -180;
      speLineSymbolRotate.MaxVal = 360;
      speLineSymbolRotate.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speLineSymbolRotate.Precision = 0;
      speLineSymbolRotate.Size = new Size( 97, 21 );
      speLineSymbolRotate.TabIndex = 19;
      speLineSymbolRotate.TextChanged += new EventHandler( doLineChange );
      pnlLine.Controls.Add( speLineSymbolRotate );

      // The rotation spin spans x = 204 to 301, so the field button at x=303 sits two pixels to
      // its right.
      fbtnLineSymbolRotate = new DRAROVEL_FieldButton();
      fbtnLineSymbolRotate.Location = new Point( 303, 128 );
      fbtnLineSymbolRotate.Size = new Size( 21, 21 );
      fbtnLineSymbolRotate.Text = "";
      fbtnLineSymbolRotate.TabIndex = 20;
      fbtnLineSymbolRotate.FieldControl = speLineSymbolRotate;
      fbtnLineSymbolRotate.CommitClick += new EventHandler( fbtnLineSymbolRotate_CommitClick );
      pnlLine.Controls.Add( fbtnLineSymbolRotate );

      cmbLineOutlineStyle.SelectedIndexChanged += new EventHandler( doLineChange );

      // Outline width on pnlLineOutline: it starts at x=102 with a width of 87 and ends at 189, so
      // its field button goes at x=191.
      speLineOutlineWidth = new DRAROVEL_SpinEdit();
      speLineOutlineWidth.Increment = 1;
      speLineOutlineWidth.Location = new Point( 102, 16 );
      speLineOutlineWidth.MaxVal = 1000000;
      speLineOutlineWidth.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speLineOutlineWidth.Precision = 0;
      speLineOutlineWidth.Size = new Size( 87, 21 );
      speLineOutlineWidth.TabIndex = 3;
      speLineOutlineWidth.TextChanged += new EventHandler( doLineChange );
      pnlLineOutline.Controls.Add( speLineOutlineWidth );

      // Outline auto width and auto colour use Click, so only user clicks reach doLineChange.
      chkLineOutlineAutoWidth.Click += new EventHandler( doLineChange );

      fbtnLineOutlineWidth = new DRAROVEL_FieldButton();
      fbtnLineOutlineWidth.Location = new Point( 191, 16 );
      fbtnLineOutlineWidth.Size = new Size( 21, 21 );
      fbtnLineOutlineWidth.Text = "";
      fbtnLineOutlineWidth.TabIndex = 5;
      fbtnLineOutlineWidth.FieldControl = speLineOutlineWidth;
      fbtnLineOutlineWidth.CommitClick += new EventHandler( fbtnLineOutlineWidth_CommitClick );
      pnlLineOutline.Controls.Add( fbtnLineOutlineWidth );

      btnLineOutlineColor.Click += new EventHandler( btnLineOutlineColor_Click );
      chkLineOutlineAutoColor.Click += new EventHandler( doLineChange );

      // Field button for the outline colour, linked to the outline colour button and placed at
      // x=308.
      fbtnLineOutlineColor = new DRAROVEL_FieldButton();
      fbtnLineOutlineColor.Location = new Point( 308, 16 );
      fbtnLineOutlineColor.Size = new Size( 21, 21 );
      fbtnLineOutlineColor.Text = "";
      fbtnLineOutlineColor.TabIndex = 9;
      fbtnLineOutlineColor.FieldControl = btnLineOutlineColor;
      fbtnLineOutlineColor.CommitClick += new EventHandler( fbtnLineOutlineColor_CommitClick );
      pnlLineOutline.Controls.Add( fbtnLineOutlineColor );

      btnLineOutlineBitmap.Click += new EventHandler( btnLineOutlineBitmap_Click );
      cmbLineOutlinePattern.SelectedIndexChanged += new EventHandler( doLineChange );

      // Smart size spin in pnlLineExtra. At 121 wide it is wider than the 97 used by most spins.
      speLineSmartSize = new DRAROVEL_SpinEdit();
      speLineSmartSize.Increment = 1;
      speLineSmartSize.Location = new Point( 0, 16 );
      speLineSmartSize.MaxVal = 1000000;
      speLineSmartSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speLineSmartSize.Precision = 0;
      speLineSmartSize.Size = new Size( 121, 21 );
      speLineSmartSize.TabIndex = 1;
      speLineSmartSize.TextChanged += new EventHandler( doLineChange );
      pnlLineExtra.Controls.Add( speLineSmartSize );

      // The smart size field combo and the smart size check box both go to doLineChange.
      cmbLineSmartSizeField.SelectedIndexChanged += new EventHandler( doLineChange );
      chkLineSmartSize.Click += new EventHandler( doLineChange );

      // marker page
      cmbMarkerStyle.SelectedIndexChanged += new EventHandler( doMarkerChange );
      btnMarkerSymbol.Click += new EventHandler( btnMarkerSymbol_Click );
      btnMarkerColor.Click += new EventHandler( btnMarkerColor_Click );
      chkMarkerAutoColor.Click += new EventHandler( doMarkerChange );
      btnMarkerBitmap.Click += new EventHandler( btnMarkerBitmap_Click );

      // Size and rotation share row y=80, at x=104 and x=208. The symbol gap spin sits below them
      // at (0, 128).
      speMarkerSize = new DRAROVEL_SpinEdit();
      speMarkerSize.Increment = 1;
      speMarkerSize.Location = new Point( 104, 80 );
      speMarkerSize.MaxVal = 1000000;
      speMarkerSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speMarkerSize.Precision = 0;
      speMarkerSize.Size = new Size( 97, 21 );
      speMarkerSize.TabIndex = 10;
      speMarkerSize.TextChanged += new EventHandler( doMarkerChange );
      pnlMarker.Controls.Add( speMarkerSize );

      speMarkerRotate = new DRAROVEL_SpinEdit();
      speMarkerRotate.Increment = 5;
      speMarkerRotate.Location = new Point( 208, 80 );
      speMarkerRotate.MinVal = -180;
      speMarkerRotate.MaxVal = 360;
      speMarkerRotate.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speMarkerRotate.Precision = 0;
      speMarkerRotate.Size = new Size( 97, 21 );
      speMarkerRotate.TabIndex = 12;
      speMarkerRotate.TextChanged += new EventHandler( doMarkerChange );
      pnlMarker.Controls.Add( speMarkerRotate );

      speMarkerSymbolGap = new DRAROVEL_SpinEdit();
      speMarkerSymbolGap.Increment = 1;
      speMarkerSymbolGap.Location = new Point( 0, 128 );
      speMarkerSymbolGap.MaxVal = 1000000;
      speMarkerSymbolGap.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speMarkerSymbolGap.Precision = 0;
      speMarkerSymbolGap.Size = new Size( 97, 21 );
      speMarkerSymbolGap.TabIndex = 14;
      speMarkerSymbolGap.TextChanged += new EventHandler( doMarkerChange );
      pnlMarker.Controls.Add( speMarkerSymbolGap );

      // The colour field button is created after the spins, so it takes TabIndex 22, which comes
      // after the designer controls in tab order. It is linked to the marker colour button at
      // (307, 16).
      fbtnMarkerColor = new DRAROVEL_FieldButton();
      fbtnMarkerColor.Location = new Point( 307, 16 );
      fbtnMarkerColor.Size = new Size( 21, 21 );
      fbtnMarkerColor.Text = "";
      fbtnMarkerColor.TabIndex = 22;
      fbtnMarkerColor.FieldControl = btnMarkerColor;
      fbtnMarkerColor.CommitClick += new EventHandler( fbtnMarkerColor_CommitClick );
      pnlMarker.Controls.Add( fbtnMarkerColor );

      // The rotation spin spans x = 208 to 305, and its field button sits at x=307 with TabIndex
      // 23.
      fbtnMarkerRotate = new DRAROVEL_FieldButton();
      fbtnMarkerRotate.Location = new Point( 307, 80 );
      fbtnMarkerRotate.Size = new Size( 21, 21 );
      fbtnMarkerRotate.Text = "";
      fbtnMarkerRotate.TabIndex = 23;
      fbtnMarkerRotate.FieldControl = speMarkerRotate;
      fbtnMarkerRotate.CommitClick += new EventHandler( fbtnMarkerRotate_CommitClick );
      pnlMarker.Controls.Add( fbtnMarkerRotate );

      cmbMarkerOutlineStyle.SelectedIndexChanged += new EventHandler( doMarkerChange );

      // Outline width: it starts at x=103 with a width of 87 and ends at 190, with its field
      // button at x=193.
      speMarkerOutlineWidth = new DRAROVEL_SpinEdit();
      speMarkerOutlineWidth.Increment = 1;
      speMarkerOutlineWidth.Location = new Point( 103, 16 );
      speMarkerOutlineWidth.MaxVal = 1000000;
      speMarkerOutlineWidth.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speMarkerOutlineWidth.Precision = 0;
      speMarkerOutlineWidth.Size = new Size( 87, 21 );
      speMarkerOutlineWidth.TabIndex = 3;
      speMarkerOutlineWidth.TextChanged += new EventHandler( doMarkerChange );
      pnlMarkerOutline.Controls.Add( speMarkerOutlineWidth );

      chkMarkerOutlineAutoWidth.Click += new EventHandler( doMarkerChange );

      fbtnMarkerOutlineWidth = new DRAROVEL_FieldButton();
      fbtnMarkerOutlineWidth.Location = new Point( 193, 16 );
      fbtnMarkerOutlineWidth.Size = new Size( 21, 21 );
      fbtnMarkerOutlineWidth.Text = "";
      fbtnMarkerOutlineWidth.TabIndex = 5;
      fbtnMarkerOutlineWidth.FieldControl = speMarkerOutlineWidth;
      fbtnMarkerOutlineWidth.CommitClick += new EventHandler( fbtnMarkerOutlineWidth_CommitClick );
      pnlMarkerOutline.Controls.Add( fbtnMarkerOutlineWidth );

      btnMarkerOutlineColor.Click += new EventHandler( btnMarkerOutlineColor_Click );
      chkMarkerOutlineAutoColor.Click += new EventHandler( doMarkerChange );

      // The same coordinates as fbtnMarkerColor, (307, 16), but this button goes in
      // pnlMarkerOutline, so the two do not collide.
      fbtnMarkerOutlineColor = new DRAROVEL_FieldButton();
      fbtnMarkerOutlineColor.Location = new Point( 307, 16 );
      fbtnMarkerOutlineColor.Size = new Size( 21, 21 );
      fbtnMarkerOutlineColor.Text = "";
      fbtnMarkerOutlineColor.TabIndex = 9;
      fbtnMarkerOutlineColor.FieldControl = btnMarkerOutlineColor;
      fbtnMarkerOutlineColor.CommitClick += new EventHandler( fbtnMarkerOutlineColor_CommitClick );
      pnlMarkerOutline.Controls.Add( fbtnMarkerOutlineColor );

      btnMarkerOutlineBitmap.Click += new EventHandler( btnMarkerOutlineBitmap_Click );
      cmbMarkerOutlinePattern.SelectedIndexChanged += new EventHandler( doMarkerChange );
      btnMarkerOutlineSymbol.Click += new EventHandler( btnMarkerOutlineSymbol_Click );

      // Outline symbol gap and rotation sit on row y=128 of the outline panel, at x=102 and x=208.
      speMarkerOutlineSymbolGap = new DRAROVEL_SpinEdit();
      speMarkerOutlineSymbolGap.Increment = 1;
      speMarkerOutlineSymbolGap.Location = new Point( 102, 128 );
      speMarkerOutlineSymbolGap.MaxVal = 1000000;
      speMarkerOutlineSymbolGap.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speMarkerOutlineSymbolGap.Precision = 0;
      speMarkerOutlineSymbolGap.Size = new Size( 97, 21 );
      speMarkerOutlineSymbolGap.TabIndex = 17;
      speMarkerOutlineSymbolGap.TextChanged += new EventHandler( doMarkerChange );
      pnlMarkerOutline.Controls.Add( speMarkerOutlineSymbolGap );

      speMarkerOutlineSymbolRotate = new DRAROVEL_SpinEdit();
      speMarkerOutlineSymbolRotate.Increment = 5;
      speMarkerOutlineSymbolRotate.Location = new Point( 208, 128 );
      speMarkerOutlineSymbolRotate.MinVal = -180;
      speMarkerOutlineSymbolRotate.MaxVal = 360;
      speMarkerOutlineSymbolRotate.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speMarkerOutlineSymbolRotate.Precision = 0;
      speMarkerOutlineSymbolRotate.Size = new Size( 97, 21 );
      speMarkerOutlineSymbolRotate.TabIndex = 19;
      speMarkerOutlineSymbolRotate.TextChanged += new EventHandler( doMarkerChange );
      pnlMarkerOutline.Controls.Add( speMarkerOutlineSymbolRotate );

      // Smart size goes at (8, 24) in pnlMarkerExtra, which differs from the line page's (0, 16).
      speMarkerSmartSize = new DRAROVEL_SpinEdit();
      speMarkerSmartSize.Increment = 1;
      speMarkerSmartSize.Location = new Point( 8, 24 );
      speMarkerSmartSize.MaxVal = 1000000;
      speMarkerSmartSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speMarkerSmartSize.Precision = 0;
      speMarkerSmartSize.Size = new Size( 121, 21 );
      speMarkerSmartSize.TabIndex = 1;
      speMarkerSmartSize.TextChanged += new EventHandler( doMarkerChange );
      pnlMarkerExtra.Controls.Add( speMarkerSmartSize );

      cmbMarkerSmartSizeField.SelectedIndexChanged += new EventHandler( doMarkerChange );
      chkMarkerSmartSize.Click += new EventHandler( doMarkerChange );

      // point page
      cmbPointStyle.SelectedIndexChanged += new EventHandler( doPointChange );

      // Point size spans x = 104 to 196, and its field button sits at x=198.
      spePointSize = new DRAROVEL_SpinEdit();
      spePointSize.Increment = 1;
      spePointSize.Location = new Point( 104, 16 );
      spePointSize.MaxVal = 1000000;
      spePointSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      spePointSize.Precision = 0;
      spePointSize.Size = new Size( 92, 21 );
      spePointSize.TabIndex = 3;
      spePointSize.TextChanged += new EventHandler( doPointChange );
      pnlPoint.Controls.Add( spePointSize );

      // Auto size and auto colour use Click rather than CheckedChanged.
      chkPointAutoSize.Click += new EventHandler( doPointChange );

      fbtnPointSize = new DRAROVEL_FieldButton();
      fbtnPointSize.Location = new Point( 198, 16 );
      fbtnPointSize.Size = new Size( 21, 21 );
      fbtnPointSize.Text = "";
      fbtnPointSize.TabIndex = 5;
      fbtnPointSize.FieldControl = spePointSize;
      fbtnPointSize.CommitClick += new EventHandler( fbtnPointSize_CommitClick );
      pnlPoint.Controls.Add( fbtnPointSize );

      btnPointColor.Click += new EventHandler( btnPointColor_Click );
      chkPointAutoColor.Click += new EventHandler( doPointChange );

      fbtnPointColor = new DRAROVEL_FieldButton();
      fbtnPointColor.Location = new Point( 308, 16 );
      fbtnPointColor.Size = new Size( 21, 21 );
      fbtnPointColor.Text = "";
      fbtnPointColor.TabIndex = 9;
      fbtnPointColor.FieldControl = btnPointColor;
      fbtnPointColor.CommitClick += new EventHandler( fbtnPointColor_CommitClick );
      pnlPoint.Controls.Add( fbtnPointColor );

      btnPointBitmap.Click += new EventHandler( btnPointBitmap_Click );
      cmbPointPattern.SelectedIndexChanged += new EventHandler( doPointChange );
      btnPointSymbol.Click += new EventHandler( btnPointSymbol_Click );

      // Rotation spans x = 104 to 196, but its field button is placed further right at x=211.
      spePointRotate = new DRAROVEL_SpinEdit();
      spePointRotate.Increment = 5;
      spePointRotate.Location = new Point( 104, 128 );
      spePointRotate.MinVal = -180;
      spePointRotate.MaxVal = 360;
      spePointRotate.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      spePointRotate.Precision = 0;
      spePointRotate.Size = new Size( 92, 21 );
      spePointRotate.TabIndex = 17;
      spePointRotate.TextChanged += new EventHandler( doPointChange );
      pnlPoint.Controls.Add( spePointRotate );

      fbtnPointRotate = new DRAROVEL_FieldButton();
      fbtnPointRotate.Location = new Point( 211, 128 );
      fbtnPointRotate.Size = new Size( 21, 21 );
      fbtnPointRotate.Text = "";
      fbtnPointRotate.TabIndex = 18;
      fbtnPointRotate.FieldControl = spePointRotate;
      fbtnPointRotate.CommitClick += new EventHandler( fbtnPointRotate_CommitClick );
      pnlPoint.Controls.Add( fbtnPointRotate );

      cmbPointOutlineStyle.SelectedIndexChanged += new EventHandler( doPointChange );

      // Outline width: it starts at x=104 with a width of 81 and ends at 185, with its field
      // button at x=187.
      spePointOutlineWidth = new DRAROVEL_SpinEdit();
      spePointOutlineWidth.Increment = 1;
      spePointOutlineWidth.Location = new Point( 104, 16 );
      spePointOutlineWidth.MaxVal = 1000000;
      spePointOutlineWidth.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      spePointOutlineWidth.Precision = 0;
      spePointOutlineWidth.Size = new Size( 81, 21 );
      spePointOutlineWidth.TabIndex = 3;
      spePointOutlineWidth.TextChanged += new EventHandler( doPointChange );
      pnlPointOutline.Controls.Add( spePointOutlineWidth );

      chkPointOutlineAutoWidth.Click += new EventHandler( doPointChange );

      fbtnPointOutlineWidth = new DRAROVEL_FieldButton();
      fbtnPointOutlineWidth.Location = new Point( 187, 16 );
      fbtnPointOutlineWidth.Size = new Size( 21, 21 );
      fbtnPointOutlineWidth.Text = "";
      fbtnPointOutlineWidth.TabIndex = 5;
      fbtnPointOutlineWidth.FieldControl = spePointOutlineWidth;
      fbtnPointOutlineWidth.CommitClick += new EventHandler( fbtnPointOutlineWidth_CommitClick );
      pnlPointOutline.Controls.Add( fbtnPointOutlineWidth );

      btnPointOutlineColor.Click += new EventHandler( btnPointOutlineColor_Click );
      chkPointOutlineAutoColor.Click += new EventHandler( doPointChange );

      fbtnPointOutlineColor = new DRAROVEL_FieldButton();
      fbtnPointOutlineColor.Location = new Point( 306, 16 );
      fbtnPointOutlineColor.Size = new Size( 21, 21 );
      fbtnPointOutlineColor.Text = "";
      fbtnPointOutlineColor.TabIndex = 9;
      fbtnPointOutlineColor.FieldControl = btnPointOutlineColor;
      fbtnPointOutlineColor.CommitClick += new EventHandler( fbtnPointOutlineColor_CommitClick );
      pnlPointOutline.Controls.Add( fbtnPointOutlineColor );

      btnPointOutlineBitmap.Click += new EventHandler( btnPointOutlineBitmap_Click );
      cmbPointOutlinePattern.SelectedIndexChanged += new EventHandler( doPointChange );

      // Smart size in pnlPointExtra, with the same placement and size as the marker page's.
      spePointSmartSize = new DRAROVEL_SpinEdit();
      spePointSmartSize.Increment = 1;
      spePointSmartSize.Location = new Point( 8, 24 );
      spePointSmartSize.MaxVal = 1000000;
      spePointSmartSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      spePointSmartSize.Precision = 0;
      spePointSmartSize.Size = new Size( 121, 21 );
      spePointSmartSize.TabIndex = 1;
      spePointSmartSize.TextChanged += new EventHandler( doPointChange );
      pnlPointExtra.Controls.Add( spePointSmartSize );

      cmbPointSmartSizeField.SelectedIndexChanged += new EventHandler( doPointChange );
      chkPointSmartSize.Click += new EventHandler( doPointChange );

      // label page
      speLabelWidth = new DRAROVEL_SpinEdit();
      speLabelWidth.Increment = 1;
      speLabelWidth.Location = new Point( 0, 16 );
      speLabelWidth.MaxVal = 1000000;
      speLabelWidth.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speLabelWidth.Precision = 0;
      speLabelWidth.Size = new Size( 97, 21 );
      speLabelWidth.TabIndex = 1;
      speLabelWidth.TextChanged += new EventHandler( doLabelChange );
      pnlLabel.Controls.Add( speLabelWidth );

      speLabelHeight = new DRAROVEL_SpinEdit();
      speLabelHeight.Increment = 1;
      speLabelHeight.Location = new Point( 104, 16 );
      speLabelHeight.MaxVal = 1000000;
      speLabelHeight.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speLabelHeight.Precision = 0;
      speLabelHeight.Size = new Size( 97, 21 );
      speLabelHeight.TabIndex = 3;
      speLabelHeight.TextChanged += new EventHandler( doLabelChange );
      pnlLabel.Controls.Add( speLabelHeight );

      btnLabelColor.Click += new EventHandler( btnLabelColor_Click );
      chkLabelAutoColor.Click += new EventHandler( doLabelChange );

      // Field button for the label colour, at x=305, linked to the colour button.
      fbtnLabelColor = new DRAROVEL_FieldButton();
      fbtnLabelColor.Location = new Point( 305, 16 );
      fbtnLabelColor.Size = new Size( 21, 21 );
      fbtnLabelColor.Text = "";
      fbtnLabelColor.TabIndex = 7;
      fbtnLabelColor.FieldControl = btnLabelColor;
      fbtnLabelColor.CommitClick += new EventHandler( fbtnLabelColor_CommitClick );
      pnlLabel.Controls.Add( fbtnLabelColor );

      btnLabelBitmap.Click += new EventHandler( btnLabelBitmap_Click );
      cmbLabelPattern.SelectedIndexChanged += new EventHandler( doLabelChange );
      btnLabelFont.Click += new EventHandler( btnLabelFont_Click );

      // The font field button is linked to the designer's font button at (307, 80), and its
      // CommitClick has its own handler.
      fbtnLabelFont = new DRAROVEL_FieldButton();
      fbtnLabelFont.Location = new Point( 307, 80 );
      fbtnLabelFont.Size = new Size( 21, 21 );
      fbtnLabelFont.Text = "";
      fbtnLabelFont.TabIndex = 14;
      fbtnLabelFont.FieldControl = btnLabelFont;
      fbtnLabelFont.CommitClick += new EventHandler( fbtnLabelFont_CommitClick );
      pnlLabel.Controls.Add( fbtnLabelFont );

      // The value and field text boxes send each change in their text straight to doLabelChange.
      edtLabelValue.TextChanged += new EventHandler( doLabelChange );
      edtLabelField.TextChanged += new EventHandler( doLabelChange );
      cmbLabelOutlineStyle.SelectedIndexChanged += new EventHandler( doLabelChange );

      // Outline width spans x = 104 to 185, with its field button at x=187.
      speLabelOutlineWidth = new DRAROVEL_SpinEdit();
      speLabelOutlineWidth.Increment = 1;
      speLabelOutlineWidth.Location = new Point( 104, 16 );
      speLabelOutlineWidth.MaxVal = 1000000;
      speLabelOutlineWidth.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speLabelOutlineWidth.Precision = 0;
      speLabelOutlineWidth.Size = new Size( 81, 21 );
      speLabelOutlineWidth.TabIndex = 3;
      speLabelOutlineWidth.TextChanged += new EventHandler( doLabelChange );
      pnlLabelOutline.Controls.Add( speLabelOutlineWidth );

      chkLabelOutlineAutoWidth.Click += new EventHandler( doLabelChange );

      fbtnLabelOutlineWidth = new DRAROVEL_FieldButton();
      fbtnLabelOutlineWidth.Location = new Point( 187, 16 );
      fbtnLabelOutlineWidth.Size = new Size( 21, 21 );
      fbtnLabelOutlineWidth.Text = "";
      fbtnLabelOutlineWidth.TabIndex = 5;
      fbtnLabelOutlineWidth.FieldControl = speLabelOutlineWidth;
      fbtnLabelOutlineWidth.CommitClick += new EventHandler( fbtnLabelOutlineWidth_CommitClick );
      pnlLabelOutline.Controls.Add( fbtnLabelOutlineWidth );

      btnLabelOutlineColor.Click += new EventHandler( btnLabelOutlineColor_Click );
      chkLabelOutlineAutoColor.Click += new EventHandler( doLabelChange );

      fbtnLabelOutlineColor = new DRAROVEL_FieldButton();
      fbtnLabelOutlineColor.Location = new Point( 307, 16 );
      fbtnLabelOutlineColor.Size = new Size( 21, 21 );
      fbtnLabelOutlineColor.Text = "";
      fbtnLabelOutlineColor.TabIndex = 9;
      fbtnLabelOutlineColor.FieldControl = btnLabelOutlineColor;
      fbtnLabelOutlineColor.CommitClick += new EventHandler( fbtnLabelOutlineColor_CommitClick );
      pnlLabelOutline.Controls.Add( fbtnLabelOutlineColor );

      btnLabelOutlineBitmap.Click += new EventHandler( btnLabelOutlineBitmap_Click );
      cmbLabelOutlinePattern.SelectedIndexChanged += new EventHandler( doLabelChange );

      speLabelSmartSize = new DRAROVEL_SpinEdit();
      speLabelSmartSize.Increment = 1;
      speLabelSmartSize.Location = new Point( 8, 24 );
      speLabelSmartSize.MaxVal = 1000000;
      speLabelSmartSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speLabelSmartSize.Precision = 0;
      speLabelSmartSize.Size = new Size( 121, 21 );
      speLabelSmartSize.TabIndex = 1;
      speLabelSmartSize.TextChanged += new EventHandler( doLabelChange );
      pnlLabelExtra.Controls.Add( speLabelSmartSize );

      cmbLabelSmartSizeField.SelectedIndexChanged += new EventHandler( doLabelChange );
      chkLabelSmartSize.Click += new EventHandler( doLabelChange );
      // Nine position boxes (up, middle and down crossed with left, center and right) all go to
      // the same handler through Click.
      chkLabelUpLeft.Click += new EventHandler( doLabelChange );
      chkLabelUpCenter.Click += new EventHandler( doLabelChange );
      chkLabelUpRight.Click += new EventHandler( doLabelChange );
      chkLabelMiddleLeft.Click += new EventHandler( doLabelChange );
      chkLabelMiddleCenter.Click += new EventHandler( doLabelChange );
      chkLabelMiddleRight.Click += new EventHandler( doLabelChange );
      chkLabelDownLeft.Click += new EventHandler( doLabelChange );
      chkLabelDownCenter.Click += new EventHandler( doLabelChange );
      chkLabelDownRight.Click += new EventHandler( doLabelChange );

      // This field button is linked to ctlLabelPosition, a control from the designer. It sits at
      // (143, 0) in pnlLabelPosition.
      fbtnLabelPosition = new DRAROVEL_FieldButton();
      fbtnLabelPosition.Location = new Point( 143, 0 );
      fbtnLabelPosition.Size = new Size( 21, 21 );
      fbtnLabelPosition.Text = "";
      fbtnLabelPosition.TabIndex = 1;
      fbtnLabelPosition.FieldControl = ctlLabelPosition;
      fbtnLabelPosition.CommitClick += new EventHandler( fbtnLabelPosition_CommitClick );
      pnlLabelPosition.Controls.Add( fbtnLabelPosition );

      // Each alignment radio button raises Click and goes to doLabelChange.
      rbLabelAlignNone.Click += new EventHandler( doLabelChange );
      rbLabelAlignSingle.Click += new EventHandler( doLabelChange );
      rbLabelAlignLeft.Click += new EventHandler( doLabelChange );
      rbLabelAlignCenter.Click += new EventHandler( doLabelChange );
      rbLabelAlignRight.Click += new EventHandler( doLabelChange );
      rbLabelAlignFollow.Click += new EventHandler( doLabelChange );
      chkLabelAllocator.Click += new EventHandler( doLabelChange );

      // Label rotation spans x = 168 to 253 on row y=131, and its field button sits at x=255.
      speLabelRotate = new DRAROVEL_SpinEdit();
      speLabelRotate.Increment = 5;
      speLabelRotate.Location = new Point( 168, 131 );
      speLabelRotate.MinVal = -180;
      speLabelRotate.MaxVal = 360;
      speLabelRotate.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speLabelRotate.Precision = 0;
      speLabelRotate.Size = new Size( 85, 21 );
      speLabelRotate.TabIndex = 6;
      speLabelRotate.TextChanged += new EventHandler( doLabelChange );
      pnlLabelPosition.Controls.Add( speLabelRotate );

      fbtnLabelRotate = new DRAROVEL_FieldButton();
      fbtnLabelRotate.Location = new Point( 255, 131 );
      fbtnLabelRotate.Size = new Size( 21, 21 );
      fbtnLabelRotate.Text = "";
      fbtnLabelRotate.TabIndex = 7;
      fbtnLabelRotate.FieldControl = speLabelRotate;
      fbtnLabelRotate.CommitClick += new EventHandler( fbtnLabelRotate_CommitClick );
      pnlLabelPosition.Controls.Add( fbtnLabelRotate );

      // The duplicates and overlap boxes also use Click.
      chkLabelDuplicates.Click += new EventHandler( doLabelChange );
      chkLabelOverlap.Click += new EventHandler( doLabelChange );

      // chart page
      cmbChartStyle.SelectedIndexChanged += new EventHandler( doChartChange );

      // Chart size spin in units, at (112, 16).
      speChartSize = new DRAROVEL_SpinEdit();
      speChartSize.Increment = 1;
      speChartSize.Location = new Point( 112, 16 );
      speChartSize.MaxVal = 1000000;
      speChartSize.Mode = DRAROVEL_SpinEditMode.spinUNITS;
      speChartSize.Precision = 0;
      speChartSize.Size = new Size( 97, 21 );
      speChartSize.TabIndex = 3;
      speChartSize.TextChanged += new EventHandler( doChartChange );
      pnlChart.Controls.Add( speChartSize );

      chkChartAutoSize.Click += new EventHandler( doChartChange );
      // Minimum and maximum chart values are plain text boxes here, not spin edits, so their text
      // reaches doChartChange unchecked.
      edtChartMinVal.TextChanged += new EventHandler( doChartChange );
      edtChartMaxVal.TextChanged += new EventHandler( doChartChange );
      // Eight value slots follow, numbered 1 to 8. Each slot pairs a combo with a text box, and
      // each control has its own handler, giving sixteen handlers in all.
      cmbChartValue1.SelectedIndexChanged += new EventHandler( cmbChartValue1_SelectedIndexChanged );
      edtChartValue1.TextChanged += new EventHandler( edtChartValue1_TextChanged );
      cmbChartValue2.SelectedIndexChanged += new EventHandler( cmbChartValue2_SelectedIndexChanged );
      edtChartValue2.TextChanged += new EventHandler( edtChartValue2_TextChanged );
      cmbChartValue3.SelectedIndexChanged += new EventHandler( cmbChartValue3_SelectedIndexChanged );
      edtChartValue3.TextChanged += new EventHandler( edtChartValue3_TextChanged );
      cmbChartValue4.SelectedIndexChanged += new EventHandler( cmbChartValue4_SelectedIndexChanged );
      edtChartValue4.TextChanged += new EventHandler( edtChartValue4_TextChanged );
      cmbChartValue5.SelectedIndexChanged += new EventHandler( cmbChartValue5_SelectedIndexChanged );
      edtChartValue5.TextChanged += new EventHandler( edtChartValue5_TextChanged );
      cmbChartValue6.SelectedIndexChanged += new EventHandler( cmbChartValue6_SelectedIndexChanged );
      edtChartValue6.TextChanged += new EventHandler( edtChartValue6_TextChanged );
      cmbChartValue7.SelectedIndexChanged += new EventHandler( cmbChartValue7_SelectedIndexChanged );
      edtChartValue7.TextChanged += new EventHandler( edtChartValue7_TextChanged );
      cmbChartValue8.SelectedIndexChanged += new EventHandler( cmbChartValue8_SelectedIndexChanged );
      edtChartValue8.TextChanged += new EventHandler( edtChartValue8_TextChanged );
      chkChartLegend.Click += new EventHandler( doChartChange );

      // pixel page
      speRed = new DRAROVEL_SpinEdit();
      speRed.Increment = 5;
      speRed.Location = new Point( 8, 24 );
      speRed.MinVal = -100;
      speRed.MaxVal = 100;
      speRed.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speRed.Precision = 0;
      speRed.Size = new Size( 97, 21 );
      speRed.TabIndex = 1;
      speRed.TextChanged += new EventHandler( doPixelChange );
      pnlPixel.Controls.Add( speRed );

      speGreen = new DRAROVEL_SpinEdit();
      speGreen.Increment = 5;
      speGreen.Location = new Point( 120, 24 );
      speGreen.MinVal = -100;
      speGreen.MaxVal = 100;
      speGreen.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speGreen.Precision = 0;
      speGreen.Size = new Size( 97, 21 );
      speGreen.TabIndex = 3;
      speGreen.TextChanged += new EventHandler( doPixelChange );
      pnlPixel.Controls.Add( speGreen );

      speBlue = new DRAROVEL_SpinEdit();
      speBlue.Increment = 5;
      speBlue.Location = new Point( 232, 24 );
      speBlue.MinVal = -100;
      speBlue.MaxVal = 100;
      speBlue.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speBlue.Precision = 0;
      speBlue.Size = new Size( 97, 21 );
      speBlue.TabIndex = 5;
      speBlue.TextChanged += new EventHandler( doPixelChange );
      pnlPixel.Controls.Add( speBlue );

      speBrightness = new DRAROVEL_SpinEdit();
      speBrightness.Increment = 5;
      speBrightness.Location = new Point( 8, 72 );
      speBrightness.MinVal = -100;
      speBrightness.MaxVal = 100;
      speBrightness.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speBrightness.Precision = 0;
      speBrightness.Size = new Size( 97, 21 );
      speBrightness.TabIndex = 7;
      speBrightness.TextChanged += new EventHandler( doPixelChange );
      pnlPixel.Controls.Add( speBrightness );

      speContrast = new DRAROVEL_SpinEdit();
      speContrast.Increment = 5;
      speContrast.Location = new Point( 120, 72 );
      speContrast.MinVal = -100;
      speContrast.MaxVal = 100;
      speContrast.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speContrast.Precision = 0;
      speContrast.Size = new Size( 97, 21 );
      speContrast.TabIndex = 9;
      speContrast.TextChanged += new EventHandler( doPixelChange );
      pnlPixel.Controls.Add( speContrast );

      // The band selectors for red, green, blue and alpha, and the inversion, grayscale and
      // histogram boxes, also go to doPixelChange.
      cmbRedBand.SelectedIndexChanged += new EventHandler( doPixelChange );
      cmbGreenBand.SelectedIndexChanged += new EventHandler( doPixelChange );
      cmbBlueBand.SelectedIndexChanged += new EventHandler( doPixelChange );
      cmbAlphaBand.SelectedIndexChanged += new EventHandler( doPixelChange );
      chkInversion.Click += new EventHandler( doPixelChange );
      chkGrayscale.Click += new EventHandler( doPixelChange );
      chkHistogram.Click += new EventHandler( doPixelChange );
      // The reset button has its own handler rather than sending its click to doPixelChange.
      btnPixelReset.Click += new EventHandler( btnPixelReset_Click );

      // grid page
      btnGridAdd.ImageList = imgListParams;
      btnGridAdd.ImageIndex = 0;
      btnGridAdd.Click += new EventHandler( btnGridAdd_Click );
      btnGridDelete.ImageList = imgListParams;
      btnGridDelete.ImageIndex = 1;
      btnGridDelete.Click += new EventHandler( btnGridDelete_Click );
      btnGridClear.ImageList = imgListParams;
      btnGridClear.ImageIndex = 2;
      btnGridClear.Click += new EventHandler( btnGridClear_Click );
      btnGridColor.Click += new EventHandler( btnGridColor_Click );

      // Grid min and max spins span the whole double range with Precision 99. They sit on row y=32
      // at x=72 and x=128, each 57 wide.
      speGridMin = new DRAROVEL_SpinEdit();
      speGridMin.Location = new Point( 72, 32 );
      speGridMin.MinVal = double.MinValue;
      speGridMin.MaxVal = double.MaxValue;
      speGridMin.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speGridMin.Precision = 99;
      speGridMin.Size = new Size( 57, 21 );
      speGridMin.TabIndex = 5;
      speGridMin.TextChanged += new EventHandler( doGridChange );
      pnlGrid.Controls.Add( speGridMin );

      speGridMax = new DRAROVEL_SpinEdit();
      speGridMax.Location = new Point( 128, 32 );
      speGridMax.MinVal = double.MinValue;
      speGridMax.MaxVal = double.MaxValue;
      speGridMax.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      speGridMax.Precision = 99;
      speGridMax.Size = new Size( 57, 21 );
      speGridMax.TabIndex = 7;
      speGridMax.TextChanged += new EventHandler( doGridChange );
      pnlGrid.Controls.Add( speGridMax );

      edtGridLegend.TextChanged += new EventHandler( doGridChange );
      // DrawItem is raised only when the combo's DrawMode is an owner-draw mode. This method does
      // not set DrawMode.
      cmbGridRamp.DrawItem += new DrawItemEventHandler( cmbGridRamp_DrawItem );
      // A ramp selection goes to its own handler, while shadow and band changes go to
      // doGridChange.
      cmbGridRamp.SelectedIndexChanged += new EventHandler( cmbGridRamp_SelectedIndexChanged );
      chkGridShadow.CheckedChanged += new EventHandler( doGridChange );
      cmbGridBand.SelectedIndexChanged += new EventHandler( doGridChange );

      // 3D page
      chk3DLayer.CheckedChanged += new EventHandler( do3DChange );
      chk3DEdges.CheckedChanged += new EventHandler( do3DChange );
      chk3DWalls.CheckedChanged += new EventHandler( do3DChange );

      // False Z offset, ranging from -999 to 999 in steps of 10. The false M spin uses the same
      // settings at x=143.
      spe3DFalseZ = new DRAROVEL_SpinEdit();
      spe3DFalseZ.Increment = 10;
      spe3DFalseZ.Location = new Point( 11, 108 );
      spe3DFalseZ.MinVal = -999;
      spe3DFalseZ.MaxVal = 999;
      spe3DFalseZ.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      spe3DFalseZ.Precision = 0;
      spe3DFalseZ.Size = new Size( 97, 21 );
      spe3DFalseZ.TabIndex = 4;
      spe3DFalseZ.TextChanged += new EventHandler( do3DChange );
      pnl3D.Controls.Add( spe3DFalseZ );

      // Z scale allows ±100000000 with Precision 4, and its Increment is left unset. The M scale
      // spin at x=143 is set up the same way.
      spe3DScaleZ = new DRAROVEL_SpinEdit();
      spe3DScaleZ.Location = new Point( 11, 159 );
      spe3DScaleZ.MinVal = -100000000;
      spe3DScaleZ.MaxVal = 100000000;
      spe3DScaleZ.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      spe3DScaleZ.Precision = 4;
      spe3DScaleZ.Size = new Size( 97, 21 );
      spe3DScaleZ.TabIndex = 6;
      spe3DScaleZ.TextChanged += new EventHandler( do3DChange );
      pnl3D.Controls.Add( spe3DScaleZ );

      spe3DFalseM = new DRAROVEL_SpinEdit();
      spe3DFalseM.Increment = 10;
      spe3DFalseM.Location = new Point( 143, 108 );
      spe3DFalseM.MinVal = -999;
      spe3DFalseM.MaxVal = 999;
      spe3DFalseM.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      spe3DFalseM.Precision = 0;
      spe3DFalseM.Size = new Size( 97, 21 );
      spe3DFalseM.TabIndex = 8;
      spe3DFalseM.TextChanged += new EventHandler( do3DChange );
      pnl3D.Controls.Add( spe3DFalseM );

      spe3DScaleM = new DRAROVEL_SpinEdit();
      spe3DScaleM.Location = new Point( 143, 159 );
      spe3DScaleM.MinVal = -100000000;
      spe3DScaleM.MaxVal = 100000000;
      spe3DScaleM.Mode = DRAROVEL_SpinEditMode.spinVALUE;
      spe3DScaleM.Precision = 4;
      spe3DScaleM.Size = new Size( 97, 21 );
      spe3DScaleM.TabIndex = 10;
      spe3DScaleM.TextChanged += new EventHandler( do3DChange );
      pnl3D.Controls.Add( spe3DScaleM );

      cmb3DMode.SelectedIndexChanged += new EventHandler( do3DChange );
      cmb3DGround.SelectedIndexChanged += new EventHandler( do3DChange );

      // Unlike the other field buttons in this method, neither 3D field button is given a
      // FieldControl or a CommitClick handler here.
      fbtn3DScaleZ = new DRAROVEL_FieldButton();
      fbtn3DScaleZ.Location = new Point( 112, 158 );
      fbtn3DScaleZ.Size = new Size( 21, 21 );
      fbtn3DScaleZ.Text = "";
      fbtn3DScaleZ.TabIndex = 9;
      pnl3D.Controls.Add( fbtn3DScaleZ );

      fbtn3DScaleM = new DRAROVEL_FieldButton();
      fbtn3DScaleM.Location = new Point( 243, 158 );
      fbtn3DScaleM.Size = new Size( 21, 21 );
      fbtn3DScaleM.Text = "";
      fbtn3DScaleM.TabIndex = 9;
      pnl3D.Controls.Add( fbtn3DScaleM );

      // preview
      gisPreview = new DRAROVEL_ViewerWnd();
      gisPreview.AutoCenter = false;
      gisPreview.BackColor = SystemColors.Control;
      gisPreview.BigExtentMargin = -10;
      gisPreview.BorderStyle = BorderStyle.None;
      gisPreview.CachedPaint = true;
      gisPreview.CodePage = 0;
      gisPreview.Copyright = "";
      gisPreview.Cursor = Cursors.Default;
      gisPreview.CursorForDrag = Cursors.Default;
      gisPreview.CursorForEdit = Cursors.Default;
      gisPreview.CursorForSelect = Cursors.Default;
      gisPreview.CursorForZoom = Cursors.Default;
      gisPreview.Device = DRAROVEL_Device.gisDeviceWindow;
      // The viewer is disabled, so WinForms does not pass it mouse or keyboard input.
      gisPreview.Enabled = false;
      gisPreview.FullPaint = true;
      gisPreview.IncrementalPaint = false;
      gisPreview.InterruptByEsc = true;
      gisPreview.Location = new Point( 360, 136 );
      gisPreview.Mode = DRAROVEL_ViewerMode.gisSelect;
      gisPreview.ModeMouseButton = MouseButtons.Left;
      gisPreview.Name = "";
      gisPreview.OldCachedPaint = false;
      gisPreview.OutCodePage = 0;
      gisPreview.PrinterTileSize = 512;
      gisPreview.PrinterModeDraft = false;
      gisPreview.PrinterModeForceBitmap = false;
      gisPreview.PrintFooterFont = new Font( "", 10F, FontStyle.Regular, GraphicsUnit.Point, 0 );
      gisPreview.PrintFooterFontColor = SystemColors.WindowText;
      gisPreview.PrintSubtitleFont = new Font( "", 14F, FontStyle.Bold, GraphicsUnit.Point, 0 );
      gisPreview.PrintSubtitleFontColor = SystemColors.WindowText;
      gisPreview.PrintTitleFont = new Font( "", 18F, FontStyle.Bold, GraphicsUnit.Point, 0 );
      gisPreview.PrintTitleFontColor = SystemColors.WindowText;
      gisPreview.RestrictedDrag = true;
      gisPreview.ScrollBars = ScrollBars.None;
      gisPreview.SelectionOutlineOnly = false;
      gisPreview.SelectionTransparency = 100;
      gisPreview.SelectionWidth = 100;
      // The preview area is 89 by 145 pixels.
      gisPreview.Size = new Size( 89, 145 );
      gisPreview.TabIndex = 10;
      gisPreview.UseRTree = false;
      gisPreview.Zoom = 1;
      gisPreview.ZoomEx = 15;
      // The viewer is added last, after every page has been set up.
      this.Controls.Add( gisPreview );
    }
  }
}
