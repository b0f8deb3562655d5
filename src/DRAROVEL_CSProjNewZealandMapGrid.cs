/*
 * Implements the New Zealand Map Grid as a complex polynomial projection. The constructor
 * allocates three coefficient arrays, and datumChanged fills them with fixed values. Project3D_Ref
 * turns the latitude difference into a real series with Q_tpsi, pairs it with longitude as a
 * complex number, and evaluates the Q_bf series through utZpoly1. Unproject3D_Ref solves that
 * complex series for the grid point by Newton iteration with utZpolyd1, capped at 20 steps, then
 * maps the real part back to latitude with Q_tphi.
 */
namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;

    /// <summary>
    /// Proj4 NZMG implementation.
    /// </summary>
    public partial class DRAROVEL_CSProjNewZealandMapGrid : DRAROVEL_CSProjAbstract
    {
        #region private

            /// <summary>
            /// Complex forward coefficients.
            /// </summary>
            protected DRAROVEL_Complex[] Q_bf;
            /// <summary>
            /// Inverse coefficients.
            /// </summary>
            protected double[] Q_tphi; 
            /// <summary>
            /// Inverse coefficients.
            /// </summary>
            protected double[] Q_tpsi;

        #endregion

        /// <inheritdoc/>
        override protected
        internal void datumChanged
         (
        )
        {
            // The coefficients do not depend on any parameter, so every datum change writes the
            // same values.
            base.datumChanged();

            Q_bf[0] = __Global.GisComplex(0.7557853228,       0.0         );
            Q_bf[1] = __Global.GisComplex(0.249204646,        0.003371507 );
            Q_bf[2] = __Global.GisComplex(-0.001541739,       0.04105856  );
            Q_bf[3] = __Global.GisComplex(-0.10162907,       0.01727609  );
            Q_bf[4] = __Global.GisComplex(-0.26623489,    -0.36249218    );
            Q_bf[5] = __Global.GisComplex(-0.6870983,    -1.1651967     );

            Q_tphi[0] = 1.5627014243;
            Q_tphi[1] = 0.5185406398;
            Q_tphi[2] = -0.03333098;
            Q_tphi[3] = -0.1052906;
            Q_tphi[4] = -0.0368594;
            Q_tphi[5] = 0.007317;
            Q_tphi[6] = 0.0122;
            Q_tphi[7] = 0.00394;
            Q_tphi[8] = -0.0013;

            Q_tpsi[0] = 0.6399175073;
            Q_tpsi[1] = -0.1358797613;
            Q_tpsi[2] = 0.063294409;
            Q_tpsi[3] = -0.02526853;
            Q_tpsi[4] = 0.0117879;
            Q_tpsi[5] = -0.0055161;
            Q_tpsi[6] = 0.0026906;
            Q_tpsi[7] = -0.001333;
            Q_tpsi[8] = 0.00067;
            Q_tpsi[9] = -0.00034;

            setValidity( FParameters.CentralMeridian,
                          0.17435839227423353,
                          FParameters.LatitudeOfOrigin,
                          0.17435839227423353
                          );

        }


        /// <summary>
        /// The coefficient arrays are allocated here; datumChanged fills them.
        /// </summary>
        public DRAROVEL_CSProjNewZealandMapGrid(
                                     int    _epsg,
                                     string _wkt
                                   )
            : base(
                                     _epsg,
                                     _wkt
                                  )
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;

            FIsRevertible = true;
            FIsEllipsoid = true;
            FIsSpheroid = false;
            FDescription = "";

            // The sizes match the highest indices written in datumChanged (5, 8 and 9), and the
            // arrays must exist before the call below fills them.
            Q_bf   = new DRAROVEL_Complex[ 6 ];
            Q_tphi = new double[ 9 ];
            Q_tpsi = new double[ 10 ];

            datumChanged();
        }

        /// <inheritdoc/>
        override public
        DRAROVEL_CSProjAbstract CreateCopy
        (
        )
        {
            return new DRAROVEL_CSProjNewZealandMapGrid( EPSG,
                                                     WKT
                                                   );
        }

        /// <inheritdoc/>
        override public
        void Project3D_Ref( ref DRAROVEL_Point3D _coords )
        {
          double lon = 0;
          double lat = 0;
          DRAROVEL_Complex p;

          p = default( DRAROVEL_Complex );
          int i;

          projectPre(_coords, ref  lon, ref  lat);

          // The latitude difference from P_phi0 is multiplied by a fixed factor before the series.
          lat = ( lat - P_phi0 ) * 2.0626480624709633;

          // Horner evaluation: starting from Q_tpsi[9], each step multiplies by lat and adds the
          // next lower coefficient, and the final multiply starts the series at lat¹; with only
          // Q_tpsi[0] nonzero, p.r = Q_tpsi[0]·lat.
          p.r = Q_tpsi[9];
          for ( i = 8; i >= 0; --i ) {
            p.r = Q_tpsi[i] + lat * p.r;
          }
          p.r = p.r * lat;
          // The complex argument pairs the latitude series as the real part with longitude as the
          // imaginary part.
          p.i = lon;
          p = utZpoly1 ( p, Q_bf );

          double x;
          double y;
          // The imaginary part of the result becomes x and the real part becomes y.
          x = p.i;
          y = p.r;
          projectPost(ref _coords, x, y);
        }

        /// <inheritdoc/>
        override public
        void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
        {
          int    i;
          DRAROVEL_Complex p, f, fder, d;

          fder = default( DRAROVEL_Complex );
          p = default( DRAROVEL_Complex );
          f= default( DRAROVEL_Complex );
          double x = 0;
          double y = 0;
          double lat;
          double lon;

          this.
          unprojectPre( _coords,
                        ref x,
                        ref  y
                       );

          // Newton starts from the grid coordinates, packed like the forward result: y as the real
          // part and x as the imaginary part.
          p.r = y;
          p.i = x;

          i = 20;
          while ( i > 0 )  { // max iter: 20
            --i;
            // utZpolyd1 returns the series value and writes its derivative into fder; subtracting
            // (y, x) turns it into the residual.
            d = this.utZpolyd1 ( p, Q_bf, ref fder);
            d.r -= y;
            d.i -= x;
            // lon is reused as |fder|², and the step f = −d/fder is complex division written out:
            // d = 0.2 and fder = 2 (both real) give lon = 4, f.r = −0.1, f.i = 0.
            lon = fder.r * fder.r + fder.i * fder.i;
            f.r = -(d.r * fder.r + d.i * fder.i) / lon;
            p.r += f.r;
            f.i = -(d.i * fder.r - d.r * fder.i) / lon;
            p.i += f.i;
            // The loop stops once the summed absolute parts of the step fall to 1e-10.
            if ( LorlaRel.RTL.__Global.Abs(f.r) + LorlaRel.RTL.__Global.Abs(f.i) <= 1e-10 )
            {
                break;
            }
          }

          // i is 0 once twenty steps have run, including a break on the twentieth; that case is
          // reported as FError 100 with zeros.
          if ( i != 0 )
          {
          // Longitude is the imaginary part of the solution; latitude is the real part run through
          // a Horner evaluation of Q_tphi, scaled and added to P_phi0.
          lon = p.i;
          lat = Q_tphi[8];
          for ( i = 7; i >= 0; --i ) {
            lat = Q_tphi[i] + p.r * lat;
          }
          lat = P_phi0 + p.r * lat * 0.484813681109536;  // convert seconds to radians
          }
          else
          {
            this.FError= 100;
            unprojectPost(ref  _coords,
                          default( Double),
                          default( Double)
                         );
          return;
          }
          unprojectPost(ref  _coords,
                        lon,
                        lat
                      );
        }

        /// <inheritdoc/>
        override public
            DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        /// <summary>
        ///   Metaclass.
        /// </summary>
        public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// A single instance is created when the class is initialized and returned by Instance
            /// and GetMetaClass.
            /// </summary>
            internal static readonly MetaClass
                fInstance = new MetaClass();
            /// <summary>
            ///   Access to the sole instance of the class.
            /// </summary>
            public static MetaClass Instance
            {
                get { return fInstance; }
            }
            /// <summary>
            ///   Get object type.
            /// </summary>
            public override Type ActualType
            {
                get { return typeof(DRAROVEL_CSProjNewZealandMapGrid); }
            }

            /// <inheritdoc/>
            public override Object @new(
                                         int    _epsg,
                                         string _wkt
                                       )
            {
                // Lets callers build the projection through the metaclass from an EPSG code and
                // WKT.
                return new DRAROVEL_CSProjNewZealandMapGrid( _epsg,
                                                         _wkt
                                                       );
            }
        }
    }
}
