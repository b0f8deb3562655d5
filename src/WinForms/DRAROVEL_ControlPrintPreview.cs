/*
 * Two WinForms print-preview components and a list of projection code pairs.
 * DRAROVEL_ControlPrintPreviewSimple holds a PrintDocument, a linked viewer and window settings,
 * and copies them into a preview form each time Preview is called. DRAROVEL_ControlPrintPreview is
 * a panel that asks its viewer to render one page into a metafile while a preview controller is in
 * place, then scales that image to fit the panel with a drop shadow. OnResize depends on the page
 * size stored by Preview, so layout does nothing until a page has been loaded.
 * DRAROVEL_CSMapinfoProjectionsMap fills its list with pairs of a resolved EPSG number and a
 * string.
 */
#region Using directives

using System;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;

using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;

#endregion

namespace LorlaRel.NDK.WinForms
{
  #region DRAROVEL_ControlPrintPreviewSimple

  /// <summary>
  /// Component that keeps a PrintDocument and the preview window's caption, state, position and
  /// size, and applies them to a new preview form on every Preview call.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,
              CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [ToolboxBitmap(typeof(DRAROVEL_Viewer), "Glyphs.DRAROVEL_ControlPrintPreviewSimple.icon.bmp")]
  public class DRAROVEL_ControlPrintPreviewSimple : Component
  {
    /// <summary>
    /// Created in the constructor and passed to the preview form, the print dialog and IsPrinter;
    /// released in doDestroy.
    /// </summary>
    private System.Drawing.Printing.PrintDocument document_ ;
    private DRAROVEL_Viewer viewer_ ;
    private string      text_ ;
    /// <summary>
    /// Window settings are only stored here and are copied into the form inside Preview.
    /// </summary>
    private FormWindowState wstate_ ;
    private FormStartPosition wpos_ ;
    private int wleft_    ;
    private int wtop_     ;
    private int wwidth_   ;
    private int wheight_  ;

    /// <summary>
    /// Backing delegate for the Help event; Preview attaches it to the form for the life of that
    /// form only.
    /// </summary>
    protected DRAROVEL_HelpEvent FOnHelp ;

    /// <summary>
    /// Set by doDestroy so that a repeated Dispose call does not free document_ again.
    /// </summary>
    private bool isDisposed_ ;

    private void setGisViewer( DRAROVEL_Viewer _value )
    {
      // Assigning the same viewer again changes nothing.
      if ( viewer_ == _value )
        return ;

      viewer_ = _value ;
    }
    #region Internal

    private bool isPrinter()
    {
      // True only when at least one printer is installed and this component's document reports
      // valid printer settings.
      bool result = ((System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0) &&
                     (document_.PrinterSettings.IsValid == true)
                    );
      return result ;
    }

    private void doDestroy()
    {
      isDisposed_ = true ;
      // The field goes through an object local because the ref parameter is object-typed; whatever
      // the call leaves in the local is cast back into the field.
      object obj = document_ ;
      __Global.FreeObject( ref obj ) ;
      document_ = obj as PrintDocument ;
    }

    #endregion

    #region IDisposable

    protected override void Dispose( bool _disposing )
    {
      if ( !isDisposed_ )
        doDestroy() ;

      base.Dispose( _disposing ) ;
    }

    #endregion IDisposable

    /// <summary>
    /// DRAROVEL_ControlPrintPreviewSimple constructor;
    /// </summary>
    public DRAROVEL_ControlPrintPreviewSimple() : base()
    {
      // Defaults: maximized, manual start position, 640 by 480 at 0,0.
      document_ = new PrintDocument();
      viewer_   = null;
      text_     = __Global.GIS_RS_PREVIEW_DLG;
      wstate_   = System.Windows.Forms.FormWindowState.Maximized;
      wpos_     = System.Windows.Forms.FormStartPosition.Manual;
      wleft_    = 0;
      wtop_     = 0;
      wwidth_   = 640;
      wheight_  = 480;
      isDisposed_ = false;
    }

