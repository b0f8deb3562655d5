using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;

using LorlaRel.RTL ;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Object used for printing.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_Printer : DRAROVEL_ObjectDisposable
    {
        #region Externals

        #endregion

        #region Internals

                 internal System.Drawing.Graphics FGraphics = null;
         internal DRAROVEL_GDI FCanvas = null;
         internal Int32 FDpiX = 0;
         internal Int32 FDpiY = 0;
         internal Int32 FPrinterDpiX = 0;
         internal Int32 FPrinterDpiY = 0;
         internal Int32 FPageHeight = 0;
         internal Int32 FPageWidth = 0;
         internal Size FPageSize = new Size();
         internal Rectangle FPrintArea = new Rectangle();
         internal Int32 FPageNumber = 0;
         internal bool inPrinting = false;
         protected System.Drawing.Printing.PrintDocument FPrinter = null;
         protected bool FVirtualPrinter = false;
         protected bool FPreferBitmapOutput = false;

        #endregion

        #region Privates

        /// <summary>
        /// Returns true only when this call created the measurement graphics. Callers pass that
        /// flag to releaseGraphics, so only graphics made here get freed. Graphics set through
        /// AssignCanvas stay alive.
        /// </summary>
        private bool prepareGraphics ()
        {
            bool result = false ;
            if ( FCanvas != null )
                return result ;

            if ( FGraphics == null )
            {
                FGraphics = FPrinter.PrinterSettings.CreateMeasurementGraphics() ;
                result = true ;
            }

            return result ;
        }

        /// <summary>
        /// Does nothing unless _new is true. This way a Graphics that existed before the matching
        /// prepareGraphics call survives.
        /// </summary>
        private void releaseGraphics ( bool _new )
        {
            if (_new)
            {
                if (FCanvas != null)
                    return;

                if (FGraphics != null)
                {
                    var g = FGraphics;
                    __Global.FreeObject(ref g);
                    FGraphics = g;
                }
            }
        }

        /// <summary>
        /// Initialize printer properties
        /// </summary>
        private void initPrinter()
        {
            //FPageHeight/Width - is the area on the paper, where physically printer
            //can draw its data, but this area is outside of printable area (because printer does
            //not support printing on all paper area
            //FPrintArea is the visible area - user peferences relative to FPageHeight/Width
            //lowleft is (0, 0)
            //FPage represents the total extent of printer area where the printer can
            //draw.

            if (FPrinter == null)
                return;

            // Every value below is cached, and the lazy getters recompute only while a field is
            // still 0. Changing Landscape or the printer afterwards runs this again to refresh them.
            var n = prepareGraphics();
            try
            {
                //get the dpix and dpiY of the graphics object.
                FDpiX = (int)Math.Round(FGraphics.DpiX);
                FDpiY = (int)Math.Round(FGraphics.DpiY);

                FPrinterDpiX = FDpiX;
                FPrinterDpiY = FDpiY;

                //width and height of the printerarea
                if (!FPrinter.DefaultPageSettings.Landscape)
                {
                    // PrintableArea and PaperSize are in hundredths of an inch. For example, 800
                    // at 600 dpi gives 800 * 600 / 100 = 4800 pixels.
                    FPageHeight = (Int32)Math.Round(FPrinter.DefaultPageSettings.PrintableArea.Height * FDpiY / 100.0);
                    FPageWidth = (Int32)Math.Round(FPrinter.DefaultPageSettings.PrintableArea.Width * FDpiX / 100.0);

                    FPageSize = new System.Drawing.Size((int)Math.Round(1.0 * FPrinter.DefaultPageSettings.PaperSize.Width * FDpiX / 100),
                                                  ((int)Math.Round(1.0 * FPrinter.DefaultPageSettings.PaperSize.Height * FDpiY / 100)));
                }
                else
                {
                    // In landscape, paper width and height are swapped, so the page height comes
                    // from the printable width.
                    FPageHeight = (Int32)Math.Round(FPrinter.DefaultPageSettings.PrintableArea.Width * FDpiY / 100.0);
                    FPageWidth = (Int32)Math.Round(FPrinter.DefaultPageSettings.PrintableArea.Height * FDpiX / 100.0);

                    FPageSize = new System.Drawing.Size((int)Math.Round(1.0 * FPrinter.DefaultPageSettings.PaperSize.Height * FDpiX / 100),
                                                  ((int)Math.Round(1.0 * FPrinter.DefaultPageSettings.PaperSize.Width * FDpiY / 100)));
                }

                computePrintArea();

            }
            finally
            {
                releaseGraphics(n);
            }

        }

        /// <summary>
        /// Expects FGraphics to be set already. Every caller runs prepareGraphics, or already holds
        /// the graphics, before calling it.
        /// </summary>
        private void computePrintArea ()
        {
            if ( FPrinter != null )
            {
                int xOffset, yOffset;
                int dpiX = (int)Math.Round( FGraphics.DpiX ) ;
                int dpiY = (int)Math.Round( FGraphics.DpiY ) ;
                int w = 0 ;
                int h = 0 ;
                int wt, ht, wr, hr ;

                if ( !FPrinter.DefaultPageSettings.Landscape )
                {
                    // wt and ht are the whole paper size in pixels. wr and hr are the printable
                    // part, and xOffset and yOffset are the hard margins at the left and top.
                    wt = (int)Math.Round( 1.0 * FPrinter.DefaultPageSettings.PaperSize.Width * dpiX / 100 ) ;
                    ht = (int)Math.Round( 1.0 * FPrinter.DefaultPageSettings.PaperSize.Height * dpiY / 100 ) ;

                    xOffset = (int)Math.Round( FPrinter.DefaultPageSettings.HardMarginX * dpiX / 100.0 ) ;
                    yOffset = (int)Math.Round( FPrinter.DefaultPageSettings.HardMarginY * dpiY / 100.0 ) ;

                    wr = (int)Math.Round( FPrinter.DefaultPageSettings.PrintableArea.Width * dpiX / 100.0 ) ;
                    hr = (int)Math.Round( FPrinter.DefaultPageSettings.PrintableArea.Height * dpiY / 100.0 ) ;
                }
                else
                {
                    wt = (int)Math.Round( 1.0 * FPrinter.DefaultPageSettings.PaperSize.Height * dpiX / 100 ) ;
                    ht = (int)Math.Round( 1.0 * FPrinter.DefaultPageSettings.PaperSize.Width * dpiY / 100 ) ;

                    xOffset = (int)Math.Round( FPrinter.DefaultPageSettings.HardMarginX * dpiX / 100.0 ) ;
                    yOffset = (int)Math.Round( FPrinter.DefaultPageSettings.HardMarginY * dpiY / 100.0 ) ;

                    wr = (int)Math.Round( FPrinter.DefaultPageSettings.PrintableArea.Height * dpiX / 100.0 ) ;
                    hr = (int)Math.Round( FPrinter.DefaultPageSettings.PrintableArea.Width * dpiY / 100.0 ) ;
                }

                if ( ( FPrinter != null ) && ( FPrinter.OriginAtMargins ) )
                {
                    // w and h are whatever remains to the right and below the printable area,
                    // which is the hard margin on those sides.
                    w = wt - xOffset - wr ;
                    h = ht - yOffset - hr ;
                    // Each side uses the larger of its hard margin and its page margin. Margins
                    // use integer division, so for example 75 * 600 / 100 gives 450 pixels.
                    int left   = Math.Max( xOffset, FPrinter.DefaultPageSettings.Margins.Left * dpiX / 100 ) ;
                    int top    = Math.Max( yOffset, FPrinter.DefaultPageSettings.Margins.Top * dpiY / 100 ) ;
                    int right  = Math.Max( w, FPrinter.DefaultPageSettings.Margins.Right * dpiX / 100 ) ;
                    int bottom = Math.Max( h, FPrinter.DefaultPageSettings.Margins.Bottom * dpiY / 100 ) ;
                    // The width and height are kept at 1 or more, so large margins never produce
                    // an empty or negative rectangle.
                    FPrintArea = new Rectangle( left, top, Math.Max( wt - left - right, 1 ), Math.Max( ht - top - bottom, 1 ) ) ;
                }
                else //HardMargins apply
                {
                    // Without OriginAtMargins, the area is exactly the printable region placed at
                    // the hard margin offset.
                    FPrintArea = new Rectangle( xOffset, yOffset, wr, hr ) ;
                }
            }
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Horizontal resolution in dots per inch.
        /// </summary>
        protected virtual int getDpiX()
        {
            int result ;
            // 0 means the value has not been measured yet. It is cached after the first read.
            if (FDpiX == 0)
            {
                var n = prepareGraphics();
                try
                {
                    FDpiX = (int)Math.Round(FGraphics.DpiX);
                }
                finally { releaseGraphics(n); }
            }
            result = FDpiX;
            return result;

        }

        /// <summary>
        /// Vertical resolution in dots per inch.
        /// </summary>
        protected virtual int getDpiY()
        {
            int result;
            if (FDpiY == 0)
            {
                var n = prepareGraphics();
                try
                {
                    FDpiY = (int)Math.Round(FGraphics.DpiY);
                }
                finally { releaseGraphics(n); }
            }
            result = FDpiY;
            return result;

        }

        /// <summary>
        /// Horizontal printer resolution in dots per inch.
        /// </summary>
        protected virtual int getPrinterDpiX()
        {
            int result ;
            if (FPrinterDpiX == 0)
            {
                var n = prepareGraphics() ;
                try
                {
                    FPrinterDpiX = (int)Math.Round( FGraphics.DpiX ) ;
                }
                finally { releaseGraphics( n ) ; }
            }
            result = FPrinterDpiX ;
            return result ;

        }

        /// <summary>
        /// Vertical printer resolution in dots per inch.
        /// </summary>
        protected virtual int getPrinterDpiY ()
        {
            int result ;
            if ( FPrinterDpiY == 0 )
            {
                var n = prepareGraphics() ;
                try
                {
                    FPrinterDpiY = (int)Math.Round( FGraphics.DpiY ) ;
                }
                finally { releaseGraphics( n ) ; }
            }
            result = FPrinterDpiY ;
            return result ;

        }

        /// <summary>
        /// Height of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        protected virtual int getPageHeight ()
        {
            // A result of 0 leads to another measurement on the next call.
            if ( FPageHeight == 0 )
            {
                var n = prepareGraphics() ;
                try
                {
                    if ( !FPrinter.DefaultPageSettings.Landscape )
                        FPageHeight = (Int32)Math.Round( FPrinter.DefaultPageSettings.PrintableArea.Height * Math.Round( FGraphics.DpiY ) / 100.0 ) ;
                    else
                        FPageHeight = (Int32)Math.Round( FPrinter.DefaultPageSettings.PrintableArea.Width * Math.Round( FGraphics.DpiY ) / 100.0 ) ;
                }
                finally { releaseGraphics( n); }
            }

            return FPageHeight ;
        }

        /// <summary>
        /// Height of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        protected virtual void setPageHeight ( int _value )
        {
        }

        /// <summary>
        /// Width of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        protected virtual int getPageWidth ()
        {
            if ( FPageWidth == 0 )
            {
                var n = prepareGraphics() ;
                try
                {
                    if ( !FPrinter.DefaultPageSettings.Landscape )
                        FPageWidth = (Int32)Math.Round( FPrinter.DefaultPageSettings.PrintableArea.Width * Math.Round( FGraphics.DpiX ) / 100.0 ) ;
                    else
                        FPageWidth = (Int32)Math.Round( FPrinter.DefaultPageSettings.PrintableArea.Height * Math.Round( FGraphics.DpiX ) / 100.0 ) ;
                }
                finally { releaseGraphics( n); }
                
            }

            return FPageWidth ;
        }

        /// <summary>
        /// Width of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        protected virtual void setPageWidth ( int _value )
        {
        }

        /// <summary>
        /// Size of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        protected virtual Size getPageSize ()
        {
            // Recomputed only when both dimensions are 0. A size with only one zero dimension is
            // returned as it is.
            if ( ( FPageSize.Width == 0 ) && ( FPageSize.Height == 0 ) )
                {
                var n = prepareGraphics();
                try
                {
                    if ( !FPrinter.DefaultPageSettings.Landscape )
                        FPageSize = new System.Drawing.Size( (int)Math.Round( 1.0 * FPrinter.DefaultPageSettings.PaperSize.Width * Math.Round( FGraphics.DpiX ) / 100 ),
                                            ( int )Math.Round( 1.0 * FPrinter.DefaultPageSettings.PaperSize.Height * Math.Round( FGraphics.DpiY ) / 100 ) ) ;
                    else
                        FPageSize = new System.Drawing.Size( (int)Math.Round( 1.0 * FPrinter.DefaultPageSettings.PaperSize.Height * Math.Round( FGraphics.DpiX ) / 100 ),
                                            ((int)Math.Round( 1.0 * FPrinter.DefaultPageSettings.PaperSize.Width * Math.Round( FGraphics.DpiY ) / 100 ) ) ) ;
                }
                finally { releaseGraphics( n) ; }
             }
            return FPageSize;
        }

        /// <summary>
        /// Size of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        protected virtual void setPageSize ( Size _value )
        {
        }

        /// <summary>
        /// Size of the physical print area (not only a printable area!) in twips.
        /// </summary>
        protected virtual Size getPageSizeAsTwips ()
        {
            // One Graphics is held across the PageSize and PrinterDpi reads so they do not each
            // create and free their own. A twip is 1/1440 inch, so 4800 pixels at 600 dpi gives
            // 4800 * 1440 / 600 = 11520 twips.
            var n = prepareGraphics() ;
            try
            {
                int w, h ;
                Size result = PageSize ;
                w = result.Width ;
                h = result.Height ;
                result = new Size( (int)Math.Round( w * 1.0 * 1440 / PrinterDpiX ), (int)Math.Round( h * 1.0 * 1440 / PrinterDpiY ) ) ;
                return result ;
            }
            finally
            {
                releaseGraphics( n ) ;
            }

        }

        /// <summary>
        /// Returns print area, taking into account printer's hard margins
        /// </summary>
        protected virtual Rectangle getPrintArea ()
        {
            // The area is computed lazily, only while both width and height are still 0.
            if ( ( FPrintArea.Width == 0 ) && ( FPrintArea.Height == 0 ) )
            {
                var n = prepareGraphics() ;
                try
                {
                    computePrintArea() ;
                }
                finally
                {
                    releaseGraphics( n ) ;
                }
            }

            return FPrintArea ;
        }

        /// <summary>
        /// Returns print area, taking into account printer's hard margins
        /// </summary>
        protected virtual Rectangle getPrintAreaAsTwips ()
        {
            var n = prepareGraphics() ;
            try
            {
                Rectangle result = PrintArea ;
                // Each edge is converted separately with the dpi of its own axis. Left and width
                // use X, while top and height use Y.
                result = new Rectangle( (int)Math.Round( result.Left * 1.0 * 1440 / PrinterDpiX ), (int)Math.Round( result.Top * 1.0 * 1440 / PrinterDpiY ), (int)Math.Round( result.Width * 1.0 * 1440 / PrinterDpiX ), (int)Math.Round( result.Height * 1.0 * 1440 / PrinterDpiY ) ) ;
                return result ;
            }
            finally
            {
                releaseGraphics( n ) ;
            }
        }

        protected virtual bool getAborted ()
        {
            return false ;
        }

        protected virtual int getCopies()
        {
            int result ;
            result = FPrinter.PrinterSettings.Copies ;
            return result;

        }
        protected virtual void setCopies ( int _value )
        {
            // PrinterSettings.Copies is a short, so the value is cast down.
            FPrinter.PrinterSettings.Copies = (short)_value ;
        }

        protected virtual Boolean getLandscape()
        {
            bool result ;
            result = FPrinter.DefaultPageSettings.Landscape ;
            return result ;
        }
        protected virtual void setLandscape ( Boolean _value )
        {
            FPrinter.DefaultPageSettings.Landscape = _value ;
            initPrinter() ;
        }

        protected virtual int getPageNumber ()
        {
            int result ;
            result = FPageNumber ;
            return result ;
        }

        protected virtual void setPageNumber ( int _value )
        {
            // The value is clamped to the range 1 to 9999.
            FPageNumber = Math.Min( Math.Max( 1, _value ), 9999 ) ;
        }

        protected virtual int getPrinterIndex()
        {
            int result = 0;
            int i ;
            // Returns 0 when the current name is not among the installed printers, which looks the
            // same as selecting the first printer.
            PrinterSettings lpPrinter = FPrinter.PrinterSettings ;
            for ( i = 0 ; i <= PrinterSettings.InstalledPrinters.Count - 1 ; i++ )
            {
                if ( lpPrinter.PrinterName == PrinterSettings.InstalledPrinters[i] )
                {
                    result = i ;
                    break ;
                }
            }
            return result ;
        }

        protected virtual void setPrinterIndex ( int _value )
        {
            // An index outside the installed list selects the default printer instead. A fresh
            // PrintDocument reports the default printer's name.
            if (  ( _value >= 0 ) && ( _value <= PrinterSettings.InstalledPrinters.Count - 1 )  )
                FPrinter.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[_value] ;
            else
            {
                PrintDocument lPrinter = new PrintDocument() ;
                FPrinter.PrinterSettings.PrinterName = lPrinter.PrinterSettings.PrinterName ;
            }
            initPrinter() ;
        }

        protected virtual bool getPrinting()
        {
            bool result ;
            result = inPrinting;
            return result;

        }
        protected virtual String getTitle()
        {
            String result ;
            result = FPrinter.DocumentName ;
            return result;

        }
        protected virtual void setTitle ( String _value )
        {
            FPrinter.DocumentName = _value ;
        }

        #endregion

        #region Protecteds

        /// <summary>
        /// Internal object cleanup.
        /// </summary>
        protected override void doDestroy ()
        {
            base.doDestroy() ;
        }
        #endregion

        #region Publics
        public DRAROVEL_Printer ( System.Drawing.Printing.PrintDocument _printer  ): base()
        {
            if ( _printer != null  )
                FPrinter = _printer  ;
            else
                FPrinter = null  ;

            FCanvas = null;
            if ( FPrinter != null )
                initPrinter();

            FVirtualPrinter = false;
            FPreferBitmapOutput = false ;
            FGraphics = null ;

        }

        /// <summary>
        /// Use the graphics of the given canvas as internal graphics.
        /// </summary>
        public void AssignCanvas(
            DRAROVEL_GDI _canvas                     // source GDI object
        )
        {
         // Because FGraphics is no longer null, prepareGraphics returns false afterwards and this
         // graphics is never freed by this class.
         FGraphics = _canvas.Canvas;
        }

        public virtual void Abort ()
        {
        }

        public virtual void BeginDoc ()
        {
            // This sets the field directly and bypasses the 1 to 9999 clamp, so the first NewPage
            // after it yields page 1.
            FPageNumber = 0 ;
            inPrinting   = true ;
        }

        public virtual void EndDoc()
        {
        }

        public virtual void NewPage()
        {
            // This goes through the property, so the page number stops at 9999.
            PageNumber += 1;
        }

        /// <summary>
        /// Convert the size in twips units to the X (pixel) position on the
        /// that page.  Size may be an X or Y.
        /// </summary>
        public virtual int TwipsToX ( int _size )
        {
            int result = 0;

            // A negative size is returned negated and is not scaled by dpi.
            if ( _size < 0 )
            {
                result = -_size;
                return result;
            }

            if ( _size > 0 )
            {
                var n = prepareGraphics();
                try
                {
                    // The twip count is multiplied by the rounded dpi and then divided by 1440.
                    // For example, 720 twips at 600 dpi gives 432000 / 1440 = 300 pixels. Any
                    // positive result up to 1440 becomes 1, so a nonzero size never maps to 0
                    // pixels.
                    result = (int)(_size * Math.Round(FGraphics.DpiX));
                }
                finally { releaseGraphics(n); }
                if (result > 1440) { result = (Int32)Math.Round( 1.0 * result / 1440 ) ;}
                else               { result = 1 ;}
            }
            else
                result = 0;

            return result ;
       }

        /// <summary>
        /// Convert the size in twips units to the Y (pixel) position on the
        /// that page.  Size may be an X or Y.
        /// </summary>
        public virtual int TwipsToY ( int _size )
        {
            int result = 0;

            if ( _size < 0 )
            {
                result = -_size;
                return result;
            }

            if (_size > 0)
            {
                var n = prepareGraphics();
                try
                {
                    // Uses the same rule as TwipsToX, but on the vertical dpi.
                    result = (int)(_size * Math.Round(FGraphics.DpiY));
                }
                finally { releaseGraphics(n); }
                if ( result > 1440 ) 
                    result = (Int32)Math.Round( 1.0 * result / 1440 ) ;
                else               
                    result = 1 ;
            }
            else
                result = 0;

            return result ;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reference to internal printer.
        /// </summary>
        public System.Drawing.Printing.PrintDocument Printer
        {
            get { return FPrinter ; }
        }

        /// <summary>
        /// Is the device printer virtual
        /// </summary>
        public Boolean VirtualPrinter
        {
            get {
                return FVirtualPrinter  ;
            }
        }

        /// <summary>
        /// When set true the printer should be treaten as one that can only print
        /// with high resolution with a simple A4 bitmaps.
        /// </summary>
        public Boolean PreferBitmapOutput
        {
            get {
                return FPreferBitmapOutput  ;
            }
            set {
                FPreferBitmapOutput = value ;
            }
        }

        /// <summary>
        /// The number of pixels per logical inch along the screen width.
        /// </summary>
        public int DpiX
        {
            get {
                return getDpiX() ;
            }
        }

        /// <summary>
        /// The number of pixels per logical inch along the screen height.
        /// </summary>
        public int DpiY
        {
            get {
                return getDpiY() ;
            }
        }

        /// <summary>
        /// The number of printer pixels per logical inch along the page width.
        /// </summary>
        public int PrinterDpiX
        {
            get {
                return getPrinterDpiX() ;
            }
        }

        /// <summary>
        /// The number of printer pixels per logical inch along the page height.
        /// </summary>
        public int PrinterDpiY
        {
            get {
                return getPrinterDpiY() ;
            }
        }

        /// <summary>
        /// Width of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        public int PageWidth
        {
            get {
                return getPageWidth() ;
            }
            set {
                setPageWidth( value ) ;
            }
        }

        /// <summary>
        /// Height of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        public int PageHeight
        {
            get {
                return getPageHeight() ;
            }
            set {
                setPageHeight( value ) ;
            }
        }

        /// <summary>
        /// Size of the physical print area (not only a printable area!) in pixels.
        /// </summary>
        public Size PageSize
        {
            get {
                return getPageSize() ;
            }
            set {
                setPageSize( value );
            }
        }

        /// <summary>
        /// Returns current page size as twips.
        /// </summary>
        public Size PageSizeAsTwips
        {
            get {
                return getPageSizeAsTwips() ;
            }
        }

        /// <summary>
        /// Returns print area, taking into account printer's hard margins
        /// </summary>
        public Rectangle PrintArea
        {
            get {
                return getPrintArea() ;
            }
        }

        /// <summary>
        /// Returns print area, taking into account printer's hard margins
        /// </summary>
        public Rectangle PrintAreaAsTwips
        {
            get {
                return getPrintAreaAsTwips() ;
            }
        }

        /// <summary>
        /// Aborted or not?
        /// </summary>
        public bool Aborted
        {
            get {
                return getAborted() ;
            }
        }
        
        /// <summary>
        /// Number of copies that are printed.
        /// </summary>
        public int Copies
        {
            get {
                return getCopies() ;
            }
            set {
                setCopies( value );
            }
        }

        /// <summary>
        ///  Landscape or portrait print
        /// </summary>
        public Boolean Landscape
        {
            get {
                return getLandscape() ;
            }
            set {
                setLandscape( value );
            }
        }

        public int PageNumber
        {
            get {
                return getPageNumber() ;
            }
            set {
                setPageNumber( value ) ;
            }
        }

        /// <summary>
        /// Current printer's index according to Printer list.
        /// </summary>
        public int PrinterIndex
        {
            get {
                return getPrinterIndex();
            }
            set {
                setPrinterIndex( value );
            }
        }

        /// <summary>
        /// True if it is printing.
        /// </summary>
        public Boolean Printing
        {
            get {
                return getPrinting();
            }
        }

        public String Title
        {
            get {
                return getTitle();
            }
            set {
                setTitle( value );
            }
        }

        #endregion

    }

}
