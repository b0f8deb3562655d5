namespace LorlaRel.NDK
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;

  #region DRAROVEL_CSTransformList

  /// <summary>
  ///   List of available datum transformations (datum to WGS84).
  /// </summary>
  /// <remarks>
  ///   Do not create instance of this object in your code.
  ///   Use __Global.CSTransformList() instead.
  /// </remarks>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_CSTransformList : DRAROVEL_CSAbstractList
  {
    #region private

    /// <summary>
    ///   Transformation at given index; the lock is held only while the entry is read.
    /// </summary>
    protected DRAROVEL_CSTransformAbstract getTransform( int _idx )
    {
      LockThread() ;
      try {
        return base[ _idx ] as DRAROVEL_CSTransformAbstract ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Build a transformation object of the class implementing given method.
    ///   Unknown methods give null.
    /// </summary>
    private static DRAROVEL_CSTransformAbstract create( int _epsg, String _wkt, int _method,
                                                     int _ellipsoid, int _number, int _area,
                                                     double _a, double _b, double _c,
                                                     double _d, double _e, double _f,
                                                     double _g, double _h, double _i,
                                                     double _j
                                                   )
    {
      switch ( _method ) {
        case 9603 : return new DRAROVEL_CSTransformGeocentricTranslations(
                             _epsg, _wkt, _ellipsoid, _number, _area,
                             _a, _b, _c, _d, _e, _f, _g, _h, _i, _j ) ;
        case 9606 : return new DRAROVEL_CSTransformPositionVector7Params(
                             _epsg, _wkt, _ellipsoid, _number, _area,
                             _a, _b, _c, _d, _e, _f, _g, _h, _i, _j ) ;
        case 9607 : return new DRAROVEL_CSTransformCoordinateFrameRotation(
                             _epsg, _wkt, _ellipsoid, _number, _area,
                             _a, _b, _c, _d, _e, _f, _g, _h, _i, _j ) ;
        case 9618 : return new DRAROVEL_CSTransformGeographicalAndHighOffsets(
                             _epsg, _wkt, _ellipsoid, _number, _area,
                             _a, _b, _c, _d, _e, _f, _g, _h, _i, _j ) ;
        case 9619 : return new DRAROVEL_CSTransformGeographicalOffsets(
                             _epsg, _wkt, _ellipsoid, _number, _area,
                             _a, _b, _c, _d, _e, _f, _g, _h, _i, _j ) ;
        case 9636 : return new DRAROVEL_CSTransformMolodenskiBadekas(
                             _epsg, _wkt, _ellipsoid, _number, _area,
                             _a, _b, _c, _d, _e, _f, _g, _h, _i, _j ) ;
        default   : return null ;
      }
    }

    /// <summary>
    ///   Same method, ellipsoid and parameters (translations within 0.0001, the rest within
    ///   1e-10).
    /// </summary>
    private static bool identical( DRAROVEL_CSTransformAbstract _tf, int _method, int _ellipsoid,
                                   double _a, double _b, double _c, double _d, double _e,
                                   double _f, double _g, double _h, double _i, double _j
                                 )
    {
      return ( _tf.FMethod == _method ) && ( _tf.FEllipsoid == _ellipsoid ) &&
             ( Math.Abs( _tf.FA - _a ) < 0.0001 ) &&
             ( Math.Abs( _tf.FB - _b ) < 0.0001 ) &&
             ( Math.Abs( _tf.FC - _c ) < 0.0001 ) &&
             ( Math.Abs( _tf.FD - _d ) < 1e-10 ) &&
             ( Math.Abs( _tf.FE - _e ) < 1e-10 ) &&
             ( Math.Abs( _tf.FF - _f ) < 1e-10 ) &&
             ( Math.Abs( _tf.FG - _g ) < 1e-10 ) &&
             ( Math.Abs( _tf.FH - _h ) < 1e-10 ) &&
             ( Math.Abs( _tf.FI - _i ) < 1e-10 ) &&
             ( Math.Abs( _tf.FJ - _j ) < 1e-10 ) ;
    }

    #endregion private

    #region public

    /// <summary>
    ///   Creates and adds a new transformation to the list.
    /// </summary>
    /// <param name="_epsg">EPSG code of the transformation</param>
    /// <param name="_wkt">WKT name of the transformation</param>
    /// <param name="_method">EPSG code of the method (9603, 9606, 9607, 9618, 9619, 9636)</param>
    /// <param name="_ellipsoid">EPSG code of the source ellipsoid</param>
    /// <param name="_number">variant number of the transformation</param>
    /// <param name="_area">EPSG code of the area of use</param>
    /// <param name="_a">translation X (or latitude offset)</param>
    /// <param name="_b">translation Y (or longitude offset)</param>
    /// <param name="_c">translation Z (or height offset)</param>
    /// <param name="_d">rotation X (radians)</param>
    /// <param name="_e">rotation Y (radians)</param>
    /// <param name="_f">rotation Z (radians)</param>
    /// <param name="_g">scale difference</param>
    /// <param name="_h">evaluation point X</param>
    /// <param name="_i">evaluation point Y</param>
    /// <param name="_j">evaluation point Z</param>
    /// <returns>
    ///   added transformation; null for a method that is not supported
    /// </returns>
    public virtual DRAROVEL_CSTransformAbstract Add( int _epsg, String _wkt, int _method,
                                                 int _ellipsoid, int _number, int _area,
                                                 double _a, double _b, double _c,
                                                 double _d, double _e, double _f,
                                                 double _g, double _h, double _i,
                                                 double _j
                                               )
    {
      LockThread() ;
      try {
        DRAROVEL_CSTransformAbstract tf ;

        tf = create( _epsg, uniqueWkt( _epsg, _wkt ), _method, _ellipsoid, _number, _area,
                     _a, _b, _c, _d, _e, _f, _g, _h, _i, _j ) ;
        if ( tf != null )
          base.Add( tf ) ;

        return tf ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Prepare a transformation based on given parameters: an existing one with the same
    ///   EPSG, or the same WKT, or the same method and parameters is returned; otherwise a new
    ///   one is added. Parameters as for Add.
    /// </summary>
    /// <returns>
    ///   transformation; null for a method that is not supported
    /// </returns>
    public virtual DRAROVEL_CSTransformAbstract Prepare( int _epsg, String _wkt, int _method,
                                                     int _ellipsoid, int _number, int _area,
                                                     double _a, double _b, double _c,
                                                     double _d, double _e, double _f,
                                                     double _g, double _h, double _i,
                                                     double _j
                                                   )
    {
      LockThread() ;
      try {
        DRAROVEL_CSTransformAbstract obj ;
        String wkt ;
        int i ;

        wkt = __Global.CanonicalWKT( _wkt ) ;
        obj = null ;

        if ( _epsg > 0 )
          obj = ByEPSG( _epsg ) ;
        if ( ( obj == null ) && !__Global.IsStringEmpty( wkt ) ) {
          obj = ByWKT( wkt ) ;
          // a transformation of the same name but of other parameters is not reused
          if ( ( obj != null ) &&
               !identical( obj, _method, _ellipsoid, _a, _b, _c, _d, _e, _f, _g, _h, _i, _j )
             )
            obj = null ;
        }

        if ( obj == null ) {
          for ( i = 0 ; i <= Count() - 1 ; i++ ) {
            // aliases are not candidates
            if ( base[ i ].MasterEPSG > 0 ) continue ;
            obj = base[ i ] as DRAROVEL_CSTransformAbstract ;
            if ( ( obj != null ) &&
                 identical( obj, _method, _ellipsoid, _a, _b, _c, _d, _e, _f, _g, _h, _i, _j )
               )
              break ;
            obj = null ;
          }
        }

        if ( obj == null ) {
          if ( __Global.IsStringEmpty( wkt ) )
            wkt = "Unknown" ;
          obj = Add( -1, wkt, _method, _ellipsoid, _number, _area,
                     _a, _b, _c, _d, _e, _f, _g, _h, _i, _j ) ;
        }

        if ( ( obj != null ) && ( obj.MasterEPSG != 0 ) )
          obj = ByEPSG( obj.MasterEPSG ) ;

        return obj ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Retrieve a transformation by EPSG code.
    /// </summary>
    /// <param name="_epsg">EPSG code</param>
    /// <returns>
    ///   transformation or null
    /// </returns>
    public virtual DRAROVEL_CSTransformAbstract ByEPSG( int _epsg )
    {
      LockThread() ;
      try {
        return base.ByEPSG( _epsg ) as DRAROVEL_CSTransformAbstract ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Retrieve a transformation by WKT.
    /// </summary>
    /// <param name="_wkt">WKT name</param>
    /// <returns>
    ///   transformation or null
    /// </returns>
    public virtual DRAROVEL_CSTransformAbstract ByWKT( String _wkt )
    {
      LockThread() ;
      try {
        return base.ByWKT( _wkt ) as DRAROVEL_CSTransformAbstract ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <inheritdoc/>
    ///<remarks>
    ///   Previous list is cleared during this process.
    ///</remarks>
    public override void Init()
    {
      LockThread() ;
      try {
        Clear() ;
        __Global.Init_CSTranformList( this ) ;
        __Global.Init_CSTranformListEx( this ) ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Transformation at given index.
    /// </summary>
    [IndexerName("Transform")]
    public new DRAROVEL_CSTransformAbstract this[ int _idx ]
    {
      get {
        return getTransform( _idx ) ;
      }
    }

    #endregion public
  }

  #endregion DRAROVEL_CSTransformList
}
