//=============================================================================
//   F i l e :   GIS_LorlaRelNDKProj_Cylindrical.cs
//   Version     :  v10.0.
//
//   Description :  Various Cylindrical projection.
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
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Mercator class with tangency at the Equador.
    /// https://en.wikipedia.org/wiki/Mercator_projection
    /// <para>
    /// Restrictions for return values:
    /// X: [-180; 180]
    /// Y: [UnitLatitudeMin; UnitLatitudeMax]
    /// </para>
    /// </summary>
    public class DRAROVEL_CSProjMercator : DRAROVEL_CSProjAbstract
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
                get { return typeof(DRAROVEL_CSProjMercator); }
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
                return new DRAROVEL_CSProjMercator(_epsg, _wkt);
            }
        }

        #region Private fields

        /// <summary>
        /// Semi-minor axis (in meters).
        /// </summary>
        protected double semiMinor;

        /// <summary>
        /// Semi-major axis (in meters).
        /// </summary>
        protected double semiMajor;
        #endregion

        #region Protected methods

        /// <summary>
        /// Overriden method.
        /// Calculate all param depending on ellipsoid.
        /// </summary>
        override protected internal void datumChanged()
        {
            // The base recalculation runs first so that Ellipsoid, P_es, P_e and the other P_
            // fields are current before the overrides below read or replace them.
            base.datumChanged();

            double f;
            bool   fIsChanged = false ;


            double sm, se;
            // A zero semi-axis means no explicit value was set, so the ellipsoid's own semi-major
            // axis is used; only a non-zero value marks the ellipsoid as changed.
            if (semiMajor == 0)
                sm = Ellipsoid.SemiMajor;
            else {
                sm = semiMajor;
                fIsChanged = true;
            }

            // When no semi-minor axis is set, the semi-major axis is used here too, so a lone
            // semi-major override yields a sphere with flattening zero.
            if (semiMinor == 0)
                se = Ellipsoid.SemiMajor;
            else
            {
                se = semiMinor;
                fIsChanged = true;
            }

            if (fIsChanged)
            {
                // Flattening is turned into its inverse, for example sm 6378137 and se
                // 6356752.3142 give f about 0.0033528 and an inverse of about 298.257; a sphere
                // keeps f at zero so no division by zero happens.
                f = (sm - se) / sm;
                if (f != 0)
                    f = 1.0 / f;

                // A new ellipsoid is prepared only when the axes differ from the current one, and
                // the P_ values cached by the base are then refreshed from it.
                if ((sm != Ellipsoid.SemiMajor) ||
                    (se != Ellipsoid.SemiMinor))
                {
                    FEllipsoid = __Global.CSEllipsoidList().Prepare(-1, "",
                                    sm, f);

                    P_a   = Ellipsoid.SemiMajor;
                    P_es  = Ellipsoid.EcntrMajor;
                    P_e   = Math.Sqrt(P_es); //no test
                    P_ra  = 1.0 / P_a;

                    // P_one_es and P_rone_es are refreshed only for a noticeably non-spherical
                    // ellipsoid; for a near-sphere they keep their earlier values.
                    if (Math.Abs(P_es) > 1e-7)
                    {
                        P_one_es = 1 - P_es;
                        P_rone_es = 1 / P_one_es ;
                    }
                }
            }

            // The scale at the equator is derived from the absolute standard parallel, so a
            // parallel of -30 degrees gives the same P_k0 as +30; a parallel of zero leaves P_k0
            // unchanged.
            f = Math.Abs(FParameters.StandardParallel_1);

            if (f != 0)
            {
                if(P_es != 0)
                    P_k0 = utMsfn(Math.Sin(f), Math.Cos(f), P_es);
                else
                    P_k0 = Math.Cos(f);
            }

            // An explicit scale factor other than 1 takes priority over the value derived from the
            // standard parallel.
            if (Math.Abs(FParameters.ScaleFactor) != 1)
            {
                P_k0 = FParameters.ScaleFactor;
            }


            //restrictions to build a proper result

            setValidity(
                FParameters.CentralMeridian,
                3.141418120664594,
                0,
                1.5182619163098672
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
        public DRAROVEL_CSProjMercator(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            // The parameter set and flags are filled in before datumChanged runs, since the
            // validity range is built from FParameters.
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppFalseEasting    |
                             DRAROVEL_CSProjParameter.gppFalseNorthing   |
                             DRAROVEL_CSProjParameter.gppStandardParallel_1 |
                             DRAROVEL_CSProjParameter.gppScaleFactor
                             ;

            FIsRevertible = true;

            FIsEllipsoid = true;
            FIsSpheroid = true;

            FDescription = "";

            // Both axes start at zero so the first datumChanged uses the datum's own ellipsoid
            // unchanged.
            semiMajor = 0;
            semiMinor = 0;

            FParameters.ScaleFactor = 1.0;
            FParameters.StandardParallel_1 = 0.0;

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
            DRAROVEL_CSProjMercator proj;

            // The copy is rebuilt from EPSG and WKT only, so any state set on this instance after
            // construction is not carried over.
            proj = (DRAROVEL_CSProjMercator)GetMetaClass().@new(EPSG, WKT);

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
            double x = 0, y = 0;

            projectPre(_coords, ref  x, ref  y);

            // The ellipsoidal form is used whenever eccentricity is non-zero; the spherical form
            // follows below.
            if (P_es != 0) {
                // Latitudes at or beyond a pole have no finite northing because the logarithm
                // diverges, so they are rejected with error 100 and a zero result.
                if ((Math.Abs(y) > Math.PI/2) || ( Math.Abs(Math.Abs(y) - Math.PI/2) <= EPS10 ) )
                {
                    FError = 100;
                    projectPost(ref _coords, 0, 0);
                    return;
                }

                // Easting is the longitude scaled by P_k0, and northing is the negated log of the
                // conformal latitude term scaled by P_k0.
                x     =  P_k0 * x;
                t     = -P_k0 * Math.Log(utTsfn(y, Math.Sin(y), P_e ));
            } else {
                // On the sphere only points within 1e-7 of a pole are rejected; the tangent grows
                // without bound there.
                if (Math.Abs(Math.Abs(y) - Math.PI/2) <= 1e-7)
                {
                    FError = 100;
                    projectPost(ref _coords, 0, 0);
                    return;
                }

                x = P_k0 * x;
                // Northing equals k0 times ln(tan(pi/4 + lat/2)); for example latitude 45 degrees
                // with k0 1 gives about 0.8814.
                t = P_k0 * Math.Log(Math.Tan(Math.PI / 4.0 + 0.5 * y));
            }

            projectPost(ref _coords, x, t);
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

            if (P_es != 0)
            {
                // The 1.7e+308 returned by utPhi2 is checked as the marker for a latitude it could
                // not find, and the point is then flagged with error 100.
                y2 = utPhi2(Math.Exp(-y / P_k0), P_e );
                if (y2 == 1.7e+308)
                {
                    FError = 100;
                    unprojectPost(ref _coords, 0, 0);
                    return;
                }

                x2 = x / P_k0;
            }
            else
            {
                // This is the exact inverse of the spherical forward formula, so 0.8814 with k0 1
                // gives back about 45 degrees.
                y2 = Math.PI / 2 - 2.0 * Math.Atan(Math.Exp(-y / P_k0));
                x2 = x / P_k0;
            }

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
    /// Custom implementation of Mercator 1SP class.
    /// </summary>
    public class DRAROVEL_CSProjMercator_1SP : DRAROVEL_CSProjMercator
    {
        /// <summary>
        /// Metaclass instance.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjMercator.MetaClass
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
                get { return typeof(DRAROVEL_CSProjMercator_1SP); }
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
                return new DRAROVEL_CSProjMercator_1SP(_epsg, _wkt);
            }
        }

        #region DelphiNET - Pascal Style Methods and other members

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
        public DRAROVEL_CSProjMercator_1SP(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
        }
        #endregion
    }

    /// <summary>
    /// Custom implementation of Mercator 1SP Spherical class.
    /// </summary>
    public class DRAROVEL_CSProjMercator_1SP_Spherical : DRAROVEL_CSProjMercator
    {
        /// <summary>
        /// Metaclass instance.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjMercator.MetaClass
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
                get { return typeof(DRAROVEL_CSProjMercator_1SP_Spherical); }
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
                return new DRAROVEL_CSProjMercator_1SP_Spherical(_epsg, _wkt);
            }
        }
        #region Protected methods

        /// <summary>
        /// Overriden method.
        /// Calculate all param depending on ellipsoid.
        /// </summary>
        override protected internal void datumChanged()
        {
            // Setting both axes to the datum's semi-major axis before the base runs forces the
            // Mercator recalculation to build a sphere of that radius.
            semiMajor = Datum.Ellipsoid.SemiMajor ;
            semiMinor = Datum.Ellipsoid.SemiMajor ;

            base.datumChanged();

            //restrictions to build a proper result
            setValidity(
                FParameters.CentralMeridian,
                3.141418120664594,
                0,
                1.5182619163098672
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
        public DRAROVEL_CSProjMercator_1SP_Spherical(int _epsg, string _wkt)
            : base(_epsg, _wkt)
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppFalseEasting    |
                             DRAROVEL_CSProjParameter.gppFalseNorthing   |
                             DRAROVEL_CSProjParameter.gppStandardParallel_1 |
                             DRAROVEL_CSProjParameter.gppScaleFactor
                             ;

            FIsRevertible = true;

            FIsEllipsoid = true;
            FIsSpheroid = true;

            FDescription = "";

            FParameters.ScaleFactor = 1.0;
            FParameters.StandardParallel_1 = 0.0;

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
            DRAROVEL_CSProjMercator_1SP_Spherical proj ;

            proj = new DRAROVEL_CSProjMercator_1SP_Spherical(EPSG, WKT);

            return (DRAROVEL_CSProjAbstract)proj;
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