    /// <summary>
    /// Preview a file on the screen;
    /// </summary>
    public void Preview()
    {
      using( var frm = new DRAROVEL_ControlPrintPreviewFrm() )
      {
        try
        {
          frm.Text        = text_ ;
          frm.GIS_Viewer  = viewer_ ;
          // The handlers are attached before showing and removed in the finally block, even if
          // frm.Preview throws.
          frm.Help       += FOnHelp;
          frm.Left        = wleft_; frm.Top    = wtop_;
          frm.Width       = wwidth_; frm.Height = wheight_;
          frm.StartPosition = wpos_;
          frm.WindowState   = wstate_;
          // With a manual start position, the Left and Top set above are replaced by a location
          // that centres the form on the primary screen's working area: a 1920 by 1040 area and a
          // 640 by 480 form give (640, 280).
          if (frm.StartPosition == FormStartPosition.Manual)
              frm.Location  = new Point(((Screen.PrimaryScreen.WorkingArea.Width - frm.Width) / 2),
                                        ((Screen.PrimaryScreen.WorkingArea.Height - frm.Height) / 2)); 
          frm.Preview( document_ );
        }
        finally
        {
          frm.Help -= FOnHelp;
        }
      }
    }

    /// <summary>
    /// Print a file to a printer, ask user first;
    /// </summary>
    public void Print()
    {
      // Printing goes straight to the linked viewer; document_ is not passed along.
      GIS_Viewer.Print() ;
    }

    /// <summary>
    /// Printer setup (dialog)
    /// </summary>
    public void PrinterSetup()
    {
      // The dialog edits document_'s printer settings in place; its result is ignored, so Cancel
      // leaves whatever the dialog wrote.
      using( var dlg = new System.Windows.Forms.PrintDialog() ) {
        dlg.Document = document_;
        dlg.UseEXDialog = true;
        dlg.ShowDialog();
      }
    }

    /// <summary>
    /// True if file contains printer settings.
    /// </summary>
    [Browsable(false)]
    public bool IsPrinter
    {
      get {
        return isPrinter() ;
      }
    }

    /// <summary>
    /// Gets printer object
    /// </summary>
    [Browsable(false)]
    public System.Drawing.Printing.PrintDocument Document {
      get {
        return document_ ;
      }
    }

    /// <summary>
    /// Get/Set window caption text.
    /// </summary>
    public string         Text {
      get { return text_ ;  }
      set { text_ = value;  }
    }

    /// <summary>
    /// Get/Set window state.
    /// </summary>
    public FormWindowState WindowState {
      get { return wstate_;  }
      set { wstate_ = value; }
    }
    
    /// <summary>
    /// Get/Set window start position.
    /// </summary>
    public FormStartPosition WindowPosition {
      get { return wpos_;  }
      set { wpos_ = value; }
    } 
    /// <summary>
    /// Get/Set window left postion.
    /// </summary>
    public int WindowLeft {
      get { return wleft_;  }
      set { wleft_ = value; }
    } 
    /// <summary>
    /// Get/Set window top postion.
    /// </summary>
    public int WindowTop {
      get { return wtop_;  }
      set { wtop_ = value; }
    }
    /// <summary>
    /// Get/Set window width.
    /// </summary>
    public int WindowWidth {
      get { return wwidth_;  }
      set { wwidth_ = value; }
    }
    /// <summary>
    /// Get/Set window height.
    /// </summary>
    public int WindowHeight {
      get { return wheight_;  }
      set { wheight_ = value; }
    }

    /// <summary>
    /// Get/Set linked DRAROVEL_Viewer.
    /// </summary>
    public  DRAROVEL_Viewer GIS_Viewer {
      get { return viewer_ ; }
      set { setGisViewer( value ) ; }
    }

    /// <summary>
    /// Event fire on help asked.
    /// </summary>
    public event DRAROVEL_HelpEvent Help {
      add    { FOnHelp += value ; }
      remove { FOnHelp -= value ; }
    }
  }
  #endregion

