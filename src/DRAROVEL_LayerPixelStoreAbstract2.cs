using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Base of the PixelStore layers: a pixel layer whose image (or grid) is kept as tiles in a
  ///   database, read through a raster store (FStore) of the database kind of the subclass.
  /// </summary>
  public abstract class DRAROVEL_LayerPixelStoreAbstract2 : DRAROVEL_LayerPixel
  {
    /// <summary>
    ///   Raster store the tiles are read from; the subclass creates it.
    /// </summary>
    protected DRAROVEL_FilePixelStoreAbstract2 FStore;

    // tile held in memory: its position, size and rows (BGR bytes or grid values)
    private int     tileCol = -1;
    private int     tileRow = -1;
    private int     tileWidth;
    private int     tileHeight;
    private byte[]  tileBytes;
    private float[] tileValues;

    /// <summary>
    ///   Raster store of the layer.
    /// </summary>
    public DRAROVEL_FilePixelStoreAbstract2 Store
    {
      get { return FStore; }
    }

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      object obj = FStore;
      __Global.FreeObject(ref obj);
      FStore = null;
      base.doDestroy();
    }

    /// <summary>
    ///   Size of a tile in pixels.
    /// </summary>
    private int cellSize()
    {
      return FStore.CellSize > 0 ? FStore.CellSize : 512;
    }

    /// <summary>
    ///   Bring tile (_col, _row) of the full resolution level into memory; false when the store
    ///   has no such tile.
    /// </summary>
    private bool loadTile(int _col, int _row)
    {
      double ts;
      DRAROVEL_Extent ext;
      DRAROVEL_Extent se = FStore.Extent;

      if ((_col == tileCol) && (_row == tileRow))
        return tileBytes != null || tileValues != null;

      tileCol = _col;
      tileRow = _row;
      tileBytes = null;
      tileValues = null;

      // an extent inside the tile only, at a zoom that keeps the full resolution (factor 1)
      ts = cellSize() * FStore.PixelSize;
      ext = __Global.GisExtent(se.XMin + (_col + 0.25) * ts, se.YMax - (_row + 0.75) * ts,
                               se.XMin + (_col + 0.75) * ts, se.YMax - (_row + 0.25) * ts);
      FStore.SetScope(ext, double.MaxValue);
      FStore.MoveFirst();
      if (FStore.Eof())
        return false;

      if (FStore.IsGrid)
      {
        DRAROVEL_GridClass grd = FStore.objGrid;
        tileWidth = grd.Width;
        tileHeight = grd.Height;
        tileValues = new float[tileWidth * tileHeight];
        for (int r = 0; r < tileHeight; r++)
          Array.Copy(grd.Grid[r], 0, tileValues, r * tileWidth, tileWidth);
      }
      else
      {
        Bitmap bmp = FStore.objBmp;
        tileWidth = bmp.Width;
        tileHeight = bmp.Height;
        tileBytes = new byte[tileWidth * tileHeight * 3];
        BitmapData bd = bmp.LockBits(new Rectangle(0, 0, tileWidth, tileHeight), ImageLockMode.ReadOnly,
                                     PixelFormat.Format24bppRgb);
        try
        {
          for (int r = 0; r < tileHeight; r++)
            Marshal.Copy(bd.Scan0 + r * bd.Stride, tileBytes, r * tileWidth * 3, tileWidth * 3);
        }
        finally
        {
          bmp.UnlockBits(bd);
        }
      }
      return true;
    }

    /// <inheritdoc/>
    protected internal override void setUp()
    {
      DRAROVEL_Extent e;
      double ps;

      try
      {
        FStore.Path = Path;
        FStore.Open();
        e = FStore.Extent;
        ps = FStore.PixelSize;
        if ((ps <= 0) || __Global.GisIsEmptyExtent(e))
          throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, 0);

        FBitWidth  = (int)Math.Round((e.XMax - e.XMin) / ps);
        FBitHeight = (int)Math.Round((e.YMax - e.YMin) / ps);
        FCellWidth  = FBitWidth;
        FCellHeight = FBitHeight;
        scaleX = ps;
        scaleY = -ps;
        FExtent = e;
        tileCol = -1;
        tileRow = -1;

        realBitCount  = 24;
        realLineWidth = 3 * FBitWidth;
        intBitCount   = 24;
        intLineWidth  = realLineWidth;
        colorsNo      = 0;
        bitmapInfo.bmiHeader.biSize     = 40;
        bitmapInfo.bmiHeader.biWidth    = FBitWidth;
        bitmapInfo.bmiHeader.biHeight   = FBitHeight;
        bitmapInfo.bmiHeader.biPlanes   = 1;
        bitmapInfo.bmiHeader.biBitCount = 24;

        if (FStore.IsGrid)
        {
          FIsGridImage       = true;
          FIsNativeGridImage = true;
          FBandsCount        = 1;
          FNoDataValue       = DRAROVEL_GridClass.NODATA;
          prepareMinMax();
        }
        else
          FBandsCount = 3;

        if (!__Global.IsStringEmpty(FStore.WKT))
          CS = DRAROVEL_CSFactory.ByWKT(FStore.WKT);

        base.setUp();
      }
      catch (EGIS_Exception)
      {
        throw;
      }
      catch (Exception)
      {
        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
      }
    }

    /// <summary>
    ///   Z range of a grid from up to 300 rows spread over it.
    /// </summary>
    private void prepareMinMax()
    {
      float[] vals = null;
      int rows = Math.Min(300, FBitHeight);

      FMinZ = float.MaxValue;
      FMaxZ = -float.MaxValue;
      for (int i = 0; i < rows; i++)
      {
        int line = (int)((long)i * FBitHeight / Math.Max(1, rows));
        LorlaRel.RTL.__Global.SetLength(ref vals, FBitWidth);
        getNativeLine(ref vals, line, 0, FBitWidth);
        for (int k = 0; k < FBitWidth; k++)
        {
          if (vals[k] == FNoDataValue)
            continue;
          if (vals[k] < FMinZ) FMinZ = vals[k];
          if (vals[k] > FMaxZ) FMaxZ = vals[k];
        }
      }
      if (FMinZ > FMaxZ)
      {
        FMinZ = 0;
        FMaxZ = 0;
      }
    }

    /// <inheritdoc/>
    protected internal override void setLineFuncAddr(ref T_GetLineFunc _func)
    {
      if (FIsNativeGridImage)
        _func = new T_GetLineFunc(getGridLine);
      else
        _func = new T_GetLineFunc(getLine);
    }

    /// <summary>
    ///   BGR bytes of line _linenr from byte _start (3 bytes a pixel), taken from the tiles.
    /// </summary>
    protected internal override int getLine(ref byte[] _buffer, int _offset, int _linenr, int _start, int _bytes)
    {
      int cs = cellSize();
      int pix = _start / 3;
      int count = _bytes / 3;
      int done = 0;

      try
      {
        while (done < count)
        {
          int x = pix + done;
          int col = x / cs;
          int inX = x % cs;
          int n = Math.Min(count - done, cs - inX);
          int inY = _linenr % cs;
          if (loadTile(col, _linenr / cs) && (tileBytes != null) && (inY < tileHeight))
          {
            int m = Math.Max(0, Math.Min(n, tileWidth - inX));
            Buffer.BlockCopy(tileBytes, (inY * tileWidth + inX) * 3, _buffer, _offset + done * 3, m * 3);
            for (int k = m; k < n; k++)
              fillColor(_buffer, _offset + (done + k) * 3);
          }
          else
            for (int k = 0; k < n; k++)
              fillColor(_buffer, _offset + (done + k) * 3);
          done += n;
        }
      }
      catch (Exception)
      {
        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
      }
      return _bytes;
    }

    // background colour of the store for pixels without a tile
    private void fillColor(byte[] _buffer, int _pos)
    {
      int c = FStore.Color;
      _buffer[_pos]     = (byte)(c >> 16);
      _buffer[_pos + 1] = (byte)(c >> 8);
      _buffer[_pos + 2] = (byte)c;
    }

    /// <summary>
    ///   Values of line _linenr of a grid store from cell _startIdx; for an image store the
    ///   three colour values of each pixel.
    /// </summary>
    protected internal override int getNativeLine(ref float[] _buffer, int _linenr, int _startIdx, int _count)
    {
      int cs = cellSize();
      int done = 0;

      if (_buffer == null)
        return 0;
      if (!FStore.IsGrid)
        return base.getNativeLine(ref _buffer, _linenr, _startIdx, _count);

      while (done < _count)
      {
        int x = _startIdx + done;
        int col = x / cs;
        int inX = x % cs;
        int n = Math.Min(_count - done, cs - inX);
        int inY = _linenr % cs;
        for (int k = 0; k < n; k++)
          _buffer[done + k] = FNoDataValue;
        if (loadTile(col, _linenr / cs) && (tileValues != null) && (inY < tileHeight))
        {
          int m = Math.Max(0, Math.Min(n, tileWidth - inX));
          Array.Copy(tileValues, inY * tileWidth + inX, _buffer, done, m);
        }
        done += n;
      }
      return _count;
    }

    /// <summary>
    ///   Line of a grid store coloured by the colour ramp (3 bytes a cell); no-data cells take
    ///   colorNoData and make the layer transparent there.
    /// </summary>
    protected internal override int getGridLine(ref byte[] _buffer, int _offset, int _linenr, int _start, int _bytes)
    {
      float[] vals = new float[_bytes / 3];
      int c;

      getNativeLine(ref vals, _linenr, _start / 3, vals.Length);
      for (int k = 0; k < vals.Length; k++)
      {
        if (vals[k] == FNoDataValue)
        {
          c = colorNoData;
          makeTransparent = true;
        }
        else
          c = (int)GetColorRamp(vals[k]);
        _buffer[_offset + 3 * k]     = (byte)c;
        _buffer[_offset + 3 * k + 1] = (byte)(c >> 8);
        _buffer[_offset + 3 * k + 2] = (byte)(c >> 16);
      }
      return _bytes;
    }

    /// <summary>
    ///   Metaclass of the PixelStore layers.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
    {
      /// <summary>
      ///   Constructor.
      /// </summary>
      public MetaClass() : base()
      {
      }

      internal static new readonly MetaClass fInstance = new MetaClass();

      /// <summary>
      ///   Instance of the class.
      /// </summary>
      public static new MetaClass Instance
      {
        get { return fInstance; }
      }

      /// <inheritdoc/>
      public override Type ActualType
      {
        get { return typeof(DRAROVEL_LayerPixelStoreAbstract2); }
      }

      /// <summary>
      ///   The class is abstract: no layer of it can be made.
      /// </summary>
      public override object @new()
      {
        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_NEWNOTALO), "", 0);
      }
    }
  }
}
