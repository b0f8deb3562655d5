/*
 * Renders a print template into a PDF document with PDFsharp by implementing the drawing hooks of
 * DRAROVEL_TemplatePrint. Layout is handled in device units at viDpi, and each draw hook converts
 * its rectangle to PDF points through RectFromRect before drawing on viGraphics. Boxes, frames and
 * text become PDF vector content, while the map, legend, scale bar, north arrow and picture files
 * are first drawn into a GDI+ bitmap, encoded as PNG and placed as an image. init_page adds a page
 * and creates viGraphics, so it must run before any draw call; Print saves the document after the
 * viewer is freed.
 */
using System;
using System.Drawing;

namespace LorlaRel.NDK
{
  #region DRAROVEL_TemplatePrintPdfSharp

  /// <summary>
  /// <para>
  ///  Prints current view to file in PDF format using areas from provided template file.
  /// </para>
  /// </summary>

  [System.Runtime.InteropServices.StructLayout(
    System.Runtime.InteropServices.LayoutKind.Auto,
    CharSet = System.Runtime.InteropServices.CharSet.Auto
  )]
  public class DRAROVEL_TemplatePrintPdfSharp : DRAROVEL_TemplatePrint
  {
    /// <summary>
    /// Output document created once in the constructor; each init_page appends a page to it, and
    /// Print saves every page it holds.
    /// </summary>
    private PdfSharp.Pdf.PdfDocument viDocument ;
    /// <summary>
    /// Drawing surface of the most recently added page; null until init_page runs.
    /// </summary>
    private PdfSharp.Drawing.XGraphics viGraphics ;
    /// <summary>
    /// Device resolution, set to 600 in the constructor; it scales between device units and the
    /// 72-per-inch PDF points.
    /// </summary>
    private float viDpi ;
    /// <summary>
    /// Page area in device units starting at the origin, set by init_page and returned as page size
    /// and print area.
    /// </summary>
    private System.Drawing.Rectangle viRect;

    /// <summary>
    /// Points to device units, rounded: 595 points at 600 dpi gives 595 * 600 / 72 = 4958.33, so
    /// 4958.
    /// </summary>
    private int sizeInDpi( double _value ) {
      return (Int32)(LorlaRel.RTL.__Global.Round( _value * viDpi / 72.0 )) ;
    }

    /// <summary>
    /// Device units to points without rounding: 4958 at 600 dpi gives 594.96, so a round trip
    /// through sizeInDpi can move a value by a fraction of a point.
    /// </summary>
    private double dpiInSize( int _value ) {
      return _value * 72.0 / viDpi ;
    }

    // PDFsharp 6 (its core build, served here) takes its own rectangle type and makes an image
    // from a stream, not from a GDI+ image.
    private static PdfSharp.Drawing.XRect xRect( System.Drawing.RectangleF _r ) {
      return new PdfSharp.Drawing.XRect( _r.X, _r.Y, _r.Width, _r.Height ) ;
    }
    /// <summary>
    /// Encodes the GDI+ image as PNG into memory and rewinds the stream to its start so XImage
    /// reads the whole encoding.
    /// </summary>
    private static PdfSharp.Drawing.XImage fromGdiPlusImage( System.Drawing.Image _img ) {
      System.IO.MemoryStream ms = new System.IO.MemoryStream() ;
      _img.Save( ms, System.Drawing.Imaging.ImageFormat.Png ) ;
      ms.Position = 0 ;
      return PdfSharp.Drawing.XImage.FromStream( ms ) ;
    }

    /// <summary>
    /// Converts each coordinate separately with dpiInSize; at 600 dpi, (600, 1200, 300, 150)
    /// becomes (72, 144, 36, 18) points.
    /// </summary>
    private System.Drawing.RectangleF RectFromRect( System.Drawing.Rectangle _rect ) {
      System.Drawing.RectangleF rect = new System.Drawing.RectangleF(
        (Single)dpiInSize( _rect.Location.X ),
        (Single)dpiInSize( _rect.Location.Y ),
        (Single)dpiInSize( _rect.Width ),
        (Single)dpiInSize( _rect.Height )
      );
      return rect ;
    }

    protected override bool init_page()
    {
      // Adds a new page and binds the graphics to it, so later draw calls land on this page.
      viGraphics = PdfSharp.Drawing.XGraphics.FromPdfPage( viDocument.AddPage() );
      // The page size comes back in points and is stored in device units so layout works at viDpi.
      viRect = new System.Drawing.Rectangle(
        0, 0,
        sizeInDpi( viGraphics.PageSize.Width ),
        sizeInDpi( viGraphics.PageSize.Height )
      );

      return true ;
    }

