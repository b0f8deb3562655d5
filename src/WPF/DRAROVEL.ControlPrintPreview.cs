/*
 * Wraps a WinForms print preview control in a WPF user control, forwarding page state, preview,
 * printing and resize calls to it. The constructor creates the inner control and sets it as the
 * host's child; all other members read or call that inner control. The viewer is stored on the WPF
 * side, and only its API object is handed to the inner control, so the getter returns the WPF
 * viewer while the inner control holds the WinForms one.
 */
using System;
using System.ComponentModel;

namespace LorlaRel.NDK.WPF
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// PrintPreciew control.
    /// </summary>
    public partial class DRAROVEL_ControlPrintPreview : UserControl, IGIS_ControlPrintPreview
    {
        /// <summary>
        /// <para>
        /// Provides access to the WinForms equivalent.
        /// </para>
        /// </summary>
        public LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreview API
        {
            get
            {
                return this.control;
            }
        }
        
        /// <summary>
        /// Assigned once in the constructor and never replaced, so the API property and each
        /// delegating member reach the same instance.
        /// </summary>
        private LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreview control ;
        
        /// <summary>
        /// <para>
        /// Gets whether preview is done on last page.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public bool IsLastPage
        {
            get {
               return this.getIsLastPage();
            }
        }
        
        /// <summary>
        /// <para>
        /// Gets whether printer or perviewer.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public bool IsPrinter
        {
            get {
               return this.getIsPrinter();
            }
        }
        
        /// <summary>
        /// <para>
        /// Parent viewer.
        /// </para>
        /// </summary>
        public IGIS_ViewerWnd GIS_Viewer
        {
            get {
               return this.getGIS_Viewer();
            }
            set {
               this.setGIS_Viewer(value);
            }
        }
        
        /// <summary>
        /// Holds the WPF viewer exactly as assigned; the inner control only ever receives its API
        /// object.
        /// </summary>
        private IGIS_ViewerWnd viewer ;
        
        private bool getIsLastPage() {
            bool result ;
          result = control.IsLastPage;
          return result;
        }
        
        private bool getIsPrinter() {
            bool result ;
          result = control.IsPrinter;
          return result;
        }
        
        private IGIS_ViewerWnd getGIS_Viewer() {
            IGIS_ViewerWnd 
              result
            ;
          result = viewer;
          return result;
        }
        
        private void setGIS_Viewer(IGIS_ViewerWnd a) {
            // Stored before forwarding so the getter returns the WPF viewer; assigning null also
            // clears the inner control's viewer.
            this.viewer = a;
          if (viewer != null)
          {
            API.GIS_Viewer = a.API ;
          }
          else
          {
            API.GIS_Viewer = null ;
          }
        }
        
        public void ResizeEx(System.EventArgs _e)
        {
            control.ResizeEx(_e);
        }
        
        /// <summary>
        /// Passes the document and page number straight through and returns the inner control's
        /// string unchanged.
        /// </summary>
        public string Preview(System.Drawing.Printing.PrintDocument _printer, int _pagenumber)
        {
            string
              result
            ;
          result = control.Preview(_printer,_pagenumber);
          return result;
        }
        
        public void Print()
        {
            control.Print();
        }
        
        /// <summary>
        /// <para>
        /// Creates the control.
        /// </para>
        /// </summary>
        public DRAROVEL_ControlPrintPreview()
        {
            InitializeComponent();
            control = new LorlaRel.NDK.WinForms.DRAROVEL_ControlPrintPreview();
            // Making the WinForms control the host's child puts it on screen; its border is
            // removed so the WPF layout alone frames it.
            Host.Child = control;
            control.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
    }
}
