using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    /// Specialized control to allow select fields and field transformations for controls.
    /// </summary>
    [ToolboxItem(false)]
    internal partial class DRAROVEL_FieldButton : Button
    {
        #region Variables
        private Panel fieldPanel;
        private Label label;
        private EventHandler fieldButtonClick;
        private Control fieldControl;

        private DRAROVEL_ParamsField fieldParams;
        private DRAROVEL_Strings fieldsList;
        private DRAROVEL_HelpEvent onHelp;
        private DRAROVEL_CSUnitsType typeUnits;
        private bool _native;
        private bool isDestroyed;
        #endregion

        #region Private
        /// <summary>
        /// Destructor.
        /// </summary>
        protected void doDestroy()
        {
            // The flag is set first so a second Dispose call does not free the objects again.
            isDestroyed = true;

            fieldParams = DRAROVEL_Utils.FreeObject(fieldParams);
            fieldsList = DRAROVEL_Utils.FreeObject(fieldsList);

            // Assigning null goes through setFieldControl, which also hides the panel.
            if (FieldControl != null)
                FieldControl = null;
        }

        /// <summary>
        /// Property writer FieldControl.
        /// </summary>
        /// <param name="_control">
        /// control
        /// </param>
        protected void setFieldControl(Control _control)
        {
            fieldControl = _control;
            if (_control != null)
            {
                fieldPanel.Left = _control.Left;
                fieldPanel.Top = _control.Top;
                fieldPanel.Width = _control.Width;
                fieldPanel.Height = _control.Height;
                fieldPanel.BorderStyle = BorderStyle.Fixed3D;
                fieldPanel.TabIndex = _control.TabIndex;
                // The panel is added to the bound control's parent so it sits over the control's
                // area; it stays hidden until CheckField sees a non-empty field name.
                _control.Parent.Controls.Add(fieldPanel);
                // The button is placed 2 pixels to the right of the bound control and aligned to
                // its top edge.
                this.Left = _control.Left + _control.Width + 2;
                this.Top = _control.Top;
            }
            fieldPanel.Visible = false;
        }

        /// <summary>
        /// Called for Button.MouseUp event.
        /// </summary>
        /// <param name="_sender">
        /// Event sender object
        /// </param>
        /// <param name="_e">
        /// Event arguments
        /// </param>
        protected void fieldButtonMouseUp(object _sender, MouseEventArgs _e)
        {
            DRAROVEL_ControlFieldFactor dlg = new DRAROVEL_ControlFieldFactor();
            try// finally //
            {
                dlg.UnitsType = typeUnits;
                dlg.IsNative = _native;

                dlg.FillFields(fieldsList);
                // IndexOf returns -1 when the stored field is not in the list, which leaves the
                // combo box with no selection.
                dlg.cmbFields.SelectedIndex = dlg.cmbFields.Items.IndexOf(fieldParams.Field);
                // Units are filled after UnitsType and IsNative are set, since the dialog needs
                // them first.
                dlg.FillUnits();
                dlg.spnFactor.Value = fieldParams.Factor;
                dlg.chkScalable.Checked = fieldParams.Scalable;

                // Field settings are written back only when the dialog returns OK; on any other
                // result they stay as they were.
                if (dlg.Execute(OnHelp) == DialogResult.OK)
                {
                    this.Field.Field = dlg.cmbFields.Text;
                    this.Field.Factor = dlg.spnFactor.Value;
                    this.Field.Scalable = dlg.chkScalable.Checked;

                    // CommitClick is raised only after the new settings have been stored, so
                    // listeners read the updated Field.
                    if (fieldButtonClick != null)
                        fieldButtonClick(this, new EventArgs());
                }
            }
            finally
            {
                // The finally block frees the dialog even when filling or showing it throws.
                dlg = DRAROVEL_Utils.FreeObject(dlg);
            }
        }

        /// <summary>
        /// Property writer Enable visual component.
        /// </summary>
        /// <param name="_value">value</param>
        protected void SetEnabled(bool _value)
        {
            base.Enabled = _value;
            if (_value)
                label.ForeColor = System.Drawing.SystemColors.ControlText;
            else
                label.ForeColor = System.Drawing.SystemColors.InactiveBorder;
        }

        #endregion

        #region Public

        protected override void Dispose(bool _disposing)
        {
            // doDestroy runs at most once, whether disposing is true or false.
            if (!isDestroyed)
                doDestroy();
            base.Dispose(_disposing);
        }

        /// <summary>
        /// Assume configurator to be a field type.
        /// </summary>
        /// <param name="_field">field settings</param>
        public void CheckField(DRAROVEL_ParamsField _field)
        {
            CheckField(_field, true, false);
        }

        /// <summary>
        /// Assume configurator to be a field type.
        /// </summary>
        /// <param name="_field">field settings</param>
        /// <param name="_linear">if linear or angular units type</param>
        public void CheckField(DRAROVEL_ParamsField _field,
                               bool _linear)
        {
            CheckField(_field, _linear, false);
        }

        /// <summary>
        /// Assume configurator to be a field type.
        /// </summary>
        /// <param name="_field">field settings</param>
        /// <param name="_linear">if linear or angular units type</param>
        /// <param name="_native">if only native fields should be enabled for
        ///                       input</param>
        public void CheckField(DRAROVEL_ParamsField _field,
                               bool _linear,
                               bool _native)
        {
            if (_linear)
                typeUnits = DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear;
            else
                typeUnits = DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular;

            this._native = _native;
            // The label shows the field name, formatted through the localized LabelProps message.
            label.Text = String.Format(RTL.Messages.GisFmt(RTL.Messages.LabelProps),
                                       _field.Field
                                      );
            // With a field set, the panel moves to the button's parent and hides the bound
            // control. With an empty or null name, the panel goes back under this button and the
            // control shows again. FieldControl must be set before this call, or it fails on null.
            if (!String.IsNullOrEmpty(_field.Field))
            {
                fieldPanel.Parent = this.Parent;
                fieldPanel.Visible = this.Visible;
                fieldControl.Visible = false;
            }
            else
            {
                fieldPanel.Parent = this;
                fieldPanel.Visible = false;
                fieldControl.Visible = true;
            }
            // The settings are copied into fieldParams and not stored by reference, so later edits
            // to _field do not reach this button.
            fieldParams.Assign(_field);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Field settings.
        /// </summary>
        public DRAROVEL_ParamsField Field
        {
            get { return fieldParams; }
        }

        /// <summary>
        /// List of available fields (native and transformed).
        /// </summary>
        public DRAROVEL_Strings FieldsList
        {
            get { return fieldsList; }
        }

        /// <summary>
        /// Fires when this control is clicked and selection is commited.
        /// </summary>
        public event EventHandler CommitClick
        {
            add { fieldButtonClick += value; }
            remove { fieldButtonClick -= value; }
        }

        /// <summary>
        /// Field control.
        /// </summary>
        public Control FieldControl
        {
            get { return fieldControl; }
            set { setFieldControl(value); }
        }

        /// <summary>
        /// Determines whether the control is enable.
        /// </summary>
        public bool Enabled
        {
            // This hides Button.Enabled with a set-only property, so callers using this type also
            // update the label colour. Code that goes through the base type skips SetEnabled.
            set { SetEnabled(value); }
        }

        /// <summary>
        /// DRAROVEL_HelpEvent.HelpResult event handler.
        /// </summary>
        public DRAROVEL_HelpEvent OnHelp
        {
            get { return onHelp; }
            set { onHelp = value; }
        }

        #endregion
    } 
}
