/*
 * Three spherical pseudocylindrical projections, each derived from DRAROVEL_CSProjAbstract, with a
 * nested singleton MetaClass that builds new instances from an EPSG code and WKT. Each constructor
 * sets the subtype, the accepted parameters and the sphere-only and revertibility flags, then
 * calls datumChanged, which in two classes also sets a validity range. Project3D_Ref gets
 * longitude and latitude from projectPre, computes planar x and y, and hands them to projectPost;
 * the inverse goes through unprojectPre and unprojectPost. The third class projects no coordinates
 * itself: it hands each point to an embedded sinusoidal or Mollweide instance that shares its
 * datum and is freed in doDestroy.
 */
namespace LorlaRel.NDK
{
    using System;

    using LorlaRel.NDK;
    using LorlaRel.RTL;

    /// <summary>
    ///   Nell Hammer projection.
    /// </summary>
    public class DRAROVEL_CSProjNellHammer : DRAROVEL_CSProjAbstract
    {

        /// <inheritdoc/>
        protected internal override void datumChanged(
          )
        {
            base.datumChanged(
                    );

            // Sets the validity window around the central meridian, with 179.99° and 69.99°
            // converted to radians; it runs after base.datumChanged so the base handling comes
            // first.
            setValidity( FParameters.CentralMeridian,
                          Math.PI / 180 * 179.99,
                          0,
                          Math.PI / 180 * 69.99
                        );
        }

      /// <summary>
      ///   Default constructor.
      /// </summary>
      /// <param name="_epsg">
      ///   EPSG code number
      /// </param>
      /// <param name="_wkt">
      ///   Definition as WKT
      /// </param>
      public DRAROVEL_CSProjNellHammer( int    _epsg,
                                   string _wkt
                                  )
                        : base( _epsg,
                                _wkt
                              )
      {
        FSubtype              = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
        // Only the central meridian and false offsets are accepted as parameters; no latitude of
        // origin is used.
        FParametersSet        = DRAROVEL_CSProjParameter.gppCentralMeridian
                              | DRAROVEL_CSProjParameter.gppFalseEasting
                              | DRAROVEL_CSProjParameter.gppFalseNorthing
                              ;
        FIsRevertible         = true  ;
        FIsEllipsoid          = false ;
        FIsSpheroid           = true  ;
        FDescription          = ""    ;
        // Must run last, after the flags above are set, because datumChanged reads FParameters to
        // set the validity window.
        datumChanged() ;
      }

      /// <inheritdoc/>
      public override DRAROVEL_CSProjAbstract CreateCopy(
                                                    )
      {
        // The copy is rebuilt only from EPSG and WKT, so the constructor derives all of its state
        // again rather than copying fields.
        return new DRAROVEL_CSProjNellHammer( this.EPSG,
                                           this.WKT
                                         ) ;
      }

      /// <inheritdoc/>
      public override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
      {
        double  l = 0 ;
        double  f = 0 ;

        // projectPre takes the point by value and returns longitude l and latitude f in radians
        // through the ref arguments.
        projectPre( _coords, ref l, ref f ) ;

        // x = l(1 + cos f)/2 and y = 2(f − tan(f/2)); for f = 0 this gives x = l, y = 0, and for f
        // = π/2 it gives x = l/2, y = 2(π/2 − 1) ≈ 1.1416.
        double  x = 0.5 * l * ( 1 + Math.Cos( f ) );
        double  y = 2 * ( f - Math.Tan( 0.5 * f ) );

        projectPost( ref _coords, x, y ) ;
      }

      /// <inheritdoc/>
      public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
      {
        int     i ;
        double  l ;
        double  f ;
        double  p ;
        double  c ;
        double  v ;

        // Newton steps stop once a correction is smaller than this, in radians.
        const double TOL    = 1e-7 ;
        const double HALFPI = Math.PI / 2 ;

        {
          {

            double lam = 0 ;
            double phi = 0 ;

            unprojectPre( _coords, ref lam, ref phi ) ;

            // Newton iteration solving v − tan(v/2) = phi/2 for the latitude v, starting at the
            // equator.
            v = 0 ;
            c = 0.5 * phi ;
            // With i = 9 and the test --i >= 0, the loop runs at most ten steps; i only falls
            // below 0 on exit if the tenth step also missed TOL.
            i = 9;
            do
            {
              p = Math.Cos( 0.5 * v ) ;
              // The denominator is the derivative of v − tan(v/2), which is 1 − 0.5/cos²(v/2); for
              // phi = 0 the first step is 0/0.5 = 0, so the loop breaks at once with v = 0.
              f = ( v - Math.Tan( 0.5 * v) - c) / ( 1 - ( 0.5 / ( p * p ) ) ) ;
              v -= f ;
              if( Math.Abs( f ) < TOL )
                break ;
            }
            while( --i >= 0 ) ;
            // Reached only when no step went below TOL; latitude is then clamped to the pole on
            // v's side, and 2·lam equals 2·lam/(1 + cos v) at that pole.
            if( i < 0 )
            {
              if( v < 0 ) v = -HALFPI ; else v = HALFPI ;
              l = 2 * lam ;
            }
            else
              l = (2 * lam ) / ( 1 + Math.Cos( v ) ) ;

            // unprojectPost turns the recovered longitude l and latitude v into the output point.
            unprojectPost( ref _coords, l, v );
          }
        }
      }

