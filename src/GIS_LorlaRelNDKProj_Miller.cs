//=============================================================================
//   F i l e :   GIS_LorlaRelNDKProj_Miller.cs
//   Version     :  v10.0.
//
//   Description :  Various Miller projection.
//
//  Limitations of returned results by transformations for coordinates
//  are described in each class description.
//
//  Please note that these routines, even if oriented to GIS, do not
//  include all options required to handle all coordinates. The range
//  provided by routines is sufficient for coordinates definition where
//  the origin, false easting and false northing, are clearly defined.
//  That is standard for GIS but could be a problem for other applications
//  where coordinates may be only approximately defined using the
//  pseudo Latitude and Longitude systems.
//
//  Additionally routines results are limited to appropriate input parameters.
//  Usually it is [-180; 180] degrees range for longitude and
//  [-90; 90] degrees range for latitude (this values are set using
//  _minx, _maxx, _miny and _maxy properties).
//
//  Please note that library does not check if provided input parameters
//  are proper. For example it will use a _latitude_as_Y value even
//  if it was provided as _longitude_as_X. The same it is with _status
//  result. Please note that due to a huge speed-up mechanism implemented
//  into DRAROVEL library (based on the [_status: Saved/Unsaved] mechanism),
//  all coordinates that are rejected by PE, are still shown.
//=============================================================================