    protected override Int32 get_dpi()
    {
      // Integer resolution reported to the base class; 600.0 rounds to 600.
      return (Int32)LorlaRel.RTL.__Global.Round(viDpi) ;
    }

    protected override Int32 get_pageWidth()
    {
      return viRect.Width ;
    }

    protected override Int32 get_pageHeight()
    {
      return viRect.Height ;
    }

    protected override System.Drawing.Rectangle get_printArea()
    {
      return viRect ;
    }

    protected override void draw_box(
      DRAROVEL_GDI _gdi , System.Drawing.Rectangle _rect , Color _color
    )
    {
      // Fills the rectangle with a solid color and no outline; the alpha channel is passed
      // through.
      PdfSharp.Drawing.XColor xclr = PdfSharp.Drawing.XColor.FromArgb(
        _color.A, _color.R, _color.G, _color.B);
      PdfSharp.Drawing.XBrush xbrush = new PdfSharp.Drawing.XSolidBrush(xclr) ;
      System.Drawing.RectangleF xrect = RectFromRect(_rect) ;
      viGraphics.DrawRectangle( xbrush, xRect( xrect ) );
    }

    protected override void draw_map(
      DRAROVEL_GDI _gdi  ,
      DRAROVEL_Viewer _viewer,
      System.Drawing.Rectangle _rect,
      DRAROVEL_Extent _extent ,
      ref double _scale
    )
    {
      // With no viewer nothing is drawn and _scale keeps its incoming value.
      if( _viewer == null ) return ;
      // The bitmap has one pixel per device unit, so the map is rendered at full viDpi resolution
      // before being fitted into the points rectangle.
      System.Drawing.Bitmap _vb = new System.Drawing.Bitmap(_rect.Width, _rect.Height);
      try {
        System.Drawing.Graphics _vg = System.Drawing.Graphics.FromImage( _vb ) ;
        // The viewer draws through a GDI+ wrapper on the bitmap's device context; the finally
        // block disposes the wrapper, releases the handle and disposes the Graphics before the
        // bitmap is encoded, so the drawing is complete when it is read.
        IntPtr _vhdc = _vg.GetHdc() ;
        {
          DRAROVEL_GDI gdi = new DRAROVEL_GDIPlus( _vhdc, (Int32)(LorlaRel.RTL.__Global.Round(viDpi)) ) ;
          try {
            // The viewer renders at the bitmap origin, not at _rect's page position; placement on
            // the page happens at DrawImage. _scale is passed by ref, so whatever PrintRect writes
            // reaches the caller.
            _viewer.PrintRect( gdi, new System.Drawing.Rectangle(0,0,_vb.Width,_vb.Height), _extent, ref _scale ) ;
          }
          finally {
            gdi.Dispose();
            _vg.ReleaseHdc( _vhdc );
            _vg.Dispose();
          }
        }
        PdfSharp.Drawing.XImage xi = fromGdiPlusImage( _vb );
        try {
            // The bitmap is stretched into the points rectangle, e.g. 1200 by 600 pixels into 144
            // by 72 points.
            viGraphics.DrawImage( xi, xRect( RectFromRect(_rect) ) );
        }
        finally {
            xi.Dispose();
        }
      }
      finally{
        _vb.Dispose();
      }
    }

    protected override void draw_legend(
         DRAROVEL_GDI _gdi ,
         LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend _legend ,
         System.Drawing.Rectangle _rect ,
         double _scale
    )
    {
      // Same raster path as draw_map: the legend is rendered at device resolution into a bitmap,
      // then placed as a PNG image.
      System.Drawing.Bitmap _vb =  new System.Drawing.Bitmap(_rect.Width, _rect.Height);
      try {
        System.Drawing.Graphics _vg = System.Drawing.Graphics.FromImage( _vb ) ;
        IntPtr _vhdc = _vg.GetHdc() ;
        {
          DRAROVEL_GDI gdi = new DRAROVEL_GDIPlus( _vhdc, (Int32)(LorlaRel.RTL.__Global.Round(viDpi)) ) ;
          try {
            _legend.PrintRect( gdi, new System.Drawing.Rectangle(0,0,_vb.Width,_vb.Height), _scale ) ;
          }
          finally {
            gdi.Dispose();
            _vg.ReleaseHdc( _vhdc );
            _vg.Dispose();
          }
        }
        PdfSharp.Drawing.XImage xi = fromGdiPlusImage( _vb );
        try {
            viGraphics.DrawImage( xi, xRect( RectFromRect(_rect) ) );
        }
        finally {
            xi.Dispose();
        }
      }
      finally {
        _vb.Dispose();
      }
    }