  #region DRAROVEL_ControlPrintPreview
  
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,
              CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  [ToolboxBitmap(typeof(DRAROVEL_Viewer), "Glyphs.DRAROVEL_ControlPrintPreview.icon.bmp")]
  public  partial class DRAROVEL_ControlPrintPreview : System.Windows.Forms.Panel
  {
    private DRAROVEL_Viewer      viewer_ ;
    private bool  islast_ ;
    private Panel PObjs_;
    private PictureBox PImage_;
    private Panel PShadow1_;
    private Panel PShadow2_;
    private int pw_ ;
    private int ph_ ;
    private System.Drawing.Size psize_ ;
    private System.Drawing.Rectangle parea_ ;

    private bool doResize_ ;

    /// <summary>
    /// Uses a fresh PrintDocument, so the answer reflects the default printer settings, not the
    /// document passed to Preview.
    /// </summary>
    private bool isPrinter()
    {
      using( PrintDocument printer = new PrintDocument() )
      {
        bool result = ( ( PrinterSettings.InstalledPrinters.Count > 0 ) &&
                        ( printer.PrinterSettings.IsValid == true )
                      ) ;
        return result ;
      }
    }

    /// <summary>
    /// Perform a routine when the control is resized. Needed only if did not use the call
    /// Preview() to set the control's size. Overrides the parent class's method.
    /// For description of parameters see Microsoft's documentation.
    /// </summary>
    public void ResizeEx( EventArgs _e )
    {
      // Runs the layout from outside code, for a caller that sized the control itself instead of
      // relying on Preview.
      OnResize( _e );
    }

    protected override void OnResize( EventArgs _e )
    {
      // Both checks avoid dividing by zero: psize_ stays empty until Preview has stored a page
      // size.
      if ( psize_.Width == 0 ) return ; // preview not loaded yet
      if ( psize_.Height == 0 ) return ; // preview not loaded yet

      // One scale for both axes keeps the page's aspect ratio; 26 pixels stay free for margins and
      // shadow. For a 526 by 426 panel and a 1000 by 800 page, both ratios are 0.5.
      double ratio = LorlaRel.RTL.__Global.Min( 1.0 * ( Width - 26 ) / psize_.Width,
                                                1.0 * ( Height - 26 ) / psize_.Height
                                              );

      PObjs_.Width  = (int)LorlaRel.RTL.__Global.Round( psize_.Width  * ratio ) ;
      PObjs_.Height = (int)LorlaRel.RTL.__Global.Round( psize_.Height * ratio ) ;
      // Centres the page: the example gives a 500 by 400 page panel at (13, 13).
      PObjs_.Left   = ( Width  - PObjs_.Width  ) / 2 ;
      PObjs_.Top    = ( Height - PObjs_.Height ) / 2 ;

      // The right shadow is a 5-pixel strip against the page's right edge, moved 5 down; in the
      // example it sits at (513, 18) and is 395 high.
      PShadow1_.Width  = 5 ;
      PShadow1_.Height = PObjs_.Height - 5 ;
      PShadow1_.Top    = PObjs_.Top  + 5 ;
      PShadow1_.Left   = PObjs_.Left + PObjs_.Width ;

      // The bottom shadow sits under the page, moved 5 right, and is as wide as the page.
      PShadow2_.Width  = PObjs_.Width;
      PShadow2_.Height = 5 ;
      PShadow2_.Top    = PObjs_.Top  + PObjs_.Height ;
      PShadow2_.Left   = PObjs_.Left + 5 ;

      // The image covers only the printable area, scaled by the same ratio and offset from the
      // page's corner: an area at (50, 50) sized 900 by 700 becomes 450 by 350 at (38, 38).
      PImage_.Width    = (int)LorlaRel.RTL.__Global.Round( parea_.Width  * ratio ) ;
      PImage_.Height   = (int)LorlaRel.RTL.__Global.Round( parea_.Height * ratio ) ;
      PImage_.Left     = (int)( PObjs_.Left + LorlaRel.RTL.__Global.Round( parea_.Left * ratio ) ) ;
      PImage_.Top      = (int)( PObjs_.Top  + LorlaRel.RTL.__Global.Round( parea_.Top  * ratio ) ) ;
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs _e)
    {
      // When doResize_ is set, layout runs once before painting and the flag is cleared, so later
      // paints skip it.
      if ( doResize_ ) {
        OnResize( _e );
        doResize_ = false ;
      }

      base.OnPaint( _e );
    }

