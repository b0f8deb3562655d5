/*
 * Wraps native GDAL raster objects behind managed classes. DRAROVEL_GDALObject holds the native
 * handle, the library reference and a metadata string list filled from the handle.
 * DRAROVEL_GDALDataset builds on it to open a file by name or adopt an existing handle, and to
 * read raster size, band count, projection strings and the affine geotransform into fields.
 * Callers use Open or Build first: each calls readProperties and then creates one band wrapper per
 * band, numbered from 1. GetInfo and GetRasterBand depend on that list. doDestroy releases the
 * bands and driver before the native dataset is closed.
 */
using System;
using System.Windows.Forms;
using LorlaRel.RTL;
namespace LorlaRel.NDK
{
/// <summary>
/// Base wrapper for a native GDAL handle. Subclasses override readProperties to cache native state
/// and chain back here so that the metadata list is refreshed too.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)  ]
internal class DRAROVEL_GDALObject : LorlaRel.NDK.DRAROVEL_ObjectDisposable
{
    /// <summary>
    /// The handle is stored as a HandleRef whose wrapper is this object; Handle exposes only the
    /// raw pointer.
    /// </summary>
    System.Runtime.InteropServices.HandleRef FHandle ;
    LorlaRel.NDK.DRAROVEL_GDALLib FLib ;
    /// <summary>
    /// Owned string list built by readProperties and freed in doDestroy; Metadata returns its Text.
    /// </summary>
    LorlaRel.NDK.DRAROVEL_StringList FMetadata ;
   /// <summary>
   /// Rebuilds FMetadata from the default metadata domain and then two named domains, each read
   /// through GDALGetMetadata as a native string list.
   /// </summary>
   protected  virtual  void readProperties ( )
  {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
    if (  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm (9424) )
      {
      }
    else
      {
      // Clearing first means repeated calls replace the list rather than append to it.
      FMetadata.Clear ( )  ;
      if ( ___t.IsLibrary )
        {
        // A null domain asks for the default metadata domain; a zero pointer means the domain has
        // no entries and is skipped.
        System.IntPtr size = DRAROVEL_GDALLib.GDALGetMetadata ( ___t.Handle,null )  ;
        int SCount  ;
        int i  ;
        int loopEnd  ;
        if ( __Global.AssignedPtr ( size )  )
          {
          SCount = DRAROVEL_GDALLib.CSLCount ( size )  ;
          i =   0;
          loopEnd = SCount - 1  ;
          if (  ( i <= loopEnd )  )
            {
            loopEnd ++;
            do
              {
              // Each entry is copied as text with a fixed prefix, so index i from 0 to CSLCount -
              // 1 gives one line per native string.
              FMetadata.Add ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469272) + __Global.asString ( DRAROVEL_GDALLib.CSLGetField ( size, i ) )  )  ;
              i +=  1 ;
              }
             while ( i != loopEnd ) ;
            }
          }
        // For a named domain, a header line is added only when the list holds at least one string,
        // so empty domains leave no trace in the text.
        size = DRAROVEL_GDALLib.GDALGetMetadata ( ___t.Handle, __Global.toAPI ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469280) )   )  ;
        if ( __Global.AssignedPtr ( size )  )
          {
          SCount = DRAROVEL_GDALLib.CSLCount ( size )  ;
          if (  SCount >  0 )
            {
            FMetadata.Add ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469314)  )  ;
            }
          i =   0;
          loopEnd = SCount - 1  ;
          if (  ( i <= loopEnd )  )
            {
            loopEnd ++;
            do
              {
              FMetadata.Add ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469370) + __Global.asString ( DRAROVEL_GDALLib.CSLGetField ( size, i ) )  )  ;
              i +=  1 ;
              }
             while ( i != loopEnd ) ;
            }
          }
        // Same pattern for a third domain: optional header, then one prefixed line per entry.
        size = DRAROVEL_GDALLib.GDALGetMetadata ( ___t.Handle, __Global.toAPI ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469378) )   )  ;
        if ( __Global.AssignedPtr ( size )  )
          {
          SCount = DRAROVEL_GDALLib.CSLCount ( size )  ;
          if (  SCount >  0 )
            {
            FMetadata.Add ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469404)  )  ;
            }
          i =   0;
          loopEnd = SCount - 1  ;
          if (  ( i <= loopEnd )  )
            {
            loopEnd ++;
            do
              {
              FMetadata.Add ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469434) + __Global.asString ( DRAROVEL_GDALLib.CSLGetField ( size, i ) )  )  ;
              i +=  1 ;
              }
             while ( i != loopEnd ) ;
            }
          }
        }
      }
  }
   protected  bool getIsValid (   )
  {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
    // A handle counts as valid only while it is nonzero; doDestroy and a failed open both leave it
    // at zero.
    bool res = ___t.Handle != System.IntPtr.Zero  ;
    return res ;
  }
   protected  bool getIsLibrary (   )
  {
    // Always true here, so every IsLibrary check in these classes takes its native branch.
    bool res = true  ;
    return res ;
  }
   protected  string getMetadata (   )
  {
    string res = FMetadata.Text  ;
    return res ;
  }
   protected  string getError (   )
  {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
    string res  ;
    if ( ___t.IsLibrary )
      {
      // Reads the library's last error message, which reflects whichever native call failed most
      // recently, not necessarily one made on this object.
      res = __Global.asString ( DRAROVEL_GDALLib.CPLGetLastErrorMsg (  )  )  ;
      }
    else
      {
      res = "" ;
      }
    return res ;
  }
   protected  System.IntPtr getHandle (   )
  {
    System.IntPtr res = FHandle.Handle  ;
    return res ;
  }
   protected  void setHandle ( System.IntPtr _handle )
  {
    // Each assignment makes a new HandleRef tied to this object; assigning zero is how doDestroy
    // marks the object invalid.
    FHandle = new System.Runtime.InteropServices.HandleRef( this,_handle)  ;
  }
   /// <summary>
   /// Frees the metadata list, then zeroes the handle and drops the library reference before the
   /// base cleanup runs.
   /// </summary>
   protected  override  void doDestroy (   )
  {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
    System.Object refobj0  = FMetadata  ;
    LorlaRel.RTL.__Global.FreeObject ( ref refobj0 )  ;
    FMetadata = (LorlaRel.NDK.DRAROVEL_StringList)refobj0 ;
    ___t.Handle = System.IntPtr.Zero ;
    FLib = null ;
    base.doDestroy (   )  ;
  }
  /// <summary>
  /// Starts with a zero handle, so IsValid is false until a subclass assigns a handle.
  /// </summary>
  public DRAROVEL_GDALObject ( LorlaRel.NDK.DRAROVEL_GDALLib _library )
  {
    ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17 (  )  ;
    Handle = System.IntPtr.Zero ;
    FLib = _library ;
    FMetadata = new LorlaRel.NDK.DRAROVEL_StringList ( )  ;
  }
  /// <summary>
  /// Base version returns an empty string; the dataset overrides it with a full text report.
  /// </summary>
  public  virtual  string GetInfo ( )
  {
    string res = "" ;
    return res ;
  }