    protected override void draw_scale(
        DRAROVEL_GDI _gdi ,
        LorlaRel.NDK.WinForms.DRAROVEL_ControlScale _cscale ,
        System.Drawing.Rectangle _rect ,
        double _scale
    )
    {
      // The scale bar is rasterized the same way, using the scale value passed in.
      System.Drawing.Bitmap _vb = new System.Drawing.Bitmap(_rect.Width, _rect.Height);
      try {
        System.Drawing.Graphics _vg = System.Drawing.Graphics.FromImage( _vb ) ;
        IntPtr _vhdc = _vg.GetHdc() ;
        {
          DRAROVEL_GDI gdi = new DRAROVEL_GDIPlus( _vhdc, (Int32)(LorlaRel.RTL.__Global.Round(viDpi)) ) ;
          try {
            _cscale.PrintRect( gdi, new System.Drawing.Rectangle(0,0,_vb.Width,_vb.Height), _scale ) ;
          }
          finally {
            gdi.Dispose();
            _vg.ReleaseHdc( _vhdc );
            _vg.Dispose();
          }
        }
        PdfSharp.Drawing.XImage xi = fromGdiPlusImage( _vb );
        try {
            viGraphics.DrawImage( xi, xRect( RectFromRect(_rect) ) );
        }
        finally {
            xi.Dispose();
        }
      }
      finally {
        _vb.Dispose();
      }
    }

    protected override void draw_northarrow(
        DRAROVEL_GDI _gdi ,
        LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow _narrow ,
        System.Drawing.Rectangle _rect
    )
    {
      // The north arrow follows the same raster path, without a scale argument.
      System.Drawing.Bitmap _vb = new System.Drawing.Bitmap(_rect.Width, _rect.Height);
      try {
        System.Drawing.Graphics _vg = System.Drawing.Graphics.FromImage( _vb ) ;
        IntPtr _vhdc = _vg.GetHdc() ;
        {
          DRAROVEL_GDI gdi = new DRAROVEL_GDIPlus( _vhdc, (Int32)(LorlaRel.RTL.__Global.Round(viDpi)) ) ;
          try {
            _narrow.PrintRect( gdi, new System.Drawing.Rectangle(0,0,_vb.Width,_vb.Height) ) ;
          }
          finally {
            gdi.Dispose();
            _vg.ReleaseHdc( _vhdc );
            _vg.Dispose();
          }
        }
        PdfSharp.Drawing.XImage xi = fromGdiPlusImage( _vb );
        try {
            viGraphics.DrawImage( xi, xRect( RectFromRect(_rect) ) );
        }
        finally {
            xi.Dispose();
        }
      }
      finally {
        _vb.Dispose();
      }
    }

    protected override void draw_graphic(
        DRAROVEL_GDI _gdi ,
        String _path ,
        System.Drawing.Rectangle _rect
    )
    {
      System.Drawing.RectangleF rect = RectFromRect(_rect) ;
      // The extension is upper-cased before comparing against the constants; an extension matched
      // by no branch draws nothing.
      String ext = LorlaRel.RTL.__Global.UpperCase( __Global.GetFileExt( _path ) ) ;
      if(
        ( ext == GIS_FILE_EXT_PNG ) ||
        ( ext == GIS_FILE_EXT_JPG ) ||
        ( ext == GIS_FILE_EXT_BMP )
      )
      { // normal image
        // Raster files are loaded, re-encoded as PNG and stretched into the rectangle, whatever
        // their own aspect ratio.
        System.Drawing.Image _vi = new System.Drawing.Bitmap( _path ) ;
        PdfSharp.Drawing.XImage xi = fromGdiPlusImage( _vi );
        try {
            viGraphics.DrawImage( xi, xRect( rect ) );
        }
        finally {
            xi.Dispose();
            _vi.Dispose();
        }
      }
      else if( ext == GIS_FILE_EXT_ICO ) {
        System.Drawing.Icon _vi = new System.Drawing.Icon( _path ) ;
        try {
        }
        finally {
          _vi.Dispose();
        }
      }
      else if(
        ( ext == GIS_FILE_EXT_WMF ) ||
        ( ext == GIS_FILE_EXT_EMF )
      ) { // metafile
        // A metafile is turned into a Bitmap at the metafile's own size, then placed like a raster
        // file.
        System.Drawing.Image _vm = new System.Drawing.Imaging.Metafile( _path ) ;
        System.Drawing.Image _vi = new System.Drawing.Bitmap( _vm ) ;
        PdfSharp.Drawing.XImage xi = fromGdiPlusImage( _vi );
        try {
            viGraphics.DrawImage( xi, xRect( rect ) );
        }
        finally {
            xi.Dispose();
            _vi.Dispose();
            _vm.Dispose();
        }
      }
    }

