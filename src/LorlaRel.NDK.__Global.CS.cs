namespace LorlaRel.NDK
{
    /// <summary>
    ///   Coordinate-system helpers of the registration tables: the projection parameter records
    ///   that the tables build, and the fill routines and singletons of the ECW datum and
    ///   projection maps.
    /// </summary>
    public static partial class __Global
    {
        #region projection methods

        // Projection method codes of the registration tables: the EPSG coordinate operation
        // method codes, as CSPROJ_Transverse_Mercator (9807) and the others of Gis.CS.Utils.cs.

        /// <summary>Lambert Conformal Conic, one standard parallel (EPSG method 9801).</summary>
        public const int CSPROJ_Lambert_Conformal_Conic_1SP = 9801;

        /// <summary>Lambert Conformal Conic, two standard parallels (EPSG method 9802).</summary>
        public const int CSPROJ_Lambert_Conformal_Conic_2SP = 9802;

        /// <summary>Mercator, one standard parallel (EPSG method 9804).</summary>
        public const int CSPROJ_Mercator_1SP = 9804;

        /// <summary>Lambert Azimuthal Equal Area (EPSG method 9820).</summary>
        public const int CSPROJ_Lambert_Azimuthal_Equal_Area = 9820;

        #endregion

        #region projection parameters of the registration tables

        /// <summary>
        ///   Projection parameters from values in degrees (angles) and map units (offsets), in
        ///   the order of _CSProjParameter2: central meridian, latitude of origin, false easting,
        ///   false northing, standard parallels 1 and 2, pseudo standard parallel 1, zone, scale
        ///   factor, longitude and latitude of centre, azimuth, longitude and latitude of points
        ///   1 and 2, X and Y scale, XY plane rotation.
        /// </summary>
        internal static DRAROVEL_CSProjParameters projParams(
            double _central_meridian, double _latitude_of_origin, double _false_easting,
            double _false_northing, double _standard_parallel_1, double _standard_parallel_2,
            double _pseudo_standard_parallel_1, int _zone, double _scale_factor,
            double _longitude_of_center, double _latitude_of_center, double _azimuth,
            double _longitude_of_point_1, double _latitude_of_point_1,
            double _longitude_of_point_2, double _latitude_of_point_2,
            double _x_scale, double _y_scale, double _xy_plane_rotation )
        {
            return _CSProjParameter2( _central_meridian, _latitude_of_origin, _false_easting,
                                      _false_northing, _standard_parallel_1, _standard_parallel_2,
                                      _pseudo_standard_parallel_1, _zone, _scale_factor,
                                      _longitude_of_center, _latitude_of_center, _azimuth,
                                      _longitude_of_point_1, _latitude_of_point_1,
                                      _longitude_of_point_2, _latitude_of_point_2,
                                      _x_scale, _y_scale, _xy_plane_rotation );
        }

        /// <summary>Projection parameters (see projParams).</summary>
        internal static DRAROVEL_CSProjParameters projectionParams(
            double _central_meridian, double _latitude_of_origin, double _false_easting,
            double _false_northing, double _standard_parallel_1, double _standard_parallel_2,
            double _pseudo_standard_parallel_1, int _zone, double _scale_factor,
            double _longitude_of_center, double _latitude_of_center, double _azimuth,
            double _longitude_of_point_1, double _latitude_of_point_1,
            double _longitude_of_point_2, double _latitude_of_point_2,
            double _x_scale, double _y_scale, double _xy_plane_rotation )
        {
            return projParams( _central_meridian, _latitude_of_origin, _false_easting,
                               _false_northing, _standard_parallel_1, _standard_parallel_2,
                               _pseudo_standard_parallel_1, _zone, _scale_factor,
                               _longitude_of_center, _latitude_of_center, _azimuth,
                               _longitude_of_point_1, _latitude_of_point_1,
                               _longitude_of_point_2, _latitude_of_point_2,
                               _x_scale, _y_scale, _xy_plane_rotation );
        }

        #endregion

        #region ECW datum and projection maps

        internal static T_gcsMap cs_gcsMap;
        internal static T_pcsMap cs_pcsMap;

        /// <summary>
        ///   Fills the ECW datum map: the geographic systems, then their aliases.
        /// </summary>
        internal static void Init_gcsMap( T_gcsMap _cs )
        {
            AddGeographicCoordinateSystems( _cs );
            addGeographicAliases( _cs );
        }

        /// <summary>
        ///   Fills the ECW projection map from both of its registration tables.
        /// </summary>
        internal static void Init_pcsMap( T_pcsMap _cs )
        {
            AddProjectedCoordinateSystems( _cs );
            AddLambertProjectedCoordinateSystems( _cs );
        }

        /// <summary>The ECW datum map, made on first use.</summary>
        internal static T_gcsMap gcsMapList()
        {
            if ( cs_gcsMap == null )
                cs_gcsMap = new T_gcsMap();
            return cs_gcsMap;
        }

        /// <summary>The ECW projection map, made on first use.</summary>
        internal static T_pcsMap pcsMapList()
        {
            if ( cs_pcsMap == null )
                cs_pcsMap = new T_pcsMap();
            return cs_pcsMap;
        }

        #endregion
    }
}
