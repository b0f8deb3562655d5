namespace LorlaRel.NDK
{
  using System;
  using System.Runtime.InteropServices;

  using LorlaRel.RTL;

  using System.Drawing;
  #pragma warning disable 1591

  /// <summary>
  /// Class that manages the access to GDAL.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_FileGDAL : DRAROVEL_FilePixel
  {
    #region private

      /// <summary>
      /// Library loaded when DLLPath is not set: the GDAL library by its Windows name (mapped to
      /// the system's library elsewhere).
      /// </summary>
      private const String defaultDllPath = "gdal.dll";
      private object oGDAL;
      private String dllPath;
      private String subDataset;
      private object oGDALDataset;
      private bool isLibraryLoad;
      private System.Drawing.Bitmap tmpBitmap;
      private LorlaRel.RTL.TBitmapEx bitmapEx;
      private bool gdalColorTablePrepared;
      private System.Drawing.Color[] gdalPalette;

      /// <summary>
      /// Recognize if file is valid and load GDAL library.
      /// </summary>
      /// <returns>
      /// True if library loaded correctly.
      /// </returns>
      private bool prepareGDAL(
      )
      {
        // The library is loaded and its drivers registered only once per object. Later calls
        // return true at once.
        bool recognized = false;
        if (isLibraryLoad) {
          recognized = true;
          return recognized;
        }
        if (__Global.IsStringEmpty(dllPath))
          dllPath = defaultDllPath;
        oGDAL = new DRAROVEL_GDALLib();
        // If loading fails, isLibraryLoad stays false, so the next call tries again.
        if (!((DRAROVEL_GDALLib)oGDAL).LoadDLL(dllPath))
          return recognized;
        recognized = true;
        isLibraryLoad = true;
        DRAROVEL_GDALLib.GDALAllRegister();

        return recognized;
      }

      /// <summary>
      /// Get GDAL driver based on filename extension.
      /// </summary>
      /// <param name="_extension">
      /// File extension.
      /// </param>
      /// <returns>
      /// Driver ShortName or empty string if driver was not fount.
      /// </returns>
      private String getDriverFromExtension(
        String _extension
      )
      {
        String result = "";

        if (!prepareGDAL())
          return result;
        DRAROVEL_GDALDriver oGDALDriver = new DRAROVEL_GDALDriver("", (DRAROVEL_GDALLib)oGDAL);
        try {
          int     driversCnt      = oGDALDriver.GetDriverCount();
          int     driverIdx;
          DRAROVEL_GDALDriver currDriver;
          String  ext;

          for (driverIdx = 0; driverIdx < driversCnt; driverIdx++) {
            currDriver = oGDALDriver.GetDriver(driverIdx);
            try {
              if (currDriver != null) {
                // The driver extension has no leading dot, so one is added to compare with
                // GetFileExt output. The match ignores case, and the first matching driver wins.
                ext   = "." + currDriver.Extension;
                if (LorlaRel.RTL.__Global.CompareText(ext, _extension) == 0) {
                  result = currDriver.ShortName;
                  return result;
                }
              }
            } finally {
              // Each enumerated driver is freed in the finally block, including the one whose name
              // is returned early.
              object rtl_FreeObject_temp;rtl_FreeObject_temp = currDriver; __Global.FreeObject(ref rtl_FreeObject_temp); currDriver = (DRAROVEL_GDALDriver)rtl_FreeObject_temp;
            }
          }
        } finally {
          object rtl_FreeObject_temp1;rtl_FreeObject_temp1 = oGDALDriver; __Global.FreeObject(ref rtl_FreeObject_temp1); oGDALDriver = (DRAROVEL_GDALDriver)rtl_FreeObject_temp1;
        }

        return result;
      }

      private bool createOutputDS(
        String _driver, int _bandCount, int _dataType
      )
      {
        bool recognized = false;

        recognized = false;
        if (!prepareGDAL())
          return recognized;
        DRAROVEL_GDALDriver oCreateGDALDriver = new DRAROVEL_GDALDriver(_driver, (DRAROVEL_GDALLib)oGDAL);
        if (oCreateGDALDriver == null)
          return recognized;
        if (!oCreateGDALDriver.IsValid)
          return recognized;
        // The dataset is sized from this object's Width and Height. A failed build after a
        // successful create throws an error, while a failed create only returns false.
        oGDALDataset = oCreateGDALDriver.CreateDataset(path, this.Width, this.Height, _bandCount, _dataType, null);

        recognized = (oGDALDataset != null) && (((DRAROVEL_GDALDataset)oGDALDataset).IsValid);
        if (!recognized)
          return recognized;

        if (!((DRAROVEL_GDALDataset)oGDALDataset).Build(this.Width, this.Height, extent, FCS))
          throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) + "\n" +
                                   LorlaRel.RTL.__Global.Format("[{0}]", new object[] { ((DRAROVEL_GDALDataset)oGDALDataset).LastError }), this.Path, 0);

        return recognized;
      }
      /// <summary>
      /// Raise an Exception for invalid file.
      /// </summary>
      private void raiseInvalidFile(
      )
      {
        throw new EGIS_Exception(
                                 LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEMAPPING), new object[] { dllPath , 0 }), this.Path, 0
                                );
      }
      #endregion // private

    #region protected
      /// <inheritdoc/>
      protected override void prepareCapabilities(
      )
      {
        base.prepareCapabilities();

        this.Capabilities.Add(new DRAROVEL_PixelCapabilities(
                               System.Drawing.Imaging.PixelFormat.Format24bppRgb,
                               false,
                               0,
                               DRAROVEL_CompressionType.gisCompressionTypeNone
                             ));
        // 103 marks a Float32 grid capability, next to 24-bit RGB for images.
        this.Capabilities.Add(new DRAROVEL_PixelCapabilities(
                              System.Drawing.Imaging.PixelFormat.Undefined,
                              false,
                              103, // Float32
                              DRAROVEL_CompressionType.gisCompressionTypeNone
                            ));
      }

      /// <inheritdoc/>
      protected override void doDestroy(
      )
      {
        // The dataset is freed before the library object, since the dataset is used through that
        // library.
        object rtl_FreeObject_temp;rtl_FreeObject_temp = oGDALDataset; __Global.FreeObject(ref rtl_FreeObject_temp); oGDALDataset = rtl_FreeObject_temp;
        object rtl_FreeObject_temp1;rtl_FreeObject_temp1 = oGDAL; __Global.FreeObject(ref rtl_FreeObject_temp1); oGDAL = rtl_FreeObject_temp1;
        object rtl_FreeObject_temp2;rtl_FreeObject_temp2 = tmpBitmap; __Global.FreeObject(ref rtl_FreeObject_temp2); tmpBitmap = (System.Drawing.Bitmap)rtl_FreeObject_temp2;

        base.doDestroy();
      }
    #endregion // protected
    #region public

    /// <summary>
    /// Create a DRAROVEL_FileGDAL object.
    /// </summary>
    /// <param name="_path">
    /// file path
    /// </param>
    /// <param name="_ext">
    /// extent
    /// </param>
    /// <param name="_width">
    /// width
    /// </param>
    /// <param name="_height">
    /// height
    /// </param>
    /// <param name="_compression">
    /// compression type
    /// </param>
    /// <param name="_subformat">
    /// type of color
    /// </param>
    /// <param name="_dpi">
    /// dpi
    /// </param>
    /// <param name="_cs">
    /// Coordinate system
    /// </param>
    public DRAROVEL_FileGDAL(
      String                      _path,
      DRAROVEL_Extent                 _ext,
      int                         _width,
      int                         _height,
      int                         _compression,
      int                         _subformat,
      int                         _dpi,
      DRAROVEL_CSCoordinateSystem           _cs
    )
      : base(_path, _ext, _width, _height, _compression, _subformat, _dpi, _cs)
    {
      // The library loads on first use, not here.
      isLibraryLoad = false;
    }

    /// <summary>
    /// Create a DRAROVEL_FileGDAL object.
    /// </summary>
    /// <param name="_path">
    /// file path
    /// </param>
    public DRAROVEL_FileGDAL(
      string _path
    )
    {
      path           = _path;
      subDataset = "";
      isLibraryLoad  = false;
    }

    /// <summary>
    /// Create a DRAROVEL_FileGDAL object.
    /// </summary>
    public DRAROVEL_FileGDAL()
      : this("")
    { }

    /// <inheritdoc/>
    public override void Write(
      int         _x,
      int         _y,
      System.Drawing.Bitmap  _bmp
    )
    {
      int                   iRow, iCol, iWidth, iHigh;
      IntPtr                oRow;
      byte[]                value = null;

      // For non-indexed formats the scratch bitmap is created once, from the first call's size, and
      // reused by later calls. Every later call draws into it at 0,0, so bitmaps larger than the
      // first are cut to the first size. Indexed formats take a converted copy of each bitmap.
      if ((subFormat.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0) {
        if (tmpBitmap != null)
          tmpBitmap.Dispose();
        tmpBitmap = _bmp.Clone(new System.Drawing.Rectangle(0, 0, _bmp.Width, _bmp.Height), subFormat.PixelFormat);
      } else {
        if (tmpBitmap == null)
          tmpBitmap = new System.Drawing.Bitmap(_bmp.Width, _bmp.Height, subFormat.PixelFormat);

        using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(tmpBitmap))
                  gr.DrawImage(_bmp, 0, 0);
      }

      iHigh             = tmpBitmap.Height;
      iWidth            = tmpBitmap.Width;
      // Clips the strip so it never runs past the dataset edge. Example: with FWidth 1000, _x 900
      // and a 256-pixel-wide bitmap, only 100 columns are written.
      if ((iWidth + _x) > FWidth)
        iWidth = FWidth - _x;
      if ((iHigh + _y) > FHeight)
        iHigh = FHeight - _y;
      // The palette is copied from the scratch bitmap only once per object, on the first indexed
      // write, and set on band 1. Later palette changes in incoming bitmaps are not written.
      if ((tmpBitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed) && (!gdalColorTablePrepared)) {
        LorlaRel.RTL.__Global.SetLength<System.Drawing.Color>(ref gdalPalette, 256);
        // Copies exactly 256 entries, so this step needs an indexed palette that holds at least
        // 256 colours.
        Array.Copy(tmpBitmap.Palette.Entries, gdalPalette, 256);
        ((DRAROVEL_GDALDataset)oGDALDataset).GetRasterBand(1).SetColorTable(gdalPalette);
        gdalColorTablePrepared = true;
      }

      // One row buffer of iWidth bytes is reused for every band and row. This works because each
      // band is written in full before the buffer is filled again.
      LorlaRel.RTL.__Global.SetLength<byte>(ref value, iWidth);
      bitmapEx = new LorlaRel.RTL.TBitmapEx(tmpBitmap);

      // Each pass writes a single row, one band at a time, at y offset _y + iRow. Pixel formats
      // other than 24-bit RGB and 8-bit indexed write nothing.
      for (iRow = 0; iRow <= iHigh - 1; iRow++) {
        oRow          = bitmapEx[iRow];
        switch (subFormat.PixelFormat) {
          case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                    // Bitmap rows hold pixels in blue, green, red byte order, so offset 3*iCol is
                    // written to band 3, offset +1 to band 2 and offset +2 to band 1. Example: the
                    // bytes 10,20,30 at column 0 go to bands 3, 2 and 1 as 10, 20 and 30.
                    for (iCol = 0; iCol <= iWidth - 1; iCol++)
                      value[iCol] = System.Runtime.InteropServices.Marshal.ReadByte(oRow, 3 * iCol);
                    this.WriteRasterBandRGB(3, _x, _y + iRow, iWidth, 1, value, iWidth, 1);
                    //g
                    for (iCol = 0; iCol <= iWidth - 1; iCol++)
                      value[iCol] = System.Runtime.InteropServices.Marshal.ReadByte(oRow, 3 * iCol + 1);
                    this.WriteRasterBandRGB(2, _x, _y + iRow, iWidth, 1, value, iWidth, 1);
                    for (iCol = 0; iCol <= iWidth - 1; iCol++)
                      value[iCol] = System.Runtime.InteropServices.Marshal.ReadByte(oRow, 3 * iCol + 2);
                    this.WriteRasterBandRGB(1, _x, _y + iRow, iWidth, 1, value, iWidth, 1);
                    break;
          case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    for (iCol = 0; iCol <= iWidth - 1; iCol++)
                      value[iCol] = System.Runtime.InteropServices.Marshal.ReadByte(oRow, iCol);
                    this.WriteRasterBandRGB(1, _x, _y + iRow, iWidth, 1, value, iWidth, 1);
                    break;
          default:
                    break;
        }
      }
      object rtl_FreeObject_temp;rtl_FreeObject_temp = bitmapEx; __Global.FreeObject(ref rtl_FreeObject_temp); bitmapEx = (LorlaRel.RTL.TBitmapEx)rtl_FreeObject_temp;
    }

    /// <inheritdoc/>
    public override void WriteGrid(
      int        _x,
      int        _y,
      float[][]  _grd
    )
    {
      int         row, cols, rows;

      // The outer array index is treated as the row (y) and the inner one as the column (x), even
      // though the variable names say otherwise. An empty or null grid gives zero rows and nothing
      // is written.
      cols          = ((_grd != null) ? _grd.Length : 0);
      rows          = (((cols) > 0) ? ((_grd[0] != null) ? _grd[0].Length : 0) : 0);

      // Clips rows and columns to the dataset size. Each outer element is then written as one row
      // of band 1.
      if ((cols + _y) > FHeight)
        cols = FHeight - _y;
      if ((rows + _x) > FWidth)
        rows = FWidth - _x;

      for (row = 0; row <= cols - 1; row++)
        this.WriteRasterBandGrid(1, _x, _y + row, rows, 1, _grd[row], rows, 1);
    }

    /// <summary>
    /// Get information about the dataset.
    /// </summary>
    /// <returns>
    /// Dataset information
    /// </returns>
    public String GetInfo(
    )
    {
      String result = default( String );

      if (oGDALDataset != null)
        result = ((DRAROVEL_GDALDataset)oGDALDataset).GetInfo();
      return result;
    }

    /// <summary>
    /// Open GDAL dataset. If subdataset was defined it is opened.
    /// </summary>
    public void OpenDataset(
    )
    {
      int I1;
      DRAROVEL_Strings meta = null;

      if (!this.prepareGDAL())
        this.raiseInvalidFile();
      oGDALDataset = new DRAROVEL_GDALDataset(this.Path, 0, (DRAROVEL_GDALLib)oGDAL);
      if (!((DRAROVEL_GDALDataset)oGDALDataset).Open())
        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) + "\n" +
                                 LorlaRel.RTL.__Global.Format("[{0}]", new object[] { ((DRAROVEL_GDALDataset)oGDALDataset).LastError }), this.Path, 0);

      // The main path is always opened first. This is needed because the subdataset names come
      // from its SUBDATASETS metadata. If no entry value matches subDataset, the main dataset
      // stays open.
      if (!__Global.IsStringEmpty(subDataset)) {
        try {
          // GetMetadata returns an empty list, not null, when there is no metadata, so meta.Count
          // is safe to read here.
          meta = this.GetMetadata("SUBDATASETS");
          if (meta.Count > 0) {
            for (I1 = 0; I1 <= meta.Count - 1; I1++) {
              // Matches the value part of each name=value entry exactly. The main dataset is freed
              // before the subdataset replaces it.
              if (meta.get_ValueFromIndex(I1) == subDataset) {
                object rtl_FreeObject_temp;rtl_FreeObject_temp = oGDALDataset; __Global.FreeObject(ref rtl_FreeObject_temp); oGDALDataset = rtl_FreeObject_temp;
                oGDALDataset = new DRAROVEL_GDALDataset(subDataset, 0, (DRAROVEL_GDALLib)oGDAL);

                if (!((DRAROVEL_GDALDataset)oGDALDataset).Open())
                  throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) + "\n" +
                                           LorlaRel.RTL.__Global.Format("[{0}]", new object[] { ((DRAROVEL_GDALDataset)oGDALDataset).LastError }), subDataset, 0);
                break;
              }
            }
          }
        } finally {
          object rtl_FreeObject_temp1;rtl_FreeObject_temp1 = meta; __Global.FreeObject(ref rtl_FreeObject_temp1); meta = (DRAROVEL_Strings)rtl_FreeObject_temp1;
        }
      }
    }

    /// <summary>
    /// Create GDAL dataset.
    /// </summary>
    /// <param name="_isGrid">
    /// if true, grid dataset will be created
    /// </param>
    /// <returns>
    /// True on success.
    /// </returns>
    public bool BuildDataset(
      bool _isGrid
    )
    {
      String extension;
      String   driver;

      extension = __Global.GetFileExt(path);
      // If no driver matches the extension, an empty name is passed on, and createOutputDS then
      // returns false once the driver is not valid.
      driver    = getDriverFromExtension(extension);

      // Grids always get one Float32 band, whatever the pixel format.
      if (_isGrid)
        return createOutputDS(driver, 1, (int)(DRAROVEL_GDALDataType.gdtFloat32));

      // Indexed formats get one byte band. Every other format, including 24-bit RGB, gets three
      // byte bands to match the RGB write path in Write.
      switch (subFormat.PixelFormat)
      {
        case System.Drawing.Imaging.PixelFormat.Format1bppIndexed :
              return createOutputDS(driver, 1, (int)(DRAROVEL_GDALDataType.gdtByte));
        case System.Drawing.Imaging.PixelFormat.Format8bppIndexed :
              return createOutputDS(driver, 1, (int)(DRAROVEL_GDALDataType.gdtByte));
        case System.Drawing.Imaging.PixelFormat.Format24bppRgb :
              return createOutputDS(driver, 3, (int)(DRAROVEL_GDALDataType.gdtByte));
        default :
              return createOutputDS(driver, 3, (int)(DRAROVEL_GDALDataType.gdtByte));
      }
    } // BuildDataset

    /// <summary>
    /// Check if input dataset can be created
    /// </summary>
    /// <param name="_isGrid">
    /// if true, grid dataset will be checked
    /// </param>
    /// <returns>
    /// True on success.
    /// </returns>
    public bool CanCreateDataset(
      bool _isGrid
    )
    {
      String ext, driver;
      bool result = false;

      ext       = __Global.GetFileExt(path);
      driver    = this.getDriverFromExtension(ext);
      if (!__Global.IsStringEmpty(driver)) {
        DRAROVEL_GDALDriver oCreateGDALDriver = new DRAROVEL_GDALDriver(driver, (DRAROVEL_GDALLib)oGDAL);
        try {
          result = (oCreateGDALDriver != null) && oCreateGDALDriver.IsValid && oCreateGDALDriver.CanCreate;
        } finally {
          object rtl_FreeObject_temp;rtl_FreeObject_temp = oCreateGDALDriver; __Global.FreeObject(ref rtl_FreeObject_temp); oCreateGDALDriver = (DRAROVEL_GDALDriver)rtl_FreeObject_temp;
        }
      }

      return result;
    } // CanCreateDataset

    /// <summary>
    /// Get GDAL dataset metadata/properties.
    /// </summary>
    /// <param name="_xSize">
    /// X
    /// </param>
    /// <param name="_ySize">
    /// Y
    /// </param>
    /// <param name="_csWkt">
    /// Coordinate System
    /// </param>
    /// <param name="_extent">
    /// Extent
    /// </param>
    /// <param name="_scaleX">
    /// Cell size X
    /// </param>
    /// <param name="_scaleY">
    /// Cell size Y
    /// </param>
    /// <param name="_rotateX">
    /// Rotation X
    /// </param>
    /// <param name="_rotateY">
    /// Rotation Y
    /// </param>
    /// <param name="_bands">
    /// Number of bands
    /// </param>
    /// <param name="_channels">
    /// Array of band numbers to be used in DRAROVEL_Image
    /// </param>
    public void GetDatasetProperties(
      ref int         _xSize,
      ref int         _ySize,
      ref String    _csWkt,
      ref DRAROVEL_Extent  _extent,
      ref double      _scaleX,
      ref double      _scaleY,
      ref double      _rotateX,
      ref double      _rotateY,
      ref int         _bands,
      ref int[]       _channels
    )
    {
      if (oGDALDataset == null)
        return;

      DRAROVEL_GDALDataset GDAL   = (DRAROVEL_GDALDataset)oGDALDataset;
      _xSize        = GDAL.XSize;
      _ySize        = GDAL.YSize;

      if(!__Global.IsStringEmpty(GDAL.Projection))
        _csWkt      = GDAL.Projection;
      else if(!__Global.IsStringEmpty(GDAL.ProjectionGC))
        _csWkt      = GDAL.ProjectionGC;
      else
        _csWkt      = "";
      _scaleX       = GDAL.ScaleX;
      _scaleY       = GDAL.ScaleY;
      // The y cell size is forced to be negative, so the extent runs downward from Origin.Y.
      // Example: Origin.Y 100, ScaleY 2 and YSize 50 give YMax 100 and YMin 0.
      if(_scaleY>0f)
        _scaleY*=-1;
      _extent.XMin  = GDAL.Origin.X;

      // A zero cell size falls back to one unit per pixel. Example: Origin.X 10 with XSize 200
      // gives XMax 210.
      if(_scaleX!=0f)
        _extent.XMax  = GDAL.Origin.X + GDAL.ScaleX * GDAL.XSize;
      else
        _extent.XMax  = GDAL.Origin.X + GDAL.XSize;

      _extent.YMax  = GDAL.Origin.Y;
      if(_scaleY!=0f)
        _extent.YMin  = GDAL.Origin.Y + _scaleY * GDAL.YSize;
      else
        _extent.YMin  = GDAL.Origin.Y + GDAL.YSize;
      _rotateX      = GDAL.RotateX;
      _rotateY      = GDAL.RotateY;
      _bands        = GDAL.BandCount;

      int i, band;
      // One- and two-band datasets map only band 1. A second band is never offered as a channel.
      if(_bands == 1 || _bands == 2) {
        LorlaRel.RTL.__Global.SetLength<int>(ref _channels, 1);
        _channels[0] = 1;
      }
      else  {
        LorlaRel.RTL.__Global.SetLength<int>(ref _channels, _bands);

        // The defaults assume three bands are stored blue, green, red, and four or more as 1,2,3
        // with no fourth channel (-1). Colour interpretation codes found in the loop below then
        // override these slots.
        if(_bands == 3) {
          _channels[0] = 3;
          _channels[1] = 2;
          _channels[2] = 1;
        }
        else {
          _channels[0] = 1;
          _channels[1] = 2;
          _channels[2] = 3;
          _channels[3] = -1;
        }

        // Codes 3, 4 and 5 set slots 2, 1 and 0, and code 6 sets slot 3. With exactly three bands,
        // code 6 is ignored because slot 3 does not exist.
        for(band=1;band<=_bands;band++)  {
          i = GDAL.GetRasterBand(band).ColorInt;
          if(i == 3)
            _channels[2] = band;
          else if(i == 4)
            _channels[1] = band;
          else if(i == 5)
            _channels[0] = band;
          if(i == 6 && _bands >= 4)
            _channels[3] = band;
        }
      }
    } // GetDatasetProperties

    /// <summary>
    /// Get GDAL raster band metadata/properties.
    /// </summary>
    /// <param name="_id">
    /// Band number
    /// </param>
    /// <param name="_xSize">
    /// X
    /// </param>
    /// <param name="_dataType">
    /// Data type
    /// </param>
    /// <param name="_dataSize">
    /// Size in bytes of the data type
    /// </param>
    /// <param name="_zMin">
    /// Minimum value
    /// </param>
    /// <param name="_zMax">
    /// Max value
    /// </param>
    /// <param name="_noData">
    /// NoData value
    /// </param>
    /// <param name="_colorInt">
    /// Band color interpretation
    /// </param>
    /// <param name="_colors">
    /// Number of Color Table entries
    /// </param>
    public void GetRasterBandProperties(
      int      _id,
      ref int      _xSize,
      ref String   _dataType,
      ref int      _dataSize,
      ref float    _zMin,
      ref float    _zMax,
      ref float    _noData,
      ref String   _colorInt,
      ref int      _colors
    )
    {
      if (oGDALDataset == null)
        return;

      DRAROVEL_GDALDataset GDAL = (DRAROVEL_GDALDataset)oGDALDataset;
      DRAROVEL_GDALRasterBand GDALBand;
      GDALBand      = GDAL.GetRasterBand(_id);
      if (GDALBand != null)
      {
        _xSize      = GDALBand.XSize;
        _dataType   = GDALBand.DataTypeName;
        _zMin       = (float)GDALBand.MinValue;
        _zMax       = (float)GDALBand.MaxValue;
        // Min and max are narrowed to float, so double-precision values can lose precision here.
        _noData     = GDALBand.NoDataValue;
        _colorInt   = GDALBand.ColorIntName;
        _colors     = GDALBand.ColorTableCount;
        _dataSize   = GDALBand.DataTypeSize;
      }
    } // GetRasterBandProperties

    /// <summary>
    /// Get colour table entry by index and component.
    /// </summary>
    /// <param name="_id">
    /// Band number
    /// </param>
    /// <param name="_tabIndex">
    /// table index
    /// </param>
    /// <param name="_colorIndex">
    /// color index
    /// </param>
    /// <returns>
    /// value
    /// </returns>
    public byte GetRasterBandGetColorEntry(
      int     _id,
      int     _tabIndex,
      int     _colorIndex
    )
    {
      if (oGDALDataset == null)
        return 0;

      DRAROVEL_GDALDataset GDAL = (DRAROVEL_GDALDataset)oGDALDataset;
      DRAROVEL_GDALRasterBand GDALBand;
      byte result = default( byte );
      GDALBand = GDAL.GetRasterBand(_id);
      if (GDALBand != null)
        result = GDALBand.GetColorEntry(_tabIndex, _colorIndex);
      return result;
    } // GetRasterBandGetColorEntry

    /// <summary>
    /// Read single channel grid.
    /// </summary>
    /// <param name="_id">
    /// Band number
    /// </param>
    /// <param name="_xOff">
    /// X position
    /// </param>
    /// <param name="_yOff">
    /// Y position
    /// </param>
    /// <param name="_xSize">
    /// Window width
    /// </param>
    /// <param name="_ySize">
    /// Window height
    /// </param>
    /// <param name="_buffer">
    /// Pixels values buffer
    /// </param>
    /// <param name="_bufXSize">
    /// Window pixels buffer width
    /// </param>
    /// <param name="_bufYSize">
    /// Window pixels buffer height
    /// </param>
    public void ReadRasterBandGrid(
      int     _id,
      int     _xOff,
      int     _yOff,
      int     _xSize,
      int     _ySize,
      float[] _buffer,
      int     _bufXSize,
      int     _bufYSize
    )
    {
      if (oGDALDataset == null)
        return;

      DRAROVEL_GDALDataset GDAL = (DRAROVEL_GDALDataset)oGDALDataset;
      DRAROVEL_GDALRasterBand bnd;

      bnd           = GDAL.GetRasterBand(_id);
      // The buffer is pinned so the native read can write into it. It is freed in the finally
      // block even when there is no band. The buffer must hold _bufXSize by _bufYSize floats.
      System.Runtime.InteropServices.GCHandle gchDTOffsets = System.Runtime.InteropServices.GCHandle.Alloc(_buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
      try {
        if(bnd!=null)
          bnd.RasterIO(0, _xOff, _yOff, _xSize, _ySize, gchDTOffsets.AddrOfPinnedObject(), _bufXSize, _bufYSize, (int)DRAROVEL_GDALDataType.gdtFloat32);
      } finally {
        gchDTOffsets.Free();
      }
    } // ReadRasterBandGrid

    /// <summary>
    /// Read 24bpp channel of image bitmap.
    /// </summary>
    /// <param name="_id">
    /// Band number
    /// </param>
    /// <param name="_xOff">
    /// X position
    /// </param>
    /// <param name="_yOff">
    /// Y position
    /// </param>
    /// <param name="_xSize">
    /// Window width
    /// </param>
    /// <param name="_ySize">
    /// Window height
    /// </param>
    /// <param name="_buffer">
    /// Pixels values buffer
    /// </param>
    /// <param name="_bufXSize">
    /// Window pixels buffer width
    /// </param>
    /// <param name="_bufYSize">
    /// Window pixels buffer height
    /// </param>
    public void ReadRasterBandRGB(
      int     _id,
      int     _xOff,
      int     _yOff,
      int     _xSize,
      int     _ySize,
      byte[]  _buffer,
      int     _bufXSize,
      int     _bufYSize
    )
    {
      if (oGDALDataset == null)
        return;

      DRAROVEL_GDALDataset GDAL = (DRAROVEL_GDALDataset)oGDALDataset;
      DRAROVEL_GDALRasterBand bnd;

      bnd           = GDAL.GetRasterBand(_id);
      // Reads in the band's own data type, so the byte buffer must be large enough for that type's
      // size.
      System.Runtime.InteropServices.GCHandle gchDTOffsets = System.Runtime.InteropServices.GCHandle.Alloc(_buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
      try {
        if(bnd!=null)
          bnd.RasterIO(0, _xOff, _yOff, _xSize, _ySize, gchDTOffsets.AddrOfPinnedObject(), _bufXSize, _bufYSize, bnd.DataType);
      } finally {
        gchDTOffsets.Free();
      }
    } // ReadRasterBandRGB

    /// <summary>
    /// Write 24bpp channel of image bitmap.
    /// </summary>
    /// <param name="_id">
    /// Band number
    /// </param>
    /// <param name="_xOff">
    /// X position
    /// </param>
    /// <param name="_yOff">
    /// Y position
    /// </param>
    /// <param name="_xSize">
    /// Window width
    /// </param>
    /// <param name="_ySize">
    /// Window height
    /// </param>
    /// <param name="_buffer">
    /// Pixels values buffer
    /// </param>
    /// <param name="_bufXSize">
    /// Window pixels buffer width
    /// </param>
    /// <param name="_bufYSize">
    /// Window pixels buffer height
    /// </param>
    public void WriteRasterBandRGB(
      int     _id,
      int     _xOff,
      int     _yOff,
      int     _xSize,
      int     _ySize,
      byte[]  _buffer,
      int     _bufXSize,
      int     _bufYSize
    )
    {
      if (oGDALDataset == null)
        return;

      DRAROVEL_GDALDataset GDAL = (DRAROVEL_GDALDataset)oGDALDataset;
      DRAROVEL_GDALRasterBand bnd;

      bnd           = GDAL.GetRasterBand(_id);
      // Passing 1 as the first argument writes, where 0 reads. The data is always sent as bytes.
      System.Runtime.InteropServices.GCHandle gchDTOffsets = System.Runtime.InteropServices.GCHandle.Alloc(_buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
      try {
        if(bnd!=null)
          bnd.RasterIO(1, _xOff, _yOff, _xSize, _ySize, gchDTOffsets.AddrOfPinnedObject(), _bufXSize, _bufYSize, (int)DRAROVEL_GDALDataType.gdtByte);
      } finally {
        gchDTOffsets.Free();
      }
    } // WriteRasterBandRGB

    /// <summary>
    /// Write single channel grid.
    /// </summary>
    /// <param name="_id">
    /// Band number
    /// </param>
    /// <param name="_xOff">
    /// X position
    /// </param>
    /// <param name="_yOff">
    /// Y position
    /// </param>
    /// <param name="_xSize">
    /// Window width
    /// </param>
    /// <param name="_ySize">
    /// Window height
    /// </param>
    /// <param name="_buffer">
    /// Pixels values buffer
    /// </param>
    /// <param name="_bufXSize">
    /// Window pixels buffer width
    /// </param>
    /// <param name="_bufYSize">
    /// Window pixels buffer height
    /// </param>
    public void WriteRasterBandGrid(
      int     _id,
      int     _xOff,
      int     _yOff,
      int     _xSize,
      int     _ySize,
      float[] _buffer,
      int     _bufXSize,
      int     _bufYSize
    )
    {
      if (oGDALDataset == null)
        return;

      DRAROVEL_GDALDataset GDAL = (DRAROVEL_GDALDataset)oGDALDataset;
      DRAROVEL_GDALRasterBand bnd;

      bnd           = GDAL.GetRasterBand(_id);
      // Writes from a pinned float buffer as Float32, matching the band type that BuildDataset
      // uses for grids.
      System.Runtime.InteropServices.GCHandle gchDTOffsets = System.Runtime.InteropServices.GCHandle.Alloc(_buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
      try {
        if(bnd!=null)
          bnd.RasterIO(1, _xOff, _yOff, _xSize, _ySize, gchDTOffsets.AddrOfPinnedObject(), _bufXSize, _bufYSize, (int)DRAROVEL_GDALDataType.gdtFloat32);
      } finally {
        gchDTOffsets.Free();
      }
    } // WriteRasterBandGrid

    /// <summary>
    /// Check if file is valid pixel file.
    /// </summary>
    /// <returns>
    /// True if valid
    /// </returns>
    public bool PreRecognize(
    )
    {
      bool result = false;

      // Uses its own library load and frees it afterwards. isLibraryLoad is never set here, so a
      // later prepareGDAL loads the library again.
      if (__Global.IsStringEmpty(dllPath))
        dllPath = defaultDllPath;
      oGDAL = new DRAROVEL_GDALLib();
      try {
        if (!((DRAROVEL_GDALLib)oGDAL).LoadDLL(dllPath))
          return result;

        DRAROVEL_GDALLib.GDALAllRegister();


        IntPtr tempDataset;
        tempDataset = DRAROVEL_GDALLib.GDALOpen(__Global.toAPI(path), 0);
        // The file only counts as recognized if the library can open it read-only. The probe
        // handle is closed right away.
        result = __Global.AssignedPtr(tempDataset);
        if (result)
          DRAROVEL_GDALLib.GDALClose(tempDataset);
      } finally {
        object rtl_FreeObject_temp;rtl_FreeObject_temp = oGDAL; __Global.FreeObject(ref rtl_FreeObject_temp); oGDAL = rtl_FreeObject_temp;
      }

      return result;
    } // PreRecognize

    /// <summary>
    /// Get list of all GDAL available formats.
    /// </summary>
    /// <returns>
    /// NVP - [0] ShortName=[1] LongName=[2] Extension=[3] DriverIsReadOnlyOrCanCreateOrCanCreateCopy
    /// </returns>
    public DRAROVEL_Strings GetAvailableFormats(
    )
    {
      DRAROVEL_GDALDriver driver;

      int       driversCnt;
      int       driverIdx;
      String    canCreate = null;
      DRAROVEL_Strings   result = new DRAROVEL_StringList();

      if (!this.prepareGDAL())
        return result;
      DRAROVEL_GDALDriver oCreateGDALDriver = new DRAROVEL_GDALDriver("", (DRAROVEL_GDALLib)oGDAL);
      try
            {
        driversCnt     = oCreateGDALDriver.GetDriverCount();
        for (driverIdx = 0; driverIdx <= driversCnt - 1; driverIdx++) {
          driver  = oCreateGDALDriver.GetDriver(driverIdx);
          try {
            if (driver != null) {
              // A read-only driver that can also create is still labelled R/O. canCreate carries
              // over from the previous driver when none of the three flags is set.
              if (driver.IsReadOnly )
                canCreate   = "R/O";
              else if (driver.CanCreate)
                canCreate   = "Creates";
              else if (driver.CanCreateCopy)
                canCreate   = "CreatesCopy";
              // The attached object is the CanCreate flag. The doubled braces produce literal
              // braces around the capability text.
              result.AddObject(LorlaRel.RTL.__Global.Format("[{0}] {1} [*.{2}] {{{3}}}", new object[] { driver.ShortName, driver.LongName, driver.Extension, canCreate }), driver.CanCreate);
            }
          } finally {
            object rtl_FreeObject_temp;rtl_FreeObject_temp = driver; __Global.FreeObject(ref rtl_FreeObject_temp); driver = (DRAROVEL_GDALDriver)rtl_FreeObject_temp;
          }
        }
      } finally {
        object rtl_FreeObject_temp1;rtl_FreeObject_temp1 = oCreateGDALDriver; __Global.FreeObject(ref rtl_FreeObject_temp1); oCreateGDALDriver = (DRAROVEL_GDALDriver)rtl_FreeObject_temp1;
      }

      return result;
    } // GetAvailableFormats

    /// <summary>
    /// Get GDAL dataset metadata.
    /// </summary>
    /// <param name="_domain">
    /// Metadata domain
    /// </param>
    /// <returns>
    /// NVP
    /// </returns>
    public DRAROVEL_Strings GetMetadata(
      String _domain
    )
    {
      IntPtr metadata;
      int lines;   int i;
      DRAROVEL_Strings result    = default( DRAROVEL_Strings );

      result     = new DRAROVEL_StringList();

      if (!this.prepareGDAL())
        return result;

      // Returns an empty list when no valid dataset is open. The strings are copied, so the native
      // list is never freed here.
      if ((oGDALDataset != null) && ((((DRAROVEL_GDALDataset)oGDALDataset).IsLibrary) && ((DRAROVEL_GDALDataset)oGDALDataset).IsValid)) {
        metadata = DRAROVEL_GDALLib.GDALGetMetadata(((DRAROVEL_GDALDataset)oGDALDataset).Handle, __Global.toAPI(_domain));
        if (__Global.AssignedPtr(metadata)) {
          lines = DRAROVEL_GDALLib.CSLCount(metadata);
          for (i = 0; i <= lines - 1; i++)
            result.Add(__Global.asString(DRAROVEL_GDALLib.CSLGetField(metadata, i)));
        }
      }

      return result;
    } // GetMetadata

    /// <summary>
    /// Set a global configuration option value.
    /// </summary>
    /// <param name="_key">
    /// Option name
    /// </param>
    /// <param name="_val">
    /// Option value
    /// </param>
    public void SetConfigOption(
      String _key,
      String _val
    )
    {
      if (!this.prepareGDAL())
        return;

      DRAROVEL_GDALLib.CPLSetConfigOption(__Global.toAPI(_key), __Global.toAPI(_val));
    } // SetConfigOption

    /// <summary>
    /// Copy a whole raster.
    /// </summary>
    /// <param name="_destFileName">
    /// Destination file name
    /// </param>
    /// <param name="_destDriver">
    /// Destination driver name
    /// </param>
    /// <param name="_strict">
    /// True for a strict copy
    /// </param>
    /// <param name="_options">
    /// Creation options
    /// </param>
    public void CreateCopy(
      String      _destFileName,
      String      _destDriver,
      bool        _strict,
      DRAROVEL_Strings     _options
    )
    {
      DRAROVEL_GDALDriver driver;
      IntPtr old_data;
      IntPtr new_data;
      int strict;
      int i;

      T_SelfRef tmp_obj = default( T_SelfRef );
      T_SelfRef sender  = tmp_obj;
      IntPtr tmp_ptr = default( IntPtr );

      if (!this.prepareGDAL())
        return;

      new_data  = default( IntPtr );

      driver    = new DRAROVEL_GDALDriver(_destDriver, (DRAROVEL_GDALLib)oGDAL);
      try {
        if (!driver.IsValid)
          throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) + "\n" +
                                   __Global._rsrc(ref __Global.GIS_RS_ERR_INVALID_DRV_FORMAT)
                      , this.Path, 0);

        // The library takes the strict flag as an integer, so the bool is turned into 1 or 0.
        if (_strict)
          strict  = 1;
        else
          strict  = 0;

        // Builds a native string list of creation options. The list is destroyed in the finally
        // block whether the copy succeeds or not.
        if (_options != null) {
          for (i = 0; i <= _options.Count - 1; i++)
                new_data = DRAROVEL_GDALLib.CSLAddString(new_data, __Global.toAPI(_options[i]));
        }

        sender.FOwner = this;
        tmp_ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(sender));
        System.Runtime.InteropServices.Marshal.StructureToPtr(sender, tmp_ptr, false);

        old_data = DRAROVEL_GDALLib.GDALCreateCopy(driver.Handle, __Global.toAPI(_destFileName),
                                                ((DRAROVEL_GDALDataset)oGDALDataset).Handle, strict, new_data, null, tmp_ptr);

        // A null handle means the copy failed. The copied dataset is closed at once, so the file
        // is flushed before this method returns.
        if (__Global.AssignedPtr(old_data))
          DRAROVEL_GDALLib.GDALClose(old_data);
        else
          throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) + "\n" +
                                   LorlaRel.RTL.__Global.Format("CreateCopy [{0}]", new object[] { ((DRAROVEL_GDALDataset)oGDALDataset).LastError }), this.Path, 0);
      } finally {
        DRAROVEL_GDALLib.CSLDestroy(new_data);
        if (tmp_ptr != IntPtr.Zero)
          System.Runtime.InteropServices.Marshal.FreeHGlobal(tmp_ptr);
        object rtl_FreeObject_temp;rtl_FreeObject_temp = driver; __Global.FreeObject(ref rtl_FreeObject_temp); driver = (DRAROVEL_GDALDriver)rtl_FreeObject_temp;
      }
    } // CreateCopy
    #endregion // public

    #region public properties

      /// <summary>
      /// Path to GDAL library.
      /// </summary>
      public String DLLPath
      {
        get { return dllPath; }
        set { dllPath = value; }
      }

      /// <summary>
      /// Path to GDAL subdataset.
      /// </summary>
      public String SubDataset
      {
        get { return subDataset; }
        set { subDataset = value; }
      }
    #endregion // public properties

      /// <inheritdoc/>
      public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
      {
        return DRAROVEL_FileGDAL.MetaClass.fInstance;
      }

    #region MetaClass

      /// <summary>
      /// Meta object for GDAL.
      /// </summary>
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      new public class MetaClass : DRAROVEL_FilePixel.MetaClass 
      {
        /// <summary>
        /// Built once in the static constructor and shared by all instances.
        /// </summary>
        internal static readonly DRAROVEL_FileGDAL.MetaClass fInstance;
        public MetaClass() {  }
        /// <summary>
        ///   Instance of MetaClass.
        /// </summary>
        new public static DRAROVEL_FileGDAL.MetaClass  Instance
        {
          get { return fInstance; }
        }

        /// <summary>
        ///   Actual type of MetaClass.
        /// </summary>
        public override System.Type  ActualType
        {
          get { return typeof ( DRAROVEL_FileGDAL ); }
        }

        static MetaClass() 
        {
          
          fInstance  = new DRAROVEL_FileGDAL.MetaClass();
        }
        /// <summary>
        ///   Create a DRAROVEL_FileGDAL object.
        /// </summary>
        /// <param name="_path">
        ///   file path
        /// </param>
        /// <param name="_ext">
        ///   extent
        /// </param>
        /// <param name="_width">
        ///   width
        /// </param>
        /// <param name="_height">
        ///   height
        /// </param>
        /// <param name="_compression">
        ///   compression type
        /// </param>
        /// <param name="_subformat">
        /// type of color
        /// </param>
        /// <param name="_dpi">
        ///   dpi
        /// </param>
        /// <param name="_cs">
        ///   Coordinate system
        /// </param>
        public override object  @new(
                                 String _path,
                                 DRAROVEL_Extent _ext,
                                 int _width,
                                 int _height,
                                 int _compression,
                                 int _subformat,
                                 int _dpi,
                                 DRAROVEL_CSCoordinateSystem _cs
                                ) 
        {
          return new DRAROVEL_FileGDAL(_path, _ext, _width, _height, _compression, _subformat, _dpi, _cs) ;
        }

        /// <summary>
        ///   Create a DRAROVEL_FileGDAL object.
        /// </summary>
        /// <param name="_path">
        ///   file path
        /// </param>
        public object  @new(
                        String _path
                       ) 
        {
          return new DRAROVEL_FileGDAL(_path) ;
        }

        /// <summary>
        ///   Create a DRAROVEL_FileGDAL object.
        /// </summary>
        public override object  @new() 
        {
          return new DRAROVEL_FileGDAL() ;
        }

      }
    #endregion // MetaClass
  }
}
