namespace LorlaRel.NDK
{
  using System;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Runtime.InteropServices;

  using LorlaRel.RTL;

  /// <summary>
  ///   Layer of a JPEG 2000 picture (a .jp2 file or a raw .j2k codestream, from a file or a
  ///   stream), decoded by OpenJPEG.net (the served PdfPig.Filters.Jpx.OpenJpeg package). The
  ///   MrSID format itself (.sid) needs the maker's native decoder, which cannot be had: such a
  ///   file fails to open as a bad format. DecodeImageInternal gives the raw samples of a
  ///   codestream (the JPEG 2000 blocks of an ArcSDE raster).
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DRAROVEL_LayerMrSID : DRAROVEL_LayerImageAbstract
  {
    /// <summary>Metaclass.</summary>
    public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
    {
      internal static readonly MetaClass fInstance = new MetaClass() ;

      /// <summary>Instance of the class.</summary>
      public static new MetaClass Instance { get { return fInstance ; } }

      /// <inheritdoc/>
      public override Type ActualType { get { return typeof( DRAROVEL_LayerMrSID ) ; } }

      /// <inheritdoc/>
      public override object @new() { return new DRAROVEL_LayerMrSID() ; }
    }

    /// <inheritdoc/>
    protected override string worldFileExt { get { return ".J2W" ; } }

    /// <inheritdoc/>
    protected override string formatName { get { return "JPEG 2000" ; } }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance ;
    }

    #region decoding