    protected override void draw_text(
        DRAROVEL_GDI _gdi,
        String _text,
        String _name,
        System.Drawing.FontStyle _style,
        Int32 _size,
        byte _chset,
        Color _color,
        DRAROVEL_LabelAlignment _align,
        System.Drawing.Rectangle _rect
    )
    {
      System.Drawing.RectangleF rectF = RectFromRect( _rect ) ;
      System.Drawing.PointF _vp = new System.Drawing.PointF( ) ;
      _vp.Y = rectF.Top;
      // Text color goes in as one packed ARGB value, keeping alpha.
      PdfSharp.Drawing.XColor xclr = PdfSharp.Drawing.XColor.FromArgb( _color.ToArgb() ) ;
      PdfSharp.Drawing.XBrush xbrush = new PdfSharp.Drawing.XSolidBrush( xclr ) ;
      // Each GDI+ style flag maps to the matching XFontStyleEx flag, and several can combine, e.g.
      // Bold plus Underline.
      PdfSharp.Drawing.XFontStyleEx xstyle = PdfSharp.Drawing.XFontStyleEx.Regular;
      if( (_style & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold ) {
        xstyle |= PdfSharp.Drawing.XFontStyleEx.Bold ;
      }
      if( (_style & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic ) {
        xstyle |= PdfSharp.Drawing.XFontStyleEx.Italic ;
      }
      if( (_style & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout ) {
        xstyle |= PdfSharp.Drawing.XFontStyleEx.Strikeout ;
      }
      if( (_style & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline ) {
        xstyle |= PdfSharp.Drawing.XFontStyleEx.Underline ;
      }
      PdfSharp.Drawing.XStringFormat xformat ;
      PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont(_name, (double)_size, xstyle);
      // stringFormat(6) gives horizontal Center, 2 gives Far and 0 gives Near, all with Near line
      // alignment, so text starts at the top of the box; the anchor X is set to the matching edge
      // or midpoint.
      switch( _align ) {
        case DRAROVEL_LabelAlignment.gisLabelAlignmentCenter:
          _vp.X = rectF.Left + (rectF.Right - rectF.Left) / 2 ;
          xformat = stringFormat( 6 );
          break;
        case DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify:
          _vp.X = rectF.Right;
          xformat = stringFormat( 2 );
          break;
        default: // left justify
          _vp.X = rectF.Left;
          xformat = stringFormat( 0 );
          break;
      }
      // The box is trimmed around the anchor: Near keeps the part from the anchor rightward, Far
      // keeps the part left of it, and Center shrinks one side so the anchor stays centered, e.g.
      // Left 0, Right 100, anchor 30 gives 0 to 60. The anchors chosen above sit on an edge or the
      // midpoint, so the box stays as it is up to float rounding.
      if( (xbrush != null) && (font != null) ) {
        Single L, T, R, B ;
        if( xformat.Alignment == PdfSharp.Drawing.XStringAlignment.Near ) {
          if( rectF.Left < _vp.X ) {
            L = _vp.X;
          }
          else {
            L = rectF.Left;
          }
          R = rectF.Right;
        }
        else if( xformat.Alignment == PdfSharp.Drawing.XStringAlignment.Center ) {
          if( _vp.X < (rectF.Left + rectF.Right) / 2 ) {
            L = rectF.Left;
            R = rectF.Right - 2 * ((rectF.Left + rectF.Right) / 2 - _vp.X);
          }
          else if( (rectF.Left + rectF.Right) / 2 < _vp.X ) {
            L = rectF.Left + 2 * ( _vp.X - (rectF.Left + rectF.Right) / 2);
            R = rectF.Right;
          }
          else {
            L = rectF.Left;
            R = rectF.Right;
          }
        }
        else {
          L = rectF.Left;
          if( _vp.X < rectF.Right ) {
            R = _vp.X;
          }
          else {
            R = rectF.Right;
          }
        }
        T = rectF.Top;
        B = rectF.Bottom;
        rectF = new System.Drawing.RectangleF(L, T, R - L, B - T) ;
        viGraphics.DrawString( _text, font, xbrush, xRect( rectF ), xformat );
      }
    }

    protected override void draw_frame(
        DRAROVEL_GDI _gdi ,
        Color _color ,
        Int32 _width ,
        System.Drawing.Rectangle _rect
    )
    {
      PdfSharp.Drawing.XColor xclr = PdfSharp.Drawing.XColor.FromArgb(
        _color.A, _color.R, _color.G, _color.B);
      // Pen width converts from device units to points: 6 at 600 dpi becomes 0.72 points.
      PdfSharp.Drawing.XPen xPen = new PdfSharp.Drawing.XPen( xclr, dpiInSize( _width ) );
      System.Drawing.RectangleF xrect = RectFromRect(_rect) ;
      viGraphics.DrawRectangle( xPen, xRect( xrect ) );
    }

   /// <summary>
    /// <inheritdoc cref="DRAROVEL_Disposable" />
    /// </summary>
    protected override void doDestroy()
    {
      base.doDestroy();
    }

    /// <summary>
    /// <para>
    ///  Create and initialize object.
    /// </para>
    /// </summary>
    public DRAROVEL_TemplatePrintPdfSharp()
      : base( null )
    {
      viDocument = new PdfSharp.Pdf.PdfDocument() ;
      // This resolution sets the device grid that page size, layout rectangles and raster bitmap
      // sizes all use.
      viDpi = 600.0f ;
      viGraphics = null ;
      viRect = new System.Drawing.Rectangle(0,0,0,0);
    }

    /// <summary>
    /// Print stored template.
    /// </summary>
    /// <param name="_viewer">viewer to print</param>
    /// <param name="_filename">filename to save</param>
    public void Print(
      DRAROVEL_Viewer _viewer,
      String _filename
    )
    {
      // Uses the viewer's visible extent, so _viewer must be non-null here because its property is
      // read first.
      Print( _viewer, _viewer.VisibleExtent, _filename ) ;
    }

    /// <summary>
    /// Print stored template.
    /// </summary>
    /// <param name="_viewer">viewer to print</param>
    /// <param name="_extent">current view extent</param>
    /// <param name="_filename">filename to save</param>
    public void Print(
        DRAROVEL_Viewer _viewer,
        DRAROVEL_Extent _extent,
        String _filename
    )
    {
      assignViewer( _viewer, _extent ) ;
      try {

        // Without a template, one page is made and the viewer at index 1 is drawn over the whole
        // page area with the extent from get_GIS_ViewerExtent(1); the scale starts at 0.0 and its
        // result is not used.
        if( __Global.IsStringEmpty(TemplatePath) ) {
          this.init_page();
          Double _scale = 0.0;
          this.draw_map(null, this[ 1 ], viRect, get_GIS_ViewerExtent( 1 ), ref _scale);
        }
        else {
          doPrintPageEx( this );
        }
      }
      finally
      {
        // freeViewer runs even if drawing throws; Save follows the try block, so the file is
        // written only when drawing completed.
        freeViewer();
      }
      viDocument.Save( _filename ) ;
    }

    /// <summary>
    /// Maps a bit mask to an XStringFormat: both bits of 24 give vertical Center, else bit 8 gives
    /// Far, else Near; both bits of 6 give horizontal Center, else bit 2 gives Far, else Near. So 6
    /// yields Center with Near line alignment, and 2 yields Far with Near.
    /// </summary>
    private PdfSharp.Drawing.XStringFormat stringFormat( Int32 alignment ) {
      PdfSharp.Drawing.XStringFormat result
        = new PdfSharp.Drawing.XStringFormat();
      if( (alignment & 24) == 24) {
        result.LineAlignment = PdfSharp.Drawing.XLineAlignment.Center;
      }
      else {
        if( (alignment & 8) == 8) {
          result.LineAlignment = PdfSharp.Drawing.XLineAlignment.Far;
        }
        else {
          result.LineAlignment = PdfSharp.Drawing.XLineAlignment.Near;
        }
      }
      if( (alignment & 6) == 6 ) {
        result.Alignment = PdfSharp.Drawing.XStringAlignment.Center;
      }
      else {
        if( (alignment & 2) == 2 ) {
          result.Alignment = PdfSharp.Drawing.XStringAlignment.Far;
        }
        else {
          result.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
        }
      }
      return result;
    }
  }

  #endregion DRAROVEL_TemplatePrintPdfSharp
}
