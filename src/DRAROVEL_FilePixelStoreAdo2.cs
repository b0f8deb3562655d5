namespace LorlaRel.NDK
{
  using System ;
  using System.IO ;
  using LorlaRel.RTL;

  /// <summary>
  /// Raster store (PixelStore) kept in a database reached through the ADO (OLE DB) connection.
  /// </summary>
  public class DRAROVEL_FilePixelStoreAdo2 : DRAROVEL_FilePixelStoreAbstract2
  {
    #region protected

    /// <inheritdoc/>
    protected override Stream sqlQueryGetCell( String _name )
    {
      return oGisDB.sqlQueryGetBlob( _name, 0 ) ;
    }

    /// <inheritdoc/>
    protected override void sqlTableOpenWrite( String _table, String _filter )
    {
      oGisDB.sqlTableOpenWrite( 0, prepareUpdateCmd( _table, _filter ) ) ;
    }

    /// <inheritdoc/>
    protected override void sqlTableAppend( String _table )
    {
      oGisDB.sqlTableAppend( 0, prepareAppendCmd( _table ) ) ;
    }

    /// <inheritdoc/>
    protected override void sqlTableSetCell( String _name, DRAROVEL_MemoryStream _blob )
    {
      // the tile goes as a blob; no geometry text
      oGisDB.sqlTableSetGeometry( 0, _name, LorlaRel.RTL.__Global.Unassigned(), _blob ) ;
    }

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      object obj = oGisDB ;
      __Global.FreeObject( ref obj ) ;
      oGisDB = obj as DRAROVEL_DbAbstract ;
      base.doDestroy() ;
    }

    #endregion

    #region public

    /// <summary>
    /// Create a store not bound to a raster yet.
    /// </summary>
    public DRAROVEL_FilePixelStoreAdo2() : base()
    {
      oGisDB = new DRAROVEL_DbAdo() ;
    }

    /// <summary>
    /// Create the raster _path (a new table of the store) for writing.
    /// </summary>
    public DRAROVEL_FilePixelStoreAdo2( String _path, DRAROVEL_Extent _ext, int _width, int _height,
                                       int _compression, int _subformat, int _dpi,
                                       DRAROVEL_CSCoordinateSystem _cs )
      : base( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs )
    {
      oGisDB = new DRAROVEL_DbAdo() ;
      doCreateForWrite( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs ) ;
    }

    /// <summary>
    /// True for a store path of this database access (recognition code 1).
    /// </summary>
    public override bool Prerecognize( String _path )
    {
      return doPrerecognize( _path ) == 1 ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance ;
    }

    #endregion

    #region MetaClass

    /// <summary>
    /// Metaclass of the store.
    /// </summary>
    public new class MetaClass : DRAROVEL_FilePixelStoreAbstract2.MetaClass
    {
      internal static new readonly MetaClass fInstance = new MetaClass() ;

      /// <summary>Constructor.</summary>
      public MetaClass()
      {
      }

      /// <summary>Instance of the class.</summary>
      public static new MetaClass Instance
      {
        get { return fInstance ; }
      }

      /// <inheritdoc/>
      public override Type ActualType
      {
        get { return typeof( DRAROVEL_FilePixelStoreAdo2 ) ; }
      }

      /// <inheritdoc/>
      public override Object @new()
      {
        return new DRAROVEL_FilePixelStoreAdo2() ;
      }

      /// <inheritdoc/>
      public override Object @new( String _path, DRAROVEL_Extent _ext, int _width, int _height,
                                   int _compression, int _subformat, int _dpi,
                                   DRAROVEL_CSCoordinateSystem _cs )
      {
        return new DRAROVEL_FilePixelStoreAdo2( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs ) ;
      }
    }

    #endregion
  }
}
