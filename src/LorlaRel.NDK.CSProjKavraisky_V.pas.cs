/*
 * Implements a family of spherical pseudocylindrical projections whose forward and inverse
 * formulas are driven by four protected factors. Q_C_x and Q_C_y scale the output axes, Q_C_p
 * scales latitude before the trigonometry, and Q_tan_mode selects either a sine-based or a
 * tangent-based form. The constructor sets this class's own factors, and the derived classes
 * overwrite them after it returns, so one pair of formulas serves all of them. Project3D_Ref and
 * Unproject3D_Ref do their arithmetic between projectPre/projectPost and
 * unprojectPre/unprojectPost respectively.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Reflection;
	
    using LorlaRel.RTL;

    /// <summary>
    ///   Base class for Kavraisky V projection.
    /// </summary>
    public class DRAROVEL_CSProjKavraisky_V : DRAROVEL_CSProjAbstract
    {
        /// <summary>
        ///   Projection internal factors.
        /// </summary>
        protected double Q_C_x;

        /// <summary>
        ///   Projection internal factors.
        /// </summary>
        protected double Q_C_y;

        /// <summary>
        ///   Projection internal factors.
        /// </summary>
        protected double Q_C_p;

        /// <summary>
        ///   Projection internal factors.
        /// </summary>
        protected int Q_tan_mode;
        /// <inheritdoc />
        protected internal override void datumChanged()
        {
            base.datumChanged();            
            // Neither this method nor the constructor reads the Q factors, so changing them needs
            // no datumChanged call.
            setValidity( FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697 );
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
        public DRAROVEL_CSProjKavraisky_V( int _epsg, string _wkt )
            : base( _epsg, _wkt )
        {
            FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;
            FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                             DRAROVEL_CSProjParameter.gppFalseEasting |
                             DRAROVEL_CSProjParameter.gppFalseNorthing;
            FIsRevertible = true;
            FIsEllipsoid = false;
            FIsSpheroid = true;
            FDescription = "";

            // In mode 0: x' = 0.8999986710 · lon · cos(lat) / cos(0.7383397692 · lat) and y' =
            // 1.50488 · sin(0.7383397692 · lat).
            Q_C_x = 0.899998670990378;
            Q_C_y = 1.5048799999999998800;
            Q_C_p = 0.73833976919498809410;
            Q_tan_mode = 0;

            // Derived constructors call datumChanged again after setting their own factors, and
            // virtual dispatch sends this call to their override.
            datumChanged();
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract CreateCopy()
        {
            return new DRAROVEL_CSProjKavraisky_V( EPSG, WKT );
        }

        /// <inheritdoc/>
        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
        {

            double c;
            double x = 0, y = 0;

            // projectPre fills x and y, and the formula treats them as longitude and latitude,
            // since x is scaled by the cosine of y.
            projectPre(_coords, ref x, ref y);

            // The easting starts as Q_C_x · lon · cos(lat), and the branch below then applies the
            // factor that depends on the mode.
            double xx = Q_C_x * x * Math.Cos(y);
            double yy = Q_C_y;
            // From this point y holds the scaled latitude Q_C_p · lat, and c holds its cosine.
            y *= Q_C_p;
            c = Math.Cos(y);
            // In tangent mode, x' is multiplied by c² and y' = Q_C_y · tan(scaled lat). Otherwise,
            // x' is divided by c and y' = Q_C_y · sin(scaled lat). Example with Q_C_x 1, Q_C_y 2,
            // Q_C_p 0.5, mode 0 and lat 0: c = 1, so x' = lon and y' = 0.
            if (Q_tan_mode > 0)
            {
                xx = xx * c * c;
                yy *= Math.Tan(y);
            }
            else
            {
                xx /= c;
                yy *= Math.Sin(y);
            }

            projectPost(ref _coords, xx, yy);
        }

        /// <inheritdoc/>
        public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
        {

            double lat, c;
            double x = 0, y = 0;

            unprojectPre(_coords, ref x, ref y);

            // Removes the Q_C_y scaling, then atan or utAasin reverses the tan or sin step, using
            // the same mode test as Project3D_Ref.
            y /= Q_C_y;
            if (Q_tan_mode > 0)
                c = Math.Atan(y);
            else
                c = utAasin(y);

            // Despite its name, lat holds the cosine of the scaled latitude here and is used only
            // to undo the easting factor.
            lat = Math.Cos(c);

            // Dividing by Q_C_p turns the scaled latitude back into the latitude passed to
            // unprojectPost.
            c /= Q_C_p;

            // Reverses Q_C_x · lon · cos(lat) first. The branch then divides by c² to undo the
            // tangent mode's multiplication, or multiplies by c to undo the sine mode's division.
            // Example: y' = 0 gives c = 0 and a cosine of 1, so lon = x / Q_C_x.
            double lon = x / (Q_C_x * Math.Cos(c));
            if (Q_tan_mode > 0)
            {
                lon /= (lat * lat);
            }
            else
            {
                lon *= lat;
            }

            unprojectPost(ref _coords, lon, c);
        }

        /// <inheritdoc/>
        public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        #pragma warning disable 1591
        /// <summary>
        /// The derived classes' metaclasses inherit from this one and hide its Instance with their
        /// own singleton.
        /// </summary>
        new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
        {
            /* DRAROVEL_CSProjKavraisky_V.MetaClass() Constructor */
            public MetaClass()
            {
            }
            internal static readonly DRAROVEL_CSProjKavraisky_V.MetaClass fInstance =
                      new DRAROVEL_CSProjKavraisky_V.MetaClass();
            public static DRAROVEL_CSProjKavraisky_V.MetaClass Instance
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
                    return typeof( DRAROVEL_CSProjKavraisky_V );
                }
            }

            static MetaClass()
            {
            }

            /// <summary>
            /// Factory that creates the projection from an EPSG code and WKT text for callers that
            /// hold only the metaclass.
            /// </summary>
            public override object @new(int _epsg, string _wkt)
            {
                return new DRAROVEL_CSProjKavraisky_V(_epsg, _wkt);
            }
    }
    #pragma warning restore 1591
    }
}
