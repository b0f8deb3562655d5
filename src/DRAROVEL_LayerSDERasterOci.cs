/*
 * Ties the SDE raster layer to a DRAROVEL_DbOci database object: the constructor creates it,
 * PreRecognize asks it whether a path belongs to this layer, and doDestroy frees it before the
 * base teardown. The nested MetaClass singleton reports the concrete type and creates instances on
 * request.
 */
namespace LorlaRel.NDK
{
  using System;
  using LorlaRel.RTL;

  /// <summary>
  /// Layer class for SDE raster store data using OCI.
  /// </summary>
  public class DRAROVEL_LayerSDERasterOci : DRAROVEL_LayerSDERaster
  {
    #region protected

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      // The field goes through an object local because FreeObject takes a ref object; the value it
      // leaves is copied back before base.doDestroy runs.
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
    public DRAROVEL_LayerSDERasterOci()
      : base()
    {
      oGisDB = new DRAROVEL_DbOci() ;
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
      // Same check as the ADO.NET raster layer except that 5 is passed as the last argument;
      // _newPath stays as given.
      return oGisDB.PreRecognize( _path, DRAROVEL_DbAdo.SQL_GEOUID_GENERIC_ALL, 5 ) ;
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
      return typeof(DRAROVEL_LayerSDERasterOci);
    }
  }

    /// <inheritdoc/>
    public override Object
    @new() {
    return new DRAROVEL_LayerSDERasterOci();
  }
}
    #endregion
}
}
