/*
 * Draws a sunken 3D line, two pixels tall, across the top edge of the control's client area on
 * each paint, then lets the base control finish painting. Both constructors set the same styles,
 * so the line is redrawn after every resize and painted through a double buffer. The Shape
 * property stores and returns a TBevelShape value.
 */
namespace LorlaRel.NDK.WinForms {
    using System.Runtime.InteropServices;

    using System ;
    using System.ComponentModel ;
    using System.Drawing ;
    using System.Windows.Forms ;

    using RTL = LorlaRel.RTL ;

    /// <summary>
    ///   DRAROVEL_Bevel support class.
    /// </summary>
    [ ToolboxItem(false) ]
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
    public  class DRAROVEL_Bevel: System.Windows.Forms.Control {

        System.ComponentModel.Container components ;
        TBevelShape fShape ;

        private void InitializeComponent() {

        }

        /// <inheritdoc/>
        protected override void OnPaint(
           System.Windows.Forms.PaintEventArgs _e
        )
        {
              var graphics = _e.Graphics;

              var rect = this.ClientRectangle;
              var border3DStyle = Border3DStyle.SunkenOuter;

              // The height is fixed at 2 while the width follows the client rectangle, so a
              // control 100 pixels wide gets a 100 by 2 line at its top-left corner.
              ControlPaint.DrawBorder3D(
                 graphics,
                 rect.Left,
                 rect.Top,
                 rect.Width,
                 2,
                 border3DStyle
                 );

              // The base call comes after the border, so Paint event handlers draw on top of the
              // line.
              base.OnPaint(_e);
        }

        /// <inheritdoc/>
        protected override void Dispose(bool _disposing) {
            if( _disposing ) {
                if( components != null ) {
                   components.Dispose();
                }
            }
            base.Dispose( _disposing );
        }

        /// <summary>
        ///   Create an instance of the class.
        /// </summary>
        public DRAROVEL_Bevel(
        )
        {
            components = null;

            InitializeComponent() ;
            // ResizeRedraw repaints the whole control on resize, so the line's width keeps
            // matching the new client width.
            SetStyle(
               ControlStyles.ResizeRedraw,
               true
            );
            SetStyle(
               ControlStyles.DoubleBuffer,
               true
            ) ;
        }

        /// <summary>
        ///   Wrapper for a compatibility with VCL.
        /// </summary>
        public DRAROVEL_Bevel(
           Object _obj
        )
        {
            components = null;

            InitializeComponent() ;
            SetStyle(
               ControlStyles.ResizeRedraw,
               true
            );
            SetStyle(
               ControlStyles.DoubleBuffer,
               true
            ) ;
        }

        /// <summary>
        ///   Shape of the bevel.
        /// </summary>
        public TBevelShape  Shape {
            get {
                   return fShape ;
                }
            set {
                   fShape = value ;
                }
        }

   }

}
