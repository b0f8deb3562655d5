using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
/// <summary>
/// Encapsulation of LorlaRel NDK classes and interfaces.
/// </summary>
/// <include file='doc/gis_namespaces.xml' path='LorlaRel/NDK/LorlaRel/*'/>
namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Control for presenting a shape's attributes.
    /// </summary>
    /// <include file='doc/drarovel_controlattributesex.xml' path='LorlaRel/NDK/DRAROVEL_ControlAttributesEx/*'/>
    [ToolboxBitmapAttribute(typeof(DRAROVEL_Viewer), "Glyphs.DRAROVEL_ControlAttributesEx.icon.bmp")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public partial class DRAROVEL_ControlAttributesEx : Panel
    {
        private System.ComponentModel.Container components;
        private bool readOnly;
        private bool allowNull;
        private DRAROVEL_CSUnits units;
        private bool ignoreFldxDefinition;
        private DRAROVEL_LayoutType layoutType;
        private bool showInternalFields;
        private int fieldNameColumnWidth;
        private bool showBtnOk;
        private bool showBtnCancel;
        private bool initialized;
        private bool locked;
        private Panel pnlFields;
        private Label lblHints;
        private Button btnOk;
        private Button btnCancel;
        private bool disposed;

        /// <summary>
        /// Help event handler.
        /// </summary>
        protected DRAROVEL_HelpEvent pOnHelp;

        /// <summary>
        /// The fields panel is reached through this cast. The result is null if pnlFields is not a
        /// T_ScrollBox.
        /// </summary>
        private T_ScrollBox fieldsBox
        {
            get { return pnlFields as T_ScrollBox; }
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Override base class method.
        /// </summary>
        /// <param name="_disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool _disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
            // The components container is disposed only on explicit disposal, not on finalization.
            if (_disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(_disposing);
        }

        private void setReadOnly(bool a)
        {if (a != readOnly) readOnly = a; }

        private DRAROVEL_CSUnits getUnits()
        {DRAROVEL_CSUnits a = units; return a; }

        private void setUnits(DRAROVEL_CSUnits a)
        {
            // A null value falls back to the units with EPSG code 9001 instead of leaving units
            // unset, so UnitsEPSG can always read units.EPSG.
            if (a != null)
                units = a;
            else
                units = __Global.CSUnitsList().ByEPSG(9001);
            // Update forces an immediate repaint of the panel.
            Update();
        }

        private int getUnitsEPSG()
        {int a = units.EPSG; return a; }

        private void setUnitsEPSG(int a)
        {
            DRAROVEL_CSUnits b = __Global.CSUnitsList().ByEPSG(a);
            // An unknown EPSG code falls back to code 9001 in the same way.
            if (b != null)
                units = b;
            else
                units = __Global.CSUnitsList().ByEPSG(9001);
            Update();
        }

        private bool getIgnoreFldxDefinition()
        {bool a = ignoreFldxDefinition; return a; }

        private void setIgnoreFldxDefinition(bool a)
        {ignoreFldxDefinition = a; }

        private DRAROVEL_LayoutType getLayoutType()
        {DRAROVEL_LayoutType a = layoutType; return a; }
        private void setLayoutType(DRAROVEL_LayoutType a)
        {
            if (a != layoutType)
                layoutType = a;
        }

        private bool getShowInternalFields()
        {bool a = showInternalFields; return a; }

        private void setShowInternalFields(bool a)
        {showInternalFields = a; }

        private int getFieldNameColumnWidth()
        {int a = fieldNameColumnWidth; return a; }

        private void setFieldNameColumnWidth(int a)
        {
            if (a != fieldNameColumnWidth)
                fieldNameColumnWidth = a;
        }

        private bool getShowBtnOk()
        {bool a = showBtnOk; return a; }

        private void setShowBtnOk(bool a)
        {
            // Only an actual change repaints the panel and its children. Button placement is
            // recomputed only by updateLayout, which runs on resize.
            if (showBtnOk != a)
            {
                showBtnOk = a;
                Invalidate(true);
            }
        }

        private bool getShowBtnCancel()
        {bool a = showBtnCancel; return a; }

        private void setShowBtnCancel(bool a)
        {
            if (showBtnCancel != a)
            {
                showBtnCancel = a;
                Invalidate(true);
            }
        }

        private int getColumnCount()
        {return 1;}

        private void initiateFields(
            DRAROVEL_LayerVector a,
            DRAROVEL_Shape b)
        {
            // The box stays hidden until updateLayout lays out the new fields.
            fieldsBox.Visible = false;
            fieldsBox.ClearFields();
            // getColumnCount always returns 1, so fields are laid out in a single column.
            int c = getColumnCount();
            // ReadOnly decides, at the time fields are initiated, whether viewers or editors are
            // built. Changing ReadOnly later has no effect until the next ShowShape or NewShape.
            if (readOnly)
                fieldsBox.InitiateFieldsForViewing(a, b, c);
            else
                fieldsBox.InitiateFieldsForEditing(a, b, c);
        }

        /// <summary>
        /// Control resize event handler.
        /// </summary>
        /// <param name="_sender">
        /// event handler object</param>
        /// <param name="_e">
        /// additional event parameters
        /// </param>
        protected void doResize(object _sender, EventArgs _e)
        {
            updateLayout();
            Invalidate(true);
        }

        /// <include file='undocumented.xml' path='LorlaRel/NDK/WinForm/Constructions[@name="DRAROVEL_ControlAttributes"]/Events[@name="doKeyDown(_sender,_e)"]/*'/>
        protected void doKeyDown(object _sender, KeyEventArgs _e)
        {
            // Return saves and Escape cancels, matching the Ok and Cancel buttons. F1 raises Help.
            if (_e.KeyCode == Keys.Escape)
                doCancel(_sender, _e);
            else if (_e.KeyCode == Keys.Return)
                doOk(_sender, _e);
            else if (_e.KeyCode == Keys.F1)
                doHelp(_sender, _e);
        }

        /// <summary>
        /// Ok button event handler.
        /// </summary>
        /// <param name="_sender">
        /// event handler object</param>
        /// <param name="_e">
        /// additional event parameters
        /// </param>
        protected void doOk(object _sender, EventArgs _e)
        {
            SaveChanges();
        }

        /// <summary>
        /// Cancel button event handler.
        /// </summary>
        /// <param name="_sender">
        /// event handler object</param>
        /// <param name="_e">
        /// additional event parameters
        /// </param>
        protected void doCancel(object _sender, EventArgs _e)
        {
            CancelChanges();
        }

        /// <summary>
        /// Control help event handler.
        /// </summary>
        /// <param name="_sender">
        /// event handler object</param>
        /// <param name="_e">
        /// additional event parameters
        /// </param>
        protected void doHelp(object _sender, EventArgs _e)
        {
            // With no handler attached, F1 does nothing.
            if (pOnHelp != null)
                pOnHelp(_sender, new DRAROVEL_HelpEventArgs(Name));
        }

        /// <summary>
        /// Locate control's buttons and its container
        /// </summary>
        /// <include file='undocumented.xml' path='LorlaRel/NDK/WinForm/Constructions[@name="DRAROVEL_ControlAttributes"]/Events[@name="updateLayout(x,y)"]/*'/>
        protected void updateLayout()
        {
            Graphics g;
            bool isVisible;

            int btnHeight = 0;
            int btnAreaWidth = 0;
            // The button row takes space only when at least one button is enabled by ShowBtnOk or
            // ShowBtnCancel.
            bool doPerformLayout = showBtnOk || showBtnCancel;

            if (doPerformLayout)
            {
                // The Graphics object is used only to measure text and is disposed in the finally
                // block, even if measuring throws.
                g = CreateGraphics();
                try
                {
                    Size oldSizeOk = g.MeasureString(
                                                           btnOk.Text,
                                                           btnOk.Font
                                                          ).ToSize();
                    Size oldSizeCancel = g.MeasureString(
                                                           btnCancel.Text,
                                                           btnCancel.Font
                                                          ).ToSize();

                    // Button size is the larger text size plus padding, so both buttons are the
                    // same size. Example: text widths 40 and 50 and heights 13 and 15 give buttons
                    // 64 wide and 21 high.
                    btnAreaWidth = Math.Max(
                                              oldSizeOk.Width,
                                              oldSizeCancel.Width
                                             ) + 14;
                    btnHeight = Math.Max(
                                              oldSizeOk.Height,
                                              oldSizeCancel.Height
                                             ) + 6;
                }
                finally
                {
                    g.Dispose();
                }

                if (showBtnOk)
                {
                    btnOk.Width = btnAreaWidth;
                    btnOk.Height = btnHeight;
                }
                else
                {
                    // A hidden button is given zero size so it adds nothing to tWi and the row
                    // stays centred.
                    btnOk.Width = 0;
                    btnOk.Height = 0;
                }
                if (showBtnCancel)
                {
                    btnCancel.Width = btnAreaWidth;
                    btnCancel.Height = btnHeight;
                }
                else
                {
                    btnCancel.Width = 0;
                    btnCancel.Height = 0;
                }

                // tWi is the total width of the button row: the shown buttons plus a 4 pixel gap
                // only when both are shown. Example: two 64 wide buttons give 132. In a 300 wide
                // client, Ok is at 84 and Cancel at 84 + 132 - 64 = 152.
                int tWi = btnCancel.Width;
                if (showBtnOk && showBtnCancel)
                    tWi += 4;
                tWi += btnOk.Width;

                if (showBtnOk)
                    btnOk.Left = (ClientSize.Width - tWi) / 2;
                if (showBtnCancel)
                    btnCancel.Left =
                        (ClientSize.Width - tWi) / 2 + tWi - btnCancel.Width;
            }
            else
            {
                btnHeight = 0;
                btnOk.Width = 0;
                btnOk.Height = 0;
                btnCancel.Width = 0;
                btnCancel.Height = 0;
            }

            lblHints.Width = ClientSize.Width - 4;
            lblHints.Left = 2;

            // scroll box

            bool attributesUpdated = false;
            isVisible = fieldsBox.Visible;

            try
            {
                // The scroll box is hidden during resizing so its fields are not drawn in a
                // half-laid-out state.
                fieldsBox.Visible = false;
                fieldsBox.Top = 0;

                if (readOnly)
                {
                    // In read-only mode the hint and buttons are hidden, so the fields fill the
                    // whole client area.
                    pnlFields.Size = new Size(ClientSize.Width,
                                                 ClientSize.Height
                                                 );
                }
                else if (doPerformLayout)
                {
                    // The fields take what is left above the hint and the buttons, with 2 and 4
                    // pixel margins. Example: client height 400, buttons 21 high and hint 13 high
                    // give 400 - 2 - 21 - 2 - 13 - 4 = 358.
                    pnlFields.Size = new Size(ClientSize.Width,
                                                 ClientSize.Height
                                                 - 2
                                                 - btnHeight - 2
                                                 - lblHints.Height - 4);
                }
                else
                {
                    pnlFields.Size = new Size(ClientSize.Width,
                                                 ClientSize.Height
                                                 - 2
                                                 - lblHints.Height - 4);
                }

                attributesUpdated = fieldsBox.UpdateLayout();
            }
            finally
            {
                // The box becomes visible when UpdateLayout reports that it laid out fields.
                // Otherwise its earlier visibility is restored, so a box hidden by Clear or
                // initiateFields stays hidden.
                if (attributesUpdated)
                    fieldsBox.Visible = true;
                else
                    fieldsBox.Visible = isVisible;
            }

            // hints label

            lblHints.Visible = !readOnly;
            // Buttons are never shown in read-only mode, whatever ShowBtnOk and ShowBtnCancel say.
            btnCancel.Visible = showBtnCancel && !readOnly;
            btnOk.Visible = showBtnOk && !readOnly;

            // layout for buttons
            btnOk.Top = ClientSize.Height - btnHeight - 2;
            btnCancel.Top = btnOk.Top;

            // The hint sits 2 pixels above the buttons, or 2 pixels above the bottom edge when
            // there are no buttons.
            if (doPerformLayout)
                lblHints.Top = btnCancel.Top - 2 - lblHints.Height;
            else
                lblHints.Top = ClientSize.Height - 2 - lblHints.Height;
        }

        /// <summary>
        /// Event: Any control gets enter event handler.
        /// </summary>
        /// <param name="_sender">
        /// event handler object</param>
        /// <param name="_e">
        /// additional event parameters
        /// </param>
        public void doControlEnter(object _sender, EventArgs _e)
        {
            const Boolean lock_ = true;

            String kwd = null;

            // Value changes raised while CancelChanges restores fields are ignored, so they
            // neither set hints nor enable buttons.
            if (locked == lock_)
                return;

            if (_sender is TextBox)
            {
                Control c = _sender as Control;
                // Entering a text box that already holds an invalid value shows its message again,
                // without changing the button state.
                if (!fieldsBox.ValidateTextBox(c
                                                           ,
                                                      DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_OnEdit
                                                           ,
                                                      ref kwd))
                {
                    lblHints.Text = kwd;
                    return;
                }
            }

            lblHints.Text = "";
        }

        /// <summary>
        /// Event: Any control changes value handler.
        /// </summary>
        /// <param name="_sender">
        /// event handler object</param>
        /// <param name="_e">
        /// additional event parameters
        /// </param>
        public void doValueChanged(object _sender, EventArgs _e)
        {
            const Boolean lock_ = true;

            String kwd = null;

            if (locked == lock_)
                return;

            // Any accepted change makes the edit cancellable, even when the new value then fails
            // validation.
            btnCancel.Enabled = true;

            if (_sender is TextBox)
            {
                Control c = _sender as Control;
                if (!fieldsBox.ValidateTextBox(c
                                                           ,
                                                         DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_OnEdit
                                                           ,
                                                         ref kwd))
                {
                    lblHints.Text = kwd;
                    // Ok stays disabled while the edited text box holds an invalid value, so an
                    // invalid value cannot be saved with the button. The hint shows the message
                    // from the check.
                    btnOk.Enabled = false;
                    return;
                }
            }

            lblHints.Text = "";
            btnOk.Enabled = true;
        }

        /// <include file='undocumented.xml' path='LorlaRel/NDK/WinForm/Constructions[@name="DRAROVEL_ControlAttributes"]/Events[@name="OnPaint(_e)"]/*'/>
        protected override void OnPaint(PaintEventArgs _e)
        {
            // Note: There is a problem of API not inheriting fonts. Fixed here.
            if (!initialized)
                return;

            // Every paint after initialization copies the panel font to the hint and the buttons,
            // so a font change on the panel reaches them. Each receives its own clone, not the
            // shared instance.
            lblHints.Font = (this.Font.Clone() as System.Drawing.Font);
            btnOk.Font = (this.Font.Clone() as System.Drawing.Font);
            btnCancel.Font = (this.Font.Clone() as System.Drawing.Font);

            base.OnPaint(_e);
        }

        /// <summary>
        /// Clear all attributes.
        /// </summary>
        public void Clear()
        {
            // Clear hides the fields and disables both buttons, then runs the resize path so the
            // layout matches the empty state.
            fieldsBox.Visible = false;
            fieldsBox.ClearFields();
            lblHints.Visible = false;
            btnOk.Enabled = false;
            btnCancel.Enabled = false;
            doResize(null, null);
        }

        /// <summary>
        /// Set and show attributes of the new shape.
        /// </summary>
        /// <param name="_shape">
        /// shape or null to clear attributes
        /// </param>
        public void NewShape(DRAROVEL_Shape _shape)
        {
            // A null shape clears the control rather than failing.
            if (_shape == null)
            {
                Clear();
                return;
            }

            // Fields are bound to the editable copy and its layer.
            DRAROVEL_Shape p = _shape.MakeEditable();
            initiateFields(p.Layer
                                 ,
                                       p);


            // Default rule values are applied before CancelChanges reloads the editors and resets
            // the buttons.
            _shape.SetFieldsDefaulRuleValue();

            CancelChanges();
            lblHints.Visible = true;
            doResize(null, null);
        }

        /// <summary>
        /// Set and show attributes of the shape.
        /// </summary>
        /// <param name="_shape">
        /// shape or null to clear attributes
        /// </param>
        public void ShowShape(DRAROVEL_Shape _shape)
        {
            // A null shape clears the control rather than failing.
            if (_shape == null)
            {
                Clear();
                return;
            }

            DRAROVEL_Shape p = _shape.MakeEditable();
            initiateFields(p.Layer
                                 ,
                         p);

            CancelChanges();
            // The hint appears only when fields are editable, because read-only layout hides it.
            if (!readOnly) lblHints.Visible = true;
            doResize(null, null);
        }

        /// <summary>
        /// Cancel all changes made on the control's fields.
        /// Invoking it does make "Ok"'s and "Cancel"'s buttons in disabled state
        /// if shown.
        /// </summary>
        public void CancelChanges()
        {
            // The button captions are reloaded from resources on every cancel.
            btnOk.Text = __Global._rsrc(ref __Global.GIS_RS_BTN_OK);
            btnCancel.Text = __Global._rsrc(ref __Global.GIS_RS_BTN_CANCEL);

            // The lock keeps doControlEnter and doValueChanged from acting while
            // fieldsBox.CancelChanges rewrites the editors. Without it, restoring the values would
            // re-enable Ok and Cancel as if the user had typed. The finally block clears the lock
            // and resets the buttons and hint even when there is no shape.
            locked = true;
            try
            {
                // With no shape there is nothing to restore, but the finally block still disables
                // both buttons and clears the hint.
                if (fieldsBox.Shape == null)
                    return;

                fieldsBox.CancelChanges();
            }
            finally
            {
                locked = false;
                btnOk.Enabled = false;
                btnCancel.Enabled = false;
                lblHints.Text = "";
            }
        }

        /// <summary>
        /// Save all changes made on the control's fields to the shape's fields.
        /// Validate all fields and update the shape's layer. Invoking it does
        /// make "Ok"'s and "Cancel"'s buttons in disabled state if shown.
        /// </summary>
        /// <returns>
        /// True if any fields have been updated.
        /// </returns>
        public bool SaveChanges()
        {
            String kwd;
            bool result;

            kwd = null;
            result = false;
            // With no shape nothing is validated or saved, and the buttons keep their state.
            if (fieldsBox.Shape == null)
                return result;

            // prepare data confirmation
            if (!fieldsBox.ValidateFields(ref kwd))
            {
                lblHints.Text = kwd;
                btnOk.Enabled = false;
                return result;
            }
            lblHints.Text = "";

            // The layer is updated before the shape is invalidated, so the redraw shows the saved
            // values.
            fieldsBox.UpdateLayer();
            fieldsBox.Shape.Invalidate();

            result = true;

            // After a save both buttons stay disabled until the next change.
            btnOk.Enabled = false;
            btnCancel.Enabled = false;
            return result;
        }

        /// <summary>
        /// Event fired when Help button is clicked.
        /// </summary>
        public event DRAROVEL_HelpEvent Help
        {
            add { pOnHelp += value; }
            remove { pOnHelp -= value; }
        }

        /// <summary>
        /// If true all fields are read only.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { setReadOnly(value); }
        }

        ///<summary>
        ///   Determines if attributtes can be null.
        ///</summary>
        ///<remarks>
        ///   True if null values can appear when NULL field values are allowed.
        ///   Use <see cref="DRAROVEL_NullManager.Set        "/>  or<see cref="DRAROVEL_Layer.ForceNull"/> to set
        ///   field value to null.
        ///</remarks>
        public bool AllowNull
        {
            get { return allowNull; }
            set { allowNull = value; }
        }

        /// <summary>
        /// Units of used coordinate system.
        /// </summary>
        public DRAROVEL_CSUnits Units
        {
            get { return getUnits(); }
            set { setUnits(value); }
        }

        /// <summary>
        /// Units of used coordinate system EPSG.
        /// </summary>
        public int UnitsEPSG
        {
            get { return getUnitsEPSG(); }
            set { setUnitsEPSG(value); }
        }

        /// <summary>
        /// If true editable fields from fldx are ignored.
        /// </summary>
        public bool IgnoreFldxDefinition
        {
            get { return getIgnoreFldxDefinition(); }
            set { setIgnoreFldxDefinition(value); }
        }

        /// <summary>
        /// Determines how control layout is to be calculated
        /// </summary>
        public DRAROVEL_LayoutType LayoutType
        {
            get { return getLayoutType(); }
            set { setLayoutType(value); }
        }

        /// <summary>
        /// Flag indicating that the DRAROVEL_FieldInfoList.IsInternal fields are shown.
        /// </summary>
        public bool ShowInternalFields
        {
            get { return getShowInternalFields(); }
            set { setShowInternalFields(value); }
        }

        /// <summary>
        /// Width of the fields displayed firstly.
        /// </summary>
        public int FieldNameColumnWidth
        {
            get { return getFieldNameColumnWidth(); }
            set { setFieldNameColumnWidth(value); }
        }

        /// <summary>
        ///   Determines whether an Ok button is visible.
        /// </summary>
        public bool ShowBtnOk
        {
            get { return getShowBtnOk(); }
            set { setShowBtnOk(value); }
        }

        /// <summary>
        ///   Determines whether a Cancel button is visible.
        /// </summary>
        public bool ShowBtnCancel
        {
            get { return getShowBtnCancel(); }
            set { setShowBtnCancel(value); }
        }
    }
}
