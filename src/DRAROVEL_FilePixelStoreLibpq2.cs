namespace LorlaRel.NDK
{
  using System ;
  using System.IO ;
  using LorlaRel.RTL;

  /// <summary>
  /// Implementation of file with GIS pixel (raster) that uses the native libpq driver.
  /// </summary>
  public class DRAROVEL_FilePixelStoreLibpq2 : DRAROVEL_FilePixelStoreAbstract2
  {
    #region protected

      /// <inheritdoc/>
    protected override Stream sqlQueryGetCell( String _name )
    {
      // Every database call in this class uses table slot 0; the tile is returned as a blob
      // stream.
      return oGisDB.sqlQueryGetBlob( _name, 0 ) ;
    }

    /// <inheritdoc/>
    protected override void sqlTableOpenWrite( String _table,
                                               String _filter
                                                    )
    {
      // The update command built from the filter decides which existing tile row is overwritten.
      oGisDB.sqlTableOpenWrite( 0, prepareUpdateCmd( _table, _filter ) ) ;
    }

    /// <inheritdoc/>
    protected override void sqlTableAppend( String _table )
    {
      // Opens slot 0 for inserting a new tile row, using the same slot that reads and writes
      // cells.
      oGisDB.sqlTableAppend( 0, prepareAppendCmd( _table ) ) ;
    }

    /// <inheritdoc/>
    protected override void sqlTableSetCell( String _name,
                                             DRAROVEL_MemoryStream _blob
                                           )
    {
      // Tiles are written as a blob, so the geometry text argument is left unassigned and only the
      // stream is passed.
      oGisDB.sqlTableSetGeometry( 0, _name, LorlaRel.RTL.__Global.Unassigned(), _blob );
    }

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      // The libpq connection object belongs to this store and is freed before the base teardown.
      object obj = oGisDB ;
      __Global.FreeObject( ref obj );
      oGisDB = obj as DRAROVEL_DbAbstract ;
      base.doDestroy();
    }
    #endregion
    #region public
    /// <summary>
    /// Constructor. Create object without corresponding physical file.
    /// </summary>
    public DRAROVEL_FilePixelStoreLibpq2()
      : base()
    {
      // This constructor only attaches the driver; no raster is created until an open or create
      // call follows.
      oGisDB = new DRAROVEL_DbLibpq() ;
    }

    /// <summary>
    /// Constructor. Create object corresponding with newly created gis raster file.
    /// </summary>
    /// <param name="_path">
    /// gis raster file to be created stored in the database
    /// </param>
    /// <param name="_ext">
    /// extent of file
    /// </param>
    /// <param name="_width">
    /// width in pixels
    /// </param>
    /// <param name="_height">
    /// height in pixels
    /// </param>
    /// <param name="_compression">
    /// compression
    /// </param>
    /// <param name="_subformat">
    /// subformat
    /// </param>
    /// <param name="_dpi">
    /// resolution in dpi
    /// </param>
    /// <param name="_cs">
    /// coordinate system
    /// </param>
    public DRAROVEL_FilePixelStoreLibpq2( String              _path,
                                      DRAROVEL_Extent _ext,
                                      int              _width,
                                      int              _height,
                                      int              _compression,
                                      int              _subformat,
                                      int              _dpi,
                                      DRAROVEL_CSCoordinateSystem    _cs
                                    ) : base( _path,
                                              _ext,
                                              _width,
                                              _height,
                                              _compression,
                                              _subformat,
                                              _dpi,
                                              _cs
                                             )
    {
      // The driver must exist before doCreateForWrite, because creating the raster runs through
      // oGisDB.
      oGisDB = new DRAROVEL_DbLibpq() ;
      doCreateForWrite( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs ) ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance ;
    }
    #endregion

    #region DRAROVEL_FilePixel
    /// <inheritdoc/>
    public override bool Prerecognize( String _path )
    {
      // Only the recognition code 6 marks a path as belonging to this libpq pixel store.
      return doPrerecognize( _path ) == 6 ;
    }
    #endregion

    #region MetaClass

    /// <summary>
    /// Registration record that lets the framework create this pixel store, empty or for writing.
    /// </summary>
    public new class MetaClass : DRAROVEL_FilePixelStoreAbstract2.MetaClass {
    /// <inheritdoc/>
    internal static readonly MetaClass
     fInstance = new MetaClass();

    /// <inheritdoc/>
    public MetaClass()
    {}
    /// <inheritdoc/>
    public static new MetaClass
    Instance {
    get {
      return fInstance;
    }
  }

    /// <inheritdoc/>
    public override Type
    ActualType {
    get {
      return typeof(DRAROVEL_FilePixelStoreLibpq2);
    }
  }

    /// <inheritdoc/>
    public override Object
    @new() {
    return new DRAROVEL_FilePixelStoreLibpq2();
  }

    /// <inheritdoc/>
    public override Object
    @new( String              _path,
          DRAROVEL_Extent _ext,
          int         _width,
          int         _height,
          int         _compression,
          int         _subformat,
          int         _dpi,
          DRAROVEL_CSCoordinateSystem      _cs ) {
    // Passes every argument through, so a store made through the registry creates its raster just
    // as a direct call would.
    return new DRAROVEL_FilePixelStoreLibpq2( _path,
                                          _ext,
                                          _width,
                                          _height,
                                          _compression,
                                          _subformat,
                                          _dpi,
                                          _cs ) ;
  }
}
    #endregion
}
}
