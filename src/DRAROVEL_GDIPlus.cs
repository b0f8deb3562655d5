namespace LorlaRel.NDK
{
  using System;

  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Imaging;
  using System.Drawing.Text;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;

  /// <summary>
  ///   GDI+ implementation of a DRAROVEL_Device class
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public partial class DRAROVEL_GDIPlus : DRAROVEL_GDI
  {
    /// <summary>
    ///   Structure for inside, outline buffers.
    /// </summary>
    public struct T_selectionState
    {
       /// <summary>
       ///   Whether any selection was drawn.
       /// </summary>
       public bool                            something     ;

       /// <summary>
       ///   Color of selection pen.
       /// </summary>
       public System.Drawing.Color            color         ;


       /// <summary>
       ///   Pen style.
       /// </summary>
       public DRAROVEL_PenStyle                   penStyle      ;

       /// <summary>
       ///   Pen width.
       /// </summary>
       public int                             penWidth      ;

       /// <summary>
       ///   Pen cap.
       /// </summary>
       public int                             penCap        ;

       /// <summary>
       ///   Pen join.
       /// </summary>
       public int                             penJoin       ;

       /// <summary>
       ///   Whether only outline should be drawn.
       /// </summary>
       public bool                            outlineOnly   ;

       /// <summary>
       ///   Buffer for outside
       /// </summary>
       public System.Drawing.Bitmap          bmp           ;

       /// <summary>
       ///   Buffer for inside.
       /// </summary>
       public System.Drawing.Bitmap          bmpInside     ;

       /// <summary>
       ///   Pattern bitmap.
       /// </summary>
       public System.Drawing.Bitmap          pattern       ;

       /// <summary>
       ///   Whether antialiasing mode is set.
       /// </summary>
       public bool                            antiAlias     ;
       
    }

    #region Initialization

    /// <summary>
    ///   Initialize the internal state.
    /// </summary>
    /// <param name="_ppiX">
    ///   horizontal resolution
    /// </param>
    /// <param name="_ppiY">
    ///   vertical resolution
    /// </param>
    private void InitPageResolution( int _ppiX, int _ppiY )
    {
      // Every buffer, region and cached handle reference is set to null here rather than freed, so
      // this must run before any of them holds an object; the constructors and InitDefaults call
      // it as their last step.
      FCanvasExt            = null ;
      FBitmapNative         = null ;
      FBitmapCache          = null ;
      FBitmapSelection      = null ;
      myHandle              = IntPtr.Zero ;
      FRegionSelectedFull   = null ;
      FRegionSelectedInside = null ;
      // New pen, brush and font objects are created on each call; the font is given the resolution
      // passed in, which is 96 for most constructors, the DC resolution for the HDC constructor,
      // and the Graphics DPI for the Graphics constructor.
      FPen                  = new DRAROVEL_PenPlus() ;
      FBrush                = new DRAROVEL_BrushPlus() ;
      FFont                 = new DRAROVEL_FontPlus( _ppiX, _ppiY ) ;
      RegionClip            = null ;
      RegionOut             = null ;
      RegionSelection       = null ;
      FPath                 = null ;
      FNeedToDestroyBitmap  = false ;
      FCacheLockLevel       = 0 ;
      oldMatrix             = null ;
      BitmapCanvas          = null ;
      // A factor of 1 means no font rescaling; AssignBitmapCanvas changes it when the bitmap's
      // resolution differs from the font's pixels per inch, and the release methods set it back to
      // 1.
      FAdjustFactor         = 1f ;
      FStringFormat         = null ;
      // Rebuilds FStringFormat, which was just set to null above, with flags 0 (Near horizontally
      // and vertically), so the text methods always find a format to use.
      SetTextAlign( 0 ) ;
      // 100 makes InitTransparent and FreeTransparent pick the metafile buffer; LockTransparent
      // sets another value and UnlockTransparent puts 100 back.
      FFactorA              = 100 ;
      FTransformationSet    = false ;
    }

    /// <summary>
    ///   Reset the instance to its default state.
    /// </summary>
    private void InitDefaults()
    {
      // Unlike the constructors, this sets FDiscardMapKeepScreen to true and clears the Graphics
      // through setGraphics, which first returns any cached HDC to the old Graphics.
      RectCanvas = __Global.MakeRect( 0, 0, 0, 0 );
      FBitmap    = null;
      setGraphics( null ) ;
      FMetafile  = null;
      FOwnsGraphics         = false;
      FDiscardMapKeepScreen = true;
      InitPageResolution( 96, 96 );
    }

    /// <summary>
    ///   Release the cached device context.
    /// </summary>
    private void ReleaseDeviceContext()
    {
      // Zero means no HDC is held; otherwise it goes back to the Graphics that produced it and the
      // cache is cleared, so the next Handle read takes a fresh one.
      if ( ( FGraphics != null ) && ( myHandle != IntPtr.Zero ) )
      {
        FGraphics.ReleaseHdc( myHandle );
        myHandle = IntPtr.Zero;
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    ///   Create an instance.
    /// </summary>
    public DRAROVEL_GDIPlus()
        :base()
    {
      // Leaves the device with no target: Graphics stays null until AssignCanvas, a buffer Init
      // method or the ghost-device methods provide one.
      RectCanvas = __Global.MakeRect( 0, 0, 0, 0);
      Graphics = null;
      FBitmap    = null;
      FMetafile  = null;
      FOwnsGraphics   = false  ;
      FDiscardMapKeepScreen = false;

      // 96 pixels per inch on both axes is the resolution used when no device resolution is known.
      InitPageResolution (96,96);
    }

    /// <summary>
    ///   Create an instance drawing on a bitmap.
    /// </summary>
    /// <param name="_bitmap">
    ///   target bitmap, owned by the caller; null gives a device with no target (as the
    ///   constructor without parameters), for example a ghost device sized later by
    ///   SetGhostFormat
    /// </param>
    public DRAROVEL_GDIPlus( System.Drawing.Bitmap _bitmap )
        : base()
    {
      RectCanvas = __Global.MakeRect( 0, 0, 0, 0);
      Graphics = null;
      FBitmap    = null;
      FMetafile  = null;
      FOwnsGraphics   = false  ;
      FDiscardMapKeepScreen = false;

      if ( _bitmap != null )
      {
        // The bitmap stays the caller's; only the Graphics made on it belongs to the device.
        FBitmap = _bitmap;
        // The bitmap reference is also kept in FNativeBitmap, a field outside this class.
        FNativeBitmap = _bitmap;
        // The Graphics made here belongs to the device, so FOwnsGraphics is set and doDestroy
        // frees it; the bitmap itself is not freed by doDestroy.
        setGraphics( System.Drawing.Graphics.FromImage( _bitmap ) );
        FOwnsGraphics = true;
        // The canvas spans the whole bitmap, so getClipRect falls back to the bitmap size when the
        // clip box is all zero.
        RectCanvas = __Global.MakeRect( 0, 0, _bitmap.Width, _bitmap.Height );
      }

      InitPageResolution (96,96);
    }

    /// <summary>
    ///   Create an instance drawing on a device context (a printer page or a window of another
    ///   program).
    /// </summary>
    /// <param name="_dc">
    ///   handle of the device context, owned by the caller
    /// </param>
    /// <param name="_dpi">
    ///   resolution of the device context
    /// </param>
    public DRAROVEL_GDIPlus( IntPtr _dc, int _dpi )
        : base()
    {
      RectCanvas = __Global.MakeRect( 0, 0, 0, 0);
      FBitmap    = null;
      FMetafile  = null;
      FDiscardMapKeepScreen = false;

      // FromHdc wraps the caller's device context; only the Graphics object is owned and freed in
      // doDestroy, the DC stays the caller's.
      setGraphics( System.Drawing.Graphics.FromHdc( _dc ) );
      FOwnsGraphics = true;
      // VisibleClipBounds is a float rectangle; Ceiling rounds each value up to the next integer,
      // e.g. a height of 599.2 becomes 600, so the canvas covers every visible pixel.
      RectCanvas = System.Drawing.Rectangle.Ceiling( Graphics.VisibleClipBounds );

      // The DC resolution is used for both axes of the font.
      InitPageResolution( _dpi, _dpi );
    }

    /// <summary>
    ///   Create an instance.
    /// </summary>
    /// <param name="_graphics">
    ///   initial graphics
    /// </param>
    /// <param name="_clipRect">
    ///   initial cliping rectangle
    /// </param>
    public DRAROVEL_GDIPlus( System.Drawing.Graphics _graphics, System.Drawing.Rectangle _clipRect )
        : base()
    {
      RectCanvas = __Global.MakeRect( 0, 0, 0, 0);
      // The Graphics stays the caller's (FOwnsGraphics false below): its clip is replaced by
      // _clipRect, which also becomes the canvas rectangle.
      setGraphics( _graphics ) ;
      RectCanvas = _clipRect ;
      Graphics.SetClip( _clipRect );

      FBitmap  = null;
      FMetafile  = null;
      FOwnsGraphics   = false  ;
      FDiscardMapKeepScreen = false;

      // The font resolution is taken from the Graphics itself, rounded to whole pixels per inch,
      // e.g. DpiX 120 gives 120.
      InitPageResolution( (int)LorlaRel.RTL.__Global.Round( Graphics.DpiX ),(int)LorlaRel.RTL.__Global.Round( Graphics.DpiY ) );
    }

    /// <summary>
    ///   Create assigned instance.
    /// </summary>
    /// <param name="_graphics">
    ///   initial graphics
    /// </param>
    /// <param name="_metafile">
    ///   metafile object to be painted.
    /// </param>
    public DRAROVEL_GDIPlus(
        System.Drawing.Graphics _graphics,
        DRAROVEL_Metafile _metafile
        )
        : this( _metafile )
    {
        // this(_metafile) has already copied the metafile and its canvas; this constructor reads
        // _metafile.Metafile, so _metafile must not be null here, and when it has no metafile yet
        // Init creates one against _graphics and the fields are taken again.
        if ( _metafile.Metafile == null )
        {
            _metafile.Init( _graphics );
            FMetafile = _metafile.Metafile;
            setCanvas( _metafile.Canvas ) ;
        }
    }

    /// <summary>
    ///   Create assigned instance.
    /// </summary>
    /// <param name="_metafile">
    ///   metafile object to be painted.
    /// </param>
    public DRAROVEL_GDIPlus(
        DRAROVEL_Metafile _metafile
        ) : base()
    {
      RectCanvas = __Global.MakeRect( 0, 0, 0, 0);
      Graphics = null ;
      FBitmap    = null;
      FMetafile  = null;
      FOwnsGraphics   = false  ;
      FDiscardMapKeepScreen = false;

      InitPageResolution(96,96);
      // A null metafile leaves a device with no target, as the constructor without parameters
      // does.
      if ( _metafile != null )
      {
          FMetafile = _metafile.Metafile;
          setCanvas( _metafile.Canvas ) ;
      }
    }
    #endregion

    #region Property access

    /// <inheritdoc/>
    protected internal override bool getAssignedGraphics()
    {
      // Delegates to getAssignedCanvasEx, so any target (metafile, bitmap or Graphics) counts.
      return getAssignedCanvasEx();
    }

    /// <inheritdoc/>
    protected internal override bool getAssignedCanvas()
    {
      // True only for a device drawing straight on a Graphics: a set metafile or bitmap gives
      // false even when a Graphics exists on it.
      bool _result;
      if ( FMetafile != null )
        _result = false;
      else if ( FBitmap != null )
        _result = false;
      else
        _result = FGraphics != null;
      return _result;
    }

    /// <inheritdoc/>
    protected internal override bool getAssignedCanvasEx()
    {
      // True when any target exists: a metafile or a bitmap is enough, otherwise a non-null
      // Graphics.
      bool _result;
      if ( FMetafile != null )
        _result = true;
      else if ( FBitmap != null )
        _result = true;
      else
        _result = FGraphics != null;
      return _result;
    }

    /// <inheritdoc/>
    protected internal override System.Drawing.Graphics getCanvas()
    {
      // Goes through getGraphics, so reading the canvas also returns any cached HDC.
      return getGraphics() ;
    }

    /// <inheritdoc/>
    protected internal override void setCanvas( System.Drawing.Graphics _value )
    {
      setGraphics( _value ) ;
    }

    /// <summary>
    ///   Get the current graphics; releases the cached device context.
    /// </summary>
    /// <returns>
    ///   graphics
    /// </returns>
    protected internal System.Drawing.Graphics getGraphics()
    {
      // Returning the HDC here is what lets every read of the Graphics property be followed by
      // GDI+ drawing; a handle taken earlier through getHandle is no longer valid afterwards and
      // the next Handle read takes a new one.
      if ( ( FGraphics != null ) && ( myHandle != IntPtr.Zero ) )
        FGraphics.ReleaseHdc( myHandle );
      myHandle = IntPtr.Zero;
      return FGraphics;
    }

    /// <summary>
    ///   Set the current graphics; releases the cached device context.
    /// </summary>
    /// <param name="_value">
    ///   new graphics
    /// </param>
    protected internal void setGraphics( System.Drawing.Graphics _value )
    {
      // The HDC must go back to the Graphics that produced it, so this happens before FGraphics is
      // replaced.
      if ( ( FGraphics != null ) && ( myHandle != IntPtr.Zero ) )
        FGraphics.ReleaseHdc( myHandle );
      myHandle = IntPtr.Zero;
      // The previous Graphics is only dropped, not freed; the buffer methods free it themselves
      // before calling this.
      FGraphics = _value;
    }

    /// <inheritdoc/>
    protected internal override IntPtr getHandle()
    {
      // The HDC is taken once and cached until getGraphics, setGraphics or ReleaseHandles returns
      // it; FGraphics must be set, and while the handle is out the Graphics cannot be used for
      // GDI+ drawing.
      if ( myHandle == IntPtr.Zero )
        myHandle = FGraphics.GetHdc();
      return myHandle;
    }

    /// <inheritdoc/>
    protected internal override System.Drawing.Rectangle getClipRect()
    {
      System.Drawing.Rectangle _result;
      if ( Graphics != null )
      {
        // A clip box with all four edges at zero is read as no clip and RectCanvas is used
        // instead; any other box is returned as it is, e.g. a Graphics clipped to 10,10,200,100
        // gives that rectangle.
        System.Drawing.Rectangle _rect = System.Drawing.Rectangle.Ceiling( Graphics.ClipBounds );
        if ( _rect.Left == 0 && _rect.Right == 0 && _rect.Top == 0 && _rect.Bottom == 0 )
          _result = RectCanvas;
        else
          _result = _rect;
      }
      else
        _result = RectCanvas;
      // Without a Graphics the canvas rectangle is the result, e.g. the bitmap size set by the
      // bitmap constructor.
      return _result;
    }

    /// <summary>
    ///   Get the current metafile.
    /// </summary>
    /// <returns>
    ///   metafile
    /// </returns>
    protected internal System.Drawing.Imaging.Metafile getMetafile()
    {
      return FMetafile;
    }

    /// <inheritdoc/>
    protected internal override DRAROVEL_Pen getPen()
    {
      return FPen;
    }

    /// <inheritdoc/>
    protected internal override DRAROVEL_Brush getBrush()
    {
      return FBrush;
    }

    /// <inheritdoc/>
    protected internal override DRAROVEL_Font getFont()
    {
      return FFont;
    }

    /// <inheritdoc/>
    protected internal override int getWidth()
    {
      // The width of the effective clip, not of the bitmap; see getClipRect for the fallback to
      // RectCanvas.
      System.Drawing.Rectangle _rect = ClipRect;
      return _rect.Width;
    }

    /// <inheritdoc/>
    protected internal override int getHeight()
    {
      System.Drawing.Rectangle _rect = ClipRect;
      return _rect.Height;
    }

    /// <inheritdoc/>
    protected internal override int getBitmapWidth()
    {
      // FBitmap must be set; reading the width of a device without a bitmap throws a
      // NullReferenceException.
      return FBitmap.Width;
    }

    /// <inheritdoc/>
    protected internal override void setBitmapWidth( int _width )
    {
      // An equal width does nothing. Otherwise the Bitmap(Image, int, int) constructor builds a
      // stretched copy at the new width and the old height, before the old bitmap is freed, so the
      // copy is taken from live pixels.
      if ( FBitmap.Width != _width )
      {
        System.Drawing.Bitmap _bmp = new System.Drawing.Bitmap( FBitmap, _width, FBitmap.Height );
        object _obj = FBitmap;
        // FreeObject takes the reference by ref and the result is written back to FBitmap, which
        // the new bitmap then replaces.
        __Global.FreeObject(ref _obj);
        FBitmap = (System.Drawing.Bitmap)_obj;
        FBitmap = _bmp;
      }
    }

    /// <inheritdoc/>
    protected internal override int getBitmapHeight()
    {
      return FBitmap.Height;
    }

    /// <inheritdoc/>
    protected internal override void setBitmapHeight( int _height )
    {
      // Same as setBitmapWidth for the height: stretched copy first, old bitmap freed after.
      if ( FBitmap.Height != _height )
      {
        System.Drawing.Bitmap _bmp = new System.Drawing.Bitmap( FBitmap, FBitmap.Width, _height );
        object _obj = FBitmap;
        __Global.FreeObject(ref _obj);
        FBitmap = (System.Drawing.Bitmap)_obj;
        FBitmap = _bmp;
      }
    }

    /// <inheritdoc/>
    protected internal override object getInternalBitmap()
    {
      // Returns FBitmap only; the native bitmap buffer is not reported here.
      return FBitmap;
    }

    /// <inheritdoc/>
    protected internal override System.Drawing.Bitmap getBitmapSelection()
    {
      // Set by FinishSelection and freed by ResetSelection and doDestroy.
      return FBitmapSelection;
    }
    #endregion

    #region Buffers

    /// <summary>
    ///   Prepare transparent drawing buffer.
    /// </summary>
    /// <param name="_device">
    ///   target device
    /// </param>
    /// <param name="_color">
    ///   transparency color
    /// </param>
    protected void InitTransparent( DRAROVEL_GDI _device, System.Drawing.Color _color )
    {
      // FFactorA, set by LockTransparent, picks the buffer: exactly 100 records into a metafile,
      // any other value draws into a native bitmap blended at FFactorA percent when painted back,
      // e.g. 40 gives 40 percent opacity. FCanvasExt must already hold the source Graphics; the
      // buffer takes the source device's bitmap size, and the bitmap branch also copies its
      // smoothing mode, text hint and the colour given.
      if ( FFactorA == 100 )
        InitMetafile( FCanvasExt, FFactorA, _device.BitmapWidth, _device.BitmapHeight );
      else
        InitBitmap( FCanvasExt, FFactorA, _device.BitmapWidth, _device.BitmapHeight,
                    FCanvasExt.SmoothingMode, FCanvasExt.TextRenderingHint, _color );
    }

    /// <summary>
    ///   Release transparent drawing buffer.
    /// </summary>
    /// <param name="_device">
    ///   target device
    /// </param>
    protected void FreeTransparent( DRAROVEL_GDI _device )
    {
      // Must see the same FFactorA as InitTransparent so the matching buffer is painted onto
      // FCanvasExt and destroyed.
      if ( FFactorA == 100 )
        FreeMetafile( FCanvasExt, true );
      else
        FreeBitmap( FCanvasExt, true );
    }

    /// <summary>
    ///   Prepare a metafile buffer.
    /// </summary>
    /// <param name="_graphics">
    ///   reference graphics
    /// </param>
    /// <param name="_width">
    ///   width
    /// </param>
    /// <param name="_height">
    ///   height
    /// </param>
    protected void InitMetafile( System.Drawing.Graphics _graphics, int _width, int _height )
    {
      // 100 percent is fully opaque, so FreeMetafile plays this buffer back without a colour
      // matrix.
      InitMetafile( _graphics, 100, _width, _height );
    }

    /// <summary>
    ///   Prepare a metafile buffer.
    /// </summary>
    /// <param name="_graphics">
    ///   reference graphics
    /// </param>
    /// <param name="_transparency">
    ///   transparency (0..100)
    /// </param>
    /// <param name="_width">
    ///   width
    /// </param>
    /// <param name="_height">
    ///   height
    /// </param>
    protected void InitMetafile( System.Drawing.Graphics _graphics, int _transparency, int _width, int _height )
    {
      System.Drawing.Graphics _old;
      object _obj;

      // The current Graphics is freed whatever FOwnsGraphics says, so it can no longer draw into
      // the old target.
      if ( FGraphics != null )
      {
        _old = FGraphics;
        Graphics = null;
        _obj = _old;
        __Global.FreeObject(ref _obj);
        _old = (System.Drawing.Graphics)_obj;
      }
      // A previous metafile is freed before a new one is recorded.
      if ( FMetafile != null )
      {
        _obj = FMetafile;
        __Global.FreeObject(ref _obj);
        FMetafile = (System.Drawing.Imaging.Metafile)_obj;
      }

      // FreeMetafile reads this percentage (0..100) to choose between plain and alpha-blended
      // playback.
      FSourceTransparency = _transparency;
      // The metafile is created against the reference Graphics' HDC with a frame of _width by
      // _height pixels holding only EMF+ records; GetHdc blocks GDI+ drawing on _graphics until
      // ReleaseHdc below.
      FMetafile = new System.Drawing.Imaging.Metafile(
                    _graphics.GetHdc(),
                    __Global.MakeRect( 0, 0, _width, _height ),
                    System.Drawing.Imaging.MetafileFrameUnit.Pixel,
                    System.Drawing.Imaging.EmfType.EmfPlusOnly
                  );
      // Must follow the metafile creation so the reference Graphics can be drawn on again.
      _graphics.ReleaseHdc();

      // From here every draw goes into the metafile; the clip is set to the frame so getClipRect
      // reports the buffer size.
      Graphics = System.Drawing.Graphics.FromImage( FMetafile );
      Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
      RectCanvas = new System.Drawing.Rectangle( 0, 0, _width, _height );
      Graphics.SetClip( RectCanvas );
    }

    /// <summary>
    ///   Release a metafile buffer and paint it on the graphics.
    /// </summary>
    /// <param name="_graphics">
    ///   target graphics
    /// </param>
    /// <param name="_destroy">
    ///   if true, metafile will be destroyed
    /// </param>
    protected void FreeMetafile( System.Drawing.Graphics _graphics, bool _destroy )
    {
      float[][] _matrix = null;
      // The recording Graphics is freed first, because a metafile's records are complete only
      // after its Graphics is disposed; it must go before playback.
      System.Drawing.Graphics _old = FGraphics;
      Graphics = null;
      object _obj = _old;
      __Global.FreeObject(ref _obj);
      _old = (System.Drawing.Graphics)_obj;

      // With no target the metafile is only freed (when _destroy is set) and nothing is painted.
      if ( _graphics == null )
      {
        if ( _destroy )
        {
          _obj = FMetafile;
          __Global.FreeObject(ref _obj);
          FMetafile = (System.Drawing.Imaging.Metafile)_obj;
        }
        return;
      }

      if ( FMetafile != null )
      {
        // Below 100 percent a 5x5 colour matrix scales the alpha channel only: FSourceTransparency
        // 40 puts 0.4 in cell [3][3], so an opaque pixel lands at 40 percent opacity while red,
        // green and blue pass at factor 1.
        if ( FSourceTransparency != 100 )
        {
          // Builds the five rows of five cells that the ColorMatrix constructor expects.
          LorlaRel.RTL.__Global.SetLength( ref _matrix, 5 );
          for ( int i = 0 ; i <= 4 ; i++ )
            LorlaRel.RTL.__Global.SetLength( ref _matrix[i], 5 );

          _matrix[0][0] = 1f;
          _matrix[1][1] = 1f;
          _matrix[2][2] = 1f;
          _matrix[3][3] = (float)( FSourceTransparency / 100d );
          _matrix[4][4] = 1f;

          System.Drawing.Imaging.ColorMatrix _cm = new System.Drawing.Imaging.ColorMatrix( _matrix );
          System.Drawing.Imaging.ImageAttributes _attr = new System.Drawing.Imaging.ImageAttributes();
          try {
            _attr.SetColorMatrix( _cm );
            // Drawn 1:1 at the origin, source and destination both measured in pixels.
            _graphics.DrawImage( FMetafile,
                                 __Global.MakeRect( 0, 0, FMetafile.Width, FMetafile.Height ),
                                 0, 0, FMetafile.Width, FMetafile.Height,
                                 System.Drawing.GraphicsUnit.Pixel, _attr );
          }
          finally {
            // The ImageAttributes is freed even if DrawImage throws.
            _obj = _attr;
            __Global.FreeObject(ref _obj);
            _attr = (System.Drawing.Imaging.ImageAttributes)_obj;
          }
        }
        else
          _graphics.DrawImage( FMetafile,
                               __Global.MakeRect( 0, 0, FMetafile.Width, FMetafile.Height ),
                               0, 0, FMetafile.Width, FMetafile.Height,
                               System.Drawing.GraphicsUnit.Pixel );

        // With _destroy false the metafile is kept and can be painted again; its recording
        // Graphics is gone in both cases.
        if ( _destroy )
        {
          _obj = FMetafile;
          __Global.FreeObject(ref _obj);
          FMetafile = (System.Drawing.Imaging.Metafile)_obj;
        }
      }
    }

    /// <summary>
    ///   Assign a metafile as the drawing target.
    /// </summary>
    /// <param name="_metafile">
    ///   metafile object
    /// </param>
    protected void AssignMetafile( DRAROVEL_Metafile _metafile )
    {
      // Takes over the metafile's own canvas as the current Graphics; FOwnsGraphics is not
      // changed, so doDestroy frees it only if another path set that flag.
      FMetafile = _metafile.Metafile;
      Graphics = _metafile.Canvas;
      Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
    }

    /// <summary>
    ///   Prepare a bitmap buffer.
    /// </summary>
    /// <param name="_graphics">
    ///   target graphics
    /// </param>
    /// <param name="_width">
    ///   width
    /// </param>
    /// <param name="_height">
    ///   height
    /// </param>
    protected void InitBitmap( System.Drawing.Graphics _graphics, int _width, int _height )
    {
      System.Drawing.Graphics _old;
      object _obj;

      // Frees the current Graphics and then the old FBitmap, so no Graphics remains over a freed
      // bitmap.
      if ( FGraphics != null )
      {
        _old = FGraphics;
        Graphics = null;
        _obj = _old;
        __Global.FreeObject(ref _obj);
        _old = (System.Drawing.Graphics)_obj;
      }
      if ( FBitmap != null )
      {
        _obj = FBitmap;
        __Global.FreeObject(ref _obj);
        FBitmap = (System.Drawing.Bitmap)_obj;
      }

      // A new 32-bit ARGB bitmap of the requested size replaces FBitmap; PrepareGhostDevice calls
      // this when the client size or extent changes.
      FBitmap = new System.Drawing.Bitmap( _width, _height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
      // The bitmap buffer is drawn back without blending, so its transparency is fixed at 100.
      FSourceTransparency = 100;
      Graphics = System.Drawing.Graphics.FromImage( FBitmap );
      RectCanvas = new System.Drawing.Rectangle( 0, 0, _width, _height );
      Graphics.Clip = new System.Drawing.Region( RectCanvas );
      Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
      // BitmapCanvas records the Graphics the buffer is meant for; StartBitmapEdition and
      // SaveBitmap test it to choose FreeBitmap and ReinitBitmap.
      BitmapCanvas = _graphics;
    }

    /// <summary>
    ///   Prepare a native bitmap buffer.
    /// </summary>
    /// <param name="_graphics">
    ///   reference graphics
    /// </param>
    /// <param name="_transparency">
    ///   transparency (0..100)
    /// </param>
    /// <param name="_width">
    ///   width
    /// </param>
    /// <param name="_height">
    ///   height
    /// </param>
    /// <param name="_smoothingMode">
    ///   smoothing mode
    /// </param>
    /// <param name="_textRenderingHint">
    ///   text rendering hint
    /// </param>
    /// <param name="_color">
    ///   transparency color
    /// </param>
    protected void InitBitmap( System.Drawing.Graphics _graphics, int _transparency, int _width, int _height,
                               System.Drawing.Drawing2D.SmoothingMode _smoothingMode,
                               System.Drawing.Text.TextRenderingHint _textRenderingHint,
                               System.Drawing.Color _color )
    {
      System.Drawing.Graphics _old;
      object _obj;

      // Only the native bitmap buffer is replaced; FBitmap is left as it is.
      if ( FGraphics != null )
      {
        _old = FGraphics;
        Graphics = null;
        _obj = _old;
        __Global.FreeObject(ref _obj);
        _old = (System.Drawing.Graphics)_obj;
      }
      if ( FBitmapNative != null )
      {
        _obj = FBitmapNative;
        __Global.FreeObject(ref _obj);
        FBitmapNative = (System.Drawing.Bitmap)_obj;
      }

      // FreeBitmap(Graphics, bool) reads this percentage later to blend the buffer onto the
      // target.
      FSourceTransparency = _transparency;
      FTransparencyColor = _color;
      // The buffer takes the target's resolution and the font follows the horizontal DPI, so text
      // drawn in the buffer has the same pixel size as on the target, e.g. a 300 dpi printer
      // Graphics gives a 300 ppi font.
      FBitmapNative = new System.Drawing.Bitmap( _width, _height );
      FBitmapNative.SetResolution( _graphics.DpiX, _graphics.DpiY );
      FFont.PixelsPerInch = (int)LorlaRel.RTL.__Global.Round( _graphics.DpiX );
      Graphics = System.Drawing.Graphics.FromImage( FBitmapNative );
      Graphics.SmoothingMode = _smoothingMode;
      Graphics.TextRenderingHint = _textRenderingHint;
      RectCanvas = __Global.MakeRect( 0, 0, _width, _height );
      Graphics.SetClip( RectCanvas );
      // Pixel units make drawing coordinates device pixels regardless of the buffer's DPI.
      Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
    }

    /// <summary>
    ///   Reinitialize the bitmap buffer.
    /// </summary>
    /// <param name="_graphics">
    ///   target graphics
    /// </param>
    /// <param name="_bitmap">
    ///   bitmap
    /// </param>
    /// <param name="_redraw">
    ///   if true, bitmap will be redrawn
    /// </param>
    protected void ReinitBitmap( System.Drawing.Graphics _graphics, System.Drawing.Bitmap _bitmap, bool _redraw )
    {
      // Opens a new Graphics on FBitmap after FreeBitmap, keeping its pixels; the clip again
      // covers the whole bitmap.
      FSourceTransparency = 100;
      Graphics = System.Drawing.Graphics.FromImage( FBitmap );
      RectCanvas = new System.Drawing.Rectangle( 0, 0, FBitmap.Width, FBitmap.Height );
      Graphics.Clip = new System.Drawing.Region( RectCanvas );
      // With _redraw the bitmap is drawn onto its own Graphics at the origin before drawing
      // resumes.
      if ( _redraw )
        Graphics.DrawImage( FBitmap, 0, 0 );
      Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
    }

    /// <summary>
    ///   Release the graphics of the bitmap buffer.
    /// </summary>
    protected void FreeBitmap()
    {
      // Only the Graphics is freed; FBitmap stays with everything drawn so far, ready for
      // CopyRectangle or ReinitBitmap.
      System.Drawing.Graphics _old = FGraphics;
      Graphics = null;
      object _obj = _old;
      __Global.FreeObject(ref _obj);
      _old = (System.Drawing.Graphics)_obj;
    }

    /// <summary>
    ///   Release the native bitmap buffer and paint it on the graphics.
    /// </summary>
    /// <param name="_graphics">
    ///   target graphics
    /// </param>
    /// <param name="_destroy">
    ///   if true, bitmap will be destroyed
    /// </param>
    protected void FreeBitmap( System.Drawing.Graphics _graphics, bool _destroy )
    {
      float[][] _matrix = null;
      // As in FreeMetafile, the drawing Graphics over the buffer is freed before the buffer is
      // painted.
      System.Drawing.Graphics _old = FGraphics;
      Graphics = null;
      object _obj = _old;
      __Global.FreeObject(ref _obj);
      _old = (System.Drawing.Graphics)_obj;

      // With no target the native bitmap is only freed (when _destroy is set).
      if ( _graphics == null )
      {
        if ( _destroy )
        {
          _obj = FBitmapNative;
          __Global.FreeObject(ref _obj);
          FBitmapNative = (System.Drawing.Bitmap)_obj;
        }
        return;
      }

      if ( FBitmapNative != null )
      {
        // Same alpha matrix as FreeMetafile: only cell [3][3] differs from 1, e.g. 70 percent
        // gives 0.7.
        if ( FSourceTransparency != 100 )
        {
          LorlaRel.RTL.__Global.SetLength( ref _matrix, 5 );
          for ( int i = 0 ; i <= 4 ; i++ )
            LorlaRel.RTL.__Global.SetLength( ref _matrix[i], 5 );

          _matrix[0][0] = 1f;
          _matrix[1][1] = 1f;
          _matrix[2][2] = 1f;
          _matrix[3][3] = (float)( FSourceTransparency / 100d );
          _matrix[4][4] = 1f;

          System.Drawing.Imaging.ColorMatrix _cm = new System.Drawing.Imaging.ColorMatrix( _matrix );
          System.Drawing.Imaging.ImageAttributes _attr = new System.Drawing.Imaging.ImageAttributes();
          try {
            _attr.SetColorMatrix( _cm );
            _graphics.DrawImage( FBitmapNative,
                                 __Global.MakeRect( 0, 0, FBitmapNative.Width, FBitmapNative.Height ),
                                 0, 0, FBitmapNative.Width, FBitmapNative.Height,
                                 System.Drawing.GraphicsUnit.Pixel, _attr );
          }
          finally {
            _obj = _attr;
            __Global.FreeObject(ref _obj);
            _attr = (System.Drawing.Imaging.ImageAttributes)_obj;
          }
        }
        else
          _graphics.DrawImage( FBitmapNative, 0, 0 );

        // With _destroy false the native bitmap survives for another paint.
        if ( _destroy )
        {
          _obj = FBitmapNative;
          __Global.FreeObject(ref _obj);
          FBitmapNative = (System.Drawing.Bitmap)_obj;
        }
      }
    }

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      // Frees the path, saved matrix, string format, pen, brush, font and the native, selection
      // and cache bitmaps; FBitmap and FMetafile are not among them.
      object _obj = FPath;
      __Global.FreeObject(ref _obj);
      FPath = (System.Drawing.Drawing2D.GraphicsPath)_obj;
      _obj = oldMatrix;
      __Global.FreeObject(ref _obj);
      oldMatrix = (System.Drawing.Drawing2D.Matrix)_obj;
      _obj = FStringFormat;
      __Global.FreeObject(ref _obj);
      FStringFormat = (System.Drawing.StringFormat)_obj;
      _obj = FPen;
      __Global.FreeObject(ref _obj);
      FPen = (DRAROVEL_PenPlus)_obj;
      _obj = FBrush;
      __Global.FreeObject(ref _obj);
      FBrush = (DRAROVEL_BrushPlus)_obj;
      _obj = FFont;
      __Global.FreeObject(ref _obj);
      FFont = (DRAROVEL_FontPlus)_obj;
      _obj = FBitmapNative;
      __Global.FreeObject(ref _obj);
      FBitmapNative = (System.Drawing.Bitmap)_obj;
      _obj = FBitmapSelection;
      __Global.FreeObject(ref _obj);
      FBitmapSelection = (System.Drawing.Bitmap)_obj;
      _obj = FBitmapCache;
      __Global.FreeObject(ref _obj);
      FBitmapCache = (System.Drawing.Bitmap)_obj;

      // The Graphics is freed when this device created it (FOwnsGraphics) or when
      // AssignNativeCanvas built it over FBitmap (FNeedToDestroyBitmap).
      System.Drawing.Graphics _graphics = Graphics;
      if ( FOwnsGraphics )
      {
        _obj = _graphics;
        __Global.FreeObject(ref _obj);
        _graphics = (System.Drawing.Graphics)_obj;
      }
      if ( FNeedToDestroyBitmap )
      {
        _obj = _graphics;
        __Global.FreeObject(ref _obj);
        _graphics = (System.Drawing.Graphics)_obj;
      }

      // Base cleanup runs last, after this class's objects are released.
      base.doDestroy();
    }
    #endregion

    #region DRAROVEL_GDI implementation
    /// <inheritdoc/>
    public override bool TestCanvas()
    {
      // This device reports its canvas as usable in every case.
      return true;
    }
    #region AssignCanvas

    /// <inheritdoc/>
    public override bool AssignCanvas(
        System.Drawing.Graphics _graphics,
        System.Drawing.Rectangle _clipRect
    )
    {
      bool _result = false;

      // Antialiasing is switched on in the caller's Graphics itself, so the setting stays on it
      // after release.
      if ( _graphics != null )
      {
        _graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        _graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
      }

      // The previous Graphics is dropped without being freed, and a cached HDC is returned to it
      // first.
      setGraphics( _graphics ) ;
      // A null Graphics leaves the device without a target and the method returns false.
      if ( _graphics != null )
      {
        RectCanvas             = _clipRect ;
        Graphics.SetClip( _clipRect );

        _result = true;
      }

      // Font scaling is reset to 1 whether or not a Graphics was given.
      FAdjustFactor = 1;
      return _result;
    }

    /// <inheritdoc/>
    public override bool AssignBitmapCanvas(
        System.Drawing.Graphics _graphics
    )
    {
      // lock to prevent memory violation
      Lock();
      try {
          FSourceTransparency = 100;
          // Reopens FBitmap for drawing and records _graphics as the target the buffer will later
          // be copied to.
          Graphics = System.Drawing.Graphics.FromImage( FBitmap );
          RectCanvas = new System.Drawing.Rectangle( 0, 0, FBitmap.Width, FBitmap.Height );
          Graphics.Clip = new System.Drawing.Region( RectCanvas );
          BitmapCanvas = _graphics;
          bool _result = true;

          // FAdjustFactor rescales fonts when the bitmap's resolution differs from the font's: a
          // font at 96 ppi on a 120 dpi bitmap gives 96 / 120 = 0.8; equal values give 1.
          int _dpiX = (int)LorlaRel.RTL.__Global.Round( Graphics.DpiX );
          if ( _dpiX != FFont.PixelsPerInch )
            FAdjustFactor = (float)( 1.0 * FFont.PixelsPerInch / _dpiX ) ;
          else
            FAdjustFactor = 1;

        return _result;
      }
      catch( Exception ) {
        // Any failure, e.g. no FBitmap for FromImage, returns false; Unlock still runs in finally.
        return false;
      }
      finally {
        Unlock();
      }
    }

        /// <inheritdoc/>
        public override bool AssignCanvasEx(
            System.Drawing.Graphics _graphics,
            System.Drawing.Rectangle _clipRect
            )
        {
            // A device that already has a Graphics returns false and keeps it.
            bool _result=false;

            if (Graphics != null)
                return _result;

            // Assigns only when the base AssignedCanvas reports no canvas, and then returns the
            // result of AssignCanvas.
            if (!AssignedCanvas)
                _result = AssignCanvas(_graphics, _clipRect);

            return _result;
        }

        /// <summary>
        ///   Assign a graphics created on the current bitmap.
        /// </summary>
        /// <returns>
        ///   true if assigned
        /// </returns>
        public bool AssignNativeCanvas(
        )
        {
            bool _result = false;

            // Builds a Graphics over FBitmap in pixel units with antialiasing and the current
            // RectCanvas as clip; FBitmap must be set.
            Graphics = System.Drawing.Graphics.FromImage(FBitmap);
            Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            Graphics.Clip = new System.Drawing.Region(RectCanvas);

            // Marks the Graphics as owned: ReleaseNativeCanvas or doDestroy frees it, and
            // StartBitmapEdition and SaveBitmap follow this branch.
            FNeedToDestroyBitmap = true;

            _result = true;
            return _result;
        }
        #endregion AssignCanvas

    #region ReleaseCanvas
    /// <inheritdoc/>
    public override void ReleaseCanvas(
        bool _canvas_set
    )
    {
      // With false only the cached HDC is returned and the Graphics stays; with true the Graphics
      // is dropped without being freed and font scaling goes back to 1.
      if ( _canvas_set == false )
      {
        ReleaseDeviceContext();
      }
      else
      {
          FAdjustFactor = 1f;
          setGraphics( null ) ;
      }
    }

    /// <inheritdoc/>
    public override void ReleaseBitmapCanvas(
        bool _canvas_set
    )
    {
      // continue if one of canvas is set
      if ( _canvas_set == false )
      {
        // Nothing is released unless a canvas was set.
        return;
      }
      // Frees the Graphics opened over FBitmap by AssignBitmapCanvas; the bitmap keeps what was
      // drawn.
      FreeBitmap () ;

      FAdjustFactor = 1f;
    }

    /// <summary>
    ///   Release the graphics assigned by AssignNativeCanvas.
    /// </summary>
    /// <param name="_canvas_set">
    ///   if true, graphics will be released
    /// </param>
    public void ReleaseNativeCanvas(
            bool _canvas_set
        )
    {
        if (_canvas_set == true)
        {
            // Graphics must be set when _canvas_set is true; the clip is reset before the Graphics
            // is freed.
            Graphics.ResetClip();
            System.Drawing.Graphics _old = FGraphics;
            Graphics = null;
            object _obj = _old;
            __Global.FreeObject(ref _obj);
            _old = (System.Drawing.Graphics)_obj;
            // Cleared so doDestroy and StartBitmapEdition no longer treat FBitmap as opened by
            // AssignNativeCanvas.
            FNeedToDestroyBitmap = false;
        }
    }

    /// <inheritdoc/>
    public override void ReleaseHandles()
    {
      // Same as ReleaseDeviceContext: the cached HDC goes back to its Graphics and the cache is
      // cleared.
      if (( FGraphics != null ) &&
          ( myHandle != IntPtr.Zero ) )
      {
        FGraphics.ReleaseHdc( myHandle );
      }
      myHandle = IntPtr.Zero;
    }

    /// <inheritdoc/>
    public override int SetBkMode( int _bkMode )
    {
        // The mode passed in is returned as if it were the previous one.
        int _result = _bkMode;
      // no need for GDI+
      return _result;
    }

    /// <inheritdoc/>
    public override void ResetBrushAndPen()
    {
      // no need for GDI+
    }

    /// <inheritdoc/>
    public override int SetTextAlign( int _flags )
    {
        // A new GenericTypographic format is built on each call and the old one freed first; the
        // flags are returned unchanged. Center is tested before Far on both axes because the
        // center masks contain the far bits (24 contains 8, 6 contains 2). E.g. flags 26 (24 and
        // 2) give vertical Center and horizontal Far; flags 8 give vertical Far and horizontal
        // Near.
        int _result = default(int);
      #region GDI implementation
      // alignment flags:
      // baseline = 24, top = 0, bottom = 8, center = 6, left = 0, right = 2

      _result = _flags;

      // free before create
      if (FStringFormat != null)
      {
          object _obj = FStringFormat;
          __Global.FreeObject(ref _obj);
          FStringFormat = (System.Drawing.StringFormat)_obj;
      }
      // GenericTypographic drops the padding GDI+ adds around measured strings, so measured widths
      // match the drawn glyphs.
      FStringFormat = new System.Drawing.StringFormat( System.Drawing.StringFormat.GenericTypographic );
      // Vertical: both bits of 24 set give Center, else bit 8 gives Far, else Near, since any
      // value masked with 0 equals 0.
      if ( ( _flags & 24 ) == 24 )
      {
        FStringFormat.LineAlignment = System.Drawing.StringAlignment.Center ;
      }
      else
      if ( ( _flags & 8 ) == 8 )
      {
        FStringFormat.LineAlignment = System.Drawing.StringAlignment.Far ;
      }
      else
      if ( ( _flags & 0 ) == 0 )
      {
        FStringFormat.LineAlignment = System.Drawing.StringAlignment.Near ;
      }


      // Horizontal: both bits of 6 set give Center, else bit 2 gives Far, else Near.
      if ( ( _flags & 6 ) == 6 )
      {
          FStringFormat.Alignment = System.Drawing.StringAlignment.Center ;
      }
      else
      if ( ( _flags & 2 ) == 2 )
      {
        FStringFormat.Alignment = System.Drawing.StringAlignment.Far ;
      }
      else
      if ( ( _flags & 0 ) == 0 )
      {
        FStringFormat.Alignment = System.Drawing.StringAlignment.Near ;
      }

      #endregion
      return _result;
    }

    /// <inheritdoc/>
    public override int SetHtmlTextAlign(
        int _flags
    )
    {
        int _result = default(int);
        // HTML text uses the same alignment flags and format as plain text.
        _result = SetTextAlign(_flags);
        return _result;
    }

    /// <inheritdoc/>
    public override int SetPolyFillMode( int _polyFillMode )
    {
        // The fill mode passed in is returned as if it were the previous one; GDI+ takes the fill
        // mode from the path or polygon call instead.
        int _result = _polyFillMode;
      // no need for GDI+
      return _result;
    }

    /// <inheritdoc/>
    public override void SetBrushOrgEx(
        int _x,
        int _y
    )
    {
      // no need for GDI+
    }
    #endregion ReleaseCanvas

    #region GetTextMetrics

    /// <summary>
    ///   Get breaking char.
    /// </summary>
    /// <returns>
    ///   break char
    /// </returns>
    private char GetTextMetricsBreakChar(
    )
    {
        // A space is reported as the break character for every font.
        return ' ';
    }

    /// <summary>
    ///   Get the height of text.
    /// </summary>
    /// <param name="_font">
    ///   font reference
    /// </param>
    /// <returns>
    ///   height
    /// </returns>
    private int GetTextMetricsHeight(
        Font _font
    )
    {
        int _result = default(int);
      // Font.GetHeight(Graphics) gives the line spacing in the Graphics' current units, rounded
      // here to whole units; a Graphics must be set.
      _result = (int)LorlaRel.RTL.__Global.Round( _font.GetHeight( Graphics ) );
      return _result;
    }

    /// <summary>
    ///   Get the accent of text.
    /// </summary>
    /// <param name="_font">
    ///   font reference
    /// </param>
    /// <returns>
    ///   accent
    /// </returns>
    private int GetTextMetricsAscent( Font _font )
     {
         // The style is built from FFont's style set rather than from _font, because the family's
         // cell metrics are queried per style.
         System.Drawing.FontStyle _style = default( System.Drawing.FontStyle );

         _style = System.Drawing.FontStyle.Regular;
         if (LorlaRel.RTL.Set<LorlaRel.RTL.TFontStyle>.op_In( LorlaRel.RTL.TFontStyle.fsBold, FFont.Style))
            _style |= System.Drawing.FontStyle.Bold;
         if (LorlaRel.RTL.Set<LorlaRel.RTL.TFontStyle>.op_In( LorlaRel.RTL.TFontStyle.fsItalic, FFont.Style))
            _style |= System.Drawing.FontStyle.Italic;
         if (LorlaRel.RTL.Set<LorlaRel.RTL.TFontStyle>.op_In( LorlaRel.RTL.TFontStyle.fsUnderline, FFont.Style))
            _style |= System.Drawing.FontStyle.Underline;
         if (LorlaRel.RTL.Set<LorlaRel.RTL.TFontStyle>.op_In( LorlaRel.RTL.TFontStyle.fsStrikeOut, FFont.Style))
            _style |= System.Drawing.FontStyle.Strikeout;

         // The design ascent is scaled to the measured line height: ascent = cellAscent × height /
         // (cellAscent + cellDescent), all in int so the division truncates. E.g. cell ascent
         // 1500, descent 500, height 20 gives 1500 × 20 / 2000 = 15.
         FontFamily _family = _font.FontFamily;
         // default ascent from GDI+ must be scaled
         return Convert.ToInt32( _family.GetCellAscent( _style ) * GetTextMetricsHeight(_font) /
                                     ( _family.GetCellAscent( _style ) + _family.GetCellDescent( _style ) ) );
     }

    /// <summary>
    ///   Check if true type font is used.
    /// </summary>
    /// <returns>
    ///   true if true type
    /// </returns>
    private bool GetTextMetricsTrueType()
    {
      // Every font is reported as not TrueType.
      return false;
    }

    /// <inheritdoc/>
    public override bool GetTextMetrics(
        ref char _break_char,
        ref int _height,
        ref int _ascent,
        ref bool _true_type
        )
    {
      // SelectFont is given FAdjustFactor, and all metrics below are measured from the Font it
      // returns.
      Font oldFont = FFont.SelectFont( FAdjustFactor ) ;

      _break_char = GetTextMetricsBreakChar() ;
      _height     = GetTextMetricsHeight( oldFont ) ;
      _ascent     = GetTextMetricsAscent( oldFont ) ;
      _true_type  = GetTextMetricsTrueType() ;

      return true ;
    }
    #endregion

    /// <inheritdoc/>
    public override LorlaRel.RTL.TSize GetTextExtent(
        String _str
    )
    {
        // Measures with a copy of FStringFormat plus MeasureTrailingSpaces, so "ab " is wider than
        // "ab"; the layout width of 1000 wraps longer text onto more lines, raising cy. Any
        // exception leaves the size at zero.
        LorlaRel.RTL.TSize _retSize = default(LorlaRel.RTL.TSize);

      System.Drawing.SizeF _size = new System.Drawing.SizeF();
      Font oldFont = FFont.SelectFont( FAdjustFactor ) ;

      try
      {
        // A copy is used so the extra flag does not reach FStringFormat, which the drawing methods
        // use.
        StringFormat _sf = new StringFormat( FStringFormat ) ;
        try {
          _sf.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
          _size = Graphics.MeasureString( _str, oldFont, 1000, _sf );
        }
        finally {
            object _obj = _sf;
            __Global.FreeObject(ref _obj);
            _sf = (System.Drawing.StringFormat)_obj;
        }

        // Both sides are rounded to whole units.
        _retSize.cx = (int)LorlaRel.RTL.__Global.Round( _size.Width  );
        _retSize.cy = (int)LorlaRel.RTL.__Global.Round( _size.Height );
      }
      catch ( Exception )
      {
      }
      return _retSize;
    }

    /// <inheritdoc/>
    public override int TextHeight(
        String _str
    )
    {
        // Height from GetTextExtent, so it includes any wrapping at the 1000 layout width.
        return GetTextExtent(_str).cy;
    }

    /// <inheritdoc/>
    public override int TextWidth(
        String _str
    )
    {
        // Width from GetTextExtent, trailing spaces included.
        return GetTextExtent(_str).cx;
    }

    /// <inheritdoc/>
    public override void TextOut(
        int _x,
        int _y,
        string _text
    )
    {
          // Two phases: a background box in the current brush unless the brush is clear, then the
          // text in the font colour. The brush is borrowed for the text and its colour and style
          // are restored in finally.
          System.Drawing.Brush brushText =null;
          DRAROVEL_BrushStyle bsStyle   = FBrush.Style;
          Font fFont = FFont.SelectFont( FAdjustFactor ) ;

          // Measured with FStringFormat, without trailing spaces, at layout width 1000; the size
          // sets the background box.
          System.Drawing.SizeF _strSize = Graphics.MeasureString( _text, fFont, 1000, FStringFormat );
          if (bsStyle != DRAROVEL_BrushStyle.gisBsClear)
          {
              int _left = _x,
                  _top = _y;

              // The box top follows the vertical alignment: with _y 100 and height 20, Center
              // gives top 90 and Far gives 80; the left edge stays at _x for any horizontal
              // alignment.
              if (FStringFormat.LineAlignment == System.Drawing.StringAlignment.Center)
                  _top = (int)(_y - LorlaRel.RTL.__Global.Round(_strSize.Height) / 2);
              else if (FStringFormat.LineAlignment == System.Drawing.StringAlignment.Far)
                  _top = (int)(_y - LorlaRel.RTL.__Global.Round(_strSize.Height));

              brushText = FBrush.SelectBrush();
              // The rectangle is passed as corner coordinates, right = left + width − 1 and bottom
              // = top + height − 1.
              Graphics.FillRectangle(brushText, __Global.MakeRect(_left, _top, (int)(_left + LorlaRel.RTL.__Global.Round(_strSize.Width) - 1), (int)(_top + LorlaRel.RTL.__Global.Round(_strSize.Height) - 1)));
          }

          // The text brush is the shape brush with the font colour and solid style; the saved
          // colour and style go back in finally.
          System.Drawing.Color cOldColor = FBrush.Color ;
          FBrush.Color = FFont.Color;
          FBrush.Style = DRAROVEL_BrushStyle.gisBsSolid;
          brushText = FBrush.SelectBrush();

          try
          {

              if (brushText != null && fFont != null)
              {
                  // Orientation is in tenths of a degree and is turned into a GDI+ angle of 360 −
                  // orientation / 10, e.g. 900 gives 270. Translating to the text origin first
                  // makes that point the pivot, which is why the string is drawn at 0,0.
                  if (FFont.Orientation != 0)
                  {
                      int _left = _x,
                          _top = _y;

                      Graphics.TranslateTransform(_left, _top);
                      Graphics.RotateTransform( (float)(360 - (double)FFont.Orientation / 10));
                      Graphics.DrawString( _text, fFont, brushText, 0, 0, FStringFormat);
                      // ResetTransform sets the identity matrix, leaving the Graphics
                      // untransformed after rotated text.
                      Graphics.ResetTransform();
                  }
                  else
                      Graphics.DrawString(_text, fFont, brushText, (float)(_x), (float)(_y), FStringFormat);
              }
          }
          finally
          {
              FBrush.Color = cOldColor;
              FBrush.Style = bsStyle;
          }
    }

    /// <inheritdoc/>
    public override void TextRect(
        System.Drawing.Rectangle _rect,
        int _x,
        int _y,
        String _text
    )
    {
      // Splits the rectangle into its edges for the coordinate overload.
      TextRect( _rect.Left, _rect.Top, _rect.Right, _rect.Bottom, _x, _y, _text );
    }

    /// <inheritdoc/>
    public override void TextRect(
        int _left,
        int _top,
        int _right,
        int _bottom,
        int _x,
        int _y,
        string _text
    )
    {
          // Builds a layout box from the edges and the anchor x so that FStringFormat's alignment
          // places the text at x: Near starts at the larger of left and x, Far ends at the smaller
          // of right and x, Center shrinks the box evenly around x. The font colour is written
          // into FBrush; only the style is restored afterwards.
          FBrush.Color = FFont.Color ;
          DRAROVEL_BrushStyle bsStyle   = FBrush.Style;
          try {
            FBrush.Style = DRAROVEL_BrushStyle.gisBsSolid;
            System.Drawing.Brush brushText = FBrush.SelectBrush() ;
            Font fFont = FFont.SelectFont( FAdjustFactor ) ;

            if ( brushText != null && fFont != null )
            {
                double _i = 0, _j = 0, _k = 0;

              if ( FStringFormat.Alignment == System.Drawing.StringAlignment.Near )
              {
                  // Near: with left 10, x 25 the box starts at 25; with x 5 it starts at 10.
                  if (_left < _x)
                      _i = _x;
                  else
                      _i = _left;

                _k = _right;
              }
              else if ( FStringFormat.Alignment == System.Drawing.StringAlignment.Center )
              {
                // Center: with left 0, right 100, x 30 the middle is 50, so the right edge moves
                // to 100 − (50 − 30) × 2 = 60 and the box 0..60 is centred on 30; x 70 gives left
                // 0 + (70 − 50) × 2 = 40 and box 40..100.
                if ( _x < ( ( _left + _right ) / 2 ) )
                {
                  _i = _left;
                  _k = _right - ( ( ( _left + _right ) / 2 ) - _x ) * 2;
                }
                else if (((_left + _right) / 2) < _x)
                {
                  _i = _left + (_x - ((_left + _right) / 2)) * 2;
                  _k = _right;
                }
                else
                {
                  _i = _left;
                  _k = _right;
                }
              }
              else // StringAlignment.Far
              {
                // Far: with right 100, x 80 the box ends at 80; with x 120 it ends at 100.
                _i = _left;
                if ( _x < _right )
                  _k = _x;
                else
                  _k = _right;
              }

              // Vertically the box spans top to bottom and the format's line alignment applies
              // inside it.
              _j = _top;
              double _l = _bottom;
              System.Drawing.RectangleF rectf = new System.Drawing.RectangleF(
                (float)_i,
                (float)_j,
                (float)(_k - _i),
                (float)(_l - _j)
              ) ;

              // Rotated text uses the same formula as TextOut, turning around the anchor (_x, _y).
              if ( FFont.Orientation != 0 )
              {
                Graphics.TranslateTransform( _x, _y );
                Graphics.RotateTransform( (float)( 360 - (double)FFont.Orientation / 10 ) );
                Graphics.DrawString( _text, fFont, brushText, rectf, FStringFormat);
                Graphics.ResetTransform();
              }
              else
                Graphics.DrawString( _text, fFont, brushText, rectf, FStringFormat );
            }
          }
          finally
          {
            FBrush.Style = bsStyle ;
          }
    }

    /// <inheritdoc/>
    public override void DrawText(
        String  _txt,
        ref System.Drawing.Rectangle _rect,
        int     _align,
        double  _angle,
        System.Drawing.Point  _origin,
        Boolean _shadow,
        Boolean _draw
    )
    {
       // _angle is in radians and only a nonzero angle sets a transformation; the outer finally
       // resets it even if the label throws.
       if (_angle != 0)
        SetTransformation( _angle, _origin.X, _origin.Y );

       try
       {
        // The label box is inclusive, e.g. left 10 and right 109 give a width of 100.
        DRAROVEL_HtmlLabel  htmlLabel = new DRAROVEL_HtmlLabel( this, _txt, _align,
                                                        _rect.Right - _rect.Left + 1,
                                                        _rect.Bottom - _rect.Top + 1 );
        try  {
          if ( _draw )
          {
            int ofs = 0;
            // The shadow offset grows with resolution in integer steps: 96 ppi gives 1, 192 gives
            // 2, 300 gives 3, and never less than 1.
            if ( _shadow )
              ofs = LorlaRel.RTL.__Global.Max( 1,
                              FFont.PixelsPerInch / 96
                            );

            // The caller's rectangle is replaced through ref with the right edge one pixel further
            // out, and that rectangle is passed to Draw.
            _rect = LorlaRel.RTL.__Global.Rect( _rect.Left, _rect.Top, _rect.Right + 1, _rect.Bottom);
            // The pen colour is passed to the label as a colour value.
            htmlLabel.Draw( _rect, 0d, _origin, ofs, __Global.ConvertColor(this.Pen.Color) );
          }
          else
            _rect = htmlLabel.BoundingBox;
        }
        finally {
          // The label is freed whether or not drawing succeeds.
          object _obj = htmlLabel;
          __Global.FreeObject(ref _obj);
          htmlLabel = (DRAROVEL_HtmlLabel)_obj;
        }
       }
       finally
       {
         if ( _angle != 0)
          ResetTransformation();
       }
    }

    /// <inheritdoc/>
    public override int GetSpace4Underline()
    {
        int _result;
      // No extra underline space is reserved while a transformation is set; otherwise 2.
      if ( FTransformationSet )
      {
        _result = 0;
      }
      else
      {
        _result = 2 ;
      }
      return _result;
    }

    /// <inheritdoc/>
    public override void FillBackground(
        System.Drawing.Rectangle _rect
    )
    {
        // Smoothing is off so the fill edges land on whole pixels; finally sets AntiAlias,
        // whatever mode was in place before.
        Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None ;
        try {
          // inside style must be solid
          FPen.Color = FBrush.Color;
          // The pen takes the brush colour with width 1, and a solid brush also forces a solid
          // pen, so the outline matches the fill.
          if ( FBrush.Style == DRAROVEL_BrushStyle.gisBsSolid )
            FPen.Style = DRAROVEL_PenStyle.gisPsSolid;

          FPen.Width = 1;

          System.Drawing.Brush brush = FBrush.SelectBrush() ;
          System.Drawing.Pen pen    = FPen.SelectPen() ;

          // A transparent brush colour clears the whole Graphics to transparent instead of filling
          // _rect.
          if ( Brush.Color == System.Drawing.Color.Transparent )
          {
            Graphics.Clear( System.Drawing.Color.Transparent );
            return;
          }

          // Right and bottom are pulled in by one before filling and outlining.
          System.Drawing.Rectangle _trect =  LorlaRel.RTL.__Global.Rect(_rect.Left, _rect.Top, _rect.Right - 1, _rect.Bottom - 1) ;

          if ( brush != null )
            Graphics.FillRectangle( brush, _trect ) ;

          if ( pen != null )
            Graphics.DrawRectangle( pen, _trect ) ;
        }
        finally {
          Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias ;
        }
    }

    /// <inheritdoc/>
    public override void FillRect(
        System.Drawing.Rectangle _rect
    )
    {
          System.Drawing.Drawing2D.SmoothingMode oldSmo ;
          System.Drawing.Brush brush;
          System.Drawing.Pen pen;
          System.Drawing.Rectangle _trect;

          // Unlike FillBackground, the previous smoothing mode is saved and restored.
          oldSmo = Graphics.SmoothingMode;

          Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
          // inside style must be solid
          try
          {
            // As in FillBackground, the pen takes the brush colour and width 1, so the 1-pixel
            // outline matches the fill; _rect is used unchanged.
            FPen.Color = FBrush.Color;
            if (FBrush.Style == DRAROVEL_BrushStyle.gisBsSolid)
              FPen.Style = DRAROVEL_PenStyle.gisPsSolid;

            FPen.Width = 1;

            brush = FBrush.SelectBrush();
            pen = FPen.SelectPen();

            _trect = _rect;

            if ( brush != null )
              Graphics.FillRectangle( brush, _trect ) ;

            if ( pen != null )
              Graphics.DrawRectangle( pen, _trect ) ;
          }
          finally
          {
            Graphics.SmoothingMode = oldSmo;
          }
    }

    /// <inheritdoc/>
    public override void FrameRect(
        System.Drawing.Rectangle _rect,
        System.Drawing.Color _color
    )
    {
      // The pen keeps its style; colour and width 1 are set before the outline is drawn.
      FPen.Color = _color;
      FPen.Width = 1;
      drawFrame( _rect );
    }

    /// <inheritdoc/>
    public override void FrameRect(
        System.Drawing.Rectangle _rect
    )
    {
      // Uses the brush colour and keeps the current pen width.
      FPen.Color = FBrush.Color;

      drawFrame( _rect );
    }

    /// <summary>
    ///   Draws the outline of _rect with the current pen.
    /// </summary>
    private void drawFrame(
        System.Drawing.Rectangle _rect
    )
    {
      // Nothing is drawn when SelectPen returns null; right and bottom are pulled in by one as in
      // FillBackground.
      System.Drawing.Pen pen = FPen.SelectPen() ;
      if ( pen != null )
      {
        System.Drawing.Rectangle _trect =  LorlaRel.RTL.__Global.Rect(_rect.Left, _rect.Top, _rect.Right - 1, _rect.Bottom - 1) ;
        Graphics.DrawRectangle( pen, _trect ) ;
      }
    }

    /// <inheritdoc/>
    public override void SetLinePen(
        System.Drawing.Color _color,
        DRAROVEL_PenStyle _style,
        System.Drawing.Bitmap _bitmap,
        DRAROVEL_BrushStyle _pattern,
        int _width
    )
    {
      // Delegates with an outline width of 0.
      SetLinePen( _color, _style, _bitmap, _pattern, _width, 0 ) ;
    }

    /// <inheritdoc/>
    public override void SetLinePen(
        System.Drawing.Color _color,
        DRAROVEL_PenStyle _style,
        System.Drawing.Bitmap _bitmap,
        DRAROVEL_BrushStyle _pattern,
        int _width,
        int _outlineWidth
    )
    {
          // Fills a brush description for FPen from the inputs: a bitmap gives the pattern style,
          // otherwise solid, clear (hollow) or hatched.
          DRAROVEL_LogBrush lb = default(DRAROVEL_LogBrush);

        #region Line Brush
        {
          FPen.Style = _style;

          if ( _bitmap != null )
          {
            lb.style = 3u; // BS_PATTERN
            lb.hatch = IntPtr.Zero;
            FPen.setBitmap(_bitmap);
          }
          else
          {
            lb.hatch = IntPtr.Zero;
            if (_pattern == DRAROVEL_BrushStyle.gisBsSolid)
              lb.style = 0u; // BS_SOLID
            else if (_pattern == DRAROVEL_BrushStyle.gisBsClear)
              lb.style = 1u; // BS_HOLLOW
            else
            {
              lb.style = 2u; // BS_HATCHED
              // The hatch index is the brush style value minus 2, e.g. a style value of 5 gives
              // hatch 3.
              lb.hatch = (IntPtr)((int)_pattern - 2);
            }
          }

          lb.color = _color;
          FPen.LogBrush = lb ;

          FPen.Width = _width;
          FPen.Color = _color;
          // Lines use cap 0, while the outline and symbol pens use 512; this class's
          // PenCapToLineCap reads 0 as Round and 512 as Flat.
          FPen.EndCap = 0;
          // A zero width overrides any style with the clear style.
          if ( _width == 0 ) FPen.Style = DRAROVEL_PenStyle.gisPsClear;
        }

        #endregion
    }

    /// <inheritdoc/>
    public override void SetOutlinePen(
        System.Drawing.Color _outlineColor,
        DRAROVEL_PenStyle _outlineStyle,
        System.Drawing.Bitmap _outlineBitmap,
        DRAROVEL_BrushStyle _outlinePattern,
        int _width
    )
    {
          DRAROVEL_LogBrush lb = default(DRAROVEL_LogBrush);
        #region Outline Brush
        {
          // Same brush description as SetLinePen, but with the outline colour, pattern and bitmap.
          FPen.Style = _outlineStyle;

          if ( _outlineBitmap != null )
          {
            lb.style = 3u; // BS_PATTERN
            lb.hatch = IntPtr.Zero;
            FPen.setBitmap(_outlineBitmap);
          }
          else
          {
            lb.hatch = IntPtr.Zero;
            if (_outlinePattern == DRAROVEL_BrushStyle.gisBsSolid)
              lb.style = 0u; // BS_SOLID
            else
            if (_outlinePattern == DRAROVEL_BrushStyle.gisBsClear)
              lb.style = 1u; // BS_HOLLOW
            else
            {
              lb.style = 2u; // BS_HATCHED
              lb.hatch = (IntPtr)((int)_outlinePattern - 2);
            }
          }

          lb.color = _outlineColor;
          FPen.LogBrush = lb ;

          FPen.Width = _width;
          FPen.Color = _outlineColor;
          // Outline pens use cap 512; a zero width again turns the pen clear.
          FPen.EndCap = 512;
          if ( _width == 0 ) FPen.Style = DRAROVEL_PenStyle.gisPsClear;
        }
        #endregion
    }

    /// <inheritdoc/>
    public override void SetSelectionPen(
        int _width,
        DRAROVEL_PenStyle _style
    )
    {
      // Only the width and style are stored for selection strokes; cap and join 0 map to Round in
      // strokeSelection.
      FSelectionState.penWidth = _width;
      FSelectionState.penStyle = _style;
      FSelectionState.penCap = 0;
      FSelectionState.penJoin = 0;
    }

    /// <inheritdoc/>
    public override void SetSymbolLinePen(
        System.Drawing.Color _color,
        int _width,
        int _size
    )
    {
          DRAROVEL_LogBrush lb = default(DRAROVEL_LogBrush);

        // A symbol line is drawn piece by piece, each piece solid in one colour. The pieces use
        // flat caps (512), so consecutive pieces butt without overlapping. A GDI+ pen needs no
        // symbol size of its own: the pieces are already measured in pixels.
        lb.style = 0u; // BS_SOLID
        // The symbol pen is always solid in one colour, unless its width is zero.
        lb.hatch = IntPtr.Zero;
        lb.color = _color;

        FPen.Style = DRAROVEL_PenStyle.gisPsSolid;
        FPen.LogBrush = lb ;
        FPen.Width = _width;
        FPen.Color = _color;
        FPen.EndCap = 512;
        if ( _width == 0 ) FPen.Style = DRAROVEL_PenStyle.gisPsClear;
    }

    /// <summary>
    ///   Create a font pen.
    /// </summary>
    /// <returns>
    ///   pen
    /// </returns>
    public System.Drawing.Pen CreateFontPen(
        )
    {
      // Returns the pen built from FPen's current settings.
      return FPen.SelectPen() ;
    }

    /// <summary>
    ///   Create a font pen.
    /// </summary>
    /// <param name="_color">
    ///   pen color
    /// </param>
    /// <param name="_style">
    ///   pen style
    /// </param>
    /// <param name="_width">
    ///   pen width
    /// </param>
    /// <returns>
    ///   pen
    /// </returns>
    public System.Drawing.Pen CreateFontPen(
        System.Drawing.Color _color,
        DRAROVEL_PenStyle _style,
        int _width
    )
    {
      // Writes style, width and colour into FPen before selecting, so later drawing keeps these
      // settings.
      FPen.Style = _style ;
      FPen.Width = _width ;
      FPen.Color = _color ;
      return FPen.SelectPen() ;
    }

        /// <inheritdoc/>
        public override void SetFillBrush(
            System.Drawing.Color _color,
            System.Drawing.Bitmap _bitmap,
            DRAROVEL_BrushStyle _pattern
        )
        {
          // A bitmap takes priority over the pattern, and the style is then whatever FBrush.Bitmap
          // leaves; the colour is set in both cases.
          if ( _bitmap != null )
          {
            FBrush.Bitmap = _bitmap;
          }
          else
          {
            FBrush.Style = _pattern;
          }
          FBrush.Color = _color;
        }
    #endregion DRAROVEL_GDI implementation
    #region DRAROVEL_GDI_Plus implementation
    /// <inheritdoc/>
    public override bool SetTransformation(
        double _angle,
        int _dx,
        int _dy
    )
    {
      // Graphics.Transform returns a copy of the current matrix, which ResetTransformation
      // restores; a second call before the reset overwrites the saved copy.
      oldMatrix = Graphics.Transform;

        {
          // Translation and rotation are both prepended, so drawing coordinates become relative to
          // (_dx, _dy) and rotate around that point.
          Graphics.TranslateTransform( _dx, _dy );
          // _angle is in radians; π / 2 turns by 90 degrees, clockwise on a y-down Graphics.
          Graphics.RotateTransform( (float)LorlaRel.RTL.__Global.RadToDeg( _angle ) );
        }

      FTransformationSet = true;
      return true;
    }

    /// <inheritdoc/>
    public override void ResetTransformation()
    {
      // Restores the matrix saved by the last SetTransformation and clears the flag read by
      // GetSpace4Underline.
      FTransformationSet = false;
      Graphics.Transform = oldMatrix;
    }

    /// <inheritdoc/>
    public override void DrawLine(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
        // Nothing is drawn when SelectPen returns null.
        System.Drawing.Pen pen = FPen.SelectPen() ;
      if ( pen != null )
        Graphics.DrawLine( pen, _x1, _y1, _x2, _y2 );
    }

    /// <inheritdoc/>
    public override void DrawLineEx(
            int _x1,
            int _y1,
            int _x2,
            int _y2
        )
    {    

        // Same as DrawLine but with the pen from SelectPenEx.
        System.Drawing.Pen pen = FPen.SelectPenEx();
        if ( pen != null )
            Graphics.DrawLine( pen, _x1, _y1, _x2, _y2 );
    }

    /// <inheritdoc/>
    public override void Polyline(
        System.Drawing.Point[] _points,
        int _count
    )
    {
          // Fewer than two points draws nothing. Only the first _count points are copied, so a
          // longer array is fine. While a path is open the lines go into FPath instead of being
          // drawn, even when no pen is available.
          System.Drawing.Pen pen ;
          System.Drawing.Point[] points = null;

          if ( _count < 2 )
              return;

          LorlaRel.RTL.__Global.SetLength( ref points, _count );
          for ( int i = 0 ; i <= _count - 1 ; i++ )
          {
            points[i] = _points[i];
          }

          pen = FPen.SelectPenEx() ;

          if ( FPath != null )
            FPath.AddLines( points ) ;
          else if ( pen != null )
            Graphics.DrawLines( pen, points ) ;
    }

    /// <inheritdoc/>
    public override void PolylineEx(
        System.Drawing.Point[] _points,
        int _part,
        int _count
    )
    {
          // A two-point line whose ends coincide is drawn as a single 1x1 pixel in the pen colour,
          // unless the pen is clear; FBrush keeps that colour and the solid style afterwards.
          System.Drawing.Point[] points = null;

          if ( _count < 2 )
              return;

          if ( ( _count == 2 ) && ( _points[0].X == _points[1].X ) && ( _points[0].Y == _points[1].Y ) )
          {
              if (FPen.Style == DRAROVEL_PenStyle.gisPsClear)
                  return;

            FBrush.Color = FPen.Color;
            FBrush.Style = DRAROVEL_BrushStyle.gisBsSolid;
            System.Drawing.Brush brush = FBrush.SelectBrush();
            if ( brush != null )
                Graphics.FillRectangle(brush,
                  _points[0].X, _points[0].Y, 1, 1);
          }
          else
          {
              LorlaRel.RTL.__Global.SetLength( ref points, _count );
              for ( int i = 0 ; i <= _count - 1 ; i++ )
              {
                // Points are taken from index _part onward, so _part + _count must not exceed the
                // array length.
                points[i] = _points[_part + i];
              }

              System.Drawing.Pen pen = FPen.SelectPenEx() ;
              if ( pen != null )
                Graphics.DrawLines( pen, points ) ;
          }
    }

    /// <summary>
    ///   Draw a multi-part polyline using the extended pen.
    /// </summary>
    /// <param name="_points">
    ///   list of points
    /// </param>
    /// <param name="_parts">
    ///   number of points in each part
    /// </param>
    /// <param name="_count">
    ///   number of parts
    /// </param>
    public void PolyPolylineEx(
        System.Drawing.Point[] _points,
        int[] _parts,
        int _count
    )
    {
         // _parts holds the point counts of consecutive parts in _points and k is the start of the
         // current part. E.g. parts {3, 1, 2}: points 0-2 are drawn, point 3 is skipped as a lone
         // point, points 4-5 are drawn.
         System.Drawing.Pen pen;
         System.Drawing.Point[] points = null;
         int k, j;

         if (_count == 0)
             return;

          pen = FPen.SelectPenEx();
          if (pen != null)
          {
              k = 0;

              for (j = 0; j <= _count - 1; j++)
            {
                // do NOT allow to draw only one point
                if (_parts[j] > 1)
                {
                    LorlaRel.RTL.__Global.SetLength(ref points, _parts[j]);
                    for (int i = 0; i <= _parts[j] - 1; i++)
                    {
                        points[i] = _points[k + i];
                    }
                    Graphics.DrawLines(pen, points);
                }
                // k advances for skipped parts too, so later parts keep their offsets.
                k += _parts[j];
            }
        }
    }

    /// <inheritdoc/>
    public override void PolyPolyline(
        System.Drawing.Point[] _points,
        int[] _parts,
        int _count
    )
    {
          // Same part walk as PolyPolylineEx, with the pen from SelectPen; the open path is not
          // used.
          System.Drawing.Pen pen;
          System.Drawing.Point[] points = null;
          int k, j;

          if ( _count == 0 )
              return;

          pen = FPen.SelectPen();
          if ( pen != null )
          {
              k = 0;

              for ( j = 0 ; j <= _count - 1 ; j++ )
              {
                  // do NOT allow to draw only one point                                
                  if (_parts[j] > 1)
                  {
                      LorlaRel.RTL.__Global.SetLength( ref points, _parts[j] );
                      for ( int i = 0 ; i <= _parts[j] - 1 ; i++ )
                      {
                          points[i] = _points[k + i];
                      }
                      Graphics.DrawLines( pen, points );
                  }
                  k += _parts[j];
              }
          }
    }

    /// <inheritdoc/>
    public override void PolyPolygon(
        System.Drawing.Point[] _points,
        int[] _parts,
        int _count
    )
    {
        // Fills all parts as one polygon, then strokes each ring with PolyPolyline. The pen width
        // is 0 during the fill and restored in finally, before the rings are stroked.
        int i, k, w;
        System.Drawing.Point[] points = null;

        w = FPen.Width ;
        try {
          FPen.Width = 0;

          k = 0;
          for ( i = 0 ; i <= _count - 1 ; i++ )
          {
            k += _parts[i] ;
          }
          // One extra slot per part after the first holds the link back to _points[0]; e.g. parts
          // {4, 3} give 4 + 3 + 1 = 8 slots.
          k += _count - 1;

          LorlaRel.RTL.__Global.SetLength( ref points, k );

          int k0 = 0, k1 = 0;
          for ( i = 0 ; i <= _count - 1 ; i++ )
          {
            int j ;

                for ( j = 0 ; j <= _parts[i] - 1 ; j++ )
                {
                    points[k0 + j] = _points[k1 + j] ;
                }
                // The first part is copied as is; every later part is followed by _points[0], so
                // for parts {4, 3} slots 0-3 hold the first ring, 4-6 the second, and slot 7
                // returns to _points[0].
                if (i == 0)
                    k0 += _parts[i];
                else
                {
                    points[k0 + _parts[i]] = _points[0] ;
                    k0 += _parts[i] + 1;
                }
            k1 += _parts[i];
          }

          PolygonEx( points, 0, k ) ;
        }
        finally {
          FPen.Width = w ;
          // Outlines are drawn in finally, so they appear even if the fill throws.
          PolyPolyline( _points, _parts, _count );
        }
    }

    /// <inheritdoc/>
    public override void Rectangle(
        System.Drawing.Rectangle _rect
    )
    {
      // Splits the rectangle into its edges.
      Rectangle( _rect.Left, _rect.Top, _rect.Right, _rect.Bottom);
    }

    /// <inheritdoc/>
    public override void Rectangle(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
        System.Drawing.Pen pen = FPen.SelectPen() ;
        System.Drawing.Brush brush = FBrush.SelectBrush() ;

        // A zero extent becomes 1 so a degenerate rectangle still shows, e.g. x1 = x2 = 10 gives a
        // range of 1; negative ranges pass through unchanged.
        int _trange=  _x2 - _x1;
        if (_trange == 0)
            _trange =1;

        int _trange2 = _y2 - _y1;
        if (_trange2 == 0)
            _trange2 =1;

        // The same corner rectangle is used for the fill and the outline.
        if ( brush != null )
          Graphics.FillRectangle( brush, __Global.MakeRect(_x1, _y1, _x1 + _trange, _y1 + _trange2) );
        if ( pen != null )
          Graphics.DrawRectangle( pen, __Global.MakeRect(_x1, _y1, _x1 + _trange, _y1 + _trange2) );
    }

    /// <inheritdoc/>
    public override void Ellipse(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {

        System.Drawing.Pen pen = FPen.SelectPen() ;
        System.Drawing.Brush brush = FBrush.SelectBrush() ;
      // The box is given as x1, y1 and a size of x2 − x1 by y2 − y1, filled first and then
      // outlined.
      if ( brush != null )
        Graphics.FillEllipse( brush, _x1, _y1, _x2 - _x1, _y2 - _y1 );
      if ( pen != null )
        Graphics.DrawEllipse( pen, _x1, _y1, _x2 - _x1, _y2 - _y1 );
    }

    /// <inheritdoc/>
    public override void Polygon(
        System.Drawing.Point[] _points
    )
    {
      // The count is the array length, or 0 for null, and the overload below draws nothing below 3
      // points.
      Polygon( _points, (_points != null ? _points.Length : 0) - 1 + 1);
    }

    /// <inheritdoc/>
    public override void Polygon(
        System.Drawing.Point[] _points,
        int _count
    )
    {
          System.Drawing.Pen pen ;
          System.Drawing.Brush brush ;
          System.Drawing.Point[] points = null;

          // Fewer than three points draws nothing.
          if ( _count < 3 )
              return;
          
          // FPen's end cap is set to 0 and stays so after the call.
          FPen.EndCap = 0;
          pen = FPen.SelectPen() ;
          brush = FBrush.SelectBrush() ;

          LorlaRel.RTL.__Global.SetLength( ref points, _count );
          for ( int i = 0 ; i <= _count - 1 ; i++ )
          {
            points[i] = _points[i];
          }

          // Fill first, then outline, so the outline is drawn on top of the fill.
          if ( brush != null )
              Graphics.FillPolygon( brush, points );
          if ( pen != null )
              Graphics.DrawPolygon( pen, points ) ;
    }

    /// <inheritdoc/>
    public override void Polygon(
        System.Drawing.Point[] _points,
        int _part,
        int _count
    )
    {
          System.Drawing.Brush brush ;
          System.Drawing.Pen pen ;
          System.Drawing.Point[] points = null;

          // Points from _part onward, with the extended pen; fewer than three points draws
          // nothing.
          if ( _count < 3 )
              return;

          {
            LorlaRel.RTL.__Global.SetLength( ref points, _count );
            for ( int i = 0 ; i <= _count - 1 ; i++ )
            {
              points[i] = _points[_part + i];
            }

            FPen.EndCap = 0;


            pen = FPen.SelectPenEx() ;
            brush = FBrush.SelectBrush() ;

            if ( brush != null  )
              Graphics.FillPolygon( brush, points ) ;

            // When no extended pen is available but a fill was drawn and the pen is zero-width or
            // clear, the polygon is outlined with a 1-pixel pen in the brush colour.
            if ( pen != null )
              Graphics.DrawPolygon( pen, points ) ;
            else if (( brush != null ) &&
                ( FPen.Width == 0 || FPen.Style  == DRAROVEL_PenStyle.gisPsClear))
            {             
              // The temporary pen is freed in finally.
              pen = new System.Drawing.Pen(FBrush.Color, 1);
               try {
                  Graphics.DrawPolygon( pen, points ) ;
               }
                finally {
                        object _obj = pen;
                        __Global.FreeObject(ref _obj);
                        pen = (System.Drawing.Pen)_obj;
                }
            }
          }
    }

    /// <inheritdoc/>
    public override void PolygonEx(
        System.Drawing.Point[] _points,
        int _part,
        int _count
    )
    {
          // Same as the Polygon overload with an offset, without the brush-coloured outline when
          // there is no pen.
          System.Drawing.Brush brush ;
          System.Drawing.Pen pen ;
          System.Drawing.Point[] points = null;

          if ( _count < 3 )
              return;

          LorlaRel.RTL.__Global.SetLength( ref points, _count );
          for ( int i = 0 ; i <= _count - 1 ; i++ )
          {
            points[i] = _points[_part + i];
          }

          FPen.EndCap = 0;

          pen = FPen.SelectPenEx();
          brush = FBrush.SelectBrush();            

          if ( brush != null)
            Graphics.FillPolygon( brush,points ) ;

          if ( pen != null )
            Graphics.DrawPolygon( pen, points ) ;
    }

    /// <inheritdoc/>
    public override void Pie(
        int _center_x,
        int _center_y,
        int _size,
        double _start,
        double _stop
    )
    {
          // The box is a square of side _size around the centre, halved in integers, so size 11
          // spans c − 5 to c + 5.
          System.Drawing.Point _p1 = LorlaRel.RTL.__Global.Point( _center_x - _size / 2, _center_y - _size / 2 ) ;
          System.Drawing.Point _p2 = LorlaRel.RTL.__Global.Point( _center_x + _size / 2, _center_y + _size / 2 ) ;
          // Angles come in radians; GDI+ measures degrees clockwise from the positive x axis, so
          // −90 starts from the top. E.g. start 0 and stop π / 2 give start −90 and sweep 90, the
          // quarter from 12 to 3 o'clock.
          int _startAngle = (int)( LorlaRel.RTL.__Global.Round( _start * 180 / Math.PI) - 90 );
          int _sweepAngle = (int)LorlaRel.RTL.__Global.Round( ( _stop - _start ) * 180 / Math.PI );

          System.Drawing.Pen pen = FPen.SelectPen() ;
          System.Drawing.Brush brush = FBrush.SelectBrush() ;
          if ( brush != null )
            Graphics.FillPie( brush, _p1.X, _p1.Y , _p2.X - _p1.X, _p2.Y - _p1.Y, _startAngle, _sweepAngle );
          if ( pen != null )
            Graphics.DrawPie( pen, _p1.X, _p1.Y , _p2.X - _p1.X, _p2.Y - _p1.Y, _startAngle, _sweepAngle );
    }

    /// <inheritdoc/>
    public override void DrawSymbol(
        System.Drawing.Rectangle _rect,
        Object _graphic,
        Boolean _transparent,
        double _angle,
        int _dx,
        int _dy
    )
    {
      // The transformation is set for every call, even at angle 0, and reset in finally; _rect is
      // relative to (_dx, _dy) in the rotated space.
      SetTransformation( _angle, _dx, _dy );
      try
      {
        // Images and icons are drawn into _rect; any other object draws nothing.
        if (_graphic is System.Drawing.Image)
          FGraphics.DrawImage((_graphic as System.Drawing.Image), _rect);
        else if (_graphic is System.Drawing.Icon)
          FGraphics.DrawIcon((_graphic as System.Drawing.Icon), _rect);
      }
      finally
      {
        ResetTransformation();
      }
    }

    /// <inheritdoc/>
    public override void Draw(
        int _x,
        int _y,
        System.Drawing.Image _image
    )
    {
      // Pixel units make _x and _y device pixels, and PageUnit stays Pixel after the call;
      // DrawImage at a point sizes the image by its own DPI.
      Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;

      Graphics.DrawImage( _image, __Global.MakePoint(_x, _y) );
    }

    /// <inheritdoc/>
    public override void Draw(
        int _x,
        int _y,
        System.Windows.Forms.ImageList _images,
        int _index
    )
    {
      // With no Graphics, a temporary Graphics is built on the current bitmap.
      if (Graphics == null && FBitmap != null)
      {
        // The temporary Graphics is disposed in finally; the device's Graphics stays null.
        System.Drawing.Bitmap _new_bitmap = FBitmap;
        try
        {
            System.Drawing.Graphics _g = System.Drawing.Graphics.FromImage(_new_bitmap);
          try
          {
            _images.Draw(_g, _x, _y, _index);
          }
          finally { _g.Dispose(); _g = null; }
        }
        finally { _new_bitmap = null; }
      }
      else
        _images.Draw(Graphics, _x, _y, _index);
    }

    /// <inheritdoc/>
    public override void Draw(
        int _x,
        int _y,
        DRAROVEL_Metafile _metafile,
        Color _color
    )
    {
      // The metafile is drawn into a rectangle of its own Width and Height, so its size in pixels
      // is kept whatever its DPI.
      Graphics.PageUnit = GraphicsUnit.Pixel ;

        Graphics.DrawImage(_metafile.Metafile, new System.Drawing.Rectangle(_x, _y, _metafile.Metafile.Width, _metafile.Metafile.Height));
    }

    /// <inheritdoc/>
    public override void StretchDraw(
        System.Drawing.Rectangle _rect,
        System.Drawing.Image _graphic,
        double _angle,
        int _dx,
        int _dy
    )
    {
      // Nearest-neighbour interpolation with a half-pixel offset keeps stretched pixels as sharp
      // blocks aligned to the destination grid; both modes are restored before the transformation
      // is reset.
      SetTransformation( _angle, _dx, _dy );
      try
      {
          System.Drawing.Drawing2D.InterpolationMode _io = FGraphics.InterpolationMode;
        FGraphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        System.Drawing.Drawing2D.PixelOffsetMode _po = FGraphics.PixelOffsetMode;
        FGraphics.PixelOffsetMode = PixelOffsetMode.Half;
        try
        {
          FGraphics.DrawImage( _graphic, _rect );
        }
        finally {
          FGraphics.PixelOffsetMode = _po;
          FGraphics.InterpolationMode = _io;
        }
      }
      finally {
        ResetTransformation() ;
      }

    }

    /// <inheritdoc/>
    public override void StretchDrawOnCanvas(
        System.Drawing.Rectangle _rect,
        Object _bitmap,
        System.Drawing.Color _color
    )
    {
          // _bitmap must be a Bitmap: the as-cast gives null otherwise. The image is composed in a
          // temporary bitmap of the source size: the clip area is filled with _color, the source
          // is drawn stretched into _rect, and parts of _rect outside the source size are cut off.
          Bitmap eBit = _bitmap as Bitmap ;
          Bitmap eBitmap = new Bitmap(eBit.Width, eBit.Height);
          System.Drawing.Graphics eGraphics;

          try {
            eGraphics = System.Drawing.Graphics.FromImage(eBitmap);
            try {
              eGraphics.FillRectangle( new
                System.Drawing.SolidBrush( _color ),
                ClipRect.Left, ClipRect.Top,
                ClipRect.Width, ClipRect.Height ) ;
              eGraphics.DrawImage( eBit, _rect ) ;
            }
            finally {
                      object _obj = eGraphics;
                      __Global.FreeObject(ref _obj);
                      eGraphics = (System.Drawing.Graphics)_obj;
            }
            // The composed bitmap is drawn onto the device at the origin and then freed.
            Graphics.DrawImage( eBitmap, 0, 0 ) ;
          }
          finally {
                   object _obj = eBitmap;
                   __Global.FreeObject(ref _obj);
                   eBitmap = (System.Drawing.Bitmap)_obj;
          }
    }

    /// <inheritdoc/>
    public override float AdjustFontSize(
        float _size,
        int _height
    )
    {
        // The size comes from _height only: 2 pixels per 96 ppi are taken off and two thirds of
        // the rest kept, in integers. E.g. height 30 at 96 ppi gives (30 − 2) × 2 / 3 = 18; at 192
        // ppi (30 − 4) × 2 / 3 = 17.
        return ( _height - 2 * Font.PixelsPerInch / 96 ) * 2 / 3;
    }

    /// <inheritdoc/>
    public override void Print(
        int _x,
        int _y,
        System.Drawing.Image _image
    )
    {
        // The image box runs from (_x, _y) to (_x + width, _y + height) in corner coordinates.
        System.Drawing.Rectangle _trect =  __Global.MakeRect (_x, _y, _x + _image.Width, _y + _image.Height);

        // force not using the cached device context
        if ( myHandle != IntPtr.Zero )
        {
          FGraphics.ReleaseHdc( myHandle );
          myHandle = IntPtr.Zero;
        }

        // Graphics.Clip returns a copy, so the saved region restores the clip exactly after the
        // image is drawn.
        System.Drawing.Region oldClip = FGraphics.Clip;
        try {
          FGraphics.IntersectClip(_trect);
          FGraphics.DrawImage( _image, _trect );
        }
        finally {
          FGraphics.Clip = oldClip;
        }
    }

    /// <inheritdoc/>
    public override void CreateRectOutRgn(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
      // The region is built from the corner coordinates; DeleteOutRgn frees it.
      RegionOut = new System.Drawing.Region(
          __Global.MakeRect(_x1, _y1, _x2, _y2)
      );
    }

    /// <inheritdoc/>
    public override void SetOutRgn(
        System.Drawing.Rectangle _rect
    )
    {
      // The clip becomes RegionOut, then is cut to _rect grown by one pixel on each side, so
      // strokes on the rectangle's border are kept.
      Graphics.Clip = RegionOut;
      Graphics.IntersectClip( __Global.MakeRect(_rect.Left-1, _rect.Top-1, _rect.Right+1, _rect.Bottom+1) );
    }

    /// <inheritdoc/>
    public override void FillOutRgn()
    {
      // Fills the visible clip bounds, rounded outward, through FillRect, so only the area inside
      // the clip set by SetOutRgn is painted.
      System.Drawing.RectangleF rrect = Graphics.VisibleClipBounds ;
      FillRect(System.Drawing.Rectangle.Ceiling(rrect)) ;
    }

    /// <inheritdoc/>
    public override void DeleteOutRgn()
    {
      object _obj = RegionOut;
      __Global.FreeObject(ref _obj);
      RegionOut = (System.Drawing.Region)_obj;
    }

    /// <inheritdoc/>
    public override void ResetClipRgn()
    {
      // nothing to do
    }

    /// <inheritdoc/>
    public override void SetClipRgn(
        System.Drawing.Rectangle _rect
    )
    {
      // Same as SetOutRgn, using RegionClip.
      Graphics.Clip = RegionClip;
      Graphics.IntersectClip( __Global.MakeRect(_rect.Left-1, _rect.Top-1, _rect.Right+1, _rect.Bottom+1) );
    }

    /// <inheritdoc/>
    public override bool IsClipRgn()
    {
        // RegionClip exists only between CreateRectClipRgn or a selection path and DeleteClipRgn.
        return RegionClip != null;
    }

    /// <inheritdoc/>
    public override void CreateRectClipRgn(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
      // The region is built from the corner coordinates; DeleteClipRgn frees it.
      RegionClip = new System.Drawing.Region(
          __Global.MakeRect(_x1, _y1, _x2, _y2)
      );
    }


    /// <inheritdoc/>
    public override void FillClipRgn(
        System.Drawing.Rectangle _rect,
        System.Drawing.Image _image
    )
    {
          // _image is loaded with 1:1 pixels in 96x96 pixels per inch. therefore there
          // is a need to increase width and height
          int _w = (int)LorlaRel.RTL.__Global.Trunc( _image.Width * Font.PixelsPerInch / 96.0 );
          // The image is tiled over _rect with steps scaled from 96 ppi to the font's resolution,
          // e.g. a 32-pixel image at 192 ppi steps 64. Tiles start at left and top and continue
          // while the start is at or below right and bottom.
          int _h = (int)LorlaRel.RTL.__Global.Trunc(_image.Height * Font.PixelsPerInch / 96.0);
          System.Drawing.Region _old = null;
          System.Drawing.Region _selectclip;

          // The clip is replaced only when drawing straight on a Graphics with no metafile or
          // bitmap; the cached HDC is returned first so GDI+ can draw.
          if ( FMetafile == null )
             if ( FBitmap == null )
              {
                // release the cached device context
                if ( myHandle != IntPtr.Zero )
                {
                  FGraphics.ReleaseHdc( myHandle );
                  myHandle = IntPtr.Zero;
                }

                // The old clip is saved to be restored in finally.
                if ( FGraphics.Clip != null)
                  _old = FGraphics.Clip ;

                // RegionClip limits the tiles to the clip region when it exists; otherwise the
                // current clip stays.
                if ( RegionClip != null )
                {
                  _selectclip = RegionClip;
                  FGraphics.Clip = _selectclip;
                }
                else
                    _selectclip = null;

                }

          try {
            int _ty = _rect.Top;
            while ( _ty <= _rect.Bottom )
            {
              int _tx = _rect.Left ;
              while ( _tx <= _rect.Right )
              {
                // PrintImage draws only Bitmap images, at their own size and resolution.
                PrintImage( _tx, _ty, _image);
                _tx += _w;
              }
              _ty += _h;
            }
          }
          finally {
            // The saved clip is put back under the same metafile and bitmap conditions under which
            // it was replaced.
            if ( FMetafile == null )
               if ( FBitmap == null )
                {
                  FGraphics.Clip = _old ;
                  _selectclip = null ;
                }
          }
    }

    /// <inheritdoc/>
    public override void DeleteClipRgn()
    {
      object _obj = RegionClip;
      __Global.FreeObject(ref _obj);
      RegionClip = (System.Drawing.Region)_obj;
    }

    /// <inheritdoc/>
    public override void MoveTo(
        int _x,
        int _y
    )
    {
      // Moves the GDI current position on the HDC; reading Handle takes the HDC through getHandle,
      // and the previous position is discarded.
      System.Drawing.Point oldp;
      LorlaRel.RTL.Windows.MoveToEx ( Handle, _x, _y, out oldp );
    }

    /// <inheritdoc/>
    public override void LineTo(
        int _x,
        int _y
    )
    {
        System.Drawing.Point p;

      // MoveToEx returns the previous position in p, so moving to 0,0 reads the current point; the
      // GDI+ line then runs from p to (_x, _y) and MoveTo stores the end. E.g. MoveTo(5, 5) then
      // LineTo(20, 5) draws from 5,5 to 20,5.
      LorlaRel.RTL.Windows.MoveToEx ( Handle, 0, 0, out p );
      System.Drawing.Pen pen = FPen.SelectPen() ;
      if ( pen != null )
          Graphics.DrawLine( pen, p.X, p.Y, _x, _y );

      MoveTo ( _x, _y ) ;
    }

    /// <inheritdoc/>
    public override void LineToEx(
        int _x,
        int _y
    )
    {

        System.Drawing.Point p;

        // Same as LineTo, with the pen from SelectPenEx.
        LorlaRel.RTL.Windows.MoveToEx(Handle, 0, 0, out p);
        System.Drawing.Pen pen = FPen.SelectPenEx();
        if ( pen != null )           
            Graphics.DrawLine( pen, p.X, p.Y, _x, _y );
        
        MoveTo ( _x, _y ) ;
    }

    /// <inheritdoc/>
    public override void DrawCache(
        System.Drawing.Rectangle _dest,
        DRAROVEL_GDI _canvas,
        System.Drawing.Rectangle _src,
        bool _always,
        int _background
    )
    {
        // The other device must be a DRAROVEL_GDIPlus; any other type gives a null reference.
        DRAROVEL_GDIPlus _ggdi = _canvas as DRAROVEL_GDIPlus ;
        // Copies the other device's bitmap onto this device's Graphics; _always is passed as
        // _free, so false makes that device reopen its bitmap afterwards.
        _ggdi.CopyRectangle( _dest, Graphics, _src, _background, _always ) ;
    }

    /// <inheritdoc/>
    public override void InitSelection(
        System.Drawing.Color _color,
        System.Drawing.Bitmap _pattern,
        bool _selectionOutlineOnly,
        DRAROVEL_Device _device
    )
    {
          // Starts a new selection pass: nothing drawn yet, colour, antialiasing and outline mode
          // chosen, and two ARGB buffers sized as the current clip.
          System.Drawing.Color selColor = __Global.ConvertColor( 65535 );
          FSelectionState.something = false;

        {
          // One specific input colour is replaced by the fixed selection colour with antialiasing
          // off; any other colour is used as given with antialiasing on.
          if (_color == __Global.ConvertColor( 16777215 ))
          {
            FSelectionState.color = selColor;
            FSelectionState.antiAlias=false;
          }
          else
          {
            FSelectionState.color = _color;
            FSelectionState.antiAlias = true;
          }
          FSelectionState.outlineOnly = _selectionOutlineOnly;
        }

        // The buffer size comes from the clip bounds rounded outward, e.g. a clip of 799.5 by
        // 599.2 gives 800 by 600.
        System.Drawing.Rectangle _trect =  System.Drawing.Rectangle.Ceiling(FGraphics.ClipBounds) ;

        // Metafile output wider than 5000 and taller than 2000 gets no buffers; the selection
        // drawing methods then return early on a null buffer and FinishSelection records nothing.
        if ( (_device == DRAROVEL_Device.gisDeviceMetafile) &&
            ((_trect.Right - _trect.Left) > 5000) &&
            ((_trect.Bottom - _trect.Top) > 2000) )
        // large metafile output: no selection buffers
        {
            FSelectionState.bmp = null;
            FSelectionState.bmpInside = null;

        }
        else
        {
            try
            {
                // allways create transparent memory bitmaps
                FSelectionState.bmp = new System.Drawing.Bitmap(
                    _trect.Right - _trect.Left,
                    _trect.Bottom - _trect.Top,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb
                );
                FSelectionState.bmp.MakeTransparent() ;
                // allways create transparent memory bitmaps
                FSelectionState.bmpInside = new System.Drawing.Bitmap(
                    _trect.Right - _trect.Left,
                    _trect.Bottom - _trect.Top,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb
                );
                FSelectionState.bmpInside.MakeTransparent() ;
            }
            catch (System.Exception)
            {
                object _obj = FSelectionState.bmp;
                __Global.FreeObject(ref _obj);
                FSelectionState.bmp = (System.Drawing.Bitmap)_obj;
                _obj = FSelectionState.bmpInside;
                __Global.FreeObject(ref _obj);
                FSelectionState.bmpInside = (System.Drawing.Bitmap)_obj;
            }
        }
        // No pattern is set at the start of a pass.
        FSelectionState.pattern = null;
    }

    /// <inheritdoc/>
    public override void FinishSelection()
    {
        System.Drawing.Graphics eGraphics;
        object _obj;

        // Only a pass that drew something produces a selection bitmap; otherwise the outline
        // buffer is freed.
        if (FSelectionState.something)
        {
            // In outline-only mode the inside buffer, where inner strokes are white, is laid over
            // the outline buffer and white is made transparent, leaving the rim: a line stroked at
            // width + 2 with the inner stroke at width leaves one coloured pixel on each side.
            if (FSelectionState.outlineOnly)
            {
                eGraphics = System.Drawing.Graphics.FromImage(FSelectionState.bmp);
                try {
                  eGraphics.DrawImage(FSelectionState.bmpInside, 0, 0);
                }
                finally {
                          _obj = eGraphics;
                          __Global.FreeObject(ref _obj);
                          eGraphics = (System.Drawing.Graphics)_obj;
                          FSelectionState.bmp.MakeTransparent(System.Drawing.Color.White) ;
                }
            }
          _obj = FBitmapSelection;
          __Global.FreeObject(ref _obj);
          FBitmapSelection = (System.Drawing.Bitmap)_obj;
          // The buffer becomes FBitmapSelection after the previous one is freed; from here
          // FBitmapSelection owns it.
          FBitmapSelection = FSelectionState.bmp;
        }
        else {
            _obj = FSelectionState.bmp;
            __Global.FreeObject(ref _obj);
            FSelectionState.bmp = (System.Drawing.Bitmap)_obj;
        }

        // The inside buffer and pattern are freed in both cases.
        _obj = FSelectionState.bmpInside;
        __Global.FreeObject(ref _obj);
        FSelectionState.bmpInside = (System.Drawing.Bitmap)_obj;
        _obj = FSelectionState.pattern;
        __Global.FreeObject(ref _obj);
        FSelectionState.pattern = (System.Drawing.Bitmap)_obj;
    }

    #region path implementation

    /// <inheritdoc/>
    public override void BeginPath()
    {
      // An open path is kept, so repeated BeginPath calls add to the same path until a
      // PathToRegion method frees it.
      if ( FPath != null )
        return;

      // Winding fill mode applies to the region built from this path.
      FPath = new System.Drawing.Drawing2D.GraphicsPath(
                System.Drawing.Drawing2D.FillMode.Winding
              ) ;
    }

    /// <inheritdoc/>
    public override void EndPath()
    {
      // there is no special routine for EndPath()
    }

    /// <inheritdoc/>
    public override Boolean StrokePath()
    {
      // Strokes FPath without freeing it and returns true even when no pen is available.
      System.Drawing.Pen pen;
      Boolean _result = true;

      pen = FPen.SelectPen();
      if ( pen != null )
        Graphics.DrawPath( pen, FPath ) ;

      return _result;
    }

    /// <inheritdoc/>
    public override void WidenPath()
    {
        // Replaces FPath with the area a stroke of the extended pen would cover, so it can be
        // turned into a region; FPath must exist.
        System.Drawing.Pen pen = FPen.SelectPenEx() ;
      FPath.Widen( pen );
    }

    /// <summary>
    ///   Creates a rectangular region.
    /// </summary>
    /// <param name="_x1">
    ///   x1-coord.
    /// </param>
    /// <param name="_y1">
    ///   y1-coord.
    /// </param>
    /// <param name="_x2">
    ///   x2-coord.
    /// </param>
    /// <param name="_y2">
    ///   y2-coord.
    /// </param>
    /// <returns>
    ///   Region handle.
    /// </returns>
    public IntPtr CreateRectRgn(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
        // Returns a native region handle, which has to be deleted with DeleteObject once it is no
        // longer needed.
        return LorlaRel.RTL.Windows.CreateRectRgn(_x1, _y1, _x2, _y2);
    }

    /// <inheritdoc/>
    public override void PolygonPathToRegion(
        int _winding
    )
    {
          System.Drawing.Region      _R ;
          System.Drawing.Region      _uni;
          System.Drawing.RectangleF _RectBound;
          object _obj;

        // interior - sub polygons are holes
        _R = new System.Drawing.Region( FPath );

        try {
          if ( _R == null )
            _RectBound = new System.Drawing.RectangleF(0, 0, 0, 0);
          else
            _RectBound = _R.GetBounds(Graphics);

          // Bounds with zero width and zero height, such as a single point, are skipped; the
          // finally still frees the region and the path.
          if ( _RectBound.Left == _RectBound.Right
            && _RectBound.Top == _RectBound.Bottom
          ) return ;

          // The region becomes RegionOut itself, so _R is cleared and finally does not free it.
          if ( RegionOut == null )
          {
              RegionOut = _R;
              _R = null;
          }
          else
          {
            if ( _winding == (int)DRAROVEL_SelectionState.gisSsOr )
            {
              // UnionRegions builds a new region through GDI handles; the old RegionOut is freed
              // before it is replaced.
              _uni = UnionRegions( RegionOut, _R ) ;
                _obj = RegionOut;
                __Global.FreeObject(ref _obj);
                RegionOut = (System.Drawing.Region)_obj;
                RegionOut = _uni;
            }
            else
              RegionOut.Xor(_R);
          }

        }
        finally {
                 _obj = _R;
                 __Global.FreeObject(ref _obj);
                 _R = (System.Drawing.Region)_obj;
                 _obj = FPath;
                 __Global.FreeObject(ref _obj);
                 FPath = (System.Drawing.Drawing2D.GraphicsPath)_obj;
        }
    }

    /// <inheritdoc/>
    public override void SelectionPolygonPathToRegion(
        int _winding
    )
    {
          System.Drawing.Region      _R;
          System.Drawing.Region      _uni;
          System.Drawing.RectangleF _RectBound;
          object _obj;

        // interior - sub polygons are holes
        _R = new System.Drawing.Region( FPath );
        try {
                if ( _R == null )
                _RectBound = new System.Drawing.RectangleF(0, 0, 0, 0);
                else
                _RectBound = _R.GetBounds(Graphics);

          if ( _RectBound.Left == _RectBound.Right
            && _RectBound.Top == _RectBound.Bottom
          ) return ;

          if ( RegionClip == null )
          {
              RegionClip = _R;
              _R = null;
          }
          else
          {
            if ( _winding == (int)DRAROVEL_SelectionState.gisSsOr )
            {
              // The old RegionClip is freed after the union is built and before it is replaced.
              _uni = UnionRegions( RegionClip, _R) ;
                _obj = RegionClip;
                __Global.FreeObject(ref _obj);
                RegionClip = (System.Drawing.Region)_obj;
                RegionClip = _uni;
            }
            else
              RegionClip.Xor(_R);
          }
        }
        finally {
                 _obj = _R;
                 __Global.FreeObject(ref _obj);
                 _R = (System.Drawing.Region)_obj;
                 _obj = FPath;
                 __Global.FreeObject(ref _obj);
                 FPath = (System.Drawing.Drawing2D.GraphicsPath)_obj;
        }
    }

    /// <inheritdoc/>
    public override void SelectionPolygonOutlinePathToRegion(
        int _outlinewidth,
        Boolean _markselected,
        int _x,
        int _y
    )
    {
          System.Drawing.Region      _R;
          System.Drawing.Region      _P;
          System.Drawing.Region      _uni;
          System.Drawing.RectangleF _RectBound;
          System.Drawing.Drawing2D.GraphicsPath _oldGraphicsPath;
          object _obj;

        // interior - sub polygons are holes
        _R = new System.Drawing.Region( FPath );

        try {
          if ( _R == null )
            _RectBound = new System.Drawing.RectangleF(0, 0, 0, 0);
          else
            _RectBound = _R.GetBounds(Graphics);

          if ((_RectBound.Right - _RectBound.Left < 2 * _outlinewidth ) || _RectBound.Bottom - _RectBound.Top < 2 * _outlinewidth)
          {
            if ( !_markselected )
              return ;
            else
            {// shape smaller than the outline - mark it with a small frame around the point

              // The shape's path is set aside so BeginPath opens a new one, since it returns early
              // while FPath is set; the finally frees the mark's path and puts the shape's back.
              _oldGraphicsPath    = FPath;
              FPath = null;

              try
              {
                BeginPath() ;
                // A closed 2x2 square of lines around (_x, _y), widened by the extended pen into a
                // fillable mark.
                AddPolygon( new System.Drawing.Point[] {
                              LorlaRel.RTL.__Global.Point( _x - 1, _y - 1 ),
                              LorlaRel.RTL.__Global.Point( _x - 1, _y + 1 ),
                              LorlaRel.RTL.__Global.Point( _x + 1, _y + 1 ),
                              LorlaRel.RTL.__Global.Point( _x + 1, _y - 1 ),
                              LorlaRel.RTL.__Global.Point( _x - 1, _y - 1 )
                            }, 5 ) ;

                EndPath() ;
                WidenPath() ;
                _P = new System.Drawing.Region( FPath ) ;

                if ( _R != null )
                {
                  _uni = UnionRegions(_R, _P);
                   _obj = _R;
                   __Global.FreeObject(ref _obj);
                   _R = (System.Drawing.Region)_obj;
                   _obj = _P;
                   __Global.FreeObject(ref _obj);
                   _P = (System.Drawing.Region)_obj;
                   _R = _uni;
                }
                else
                   _R = _P;

                // Bounds are measured again so the emptiness check below sees the mark.
                _RectBound = _R.GetBounds(Graphics) ;
              }
              finally {
                         _obj = FPath;
                         __Global.FreeObject(ref _obj);
                         FPath = (System.Drawing.Drawing2D.GraphicsPath)_obj;
                         FPath = _oldGraphicsPath;
              }
            }
          }
          if ( _RectBound.Left == _RectBound.Right
            && _RectBound.Top == _RectBound.Bottom
          ) return ;

          if ( RegionClip == null )
          {
              RegionClip = _R;
              _R = null;
          }
          else
          {
            // Outline regions are always ORed into RegionClip.
            _uni = UnionRegions( RegionClip, _R) ;
              _obj = RegionClip;
              __Global.FreeObject(ref _obj);
              RegionClip = (System.Drawing.Region)_obj;
              RegionClip = _uni;
          }
        }
        finally {
                 _obj = _R;
                 __Global.FreeObject(ref _obj);
                 _R = (System.Drawing.Region)_obj;
                 _obj = FPath;
                 __Global.FreeObject(ref _obj);
                 FPath = (System.Drawing.Drawing2D.GraphicsPath)_obj;
        }
    }

    /// <inheritdoc/>
    public override void SelectionArcPathToRegion(
        int _width,
        int _x,
        int _y
    )
    {
    }

    /// <inheritdoc/>
    public override void SelectionPointPathToRegion(
        bool _selectionOutlineOnly
    )
    {
      // The open path becomes a region that is unioned into RegionSelectedFull, taken from
      // RegionClip; the union makes its own region, so this one is freed afterwards, and FPath
      // stays open.
      System.Drawing.Region _oldPath = new System.Drawing.Region( FPath ) ;
      try {
        BuildSelectionRegion(_selectionOutlineOnly, _oldPath);
      }
      finally {
                object _obj = _oldPath;
                __Global.FreeObject(ref _obj);
                _oldPath = (System.Drawing.Region)_obj;
      }
    }

    /// <inheritdoc/>
    public override void DrawSelectionRectangle(
        System.Drawing.Rectangle _rect,
        System.Drawing.Color _color,
        bool _selectionOutlineOnly
    )
    {
      // A dotted frame is drawn on the device first, then the filled frame in the selection
      // buffer.
      DrawSelectionBackFrame( _color, _rect ) ;
      DrawSelectionFrame( _rect, _color) ;
    }

    /// <inheritdoc/>
    public override void DrawSelectionPolylineEx(
        System.Drawing.Point[] _points,
        int _part,
        int _count,
        int _width
    )
    {
      // Strokes the polyline on the selection buffer with the selection pen width.
      DrawSelectionPolyline( _points, _part, _count ) ;    
    }

    /// <inheritdoc/>
    public override void DrawSelectionPolylineEx(
        System.Drawing.Point[] _points,
        int _part,
        int _count,
        int _outlinewidth,
        Boolean _markselected
    ) 
    {
      // Strokes the polyline outline on the selection buffers; see DrawSelectionPolylineOutline.
      DrawSelectionPolylineOutline( _points, _part, _count ) ;
    }

    /// <inheritdoc/>
    public override void DrawSelectionPolygonEx(
        System.Drawing.Point[] _points,
        int _part,
        int _count,
        int _winding,
        bool _markselected
    )
    {

      // _markselected strokes the polygon's ring on the selection buffer; otherwise the polygon
      // goes through a path into RegionClip.
      if ( _markselected )
      {
        // if outline = true and select = true, it means mark outline
        DrawSelectionPolygonOutline( _points, _part, _count ) ;
        return;
      }

      // Fewer than three points adds nothing.
      if (_count < 3)
        return;

      BeginPath();
      PolygonAddPoly( _points, _part, _count ) ;
      EndPath() ;

      SelectionPolygonPathToRegion( _winding ) ;

    }
    #endregion

    /// <inheritdoc/>
    public override void CreateSelectionRegion()
    {
        // Starts the selection region empty; AlphaInside and FreeObject in DeleteSelectionRegion
        // manage it afterwards.
        RegionSelection = new System.Drawing.Region(
          __Global.MakeRect(0, 0, 0, 0)
      );
    }

    /// <inheritdoc/>
    public override void DrawSelectionRegion(
        System.Drawing.Rectangle _rect
    )
    {
      // Without a buffer nothing is painted.
      if ( FSelectionState.bmp == null )
      {
          return;
      }

      System.Drawing.Graphics _g = System.Drawing.Graphics.FromImage(FSelectionState.bmp);
      try
      {
          {
              // The fill of _rect in the selection colour is limited to RegionSelection; this does
              // not set FSelectionState.something.
              _g.Clip = RegionSelection;
              System.Drawing.SolidBrush _myBrush = new System.Drawing.SolidBrush(FSelectionState.color);
              try {
                  _g.FillRectangle(_myBrush, _rect);
              }
              finally {
                        object _obj = _myBrush;
                        __Global.FreeObject(ref _obj);
                        _myBrush = (System.Drawing.SolidBrush)_obj;
              }
          }
      }
      finally
      {
            object _obj = _g;
            __Global.FreeObject(ref _obj);
            _g = (System.Drawing.Graphics)_obj;
      }
    }

    /// <inheritdoc/>
    public override void DeleteSelectionRegion(
        System.Drawing.Rectangle _rect
    )
    {
      // Frees the selection region; _rect is not used here.
      object _obj = RegionSelection;
      __Global.FreeObject(ref _obj);
      RegionSelection = (System.Drawing.Region)_obj;
    }

    /// <inheritdoc/>
    public override void DrawPolygonWithRegions( 
        System.Drawing.Point[] _points,
        int _part,
        int _count,
        int _winding
    )
    {
        // Fewer than three points adds nothing; otherwise the closed ring goes through the path
        // into RegionOut.
        if ( _count < 3 )
          return;

        BeginPath();
        PathAddPolygon( _points, _part, _count ) ;
        EndPath() ;

      PolygonPathToRegion(_winding);     
    }

    /// <inheritdoc/>
    public override void SelectPolygonWithRegions(
        System.Drawing.Point[] _points,
        int _part,
        int _count,
        int _winding
    )
    {
        // Fewer than three points adds nothing.
        if ( _count < 3 )
          return;

        // As DrawPolygonWithRegions, but the region goes to the selection clip.
        BeginPath();
        PathAddPolygon( _points, _part, _count ) ;
        EndPath() ;

      SelectionPolygonPathToRegion(_winding);
    }

    /// <inheritdoc/>
    public override bool InvalidateRect(
        IntPtr _handle,
        System.Drawing.Rectangle _rect,
        bool _erase
    )
    {
        // Passes the request to the Win32 call unchanged.
        return LorlaRel.RTL.Windows.InvalidateRect(_handle, _rect, _erase);
    }

    /// <inheritdoc/>
    public override bool InvalidateRect(
        IntPtr _handle,
        bool _erase
    )
    {
        // A zero rectangle pointer invalidates the whole client area of the window.
        return LorlaRel.RTL.Windows.InvalidateRect(_handle, IntPtr.Zero, _erase);
    }

    /// <inheritdoc/>
    public override bool DrawSelection()
    {
      // Selection is not drawn through this entry point; DrawSelectionEx reports the buffer state.
      return false;
    }

    /// <inheritdoc/>
    public override bool DrawSelectionEx()
    {
        // True once any selection mark was drawn in the current pass.
        return FSelectionState.something;
    }

    /// <inheritdoc/>
    public override void FillSelection(
        System.Drawing.Color _color
    )
    {
      // Without a buffer nothing is drawn; otherwise the buffer is drawn at the device origin.
      if (FSelectionState.bmp == null)
          return;

      DrawSelectionBitmap( FSelectionState.bmp ) ;
    }

    /// <inheritdoc/>
    public override void FillSelection(
        System.Drawing.Bitmap _pattern,
        System.Drawing.Rectangle _rect,
        bool _set_clip_rgn
    )
    {
        // Produces a copy of the selection buffer where selected pixels show the tiled pattern and
        // the rest is transparent, and draws it on the device, even if a step throws.
        System.Drawing.Point patSize = new System.Drawing.Point();

        if ( FSelectionState.bmp == null )
            return;

        // _pattern width and height
        patSize.X = _pattern.Width;
        patSize.Y = _pattern.Height;

        int _i;
        int _j;
        object _obj;
        System.Drawing.Graphics _g;
        System.Drawing.Bitmap _rotatedBitmap;
        System.Drawing.Bitmap _patternBitmap1 = new System.Drawing.Bitmap(FSelectionState.bmp.Width,
                              FSelectionState.bmp.Height);
        try
        {
          _g = System.Drawing.Graphics.FromImage(_patternBitmap1);
          try
          {
              _j = 0;
              // Tiles start at 0 and continue while the start is within the size, so the last ones
              // overhang: an 8x8 pattern over 100 by 50 uses x 0, 8 ... 96 and y 0 ... 48.
              while (_j <= _patternBitmap1.Height)
              {
                  _i = 0;
                  while (_i <= _patternBitmap1.Width)
                  {
                      _g.DrawImage(_pattern, _i, _j);
                      _i = _i + patSize.X;
                  }

                  _j = _j + patSize.Y;
              }
          }
          finally
          {
              _obj = _g;
              __Global.FreeObject(ref _obj);
              _g = (System.Drawing.Graphics)_obj;
          }

          _rotatedBitmap = new System.Drawing.Bitmap(
                FSelectionState.bmp.Width,
                FSelectionState.bmp.Height
            );

          _g = System.Drawing.Graphics.FromImage(_rotatedBitmap);
          try
          {
              // The second bitmap is filled with a fixed key colour and the selection buffer drawn
              // over it, so unselected transparent areas show the key colour.
              _g.FillRectangle(new System.Drawing.SolidBrush(__Global.ConvertColor(67606)),
                0, 0, _patternBitmap1.Width, _patternBitmap1.Height);
              _g.DrawImage(FSelectionState.bmp, 0, 0,
                  _rotatedBitmap.Width, _rotatedBitmap.Height);
          }
          finally
          {
              _obj = _g;
              __Global.FreeObject(ref _obj);
              _g = (System.Drawing.Graphics)_obj;

              // The selection colour turns transparent, so drawing this bitmap over the tiles
              // covers them with the key colour except where the selection was.
              _rotatedBitmap.MakeTransparent(FSelectionState.color);
              _g = System.Drawing.Graphics.FromImage(_patternBitmap1);
              try
              {
                  _g.DrawImage(_rotatedBitmap, 0, 0);
              }
              finally
              {
                  _obj = _g;
                  __Global.FreeObject(ref _obj);
                  _g = (System.Drawing.Graphics)_obj;
              }
              _obj = _rotatedBitmap;
              __Global.FreeObject(ref _obj);
              _rotatedBitmap = (System.Drawing.Bitmap)_obj;

              // The key colour is made transparent last, leaving the pattern only on selected
              // pixels.
              _patternBitmap1.MakeTransparent(__Global.ConvertColor(67606));
          }
        }
        finally {
                 DrawSelectionBitmap( _patternBitmap1 ) ;
                 _obj = _patternBitmap1;
                 __Global.FreeObject(ref _obj);
                 _patternBitmap1 = (System.Drawing.Bitmap)_obj;
        }
    }


    /// <inheritdoc/>
    public override void ResetSelection()
    {
      // Frees both selected regions and the selection bitmap, ending the current selection.
      object _obj = FRegionSelectedFull;
      __Global.FreeObject(ref _obj);
      FRegionSelectedFull = (System.Drawing.Region)_obj;
      _obj = FRegionSelectedInside;
      __Global.FreeObject(ref _obj);
      FRegionSelectedInside = (System.Drawing.Region)_obj;
      _obj = FBitmapSelection;
      __Global.FreeObject(ref _obj);
      FBitmapSelection = (System.Drawing.Bitmap)_obj;
    }

    /// <inheritdoc/>
    public override void BuildSelectionRegion(
        bool _selectionOutlineOnly
    )
    {
        // Merges RegionClip into RegionSelectedFull.
        BuildSelectionRegion(_selectionOutlineOnly, RegionClip, true) ;
    }

    /// <inheritdoc/>
    public override void BuildSelectionRegion(
        bool _selectionOutlineOnly, bool _full
    )
    {
        // Merges RegionClip into the full or the inside region, as _full says.
        BuildSelectionRegion(_selectionOutlineOnly, RegionClip, _full);
    }

    /// <summary>
    ///   Build selection region of current selection state and current path.
    /// </summary>
    /// <param name="_selectionOutlineOnly">
    ///   if true, set to 'Select only', if false 'Select and outline'
    /// </param>
    /// <param name="_region">
    ///   inside region
    /// </param>
    public void BuildSelectionRegion(
        bool _selectionOutlineOnly,
         System.Drawing.Region _region
    )
    {
        // Merges the given region into RegionSelectedFull.
        BuildSelectionRegion(_selectionOutlineOnly, _region, true);
    }

    /// <summary>
    ///   Build selection region of current selection state and current path.
    /// </summary>
    /// <param name="_selectionOutlineOnly">
    ///   if true, set to 'Select only', if false 'Select and outline'
    /// </param>
    /// <param name="_region">
    ///   inside region
    /// </param>
    /// <param name="_full">
    ///   if true, then modify global select region else outline select region
    /// </param>
    public void BuildSelectionRegion(
        bool _selectionOutlineOnly,
        System.Drawing.Region _region,
        bool _full
    )
    {
          // _full merges into RegionSelectedFull; otherwise only outline-only mode merges into
          // RegionSelectedInside and any other mode returns at once. A target is first created
          // from MakeRect(-1, -1, -1, -1); each call then unions _region in and frees the previous
          // target, and a null _region only ensures the target exists.
          if (_full)
          {
              if (RegionSelectedFull == null)
                  RegionSelectedFull = new System.Drawing.Region(
                      __Global.MakeRect(-1, -1, -1, -1)
                  );
          }
          else
          {
              if (_selectionOutlineOnly)
              {
                  if (RegionSelectedInside == null)
                      RegionSelectedInside = new System.Drawing.Region(
                         __Global.MakeRect(-1, -1, -1, -1)
                      );

              }
              else
                  return;
          }

          if ( _region != null )
          {
              if (_full)
              {
                  System.Drawing.Region _union = UnionRegions(RegionSelectedFull, _region);
                  object _obj = RegionSelectedFull;
                  __Global.FreeObject(ref _obj);
                  RegionSelectedFull = (System.Drawing.Region)_obj;
                  RegionSelectedFull = _union;
              }
              else
              {
                  System.Drawing.Region _union = UnionRegions(RegionSelectedInside, _region);
                  object _obj = RegionSelectedInside;
                  __Global.FreeObject(ref _obj);
                  RegionSelectedInside = (System.Drawing.Region)_obj;
                  RegionSelectedInside = _union;
              }
          }
    }

    /// <inheritdoc/>
    public override void ResetClip()
    {
      // Removes every clip from the Graphics.
      Graphics.ResetClip();
    }

    /// <inheritdoc/>
    public override void SetClip(
        System.Drawing.Rectangle _rect
    )
    {
      // Replaces the clip with the rectangle.
      Graphics.SetClip(_rect);
    }

    /// <inheritdoc/>
    public override void SetClip(
        System.Drawing.Rectangle _rect,
        System.Drawing.Drawing2D.CombineMode _mode
    )
    {
      // Combines the rectangle with the current clip in the given mode.
      Graphics.SetClip(_rect, _mode);
    }

    /// <inheritdoc/>
    public override void SetClipEx(
        System.Drawing.Rectangle _rect
    )
    {
      // Same as SetClip.
      SetClip( _rect );

    }

    /// <inheritdoc/>
    public override void IntersectClip(
        System.Drawing.Rectangle _rect
    )
    {
      // Narrows the current clip to the rectangle.
      Graphics.IntersectClip(_rect);
    }

    /// <inheritdoc/>
    public override void IntersectClipEx(
        System.Drawing.Rectangle _rect
    )
    {
      // Same as IntersectClip.
      IntersectClip(_rect);
    }

    /// <inheritdoc/>
    public override int GetClipBox(
        ref System.Drawing.Rectangle _rect
    )
    {
        System.Drawing.Rectangle rect;
        int _result = default(Int32);
      // With a Graphics the clip bounds are rounded outward into _rect and 2 is returned; without
      // one _rect is unchanged and 0 is returned.
      if ( FGraphics != null )
      {
        rect = System.Drawing.Rectangle.Ceiling( Graphics.ClipBounds );
        _rect = rect ;
        _result = 2 ;
      }

      return _result;
    }

    /// <inheritdoc/>
    public override int GetClipBoxEx(
        ref System.Drawing.Rectangle _rect
    )
    {
        int result;
        // Same result as GetClipBox.
        result = GetClipBox(ref _rect);
        return result;
    }

    /// <inheritdoc/>
    public override void SetClipRect(
        System.Drawing.Rectangle _clip
    )
    {
    }

    /// <inheritdoc/>
    public override int GetRgnBox(
        IntPtr _rgn,
        out System.Drawing.Rectangle _rect
        )
    {
      // Returns a zero rectangle and 0 for any region handle.
      _rect = LorlaRel.RTL.__Global.Rect(0, 0, 0, 0);
        return default(int);
    }

    #region MultiThread

    /// <inheritdoc/>
    public override void Lock()
    {
      // Monitor locks are reentrant on the same thread, so nested Lock/Unlock pairs are allowed,
      // and each Lock needs exactly one Unlock.
      System.Threading.Monitor.Enter( this );
    }

    /// <inheritdoc/>
    public override void Unlock()
    {
      // Must run on the thread that called Lock.
      System.Threading.Monitor.Exit( this );
    }
    #endregion MultiThread

    /// <inheritdoc/>
    public override void DrawRectangleFrame(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
      // setup a temporary status
      DRAROVEL_PenMode oldP =  FPen.Mode ;
      // Draws a frame with the NotXor pen mode and a clear brush, both restored afterwards;
      // drawing the same frame twice puts the screen back as it was.
      DRAROVEL_BrushStyle oldB = FBrush.Style ;
      try {
        FPen.Mode = DRAROVEL_PenMode.gisPmNotXor ;
        FBrush.Style = DRAROVEL_BrushStyle.gisBsClear ;

        DrawRectangleFrameInternal( _x1, _y1, _x2, _y2 ) ;
      }
      finally {
        FBrush.Style = oldB ;
        FPen.Mode = oldP ;
      }
    }

    /// <summary>
    ///   Draw rectangle frame.
    /// </summary>
    /// <param name="_x1">
    ///   first x-coord.
    /// </param>
    /// <param name="_y1">
    ///   first y-coord.
    /// </param>
    /// <param name="_x2">
    ///   second x-coord.
    /// </param>
    /// <param name="_y2">
    ///   second y-coord.
    /// </param>
    private void DrawRectangleFrameInternal(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
          System.Drawing.Point _oldp;
          // Every native pen and brush selected below is put back and deleted in nested finally
          // blocks, in reverse order.
          IntPtr _oldb = IntPtr.Zero, _newb = IntPtr.Zero, _oldpn = IntPtr.Zero, _newpn = IntPtr.Zero;
          Int32 _oldm;

        CreateAndSelectFramePen( ref _newpn, ref _oldpn ) ;
        try
        {
          CreateAndSelectBrush( ref _newb, ref _oldb ) ;
          try
          {
            // Background mode 1 is set for the duration and the old mode restored after the four
            // lines.
            _oldm = LorlaRel.RTL.Windows.SetBkMode( this.Handle, 1  ) ;
            try
            {
              // The frame starts at (_x1, _y1) and runs to (_x1, _y2), (_x2, _y2), (_x2, _y1) and
              // back; no Graphics access happens between these calls, so the cached HDC stays the
              // same.
              LorlaRel.RTL.Windows.MoveToEx ( this.Handle, _x1, _y1, out _oldp ) ;
                LorlaRel.RTL.Windows.LineTo( this.Handle,_x1, _y2 ) ;
                LorlaRel.RTL.Windows.LineTo( this.Handle,_x2, _y2 ) ;
                LorlaRel.RTL.Windows.LineTo( this.Handle,_x2, _y1 ) ;
                LorlaRel.RTL.Windows.LineTo( this.Handle,_x1, _y1 ) ;
            }
            finally
            {
              LorlaRel.RTL.Windows.SetBkMode( this.Handle, _oldm ) ;
            }
          } finally {
            RestoreBrush( _oldb, _newb ) ;
          }
        }
        finally {
          RestoreFramePen( _oldpn, _newpn);
        }
    }

    /// <inheritdoc/>
    public override void DrawEllipseFrame(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
      // setup a temporary status
      DRAROVEL_PenMode oldP = FPen.Mode ;
      // Same temporary NotXor pen and clear brush as DrawRectangleFrame, restored in finally.
      DRAROVEL_BrushStyle oldB = FBrush.Style ;
      try
      {
        FPen.Mode = DRAROVEL_PenMode.gisPmNotXor ;
        FBrush.Style = DRAROVEL_BrushStyle.gisBsClear ;
        DrawEllipseFrameInternal( _x1, _y1, _x2, _y2 ) ;
      }
      finally {
        FBrush.Style = oldB ;
        FPen.Mode = oldP ;
      }

    }

    /// <summary>
    ///   Draw ellipse frame.
    /// </summary>
    /// <param name="_x1">
    ///   first x-coord.
    /// </param>
    /// <param name="_y1">
    ///   first y-coord.
    /// </param>
    /// <param name="_x2">
    ///   second x-coord.
    /// </param>
    /// <param name="_y2">
    ///   second y-coord.
    /// </param>
    private void DrawEllipseFrameInternal(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
        // Win32 Ellipse draws with the pen and brush selected below; both are put back and deleted
        // in finally.
        IntPtr _oldp = IntPtr.Zero, _newp = IntPtr.Zero, _oldb = IntPtr.Zero, _newb = IntPtr.Zero ;

        CreateAndSelectPen(ref _newp, ref _oldp) ;
        try
        {
          CreateAndSelectEllipseBrush( ref _newb, ref _oldb );
          try
          {
              LorlaRel.RTL.Windows.Ellipse(Handle, _x1, _y1, _x2, _y2);
          }
          finally {
            RestoreEllipseBrush( _oldb, _newb);
          }
        }
        finally {
          RestoreEllipsePen( _oldp, _newp);
        }
    }

    /// <inheritdoc/>
    public override void DrawLineFrame(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
      // setup a temporary status
      DRAROVEL_PenMode oldP = FPen.Mode ;
      // Same temporary NotXor pen and clear brush as DrawRectangleFrame.
      DRAROVEL_BrushStyle oldB = FBrush.Style ;
      try
      {
        FPen.Mode = DRAROVEL_PenMode.gisPmNotXor ;
        FBrush.Style = DRAROVEL_BrushStyle.gisBsClear ;

        DrawLineFrameInternal( _x1, _y1, _x2, _y2 ) ;
      }
      finally {
        FBrush.Style = oldB;
        FPen.Mode = oldP ;
      }
    }

    /// <summary>
    ///   Draw line frame.
    /// </summary>
    /// <param name="_x1">
    ///   first x-coord.
    /// </param>
    /// <param name="_y1">
    ///   first y-coord.
    /// </param>
    /// <param name="_x2">
    ///   second x-coord.
    /// </param>
    /// <param name="_y2">
    ///   second y-coord.
    /// </param>
    private void DrawLineFrameInternal(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
        // A single native line from (_x1, _y1) to (_x2, _y2); the pen is put back and deleted in
        // finally.
        IntPtr _oldp = IntPtr.Zero, _newp = IntPtr.Zero;

        CreateAndSelectLinePen(ref _newp, ref _oldp);
        try
        {
          System.Drawing.Point oldp ;
            LorlaRel.RTL.Windows.MoveToEx (Handle, _x1, _y1, out oldp);
            LorlaRel.RTL.Windows.LineTo(Handle, _x2, _y2) ;
        }
        finally {
            RestoreLinePen(_oldp, _newp );
        }
    }

    /// <inheritdoc/>
    public override void StartZooming()
    {
      // Prepares zoom feedback: a brush colour from ConvertColor(0) and a dashed pen 2 pixels
      // wide.
      FBrush.Color = __Global.ConvertColor( 0 ) ;
      FPen.Width   = 2 ;
      FPen.Style   = DRAROVEL_PenStyle.gisPsDash ;
    }

    /// <inheritdoc/>
    public override void DrawZoomingFrame(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
        // ControlPaint draws reversible frames in screen coordinates, so drawing the same frame
        // again erases it.
        ControlPaint.DrawReversibleFrame(
          __Global.MakeRect(_x1, _y1, _x2, _y2),
          __Global.ConvertColor(ZoomingColor),
          FrameStyle.Thick
      );
    }

    /// <inheritdoc/>
    public override void DrawZoomingLine(
        int _x1,
        int _y1,
        int _x2,
        int _y2
    )
    {
      // Reversible line in screen coordinates; drawing it again erases it.
      ControlPaint.DrawReversibleLine(new System.Drawing.Point(_x1, _y1), new System.Drawing.Point(_x2, _y2),
                __Global.ConvertColor(ZoomingColor)) ;
    }

    #region Bitmap
    /// <inheritdoc/>
    public override int StretchDIBits(
        int _destX,
        int _destY,
        int _destWidth,
        int _destHeight,
        int _srcX,
        int _srcY,
        int _srcWidth,
        int _srcHeight,
        byte[] _bits,
        IntPtr _bitsInfo,
        uint _usage,
        uint _rop
    )
    {
        // Passes the whole request, with this device, to the 24-bit helper.
        return LorlaRel.RTL.Windows.StretchDIBits24(this, _destX, _destY, _destWidth, _destHeight, _srcX, _srcY, _srcWidth, _srcHeight, _bits, _bitsInfo, _usage, _rop);
    }
    #endregion

    #region DrawEditingLines
    /// <inheritdoc/>
    public override void DrawEditingLines(
        System.Drawing.Point[] _points,
        int[] _parts,
        int _count
    )
    {
          DRAROVEL_PenStyle _style ;
          System.Drawing.Color _color ;

        // A pen that is not dotted draws the parts once. A dotted pen draws them twice: first
        // solid in the brush colour, then dotted on top, so the gaps between dots show the brush
        // colour.
        if ( FPen.Style != DRAROVEL_PenStyle.gisPsDot )
        {
          PolyPolyline( _points, _parts, _count );
          return ;
        }

        _style = FPen.Style ;
        _color = FPen.Color ;

        FPen.Color = FBrush.Color ;
        FPen.Style = DRAROVEL_PenStyle.gisPsSolid ;

        try
        {
          PolyPolyline( _points, _parts, _count );
        }
        finally
        {
          // Style and colour are restored before the dotted pass.
          FPen.Style = _style;
          FPen.Color = _color;
        }

        PolyPolyline( _points, _parts, _count );
    }
    #endregion

    #region Bitmap
    /// <inheritdoc/>
    public override Bitmap GetBitmap()
    {
        // Returns the bitmap while the Graphics may still be drawing on it; StartBitmapEdition
        // frees that Graphics first.
        return FBitmap;
    }

    /// <inheritdoc/>
    public override void ReleaseBitmap	(
        Bitmap _bitmap
    )
    {
    }

    /// <inheritdoc/>
    public override Object StartBitmapEdition()
    {
        // Frees the Graphics on whichever bitmap is active and returns that bitmap for direct
        // editing: the native buffer first, then the AssignNativeCanvas bitmap, else FBitmap.
        // SaveBitmap reopens the Graphics in the same order.
        Object _retObject = default(Object);
        System.Drawing.Graphics _old;
        object _obj;

        if ( FBitmapNative != null )
        {
          if ( FGraphics != null )
          {
            _old = FGraphics;
            Graphics = null;
            _obj = _old;
            __Global.FreeObject(ref _obj);
            _old = (System.Drawing.Graphics)_obj;
          }
          _retObject = FBitmapNative;
        }
        else
        if ( FNeedToDestroyBitmap )
        {
          _old = FGraphics;
          Graphics = null;
          _obj = _old;
          __Global.FreeObject(ref _obj);
          _old = (System.Drawing.Graphics)_obj;
          _retObject = FBitmap;
        }
        else
        {
          if ( FGraphics != null )
          {
            // With a BitmapCanvas the Graphics is freed through FreeBitmap, otherwise directly.
            if (BitmapCanvas != null)
                FreeBitmap();
            else 
              {
                _old = FGraphics;
                Graphics = null;
                _obj = _old;
                __Global.FreeObject(ref _obj);
                _old = (System.Drawing.Graphics)_obj;
              }
          }
          _retObject = FBitmap;
        }
        return _retObject;
      
    }

    /// <inheritdoc/>
    public override void SaveBitmap(
        Object _bitmap,
        Boolean _redraw
    )
    {
      // Reopens the Graphics in the order of StartBitmapEdition: native buffer with full clip,
      // AssignNativeCanvas bitmap in pixel units, or ReinitBitmap when a BitmapCanvas exists.
      if (FBitmapNative != null)
      {
          Graphics = System.Drawing.Graphics.FromImage(FBitmapNative);
          Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;

          RectCanvas = new System.Drawing.Rectangle( 0,0, FBitmapNative.Width, FBitmapNative.Height);
          Graphics.Clip = new System.Drawing.Region(RectCanvas);
      }
        else if (FNeedToDestroyBitmap)
        {
            Graphics = System.Drawing.Graphics.FromImage(FBitmap);
            Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
        }
        else if (BitmapCanvas != null)
            ReinitBitmap(BitmapCanvas, FBitmap, _redraw);
    }

    /// <inheritdoc/>
    public override System.IntPtr GetHBitmap()
    {
      // GetHbitmap creates a new GDI bitmap on each call, which the caller must delete; Bitmap
      // must be set.
      return Bitmap.GetHbitmap() ;
    }

    /// <inheritdoc/>
    public override bool PrepareGhostDevice(
        DRAROVEL_GDI _device,
        int _clientWidth,
        int _clientHeight,
        DRAROVEL_Extent _oldExtent,
        DRAROVEL_Extent _extent
    )
    {
      // Returns true when the buffer was rebuilt because there was no bitmap, the size differs
      // from the client area or the extent changed, so the caller must redraw. Otherwise the
      // Graphics is reopened on the existing bitmap, keeping its pixels, and false is returned;
      // e.g. an 800 by 600 client over an 800 by 600 bitmap with the same extent reuses it.
      bool _result = false;

      try
      {

        if ( Bitmap == null || Bitmap.Width != _clientWidth
            || Bitmap.Height != _clientHeight
            || !__Global.GisIsSameExtent( _oldExtent, _extent ) )
        {
          _result = true;
          Lock();
          try {
            // The source device's canvas is recorded as BitmapCanvas by InitBitmap.
            InitBitmap( ( _device.Canvas ), _clientWidth, _clientHeight);
          }
          finally {
            Unlock();
          }
        }
        else
        {
          Lock();
          try {
            FSourceTransparency = 100;
            Graphics = System.Drawing.Graphics.FromImage( FBitmap );
            RectCanvas = new System.Drawing.Rectangle( 0, 0, FBitmap.Width, FBitmap.Height );
            Graphics.Clip = new System.Drawing.Region( RectCanvas );
          }
          finally {
            Unlock();
          }
        }
      }
      finally {
        // The copy cache is freed in both cases.
        object _obj = FBitmapCache;
        __Global.FreeObject(ref _obj);
        FBitmapCache = (System.Drawing.Bitmap)_obj;
      }

      return _result;
    }

    /// <inheritdoc/>
    public override void CleanGhostDevice()
    {
      // Nothing happens without a bitmap; otherwise only the Graphics is freed and the bitmap
      // keeps its pixels.
      if ( Bitmap == null )
        return ;
      FreeBitmap() ;
    }

    /// <summary>
    ///   Copy the current bitmap onto the graphics.
    /// </summary>
    /// <param name="_dest">
    ///   destination rectangle
    /// </param>
    /// <param name="_canvas">
    ///   target graphics
    /// </param>
    /// <param name="_src">
    ///   source rectangle
    /// </param>
    /// <param name="_color">
    ///   background color
    /// </param>
    /// <param name="_free">
    ///   if false, bitmap will be reinitialized after copying
    /// </param>
    public void CopyRectangle(
        System.Drawing.Rectangle _dest,
        System.Drawing.Graphics _canvas,
        System.Drawing.Rectangle _src,
        int _color,
        bool _free
    )
    {
        // Frees the Graphics so the bitmap holds every stroke, paints it whole at the origin of
        // _canvas, 1:1 in pixels, and reopens it when _free is false. CheckBitmapColor returns
        // true for any bitmap, so the bitmap is always painted.
        if (Bitmap == null)
            return;
        FreeBitmap() ;
        try {
          if ( _free || CheckBitmapColor( _color ) )
          {
              _canvas.DrawImage(FBitmap, __Global.MakeRect(0, 0, FBitmap.Width, FBitmap.Height), 0, 0, FBitmap.Width, FBitmap.Height, System.Drawing.GraphicsUnit.Pixel);
          }
        }
        finally {
          if ( !_free)
          {
            // The monitor lock guards the rebuild of the Graphics, as in AssignBitmapCanvas.
            Lock();
            try {
              ReinitBitmap( _canvas, FBitmap, true );
            }
            finally {
              Unlock();
            }
          }
        }
    }

    /// <inheritdoc/>
    public override void CopyToNative()
    {
    }
    /// <inheritdoc/>
    public override void SetGhostFormat(
        int _width,
        int _height
    )
    {
      // A zero width or height only frees the bitmap.
      if ((_width == 0) || (_height == 0))
      {
        if (FBitmap != null)
        {
            object _obj = FBitmap;
            __Global.FreeObject(ref _obj);
            FBitmap = (System.Drawing.Bitmap)_obj;
        }
        return;
      }

      // The previous bitmap is freed before the new one replaces it.
      object _old = FBitmap;
      __Global.FreeObject(ref _old);
      FBitmap = (System.Drawing.Bitmap)_old;
      // A blank ARGB bitmap of the new size; the Graphics is not built here, PrepareGhostDevice
      // does that.
      FBitmap = new System.Drawing.Bitmap( _width, _height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
    }

    /// <inheritdoc/>
    public override void LockTransparent(
        DRAROVEL_GDI _device,
        int _factorA,
        int _factorB,
        System.Drawing.Color _color
    )
    {
      // FFactorA and FCanvasExt must be set before InitTransparent reads them.
      FFactorA = _factorA;
      FCanvasExt = _device.Canvas;

      Lock();
      try {
        InitTransparent(_device, _color);

        // The source must be a DRAROVEL_GDIPlus. Its selection regions and state, buffers
        // included, are shared by reference, so selection drawing while transparent lands in the
        // source's buffers; UnlockTransparent hands them back.
        this.RegionSelectedFull = (_device as DRAROVEL_GDIPlus).RegionSelectedFull;
        this.RegionSelectedInside = (_device as DRAROVEL_GDIPlus).RegionSelectedInside;

        this.FSelectionState.something = (_device as DRAROVEL_GDIPlus).FSelectionState.something;
        this.FSelectionState.color = (_device as DRAROVEL_GDIPlus).FSelectionState.color;
        this.FSelectionState.penStyle = (_device as DRAROVEL_GDIPlus).FSelectionState.penStyle;
        this.FSelectionState.penWidth = (_device as DRAROVEL_GDIPlus).FSelectionState.penWidth;
        this.FSelectionState.penCap = (_device as DRAROVEL_GDIPlus).FSelectionState.penCap;
        this.FSelectionState.penJoin = (_device as DRAROVEL_GDIPlus).FSelectionState.penJoin;
        this.FSelectionState.outlineOnly = (_device as DRAROVEL_GDIPlus).FSelectionState.outlineOnly;
        this.FSelectionState.bmp = (_device as DRAROVEL_GDIPlus).FSelectionState.bmp;
        this.FSelectionState.bmpInside = (_device as DRAROVEL_GDIPlus).FSelectionState.bmpInside;
        this.FSelectionState.pattern = (_device as DRAROVEL_GDIPlus).FSelectionState.pattern;
        this.FSelectionState.antiAlias = (_device as DRAROVEL_GDIPlus).FSelectionState.antiAlias;
      }
      finally {
        Unlock();
      }
    }

    /// <inheritdoc/>
    public override void UnlockTransparent(
        DRAROVEL_GDI _device
    )
    {
      Lock();
      try {
        // The buffer is painted back on the source device, at the factor set by
        // LockTransparent; FFactorA is reset only afterwards, since it picks the buffer kind.
        FreeTransparent(_device);

        // Selection drawn while transparent belongs to the source device: the shared regions
        // and buffers (which drawing may have replaced) go back to it.
        DRAROVEL_GDIPlus source = _device as DRAROVEL_GDIPlus;
        if ( source != null )
        {
          source.RegionSelectedFull = this.RegionSelectedFull;
          source.RegionSelectedInside = this.RegionSelectedInside;
          source.FSelectionState = this.FSelectionState;
        }
        // Cleared so this device keeps no reference to objects the source now owns again.
        this.RegionSelectedFull = null;
        this.RegionSelectedInside = null;
        this.FSelectionState.bmp = null;
        this.FSelectionState.bmpInside = null;
        this.FSelectionState.pattern = null;
      }
      finally {
        Unlock();
        // FCanvasExt and FFactorA are reset after unlocking, ready for the next LockTransparent.
        FCanvasExt = null;
        FFactorA = 100;
      }
    }

    /// <inheritdoc/>
    public override void PrepareCache(
        DRAROVEL_GDI _device
    )
    {
      // Counted: only the first call, at level 0, builds the metafile buffer at the device's
      // bitmap size, and nested calls raise the level. Prepare, Prepare, Post, Post builds it on
      // the first call and paints it on the last.
      if ( FCacheLockLevel == 0 )
      {
        Lock();
        try {
        InitMetafile		(
            (_device.Canvas), _device.BitmapWidth, _device.BitmapHeight);
        }
        finally {
            Unlock();
            // The level is set to 1 in finally, so a failed build still needs one PostCache.
            FCacheLockLevel = 1 ;
        }
      }
      else
        ++FCacheLockLevel ;
    }

    /// <inheritdoc/>
    public override void PostCache(
        DRAROVEL_GDI _device
    )
    {
      // Only the outermost call, at level 1, plays the metafile onto the device's canvas and
      // destroys it; the level goes back to 0 even if playback throws.
      if ( FCacheLockLevel == 1 )
      {
        try {
          FreeMetafile(_device.Canvas, true);
        }
        finally {
          FCacheLockLevel = 0 ;
        }
      }
      else
        --FCacheLockLevel ;
    }

    /// <inheritdoc/>
    public override void LockCache(
        DRAROVEL_GDI _device
    )
    {
      // Copies the device's font scaling so text in the cache has the same size as on the device.
      FAdjustFactor = _device.AdjustFactor;
    }

    /// <inheritdoc/>
    public override void InitCopyCache(
        System.Drawing.Graphics _graphics
    )
    {
      // Frees the drawing Graphics, reopens it on FBitmap, and keeps a clone in FBitmapCache;
      // AssignCopyCache then either swaps the clone in or frees it.
      FreeBitmap();
      Lock();
      try {
        ReinitBitmap (_graphics, FBitmap, true);
      }
      finally {
        Unlock();
      }
      FBitmapCache = FBitmap.Clone() as System.Drawing.Bitmap;
    }

    /// <inheritdoc/>
    public override void AssignCopyCache(
        bool _assign
    )
    {
      // Nothing happens without a bitmap.
      if ( FBitmap == null )
        return ;

      // true: the clone becomes FBitmap and the old bitmap is freed, leaving the cache empty;
      // false: the clone is freed.
      if ( _assign )
      {
          System.Drawing.Bitmap Bitmap_tmp = FBitmap;
        FBitmap =  FBitmapCache ;
          object _obj = Bitmap_tmp;
          __Global.FreeObject(ref _obj);
          Bitmap_tmp = (System.Drawing.Bitmap)_obj;
        FBitmapCache = null ;
      }
      else
      {
        object _obj = FBitmapCache;
        __Global.FreeObject(ref _obj);
        FBitmapCache = (System.Drawing.Bitmap)_obj;
      }
    }
    #endregion Bitmap
    #endregion DRAROVEL_GDI_Plus implementation
    /// <summary>
    ///   Canvas associated with this instance of DRAROVEL_GDIPlus.
    /// </summary>
    protected internal System.Drawing.Graphics Graphics
    {
      // Every read goes through getGraphics and every write through setGraphics, so the cached HDC
      // is returned in both cases.
      get { return getGraphics() ; }
      set { setGraphics( value ) ; }
    }

    /// <summary>
    ///   Current Pen properties.
    /// </summary>
    public DRAROVEL_Pen Pen
    {
      get { return getPen() ; }
    }

    /// <summary>
    ///   Current Brush properties.
    /// </summary>
    public DRAROVEL_Brush Brush
    {
      get { return getBrush() ; }
    }

    /// <summary>
    ///   Current Font properties.
    /// </summary>
    public DRAROVEL_Font Font
    {
      get { return getFont() ; }
    }

    /// <summary>
    ///   Current bitmap.
    /// </summary>
    public System.Drawing.Bitmap Bitmap
    {
      get { return FBitmap; }
    }

    /// <summary>
    ///   Current metafile.
    /// </summary>
    public System.Drawing.Imaging.Metafile Metafile
    {
      get { return getMetafile() ; }
    }

    /// <summary>    
    ///   Current selection state.
    /// </summary>
    public System.Drawing.Region RegionSelectedFull
    {
        set { FRegionSelectedFull = value; }
        get { return FRegionSelectedFull; }
    }

    /// <summary>
    ///   Current selection state.
    /// </summary>
    public System.Drawing.Region RegionSelectedInside
    {
        set { FRegionSelectedInside = value; }
        get { return FRegionSelectedInside; }
    }

    #region Fields
    /// <summary>
    ///   Target buffered Canvas.
    /// </summary>
    private System.Drawing.Graphics FCanvasExt;

    /// <summary>
    ///   Current Canvas.
    /// </summary>
    private System.Drawing.Graphics FGraphics;

    /// <summary>
    ///   Current handle
    /// </summary>
    private IntPtr myHandle;

    /// <summary>
    ///   Selection state.
    /// </summary>
    private System.Drawing.Region FRegionSelectedFull;

    /// <summary>
    ///   Selection state.
    /// </summary>
    private System.Drawing.Region FRegionSelectedInside;

    /// <summary>
    ///   Internal string format
    /// </summary>
    private StringFormat FStringFormat;

    /// <summary>
    ///   Graphics the bitmap buffer was prepared for.
    /// </summary>
        private System.Drawing.Graphics BitmapCanvas;
        #endregion

    #region protected

        /// <summary>
        ///   Current Pen.
        /// </summary>
        private DRAROVEL_PenPlus FPen ;

        /// <summary>
        ///   Current Brush.
        /// </summary>
        private DRAROVEL_BrushPlus FBrush ;

        /// <summary>
        ///   Current Font.
        /// </summary>
        private DRAROVEL_FontPlus FFont ;

    /// <summary>
    ///   Current Bitmap.
    /// </summary>
    protected Bitmap FBitmap ;

    /// <summary>
    ///   Current Bitmap.
    /// </summary>
    protected Bitmap FBitmapNative;

            /// <summary>
            ///   Current Bitmap.
            /// </summary>
            protected Bitmap FBitmapCache;

    /// <summary>
    ///   Current Bitmap for selected shape.
    /// </summary>
    protected Bitmap FBitmapSelection;

    /// <summary>
    ///   Alpha channel (0..100)
    /// </summary>
    protected int FSourceTransparency;

    /// <summary>
    ///   Current transparency color.
    /// </summary>
    protected Color FTransparencyColor;

    /// <summary>
    ///   An instanceof a metafile.
    /// </summary>
    protected Metafile FMetafile ;

    /// <summary>
    ///   True if the graphics is owned and must be destroyed.
    /// </summary>
    private bool FOwnsGraphics;

    /// <summary>
    ///   Used by GDI+ engine only.
    /// </summary>
    private bool FDiscardMapKeepScreen ;

    /// <summary>
    ///   Canvas rectangle.
    /// </summary>
    private System.Drawing.Rectangle RectCanvas ;

    /// <summary>
    ///   Current path.
    /// </summary>
    private System.Drawing.Drawing2D.GraphicsPath FPath ;

    /// <summary>
    ///   Clip region.
    /// </summary>
    private System.Drawing.Region RegionClip ;

    /// <summary>
    ///   Out region.
    /// </summary>
    private System.Drawing.Region RegionOut ;

    /// <summary>
    ///   Selection region.
    /// </summary>
    private System.Drawing.Region RegionSelection ;

    /// <summary>
    ///   Internal cache measurment level.
    /// </summary>
    private int FCacheLockLevel;

    /// <summary>
    ///   True if there is a need to destroy a bitmap.
    /// </summary>
    private bool FNeedToDestroyBitmap;

    /// <summary>
    ///  Matrix old transformation.
    /// </summary>
    private System.Drawing.Drawing2D.Matrix oldMatrix ;

    /// <summary>
    ///   Check if set transformation occurred.
    /// </summary>
    private  bool FTransformationSet ;

    /// <summary>
    ///   Factor of blending.
    /// </summary>
    private int FFactorA ;

        #region selection
        /// <summary>
        ///   Selected layers buffers.
        /// </summary>
        private T_selectionState FSelectionState;
        #endregion

        #endregion protected

        #region private

        /// <summary>
        ///   Union of two regions.
        /// </summary>
        /// <param name="_a">
        ///   first region
        /// </param>
        /// <param name="_b">
        ///   second region
        /// </param>
        /// <returns>
        ///   new region
        /// </returns>
        private System.Drawing.Region UnionRegions( System.Drawing.Region _a, System.Drawing.Region _b )
        {
          // Combines through GDI: both regions give HRGN handles against the current Graphics,
          // which must be set, and a fresh empty HRGN receives their union.
          IntPtr _ha = _a.GetHrgn( Graphics );
          IntPtr _hb = _b.GetHrgn( Graphics );
          IntPtr _hr = CreateRectRgn( 0, 0, 0, 0 );
          System.Drawing.Region _result;
          try {
            CombineRgn( _hr, _ha, _hb, 2 ); // RGN_OR
          }
          finally {
            // The borrowed handles go back to their regions and a new Region is built from the
            // result; the result handle is deleted afterwards, as FromHrgn leaves it to the
            // caller.
            _a.ReleaseHrgn( _ha );
            _b.ReleaseHrgn( _hb );
            _result = System.Drawing.Region.FromHrgn( _hr );
            LorlaRel.RTL.Windows.DeleteObject( _hr );
          }
          return _result;
        }

        /// <summary>
        ///   Draw a bitmap at the origin.
        /// </summary>
        /// <param name="_bitmap">
        ///   bitmap
        /// </param>
        private void DrawSelectionBitmap( System.Drawing.Bitmap _bitmap )
        {
          // The buffer is drawn at the device origin in its own pixel size.
          Graphics.DrawImage( _bitmap, 0, 0 );
        }

        /// <summary>
        ///   Convert pen style to dash style.
        /// </summary>
        /// <param name="_style">
        ///   pen style
        /// </param>
        /// <returns>
        ///   dash style
        /// </returns>
        private System.Drawing.Drawing2D.DashStyle PenStyleToDashStyle( DRAROVEL_PenStyle _style )
        {
          System.Drawing.Drawing2D.DashStyle _result;
          if ( _style == DRAROVEL_PenStyle.gisPsSolid )
            _result = System.Drawing.Drawing2D.DashStyle.Solid;
          else
            _result = System.Drawing.Drawing2D.DashStyle.Solid;
          return _result;
        }

        /// <summary>
        ///   Convert pen cap to line cap.
        /// </summary>
        /// <param name="_cap">
        ///   pen cap
        /// </param>
        /// <returns>
        ///   line cap
        /// </returns>
        private System.Drawing.Drawing2D.LineCap PenCapToLineCap( int _cap )
        {
          System.Drawing.Drawing2D.LineCap _result;
          // Numeric cap codes: 0 gives Round, 256 Square, 512 Flat; codes not listed fall back to
          // Round.
          switch ( _cap )
          {
            case 0    : _result = System.Drawing.Drawing2D.LineCap.Round;      break;
            case 256  : _result = System.Drawing.Drawing2D.LineCap.Square;     break;
            case 512  : _result = System.Drawing.Drawing2D.LineCap.Flat;       break;
            case 3840 : _result = System.Drawing.Drawing2D.LineCap.AnchorMask; break;
            default   : _result = System.Drawing.Drawing2D.LineCap.Round;      break;
          }
          return _result;
        }

        /// <summary>
        ///   Convert pen join to line join.
        /// </summary>
        /// <param name="_join">
        ///   pen join
        /// </param>
        /// <returns>
        ///   line join
        /// </returns>
        private System.Drawing.Drawing2D.LineJoin PenJoinToLineJoin( int _join )
        {
          System.Drawing.Drawing2D.LineJoin _result;
          // Numeric join codes: 0 gives Round, 4096 Bevel, 8192 Miter; other codes fall back to
          // Round.
          switch ( _join )
          {
            case 0    : _result = System.Drawing.Drawing2D.LineJoin.Round; break;
            case 4096 : _result = System.Drawing.Drawing2D.LineJoin.Bevel; break;
            case 8192 : _result = System.Drawing.Drawing2D.LineJoin.Miter; break;
            default   : _result = System.Drawing.Drawing2D.LineJoin.Round; break;
          }
          return _result;
        }

        /// <summary>
        ///   Check the current bitmap against a color.
        /// </summary>
        /// <param name="_color">
        ///   color
        /// </param>
        /// <returns>
        ///   true if bitmap should be drawn
        /// </returns>
        private bool CheckBitmapColor( int _color )
        {
          // The result comes from CheckBitmap, which returns true for any bitmap.
          System.Drawing.Bitmap _bmp = GetBitmap();
          return CheckBitmap( _bmp );
        }

        /// <summary>
        ///   Check a bitmap.
        /// </summary>
        /// <param name="_bitmap">
        ///   bitmap
        /// </param>
        /// <returns>
        ///   always true
        /// </returns>
        private bool CheckBitmap( System.Drawing.Bitmap _bitmap )
        {
          return true;
        }

        #region TextOut
        /// <summary>
        ///   Draw image.
        /// </summary>
        /// <param name="_x">
        ///   x-coord.
        /// </param>
        /// <param name="_y">
        ///   y-coord.
        /// </param>
        /// <param name="_image">
        ///   image
        /// </param>
        private void PrintImage(
            int _x,
            int _y,
            System.Drawing.Image _image
        )
        {
          // Only Bitmap images are drawn; other images return at once.
          if ( !( _image is Bitmap ) )
            return;

          // Pixel units make _x and _y device pixels, and PageUnit stays Pixel after the call.
          Graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel ;

            Graphics.DrawImage(_image, __Global.MakePoint(_x, _y));
        }
        #endregion

         #region DrawSelection
        /// <summary>
        ///   Combine two regions.
        /// </summary>
        /// <param name="_a">
        ///   output region handle
        /// </param>
        /// <param name="_b">
        ///   first region handle
        /// </param>
        /// <param name="_c">
        ///   second region handle
        /// </param>
        /// <param name="_d">
        ///   mode
        /// </param>
        /// <returns>
        ///   result of combination
        /// </returns>
        private int CombineRgn( IntPtr _a, IntPtr _b, IntPtr _c, int _d )
        {
          // Passes the request to the Win32 CombineRgn call; the target handle must already exist.
          return LorlaRel.RTL.Windows.CombineRgn( _a, _b, _c, _d);
        }

       #region DrawPolygonWithRegions
        /// <summary>
        ///   Add lines to the path.
        /// </summary>
        /// <param name="_points">
        ///   list of coordinates
        /// </param>
        /// <param name="_count">
        ///   number of points to draw
        /// </param>
        private void AddPolygon(
            System.Drawing.Point[] _points,
            int _count
        )
        {
            // Adds the points to the open FPath as connected lines without closing the figure;
            // fewer than two points add nothing, and FPath must exist.
            System.Drawing.Point[] points = null;

          if (_count < 2)
                 return;

          LorlaRel.RTL.__Global.SetLength( ref points, _count );

          for ( int i = 0 ; i <= _count - 1 ; i++ )
          {
            points[i] = _points[i];
          }

          FPath.AddLines(points) ;
        }
       #endregion DrawPolygonWithRegions

          #region  selection
        /// <summary>
        ///   Draw selection back frame.
        /// </summary>
        /// <param name="_color">
        ///   color
        /// </param>
        /// <param name="_rect">
        ///   region
        /// </param>
        private void DrawSelectionBackFrame ( System.Drawing.Color _color,
                                              System.Drawing.Rectangle _rect
                                            )
        {
          // Without a buffer nothing is drawn.
          if ( FSelectionState.bmp == null)
            return ;

          // A dotted 1-pixel frame with a clear brush is drawn on the device Graphics, not in the
          // buffer; one specific input colour is replaced by a fixed frame colour. FPen and FBrush
          // keep these settings afterwards.
          if ( __Global.ConvertColor( _color ) == 16777215 )
            FPen.Color = __Global.ConvertColor( 255 );
          else
            FPen.Color = _color;

          FPen.Style = DRAROVEL_PenStyle.gisPsDot;
          FPen.Width = 1 ;

          FBrush.Style = DRAROVEL_BrushStyle.gisBsClear;
          Rectangle( _rect );
        }

        /// <summary>
        ///   Draw selection frame.
        /// </summary>
        /// <param name="_rect">
        ///   region
        /// </param>
        /// <param name="_color">
        ///   color
        /// </param>
        private void DrawSelectionFrame ( System.Drawing.Rectangle _rect,
                                          System.Drawing.Color _color )
        {
            // Without a buffer nothing is drawn.
            if ( FSelectionState.bmp == null)
              return;

            System.Drawing.Brush brush;
            // White is replaced by the selection colour chosen in InitSelection.
            if ( _color == System.Drawing.Color.White )
              brush = new System.Drawing.SolidBrush( FSelectionState.color );
            else
              brush = new System.Drawing.SolidBrush( _color );

            System.Drawing.Graphics _g = System.Drawing.Graphics.FromImage( FSelectionState.bmp );
            if ( FSelectionState.antiAlias )
              _g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            try {
              // The rectangle is inset by one pixel, with a size never below 1, e.g. a
              // 2-pixel-wide rectangle gives width max(0, 1) = 1.
              _g.FillRectangle( brush,
                  _rect.Left + 1,
                  _rect.Top + 1,
                  LorlaRel.RTL.__Global.Max( _rect.Right - _rect.Left - 2, 1 ),
                  LorlaRel.RTL.__Global.Max( _rect.Bottom - _rect.Top - 2, 1 )
              );
            }
            finally {
              object _obj = _g;
              __Global.FreeObject(ref _obj);
              _g = (System.Drawing.Graphics)_obj;
              _obj = brush;
              __Global.FreeObject(ref _obj);
              brush = (System.Drawing.Brush)_obj;
            }
            // Marks the pass as having drawn something, so FinishSelection keeps the buffer.
            FSelectionState.something = true;
        }

        /// <summary>
        ///   Draw a selected polyline on the selection buffer with the selection pen.
        /// </summary>
        /// <param name="_points">
        ///   list of points
        /// </param>
        /// <param name="_part">
        ///   index of the first point
        /// </param>
        /// <param name="_count">
        ///   number of points
        /// </param>
        private void DrawSelectionPolyline(
            System.Drawing.Point[] _points,
            int _part,
            int _count
        )
        {
          // Without a buffer or with fewer than two points nothing is drawn.
          if ( FSelectionState.bmp == null )
            return ;
          if ( _count < 2 )
            return ;

          // A selection pen width of 0 or less is drawn as 1.
          strokeSelection( FSelectionState.bmp, FSelectionState.color,
                           LorlaRel.RTL.__Global.Max( FSelectionState.penWidth, 1 ),
                           _points, _part, _count, false ) ;
          FSelectionState.something = true ;
        }

        /// <summary>
        ///   Draw the outline of a selected polyline: the line is stroked with the selection pen
        ///   and, in outline-only mode, its middle is stroked again in white on the inside
        ///   buffer, which FinishSelection lays over the outline and turns transparent.
        /// </summary>
        /// <param name="_points">
        ///   list of points
        /// </param>
        /// <param name="_part">
        ///   index of the first point
        /// </param>
        /// <param name="_count">
        ///   number of points
        /// </param>
        private void DrawSelectionPolylineOutline(
            System.Drawing.Point[] _points,
            int _part,
            int _count
        )
        {
          // Without a buffer or with fewer than two points nothing is drawn.
          if ( FSelectionState.bmp == null )
            return ;
          if ( _count < 2 )
            return ;

          // The outline stroke is two pixels wider than the inner one, e.g. pen width 3 gives 5
          // outside and 3 inside, leaving a 1-pixel rim on each side after FinishSelection.
          int width = LorlaRel.RTL.__Global.Max( FSelectionState.penWidth, 1 ) ;
          strokeSelection( FSelectionState.bmp, FSelectionState.color, width + 2,
                           _points, _part, _count, false ) ;
          if ( FSelectionState.outlineOnly && ( FSelectionState.bmpInside != null ) )
            strokeSelection( FSelectionState.bmpInside, System.Drawing.Color.White, width,
                             _points, _part, _count, false ) ;
          FSelectionState.something = true ;
        }

        /// <summary>
        ///   Draw the outline of a selected polygon (the ring is closed) with the selection pen.
        /// </summary>
        /// <param name="_points">
        ///   list of points
        /// </param>
        /// <param name="_part">
        ///   index of the first point
        /// </param>
        /// <param name="_count">
        ///   number of points
        /// </param>
        private void DrawSelectionPolygonOutline(
            System.Drawing.Point[] _points,
            int _part,
            int _count
        )
        {
          // Without a buffer or with fewer than two points nothing is drawn.
          if ( FSelectionState.bmp == null )
            return ;
          if ( _count < 2 )
            return ;

          // Drawn as a closed ring, so the last point joins back to the first.
          strokeSelection( FSelectionState.bmp, FSelectionState.color,
                           LorlaRel.RTL.__Global.Max( FSelectionState.penWidth, 1 ),
                           _points, _part, _count, true ) ;
          FSelectionState.something = true ;
        }

        /// <summary>
        ///   Stroke points _part .. _part + _count - 1 on a selection buffer with the style of the
        ///   selection pen (dash, caps, joins, antialiasing) in the colour and width given.
        /// </summary>
        private void strokeSelection(
            System.Drawing.Bitmap _bitmap,
            System.Drawing.Color _color,
            int _width,
            System.Drawing.Point[] _points,
            int _part,
            int _count,
            bool _closed
        )
        {
          // Array.Copy throws when _part + _count runs past the end of _points.
          System.Drawing.Point[] points = new System.Drawing.Point[ _count ] ;
          Array.Copy( _points, _part, points, 0, _count ) ;

          System.Drawing.Graphics _g = System.Drawing.Graphics.FromImage( _bitmap ) ;
          // A new pen per call with the selection style; it is freed with the Graphics in finally.
          System.Drawing.Pen pen = new System.Drawing.Pen( _color, _width ) ;
          try {
            if ( FSelectionState.antiAlias )
              _g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias ;
            pen.DashStyle = PenStyleToDashStyle( FSelectionState.penStyle ) ;
            pen.StartCap  = PenCapToLineCap( FSelectionState.penCap ) ;
            pen.EndCap    = PenCapToLineCap( FSelectionState.penCap ) ;
            pen.LineJoin  = PenJoinToLineJoin( FSelectionState.penJoin ) ;
            // Closed rings use DrawPolygon, open lines DrawLines.
            if ( _closed )
              _g.DrawPolygon( pen, points ) ;
            else
              _g.DrawLines( pen, points ) ;
          }
          finally {
            object _obj = pen ;
            __Global.FreeObject( ref _obj ) ;
            pen = (System.Drawing.Pen)_obj ;
            _obj = _g ;
            __Global.FreeObject( ref _obj ) ;
            _g = (System.Drawing.Graphics)_obj ;
          }
        }

        /// <summary>
        ///   Add polygon to path.
        /// </summary>
        /// <param name="_points">
        ///   list of points
        /// </param>
        /// <param name="_part">
        ///   part index
        /// </param>
        /// <param name="_count">
        ///   count to draw
        /// </param>
        private void PathAddPolygon(
            System.Drawing.Point[] _points,
            int _part,
            int _count
        )
        {
            // Adds the points from _part onward as a closed figure to FPath, which must exist.
            System.Drawing.Point[] points = null;

            LorlaRel.RTL.__Global.SetLength( ref points, _count );
            for ( int i = 0 ; i <= _count - 1 ; i++ )
            {
              points[i] = _points[_part + i];
            }

          FPath.AddPolygon( points );
        }

        /// <summary>
        ///   Add polygon to path.
        /// </summary>
        /// <param name="_points">
        ///   list of points
        /// </param>
        /// <param name="_part">
        ///   part index
        /// </param>
        /// <param name="_count">
        ///   count to draw
        /// </param>
        private void PolygonAddPoly(
                                     System.Drawing.Point[] _points,
                                     int _part,
                                     int _count
                                   )
        {
            // Same as PathAddPolygon: a closed figure from _part onward added to FPath.
            System.Drawing.Point[] points = null;   

            LorlaRel.RTL.__Global.SetLength( ref points, _count );
            for ( int i = 0 ; i <= _count - 1 ; i++ )
            {
              points[i] = _points[_part + i];
            }

           FPath.AddPolygon( points ); 
        }

        /// <summary>
        ///   Add the current path to the selection region.
        /// </summary>
        /// <param name="_factorA">
        ///   combination mode
        /// </param>
       private void AlphaInside(
                                                int _factorA
                                                )
        {
              // As PolygonPathToRegion, but merging into RegionSelection. Bounds are measured on a
              // Graphics over the selection buffer, and nothing happens without a buffer; FPath is
              // not freed here.
              System.Drawing.Region _uni;
              System.Drawing.RectangleF _RectBound;
              _RectBound = new System.Drawing.RectangleF ();

              if ( FSelectionState.bmp == null)
                  return;

              System.Drawing.Region _R = new System.Drawing.Region( FPath );
              try
              {
                  if (_R == null)
                      _RectBound = new System.Drawing.RectangleF(0, 0, 0, 0);
                  else
                  {
                      System.Drawing.Graphics _gPrinter = System.Drawing.Graphics.FromImage(FSelectionState.bmp);
                      try
                      {
                          _RectBound = _R.GetBounds(_gPrinter);
                      }
                      finally
                      {
                          object _obj = _gPrinter;
                          __Global.FreeObject(ref _obj);
                          _gPrinter = (System.Drawing.Graphics)_obj;
                      }
                  }
                if ( _RectBound.Left == _RectBound.Right
                  && _RectBound.Top == _RectBound.Bottom
                ) return;

                // The first region becomes RegionSelection itself; later ones are ORed for gisSsOr
                // and XORed otherwise.
                if ( RegionSelection == null )
                {
                    RegionSelection = _R;
                    _R = null;
                }
                else
                {
                  if ( _factorA == (int)DRAROVEL_SelectionState.gisSsOr )
                  {
                    _uni = UnionRegions( RegionSelection, _R) ;
                       object _obj = RegionSelection;
                      __Global.FreeObject(ref _obj);
                      RegionSelection = (System.Drawing.Region)_obj;
                      RegionSelection = _uni;
                  }
                  else
                     RegionSelection.Xor(_R);
                }
              }
              finally {
                        // _R is null once it became RegionSelection, so only a region still held
                        // here is freed.
                        if ( _R != null )
                        {
                          object _obj = _R;
                          __Global.FreeObject(ref _obj);
                          _R = (System.Drawing.Region)_obj;
                        }
              }
        }
        #endregion

        #region GDI objects
        /// <summary>
        ///   Create a GDI pen and select it.
        /// </summary>
        /// <param name="_newPen">
        ///   created pen
        /// </param>
        /// <param name="_oldPen">
        ///   previously selected pen
        /// </param>
        private void CreateAndSelectPen( ref IntPtr _newPen, ref IntPtr _oldPen )
        {
          // Builds a native pen from FPen's style, width and colour, selects it into the HDC and
          // sets the raster mode from the PenModes table at index Mode − 1, so Mode must be 1 or
          // more. The old pen returned must be selected back before the new one is deleted.
          LorlaRel.RTL.TLogPen _lp = default(LorlaRel.RTL.TLogPen);
          FillLogPen( ref _lp );
          _newPen = LorlaRel.RTL.Windows.CreatePenIndirect( ref _lp );
          _oldPen = LorlaRel.RTL.Windows.SelectObject( Handle, _newPen );
          LorlaRel.RTL.Windows.SetROP2( Handle, __Global.PenModes[ (int)FPen.Mode - 1 ] );
        }

        /// <summary>
        ///   Create a GDI pen for the rubber-band frames and select it.
        /// </summary>
        /// <param name="_newPen">
        ///   created pen
        /// </param>
        /// <param name="_oldPen">
        ///   previously selected pen
        /// </param>
        private void CreateAndSelectFramePen( ref IntPtr _newPen, ref IntPtr _oldPen )
        {
          // Same construction as CreateAndSelectPen.
          LorlaRel.RTL.TLogPen _lp = default(LorlaRel.RTL.TLogPen);
          FillLogPen( ref _lp );
          _newPen = LorlaRel.RTL.Windows.CreatePenIndirect( ref _lp );
          _oldPen = LorlaRel.RTL.Windows.SelectObject( Handle, _newPen );
          // The frame is drawn with the pen mode of the caller (NotXor for rubber bands), so that
          // drawing it twice restores the screen.
          LorlaRel.RTL.Windows.SetROP2( Handle, __Global.PenModes[ (int)FPen.Mode - 1 ] );
        }

        /// <summary>
        ///   Create a GDI pen for lines and select it.
        /// </summary>
        /// <param name="_newPen">
        ///   created pen
        /// </param>
        /// <param name="_oldPen">
        ///   previously selected pen
        /// </param>
        private void CreateAndSelectLinePen( ref IntPtr _newPen, ref IntPtr _oldPen )
        {
          // Built from FillLineLogPen, otherwise the same as CreateAndSelectPen.
          LorlaRel.RTL.TLogPen _lp = default(LorlaRel.RTL.TLogPen);
          FillLineLogPen( ref _lp );
          _newPen = LorlaRel.RTL.Windows.CreatePenIndirect( ref _lp );
          _oldPen = LorlaRel.RTL.Windows.SelectObject( Handle, _newPen );
          LorlaRel.RTL.Windows.SetROP2( Handle, __Global.PenModes[ (int)FPen.Mode - 1 ] );
        }

        /// <summary>
        ///   Restore the frame pen.
        /// </summary>
        /// <param name="_oldPen">
        ///   previously selected pen
        /// </param>
        /// <param name="_newPen">
        ///   pen to be deleted
        /// </param>
        private void RestoreFramePen( IntPtr _oldPen, IntPtr _newPen )
        {
          // The old pen is selected back before the new one is deleted, because a GDI object still
          // selected into a DC must not be deleted.
          LorlaRel.RTL.__Global.SelectObject( Handle, _oldPen );
          LorlaRel.RTL.__Global.DeleteObject( _newPen );
        }

        /// <summary>
        ///   Restore the ellipse pen.
        /// </summary>
        /// <param name="_oldPen">
        ///   previously selected pen
        /// </param>
        /// <param name="_newPen">
        ///   pen to be deleted
        /// </param>
        private void RestoreEllipsePen( IntPtr _oldPen, IntPtr _newPen )
        {
          // Old pen back first, then the pen made for the ellipse is deleted.
          LorlaRel.RTL.Windows.SelectObject( Handle, _oldPen );
          LorlaRel.RTL.Windows.DeleteObject( _newPen );
        }

        /// <summary>
        ///   Restore the line pen.
        /// </summary>
        /// <param name="_oldPen">
        ///   previously selected pen
        /// </param>
        /// <param name="_newPen">
        ///   pen to be deleted
        /// </param>
        private void RestoreLinePen( IntPtr _oldPen, IntPtr _newPen )
        {
          // Old pen back first, then the pen made for the line is deleted.
          LorlaRel.RTL.Windows.SelectObject( Handle, _oldPen );
          LorlaRel.RTL.Windows.DeleteObject( _newPen );
        }

        /// <summary>
        ///   Create a GDI brush and select it.
        /// </summary>
        /// <param name="_newBrush">
        ///   created brush
        /// </param>
        /// <param name="_oldBrush">
        ///   previously selected brush
        /// </param>
        private void CreateAndSelectBrush( ref IntPtr _newBrush, ref IntPtr _oldBrush )
        {
          // Builds a native brush from FBrush and selects it; the old brush returned must be
          // selected back before the new one is deleted.
          LorlaRel.RTL.TLogBrush _lb = default(LorlaRel.RTL.TLogBrush);
          FillLogBrush( ref _lb );
          _newBrush = LorlaRel.RTL.Windows.CreateBrushIndirect( ref _lb );
          _oldBrush = LorlaRel.RTL.__Global.SelectObject( Handle, _newBrush );
        }

        /// <summary>
        ///   Create a GDI brush for ellipses and select it.
        /// </summary>
        /// <param name="_newBrush">
        ///   created brush
        /// </param>
        /// <param name="_oldBrush">
        ///   previously selected brush
        /// </param>
        private void CreateAndSelectEllipseBrush( ref IntPtr _newBrush, ref IntPtr _oldBrush )
        {
          LorlaRel.RTL.TLogBrush _lb = default(LorlaRel.RTL.TLogBrush);
          // Built from FillEllipseLogBrush, otherwise the same as CreateAndSelectBrush.
          FillEllipseLogBrush( ref _lb );
          _newBrush = LorlaRel.RTL.Windows.CreateBrushIndirect( ref _lb );
          _oldBrush = LorlaRel.RTL.Windows.SelectObject( Handle, _newBrush );
        }

        /// <summary>
        ///   Fill a GDI brush description from the current brush.
        /// </summary>
        /// <param name="_lb">
        ///   brush description
        /// </param>
        private void FillLogBrush( ref LorlaRel.RTL.TLogBrush _lb )
        {
          // The brush style value is passed as the native style number and the colour goes through
          // GisSafeColor; no hatch is set.
          _lb.lbStyle = (uint)(int)FBrush.Style;
          _lb.lbColor = (uint)__Global.GisSafeColor( FBrush.Color );
          _lb.lbHatch = IntPtr.Zero;
        }

        /// <summary>
        ///   Fill a GDI brush description from the current brush.
        /// </summary>
        /// <param name="_lb">
        ///   brush description
        /// </param>
        private void FillEllipseLogBrush( ref LorlaRel.RTL.TLogBrush _lb )
        {
          // Same fields as FillLogBrush: style number, colour through GisSafeColor, no hatch.
          _lb.lbStyle = (uint)(int)FBrush.Style;
          _lb.lbColor = (uint)__Global.GisSafeColor( FBrush.Color );
          _lb.lbHatch = IntPtr.Zero;
        }

        /// <summary>
        ///   Restore the brush.
        /// </summary>
        /// <param name="_oldBrush">
        ///   previously selected brush
        /// </param>
        /// <param name="_newBrush">
        ///   brush to be deleted
        /// </param>
        private void RestoreBrush( IntPtr _oldBrush, IntPtr _newBrush )
        {
          // Old brush back first, then the new brush is deleted.
          LorlaRel.RTL.__Global.SelectObject( Handle, _oldBrush );
          LorlaRel.RTL.__Global.DeleteObject( _newBrush );
        }

        /// <summary>
        ///   Restore the ellipse brush.
        /// </summary>
        /// <param name="_oldBrush">
        ///   previously selected brush
        /// </param>
        /// <param name="_newBrush">
        ///   brush to be deleted
        /// </param>
        private void RestoreEllipseBrush( IntPtr _oldBrush, IntPtr _newBrush )
        {
          // Old brush back first, then the brush made for the ellipse is deleted.
          LorlaRel.RTL.Windows.SelectObject( Handle, _oldBrush );
          LorlaRel.RTL.Windows.DeleteObject( _newBrush );
        }

        /// <summary>
        ///   Fill a GDI pen description from the current pen.
        /// </summary>
        /// <param name="_lp">
        ///   pen description
        /// </param>
        private void FillLogPen( ref LorlaRel.RTL.TLogPen _lp )
        {
          // The pen style value is passed as the native style number; only the X part of the width
          // is set, and the colour goes through GisSafeColor.
          _lp.lopnStyle = (uint)(int)FPen.Style;
          _lp.lopnWidth.X = FPen.Width;
          _lp.lopnColor = (uint)__Global.GisSafeColor( FPen.Color );
        }

        /// <summary>
        ///   Fill a GDI pen description from the current pen.
        /// </summary>
        /// <param name="_lp">
        ///   pen description
        /// </param>
        private void FillLineLogPen( ref LorlaRel.RTL.TLogPen _lp )
        {
          // Same fields as FillLogPen: style number, width in X, colour through GisSafeColor.
          _lp.lopnStyle = (uint)(int)FPen.Style;
          _lp.lopnWidth.X = FPen.Width;
          _lp.lopnColor = (uint)__Global.GisSafeColor( FPen.Color );
        }
        #endregion
        #endregion
        #endregion private
  }

}
