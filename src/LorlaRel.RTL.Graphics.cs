// Runtime library of the port: the bitmap and GDI types of Delphi's Graphics and Windows units
// (TBitmapEx, the scan-line access to a System.Drawing.Bitmap; TBitmapExtender, TBitmap methods
// for a System.Drawing.Bitmap; the BITMAPINFO, LOGPEN, LOGBRUSH, SIZE, RECT and RGB structures;
// the font, brush and pen style enumerations).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LorlaRel.RTL
{
  #region structures

  /// <summary>
  ///   Size in pixels (Windows SIZE).
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct TSize
  {
    public int cx;
    public int cy;
  }

  /// <summary>
  ///   Rectangle of a window in pixels (Windows RECT); Right and Bottom are exclusive.
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct TSystemRect
  {
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
  }

  /// <summary>
  ///   Description of a GDI pen (Windows LOGPEN): PS_ style, width in lopnWidth.X, COLORREF.
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct TLogPen
  {
    public uint lopnStyle;
    public Point lopnWidth;
    public uint lopnColor;
  }

  /// <summary>
  ///   Description of a GDI brush (Windows LOGBRUSH): BS_ style, COLORREF, HS_ hatch.
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct TLogBrush
  {
    public uint lbStyle;
    public uint lbColor;
    public IntPtr lbHatch;
  }

  /// <summary>
  ///   Pixel of a 24 bit bitmap as stored in memory (Windows RGBTRIPLE): blue, green, red.
  /// </summary>
  [StructLayout( LayoutKind.Sequential, Pack = 1 )]
  public struct TRGBTriple
  {
    public byte rgbtBlue;
    public byte rgbtGreen;
    public byte rgbtRed;
  }

  /// <summary>
  ///   Palette entry or 32 bit pixel as stored in memory (Windows RGBQUAD): blue, green, red,
  ///   reserved.
  /// </summary>
  [StructLayout( LayoutKind.Sequential, Pack = 1 )]
  public struct TRGBQuad
  {
    public byte rgbBlue;
    public byte rgbGreen;
    public byte rgbRed;
    public byte rgbReserved;
  }

  /// <summary>
  ///   Header of a device independent bitmap (Windows BITMAPINFOHEADER).
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct TBitmapInfoHeader
  {
    public uint biSize;
    public int biWidth;
    public int biHeight;
    public ushort biPlanes;
    public ushort biBitCount;
    public uint biCompression;
    public uint biSizeImage;
    public int biXPelsPerMeter;
    public int biYPelsPerMeter;
    public uint biClrUsed;
    public uint biClrImportant;
  }

  /// <summary>
  ///   Header of a device independent bitmap with a palette of 256 colours (Windows BITMAPINFO
  ///   as the pixel layers use it): each colour is a COLORREF-like 0x00RRGGBB value.
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct TBitmapInfo
  {
    /// <summary>Number of palette entries.</summary>
    public const int PaletteSize = 256;

    public TBitmapInfoHeader bmiHeader;

    [MarshalAs( UnmanagedType.ByValArray, SizeConst = PaletteSize )]
    private uint[] FColors;

    /// <summary>
    ///   Palette (256 entries); made on first use, so a default(TBitmapInfo) held in a field or
    ///   a variable can be filled in place.
    /// </summary>
    public uint[] bmiColors
    {
      get
      {
        if ( FColors == null ) FColors = new uint[PaletteSize];
        return FColors;
      }
      set { FColors = value; }
    }
  }

  /// <summary>
  ///   Header of a bitmap file (Windows BITMAPFILEHEADER): "BM", file size, offset of the bits.
  /// </summary>
  [StructLayout( LayoutKind.Sequential, Pack = 2 )]
  public struct TBitmapFileHeader
  {
    public ushort bfType;
    public uint bfSize;
    public ushort bfReserved1;
    public ushort bfReserved2;
    public uint bfOffBits;
  }

  #endregion

  #region style enumerations

  /// <summary>
  ///   Style of a font (Delphi TFontStyle), the members of a Set&lt;TFontStyle&gt;.
  /// </summary>
  public enum TFontStyle
  {
    fsBold,
    fsItalic,
    fsUnderline,
    fsStrikeOut
  }

  /// <summary>
  ///   Style of a brush (Delphi TBrushStyle); the hatched styles from bsHorizontal on are the
  ///   Windows HS_ values plus 2.
  /// </summary>
  public enum TBrushStyle
  {
    bsSolid,
    bsClear,
    bsHorizontal,
    bsVertical,
    bsFDiagonal,
    bsBDiagonal,
    bsCross,
    bsDiagCross
  }

  /// <summary>
  ///   Style of a pen (Delphi TPenStyle); psSolid .. psInsideFrame are the Windows PS_ values.
  /// </summary>
  public enum TPenStyle
  {
    psSolid,
    psDash,
    psDot,
    psDashDot,
    psDashDotDot,
    psClear,
    psInsideFrame,
    psUserStyle,
    psAlternate
  }

  #endregion

  #region TBitmapExtender

  /// <summary>
  ///   Methods of Delphi's TBitmap for a System.Drawing.Bitmap.
  /// </summary>
  public static class TBitmapExtender
  {
    /// <summary>
    ///   Writes _bitmap to _stream as a BMP file, from the current position.
    /// </summary>
    public static void SaveToStream( this Bitmap _bitmap, Stream _stream )
    {
      _bitmap.Save( _stream, ImageFormat.Bmp );
    }

    /// <summary>
    ///   MD5 of the CONTENT of _bmp (width, height, pixel format and the bytes of every pixel
    ///   row, and the palette of an indexed bitmap) as a lower-case hex string: two bitmaps with the same pixels give the same text.
    /// </summary>
    public static string MD5HashCode( this Bitmap _bmp )
    {
      BitmapData d = _bmp.LockBits( new Rectangle( 0, 0, _bmp.Width, _bmp.Height ),
                                    ImageLockMode.ReadOnly, _bmp.PixelFormat );
      try
      {
        using ( var md5 = System.Security.Cryptography.MD5.Create() )
        {
          byte[] head = new byte[12];
          BitConverter.GetBytes( _bmp.Width ).CopyTo( head, 0 );
          BitConverter.GetBytes( _bmp.Height ).CopyTo( head, 4 );
          BitConverter.GetBytes( (int)_bmp.PixelFormat ).CopyTo( head, 8 );
          md5.TransformBlock( head, 0, head.Length, null, 0 );
          // An indexed bitmap shows its pixels through its palette, so the palette is content.
          if ( ( _bmp.PixelFormat & PixelFormat.Indexed ) != 0 )
            foreach ( Color c in _bmp.Palette.Entries )
            {
              byte[] argb = BitConverter.GetBytes( c.ToArgb() );
              md5.TransformBlock( argb, 0, 4, null, 0 );
            }
          // Only the bytes that hold pixels are hashed (a row's padding may hold anything).
          int rowBytes = ( _bmp.Width * Image.GetPixelFormatSize( _bmp.PixelFormat ) + 7 ) / 8;
          byte[] row = new byte[rowBytes];
          for ( int y = 0; y < d.Height; y++ )
          {
            Marshal.Copy( d.Scan0 + y * d.Stride, row, 0, rowBytes );
            md5.TransformBlock( row, 0, rowBytes, null, 0 );
          }
          md5.TransformFinalBlock( new byte[0], 0, 0 );
          return BitConverter.ToString( md5.Hash ).Replace( "-", "" ).ToLowerInvariant();
        }
      }
      finally
      {
        _bmp.UnlockBits( d );
      }
    }

    /// <summary>
    ///   Makes _dest a copy of _source (size, pixel format, palette and pixels); _dest stays the
    ///   same object, so every holder of it sees the copied image. A null _source empties the
    ///   picture: every pixel of _dest becomes 0 (transparent where the format has alpha), its
    ///   size and format are kept.
    /// </summary>
    public static void Assign( this Bitmap _dest, Bitmap _source )
    {
      if ( ReferenceEquals( _dest, _source ) ) return;
      if ( _source == null )
      {
        BitmapData d = _dest.LockBits( new Rectangle( 0, 0, _dest.Width, _dest.Height ),
                                       ImageLockMode.WriteOnly, _dest.PixelFormat );
        try
        {
          byte[] zero = new byte[Math.Abs( d.Stride )];
          for ( int y = 0; y < d.Height; y++ )
            Marshal.Copy( zero, 0, d.Scan0 + y * d.Stride, zero.Length );
        }
        finally
        {
          _dest.UnlockBits( d );
        }
        return;
      }
      Bitmap copy = _source.Clone( new Rectangle( 0, 0, _source.Width, _source.Height ), _source.PixelFormat );
      ReplaceImage( _dest, copy );
    }

    /// <summary>
    ///   Puts the image of _image into _target, which stays the same object (as a Delphi TBitmap
    ///   keeps its identity when its size or format changes); _image takes the old image of
    ///   _target and is disposed. A System.Drawing.Image keeps its whole state in the fields of
    ///   the classes Image and Bitmap (the native GDI+ handle and what belongs to it), so
    ///   exchanging those fields exchanges the images.
    /// </summary>
    internal static void ReplaceImage( Bitmap _target, Bitmap _image )
    {
      foreach ( Type t in new[] { typeof( Image ), typeof( Bitmap ) } )
        foreach ( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public |
                                              BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
        {
          if ( f.Name == "tag" ) continue;
          object v = f.GetValue( _target );
          f.SetValue( _target, f.GetValue( _image ) );
          f.SetValue( _image, v );
        }
      _image.Dispose();
    }
  }

  #endregion

  #region TBitmapEx

  /// <summary>
  ///   Scan-line access to a System.Drawing.Bitmap (the ScanLine of Delphi's TBitmap): this[row]
  ///   is the address of the first byte of row "row" (0 = top) in the bitmap's own pixel format.
  ///   The bits are locked on the first access and stay locked until the object is freed
  ///   (Dispose or doDestroy), so no other drawing may be done on the bitmap meanwhile. Setting
  ///   Width, Height or PixelFormat changes the bitmap itself (it stays the same object), keeping
  ///   the pixels of the top left part.
  /// </summary>
  public class TBitmapEx : IDisposable
  {
    private readonly Bitmap FBitmap;
    private BitmapData FData;

    /// <summary>
    ///   Wrap _bitmap (which stays owned by the caller).
    /// </summary>
    /// <param name="_bitmap">
    ///   bitmap to be accessed
    /// </param>
    public TBitmapEx( Bitmap _bitmap )
    {
      FBitmap = _bitmap;
    }

    #region private

    private void lockBits()
    {
      if ( FData == null )
        FData = FBitmap.LockBits( new Rectangle( 0, 0, FBitmap.Width, FBitmap.Height ),
                                  ImageLockMode.ReadWrite, FBitmap.PixelFormat );
    }

    private void unlockBits()
    {
      if ( FData != null )
      {
        FBitmap.UnlockBits( FData );
        FData = null;
      }
    }

    /// <summary>
    ///   Gives the bitmap a new size and/or pixel format. Where the format stays, the rows are
    ///   copied byte by byte (indexed formats keep their palette); otherwise the old image is
    ///   drawn unscaled into the new one. The new area is left zero (black).
    /// </summary>
    private void change( int _width, int _height, PixelFormat _format )
    {
      if ( _width == FBitmap.Width && _height == FBitmap.Height && _format == FBitmap.PixelFormat )
        return;
      unlockBits();

      Bitmap old = FBitmap;
      Bitmap bmp = new Bitmap( Math.Max( _width, 1 ), Math.Max( _height, 1 ), _format );
      if ( old.HorizontalResolution > 0 && old.VerticalResolution > 0 )
        bmp.SetResolution( old.HorizontalResolution, old.VerticalResolution );
      int w = Math.Min( old.Width, bmp.Width );
      int h = Math.Min( old.Height, bmp.Height );

      if ( _format == old.PixelFormat || ( _format & PixelFormat.Indexed ) != 0 )
      {
        Bitmap src = old;
        if ( _format != old.PixelFormat )
          src = old.Clone( new Rectangle( 0, 0, old.Width, old.Height ), _format );
        try
        {
          if ( ( _format & PixelFormat.Indexed ) != 0 )
            bmp.Palette = src.Palette;
          BitmapData sd = src.LockBits( new Rectangle( 0, 0, w, h ), ImageLockMode.ReadOnly, _format );
          try
          {
            BitmapData dd = bmp.LockBits( new Rectangle( 0, 0, w, h ), ImageLockMode.WriteOnly, _format );
            try
            {
              int bytes = ( w * Image.GetPixelFormatSize( _format ) + 7 ) / 8;
              byte[] row = new byte[bytes];
              for ( int y = 0; y < h; y++ )
              {
                Marshal.Copy( sd.Scan0 + y * sd.Stride, row, 0, bytes );
                Marshal.Copy( row, 0, dd.Scan0 + y * dd.Stride, bytes );
              }
            }
            finally
            {
              bmp.UnlockBits( dd );
            }
          }
          finally
          {
            src.UnlockBits( sd );
          }
        }
        finally
        {
          if ( src != old ) src.Dispose();
        }
      }
      else
      {
        using ( Graphics g = Graphics.FromImage( bmp ) )
        {
          g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
          g.DrawImage( old, new Rectangle( 0, 0, w, h ), new Rectangle( 0, 0, w, h ), GraphicsUnit.Pixel );
        }
      }

      TBitmapExtender.ReplaceImage( FBitmap, bmp );
    }

    #endregion

    /// <summary>
    ///   The wrapped bitmap.
    /// </summary>
    public Bitmap Bitmap
    {
      get { return FBitmap; }
    }

    /// <summary>
    ///   Address of the first byte of row _row (0 = top row).
    /// </summary>
    public IntPtr this[int _row]
    {
      get
      {
        lockBits();
        return FData.Scan0 + _row * FData.Stride;
      }
    }

    /// <summary>
    ///   Width of the bitmap in pixels (0 without a bitmap).
    /// </summary>
    public int Width
    {
      get { return FBitmap == null ? 0 : FBitmap.Width; }
      set { change( value, FBitmap.Height, FBitmap.PixelFormat ); }
    }

    /// <summary>
    ///   Height of the bitmap in pixels (0 without a bitmap).
    /// </summary>
    public int Height
    {
      get { return FBitmap == null ? 0 : FBitmap.Height; }
      set { change( FBitmap.Width, value, FBitmap.PixelFormat ); }
    }

    /// <summary>
    ///   Pixel format of the bitmap (Undefined without a bitmap).
    /// </summary>
    public PixelFormat PixelFormat
    {
      get { return FBitmap == null ? PixelFormat.Undefined : FBitmap.PixelFormat; }
      set { change( FBitmap.Width, FBitmap.Height, value ); }
    }

    /// <summary>
    ///   Unlocks the bits; the bitmap itself is not freed.
    /// </summary>
    public void doDestroy()
    {
      if ( FBitmap != null )
        unlockBits();
    }

    /// <summary>
    ///   Same as doDestroy.
    /// </summary>
    public void Dispose()
    {
      doDestroy();
    }
  }

  #endregion
}
