/*
 * Ties the SDE raster layer to a DRAROVEL_DbAdoNet database object, which the constructor creates,
 * PreRecognize consults and doDestroy frees before the base teardown runs. The nested MetaClass
 * singleton reports the concrete type and builds instances for code that holds only the metaclass.
 */
namespace LorlaRel.NDK
{
  using System;
  using LorlaRel.RTL;

  /// <summary>
  /// Layer class for SDE raster store data using ADO.NET.
  /// </summary>
  public class DRAROVEL_LayerSDERasterAdoNet : DRAROVEL_LayerSDERaster
  {
    #region protected

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      // FreeObject takes a ref object, so the field passes through a local and whatever FreeObject
      // leaves is written back before the base class tears down.
      object obj = oGisDB ;
      __Global.FreeObject( ref obj );
      oGisDB = obj as DRAROVEL_DbAbstract ;
      base.doDestroy();
    }
    #endregion

    #region public
    /// <summary>
    /// Constructor.
    /// </summary>
    public DRAROVEL_LayerSDERasterAdoNet()
      : base()
    {
      oGisDB = new DRAROVEL_DbAdoNet() ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance ;
    }
    #endregion

    #region DRAROVEL_LayerAbstract
    /// <inheritdoc/>
    public override bool PreRecognize( String   _path,
                                       ref String _newPath )
    {
      // Recognition is left wholly to the database object, with 4 as the last argument; _newPath
      // is not changed here.
      return oGisDB.PreRecognize( _path, DRAROVEL_DbAdo.SQL_GEOUID_GENERIC_ALL, 4 ) ;
    }
    #endregion

    #region MetaClass

    public new class MetaClass : DRAROVEL_LayerSDERaster.MetaClass {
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
      return typeof(DRAROVEL_LayerSDERasterAdoNet);
    }
  }

    /// <inheritdoc/>
    public override Object
    @new() {
    return new DRAROVEL_LayerSDERasterAdoNet();
  }
}
    #endregion
}
}
