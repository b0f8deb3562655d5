/*
 * Converts between geographic coordinates and stereographic plane coordinates, using ellipsoidal
 * formulas when P_es is nonzero and spherical ones otherwise; two subclasses pin the origin to a
 * pole. datumChanged sorts the origin latitude into one of four modes (north pole, south pole,
 * equatorial, oblique). It also precomputes the scale term Q_akm1 and the conformal sine and
 * cosine of the origin, then sets the validity extent. Project3D_Ref and Unproject3D_Ref only read
 * these fields, so datumChanged must run again whenever parameters change. Each transform takes
 * values from its pre hook, branches first on ellipsoid versus sphere and then on mode, and passes
 * the result to its post hook, setting FError to 100 with a zero result when it rejects a point.
 * Each class pairs with a nested MetaClass singleton whose @new builds an instance from an EPSG
 * number and WKT.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
  #region DRAROVEL_CSProjStereographic
  /// <summary> 
  /// Azimuthal projection class defines a plane that just touches the sphere, at a point called the point of tangency, 
  /// with the map projection coordinate system centered on that point and defines the transportation of points on Earth to that plane.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_CSProjStereographic : DRAROVEL_CSProjAbstract
  {
    // Stereographic
    protected Double  Q_phits     ;
    /// <summary>
    /// Sine and cosine of the origin's conformal latitude on the ellipsoid, or of the origin
    /// latitude itself on the sphere; only the oblique and equatorial branches fill them.
    /// </summary>
    protected Double  Q_sinX1     ;
    protected Double  Q_cosX1     ;
    /// <summary>
    /// Radius scale shared by both directions: forward multiplies by it and inverse divides by it,
    /// so both must see the value from the same datumChanged run.
    /// </summary>
    protected Double  Q_akm1      ;
    /// <summary>
    /// Offset added to y in the ellipsoidal inverse and subtracted in the ellipsoidal polar
    /// forward; the constructor zeroes it, and datumChanged recomputes it only when it is already
    /// nonzero.
    /// </summary>
    protected Double  Q_mf        ;
    /// <summary>
    /// 0 = north pole origin, 1 = south pole origin, 2 = equatorial origin, 3 = oblique origin;
    /// assigned only in datumChanged.
    /// </summary>
    protected Int32   Q_mode      ;

    /// <summary>
    /// Returns tan(pi/4 + v/2) * ((1 - e*sin v)/(1 + e*sin v))^(e/2), where _sp2 is sin v and _p2
    /// is e; 2*atan of the result minus pi/2 gives the conformal latitude. With e = 0 the power
    /// term is 1, so the conformal latitude equals v.
    /// </summary>
    private Double fixedPhi( Double _v,Double _sp2,Double _p2)
    {
      Double _v2;
      _v2 = _sp2  * _p2 ;
      return ( LorlaRel.RTL.__Global.Tan( 0.5 * ( LorlaRel.NDK.DRAROVEL_Math.HALF_PI + _v ) ) *
               LorlaRel.RTL.__Global.Power( ( 1 - _v2 ) / ( 1 + _v2 ), 0.5 * _p2 )
             )
      ;
    }

    /// <summary>
    /// Rebuilds every derived field from FParameters after the base refresh; Project3D_Ref and
    /// Unproject3D_Ref rely on it having run.
    /// </summary>
    protected internal override void datumChanged(
    )
    {
      base.datumChanged() ;

      P_k0   = FParameters.ScaleFactor                  ;
      Q_phits = FParameters.StandardParallel_1 ;

      // The mode comes from the origin latitude with EPS10 tolerance. For example, 90 degrees
      // gives mode 0, -90 gives mode 1, 45 gives mode 3 and 0 gives mode 2.
      var absPhi0 = LorlaRel.RTL.__Global.Abs( P_phi0 ) ;
      if ( LorlaRel.RTL.__Global.Abs( absPhi0 - LorlaRel.NDK.DRAROVEL_Math.HALF_PI ) < EPS10 )
      {
        if ( P_phi0 < 0 )
          Q_mode = 1 ;
        else
          Q_mode = 0 ;
      }
      else if ( absPhi0 > EPS10 )
        Q_mode = 3 ;
      else Q_mode = 2 ;

      // Only the magnitude of the standard parallel is used, so -70 and 70 degrees yield the same
      // scale; the hemisphere comes from the mode alone.
      Q_phits = LorlaRel.RTL.__Global.Abs( Q_phits ) ;

      if ( P_es != 0 )
      {
        switch (Q_mode)
        {
          case 2: case 3:
                    // Conformal latitude of the origin; its sine and cosine become Q_sinX1 and
                    // Q_cosX1 for the oblique formulas.
                    var sinPhi = LorlaRel.RTL.__Global.Sin( P_phi0 ) ;
                    var chi    = 2 * LorlaRel.RTL.__Global.ArcTan(
                                    fixedPhi(
                                              P_phi0,
                                              sinPhi,
                                              P_e
                                            )
                                   ) - LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;
                    sinPhi = sinPhi * P_e ;
                    // Q_akm1 = 2*k0*cos(phi0)/sqrt(1 - e^2*sin^2(phi0)), the true-scale radius at
                    // the origin. At an equatorial origin this reduces to 2*k0.
                    Q_akm1   = 2 *
                               P_k0 *
                               LorlaRel.RTL.__Global.Cos( P_phi0 ) /
                               LorlaRel.RTL.__Global.Sqrt( 1 - sinPhi * sinPhi ) ;
                    Q_sinX1 = LorlaRel.RTL.__Global.Sin( chi ) ;
                    Q_cosX1 = LorlaRel.RTL.__Global.Cos( chi ) ;
                    break ;

          case 0: case 1:
                    var sinPhits = LorlaRel.RTL.__Global.Sin( Q_phits ) ;
                    var cosPhits = LorlaRel.RTL.__Global.Cos( Q_phits ) ;
                    // The guard means Q_mf keeps its value when it is zero, as it is after
                    // construction.
                    if ( Q_mf != 0 )
                    {
                      Q_mf = cosPhits /
                             LorlaRel.RTL.__Global.Sqrt(
                                    1 - P_e * P_e * sinPhits * sinPhits
                             ) ;
                    }
                    // With a polar standard parallel, scale is set by k0 and the eccentricity term
                    // sqrt((1+e)^(1+e)*(1-e)^(1-e)). Otherwise the scale comes from the standard
                    // parallel and k0 is not used.
                    if ( LorlaRel.RTL.__Global.Abs(
                             Q_phits - LorlaRel.NDK.DRAROVEL_Math.HALF_PI
                         ) < EPS10
                       )
                    {
                      Q_akm1 = 2 * P_k0 /
                               LorlaRel.RTL.__Global.Sqrt(
                                    LorlaRel.RTL.__Global.Power( 1 + P_e, 1 + P_e ) *
                                    LorlaRel.RTL.__Global.Power( 1 - P_e, 1 - P_e )
                               ) ;
                    }
                    else
                    {
                      // The variable sinPhi is reused from the other switch section, which shares
                      // its scope. It is scaled by e after the utTsfn call so that utTsfn receives
                      // the plain sine.
                      sinPhi = sinPhits ;
                      Q_akm1   = cosPhits / utTsfn( Q_phits, sinPhi, P_e ) ;
                      sinPhi = sinPhi * P_e ;
                      Q_akm1   = Q_akm1   / LorlaRel.RTL.__Global.Sqrt( 1 - sinPhi * sinPhi ) ;
                    }
                    break ;
        }
      }
      else
      {
        switch (Q_mode)
        {
          // On the sphere, Q_akm1 is 2*k0 in both equatorial and oblique modes; only the oblique
          // mode needs the origin's sine and cosine.
          case 2: Q_akm1 = 2 * P_k0 ;
                  break ;
          case 3: Q_sinX1 = LorlaRel.RTL.__Global.Sin( P_phi0 ) ;
                  Q_cosX1 = LorlaRel.RTL.__Global.Cos( P_phi0 ) ;
                  Q_akm1  = 2 * P_k0 ;
                  break ;
          case 0: case 1:
                  // With a non-polar standard parallel, Q_akm1 = cos(phits)/tan(pi/4 - phits/2).
                  // For phits = 0 this is 1/tan(pi/4) = 1.
                  if ( LorlaRel.RTL.__Global.Abs(
                           Q_phits - LorlaRel.NDK.DRAROVEL_Math.HALF_PI
                       ) >= EPS10
                     )
                  {
                    Q_akm1 = LorlaRel.RTL.__Global.Cos( Q_phits ) /
                             LorlaRel.RTL.__Global.Tan(
                               LorlaRel.NDK.DRAROVEL_Math.QUART_PI -
                               0.5 * Q_phits
                             ) ;
                  }
                  else
                  {
                    Q_akm1 = 2 * P_k0 ;
                  }
                  break ;
        }
      }


      // Sets the usable extent per mode around the central meridian. The south-pole latitude
      // bounds are the north-pole ones negated and swapped, and modes 2 and 3 centre on
      // LatitudeOfOrigin.
      switch (Q_mode)
      {
        case 0:
                  setValidity(
                     FParameters.CentralMeridian,
                     3.141418120664594,
                     -3.141418120664594,
                     3.141418120664594,
                     0,
                     3.141418120664594,
                     -1.0470230182713982,
                     1.570621793869697
                  ) ;
                  break ;
        case 1:
                  setValidity(
                     FParameters.CentralMeridian,
                     3.141418120664594,
                     -3.141418120664594,
                     3.141418120664594,
                     0,
                     3.141418120664594,
                     -1.570621793869697,
                     1.0470230182713982
                  ) ;
                 break ;
        case 2:
        case 3:
                 setValidity(
                    FParameters.CentralMeridian,
                    2.7923522702657277,
                    -3.141418120664594,
                    3.141418120664594,
                    FParameters.LatitudeOfOrigin,
                    1.570621793869697,
                    -1.570621793869697,
                    1.570621793869697
                  ) ;
                  break ;
      }
    }

    /// <summary>
    /// Constructor of the class for internal use only.
    /// </summary>
    /// <param name="_epsg">EPSG number of the object</param>
    /// <param name="_wkt">WKT of the object</param>
    public DRAROVEL_CSProjStereographic( int _epsg, string _wkt ) : base( _epsg, _wkt )
    {
      // Parameter flags and capability flags describe the projection to callers. None of them feed
      // into the formulas here.
      FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal ;

      FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian    | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                       DRAROVEL_CSProjParameter.gppFalseEasting       | DRAROVEL_CSProjParameter.gppFalseNorthing     |
                       DRAROVEL_CSProjParameter.gppStandardParallel_1 | DRAROVEL_CSProjParameter.gppScaleFactor
                       ;

      FIsRevertible  = true  ;
      FIsEllipsoid   = true  ;
      FIsSpheroid    = true ;
      FDescription   = NO_DESCRIPTION ;

      // Q_mf is zeroed before the first datumChanged so that its nonzero guard starts from a known
      // value. In subclasses, the overriding datumChanged runs here, before the subclass
      // constructor body.
      Q_mf        = 0 ;
      datumChanged() ;
    }

    ///  <summary>
    ///    Create a copy.
    ///  </summary>
    public override DRAROVEL_CSProjAbstract CreateCopy()
    {
      // Builds a fresh instance from EPSG and WKT, so the copy's derived fields come from its own
      // constructor run.
      return new DRAROVEL_CSProjStereographic(
                   this.EPSG, WKT
                 ) ;
    }

    /// <summary>
    /// Forward transform: fills x and y for the longitude and latitude supplied by projectPre.
    /// </summary>
    public override void Project3D_Ref(
      ref DRAROVEL_Point3D _coords
    )
    {
      Double cosLam ;
      Double sinLam ;
      Double chi ;
      Double factor ;
      Double sinX   = 0 ;
      Double cosX   = 0 ;
      Double sinPhi = 0 ;
      Double cosPhi = 0 ;
      Double lam    = 0 ;
      Double phi    = 0 ;
      Double x ;
      Double y ;
      projectPre( _coords, ref lam, ref phi ) ;

      if ( P_es != 0 )
      {
        cosLam = LorlaRel.RTL.__Global.Cos( lam ) ;
        sinLam = LorlaRel.RTL.__Global.Sin( lam ) ;
        sinPhi = LorlaRel.RTL.__Global.Sin( phi ) ;
        // Only the equatorial and oblique modes use the conformal latitude chi. The polar modes
        // use utTsfn on the geodetic latitude instead, so sinX and cosX are zeroed for them.
        if ( ( Q_mode == 3 || Q_mode == 2 ) )
        {
          chi = 2 * LorlaRel.RTL.__Global.ArcTan(
                      fixedPhi( phi, sinPhi, P_e )
                ) - LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;
          LorlaRel.RTL.__Global.SinCos( chi, ref sinX, ref cosX ) ;
        }

        else
        {
          sinX = 0.0 ;
          cosX = 0.0 ;
        }

        switch (Q_mode)
        {
          case 2:
                      // Equatorial case: factor = Q_akm1/(1 + cos chi*cos lam). y gets the sin chi
                      // part. x holds factor*cos chi and is multiplied by sinLam after the switch.
                      factor = Q_akm1 / ( 1.0 + cosX * cosLam ) ;
                      y = factor * sinX ;
                      x = factor * cosX ;
                      break ;
          case 3:
                      // Oblique case: the denominator includes Q_cosX1, matching the scale Q_akm1
                      // built with cos(phi0) in datumChanged.
                      factor = Q_akm1 / ( Q_cosX1 * ( 1 + Q_sinX1 * sinX + Q_cosX1 * cosX * cosLam ) ) ;
                      y = factor * ( Q_cosX1 * sinX - Q_sinX1 * cosX * cosLam ) ;
                      x = factor * cosX ;
                      break ;
          case 0: case 1:
                       // For the south pole, negating phi, cosLam and sinPhi mirrors the point
                       // into the north-pole formula. This also flips the sign of y.
                       if ( Q_mode == 1 )
                       {
                         phi    = -phi;
                         cosLam = -cosLam;
                         sinPhi = -sinPhi;
                       }
                       // x temporarily holds the polar radius rho = Q_akm1*tsfn. The next line
                       // uses it for y before sinLam turns it into the easting.
                       x = Q_akm1 * utTsfn( phi, sinPhi, P_e ) ;
                       y = -( x * cosLam  + Q_mf)  ;
                       break ;
          default:
                       x = 0 ;
                       y = 0 ;
                       break ;
        }

        // This sinLam factor is shared by every ellipsoidal mode, which is why each case leaves
        // only the radial part in x.
        x = x * sinLam ;

      }
      else
      {
        LorlaRel.RTL.__Global.SinCos( phi, ref sinPhi, ref cosPhi ) ;
        cosLam = LorlaRel.RTL.__Global.Cos( lam ) ;
        sinLam = LorlaRel.RTL.__Global.Sin( lam ) ;

        switch (Q_mode)
        {
          case 2:
          case 3:

               // Denominator is 1 + cos c, where c is the angular distance from the centre. For
               // example, in mode 2 at phi = 0 and lam = pi it is 1 - 1 = 0.
               if (Q_mode == 2)
                  y = 1 + cosPhi * cosLam ;
               else
                  y = 1 + Q_sinX1 * sinPhi + Q_cosX1 * cosPhi * cosLam ;
               // A point at or near the antipode of the centre would divide by nearly zero, so it
               // is rejected with error 100 and a zero result.
               if ( y <= EPS10 )
               {
                 FError = 100 ; // Projection invalid for coords
                 projectPost( ref _coords, 0, 0 ) ;
                 return ;
               }

               y = Q_akm1 / y ;
               x = y * cosPhi * sinLam ;
               if (Q_mode == 2)
                 y = y * sinPhi ;
               else
                 y = y * ( Q_cosX1 * sinPhi - Q_sinX1 * cosPhi * cosLam ) ;

               break ;

          case 0:
          case 1:
               // The spherical north-pole case negates phi and cosLam, while the ellipsoidal
               // branch negates for the south pole. Each sign choice matches its own radius
               // formula.
               if (Q_mode == 0)
               {
                 cosLam = - cosLam ;
                 phi    = - phi ;
               }

               // rho = Q_akm1*tan(pi/4 + phi/2). After the north-pole negation, phi = 90 degrees
               // gives tan 0 = 0, the map centre. The equator gives tan(pi/4) = 1, so rho =
               // Q_akm1.
               y = Q_akm1 *
                   LorlaRel.RTL.__Global.Tan(
                        LorlaRel.NDK.DRAROVEL_Math.QUART_PI + 0.5 * phi
                   ) ;
               x   = sinLam * y ;
               y   = y * cosLam ;

               break ;

          default:
               x = 0 ;
               y = 0 ;
               break ;
        }

      }


      projectPost( ref _coords, x, y ) ;
    }

    /// <summary>
    /// Inverse transform: turns the x and y from unprojectPre back into longitude and latitude,
    /// iterating on the ellipsoid.
    /// </summary>
    public override void Unproject3D_Ref(
      ref DRAROVEL_Point3D _coords
    )
    {
      Double cosC    = 0 ;
      Double sinC    = 0 ;
      Double tp      = 0 ;
      Double phiL    = 0 ;
      Double rho ;
      Double halfPi  = 0 ;
      Double halfE   = 0 ;
      Double esinPhi ;
      Double angle ;
      Int32  i ;
      Double x       = 0 ;
      Double y       = 0 ;
      Double lam     = 0 ;
      Double phi     = 0 ;
      unprojectPre( _coords, ref x, ref y ) ;

      if ( P_es != 0 )
      {
        // Adds back the Q_mf offset that the polar forward subtracted before measuring the radius.
        y   = y + Q_mf ;
        rho = LorlaRel.RTL.__Global.Hypot( x, y ) ;

        switch (Q_mode)
        {
          case 2: case 3:
                // tp is the angular distance from the centre, recovered from rho. phiL becomes the
                // conformal latitude that seeds the iteration.
                tp   = 2 * LorlaRel.RTL.__Global.ArcTan2( rho * Q_cosX1, Q_akm1 ) ;
                cosC = LorlaRel.RTL.__Global.Cos( tp ) ;
                sinC = LorlaRel.RTL.__Global.Sin( tp ) ;
                // At rho = 0 the y/rho term is undefined, so only the centre term is used, giving
                // phiL equal to the origin's conformal latitude.
                if ( rho == 0 )
                  phiL = LorlaRel.RTL.__Global.ArcSin( cosC * Q_sinX1 ) ;
                else
                  phiL = LorlaRel.RTL.__Global.ArcSin( cosC * Q_sinX1 + (y * sinC * Q_cosX1) / rho ) ;

                // tp is reused as tan(pi/4 + chi/2). x and y are rotated so that the atan2 after
                // the loop yields the longitude.
                tp     = LorlaRel.RTL.__Global.Tan( 0.5 * ( LorlaRel.NDK.DRAROVEL_Math.HALF_PI + phiL ) ) ;
                x      = x * sinC ;
                y      = rho * Q_cosX1 * cosC - y * Q_sinX1 * sinC ;
                halfPi = LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;
                halfE  = 0.5 * P_e ;
                break ;

          case 1: case 0:
                if ( Q_mode == 0 ) y = -y ;
                // Polar seed: with rho = 0, tp is -0 and phiL = pi/2. The loop then returns pi/2,
                // which mode 1 negates to -pi/2.
                tp     = -rho / Q_akm1 ;
                phiL   = LorlaRel.NDK.DRAROVEL_Math.HALF_PI - 2 * LorlaRel.RTL.__Global.ArcTan( tp ) ;
                halfPi = -LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;
                halfE  = -0.5 * P_e ;
                break ;
        }

        // Fixed-point iteration on latitude. halfPi and halfE carry the sign difference between
        // the oblique and polar setups, so the same loop serves both.
        phi = 0 ;
        i = 8 ;
        while ( i-- > 0 )
        {
          esinPhi = P_e * LorlaRel.RTL.__Global.Sin( phiL ) ;
          phi     = 2 *
                    LorlaRel.RTL.__Global.ArcTan(
                         tp *
                         LorlaRel.RTL.__Global.Power(  ( 1 + esinPhi ) / ( 1 - esinPhi ) , halfE )
                    ) - halfPi ;
          // Stops once two successive estimates differ by less than EPS10.
          if ( LorlaRel.RTL.__Global.Abs( phiL - phi ) < EPS10 ) break ;
          phiL = phi ;
        }

        // The loop runs at most eight passes. Running out leaves i at -1, and a break on the
        // eighth pass leaves it at 0, so both cases are reported as error 100.
        if ( i <= 0 )
        {
          FError = 100 ; // Projection invalid for coords
          unprojectPost( ref _coords, 0, 0 ) ;
          return ;
        }

        if (Q_mode == 1) phi = - phi ;
        // At the exact centre there is no bearing, so longitude is set to 0 rather than taking
        // atan2(0, 0).
        if ( x == 0 && y == 0)
          lam = 0 ;
        else
          lam = LorlaRel.RTL.__Global.ArcTan2( x, y ) ;
      }
      else
      {
        rho = LorlaRel.RTL.__Global.Hypot( x, y ) ;
        // Only an undefined ratio is rejected, so the spherical inverse accepts every point the
        // forward projection can produce, including those beyond 90 degrees from the centre.
        if ( Double.IsNaN( rho / Q_akm1 ) )
        {
          FError = 100 ; // Projection invalid for coords
          unprojectPost( ref _coords, 0, 0 ) ;
          return ;
        }
        // angle is the angular distance c from the centre. For rho = Q_akm1 it is 2*atan(1) =
        // pi/2, so cosC = 0.
        angle = 2 * LorlaRel.RTL.__Global.ArcTan( rho / Q_akm1 ) ;
        LorlaRel.RTL.__Global.SinCos( angle, ref sinC, ref cosC ) ;
        lam = 0 ;

        switch (Q_mode)
        {
          // Equatorial inverse: near the centre the latitude is 0, and the longitude is skipped
          // only when both atan2 inputs are zero.
          case 2:
                if (LorlaRel.RTL.__Global.Abs( rho ) <= EPS10)
                  phi = 0 ;
                else
                  phi = LorlaRel.RTL.__Global.ArcSin( ( y * sinC ) / rho ) ;

                if ( cosC != 0 || x != 0 )
                  lam = LorlaRel.RTL.__Global.ArcTan2( x * sinC, cosC * rho ) ;
                break ;

          // Oblique inverse: near the centre the latitude falls back to P_phi0. angle is reused as
          // cos c - sin(phi0)*sin(phi) for the longitude denominator.
          case 3:
                if (LorlaRel.RTL.__Global.Abs( rho ) <= EPS10)
                  phi = P_phi0 ;
                else
                  phi = LorlaRel.RTL.__Global.ArcSin( cosC * Q_sinX1 +
                                  ( y * sinC * Q_cosX1 ) / rho ) ;
                angle = cosC - Q_sinX1 * LorlaRel.RTL.__Global.Sin( phi ) ;
                if ( (angle != 0) || x != 0)
                  lam = LorlaRel.RTL.__Global.ArcTan2( x * sinC * Q_cosX1, angle * rho ) ;
                break ;

          case 0:
          case 1:
                // Undoes the forward north-pole sign flip. Latitude is then asin of plus or minus
                // cos c: rho = Q_akm1 gives the equator, and rho = 0 gives P_phi0.
                if (Q_mode == 0) y = - y ;
                if ( LorlaRel.RTL.__Global.Abs( rho ) <= EPS10)
                   phi = P_phi0 ;
                else if (Q_mode == 1)
                   phi = LorlaRel.RTL.__Global.ArcSin( -cosC ) ;
                else
                   phi = LorlaRel.RTL.__Global.ArcSin( cosC ) ;
                if ( x != 0 || y != 0 )
                  lam = LorlaRel.RTL.__Global.ArcTan2( x, y ) ;
                break ;

          default:
                phi = 0 ;
                break ;
        }

      }
      unprojectPost( ref _coords, lam, phi ) ;
    }


    /// <summary>
    ///   Get meta information about a class. Useful if you think polymorphically.
    /// </summary>
    /// <returns>
    ///   DRAROVEL_CSProjStereographicMetaClass
    /// </returns>
    public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass (
      )
    {

      // Returns the singleton nested in this class. The subclasses hide MetaClass, so each one
      // returns its own.
      return MetaClass.Instance ;
    }

    #region internal block

    /// <summary>
    /// Per-type singleton that reports the concrete type and creates new instances by EPSG and WKT.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public new class MetaClass :  DRAROVEL_CSProjAbstract.MetaClass
    {
      /// <summary>
      /// Created once in the static initializer. Derived MetaClasses declare their own fInstance
      /// with new, so the singletons do not share state.
      /// </summary>
      internal static readonly MetaClass fInstance = new MetaClass() ;

      #region public block

      /// <summary>
      /// Instance of internal singleton.
      /// </summary>
      public static new MetaClass Instance
      {
        get
        {
          return fInstance;
        }
      }

      /// <summary>
      /// Actual type of an object.
      /// </summary>
      public override System.Type ActualType
      {
        get 
        {
          return typeof( DRAROVEL_CSProjStereographic ) ;
        }
      }
      #endregion public block

     /// <inheritdoc/>
      public override Object @new(
        int    _epsg,
        string _wkt
      )
      {
        // Factory path that mirrors the public constructor, so instances made here run
        // datumChanged as well.
        return new DRAROVEL_CSProjStereographic(
                   _epsg, _wkt
                 ) ;
      }
    }
    #endregion  internal block
  #endregion  DRAROVEL_CSProjStereographic
  }

  #region DRAROVEL_CSProjPolarStereographic
  /// <summary> 
  /// Polar Azimuthal Stereographic Projection class defines a plane that just touches the sphere, at a point called the point of tangency,
  /// that is at one of the poles, both of which are singular points of the mapping. A de-facto meridian of zero longitude is chosen, is 
  /// centered on the pole, and is vertical. 
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_CSProjPolarStereographic : DRAROVEL_CSProjStereographic
  {
    /// <summary>
    /// Pins the origin to a pole before the base computation, treating the incoming origin latitude
    /// as the true-scale parallel.
    /// </summary>
    protected internal override void datumChanged(
    )
    {
      // StandardParallel_1 takes the current origin latitude. On any later call, the origin is
      // already a pole, so the pole itself becomes the standard parallel.
      FParameters.StandardParallel_1 = FParameters.LatitudeOfOrigin ;

      // The sign decides the pole, and zero counts as north. For example, the constructor's 0
      // becomes pi/2, with StandardParallel_1 = 0.
      if(FParameters.LatitudeOfOrigin >= 0.0 )
        FParameters.LatitudeOfOrigin = LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;
      else
        FParameters.LatitudeOfOrigin = -LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;

      base.datumChanged() ;

      // Replaces the extent set by the base class with the pole-specific bounds; LatitudeOfOrigin
      // is exactly plus or minus pi/2 at this point.
      if (FParameters.LatitudeOfOrigin > 0)
      {
        setValidity(
           FParameters.CentralMeridian,
           3.141418120664594,
           -3.141418120664594,
           3.141418120664594,
           0,
           3.141418120664594,
           -1.0470230182713982,
           1.570621793869697
        ) ;
      }
      else
      {
        setValidity(
           FParameters.CentralMeridian,
           3.141418120664594,
           -3.141418120664594,
           3.141418120664594,
           0,
           3.141418120664594,
           -1.570621793869697,
           1.0470230182713982
        ) ;
      }
    }


    /// <summary>
    /// Constructor of the class for internal use only.
    /// </summary>
    /// <param name="_epsg">EPSG number of the object</param>
    /// <param name="_wkt">WKT of the object</param>
    public DRAROVEL_CSProjPolarStereographic ( int _epsg, string _wkt ) : base( _epsg, _wkt )
    {
      FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal ;

      // Excludes StandardParallel_1 because datumChanged derives it from LatitudeOfOrigin.
      FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian    | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                       DRAROVEL_CSProjParameter.gppFalseEasting       | DRAROVEL_CSProjParameter.gppFalseNorthing     |
                       DRAROVEL_CSProjParameter.gppScaleFactor
                       ;

      FIsRevertible  = true  ;
      FIsEllipsoid   = true ;
      FIsSpheroid    = false ;
      FDescription   = NO_DESCRIPTION ;

      // Resets the origin to 0 and the scale to 1 and recomputes. With the sign rule, this leaves
      // a north-pole origin with standard parallel 0.
      FParameters.LatitudeOfOrigin = 0 ;
      FParameters.ScaleFactor      = 1 ;
      datumChanged() ;
    }

    ///  <summary>
    ///    Create a copy.
    ///  </summary>
    public override DRAROVEL_CSProjAbstract CreateCopy()
    {
      // Rebuilds from EPSG and WKT; the constructor then runs the same reset and datumChanged
      // sequence as the original.
      return new DRAROVEL_CSProjPolarStereographic(
                   this.EPSG, WKT
                 ) ;
    }

    /// <summary>
    ///   Get meta information about a class. Useful if you think polymorphically.
    /// </summary>
    /// <returns>
    ///   DRAROVEL_CSProjPolarStereographicMetaClass
    /// </returns>
    public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass (
      )
    {

      return MetaClass.Instance ;
    }

    #region internal block

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public new class MetaClass :  DRAROVEL_CSProjStereographic.MetaClass
    {
      /// <summary>
      /// Hides the parent's fInstance, giving this class its own singleton that is returned by
      /// Instance.
      /// </summary>
      internal static readonly new MetaClass fInstance = new MetaClass() ;

      #region public block

      /// <summary>
      /// Instance of internal singleton.
      /// </summary>
      public static new MetaClass Instance
      {
        get
        {
          return fInstance;
        }
      }

      /// <summary>
      /// Actual type of an object.
      /// </summary>
      public override System.Type ActualType
      {
        get 
        {
          return typeof( DRAROVEL_CSProjPolarStereographic ) ;
        }
      }
      #endregion public block

     /// <inheritdoc/>
      public override Object @new(
        int    _epsg,
        string _wkt
      )
      {
        return new DRAROVEL_CSProjPolarStereographic(
                   _epsg, _wkt
                 ) ;
      }
    }
    #endregion  internal block
  #endregion  DRAROVEL_CSProjPolarStereographic
  }

  #region DRAROVEL_CSProjPolarStereographic_B
  /// <summary> 
  /// Represent a Projection type: Polar Stereographic B. Polar Azimuthal Stereographic Projection class defines a plane that just
  /// touches the sphere, at a point called the point of tangency,that is at one of the poles, both of which are singular points of the mapping.
  /// A de-facto meridian of zero longitude is chosen, is  centered on the pole, and is vertical. Scale factor is derived from the true scale
  /// at latitude
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_CSProjPolarStereographic_B : DRAROVEL_CSProjStereographic
  {
    /// <summary>
    /// Chooses the pole from the standard parallel's sign, so the origin latitude is never taken
    /// from input.
    /// </summary>
    protected internal override void datumChanged(
    )
    {
      // A negative parallel selects the south pole, while zero or positive selects the north. For
      // example, -71 degrees gives -pi/2.
      if (FParameters.StandardParallel_1 < 0)
        FParameters.LatitudeOfOrigin = -LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;
      else
        FParameters.LatitudeOfOrigin = LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;

      // The base run then takes the absolute standard parallel as the true-scale latitude. With a
      // non-polar parallel, the ellipsoidal scale does not use k0.
      base.datumChanged() ;



      // Polar bounds matching the chosen pole, replacing the extent from the base class.
      if (FParameters.LatitudeOfOrigin > 0)
      {
        setValidity(
           FParameters.CentralMeridian,
           3.141418120664594,
           -3.141418120664594,
           3.141418120664594,
           0,
           3.141418120664594,
           -1.0470230182713982,
           1.570621793869697
        ) ;
      }
      else
      {
        setValidity(
           FParameters.CentralMeridian,
           3.141418120664594,
           -3.141418120664594,
           3.141418120664594,
           0,
           3.141418120664594,
           -1.570621793869697,
           1.0470230182713982
        ) ;
      }
    }


    /// <summary>
    /// Constructor of the class for internal use only.
    /// </summary>
    /// <param name="_epsg">EPSG number of the object</param>
    /// <param name="_wkt">WKT of the object</param>
    public DRAROVEL_CSProjPolarStereographic_B ( int _epsg, string _wkt ) : base( _epsg, _wkt )
    {
      FSubtype = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal ;

      // Lists only the meridian, false offsets and standard parallel; the origin and scale factor
      // are set internally.
      FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian    | DRAROVEL_CSProjParameter.gppFalseEasting |
                       DRAROVEL_CSProjParameter.gppFalseNorthing      | DRAROVEL_CSProjParameter.gppStandardParallel_1
                       ;

      FIsRevertible  = true  ;
      FIsEllipsoid   = true ;
      FIsSpheroid    = false;
      FDescription   = NO_DESCRIPTION ;

      // The -pi/2 origin is overwritten at once by datumChanged from the sign of
      // StandardParallel_1. The scale is fixed at 1.
      FParameters.LatitudeOfOrigin = -LorlaRel.NDK.DRAROVEL_Math.HALF_PI ;
      FParameters.ScaleFactor      = 1 ;
      datumChanged() ;
    }

    ///  <summary>
    ///    Create a copy.
    ///  </summary>
    public override DRAROVEL_CSProjAbstract CreateCopy()
    {
      // Rebuilds from EPSG and WKT, so the pole is again chosen from the standard parallel by the
      // constructor.
      return new DRAROVEL_CSProjPolarStereographic_B(
                   this.EPSG, WKT
                 ) ;
    }

    /// <summary>
    ///   Get meta information about a class. Useful if you think polymorphically.
    /// </summary>
    /// <returns>
    ///   DRAROVEL_CSProjPolarStereographic_BMetaClass
    /// </returns>
    public override LorlaRel.NDK.DRAROVEL_CSProjAbstract.MetaClass GetMetaClass (
      )
    {

      return MetaClass.Instance ;
    }

    #region internal block

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public new class MetaClass :  DRAROVEL_CSProjStereographic.MetaClass
    {
      /// <summary>
      /// Separate singleton for this type, hiding the one inherited from the stereographic
      /// MetaClass.
      /// </summary>
      internal static readonly new MetaClass fInstance = new MetaClass() ;

      #region public block

      /// <summary>
      /// Instance of internal singleton.
      /// </summary>
      public static new MetaClass Instance
      {
        get
        {
          return fInstance;
        }
      }

      /// <summary>
      /// Actual type of an object.
      /// </summary>
      public override System.Type ActualType
      {
        get 
        {
          return typeof( DRAROVEL_CSProjPolarStereographic_B ) ;
        }
      }
      #endregion public block

     /// <inheritdoc/>
      public override Object @new(
        int    _epsg,
        string _wkt
      )
      {
        // Builds the variant directly, so the instance runs the standard-parallel-driven pole
        // selection in its constructor.
        return new DRAROVEL_CSProjPolarStereographic_B(
                   _epsg, _wkt
                 ) ;
      }
    }
    #endregion  internal block
  #endregion  DRAROVEL_CSProjPolarStereographic_B
  }
}
