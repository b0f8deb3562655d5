namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    /// Helpers of the raster formats (DTED angles, ArcInfo binary grid statistics and texts).
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        /// Angle in radians of _degrees, _minutes and _seconds of longitude; _sign -1 gives a
        /// western longitude.
        /// </summary>
        public static double GisEncodeLongitude( double _degrees, double _minutes, double _seconds, int _sign = 1 )
        {
            return _sign * ( _degrees + _minutes / 60.0 + _seconds / 3600.0 ) * Math.PI / 180.0 ;
        }

        /// <summary>
        /// Angle in radians of _degrees, _minutes and _seconds of latitude; _sign -1 gives a
        /// southern latitude.
        /// </summary>
        public static double GisEncodeLatitude( double _degrees, double _minutes, double _seconds, int _sign = 1 )
        {
            return _sign * ( _degrees + _minutes / 60.0 + _seconds / 3600.0 ) * Math.PI / 180.0 ;
        }

        /// <summary>
        /// Kinds of ArcInfo binary grid tiles met so far (0x33 marks a free slot) ...
        /// </summary>
        public static byte[] lt_types = newTileTypes() ;

        /// <summary>
        /// ... and how many tiles of each kind.
        /// </summary>
        public static int[] lt_types_count = new int[ 32 ] ;

        private static byte[] newTileTypes()
        {
            byte[] res = new byte[ 32 ] ;
            for ( int i = 0 ; i < res.Length ; i++ )
                res[ i ] = 0x33 ;
            return res ;
        }

        /// <summary>
        /// File information of a raster grid: width x height.
        /// </summary>
        public const string rt_imageinfofmt = "%dx%d" ;

        /// <summary>
        /// File information suffix of an integer grid.
        /// </summary>
        public const string rt_intformat = " integer" ;

        /// <summary>
        /// File information suffix of a floating point grid.
        /// </summary>
        public const string rt_floatformat = " float" ;
    }
}
