/*
 * Converts coordinates between a projected system and WGS or its geographic system, and estimates
 * extents and validity boundaries in either space. The constructor only resolves the geographic
 * system and units and records the projection code. prepareProjection builds and caches a
 * configured projection on first use, so a missing projection surfaces only then. Each point
 * conversion resets FError, scales by the units factor, runs the projection and the datum in
 * opposite orders for the two directions, and stops early when the projection reports an error.
 * ExtentFromWGS and ExtentToWGS pick one of three strategies: corner sampling, a radial search
 * around the projection's validity origin, or intersecting the extent with the getBoundings
 * polygon.
 */
using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Projected Coordinate System defines a transformation from geographic
    /// coordinates to Cartesian coordinates on a flat earth. These
    /// transformations are commonly referred to as map projections, and
    /// have been studied for centuries.
    /// </summary>
    public partial class DRAROVEL_CSProjectedCoordinateSystem : DRAROVEL_CSCoordinateSystem
    {
        /// <summary>
        /// Resolved by EPSG in the constructor, which throws when it is missing. Its Datum and
        /// Units.Factor take part in every conversion below.
        /// </summary>
        private DRAROVEL_CSGeographicCoordinateSystem   fGeocs;
        /// <summary>
        /// Linear units of the projected coordinates. Projected input is multiplied by Factor
        /// before unprojecting, and projected output is divided by it after projecting.
        /// </summary>
        private DRAROVEL_CSUnits                        fUnits;
        /// <summary>
        /// Stays null until prepareProjection fills it. The conversion methods check it themselves
        /// instead of going through the Projection property.
        /// </summary>
        private DRAROVEL_CSProjAbstract                 fProjection;
        /// <summary>
        /// Holds the parameters passed to the constructor. prepareProjection hands them to the
        /// projection copy through All.
        /// </summary>
        private DRAROVEL_CSProjParametersInternal       fParams;
        /// <summary>
        /// Copied from the listed projection at construction. It keeps its default value when that
        /// projection code is not in the list.
        /// </summary>
        private DRAROVEL_CSProjParameter                fParamsSet;
        /// <summary>
        /// Kept so that the projection can be looked up again, lazily, in prepareProjection.
        /// </summary>
        private int                                 fProjEPSG;
        /// <summary>
        /// Stored from the constructor's _area argument and not read anywhere else in this class.
        /// </summary>
        private int                                 fAreaEPSG;

      #region NDK metadata 

        /// <summary>
        /// Type metadata object
        /// </summary>
        public class MetaClass 
        {
            /// <summary>
            /// Created once when the class is initialised. Instance and GetMetaClass both return
            /// this same object.
            /// </summary>
            internal static readonly DRAROVEL_CSProjectedCoordinateSystem.MetaClass fInstance = new DRAROVEL_CSProjectedCoordinateSystem.MetaClass();
            /// <summary>
            /// Get singleton that represent metaclass object
            /// </summary>
            public static DRAROVEL_CSProjectedCoordinateSystem.MetaClass Instance 
            { 
                get { return fInstance; } 
            }

            #region MetaClass internal properties

            /// <summary>
            /// Actual class type
            /// </summary>
            public virtual System.Type ActualType
            {
                get
                {
                    return typeof( DRAROVEL_CSProjectedCoordinateSystem );
                }
     
            }
            #endregion

            #region MetaClass internal methods

            /// <inheritdoc cref="DRAROVEL_CSProjectedCoordinateSystem"/>
            public virtual object @new(int _epsg, string _wkt, int _geogcs, int _units, int _projection, DRAROVEL_CSProjParameters _parameters)
            {
               // Goes through the six-argument constructor, which forwards false for _reversed and
               // 0 for _area.
               return new DRAROVEL_CSProjectedCoordinateSystem(_epsg, _wkt, _geogcs, _units, _projection, _parameters);
            }

            /// <summary>
            /// <para>
            /// For internal use only.
            /// </para>
            /// 
            /// <inheritdoc cref="DRAROVEL_CSProjectedCoordinateSystem"/>
            /// </summary>
            public virtual object @new(int _epsg, string _wkt, int _geogcs, int _units, int _projection, DRAROVEL_CSProjParameters _parameters,
                                       bool _reversed, int _area)
            {
               // Exposes the full constructor, including axis swapping and the area code.
               return new DRAROVEL_CSProjectedCoordinateSystem(_epsg, _wkt, _geogcs, _units, _projection, _parameters, _reversed, _area);
            }

            #endregion
        }
      #endregion

        /// <summary>
        /// Returns the cached projection, or builds it on the first call. The listed object is not
        /// configured itself; its CreateCopy result gets the constructor's parameters and this
        /// system's datum, and that copy is kept. Throws EGIS_Exception with fProjEPSG when the
        /// code is not in the projection list, so a bad code passes the constructor and fails here.
        /// </summary>
        private DRAROVEL_CSProjAbstract prepareProjection()
        {
            if ( fProjection == null ) {
                DRAROVEL_CSProjAbstract tmp = __Global.CSProjList().ByEPSG( fProjEPSG );
                if ( tmp == null ) {
                    throw new EGIS_Exception(
                        __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_PROJECTION_NOEXIST ),
                        "", fProjEPSG
                    );
                }

                // Parameters and datum are applied only to the copy, so the object held in the
                // list is left untouched.
                fProjection = tmp.CreateCopy();

                fProjection.Parameters = fParams.All;
                fProjection.Datum = fGeocs.Datum;                
            }
            return fProjection;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // FreeObject takes a ref object, so the field goes through a local. Whatever
            // FreeObject leaves in tmp is written back to fProjection.
            Object tmp = fProjection;
            __Global.FreeObject( ref tmp );
            fProjection = (DRAROVEL_CSProjAbstract)tmp;

            base.doDestroy();
        }

        /// <summary>
        /// Create an instance of cs.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT string</param>
        /// <param name="_geogcs">EPSG GCS code</param>
        /// <param name="_units">EPSG UNITS code</param>
        /// <param name="_projection">EPSG Projection code</param>
        /// <param name="_parameters">Parameters specific to projection</param>
        public DRAROVEL_CSProjectedCoordinateSystem(
            int _epsg, string _wkt, int _geogcs, int _units, int _projection,
            DRAROVEL_CSProjParameters _parameters )
            : this( 
                _epsg, _wkt, _geogcs, _units, _projection, 
                _parameters, false, 0
            )
        {
        }

        /// <summary>
        /// Create an instance of cs.
        /// </summary>
        /// <param name="_epsg">EPSG code</param>
        /// <param name="_wkt">WKT string</param>
        /// <param name="_geogcs">EPSG GCS code</param>
        /// <param name="_units">EPSG UNITS code</param>
        /// <param name="_projection">EPSG Projection code</param>
        /// <param name="_parameters">Parameters specific to projection</param>
        /// <param name="_reversed">if true, then x and y axis are switched</param>
        /// <param name="_area">EPSG code of the area of use</param>
        /// <exception cref="EGIS_Exception">thrown if the geographic system or the units do not
        /// exist; a missing projection is reported on first use of Projection</exception>
        public DRAROVEL_CSProjectedCoordinateSystem(
            int _epsg, string _wkt, int _geogcs, int _units, int _projection,
            DRAROVEL_CSProjParameters _parameters, bool _reversed, int _area )
            : base( _epsg, _wkt )
        {
            // Lookups run in a fixed order: geographic system, then units, then projection. The
            // first missing code throws and stops construction.
            DRAROVEL_CSProjAbstract proj;

            fGeocs = __Global.CSGeographicCoordinateSystemList().ByEPSG( _geogcs );
            if ( fGeocs == null )
                throw new EGIS_Exception(
                    __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_GEOCS_NOEXIST ), "", _geogcs
                );

            fUnits = __Global.CSUnitsList().ByEPSG( _units );
            if ( fUnits == null )
                throw new EGIS_Exception(
                    __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_UNITS_NOEXIST ), "", _units
                );

            // Only the code is stored here. The configured projection is built later by
            // prepareProjection.
            fProjEPSG = _projection;
            // The set of parameters in use is the one of the projection.
            proj = __Global.CSProjList().ByEPSG( _projection );
            // This lookup only reads ParametersSet. A missing projection is tolerated here and
            // reported on first use.
            if ( proj != null )
                fParamsSet = proj.ParametersSet;
            // The parameters are stored as given and are not checked against fParamsSet.
            fParams.All = _parameters;

            // Stored in the base class field. No conversion method in this class reads it.
            FReversedCoordinates = _reversed;
            fAreaEPSG            = _area;
        }

        #region DRAROVEL_Serializable

        /// <inheritdoc/>
        public override void Assign( object _source )
        {
            // The base state is copied first, then the projected-system fields.
            base.Assign(_source);

            // These are reference copies, so source and target share the same geographic system,
            // projection instance, parameters and units objects afterwards. The cast assumes
            // _source is a DRAROVEL_CSProjectedCoordinateSystem.
            fGeocs              = ( _source as DRAROVEL_CSProjectedCoordinateSystem ).fGeocs;
            fProjection         = ( _source as DRAROVEL_CSProjectedCoordinateSystem ).fProjection;
            fProjEPSG           = ( _source as DRAROVEL_CSProjectedCoordinateSystem ).fProjEPSG;
            fParams             = ( _source as DRAROVEL_CSProjectedCoordinateSystem ).fParams;
            fParamsSet          = ( _source as DRAROVEL_CSProjectedCoordinateSystem ).fParamsSet;
            fUnits              = ( _source as DRAROVEL_CSProjectedCoordinateSystem ).fUnits;
        }
        #endregion
       
        #region DRAROVEL_CSAbstract

        /// <summary>
        /// Builds the full WKT text by filling the GIS_RS_CS_PROJCS_WKT resource template. The name
        /// part comes from the ESRI mapping list when that list has this EPSG code. Otherwise this
        /// system's own WKT is used.
        /// </summary>
        protected override string getFullWKT()
        {
            String s = null;
            String sp;
            double f, fu;
            DRAROVEL_CSAbstract csa;

            // A match in this list replaces only the first template argument. All other parts come
            // from this object.
            csa = __Global.esriProjcsMapList().ByEPSG(EPSG);
            if (csa != null)
                sp = csa.WKT;
            else
                sp = WKT;

            // fu converts angular parameters and f converts linear ones for wktParams. f is also
            // written into the WKT as the units factor.
            fu = Geocs.Units.Factor;
            f = Units.Factor;

            // The order of arguments must match the placeholders in the resource template.
            // Touching Projection here can throw if the projection code does not exist.
            return LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_CS_PROJCS_WKT), new object[] {
                sp, Geocs.FullWKT, Projection.WKT, 
                wktId(Projection), 
                wktParams(ref s, fu, f), 
                Units.WKT, 
                __Global.DotFloatToStr(f), 
                wktId(Units), 
                wktId(this)
            });
                   
        }

        /// <inheritdoc/>
        protected override DRAROVEL_Extent getValidityExtentWGS() {
            // Goes through the Projection property, so it may build the projection or throw.
            return this.Projection.ValidityExtentWGS;
        }

        /// <inheritdoc/>
        protected override Object getBoundings( bool _wgs ) {
            DRAROVEL_ShapePolygon polygon;
            DRAROVEL_Extent wgs_extent;
            DRAROVEL_Point wgs_origin, p, pc, pw = new DRAROVEL_Point(), dw, dp;
            double ang, ang_step, cos, sin, r;
            bool found;

            // Approximates the region where projecting and then unprojecting both succeed. It
            // casts 72 rays from the validity origin, one every 5 degrees, and finds the farthest
            // point on each ray that still round-trips. The result is one polygon part, in WGS
            // when _wgs is true and in projected coordinates otherwise.
            wgs_origin = Projection.ValidityOriginWGS;
            wgs_extent = Projection.ValidityExtentWGS;
            polygon    = new DRAROVEL_ShapePolygon();

            polygon.Lock( DRAROVEL_Lock.gisLockExtent );
            try {
                polygon.AddPart();

                // start - center of the validity origin from WGS
                p = FromWGS(wgs_origin);

                // A ray direction of 0 gives the offset (0, -r), straight down in Y. At π/2 it
                // gives (+r, 0), so the rays sweep from -Y toward +X.
                ang = 0;
                while ( ang < Math.PI * 2 ) {
                    // r starts at π/180*10 and is added straight to WGS X and Y. Ray lengths are
                    // therefore in the same units as the WGS coordinates. The search stops once r
                    // reaches 2π.
                    r        = Math.PI/180 * 10;
                    found    = false;
                    dw       = wgs_origin;
                    dp       = p;
                    ang_step = Math.PI/180 * 10;
                    
                    while ( r < Math.PI * 2 ) {
                        // The names cos and sin are swapped relative to the functions they call.
                        // They hold the X and Y offsets along the ray.
                        cos = Math.Sin( ang ) * r;
                        sin = -Math.Cos( ang ) * r;

                        pw.X = wgs_origin.X + cos;
                        pw.Y = wgs_origin.Y + sin;

                        // A point outside the validity extent counts as a failure. decRadius steps
                        // back and refines, and ends the ray once the step is below 1e-5.
                        if ( !__Global.GisIsPointInsideExtent( pw, wgs_extent ) ) {
                            if ( decRadius(ref r, ref ang_step) )
                                break;
                            continue;                            
                        }

                        // FromWGS is expected to report problems through Error rather than by
                        // throwing, so Error is checked next.
                        pc = FromWGS(pw);

                        // Error is checked after FromWGS, and again after ToWGS further on,
                        // because a point is only accepted when it survives both directions.
                        if ( Error > 0 ) {
                            if ( decRadius(ref r, ref ang_step) )
                                break;
                            continue;
                        }

                        // The inverse can throw for bad input. Here a throw is treated the same as
                        // an Error result.
                        try {
                            ToWGS(pc);
                            if (Error > 0) {
                                if ( decRadius(ref r, ref ang_step) )
                                    break;
                                continue;                                    
                            }
                        }
                        catch {
                            if ( decRadius(ref r, ref ang_step) )
                                break;
                            continue;                                
                        }                                

                        // The point round-tripped, so it becomes the current outermost candidate
                        // and r moves out by the current step. Example: r = 0.1745 with step
                        // 0.1745 moves to 0.3491.
                        found = true;

                        dw = pw;
                        dp = pc;
                        r  = r + ang_step;
                    }

                    // A ray that never found a valid point adds nothing. The polygon can therefore
                    // have fewer than 72 points.
                    if ( found ) {
                        if ( _wgs ) 
                            polygon.AddPointUnconditional( dw );
                        else 
                            polygon.AddPointUnconditional( dp );
                    }
                    
                    // The direction advances by 5 degrees, giving directions 0, 5, …, 355 degrees.
                    ang += Math.PI / 180.0 * 5.0;
                }

            }
            finally{
                // The finally block unlocks the polygon even when a conversion throws.
                polygon.Unlock();
            }

            return polygon;
        }

        /// <summary>
        /// Builds a closed ring along the four sides of _extent, with 18 segments per side. Each
        /// side adds its starting corner plus 17 interpolated points, so the ring has 72 points.
        /// The ring is used later for intersecting with getBoundings.
        /// </summary>
        protected Object getExtentPolygon( DRAROVEL_Extent _extent ) {
            DRAROVEL_Point p = new DRAROVEL_Point(), inc = new DRAROVEL_Point();
            Object polygon;

            polygon = new DRAROVEL_ShapePolygon();
            ((DRAROVEL_ShapePolygon)polygon).Lock( DRAROVEL_Lock.gisLockExtent );
            ((DRAROVEL_ShapePolygon)polygon).AddPart();

            // left side
            p = __Global.GisPoint( _extent.XMin, _extent.YMin );
            ((DRAROVEL_ShapePolygon)polygon).AddPoint( p );
            // Example: YMin = 0 and YMax = 90 give a step of 5. The left side then runs 0, 5, …,
            // 85, and the top-left corner at 90 is added separately.
            inc.Y = ( _extent.YMax - _extent.YMin ) / 18;
            createMeridian( polygon, ref p, inc );

            // top side
            p = __Global.GisPoint( _extent.XMin, _extent.YMax );
            ((DRAROVEL_ShapePolygon)polygon).AddPoint( p );
            inc.X = ( _extent.XMax - _extent.XMin ) / 18;
            createParallel( polygon, ref p, inc );

            // right side
            p = __Global.GisPoint( _extent.XMax, _extent.YMax );
            ((DRAROVEL_ShapePolygon)polygon).AddPoint( p );
            // Negating the steps makes the right side run downward and the bottom side run
            // leftward, so the ring keeps one direction of travel.
            inc.Y = -inc.Y;
            createMeridian( polygon, ref p, inc );

            // bottom side
            p = __Global.GisPoint( _extent.XMax, _extent.YMin );
            ((DRAROVEL_ShapePolygon)polygon).AddPoint( p );
            inc.X = -inc.X;
            createParallel( polygon, ref p, inc );

            ((DRAROVEL_ShapePolygon)polygon).Unlock();

            // Unlike getBoundings, no try/finally guards the Lock/Unlock pair here.
            return polygon;
        }

        /// <inheritdoc
        /// cref="LorlaRel.NDK.DRAROVEL_CSAbstract"/>
        public override DRAROVEL_Point ToGeocs(DRAROVEL_Point _coords)
        {
            // Converts projected coordinates to geographic ones. Steps: scale by the projection
            // units factor, unproject, apply Datum.ToWGS3D_Ref, then divide by the geographic
            // units factor. Z and M are forced to zero, so only X and Y matter.
            DRAROVEL_Point3D pt3D;
            DRAROVEL_Point pt = new DRAROVEL_Point();

            pt3D = new DRAROVEL_Point3D();

            // The error is reset on every call, so callers see only this conversion's result.
            FError = 0;
            pt3D.X = _coords.X * fUnits.Factor;
            pt3D.Y = _coords.Y * fUnits.Factor;
            pt3D.Z = 0;
            pt3D.M = 0;

            // The projection is built lazily. If the code is missing, prepareProjection throws
            // here.
            if (fProjection == null)
                prepareProjection();

            fProjection.Unproject3D_Ref(ref pt3D);
            // On failure the returned point is the fresh, untouched pt, not a partly converted
            // value. Callers must check Error.
            if (fProjection.Error != 0)
            {
                FError = fProjection.Error;
                return pt;
            }

            // The datum step runs only after a successful unprojection, and always in this order:
            // projection first, then datum.
            fGeocs.Datum.ToWGS3D_Ref(ref pt3D);

            // Example: with a geographic units factor of 0.5, an X of 1.0 after the datum step is
            // returned as 2.0.
            pt.X = pt3D.X / fGeocs.Units.Factor;
            pt.Y = pt3D.Y / fGeocs.Units.Factor;

            return pt;
        }

        /// <inheritdoc
        /// cref="LorlaRel.NDK.DRAROVEL_CSAbstract"/>
        public override DRAROVEL_Point3D ToGeocs3D(DRAROVEL_Point3D _coords)
        {
            // Same steps as ToGeocs, except that Z and M pass through unscaled.
            DRAROVEL_Point3D pt3D;

            pt3D = new DRAROVEL_Point3D();

            FError = 0;
            pt3D.X = _coords.X * fUnits.Factor;
            pt3D.Y = _coords.Y * fUnits.Factor;
            pt3D.Z = _coords.Z;
            pt3D.M = _coords.M;

            if (fProjection == null)
                prepareProjection();

            fProjection.Unproject3D_Ref(ref pt3D);
            if (fProjection.Error != 0)
            {
                FError = fProjection.Error;
                // Unlike ToGeocs, this returns pt3D as the failed unprojection left it. It is not
                // a default point.
                return pt3D;
            }

            fGeocs.Datum.ToWGS3D_Ref(ref pt3D);

            pt3D.X = pt3D.X / fGeocs.Units.Factor;
            pt3D.Y = pt3D.Y / fGeocs.Units.Factor;

            return pt3D;
        }

        /// <inheritdoc
        /// cref="LorlaRel.NDK.DRAROVEL_CSAbstract"/>
        public override DRAROVEL_Point FromGeocs(DRAROVEL_Point _coords)
        {
            // The inverse of ToGeocs. Input is multiplied by the geographic units factor, the
            // datum step runs first, then the projection, and the result is divided by the
            // projected units factor.
            DRAROVEL_Point3D pt3D;
            DRAROVEL_Point pt = new DRAROVEL_Point();

            pt3D = new DRAROVEL_Point3D();

            FError = 0;
            pt3D.X = _coords.X * fGeocs.Units.Factor;
            pt3D.Y = _coords.Y * fGeocs.Units.Factor;
            pt3D.Z = 0;
            pt3D.M = 0;
            // The datum is applied before the projection because the projection works on
            // coordinates already on this system's datum. This mirrors ToGeocs, which unprojects
            // first.
            fGeocs.Datum.FromWGS3D_Ref(ref pt3D);

            if (fProjection == null)
                prepareProjection();

            fProjection.Project3D_Ref(ref pt3D);
            if (fProjection.Error != 0)
            {
                FError = fProjection.Error;
                return pt;
            }

            // Example: a projected X of 500000 with a units factor of 0.3048 is returned as about
            // 1640419.95.
            pt.X = pt3D.X / fUnits.Factor;
            pt.Y = pt3D.Y / fUnits.Factor;

            return pt;
        }

        /// <inheritdoc
        /// cref="LorlaRel.NDK.DRAROVEL_CSAbstract"/>
        public override DRAROVEL_Point3D FromGeocs3D(DRAROVEL_Point3D _coords)
        {
            // Same as FromGeocs, but Z and M are copied through. Neither the datum step nor the
            // final division touches them.
            DRAROVEL_Point3D pt3D;

            pt3D = new DRAROVEL_Point3D();

            FError = 0;
            pt3D.X = _coords.X * fGeocs.Units.Factor;
            pt3D.Y = _coords.Y * fGeocs.Units.Factor;
            pt3D.Z = _coords.Z;
            pt3D.M = _coords.M;
            fGeocs.Datum.FromWGS3D_Ref(ref pt3D);

            if (fProjection == null)
                prepareProjection();

            fProjection.Project3D_Ref(ref pt3D);
            if (fProjection.Error != 0)
            {
                FError = fProjection.Error;
                return pt3D;
            }

            pt3D.X = pt3D.X / fUnits.Factor;
            pt3D.Y = pt3D.Y / fUnits.Factor;

            return pt3D;
        }

        /// <inheritdoc
        /// cref="DRAROVEL_CSAbstract"/>
        public override void ToWGS3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            // Works in place. X, Y and Z are multiplied by the projected units factor, then
            // unprojected and moved through the datum. No geographic units factor is applied
            // afterwards.
            FError = 0;
            _coords.X = _coords.X * fUnits.Factor;
            _coords.Y = _coords.Y * fUnits.Factor;
            // Z is scaled here as well, unlike ToGeocs3D, which leaves Z unscaled.
            _coords.Z = _coords.Z * fUnits.Factor;

            if (fProjection == null)
                prepareProjection();

            fProjection.Unproject3D_Ref(ref _coords);

            if (fProjection.Error != 0)
            {
                FError = fProjection.Error;
                return;
            }

            // If the projection fails, the method returns before this point, and _coords keeps its
            // scaled, partly converted values.
            fGeocs.Datum.ToWGS3D_Ref(ref _coords);
        }

        /// <inheritdoc
        /// cref="DRAROVEL_CSAbstract"/>
        public override void FromWGS3D_Ref(ref DRAROVEL_Point3D _coords)
        {
            // The in-place inverse of ToWGS3D_Ref: datum first, then projection, then X, Y and Z
            // are divided by the projected units factor.
            FError = 0;
            fGeocs.Datum.FromWGS3D_Ref(ref _coords);

            if (fProjection == null)
                prepareProjection();

            fProjection.Project3D_Ref(ref _coords);
            if (fProjection.Error != 0)
            {
                FError = fProjection.Error;
                return;
            }

            // These divisions are skipped on a projection error, so a failed call leaves _coords
            // in projection units.
            _coords.X = _coords.X / fUnits.Factor;
            _coords.Y = _coords.Y / fUnits.Factor;
            _coords.Z = _coords.Z / fUnits.Factor;

        }

        /// <inheritdoc
        /// cref="LorlaRel.NDK.DRAROVEL_CSAbstract"/>
        public override DRAROVEL_Extent ExtentFromWGS(DRAROVEL_Extent _extent)
        {
            // Chooses an extent strategy. The order of the tests matters: degenerate and
            // origin-touching extents go to corner sampling before the origin-inside test, and
            // everything else uses polygon intersection. FError is set by whichever helper runs.
            DRAROVEL_Point wgs_origin,
                       p;

            wgs_origin = Projection.ValidityOriginWGS;
            p = FromWGS(wgs_origin);

            // An extent with zero width or height (within 1e-10) cannot enclose the origin.
            // Example: XMin = XMax = 3 goes straight to corner sampling.
            if (
                (Math.Abs(_extent.XMin - _extent.XMax) < 1e-10) ||
                (Math.Abs(_extent.YMin - _extent.YMax) < 1e-10)
               ) {
                return extentTouchOriginFromWGS(_extent);
            } else if (( Math.Abs(_extent.XMin - wgs_origin.X) < 1e-10 ) ||
                   ( Math.Abs(_extent.YMin - wgs_origin.Y) < 1e-10 ) ||
                   ( Math.Abs(_extent.XMax - wgs_origin.X) < 1e-10 ) ||
                   ( Math.Abs(_extent.YMax - wgs_origin.Y) < 1e-10 ) ) {
                // An edge lying on the origin's X or Y would put ray points on the boundary, so
                // corner sampling is used instead.
                return extentTouchOriginFromWGS(_extent);
            }
            else if ( __Global.GisIsPointInsideExtent( wgs_origin, _extent ) ) {
                // The radial search needs the origin strictly usable as the ray centre. It
                // receives both the WGS origin and its projected image p.
                return extentFromWGS(_extent, wgs_origin, p);
            }

            // The projection origin is outside the extent, so the extent is clipped against the
            // getBoundings polygon.
            return extentPolyFromWGS(_extent);
        }        

        /// <inheritdoc
        /// cref="LorlaRel.NDK.DRAROVEL_CSAbstract"/>
        public override DRAROVEL_Extent ExtentToWGS(DRAROVEL_Extent _extent)
        {
            DRAROVEL_Point wgs_origin,
                       p;

            // FError is cleared here, but every branch below sets it again at the end.
            FError = 0;

            wgs_origin = Projection.ValidityOriginWGS;
            p = FromWGS(wgs_origin);

            // The degeneracy tolerance here is 1e-7, looser than the 1e-10 used in ExtentFromWGS.
            if ((Math.Abs(_extent.XMin - _extent.XMax) < 1e-7) ||
                (Math.Abs(_extent.YMin - _extent.YMax) < 1e-7)) {
                return extentTouchOriginToWGS(_extent);

            } else if (__Global.GisIsPointInsideExtent( p, _extent )) {
                // The test uses the projected origin p against the projected _extent. The search
                // itself still runs from the WGS origin.
                return extentToWGS(wgs_origin, _extent);
            }
            // The same fallback as ExtentFromWGS, but the boundary is taken in projected space and
            // the points are mapped back to WGS.
            return extentPolyToWGS(_extent);
        }      

        #endregion

        #region Properties

        /// <summary>
        /// GeographicCoordinateSystem associated with current CS.
        /// </summary>
        public DRAROVEL_CSGeographicCoordinateSystem  Geocs {
            get { return fGeocs;  }
        }

        /// <summary>
        /// Projection.
        /// </summary>
        public DRAROVEL_CSProjAbstract                Projection {
            // Each read may build the projection on first access. It throws EGIS_Exception when
            // the projection code is unknown.
            get { return prepareProjection(); }
        }

        /// <summary>
        /// Projection units.
        /// </summary>
        public DRAROVEL_CSUnits                       Units {
            get { return fUnits; }
        }

      
        /// <summary>
        /// Projection parameters.
        /// </summary>
        public DRAROVEL_CSProjParametersInternal      ProjectionParams {
            // Returns the stored parameter holder. This is the value that prepareProjection
            // assigns into the projection.
            get { return fParams; }
        }

        /// <summary>
        /// Projection parameter set.
        /// </summary>
        public DRAROVEL_CSProjParameter               ProjectionParamsSet {
            get { return fParamsSet; }
        }

        /// <summary>
        /// EPSG code of projection.
        /// </summary>
        public int                                ProjectionEPSG {
            get { return fProjEPSG; }
        }            

        #endregion

        /// <summary>
        /// Get metaclass object of the type.
        /// </summary>
        public virtual DRAROVEL_CSProjectedCoordinateSystem.MetaClass GetMetaClass()
        {
            // Every instance returns the same shared metaclass object.
            return DRAROVEL_CSProjectedCoordinateSystem.MetaClass.fInstance;
        }

        /// <summary>
        /// EPSG codes below 200000 get an identifier clause built from a resource template. Larger
        /// codes get an empty string. Example: 2180 is formatted, 300001 gives "".
        /// </summary>
        private String wktId( 
            DRAROVEL_CSAbstract             _cs
        ) {
            return ( _cs.EPSG < 200000 ) ?
                    LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_CS_PROJCS_ESRI_WKT), new object[] { _cs.EPSG }) :
                    "";
        }

        /// <summary>
        /// Appends one name/value line, formatted with the GIS_RS_CS_PROJCS_CMDLINE template, to
        /// _cmdLine. The other overloads turn their value into text and then call this one.
        /// </summary>
        private void cmdLine(
            String                      _fld,
            String                      _val,
            ref String                  _cmdLine
        ) {
            _cmdLine += LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_CS_PROJCS_CMDLINE), new object[] { _fld, _val } );
        }

        private void cmdLine(
            String                      _fld,
            double                      _val,
            ref String                  _cmdLine
        ) {
            cmdLine( _fld, __Global.DotFloatToStr( (_val) ), ref _cmdLine );
        }

        /// <summary>
        /// Used for linear parameters. The value is divided by the unit and rounded with RoundTo at
        /// digit -4. Example: 152400.3048 divided by 0.3048 gives 500001.
        /// </summary>
        private void cmdLine(
            String                      _fld,
            double                      _val,
            double                      _unit,
            ref String                  _cmdLine
        ) {
            cmdLine( _fld, __Global.DotFloatToStr( LorlaRel.RTL.__Global.RoundTo( _val / _unit, -4 ) ), ref _cmdLine );
        }

        /// <summary>
        /// Used for angular parameters. The value is divided by the unit with no rounding, unlike
        /// the linear overload above.
        /// </summary>
        private void cmdLine(
            String                      _fld,
            double                      _val,
            double                      _unit,
            bool                        angle,
            ref String                  _cmdLine
        ) {
            cmdLine( _fld, __Global.DotFloatToStr(_val / _unit), ref _cmdLine );
        }

        private void cmdLine(
            String                      _fld,
            int                         _val,
            ref String                  _cmdLine
        ) {
            cmdLine( _fld, LorlaRel.RTL.__Global.IntToStr(_val), ref _cmdLine );
        }

        /// <summary>
        /// Builds the parameter section of the WKT, one line for each bit set in
        /// Projection.ParametersSet, in a fixed order. _cmdLine is cleared first and is also the
        /// return value. Angles are divided by the geographic units factor and linear values by the
        /// projected units factor.
        /// </summary>
        private String wktParams(
            ref String                  _cmdLine,
            double                      _uGeoCS,
            double                      _uPrj
        ) {
            _cmdLine = "";

            // Longitudes are written relative to the prime meridian. Example: a central meridian
            // of 0.30, a prime meridian of 0.04 and a unit of 0.01 give 26.
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppCentralMeridian ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_CENTMERID,
                         Projection.CentralMeridian - Geocs.PrimeMeridian.Longitude, _uGeoCS, true, ref  _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppLatitudeOfOrigin  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_LATORIGN,
                         Projection.LatitudeOfOrigin, _uGeoCS, true, ref _cmdLine
                        );
            // False easting and northing go through the rounding linear overload.
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppFalseEasting  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_FALSEEST,
                         Projection.FalseEasting, _uPrj, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppFalseNorthing  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_FALSENRTH,
                         Projection.FalseNorthing, _uPrj, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppStandardParallel_1  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_STDPALLEL1,
                         Projection.StandardParallel_1, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppStandardParallel_2  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_STDPALLEL2,
                         Projection.StandardParallel_2, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppPseudoStandardParallel_1  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_PSTDPALLEL1,
                         Projection.PseudoStandardParallel_1, _uGeoCS, true, ref _cmdLine
                        );
            // Zone goes through the int overload and is written as an integer.
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppZone  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_ZONE,
                         Projection.Zone, ref _cmdLine
                        );
            // Scale factors are written without any unit conversion.
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppScaleFactor  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_SCALEFACT,
                         Projection.ScaleFactor, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppLongitudeOfCenter  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_LONGORIGN,
                         Projection.LongitudeOfCenter - Geocs.PrimeMeridian.Longitude, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppLatitudeOfCenter  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_LATCENTER,
                         Projection.LatitudeOfCenter, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppAzimuth  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_AZIMUTH,
                         Projection.Azimuth, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppLongitudeOfPoint_1  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_LONGPNT1,
                         Projection.LongitudeOfPoint_1 - Geocs.PrimeMeridian.Longitude, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppLatitudeOfPoint_1  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_LATPNT1,
                         Projection.LatitudeOfPoint_1, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppLongitudeOfPoint_2  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_LONGPNT2,
                         Projection.LongitudeOfPoint_2 - Geocs.PrimeMeridian.Longitude, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppLatitudeOfPoint_2  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_LATPNT2,
                         Projection.LatitudeOfPoint_2, _uGeoCS, true, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppXScale  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_XSCALE,
                         Projection.XScale, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppYScale  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_YSCALE,
                         Projection.YScale, ref _cmdLine
                        );
            if ( ( Projection.ParametersSet & DRAROVEL_CSProjParameter.gppXYPlaneRotation  ) != 0 )
                cmdLine( __Global.GIS_CSPROJPARAM_XYROT,
                         Projection.XYPlaneRotation, _uGeoCS, true, ref _cmdLine
                        );

            return _cmdLine;
        }

        /// <summary>
        /// Adds 17 points, moving by _inc.X each time. Because _p is passed by ref, the caller's
        /// point ends 17 steps from its start.
        /// </summary>
        private void createParallel (
            Object                   _polygon,
            ref DRAROVEL_Point           _p,
            DRAROVEL_Point               _inc
        ) {
            for( int i=1; i<18; i++ ) {
                _p.X  = _p.X + _inc.X;
                ( _polygon as DRAROVEL_ShapePolygon ).AddPoint( _p );
            }
        }

        /// <summary>
        /// The vertical counterpart of createParallel: it adds 17 points, moving by _inc.Y each
        /// time.
        /// </summary>
        private void createMeridian (
            Object                   _polygon,
            ref DRAROVEL_Point           _p,
            DRAROVEL_Point               _inc
        ) {
            for( int i=1; i<18; i++ ) {
                _p.Y  = _p.Y + _inc.Y;
                ( _polygon as DRAROVEL_ShapePolygon ).AddPoint( _p );
            }
        }

        /// <summary>
        /// Steps back to the last good radius and retries with a step ten times smaller. Example: r
        /// = 0.5236 and step 0.1745 become step 0.01745 and r = 0.3665. Starting from 0.1745, the
        /// fifth refinement gives about 1.7e-6, which is below 1e-5 and ends the ray.
        /// </summary>
        private bool decRadius(ref double r, ref double ang_step)
        {
            r = r - ang_step;
            ang_step = ang_step / 10;
            r = r + ang_step;

            return ang_step < 1e-5;
        }
        
        /// <summary>
        /// Radial search like getBoundings, limited to where the projection's validity extent
        /// overlaps _extent. The extent is grown from the outermost projected point found on each
        /// ray. Sets FError to 103 when no ray yields a point.
        /// </summary>
        private DRAROVEL_Extent extentFromWGS(DRAROVEL_Extent _extent, DRAROVEL_Point _wgs_origin, DRAROVEL_Point _prj_origin) {
            DRAROVEL_Extent validity_extent;
            DRAROVEL_Extent extent;
            DRAROVEL_Point wgs_origin, prj_origin, p, pw, pp;
            double ang, x, y, r, ang_inc;
            bool found, found_any;

            pw = new DRAROVEL_Point();

            // Limiting the search to this overlap keeps points outside the requested WGS extent
            // out of the result.
            validity_extent = __Global.GisCommonExtent( Projection.ValidityExtentWGS, _extent );
           
            wgs_origin = _wgs_origin;
            prj_origin = _prj_origin;

            // Starts as an inverted extent, so the first accepted point sets all four bounds
            // through Min and Max. If nothing is found, the inverted values are returned as they
            // are.
            extent = __Global.GisExtent( 1.7e+308, 1.7e+308, -1.7e+308, -1.7e+308 );
            found_any = false;

            // 360 degree mesh from WGS
            ang = 0;

            // 72 ray directions, 5 degrees apart. On each ray, r starts at 10 degrees and grows
            // while points round-trip.
            while ( ang < Math.PI * 2 ) {
                r = Math.PI / 180.0 * 10.0;
                found = false;
                pp = prj_origin;

                ang_inc = Math.PI / 180.0 * 10.0;
                while ( r < Math.PI * 2 ) {
                    x = Math.Sin( ang ) * r;
                    y = -Math.Cos( ang ) * r;

                    pw.X = wgs_origin.X + x;
                    pw.Y = wgs_origin.Y + y;

                    // Out-of-range and failing points are handled the same way: step back and
                    // refine, ending the ray once the step drops below 1e-5.
                    if ( !__Global.GisIsPointInsideExtent( pw, validity_extent ) ) {
                        if ( decRadiusE(ref r, ref ang_inc) ) break;
                        continue;       
                    }

                    p = FromWGS( pw );
                    if ( Error > 0 ) {
                        if ( decRadiusE(ref r, ref ang_inc) ) break;
                        continue;
                    }

                    try {
                        ToWGS(p);
                        if ( Error > 0 ) {
                            if ( decRadiusE(ref r, ref ang_inc) ) break;
                            continue;
                        }
                    }
                    catch {
                        if ( decRadiusE(ref r, ref ang_inc) ) break;
                        continue;
                    }

                    // Only the last accepted projected point on the ray counts. The inner points
                    // of a ray never widen the extent.
                    found = true;
                    pp = p;
                    r += ang_inc;
                }

                // Rays with no accepted point leave the extent unchanged.
                if ( found ) {
                    found_any = true;
                    extent = __Global.GisExtent( Math.Min( extent.XMin, pp.X ), Math.Min( extent.YMin, pp.Y ),
                                                 Math.Max( extent.XMax, pp.X ), Math.Max( extent.YMax, pp.Y ) );
                }

                ang += Math.PI / 180.0 * 5.0;
            }

            // FError is set from the whole search rather than from the last conversion, which may
            // have failed.
            if ( !found_any ) {
                FError = 103;
            }
            else {
                FError = 0;
            }

            return extent;
        }        

        /// <summary>
        /// Same arithmetic as decRadius: back up one step, divide the step by 10, and stop below
        /// 1e-5.
        /// </summary>
        private bool decRadiusE(ref double r, ref double ang_step)
        {
            r = r - ang_step;
            ang_step = ang_step / 10;
            r = r + ang_step;

            return ang_step < 1e-5;
        }

        /// <summary>
        /// The reverse of extentFromWGS. Rays are still cast in WGS from the origin, but a point is
        /// accepted only when its projected image falls inside the projected _extent. The WGS
        /// points are collected, and FError is 103 when none are found.
        /// </summary>
        private DRAROVEL_Extent extentToWGS(DRAROVEL_Point _wgs_origin, DRAROVEL_Extent _extent) {
            DRAROVEL_Extent validity_extent;
            DRAROVEL_Extent extent;
            DRAROVEL_Point wgs_origin, p, pw, pp;
            double ang, x, y, r, ang_inc;
            bool found, found_any;

            pw = new DRAROVEL_Point();

            // The full validity extent is used here, because _extent is projected and cannot be
            // combined with a WGS extent.
            validity_extent = Projection.ValidityExtentWGS;           
           
            wgs_origin = _wgs_origin;

            extent = __Global.GisExtent( 1.7e+308, 1.7e+308, -1.7e+308, -1.7e+308 );
            found_any = false;

            // 360 degree mesh from WGS
            ang = 0;

            while ( ang < Math.PI * 2 ) {
                r = Math.PI / 180.0 * 10.0;
                found = false;
                pp = wgs_origin;

                ang_inc = Math.PI / 180.0 * 10.0;
                while ( r < Math.PI * 2 ) {
                    x = Math.Sin( ang ) * r;
                    y = -Math.Cos( ang ) * r;

                    pw.X = wgs_origin.X + x;
                    pw.Y = wgs_origin.Y + y;

                    if ( !__Global.GisIsPointInsideExtent( pw, validity_extent ) ) {
                        if ( decRadiusToWGS(ref r, ref ang_inc) ) break;
                        continue;       
                    }

                    p = FromWGS( pw );
                    if ( Error > 0 ) {
                        if ( decRadiusToWGS(ref r, ref ang_inc) ) break;
                        continue;
                    }

                    try {
                        ToWGS(p);
                        if ( Error > 0 ) {
                            if ( decRadiusToWGS(ref r, ref ang_inc) ) break;
                            continue;
                        }
                    }
                    catch {
                        if ( decRadiusToWGS(ref r, ref ang_inc) ) break;
                        continue;
                    }
                    
                    // The extra test keeps each ray inside the requested projected extent. Leaving
                    // it triggers the same refinement as a failed conversion.
                    if ( __Global.GisIsPointInsideExtent( p, _extent ) ) {
                        found = true;
                        // The WGS point is stored, not its projected image, because this result is
                        // a WGS extent.
                        pp = pw;
                        r += ang_inc;
                    } else {
                        if ( decRadiusToWGS(ref r, ref ang_inc) ) break;
                        continue;
                    }
                }

                if ( found ) {
                    found_any = true;
                    extent = __Global.GisExtent( Math.Min( extent.XMin, pp.X ), Math.Min( extent.YMin, pp.Y ),
                                                 Math.Max( extent.XMax, pp.X ), Math.Max( extent.YMax, pp.Y ) );
                }
                ang += Math.PI / 180.0 * 5.0;
            }

            if ( !found_any ) {
                FError = 103;
            }
            else {
                FError = 0;
            }

            return extent;
        }


        /// <summary>
        /// Same arithmetic as decRadius.
        /// </summary>
        private bool decRadiusToWGS(ref double r, ref double ang_step)
        {
            r = r - ang_step;
            ang_step = ang_step / 10;
            r = r + ang_step;

            return ang_step < 1e-5;
        }

        /// <summary>
        /// Converts one WGS point and widens the extent with it. It returns false without touching
        /// the extent when the point is outside ext, when Error is set, or when FromWGS throws.
        /// </summary>
        private bool extentPointFrom( DRAROVEL_Point p, DRAROVEL_Extent ext, ref DRAROVEL_Extent extent ) {
            DRAROVEL_Point pp;
            bool found = false;
            if ( !__Global.GisIsPointInsideExtent( p, ext ) )
                return found;

            try
            {
                pp = FromWGS(p);
                if ( Error > 0 )
                    return found;
            }
            catch
            {
                return found;                                   
            }

            extent = __Global.GisExtent( Math.Min( extent.XMin, pp.X ), Math.Min( extent.YMin, pp.Y ),
                                         Math.Max( extent.XMax, pp.X ), Math.Max( extent.YMax, pp.Y ) );
            found = true;
            return found;
        }

        /// <summary>
        /// The projected-to-WGS counterpart of extentPointFrom. Here the validity test is applied
        /// to the converted WGS point, after the conversion rather than before.
        /// </summary>
        private bool extentPointTo( DRAROVEL_Point p, DRAROVEL_Extent ext, ref DRAROVEL_Extent extent ) {
            DRAROVEL_Point pp;
            bool found = false;
            try
            {
                pp = ToWGS(p);
                if ( Error > 0 )
                    return found;
            }
            catch
            {
                return found;                                   
            }

            if ( !__Global.GisIsPointInsideExtent( pp, ext ) )
                return found;

            extent = __Global.GisExtent( Math.Min( extent.XMin, pp.X ), Math.Min( extent.YMin, pp.Y ),
                                         Math.Max( extent.XMax, pp.X ), Math.Max( extent.YMax, pp.Y ) );
            found = true;
            return found;
        }

        /// <summary>
        /// Converts only the four corners of _extent. The result covers just the corners that
        /// succeed, and FError is 103 when all four fail.
        /// </summary>
        private DRAROVEL_Extent extentTouchOriginFromWGS(DRAROVEL_Extent _extent) {
            DRAROVEL_Extent extent, ext;
            bool found;

            ext = this.Projection.ValidityExtentWGS;
            extent = __Global.GisExtent( 1.7e+308, 1.7e+308, -1.7e+308, -1.7e+308 );
            found = false;

            // Each corner is tried on its own, so one failing corner does not stop the others from
            // widening the extent.
            if ( extentPointFrom( __Global.GisPoint(_extent.XMin, _extent.YMin), ext, ref extent ) )
                found = true;
            
            if ( extentPointFrom( __Global.GisPoint(_extent.XMin, _extent.YMax), ext, ref extent ) )
                found = true;

            if ( extentPointFrom( __Global.GisPoint(_extent.XMax, _extent.YMax), ext, ref extent ) )
                found = true;

            if ( extentPointFrom( __Global.GisPoint(_extent.XMax, _extent.YMin), ext, ref extent ) )
                found = true;

            if ( !found ) {
                FError = 103;
            }
            else {
                FError = 0;
            }

            return extent;
        }

        /// <summary>
        /// Same corner sampling as extentTouchOriginFromWGS, but going from projected to WGS
        /// through extentPointTo.
        /// </summary>
        private DRAROVEL_Extent extentTouchOriginToWGS(DRAROVEL_Extent _extent) {
            DRAROVEL_Extent extent, ext;
            bool found;

            ext = this.Projection.ValidityExtentWGS;
            extent = __Global.GisExtent( 1.7e+308, 1.7e+308, -1.7e+308, -1.7e+308 );
            found = false;

            if ( extentPointTo( __Global.GisPoint(_extent.XMin, _extent.YMin), ext, ref extent ) )
                found = true;
            
            if ( extentPointTo( __Global.GisPoint(_extent.XMin, _extent.YMax), ext, ref extent ) )
                found = true;

            if ( extentPointTo( __Global.GisPoint(_extent.XMax, _extent.YMax), ext, ref extent ) )
                found = true;

            if ( extentPointTo( __Global.GisPoint(_extent.XMax, _extent.YMin), ext, ref extent ) )
                found = true;

            if ( !found ) {
                FError = 103;
            }
            else {
                FError = 0;
            }

            return extent;
        }

        /// <summary>
        /// Clips the 72-point ring around _extent against the WGS boundary polygon, then projects
        /// every point of the first part of the intersection. The extent of the points that convert
        /// without error is returned, with FError 103 when none do.
        /// </summary>
        private DRAROVEL_Extent extentPolyFromWGS(DRAROVEL_Extent _extent) {
            DRAROVEL_Shape poly = null, bnds = null, cmn = null;
            DRAROVEL_Extent extent;
            DRAROVEL_Point p;
            Object tmp;
            int i;
            bool found = false;

            try
            {
                try
                {
                    // Both temporary shapes are freed in the inner finally, even when getBoundings
                    // or the intersection throws.
                    poly = getExtentPolygon( _extent ) as DRAROVEL_Shape;
                    bnds = getBoundings( true ) as DRAROVEL_Shape;
                    if ( bnds != null )
                        cmn = bnds.Intersection( poly, true );
                }
                finally
                {
                    // FreeObject takes a ref object, so each shape goes through tmp and the result
                    // is written back.
                    tmp = poly;
                    __Global.FreeObject( ref tmp );
                    poly = (DRAROVEL_Shape)tmp;
                    tmp = bnds;
                    __Global.FreeObject( ref tmp );
                    bnds = (DRAROVEL_Shape)tmp;
                }

                extent = __Global.GisExtent( 1.7e+308, 1.7e+308, -1.7e+308, -1.7e+308 );

                found = false;
                if ( cmn != null ) {
                    i = 0;
                    // Only part 0 of the intersection is read, so any further parts do not affect
                    // the extent.
                    while ( i < cmn.GetPartSize(0) ) {
                        p = FromWGS( cmn.GetPoint( 0, i ) );
                        if ( Error == 0 ) {
                            found = true;
                            extent = __Global.GisExtent( Math.Min( extent.XMin, p.X ), Math.Min( extent.YMin, p.Y ),
                                                         Math.Max( extent.XMax, p.X ), Math.Max( extent.YMax, p.Y ) );
                        }
                        i++;
                    }
                }
            }
            finally
            {
                tmp = cmn;
                __Global.FreeObject( ref tmp );
                cmn = (DRAROVEL_Shape)tmp;
            }

            // An empty or null intersection leaves found false and the inverted extent is
            // returned.
            if ( !found ) {
                FError = 103;
            }
            else {
                FError = 0;
            }

            return extent;
        }

        /// <summary>
        /// The projected-space version of extentPolyFromWGS. The ring is clipped against
        /// getBoundings(false), and the intersection points are mapped to WGS with ToWGS.
        /// </summary>
        private DRAROVEL_Extent extentPolyToWGS(DRAROVEL_Extent _extent) {
            DRAROVEL_Shape poly = null, bnds = null, cmn = null;
            DRAROVEL_Extent extent;
            DRAROVEL_Point p;
            Object tmp;
            int i;
            bool found = false;

            try
            {
                try
                {
                    poly = getExtentPolygon( _extent ) as DRAROVEL_Shape;
                    bnds = getBoundings( false ) as DRAROVEL_Shape;
                    if ( bnds != null )
                        cmn = bnds.Intersection( poly, true );
                }
                finally
                {
                    tmp = poly;
                    __Global.FreeObject( ref tmp );
                    poly = (DRAROVEL_Shape)tmp;
                    tmp = bnds;
                    __Global.FreeObject( ref tmp );
                    bnds = (DRAROVEL_Shape)tmp;
                }

                extent = __Global.GisExtent( 1.7e+308, 1.7e+308, -1.7e+308, -1.7e+308 );

                found = false;
                if ( cmn != null ) {
                    i = 0;
                    while ( i < cmn.GetPartSize(0) ) {
                        p = ToWGS( cmn.GetPoint( 0, i ) );
                        if ( Error == 0 ) {
                            found = true;
                            extent = __Global.GisExtent( Math.Min( extent.XMin, p.X ), Math.Min( extent.YMin, p.Y ),
                                                         Math.Max( extent.XMax, p.X ), Math.Max( extent.YMax, p.Y ) );
                        }
                        // Error is cleared after each point, so a failed conversion does not leave
                        // FError set for the next iteration or for the final result.
                        FError = 0;
                        i++;
                    }
                }
            }
            finally
            {
                tmp = cmn;
                __Global.FreeObject( ref tmp );
                cmn = (DRAROVEL_Shape)tmp;
            }

            if ( !found ) {
                FError = 103;
            }
            else {
                FError = 0;
            }

            return extent;
        }
    }
}