      /// <inheritdoc/>
      public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
      {
        // Returns the shared static instance, so every object of this class reports the same
        // metadata object.
        return DRAROVEL_CSProjNellHammer.MetaClass.fInstance;
      }

      /// <summary>
      ///   Metadata class of the concrete projection.
      /// </summary>
      public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
      {
        /// <summary>
        ///   Will be only initialized when needed
        /// </summary>
        internal static readonly MetaClass fInstance = new MetaClass() ;

        /// <summary>
        ///   Public constructor.
        /// </summary>
        public MetaClass ()
        {}

        /// <summary>
        ///   Access to globally configured instance registered within factory.
        /// </summary>
        public static MetaClass Instance
        {
          get { return fInstance ; }
        }

        /// <inheritdoc/>
        public override Type ActualType
        {
          get { return typeof( DRAROVEL_CSProjNellHammer ) ; }
        }

        /// <inheritdoc/>
        public override object @new( int    _epsg,
                                     string _wkt
                                   )
        {

          // Factory entry used through the metadata object; each call builds a new projection that
          // runs the full constructor, including datumChanged.
          return new DRAROVEL_CSProjNellHammer( _epsg,
                                             _wkt
                                            ) ;
        }

      }

    }

    /// <summary>
    ///   Nicolosi Globular projection.
    /// </summary>
    public class DRAROVEL_CSProjNicolosiGlobular : DRAROVEL_CSProjAbstract
    {

        /// <inheritdoc/>
        protected internal override void datumChanged(
          )
        {
          // Only the base handling runs here; unlike the other two classes, no validity window is
          // set.
          base.datumChanged(
                  );
        }

      /// <summary>
      ///   Default constructor.
      /// </summary>
      /// <param name="_epsg">
      ///   EPSG code number
      /// </param>
      /// <param name="_wkt">
      ///   Definition as WKT
      /// </param>
      public DRAROVEL_CSProjNicolosiGlobular( int    _epsg,
                                   string _wkt
                                  )
                        : base( _epsg,
                                _wkt
                              )
      {
        FSubtype              = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
        FParametersSet        = DRAROVEL_CSProjParameter.gppCentralMeridian
                              | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
                              | DRAROVEL_CSProjParameter.gppFalseEasting
                              | DRAROVEL_CSProjParameter.gppFalseNorthing
                              ;
        // Marked as not revertible; the class defines only the forward transform.
        FIsRevertible         = false ;
        FIsEllipsoid          = false ;
        FIsSpheroid           = true  ;
        FDescription          = ""    ;

        datumChanged() ;
      }

      /// <inheritdoc/>
      public override DRAROVEL_CSProjAbstract CreateCopy(
                                                    )
      {
        return new DRAROVEL_CSProjNicolosiGlobular( this.EPSG,
                                           this.WKT
                                         ) ;
      }

