namespace LorlaRel.NDK
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using System.Windows.Controls;
  using System.Data.Common;
  #region DRAROVEL_CSDatumList
  
  /// <summary>
  ///   List of available datums.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_CSDatumList : DRAROVEL_CSAbstractList
  {
    #region overloads
     /// <summary>
     /// The lock is held only while the entry is read. The returned datum itself is used outside
     /// the lock.
     /// </summary>
     protected DRAROVEL_CSDatum getDatum ( int       _idx )
     {
       LockThread() ;
       try {

       return base[ _idx ] as DRAROVEL_CSDatum ;
       }
       finally {
         UnlockThread() ;
       }
     }
     /// <summary>
     ///   Creates and adds a new coordinate system Datum to the list.
     /// </summary>
     /// <param name="_epsg">
     ///   authority provided EPSG code of datum
     /// </param>
     /// <param name="_wkt">
     ///   well-known string of datum
     /// </param>
     /// <param name="_ellipsoid">
     ///   ellipsoid EPSG or negative geographic code
     /// </param>
     /// <param name="_transform">
     ///    transform EPSG code or negative transform number
     ///    (internal table entry); 0 (left out) for a datum without transformation
     /// </param>
     /// <returns>
     ///   coordinate system Datum
     /// </returns>
    public virtual  DRAROVEL_CSDatum Add              ( int       _epsg       ,
                                                    String    _wkt        ,
                                                    int       _ellipsoid  ,
                                                    int       _transform = 0
                                                  )
    {
      LockThread() ;
      try {

      DRAROVEL_CSDatum darr ;

      darr = null ;

      // The text goes through uniqueWkt with the EPSG before construction, so that the entry can
      // be found separately by ByWKT.
      darr = new DRAROVEL_CSDatum( _epsg, uniqueWkt(_epsg, _wkt ), _ellipsoid, _transform );
      base.Add( darr ) ;

      return darr ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Fix coordinate system Datum.
    ///   It can be used for situation when we have conflict with EPSG ID.
    /// </summary>
    /// <param name="_epsg">
    ///   authority provided EPSG code of datum; if negative then no EPSG is set
    /// </param>
    /// <param name="_wkt">
    ///   well-known string of datum
    /// </param>
    /// <param name="_ellipsoid">
    ///   ellipsoid EPSG or negative geographic code
    /// </param>
    /// <param name="_transform">
    ///    transform EPSG code or negative transform number
    ///    (internal table entry); 0 if not applied
    /// </param>
    /// <returns>
    ///   coordinate system Datum; null if not applied
    /// </returns>
    public virtual  DRAROVEL_CSDatum Fix              ( int       _epsg       ,
                                                    String    _wkt        ,
                                                    int       _ellipsoid  ,
                                                    int       _transform
                                                  )
    {
      LockThread() ;
      try {

      DRAROVEL_CSDatum darr ;

      // A temporary datum is built only to hand to base.Fix. It is always freed afterwards, so the
      // returned object must be one held by the list, not this temporary.
      darr  = new DRAROVEL_CSDatum( _epsg, uniqueWkt(_epsg, _wkt ), _ellipsoid, _transform );
      try {
        return base.Fix( darr ) as DRAROVEL_CSDatum ;
      }
      finally {
        Object darr1 = darr ; __Global.FreeObject( ref darr1 ) ; darr = (DRAROVEL_CSDatum)darr1 ;
      }
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Prepare coordinate system Datum based on given parameters.
    /// <para>
    ///   This is the recommended way of retrieving projections.<br />
    ///   EPSG takes precedence.
    /// </para>
    /// </summary>
    /// <param name="_epsg">
    ///   authority provided EPSG code of datum; if 0 then not used
    /// </param>
    /// <param name="_wkt">
    ///   well-known text from which the datum is to be obtained;
    ///   WKT takes precedence ver. EPSG
    /// </param>
    /// <param name="_ellipsoid">
    ///   ellipsoid EPSG or negative geographic code
    /// </param>
    /// <param name="_transform">
    ///    transform EPSG code or negative transform number
    ///    (internal table entry); 0 if not applied
    /// </param>
    /// <returns>
    ///   coordinate system Datum; null if not applied
    /// </returns>
    public virtual  DRAROVEL_CSDatum Prepare            ( int       _epsg       ,
                                                      String    _wkt        ,
                                                      int       _ellipsoid  ,
                                                      int       _transform
                                                    )
    {
      LockThread() ;
      try {

      int i ;
      String wkt ;
      bool ok ;
      DRAROVEL_CSDatum obj ;

      ok = true ;

      // The canonical text is used for all lookups. The emptiness test below uses the raw _wkt.
      wkt = __Global.CanonicalWKT( _wkt ) ;
      obj = null ;

      // Only a positive code is looked up. With 0 or a negative code, the text or the ellipsoid
      // must supply the datum.
      if ( _epsg > 0 )
        obj = ByEPSG( _epsg ) ;
      if ( !__Global.IsStringEmpty( _wkt ) ) {
        if ( obj == null )
          obj = ByWKT( wkt ) ;
        if ( obj == null ) {
          // The text starts with GEOGCS: the lookup is retried without its GEOGCS[ prefix. Any
          // other text is retried with a GEOGCS[ prefix, so both forms can match a stored
          // definition. At most 8192 characters are copied.
          if ( LorlaRel.RTL.__Global.Pos( "GEOGCS", LorlaRel.RTL.__Global.UpperCase( wkt ) ) == __Global.StringFirst() )
            obj = ByWKT( LorlaRel.RTL.__Global.Copy( wkt, __Global.StringFirst() + 7, 8192 ) ) ;
          else
            obj = ByWKT( "GEOGCS[" + wkt ) ;
        }
      }

      // With no match so far and no positive transform, fall back to the datum derived from the
      // ellipsoid. Ellipsoid 7030 maps to datum 6326. Any other ellipsoid maps to its code minus
      // 1000, so 7004 gives 6004.
      if ( obj == null && _transform <= 0 ) {
        if ( _ellipsoid == 7030 )
          obj = ByEPSG( 6326 ) ;
        else
          obj = ByEPSG( _ellipsoid - 1000 ) ;
      }

      // A candidate whose ellipsoid and transform agree is final, and the searches below are
      // skipped.
      if ( obj != null )
        if ( checkDatum( obj, _ellipsoid, _transform ) == true )
          ok = false ;

      if ( ok ) {
        obj = null ;
        // The scan starts at index 1, so the entry at index 0 is never a candidate here. A
        // candidate's WKT must contain the requested text, or the requested text must contain its
        // WKT.
        for ( i = 1 ; i <= Count() - 1 ; i++ ) {
          obj = get( i ) ;
          if ( obj == null                                ) continue ;
          if ( LorlaRel.RTL.__Global.Pos( wkt    , obj.WKT     ) != __Global.StringFirst() &&
               LorlaRel.RTL.__Global.Pos( obj.WKT, wkt     ) != __Global.StringFirst()
             )
          {
            obj = null ;
            continue ;
          }

          if ( checkDatum( obj, _ellipsoid, _transform ) ) break ;
          obj = null ;
        }

        // Second pass: when the text does not match, the ellipsoid and transform alone decide.
        // This pass is skipped when _transform is negative.
        if ( ( obj == null ) && ( _transform >= 0 ) ) {
          for ( i = 1 ; i <= Count() - 1 ; i++ ) {
            obj = get( i ) ;
            if ( obj == null ) continue ;
            if ( checkDatum( obj, _ellipsoid, _transform ) ) break ;
            obj = null ;
          }
        }

        // Nothing matched, so a new datum is added with EPSG -1, or with the empty-text
        // placeholder when no text was given.
        if ( obj == null ) {
          obj = ByEPSG( _epsg ) ;
          if ( obj == null )
            obj = checkWKT( ref wkt, _ellipsoid, _transform ) ;
        }
      }

      // An alias is always resolved to its master before returning. Callers therefore never
      // receive an entry whose MasterEPSG is set.
      if ( ( obj != null ) && ( obj.MasterEPSG != 0 ) )
        obj = ByEPSG( obj.MasterEPSG ) ;

      return obj ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Prepare transformation based on given parameters.
    /// </summary>
    /// <param name="_epsg">
    ///   authority provided EPSG code of datum; if 0 then not used
    /// </param>
    /// <param name="_wkt">
    ///   well-known text from which the datum is to be obtained;
    ///   WKT takes precedence ver. EPSG
    /// </param>
    /// <param name="_ellipsoid">
    ///   ellipsoid EPSG or negative geographic code
    /// </param>
    /// <param name="_method">
    ///   method How to do a transformation
    /// </param>
    /// <param name="_area">
    ///   specify area where transformation can be applied
    /// </param>
    /// <param name="_a">
    ///   Translate X one of the parameters in DST projection
    /// </param>
    /// <param name="_b">
    ///   Translate Y one of the parameters in DST projection
    /// </param>
    /// <param name="_c">
    ///   Translate Z one of the parameters in DST projection
    /// </param>
    /// <param name="_d">
    ///   Rotation around X one of the parameters in DST projection
    /// </param>
    /// <param name="_e">
    ///   Rotation around Y one of the parameters in DST projection
    /// </param>
    /// <param name="_f">
    ///   Rotation around Z one of the parameters in DST projection
    /// </param>
    /// <param name="_g">
    ///   Scale one of the parameters in DST projection
    /// </param>
    /// <param name="_h">
    ///   Translate rate of dX one of the parameters in DST projection
    /// </param>
    /// <param name="_i">
    ///   Translate rate of dY one of the parameters in DST projection
    /// </param>
    /// <param name="_j">
    ///   Translate rate of dZ one of the parameters in DST projection
    /// </param>
    /// <returns>
    ///   coordinate system Datum; null if not applied
    /// </returns>
    public virtual  DRAROVEL_CSDatum PrepareEx        ( int       _epsg       ,
                                                    String    _wkt        ,
                                                    int       _ellipsoid  ,
                                                    int       _method     ,
                                                    int       _area       ,
                                                    Double    _a          ,
                                                    Double    _b          ,
                                                    Double    _c          ,
                                                    Double    _d          ,
                                                    Double    _e          ,
                                                    Double    _f          ,
                                                    Double    _g          ,
                                                    Double    _h          ,
                                                    Double    _i          ,
                                                    Double    _j
                                                  )
    {
      LockThread() ;
      try {

      int i ;
      String wkt ;
      DRAROVEL_CSTransformAbstract transform ;
      bool ok ;
      DRAROVEL_CSDatum obj ;

      ok = true ;

      wkt = __Global.CanonicalWKT( _wkt ) ;
      obj = null ;

      if ( _epsg > 0 )
        obj = ByEPSG( _epsg ) ;

      if ( !__Global.IsStringEmpty( _wkt ) ) {
        if ( obj == null )
          obj = ByWKT( wkt ) ;
        if ( obj == null ) {
          if ( LorlaRel.RTL.__Global.Pos( "GEOGCS", LorlaRel.RTL.__Global.UpperCase( wkt ) ) == __Global.StringFirst() )
            obj = ByWKT( LorlaRel.RTL.__Global.Copy( wkt, __Global.StringFirst() + 7, 8192 ) ) ;
          else
            obj = ByWKT( "GEOGCS[" + wkt ) ;
        }
      }

      // Datums found by code or text are kept only if their transform agrees with the requested
      // parameters.
      if ( ( obj != null ) && !checkTransformation(
                                obj.FTransform, _a, _b, _c, _d, _e,
                                 _f, _g, _h, _i, _j, _method, _ellipsoid
                                )
         )
        obj = null ;

      if ( obj == null ) {
        if ( _ellipsoid == 7030 )
          obj = ByEPSG( 6326 ) ;
        else
          obj = ByEPSG( _ellipsoid - 1000 ) ;
      }

      if ( obj != null )
        if ( checkTransformation(
              obj.FTransform, _a, _b, _c, _d, _e, _f,
              _g, _h, _i, _j, _method, _ellipsoid
             ) == true
           )
          ok = false ;

      if ( ok ) {
        for ( i = 1 ; i <= Count() - 1 ; i++ ) {
          obj = get( i ) ;
          if ( obj == null )
            continue ;
          // Entries without a transform are skipped here. In checkTransformation a null transform
          // would match any all-zero request.
          if ( ( obj.FTransform != null ) &&
               checkTransformation( obj.FTransform, _a, _b, _c, _d, _e, _f,
                                     _g, _h, _i, _j, _method, _ellipsoid
                                   )
             )
            break ;
          obj = null ;
        }

        if ( obj == null )
          obj = ByEPSG( _epsg ) ;

        if ( obj == null ) {
          transform = null ;
          // When no datum matches, the global transform list is searched. A matching transform
          // leads to the datum that uses it.
          for ( i = 0 ; i <= __Global.CSTransformList().Count() - 1 ; i++ ) {
            transform = __Global.CSTransformList()[ i ] ;
            if ( checkTransformation( transform, _a, _b, _c, _d, _e, _f,
                                       _g, _h, _i, _j, _method, _ellipsoid
                                     )
               )
            {
              obj = ByTransformEPSG( transform.EPSG ) ;
              break ;
            }
            transform = null ;
          }

          if ( obj == null ) {
            // Prepare needs non-empty text to create an entry, so a placeholder definition is
            // used.
            if ( __Global.IsStringEmpty( wkt ) )
              wkt = "GEOGCS[Unknown]" ;
            // A new transform is created only when no listed transform matched. The call passes
            // the raw _wkt rather than the canonical form.
            if ( transform == null )
              transform = __Global.CSTransformList().Prepare( -1, _wkt,
                                                               _method, _ellipsoid,
                                                               1, _area, _a, _b, _c,
                                                               _d, _e, _f, _g, _h,
                                                               _i, _j
                                                             ) ;
            // The datum is built through Prepare with EPSG -1. With no transform, 0 is passed,
            // which requires a datum without a transform.
            if ( transform != null )
              obj = Prepare( -1, wkt, _ellipsoid,
                             transform.EPSG
                           ) ;
            else
              obj = Prepare( -1, wkt, _ellipsoid,
                             0
                           ) ;
          }
        }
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
    ///   Retrieve transversal CS Datum of EPSG type.
    /// </summary>
    /// <param name="_epsg">
    ///   EPSG code
    /// </param>
    /// <returns>
    ///   reference to DRAROVEL_CSDatum or null if out of scope
    /// </returns>
    public virtual  DRAROVEL_CSDatum ByEPSG           ( int       _epsg
                                                  )
    {
      LockThread() ;
      try {

      return base.ByEPSG( _epsg ) as DRAROVEL_CSDatum ;
      }
      finally {
        UnlockThread() ;
      }
    }

    /// <summary>
    ///   Retrieve transversal CS Datum of WKT type.
    /// </summary>
    /// <param name="_wkt">
    ///   WKT code
    /// </param>
    /// <returns>
    ///   reference to DRAROVEL_CSDatum or null if out of scope
    /// </returns>
    public virtual  DRAROVEL_CSDatum ByWKT            ( String    _wkt
                                                  )
    {
      LockThread() ;
      try {

      return base.ByWKT( _wkt ) as DRAROVEL_CSDatum ;
      }
      finally {
        UnlockThread() ;
      }
    }
    /// <inheritdoc/>
    ///<remarks>
    ///   Previous list is cleared during this process.
    ///</remarks>
    public override void Init  (
    )
    {
      LockThread() ;
      try {

      // The list is emptied before the three loaders run, so calling Init again does not duplicate
      // entries. The loaders run in a fixed order.
      Clear() ;
      __Global.Init_CSDatumList( this ) ;
      __Global.Init_CSDatumList3( this ) ;
      __Global.Init_CSDatumListEx( this );
      }
      finally {
        UnlockThread() ;
      }
    }
    /// <summary>
    ///   Get datum
    /// </summary>
    /// <param name="_idx">
    ///   index
    /// </param>
    /// <returns>
    ///   DRAROVEL_CSDatum object
    /// </returns>
    #endregion overloads
    #region Properties
    [IndexerName("Datum")]
    public DRAROVEL_CSDatum this[ int _idx ]
    {
      get {
             return getDatum ( _idx ) ;
      }
    }
    #endregion Properties
    #region private
     private  bool checkDatum      ( DRAROVEL_CSDatum   dat       ,
                                     int            ellipsoid ,
                                     int            tranf
                                   )
     {
       bool res ;

       // A datum qualifies only if its ellipsoid is not an alias (its MasterEPSG is 0) and its
       // ellipsoid code equals the requested one.
       res = dat.Ellipsoid != null && dat.Ellipsoid.MasterEPSG == 0 && dat.Ellipsoid.EPSG == ellipsoid ;

       // A negative tranf skips the transform test, so only the ellipsoid decides. A value of 0
       // requires that the datum has no transform. A positive value requires a transform with that
       // EPSG whose Number is 1.
       if ( tranf >= 0 )
         if ( dat.FTransform != null )
           res = res && ( dat.FTransform.EPSG == tranf ) && ( dat.FTransform.Number == 1 ) ;
         else
           res = res && ( tranf == 0 ) ;

       return res ;
     }
     /// <summary>
     /// Compares a transform with requested shift parameters. Pairs of methods that are not listed,
     /// and a differing method, always give false.
     /// </summary>
     private  bool checkTransformation( DRAROVEL_CSTransformAbstract     tf,
                                         double a, double b, double c, double d, double e,
                                         double f, double g, double h, double i, double j,
                                         int    method, int    ellipsoid
                                       )
     {
       bool res ;

       res = false ;
       if ( tf == null )
       {
         // Without a transform, a datum matches only a request whose ten parameters are all
         // effectively zero. Method and ellipsoid are ignored in this case.
         res = (   Math.Abs( 0 -       a ) < 0.0001 )
               &&
               (   Math.Abs( 0 -       b ) < 0.0001 )
               &&
               (   Math.Abs( 0 -       c ) < 0.0001 )
               &&
               (   Math.Abs( 0 -       d ) < 0.0000000001 )
               &&
               (   Math.Abs( 0 -       e ) < 0.0000000001 )
               &&
               (   Math.Abs( 0 -       f ) < 0.0000000001 )
               &&
               (   Math.Abs( 0 -       g ) < 0.0000000001 )
               &&
               (   Math.Abs( 0 -       h ) < 0.0000000001 )
               &&
               (   Math.Abs( 0 -       i ) < 0.0000000001 )
               &&
               (   Math.Abs( 0 -       j ) < 0.0000000001 ) ;
       }
       else
         if ( tf.FMethod == method )
         {
           // Same method: the ellipsoid must be equal. Translations a, b and c must agree within
           // 0.0001, and d through j within 1e-10. For example, a stored FA of 100.00005 still
           // matches a requested 100.0.
           res = (   tf.FEllipsoid == ellipsoid )
                 &&
                 (   Math.Abs( tf.FA - a ) < 0.0001 )
                 &&
                 (   Math.Abs( tf.FB - b ) < 0.0001 )
                 &&
                 (   Math.Abs( tf.FC - c ) < 0.0001 )
                 &&
                 (   Math.Abs( tf.FD - d ) < 0.0000000001 )
                 &&
                 (   Math.Abs( tf.FE - e ) < 0.0000000001 )
                 &&
                 (   Math.Abs( tf.FF - f ) < 0.0000000001 )
                 &&
                 (   Math.Abs( tf.FG - g ) < 0.0000000001 )
                 &&
                 (   Math.Abs( tf.FH - h ) < 0.0000000001 )
                 &&
                 (   Math.Abs( tf.FI - i ) < 0.0000000001 )
                 &&
                 (   Math.Abs( tf.FJ - j ) < 0.0000000001 ) ;
         }
         else
         if ( ( tf.FMethod == 9603 )
              &&
              ( method == 9606 )
            )
         {
           // A 9603 entry has no rotations, so a 9606 request matches it only if its d through j
           // are all effectively zero.
           res = ( tf.FEllipsoid == ellipsoid )
                 &&
                 ( Math.Abs( tf.FA - a ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FB - b ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FC - c ) < 0.0001 )
                 &&
                 ( Math.Abs( 0     - d ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - e ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - f ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - g ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - h ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - i ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - j ) < 0.0000000001 ) ;
         }
         else
         if ( ( tf.FMethod == 9606 )
              &&
              ( method == 9603 )
            )
         {
           // A stored 9606 entry matches a 9603 request only when the entry's own rotations, scale
           // and rates are all effectively zero.
           res = ( tf.FEllipsoid == ellipsoid )
                 &&
                 ( Math.Abs( tf.FA - a ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FB - b ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FC - c ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FD - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FE - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FF - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FG - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FH - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FI - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FJ - 0 ) < 0.0000000001 ) ;
         }
         else
         if ( ( tf.FMethod == 9603 )
              &&
              ( method == 9607 )
            )
         {
           // A 9603 entry holds only translations, so a 9607 request matches it only when every
           // requested rotation, scale and rate is within 1e-10 of zero.
           res = ( tf.FEllipsoid == ellipsoid )
                 &&
                 ( Math.Abs( tf.FA - a ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FB - b ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FC - c ) < 0.0001 )
                 &&
                 ( Math.Abs( 0     - d ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - e ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - f ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - g ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - h ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - i ) < 0.0000000001 )
                 &&
                 ( Math.Abs( 0     - j ) < 0.0000000001 ) ;
         }
         else
         if ( ( tf.FMethod == 9607 )
              &&
              ( method == 9603 )
            )
         {
           // A stored 9607 entry matches a 9603 request only when its seven extra parameters are
           // all within 1e-10 of zero. Translations must agree within 0.0001.
           res = ( tf.FEllipsoid == ellipsoid )
                 &&
                 ( Math.Abs( tf.FA - a ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FB - b ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FC - c ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FD - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FE - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FF - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FG - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FH - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FI - 0 ) < 0.0000000001 )
                 &&
                 ( Math.Abs( tf.FJ - 0 ) < 0.0000000001 ) ;
         }
         else
         if ( ( tf.FMethod == 9607 ) &&
              ( method == 9606 )
            )
         {
           // For this method pair the rotation signs are opposite between the two codes. The
           // requested d, e and f are negated before comparing, so a stored FD of 0.5 matches a
           // requested d of −0.5. Scale and rates are compared without a sign change.
           res = ( tf.FEllipsoid == ellipsoid )
                 &&
                 ( Math.Abs( tf.FA - a ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FB - b ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FC - c ) < 0.0001 )
                 &&
                 ( Math.Abs(  tf.FD - -d ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FE - -e ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FF - -f ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FG - g ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FH - h ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FI - i ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FJ - j ) < 0.0000000001 ) ;
         }
         else
         if ( ( tf.FMethod == 9606 ) &&
              ( method == 9607 )
            )
         {
           // The pair of method codes is reversed here: the list's three rotations are negated
           // before comparing, so a stored rotation of 0.5 matches a requested −0.5. Translations,
           // scale and rates must still agree directly.
           res = ( tf.FEllipsoid == ellipsoid )
                 &&
                 ( Math.Abs( tf.FA - a ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FB - b ) < 0.0001 )
                 &&
                 ( Math.Abs( tf.FC - c ) < 0.0001 )
                 &&
                 ( Math.Abs(  - tf.FD - d ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  - tf.FE - e ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  - tf.FF - f ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FG - g ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FH - h ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FI - i ) < 0.0000000001 )
                 &&
                 ( Math.Abs(  tf.FJ - j ) < 0.0000000001 ) ;
         }
       return res ;
     }

     private DRAROVEL_CSDatum get(int _idx)
     {
       // Alias entries, whose MasterEPSG is above 0, are hidden from the search loops by returning
       // null.
       if( base[ _idx ].MasterEPSG > 0 )
         return null ;
       return base[ _idx ] as DRAROVEL_CSDatum ;
     }

     private DRAROVEL_CSDatum checkWKT(ref String _wkt, int _ellipsoid, int _transform)
     {
       if( __Global.IsStringEmpty( _wkt ) )
         _wkt = "GEOGCS[Unknown]" ;

       return Add( -1, _wkt, _ellipsoid, _transform ) ;
     }

     private DRAROVEL_CSDatum ByTransformEPSG(int _epsg)
     {
       DRAROVEL_CSDatum result = null;
       for (int i = 0; i <= Count() - 1; i++)
       {
         // Alias entries are skipped, so only a master datum is returned. The first datum whose
         // transform has that EPSG wins.
         if (base[i].MasterEPSG != 0)
           continue;

         DRAROVEL_CSDatum datum = base[i] as DRAROVEL_CSDatum;

         if (datum.FTransform != null && datum.FTransform.EPSG == _epsg)
         {
           result = datum;
           break;
         }
       }

       return result;
     }
    #endregion private
  }
  #endregion DRAROVEL_CSDatumList

}
// end of file
