using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Dialog of DRAROVEL_FieldButton: the field a parameter is read from, the factor the
    ///   field value is multiplied by (picked directly or as the units the field is kept in)
    ///   and whether the result follows the map scale.
    /// </summary>
    internal class DRAROVEL_ControlFieldFactor : Form
    {
        private Label lblField;
        private Label lblUnits;
        private Label lblFactor;
        private ComboBox cmbUnits;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;

        /// <summary>Fields the parameter can be read from.</summary>
        internal ComboBox cmbFields;

        /// <summary>Factor the field value is multiplied by.</summary>
        internal DRAROVEL_SpinEdit spnFactor;

        /// <summary>If checked, the value is a size that follows the map scale.</summary>
        internal CheckBox chkScalable;

        private DRAROVEL_HelpEvent fnHelp;
        private DRAROVEL_CSUnitsType unitsType;
        private bool isNative;
        private bool locked;

        public DRAROVEL_ControlFieldFactor()
        {
            unitsType = DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear;

            lblField = new Label();
            cmbFields = new ComboBox();
            lblUnits = new Label();
            cmbUnits = new ComboBox();
            lblFactor = new Label();
            spnFactor = new DRAROVEL_SpinEdit();
            chkScalable = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            btnHelp = new Button();

            SuspendLayout();

            lblField.Location = new Point( 8, 8 );
            lblField.Size = new Size( 240, 16 );
            cmbFields.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFields.Location = new Point( 8, 26 );
            cmbFields.Size = new Size( 240, 21 );
            cmbFields.TabIndex = 0;

            lblUnits.Location = new Point( 8, 54 );
            lblUnits.Size = new Size( 240, 16 );
            cmbUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUnits.Location = new Point( 8, 72 );
            cmbUnits.Size = new Size( 240, 21 );
            cmbUnits.TabIndex = 1;
            cmbUnits.SelectedIndexChanged += new EventHandler( doUnitsChange );

            lblFactor.Location = new Point( 8, 100 );
            lblFactor.Size = new Size( 240, 16 );
            spnFactor.Location = new Point( 8, 118 );
            spnFactor.Size = new Size( 120, 21 );
            spnFactor.Mode = DRAROVEL_SpinEditMode.spinVALUE;
            spnFactor.Precision = 15;
            spnFactor.MinVal = -1e+308;
            spnFactor.MaxVal = 1e+308;
            spnFactor.TabIndex = 2;

            chkScalable.Location = new Point( 8, 148 );
            chkScalable.Size = new Size( 240, 20 );
            chkScalable.TabIndex = 3;

            btnHelp.Location = new Point( 8, 180 );
            btnHelp.Size = new Size( 73, 25 );
            btnHelp.TabIndex = 6;
            btnHelp.Click += new EventHandler( btnHelpClick );

            btnOK.Location = new Point( 96, 180 );
            btnOK.Size = new Size( 73, 25 );
            btnOK.TabIndex = 4;
            btnOK.DialogResult = DialogResult.OK;

            btnCancel.Location = new Point( 175, 180 );
            btnCancel.Size = new Size( 73, 25 );
            btnCancel.TabIndex = 5;
            btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size( 256, 213 );
            Controls.Add( lblField );
            Controls.Add( cmbFields );
            Controls.Add( lblUnits );
            Controls.Add( cmbUnits );
            Controls.Add( lblFactor );
            Controls.Add( spnFactor );
            Controls.Add( chkScalable );
            Controls.Add( btnHelp );
            Controls.Add( btnOK );
            Controls.Add( btnCancel );
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "DRAROVEL_ControlFieldFactor";

            Font = new Font( Font.Name, Font.Size, Font.Style, Font.Unit,
                             LorlaRel.NDK.__Global.GisLocalizedCharset(), Font.GdiVerticalFont );
            Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_FIELDFACTOR );
            lblField.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_FIELDFACTOR_FIELD );
            lblUnits.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_FIELDFACTOR_UNITS );
            lblFactor.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_FIELDFACTOR_FACTOR );
            chkScalable.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_FIELDFACTOR_SCALABLE );
            btnOK.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_OK );
            btnCancel.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_CANCEL );
            btnHelp.Text = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BTN_HELP );

            ResumeLayout( false );
        }

        private void btnHelpClick( object _sender, EventArgs _e )
        {
            if ( fnHelp != null )
                fnHelp( this, new DRAROVEL_HelpEventArgs( this.Name ) );
        }

        /// <summary>
        ///   Picking a unit sets the factor to that unit expressed in the base unit of its kind
        ///   (metres or radians), so a field kept in feet is read with the factor 0.3048.
        /// </summary>
        private void doUnitsChange( object _sender, EventArgs _e )
        {
            if ( locked ) return;
            DRAROVEL_CSUnits u = cmbUnits.SelectedItem as DRAROVEL_CSUnits;
            if ( u == null ) return;
            spnFactor.Value = u.Factor;
        }

        /// <summary>
        ///   Fills the field list; the first entry is an empty name (no field).
        /// </summary>
        public void FillFields( DRAROVEL_Strings _fields )
        {
            cmbFields.BeginUpdate();
            try
            {
                cmbFields.Items.Clear();
                cmbFields.Items.Add( "" );
                if ( _fields != null )
                    for ( int i = 0; i < _fields.Count; i++ )
                        cmbFields.Items.Add( _fields[i] );
            }
            finally
            {
                cmbFields.EndUpdate();
            }
        }

        /// <summary>
        ///   Fills the units list with the units of UnitsType. Call it after UnitsType and
        ///   IsNative are set; the unit whose factor equals the current factor is selected
        ///   when the dialog opens.
        /// </summary>
        public void FillUnits()
        {
            cmbUnits.BeginUpdate();
            try
            {
                cmbUnits.Items.Clear();
                DRAROVEL_CSUnitsList lst = LorlaRel.NDK.__Global.CSUnitsList();
                for ( int i = 0; i < lst.Count(); i++ )
                {
                    DRAROVEL_CSUnits u = lst[i] as DRAROVEL_CSUnits;
                    if ( ( u != null ) && ( u.UnitsType == unitsType ) )
                        cmbUnits.Items.Add( u );
                }
            }
            finally
            {
                cmbUnits.EndUpdate();
            }

            // A native field is read as it is: no units, factor or scaling to choose.
            lblUnits.Enabled = !isNative;
            cmbUnits.Enabled = !isNative;
            lblFactor.Enabled = !isNative;
            spnFactor.Enabled = !isNative;
            chkScalable.Enabled = !isNative;
        }

        /// <summary>
        ///   Shows the dialog.
        /// </summary>
        /// <param name="_onhelp">help handler; the Help button shows only when it is given</param>
        public DialogResult Execute( DRAROVEL_HelpEvent _onhelp )
        {
            fnHelp = _onhelp;
            btnHelp.Visible = ( fnHelp != null );

            locked = true;
            try
            {
                cmbUnits.SelectedIndex = -1;
                for ( int i = 0; i < cmbUnits.Items.Count; i++ )
                    if ( ( cmbUnits.Items[i] as DRAROVEL_CSUnits ).Factor == spnFactor.Value )
                    {
                        cmbUnits.SelectedIndex = i;
                        break;
                    }
            }
            finally
            {
                locked = false;
            }

            return ShowDialog();
        }

        /// <summary>
        ///   Kind of units offered (linear or angular).
        /// </summary>
        public DRAROVEL_CSUnitsType UnitsType
        {
            get { return unitsType; }
            set { unitsType = value; }
        }

        /// <summary>
        ///   If true, the field is read natively, without units, factor or scaling.
        /// </summary>
        public bool IsNative
        {
            get { return isNative; }
            set { isNative = value; }
        }
    }
}
