using System;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	internal partial class T_ScrollBox
	{
		/// <summary>
		/// Builds the scrolled content: pnlMain holds the column of field names (pnlNames), a
		/// splitter and the column of values (pnlValues); UpdateLayout sizes pnlMain, and the box
		/// scrolls over it.
		/// </summary>
		public T_ScrollBox() : base()
		{
			fLayoutType = DRAROVEL_LayoutType.Horizontal;
			fScaleFactor = 1;
			AutoScroll = true;

			pnlMain = new Panel();
			pnlMain.Location = new System.Drawing.Point( 0, 0 );

			pnlValues = new Panel();
			pnlValues.Dock = DockStyle.Fill;

			splNames = new Splitter();
			splNames.Dock = DockStyle.Left;
			splNames.Width = 3;

			pnlNames = new Panel();
			pnlNames.Dock = DockStyle.Left;

			// Docked controls are laid out from the last added: names at the left, then the
			// splitter, the values fill the rest.
			pnlMain.Controls.Add( pnlValues );
			pnlMain.Controls.Add( splNames );
			pnlMain.Controls.Add( pnlNames );
			Controls.Add( pnlMain );
		}
	}
}
