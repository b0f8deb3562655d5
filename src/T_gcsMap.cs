namespace LorlaRel.NDK
{
  using System;
  using System.Runtime.InteropServices;

  #region T_gcsMapItem

  /// <summary>
  ///   Entry of T_gcsMap: a geographic coordinate system known under a name of other
  ///   software (WKT), with the EPSG code it maps to and, for a name without a code, the
  ///   ellipsoid it is built on.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class T_gcsMapItem : DRAROVEL_CSAbstract
  {
    /// <summary>WKT name of the ellipsoid (used when EPSG is not known).</summary>
    public String FEllipsoidWkt ;
    /// <summary>Semi-major axis of the ellipsoid.</summary>
    public double FSemiMajor ;
    /// <summary>Inverse flattening of the ellipsoid.</summary>
    public double FInverseFlattering ;

    /// <summary>
    ///   Create an entry.
    /// </summary>
    public T_gcsMapItem( int _epsg, String _wkt, String _ellipsoid_wkt,
                         double _semi_major, double _inverse_flattering
                       ) : base( _epsg, _wkt )
    {
      FEllipsoidWkt      = _ellipsoid_wkt ;
      FSemiMajor         = _semi_major ;
      FInverseFlattering = _inverse_flattering ;
    }

    /// <inheritdoc/>
    public override void Assign( Object _source )
    {
      base.Assign( _source ) ;
      FEllipsoidWkt      = ( _source as T_gcsMapItem ).FEllipsoidWkt ;
      FSemiMajor         = ( _source as T_gcsMapItem ).FSemiMajor ;
      FInverseFlattering = ( _source as T_gcsMapItem ).FInverseFlattering ;
    }
  }

  #endregion T_gcsMapItem

  #region T_gcsMap

  /// <summary>
  ///   Map of geographic coordinate system names used by other software (e.g. ECW headers)
  ///   to EPSG codes. A code may be listed under several names.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class T_gcsMap : DRAROVEL_CSAbstractList
  {
    /// <summary>
    ///   Create the map; codes and names need not be unique, a lookup returns the first entry.
    /// </summary>
    public T_gcsMap() : base( null, false, false )
    {
    }

    /// <summary>
    ///   Add an entry.
    /// </summary>
    /// <param name="_epsg">EPSG code of the system; -1 if none</param>
    /// <param name="_wkt">name used by other software</param>
    /// <param name="_ellipsoid_wkt">ellipsoid name (for an entry without EPSG code)</param>
    /// <param name="_semi_major">ellipsoid semi-major axis</param>
    /// <param name="_inverse_flattering">ellipsoid inverse flattening</param>
    /// <returns>added entry</returns>
    public T_gcsMapItem Add( int _epsg, String _wkt, String _ellipsoid_wkt,
                             double _semi_major, double _inverse_flattering
                           )
    {
      LockThread() ;
      try {
        T_gcsMapItem itm = new T_gcsMapItem( _epsg, _wkt, _ellipsoid_wkt,
                                             _semi_major, _inverse_flattering
                                           ) ;
        base.Add( itm ) ;
        return itm ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Find an entry by its name.
    /// </summary>
    /// <param name="_wkt">name used by other software</param>
    /// <returns>entry or null</returns>
    public new T_gcsMapItem ByWKT( String _wkt )
    {
      return base.ByWKT( _wkt ) as T_gcsMapItem ;
    }

    /// <inheritdoc/>
    public override void Init()
    {
      LockThread() ;
      try {
        Clear() ;
        __Global.Init_gcsMap( this ) ;
      }
      finally {
        UnlockThread() ;
      }
    }
  }

  #endregion T_gcsMap

  #region T_pcsMapItem

  /// <summary>
  ///   Entry of T_pcsMap: a projected system known under a name of other software (WKT),
  ///   with its projection (EPSG code) and the projection parameters.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class T_pcsMapItem : DRAROVEL_CSAbstract
  {
    /// <summary>EPSG code of the projection.</summary>
    public int FProjEPSG ;
    /// <summary>Projection parameters.</summary>
    public DRAROVEL_CSProjParametersInternal FParams ;

    /// <summary>
    ///   Create an entry.
    /// </summary>
    public T_pcsMapItem( int _epsg, String _wkt, int _proj_epsg,
                         DRAROVEL_CSProjParameters _params
                       ) : base( _epsg, _wkt )
    {
      FProjEPSG = _proj_epsg ;
      FParams.All = _params ;
    }

    /// <inheritdoc/>
    public override void Assign( Object _source )
    {
      base.Assign( _source ) ;
      FProjEPSG  = ( _source as T_pcsMapItem ).FProjEPSG ;
      FParams.All = ( _source as T_pcsMapItem ).FParams.All ;
    }
  }

  #endregion T_pcsMapItem

  #region T_pcsMap

  /// <summary>
  ///   Map of projected coordinate system names used by other software (e.g. ECW headers)
  ///   to projections and their parameters.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class T_pcsMap : DRAROVEL_CSAbstractList
  {
    /// <summary>
    ///   Create the map; names need not be unique, a lookup returns the first entry.
    /// </summary>
    public T_pcsMap() : base( null, false, false )
    {
    }

    /// <summary>
    ///   Add an entry.
    /// </summary>
    /// <param name="_wkt">name used by other software</param>
    /// <param name="_projection">EPSG code of the projection</param>
    /// <param name="_params">projection parameters</param>
    /// <returns>added entry</returns>
    public T_pcsMapItem Add( String _wkt, int _projection, DRAROVEL_CSProjParameters _params )
    {
      LockThread() ;
      try {
        T_pcsMapItem itm = new T_pcsMapItem( -1, _wkt, _projection, _params ) ;
        base.Add( itm ) ;
        return itm ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Find an entry by its name.
    /// </summary>
    /// <param name="_wkt">name used by other software</param>
    /// <returns>entry or null</returns>
    public new T_pcsMapItem ByWKT( String _wkt )
    {
      return base.ByWKT( _wkt ) as T_pcsMapItem ;
    }

    /// <inheritdoc/>
    public override void Init()
    {
      LockThread() ;
      try {
        Clear() ;
        __Global.Init_pcsMap( this ) ;
      }
      finally {
        UnlockThread() ;
      }
    }
  }

  #endregion T_pcsMap
}
