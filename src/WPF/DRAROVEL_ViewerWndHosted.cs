/*
 * Hosts a WinForms map viewer inside a WPF control. The constructor places a new
 * WinForms.DRAROVEL_ViewerWnd in the XAML-created Host and attaches one private do* handler to
 * each of its events. Each handler copies the WinForms arguments into a routed-event argument
 * object and calls RaiseEvent, so WPF code sees the viewer through bubbling routed events
 * registered once in the static constructor. The busy, print-page, snap-point and key handlers
 * copy chosen fields back into the WinForms arguments after RaiseEvent returns, so WPF listeners
 * can answer the viewer. Every other IGIS_ViewerWnd member forwards to the one viewerWnd field.
 */
using System ;

namespace LorlaRel.NDK.WPF
{
    /// <summary>
    ///   WPF host for WinForms control DRAROVEL_ViewerWnd.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    public partial class DRAROVEL_ViewerWndHosted : System.Windows.Controls.UserControl, IGIS_ViewerWnd {

        #region routed events

        /// <summary>
        /// Routed-event identities shared by two sides: the do* handlers raise them, and the public
        /// event wrappers add and remove handlers against them. Each field is null until the static
        /// constructor runs. Any code that uses one before then, or gives it another value, would
        /// break the link between raising and subscribing.
        /// </summary>
        public static System.Windows.RoutedEvent MouseDoubleClickAltEvent ;
        /// <summary>
        /// MouseDownAlt, MouseUpAlt and MouseDoubleClickAlt carry HostMouseButtonEventArgs. These
        /// wrap both the WinForms arguments and the WPF arguments raised just before them.
        /// </summary>
        public static System.Windows.RoutedEvent MouseDownAltEvent ;
        public static System.Windows.RoutedEvent MouseMoveAltEvent ;
        /// <summary>
        /// Each Alt event follows a standard WPF mouse event raised from the same WinForms
        /// callback. A listener that subscribes to both sees the input twice, once in each form.
        /// </summary>
        public static System.Windows.RoutedEvent MouseUpAltEvent ;
        public static System.Windows.RoutedEvent MouseWheelAltEvent ;
        /// <summary>
        /// ExtentChange, ZoomChange, VisibleExtentChange, ProjectOpen, ProjectClose, Resize,
        /// EditorChange, ModeChange and AfterVisibleExtentChanged carry no data. Their handlers
        /// receive a plain RoutedEventArgs.
        /// </summary>
        public static System.Windows.RoutedEvent ExtentChangeEvent ;
        public static System.Windows.RoutedEvent ZoomChangeEvent ;
        public static System.Windows.RoutedEvent VisibleExtentChangeEvent ;
        /// <summary>
        /// PaintException carries only the exception object taken from the WinForms arguments.
        /// </summary>
        public static System.Windows.RoutedEvent PaintExceptionEvent ;
        public static System.Windows.RoutedEvent BeforePaintEvent ;
        public static System.Windows.RoutedEvent AfterPaintEvent ;
        /// <summary>
        /// Paint is raised before the viewer's own Draw call in doPaint. Handlers therefore run
        /// ahead of that draw.
        /// </summary>
        public static System.Windows.RoutedEvent PaintEvent ;
        public static System.Windows.RoutedEvent BeforePrintEvent ;
        public static System.Windows.RoutedEvent AfterPrintEvent ;
        /// <summary>
        /// PrintPage is two-way. A handler can change LastPage, and doPrintPage copies it back to
        /// the viewer.
        /// </summary>
        public static System.Windows.RoutedEvent PrintPageEvent ;
        /// <summary>
        /// Busy is two-way. A handler can set Abort, and doBusy writes it back into the viewer's
        /// arguments.
        /// </summary>
        public static System.Windows.RoutedEvent BusyEvent ;
        public static System.Windows.RoutedEvent LayerAddEvent ;
        public static System.Windows.RoutedEvent LayerDeleteEvent ;
        /// <summary>
        /// EditorSnapPoint is two-way. Proj and Dist set by handlers are copied back to the
        /// editor's arguments.
        /// </summary>
        public static System.Windows.RoutedEvent EditorSnapPointEvent ;
        public static System.Windows.RoutedEvent PasswordEvent ;
        public static System.Windows.RoutedEvent ProjectOpenEvent ;
        public static System.Windows.RoutedEvent ProjectCloseEvent ;
        /// <summary>
        /// KeyDownEx and KeyUpEx return SuppressKeyPress to the viewer. KeyPressEx passes only the
        /// character and returns nothing.
        /// </summary>
        public static System.Windows.RoutedEvent KeyDownExEvent ;
        public static System.Windows.RoutedEvent KeyPressExEvent ;
        public static System.Windows.RoutedEvent KeyUpExEvent ;
        public static System.Windows.RoutedEvent ResizeEvent ;
        public static System.Windows.RoutedEvent EditorChangeEvent ;
        public static System.Windows.RoutedEvent ModeChangeEvent ;
        public static System.Windows.RoutedEvent AfterVisibleExtentChangedEvent ;

        #endregion routed events

        #region constructors

