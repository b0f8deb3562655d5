using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;

using LorlaRel.NDK;
using WF = System.Windows.Forms;

namespace LorlaRel.NDK.WPF
{
    /// <summary>
    /// Class for legend control (WPF only).
    /// </summary>
    public partial class DRAROVEL_ControlLegend : UserControl, IGIS_ControlLegend
    {

        #region Fields

        /// <summary>
        /// All settings, printing and layer operations pass through to this WinForms legend. It
        /// must exist before any property or method of the wrapper is used.
        /// </summary>
        private LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend control;
        private IGIS_ViewerWnd viewer;
        /// <summary>
        /// Set and cleared only by the ShowDialog add and remove accessors. It decides whether
        /// HostShowDialog raises the routed event or shows the built-in layer properties dialog.
        /// </summary>
        private bool show_dialog_event_set;

        /// <summary>
        /// Routed event for MouseDoubleClickAlt.
        /// </summary>
        public static RoutedEvent MouseDoubleClickAltEvent;

        /// <summary>
        /// Routed event for MouseDownAlt.
        /// </summary>
        public static RoutedEvent MouseDownAltEvent;

        /// <summary>
        /// Routed event for MouseMoveAlt.
        /// </summary>
        public static RoutedEvent MouseMoveAltEvent;

        /// <summary>
        /// Routed event for MouseUpAlt.
        /// </summary>
        public static RoutedEvent MouseUpAltEvent;

        /// <summary>
        /// Routed event for MouseWheelAlt.
        /// </summary>
        public static RoutedEvent MouseWheelAltEvent;

        /// <summary>
        /// Routed event for KeyDownEx.
        /// </summary>
        public static RoutedEvent KeyDownExEvent;

        /// <summary>
        /// Routed event for KeyPressEx.
        /// </summary>
        public static RoutedEvent KeyPressExEvent;

        /// <summary>
        /// Routed event for KeyUpEx.
        /// </summary>
        public static RoutedEvent KeyUpExEvent;

        /// <summary>
        /// Routed event for Help.
        /// </summary>
        public static RoutedEvent HelpEvent;

        /// <summary>
        /// Routed event for LayerParamsChange.
        /// </summary>
        public static RoutedEvent LayerParamsChangeEvent;

        /// <summary>
        /// Routed event for LayerActiveChange.
        /// </summary>
        public static RoutedEvent LayerActiveChangeEvent;

        /// <summary>
        /// Routed event for LayerSelect.
        /// </summary>
        public static RoutedEvent LayerSelectEvent;

        /// <summary>
        /// Routed event for OrderChange.
        /// </summary>
        public static RoutedEvent OrderChangeEvent;

