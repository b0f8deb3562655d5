namespace LorlaRel.NDK
{
  using System;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Runtime.InteropServices;

  using LorlaRel.RTL;

  /// <summary>
  ///   Common base of the picture layers (JPEG, PNG, GIF): the picture, read from Stream when
  ///   one is given (a web answer) or else from the file Path, is decoded at once (System.Drawing)
  ///   into a 24-bit image in memory; its transparency, if any, becomes the alpha of the layer.
  ///   A file may be placed by its world file; otherwise the layer's Extent places it.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public abstract class DRAROVEL_LayerImageAbstract : DRAROVEL_LayerPixel
  {
    // Decoded picture: rows top-down, 3 bytes (blue, green, red) a pixel.
    private byte[] imgPixels ;

    /// <summary>
    ///   Extension of the world file of the format (".JGW").
    /// </summary>
    protected abstract string worldFileExt { get ; }

    /// <summary>
    ///   Name of the format shown in the file information.
    /// </summary>
    protected abstract string formatName { get ; }

    /// <summary>
    ///   Decodes the picture held by _stream (positioned at its start).
    /// </summary>
    protected virtual Bitmap loadPicture( Stream _stream )
    {
      return new Bitmap( _stream ) ;
    }

    // Decodes the picture into imgPixels (and impAlpha when it is not opaque).
    private void decode( Bitmap _bmp )
    {
      int w = _bmp.Width ;
      int h = _bmp.Height ;
      byte[] argb = new byte[ 4 * w ] ;
      bool hasAlpha = false ;
      byte[] alpha = new byte[ w * h ] ;

      imgPixels = new byte[ 3 * w * h ] ;
      BitmapData data = _bmp.LockBits( new Rectangle( 0, 0, w, h ), ImageLockMode.ReadOnly,
                                       PixelFormat.Format32bppArgb ) ;
      try
      {
        for ( int y = 0 ; y < h ; y++ )
        {
          Marshal.Copy( data.Scan0 + y * data.Stride, argb, 0, 4 * w ) ;
          int dst = 3 * w * y ;
          for ( int x = 0 ; x < w ; x++ )
          {
            imgPixels[ dst + 3 * x     ] = argb[ 4 * x     ] ;
            imgPixels[ dst + 3 * x + 1 ] = argb[ 4 * x + 1 ] ;
            imgPixels[ dst + 3 * x + 2 ] = argb[ 4 * x + 2 ] ;
            alpha[ w * y + x ] = argb[ 4 * x + 3 ] ;
            if ( argb[ 4 * x + 3 ] != 255 )
              hasAlpha = true ;
          }
        }
      }
      finally
      {
        _bmp.UnlockBits( data ) ;
      }

      FBitWidth  = w ;
      FBitHeight = h ;
      defaultPartialTransparent = hasAlpha ;
      impAlpha = hasAlpha ? alpha : null ;
    }

    /// <inheritdoc/>
    protected internal override void setUp()
    {
      try
      {
        Bitmap bmp ;
        if ( Stream != null )
        {
          if ( Stream.CanSeek )
            Stream.Position = 0 ;
          bmp = loadPicture( Stream ) ;
        }
        else
        {
          // the file is read whole, so that it is not locked while the layer is open
          bmp = loadPicture( new MemoryStream( File.ReadAllBytes( Path ) ) ) ;
        }
        try
        {
          decode( bmp ) ;
        }
        finally
        {
          bmp.Dispose() ;
        }
      }
      catch ( Exception e )
      {
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0, e ) ;
      }

      realBitCount  = 24 ;
      intBitCount   = 24 ;
      intLineWidth  = 3 * FBitWidth ;
      realLineWidth = ( 3 * FBitWidth + 3 ) / 4 * 4 ;
      FBandsCount   = 3 ;

      if ( ( Stream == null ) && !__Global.IsStringEmpty( Path ) &&
           __Global.SafeFileExists( __Global.GetPathNoExt( Path ) + worldFileExt ) )
        setWorldFile( worldFileExt ) ;

      base.setUp() ;

      if ( ( Stream == null ) && __Global.SafeFileExists( Path ) )
        FAge = __Global.GisFileAge( Path ) ;

      FFileInfo = LorlaRel.RTL.__Global.Format( "%s %dx%d",
                    new Object[] { formatName, FBitWidth, FBitHeight } ) ;
    }

    /// <inheritdoc/>
    protected internal override int getLine(
      ref byte[] _buffer,
      int        _offset,
      int        _linenr,
      int        _start,
      int        _bytes
    )
    {
      if ( ( imgPixels == null ) || ( _linenr < 0 ) || ( _linenr >= FBitHeight ) )
        return 0 ;
      int n = Math.Min( _bytes, 3 * FBitWidth - _start ) ;
      if ( n <= 0 )
        return 0 ;
      Buffer.BlockCopy( imgPixels, 3 * FBitWidth * _linenr + _start, _buffer, _offset, n ) ;
      return n ;
    }

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      imgPixels = null ;
      base.doDestroy() ;
    }
  }

  /// <summary>
  ///   Layer of a JPEG picture (a file or a web answer).
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DRAROVEL_LayerJPG : DRAROVEL_LayerImageAbstract
  {
    /// <summary>Metaclass.</summary>
    public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
    {
      internal static readonly MetaClass fInstance = new MetaClass() ;

      /// <summary>Instance of the class.</summary>
      public static new MetaClass Instance { get { return fInstance ; } }

      /// <inheritdoc/>
      public override Type ActualType { get { return typeof( DRAROVEL_LayerJPG ) ; } }

      /// <inheritdoc/>
      public override object @new() { return new DRAROVEL_LayerJPG() ; }
    }

    /// <inheritdoc/>
    protected override string worldFileExt { get { return ".JGW" ; } }

    /// <inheritdoc/>
    protected override string formatName { get { return "JPEG" ; } }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance ;
    }
  }

  /// <summary>
  ///   Layer of a PNG picture (a file or a web answer).
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DRAROVEL_LayerPNG : DRAROVEL_LayerImageAbstract
  {
    /// <summary>Metaclass.</summary>
    public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
    {
      internal static readonly MetaClass fInstance = new MetaClass() ;

      /// <summary>Instance of the class.</summary>
      public static new MetaClass Instance { get { return fInstance ; } }

      /// <inheritdoc/>
      public override Type ActualType { get { return typeof( DRAROVEL_LayerPNG ) ; } }

      /// <inheritdoc/>
      public override object @new() { return new DRAROVEL_LayerPNG() ; }
    }

    /// <inheritdoc/>
    protected override string worldFileExt { get { return ".PGW" ; } }

    /// <inheritdoc/>
    protected override string formatName { get { return "PNG" ; } }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance ;
    }
  }

  /// <summary>
  ///   Layer of a GIF picture (a file or a web answer; the first frame).
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DRAROVEL_LayerGIF : DRAROVEL_LayerImageAbstract
  {
    /// <summary>Metaclass.</summary>
    public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
    {
      internal static readonly MetaClass fInstance = new MetaClass() ;

      /// <summary>Instance of the class.</summary>
      public static new MetaClass Instance { get { return fInstance ; } }

      /// <inheritdoc/>
      public override Type ActualType { get { return typeof( DRAROVEL_LayerGIF ) ; } }

      /// <inheritdoc/>
      public override object @new() { return new DRAROVEL_LayerGIF() ; }
    }

    /// <inheritdoc/>
    protected override string worldFileExt { get { return ".GFW" ; } }

    /// <inheritdoc/>
    protected override string formatName { get { return "GIF" ; } }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance ;
    }
  }
}