        /// <summary>
        ///   Registers the routed events of the WPF viewer.
        /// </summary>
        static DRAROVEL_ViewerWndHosted()
        {
            // RegisterRoutedEvent keys each event by its name together with this owner type, and
            // it rejects a second registration of the same pair. Running it in the static
            // constructor, which runs once per type, keeps it valid, and a new event needs a name
            // not used here. Every event uses Bubble, so handlers on this control run first and
            // ancestors in the element tree receive it next. Handlers that set Handled stop later
            // listeners unless those listeners subscribed with handledEventsToo.
            MouseDoubleClickAltEvent = System.Windows.EventManager.RegisterRoutedEvent( "MouseDoubleClickAlt", System.Windows.RoutingStrategy.Bubble, typeof( HostMouseButtonEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            MouseDownAltEvent = System.Windows.EventManager.RegisterRoutedEvent( "MouseDownAlt", System.Windows.RoutingStrategy.Bubble, typeof( HostMouseButtonEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // MouseMoveAlt is registered with HostMouseEventHandler rather than the button
            // variant, matching the HostMouseEventArgs that doMouseMove builds. AddHandler checks
            // a handler's delegate type against the type registered here and throws on a mismatch.
            // The wrapper events further down must therefore declare the same delegate types.
            MouseMoveAltEvent = System.Windows.EventManager.RegisterRoutedEvent( "MouseMoveAlt", System.Windows.RoutingStrategy.Bubble, typeof( HostMouseEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            MouseUpAltEvent = System.Windows.EventManager.RegisterRoutedEvent( "MouseUpAlt", System.Windows.RoutingStrategy.Bubble, typeof( HostMouseButtonEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // The wheel event has its own handler type because doMouseWheel wraps a
            // MouseWheelEventArgs, which also carries a delta.
            MouseWheelAltEvent = System.Windows.EventManager.RegisterRoutedEvent( "MouseWheelAlt", System.Windows.RoutingStrategy.Bubble, typeof( HostMouseWheelEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // These notification events use the stock RoutedEventHandler, so any handler taking
            // (object, RoutedEventArgs) can subscribe.
            ExtentChangeEvent = System.Windows.EventManager.RegisterRoutedEvent( "ExtentChange", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            ZoomChangeEvent = System.Windows.EventManager.RegisterRoutedEvent( "ZoomChange", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            VisibleExtentChangeEvent = System.Windows.EventManager.RegisterRoutedEvent( "VisibleExtentChange", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // PaintException has its own handler type to match
            // DRAROVEL_PaintExceptionRoutedEventArgs, built in doPaintException.
            PaintExceptionEvent = System.Windows.EventManager.RegisterRoutedEvent( "PaintException", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_PaintExceptionRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // BeforePaint, AfterPaint and Paint share one handler type. All three wrapper events
            // below are declared with PaintRoutedEventHandler.
            BeforePaintEvent = System.Windows.EventManager.RegisterRoutedEvent( "BeforePaint", System.Windows.RoutingStrategy.Bubble, typeof( PaintRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            AfterPaintEvent = System.Windows.EventManager.RegisterRoutedEvent( "AfterPaint", System.Windows.RoutingStrategy.Bubble, typeof( PaintRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            PaintEvent = System.Windows.EventManager.RegisterRoutedEvent( "Paint", System.Windows.RoutingStrategy.Bubble, typeof( PaintRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // BeforePrint and AfterPrint share one handler type, and both handlers build the same
            // argument class from the printer object.
            BeforePrintEvent = System.Windows.EventManager.RegisterRoutedEvent( "BeforePrint", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_PrintRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            AfterPrintEvent = System.Windows.EventManager.RegisterRoutedEvent( "AfterPrint", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_PrintRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            PrintPageEvent = System.Windows.EventManager.RegisterRoutedEvent( "PrintPage", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_PrintPageRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            BusyEvent = System.Windows.EventManager.RegisterRoutedEvent( "Busy", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_BusyRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // LayerAdd and LayerDelete share one handler type; each carries the affected layer.
            LayerAddEvent = System.Windows.EventManager.RegisterRoutedEvent( "LayerAdd", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_LayerRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            LayerDeleteEvent = System.Windows.EventManager.RegisterRoutedEvent( "LayerDelete", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_LayerRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            EditorSnapPointEvent = System.Windows.EventManager.RegisterRoutedEvent( "EditorSnapPoint", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_EditorSnapPointRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // Password is registered with the TemplateProducer handler type, matching the argument
            // class doPassword builds from the token.
            PasswordEvent = System.Windows.EventManager.RegisterRoutedEvent( "Password", System.Windows.RoutingStrategy.Bubble, typeof( DRAROVEL_TemplateProducerRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            ProjectOpenEvent = System.Windows.EventManager.RegisterRoutedEvent( "ProjectOpen", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            ProjectCloseEvent = System.Windows.EventManager.RegisterRoutedEvent( "ProjectClose", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // KeyDownEx and KeyUpEx share KeyRoutedEventHandler because doKeyDown and doKeyUp
            // build identical KeyRoutedEventArgs. KeyPressEx has a separate handler type.
            KeyDownExEvent = System.Windows.EventManager.RegisterRoutedEvent( "KeyDownEx", System.Windows.RoutingStrategy.Bubble, typeof( KeyRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            KeyPressExEvent = System.Windows.EventManager.RegisterRoutedEvent( "KeyPressEx", System.Windows.RoutingStrategy.Bubble, typeof( KeyPressRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            KeyUpExEvent = System.Windows.EventManager.RegisterRoutedEvent( "KeyUpEx", System.Windows.RoutingStrategy.Bubble, typeof( KeyRoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            ResizeEvent = System.Windows.EventManager.RegisterRoutedEvent( "Resize", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            EditorChangeEvent = System.Windows.EventManager.RegisterRoutedEvent( "EditorChange", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            ModeChangeEvent = System.Windows.EventManager.RegisterRoutedEvent( "ModeChange", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
            // AfterVisibleExtentChanged is registered separately from VisibleExtentChange, and
            // each is fed by its own WinForms event in the instance constructor.
            AfterVisibleExtentChangedEvent = System.Windows.EventManager.RegisterRoutedEvent( "AfterVisibleExtentChanged", System.Windows.RoutingStrategy.Bubble, typeof( System.Windows.RoutedEventHandler ), typeof( DRAROVEL_ViewerWndHosted ) ) ;
        }

        /// <summary>
        ///   Creates the WPF viewer: the WinForms viewer in Host, its events raised as the routed
        ///   events above.
        /// </summary>
        public DRAROVEL_ViewerWndHosted()
        {
            // InitializeComponent creates Host from the XAML; the WinForms viewer goes into it.
            InitializeComponent() ;
            // The viewer is created once per host and is not replaced in this part. Every
            // forwarding member below reaches this same instance. If InitializeComponent throws,
            // viewerWnd stays null.
            viewerWnd = new WinForms.DRAROVEL_ViewerWnd() ;
            // Setting Child makes the WinForms control the hosted content of the WindowsFormsHost.
            // From then on it is laid out and shown inside this WPF control.
            Host.Child = viewerWnd ;
            // Each WinForms event gets exactly one do* handler, attached right after the viewer is
            // hosted. Nothing in this part detaches them, so the handlers stay attached for as
            // long as the viewer keeps its subscriber lists.
            viewerWnd.MouseDoubleClick += doMouseDoubleClick ;
            viewerWnd.MouseDown += doMouseDown ;
            viewerWnd.MouseMove += doMouseMove ;
            viewerWnd.MouseUp += doMouseUp ;
            viewerWnd.MouseWheel += doMouseWheel ;
            // Enter and leave are forwarded only as standard WPF mouse events. They have no Alt
            // counterpart because they carry no WinForms mouse data.
            viewerWnd.MouseEnter += doMouseEnter ;
            viewerWnd.MouseLeave += doMouseLeave ;
            // The change notifications are each mapped one-to-one onto the same-named routed
            // event.
            viewerWnd.ExtentChange += doExtentChange ;
            viewerWnd.ZoomChange += doZoomChange ;
            viewerWnd.VisibleExtentChange += doVisibleExtentChange ;
            // The paint chain is wired here: exception, before, after and the viewer's own Paint
            // event.
            viewerWnd.PaintException += doPaintException ;
            viewerWnd.BeforePaint += doBeforePaint ;
            viewerWnd.AfterPaint += doAfterPaint ;
            viewerWnd.Paint += doPaint ;
            // Print events follow. doPrintPage returns LastPage to the viewer once WPF handlers
            // have run.
            viewerWnd.BeforePrint += doBeforePrint ;
            viewerWnd.AfterPrint += doAfterPrint ;
            viewerWnd.PrintPage += doPrintPage ;
            // Busy and EditorSnapPoint below are the other events whose handlers write results
            // back into the WinForms arguments.
            viewerWnd.Busy += doBusy ;
            viewerWnd.LayerAdd += doLayerAdd ;
            viewerWnd.LayerDelete += doLayerDelete ;
            viewerWnd.EditorSnapPoint += doEditorSnapPoint ;
            // doPassword returns a string, so the viewer's Password event must use a delegate with
            // a string result. The value the viewer receives is the one doPassword returns.
            viewerWnd.Password += doPassword ;
            viewerWnd.ProjectOpen += doProjectOpen ;
            viewerWnd.ProjectClose += doProjectClose ;
            // The viewer's KeyDownEx, KeyPressEx and KeyUpEx events are attached here, not the
            // stock WinForms key events. Their handlers re-raise them as the routed Ex events.
            viewerWnd.KeyDownEx += doKeyDown ;
            viewerWnd.KeyPressEx += doKeyPress ;
            viewerWnd.KeyUpEx += doKeyUp ;
            // The WinForms Resize of the hosted viewer becomes the routed Resize event. It is
            // separate from WPF's own SizeChanged on this control.
            viewerWnd.Resize += doResize ;
            viewerWnd.EditorChange += doEditorChange ;
            viewerWnd.ModeChange += doModeChange ;
            // AfterVisibleExtentChanged is the last subscription. The list here matches the
            // registration list in the static constructor, one for one.
            viewerWnd.AfterVisibleExtentChanged += doAfterVisibleExtentChanged ;
        }

        #endregion constructors

        #region internal methods

        /// <summary>
        /// The single hosted viewer. The constructor assigns it, and every wrapper, property and
        /// do* handler in this class reads it.
        /// </summary>
        private WinForms.DRAROVEL_ViewerWnd viewerWnd ;
        
        /// <summary>
        ///   Translate WinForms event to WPF event.
        /// </summary>
        /// <param name="_e">
        ///   WinForms event parameters
        /// </param>
        /// <returns>
        ///   WPF event parameters
        /// </returns>
        private System.Windows.Input.MouseButtonEventArgs translateMouseButtonArgs(
            System.Windows.Forms.MouseEventArgs _e )
        {
            // Maps only the three standard WinForms buttons. Anything else falls to the final else
            // and becomes Left. For example, XButton1 gives Left, and a combined value such as
            // Left|Right matches none of the equality tests, so it also gives Left.
            System.Windows.Input.MouseButton lBtn ;

            if      ( _e.Button     == System.Windows.Forms.MouseButtons.Left   )
                      lBtn = System.Windows.Input.MouseButton.Left   ; 
            else if ( _e.Button     == System.Windows.Forms.MouseButtons.Middle )
                      lBtn = System.Windows.Input.MouseButton.Middle ;
            else if ( _e.Button     == System.Windows.Forms.MouseButtons.Right  )
                      lBtn = System.Windows.Input.MouseButton.Right  ;
            else
                      lBtn = System.Windows.Input.MouseButton.Left   ;

            // The WPF args take the primary mouse device and a timestamp. The long tick count cast
            // to int keeps its low 32 bits in an unchecked context, so the timestamp can be
            // negative. The RoutedEvent is left unset, and each caller assigns it before calling
            // RaiseEvent.
            var lArgs = new System.Windows.Input .MouseButtonEventArgs(
                                                           System.Windows.Input.Mouse.PrimaryDevice,
                                                           ( int )System.DateTime.Now.Ticks,
                                                           lBtn
                                                         ) ;
            // The returned object holds no WinForms position or click count. Callers that need
            // those pass _e separately into a Host* args wrapper.
            return lArgs ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doMouseDoubleClick( object sender, System.Windows.Forms.MouseEventArgs _e )
        {
            System.Windows.Input.MouseButtonEventArgs lArgs ;
            HostMouseButtonEventArgs lHArgs ;

            // The double click is raised through Control.MouseDoubleClickEvent, WPF's standard
            // double-click event for controls. Handlers attached with the usual MouseDoubleClick
            // event on this control receive it.
            lArgs = translateMouseButtonArgs( _e );
            lArgs.RoutedEvent = System.Windows.Controls.Control.MouseDoubleClickEvent ;
            // The standard event is raised first. A handler that sets Handled here does not stop
            // the Alt event, because that event uses a separate args object and the code raises it
            // unconditionally.
            RaiseEvent( lArgs ) ;

            // The Alt args get both _e and lArgs, so Alt listeners can read the WinForms location
            // and button data that the standard WPF args do not carry.
            lHArgs = new HostMouseButtonEventArgs( _e, lArgs ) ;
            lHArgs.RoutedEvent = MouseDoubleClickAltEvent ;
            RaiseEvent( lHArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doMouseDown( object sender, System.Windows.Forms.MouseEventArgs _e )
        {
            System.Windows.Input.MouseButtonEventArgs lArgs ;
            HostMouseButtonEventArgs lHArgs ;

            // Same two-step pattern as the double click. The standard WPF MouseDown is raised
            // first, then MouseDownAlt carries the WinForms data.
            lArgs = translateMouseButtonArgs( _e );
            // Mouse.MouseDownEvent is the attached event behind UIElement.MouseDown, so MouseDown
            // handlers on this control and its ancestors receive it.
            lArgs.RoutedEvent = System.Windows.Input.Mouse.MouseDownEvent;
            RaiseEvent( lArgs );

            lHArgs = new HostMouseButtonEventArgs( _e, lArgs ) ;
            lHArgs.RoutedEvent = MouseDownAltEvent;
            RaiseEvent( lHArgs );
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doMouseMove(
            object sender,
            System.Windows.Forms.MouseEventArgs _e
        )
        {
            System.Windows.Input.MouseEventArgs lArgs ;
            HostMouseEventArgs lHArgs ;

            // On every move, focus is requested for the hosted WinForms viewer before anything is
            // raised. The bool result of Focus is discarded, so a refused focus request goes
            // unnoticed.
            viewerWnd.Focus()  ;

            // Built without any button, because a move has no button change. The WinForms
            // coordinates reach WPF code only through the MouseMoveAlt args below.
            lArgs = new System.Windows.Input.MouseEventArgs(
                            System.Windows.Input.Mouse.PrimaryDevice,
                            ( int )System.DateTime.Now.Ticks
                          ) ;
            lArgs.RoutedEvent = System.Windows.Input.Mouse.MouseMoveEvent ;
            RaiseEvent( lArgs ) ;

            // HostMouseEventArgs is the non-button wrapper. Its type must match the
            // HostMouseEventHandler registered for MouseMoveAlt.
            lHArgs = new HostMouseEventArgs( _e, lArgs ) ;
            lHArgs.RoutedEvent = MouseMoveAltEvent ;
            RaiseEvent( lHArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doMouseUp(
            object sender,
            System.Windows.Forms.MouseEventArgs _e
        )
        {
            System.Windows.Input.MouseButtonEventArgs lArgs ;
            HostMouseButtonEventArgs lHArgs ;

            // Mouse up follows the same order as mouse down, so listeners see the standard event
            // before the Alt event for each button change.
            lArgs = translateMouseButtonArgs( _e );
            lArgs.RoutedEvent = System.Windows.Input.Mouse.MouseUpEvent;
            RaiseEvent( lArgs );

            lHArgs = new HostMouseButtonEventArgs( _e, lArgs ) ;
            lHArgs.RoutedEvent = MouseUpAltEvent;
            RaiseEvent( lHArgs );
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doMouseWheel(
            object sender,
            System.Windows.Forms.MouseEventArgs _e
          )
        {
            HostMouseWheelEventArgs lHArgs ;

            // The wheel delta is copied unchanged from WinForms into WPF. Both use the same units,
            // so one standard notch forward reads 120 on both sides.
            System.Windows.Input.MouseWheelEventArgs lArgs = new System.Windows.Input.MouseWheelEventArgs(
                            System.Windows.Input.Mouse.PrimaryDevice,
                            ( int )System.DateTime.Now.Ticks,
                            _e.Delta
                          ) ;
            lArgs.RoutedEvent = System.Windows.Input.Mouse.MouseWheelEvent ;
            RaiseEvent( lArgs ) ;

            // MouseWheelAlt hands over both args objects, so listeners can read the WinForms
            // position together with the delta.
            lHArgs = new HostMouseWheelEventArgs( _e, lArgs ) ;
            lHArgs.RoutedEvent = MouseWheelAltEvent;
            RaiseEvent( lHArgs );
        }
        
        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doMouseEnter( object sender, System.EventArgs _e )
        {
            System.Windows.Input.MouseEventArgs lArgs ;

            // Enter and leave carry no position or button, so only the device and timestamp are
            // filled in.
            lArgs = new System.Windows.Input.MouseEventArgs(
                            System.Windows.Input.Mouse.PrimaryDevice,
                            ( int )System.DateTime.Now.Ticks
                          ) ;
            // Mouse.MouseEnterEvent is a direct event, so only handlers on this control itself
            // receive it, even though it is raised through RaiseEvent.
            lArgs.RoutedEvent = System.Windows.Input.Mouse.MouseEnterEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doMouseLeave( object sender, System.EventArgs _e )
        {
            System.Windows.Input.MouseEventArgs lArgs ;

            lArgs = new System.Windows.Input.MouseEventArgs(
                            System.Windows.Input.Mouse.PrimaryDevice,
                            ( int )System.DateTime.Now.Ticks
                          ) ;
            // Leave mirrors enter. Neither has an Alt event, so WPF code cannot get the WinForms
            // arguments for these two.
            lArgs.RoutedEvent = System.Windows.Input.Mouse.MouseLeaveEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doExtentChange( object sender, System.EventArgs _e )
        {
         // The args are created already bound to ExtentChangeEvent, and RoutedEvent is then
         // assigned the same value again. Raising happens synchronously on the caller's thread,
         // inside the viewer's own event dispatch.
         System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs(
                                                  ExtentChangeEvent
                                                ) ;
            lArgs.RoutedEvent = ExtentChangeEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doZoomChange( object sender, System.EventArgs _e )
        {
         // Zoom changes are forwarded as a bare notification. Listeners read the new value from
         // the Zoom or ScaleAsText properties, which forward to the viewer.
         System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs(
                                                  ZoomChangeEvent
                                                ) ;
            lArgs.RoutedEvent = ZoomChangeEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        ///   sender
        /// </summary>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doVisibleExtentChange( object sender, System.EventArgs _e )
        {
            // Visible-extent changes carry no extent in the args. Handlers query VisibleExtent,
            // which returns the viewer's current value at the time they run.
            System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs(
                                                     VisibleExtentChangeEvent
                                                   ) ;
            lArgs.RoutedEvent = VisibleExtentChangeEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doPaintException( object sender, DRAROVEL_PaintExceptionArgs _e )
        {
            // Only the exception is passed on. Whatever else the WinForms paint-exception args
            // hold stays in the viewer, and nothing flows back after RaiseEvent.
            DRAROVEL_PaintExceptionRoutedEventArgs lArgs = new DRAROVEL_PaintExceptionRoutedEventArgs(
                                                         _e.Exception
                                                        ) ;
            lArgs.RoutedEvent = PaintExceptionEvent;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doBeforePaint( object sender, System.Windows.Forms.PaintEventArgs _e )
        {
         // The clip rectangle and Graphics belong to the WinForms paint pass and are valid only
         // while that pass runs. Handlers must draw synchronously inside the routed event and must
         // not keep the Graphics afterwards.
         PaintRoutedEventArgs lArgs = new PaintRoutedEventArgs(
                                                     _e.ClipRectangle,
                                                     _e.Graphics
                                                   ) ;
            lArgs.RoutedEvent = BeforePaintEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doAfterPaint( object sender, System.Windows.Forms.PaintEventArgs _e )
        {
         // AfterPaint builds the same args as BeforePaint and differs only in the routed event.
         // Handlers can tell the two apart only by which event they subscribed to.
         PaintRoutedEventArgs lArgs = new PaintRoutedEventArgs(
                                                     _e.ClipRectangle,
                                                     _e.Graphics
                                                   ) ;
            lArgs.RoutedEvent = AfterPaintEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doPaint( object sender, DRAROVEL_PaintEventArgs _e )
        {
            // Only the canvas is carried over into the routed args.
            DRAROVEL_PaintRoutedEventArgs lArgs = new DRAROVEL_PaintRoutedEventArgs( _e.Canvas ) ;
            lArgs.RoutedEvent = PaintEvent;
            RaiseEvent( lArgs ) ;
            // The viewer's Draw runs after all WPF Paint handlers have returned. Anything those
            // handlers change is in place before that draw, and an exception thrown by a handler
            // skips the draw.
            viewerWnd.Draw() ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doBeforePrint( object sender, DRAROVEL_PrintEventArgs _e )
        {
         // Only the printer object is handed on. BeforePrint is one-way, so nothing is copied back
         // into _e.
         DRAROVEL_PrintRoutedEventArgs lArgs = new DRAROVEL_PrintRoutedEventArgs( _e.Printer ) ;
         lArgs.RoutedEvent = BeforePrintEvent;
         RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doAfterPrint( object sender, DRAROVEL_PrintEventArgs _e )
        {
         // AfterPrint uses the same argument type as BeforePrint, again with nothing returned to
         // the viewer.
         DRAROVEL_PrintRoutedEventArgs lArgs = new DRAROVEL_PrintRoutedEventArgs( _e.Printer ) ;
         lArgs.RoutedEvent = AfterPrintEvent;
         RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doPrintPage( object sender, DRAROVEL_PrintPageEventArgs _e )
        {
            // The current LastPage value goes in so handlers can read it as well as set it.
            DRAROVEL_PrintPageRoutedEventArgs lArgs = new DRAROVEL_PrintPageRoutedEventArgs( _e.Printer, _e.Canvas, _e.LastPage ) ;
            lArgs.RoutedEvent = PrintPageEvent ;
            RaiseEvent( lArgs ) ;
            // The copy back must come after RaiseEvent, because handlers run during that call. For
            // example, if the viewer passes LastPage false and a handler sets it true, the viewer
            // sees true once this handler returns.
            _e.LastPage = lArgs.LastPage ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doBusy( object sender, DRAROVEL_BusyEventArgs _e )
        {
            // Progress is passed as a position and an end position, together with the incoming
            // Abort flag. For example, Pos 40 and EndPos 100 let a listener show 40 percent.
            DRAROVEL_BusyRoutedEventArgs lArgs = new DRAROVEL_BusyRoutedEventArgs( _e.Pos, _e.EndPos, _e.Abort ) ;
            lArgs.RoutedEvent = BusyEvent;
            RaiseEvent( lArgs ) ;
            // Writes the WPF handlers' Abort decision back into the viewer's arguments. If no
            // handler touches it, the original value comes back unchanged.
            _e.Abort = lArgs.Abort ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doLayerAdd( object sender, DRAROVEL_LayerEventArgs _e )
        {
            // The layer reference is handed through as is. Adding a layer and deleting one differ
            // only in the routed event used.
            DRAROVEL_LayerRoutedEventArgs lArgs = new DRAROVEL_LayerRoutedEventArgs( _e.Layer ) ;
            lArgs.RoutedEvent = LayerAddEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doLayerDelete( object sender, DRAROVEL_LayerEventArgs _e )
        {
            // Delete mirrors add, with LayerDeleteEvent and no write-back.
            DRAROVEL_LayerRoutedEventArgs lArgs = new DRAROVEL_LayerRoutedEventArgs( _e.Layer ) ;
            lArgs.RoutedEvent = LayerDeleteEvent ;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doEditorSnapPoint( object sender, DRAROVEL_EditorSnapPointEventArgs _e )
        {
            // The point, precision, projected point and distance are all copied in, so handlers
            // can see the editor's current snap candidate before replacing it.
            DRAROVEL_EditorSnapPointRoutedEventArgs lArgs = new DRAROVEL_EditorSnapPointRoutedEventArgs(
                                                               _e.Ptg,
                                                               _e.Prec,
                                                               _e.Proj,
                                                               _e.Dist
                                                            ) ;
            lArgs.RoutedEvent = EditorSnapPointEvent ;
            RaiseEvent( lArgs ) ;
            // Only Proj and Dist come back; Ptg and Prec are treated as inputs. Both copies happen
            // after RaiseEvent, so a handler's changes to Proj and Dist reach the editor.
            _e.Proj = lArgs.Proj ;
            _e.Dist = lArgs.Dist ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        /// <returns>
        ///   always null
        /// </returns>
        private string doPassword( object sender, DRAROVEL_TemplateProducerEventArgs _e )
        {
            // Only the token from the viewer's arguments is placed in the routed args.
            DRAROVEL_TemplateProducerRoutedEventArgs lArgs = new DRAROVEL_TemplateProducerRoutedEventArgs( _e.Token ) ;
            lArgs.RoutedEvent = PasswordEvent ;
            RaiseEvent( lArgs ) ;
            // The result returned to the viewer is fixed here and does not depend on anything the
            // WPF handlers do with lArgs.
            return null ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doProjectOpen( object sender, System.EventArgs _e )
        {
            // Project open and close are bare notifications. Listeners read project state through
            // properties such as ProjectName or Items.
            System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs(
                                                         ProjectOpenEvent
                                                   ) ;
            lArgs.RoutedEvent = ProjectOpenEvent;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doProjectClose( object sender, System.EventArgs _e )
        {
            // Close uses the same plain RoutedEventArgs pattern as open, with its own event
            // identity.
            System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs(
                                                         ProjectCloseEvent
                                                   ) ;
            lArgs.RoutedEvent = ProjectCloseEvent;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doKeyDown( object sender, System.Windows.Forms.KeyEventArgs _e )
        {
            // Every WinForms key field is copied, including SuppressKeyPress, so handlers see the
            // viewer's current suppression state.
            KeyRoutedEventArgs lArgs = new KeyRoutedEventArgs(
                                                 _e.Alt,
                                                 _e.Control,
                                                 _e.KeyCode,
                                                 _e.KeyData,
                                                 _e.KeyValue,
                                                 _e.Modifiers,
                                                 _e.Shift,
                                                 _e.SuppressKeyPress
                                               ) ;
            lArgs.RoutedEvent = KeyDownExEvent;
            RaiseEvent( lArgs ) ;
            // Copying SuppressKeyPress back after RaiseEvent is how a WPF handler keeps the
            // matching key press from reaching the viewer.
            _e.SuppressKeyPress = lArgs.SuppressKeyPress ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doKeyPress( object sender, System.Windows.Forms.KeyPressEventArgs _e )
        {

         // Only the character is forwarded. The WinForms Handled flag is neither passed in nor
         // copied back.
         KeyPressRoutedEventArgs lArgs = new KeyPressRoutedEventArgs(
                                                 _e.KeyChar
                                               ) ;
            lArgs.RoutedEvent = KeyPressExEvent;
            RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doKeyUp( object sender, System.Windows.Forms.KeyEventArgs _e )
        {
            // Key up mirrors key down, including the SuppressKeyPress round trip.
            KeyRoutedEventArgs lArgs = new KeyRoutedEventArgs(
                                                 _e.Alt,
                                                 _e.Control,
                                                 _e.KeyCode,
                                                 _e.KeyData,
                                                 _e.KeyValue,
                                                 _e.Modifiers,
                                                 _e.Shift,
                                                 _e.SuppressKeyPress
                                               ) ;
            lArgs.RoutedEvent = KeyUpExEvent;
            RaiseEvent( lArgs ) ;
            // SuppressKeyPress is written back as on key down. Whether it matters on key up
            // depends on the viewer, which is not visible from this class.
            _e.SuppressKeyPress = lArgs.SuppressKeyPress ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doResize( object sender, System.EventArgs _e )
        {
         // Resize forwards the viewer's own resize. ClientWidth and ClientHeight give the new size
         // in viewer pixels.
         System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs( ResizeEvent ) ;
         lArgs.RoutedEvent = ResizeEvent;
         RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doEditorChange( object sender, System.EventArgs _e )
        {
         // Editor state changes arrive as a bare notification. The Editor property exposes the
         // current editor.
         System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs( EditorChangeEvent ) ;
         lArgs.RoutedEvent = EditorChangeEvent;
         RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doModeChange( object sender, System.EventArgs _e )
        {
         // Mode changes carry no mode value; listeners read Mode.
         System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs( ModeChangeEvent ) ;
         lArgs.RoutedEvent = ModeChangeEvent;
         RaiseEvent( lArgs ) ;
        }

        /// <summary>
        ///   Internal method. For WinForms control only.
        /// </summary>
        /// <param name="sender">
        ///   sender
        /// </param>
        /// <param name="_e">
        ///   event parameters
        /// </param>
        private void doAfterVisibleExtentChanged( object sender, System.EventArgs _e )
        {
         // Registered as a separate event from VisibleExtentChange, and fed from its own WinForms
         // event.
         System.Windows.RoutedEventArgs lArgs = new System.Windows.RoutedEventArgs( AfterVisibleExtentChangedEvent ) ;
         lArgs.RoutedEvent = AfterVisibleExtentChangedEvent;
         RaiseEvent( lArgs ) ;
        }

        #endregion internal methods

        #region IGIS_ViewerWnd

        #region Events

        #region IGIS_ViewerWnd.MouseDoubleClickAlt
        /// <summary>
        ///  Event that occurs when mouse down event occurs twice.
        /// </summary>
        public event HostMouseButtonEventHandler MouseDoubleClickAlt
        {
            // Each wrapper stores handlers in this element's routed-handler store through
            // AddHandler and RemoveHandler, not in a delegate field. Removing a handler that was
            // never added changes nothing.
            add    { AddHandler   ( MouseDoubleClickAltEvent, value ) ; }
            remove { RemoveHandler( MouseDoubleClickAltEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.MouseDoubleClickAlt

        #region IGIS_ViewerWnd.MouseDownAlt
        /// <summary>
        ///  Event that occurs when mouse down event occurs.
        /// </summary>
        public event HostMouseButtonEventHandler MouseDownAlt
        {
            // AddHandler adds the handler with handledEventsToo false, so a handler added through
            // this event skips MouseDownAlt once an earlier handler has marked it handled.
            add    { AddHandler   ( MouseDownAltEvent, value ) ; }
            remove { RemoveHandler( MouseDownAltEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.MouseDownAlt

        #region IGIS_ViewerWnd.MouseMoveAlt
        /// <summary>
        ///  Event that occurs when mouse move event occurs.
        /// </summary>
        public event HostMouseEventHandler MouseMoveAlt
        {
            // Uses HostMouseEventHandler, matching the registration. Changing either delegate type
            // on its own makes AddHandler throw.
            add    { AddHandler   ( MouseMoveAltEvent, value ) ; }
            remove { RemoveHandler( MouseMoveAltEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.MouseMoveAlt

        #region IGIS_ViewerWnd.MouseUpAlt
        /// <summary>
        ///  Event that occurs when mouse up event occurs.
        /// </summary>
        public event HostMouseButtonEventHandler MouseUpAlt
        {
            add    { AddHandler   ( MouseUpAltEvent, value ) ; }
            remove { RemoveHandler( MouseUpAltEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.MouseUpAlt

        #region IGIS_ViewerWnd.MouseWheelAlt
        /// <summary>
        ///  Event that occurs when mouse wheel event occurs.
        /// </summary>
        public event HostMouseWheelEventHandler MouseWheelAlt
        {
            // The wheel wrapper uses the wheel handler type registered for MouseWheelAltEvent.
            add    { AddHandler   ( MouseWheelAltEvent, value ) ; }
            remove { RemoveHandler( MouseWheelAltEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.MouseWheelAlt

        #region IGIS_ViewerWnd.ExtentChange
        /// <summary>
        ///  Occurs when extent has been changed.
        /// </summary>
        public event System.Windows.RoutedEventHandler ExtentChange
        {
            // A plain RoutedEventHandler wrapper. Handlers receive this control, or an ancestor on
            // the bubbling route, as sender.
            add    { AddHandler   ( ExtentChangeEvent, value ) ; }
            remove { RemoveHandler( ExtentChangeEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.ExtentChange

        #region IGIS_ViewerWnd.ZoomChange
        /// <summary>
        ///  Occurs when map scale has been changed.
        /// </summary>
        public event System.Windows.RoutedEventHandler ZoomChange
        {
            add    { AddHandler   ( ZoomChangeEvent, value ) ; }
            remove { RemoveHandler( ZoomChangeEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.ZoomChange

        #region IGIS_ViewerWnd.VisibleExtentChange
        /// <summary>
        ///  Occurs when vilible extent has been changed.
        /// </summary>
        public event System.Windows.RoutedEventHandler VisibleExtentChange
        {
            add    { AddHandler   ( VisibleExtentChangeEvent, value ) ; }
            remove { RemoveHandler( VisibleExtentChangeEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.VisibleExtentChange

        #region IGIS_ViewerWnd.PaintException
        /// <summary>
        ///  Occurs when exception occurs inside paint function.
        /// </summary>
        public event DRAROVEL_PaintExceptionRoutedEventHandler PaintException
        {
            // Handlers of PaintException run inside the viewer's paint error path, synchronously
            // with it.
            add    { AddHandler   ( PaintExceptionEvent, value ) ; }
            remove { RemoveHandler( PaintExceptionEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.PaintException

        #region IGIS_ViewerWnd.BeforePaint
        /// <summary>
        ///  Occurs before object will be painted.
        /// </summary>
        public event PaintRoutedEventHandler BeforePaint
        {
            // Handlers run with the WinForms Graphics still valid and must finish drawing before
            // returning.
            add    { AddHandler   ( BeforePaintEvent, value ) ; }
            remove { RemoveHandler( BeforePaintEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.BeforePaint

        #region IGIS_ViewerWnd.AfterPaint
        /// <summary>
        ///  Occurs after object has been painted.
        /// </summary>
        public event PaintRoutedEventHandler AfterPaint
        {
            add    { AddHandler   ( AfterPaintEvent, value ) ; }
            remove { RemoveHandler( AfterPaintEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.AfterPaint

        #region IGIS_ViewerWnd.Paint
        /// <summary>
        ///  Occurs when control should be painted.
        /// </summary>
        public event PaintRoutedEventHandler Paint
        {
            add    { AddHandler   ( PaintEvent, value ) ; }
            remove { RemoveHandler( PaintEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.Paint

        #region IGIS_ViewerWnd.BeforePrint
        /// <summary>
        ///  Occurs before printing.
        /// </summary>
        public event DRAROVEL_PrintRoutedEventHandler BeforePrint
        {
            add    { AddHandler   ( BeforePrintEvent, value ) ; }
            remove { RemoveHandler( BeforePrintEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.BeforePrint

        #region IGIS_ViewerWnd.AfterPrint
        /// <summary>
        ///  Occurs after printing.
        /// </summary>
        public event DRAROVEL_PrintRoutedEventHandler AfterPrint
        {
            add    { AddHandler   ( AfterPrintEvent, value ) ; }
            remove { RemoveHandler( AfterPrintEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.AfterPrint

        #region IGIS_ViewerWnd.PrintPage
        /// <summary>
        ///  Occurs when page should be printed.
        /// </summary>
        public event DRAROVEL_PrintPageRoutedEventHandler PrintPage
        {
            // A PrintPage handler may set LastPage on its args, and doPrintPage passes that value
            // on to the viewer.
            add    { AddHandler   ( PrintPageEvent, value ) ; }
            remove { RemoveHandler( PrintPageEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.PrintPage

        #region IGIS_ViewerWnd.Busy
        /// <summary>
        ///  Occurs when heavy operation is running.
        /// </summary>
        public event DRAROVEL_BusyRoutedEventHandler Busy
        {
            // A Busy handler may set Abort on its args, and doBusy returns that value to the
            // viewer.
            add    { AddHandler   ( BusyEvent, value ) ; }
            remove { RemoveHandler( BusyEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.Busy

        #region IGIS_ViewerWnd.LayerAdd
        /// <summary>
        ///  Occurs when layer has been added.
        /// </summary>
        public event DRAROVEL_LayerRoutedEventHandler LayerAdd
        {
            add    { AddHandler   ( LayerAddEvent, value ) ; }
            remove { RemoveHandler( LayerAddEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.LayerAdd

        #region IGIS_ViewerWnd.LayerDelete
        /// <summary>
        ///  Occurs when layer has been removed.
        /// </summary>
        public event DRAROVEL_LayerRoutedEventHandler LayerDelete
        {
            add    { AddHandler   ( LayerDeleteEvent, value ) ; }
            remove { RemoveHandler( LayerDeleteEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.LayerDelete

        #region IGIS_ViewerWnd.EditorSnapPoint
        /// <summary>
        ///  Occurs on getting snapping point.
        /// </summary>
        public event DRAROVEL_EditorSnapPointRoutedEventHandler EditorSnapPoint
        {
            // A snap handler can rewrite Proj and Dist. Only those two fields go back to the
            // editor.
            add    { AddHandler   ( EditorSnapPointEvent, value ) ; }
            remove { RemoveHandler( EditorSnapPointEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.EditorSnapPoint

        #region IGIS_ViewerWnd.Password
        /// <summary>
        ///  Occurs when password is requested.
        /// </summary>
        public event DRAROVEL_TemplateProducerRoutedEventHandler Password
        {
            // Handlers get the token but cannot change what the viewer receives, because
            // doPassword's result does not depend on them.
            add    { AddHandler   ( PasswordEvent, value ) ; }
            remove { RemoveHandler( PasswordEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.Password

        #region IGIS_ViewerWnd.ProjectOpen
        /// <summary>
        ///  Occurs after opening layers for project.
        /// </summary>
        public event System.Windows.RoutedEventHandler ProjectOpen
        {
            add    { AddHandler   ( ProjectOpenEvent, value ) ; }
            remove { RemoveHandler( ProjectOpenEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.ProjectOpen

        #region IGIS_ViewerWnd.ProjectClose
        /// <summary>
        ///  Occurs before closing layers of project.
        /// </summary>
        public event System.Windows.RoutedEventHandler ProjectClose
        {
            add    { AddHandler   ( ProjectCloseEvent, value ) ; }
            remove { RemoveHandler( ProjectCloseEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.ProjectClose

        #region IGIS_ViewerWnd.KeyDownEx
        /// <summary>
        ///  Key down handler.
        /// </summary>
        public event KeyRoutedEventHandler KeyDownEx
        {
            // Setting SuppressKeyPress in a KeyDownEx handler reaches the viewer through
            // doKeyDown's write-back.
            add    { AddHandler   ( KeyDownExEvent, value ) ; }
            remove { RemoveHandler( KeyDownExEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.KeyDownEx

        #region IGIS_ViewerWnd.KeyPressEx
        /// <summary>
        ///  Key press handler.
        /// </summary>
        public event KeyPressRoutedEventHandler KeyPressEx
        {
            add    { AddHandler   ( KeyPressExEvent, value ) ; }
            remove { RemoveHandler( KeyPressExEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.KeyPressEx

        #region IGIS_ViewerWnd.KeyUpEx
        /// <summary>
        ///  Key up handler.
        /// </summary>
        public event KeyRoutedEventHandler KeyUpEx
        {
            add    { AddHandler   ( KeyUpExEvent, value ) ; }
            remove { RemoveHandler( KeyUpExEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.KeyUpEx

        #region IGIS_ViewerWnd.Resize
        /// <summary>
        ///  Occurs after control has been resized.
        /// </summary>
        public event System.Windows.RoutedEventHandler Resize
        {
            // This Resize is the viewer's own WinForms resize re-raised, separate from WPF layout
            // events on this control.
            add    { AddHandler   ( ResizeEvent, value ) ; }
            remove { RemoveHandler( ResizeEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.Resize

        #region IGIS_ViewerWnd.EditorChange
        /// <summary>
        ///  Occurs after editor state has been changed.
        /// </summary>
        public event System.Windows.RoutedEventHandler EditorChange
        {
            add    { AddHandler   ( EditorChangeEvent, value ) ; }
            remove { RemoveHandler( EditorChangeEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.EditorChange

        #region IGIS_ViewerWnd.ModeChange
        /// <summary>
        ///  Occurs after control mode has been changed.
        /// </summary>
        public event System.Windows.RoutedEventHandler ModeChange
        {
            add    { AddHandler   ( ModeChangeEvent, value ) ; }
            remove { RemoveHandler( ModeChangeEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.ModeChange

        #region IGIS_ViewerWnd.AfterVisibleExtentChanged
        /// <summary>
        ///  Occurs when visible extent has been changed and painting has been done.
        /// </summary>
        public event System.Windows.RoutedEventHandler AfterVisibleExtentChanged
        {
            // The last wrapper. Every registered routed event has exactly one wrapper here, with
            // the same delegate type as its registration.
            add    { AddHandler   ( AfterVisibleExtentChangedEvent, value ) ; }
            remove { RemoveHandler( AfterVisibleExtentChangedEvent, value ) ; }
        }
        #endregion IGIS_ViewerWnd.AfterVisibleExtentChanged

        #endregion Events

        #region IGIS_ViewerWnd.Subscribe
        /// <summary>
        /// Subscribe and UnSubscribe go straight to the viewer, bypassing the routed-event layer.
        /// Objects registered here deal with the WinForms viewer directly.
        /// </summary>
        public void Subscribe( IGIS_Subscribe _control )
        {
            viewerWnd.Subscribe( _control ) ;
        }
        #endregion IGIS_ViewerWnd.Subscribe

        #region IGIS_ViewerWnd.UnSubscribe
        public void UnSubscribe( IGIS_Subscribe _control )
        {
            viewerWnd.UnSubscribe( _control ) ;
        }
        #endregion IGIS_ViewerWnd.UnSubscribe

        #region Methods

        /// <summary>
        /// Both coordinates are passed by ref into the viewer, so any adjustment it makes to them
        /// reaches the caller's variables.
        /// </summary>
        public void SetViewport( ref double _x, ref double _y )
        {
            viewerWnd.SetViewport( ref _x, ref _y ) ;
        }

        /// <summary>
        /// Lock and Unlock forward without any counting of their own. Any balancing between them is
        /// left to the viewer.
        /// </summary>
        public void Lock()
        {
            viewerWnd.Lock() ;
        }

        public void Unlock()
        {
            viewerWnd.Unlock() ;
        }

        /// <summary>
        /// Interrupt is forwarded as is; the InterruptByEsc property further down also forwards to
        /// the viewer.
        /// </summary>
        public void Interrupt()
        {
            viewerWnd.Interrupt() ;
        }

        /// <summary>
        /// The hourglass calls are thin wrappers. Their bool results come from the viewer
        /// unchanged.
        /// </summary>
        public void HourglassPrepare()
        {
            viewerWnd.HourglassPrepare() ;
        }

        public void HourglassRelease()
        {
            viewerWnd.HourglassRelease() ;
        }

        public bool HourglassShake()
        {
            return viewerWnd.HourglassShake() ;
        }

        public bool HourglassShakeEx()
        {
            return viewerWnd.HourglassShakeEx() ;
        }

        /// <summary>
        /// The sender object is passed through unchanged, so the viewer can tell apart the callers
        /// of BusyPrepare, BusyShake and BusyRelease.
        /// </summary>
        public void BusyPrepare( object _sender, string _text )
        {
            viewerWnd.BusyPrepare( _sender, _text ) ;
        }

        public void BusyRelease( object _sender )
        {
            viewerWnd.BusyRelease( _sender ) ;
        }

        /// <summary>
        /// _abort is by ref, so whatever the viewer sets in it, for example through its Busy event
        /// and doBusy's write-back, is visible to the caller afterwards.
        /// </summary>
        public void BusyShake( object _sender, int _pos, int _end, ref bool _abort )
        {
            viewerWnd.BusyShake( _sender, _pos, _end, ref _abort ) ;
        }

        /// <summary>
        /// The Open and OpenEx overloads are forwarded one to one; the viewer handles the choice
        /// between strict and default loading.
        /// </summary>
        public void Open( string _path )
        {
            viewerWnd.Open( _path ) ;
        }

        public void Open( string _path, bool _strict )
        {
            viewerWnd.Open( _path, _strict ) ;
        }

        public void OpenEx( DRAROVEL_IniProject _iniFile, string _path )
        {
            viewerWnd.OpenEx( _iniFile, _path ) ;
        }

        public void OpenEx( DRAROVEL_IniProject _iniFile, string _path, bool _strict )
        {
            viewerWnd.OpenEx( _iniFile, _path, _strict ) ;
        }

        /// <summary>
        /// Close forwards to the viewer. The ProjectClose routed event can only appear here if the
        /// viewer raises its own ProjectClose during this call.
        /// </summary>
        public void Close()
        {
            viewerWnd.Close() ;
        }

        /// <summary>
        /// The configuration read, reread and write calls are forwarded with no state kept in this
        /// class.
        /// </summary>
        public void ReadConfig()
        {
            viewerWnd.ReadConfig() ;
        }

        public void RereadConfig()
        {
            viewerWnd.RereadConfig() ;
        }

        public void WriteConfig()
        {
            viewerWnd.WriteConfig() ;
        }

        /// <summary>
        /// Add and Delete go to the viewer. Any LayerAdd or LayerDelete it raises comes back
        /// through doLayerAdd or doLayerDelete as a routed event.
        /// </summary>
        public void Add( DRAROVEL_LayerAbstract _layer )
        {
            viewerWnd.Add( _layer ) ;
        }

        public void AddHierarchy()
        {
            viewerWnd.AddHierarchy() ;
        }

        /// <summary>
        /// Get returns whatever the viewer returns for the name, including the case where it finds
        /// nothing.
        /// </summary>
        public DRAROVEL_LayerAbstract Get( string _name )
        {
            return viewerWnd.Get( _name ) ;
        }

        public void Delete( string _name )
        {
            viewerWnd.Delete( _name ) ;
        }

        /// <summary>
        /// Both overloads return the viewer's int result unchanged. UnlockTransparent takes an int
        /// handle of the same type.
        /// </summary>
        public int LockTransparent( int _factorA )
        {
            return viewerWnd.LockTransparent( _factorA ) ;
        }

        public int LockTransparent( int _factorA, int _factorB )
        {
            return viewerWnd.LockTransparent( _factorA, _factorB ) ;
        }

        public void UnlockTransparent( int _handle )
        {
            viewerWnd.UnlockTransparent( _handle ) ;
        }

        /// <summary>
        /// PrepareCache returns an int that PostCache accepts back. This class stores neither
        /// value.
        /// </summary>
        public int PrepareCache()
        {
            return viewerWnd.PrepareCache() ;
        }

        public void PostCache( int _handle )
        {
            viewerWnd.PostCache( _handle ) ;
        }

        /// <summary>
        /// Label and chart caches are returned as DRAROVEL_Device objects, and UnlockCache takes
        /// such an object back.
        /// </summary>
        public DRAROVEL_Device LockCacheLabel()
        {
            return viewerWnd.LockCacheLabel() ;
        }

        public DRAROVEL_Device LockCacheChart()
        {
            return viewerWnd.LockCacheChart() ;
        }

        public void UnlockCache( DRAROVEL_Device _handle )
        {
            viewerWnd.UnlockCache( _handle ) ;
        }

        /// <summary>
        /// Update here calls the viewer's Update, not any WPF layout method of this control.
        /// </summary>
        public void Update()
        {
            viewerWnd.Update() ;
        }

        /// <summary>
        /// PaintMinimum and PaintFull take WinForms PaintEventArgs, so callers need a WinForms
        /// Graphics to use them from WPF code.
        /// </summary>
        public void PaintMinimum( System.Windows.Forms.PaintEventArgs _e )
        {
            viewerWnd.PaintMinimum( _e ) ;
        }

        public void PaintFull( System.Windows.Forms.PaintEventArgs _e )
        {
            viewerWnd.PaintFull( _e ) ;
        }

        /// <summary>
        /// The same Draw that doPaint calls after raising the routed Paint event.
        /// </summary>
        public void Draw()
        {
            viewerWnd.Draw() ;
        }

        /// <summary>
        /// InitSelection and DrawSelection are forwarded; SelectionColor, SelectionPattern and the
        /// related properties below configure the viewer they act on.
        /// </summary>
        public void InitSelection()
        {
            viewerWnd.InitSelection() ;
        }

        public void DrawSelection()
        {
            viewerWnd.DrawSelection() ;
        }

        /// <summary>
        /// Three Print overloads cover the viewer's default printer, a PrintDocument and a
        /// DRAROVEL_Printer. Print events from the viewer reach WPF code through doBeforePrint,
        /// doPrintPage and doAfterPrint.
        /// </summary>
        public void Print()
        {
            viewerWnd.Print() ;
        }

        public void Print( System.Drawing.Printing.PrintDocument _printer )
        {
            viewerWnd.Print( _printer ) ;
        }

        public void Print( DRAROVEL_Printer _printer )
        {
            viewerWnd.Print( _printer ) ;
        }

        /// <summary>
        /// The bitmap is passed by ref, so the viewer may replace the caller's reference as well as
        /// draw into it. PrintWmf does the same with a metafile.
        /// </summary>
        public void PrintBmp( ref System.Drawing.Bitmap _bmp )
        {
            viewerWnd.PrintBmp( ref _bmp ) ;
        }

        public void PrintWmf( ref System.Drawing.Imaging.Metafile _wmf )
        {
            viewerWnd.PrintWmf( ref _wmf ) ;
        }

        public void PrintClipboard()
        {
            viewerWnd.PrintClipboard() ;
        }

        /// <summary>
        /// _scale is by ref, so the scale the viewer uses for the printed rectangle is returned in
        /// the caller's variable.
        /// </summary>
        public void PrintRect( DRAROVEL_GDI _printer, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
        {
            viewerWnd.PrintRect( _printer, _rect, _extent, ref _scale ) ;
        }

        /// <summary>
        /// The IntPtr overloads take a raw device-context handle and a dpi. The DRAROVEL_GDI
        /// overloads take a wrapped context and no dpi argument.
        /// </summary>
        public void PrintDC( IntPtr _dc, int _dpi, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
        {
            viewerWnd.PrintDC( _dc, _dpi, _rect, _extent, ref _scale ) ;
        }

        public void PrintDC( DRAROVEL_GDI _dc, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
        {
            viewerWnd.PrintDC( _dc, _rect, _extent, ref _scale ) ;
        }

        public void PrintDCTexture( IntPtr _dc, int _dpi, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
        {
            viewerWnd.PrintDCTexture( _dc, _dpi, _rect, _extent, ref _scale ) ;
        }

        public void PrintDCTexture( DRAROVEL_GDI _dc, System.Drawing.Rectangle _rect, DRAROVEL_Extent _extent, ref double _scale )
        {
            viewerWnd.PrintDCTexture( _dc, _rect, _extent, ref _scale ) ;
        }

        /// <summary>
        /// The caller's _grid arrays go to the viewer as they are, so any values it writes land in
        /// the caller's arrays.
        /// </summary>
        public bool GetGrid( DRAROVEL_Extent _extent, float[][] _grid )
        {
            return viewerWnd.GetGrid( _extent, _grid ) ;
        }

        /// <summary>
        /// Both capability queries return the viewer's DRAROVEL_ObjectList for the given path.
        /// </summary>
        public DRAROVEL_ObjectList ExportToImageCapabilities( string _path )
        {
            return viewerWnd.ExportToImageCapabilities( _path ) ;
        }

        public DRAROVEL_ObjectList ExportToGridCapabilities( string _path )
        {
            return viewerWnd.ExportToGridCapabilities( _path ) ;
        }

        /// <summary>
        /// _compression arrives as uint and is cast to int for the viewer. In an unchecked context,
        /// 4294967295 becomes -1 and 2147483648 becomes -2147483648; values up to 2147483647 pass
        /// unchanged.
        /// </summary>
        public void ExportToImage( string _path, DRAROVEL_Extent _extent, int _width, int _height, uint _compression, int _subformat, int _dpi )
        {
            viewerWnd.ExportToImage( _path, _extent, _width, _height, ( int )_compression, _subformat, _dpi ) ;
        }

        /// <summary>
        /// The two-argument ExportToGrid leaves size, compression and subformat to the viewer. The
        /// six-argument form passes them explicitly, with compression already an int.
        /// </summary>
        public void ExportToGrid( string _path, DRAROVEL_Extent _extent )
        {
            viewerWnd.ExportToGrid( _path, _extent ) ;
        }

        public void ExportToGrid( string _path, DRAROVEL_Extent _extent, int _width, int _height, int _compression, int _subformat )
        {
            viewerWnd.ExportToGrid( _path, _extent, _width, _height, _compression, _subformat ) ;
        }

        /// <summary>
        /// RevertAll and the save calls are forwarded one to one. The _relativepath overloads let
        /// callers choose how paths are written.
        /// </summary>
        public void RevertAll()
        {
            viewerWnd.RevertAll() ;
        }

        public void SaveProject()
        {
            viewerWnd.SaveProject() ;
        }

        public void SaveProject( bool _relativepath )
        {
            viewerWnd.SaveProject( _relativepath ) ;
        }

        public void SaveProjectAs( string _path )
        {
            viewerWnd.SaveProjectAs( _path ) ;
        }

        public void SaveProjectAs( string _path, bool _relativepath )
        {
            viewerWnd.SaveProjectAs( _path, _relativepath ) ;
        }

        public void SaveProjectAsEx( DRAROVEL_IniProject _ini_file, string _path )
        {
            viewerWnd.SaveProjectAsEx( _ini_file, _path ) ;
        }

        public void SaveProjectAsEx( DRAROVEL_IniProject _ini_file, string _path, bool _relativepath )
        {
            viewerWnd.SaveProjectAsEx( _ini_file, _path, _relativepath ) ;
        }

        public void SaveData()
        {
            viewerWnd.SaveData() ;
        }

        public void SaveAll()
        {
            viewerWnd.SaveAll() ;
        }

        /// <summary>
        /// MustSave returns the viewer's own answer, and MarkModified sets that state in the
        /// viewer.
        /// </summary>
        public bool MustSave()
        {
            return viewerWnd.MustSave() ;
        }

        public void MarkModified()
        {
            viewerWnd.MarkModified() ;
        }

        /// <summary>
        /// RecalcExtent and Reposition are forwarded; the Extent and VisibleExtent properties then
        /// read the viewer's resulting values.
        /// </summary>
        public void RecalcExtent()
        {
            viewerWnd.RecalcExtent() ;
        }

        public void Reposition()
        {
            viewerWnd.Reposition() ;
        }

        /// <summary>
        /// Invalidate here calls the viewer's Invalidate. It does not call WPF's InvalidateVisual
        /// on this control.
        /// </summary>
        public void Invalidate()
        {
            viewerWnd.Invalidate() ;
        }

        /// <summary>
        /// The extent overloads forward to the viewer, the second with an explicit _full flag.
        /// </summary>
        public void InvalidateExtent( DRAROVEL_Extent _rct )
        {
            viewerWnd.InvalidateExtent( _rct ) ;
        }

        public void InvalidateExtent( DRAROVEL_Extent _rct, bool _full )
        {
            viewerWnd.InvalidateExtent( _rct, _full ) ;
        }

        /// <summary>
        /// FullExtentZoom returns the viewer's double, and FullExtent asks the viewer to show the
        /// full map.
        /// </summary>
        public double FullExtentZoom()
        {
            return viewerWnd.FullExtentZoom() ;
        }

        public void FullExtent()
        {
            viewerWnd.FullExtent() ;
        }

        /// <summary>
        /// Locate passes the point and precision through. The three-argument form adds a visibility
        /// flag.
        /// </summary>
        public DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec )
        {
            return viewerWnd.Locate( _ptg, _prec ) ;
        }

        public DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec, bool _visible )
        {
            return viewerWnd.Locate( _ptg, _prec, _visible ) ;
        }

        /// <summary>
        /// The screen side of these conversions uses System.Drawing types in the WinForms viewer's
        /// pixel space, not WPF device-independent units.
        /// </summary>
        public System.Drawing.Point MapToScreen( DRAROVEL_Point _ptg )
        {
            return viewerWnd.MapToScreen( _ptg ) ;
        }

        public System.Drawing.Point MapToScreen3D( DRAROVEL_Point3D _ptg )
        {
            return viewerWnd.MapToScreen3D( _ptg ) ;
        }

        public DRAROVEL_Point ScreenToMap( System.Drawing.Point _pt )
        {
            return viewerWnd.ScreenToMap( _pt ) ;
        }

        public DRAROVEL_Point3D ScreenToMap3D( System.Drawing.Point _pt )
        {
            return viewerWnd.ScreenToMap3D( _pt ) ;
        }

        /// <summary>
        /// The Ex conversions use DRAROVEL_Point on both sides, so screen positions are not rounded
        /// to integer pixels.
        /// </summary>
        public DRAROVEL_Point MapToScreenEx( DRAROVEL_Point _pt )
        {
            return viewerWnd.MapToScreenEx( _pt ) ;
        }

        public DRAROVEL_Point ScreenToMapEx( DRAROVEL_Point _pt )
        {
            return viewerWnd.ScreenToMapEx( _pt ) ;
        }

        public System.Drawing.Rectangle MapToScreenRect( DRAROVEL_Extent _rct )
        {
            return viewerWnd.MapToScreenRect( _rct ) ;
        }

        public DRAROVEL_Extent ScreenToMapRect( System.Drawing.Rectangle _rct )
        {
            return viewerWnd.ScreenToMapRect( _rct ) ;
        }

        /// <summary>
        /// PixelsToTwips and TwipsToPixels return the viewer's integer conversion unchanged.
        /// </summary>
        public int PixelsToTwips( int _size )
        {
            return viewerWnd.PixelsToTwips( _size ) ;
        }

        public int TwipsToPixels( int _size )
        {
            return viewerWnd.TwipsToPixels( _size ) ;
        }

        /// <summary>
        /// The offsets are by ref in both overloads, so the caller sees whatever shift the viewer
        /// actually applied. The Ex form takes doubles.
        /// </summary>
        public void MoveViewport( ref int _dx, ref int _dy )
        {
            viewerWnd.MoveViewport( ref _dx, ref _dy ) ;
        }

        public void MoveViewportEx( ref double _dx, ref double _dy )
        {
            viewerWnd.MoveViewportEx( ref _dx, ref _dy ) ;
        }

        public void CenterViewport( DRAROVEL_Point _ptg )
        {
            viewerWnd.CenterViewport( _ptg ) ;
        }

        /// <summary>
        /// The coordinate-system setters each forward one input form, a WKT string, an EPSG code or
        /// a WKT file path, to the same viewer. The CS property exposes the result.
        /// </summary>
        public void SetCSByWKT( string _wkt )
        {
            viewerWnd.SetCSByWKT( _wkt ) ;
        }

        public void SetCSByEPSG( int _epsg )
        {
            viewerWnd.SetCSByEPSG( _epsg ) ;
        }

        public void SetCSByWKTFile( string _path )
        {
            viewerWnd.SetCSByWKTFile( _path ) ;
        }

        /// <summary>
        /// The rotation helpers forward each point or extent and return the viewer's result. They
        /// work together with the RotationAngle and RotationPoint properties.
        /// </summary>
        public DRAROVEL_Point RotatedPoint( DRAROVEL_Point _ptg )
        {
            return viewerWnd.RotatedPoint( _ptg ) ;
        }

        public DRAROVEL_Point UnrotatedPoint( DRAROVEL_Point _ptg )
        {
            return viewerWnd.UnrotatedPoint( _ptg ) ;
        }

        public DRAROVEL_Point3D RotatedPoint3D( DRAROVEL_Point3D _ptg )
        {
            return viewerWnd.RotatedPoint3D( _ptg ) ;
        }

        public DRAROVEL_Point3D UnrotatedPoint3D( DRAROVEL_Point3D _ptg )
        {
            return viewerWnd.UnrotatedPoint3D( _ptg ) ;
        }

        public DRAROVEL_Extent RotatedExtent( DRAROVEL_Extent _ext )
        {
            return viewerWnd.RotatedExtent( _ext ) ;
        }

        public DRAROVEL_Extent UnrotatedExtent( DRAROVEL_Extent _ext )
        {
            return viewerWnd.UnrotatedExtent( _ext ) ;
        }

        /// <summary>
        /// The sender and args go to the viewer. If the viewer raises its Busy event from this
        /// call, doBusy relays it to WPF listeners and copies Abort back into _e.
        /// </summary>
        public void FireEventBusy( object _sender, DRAROVEL_BusyEventArgs _e )
        {
            viewerWnd.FireEventBusy( _sender, _e ) ;
        }

        /// <summary>
        /// The constructor attaches doBusy to the viewer's Busy event, so the viewer's own
        /// subscriber list includes it regardless of WPF subscribers.
        /// </summary>
        public bool AssignedEventBusy()
        {
            return viewerWnd.AssignedEventBusy() ;
        }

        /// <summary>
        /// ZoomBy forwards the factor and the pixel anchor. The second overload also passes a step
        /// count.
        /// </summary>
        public void ZoomBy( double _zm, int _x, int _y )
        {
            viewerWnd.ZoomBy( _zm, _x, _y ) ;
        }

        public void ZoomBy( double _zm, int _x, int _y, int _steps )
        {
            viewerWnd.ZoomBy( _zm, _x, _y, _steps ) ;
        }

        #endregion Methods

        #region Properties

        #region IGIS_ViewerWnd.API
        /// <summary>
        ///   Access to Viewer API.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Viewer API
        {
          // Returns the hosted WinForms viewer itself, typed as DRAROVEL_Viewer. Calls made
          // through it reach the same object all the wrappers here forward to, and its events
          // still pass through the do* handlers.
          get{
             return viewerWnd ;
          }
        }

        #endregion IGIS_ViewerWnd.API

        #region IGIS_ViewerWnd.InPaint
        /// <summary>
        ///   Indicates whether the control is now in Paint mode.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool InPaint
        { 
          // The read-only state properties from here on return the viewer's values at the moment
          // of the call; this class caches nothing.
          get{
              return viewerWnd.InPaint ;
          }
        }
        #endregion IGIS_ViewerWnd.InPaint

        #region IGIS_ViewerWnd.InScreenContext
        /// <summary>
        ///   Indicates whether the control is now in screen context.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool InScreenContext
        { 
          get{
              return viewerWnd.InScreenContext ;
          }
        }
        #endregion IGIS_ViewerWnd.InScreenContext

        #region IGIS_ViewerWnd.IsBusy
        /// <summary>
        ///   True if viewer is in busy state.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool IsBusy
        { 
          // IsBusy, BusyText and BusyLevel show the viewer's busy state, which BusyPrepare,
          // BusyShake and BusyRelease above drive.
          get{
             return viewerWnd.IsBusy ;
          }
        }   
        #endregion IGIS_ViewerWnd.IsBusy

        #region IGIS_ViewerWnd.BusyText
        /// <summary>
        ///   Text (message) connected with Busy event.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public string BusyText
        {
          get{
             return viewerWnd.BusyText ;
          }
        }
        #endregion IGIS_ViewerWnd.BusyText

        #region IGIS_ViewerWnd.BusyLevel
        /// <summary>
        ///   Current activity level.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int BusyLevel
        {
          get{
             return viewerWnd.BusyLevel ;
          }
        }
        #endregion IGIS_ViewerWnd.BusyLevel

        #region IGIS_ViewerWnd.IsEmpty
        /// <summary>
        ///   Determines whether the map project is empty.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool IsEmpty
        {
           get{
             return viewerWnd.IsEmpty ;
          }
        }
        #endregion IGIS_ViewerWnd.IsEmpty

        #region IGIS_ViewerWnd.Items
        /// <summary>
        ///   List of all layers added to the map project.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_ObjectList Items
        {
          // Items returns the viewer's own list object.
          get{
             return viewerWnd.Items ;
          }
        }
        #endregion IGIS_ViewerWnd.Items

        #region IGIS_ViewerWnd.IsLocked
        /// <summary>
        ///   Whether map project is locked.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool IsLocked
        {
          get{
             return viewerWnd.IsLocked ;
          }
        }
        #endregion IGIS_ViewerWnd.IsLocked

        #region IGIS_ViewerWnd.InIncrementalPaint
        /// <summary>
        ///   Whether incremental paint is in progress.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool InIncrementalPaint
        {
          // The DefaultValue attribute only guides designers and serializers. The value actually
          // read is whatever the viewer holds.
          get{
             return viewerWnd.InIncrementalPaint ;
          }
        }
        #endregion IGIS_ViewerWnd.InIncrementalPaint

        #region IGIS_ViewerWnd.InDirectPaint
        /// <summary>
        ///   Whether map is painting directly on screen.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool InDirectPaint
        {
          get{
             return viewerWnd.InDirectPaint ;
          }
        }
        #endregion IGIS_ViewerWnd.InDirectPaint

        #region IGIS_ViewerWnd.ChartLabelCache
        /// <summary>
        ///   Indicates which cache (for labels and charts) is currently locked.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int ChartLabelCache
        {
          // ChartLabelCache reports the viewer's int value; LockCacheLabel and LockCacheChart
          // above are the calls that lock those caches.
          get{
             return viewerWnd.ChartLabelCache ;
          }
        }
        #endregion IGIS_ViewerWnd.ChartLabelCache

        #region IGIS_ViewerWnd.DrawMode
        /// <summary>
        ///   Draw mode.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_DrawMode DrawMode
        {
          get{
           return viewerWnd.DrawMode ;
          }
        }
        #endregion IGIS_ViewerWnd.DrawMode

        #region IGIS_ViewerWnd.Canvas
        /// <summary>
        ///   GIS Canvas object.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_GDI Canvas
        {
          get{
            return viewerWnd.Canvas ;
          }
        }
        #endregion IGIS_ViewerWnd.Canvas

        #region IGIS_ViewerWnd.Device
        /// <summary>
        ///   Device object where to paint.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Device Device
        {
          // Device is one of the few settable members in this block; the assigned object goes
          // straight to the viewer.
          get{
              return viewerWnd.Device ;
          }
          set{
              viewerWnd.Device = value ;
          }
        }
        #endregion IGIS_ViewerWnd.Device

        #region IGIS_ViewerWnd.DeviceOld
        /// <summary>
        ///   Device object where to paint.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Device DeviceOld
        {
          get{
              return viewerWnd.DeviceOld ;
          }
        }
        #endregion IGIS_ViewerWnd.DeviceOld

        #region IGIS_ViewerWnd.DeviceGhost
        /// <summary>
        ///   Ghost layer of last painted map.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Drawing.Bitmap DeviceGhost
        {
          // DeviceGhost returns the viewer's Bitmap reference.
          get {return viewerWnd.DeviceGhost;}
        }
        #endregion IGIS_ViewerWnd.DeviceGhost

        #region IGIS_ViewerWnd.ProjectName
        /// <summary>
        ///   Full path of the map project file (.ttkproj) read from disk.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public string ProjectName
        {
          get{
              return viewerWnd.ProjectName ;
          }
        }
        #endregion IGIS_ViewerWnd.ProjectName

        #region IGIS_ViewerWnd.ProjectFile
        /// <summary>
        ///   File handler for project file (.ttkproj). Allows for project file modification without opening layers.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_IniProject ProjectFile
        {
          // ProjectFile returns the viewer's DRAROVEL_IniProject, the same type OpenEx and
          // SaveProjectAsEx accept.
          get{
              return viewerWnd.ProjectFile ;
          }
        }
        #endregion IGIS_ViewerWnd.ProjectFile

        #region IGIS_ViewerWnd.Extent
        /// <summary>
        ///   Map extent.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Extent Extent
        {
          get{
             return viewerWnd.Extent ;
          }
        }
        #endregion IGIS_ViewerWnd.Extent

        #region IGIS_ViewerWnd.BigExtent
        /// <summary>
        ///   Map big extent.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Extent BigExtent
        {
          get{
             return viewerWnd.BigExtent ;
          }
        }
        #endregion IGIS_ViewerWnd.BigExtent

        #region IGIS_ViewerWnd.RestrictedExtent
        /// <summary>
        ///   Extent to which the map panning is restricted.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Extent RestrictedExtent
        {
          // These are plain CLR properties, not dependency properties. A WPF binding cannot target
          // them, and setting one raises no property-change notification from this class.
          get{
              return viewerWnd.RestrictedExtent ;
          }
          set{
              viewerWnd.RestrictedExtent = value ;
          }
        }
        #endregion IGIS_ViewerWnd.RestrictedExtent

        #region IGIS_ViewerWnd.RotationAngle
        /// <summary>
        ///   Rotation angle of the whole map in degrees.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DefaultValue(0)]
        public double RotationAngle
        {
          // The angle goes to the viewer unchanged, with no range check here. RotatedPoint and
          // UnrotatedPoint above depend on it together with RotationPoint.
          get{
              return viewerWnd.RotationAngle ;
          }
          set{
              viewerWnd.RotationAngle = value ;
          }
        }
        #endregion IGIS_ViewerWnd.RotationAngle

        #region IGIS_ViewerWnd.RotationPoint
        /// <summary>
        ///   Center point for rotation of the whole map.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Point RotationPoint
        {
          get{
              return viewerWnd.RotationPoint ;
          }
          set{
              viewerWnd.RotationPoint = value ;
          }
        }
        #endregion IGIS_ViewerWnd.RotationPoint

        #region IGIS_ViewerWnd.VisibleExtent
        /// <summary>
        ///   Visible extent.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Extent VisibleExtent
        {
          // Setting VisibleExtent hands the extent to the viewer. Any VisibleExtentChange the
          // viewer raises in response reaches WPF code through doVisibleExtentChange.
          get{
              return viewerWnd.VisibleExtent ;
          }
          set {
              viewerWnd.VisibleExtent  = value ;
          }
        }
        #endregion IGIS_ViewerWnd.VisibleExtent

        #region IGIS_ViewerWnd.TileExtent
        /// <summary>
        ///   Determines max extent of the viewer displayed during last plot.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Extent TileExtent
        {
          get{
              return viewerWnd.TileExtent ;
          }
        }
        #endregion IGIS_ViewerWnd.TileExtent

        #region IGIS_ViewerWnd.CS
        /// <summary>
        ///   Viewer coordinate system.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_CSCoordinateSystem CS
        {
          // Assigning CS is another way to change the coordinate system; SetCSByWKT, SetCSByEPSG
          // and SetCSByWKTFile are the others.
          get{
              return viewerWnd.CS ;
          }
          set{
              viewerWnd.CS = value ;
          }
        }        
        #endregion IGIS_ViewerWnd.CS

        #region IGIS_ViewerWnd.Viewport
        /// <summary>
        ///   Determines the viewport without offset.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Point Viewport                                      
        {
          // Viewport is a DRAROVEL_Point in map terms, while ViewportOffset below is a
          // System.Drawing.Point.
          get{
              return viewerWnd.Viewport ;
          }
          set{
              viewerWnd.Viewport  = value ;
          }
        }
        #endregion IGIS_ViewerWnd.Viewport

        #region IGIS_ViewerWnd.ViewportOffset
        /// <summary>
        ///   Determines the top left corner of the viewport including scrolls.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Drawing.Point ViewportOffset
        {
          get{
              return viewerWnd.ViewportOffset ;
          }
          set {
              viewerWnd.ViewportOffset = value ;
          }
        }
        #endregion IGIS_ViewerWnd.ViewportOffset

        #region IGIS_ViewerWnd.Center
        /// <summary>
        ///   Center of the visible extent.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Point Center
        {
          // Center and CenterPtg are separate viewer properties, and each forwards on its own.
          get{
              return viewerWnd.Center ;
          }
          set {
              viewerWnd.Center = value ;
          }
        }
        #endregion IGIS_ViewerWnd.Center

        #region IGIS_ViewerWnd.CenterPtg
        /// <summary>
        ///   Center of the visible extent [pt].
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_Point CenterPtg
        {
          get{
              return viewerWnd.CenterPtg ;
          }
          set {
              viewerWnd.CenterPtg = value ;
          }
        }
        #endregion IGIS_ViewerWnd.CenterPtg

        #region IGIS_ViewerWnd.Scale
        /// <summary>
        ///   Current map scale. Do not use to set new scale.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DefaultValue(1.0031415926535898D)]
        public double Zoom
        {
          // The DefaultValue here only informs designers; the initial zoom comes from the viewer.
          // Zoom, ZoomEx, ScaleAsFloat and ScaleAsText are separate viewer properties, each with
          // its own getter and setter.
          get{
              return viewerWnd.Zoom ;
          }
          set {
              viewerWnd.Zoom = value ;
          }
        }
        #endregion IGIS_ViewerWnd.Scale

        #region IGIS_ViewerWnd.ScaleEx
        /// <summary>
        ///   Current map scale.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public double ZoomEx
        {
          get{
              return viewerWnd.ZoomEx ;
          }
          set {
              viewerWnd.ZoomEx = value ;
          }
        }
        #endregion IGIS_ViewerWnd.ScaleEx

        #region IGIS_ViewerWnd.ScaleFloat
        /// <summary>
        ///   Current map scale as floating point value.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public double ScaleAsFloat
        {
          get{
              return viewerWnd.ScaleAsFloat ;
          }
          set{
              viewerWnd.ScaleAsFloat = value ;
          }
        }
        #endregion IGIS_ViewerWnd.ScaleFloat

        #region IGIS_ViewerWnd.TemporaryScaleInternal
        /// <summary>
        ///   Current internal (base) scale for paint based on Tile. Do not use.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public double TemporaryScaleInternal
        {
          // TemporaryScaleInternal forwards both ways like the other scale properties.
          get{
              return viewerWnd.TemporaryScaleInternal ;
          }
          set{
              viewerWnd.TemporaryScaleInternal = value ;
          }
        }
        #endregion IGIS_ViewerWnd.TemporaryScaleInternal

        #region IGIS_ViewerWnd.ScaleAsText
        /// <summary>
        ///   Current map scale as string.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public string ScaleAsText
        {
          // ScaleAsText passes the string to the viewer as is; any parsing of it happens there.
          get{
              return viewerWnd.ScaleAsText ;
          }
          set {
              viewerWnd.ScaleAsText = value ;
          }
        }
        #endregion IGIS_ViewerWnd.ScaleAsText

        #region IGIS_ViewerWnd.ClientWidth
        /// <summary>
        ///   Client window width. Use it instead of ClientSize.Width.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int ClientWidth
        {
          // ClientWidth and ClientHeight report the WinForms viewer's client size in its own
          // pixels, which can differ from this WPF control's ActualWidth and ActualHeight when
          // display scaling is not 100 percent.
          get {
              return viewerWnd.ClientWidth  ;
          }
        }
        #endregion IGIS_ViewerWnd.ClientWidth

        #region IGIS_ViewerWnd.ClientHeight
        /// <summary>
        ///   Client window height. Use it instead of ClientSize.Height.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int ClientHeight
        {
          get {
              return viewerWnd.ClientHeight ;
          }
        }
        #endregion IGIS_ViewerWnd.ClientHeight

        #region IGIS_ViewerWnd.ClipRect
        /// <summary>
        ///   Clipped platform Rectangle.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Drawing.Rectangle ClipRect
        {
          // ClipRect is a System.Drawing.Rectangle from the viewer.
          get{
              return viewerWnd.ClipRect ;
          }
        }
        #endregion IGIS_ViewerWnd.ClipRect

        #region IGIS_ViewerWnd.GdiCharset
        /// <summary>
        ///   Charset used for Font creation.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public byte GdiCharset
        {
          // Exposed as GdiCharset, reading the viewer member spelled GdiCharSet.
          get{
             return viewerWnd.GdiCharSet ;
          }
        }
        #endregion IGIS_ViewerWnd.GdiCharset

        #region IGIS_ViewerWnd.PrintShiftPt
        /// <summary>
        ///   Shift used for printing to calculate coordinates of points into proper paper area.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Drawing.Point PrintShiftPt
        {
          // PrintShiftPt is read-only here and comes from the viewer's print state.
          get {
             return viewerWnd.PrintShiftPt ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintShiftPt

        #region IGIS_ViewerWnd.Hierarchy
        /// <summary>
        ///   Hierarchy of containers, downloadable layers or other elements.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public DRAROVEL_HierarchyManager Hierarchy
        {
          get {
             return viewerWnd.Hierarchy ;
          }
        }
        #endregion IGIS_ViewerWnd.Hierarchy

        #region IGIS_ViewerWnd.Copyright
        /// <summary>
        ///   Copyright string.
        /// </summary>
        public string Copyright
        {
          // From here on most properties have setters and lack Browsable(false), so they show in
          // designer property grids.
          get {
             return viewerWnd.Copyright ;
          }
          set  {
             viewerWnd.Copyright = value ;
          }
        }
        #endregion IGIS_ViewerWnd.Copyright

        #region IGIS_ViewerWnd.InterruptByEsc
        /// <summary>
        ///   Indicates whether to interrupt current operation by Esc key.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(true)]
        public bool InterruptByEsc
        {
          // The DefaultValue(true) is designer metadata only. The viewer's current value is what
          // the getter returns.
          get {
              return viewerWnd.InterruptByEsc ;
          }
          set  {
              viewerWnd.InterruptByEsc = value ;
          }
        }
        #endregion IGIS_ViewerWnd.InterruptByEsc

        #region IGIS_ViewerWnd.BigExtentMargin
        /// <summary>
        ///   Margin for BigExtent. Default value is 10%. Could be set from -90% to +100%.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(-10)]
        public int BigExtentMargin
        {
          // The value goes to the viewer with no range check in this class.
          get {
             return viewerWnd.BigExtentMargin ;
          }
          set  {
             viewerWnd.BigExtentMargin = value ;
          }
        }
        #endregion IGIS_ViewerWnd.BigExtentMargin

        #region IGIS_ViewerWnd.RestrictedDrag
        /// <summary>
        ///   Restrict viewport drag operations to RestrictedExtent.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(true)]
        public bool RestrictedDrag
        {
          get {
              return viewerWnd.RestrictedDrag ;
          }
          set  {
              viewerWnd.RestrictedDrag   = value ;
          }
        }
        #endregion IGIS_ViewerWnd.RestrictedDrag

        #region IGIS_ViewerWnd.CachedPaint
        /// <summary>
        ///   Activate caching of paint operations.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(true)]
        public bool CachedPaint
        {
          // CachedPaint, OldCachedPaint, IncrementalPaint and FullPaint each forward to the viewer
          // on their own. This class does not keep them consistent with one another.
          get {
             return viewerWnd.CachedPaint ;
          }
          set  {
             viewerWnd.CachedPaint = value ;
          }
        }
        #endregion IGIS_ViewerWnd.CachedPaint

        #region IGIS_ViewerWnd.OldCachedPaint
        /// <summary>
        ///   The old way of caching of paint operations.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(false)]
        public bool OldCachedPaint
        {
          get {
             return viewerWnd.OldCachedPaint ;
          }
          set  {
             viewerWnd.OldCachedPaint = value ;
          }
        }
        #endregion IGIS_ViewerWnd.OldCachedPaint

        #region IGIS_ViewerWnd.IncrementalPaint
        /// <summary>
        ///   Indicates whether control should use incremental paint.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(true)]
        public bool IncrementalPaint
        {
          get {
              return viewerWnd.IncrementalPaint ;
          }
          set  {
              viewerWnd.IncrementalPaint = value ;
          }
        }
        #endregion IGIS_ViewerWnd.IncrementalPaint

        #region IGIS_ViewerWnd.FullPaint
        /// <summary>
        ///   Indicates whether control should use full paint.
        /// </summary>
        public bool FullPaint
        {
          get {
              return viewerWnd.FullPaint ;
          }
          set  {
              viewerWnd.FullPaint = value ;
          }
        }
        #endregion IGIS_ViewerWnd.FullPaint

        #region IGIS_ViewerWnd.Editor
        /// <summary>
        ///   Editor that will be activated on each MouseDown.
        /// </summary>
        public DRAROVEL_Editor Editor
        {
          // Editor accepts any DRAROVEL_Editor and passes it on. EditorChange events come back
          // through doEditorChange.
          get {
              return viewerWnd.Editor ;
          }
          set  {
              viewerWnd.Editor = value ;
          }
        }
        #endregion IGIS_ViewerWnd.Editor

        #region IGIS_ViewerWnd.BackColor
        /// <summary>
        ///   Background color for painting.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Drawing.Color BackColor
        {
          // BackColor is a System.Drawing.Color set on the WinForms viewer. It does not change
          // this UserControl's WPF Background.
          get {
               return viewerWnd.BackColor ;
          }
          set  {
               viewerWnd.BackColor = value ;
          }
        }
        #endregion IGIS_ViewerWnd.BackColor

        #region IGIS_ViewerWnd.SelectionWidth
        /// <summary>
        ///   Selection width in 1% of viewer width/height.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(100)]
        public int SelectionWidth
        {
          // The width goes to the viewer as is. The DefaultValue only informs designers.
          get {
                return viewerWnd.SelectionWidth ;
          }
          set  {
                viewerWnd.SelectionWidth = value ;
          }
        }
        #endregion IGIS_ViewerWnd.SelectionWidth

        #region IGIS_ViewerWnd.SelectionOutlineOnly
        /// <summary>
        ///   Whether only contour of shape should be displayed during selection drawing or whole area.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(false)]
        public bool SelectionOutlineOnly
        {
          get {
               return viewerWnd.SelectionOutlineOnly ;
          }
          set  {
               viewerWnd.SelectionOutlineOnly = value ;
          }
        }
        #endregion IGIS_ViewerWnd.SelectionOutlineOnly

        #region IGIS_ViewerWnd.SelectionPattern
        /// <summary>
        ///   Bitmap used for selection drawing.
        /// </summary>
        public System.Drawing.Bitmap SelectionPattern
        {
          // The Bitmap reference is passed straight through, so caller and viewer hold the same
          // object.
          get {
                return viewerWnd.SelectionPattern ;
          }
          set  {
                viewerWnd.SelectionPattern  = value ;
          }
        }
        #endregion IGIS_ViewerWnd.SelectionPattern

        #region IGIS_ViewerWnd.SelectionColor
        /// <summary>
        ///   Color used for selection drawing.
        /// </summary>
        public System.Drawing.Color SelectionColor
        {
          get {
               return viewerWnd.SelectionColor ;
          }
          set  {
               viewerWnd.SelectionColor = value ;
          }
        }
        #endregion IGIS_ViewerWnd.SelectionColor

        #region IGIS_ViewerWnd.SelectionTransparency
        /// <summary>
        ///   Transparency used for selection drawing.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(100)]
        public int SelectionTransparency
        {
          get {
               return viewerWnd.SelectionTransparency ;
          }
          set  {
                viewerWnd.SelectionTransparency = value ;
          }
        }
        #endregion IGIS_ViewerWnd.SelectionTransparency

        #region IGIS_ViewerWnd.CodePage
        /// <summary>
        ///   Code page used for DBF.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        public int CodePage
        {
          // CodePage and OutCodePage forward separately; this class applies no default or check.
          get {
              return viewerWnd.CodePage ;
          }
          set  {
              viewerWnd.CodePage = value ;
          }
        }
        #endregion IGIS_ViewerWnd.CodePage

        #region IGIS_ViewerWnd.OutCodePage
        /// <summary>
        ///   Code page used for output DBF.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        public int OutCodePage
        {
          get {
              return viewerWnd.OutCodePage ;
          }
          set  {
              viewerWnd.OutCodePage = value ;
          }
        }
        #endregion IGIS_ViewerWnd.OutCodePage   

        #region IGIS_ViewerWnd.MultiUserMode
        /// <summary>
        ///   Determines in which open mode control will operate. This property is used
        ///   on opening and should not be touched afterwards.
        /// </summary>
        public DRAROVEL_MultiUser MultiUserMode
        {
          // The setter forwards immediately. Whatever effect a change has after opening is decided
          // in the viewer.
          get {
              return viewerWnd.MultiUserMode ;
          }
          set  {
              viewerWnd.MultiUserMode = value ;
          }
        }
        #endregion IGIS_ViewerWnd.MultiUserMode

        #region IGIS_ViewerWnd.UseRTree
        /// <summary>
        ///   Whether R-Trees should be used by locator.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(false)]
        public bool UseRTree
        {
          get {
              return viewerWnd.UseRTree ;
          }
          set  {
              viewerWnd.UseRTree = value ;
          }
        }
        #endregion IGIS_ViewerWnd.UseRTree

        #region IGIS_ViewerWnd.PrinterTileSize
        /// <summary>
        ///   Determines size of printed tiles. If equal -1 then it will be Max(paper_width, paper_height),
        ///   if equal 0 it will be DRAROVEL_Utils.MaxD (paper_width, paper_height) *
        ///                        DRAROVEL_Utils.MaxD (DpiX, DpiY) /
        ///                        DRAROVEL_Utils.MinD (DpiX, DpiY) if different
        ///                        from -1: paper_width       paper_height
        ///          PrintTileSize: ----------- or ------------ * Value
        ///                              DpiX             DpiY
        ///   Default value 0.
        /// </summary>
        public int PrinterTileSize
        {
          // The int goes to the viewer as is; the tile-size meaning of -1, 0 and other values is
          // handled there.
          get {
              return viewerWnd.PrinterTileSize ;
          }
          set  {
              viewerWnd.PrinterTileSize = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrinterTileSize

        #region IGIS_ViewerWnd.PrinterModeDraft
        /// <summary>
        ///   Whether viewer prints in draft mode.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(false)]
        public bool PrinterModeDraft
        {
          get {
              return viewerWnd.PrinterModeDraft ;
          }
          set  {
              viewerWnd.PrinterModeDraft  = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrinterModeDraft

        #region IGIS_ViewerWnd.PrinterModeForceBitmap
        /// <summary>
        ///   Whether to draft in bitmap mode.
        /// </summary>
        public bool PrinterModeForceBitmap
        {
          // PrinterModeForceBitmap forwards both ways with no DefaultValue attribute, unlike
          // PrinterModeDraft above.
          get {
              return viewerWnd.PrinterModeForceBitmap ;
          }
          set  {
              viewerWnd.PrinterModeForceBitmap = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrinterModeForceBitmap

        #region IGIS_ViewerWnd.PrintTitle
        /// <summary>
        ///   Print title.
        /// </summary>
        public string PrintTitle
        {
          // The title, subtitle and footer texts, their fonts and their colors are separate
          // forwarding properties. The Font objects are System.Drawing fonts passed by reference.
          get {
              return viewerWnd.PrintTitle ;
          }
          set  {
              viewerWnd.PrintTitle = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintTitle

        #region IGIS_ViewerWnd.PrintSubtitle
        /// <summary>
        ///   Print subtitle.
        /// </summary>
        public string PrintSubtitle
        {
          get {
              return viewerWnd.PrintSubtitle ;
          }
          set  {
              viewerWnd.PrintSubtitle = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintSubtitle

        #region IGIS_ViewerWnd.PrintFooter
        /// <summary>
        ///   Print footer.
        /// </summary>
        public string PrintFooter
        {
          get {
              return viewerWnd.PrintFooter ;
          }
          set  {
              viewerWnd.PrintFooter = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintFooter

        #region IGIS_ViewerWnd.PrintTitleFont
        /// <summary>
        ///   Font for print title.
        /// </summary>
        public System.Drawing.Font PrintTitleFont
        {
          get {
              return viewerWnd.PrintTitleFont ;
          }
          set  {
              viewerWnd.PrintTitleFont = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintTitleFont

        #region IGIS_ViewerWnd.PrintTitleFontColor
        /// <summary>
        ///   Title color for print title.
        /// </summary>
        public System.Drawing.Color PrintTitleFontColor
        {
          get {
              return viewerWnd.PrintTitleFontColor ;
          }
          set  {
              viewerWnd.PrintTitleFontColor = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintTitleFontColor

        #region IGIS_ViewerWnd.PrintSubtitleFont
        /// <summary>
        ///   Font for print subtitle.
        /// </summary>
        public System.Drawing.Font PrintSubtitleFont
        {
          get {
              return viewerWnd.PrintSubtitleFont ;
          }
          set  {
              viewerWnd.PrintSubtitleFont = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintSubtitleFont

        #region IGIS_ViewerWnd.PrintSubtitleFontColor
        /// <summary>
        ///   Title color for print subtitle.
        /// </summary>
        public System.Drawing.Color PrintSubtitleFontColor
        {
          get {
              return viewerWnd.PrintSubtitleFontColor ;
          }
          set  {
              viewerWnd.PrintSubtitleFontColor = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintSubtitleFontColor

        #region IGIS_ViewerWnd.PrintFooterFont
        /// <summary>
        ///   Font for print footer.
        /// </summary>
        public System.Drawing.Font PrintFooterFont
        {
          get {
              return viewerWnd.PrintFooterFont ;
          }
          set  {
              viewerWnd.PrintFooterFont = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintFooterFont

        #region IGIS_ViewerWnd.PrintFooterFontColor
        /// <summary>
        ///   Title color for print footer.
        /// </summary>
        public System.Drawing.Color PrintFooterFontColor
        {
          get {
              return viewerWnd.PrintFooterFontColor ;
          }
          set  {
              viewerWnd.PrintFooterFontColor = value ;
          }
        }
        #endregion IGIS_ViewerWnd.PrintFooterFontColor

        #region IGIS_ViewerWnd.Viewer3D
        /// <summary>
        ///   Access to 3D Viewer control.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public WinForms.DRAROVEL_Viewer3D Viewer3D
        {
           // Viewer3D returns the viewer's WinForms 3D control.
           get{
             return viewerWnd.Viewer3D ;
           }
        }
        #endregion IGIS_ViewerWnd.Viewer3D

        #region IGIS_ViewerWnd.View3D
        /// <summary>
        ///   True to enable 3D mode. True if 3D is active.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool View3D
        {
           // Setting View3D switches the viewer's 3D mode. Viewer3D above exposes the 3D control.
           get{
             return viewerWnd.View3D ;
           }
           set{
             viewerWnd.View3D = value ;
           }
        }
        #endregion IGIS_ViewerWnd.View3D

        #region IGIS_ViewerWnd.ClientRectangle
        /// <summary>
        ///   Platform Rectangle of ClientWindow.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Drawing.Rectangle ClientRectangle
        {
          // ClientRectangle is the WinForms viewer's rectangle in its own pixels, not a WPF Rect.
          get {
             return viewerWnd.ClientRectangle ;
          }
        }
        #endregion IGIS_ViewerWnd.ClientRectangle

        #region IGIS_ViewerWnd.Mode
        /// <summary>
        ///   Defines control behavior for mouse manipulation.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(0)]
        public DRAROVEL_ViewerMode Mode
        {
          // Mode is set on the viewer. Any ModeChange it raises returns to WPF code through
          // doModeChange.
          get {
             return viewerWnd.Mode ;
          }
          set  {
             viewerWnd.Mode = value ;
          }
        }
        #endregion IGIS_ViewerWnd.Mode

        #region IGIS_ViewerWnd.ModeMouseButton
        /// <summary>
        ///   Defines which mouse button is responsible for viewer mode behavior.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(global::System.Windows.Forms.MouseButtons.Left)]
        public System.Windows.Forms.MouseButtons ModeMouseButton
        {
          // Uses the WinForms MouseButtons enum, not the WPF MouseButton that
          // translateMouseButtonArgs produces for routed events.
          get {
             return viewerWnd.ModeMouseButton ;
          }
          set  {
             viewerWnd.ModeMouseButton = value ;
          }
        }
        #endregion IGIS_ViewerWnd.ModeMouseButton

        #region IGIS_ViewerWnd.CursorForDrag
        /// <summary>
        ///   Cursor that will be displayed in control mode Drag.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.Cursor CursorForDrag
        {
           // The cursor properties take WinForms Cursor objects for the hosted viewer. They are
           // separate from this control's WPF Cursor property.
           get {
            return viewerWnd.CursorForDrag ;
           }
           set{
            viewerWnd.CursorForDrag = value ;
           }
        }
        #endregion IGIS_ViewerWnd.CursorForDrag

        #region IGIS_ViewerWnd.CursorForSelect
        /// <summary>
        ///   Cursor that will be displayed in control mode Select.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.Cursor CursorForSelect
        {
           get {
            return viewerWnd.CursorForSelect ;
           }
           set{
            viewerWnd.CursorForSelect = value ;
           }
        }
        #endregion IGIS_ViewerWnd.CursorForSelect

        #region IGIS_ViewerWnd.CursorForZoom
        /// <summary>
        ///   Cursor that will be displayed in control mode ZoomRect.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.Cursor CursorForZoom
        {
           get {
            return viewerWnd.CursorForZoom ;
           }
           set{
            viewerWnd.CursorForZoom = value ;
           }
        }
        #endregion IGIS_ViewerWnd.CursorForZoom

        #region IGIS_ViewerWnd.CursorForZoomEx
        /// <summary>
        ///   Cursor that will be displayed in control mode ZoomRectEx.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.Cursor CursorForZoomEx
        {
           get {
             return viewerWnd.CursorForZoomEx ;
           }
           set{
             viewerWnd.CursorForZoomEx = value ;
           }
        }
        #endregion IGIS_ViewerWnd.CursorForZoomEx

        #region IGIS_ViewerWnd.CursorForEdit
        /// <summary>
        ///   Cursor that will be displayed in control mode Edit.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.Cursor CursorForEdit
        {
           get {
            return viewerWnd.CursorForEdit ;
           }
           set{
            viewerWnd.CursorForEdit = value ;
           }
        }
        #endregion IGIS_ViewerWnd.CursorForEdit

        #region IGIS_ViewerWnd.CursorForUserDefined
        /// <summary>
        ///   Cursor that will be displayed in control mode UserDefined.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Windows.Forms.Cursor CursorForUserDefined
        {
           get {
            return viewerWnd.CursorForUserDefined ;
           }
           set{
            viewerWnd.CursorForUserDefined = value ;
           }
        }
        #endregion IGIS_ViewerWnd.CursorForUserDefined

        #region IGIS_ViewerWnd.MinZoomSize
        /// <summary>
        ///   Minimal zoom size in pixels for zoom rectangle selection.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(-5)]
        public int MinZoomSize
        {
          // The viewer receives the value as is; the designer default is -5.
          get {
             return viewerWnd.MinZoomSize ;
          }
          set  {
             viewerWnd.MinZoomSize = value ;
          }
        }
        #endregion IGIS_ViewerWnd.MinZoomSize

        #region IGIS_ViewerWnd.ScrollBars
        /// <summary>
        ///   Scrollbar mode.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(global::System.Windows.Forms.ScrollBars.None)]
        public System.Windows.Forms.ScrollBars ScrollBars
        {
          // Uses the WinForms ScrollBars enum; scroll bars belong to the hosted viewer, not to
          // WPF.
          get {
              return viewerWnd.ScrollBars ;
          }
          set  {
              viewerWnd.ScrollBars = value ;
          }
        }
        #endregion IGIS_ViewerWnd.ScrollBars

        #region IGIS_ViewerWnd.AutoCenter
        /// <summary>
        ///   If true then whole map will be repositioned to center of viewport (only when map is smaller than viewport).
        /// </summary>
        [global::System.ComponentModel.DefaultValue(false)]
        public bool AutoCenter
        {
          // AutoCenter is the last forwarding property. Like the others, it reads and writes the
          // viewer directly.
          get {
              return viewerWnd.AutoCenter ;
          }
          set  {
              viewerWnd.AutoCenter = value ;
          }
        }
        #endregion IGIS_ViewerWnd.AutoCenter

        #endregion Properties


        #endregion IGIS_ViewerWnd
    }
}
