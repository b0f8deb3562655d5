/*
 * Provides the natural-origin oblique Mercator by delegating to an inner projection chosen in
 * datumChanged: the Swiss oblique Mercator when the azimuth is 90°, otherwise the two-point
 * oblique Mercator with Q_azi set. datumChanged releases the previous inner object, builds the new
 * one, copies seven parameters, assigns the datum and mirrors the validity extent and origin; the
 * constructor calls it last. The transforms forward each point and copy the inner error code.
 * doDestroy frees the inner object before the base teardown.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

		#pragma warning disable 1591 

		public
            class DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin : DRAROVEL_CSProjAbstract
		#pragma warning restore 1591 
        {
            /// <summary>
            /// Inner projection that does the math; this instance owns it, rebuilds it on every
            /// datumChanged and releases it in doDestroy.
            /// </summary>
            protected DRAROVEL_CSProjAbstract Q_prj;

            /// <summary>
            /// Set datum.
            /// </summary>
            protected internal override void datumChanged()
            {
                // The old inner object goes through FreeObject, and the reference it leaves is
                // written back before the replacement is chosen.
                object prj = Q_prj;
                __Global.FreeObject(ref prj);
                Q_prj = (DRAROVEL_CSProjAbstract)prj;

                // An azimuth within 1e-7 rad of π/2 counts as 90°: DegToRad(90.0) selects the
                // Swiss branch, while the default 60° (about 1.0472 rad, 0.52 away) does not.
                if (LorlaRel.RTL.__Global.Abs(FParameters.Azimuth - Math.PI / 2) < 1e-7)
                {
                    Q_prj = new LorlaRel.NDK.DRAROVEL_CSProjSwissObliqueMercator(0, "") as LorlaRel.NDK.DRAROVEL_CSProjAbstract;
                }
                else
                {
                    // Q_azi is set right after creation, before parameters or datum reach the new
                    // object.
                    Q_prj =
                        new LorlaRel.NDK.DRAROVEL_CSProjHotineObliqueMercatorTwoPoint(0, "") as LorlaRel.NDK.DRAROVEL_CSProjAbstract;
                    (Q_prj as DRAROVEL_CSProjHotineObliqueMercatorTwoPoint).Q_azi = true;
                }

                // The same seven parameters are copied whichever branch was taken; any other
                // parameter keeps the inner object's default.
                Q_prj.FParameters.LongitudeOfCenter = FParameters.LongitudeOfCenter;
                Q_prj.FParameters.LatitudeOfCenter = FParameters.LatitudeOfCenter;
                Q_prj.FParameters.FalseEasting = FParameters.FalseEasting;
                Q_prj.FParameters.FalseNorthing = FParameters.FalseNorthing;
                Q_prj.FParameters.Azimuth = FParameters.Azimuth;
                Q_prj.FParameters.XYPlaneRotation = FParameters.XYPlaneRotation;
                Q_prj.FParameters.ScaleFactor = FParameters.ScaleFactor;

                // Assigned only after every parameter is copied.
                Q_prj.Datum = Datum;

                // Q_u_0 is zeroed only when the inner projection is the two-point one, and only
                // after its Datum is assigned. In the Swiss oblique branch the cast yields null
                // and this step is skipped; the centre form keeps its origin at the centre.
                if ((Q_prj as LorlaRel.NDK.DRAROVEL_CSProjHotineObliqueMercatorTwoPoint != null) &&
                    !(this is LorlaRel.NDK.DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter))
                {
                    (Q_prj as DRAROVEL_CSProjHotineObliqueMercatorTwoPoint).Q_u_0 = 0;
                }

                // Read after the datum assignment and after any Q_u_0 change, so they describe the
                // final inner setup.
                FValidityExtentWGS = Q_prj.ValidityExtentWGS;
                FValidityOriginWGS = Q_prj.ValidityOriginWGS;
            }

            /// <summary>
            /// Frees the inner projection first, then runs the base teardown.
            /// </summary>
            protected override void doDestroy()
            {
                object prj = Q_prj;
                __Global.FreeObject(ref prj);
                Q_prj = (DRAROVEL_CSProjAbstract)prj;
                 
                base.doDestroy();
            }

            /// <summary>
            /// Defaults are a centre at 0° longitude and 45° latitude, with azimuth and plane
            /// rotation both 60°, which selects the two-point branch. Because datumChanged is
            /// virtual, a subclass's override already runs here, before the subclass constructor
            /// body.
            /// </summary>
            public DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin(int _epsg, string _wkt)
                : base (_epsg, _wkt)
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
            /// The copy receives only EPSG and WKT, so its constructor reapplies the defaults and
            /// rebuilds the inner projection.
            /// </summary>
            public override DRAROVEL_CSProjAbstract CreateCopy()
            {
                // do not change - copy constructor
                DRAROVEL_CSProjAbstract prj =
                    new DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin(this.EPSG, this.WKT);
                return prj;
            }
            /// <summary>
            /// Transforms the point in place through the inner projection and copies its error code
            /// for callers reading this object.
            /// </summary>
            public override void  Project3D_Ref( ref DRAROVEL_Point3D _coords ) 
            {
                Q_prj.Project3D_Ref( ref _coords );
                FError = Q_prj.Error;
            }
            /// <summary>
            /// Same delegation in the reverse direction.
            /// </summary>
            public override void  Unproject3D_Ref( ref DRAROVEL_Point3D _coords ) 
            {
                Q_prj.Unproject3D_Ref( ref _coords );
                FError = Q_prj.Error;
            }


            public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
            {
                return DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin.MetaClass.Instance;
            }

            #pragma warning disable 1591

            /// <summary>
            /// Per-class singleton factory, created by the static constructor; the centre subclass
            /// hides its members to keep a separate instance.
            /// </summary>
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

                public override System.Type ActualType {get {return typeof(DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin);}}


                static MetaClass(){

                    fInstance = new MetaClass();
                }
               public override object @new(int _epsg, string _wkt)
                {
                    return new DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin(_epsg, _wkt);
                }
            }   
            #pragma warning restore 1591
        }
}
