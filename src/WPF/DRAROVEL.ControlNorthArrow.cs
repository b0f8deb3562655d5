using System;

namespace LorlaRel.NDK.WPF
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A North Arrow control. Enables to place arrow on map, that indicates directions as set in viewer property.
    /// </summary>
    public partial class DRAROVEL_ControlNorthArrow : UserControl, IGIS_ControlNorthArrow
    {
        /// <summary>
        /// <para>
        /// Provides access to the WinForms equivalent.
        /// </para>
        /// </summary>
        public LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow API
        {
            get
            {
                return this.control;
            }
        }
        
        /// <summary>
        /// The hosted WinForms control. Either constructor creates it and nothing replaces it, so
        /// every pass-through member below relies on it being set.
        /// </summary>
        private LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow control ;
        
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
        /// Holds the WPF-side viewer so the getter returns the same object that was set. The inner
        /// control receives only that viewer's API.
        /// </summary>
        private IGIS_ViewerWnd viewer ;
        
        /// <summary>
        /// <para>
        /// Internal bitmap used in drawing.
        /// </para>
        /// </summary>
        public System.Drawing.Bitmap Bitmap
        {
            get {
               return this.getBitmap();
            }
        }
        
        /// <summary>
        /// <para>
        /// Free thread is enabled.
        /// </para>
        /// </summary>
        public bool FreeThread
        {
            get {
               return this.getFreeThread();
            }
            set {
               this.setFreeThread(value);
            }
        }
        
        /// <summary>
        /// <para>
        /// Foreground color.
        /// </para>
        /// </summary>
        public System.Drawing.Color Color1
        {
            get {
               return this.getColor1();
            }
            set {
               this.setColor1(value);
            }
        }
        
        /// <summary>
        /// <para>
        /// Background color.
        /// </para>
        /// </summary>
        public System.Drawing.Color Color2
        {
            get {
               return this.getColor2();
            }
            set {
               this.setColor2(value);
            }
        }
        
        /// <summary>
        /// <para>
        /// Symbol to be used.
        /// </para>
        /// </summary>
        public int Symbol
        {
            get {
               return this.getSymbol();
            }
            set {
               this.setSymbol(value);
            }
        }
        
        /// <summary>
        /// <para>
        /// Path to the file containing symbols.
        /// </para>
        /// </summary>
        public string Path
        {
            get {
               return this.getPath();
            }
            set {
               this.setPath(value);
            }
        }
        
        /// <summary>
        /// <para>
        /// Transparency of background color.
        /// </para>
        /// </summary>
        public bool Transparent
        {
            get {
               return this.getTransparent();
            }
            set {
               this.setTransparent(value);
            }
        }
        
        private IGIS_ViewerWnd getGIS_Viewer() {
            IGIS_ViewerWnd 
              result
            ;
          result = viewer;
          return result;
        }
        
        /// <summary>
        /// Keeps the WPF viewer here and hands the inner control the WinForms viewer from its API.
        /// A null viewer also detaches the inner control, so both sides always point at the same
        /// viewer or at none.
        /// </summary>
        private void setGIS_Viewer(IGIS_ViewerWnd a) {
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
        
        private System.Drawing.Bitmap getBitmap() {
            System.Drawing.Bitmap result ;
          result = control.Bitmap;
          return result;
        }
        
        private bool getFreeThread() {
            bool result ;
          result = control.FreeThread;
          return result;
        }
        
        private void setFreeThread(bool a) {
            control.FreeThread = (a);
        }
        
        private System.Drawing.Color getColor1() {
            System.Drawing.Color result ;
          result = control.Color1;
          return result;
        }
        
        private void setColor1(System.Drawing.Color a) {
            control.Color1 = (a);
        }
        
        private System.Drawing.Color getColor2() {
            System.Drawing.Color result ;
          result = control.Color2;
          return result;
        }
        
        private void setColor2(System.Drawing.Color a) {
            control.Color2 = (a);
        }
        
        private int getSymbol() {
            int result ;
          result = control.Symbol;
          return result;
        }
        
        private void setSymbol(int a) {
            control.Symbol = (a);
        }
        
        private string getPath() {
            string result ;
          result = control.Path;
          return result;
        }
        
        private void setPath(string a) {
            control.Path = (a);
        }
        
        private bool getTransparent() {
            bool result ;
          result = control.Transparent;
          return result;
        }
        
        /// <summary>
        /// Besides passing the flag on, turning Transparent on hides this whole control and turning
        /// it off shows it again. Any Visibility set elsewhere is overwritten here. Hidden, unlike
        /// Collapsed, still reserves the control's space in the layout.
        /// </summary>
        private void setTransparent(bool a) {
            control.Transparent = (a);
          if ( !a )
          {
            Visibility = System.Windows.Visibility.Visible ;
          }
          else
          {
            Visibility = System.Windows.Visibility.Hidden ;
          }
        }
        
        /// <summary>
        /// Re-raises the hosted control's mouse enter as the WPF MouseEnter routed event on this
        /// control, so handlers attached on the WPF side see it. The WinForms arguments are
        /// dropped.
        /// </summary>
        private void doMouseEnter(object a, System.EventArgs b) {
            var _e = new System.Windows.Input.MouseEventArgs(System.Windows.Input.Mouse.PrimaryDevice, (int)DateTime.Now.Ticks);
          _e.RoutedEvent = System.Windows.Input.Mouse.MouseEnterEvent;
          this.RaiseEvent((RoutedEventArgs)_e);
        }
        
        /// <summary>
        /// Same as doMouseEnter, for MouseLeave.
        /// </summary>
        private void doMouseLeave(object a, System.EventArgs b) {
            var _e = new System.Windows.Input.MouseEventArgs(System.Windows.Input.Mouse.PrimaryDevice, (int)DateTime.Now.Ticks);
          _e.RoutedEvent = System.Windows.Input.Mouse.MouseLeaveEvent;
          this.RaiseEvent((RoutedEventArgs)_e);
        }
        
        /// <summary>
        /// <para>
        /// Creates the control.
        /// </para>
        /// </summary>
        public DRAROVEL_ControlNorthArrow()
        {
            // InitializeComponent must run first: it creates Host from the XAML, and the next
            // lines fill it.
            InitializeComponent();
            control = new LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow();
            Host.Child = control;
            // Removes the hosted control's own frame inside the WPF layout.
            control.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // Mouse enter and leave are forwarded only for controls made by this constructor.
            control.MouseEnter += doMouseEnter;
            control.MouseLeave += doMouseLeave;
        }
        
        /// <summary>
        /// <para>
        /// Creates the control, optionally with an internal bitmap.
        /// </para>
        /// </summary>
        public DRAROVEL_ControlNorthArrow(bool _createbmp)
        {
            // This constructor does not subscribe doMouseEnter and doMouseLeave, so the hosted
            // control's mouse enter and leave never reach WPF handlers.
            InitializeComponent();
            control = new LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow(_createbmp);
            Host.Child = control;
            control.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
        
        /// <summary>
        /// <para>
        /// Handles a subscribed event.
        /// </para>
        /// </summary>
        public void SubscribedEvent(object _sender, int _event, object _context)
        {
            control.SubscribedEvent(_sender, _event, _context);
        }
        
        /// <summary>
        /// <para>
        /// Draws the control.
        /// </para>
        /// </summary>
        public void Draw()
        {
            control.Draw();
        }
        
        /// <summary>
        /// <para>
        /// Prints the control to a bitmap.
        /// </para>
        /// </summary>
        public void PrintBmp(ref System.Drawing.Bitmap _bmp)
        {
            // The bitmap is passed by reference, so whatever the inner control assigns to it comes
            // back to the caller.
            control.PrintBmp(ref _bmp);
        }
        
        /// <summary>
        /// <para>
        /// Prints the control to a metafile.
        /// </para>
        /// </summary>
        public void PrintWmf(ref System.Drawing.Imaging.Metafile _wmf)
        {
            // Passed by reference, so a metafile assigned by the inner control comes back to the
            // caller.
            control.PrintWmf(ref _wmf);
        }
        
        /// <summary>
        /// <para>
        /// Prints the control to the clipboard.
        /// </para>
        /// </summary>
        public void PrintClipboard()
        {
            control.PrintClipboard();
        }
        
        /// <summary>
        /// <para>
        /// Prints the control into a rectangle of a printer.
        /// </para>
        /// </summary>
        public void PrintRect(DRAROVEL_GDI _printer, System.Drawing.Rectangle _rect)
        {
            control.PrintRect(_printer, _rect);
        }
        
        /// <summary>
        /// <para>
        /// Prints the control into a rectangle of a device context.
        /// </para>
        /// </summary>
        public void PrintDC(DRAROVEL_GDI _dc, System.Drawing.Rectangle _rect)
        {
            control.PrintDC(_dc, _rect);
        }
        
        /// <summary>
        /// <para>
        /// Updates the control.
        /// </para>
        /// </summary>
        public void Update()
        {
            // Refreshes only the inner control. WPF layout is not touched by this call.
            control.Update();
        }
    }
}