        /// <summary>
        /// Routed event for ShowDialog.
        /// </summary>
        public static RoutedEvent ShowDialogEvent;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Registers the routed events of the legend.
        /// </summary>
        static DRAROVEL_ControlLegend( )
        {
            MouseDoubleClickAltEvent = EventManager.RegisterRoutedEvent( "MouseDoubleClickAlt", RoutingStrategy.Bubble, typeof( HostMouseButtonEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            MouseDownAltEvent = EventManager.RegisterRoutedEvent( "MouseDownAlt", RoutingStrategy.Bubble, typeof( HostMouseButtonEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            MouseMoveAltEvent = EventManager.RegisterRoutedEvent( "MouseMoveAlt", RoutingStrategy.Bubble, typeof( HostMouseEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            MouseUpAltEvent = EventManager.RegisterRoutedEvent( "MouseUpAlt", RoutingStrategy.Bubble, typeof( HostMouseButtonEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            MouseWheelAltEvent = EventManager.RegisterRoutedEvent( "MouseWheelAlt", RoutingStrategy.Bubble, typeof( HostMouseWheelEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            KeyDownExEvent = EventManager.RegisterRoutedEvent( "KeyDownEx", RoutingStrategy.Bubble, typeof( KeyRoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            KeyPressExEvent = EventManager.RegisterRoutedEvent( "KeyPressEx", RoutingStrategy.Bubble, typeof( KeyPressRoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            KeyUpExEvent = EventManager.RegisterRoutedEvent( "KeyUpEx", RoutingStrategy.Bubble, typeof( KeyRoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            HelpEvent = EventManager.RegisterRoutedEvent( "Help", RoutingStrategy.Bubble, typeof( DRAROVEL_HelpRoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            LayerParamsChangeEvent = EventManager.RegisterRoutedEvent( "LayerParamsChange", RoutingStrategy.Bubble, typeof( DRAROVEL_LayerRoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            LayerActiveChangeEvent = EventManager.RegisterRoutedEvent( "LayerActiveChange", RoutingStrategy.Bubble, typeof( DRAROVEL_LayerRoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            LayerSelectEvent = EventManager.RegisterRoutedEvent( "LayerSelect", RoutingStrategy.Bubble, typeof( DRAROVEL_LayerRoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            OrderChangeEvent = EventManager.RegisterRoutedEvent( "OrderChange", RoutingStrategy.Bubble, typeof( RoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
            ShowDialogEvent = EventManager.RegisterRoutedEvent( "ShowDialog", RoutingStrategy.Bubble, typeof( DRAROVEL_LayerRoutedEventHandler ), typeof( DRAROVEL_ControlLegend ) );
        }

        /// <summary>
        /// Creates the legend: the WinForms legend in Host, its events raised as the routed events.
        /// </summary>
        public DRAROVEL_ControlLegend( )
        {
            // InitializeComponent creates Host from the XAML; the WinForms legend goes into it.
            InitializeComponent( );
            control = new LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend( );
            Host.Child = control;
            control.BorderStyle = WF.BorderStyle.None;
            control.MouseDoubleClick += HostDoubleClick;
            control.MouseDown += HostMouseDown;
            control.MouseMove += HostMouseMove;
            control.MouseUp += HostMouseUp;
            control.MouseWheel += HostMouseWheel;
            control.MouseEnter += HostMouseEnter;
            control.MouseLeave += HostMouseLeave;
            control.KeyDown += HostKeyDown;
            control.KeyPress += HostKeyPress;
            control.KeyUp += HostKeyUp;
            control.LayerParamsChange += HostLayerParamsChange;
            control.LayerActiveChange += HostLayerActiveChange;
            control.LayerSelect += HostLayerSelect;
            control.OrderChange += HostOrderChange;
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Underlying WinForms legend control.
        /// </summary>
        [Browsable( false )]
        public LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend API
        {
            // Gives callers the inner WinForms legend for members the wrapper does not expose.
            // Changes made through it affect this legend directly.
            get { return control; }
        }

        /// <summary>
        /// Free thread mode of the underlying control.
        /// </summary>
        [Browsable( false )]
        public bool FreeThread
        {
            get { return control.FreeThread; }
            set { control.FreeThread = value; }
        }

        /// <summary>
        /// Selected layer.
        /// </summary>
        public DRAROVEL_LayerAbstract GIS_Layer
        {
            get { return control.GIS_Layer; }
            set { control.GIS_Layer = value; }
        }

        /// <summary>
        /// Selected group.
        /// </summary>
        public DRAROVEL_LayerAbstract GIS_Group
        {
            get { return control.GIS_Group; }
            set { control.GIS_Group = value; }
        }

        /// <summary>
        /// Attached viewer.
        /// </summary>
        public IGIS_ViewerWnd GIS_Viewer
        {
            get { return viewer; }
            // The wrapper keeps the WPF viewer and passes its API object to the inner legend. A
            // null viewer detaches the inner legend as well.
            set
            {
                viewer = value;
                if ( viewer != null )
                    control.GIS_Viewer = value.API;
                else
                    control.GIS_Viewer = null;
            }
        }

        /// <summary>
        /// Legend options.
        /// </summary>
        public LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendOptions Options
        {
            get { return control.Options; }
            set { control.Options = value; }
        }

        /// <summary>
        /// Legend dialog options.
        /// </summary>
        public LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendDialogOptions DialogOptions
        {
            get { return control.DialogOptions; }
            set { control.DialogOptions = value; }
        }

        /// <summary>
        /// Legend mode.
        /// </summary>
        public LorlaRel.NDK.WinForms.DRAROVEL_ControlLegendMode Mode
        {
            get { return control.Mode; }
            set { control.Mode = value; }
        }

        /// <summary>
        /// Title font.
        /// </summary>
        public System.Drawing.Font FontTitle
        {
            get { return control.FontTitle; }
            set { control.FontTitle = value; }
        }

        /// <summary>
        /// Title font color.
        /// </summary>
        public System.Drawing.Color FontTitleColor
        {
            get { return control.FontTitleColor; }
            set { control.FontTitleColor = value; }
        }

        /// <summary>
        /// Subtitle font.
        /// </summary>
        public System.Drawing.Font FontSubtitle
        {
            get { return control.FontSubtitle; }
            set { control.FontSubtitle = value; }
        }

        /// <summary>
        /// Subtitle font color.
        /// </summary>
        public System.Drawing.Color FontSubtitleColor
        {
            get { return control.FontSubtitleColor; }
            set { control.FontSubtitleColor = value; }
        }

        /// <summary>
        /// Spacing between items.
        /// </summary>
        public int Spacing
        {
            get { return control.Spacing; }
            set { control.Spacing = value; }
        }

        /// <summary>
        /// Reverse order of items.
        /// </summary>
        public bool ReverseOrder
        {
            get { return control.ReverseOrder; }
            set { control.ReverseOrder = value; }
        }

        /// <summary>
        /// Color of the selected item.
        /// </summary>
        public System.Drawing.Color ColorSelected
        {
            get { return control.ColorSelected; }
            set { control.ColorSelected = value; }
        }

        /// <summary>
        /// Frame color of the selected item.
        /// </summary>
        public System.Drawing.Color ColorSelectedFrame
        {
            get { return control.ColorSelectedFrame; }
            set { control.ColorSelectedFrame = value; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Handles a subscribed event.
        /// </summary>
        public void SubscribedEvent( object _sender, int _event, object _context )
        {
            // Passes the call through unchanged, including the event code and context.
            control.SubscribedEvent( _sender, _event, _context );
        }

        /// <summary>
        /// Prints the legend to a bitmap.
        /// </summary>
        public void PrintBmp( ref System.Drawing.Bitmap _bmp, int _x, int _y, ref int _top, double _scale )
        {
            // _bmp and _top are passed by reference, so the inner legend may replace the bitmap
            // and move the vertical position for the caller.
            control.PrintBmp( ref _bmp, _x, _y, ref _top, _scale );
        }

        /// <summary>
        /// Prints the legend to a metafile.
        /// </summary>
        public void PrintWmf( ref System.Drawing.Imaging.Metafile _wmf, double _scale )
        {
            // _wmf is passed by reference, so the inner legend may replace the metafile.
            control.PrintWmf( ref _wmf, _scale );
        }

        /// <summary>
        /// Prints the legend to the clipboard.
        /// </summary>
        public void PrintClipboard( )
        {
            control.PrintClipboard( );
        }

        /// <summary>
        /// Prints the legend into a rectangle on a printer.
        /// </summary>
        public void PrintRect( DRAROVEL_GDI _printer, System.Drawing.Rectangle _rect, double _scale )
        {
            control.PrintRect( _printer, _rect, _scale );
        }

        /// <summary>
        /// Prints the legend into a rectangle on a device context.
        /// </summary>
        public void PrintDC( DRAROVEL_GDI _dc, System.Drawing.Rectangle _rect, double _scale )
        {
            control.PrintDC( _dc, _rect, _scale );
        }

        /// <summary>
        /// Invalidates the legend.
        /// </summary>
        public void Invalidate( )
        {
            // Invalidate and Update act on the inner WinForms control, not on this WPF element.
            control.Invalidate( );
        }

        /// <summary>
        /// Updates the legend.
        /// </summary>
        public void Update( )
        {
            control.Update( );
        }

        /// <summary>
        /// Gets information about a layer.
        /// </summary>
        public bool GetLayerInfo( int _idx, ref string _name, ref bool _active, ref bool _collapsed, ref bool _selected )
        {
            // The name and the three flags are filled through ref arguments. The return value
            // comes from the inner legend, as does the valid range of _idx.
            return control.GetLayerInfo( _idx, ref _name, ref _active, ref _collapsed, ref _selected );
        }

        /// <summary>
        /// Gets a group by name.
        /// </summary>
        public DRAROVEL_LayerAbstract GetGroup( string _name )
        {
            return control.GetGroup( _name );
        }

        /// <summary>
        /// Deletes the current group or layer.
        /// </summary>
        public void DeleteCurrentGroupLayer( )
        {
            control.DeleteCurrentGroupLayer( );
        }

        /// <summary>
        /// Fires the LayerParamsChange event.
        /// </summary>
        public void FireEventLayerParamsChange( object _sender, DRAROVEL_LayerEventArgs _e )
        {
            // Goes to the inner legend, whose LayerParamsChange event comes back here through
            // HostLayerParamsChange as a routed event.
            control.FireEventLayerParamsChange( _sender, _e );
        }

        /// <summary>
        /// Builds WPF button arguments from a WinForms mouse event. Left, Middle and Right map to
        /// their WPF equivalents. Any other value, including None and the extra buttons, is
        /// reported as Left. The caller must set RoutedEvent before raising the result.
        /// </summary>
        private MouseButtonEventArgs WFEventConverter( WF.MouseEventArgs _e )
        {
            MouseButton button;
            if ( _e.Button == WF.MouseButtons.Left )
                button = MouseButton.Left;
            else if ( _e.Button == WF.MouseButtons.Middle )
                button = MouseButton.Middle;
            else if ( _e.Button == WF.MouseButtons.Right )
                button = MouseButton.Right;
            else
                button = MouseButton.Left;

            // The timestamp comes from the current clock, not from the original WinForms message.
            return new MouseButtonEventArgs( Mouse.PrimaryDevice, (int)DateTime.Now.Ticks, button );
        }

        #endregion // Methods

        #region Events

        /// <summary>
        /// Mouse double click event with host arguments.
        /// </summary>
        public event HostMouseButtonEventHandler MouseDoubleClickAlt
        {
            // The events in this region are stored as WPF routed handlers on this element, not on
            // the inner WinForms control.
            add { AddHandler( MouseDoubleClickAltEvent, value ); }
            remove { RemoveHandler( MouseDoubleClickAltEvent, value ); }
        }

        /// <summary>
        /// Mouse down event with host arguments.
        /// </summary>
        public event HostMouseButtonEventHandler MouseDownAlt
        {
            add { AddHandler( MouseDownAltEvent, value ); }
            remove { RemoveHandler( MouseDownAltEvent, value ); }
        }

        /// <summary>
        /// Mouse move event with host arguments.
        /// </summary>
        public event HostMouseEventHandler MouseMoveAlt
        {
            add { AddHandler( MouseMoveAltEvent, value ); }
            remove { RemoveHandler( MouseMoveAltEvent, value ); }
        }

        /// <summary>
        /// Mouse up event with host arguments.
        /// </summary>
        public event HostMouseButtonEventHandler MouseUpAlt
        {
            add { AddHandler( MouseUpAltEvent, value ); }
            remove { RemoveHandler( MouseUpAltEvent, value ); }
        }

        /// <summary>
        /// Mouse wheel event with host arguments.
        /// </summary>
        public event HostMouseWheelEventHandler MouseWheelAlt
        {
            add { AddHandler( MouseWheelAltEvent, value ); }
            remove { RemoveHandler( MouseWheelAltEvent, value ); }
        }

        /// <summary>
        /// Key down event.
        /// </summary>
        public event KeyRoutedEventHandler KeyDownEx
        {
            add { AddHandler( KeyDownExEvent, value ); }
            remove { RemoveHandler( KeyDownExEvent, value ); }
        }

        /// <summary>
        /// Key press event.
        /// </summary>
        public event KeyPressRoutedEventHandler KeyPressEx
        {
            add { AddHandler( KeyPressExEvent, value ); }
            remove { RemoveHandler( KeyPressExEvent, value ); }
        }

        /// <summary>
        /// Key up event.
        /// </summary>
        public event KeyRoutedEventHandler KeyUpEx
        {
            add { AddHandler( KeyUpExEvent, value ); }
            remove { RemoveHandler( KeyUpExEvent, value ); }
        }

        /// <summary>
        /// Help event.
        /// </summary>
        public event DRAROVEL_HelpRoutedEventHandler Help
        {
            add { AddHandler( HelpEvent, value ); }
            remove { RemoveHandler( HelpEvent, value ); }
        }

        /// <summary>
        /// Layer parameters change event.
        /// </summary>
        public event DRAROVEL_LayerRoutedEventHandler LayerParamsChange
        {
            add { AddHandler( LayerParamsChangeEvent, value ); }
            remove { RemoveHandler( LayerParamsChangeEvent, value ); }
        }

        /// <summary>
        /// Layer active change event.
        /// </summary>
        public event DRAROVEL_LayerRoutedEventHandler LayerActiveChange
        {
            add { AddHandler( LayerActiveChangeEvent, value ); }
            remove { RemoveHandler( LayerActiveChangeEvent, value ); }
        }

        /// <summary>
        /// Layer select event.
        /// </summary>
        public event DRAROVEL_LayerRoutedEventHandler LayerSelect
        {
            add { AddHandler( LayerSelectEvent, value ); }
            remove { RemoveHandler( LayerSelectEvent, value ); }
        }

        /// <summary>
        /// Order change event.
        /// </summary>
        public event RoutedEventHandler OrderChange
        {
            add { AddHandler( OrderChangeEvent, value ); }
            remove { RemoveHandler( OrderChangeEvent, value ); }
        }

        /// <summary>
        /// Show dialog event.
        /// </summary>
        public event DRAROVEL_LayerRoutedEventHandler ShowDialog
        {
            // Adding any handler switches HostShowDialog from the built-in dialog to raising
            // ShowDialogEvent.
            add
            {
                AddHandler( ShowDialogEvent, value );
                show_dialog_event_set = true;
            }
            // Removing any handler clears the flag, even if other handlers are still added, so
            // HostShowDialog shows the built-in dialog again after the first removal.
            remove
            {
                RemoveHandler( ShowDialogEvent, value );
                show_dialog_event_set = false;
            }
        }

        #endregion // Events

        #region Routed Delegates

        /// <summary>
        /// Mouse double clicked event handler.
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void HostDoubleClick( object sender, WF.MouseEventArgs _e )
        {
            MouseButtonEventArgs newArgs = WFEventConverter(_e);
            // The WPF MouseDoubleClick event is reused as the routed event for the converted
            // arguments.
            newArgs.RoutedEvent = Control.MouseDoubleClickEvent;

            // The standard WPF event is raised first, then the Alt event. The Alt event carries
            // both the WinForms arguments and the WPF arguments that were just raised.
            RaiseEvent( newArgs );
            HostMouseButtonEventArgs altArgs = new HostMouseButtonEventArgs( _e, newArgs );
            altArgs.RoutedEvent  = DRAROVEL_ControlLegend.MouseDoubleClickAltEvent;
            RaiseEvent( altArgs );
        }

        /// <summary>
        /// Mouse Down event handler.
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void HostMouseDown( object sender, WF.MouseEventArgs _e )
        {
            MouseButtonEventArgs newArgs = WFEventConverter(_e);
            newArgs.RoutedEvent = Mouse.MouseDownEvent;

            RaiseEvent( newArgs );
            HostMouseButtonEventArgs altArgs = new HostMouseButtonEventArgs( _e, newArgs );
            altArgs.RoutedEvent  = DRAROVEL_ControlLegend.MouseDownAltEvent;
            RaiseEvent( altArgs );
        }

        /// <summary>
        /// Mouse move event handler.
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void HostMouseMove( object sender, WF.MouseEventArgs _e )
        {
            // Every mouse move over the legend gives the inner WinForms control the focus, so key
            // events go to it and come back through the Key*Ex handlers.
            control.Focus( );

            // WinForms move arguments carry no WPF device state. Only the device and a timestamp
            // are set, and the position and buttons stay in the original _e, which is wrapped into
            // the Alt arguments.
            MouseEventArgs newArgs = new MouseEventArgs( Mouse.PrimaryDevice, (int)DateTime.Now.Ticks );
            newArgs.RoutedEvent = Mouse.MouseMoveEvent;
            RaiseEvent( newArgs );
            
            HostMouseEventArgs altArgs  = new HostMouseEventArgs( _e, newArgs );
            altArgs.RoutedEvent  = DRAROVEL_ControlLegend.MouseMoveAltEvent;
            RaiseEvent( altArgs );
        }

        /// <summary>
        /// Mouse Up event handler.
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void HostMouseUp( object sender, WF.MouseEventArgs _e )
        {
            MouseButtonEventArgs newArgs = WFEventConverter(_e);
            newArgs.RoutedEvent = Mouse.MouseUpEvent;

            RaiseEvent( newArgs );
            HostMouseButtonEventArgs altArgs = new HostMouseButtonEventArgs( _e, newArgs );
            altArgs.RoutedEvent  = DRAROVEL_ControlLegend.MouseUpAltEvent;
            RaiseEvent( altArgs );
        }

        /// <summary>
        /// Mouse Wheel event handler.
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void HostMouseWheel( object sender, WF.MouseEventArgs _e )
        {
            // The wheel delta is copied as is from WinForms. Both sides use the same units, so a
            // delta of 120 means one notch.
            MouseWheelEventArgs newArgs = new MouseWheelEventArgs( Mouse.PrimaryDevice, (int)DateTime.Now.Ticks, _e.Delta);
            newArgs.RoutedEvent = Mouse.MouseWheelEvent;
            
            RaiseEvent( newArgs );
            HostMouseWheelEventArgs altArgs = new HostMouseWheelEventArgs( _e, newArgs );
            altArgs.RoutedEvent  = DRAROVEL_ControlLegend.MouseWheelAltEvent;
            RaiseEvent( altArgs );
        }

        /// <summary>
        /// Mouse Enter event handler.
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void HostMouseEnter( Object sender, EventArgs _e )
        {
            // Enter and Leave are raised only as standard WPF events. They have no Alt
            // counterpart.
            MouseEventArgs newArgs = new MouseEventArgs( Mouse.PrimaryDevice, (int)DateTime.Now.Ticks );
            newArgs.RoutedEvent = Mouse.MouseEnterEvent;
            RaiseEvent(newArgs);
        }

        /// <summary>
        /// Mouse Leave event handler.
        /// </summary>
        /// <param name="sender">
        /// sender object
        /// </param>
        /// <param name="_e">
        /// event arguments
        /// </param>
        private void HostMouseLeave( Object sender, EventArgs _e )
        {
            MouseEventArgs newArgs = new MouseEventArgs( Mouse.PrimaryDevice, (int)DateTime.Now.Ticks );
            newArgs.RoutedEvent = Mouse.MouseLeaveEvent;
            RaiseEvent( newArgs );
        }

        /// <summary>
        /// Key Down event handler.
        /// </summary>
        private void HostKeyDown( object sender, WF.KeyEventArgs _e )
        {
            // The incoming SuppressKeyPress value is passed in, so handlers see the state WinForms
            // already had and can change it.
            KeyRoutedEventArgs args = new KeyRoutedEventArgs( _e.Alt, _e.Control,
                                                            _e.KeyCode,  _e.KeyData,
                                                            _e.KeyValue, _e.Modifiers,
                                                            _e.Shift,    _e.SuppressKeyPress );
            args.RoutedEvent = DRAROVEL_ControlLegend.KeyDownExEvent;
            RaiseEvent( args );

            // Copying the flag back lets a routed KeyDownEx handler suppress the KeyPress that
            // WinForms would send next for this key.
            _e.SuppressKeyPress = args.SuppressKeyPress;
        }

        /// <summary>
        /// Key Press event handler.
        /// </summary>
        private void HostKeyPress( object sender, WF.KeyPressEventArgs  _e )
        {
            // Only the character is forwarded. The routed arguments pass nothing back to WinForms.
            KeyPressRoutedEventArgs args = new KeyPressRoutedEventArgs( _e.KeyChar );

            args.RoutedEvent = DRAROVEL_ControlLegend.KeyPressExEvent;
            RaiseEvent( args );
        }

        /// <summary>
        /// Key Up event handler.
        /// </summary>
        private void HostKeyUp( object sender, WF.KeyEventArgs _e )
        {
            KeyRoutedEventArgs args = new KeyRoutedEventArgs( _e.Alt, _e.Control,
                                                              _e.KeyCode,  _e.KeyData,
                                                              _e.KeyValue, _e.Modifiers,
                                                              _e.Shift,    _e.SuppressKeyPress );
            args.RoutedEvent = DRAROVEL_ControlLegend.KeyUpExEvent;
            RaiseEvent( args );

            // Same write-back as in HostKeyDown, so a KeyUpEx handler's choice reaches the
            // WinForms event.
            _e.SuppressKeyPress = args.SuppressKeyPress;
        }

        /// <summary>
        /// Help event handler.
        /// </summary>
        private void HostHelp( Object sender, DRAROVEL_HelpEventArgs _e )
        {
            // Only the help name is forwarded.
            DRAROVEL_HelpRoutedEventArgs newArgs = new DRAROVEL_HelpRoutedEventArgs( _e.Name );

            newArgs.RoutedEvent = DRAROVEL_ControlLegend.HelpEvent;
            RaiseEvent( newArgs );
        }

        /// <summary>
        /// Layer parameters change event handler.
        /// </summary>
        private void HostLayerParamsChange( Object sender, DRAROVEL_LayerEventArgs _e )
        {
            // Only the layer is copied into the routed arguments. The sender is not forwarded.
            DRAROVEL_LayerRoutedEventArgs newArgs = new DRAROVEL_LayerRoutedEventArgs( _e.Layer );

            newArgs.RoutedEvent = DRAROVEL_ControlLegend.LayerParamsChangeEvent;
            RaiseEvent( newArgs );
        }

        /// <summary>
        /// Layer active change event handler.
        /// </summary>
        private void HostLayerActiveChange( Object sender, DRAROVEL_LayerEventArgs _e )
        {
            DRAROVEL_LayerRoutedEventArgs newArgs = new DRAROVEL_LayerRoutedEventArgs( _e.Layer );

            newArgs.RoutedEvent = DRAROVEL_ControlLegend.LayerActiveChangeEvent;
            RaiseEvent( newArgs );
        }

        /// <summary>
        /// Layer select event handler.
        /// </summary>
        private void HostLayerSelect( Object sender, DRAROVEL_LayerEventArgs _e )
        {
            DRAROVEL_LayerRoutedEventArgs newArgs = new DRAROVEL_LayerRoutedEventArgs( _e.Layer );

            newArgs.RoutedEvent = DRAROVEL_ControlLegend.LayerSelectEvent;
            RaiseEvent( newArgs );

        }

        /// <summary>
        /// Order change event handler.
        /// </summary>
        private void HostOrderChange( Object sender, System.EventArgs _e )
        {
            // The routed event is set in the constructor, so the assignment on the next line has
            // no further effect.
            RoutedEventArgs newArgs = new RoutedEventArgs(DRAROVEL_ControlLegend.OrderChangeEvent);

            newArgs.RoutedEvent = DRAROVEL_ControlLegend.OrderChangeEvent;
            RaiseEvent(newArgs);
        }

        /// <summary>
        /// ShowDialog event handler.
        /// </summary>
        private void HostShowDialog( Object sender, DRAROVEL_LayerEventArgs _e )
        {
            // When no handler has been added through ShowDialog, the built-in layer properties
            // dialog is shown for the currently selected layer (GIS_Layer), and no routed event is
            // raised.
            if ( !show_dialog_event_set )
            {
                // if not subscribed use internal implementation
                DRAROVEL_Utils.GisShowLayerProperties( GIS_Layer, control );
                return ;
            }

            // else use custom event
            DRAROVEL_LayerRoutedEventArgs newArgs = new DRAROVEL_LayerRoutedEventArgs( _e.Layer );

            newArgs.RoutedEvent = DRAROVEL_ControlLegend.ShowDialogEvent;
            RaiseEvent( newArgs );
        }

        #endregion // Routed Delegates
    }
}
