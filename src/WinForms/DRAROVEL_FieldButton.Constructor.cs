using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
    internal partial class DRAROVEL_FieldButton
    {
        /// <summary>
        ///   Creates the button ("..."), its field settings, the list of fields and the panel
        ///   with the label that stands in place of the bound control while a field is chosen.
        /// </summary>
        public DRAROVEL_FieldButton()
        {
            fieldParams = new DRAROVEL_ParamsField( null );
            fieldsList = new DRAROVEL_Strings();
            typeUnits = DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear;
            _native = false;
            isDestroyed = false;

            Text = "...";
            Size = new Size( 20, 21 );

            label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.AutoEllipsis = true;

            fieldPanel = new Panel();
            fieldPanel.Visible = false;
            fieldPanel.Controls.Add( label );

            // The dialog opens when the button is released; a click on the panel that stands
            // for the bound control opens it as well.
            MouseUp += new MouseEventHandler( fieldButtonMouseUp );
            label.MouseUp += new MouseEventHandler( fieldButtonMouseUp );
        }
    }
}
