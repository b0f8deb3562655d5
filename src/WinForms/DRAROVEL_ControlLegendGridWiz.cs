/*
 * Runs a modal dialog that builds a colour ramp for a pixel layer's legend. Execute takes the
 * layer, a parameter section and an optional help callback. It seeds the value spin edits from the
 * layer's height range, loads preset ramps from the embedded COLORRAMPS XML, renders one gradient
 * bitmap per preset and then shows the form. The radio buttons switch between a custom
 * three-colour ramp and a preset chosen from an owner-drawn combo box. The min, mid and max colour
 * buttons keep their colour in Tag, and renderingRamps, bitmaps and the combo items share one
 * index. The apply button (btnOk) passes either the custom settings or the chosen preset's map to
 * the layer, together with the parameter section.
 */
namespace LorlaRel.NDK.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using LorlaRel.NDK;

    /// <summary>
    /// Lightweight Wizard for grid legend.
    /// </summary>
    internal class DRAROVEL_ControlLegendGridWiz : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlFirst;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.CheckBox chkAverage;

        /// <summary>
        /// The spin edits are created in CreateControls rather than InitializeComponent, so they
        /// can be placed relative to the labels' bounds.
        /// </summary>
        private DRAROVEL_SpinEdit seMin;
        private DRAROVEL_SpinEdit seMid;
        private DRAROVEL_SpinEdit seMax;
        private DRAROVEL_SpinEdit seMeshStep;
        private DRAROVEL_SpinEdit seMeshStepLegend;

        private System.Windows.Forms.Button btnMin;
        private System.Windows.Forms.Button btnMax;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMeshStep;
        private System.Windows.Forms.Label lblMeshLegStep;
        private System.Windows.Forms.Label lblRamps;
        private System.Windows.Forms.Button btnMid;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.RadioButton radNew;
        private System.Windows.Forms.RadioButton radAdd;
        private System.Windows.Forms.RadioButton radSelect;
        private System.Windows.Forms.ComboBox cbxRamps;
        /// <summary>
        /// Help callback passed to Execute; btnHelp and F1 raise it with the form's Name, and a
        /// null value makes help do nothing.
        /// </summary>
        protected DRAROVEL_HelpEvent pOnHelp;
        /// <summary>
        /// Target layer set by Execute; btnOk_Click calls it without a null check, so Execute is
        /// the expected way to show this dialog.
        /// </summary>
        DRAROVEL_LayerPixel   oLayer;
        private DRAROVEL_ParamsSectionPixel oParams;
        /// <summary>
        /// Localize sets this to 0, and btnOkHelp_Enabled uses 0 to show btnOk in place of btnNext.
        /// </summary>
        private int mode;
        /// <summary>
        /// Preset ramps parsed by GenerateRampList; entry i matches combo item i and bitmaps[i],
        /// and btnOk_Click and cbxRamps_DrawItem both rely on that alignment.
        /// </summary>
        private DRAROVEL_GradientMap[] renderingRamps;
        /// <summary>
        /// One horizontal gradient strip per preset ramp, painted into the combo box by
        /// cbxRamps_DrawItem.
        /// </summary>
        private System.Collections.Generic.List<Bitmap> bitmaps;

        public DRAROVEL_ControlLegendGridWiz()
        {
            // The order matters: the layout must exist before CreateControls positions spin edits
            // from label bounds and wires button handlers, and Localize runs last because it
            // overwrites the layout texts and stores colours on the buttons.
            components = null;
            InitializeComponent();
            CreateControls();
            Localize();
        }

        /// <summary>
        /// Builds the panel, buttons, radio buttons and labels; cbxRamps is set to OwnerDrawFixed
        /// so its items are painted by cbxRamps_DrawItem, and the ClientSize set here is recomputed
        /// by Execute.
        /// </summary>
        void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlFirst = new System.Windows.Forms.Panel();
            this.lblRamps = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.cbxRamps = new System.Windows.Forms.ComboBox();
            this.radSelect = new System.Windows.Forms.RadioButton();
            this.radAdd = new System.Windows.Forms.RadioButton();
            this.radNew = new System.Windows.Forms.RadioButton();
            this.lblMeshLegStep = new System.Windows.Forms.Label();
            this.lblMeshStep = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.btnMax = new System.Windows.Forms.Button();
            this.btnMid = new System.Windows.Forms.Button();
            this.chkAverage = new System.Windows.Forms.CheckBox();
            this.btnMin = new System.Windows.Forms.Button();
            this.lblMin = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.pnlFirst.SuspendLayout();
            this.SuspendLayout();

            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(368, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";

            this.btnHelp.Location = new System.Drawing.Point(368, 40);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(73, 25);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "&Help";

            this.pnlFirst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFirst.Controls.Add(this.btnOk);
            this.pnlFirst.Controls.Add(this.lblRamps);
            this.pnlFirst.Controls.Add(this.btnNext);
            this.pnlFirst.Controls.Add(this.cbxRamps);
            this.pnlFirst.Controls.Add(this.radSelect);
            this.pnlFirst.Controls.Add(this.radAdd);
            this.pnlFirst.Controls.Add(this.radNew);
            this.pnlFirst.Controls.Add(this.lblMeshLegStep);
            this.pnlFirst.Controls.Add(this.lblMeshStep);
            this.pnlFirst.Controls.Add(this.lblMax);
            this.pnlFirst.Controls.Add(this.btnMax);
            this.pnlFirst.Controls.Add(this.btnMid);
            this.pnlFirst.Controls.Add(this.chkAverage);
            this.pnlFirst.Controls.Add(this.btnMin);
            this.pnlFirst.Controls.Add(this.lblMin);

            this.pnlFirst.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlFirst.Location = new System.Drawing.Point(8, 8);
            this.pnlFirst.Name = "pnlFirst";
            this.pnlFirst.Size = new System.Drawing.Size(353, 302);
            this.pnlFirst.TabIndex = 2;

            this.lblRamps.Location = new System.Drawing.Point(20, 220);
            this.lblRamps.Name = "lblRamps";
            this.lblRamps.Size = new System.Drawing.Size(50, 13);
            this.lblRamps.TabIndex = 15;
            this.lblRamps.Text = "Ramps";

            this.btnNext.Location = new System.Drawing.Point(259, 263);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(73, 25);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "O&K";

            this.cbxRamps.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxRamps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRamps.Location = new System.Drawing.Point(23, 236);
            this.cbxRamps.Name = "cbxRamps";
            this.cbxRamps.Size = new System.Drawing.Size(309, 21);
            this.cbxRamps.TabIndex = 14;
            this.cbxRamps.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxRamps_DrawItem);

            this.radSelect.AutoSize = true;
            this.radSelect.Location = new System.Drawing.Point(17, 40);
            this.radSelect.Name = "radSelect";
            this.radSelect.Size = new System.Drawing.Size(92, 17);
            this.radSelect.TabIndex = 13;
            this.radSelect.Text = "Select a ramp:";
            this.radSelect.CheckedChanged += new System.EventHandler(this.select_CheckedChanged);
            
            this.radAdd.AutoSize = true;
            this.radAdd.Location = new System.Drawing.Point(17, 21);
            this.radAdd.Name = "radAdd";
            this.radAdd.Size = new System.Drawing.Size(81, 17);
            this.radAdd.TabIndex = 12;
            this.radAdd.Text = "Add a ramp";
            this.radAdd.CheckedChanged += new System.EventHandler(this.add_CheckedChanged);
            
            this.radNew.AutoSize = true;
            this.radNew.Location = new System.Drawing.Point(17, 4);
            this.radNew.Name = "radNew";
            this.radNew.Size = new System.Drawing.Size(84, 17);
            this.radNew.TabIndex = 11;
            this.radNew.Text = "New ramp:";
            this.radNew.CheckedChanged += new System.EventHandler(this.new_CheckedChanged);
            
            this.lblMeshLegStep.AutoSize = true;
            this.lblMeshLegStep.Location = new System.Drawing.Point(234, 117);
            this.lblMeshLegStep.Name = "lblMeshLegStep";
            this.lblMeshLegStep.Size = new System.Drawing.Size(53, 13);
            this.lblMeshLegStep.TabIndex = 10;
            this.lblMeshLegStep.Text = "Mesh step";

            this.lblMeshStep.AutoSize = true;
            this.lblMeshStep.Location = new System.Drawing.Point(234, 69);
            this.lblMeshStep.Name = "lblMeshStep";
            this.lblMeshStep.Size = new System.Drawing.Size(39, 13);
            this.lblMeshStep.TabIndex = 9;
            this.lblMeshStep.Text = "Mesh step";

            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(20, 165);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(37, 13);
            this.lblMax.TabIndex = 7;
            this.lblMax.Text = "Max";

            this.btnMax.Location = new System.Drawing.Point(132, 181);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(33, 21);
            this.btnMax.TabIndex = 6;

            this.btnMid.Location = new System.Drawing.Point(132, 133);
            this.btnMid.Name = "btnMid";
            this.btnMid.Size = new System.Drawing.Size(33, 21);
            this.btnMid.TabIndex = 5;
            
            this.chkAverage.AutoSize = true;
            this.chkAverage.Checked = true;
            this.chkAverage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAverage.Location = new System.Drawing.Point(20, 117);
            this.chkAverage.Name = "chkAverage";
            this.chkAverage.Size = new System.Drawing.Size(61, 17);
            this.chkAverage.TabIndex = 3;
            this.chkAverage.Text = "Average";
            
            this.btnMin.Location = new System.Drawing.Point(132, 85);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(33, 21);
            this.btnMin.TabIndex = 2;

            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(20, 69);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(34, 13);
            this.lblMin.TabIndex = 0;
            this.lblMin.Text = "Min";

            this.btnOk.Location = new System.Drawing.Point(180, 263);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(73, 25);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&Invert";

            this.AcceptButton = this.btnOk;

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(656, 438);
            this.Controls.Add(this.pnlFirst);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(242, 245);
            this.Name = "DRAROVEL_ControlLegendGridWiz";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grid Legend Wizard";
            this.pnlFirst.ResumeLayout(false);
            this.pnlFirst.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Attaches event handlers and adds the five value spin edits to the panel, each with a
        /// range of plus or minus 1e308 and Precision 20.
        /// </summary>
        void CreateControls()
        {
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.this_KeyDown );
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // All three colour buttons share one handler; ChooseColor uses sender to know which
            // button's colour to change.
            this.btnMax.Click += new System.EventHandler(this.btnColor_Click);
            this.btnMid.Click += new System.EventHandler(this.btnColor_Click);
            this.btnMin.Click += new System.EventHandler(this.btnColor_Click);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click );
            //
            // seMin
            //
            seMin = new DRAROVEL_SpinEdit();
            this.seMin.Increment = 0;
            // Placed two pixels below its label, so each spin edit follows its label if the layout
            // moves.
            this.seMin.Location = new System.Drawing.Point(this.lblMin.Left, this.lblMin.Bottom + 2);
            this.seMin.MinVal = -1e+308;
            this.seMin.MaxVal = 1e+308;
            this.seMin.Mode = LorlaRel.NDK.DRAROVEL_SpinEditMode.spinVALUE;
            this.seMin.Precision = 20;
            this.seMin.Size = new System.Drawing.Size(105, 21);
            this.seMin.TabIndex = 1;
            this.pnlFirst.Controls.Add(this.seMin);
            //
            // seMid
            //
            seMid = new DRAROVEL_SpinEdit();
            this.seMid.Increment = 0;
            // seMid sits under chkAverage, which controls whether seMid and btnMid are enabled.
            this.seMid.Location = new System.Drawing.Point(this.lblMin.Left, this.chkAverage.Bottom + 2);
            this.seMid.MinVal = -1e+308;
            this.seMid.MaxVal = 1e+308;
            this.seMid.Mode = LorlaRel.NDK.DRAROVEL_SpinEditMode.spinVALUE;
            this.seMid.Precision = 20;
            this.seMid.Size = new System.Drawing.Size(105, 21);
            this.seMid.TabIndex = 4;
            this.pnlFirst.Controls.Add(this.seMid);
            //
            //seMax
            //
            seMax = new DRAROVEL_SpinEdit();
            this.seMax.Increment = 0;
            this.seMax.Location = new System.Drawing.Point(this.lblMin.Left, this.lblMax.Bottom + 2);
            this.seMax.MinVal = -1e+308;
            this.seMax.MaxVal = 1e+308;
            this.seMax.Mode = LorlaRel.NDK.DRAROVEL_SpinEditMode.spinVALUE;
            this.seMax.Precision = 20;
            this.seMax.Size = new System.Drawing.Size(105, 21);
            this.seMax.TabIndex = 8;
            this.pnlFirst.Controls.Add(this.seMax);
            //
            // seMeshStepLegend
            //
            seMeshStepLegend = new DRAROVEL_SpinEdit();
            this.seMeshStepLegend.Increment = 0;
            // The legend step edit sits in the right-hand column under lblMeshLegStep, above
            // seMeshStep's column position.
            this.seMeshStepLegend.Location = new System.Drawing.Point( this.lblMeshLegStep.Left, this.lblMeshLegStep.Bottom + 2);
            this.seMeshStepLegend.MinVal = -1e+308;
            this.seMeshStepLegend.MaxVal = 1e+308;
            this.seMeshStepLegend.Mode = LorlaRel.NDK.DRAROVEL_SpinEditMode.spinVALUE;
            this.seMeshStepLegend.Precision = 20;
            this.seMeshStepLegend.Size = new System.Drawing.Size(105, 21);
            this.seMeshStepLegend.TabIndex = 12;
            this.pnlFirst.Controls.Add(this.seMeshStepLegend);

            //
            // seMeshStep
            //
            seMeshStep = new DRAROVEL_SpinEdit();
            this.seMeshStep.Increment = 0;
            this.seMeshStep.Location = new System.Drawing.Point(this.lblMeshStep.Left, this.lblMeshStep.Bottom + 2);
            this.seMeshStep.MinVal = -1e+308;
            this.seMeshStep.MaxVal = 1e+308;
            this.seMeshStep.Mode = LorlaRel.NDK.DRAROVEL_SpinEditMode.spinVALUE;
            this.seMeshStep.Precision = 20;
            this.seMeshStep.Size = new System.Drawing.Size(105, 21);
            this.seMeshStep.TabIndex = 10;
            this.pnlFirst.Controls.Add(this.seMeshStep);

       }

        protected override void Dispose(bool disposing)
        {
            // components is set to null in the constructor and is not assigned here, so only the
            // base Form disposes the child controls.
            if ( disposing && components != null )
                components.Dispose();
            base.Dispose(disposing);
        }
 
        /// <summary>
        /// Rebuilds the form font with the localized character set, replaces the layout texts with
        /// resource strings, and gives the colour buttons their default blue, lime and red colours.
        /// </summary>
        void Localize()
        {
            this.Font = new System.Drawing.Font(this.Font.Name,
                                                this.Font.Size,
                                                this.Font.Style,
                                                this.Font.Unit,
                                                LorlaRel.NDK.__Global.GisLocalizedCharset(),
                                                this.Font.GdiVerticalFont);

            this.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_GRID);

            this.btnHelp.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_HELP);
            this.btnCancel.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL);
            // btnOk's design-time text is replaced by the apply caption from resources.
            this.btnOk.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_APPLY);
            this.btnNext.Text = __Global.PrepareLabel(LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_BTN_NEXT));
            this.lblMin.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLMIN);
            this.chkAverage.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_CHKAVG);
            this.lblMax.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLMAX);
            this.lblMeshStep.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLSTEP);
            this.lblMeshLegStep.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_LBLLEGSTEP);
            this.lblRamps.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMPS);
            this.radNew.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_NEW);
            this.radAdd.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_ADD);
            this.radSelect.Text = LorlaRel.NDK.__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_LEGEND_WIZARD_RAMP_SELECT);

            // SetColor also stores the Color in the button's Tag; btnOk_Click and ChooseColor
            // unbox Tag as Color, so this must happen before either can run.
            SetColor(this.btnMin, Color.Blue);
            SetColor(this.btnMid, Color.Lime);
            SetColor(this.btnMax, Color.Red );

            mode = 0;
            this.pOnHelp = null;
        }

        void btnColor_Click(object sender, System.EventArgs e)
        {
            ChooseColor(sender);
        }
 
       #region GUI events
        
        /// <summary>
        /// Setting DialogResult on a modally shown form closes it and makes ShowDialog in Execute
        /// return Cancel.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        void btnHelp_Click(object sender, EventArgs e)
        {
            if (pOnHelp != null)
                pOnHelp(this, new DRAROVEL_HelpEventArgs(this.Name));
        }

        /// <summary>
        /// Generates the legend ramp from whichever mode is checked. New and Add share one call
        /// built from the three button colours (converted to Win32 values), the min, mid and max
        /// values, the average flag and both steps. Select passes the chosen preset's map with only
        /// min and max.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e)
        {
            if (radNew.Checked || radAdd.Checked)
            {
                oLayer.GenerateRamp(
                    ColorTranslator.ToWin32((Color)btnMin.Tag),
                    ColorTranslator.ToWin32((Color)btnMid.Tag),
                    ColorTranslator.ToWin32((Color)btnMax.Tag),
                    seMin.Value,
                    seMid.Value,
                    seMax.Value,
                    chkAverage.Checked,
                    seMeshStep.Value,
                    seMeshStepLegend.Value,
                    oParams,
                    true);
            }
            else if (cbxRamps.SelectedIndex >= 0)
            {
                // The combo index also indexes renderingRamps, because GenerateRampList adds names
                // in array order.
                oLayer.GenerateRampEx(
                    seMin.Value,
                    seMax.Value,
                    renderingRamps[cbxRamps.SelectedIndex].Map,
                    oParams);
            }

            // Reached on every branch, so the dialog returns OK even when Select is checked and no
            // preset is selected.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        void btnNext_Click(object sender, EventArgs e)
        {
            // After the step, btnOkHelp_Enabled refreshes which of btnNext or btnOk is visible and
            // the mid controls' state.
            doNextStep(sender);
            btnOkHelp_Enabled(sender);
        }

        /// <summary>
        /// Escape cancels, Enter runs doNextStep and F1 raises help; all other keys are ignored.
        /// </summary>
        void this_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) btnCancel_Click(sender, e);
            else if (e.KeyCode == Keys.Enter) doNextStep(sender);
            else if (e.KeyCode == Keys.F1 ) btnHelp_Click(sender, e);
        }

        #endregion

        #region Ramps

        void doNextStep(object sender)
        {
        }

        /// <summary>
        /// In mode 0 hides btnNext and shows btnOk, which Execute has moved to btnNext's position.
        /// It then matches seMid and btnMid to chkAverage, because a ramp without averaging uses no
        /// mid value.
        /// </summary>
        void btnOkHelp_Enabled(object sender)
        {
            if (mode == 0)
            {
                btnNext.Enabled = true;
                btnOk.Visible = true;
                btnNext.Visible = false;
            }
            seMid.Enabled = chkAverage.Checked;
            btnMid.Enabled = chkAverage.Checked;
        }

        #endregion

        /// <summary>
        /// Parses the embedded ramp XML, where each child of the root is one ramp with a name and
        /// stops carrying index and rgb values. It renders each ramp into a 1-pixel-high bitmap as
        /// wide as the combo box and fills the combo box with the names.
        /// </summary>
        private void GenerateRampList()
        {
            int count;
            int width;
            Rectangle rrect;
            Bitmap bitmap;
            System.Drawing.Graphics graph;

            LorlaRel.RTL.IXMLDocument xdoc = null;
            LorlaRel.RTL.IXMLNode xnode;
            LorlaRel.RTL.IXMLNode xnodecol;
            LorlaRel.RTL.IXMLNodeList xlst;
            LorlaRel.RTL.IXMLNodeList xlstcol;

            // The stream wraps the embedded resource bytes and is released in the finally block.
            System.IO.MemoryStream stream =
                new System.IO.MemoryStream(LorlaRel.NDK.Properties.Resources.COLORRAMPS);
            // If parsing throws, the exception is caught and whatever was filled in stays; the
            // rendering loop below copes with a null renderingRamps.
            try
            {
                xdoc = new LorlaRel.RTL.IXMLDocument(null);
                xdoc.LoadFromStream(stream);

                xlst = xdoc.DocumentElement.ChildNodes;
                
                // SetLength is called with the node count before the loop fills one entry per ramp
                // node.
                LorlaRel.RTL.__Global.SetLength(ref renderingRamps, xlst.Count);
                for (int i = 0; i < xlst.Count; i++)
                {
                    xnode = xlst[i];
                    renderingRamps[i].Name = LorlaRel.NDK.__Global.VarToString(xnode["name"]);

                    xlstcol = xnode.ChildNodes;
                    // Each ramp's Map gets one entry per stop node, filled by the inner loop.
                    LorlaRel.RTL.__Global.SetLength(ref renderingRamps[i].Map, xlstcol.Count);
                    for (int j = 0; j < xlstcol.Count; j++)
                    {
                        xnodecol = xlstcol[j];
                        // The stop index is read through DotStrToFloat and treated below as a
                        // percentage of the strip width.
                        renderingRamps[i].Map[j].Index = LorlaRel.NDK.__Global.DotStrToFloat(LorlaRel.NDK.__Global.VarToString(xnodecol["index"]));
                        renderingRamps[i].Map[j].RGB = LorlaRel.NDK.__Global.VarToInt32(xnodecol["rgb"]);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // FreeObject takes its argument by ref as object, so the stream is passed through
                // a local and the result is assigned back.
                object obj = stream;
                LorlaRel.NDK.__Global.FreeObject(ref obj);
                stream = (System.IO.MemoryStream)obj;
            }
            
            bitmaps  = new List<Bitmap>();
            
            // renderingRamps is null when loading failed before SetLength, which yields zero
            // presets.
            var cnt = renderingRamps == null ? 0 : renderingRamps.Length;
            width = cbxRamps.Width;

            for (int i = 0; i < cnt; i++)
            {
                count = renderingRamps[i].Map == null ? 0 : renderingRamps[i].Map.Length;
                bitmap = new Bitmap(width, 1);
                graph = Graphics.FromImage(bitmap);
                // n stops give n-1 gradient segments, so a ramp with one stop leaves its bitmap
                // unpainted.
                for (int j = 0; j < count - 1; j++)
                {
                    // With a 309-pixel strip and stops at 25 and 100, 309*25/100 = 77.25 rounds to
                    // 77, so the segment spans x 77 to 309 and is 232 pixels wide.
                    var l = (int)LorlaRel.RTL.__Global.Round(width * renderingRamps[i].Map[j].Index / 100);
                    var r = (int)LorlaRel.RTL.__Global.Round(width * renderingRamps[i].Map[j + 1].Index / 100);
                    rrect = new Rectangle(l, 0, r - l, 1);
                    __Global.GradHorizontal(graph, rrect, renderingRamps[i].Map[j].RGB, renderingRamps[i].Map[j + 1].RGB);
                }

                bitmaps.Add(bitmap);
            }
            // Names are added in array order so combo index, bitmaps index and renderingRamps
            // index agree.
            for (int i = 0; i < cnt; i++)
            {
                cbxRamps.Items.Add(renderingRamps[i].Name);
            }

            // Selects the first preset so Select mode has a valid SelectedIndex.
            if (cbxRamps.Items.Count > 0) cbxRamps.SelectedIndex = 0;
        }

        /// <summary>
        /// Modify windows when radio button is selected.
        /// </summary>
        /// <param name="modeChanged">
        ///  0 - when 'New Ramp' radio is checked
        ///  1 - when 'Add ramp' is checked
        ///  2 - when 'Select ramp' is checked
        /// </param>
        void DoModify(int modeChanged)
        {
            // Cases 0 and 1 enable the custom-ramp controls and disable the preset list. Case 2
            // does the reverse but keeps seMin and seMax enabled, because GenerateRampEx still
            // uses them. Any other value changes nothing.
            switch (modeChanged)
            {
                case 0:
                case 1:
                    lblMin.Enabled = true;
                    // Turning averaging back on re-enables the mid value that case 2 disabled.
                    chkAverage.Checked = true;
                    chkAverage.Enabled = true;
                    lblMax.Enabled = true;
                    lblMeshStep.Enabled = true;
                    lblMeshLegStep.Enabled = true;
                    seMax.Enabled = true;
                    seMeshStep.Enabled = true;
                    seMid.Enabled = true;
                    seMeshStepLegend.Enabled = true;
                    seMin.Enabled = true;
                    btnMin.Enabled = true;
                    btnMid.Enabled = true;
                    btnMax.Enabled = true;
                    cbxRamps.Enabled = false;
                    lblRamps.Enabled = false;
                    break;
                case 2:
                    lblMin.Enabled = true;
                    // Averaging is cleared in preset mode, because GenerateRampEx takes no mid
                    // value.
                    chkAverage.Checked = false;
                    chkAverage.Enabled = false;
                    lblMax.Enabled = true;
                    lblMeshStep.Enabled = false;
                    lblMeshLegStep.Enabled = false;
                    seMin.Enabled = true;
                    seMeshStep.Enabled = false;
                    seMid.Enabled = false;
                    seMeshStepLegend.Enabled = false;
                    seMax.Enabled = true;
                    btnMin.Enabled = false;
                    btnMid.Enabled = false;
                    btnMax.Enabled = false;
                    cbxRamps.Enabled = true;
                    lblRamps.Enabled = true;
                    break;
            }
        }
        #region Utils
       
       /// <summary>
       /// Draws a solid swatch 12 pixels smaller than the button's display rectangle in each
       /// direction, for example 21×9 on the 33×21 colour buttons, sets it as the centred button
       /// image and stores the colour in Tag.
       /// </summary>
       static void SetColor(Button btn, Color clr)
       {
            int w = btn.DisplayRectangle.Width - 12;
            int h = btn.DisplayRectangle.Height - 12;
            Bitmap bmp = new Bitmap(w, h);
            Brush brush = new SolidBrush(clr);
            Pen pen;
            if (ColorTranslator.ToWin32(clr) == 0x10816)
                pen = new Pen(ColorTranslator.FromWin32(0x10815));
            else
                pen = new Pen(ColorTranslator.FromWin32(0x10816));

            Graphics gr = Graphics.FromImage(bmp);

            gr.FillRectangle(brush, 0, 0, w, h);
            btn.Image = bmp;
            btn.ImageAlign = ContentAlignment.MiddleCenter;
            // Tag is the single store of the chosen colour; btnOk_Click reads it back.
            btn.Tag = clr;
        }

        /// <summary>
        /// Opens the colour dialog preset to the button's current colour. On OK it repaints the
        /// button and returns true; on cancel the colour is kept and the method returns false.
        /// </summary>
        bool ChooseColor(object sender)
        {
            bool result = false;
            Button btnColor = sender as Button;
            dlgColor.Color = (Color)btnColor.Tag;
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                SetColor(btnColor, dlgColor.Color);
                result = true;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// These handlers ignore the new Checked state, so DoModify also runs for the radio being
        /// unchecked; the layout left on screen comes from the last handler raised.
        /// </summary>
        void add_CheckedChanged(object sender, EventArgs e)
        {
            DoModify(1);
        }

        void new_CheckedChanged(object sender, EventArgs e)
        {
            DoModify(0);
        }

        void select_CheckedChanged(object sender, EventArgs e)
        {
            DoModify(2);
        }

        /// <summary>
        /// Paints each preset combo item, skipping indexes outside renderingRamps and ramps with no
        /// stops, since the text colours read the first and last stop.
        /// </summary>
        private void cbxRamps_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || renderingRamps == null || e.Index >= renderingRamps.Length) return;
            int v;
            v = renderingRamps[e.Index].Map == null ? 0 :
                                        renderingRamps[e.Index].Map.Length;
            if (v == 0) return;

            // Nearest-neighbour interpolation with half-pixel offset stretches the 1-pixel-high
            // strip to the item height without blurring its edges.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            // SourceCopy writes the strip over the background as-is; SourceOver is restored
            // afterwards so the text blends normally.
            e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;

            e.Graphics.DrawImage(bitmaps[e.Index], e.Bounds.Left + 1, e.Bounds.Top + 1, e.Bounds.Width - 1, e.Bounds.Height - 1);
            e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            // The name is drawn twice, one pixel apart, first in the first stop's colour and then
            // in the last stop's colour on top, giving a two-tone outline over the gradient.
            e.Graphics.DrawString(renderingRamps[e.Index].Name, (sender as Control).Font,
                new SolidBrush(ColorTranslator.FromWin32(renderingRamps[e.Index].Map[0].RGB)),
                (float)(e.Bounds.Left + 5), (float)(e.Bounds.Top + 2));
            e.Graphics.DrawString(renderingRamps[e.Index].Name, (sender as Control).Font,
                new SolidBrush(ColorTranslator.FromWin32(renderingRamps[e.Index].Map[v - 1].RGB)),
                (float)(e.Bounds.Left + 4), (float)(e.Bounds.Top + 1));
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Binds the layer, parameters and help callback, prepares the layout and initial values,
        /// loads the presets and shows the dialog modally, returning its result.
        /// </summary>
        public DialogResult Execute(DRAROVEL_LayerPixel _layer,
                                      DRAROVEL_ParamsSectionPixel _params,
                                      DRAROVEL_HelpEvent _onhelp)
        {
            oLayer = _layer;
            oParams = _params;
            pOnHelp = _onhelp;
            
            // btnOk starts hidden on top of btnNext's spot; btnOkHelp_Enabled shows it in mode 0.
            btnOk.Visible = false;
            btnOk.Left  = btnNext.Left;
            btnOk.Top   = btnNext.Top;

            // Sizes the client area to the panel plus the button column: width 368+73+8 = 449,
            // height 8+302+8 = 318.
            ClientSize = new Size(
                btnCancel.Left + btnCancel.Width + pnlFirst.Left,
                pnlFirst.Top + pnlFirst.Height + pnlFirst.Top);

            seMin.Value = _layer.MinHeight;
            // For heights 100 to 500 this gives a mid of 300, a mesh step of 4 and a legend step
            // of 40; a zero range gives zero steps.
            seMid.Value = (_layer.MaxHeight - _layer.MinHeight) / 2 + _layer.MinHeight;
            seMax.Value = _layer.MaxHeight;
            seMeshStep.Value = (_layer.MaxHeight - _layer.MinHeight) / 100;
            seMeshStepLegend.Value = (_layer.MaxHeight - _layer.MinHeight) / 10;
            // Checking radNew raises its CheckedChanged handler, so DoModify(0) enables the custom
            // controls and checks chkAverage; the two false assignments change nothing if those
            // radios are already unchecked.
            radNew.Checked = true;
            radAdd.Checked = false;
            radSelect.Checked = false;
            // Runs after the layout is final because the strip width is read from cbxRamps.Width.
            GenerateRampList();
            // Called after DoModify(0) has checked chkAverage, so the mid controls start enabled
            // and btnOk replaces btnNext.
            btnOkHelp_Enabled(null);
            return this.ShowDialog();
        }
    }

}
