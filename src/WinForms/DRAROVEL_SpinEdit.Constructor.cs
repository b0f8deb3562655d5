using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_SpinEdit
	{
		/// <summary>
		/// Creates the two children: the plain edit, shown while Increment is zero, and the
		/// spinner, shown otherwise. Both parse their text through doChange; the first change
		/// makes Valid check the range.
		/// </summary>
		public DRAROVEL_SpinEdit()
		{
			FMode = DRAROVEL_SpinEditMode.spinVALUE;
			FSizeUnits = DRAROVEL_SpinEditUnits.spinPX;
			FPrecision = 0;
			FIncrement = 0;
			FMinVal = 0;
			FMaxVal = 100;
			FString = "";

			oEdit = new DRAROVEL_TextBox();
			oEdit.Location = new Point( 0, 0 );
			oEdit.TextChanged += new EventHandler( onChildTextChanged );

			oUpDown = new DRAROVEL_UpDown();
			oUpDown.Location = new Point( 0, 0 );
			oUpDown.TextChanged += new EventHandler( onChildTextChanged );

			base.Controls.Add( oEdit );
			base.Controls.Add( oUpDown );

			oEdit.Size = new Size( base.Width, oEdit.Height );
			oUpDown.Size = new Size( base.Width, oUpDown.Height );
			base.Size = new Size( base.Width, oEdit.Height );

			FFont = new Font( base.Font, base.Font.Style );
			// Shows the edit (Increment is zero) and hides the spinner.
			UpdateStyles();
		}

		private void onChildTextChanged( object _sender, EventArgs _e )
		{
			HasChanged = true;
			doChange( _sender, _e );
		}
	}
}