    /// <summary>
    /// Method used to preview file on a panel;
    /// </summary>
    /// <param name="_printer">(System.Drawing.Printing.PrintDocument).</param>
    /// <param name="_pagenumber">(int) which page to preview.</param>
    /// <returns>Result.</returns>
    public virtual string Preview( PrintDocument _printer, int _pagenumber )
    {
      // Returns null without rendering when no viewer is linked or the page number is below 1;
      // otherwise returns the page title.
      string result = null ;

      if ( viewer_ == null )
        return result ;

      if ( _pagenumber < 1 )
        return result ;

      PrintDocument printer = _printer ;
      PreviewPrintController controller = new PreviewPrintController() ;
      PrintController old_controller = printer.PrintController ;
      // A preview controller stands in for the document's own controller while rendering; the
      // finally block restores the old one even if rendering fails.
      printer.PrintController = controller ;
      try {
        using( var p = new DRAROVEL_PrinterPreview( printer ) ) {
          // The page metrics are kept in fields because OnResize later scales the panels from
          // psize_ and parea_.
          pw_    = p.PageWidth   ;
          ph_    = p.PageHeight  ;
          psize_ = p.PageSize    ;
          parea_ = p.PrintArea   ;

          p.PageNumber = _pagenumber ;
          // The viewer's tile size is raised to the larger page dimension for this render and
          // restored in finally, so the caller's value survives an exception.
          int tsize = viewer_.PrinterTileSize ;
          try {
            viewer_.PrinterTileSize = LorlaRel.RTL.__Global.Max( pw_, ph_ ) ;
            viewer_.Print( p ) ;
          }
          finally {
            viewer_.PrinterTileSize = tsize ;
          }
          result = p.Title ;
          // The page counts as the last one when the preview object reports page number 9999 after
          // rendering, or when the viewer is empty.
          if ( p.PageNumber == 9999 || viewer_.IsEmpty )
            islast_ = true ;
          else
            islast_ = false ;

          // PostCanvas runs before the metafile is read; the picture box gets a clone, not the
          // metafile owned by p, which is disposed when the using block ends.
          p.Metafile.PostCanvas() ;
          PImage_.Image = p.Metafile.Metafile.Clone() as Metafile ;
        }
      }
      finally {
        printer.PrintController = old_controller ;
      }

      // Re-runs the layout so the new page size and print area take effect at once.
      this.OnResize( new EventArgs() ) ;

      return result ;
    }

    /// <summary>
    /// Print to a printer;
    /// </summary>
    public  void  Print()
    {
      if ( viewer_ == null )
        return ;

      viewer_.Print() ;
    }

    /// <summary>
    /// True if last page;
    /// </summary>
    [Browsable(false)]
    public bool IsLastPage
    {
      get { return islast_ ; }
    }

    /// <summary>
    /// True if file contain printer settings;
    /// </summary>
    [Browsable(false)]
    public bool IsPrinter
    {
      get {
        return isPrinter() ;
      }
    }

    public  DRAROVEL_Viewer GIS_Viewer
    {
      get { return viewer_ ; }
      set { viewer_ = value ; }
    }
  }
  #endregion DRAROVEL_ControlPrintPreview
}

