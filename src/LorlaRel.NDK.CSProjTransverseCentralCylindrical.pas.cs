/*
 * Projects spherical longitude and latitude onto a transverse cylindrical plane. The easting is
 * x/√(1−x²) with x = cos(lat)·sin(lon), and the northing is atan2(tan(lat), cos(lon)). The
 * projection works in one direction only: FIsRevertible is false, and Project3D_Ref is the only
 * projection method overridden. Points where |x| reaches 1 set FError to 100 and yield (0, 0).
 * CreateCopy and the MetaClass singleton rebuild instances from an EPSG code and WKT text.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Reflection;
	
    using LorlaRel.RTL;

    /// <summary>
    ///   Class implementing Transverse Central Cylindrical projection.
    /// </summary>
    public class DRAROVEL_CSProjTransverseCentralCylindrical : DRAROVEL_CSProjAbstract
    {
        /// <inheritdoc />
        protected internal override void datumChanged()
        {
            base.datumChanged();
        }

        /// <summary>
        ///   Create instance of projection.
        /// </summary>
        /// <param name="_epsg">
        ///        an EPSG code of projection
        /// </param>
        /// <param name="_wkt">
        ///        a WKT text of projection
        /// </param>
        public DRAROVEL_CSProjTransverseCentralCylindrical( int _epsg, string _wkt )
            : base( _epsg, _wkt )
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible = false;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";
            // Set before datumChanged so that the call already sees the zero value.
            P_es = 0;
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            var result = new DRAROVEL_CSProjTransverseCentralCylindrical( EPSG, WKT );
            return result;
        }

        /// <inheritdoc/>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {            
            double x;
            double y, k;
            double phi = 0, lam = 0;
            
            // projectPre's first output goes into lam and its second into phi.
            projectPre(_coords, ref lam, ref phi);

            // x lies in [−1, 1], so y = 1 − x² drops towards 0 as |x| approaches 1.
            x = Math.Cos(phi) * Math.Sin(lam);
            y = 1 - x * x;
            // Near |x| = 1 the square root below would be zero or tiny, so such points are
            // reported with error 100 instead. Example: phi 0 and lam 90° give x = 1 and y = 0.
            if (y < Consts.EPSILON10)
            {
                FError = 100;
                projectPost( ref _coords, 0, 0 );
                return;
            }
            // Example: phi 0 and lam 45° give x ≈ 0.7071 and y = 0.5, so k = 0.7071 / 0.7071 = 1
            // and the northing is atan2(0, 0.7071) = 0, which maps the point to (1, 0).
            k = x / Math.Sqrt(y);
            // atan2 keeps the sign of cos(lam), so at phi 0 and lam 120° the northing is atan2(0,
            // −0.5) = π rather than 0.
            y = Math.Atan2(Math.Tan(phi), Math.Cos(lam));

            projectPost( ref _coords, k, y );
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #pragma warning disable 1591
        /// <summary>
        /// Hides the abstract base metaclass so that Instance here names this class's singleton.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /* DRAROVEL_CSProjTransverseCentralCylindrical.MetaClass() Constructor */
            public MetaClass()
            {
            }
            internal static readonly DRAROVEL_CSProjTransverseCentralCylindrical.MetaClass fInstance =
                      new DRAROVEL_CSProjTransverseCentralCylindrical.MetaClass();
            public static DRAROVEL_CSProjTransverseCentralCylindrical.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            public override System.Type ActualType
            {
                get
                {
                    return typeof( DRAROVEL_CSProjTransverseCentralCylindrical );
                }
            }

            /// <summary>
            /// An explicit static constructor makes C# initialise fInstance when the type is first
            /// used.
            /// </summary>
            static MetaClass()
            {
            }

            /// <summary>
            /// Creates the projection from an EPSG code and WKT text for callers that hold only the
            /// metaclass.
            /// </summary>
            public override object @new(int _epsg, string _wkt)
            {
                return new DRAROVEL_CSProjTransverseCentralCylindrical(_epsg, _wkt);
            }
    }
    #pragma warning restore 1591
    }
}
