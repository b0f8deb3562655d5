namespace LorlaRel.NDK
{
    using System;
    using System.Drawing.Printing;

    /// <summary>
    ///   Viewer Paint event: the handler paints the map itself on the canvas given.
    /// </summary>
    public delegate void DRAROVEL_PaintEvent( object _sender, DRAROVEL_PaintEventArgs _e );

    /// <summary>
    ///   Viewer BeforePrint and AfterPrint events.
    /// </summary>
    public delegate void DRAROVEL_PrintEvent( object _sender, DRAROVEL_PrintEventArgs _e );

    /// <summary>
    ///   Viewer PrintPage event: the handler lays out one printed page.
    /// </summary>
    public delegate void DRAROVEL_PrintPageEvent( object _sender, DRAROVEL_PrintPageEventArgs _e );

    /// <summary>
    ///   Viewer LayerAdd and LayerDelete events.
    /// </summary>
    public delegate void DRAROVEL_LayerEvent( object _sender, DRAROVEL_LayerEventArgs _e );

    /// <summary>
    ///   Viewer PaintException event: a layer failed while painting.
    /// </summary>
    public delegate void DRAROVEL_PaintExceptionEvent( object _sender, DRAROVEL_PaintExceptionArgs _e );

    /// <summary>
    ///   Password event: the handler answers the value for the template token given
    ///   (for example a password missing from a connection string).
    /// </summary>
    /// <returns>value that replaces the token</returns>
    public delegate string DRAROVEL_TemplateProducerEvent( object _sender, DRAROVEL_TemplateProducerEventArgs _e );

    /// <summary>
    ///   Editor SnapPoint event: the handler computes a custom snap point (writes Proj).
    /// </summary>
    public delegate void DRAROVEL_EditorSnapPointEvent( object _sender, DRAROVEL_EditorSnapPointEventArgs _e );

    /// <summary>
    ///   Arguments of the Paint event.
    /// </summary>
    public class DRAROVEL_PaintEventArgs : EventArgs, IDisposable
    {
        private DRAROVEL_GDI FCanvas ;

        /// <summary>
        ///   Create the arguments.
        /// </summary>
        /// <param name="_canvas">canvas to paint on</param>
        public DRAROVEL_PaintEventArgs( DRAROVEL_GDI _canvas )
        {
            FCanvas = _canvas ;
        }

        /// <summary>
        ///   Canvas to paint on.
        /// </summary>
        public DRAROVEL_GDI Canvas
        {
            get { return FCanvas ; }
        }

        /// <summary>
        ///   The canvas belongs to the viewer: it is only let go, never freed.
        /// </summary>
        public void Dispose()
        {
            FCanvas = null ;
        }
    }

    /// <summary>
    ///   Arguments of the BeforePrint and AfterPrint events.
    /// </summary>
    public class DRAROVEL_PrintEventArgs : EventArgs
    {
        private PrintDocument FPrinter ;

        /// <summary>
        ///   Create the arguments.
        /// </summary>
        /// <param name="_printer">print document of the job</param>
        public DRAROVEL_PrintEventArgs( PrintDocument _printer )
        {
            FPrinter = _printer ;
        }

        /// <summary>
        ///   Print document of the job.
        /// </summary>
        public PrintDocument Printer
        {
            get { return FPrinter ; }
        }
    }

    /// <summary>
    ///   Arguments of the PrintPage event.
    /// </summary>
    public class DRAROVEL_PrintPageEventArgs : EventArgs, IDisposable
    {
        private DRAROVEL_Printer FPrinter ;
        private DRAROVEL_GDI     FCanvas  ;
        private bool             FLastPage ;

        /// <summary>
        ///   Create the arguments.
        /// </summary>
        /// <param name="_printer">printer of the job</param>
        /// <param name="_canvas">canvas of the page</param>
        /// <param name="_lastPage">initial answer: true if this page is the last one</param>
        public DRAROVEL_PrintPageEventArgs( DRAROVEL_Printer _printer, DRAROVEL_GDI _canvas, bool _lastPage )
        {
            FPrinter  = _printer  ;
            FCanvas   = _canvas   ;
            FLastPage = _lastPage ;
        }

        /// <summary>
        ///   Printer of the job.
        /// </summary>
        public DRAROVEL_Printer Printer
        {
            get { return FPrinter ; }
        }

        /// <summary>
        ///   Canvas of the page.
        /// </summary>
        public DRAROVEL_GDI Canvas
        {
            get { return FCanvas ; }
        }

        /// <summary>
        ///   Set to false by the handler when more pages follow.
        /// </summary>
        public bool LastPage
        {
            get { return FLastPage ; }
            set { FLastPage = value ; }
        }

        /// <summary>
        ///   Printer and canvas belong to the viewer: they are only let go, never freed.
        /// </summary>
        public void Dispose()
        {
            FPrinter = null ;
            FCanvas  = null ;
        }
    }

    /// <summary>
    ///   Arguments of the layer events.
    /// </summary>
    public class DRAROVEL_LayerEventArgs : EventArgs
    {
        private DRAROVEL_LayerAbstract FLayer ;

        /// <summary>
        ///   Create the arguments.
        /// </summary>
        /// <param name="_layer">layer concerned</param>
        public DRAROVEL_LayerEventArgs( DRAROVEL_LayerAbstract _layer )
        {
            FLayer = _layer ;
        }

        /// <summary>
        ///   Layer concerned.
        /// </summary>
        public DRAROVEL_LayerAbstract Layer
        {
            get { return FLayer ; }
        }
    }

    /// <summary>
    ///   Arguments of the PaintException event.
    /// </summary>
    public class DRAROVEL_PaintExceptionArgs : EventArgs
    {
        private EGIS_PaintException FException ;

        /// <summary>
        ///   Create the arguments.
        /// </summary>
        /// <param name="_exception">exception raised while painting</param>
        public DRAROVEL_PaintExceptionArgs( EGIS_PaintException _exception )
        {
            FException = _exception ;
        }

        /// <summary>
        ///   Exception raised while painting.
        /// </summary>
        public EGIS_PaintException Exception
        {
            get { return FException ; }
        }
    }

    /// <summary>
    ///   Exception raised while a layer was painted. It names the layer and carries the
    ///   original exception.
    /// </summary>
    public class EGIS_PaintException : EGIS_Exception
    {
        private string FLayerName ;

        /// <summary>
        ///   Create the exception.
        /// </summary>
        /// <param name="_layerName">name of the layer (or object) that failed</param>
        /// <param name="_exception">exception raised by the layer</param>
        public EGIS_PaintException( string _layerName, Exception _exception )
            : base( _exception != null ? _exception.Message : "", _layerName, 0, _exception )
        {
            FLayerName = _layerName ;
        }

        /// <summary>
        ///   Name of the layer (or object) that failed.
        /// </summary>
        public string LayerName
        {
            get { return FLayerName ; }
        }
    }
}
