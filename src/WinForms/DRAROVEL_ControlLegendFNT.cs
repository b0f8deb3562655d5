using System;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_ControlLegendFNT
	{
		/// <summary>
		/// Builds the dialog (InitializeComponent), fills the font and character lists and the
		/// captions (SetupComponent), and attaches the handlers: keys of the form, the character
		/// number box and the style check boxes.
		/// </summary>
		public DRAROVEL_ControlLegendFNT()
		{
			InitializeComponent();
			SetupComponent();

			this.KeyDown += new KeyEventHandler( handleFormKey );
			edtNumber.KeyPress += new KeyPressEventHandler( handleKeyPress );
			edtNumber.TextChanged += new EventHandler( handleCharEdit );
			btnHelp.Click += new EventHandler( handleHelp );
			chkBold.CheckedChanged += actStyleExecute;
			chkItalic.CheckedChanged += actStyleExecute;
			chkUnderline.CheckedChanged += actStyleExecute;
			chkStrikeout.CheckedChanged += actStyleExecute;
		}
	}
}
