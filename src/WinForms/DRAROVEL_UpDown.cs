/*
 * Replaces the up and down steps of a domain up-down box with numeric stepping on its parent
 * DRAROVEL_SpinEdit. It reads Increment, Value, MinVal and MaxVal from the parent and writes the
 * result back to Value. Each step moves one Increment, snaps the value onto the grid of Increment
 * multiples and clamps it to the range. KeyDownEx lets outside code run this control's key-down
 * handling.
 */
namespace LorlaRel.NDK.WinForms {
    using System.Runtime.InteropServices;

    using System.ComponentModel ;
    using System.Windows.Forms ;

    using RTL = LorlaRel.RTL ;

    /// <summary>
    ///   Internal support class for DRAROVEL_SpinEdit.
    /// </summary>
    [ ToolboxItem(false) ]
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class DRAROVEL_UpDown : DomainUpDown {

        /// <summary>
        /// Stepping is delegated to the parent spin edit, so this control must always sit directly
        /// inside a DRAROVEL_SpinEdit.
        /// </summary>
        public override void UpButton() {
            // A zero Increment returns early, before the reciprocal below would divide by it.
            if ( ( this.Parent as DRAROVEL_SpinEdit ).Increment == 0 ) return ;
            double inc_frac = 1 / ( this.Parent as DRAROVEL_SpinEdit ).Increment ;

            // Scaling by the reciprocal counts the value in steps, for example Increment 0.5 and
            // Value 1.2 give 1.2*2+1 = 3.4, which rounds to 3 and becomes 1.5.
            double num = RTL.__Global.Round(( this.Parent as DRAROVEL_SpinEdit ).Value * inc_frac + 1)
                       / inc_frac ;
            // Clamping follows rounding, so the value written back stays within MinVal and MaxVal
            // even when a step overshoots.
            if ( num < ( this.Parent as DRAROVEL_SpinEdit ).MinVal )
                       num = ( this.Parent as DRAROVEL_SpinEdit ).MinVal ;
            if ( num > ( this.Parent as DRAROVEL_SpinEdit ).MaxVal )
                       num = ( this.Parent as DRAROVEL_SpinEdit ).MaxVal ;
            ( this.Parent as DRAROVEL_SpinEdit ).Value = num ;
        }

        public override void DownButton() {
            if ( ( this.Parent as DRAROVEL_SpinEdit ).Increment == 0 ) return ;
            double inc_frac = 1 / ( this.Parent as DRAROVEL_SpinEdit ).Increment ;

            // Down uses the same scaling minus one step, for example Increment 0.5 and Value 1.2
            // give 2.4-1 = 1.4, which rounds to 1 and becomes 0.5.
            double num = RTL.__Global.Round(( this.Parent as DRAROVEL_SpinEdit ).Value * inc_frac - 1)
                       / inc_frac ;
            if ( num < ( this.Parent as DRAROVEL_SpinEdit ).MinVal )
                       num = ( this.Parent as DRAROVEL_SpinEdit ).MinVal ;
            if ( num > ( this.Parent as DRAROVEL_SpinEdit ).MaxVal )
                       num = ( this.Parent as DRAROVEL_SpinEdit ).MaxVal ;
            ( this.Parent as DRAROVEL_SpinEdit ).Value = num ;
        }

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
           this.OnKeyDown( _e );
        }

   }

}