    // Decodes the JPEG 2000 data of _stream (a JP2 file or a raw codestream, told apart by
    // their signatures).
    private static OpenJpeg.JPXImage decodeJpx( Stream _stream )
    {
      byte[] data ;
      using ( MemoryStream ms = new MemoryStream() )
      {
        _stream.CopyTo( ms ) ;
        data = ms.ToArray() ;
      }
      OpenJpeg.CodecFormat fmt = ( data.Length > 1 ) && ( data[0] == 0xFF ) && ( data[1] == 0x4F )
                                 ? OpenJpeg.CodecFormat.Jpeg2K
                                 : OpenJpeg.CodecFormat.Jpeg2P ;

      OpenJpeg.CompressionInfo cinfo = new OpenJpeg.CompressionInfo( true, fmt ) ;
      OpenJpeg.CIO cio = cinfo.OpenCIO( new MemoryStream( data ), true ) ;
      OpenJpeg.JPXImage img ;
      if ( !cinfo.SetupDecoder( cio, new OpenJpeg.DecompressionParameters() ) ||
           !cinfo.ReadHeader( out img ) || ( img == null ) || !cinfo.Decode( img ) )
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPIXELFORMAT ), "JPEG 2000", 0 ) ;
      cinfo.EndDecompress() ;

      if ( img.IsIndexed )
        img.ApplyIndex() ;
      switch ( img.ColorSpace )
      {
        case OpenJpeg.COLOR_SPACE.sYCC : img.SyccToRGB( cinfo ) ; break ;
        case OpenJpeg.COLOR_SPACE.eYCC : img.ESyccToRGB( cinfo ) ; break ;
        case OpenJpeg.COLOR_SPACE.CMYK : img.CMYKtoRGB( cinfo ) ; break ;
      }
      return img ;
    }

    // Sample of component _comp at pixel (_x, _y) of the image, as 8 bits.
    private static byte sample( OpenJpeg.Internal.ImageComp _comp, int _x, int _y )
    {
      int dx = Math.Max( 1, (int)_comp.DX ) ;
      int dy = Math.Max( 1, (int)_comp.DY ) ;
      int x = Math.Min( _x / dx, _comp.Width  - 1 ) ;
      int y = Math.Min( _y / dy, _comp.Height - 1 ) ;
      int v = _comp.Data[ y * _comp.Width + x ] ;
      int prec = _comp.Prec ;
      if ( _comp.Signed )
        v += 1 << ( prec - 1 ) ;
      if ( prec > 8 )
        v >>= prec - 8 ;
      else if ( prec < 8 )
        v = v * 255 / ( ( 1 << prec ) - 1 ) ;
      return (byte)Math.Max( 0, Math.Min( 255, v ) ) ;
    }

    /// <summary>
    ///   Decodes the picture of _stream into a 32-bit bitmap: one component is grey, three or
    ///   more are red, green, blue (and alpha when the picture has it).
    /// </summary>
    protected override Bitmap loadPicture( Stream _stream )
    {
      OpenJpeg.JPXImage img = decodeJpx( _stream ) ;
      OpenJpeg.Internal.ImageComp[] comps = img.Components ;
      int w = img.Width ;
      int h = img.Height ;
      bool rgb = comps.Length >= 3 ;
      OpenJpeg.Internal.ImageComp alpha = null ;
      if ( img.HasAlpha && ( img.AlphaComponents != null ) && ( img.AlphaComponents.Length > 0 ) )
        alpha = img.AlphaComponents[0] ;

      Bitmap bmp = new Bitmap( w, h, PixelFormat.Format32bppArgb ) ;
      BitmapData data = bmp.LockBits( new Rectangle( 0, 0, w, h ), ImageLockMode.WriteOnly,
                                      PixelFormat.Format32bppArgb ) ;
      try
      {
        byte[] row = new byte[ 4 * w ] ;
        for ( int y = 0 ; y < h ; y++ )
        {
          for ( int x = 0 ; x < w ; x++ )
          {
            byte r = sample( comps[0], x, y ) ;
            byte g = rgb ? sample( comps[1], x, y ) : r ;
            byte b = rgb ? sample( comps[2], x, y ) : r ;
            row[ 4 * x     ] = b ;
            row[ 4 * x + 1 ] = g ;
            row[ 4 * x + 2 ] = r ;
            row[ 4 * x + 3 ] = alpha != null ? sample( alpha, x, y ) : (byte)255 ;
          }
          Marshal.Copy( row, 0, data.Scan0 + y * data.Stride, 4 * w ) ;
        }
      }
      finally
      {
        bmp.UnlockBits( data ) ;
      }
      return bmp ;
    }

    /// <summary>
    ///   Decodes the JPEG 2000 data of Stream into _buffer: the samples of every component, 8
    ///   bits each, interleaved pixel by pixel, rows from the top, until _buffer is full.
    /// </summary>
    /// <param name="_buffer">buffer of the cells (one byte per cell of one component)</param>
    public void DecodeImageInternal( byte[] _buffer )
    {
      if ( ( Stream == null ) || ( _buffer == null ) )
        return ;
      if ( Stream.CanSeek )
        Stream.Position = 0 ;
      OpenJpeg.JPXImage img = decodeJpx( Stream ) ;
      OpenJpeg.Internal.ImageComp[] comps = img.Components ;
      int n = comps.Length ;
      int pos = 0 ;
      for ( int y = 0 ; ( y < img.Height ) && ( pos < _buffer.Length ) ; y++ )
        for ( int x = 0 ; ( x < img.Width ) && ( pos < _buffer.Length ) ; x++ )
          for ( int c = 0 ; ( c < n ) && ( pos < _buffer.Length ) ; c++ )
            _buffer[ pos++ ] = sample( comps[c], x, y ) ;
    }

    #endregion
  }

  /// <summary>
  ///   JPEG decoder of the blocks of an ArcSDE raster (System.Drawing): the data is loaded
  ///   (LoadFromStream), decoded (Initialize) and then read line by line (DecodeLine).
  /// </summary>
  internal class DRAROVEL_JPEGDecoder : DRAROVEL_ObjectDisposable
  {
    private byte[] data ;
    private byte[] pixels ;   // decoded picture: rows from the top, 3 bytes (R, G, B) a pixel
    private int    width ;
    private int    height ;

    /// <summary>
    ///   Reduction of the picture: 1 (full size), 2, 4 or 8 (a pixel of the decoded picture for
    ///   each 2x2, 4x4 or 8x8 block).
    /// </summary>
    public int Scale = 1 ;

    /// <summary>
    ///   Form of the lines DecodeLine gives: 3 one byte (grey) a pixel, any other value three
    ///   bytes (red, green, blue) a pixel.
    /// </summary>
    public int DecodeMode = 2 ;

    /// <summary>
    ///   Takes the JPEG data of _stream (the whole stream, from its start).
    /// </summary>
    public void LoadFromStream( Stream _stream )
    {
      if ( _stream.CanSeek )
        _stream.Position = 0 ;
      using ( MemoryStream ms = new MemoryStream() )
      {
        _stream.CopyTo( ms ) ;
        data = ms.ToArray() ;
      }
      pixels = null ;
    }

    /// <summary>
    ///   Decodes the loaded data (the whole picture is kept decoded in memory, whatever
    ///   _mode).
    /// </summary>
    public void Initialize( DRAROVEL_LayerDormantMode _mode )
    {
      if ( data == null )
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), "JPEG", 0 ) ;
      int scale = Math.Max( 1, Scale ) ;
      using ( Bitmap src = new Bitmap( new MemoryStream( data ) ) )
      {
        width  = Math.Max( 1, src.Width  / scale ) ;
        height = Math.Max( 1, src.Height / scale ) ;
        using ( Bitmap bmp = new Bitmap( width, height, PixelFormat.Format24bppRgb ) )
        {
          using ( Graphics g = Graphics.FromImage( bmp ) )
          {
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor ;
            g.DrawImage( src, new Rectangle( 0, 0, width, height ),
                         new Rectangle( 0, 0, src.Width, src.Height ), GraphicsUnit.Pixel ) ;
          }
          pixels = new byte[ 3 * width * height ] ;
          BitmapData bd = bmp.LockBits( new Rectangle( 0, 0, width, height ), ImageLockMode.ReadOnly,
                                        PixelFormat.Format24bppRgb ) ;
          try
          {
            byte[] row = new byte[ 3 * width ] ;
            for ( int y = 0 ; y < height ; y++ )
            {
              Marshal.Copy( bd.Scan0 + y * bd.Stride, row, 0, 3 * width ) ;
              for ( int x = 0 ; x < width ; x++ )
              {
                // GDI+ rows are blue, green, red
                pixels[ 3 * ( y * width + x )     ] = row[ 3 * x + 2 ] ;
                pixels[ 3 * ( y * width + x ) + 1 ] = row[ 3 * x + 1 ] ;
                pixels[ 3 * ( y * width + x ) + 2 ] = row[ 3 * x     ] ;
              }
            }
          }
          finally
          {
            bmp.UnlockBits( bd ) ;
          }
        }
      }
    }

    /// <summary>
    ///   Writes _count pixels of line _line of the decoded picture to _buffer from _offset on
    ///   (in the form of DecodeMode); pixels past the picture are left as they are.
    /// </summary>
    public void DecodeLine( byte[] _buffer, int _line, int _offset, int _count )
    {
      if ( ( pixels == null ) || ( _line < 0 ) || ( _line >= height ) )
        return ;
      int n = Math.Min( _count, width ) ;
      int src = 3 * _line * width ;
      for ( int x = 0 ; x < n ; x++ )
      {
        byte r = pixels[ src + 3 * x ] ;
        byte g = pixels[ src + 3 * x + 1 ] ;
        byte b = pixels[ src + 3 * x + 2 ] ;
        if ( DecodeMode == 3 )
        {
          if ( _offset + x < _buffer.Length )
            _buffer[ _offset + x ] = (byte)( ( 299 * r + 587 * g + 114 * b + 500 ) / 1000 ) ;
        }
        else if ( _offset + 3 * x + 2 < _buffer.Length )
        {
          _buffer[ _offset + 3 * x     ] = r ;
          _buffer[ _offset + 3 * x + 1 ] = g ;
          _buffer[ _offset + 3 * x + 2 ] = b ;
        }
      }
    }

    protected override void doDestroy()
    {
      data = null ;
      pixels = null ;
      base.doDestroy() ;
    }
  }
}
