namespace LorlaRel.NDK.WPF
{
    /// <summary>
    ///   Mouse*Alt events of a WPF wrapper over a WinForms control (MouseMoveAlt).
    /// </summary>
    public delegate void HostMouseEventHandler( object _sender, HostMouseEventArgs _e );

    /// <summary>
    ///   MouseDownAlt, MouseUpAlt and MouseDoubleClickAlt events of a WPF wrapper over a
    ///   WinForms control.
    /// </summary>
    public delegate void HostMouseButtonEventHandler( object _sender, HostMouseButtonEventArgs _e );

    /// <summary>
    ///   MouseWheelAlt event of a WPF wrapper over a WinForms control.
    /// </summary>
    public delegate void HostMouseWheelEventHandler( object _sender, HostMouseWheelEventArgs _e );

    /// <summary>
    ///   Provides data for the MouseMoveAlt event: the mouse event of the hosted WinForms
    ///   control (pixel position in that control, buttons, clicks, delta) together with the
    ///   WPF mouse event raised for it just before.
    /// </summary>
    public class HostMouseEventArgs : System.Windows.RoutedEventArgs
    {
        //<summary>
        //  Constructor.
        //</summary>
        //<param name="_host">
        //  Event arguments of the hosted WinForms control.
        //</param>
        //<param name="_args">
        //  WPF event arguments raised for the same event.
        //</param>
        public HostMouseEventArgs( System.Windows.Forms.MouseEventArgs _host,
                                   System.Windows.Input.MouseEventArgs _args )
            : base()
        {
            FHostArgs = _host;
            FArgs     = _args;
        }

        //<summary>
        //  Event arguments of the hosted WinForms control.
        //</summary>
        public System.Windows.Forms.MouseEventArgs HostArgs { get { return FHostArgs; } }

        //<summary>
        //  WPF event arguments raised for the same event.
        //</summary>
        public System.Windows.Input.MouseEventArgs Args { get { return FArgs; } }

        private System.Windows.Forms.MouseEventArgs FHostArgs;
        private System.Windows.Input.MouseEventArgs FArgs;
    }

    /// <summary>
    ///   Provides data for the MouseDownAlt, MouseUpAlt and MouseDoubleClickAlt events: the
    ///   mouse event of the hosted WinForms control together with the WPF button event raised
    ///   for it just before.
    /// </summary>
    public class HostMouseButtonEventArgs : System.Windows.RoutedEventArgs
    {
        //<summary>
        //  Constructor.
        //</summary>
        //<param name="_host">
        //  Event arguments of the hosted WinForms control.
        //</param>
        //<param name="_args">
        //  WPF event arguments raised for the same event.
        //</param>
        public HostMouseButtonEventArgs( System.Windows.Forms.MouseEventArgs _host,
                                         System.Windows.Input.MouseButtonEventArgs _args )
            : base()
        {
            FHostArgs = _host;
            FArgs     = _args;
        }

        //<summary>
        //  Event arguments of the hosted WinForms control.
        //</summary>
        public System.Windows.Forms.MouseEventArgs HostArgs { get { return FHostArgs; } }

        //<summary>
        //  WPF event arguments raised for the same event.
        //</summary>
        public System.Windows.Input.MouseButtonEventArgs Args { get { return FArgs; } }

        private System.Windows.Forms.MouseEventArgs FHostArgs;
        private System.Windows.Input.MouseButtonEventArgs FArgs;
    }

    /// <summary>
    ///   Provides data for the MouseWheelAlt event: the mouse event of the hosted WinForms
    ///   control together with the WPF wheel event raised for it just before.
    /// </summary>
    public class HostMouseWheelEventArgs : System.Windows.RoutedEventArgs
    {
        //<summary>
        //  Constructor.
        //</summary>
        //<param name="_host">
        //  Event arguments of the hosted WinForms control.
        //</param>
        //<param name="_args">
        //  WPF event arguments raised for the same event.
        //</param>
        public HostMouseWheelEventArgs( System.Windows.Forms.MouseEventArgs _host,
                                        System.Windows.Input.MouseWheelEventArgs _args )
            : base()
        {
            FHostArgs = _host;
            FArgs     = _args;
        }

        //<summary>
        //  Event arguments of the hosted WinForms control.
        //</summary>
        public System.Windows.Forms.MouseEventArgs HostArgs { get { return FHostArgs; } }

        //<summary>
        //  WPF event arguments raised for the same event.
        //</summary>
        public System.Windows.Input.MouseWheelEventArgs Args { get { return FArgs; } }

        private System.Windows.Forms.MouseEventArgs FHostArgs;
        private System.Windows.Input.MouseWheelEventArgs FArgs;
    }
}
