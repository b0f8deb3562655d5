/*
 * Provides an oblique Mercator projection by handing all its work to an inner two-point oblique
 * Mercator object with Q_azi set. datumChanged rebuilds that inner object from this instance's
 * centre, azimuth, rotation, scale and false origin, assigns the datum, and mirrors the inner
 * validity extent and origin. The constructor calls it once after setting defaults. Project3D_Ref
 * and Unproject3D_Ref forward each point to the inner object and copy its error code, so they
 * depend on datumChanged having run. doDestroy releases the inner object before the base teardown.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

		#pragma warning disable 1591 

		public
            class DRAROVEL_CSProjHotineObliqueMercator : DRAROVEL_CSProjAbstract
		#pragma warning restore 1591 
        {
            /// <summary>
            /// Inner projection that does the math; this instance owns it, replaces it on each
            /// datumChanged and releases it in doDestroy.
            /// </summary>
            protected DRAROVEL_CSProjAbstract Q_prj;

            /// <summary>
            /// Set datum.
            /// </summary>
            protected internal override void datumChanged()
            {
                // The previous inner projection goes through FreeObject, and whatever reference
                // that leaves is written back before a new object is built.
                object prj = Q_prj;
                __Global.FreeObject(ref prj);
                Q_prj = (DRAROVEL_CSProjAbstract)prj;

                // Q_azi is set on the new object before any parameter is copied into it.
                Q_prj = new LorlaRel.NDK.DRAROVEL_CSProjHotineObliqueMercatorTwoPoint(0, "") as LorlaRel.NDK.DRAROVEL_CSProjAbstract;
                (Q_prj as LorlaRel.NDK.DRAROVEL_CSProjHotineObliqueMercatorTwoPoint).Q_azi = true;

                // Seven parameters are copied one by one; any parameter not listed here keeps the
                // inner object's own default.
                Q_prj.FParameters.LongitudeOfCenter = FParameters.LongitudeOfCenter;
                Q_prj.FParameters.LatitudeOfCenter = FParameters.LatitudeOfCenter;
                Q_prj.FParameters.FalseEasting = FParameters.FalseEasting;
                Q_prj.FParameters.FalseNorthing = FParameters.FalseNorthing;
                Q_prj.FParameters.Azimuth = FParameters.Azimuth;
                Q_prj.FParameters.XYPlaneRotation = FParameters.XYPlaneRotation;
                Q_prj.FParameters.ScaleFactor = FParameters.ScaleFactor;

                // Datum is assigned only after all parameters are copied, and the validity extent
                // and origin are read only after that assignment.
                Q_prj.Datum = Datum;
                FValidityExtentWGS = Q_prj.ValidityExtentWGS;
                FValidityOriginWGS = Q_prj.ValidityOriginWGS;
            }

            /// <summary>
            /// Frees the inner projection first, then lets the base class finish its own teardown.
            /// </summary>
            protected override void doDestroy()
            {
                object prj = Q_prj;
                __Global.FreeObject(ref prj);
                Q_prj = (DRAROVEL_CSProjAbstract)prj;

                base.doDestroy();
            }

            /// <summary>
            /// Defaults are a centre at 0° longitude and 45° latitude, with a 60° azimuth and a 60°
            /// plane rotation; scale factor and false origin stay as the base left them, and
            /// datumChanged then builds the first inner projection from these values.
            /// </summary>
            public DRAROVEL_CSProjHotineObliqueMercator(int _epsg, string _wkt)
                : base(_epsg, _wkt)
            {
                FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
                FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting |
                                       DRAROVEL_CSProjParameter.gppFalseNorthing |
                                       DRAROVEL_CSProjParameter.gppScaleFactor |
                                       DRAROVEL_CSProjParameter.gppLongitudeOfCenter |
                                       DRAROVEL_CSProjParameter.gppLatitudeOfCenter |
                                       DRAROVEL_CSProjParameter.gppAzimuth |
                                       DRAROVEL_CSProjParameter.gppXYPlaneRotation;
                FIsRevertible = true;
                FIsEllipsoid = true;
                FIsSpheroid = true;
                FDescription = "";
                FParameters.LongitudeOfCenter = 0.0;
                FParameters.LatitudeOfCenter = LorlaRel.RTL.__Global.DegToRad(45.0);
                FParameters.Azimuth = LorlaRel.RTL.__Global.DegToRad(60.0);
                FParameters.XYPlaneRotation = LorlaRel.RTL.__Global.DegToRad(60.0);
                datumChanged();
            }


            /// <summary>
            /// The copy receives only EPSG and WKT, so its constructor reapplies the defaults
            /// before building a fresh inner projection.
            /// </summary>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // do not change - copy constructor
                DRAROVEL_CSProjAbstract prj =
                    new DRAROVEL_CSProjHotineObliqueMercator(this.EPSG, this.WKT);
                return prj;
            }
            /// <summary>
            /// Transforms the point in place through the inner projection and copies its error
            /// code, so a caller reading this object's error sees the inner result.
            /// </summary>
            public override void  Project3D_Ref( ref DRAROVEL_Point3D _coords ) 
            {
                Q_prj.Project3D_Ref( ref _coords );
                FError = Q_prj.Error;
            }
            /// <summary>
            /// Same delegation as Project3D_Ref, in the reverse direction.
            /// </summary>
            public override void  Unproject3D_Ref( ref DRAROVEL_Point3D _coords ) 
            {
                Q_prj.Unproject3D_Ref( ref _coords );
                FError = Q_prj.Error;
            }

            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
            {
                return DRAROVEL_CSProjHotineObliqueMercator.MetaClass.Instance;
            }

            #pragma warning disable 1591

            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
            {
                internal static readonly MetaClass fInstance;

                public MetaClass()
                {
                }

                public static MetaClass Instance
                {
                    get {return fInstance;}
                }

                public override System.Type ActualType {get {return typeof(DRAROVEL_CSProjHotineObliqueMercator);}}

                static MetaClass(){

                    fInstance = new MetaClass();
                }
               public override object @new(int _epsg, string _wkt)
                {
                    return new DRAROVEL_CSProjHotineObliqueMercator(_epsg, _wkt);
                }
            }   
            #pragma warning restore 1591
        }
}