using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Miller Cylindrical class.
    /// <para>
    /// Restrictions for return values:
    /// X: [-180; 180]
    /// Y: [_minUnitLatitudeMiller; _maxUnitLatitudeMiller]
    /// </para>
    /// </summary>
    public class DRAROVEL_CSProjMillerCylindrical : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Metaclass instance.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Metaclass instance.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            /// <summary>
            /// Get instance.
            /// </summary>
            new public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            /// Actual type.
            /// </summary>
            public override Type ActualType
            {
                get { return typeof(DRAROVEL_CSProjMillerCylindrical); }
            }

            /// <summary>
            /// Create new instance.
            /// </summary>
            /// <param name="_epsg">
            /// EPSG of projection
            /// </param>
            /// <param name="_wkt">
            /// WKT of projection
            /// </param>
            /// <returns>
            /// new instance.
            /// </returns>
            public override object @new(int _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjMillerCylindrical(_epsg, _wkt);
            }
        }

        #region Protected methods
        /// <summary>
        /// Overriden method.
        /// Calculate all param depending on ellipsoid.
        /// </summary>
        override protected internal void datumChanged()
        {
            base.datumChanged();

            //restrictions to build a proper result


            setValidity(
                FParameters.CentralMeridian,
                3.141418120664594,
                0,
                1.570621793869697
            );
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Create a new projection object.
        /// </summary>
        /// <param name="_epsg">
        /// EPSG of projection
        /// </param>
        /// <param name="_wkt">
        /// WKT of projection
        /// </param>
        public DRAROVEL_CSProjMillerCylindrical(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppFalseEasting    |
                             DRAROVEL_CSProjParameter.gppFalseNorthing
                             ;

            FIsRevertible = true;

            FIsEllipsoid = false;
            FIsSpheroid = true;

            FDescription = "";

            datumChanged();
        }

        #endregion

        #region DelphiNET - Pascal Style Methods and other members

        /// <summary>
        /// Create curve (deep) copy.
        /// </summary>
        /// <returns>
        /// new copy
        /// </returns>
        override public DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjMillerCylindrical proj;

            proj = new DRAROVEL_CSProjMillerCylindrical(EPSG, WKT );

            return (DRAROVEL_CSProjAbstract)proj;
        }

        /// <summary>
        /// Overriden method.
        /// Convert _coords from cartographics reference into the horizontal coordinate system.
        /// </summary>
        /// <param name="_coords">
        /// cartographics coordinates and coordinate system in [x,y,z] to transform into
        /// horizontal system reference coordinates and coordinate system in [x,y,z]
        /// </param>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double x = 0, y = 0;
            double x2, y2;

            projectPre(_coords, ref  x, ref  y);

            x2 = x;
            // Latitude is scaled by 0.8 inside a Mercator formula and the result by 1.25; for 45
            // degrees this gives about 0.8275 and stays finite at the poles, unlike Mercator.
            y2 = Math.Log(Math.Tan(Math.PI / 4.0 + y * 0.4)) * 1.25;

            projectPost(ref _coords, x2, y2);
        }

        /// <summary>
        /// Overriden method.
        /// Convert _coords from horizontal reference into the cartographics coordinates.
        /// </summary>
        /// <param name="_coords">
        /// horizontal system reference coordinates and coordinate system in [x,y,z]
        /// to transform into cartographics coordinates and coordinate system in [x,y,z]
        /// </param>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double x = 0, y = 0;
            double x2, y2;

            unprojectPre(_coords, ref  x, ref  y);

            x2 = x;
            // This is the exact inverse of the forward formula: 0.8 undoes the 1.25 and 2.5 undoes
            // the half angle with the 0.8 factor.
            y2 = 2.5 * (Math.Atan(Math.Exp(0.8 * y)) - Math.PI / 4.0);

            unprojectPost(ref _coords, x2, y2);
        }

        #region Metaclass
        /// <summary>
        /// Get metaclass instance.
        /// </summary>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Miller OblatedStereographic class.
    /// <para>
    /// Restrictions for return values:
    /// X: [-180; 180]
    /// Y: [-89.9; 89.9]
    /// </para>
    /// </summary>
    public class DRAROVEL_CSProjMillerOblatedStereographic : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        /// Metaclass instance.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /// <summary>
            /// Metaclass instance.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            /// <summary>
            /// Get instance.
            /// </summary>
            new public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            /// Actual type.
            /// </summary>
            public override Type ActualType
            {
                get { return typeof(DRAROVEL_CSProjMillerOblatedStereographic); }
            }

            /// <summary>
            /// Create new instance.
            /// </summary>
            /// <param name="_epsg">
            /// EPSG of projection
            /// </param>
            /// <param name="_wkt">
            /// WKT of projection
            /// </param>
            /// <returns>
            /// new instance.
            /// </returns>
            public override object @new(int _epsg, String _wkt)
            {
                return new DRAROVEL_CSProjMillerOblatedStereographic(_epsg, _wkt);
            }
        }
        #region Private fields

        /// <summary>
        /// Complex table field.
        /// </summary>
        protected DRAROVEL_Complex[] Q_zcoeff;

        /// <summary>
        /// Q constant 1.
        /// </summary>
        protected double Q_cchio;

        /// <summary>
        /// Q constant 2.
        /// </summary>
        protected double Q_schio;
        #endregion

        #region Protected methods
        /// <summary>
        /// Overriden method.
        /// Calculate all param depending on ellipsoid.
        /// </summary>
        override protected internal void datumChanged()
        {
            base.datumChanged();

            //Miller variables
            double t;

            // The latitude of origin is turned into its conformal latitude on an ellipsoid; on a
            // sphere both are equal.
            if (P_es != 0)
            {
                t = P_e * Math.Sin(P_phi0);
                t = 2 * Math.Atan(
                        Math.Tan((Math.PI / 2 + P_phi0)/ 2) *
                        Math.Pow((1 - t) / (1 + t), P_e / 2)
                    ) - Math.PI / 2;
            }
            else
            {
                t = P_phi0;
            }
            // The sine and cosine of the origin's conformal latitude are cached here for the
            // per-point projection and inversion.
            Q_schio = Math.Sin(t);
            Q_cchio = Math.Cos(t);

            //restrictions to build a proper result

            setValidity(
                FParameters.CentralMeridian,
                1.570621793869697,
                FParameters.LatitudeOfOrigin,
                1.570621793869697,
                -1.570621793869697,
                1.570621793869697
            );
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Create a new projection object.
        /// </summary>
        /// <param name="_epsg">
        /// EPSG of projection
        /// </param>
        /// <param name="_wkt">
        /// WKT of projection
        /// </param>
        public DRAROVEL_CSProjMillerOblatedStereographic(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian     |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin    |
                             DRAROVEL_CSProjParameter.gppFalseEasting        |
                             DRAROVEL_CSProjParameter.gppFalseNorthing
                             ;

            FIsRevertible = true;

            FIsEllipsoid = true;
            FIsSpheroid = true;

            FDescription = "";

            // Miller's coefficients for Europe and Africa; derived projections put their own.
            Q_zcoeff = new DRAROVEL_Complex[] {
                __Global.GisComplex(0.9245, 0),
                __Global.GisComplex(0, 0),
                __Global.GisComplex(0.01943, 0)
            };

            datumChanged();
        }

        #endregion

        #region DelphiNET - Pascal Style Methods and other members

        /// <summary>
        /// Create curve (deep) copy.
        /// </summary>
        /// <returns>
        /// new copy
        /// </returns>
        override public DRAROVEL_CSProjAbstract CreateCopy()
        {
            DRAROVEL_CSProjMillerOblatedStereographic proj;

            proj = new DRAROVEL_CSProjMillerOblatedStereographic(EPSG, WKT );

            return (DRAROVEL_CSProjAbstract)proj;
        }

        /// <summary>
        /// Overriden method.
        /// Convert _coords from cartographics reference into the horizontal coordinate system.
        /// </summary>
        /// <param name="_coords">
        /// cartographics coordinates and coordinate system in [x,y,z] to transform into
        /// horizontal system reference coordinates and coordinate system in [x,y,z]
        /// </param>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            double t;
            DRAROVEL_Complex rv;
            rv = new DRAROVEL_Complex();
            double x = 0, y = 0;
            double x1, y1;

            double sv, cv, sp, cp, den;

            projectPre(_coords, ref  x, ref  y);
            sv = Math.Sin(x);
            cv = Math.Cos(x);

            // Each latitude is turned into its conformal latitude by the same formula that
            // datumChanged uses for the origin.
            t = P_e * Math.Sin(y);
            t = 2 * Math.Atan(Math.Tan((Math.PI / 2 + y)*0.5) *
                Math.Pow((1 - t) / (1 + t), P_e * 0.5)) -
                Math.PI / 2;

            sp = Math.Sin(t);
            cp = Math.Cos(t);

            // This is the oblique stereographic scale term, which grows without bound as a point
            // nears the antipode of the origin.
            den = 2.0 / (1.0 + Q_schio * sp + Q_cchio * cp * cv);
            rv.r = den * cp * sv;
            rv.i = den * (Q_cchio * sp - Q_schio * cp * cv);
            // The stereographic plane point is passed through the complex polynomial in Q_zcoeff
            // to produce the final coordinates.
            rv = utZpoly1(rv, Q_zcoeff);

            x1 = rv.r;
            y1 = rv.i;

            projectPost(ref _coords, x1, y1);
        }

        /// <summary>
        /// Overriden method.
        /// Convert _coords from horizontal reference into the cartographics coordinates.
        /// </summary>
        /// <param name="_coords">
        /// horizontal system reference coordinates and coordinate system in [x,y,z]
        /// to transform into cartographics coordinates and coordinate system in [x,y,z]
        /// </param>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            int i;
            DRAROVEL_Complex zT, zp, zpd, dz;
            dz = new DRAROVEL_Complex();
            zp = new DRAROVEL_Complex();
            zT = new DRAROVEL_Complex();
            zpd = new DRAROVEL_Complex();
            double x = 0, y = 0;
            double x1, y1;
            double rh, cch, sch, den, cz1;

            double t, s, sPhi, Phi;

            unprojectPre(_coords, ref  x, ref  y);

            // Polynomial inversion
            i = 20;
            s = 0;
            rh = 0;
            sch = 0;
            cz1 = 0;
            zT = __Global.GisComplex(x, y);
            while (i > 0) {
                i--;
                zp = utZpolyd1(zT, Q_zcoeff, ref zpd);
                zp.r = zp.r - x;
                zp.i = zp.i - y;
                den = zpd.r * zpd.r + zpd.i * zpd.i;
                // The step is -p(z)/p'(z), written out as a complex division using the squared
                // modulus of the derivative.
                dz.r = -(zp.r * zpd.r + zp.i * zpd.i) / den;
                dz.i = -(zp.i * zpd.r - zp.r * zpd.i) / den;
                zT.r = zT.r + dz.r;
                zT.i = zT.i + dz.i;
                if (Math.Abs(dz.r) + Math.Abs(dz.i) <= EPS10) break;

            }
            // i reaches zero only when all 20 steps run without converging; that case is flagged
            // as error 100 below.
            if (i != 0) {
                rh = Math.Sqrt(zT.r * zT.r + zT.i * zT.i);
                cch = 2 * Math.Atan(0.5 * rh);
                sch = Math.Sin(cch);
                cz1 = Math.Cos(cch);

                // A point at the plane's origin maps straight to the projection origin, which also
                // avoids dividing by rh below.
                if (Math.Abs(rh) <= EPS10)
                {
                    unprojectPost(ref _coords, P_lam0, P_phi0);
                    return;
                }

                t = utAasin(cz1 * Q_schio + zT.i * sch * Q_cchio / rh);

                s = t;
                // A second iteration of up to 20 steps turns the conformal latitude t back into
                // geodetic latitude, stopping once the correction is EPS10 or less.
                i = 20;
                while (i > 0) {
                    i--;
                    Phi = P_e * Math.Sin(s);
                    sPhi = 2 * Math.Atan(Math.Tan((Math.PI / 2 + t) * .5) *
                        Math.Pow((1 + Phi) / (1 - Phi), P_e * 0.5)) -
                        Math.PI / 2 - s;
                    s += sPhi;
                    if (Math.Abs(sPhi) <= EPS10) break;
                }
            }
            if (i != 0)
            {
                y1 = s;
                x1 = Math.Atan2(zT.r * sch, rh * Q_cchio * cz1 - zT.i * Q_schio * sch);
            }
            else
            {
                FError = 100;
                unprojectPost(ref _coords, 0, 0);
                return;
            }

            unprojectPost(ref _coords, x1, y1 );
        }

        #region Metaclass
        /// <summary>
        /// Get metaclass instance.
        /// </summary>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        #endregion
        #endregion
    }
}
