using System;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	internal partial class DRAROVEL_CSAbstractListHelper
	{
		private EventHandler fOnChange;
		private DRAROVEL_CSAbstract lastNotified;

		/// <summary>
		/// Binds the combo box _cb to the list _list: the box is filled when it drops down,
		/// typing searches the names, and the first entry is selected. _onChange (may be null)
		/// is called, with this helper as sender, whenever the selected object changes, also
		/// when it is set by ByEPSG.
		/// </summary>
		public DRAROVEL_CSAbstractListHelper( DRAROVEL_CSAbstractList _list, ComboBox _cb, EventHandler _onChange )
		{
			fList = _list;
			fCB = _cb;
			fOnChange = _onChange;

			fCB.DropDown += new EventHandler( updateCSList );
			fCB.KeyPress += new KeyPressEventHandler( fcb_KeyPress );
			fCB.SelectedIndexChanged += new EventHandler( fcb_SelectedIndexChanged );
			// Every change of the selection ends in a new text of the box.
			fCB.TextChanged += new EventHandler( fcb_TextChanged );

			if ( fList.Count() > 0 )
			{
				selectedObject = fList[0];
				fCB.Text = GetFriendlyName( selectedObject );
			}
		}

		void fcb_TextChanged( Object sender, EventArgs e )
		{
			if ( ( selectedObject == lastNotified ) || ( selectedObject == null ) )
				return;
			lastNotified = selectedObject;
			if ( fOnChange != null )
				fOnChange( this, e );
		}
	}
}
