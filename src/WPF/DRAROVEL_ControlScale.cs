/*
 * A WPF user control that wraps a WinForms scale control and re-raises its input as WPF routed
 * events. The constructor creates the WinForms control, places it in Host and subscribes to its
 * mouse, key and Prepare events. Each mouse handler raises the standard WPF mouse event first,
 * then an "Alt" event that carries both the WinForms arguments and the converted WPF arguments.
 * Properties and methods hold no state of their own beyond the viewer; they read and write
 * straight through to the wrapped control, which API exposes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

using System.Windows.Forms;
using System.Windows.Forms.Integration;

using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

using core = LorlaRel.NDK;

using LorlaRel.NDK;

namespace LorlaRel.NDK.WPF
{
  #region LorlaRel_MouseEvent

    /// <summary>
    /// Type of a delegate which captures routed events of Scale control.
    /// </summary>
    /// <annotations>
    /// Many way events are handled in .NET. When mixing c# and vb.
    /// net languages delegates are easiest solution.
    /// </annotations>
    public delegate void DRAROVEL_ControlScalePrepareRoutedEventHandler(
      Object _sender, DRAROVEL_ControlScaleRoutedEventArgs _event
    );

#endregion LorlaRel_MouseEvent

  #region DRAROVEL_ControlScale

  /// <summary>
  /// An external component visualizing scale
  /// </summary>
    public partial class DRAROVEL_ControlScale : System.Windows.Controls.UserControl, 
                           LorlaRel.NDK.WPF.IGIS_ControlScale
  {
    #pragma warning disable 1591

    /// <summary>
    /// The wrapped WinForms control, created in the constructor before any member can run; every
    /// property and method dereferences it.
    /// </summary>
    core.WinForms.DRAROVEL_ControlScale fControlScale ;
    /// <summary>
    /// The WPF-side viewer as last set through GIS_Viewer; the wrapped control only receives its
    /// API, so this field is what lets the getter return the same object that was set.
    /// </summary>
    IGIS_ViewerWnd fViewer = null ;

    // WPF events

    #region Events

        public static RoutedEvent MouseDoubleClickAltEvent = EventManager.RegisterRoutedEvent( "MouseDoubleClickAlt", RoutingStrategy.Bubble, typeof(HostMouseButtonEventHandler), typeof(DRAROVEL_ControlScale));
        /// <summary>
        /// The CLR event wraps the routed event: AddHandler and RemoveHandler keep the handlers in
        /// the element's routed-event store rather than in a delegate field, and bubbling lets
        /// ancestors of the control handle it too.
        /// </summary>
        public event HostMouseButtonEventHandler MouseDoubleClickAlt {
            add { AddHandler(MouseDoubleClickAltEvent, value); }
            remove { RemoveHandler(MouseDoubleClickAltEvent, value); } }
        public static RoutedEvent MouseDownAltEvent = EventManager.RegisterRoutedEvent( "MouseDownAlt", RoutingStrategy.Bubble, typeof(HostMouseButtonEventHandler), typeof(DRAROVEL_ControlScale));
        public event HostMouseButtonEventHandler MouseDownAlt {
            add { AddHandler(MouseDownAltEvent, value); }
            remove { RemoveHandler(MouseDownAltEvent, value); } }
        public static RoutedEvent MouseMoveAltEvent = EventManager.RegisterRoutedEvent( "MouseMoveAlt", RoutingStrategy.Bubble, typeof(HostMouseEventHandler), typeof(DRAROVEL_ControlScale));
        public event HostMouseEventHandler MouseMoveAlt {
            add { AddHandler(MouseMoveAltEvent, value); }
            remove { RemoveHandler(MouseMoveAltEvent, value); } }
        public static RoutedEvent MouseUpAltEvent = EventManager.RegisterRoutedEvent( "MouseUpAlt", RoutingStrategy.Bubble, typeof(HostMouseButtonEventHandler), typeof(DRAROVEL_ControlScale));
        public event HostMouseButtonEventHandler MouseUpAlt {
            add { AddHandler(MouseUpAltEvent, value); }
            remove { RemoveHandler(MouseUpAltEvent, value); } }
        public static RoutedEvent MouseWheelAltEvent = EventManager.RegisterRoutedEvent( "MouseWheelAlt", RoutingStrategy.Bubble, typeof(HostMouseWheelEventHandler), typeof(DRAROVEL_ControlScale));
        public event HostMouseWheelEventHandler MouseWheelAlt {
            add { AddHandler(MouseWheelAltEvent, value); }
            remove { RemoveHandler(MouseWheelAltEvent, value); } }
        /// <summary>
        /// Raised from ev_Prepare with the two points, distance and units reported by the wrapped
        /// control.
        /// </summary>
        public static RoutedEvent PrepareEvent = EventManager.RegisterRoutedEvent("Prepare", RoutingStrategy.Bubble, typeof(DRAROVEL_ControlScalePrepareRoutedEventHandler), typeof(DRAROVEL_ControlScale));
        public event DRAROVEL_ControlScalePrepareRoutedEventHandler Prepare{
            add { AddHandler(PrepareEvent, value); }
            remove { RemoveHandler(PrepareEvent, value); } }
        /// <summary>
        /// The key events forward the wrapped control's KeyDownEx, KeyPressEx and KeyUpEx; the down
        /// and up handlers write SuppressKeyPress back to the WinForms arguments.
        /// </summary>
        public static RoutedEvent KeyDownExEvent = EventManager.RegisterRoutedEvent( "KeyDownEx", RoutingStrategy.Bubble, typeof(KeyRoutedEventHandler), typeof(DRAROVEL_ControlScale));
        public event KeyRoutedEventHandler KeyDownEx {
            add { AddHandler(KeyDownExEvent, value); }
            remove { RemoveHandler(KeyDownExEvent, value); } }
        public static RoutedEvent KeyPressExEvent = EventManager.RegisterRoutedEvent("KeyPressEx", RoutingStrategy.Bubble, typeof(KeyPressRoutedEventHandler), typeof(DRAROVEL_ControlScale));
        public event KeyPressRoutedEventHandler KeyPressEx {
            add { AddHandler(KeyPressExEvent, value); }
            remove { RemoveHandler(KeyPressExEvent, value); } }
        public static RoutedEvent KeyUpExEvent = EventManager.RegisterRoutedEvent( "KeyUpEx", RoutingStrategy.Bubble, typeof(KeyRoutedEventHandler), typeof(DRAROVEL_ControlScale));
        public event KeyRoutedEventHandler KeyUpEx {
            add { AddHandler(KeyUpExEvent, value); }
            remove { RemoveHandler(KeyUpExEvent, value); } }

        /// <summary>
        /// Builds WPF button arguments from WinForms ones; only the button is carried over, so
        /// GetPosition on the result asks the primary mouse device for its current position, and
        /// the WinForms coordinates are available only through the Alt event arguments.
        /// </summary>
        private MouseButtonEventArgs LorlaRelMouseEventArgsConvert(MouseEventArgs _args)
        {
            MouseButton button;

            // Any button other than Left, Middle or Right falls back to Left; for example XButton1
            // or None both arrive as MouseButton.Left, so WPF handlers cannot tell them apart.
            if (_args.Button == System.Windows.Forms.MouseButtons.Left)
                button = MouseButton.Left;
            else if (_args.Button == System.Windows.Forms.MouseButtons.Middle)
                button = MouseButton.Middle;
            else if (_args.Button == System.Windows.Forms.MouseButtons.Right)
                button = MouseButton.Right;
            else
                button = MouseButton.Left;

            // The timestamp is the current tick count cast to int, not the time the WinForms event
            // occurred.
            var result = new MouseButtonEventArgs(
              Mouse.PrimaryDevice,
              (int)DateTime.Now.Ticks,
              button);

            return result;
        }

    #endregion

  #pragma warning restore 1591

    #region IGIS_ControlScale

    #region Properties

    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='API']/*" />
    public core.WinForms.DRAROVEL_ControlScale API
    {
      // Returns the wrapped control itself, so changes made through it bypass this wrapper; for
      // example, setting API.GIS_Viewer leaves fViewer and the GIS_Viewer getter unchanged.
      get { return fControlScale ; }
    }

    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='Dividers']/*" />
    public int  Dividers
    {
      // Like the other value properties below, nothing is stored here: both the getter and the
      // setter go straight to the wrapped control, so any checks or side effects are that
      // control's.
      get { return fControlScale.Dividers; }
      set { fControlScale.Dividers = value;}
    }


    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='DividerColor1']/*" />
    public System.Drawing.Color DividerColor1
    {
      get { return fControlScale.DividerColor1; }
      set { fControlScale.DividerColor1 = value;}
    }


    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='DividerColor2']/*" />
    public System.Drawing.Color DividerColor2
    {
      get { return fControlScale.DividerColor2; }
      set { fControlScale.DividerColor2 = value;}
    }

    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='Bitmap']/*" />
    [System.ComponentModel.Browsable(false)]
    public System.Drawing.Bitmap Bitmap
    {
      // Read-only; the bitmap object comes from the wrapped control, not from a copy made here.
      get { return fControlScale.Bitmap; }
    }

    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='Units']/*" />
    [System.ComponentModel.Browsable(false)]
    public LorlaRel.NDK.DRAROVEL_CSUnits Units
    {
      get { return fControlScale.Units ; }
      set { fControlScale.Units = value ; }
    }

    ///<include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='UnitsEPSG']/*"/>
    public int  UnitsEPSG
    {
      get { return fControlScale.UnitsEPSG; }
      set { fControlScale.UnitsEPSG = value;}
    }
    
    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='FreeThread']/*" />
    [System.ComponentModel.Browsable(false)]
    public bool FreeThread
    {
      get { return fControlScale.FreeThread ; }
      set { fControlScale.FreeThread = value ; }
    }

    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='GIS_Viewer']/*" />
    public IGIS_ViewerWnd GIS_Viewer
    {
      get { return fViewer ; }
      // The null check is needed because value.API cannot be read from a null viewer; assigning
      // null clears the wrapped control's viewer as well as the stored one.
      set { fViewer = value ;
            if( fViewer != null )
              API.GIS_Viewer = value.API ;
            else API.GIS_Viewer = null ;
          }
    }

    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//property[@name='Transparent']/*" />
    public bool Transparent
    {
      get { return fControlScale.Transparent; }
      // Besides the wrapped control's flag, this also sets WPF visibility: true makes the element
      // Hidden, which keeps its layout space unlike Collapsed, and false makes it Visible. The
      // getter reads only the wrapped flag, so changing Visibility elsewhere does not change
      // Transparent.
      set { fControlScale.Transparent = value ;
            if( value == false )
              (this).Visibility = System.Windows.Visibility.Visible ;
            else
              (this).Visibility = System.Windows.Visibility.Hidden ;

          }
    }
    #endregion Properties

    #region Methods

    ///<include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//method[@name='SubscribedEvent']/*"/>
    public void SubscribedEvent(
      Object _sender, int _event, Object _context
    )
    {
      // Passes the notification unchanged to the wrapped control.
      fControlScale.SubscribedEvent(_sender,_event,_context);
    }


    ///<include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//method[@name='Draw']/*"/>
    public void Draw ()
    {
      fControlScale.Draw();
    }

    ///<include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//method[@name='PrintBmp']/*"/>
    public void PrintBmp (
      ref System.Drawing.Bitmap _bmp,
      double _scale
    )
    {
      // The bitmap is passed by reference, so the wrapped call may replace the caller's bitmap
      // variable, not only draw into it.
      fControlScale.PrintBmp(ref _bmp, _scale);
    }

    ///<include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//method[@name='PrintWmf']/*"/>
    public void PrintWmf (
      ref System.Drawing.Imaging.Metafile _wmf,
      double _scale
    )
    {
      // Passed by reference for the same reason as in PrintBmp.
      fControlScale.PrintWmf(ref _wmf, _scale);
    }

    ///<include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//method[@name='PrintClipboard']/*"/>
    public void PrintClipboard (
      double _scale
    )
    {
      // Forwards the scale unchanged to the wrapped control.
      fControlScale.PrintClipboard(_scale);
    }

    ///<include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//method[@name='PrintRect']/*"/>
    public void PrintRect (
      LorlaRel.NDK.DRAROVEL_GDI _printer,
      System.Drawing.Rectangle _rect,
      double _scale
    )
    {
      // Forwards the printer, rectangle and scale unchanged to the wrapped control.
      fControlScale.PrintRect(_printer, _rect, _scale);
    }

    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//method[@name='PrintDC']/*"/>
    public void PrintDC (
      LorlaRel.NDK.DRAROVEL_GDI _dc,
      System.Drawing.Rectangle _rect,
      double _scale
    )
    {
      // Forwards the device context, rectangle and scale unchanged to the wrapped control.
      fControlScale.PrintDC(_dc, _rect, _scale);
    }

    /// <include file='LorlaRel.NDK.WPF.IGIS_ControlScale.xml' path="//method[@name='Update']/*"/>
    public void Update()
    {
      // Forwards to the wrapped control's Update.
      fControlScale.Update();
    }

    #endregion Methods

    ///<summary>
    /// Creates the control: the WinForms scale in Host, its events raised as the routed events.
    ///</summary>
    public DRAROVEL_ControlScale()
    {
      // InitializeComponent creates Host from the XAML; the WinForms scale goes into it.
      InitializeComponent();
      // Must happen before any property is touched, since every property and method dereferences
      // fControlScale.
      fControlScale = new core.WinForms.DRAROVEL_ControlScale();
      // Host displays the WinForms control, so it is sized and drawn inside this WPF element.
      Host.Child = fControlScale;
      fControlScale.BorderStyle = System.Windows.Forms.BorderStyle.None;
      // From here on each WinForms event of the wrapped control is bridged to a WPF routed event
      // by one of the handlers below.
      fControlScale.MouseDoubleClick += ev_MouseDoubleClickAlt;
      fControlScale.MouseDown += ev_MouseDownAlt;
      fControlScale.MouseEnter += ev_MouseEnter;
      fControlScale.MouseLeave += ev_MouseLeave;
      fControlScale.MouseMove += ev_MouseMoveAlt;
      fControlScale.MouseUp += ev_MouseUp;
      // The wheel handler raises MouseWheelEvent with the WinForms Delta, then MouseWheelAlt.
      fControlScale.MouseWheel += ev_MouseWhell;
      // Prepare has no standard WPF counterpart, so only the custom routed Prepare event is raised
      // for it.
      fControlScale.Prepare += ev_Prepare;
      fControlScale.KeyDownEx += ev_KeyDownEx;
      fControlScale.KeyPressEx += ev_KeyPressEx;
      fControlScale.KeyUpEx += ev_KeyUpEx;
    }

    #region Events forwarding

    /// <summary>
    /// Raises the inherited WPF MouseDoubleClickEvent first, then MouseDoubleClickAlt carrying both
    /// argument sets; the second raise is unconditional, so marking the first as handled does not
    /// stop the Alt event.
    /// </summary>
    private void ev_MouseDoubleClickAlt(Object _sender, MouseEventArgs _event)
    {
        var newevent = LorlaRelMouseEventArgsConvert(_event);
        newevent.RoutedEvent = DRAROVEL_ControlScale.MouseDoubleClickEvent;
        RaiseEvent(newevent);
        HostMouseButtonEventArgs reventArgs = new HostMouseButtonEventArgs(_event, newevent);
        reventArgs.RoutedEvent = DRAROVEL_ControlScale.MouseDoubleClickAltEvent;
        RaiseEvent(reventArgs);
    }

    /// <summary>
    /// Same two-step order as the double click: the WPF MouseDownEvent, then MouseDownAlt.
    /// </summary>
    private void ev_MouseDownAlt(Object _sender, MouseEventArgs _event)
    {
        var newevent = LorlaRelMouseEventArgsConvert(_event);
        newevent.RoutedEvent = DRAROVEL_ControlScale.MouseDownEvent;
        RaiseEvent(newevent);
        HostMouseButtonEventArgs reventArgs = new HostMouseButtonEventArgs(_event, newevent);
        reventArgs.RoutedEvent = DRAROVEL_ControlScale.MouseDownAltEvent;
       RaiseEvent(reventArgs);
    }

    private void ev_MouseEnter(System.Object sender, System.EventArgs e)
    {
        // Enter and leave have no button or position to convert and no Alt counterpart; only a
        // bare WPF mouse event with a fresh timestamp is raised.
        System.Windows.Input.MouseEventArgs newevent = new System.Windows.Input.MouseEventArgs(Mouse.PrimaryDevice, (int)DateTime.Now.Ticks);
        newevent.RoutedEvent = DRAROVEL_ControlScale.MouseEnterEvent;
        RaiseEvent(newevent);
    }

    private void ev_MouseLeave(System.Object sender, System.EventArgs e)
    {
        System.Windows.Input.MouseEventArgs newevent = new System.Windows.Input.MouseEventArgs(Mouse.PrimaryDevice, (int)DateTime.Now.Ticks);
        newevent.RoutedEvent = DRAROVEL_ControlScale.MouseLeaveEvent;
        RaiseEvent(newevent);
    }

    private void ev_MouseMoveAlt(Object _sender, MouseEventArgs _event)
    {
        // Focusing the wrapped control on every move sends key presses to it while the pointer is
        // over the scale, which is where the key events below originate.
        fControlScale.Focus();
        // Move carries no button, so the converter is not used; handlers needing coordinates
        // should take them from the WinForms arguments inside MouseMoveAlt.
        System.Windows.Input.MouseEventArgs newevent = new System.Windows.Input.MouseEventArgs(Mouse.PrimaryDevice, (int)DateTime.Now.Ticks);
        newevent.RoutedEvent = DRAROVEL_ControlScale.MouseMoveEvent;
        RaiseEvent(newevent);
        HostMouseEventArgs reventArgs = new HostMouseEventArgs(_event, newevent);
        reventArgs.RoutedEvent = DRAROVEL_ControlScale.MouseMoveAltEvent;
        RaiseEvent(reventArgs);
    }

    /// <summary>
    /// Same order as down: the WPF MouseUpEvent first, then MouseUpAlt.
    /// </summary>
    private void ev_MouseUp(Object _sender, MouseEventArgs _event)
    {
        var newevent = LorlaRelMouseEventArgsConvert(_event);
        newevent.RoutedEvent = DRAROVEL_ControlScale.MouseUpEvent;
        RaiseEvent(newevent);
        HostMouseButtonEventArgs reventArgs = new HostMouseButtonEventArgs(_event, newevent);
        reventArgs.RoutedEvent = DRAROVEL_ControlScale.MouseUpAltEvent;
        RaiseEvent(reventArgs);
    }

    private void ev_MouseWhell(Object _sender, MouseEventArgs _event)
    {
        // The WinForms Delta is copied unchanged; for example one wheel notch of 120 reaches WPF
        // handlers as Delta 120.
        MouseWheelEventArgs newevent = new MouseWheelEventArgs(Mouse.PrimaryDevice, (int)DateTime.Now.Ticks, _event.Delta);
        newevent.RoutedEvent = DRAROVEL_ControlScale.MouseWheelEvent;
        RaiseEvent(newevent);
        HostMouseWheelEventArgs reventArgs = new HostMouseWheelEventArgs(_event, newevent);
        reventArgs.RoutedEvent = DRAROVEL_ControlScale.MouseWheelAltEvent;
        RaiseEvent(reventArgs);
    }

    private void ev_Prepare(object _sender,
       LorlaRel.NDK.WinForms.DRAROVEL_ControlScaleEventArgs _event )
    {
      // Copies the four values into new routed arguments; changes a WPF handler makes to them are
      // not written back to the WinForms arguments.
      DRAROVEL_ControlScaleRoutedEventArgs reventArgs = new DRAROVEL_ControlScaleRoutedEventArgs(_event.PointA, _event.PointB, _event.Distance, _event.Units);
      reventArgs.RoutedEvent = DRAROVEL_ControlScale.PrepareEvent;
      RaiseEvent(reventArgs);
    }

    private void ev_KeyDownEx(System.Object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // All key fields, including the current SuppressKeyPress, are copied so WPF handlers see the
      // same state as the WinForms event.
      KeyRoutedEventArgs reventArgs = new KeyRoutedEventArgs(e.Alt, e.Control, e.KeyCode, e.KeyData, e.KeyValue, e.Modifiers, e.Shift, e.SuppressKeyPress);
      reventArgs.RoutedEvent = DRAROVEL_ControlScale.KeyDownExEvent;
      RaiseEvent(reventArgs);
      // Copying the flag back after raising lets a WPF handler suppress the key: if any handler
      // sets SuppressKeyPress to true, the WinForms event suppresses the KeyPress that would
      // follow.
      e.SuppressKeyPress = reventArgs.SuppressKeyPress;
    }

    private void ev_KeyPressEx(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Only the character is passed on, and nothing is written back to the WinForms arguments
      // after raising.
      KeyPressRoutedEventArgs reventArgs = new KeyPressRoutedEventArgs(e.KeyChar);
      reventArgs.RoutedEvent = DRAROVEL_ControlScale.KeyPressExEvent;
      RaiseEvent(reventArgs);
    }

    private void ev_KeyUpEx(System.Object sender, System.Windows.Forms.KeyEventArgs e)
    {
      KeyRoutedEventArgs reventArgs = new KeyRoutedEventArgs(e.Alt, e.Control, e.KeyCode, e.KeyData, e.KeyValue, e.Modifiers, e.Shift, e.SuppressKeyPress);
      reventArgs.RoutedEvent = DRAROVEL_ControlScale.KeyUpExEvent;
      RaiseEvent(reventArgs);
      // The flag is copied back as in ev_KeyDownEx, so a WPF handler's SuppressKeyPress value
      // reaches the WinForms arguments.
      e.SuppressKeyPress = reventArgs.SuppressKeyPress;
    }

    #endregion

    #endregion IGIS_ControlScale
  }
  #endregion DRAROVEL_ControlScale
}