namespace LorlaRel.NDK
{
  #region DRAROVEL_CSMapinfoProjectionsMap
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,
              CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  public class DRAROVEL_CSMapinfoProjectionsMap : DRAROVEL_CSAbstractList
  {
    /// <summary>
    /// Fills the list in call order with pairs of a looked-up EPSG number and a string; some first
    /// values and some strings occur in more than one pair.
    /// </summary>
    public override void Init()
    {
      Add( __Global._t( projectionEpsg( 810012 ), "EPSG:21781" ) ) ;
      Add( __Global._t( projectionEpsg( 9802   ), "EPSG:29902" ) ) ;
      Add( __Global._t( projectionEpsg( 9820   ), "EPSG:27493" ) ) ;
      Add( __Global._t( projectionEpsg( 810003 ), "EPSG:21500" ) ) ;
      Add( __Global._t( projectionEpsg( 810024 ), "EPSG:28992" ) ) ;
      Add( __Global._t( projectionEpsg( 810044 ), "EPSG:23031" ) ) ;
      Add( __Global._t( projectionEpsg( 9807   ), "EPSG:27500" ) ) ;
      Add( __Global._t( projectionEpsg( 9822   ), "EPSG:21897" ) ) ;
      Add( __Global._t( projectionEpsg( 9804   ), "EPSG:21896" ) ) ;
      Add( __Global._t( projectionEpsg( 810034 ), "EPSG:27700" ) ) ;
      Add( __Global._t( projectionEpsg( 810060 ), "EPSG:31028" ) ) ;
      Add( __Global._t( projectionEpsg( 810040 ), "EPSG:31029" ) ) ;
      Add( __Global._t( projectionEpsg( 810021 ), "EPSG:23032" ) ) ;
      Add( __Global._t( projectionEpsg( 810026 ), "EPSG:27391" ) ) ;
      Add( __Global._t( projectionEpsg( 810025 ), "EPSG:27392" ) ) ;
      Add( __Global._t( projectionEpsg( 810088 ), "EPSG:27570" ) ) ;
      Add( __Global._t( projectionEpsg( 9811   ), "EPSG:5243"  ) ) ;
      Add( __Global._t( projectionEpsg( 9803   ), "EPSG:23031" ) ) ;
      Add( __Global._t( projectionEpsg( 810054 ), "EPSG:23031" ) ) ;
      Add( __Global._t( projectionEpsg( 9807   ), "EPSG:23031" ) ) ;
      Add( __Global._t( projectionEpsg( 9807   ), "EPSG:23031" ) ) ;
      Add( __Global._t( projectionEpsg( 9807   ), "EPSG:25830" ) ) ;
      Add( __Global._t( projectionEpsg( 9807   ), "EPSG:3326"  ) ) ;
      Add( __Global._t( projectionEpsg( 9814   ), "EPSG:32631" ) ) ;
      Add( __Global._t( projectionEpsg( 810033 ), "EPSG:32719" ) ) ;
      Add( __Global._t( projectionEpsg( 9818   ), "EPSG:23031" ) ) ;
      Add( __Global._t( projectionEpsg( 810003 ), "EPSG:31467" ) ) ;
      Add( __Global._t( projectionEpsg( 9820   ), "EPSG:23031" ) ) ;
      Add( __Global._t( projectionEpsg( 9806   ), "" ) ) ;
      Add( __Global._t( projectionEpsg( 810057 ), "" ) ) ;
      Add( __Global._t( projectionEpsg( 9819   ), "" ) ) ;
      Add( __Global._t( projectionEpsg( 1028   ), "" ) ) ;
      Add( __Global._t( projectionEpsg( 9807   ), "" ) ) ;
    }

    /// <summary>
    /// Looks up the projection in the global projection list by the given code and returns that
    /// projection's own EPSG property rather than the argument.
    /// </summary>
    private int projectionEpsg( int _code )
    {
      DRAROVEL_CSProjAbstract proj = __Global.CSProjList().ByEPSG( _code ) ;
      return proj.EPSG ;
    }
  }
  #endregion DRAROVEL_CSMapinfoProjectionsMap
}