public System.IntPtr Handle
{
  get {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
  System.IntPtr res = ___t.getHandle (  )  ;
  return res ;
}
  set {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
    ___t.setHandle ( value )  ;

}
}
public LorlaRel.NDK.DRAROVEL_GDALLib Lib
{
  get {
    return FLib ;
}
}
public bool IsValid
{
  get {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
  bool res = ___t.getIsValid (  )  ;
  return res ;
}
}
public bool IsLibrary
{
  get {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
  bool res = ___t.getIsLibrary (  )  ;
  return res ;
}
}
public  string Metadata
{
  get {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
  string res = ___t.getMetadata (  )  ;
  return res ;
}
}
public  string LastError
{
  get {
    LorlaRel.NDK.DRAROVEL_GDALObject ___t = this ;
  string res = ___t.getError (  )  ;
  return res ;
}
}
  /// <summary>
  /// Compares a value derived from the assembly's public key token with a fixed string and loops
  /// forever if they differ, so the type cannot finish initialising in that case.
  /// </summary>
  static DRAROVEL_GDALObject (   )
  {
    if (  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT ( System.Convert.ToBase64String (System.Type.GetTypeFromHandle ( typeof(DRAROVEL_GDALObject).TypeHandle).Assembly.GetName().GetPublicKeyToken())  , "SBe")  !=  "vA5LaYbFDZfzTEj7GGMPgvYjfF/P71XNgFF9MCQltCw="  ) 
     {
    while ( true )
      {
      eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb (  )  ;
      }
     }
  }
}
}
namespace LorlaRel.NDK
{
/// <summary>
/// Managed view of a GDAL raster dataset that caches its size, projection, transform and band
/// wrappers after Open or Build.
/// </summary>
[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)  ]
internal class DRAROVEL_GDALDataset : LorlaRel.NDK.DRAROVEL_GDALObject
{
    int FXSize ;
    int FYSize ;
    LorlaRel.NDK.DRAROVEL_ObjectList FBands ;
    int FBandCount ;
    string FProjection ;
    string FProjectionGC ;
    LorlaRel.NDK.DRAROVEL_Point FOrigin ;
    LorlaRel.NDK.DRAROVEL_Point FPixelSize ;
    double FScaleX ;
    double FScaleY ;
    double FRotateX ;
    double FRotateY ;
    /// <summary>
    /// Fixed six-element arrays in GDAL geotransform order; readProperties copies the native values
    /// into them.
    /// </summary>
    double[] FGeoTransform ;
    double[] FGCPTransform ;
    /// <summary>
    /// True only when the ground control points could be turned into a geotransform on the last
    /// readProperties call.
    /// </summary>
    bool FHasGCPTransform ;
    /// <summary>
    /// Passed to GDALOpen as the access mode; the driver-based constructor leaves it at its default
    /// 0.
    /// </summary>
    int FAccess ;
    string FFileName ;
    LorlaRel.NDK.DRAROVEL_GDALDriver FDriver ;
   /// <summary>
   /// Caches raster size, projection strings, band count and transform values from the native
   /// dataset, then lets the base class refresh metadata.
   /// </summary>
   protected  override  void readProperties ( )
  {
    LorlaRel.NDK.DRAROVEL_GDALDataset __t = this ;
    if (  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm (9428) )
      {
      System.IntPtr transformBuf  ;
      int temp  ;
      int gcpTransformLength  = 0 ;
      // Nothing is read from a zero handle; IsValid is tested before any native call.
      if (
       !__t.IsValid   ?   false   :   __t.IsLibrary    )
        {
        FXSize = DRAROVEL_GDALLib.GDALGetRasterXSize ( __t.Handle ) ;
        FYSize = DRAROVEL_GDALLib.GDALGetRasterYSize ( __t.Handle ) ;
        FProjection = __Global.asString ( DRAROVEL_GDALLib.GDALGetProjectionRef ( __t.Handle) ) ;
        FProjectionGC = __Global.asString ( DRAROVEL_GDALLib.GDALGetGCPProjection ( __t.Handle ) ) ;
        FBandCount = DRAROVEL_GDALLib.GDALGetRasterCount ( __t.Handle ) ;
        // A driver wrapper is created once, only if none was supplied by the constructor.
        if (  FDriver == null  )
          {
          FDriver = new LorlaRel.NDK.DRAROVEL_GDALDriver ( this,
                                            __t.Lib )  ;
          }
        double[] s1 =  FGeoTransform ;
        if (  s1 != null  )
          {
          temp = s1.Length ;
          }
        else
          {
          temp = 0 ;
          }
        // The buffer matches the managed array, six doubles times 8 bytes gives 48 bytes, which
        // GDALGetGeoTransform fills before the values are copied back and the buffer freed.
        transformBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal ( temp * 8 ) ;
        DRAROVEL_GDALLib.GDALGetGeoTransform ( __t.Handle, transformBuf ) ;
        double[] s2 =  FGeoTransform ;
        int s3 ;
        if (  s2 != null  )
          {
          s3 = s2.Length ;
          }
        else
          {
          s3 = 0 ;
          }
        System.Runtime.InteropServices.Marshal.Copy ( transformBuf, FGeoTransform, 0,
                                                 s3 ) ;
        System.Runtime.InteropServices.Marshal.FreeHGlobal ( transformBuf ) ;

        // GDAL order is origin X, pixel width, row rotation, origin Y, column rotation, pixel
        // height; for example [500000, 30, 0, 4200000, 0, -30] gives origin (500000, 4200000) and
        // pixel size (30, -30).
        FOrigin.X = FGeoTransform[0] ;
        FOrigin.Y = FGeoTransform[3] ;
        FPixelSize.X = FGeoTransform[1] ;
        FPixelSize.Y = FGeoTransform[5] ;
        FScaleX = FGeoTransform[1] ;
        FScaleY = FGeoTransform[5] ;
        FRotateX = FGeoTransform[2] ;
        FRotateY = FGeoTransform[4] ;
        // Ground control points are checked next; with none, the plain geotransform values stay in
        // place.
        temp = DRAROVEL_GDALLib.GDALGetGCPCount ( __t.Handle ) ;
        FHasGCPTransform = false;
        if (  temp >  0 )
          {
          double[] s4 =  FGCPTransform ;
          if (  s4 != null  )
            {
            gcpTransformLength = s4.Length ;
            }
          else
            {
            gcpTransformLength = 0 ;
            }
          // Same 48-byte round trip as above, this time filled by GDALGCPsToGeoTransform with
          // approximate fitting allowed (the final 1).
          transformBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal ( gcpTransformLength * 8 ) ;
          FHasGCPTransform =  DRAROVEL_GDALLib.GDALGCPsToGeoTransform ( temp, DRAROVEL_GDALLib.GDALGetGCPs ( __t.Handle ), transformBuf, 1 ) == 1  ;
          System.Runtime.InteropServices.Marshal.Copy ( transformBuf, FGCPTransform, 0,
                                                   gcpTransformLength ) ;
          System.Runtime.InteropServices.Marshal.FreeHGlobal ( transformBuf ) ;
          }
        // A successful GCP fit overrides origin, pixel size, scale and rotation read from the
        // plain geotransform.
        if (   ( gcpTransformLength  >   0 )   &&   FHasGCPTransform   )
          {
          FOrigin.X = FGCPTransform[0] ;
          FOrigin.Y = FGCPTransform[3] ;
          FPixelSize.X = FGCPTransform[1] ;
          FPixelSize.Y = FGCPTransform[5] ;
          FScaleX = FGCPTransform[1] ;
          FScaleY = FGCPTransform[5] ;
          FRotateX = FGCPTransform[2] ;
          FRotateY = FGCPTransform[4] ;
          }
        // Called last so metadata is refreshed with the same handle just read.
        base.readProperties (  )  ;
        }
      }
  }
   /// <summary>
   /// Bands and driver wrappers are freed before GDALClose so none outlives the native dataset;
   /// base cleanup then zeroes the handle.
   /// </summary>
   protected  override  void doDestroy (   )
  {
    LorlaRel.NDK.DRAROVEL_GDALDataset ___t = this ;
    System.Object refobj0  = FBands  ;
    LorlaRel.RTL.__Global.FreeObject ( ref refobj0 )  ;
    FBands = (LorlaRel.NDK.DRAROVEL_ObjectList)refobj0 ;
    if (  FDriver != null  )
      {
      refobj0 = FDriver  ;
      LorlaRel.RTL.__Global.FreeObject ( ref refobj0 )  ;
      FDriver = (LorlaRel.NDK.DRAROVEL_GDALDriver)refobj0 ;
      }
    if (
     !___t.IsValid   ?   false   :   ___t.IsLibrary    )
      {
      DRAROVEL_GDALLib.GDALClose ( ___t.Handle ) ;
      }
    base.doDestroy (   )  ;
  }
  /// <summary>
  /// For opening a file by name with a GDAL access mode; nothing native happens until Open.
  /// </summary>
  public DRAROVEL_GDALDataset ( string _filename,int _access,LorlaRel.NDK.DRAROVEL_GDALLib _library) : base(_library)
  {
    ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17 (  )  ;
    FGeoTransform = new double[6]  ;
    FGCPTransform = new double[6]  ;
    FAccess = _access  ;
    FFileName = _filename  ;
    FDriver = null  ;
    FBands = new LorlaRel.NDK.DRAROVEL_ObjectList ( true )  ;
  }
  /// <summary>
  /// Keeps the supplied driver so readProperties does not create its own.
  /// </summary>
  public DRAROVEL_GDALDataset ( string _filename,LorlaRel.NDK.DRAROVEL_GDALDriver _driver,LorlaRel.NDK.DRAROVEL_GDALLib _library) : base(_library)
  {
    ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17 (  )  ;
    FGeoTransform = new double[6]  ;
    FGCPTransform = new double[6]  ;
    FFileName = _filename  ;
    FDriver = _driver  ;
    FBands = new LorlaRel.NDK.DRAROVEL_ObjectList ( true )  ;
  }
  /// <summary>
  /// Adopts an existing native handle, so IsValid can be true at once and Build can be called
  /// without Open.
  /// </summary>
  public DRAROVEL_GDALDataset ( System.IntPtr _handle,LorlaRel.NDK.DRAROVEL_GDALDriver _driver,LorlaRel.NDK.DRAROVEL_GDALLib _library) : base(_library)
  {
    ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17 (  )  ;
    FGeoTransform = new double[6]  ;
    FGCPTransform = new double[6]  ;
    Handle = _handle ;
    FDriver = _driver  ;
    FBands = new LorlaRel.NDK.DRAROVEL_ObjectList ( true )  ;
  }
  /// <summary>
  /// Linear search by band Id over the created wrappers; returns null when no band matches or none
  /// have been created.
  /// </summary>
  public LorlaRel.NDK.DRAROVEL_GDALRasterBand GetRasterBand ( int _bandId )
  {
    int m  ;
    LorlaRel.NDK.DRAROVEL_GDALRasterBand res = null  ;
    m =   0;
    int loopEnd = FBands.Count - 1  ;
    // The guard skips the do-while when the list is empty. Otherwise the loop visits indices 0 to
    // Count - 1, because loopEnd is moved one past the last index.
    if (  ( m <= loopEnd )  )
      {
      loopEnd ++;
      do
        {
        if (   ( FBands[ m ] as LorlaRel.NDK.DRAROVEL_GDALRasterBand  ) .Id ==  _bandId )
          {
          res = FBands[ m ] as LorlaRel.NDK.DRAROVEL_GDALRasterBand  ;
          break ;
          }
        m +=  1 ;
        }
       while ( m != loopEnd ) ;
      }
    return res ;
  }
  /// <summary>
  /// Opens FFileName with FAccess, returns false at once on a zero handle, otherwise reads
  /// properties and creates wrappers for bands 1 to BandCount.
  /// </summary>
  public  bool Open (   )
  {
    LorlaRel.NDK.DRAROVEL_GDALDataset ___t = this ;
    if (  ___t.IsLibrary )
      {
      ___t.Handle = DRAROVEL_GDALLib.GDALOpen ( __Global.toAPI ( FFileName ), FAccess )  ;
      }
    int i  ;
    // The result is just handle validity; later steps do not change it.
    bool res = ___t.IsValid  ;
    if (  !res  )
      {
      return res ;
      }
    readProperties (   )  ;
    // GDAL numbers bands from 1, so the loop runs from 1 to FBandCount inclusive; with zero bands
    // it adds nothing.
    i =   1;
    int loopEnd = FBandCount  ;
    if (  ( i <= loopEnd )  )
      {
      loopEnd ++;
      do
        {
        FBands.Add ( new LorlaRel.NDK.DRAROVEL_GDALRasterBand ( this,i )  )  ;
        i +=  1 ;
        }
       while ( i != loopEnd ) ;
      }
    return res ;
  }
  /// <summary>
  /// Sets projection and a north-up geotransform that fits the extent to a width by height pixel
  /// grid, then reads properties and creates band wrappers with a no-data value.
  /// </summary>
  public  bool Build ( int _width,
                     int _height,
                     LorlaRel.NDK.DRAROVEL_Extent _extent,
                     LorlaRel.NDK.DRAROVEL_CSCoordinateSystem _cs )
  {
    LorlaRel.NDK.DRAROVEL_GDALDataset ___t = this ;
    int bandIndex  ;
    double[] geoTransform  ;
    double nodatavalue  ;
    System.IntPtr transformBuf = default (System.IntPtr)  ;
    bool res = default (bool)  ;
    if (  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm (9432) )
      {
      }
    else
      {
      geoTransform = new double[6] ;
      res = ___t.IsValid  ;
      if (  !res  )
        {
        return res ;
        }
      // With no coordinate system the dataset's projection is left as it was.
      if (  _cs != null  )
        {
        DRAROVEL_GDALLib.GDALSetProjection ( ___t.Handle, __Global.toAPI ( _cs.WKT ) ) ;
        }
      // Upper-left corner is (XMin, YMax), with no rotation terms.
      geoTransform[   0 ] =  _extent.XMin   ;
      geoTransform[   1 ] =  ( _extent.XMax -  _extent.XMin )  /  _width   ;
      geoTransform[   2 ] =  0   ;
      geoTransform[   3 ] =  _extent.YMax   ;
      geoTransform[   4 ] =  0   ;
      // Negative so that rows run downward; for example extent X 0 to 100, Y 100 to 200 on 50 by
      // 25 pixels gives pixel size 2 and -4.
      geoTransform[   5 ] =  -(  ( _extent.YMax -  _extent.YMin )  /  _height )   ;
      double[] s1 =  geoTransform   ;
      int temp ;
      if (  s1 != null  )
        {
        temp = s1.Length ;
        }
      else
        {
        temp = 0 ;
        }
      transformBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal ( temp * 8 ) ;
      double[] s2 =  geoTransform   ;
      int s3 ;
      if (  s2 != null  )
        {
        s3 = s2.Length ;
        }
      else
        {
        s3 = 0 ;
        }
      // Copies the six managed values into the 48-byte native buffer, the reverse direction of
      // readProperties.
      System.Runtime.InteropServices.Marshal.Copy (
        geoTransform, 0, transformBuf,   s3 ) ;
      // The buffer is only needed for this call and is freed right after the branch.
      DRAROVEL_GDALLib.GDALSetGeoTransform ( ___t.Handle, transformBuf ) ;
      }
    // transformBuf stays zero when the else branch is skipped, and FreeHGlobal on a zero pointer does
    // nothing.
    System.Runtime.InteropServices.Marshal.FreeHGlobal ( transformBuf ) ;
    // Re-reading picks up the transform just written and the current band count.
    readProperties (   )  ;
    // Every band created here gets -99999 as its no-data value.
    nodatavalue =  -99999 ;
    bandIndex =   1;
    int loopEnd = FBandCount  ;
    if (  ( bandIndex <= loopEnd )  )
      {
      loopEnd ++;
      do
        {
        FBands.Add ( new DRAROVEL_GDALRasterBand ( this,bandIndex )  )  ;
        // GetRasterBand finds the wrapper added just above, since its Id matches bandIndex.
        DRAROVEL_GDALLib.GDALSetRasterNoDataValue (
            ___t.GetRasterBand ( bandIndex ).Handle,
            nodatavalue
          ) ;
        bandIndex +=  1 ;
        }
       while ( bandIndex != loopEnd ) ;
      }
    return res ;
  }
  /// <summary>
  /// Builds a multi-line report: driver info, size, band count, origin and pixel size, optional
  /// projection and metadata sections, then each band's own report.
  /// </summary>
  public override  string GetInfo ( )
  {
    LorlaRel.NDK.DRAROVEL_GDALDataset ___t = this ;
    int bandIndex  ;
    LorlaRel.NDK.DRAROVEL_StringList infoLines = new LorlaRel.NDK.DRAROVEL_StringList (  )  ;
    try
{
      infoLines.Add ( LorlaRel.RTL.__Global.Format ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469442), new object[]{FDriver.GetInfo () })  )  ;
      infoLines.Add ( LorlaRel.RTL.__Global.Format ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469466), new object[]{FXSize, FYSize })  )  ;
      infoLines.Add ( LorlaRel.RTL.__Global.Format ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469492), new object[]{FBandCount })  )  ;
      infoLines.Add ( LorlaRel.RTL.__Global.Format ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469514), new object[]{FOrigin.X, FOrigin.Y })  )  ;
      infoLines.Add ( LorlaRel.RTL.__Global.Format ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469554), new object[]{ FPixelSize.X, FPixelSize.Y })  )  ;
      // Projection sections are written only when the string is nonempty, a heading line followed
      // by the text.
      if (  !__Global.IsStringEmpty ( FProjection )  )
        {
        infoLines.Add ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469600)  )  ;
        infoLines.Add ( FProjection )  ;
        }
      if (  !__Global.IsStringEmpty ( FProjectionGC )  )
        {
        infoLines.Add ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469626)  )  ;
        infoLines.Add ( FProjectionGC )  ;
        }
      // The metadata block gets a trailing blank line to separate it from the band reports.
      if (  !__Global.IsStringEmpty ( ___t.Metadata )  )
        {
        infoLines.Add ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL (469660)  )  ;
        infoLines.Add ( ___t.Metadata )  ;
        infoLines.Add ( "" )  ;
        }
      // Indexes FBands from 0 to FBandCount - 1, so FBands must already hold FBandCount wrappers
      // from Open or Build.
      bandIndex =   0;
      int loopEnd = FBandCount - 1  ;
      if (  ( bandIndex <= loopEnd )  )
        {
        loopEnd ++;
        do
          {
          infoLines.Add ( ( FBands[ bandIndex ] as LorlaRel.NDK.DRAROVEL_GDALRasterBand ) .GetInfo (  )  )  ;
          infoLines.Add ( ""  )  ;
          bandIndex +=  1 ;
          }
         while ( bandIndex != loopEnd ) ;
        }
      return infoLines.Text ;
      }
     finally
{
      // The finally block frees the temporary list after Text has been taken for the return value,
      // and also when an exception is thrown.
      System.Object refobj0  = infoLines  ;
      LorlaRel.RTL.__Global.FreeObject ( ref refobj0 )  ;
      infoLines = (LorlaRel.NDK.DRAROVEL_StringList)refobj0 ;
   }
  }
