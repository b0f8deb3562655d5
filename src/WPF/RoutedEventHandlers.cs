namespace LorlaRel.NDK.WPF
{
    /// <summary>
    ///   BeforePaint, AfterPaint and Paint events of a WPF viewer.
    /// </summary>
    public delegate void PaintRoutedEventHandler( object _sender, PaintRoutedEventArgs _e );

    /// <summary>
    ///   PaintException event of a WPF viewer.
    /// </summary>
    public delegate void DRAROVEL_PaintExceptionRoutedEventHandler( object _sender, DRAROVEL_PaintExceptionRoutedEventArgs _e );

    /// <summary>
    ///   BeforePrint and AfterPrint events of a WPF viewer.
    /// </summary>
    public delegate void DRAROVEL_PrintRoutedEventHandler( object _sender, DRAROVEL_PrintRoutedEventArgs _e );

    /// <summary>
    ///   PrintPage event of a WPF viewer: the handler may set LastPage.
    /// </summary>
    public delegate void DRAROVEL_PrintPageRoutedEventHandler( object _sender, DRAROVEL_PrintPageRoutedEventArgs _e );

    /// <summary>
    ///   Busy event of a WPF viewer: the handler may set Abort.
    /// </summary>
    public delegate void DRAROVEL_BusyRoutedEventHandler( object _sender, DRAROVEL_BusyRoutedEventArgs _e );

    /// <summary>
    ///   Layer events (LayerAdd, LayerDelete, legend LayerSelect ...) of the WPF controls.
    /// </summary>
    public delegate void DRAROVEL_LayerRoutedEventHandler( object _sender, DRAROVEL_LayerRoutedEventArgs _e );

    /// <summary>
    ///   EditorSnapPoint event of a WPF viewer: the handler may set Proj and Dist.
    /// </summary>
    public delegate void DRAROVEL_EditorSnapPointRoutedEventHandler( object _sender, DRAROVEL_EditorSnapPointRoutedEventArgs _e );

    /// <summary>
    ///   Password event of a WPF viewer.
    /// </summary>
    public delegate void DRAROVEL_TemplateProducerRoutedEventHandler( object _sender, DRAROVEL_TemplateProducerRoutedEventArgs _e );

    /// <summary>
    ///   KeyDownEx and KeyUpEx events of the WPF controls: the handler may set SuppressKeyPress.
    /// </summary>
    public delegate void KeyRoutedEventHandler( object _sender, KeyRoutedEventArgs _e );

    /// <summary>
    ///   KeyPressEx event of the WPF controls.
    /// </summary>
    public delegate void KeyPressRoutedEventHandler( object _sender, KeyPressRoutedEventArgs _e );

    /// <summary>
    ///   Help event of the WPF controls.
    /// </summary>
    public delegate void DRAROVEL_HelpRoutedEventHandler( object _sender, DRAROVEL_HelpRoutedEventArgs _e );
}
