namespace LorlaRel.NDK.WinForms {
    using System.Runtime.InteropServices;

    using System.ComponentModel ;
    using System.Windows.Forms ;

    using RTL = LorlaRel.RTL ;

    /// <summary>
    ///   Extended System.Windows.Forms.TextBox control.
    /// </summary>
    [ ToolboxItem(false) ]
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class DRAROVEL_TextBox : System.Windows.Forms.TextBox {

        /// <summary>
        ///   Trigger OnKeyDown.
        /// </summary>
        /// <param name="_e">
        ///   TextBox keyboard pressing event
        /// </param>
        public  void     KeyDownEx(
           System.Windows.Forms.KeyEventArgs _e
        )
        {
           // Exposes the protected OnKeyDown so a key press received elsewhere can be raised on
           // this text box.
           this.OnKeyDown( _e );
        }

   }

}
