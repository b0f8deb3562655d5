/*
 * Sets up the centre-origin variant of the natural-origin oblique Mercator, so only the parameter
 * list, the defaults and the datumChanged override differ from the base. Point transforms and
 * teardown come unchanged from the base. The base's datumChanged also tests for this type and then
 * leaves the inner Q_u_0 as computed.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

		#pragma warning disable 1591 

		public
            class DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter : DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin
		#pragma warning restore 1591 
        {
            /// <summary>
            /// Set datum.
            /// </summary>
            protected internal override void datumChanged()
            {
                // The centre form has no plane rotation of its own: the grid is rotated by the
                // azimuth. An azimuth of +90° makes the base pick the Swiss oblique projection.
                FParameters.XYPlaneRotation = FParameters.Azimuth;

                // This must run after the rotation is set, because the base copies it to the inner
                // projection.
                base.datumChanged();

                // Re-reads the validity extent and origin from the inner projection that
                // base.datumChanged has just built.
                FValidityExtentWGS = Q_prj.ValidityExtentWGS;
                FValidityOriginWGS = Q_prj.ValidityOriginWGS;
            }

            /// <summary>
            /// The base constructor runs first, and because C# sends virtual calls to the most
            /// derived override even during construction, it already runs this datumChanged with
            /// the base defaults (azimuth 60°, so rotation 60°). This constructor then sets the
            /// azimuth to 90° and calls datumChanged again, which frees that first inner projection
            /// and builds one in the Swiss oblique branch.
            /// </summary>
            public DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter(int _epsg, string _wkt) : base(_epsg, _wkt)
            {
                FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
                // XYPlaneRotation is left out of the parameter set because datumChanged always
                // overwrites it from the azimuth.
                FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting |
                                      DRAROVEL_CSProjParameter.gppFalseNorthing |
                                      DRAROVEL_CSProjParameter.gppScaleFactor |
                                      DRAROVEL_CSProjParameter.gppLongitudeOfCenter |
                                      DRAROVEL_CSProjParameter.gppLatitudeOfCenter |
                                      DRAROVEL_CSProjParameter.gppAzimuth;
                FIsRevertible = true;
                FIsEllipsoid = true;
                FIsSpheroid = true;
                FDescription = "";
                FParameters.LongitudeOfCenter = 0.0;
                FParameters.LatitudeOfCenter = LorlaRel.RTL.__Global.DegToRad(45.0);
                FParameters.Azimuth = LorlaRel.RTL.__Global.DegToRad(90.0);
                datumChanged();
            }

            /// <summary>
            /// The copy receives only EPSG and WKT; its constructor restores the 90° default
            /// azimuth.
            /// </summary>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // do not change - copy constructor
                DRAROVEL_CSProjAbstract prj =
                    new DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter(this.EPSG, this.WKT);
                return prj;
            }


            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
            {
                return DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter.MetaClass.Instance;
            }

            #pragma warning disable 1591

            /// <summary>
            /// new hides the base class's fInstance and Instance, so each class keeps its own
            /// singleton and GetMetaClass returns this one.
            /// </summary>
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            public new class MetaClass : DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin.MetaClass
            {

                internal static readonly new MetaClass fInstance;

                public MetaClass()
                {
                }

                public static new MetaClass Instance
                {
                    get {return fInstance;}
                }

                public override System.Type ActualType {get {return typeof(DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter);}}


                static MetaClass(){

                    fInstance = new MetaClass();
                }
               public override object @new(int _epsg, string _wkt)
                {
                    return new DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter(_epsg, _wkt);
                }
            }   
            #pragma warning restore 1591
        }
}