      /// <inheritdoc/>
      public override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
      {
        double  lam = 0 ;
        double  phi = 0 ;

        const double EPS    = 1e-10 ;
        const double HALFPI = Math.PI / 2 ;

        projectPre( _coords, ref lam, ref phi ) ;

        double  x,
                y ;

        // The special cases are tested first because the general formula divides by lam, by
        // sin(phi) − 2phi/π, which is zero at phi = 0 and ±π/2, and by d2, which is zero when
        // |lam| = π/2.
        if( Math.Abs( lam ) < EPS )
        {
          // On the central meridian x is 0 and y equals the latitude.
          x = 0  ;
          y = phi ;
        }
        else
        if( Math.Abs( phi ) < EPS )
        {
          // On the equator y is 0 and x equals the longitude.
          x = lam ;
          y = 0   ;
        }
        else
        if( Math.Abs( Math.Abs( lam ) - HALFPI ) < EPS )
        {
          // At longitude ±90° the point lies on the bounding meridian: x = lam·cos phi and y =
          // (π/2)·sin phi.
          x = lam * Math.Cos( phi ) ;
          y = HALFPI * Math.Sin( phi ) ;
        }
        else
        if( Math.Abs( Math.Abs( phi ) - HALFPI ) < EPS )
        {
          // At either pole the point sits on the central axis at y = ±π/2.
          x = 0   ;
          y = phi ;
        }
        else
        {
          double  a ;
          double  b ;

          double  c ;
          double  d2 ;

          double  sp ;

          double  m ;
          double  n ;
          double  sx ;
          double  sy ;

          // For lam = π/4 this gives a = 2 − 0.5 = 1.5; a falls to zero as |lam| nears π/2, a case
          // the third branch has already caught.
          a  = HALFPI / lam - lam / HALFPI ;
          b  = phi / HALFPI;
          sp = Math.Sin( phi ) ;
          // c is finite here because for 0 < |phi| < π/2, sin phi differs from 2phi/π.
          c  = ( 1 - b * b ) / ( sp - b ) ;
          d2 = ( a / c ) * ( a / c ) ;
          m  = ( a * sp / c - 0.5 * a ) / ( 1 + d2 ) ;
          n  = ( sp / d2 + 0.5 * c ) / ( 1 + 1 / d2 ) ;
          sx = Math.Cos( phi ) ;
          sx = Math.Sqrt( m * m + sx * sx / ( 1 + d2) ) ;
          // Of the two roots, the one with lam's sign is taken so that x falls on the same side as
          // the longitude.
          if( lam < 0 )
                sx  = - sx;
          m = ( HALFPI ) * ( m + sx )  ;
          sy = ( sp * sp ) / d2 ;
          sy = Math.Sqrt( n * n - (sy + c * sp  - 1 ) / ( 1 + 1 / d2 ) )  ;
          // The root for y is negated in the northern hemisphere, which sets which of the two
          // roots of this quadratic is used.
          if( phi >= 0 )
                sy  = - sy ;
          n = ( HALFPI ) * ( n + sy );
          x = m;
          y = n;
        }
        {
          // All five branches end with the same projectPost call, which applies the shared
          // handling to the planar x and y.
          projectPost( ref _coords, x, y ) ;
        }
      }

      /// <inheritdoc/>
      public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
      {
        return DRAROVEL_CSProjNicolosiGlobular.MetaClass.fInstance;
      }

      /// <summary>
      ///   Metadata class of the concrete projection.
      /// </summary>
      public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
      {
        /// <summary>
        ///   Will be only initialized when needed
        /// </summary>
        internal static readonly MetaClass fInstance = new MetaClass() ;

        /// <summary>
        ///   Public constructor.
        /// </summary>
        public MetaClass ()
        {}

        /// <summary>
        ///   Access to globally configured instance registered within factory.
        /// </summary>
        public static MetaClass Instance
        {
          get { return fInstance ; }
        }

        /// <inheritdoc/>
        public override Type ActualType
        {
          get { return typeof( DRAROVEL_CSProjNicolosiGlobular ) ; }
        }

        /// <inheritdoc/>
        public override object @new( int    _epsg,
                                     string _wkt
                                   )
        {

          return new DRAROVEL_CSProjNicolosiGlobular( _epsg,
                                             _wkt
                                            ) ;
        }

      }

    }

    /// <summary>
    ///   Goode Homolosine projection.
    /// </summary>
    public class DRAROVEL_CSProjGoodeHomolosine : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        ///  Part of projecion.
        /// </summary>
        protected DRAROVEL_CSProjSinusoidal Q_sinu ;
        /// <summary>
        ///  Part of projecion.
        /// </summary>
        protected DRAROVEL_CSProjMollweide Q_moll ;

        /// <inheritdoc/>
        protected internal override void datumChanged(
          )
        {
          base.datumChanged(
                  );

          // The two embedded projections take this projection's datum here, so they must exist
          // before the first datumChanged call.
          Q_sinu.Datum = Datum ;
          Q_moll.Datum = Datum ;

          setValidity( FParameters.CentralMeridian,
                       Math.PI / 180 * 179.99,
                       0,
                       Math.PI / 180 * 89.99
                        ) ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
          // FreeObject takes an object by ref, so each field is routed through a local and cast
          // back; as leaves the field null if the local no longer holds that type.
          object obj = Q_sinu ;
          __Global.FreeObject( ref obj ) ;
          Q_sinu = obj as DRAROVEL_CSProjSinusoidal ;
          obj = Q_moll ;
          __Global.FreeObject( ref obj ) ;
          Q_moll = obj as DRAROVEL_CSProjMollweide ;

          // The base cleanup runs after both embedded projections are released.
          base.doDestroy();
        }

