/*
 * Shows a modal dialog for choosing a bitmap from a file, with a zoomed preview of the current
 * choice. Execute stores the help callback, loads any starting bitmap from the given path and
 * shows the form. The file and reset buttons then replace or clear the shared selection through
 * setBitmap. Callers read the result back through the Bitmap property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   Dialog that allows to select a bitmap (a fill or outline pattern) from a file.
	/// </summary>
	internal class DRAROVEL_ControlLegendBMP : Form
	{
		private System.Windows.Forms.PictureBox pbxPreview;
		private System.Windows.Forms.Button btnFile;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.OpenFileDialog dlgFile;
		/// <summary>
		///   OnHelp callback.
		/// </summary>
		protected DRAROVEL_HelpEvent pOnHelp;
		/// <summary>
		/// The current selection. It is changed only through setBitmap, so it always matches the
		/// preview image.
		/// </summary>
		private DRAROVEL_Bitmap vBitmap;

		private void InitializeComponent()
		{
			pbxPreview = new System.Windows.Forms.PictureBox();
			btnFile = new System.Windows.Forms.Button();
			btnReset = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			btnHelp = new System.Windows.Forms.Button();
			dlgFile = new System.Windows.Forms.OpenFileDialog();
			SuspendLayout();
			pbxPreview.Bounds = new Rectangle( 8, 8, 180, 180 );
			pbxPreview.SizeMode = PictureBoxSizeMode.Zoom;
			btnFile.Bounds = new Rectangle( 200, 8, 75, 23 );
			btnFile.Text = _rsrc( ref __Global.GIS_RS_BTN_SELECT );
			btnFile.Click += new EventHandler( doBtnFileClick );
			btnReset.Bounds = new Rectangle( 200, 37, 75, 23 );
			btnReset.Text = _rsrc( ref __Global.GIS_RS_BTN_RESET );
			btnReset.Click += new EventHandler( doBtnResetClick );
			btnOK.Bounds = new Rectangle( 200, 107, 75, 23 );
			btnOK.Text = _rsrc( ref __Global.GIS_RS_BTN_OK );
			btnOK.DialogResult = DialogResult.OK;
			btnCancel.Bounds = new Rectangle( 200, 136, 75, 23 );
			btnCancel.Text = _rsrc( ref __Global.GIS_RS_BTN_CANCEL );
			btnCancel.DialogResult = DialogResult.Cancel;
			btnHelp.Bounds = new Rectangle( 200, 165, 75, 23 );
			btnHelp.Text = _rsrc( ref __Global.GIS_RS_BTN_HELP );
			btnHelp.Click += new EventHandler( doBtnHelpClick );
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size( 284, 196 );
			Controls.AddRange( new Control[] { pbxPreview, btnFile, btnReset, btnOK, btnCancel, btnHelp } );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DRAROVEL_ControlLegendBMP";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout( false );
		}

		private static string _rsrc( ref string _id )
		{
			return LorlaRel.NDK.__Global._rsrc( ref _id );
		}

		private void setBitmap( DRAROVEL_Bitmap _bitmap )
		{
			vBitmap = _bitmap;
			// A null selection clears the preview.
			pbxPreview.Image = vBitmap == null ? null : vBitmap.Bitmap;
		}

		private void doBtnFileClick( object sender, EventArgs e )
		{
			if ( dlgFile.ShowDialog() != DialogResult.OK )
				return;
			// Each pick loads into a new bitmap. If the file dialog is cancelled, the earlier
			// selection stays.
			DRAROVEL_Bitmap bmp = new DRAROVEL_Bitmap( (System.Drawing.Image)null );
			bmp.LoadFromFile( dlgFile.FileName );
			setBitmap( bmp );
		}

		private void doBtnResetClick( object sender, EventArgs e )
		{
			setBitmap( null );
		}

		private void doBtnHelpClick( object sender, EventArgs e )
		{
			// Without a callback the click does nothing, and Execute hides the button in that
			// case.
			if ( pOnHelp != null )
				pOnHelp( this, new DRAROVEL_HelpEventArgs( this.Name ) );
		}

		/// <summary>
		///   Create a bitmap dialog component.
		/// </summary>
		public DRAROVEL_ControlLegendBMP() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		///   Execute dialog.
		/// </summary>
		/// <param name="_path">
		///   path of the current bitmap, or "" for none
		/// </param>
		/// <param name="_onhelp">
		///   onHelp event helper
		/// </param>
		/// <returns>
		///   Result dialog code
		/// </returns>
		public DialogResult Execute( string _path, DRAROVEL_HelpEvent _onhelp )
		{
			pOnHelp = _onhelp;
			btnHelp.Visible = pOnHelp != null;

			DRAROVEL_Bitmap bmp = null;
			// An empty path means the dialog starts with no bitmap and a blank preview.
			if ( !__Global.IsStringEmpty( _path ) )
			{
				bmp = new DRAROVEL_Bitmap( (System.Drawing.Image)null );
				bmp.LoadFromFile( _path );
			}
			setBitmap( bmp );

			return ShowDialog();
		}

		/// <summary>
		///   Selected bitmap, or null for none.
		/// </summary>
		public DRAROVEL_Bitmap Bitmap
		{
			// This returns the last selection whether the dialog closed with OK or Cancel, so
			// callers check the result of Execute first.
			get { return vBitmap; }
		}
	}
}
