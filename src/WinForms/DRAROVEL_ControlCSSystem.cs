/*
 * A modal dialog lets the user choose a projected, geographic or unknown coordinate system with
 * three radio buttons. Each of the first two kinds has a list helper bound to a combo box and a
 * "..." button that opens a setup dialog. Execute loads default list selections, then moves the
 * lists and radio button to match the incoming system, and shows the form. On OK it rebuilds the
 * result from the EPSG code of the checked kind. The field ffScs is shared by Execute, the "..."
 * handlers and the CS property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK.WinForms ;

namespace LorlaRel.NDK.WinForms
{
    #region DRAROVEL_ControlCSSystem
    public partial class DRAROVEL_ControlCSSystem : System.Windows.Forms.Form
    {
        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button btnProjected;
        private System.Windows.Forms.Button btnGeographic;
        private System.Windows.Forms.RadioButton rbProjected;
        private System.Windows.Forms.RadioButton rbGeographic;
        private System.Windows.Forms.ComboBox cbProjected;
        private System.Windows.Forms.ComboBox cbGeographic;
        private System.Windows.Forms.RadioButton rbUnknown;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Current coordinate system, replaced by Execute on OK and by both "..." handlers, and
        /// returned by CS.
        /// </summary>
        private DRAROVEL_CSCoordinateSystem ffScs;
        private DRAROVEL_HelpEvent ffOnHelp;
        /// <summary>
        /// List helpers are positioned with ByEPSG and read back through SelectedObject.EPSG.
        /// </summary>
        private DRAROVEL_CSAbstractListHelper ffGeographic;
        private DRAROVEL_CSAbstractListHelper ffProjected;

        /// <summary>
        /// KeyPreview is set so the form sees keys before the focused control, which
        /// DRAROVEL_ControlCSSystem_KeyDown relies on.
        /// </summary>
        private void InitializeComponent(
        )
        {
            btnProjected      = new System.Windows.Forms.Button();
            btnGeographic     = new System.Windows.Forms.Button();
            rbProjected       = new System.Windows.Forms.RadioButton();
            rbGeographic      = new System.Windows.Forms.RadioButton();
            cbProjected       = new System.Windows.Forms.ComboBox();
            cbGeographic      = new System.Windows.Forms.ComboBox();
            rbUnknown         = new System.Windows.Forms.RadioButton();
            btnOK             = new System.Windows.Forms.Button();
            btnCancel         = new System.Windows.Forms.Button();
            btnHelp           = new System.Windows.Forms.Button();
            this.SuspendLayout();

            //
            // rbProjected
            //
            this.rbProjected.Location = new System.Drawing.Point(8, 8);
            this.rbProjected.Name = "rbGeographic";
            this.rbProjected.Size = new System.Drawing.Size(376, 17);
            this.rbProjected.TabIndex = 0;
            this.rbProjected.Text = "Projected Coordinate System";

            //
            // rbGeographic
            //
            this.rbGeographic.Location = new System.Drawing.Point(8, 52);
            this.rbGeographic.Name = "rbDatum";
            this.rbGeographic.Size = new System.Drawing.Size(376, 17);
            this.rbGeographic.TabIndex = 3;
            this.rbGeographic.Text = "Geographic Coordinate System";

            //
            // rbUnknown
            //
            this.rbUnknown.Location = new System.Drawing.Point(8, 95);
            this.rbUnknown.Name = "rbProjected";
            this.rbUnknown.Size = new System.Drawing.Size(376, 17);
            this.rbUnknown.TabIndex = 6;
            this.rbUnknown.Text = "Unknown Coordinate System";

            //
            // cbProjected
            //
            this.cbProjected.Location = new System.Drawing.Point(24, 25);
            this.cbProjected.Name = "cbGeographic";
            this.cbProjected.Size = new System.Drawing.Size(360, 21);
            this.cbProjected.TabIndex = 1;
            this.cbProjected.Text = "Datum";

            //
            // cbGeographic
            //
            this.cbGeographic.Location = new System.Drawing.Point(24, 68);
            this.cbGeographic.Name = "cbDatum";
            this.cbGeographic.Size = new System.Drawing.Size(360, 21);
            this.cbGeographic.TabIndex = 4;
            this.cbGeographic.Text = "GeographicCS";

            //
            // btnProjected
            //
            this.btnProjected.Location = new System.Drawing.Point(390, 25);
            this.btnProjected.Name = "btnGeographicSrc";
            this.btnProjected.Size = new System.Drawing.Size(23, 21);
            this.btnProjected.TabIndex = 2;
            this.btnProjected.Text = "...";

            //
            // btnGeographic
            //
            this.btnGeographic.Location = new System.Drawing.Point(390, 68);
            this.btnGeographic.Name = "btnDatumSrc";
            this.btnGeographic.Size = new System.Drawing.Size(23, 21);
            this.btnGeographic.TabIndex = 5;
            this.btnGeographic.Text = "...";

            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(254, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Close";

            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(343, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";

            //
            // btnHelp
            //
            this.btnHelp.Location = new System.Drawing.Point(166, 125);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 25);
            this.btnHelp.TabIndex = 7;
            this.btnHelp.Text = "Help";

            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ClientSize = new System.Drawing.Size(426, 158);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnProjected);
            this.Controls.Add(this.btnGeographic);
            this.Controls.Add(this.cbProjected);
            this.Controls.Add(this.cbGeographic);
            this.Controls.Add(this.rbUnknown);
            this.Controls.Add(this.rbProjected);
            this.Controls.Add(this.rbGeographic);
            this.ActiveControl = this.btnOK;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DRAROVEL_ControlCSSystem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Coordinate System";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each helper is passed to FreeObject as an object by reference, then cast back, so the
        /// field holds whatever FreeObject leaves in that reference.
        /// </summary>
        private void DRAROVEL_ControlCSSystem_Closed(object sender, EventArgs e)
        {
            object obj = ffGeographic ;
            LorlaRel.NDK.__Global.FreeObject(ref obj);
            ffGeographic = obj as DRAROVEL_CSAbstractListHelper ;

            obj = ffProjected ;
            LorlaRel.NDK.__Global.FreeObject(ref obj);
            ffProjected = obj as DRAROVEL_CSAbstractListHelper ;
        }

        /// <summary>
        /// Return sets DialogResult to OK and Escape sets it to Cancel, and either one closes the
        /// modal form.
        /// </summary>
        private void DRAROVEL_ControlCSSystem_KeyDown(object sender, KeyEventArgs e)
        {
            if
              (
                e.KeyCode == Keys.Escape
              )
                    btnCancel_Click(sender, e);
            else
            if
              (
                e.KeyCode == Keys.Return
              )
                    btnOK_Click(sender, e);
            else
            if
                (
                    e.KeyCode == Keys.F1
                )
                btnHelp_Click(sender, e);
        }

        /// <summary>
        /// The starting system comes from the checked radio button: unknown gives ByEPSG(0), and
        /// otherwise the EPSG code of that list's selection is used. After editing, a positive code
        /// is selected in the projected list, and a code of zero or less checks Unknown.
        /// </summary>
        private void btnProjected_Click(object sender, EventArgs e)
        {
           if ( rbUnknown.Checked )
              ffScs = DRAROVEL_CSFactory.ByEPSG(0) ;
           else
           if ( rbGeographic.Checked )
              ffScs = DRAROVEL_CSFactory.ByEPSG( ffGeographic.SelectedObject.EPSG ) ;
           else
           if ( rbProjected.Checked )
              ffScs = DRAROVEL_CSFactory.ByEPSG( ffProjected.SelectedObject.EPSG ) ;

           using (DRAROVEL_ControlCSSystemSetup dlg = new DRAROVEL_ControlCSSystemSetup())
           {
              dlg.Execute(ffScs, ffOnHelp) ;
              ffScs = dlg.CS ;
           }

           // Replacing null with the unknown system lets the EPSG read below go ahead.
           if ( ffScs == null )
              ffScs = LorlaRel.NDK.__Global.CSUnknownCoordinateSystem() ;

           if ( ffScs.EPSG > 0 )
           {
              ffProjected.ByEPSG(ffScs.EPSG) ;
           }
           else
           {
              rbUnknown.Checked = true ;
           }
        }

        /// <summary>
        /// Same start and edit as the projected handler, but any non-null result is selected in the
        /// geographic list whatever its code.
        /// </summary>
        private void btnGeographic_Click(object sender, EventArgs e)
        {
           if ( rbUnknown.Checked )
              ffScs = DRAROVEL_CSFactory.ByEPSG(0) ;
           else
           if ( rbGeographic.Checked )
              ffScs = DRAROVEL_CSFactory.ByEPSG( ffGeographic.SelectedObject.EPSG ) ;
           else
           if ( rbProjected.Checked )
              ffScs = DRAROVEL_CSFactory.ByEPSG( ffProjected.SelectedObject.EPSG ) ;

           using (DRAROVEL_ControlCSSystemSetup dlg = new DRAROVEL_ControlCSSystemSetup())
           {
              dlg.Execute(ffScs, ffOnHelp) ;
              ffScs = dlg.CS ;
           }

           if ( ffScs == null )
              ffScs = LorlaRel.NDK.__Global.CSUnknownCoordinateSystem() ;
           else
              ffGeographic.ByEPSG(ffScs.EPSG) ;
        }

        /// <summary>
        /// The radio handlers keep at most one combo and button pair enabled. Unknown disables
        /// both.
        /// </summary>
        private void rbGeographic_Click(object sender, EventArgs e)
        {
            cbGeographic.Enabled = true ;
            btnGeographic.Enabled = true ;
            cbProjected.Enabled = false ;
            btnProjected.Enabled = false ;
            this.ActiveControl = cbGeographic ;
        }

        private void rbProjected_Click(object sender, EventArgs e)
        {
            cbGeographic.Enabled = false ;
            btnGeographic.Enabled = false ;
            cbProjected.Enabled = true ;
            btnProjected.Enabled = true ;
            this.ActiveControl = cbProjected ;
        }

        private void rbUnknown_Click(object sender, EventArgs e)
        {
            cbGeographic.Enabled = false ;
            btnGeographic.Enabled = false ;
            cbProjected.Enabled = false ;
            btnProjected.Enabled = false ;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel ;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK ;
        }

        /// <summary>
        /// The handler is raised only when one was supplied, and the form's Name goes in the event
        /// arguments.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if ( ffOnHelp != null )
                ffOnHelp(sender, new DRAROVEL_HelpEventArgs(this.Name));
        }

        protected override void Dispose( bool _disposing )
        {
            if ( _disposing && components != null )
                components.Dispose() ;
            base.Dispose( _disposing ) ;
        }

        /// <summary>
        /// Help is shown only when a handler is given.
        /// </summary>
        public DialogResult Execute( DRAROVEL_CSCoordinateSystem _cs, DRAROVEL_HelpEvent _onhelp )
        {
            ffOnHelp = _onhelp ;
            btnHelp.Visible = ffOnHelp != null ;

            ffScs = _cs ;

            // Both lists get a selection up front, so OK can read SelectedObject even for a kind
            // that _cs does not use.
            ffGeographic.ByEPSG( 4326 ) ;
            ffProjected.ByEPSG( 3786 ) ;

            // A null _cs fails both type tests and falls through to Unknown.
            if ( ffScs is DRAROVEL_CSGeographicCoordinateSystem )
            {
               rbGeographic.Checked = true ;
               rbGeographic_Click( this, new EventArgs() ) ;
               DRAROVEL_CSGeographicCoordinateSystem gcs = _cs as DRAROVEL_CSGeographicCoordinateSystem ;
               ffGeographic.ByEPSG( gcs.EPSG ) ;
            }
            else
            if ( _cs is DRAROVEL_CSProjectedCoordinateSystem )
            {
               rbProjected.Checked = true ;
               rbProjected_Click( this, new EventArgs() ) ;
               DRAROVEL_CSProjectedCoordinateSystem pcs = _cs as DRAROVEL_CSProjectedCoordinateSystem ;
               // The geographic list shows the projected system's base system from Geocs, and the
               // projected list shows the system itself.
               ffGeographic.ByEPSG( pcs.Geocs.EPSG ) ;
               ffProjected.ByEPSG( pcs.EPSG ) ;
            }
            else
            {
               rbUnknown.Checked = true ;
               rbUnknown_Click( this, new EventArgs() ) ;
            }

            DialogResult res = ShowDialog() ;

            // After Cancel, ffScs keeps the incoming _cs or the last value set by a "..." handler.
            if ( res == DialogResult.OK )
            {
               // For example, if Geographic is checked and its list's selection has code 4326,
               // ffScs becomes ByEPSG(4326).
               if ( rbUnknown.Checked )
                  ffScs = DRAROVEL_CSFactory.ByEPSG(0) ;
               else
               if ( rbGeographic.Checked )
                  ffScs = DRAROVEL_CSFactory.ByEPSG( ffGeographic.SelectedObject.EPSG ) ;
               else
               if ( rbProjected.Checked )
                  ffScs = DRAROVEL_CSFactory.ByEPSG( ffProjected.SelectedObject.EPSG ) ;
            }

            return res ;
        }

        /// <summary>
        /// Passes no help handler, so the Help button is hidden.
        /// </summary>
        public DialogResult Execute( DRAROVEL_CSCoordinateSystem _cs )
        {
            return Execute( _cs, null ) ;
        }

        public DRAROVEL_CSCoordinateSystem CS
        {
            get { return ffScs ; }
        }
    }
        #endregion DRAROVEL_ControlCSSystem
 }
