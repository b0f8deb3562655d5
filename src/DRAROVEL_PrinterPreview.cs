/*
 * Acts as a virtual printer that draws each page into a metafile instead of sending it to a
 * device. When a PrintDocument is attached (FPrinter), page geometry comes from the base class and
 * is rescaled from printer DPI to FPixelsPerInch. Without one, it uses a fixed 8.5 x 11 inch page
 * that follows FLandscape. BeginDoc resets the flags and calls NewPage, and each NewPage replaces
 * the metafile with an empty one sized to the print area. Metafile therefore only ever exposes the
 * current page.
 */
using System.Drawing;
using System.Drawing.Printing;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    internal class DRAROVEL_PrinterPreview : DRAROVEL_Printer
    {
        #region vars

        /// <summary>
        /// Holds only the current page; NewPage and BeginDoc free it, and doDestroy frees it at the
        /// end.
        /// </summary>
        protected DRAROVEL_Metafile   FMetafile  ;
        /// <summary>
        /// Resolution used for every size this class reports, for both X and Y.
        /// </summary>
        protected int             FPixelsPerInch ;
        /// <summary>
        /// Orientation used only when no PrintDocument is attached; otherwise the base class holds
        /// it.
        /// </summary>
        protected bool            FLandscape ;
        protected bool            FAborted ;
        protected bool            FPrinting ;
        protected string          FTitle ;

        #endregion //vars

        #region mandatory properties implementation

        /// <inheritdoc/>
        protected override int getDpiX()
        {
            return FPixelsPerInch;
        }

        /// <inheritdoc/>
        protected override int getDpiY()
        {
            return FPixelsPerInch;
        }

        /// <inheritdoc/>
        protected override int getPageHeight()
        {
            int Result ;

            if( FPrinter != null )
                Result = ( base.getPageHeight() * FPixelsPerInch ) / PrinterDpiY ;
            else
            {
                if( !Landscape )
                    Result = (int)LorlaRel.RTL.__Global.Round( 11  * FPixelsPerInch - 20 ) ;
                else
                    Result = (int)LorlaRel.RTL.__Global.Round( 8.5 * FPixelsPerInch - 20 ) ;
            }

            return Result ;
        }

        /// <inheritdoc/>
        protected override int getPageWidth()
        {
            int Result ;

            if( FPrinter != null )
                Result = ( base.getPageWidth() * FPixelsPerInch ) / PrinterDpiX ;
            else
            {
                if( !Landscape )
                    Result = (int)LorlaRel.RTL.__Global.Round( 8.5 * FPixelsPerInch - 20 ) ;
                else
                    Result = (int)LorlaRel.RTL.__Global.Round( 11  * FPixelsPerInch - 20 ) ;
            }
            return Result ;
        }

        /// <inheritdoc/>
        protected override System.Drawing.Size getPageSize()
        {
            Size Result ;

            if( FPrinter != null )
            {
                Result = base.getPageSize() ;
                Result = new Size( Result.Width  * FPixelsPerInch / PrinterDpiX,
                                   Result.Height * FPixelsPerInch / PrinterDpiY
                                  );
            }
            else
            {
                if( !Landscape )
                    Result = new Size( (int)LorlaRel.RTL.__Global.Round( 8.5 * FPixelsPerInch      ),
                                       (int)LorlaRel.RTL.__Global.Round( 11  * FPixelsPerInch      )
                                     ) ;
                else
                    Result = new Size( (int)LorlaRel.RTL.__Global.Round( 11  * FPixelsPerInch      ),
                                       (int)LorlaRel.RTL.__Global.Round( 8.5 * FPixelsPerInch      )
                                     ) ;
            }

            return Result;
        }


        /// <inheritdoc/>
        protected override System.Drawing.Rectangle getPrintArea()
        {
            Rectangle Result ;
            DRAROVEL_PrinterPreview oThis ;

            oThis = this ;

            if( FPrinter != null )
            {
                Result = base.getPrintArea() ;
                // Each edge is scaled separately, so truncation can shift the rectangle by up to
                // one pixel per edge.
                Result = __Global.MakeRect( Result.Left   * FPixelsPerInch / oThis.PrinterDpiX,
                                            Result.Top    * FPixelsPerInch / oThis.PrinterDpiY,
                                            Result.Right  * FPixelsPerInch / oThis.PrinterDpiX,
                                            Result.Bottom * FPixelsPerInch / oThis.PrinterDpiY
                                          ) ;
            }
            else
                Result = __Global.MakeRect( 10, 10, oThis.PageSize.Width - 20, oThis.PageSize.Height - 20 ) ;

            return Result;
        }

        /// <inheritdoc/>
        protected override bool getAborted()
        {
            bool Result ;

            Result = FAborted ;

            return Result;
        }

        /// <inheritdoc/>
        protected override int getCopies()
        {
            int Result ;

            if( FPrinter != null )
                Result = base.getCopies() ;
            else
                Result = 1;

            return Result ;
        }

        /// <inheritdoc/>
        protected override void setCopies( int _value )
        {
            if( FPrinter != null )
                base.setCopies( _value ) ;
        }

        /// <inheritdoc/>
        protected override bool getLandscape()
        {
            bool Result ;

            if( FPrinter != null )
                Result = base.getLandscape() ;
            else
                Result = FLandscape ;

            return Result ;
        }

        /// <inheritdoc/>
        protected override void setLandscape( bool _value )
        {
            if( FPrinter != null )
                base.setLandscape( _value ) ;
            else
                FLandscape = _value ;
        }

        /// <inheritdoc/>
        protected override int getPrinterIndex()
        {
            int Result ;

            if( FPrinter != null )
               Result = base.getPrinterIndex() ;
            else
               Result = -1 ;

            return Result ;
        }

        /// <inheritdoc/>
        protected override bool getPrinting()
        {
            bool Result ;

            Result = FPrinting ;

            return Result ;
        }

        /// <inheritdoc/>
        protected override string getTitle()
        {
            string Result ;

            if( FPrinter != null )
                Result = base.getTitle() ;
            else
                Result = FTitle ;

            return Result ;
        }

        /// <inheritdoc/>
        protected override void setTitle( string _value )
        {
            if( FPrinter != null )
              base.setTitle( _value ) ;
            else
                FTitle = _value ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // A ref argument needs an exact type match, so the field goes through an object local
            // and is cast back from whatever FreeObject leaves there.
            object obj = FMetafile ;
            __Global.FreeObject( ref obj ) ;
            FMetafile = obj as DRAROVEL_Metafile ;

            base.doDestroy();
        }


        #endregion // mandatory properties implementation

        #region constructors

        public DRAROVEL_PrinterPreview( System.Drawing.Printing.PrintDocument _printer )
                              : base(_printer)
        {
            // Marks this printer as virtual for the base class.
            FVirtualPrinter  = true ;
            // Takes the initial orientation from the document's default page settings, or portrait
            // when no document is given.
            FLandscape       = _printer != null && _printer.DefaultPageSettings.Landscape ;
            FAborted         = false ;
            FPrinting        = false ;
            FTitle           = ""    ;
            // All preview coordinates use 96 pixels per inch, whatever the printer resolution.
            FPixelsPerInch   = 96    ;

        }
        #endregion

        #region  methods
        #region mandatory methods implementation
        /// <inheritdoc/>
        public override void Abort()
        {
            // The flag is set before EndDoc so that Aborted stays true after Printing has turned
            // false.
            FAborted = true ;
            EndDoc() ;
        }

        /// <inheritdoc/>
        public override void BeginDoc()
        {
            // The base call runs first so that the flags and metafile reset here are not
            // overwritten by it.
            base.BeginDoc() ;
            FAborted = false ;
            FPrinting = true ;
            object obj = FMetafile ;
            __Global.FreeObject( ref obj ) ;
            FMetafile = obj as DRAROVEL_Metafile ;
            // Starts the first page, so a metafile exists as soon as BeginDoc returns.
            NewPage() ;
        }

        /// <inheritdoc/>
        public override void EndDoc()
        {
            // Leaves the last page's metafile in place so that it can still be read through
            // Metafile.
            FPrinting = false ;
        }

        /// <inheritdoc/>
        public override void NewPage()
        {
            // The page number is incremented before the new page exists, so it always counts the
            // page now being drawn.
            FPageNumber++ ;
            Rectangle Rect ;
            object obj = FMetafile ;
            __Global.FreeObject( ref obj ) ;
            FMetafile = obj as DRAROVEL_Metafile ;
            // The previous page's metafile is freed and replaced, so callers must take the
            // Metafile before calling NewPage again.
            FMetafile = new DRAROVEL_Metafile() ;
            Rect = getPrintArea();
            // The metafile size is the print area's extent, not the full page size.
            FMetafile.Width  = Rect.Right  - Rect.Left ;
            FMetafile.Height = Rect.Bottom - Rect.Top ;
        }

        #endregion
        #endregion

        #region properties

        /// <summary>
        /// Get assigned metafile.
        /// </summary>
        public DRAROVEL_Metafile Metafile
        {
            get {
                return FMetafile ;
            }
        }

        #endregion //properties

    }
}
