using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  #region DRAROVEL_Font

  /// <summary>
  /// Display font.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_Font : DRAROVEL_ObjectDisposable
  {
    /// <summary>
    /// Font name.
    /// </summary>
    internal string  FName ;
    /// <summary>
    /// Font charset.
    /// </summary>
    internal byte    FCharset ;
    /// <summary>
    /// Font color.
    /// </summary>
    internal Color   FColor ;
    /// <summary>
    /// Font height.
    /// </summary>
    internal int     FHeight;
    /// <summary>
    /// Font orientation.
    /// </summary>
    internal int     FOrientation ;
    /// <summary>
    /// Font style.
    /// </summary>
    internal Set<TFontStyle> FStyle ;
    /// <summary>
    /// Pixels per inch.
    /// </summary>
    internal int     FPixelsPerInch ;
    /// <summary>
    /// Font changed.
    /// </summary>
    internal bool    FChanged;

    /// <summary>
    /// Store old values.
    /// </summary>
    protected virtual void st_store(
    )
    {
    }

    /// <summary>
    /// Compare old values with a current ones.
    /// </summary>
    /// <returns>
    /// True if changed.
    /// </returns>
    protected virtual bool st_changed(
    )
    {
      return false;
    }

    void doCreate(
       Int32 _dpiX  ,
       Int32 _dpiY
    )
    {
      FName          = "Arial";
      FCharset       = 1;
      FColor         = Color.Black;
      // Only the horizontal dpi is kept. _dpiY is not used.
      FPixelsPerInch = _dpiX;
      // FHeight is negative pixels: -(points * dpi / 72). For example, the default 8 points at 144
      // dpi gives -16.
      FHeight        = - LorlaRel.RTL.__Global.MulDiv( 8, FPixelsPerInch, 72);
      FOrientation   = 0;
      FStyle         = new Set<TFontStyle>(
                         TFontStyle.fsBold
                       );
      FChanged = false;
      // Record the defaults as the baseline. FChanged is false, so the first SelectFont builds the
      // font only because none exists yet.
      st_store() ;
    }

    /// <summary>
    /// Set member of FName value.
    /// </summary>
    /// <param name="_name">
    ///   name value of text font</param>
    protected void setName(
       String       _name
    )
    {
      // An empty name is ignored, so FName always keeps a usable name.
      if ( __Global.IsStringEmpty( _name ) )
        return ;

      if (FName != _name)
      {
        FName = _name;
        FChanged = true;
      }
    }

    /// <summary>
    /// Set member of FCharset value.
    /// </summary>
    /// <param name="_charset">
    ///   charset value of text font</param>
    protected void setGdiCharset(
      Byte _charset
    )
    {
      if (FCharset != _charset)
      {
        FCharset = _charset;
        FChanged = true;
      }
    }

    /// <summary>
    /// Set member of FColor value.
    /// </summary>
    /// <param name="_color">
    ///   color value of text font</param>
    protected void setColor(
       Color _color
    )
    {
      // Unlike the other setters, this one never sets FChanged. Color does not affect the cached
      // GDI+ font.
      if (FColor != _color)
        FColor = _color;
    }

    /// <summary>
    /// Set member of FOrientation value.
    /// </summary>
    /// <param name="_orientation">
    ///   orientation value of text font</param>
    protected void setOrientation(
       int _orientation
    )
    {
      if (FOrientation != _orientation)
      {
        FOrientation = _orientation;
        FChanged = true;
      }
    }

    /// <summary>
    /// Set member of FStyle value.
    /// </summary>
    /// <param name="_style">
    ///   style value</param>
    protected void setStyle(
       Set<TFontStyle> _style
    )
    {
      // A reference to the caller's set is stored, not a copy.
      if ((FStyle) != (_style))
      {
        FStyle = _style;
        FChanged = true;
      }
    }

    /// <summary>
    /// Get font size in logical units.
    /// </summary>
    /// <returns>
    ///   size value in logical units</returns>
    protected int getSize(
    )
    {
      // Convert the negative pixel height back to points. For example, -12 at 96 dpi gives 9.
      return -LorlaRel.RTL.__Global.MulDiv( FHeight, 72, FPixelsPerInch );
    }

    /// <summary>
    /// Set member of Size value.
    /// </summary>
    /// <param name="_size">
    ///   size value of text font in logical units</param>
    protected void setSize(
       int _size
    )
    {
      int v ;

      // Size is stored as pixels for the current dpi. The same Size gives a different Height once
      // PixelsPerInch changes.
      v = -LorlaRel.RTL.__Global.MulDiv( _size, FPixelsPerInch, 72 ) ;
      if ( FHeight != v )
      {
        FHeight  = v ;
        FChanged = true;
      }
    }

    /// <summary>
    /// Set member of FPixelsPerInch value.
    /// </summary>
    /// <param name="_pixelsPerInch">
    ///   pixelsPerInch value</param>
    protected void setPixelsPerInch(
       int _pixelsPerInch
    )
    {
      int s;

      if (FPixelsPerInch != _pixelsPerInch)
      {
        // Read the point size while the old dpi is still in place, then recompute the pixel height
        // for the new dpi. This keeps the point size and changes Height. For example, -12 at 96
        // dpi (9 points) becomes -18 at 144 dpi.
        s = Size;
        FPixelsPerInch = _pixelsPerInch;
        FHeight = - LorlaRel.RTL.__Global.MulDiv(s, FPixelsPerInch, 72);
        FChanged = true;
      }
    }

    /// <summary>
    /// <inheritdoc/>
    /// </summary>
    protected override void doDestroy(
    )
    {
      base.doDestroy  ();
    }

    /// <summary>
    /// Base constructor.
    /// </summary>
    public DRAROVEL_Font (
    )
    : base()
    {
       doCreate( 96, 96 );
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="_dpiX">
    ///   horizontal dpi</param>
    /// <param name="_dpiY">
    ///   vertical DPI</param>
    public DRAROVEL_Font (
       int _dpiX   ,
       int _dpiY
    )
    : base()
    {
       doCreate( _dpiX, _dpiY ) ;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="_pixelsPerInch">
    ///  pixels per Inch</param>
    public DRAROVEL_Font (
       int _pixelsPerInch
    )
    : base()
    {
       doCreate( _pixelsPerInch, _pixelsPerInch ) ;
    }

    /// <summary>
    ///   Clear font to its initial state.
    /// </summary>
    public void Reset(
    )
    {
      Name          = "Arial" ;
      GdiCharset    = 1 ;
      Color         = Color.Black ;
      Orientation   = 0 ;
      Style         = new Set<TFontStyle>(
                        TFontStyle.fsBold
                      );
      // Forced true so that a cached font is checked again. Size and PixelsPerInch are not reset.
      FChanged      = true ;
    }

    /// <summary>
    ///   Assign source to a destination.
    /// </summary>
    /// <param name="_font">
    ///   source font parameters</param>
    public void Assign(
      DRAROVEL_Font _font
    )
    {
      Name        = _font.Name        ;
      // Size is converted with this font's own PixelsPerInch, so Height follows this dpi rather
      // than the source's.
      Size        = _font.Size        ;
      GdiCharset  = _font.GdiCharset  ;
      Color       = __Global.ConvertColor( __Global.GisSafeColor(
                      _font.Color
                    ) );
      Style       = _font.Style       ;
      Orientation = _font.Orientation ;
    }

    /// <summary>
    ///   Assign source to a destination.
    /// </summary>
    /// <param name="_font">
    ///   source font parameters</param>
    public void Assign(
      Font _font
    )
    {
      Name        = _font.Name        ;
      // The fractional part of the point size is truncated. For example, 9.75 becomes 9.
      Size        = (int) __Global.Trunc( _font.Size ) ;
      GdiCharset  = _font.GdiCharSet  ;
      // Only Bold, Italic, Strikeout and Underline are mapped. Regular gives an empty set.
      SetFontStyle( _font.Style ) ;
      Orientation = 0 ;
    }

    /// <summary>
    ///   Set a   Style  from FontStyle.
    /// </summary>
    /// <param name="_style">
    ///  base font style</param>
    public void SetFontStyle(
      FontStyle _style
    )
    {
      Set<TFontStyle> s ;
		  
			s = new Set<TFontStyle>() ;
			if ( ( _style & FontStyle.Bold ) == FontStyle.Bold )
				s+= new Set<TFontStyle>( TFontStyle.fsBold ) ;
			if ( ( _style & FontStyle.Italic ) == FontStyle.Italic )
				s+= new Set<TFontStyle>( TFontStyle.fsItalic ) ;
			if ( ( _style & FontStyle.Strikeout ) == FontStyle.Strikeout )
				s+= new Set<TFontStyle>( TFontStyle.fsStrikeOut ) ;
			if ( ( _style & FontStyle.Underline ) == FontStyle.Underline )
				s+= new Set<TFontStyle>( TFontStyle.fsUnderline ) ;
			Style = s ;
    }

    /// <summary>
    ///   Font name.
    /// </summary>
    public string       Name
    {
      get
      {
        return FName ;
      }

      set
      {
        setName( value ) ;
      }
    }

    /// <summary>
    ///   Font charset.
    /// </summary>
    public byte         GdiCharset
    {
      get
      {
        return FCharset ;
      }

      set
      {
        setGdiCharset( value ) ;
      }
    }

    /// <summary>
    ///   Font color.
    /// </summary>
    public Color        Color
    {
      get
      {
        return FColor ;
      }

      set
      {
        setColor( value ) ;
      }
    }

    /// <summary>
    ///   Font height in pixels (ReadOnly).
    /// </summary>
    public int          Height
    {
      get
      {
        return FHeight ;
      }
    }

    /// <summary>
    ///  Font orientation.
    /// </summary>
    public int          Orientation
    {
      get
      {
        return FOrientation;
      }

      set
      {
        setOrientation( value ) ;
      }
    }

    /// <summary>
    ///   Font style.
    /// </summary>
    public Set<TFontStyle> Style
    {
      get
      {
        return FStyle;
      }

      set
      {
        setStyle( value ) ;
      }
    }

    /// <summary>
    ///   Font size <b>in logical units (NOT in pixels)</b>.
    /// </summary>
    /// <remarks>
    ///   Size is calculated basing on PixelsPerInch. If dpi changes
    ///   a size need to be reassociated. Use Size = Size after dpi assignment
    ///   to do so.
    /// </remarks>
    public int          Size
    {
      get
      {
        return getSize();
      }

      set
      {
        setSize( value ) ;
      }
    }

    /// <summary>
    ///   Pixel per Inch value.
    /// </summary>
    public int          PixelsPerInch
    {
      get
      {
        return FPixelsPerInch;
      }

      set
      {
        setPixelsPerInch( value ) ;
      }
    }
  }
  #endregion

  #region DRAROVEL_FontPlus

  /// <summary>
  ///  Expanded display font.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_FontPlus : DRAROVEL_Font
  {
    /// <summary>
    ///   Gdi+ font handle.
    /// </summary>
    private Font  FGdiFont ;

    /// <summary>
    ///   Resize factor used to build FGdiFont.
    /// </summary>
    private float FFactor ;

    /// <summary>
    /// Store old name value.
    /// </summary>
    protected string st_Name;

    /// <summary>
    /// Store old style value.
    /// </summary>
    protected Set<TFontStyle> st_Style;

    /// <summary>
    /// Store old height value;
    /// </summary>
    protected int st_Height;

    /// <summary>
    /// Store old orientation value.
    /// </summary>
    protected int st_Orientation;

    /// <summary>
    /// Store old PixelPerInch value.
    /// </summary>
    protected int st_PixelsPerInch;

    /// <summary>
    /// Store charset.
    /// </summary>
    protected byte st_Charset;

    /// <summary>
    /// Store old values.
    /// </summary>
    protected override void st_store()
    {
      st_Name = FName;
      st_Style = FStyle;
      st_Height = FHeight;
      st_Orientation = FOrientation;
      st_Charset = FCharset;
      st_PixelsPerInch = FPixelsPerInch;
    }

    /// <summary>
    /// Compare old values with a current ones.
    /// </summary>
    /// <returns>
    /// True if changed;
    /// </returns>
    protected override bool st_changed()
    {
      // Color is not compared because it is not part of the GDI+ font. A color change alone never
      // causes a rebuild.
      return !(
        st_Name == FName &&
        st_Style == FStyle &&
        st_Height == FHeight &&
        st_Orientation == FOrientation &&
        st_Charset == FCharset &&
        st_PixelsPerInch == FPixelsPerInch
      );
    }

    /// <summary>
    /// <inheritdoc/>
    /// </summary>
    protected override void doDestroy(
    )
    {
      // Free the cached GDI+ font before the base class is destroyed. The field takes back
      // whatever FreeObject leaves in the reference.
      object obj = FGdiFont;
      __Global.FreeObject(
        ref obj
      );
      FGdiFont = (Font)obj;
      base.doDestroy  ();
    }

    /// <summary>
    /// Base constructor.
    /// </summary>
    public DRAROVEL_FontPlus (
    )
    : base()
    {
       FGdiFont = null;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="_dpiX">
    ///   horizontal dpi</param>
    /// <param name="_dpiY">
    ///   vertical DPI</param>
    public DRAROVEL_FontPlus (
       int _dpiX   ,
       int _dpiY
    )
    : base( _dpiX, _dpiY )
    {
      FGdiFont = null;
    }

    /// <summary>
    /// Select font in Gdi+.
    /// </summary>
    /// <param name="_factor">
    /// resize factor</param>
    /// <returns>
    /// provide font.
    /// </returns>
    public Font SelectFont(
      float _factor
    )
    {
      Font retFont;
      Font oldFont;
      object obj;

      if (FGdiFont == null)
      {
        doSelectFont(_factor);
      }
      else
      {
        // Both conditions must hold, or the factor must differ from the one the font was built
        // with. FChanged marks a setter call, and st_changed confirms that
        // the values used by the GDI+ font really differ from the snapshot, so a change that was
        // reverted does not rebuild the font.
        if ((FChanged && st_changed()) || FFactor != _factor)
        {
          // Keep the old font until doSelectFont has finished. If doSelectFont throws, the old
          // font is never freed.
          oldFont = FGdiFont;
          doSelectFont(_factor);
          obj = oldFont;
          __Global.FreeObject(
            ref obj
          );
        }
      }
      retFont = FGdiFont;
      // Cleared even when no rebuild happened, so the next call only looks for changes made after
      // this one.
      FChanged = false;
      return retFont;
    }

    #region private functions
    private FontStyle getStyle(
    )
    {
      FontStyle result = FontStyle.Regular;

      if (Set<TFontStyle>.op_In(TFontStyle.fsBold,      Style))
        result |= FontStyle.  Bold;
      if (Set<TFontStyle>.op_In(TFontStyle.fsItalic,    Style))
        result |= FontStyle.  Italic;
      if (Set<TFontStyle>.op_In(TFontStyle.fsUnderline, Style))
        result |= FontStyle.  Underline;
      if (Set<TFontStyle>.op_In(TFontStyle.fsStrikeOut, Style))
        result |= FontStyle.  Strikeout;

      return result ;
    }

    private void doSelectFont(
      float factor
    )
    {
      object obj;

      // Snapshot the current values before building, so a later SelectFont rebuilds only when
      // st_changed reports a difference from what this font was made with.
      st_store();
      FFactor = factor;

      FontStyle fs = getStyle();
      try
      {
        // The point size is rebuilt from FHeight rather than taken from Size, then scaled by the
        // factor. For example, FHeight -12 at 96 dpi gives 12 * 72 / 96 = 9 points, and a factor
        // of 2 asks for 18 points.
        FGdiFont = new Font(
         Name,
         -LorlaRel.RTL.__Global.MulDiv(FHeight, 72, FPixelsPerInch) * factor,
         fs,
         GraphicsUnit.Point,
         GdiCharset
       );
      } catch (System.Exception)
      {
        // special fallback
        FontFamily fontFamily = new FontFamily(Name);
        // Reached only when the Font constructor threw. If the family does supply the requested
        // style, the failure has another cause, so the family is released and the exception is
        // rethrown.
        if (!fontFamily.IsStyleAvailable(fs))
        {
          // try anything available
          try
          {
            // Try the styles in a fixed order: Regular, then Bold, then Italic. Style is
            // overwritten as well, so the stored style matches the font that was actually built.
            if (fontFamily.IsStyleAvailable(FontStyle.Regular))
            {
              fs = FontStyle.Regular;
              // Assigning Style here sets FChanged again. The snapshot taken earlier still holds
              // the requested style, so st_changed will report a change on the next SelectFont.
              Style = new Set<TFontStyle>();
            }
            else
            {
              if (fontFamily.IsStyleAvailable(FontStyle.Bold))
              {
                fs = FontStyle.Bold;
                Style = new Set<TFontStyle>(TFontStyle.fsBold);
              }
              else
              {
                if (fontFamily.IsStyleAvailable(FontStyle.Italic))
                {
                  fs = FontStyle.Italic;
                  Style = new Set<TFontStyle>(TFontStyle.fsItalic);
                }
                else
                {
                  if (fontFamily.IsStyleAvailable(FontStyle.Regular))
                  {
                    fs = FontStyle.Regular;
                    Style = new Set<TFontStyle>(TFontStyle.fsBold, TFontStyle.fsItalic);
                  }
                }
              }
            }
            // Release any font left in FGdiFont before it is replaced.
            obj = FGdiFont;
            __Global.FreeObject(
              ref obj
            );
            FGdiFont = (Font)obj;
            FGdiFont = new Font(
             Name,
             -LorlaRel.RTL.__Global.MulDiv(FHeight, 72, FPixelsPerInch) * factor,
             fs,
             GraphicsUnit.Point,
             GdiCharset
           );
          }
          finally
          {
            // The FontFamily is freed on every path out of the fallback, including when the second
            // Font constructor throws.
            obj = fontFamily;
            __Global.FreeObject(
              ref obj
            );
            fontFamily = (FontFamily)obj;
          }
        }
        else
        {
          obj = fontFamily;
          __Global.FreeObject(
            ref obj
          );
          fontFamily = (FontFamily)obj;
          throw;
        }
      }
    }
    #endregion
  }
  #endregion

  #region DRAROVEL_BitmapEditable

  /// <summary>
  ///  Bitmap with a direct access to its scan lines.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class DRAROVEL_BitmapEditable : DRAROVEL_ObjectDisposable
  {
    /// <summary>
    ///   Bitmap handled.
    /// </summary>
    private Bitmap    FBitmap ;

    /// <summary>
    ///   Alternative bitmap handled.
    /// </summary>
    private Bitmap    FBitmapArgb ;

    /// <summary>
    ///   True if bitmap is transparent.
    /// </summary>
    private bool      FTransparent ;

    /// <summary>
    ///   Fast access wrapper.
    /// </summary>
    private TBitmapEx FBitmapEx ;

    /// <summary>
    /// Get bitmap object.
    /// </summary>
    /// <returns>
    ///   bitmap or null</returns>
    protected object getBitmap(
    )
    {
      object result = null ;

      // FBitmap takes precedence. The result is null when neither bitmap is set.
      if ( FBitmap != null )
        result = FBitmap ;
      else if ( FBitmapArgb != null )
        result = FBitmapArgb ;

      return result ;
    }

    /// <summary>
    /// Get bitmap width.
    /// </summary>
    /// <returns>
    ///   width in pixels</returns>
    protected int getWidth(
    )
    {
      int result = 0 ;

      // Width is 0 when no bitmap is held.
      if ( FBitmap != null )
        result = FBitmap.Width ;
      else if ( FBitmapArgb != null )
        result = FBitmapArgb.Width ;

      return result ;
    }

    /// <summary>
    /// Get bitmap height.
    /// </summary>
    /// <returns>
    ///   height in pixels</returns>
    protected int getHeight(
    )
    {
      int result = 0 ;

      // Height is 0 when no bitmap is held.
      if ( FBitmap != null )
        result = FBitmap.Height ;
      else if ( FBitmapArgb != null )
        result = FBitmapArgb.Height ;

      return result ;
    }

    /// <summary>
    /// Get number of bytes per pixel.
    /// </summary>
    /// <returns>
    ///   3 for 24 bit bitmaps, 4 otherwise</returns>
    protected int getBytesPerPixel(
    )
    {
      int result ;

      // Any format other than 24 bit RGB is treated as 4 bytes per pixel.
      if ( FBitmapEx.PixelFormat == PixelFormat.Format24bppRgb )
        result = 3 ;
      else
        result = 4 ;

      return result ;
    }

    /// <summary>
    /// Get pointer to a scan line.
    /// </summary>
    /// <param name="_row">
    ///   row number</param>
    /// <returns>
    ///   pointer to the row data</returns>
    protected IntPtr getScanLine(
      int _row
    )
    {
      // The row is passed to the wrapper as given, with no range check here.
      return FBitmapEx[ _row ] ;
    }

    /// <summary>
    /// <inheritdoc/>
    /// </summary>
    protected override void doDestroy(
    )
    {
      // The wrapper is released first. The bitmap itself is not freed here and stays owned by the
      // caller.
      FBitmapEx.doDestroy() ;
      base.doDestroy() ;
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="_bitmap">
    ///   bitmap to be edited</param>
    public DRAROVEL_BitmapEditable(
      object _bitmap
    )
    : base()
    {
      FTransparent = false ;
      FBitmap      = null ;
      FBitmapArgb  = null ;

      if ( _bitmap is Bitmap )
      {
        FBitmap = _bitmap as Bitmap ;
      }
      else if ( _bitmap is Bitmap )
      {
        FBitmapArgb = _bitmap as Bitmap ;
        if ( FBitmapArgb.PixelFormat == PixelFormat.Format32bppArgb )
          FTransparent = true ;
      }

      // The wrapper is built from the same object whatever branch was taken above. A non-Bitmap
      // argument passes null.
      FBitmapEx = new TBitmapEx( _bitmap as Bitmap ) ;
    }

    /// <summary>
    ///   Bitmap object.
    /// </summary>
    public object Bitmap
    {
      get
      {
        return getBitmap() ;
      }
    }

    /// <summary>
    ///   Bitmap width.
    /// </summary>
    public int Width
    {
      get
      {
        return getWidth() ;
      }
    }

    /// <summary>
    ///   Bitmap height.
    /// </summary>
    public int Height
    {
      get
      {
        return getHeight() ;
      }
    }

    /// <summary>
    ///   Number of bytes per pixel.
    /// </summary>
    public int BytesPerPixel
    {
      get
      {
        return getBytesPerPixel() ;
      }
    }

    /// <summary>
    ///   True if bitmap is transparent.
    /// </summary>
    public bool Transparent
    {
      get
      {
        return FTransparent ;
      }
    }

    /// <summary>
    ///   Pointer to a scan line.
    /// </summary>
    /// <param name="_row">
    ///   row number</param>
    [IndexerName("ScanLine")]
    public IntPtr this[ int _row ]
    {
      get
      {
        return getScanLine( _row ) ;
      }
    }
  }
  #endregion
}
