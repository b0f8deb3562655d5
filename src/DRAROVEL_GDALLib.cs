namespace LorlaRel.NDK
{
  using System;
  using System.Runtime.InteropServices;

  #pragma warning disable 1591

  /// <summary>
  /// Pixel data types of GDAL (GDALDataType of gdal.h) that DRAROVEL_FileGDAL asks for.
  /// </summary>
  internal enum DRAROVEL_GDALDataType
  {
    /// <summary>Eight bit unsigned integer (GDT_Byte).</summary>
    gdtByte = 1,
    /// <summary>Thirty two bit floating point (GDT_Float32).</summary>
    gdtFloat32 = 6
  }

  /// <summary>
  /// One entry of a GDAL colour table (GDALColorEntry of gdal.h): four 16-bit components,
  /// red, green, blue and alpha for an RGB table.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal struct GDALColorEntry
  {
    public short c1;
    public short c2;
    public short c3;
    public short c4;
  }

  /// <summary>
  /// Function table of the native GDAL library. LoadDLL loads the library named by its path
  /// (through __Global.LoadLibraryWithinHinstance, so a Windows name is mapped to the system's
  /// library elsewhere) and the static functions of the same names as the GDAL C API call the
  /// library's exports. The library is shared by every DRAROVEL_GDALLib object: it stays loaded
  /// while one of them holds it, and the first path loaded serves them all. Without the library
  /// LoadDLL answers false and the callers report the file as unreadable.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class DRAROVEL_GDALLib : DRAROVEL_Object
  {
    #region library

    private static readonly object libLock = new object();
    private static IntPtr libHandle = IntPtr.Zero;
    private static int libUsers = 0;
    private bool isHolder;

    /// <summary>
    /// Load the GDAL library _path (a library file name or path). True when the library is
    /// loaded and exports the GDAL API.
    /// </summary>
    public bool LoadDLL(String _path)
    {
      lock (libLock)
      {
        if (isHolder)
          return true;
        if (libHandle == IntPtr.Zero)
        {
          IntPtr h = __Global.LoadLibraryWithinHinstance(_path);
          if (h == IntPtr.Zero)
            return false;
          // A library that lacks the entry points of GDAL is not GDAL.
          if ((LorlaRel.RTL.__Global.GetProcAddress(h, "GDALAllRegister") == IntPtr.Zero) ||
              (LorlaRel.RTL.__Global.GetProcAddress(h, "GDALOpen") == IntPtr.Zero))
          {
            LorlaRel.RTL.__Global.FreeLibrary(h);
            return false;
          }
          libHandle = h;
        }
        libUsers++;
        isHolder = true;
        return true;
      }
    }

    protected override void doDestroy()
    {
      lock (libLock)
      {
        if (isHolder)
        {
          isHolder = false;
          libUsers--;
          if (libUsers == 0)
          {
            LorlaRel.RTL.__Global.FreeLibrary(libHandle);
            libHandle = IntPtr.Zero;
            // The addresses belong to the library just freed.
            Array.Clear(procs, 0, procs.Length);
          }
        }
      }
      base.doDestroy();
    }

    // Delegates of the bound entry points, by the index given to fn.
    private static readonly Delegate[] procs = new Delegate[52];

    /// <summary>
    /// Delegate of type T for the export _name (bound once, at slot _slot).
    /// </summary>
    private static T fn<T>(int _slot, string _name) where T : class
    {
      lock (libLock)
      {
        Delegate d = procs[_slot];
        if (d == null)
        {
          IntPtr p = LorlaRel.RTL.__Global.GetProcAddress(libHandle, _name);
          if (p == IntPtr.Zero)
            throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEMAPPING), _name, 0);
          d = Marshal.GetDelegateForFunctionPointer(p, typeof(T));
          procs[_slot] = d;
        }
        return d as T;
      }
    }

    #endregion

    #region signatures

    /// <summary>Progress callback of the long GDAL operations (GDALProgressFunc).</summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate int GDALProgressFunc(double _complete, String _message, IntPtr _progressArg);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate void T_v();
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate void T_v_p(IntPtr _a);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate void T_v_ss(String _a, String _b);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate void T_v_pip(IntPtr _a, int _b, IntPtr _c);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate void T_v_ppp(IntPtr _a, IntPtr _b, IntPtr _c);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int T_i();
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int T_i_i(int _a);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int T_i_p(IntPtr _a);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int T_i_pp(IntPtr _a, IntPtr _b);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int T_i_ps(IntPtr _a, String _b);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int T_i_pd(IntPtr _a, double _b);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int T_i_ippi(int _a, IntPtr _b, IntPtr _c, int _d);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate int T_rasterIO(IntPtr _band, int _flag, int _xOff, int _yOff, int _xSize, int _ySize, IntPtr _buffer, int _bufXSize, int _bufYSize, int _dataType, int _pixelSpace, int _lineSpace);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate double T_d_pp(IntPtr _a, IntPtr _b);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_p();
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_p_i(int _a);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_p_p(IntPtr _a);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_p_s(String _a);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_p_si(String _a, int _b);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_p_pi(IntPtr _a, int _b);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_p_ps(IntPtr _a, String _b);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_p_pss(IntPtr _a, String _b, String _c);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_create(IntPtr _driver, String _filename, int _width, int _height, int _bands, int _dataType, IntPtr _options);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)] private delegate IntPtr T_createCopy(IntPtr _driver, String _filename, IntPtr _source, int _strict, IntPtr _options, GDALProgressFunc _progress, IntPtr _progressData);
    // The string list functions of cpl_string.h use the C calling convention.
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate int T_ci_p(IntPtr _a);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr T_cp_pi(IntPtr _a, int _b);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)] private delegate IntPtr T_cp_ps(IntPtr _a, String _b);

    #endregion

    #region GDAL API

    public static void GDALAllRegister()
    { fn<T_v>(0, "GDALAllRegister")(); }

    public static IntPtr GDALOpen(String _filename, int _access)
    { return fn<T_p_si>(1, "GDALOpen")(_filename, _access); }

    public static void GDALClose(IntPtr _dataset)
    { fn<T_v_p>(2, "GDALClose")(_dataset); }

    public static IntPtr GDALGetMetadata(IntPtr _object, String _domain)
    { return fn<T_p_ps>(3, "GDALGetMetadata")(_object, _domain); }

    public static IntPtr GDALGetMetadataItem(IntPtr _object, String _name, String _domain)
    { return fn<T_p_pss>(4, "GDALGetMetadataItem")(_object, _name, _domain); }

    public static int GDALGetRasterXSize(IntPtr _dataset)
    { return fn<T_i_p>(5, "GDALGetRasterXSize")(_dataset); }

    public static int GDALGetRasterYSize(IntPtr _dataset)
    { return fn<T_i_p>(6, "GDALGetRasterYSize")(_dataset); }

    public static int GDALGetRasterCount(IntPtr _dataset)
    { return fn<T_i_p>(7, "GDALGetRasterCount")(_dataset); }

    public static IntPtr GDALGetProjectionRef(IntPtr _dataset)
    { return fn<T_p_p>(8, "GDALGetProjectionRef")(_dataset); }

    public static IntPtr GDALGetGCPProjection(IntPtr _dataset)
    { return fn<T_p_p>(9, "GDALGetGCPProjection")(_dataset); }

    /// <summary>Writes the six affine coefficients to the buffer _transform (6 doubles).</summary>
    public static int GDALGetGeoTransform(IntPtr _dataset, IntPtr _transform)
    { return fn<T_i_pp>(10, "GDALGetGeoTransform")(_dataset, _transform); }

    public static int GDALSetGeoTransform(IntPtr _dataset, IntPtr _transform)
    { return fn<T_i_pp>(11, "GDALSetGeoTransform")(_dataset, _transform); }

    public static int GDALSetProjection(IntPtr _dataset, String _wkt)
    { return fn<T_i_ps>(12, "GDALSetProjection")(_dataset, _wkt); }

    public static int GDALGetGCPCount(IntPtr _dataset)
    { return fn<T_i_p>(13, "GDALGetGCPCount")(_dataset); }

    public static IntPtr GDALGetGCPs(IntPtr _dataset)
    { return fn<T_p_p>(14, "GDALGetGCPs")(_dataset); }

    /// <summary>Fits the _count GCPs at _gcps to an affine transform (1 on success).</summary>
    public static int GDALGCPsToGeoTransform(int _count, IntPtr _gcps, IntPtr _transform, int _approxOK)
    { return fn<T_i_ippi>(15, "GDALGCPsToGeoTransform")(_count, _gcps, _transform, _approxOK); }

    public static IntPtr GDALGetDatasetDriver(IntPtr _dataset)
    { return fn<T_p_p>(16, "GDALGetDatasetDriver")(_dataset); }

    public static IntPtr GDALGetDriverByName(String _name)
    { return fn<T_p_s>(17, "GDALGetDriverByName")(_name); }

    public static IntPtr GDALGetDriver(int _index)
    { return fn<T_p_i>(18, "GDALGetDriver")(_index); }

    public static int GDALGetDriverCount()
    { return fn<T_i>(19, "GDALGetDriverCount")(); }

    public static IntPtr GDALGetDriverShortName(IntPtr _driver)
    { return fn<T_p_p>(20, "GDALGetDriverShortName")(_driver); }

    public static IntPtr GDALGetDriverLongName(IntPtr _driver)
    { return fn<T_p_p>(21, "GDALGetDriverLongName")(_driver); }

    /// <summary>Creates a dataset; _options is the address of a string list (0 for none).</summary>
    public static IntPtr GDALCreate(IntPtr _driver, String _filename, int _width, int _height, int _bands, int _dataType, int _options)
    { return fn<T_create>(22, "GDALCreate")(_driver, _filename, _width, _height, _bands, _dataType, new IntPtr(_options)); }

    public static IntPtr GDALCreateCopy(IntPtr _driver, String _filename, IntPtr _source, int _strict, IntPtr _options, GDALProgressFunc _progress, IntPtr _progressData)
    { return fn<T_createCopy>(23, "GDALCreateCopy")(_driver, _filename, _source, _strict, _options, _progress, _progressData); }

    public static IntPtr GDALGetRasterBand(IntPtr _dataset, int _band)
    { return fn<T_p_pi>(24, "GDALGetRasterBand")(_dataset, _band); }

    public static int GDALGetRasterDataType(IntPtr _band)
    { return fn<T_i_p>(25, "GDALGetRasterDataType")(_band); }

    public static int GDALGetRasterBandXSize(IntPtr _band)
    { return fn<T_i_p>(26, "GDALGetRasterBandXSize")(_band); }

    public static int GDALGetRasterBandYSize(IntPtr _band)
    { return fn<T_i_p>(27, "GDALGetRasterBandYSize")(_band); }

    public static IntPtr GDALGetDataTypeName(int _dataType)
    { return fn<T_p_i>(28, "GDALGetDataTypeName")(_dataType); }

    /// <summary>Size of the data type in bits.</summary>
    public static int GDALGetDataTypeSize(int _dataType)
    { return fn<T_i_i>(29, "GDALGetDataTypeSize")(_dataType); }

    /// <summary>Writes the block width and height to the ints at _xSize and _ySize.</summary>
    public static void GDALGetBlockSize(IntPtr _band, IntPtr _xSize, IntPtr _ySize)
    { fn<T_v_ppp>(30, "GDALGetBlockSize")(_band, _xSize, _ySize); }

    public static IntPtr GDALGetRasterColorTable(IntPtr _band)
    { return fn<T_p_p>(31, "GDALGetRasterColorTable")(_band); }

    public static int GDALGetColorEntryCount(IntPtr _table)
    { return fn<T_i_p>(32, "GDALGetColorEntryCount")(_table); }

    public static IntPtr GDALGetColorEntry(IntPtr _table, int _index)
    { return fn<T_p_pi>(33, "GDALGetColorEntry")(_table, _index); }

    public static IntPtr GDALCreateColorTable(int _interpretation)
    { return fn<T_p_i>(34, "GDALCreateColorTable")(_interpretation); }

    /// <summary>Copies the GDALColorEntry at _entry into the entry _index of the table.</summary>
    public static void GDALSetColorEntry(IntPtr _table, int _index, IntPtr _entry)
    { fn<T_v_pip>(35, "GDALSetColorEntry")(_table, _index, _entry); }

    /// <summary>Sets a copy of the table _table as the colour table of the band (0 on success).</summary>
    public static int GDALSetRasterColorTable(IntPtr _band, IntPtr _table)
    { return fn<T_i_pp>(50, "GDALSetRasterColorTable")(_band, _table); }

    public static void GDALDestroyColorTable(IntPtr _table)
    { fn<T_v_p>(51, "GDALDestroyColorTable")(_table); }

    public static int GDALGetRasterColorInterpretation(IntPtr _band)
    { return fn<T_i_p>(36, "GDALGetRasterColorInterpretation")(_band); }

    public static IntPtr GDALGetColorInterpretationName(int _interpretation)
    { return fn<T_p_i>(37, "GDALGetColorInterpretationName")(_interpretation); }

    /// <summary>
    /// Stored minimum of the band. _success is taken by value, so no success flag can come
    /// back: the library is given no flag address.
    /// </summary>
    public static double GDALGetRasterMinimum(IntPtr _band, int _success)
    { return fn<T_d_pp>(38, "GDALGetRasterMinimum")(_band, IntPtr.Zero); }

    /// <summary>Stored maximum of the band (see GDALGetRasterMinimum for _success).</summary>
    public static double GDALGetRasterMaximum(IntPtr _band, int _success)
    { return fn<T_d_pp>(39, "GDALGetRasterMaximum")(_band, IntPtr.Zero); }

    /// <summary>No-data value of the band (see GDALGetRasterMinimum for _success).</summary>
    public static double GDALGetRasterNoDataValue(IntPtr _band, int _success)
    { return fn<T_d_pp>(40, "GDALGetRasterNoDataValue")(_band, IntPtr.Zero); }

    public static int GDALSetRasterNoDataValue(IntPtr _band, double _value)
    { return fn<T_i_pd>(41, "GDALSetRasterNoDataValue")(_band, _value); }

    /// <summary>Writes the minimum and the maximum (2 doubles) to _minMax.</summary>
    public static void GDALComputeRasterMinMax(IntPtr _band, int _approxOK, IntPtr _minMax)
    { fn<T_v_pip>(42, "GDALComputeRasterMinMax")(_band, _approxOK, _minMax); }

    /// <summary>Reads (_flag 0) or writes (_flag 1) a window of the band; 0 on success.</summary>
    public static int GDALRasterIO(IntPtr _band, int _flag, int _xOff, int _yOff, int _xSize, int _ySize, IntPtr _buffer, int _bufXSize, int _bufYSize, int _dataType, int _pixelSpace, int _lineSpace)
    { return fn<T_rasterIO>(43, "GDALRasterIO")(_band, _flag, _xOff, _yOff, _xSize, _ySize, _buffer, _bufXSize, _bufYSize, _dataType, _pixelSpace, _lineSpace); }

    public static IntPtr CPLGetLastErrorMsg()
    { return fn<T_p>(44, "CPLGetLastErrorMsg")(); }

    public static void CPLSetConfigOption(String _key, String _value)
    { fn<T_v_ss>(45, "CPLSetConfigOption")(_key, _value); }

    public static int CSLCount(IntPtr _list)
    { return fn<T_ci_p>(46, "CSLCount")(_list); }

    public static IntPtr CSLGetField(IntPtr _list, int _index)
    { return fn<T_cp_pi>(47, "CSLGetField")(_list, _index); }

    /// <summary>Appends _text to the string list _list (null starts a new one).</summary>
    public static IntPtr CSLAddString(IntPtr _list, String _text)
    { return fn<T_cp_ps>(48, "CSLAddString")(_list, _text); }

    public static void CSLDestroy(IntPtr _list)
    { fn<T_v_p>(49, "CSLDestroy")(_list); }

    #endregion
  }
}