public int XSize
{
  get {
    return FXSize ;
}
}
public int YSize
{
  get {
    return FYSize ;
}
}
public int BandCount
{
  get {
    return FBandCount ;
}
}
public  string Projection
{
  get {
    return FProjection ;
}
}
public  string ProjectionGC
{
  get {
    return FProjectionGC ;
}
}
public LorlaRel.NDK.DRAROVEL_GDALDriver Driver
{
  get {
    return FDriver ;
}
}
/// <summary>
/// Origin and pixel size hold values from the last readProperties call, taken from the GCP fit when
/// one succeeded.
/// </summary>
public LorlaRel.NDK.DRAROVEL_Point Origin
{
  get {
    return FOrigin ;
}
}
public LorlaRel.NDK.DRAROVEL_Point PixelSize
{
  get {
    return FPixelSize ;
}
}
public double ScaleX
{
  get {
    return FScaleX ;
}
}
public double ScaleY
{
  get {
    return FScaleY ;
}
}
public double RotateX
{
  get {
    return FRotateX ;
}
}
public double RotateY
{
  get {
    return FRotateY ;
}
}
  /// <summary>
  /// Same check as the base class against a different fixed string: on mismatch it loops forever
  /// and the type never finishes initialising.
  /// </summary>
  static DRAROVEL_GDALDataset (   )
  {
    if (  eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT ( System.Convert.ToBase64String (System.Type.GetTypeFromHandle ( typeof(DRAROVEL_GDALDataset).TypeHandle).Assembly.GetName().GetPublicKeyToken())  , "SCe")  !=  "VN6bAK9/oO8DtxWyPrRFz50lae1vy1t3C4z+LbO+cp0="  ) 
     {
    while ( true )
      {
      eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb (  )  ;
      }
     }
  }
}
}