      /// <summary>
      ///   Default constructor.
      /// </summary>
      /// <param name="_epsg">
      ///   EPSG code number
      /// </param>
      /// <param name="_wkt">
      ///   Definition as WKT
      /// </param>
      public DRAROVEL_CSProjGoodeHomolosine( int    _epsg,
                                   string _wkt
                                  )
                        : base( _epsg,
                                _wkt
                              )
      {
        FSubtype              = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
        FParametersSet        = DRAROVEL_CSProjParameter.gppCentralMeridian
                              | DRAROVEL_CSProjParameter.gppFalseEasting
                              | DRAROVEL_CSProjParameter.gppFalseNorthing
                              ;
        FIsRevertible         = true ;
        FIsEllipsoid          = false ;
        FIsSpheroid           = true ;
        FDescription          = "" ;
        {
          // Embedded helpers are built with EPSG 0 and empty WKT; they get their datum from this
          // object only through datumChanged.
          Q_sinu = new DRAROVEL_CSProjSinusoidal( 0, "" ) ;
          Q_moll = new DRAROVEL_CSProjMollweide( 0, "" ) ;
        }

        // Must follow the creation of Q_sinu and Q_moll, since datumChanged sets their Datum and
        // would fail on null fields.
        datumChanged() ;
      }

      /// <inheritdoc/>
      public override DRAROVEL_CSProjAbstract CreateCopy(
                                                    )
      {
        return new DRAROVEL_CSProjGoodeHomolosine( this.EPSG,
                                           this.WKT
                                         ) ;
      }

      /// <inheritdoc/>
      public override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
      {
        double l = 0 ;
        double f = 0 ;

        // Only f is used afterwards, to choose the direction of the Mollweide offset; the band
        // test below reads the unchanged input Y.
        projectPre( _coords, ref l, ref f ) ;

        // Inside this band of |Y| the sinusoidal projection is used, and outside it the Mollweide
        // projection; each helper does its own pre and post steps on the point.
        if( Math.Abs( _coords.Y ) <= 0.7109307819790236 )
        {
          Q_sinu.Project3D_Ref( ref _coords ) ;
        }
        else
        {
          Q_moll.Project3D_Ref( ref _coords ) ;
          // The Mollweide result is moved 0.0528 toward the equator, down in the north and up in
          // the south.
          if( f > 0 )
            _coords.Y = _coords.Y - 0.0528 ;
          else
            _coords.Y = _coords.Y + 0.0528 ;
        }
      }

      /// <inheritdoc/>
      public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
      {
        // The inverse tests the projected Y against the same threshold to pick the helper.
        if( Math.Abs( _coords.Y ) <= 0.7109307819790236 )
        {
          Q_sinu.Unproject3D_Ref( ref _coords ) ;
        }
        else
        {
          // The 0.0528 shift added in the forward step is undone before the Mollweide inverse
          // runs, moving Y away from the equator again.
          if( _coords.Y >= 0  )
            _coords.Y = _coords.Y + 0.0528 ;
          else
            _coords.Y = _coords.Y - 0.0528 ;
          Q_moll.Unproject3D_Ref( ref _coords ) ;
        }
      }

      /// <inheritdoc/>
      public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
      {
        // Returns the static metadata instance, shared by every Goode Homolosine object.
        return DRAROVEL_CSProjGoodeHomolosine.MetaClass.fInstance;
      }

      /// <summary>
      ///   Metadata class of the concrete projection.
      /// </summary>
      public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
      {
        /// <summary>
        ///   Will be only initialized when needed
        /// </summary>
        internal static readonly MetaClass fInstance = new MetaClass() ;

        /// <summary>
        ///   Public constructor.
        /// </summary>
        public MetaClass ()
        {}

        /// <summary>
        ///   Access to globally configured instance registered within factory.
        /// </summary>
        public static MetaClass Instance
        {
          get { return fInstance ; }
        }

        /// <inheritdoc/>
        public override Type ActualType
        {
          get { return typeof( DRAROVEL_CSProjGoodeHomolosine ) ; }
        }

        /// <inheritdoc/>
        public override object @new( int    _epsg,
                                     string _wkt
                                   )
        {

          // Each factory call builds a new object with its own embedded sinusoidal and Mollweide
          // helpers.
          return new DRAROVEL_CSProjGoodeHomolosine( _epsg,
                                             _wkt
                                            ) ;
        }

      }


    }
}
