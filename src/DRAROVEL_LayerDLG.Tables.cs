using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Saved number separators of the RTL, restored after a DLG file has been written.
    /// </summary>
    internal class T_store_DLG
    {
        /// <summary>Saved decimal separator.</summary>
        public string DecimalSeparator;
        /// <summary>Saved thousand separator.</summary>
        public string ThousandSeparator;
    }

    /// <summary>
    /// USGS DLG-3 attribute code tables: major code, minor code (-1: any minor code, the name of
    /// the major category) and description. DRAROVEL_LayerDLG takes the first row matching the
    /// major code with the exact minor code or -1, so each table lists the exact codes first and
    /// the category row last.
    /// </summary>
    internal static class T_ArraysDLG
    {
        private static T_AttCodes c( int _ma, int _mi, string _de )
        {
            T_AttCodes res = new T_AttCodes();
            res._ma = _ma;
            res._mi = _mi;
            res._de = _de;
            return res;
        }

        /// <summary>Major code 050: hydrography.</summary>
        public static readonly T_AttCodes[] AttTab50 = {
            c(  50,  200, "Shoreline" ),
            c(  50,  201, "Manmade shoreline" ),
            c(  50,  202, "Closure line" ),
            c(  50,  412, "Stream" ),
            c(  50,  414, "Ditch or canal" ),
            c(  50,  415, "Aqueduct" ),
            c(  50,  421, "Lake or pond" ),
            c(  50,  610, "Intermittent" ),
            c(  50,   -1, "Hydrography" )
        };

        /// <summary>Major code 090: boundaries.</summary>
        public static readonly T_AttCodes[] AttTab90 = {
            c(  90,   -1, "Boundaries" )
        };

        /// <summary>Major code 170: roads and trails.</summary>
        public static readonly T_AttCodes[] AttTab170 = {
            c( 170,  201, "Primary route, class 1, symbol undivided" ),
            c( 170,  202, "Primary route, class 1, symbol divided by centerline" ),
            c( 170,  203, "Primary route, class 1, divided, lanes separated" ),
            c( 170,  204, "Primary route, class 1, one way, other than divided highway" ),
            c( 170,  205, "Secondary route, class 2, symbol undivided" ),
            c( 170,  206, "Secondary route, class 2, symbol divided by centerline" ),
            c( 170,  207, "Secondary route, class 2, symbol divided, lanes separated" ),
            c( 170,  208, "Secondary route, class 2, one way, other than divided highway" ),
            c( 170,  209, "Road or street, class 3" ),
            c( 170,  210, "Road or street, class 4" ),
            c( 170,  211, "Trail, class 5, other than four-wheel-drive vehicle" ),
            c( 170,  212, "Trail, class 5, four-wheel-drive vehicle" ),
            c( 170,  213, "Footbridge" ),
            c( 170,   -1, "Roads and trails" )
        };

        /// <summary>Major code 180: railroads.</summary>
        public static readonly T_AttCodes[] AttTab180 = {
            c( 180,  201, "Railroad" ),
            c( 180,  202, "Railroad in street" ),
            c( 180,   -1, "Railroads" )
        };

        /// <summary>Major code 190: pipelines, transmission lines and miscellaneous transportation.</summary>
        public static readonly T_AttCodes[] AttTab190 = {
            c( 190,  201, "Pipeline" ),
            c( 190,  202, "Power transmission line" ),
            c( 190,  203, "Telephone or telegraph line" ),
            c( 190,  204, "Aerial tramway, monorail, or ski lift" ),
            c( 190,   -1, "Pipelines, transmission lines, and miscellaneous transportation features" )
        };

        /// <summary>Major code 300: U.S. Public Land Survey System.</summary>
        public static readonly T_AttCodes[] AttTab300 = {
            c( 300,   -1, "U.S. Public Land Survey System" )
        };

        /// <summary>Other major codes.</summary>
        public static readonly T_AttCodes[] AttTabXX = {
            c(  20,   -1, "Hypsography" ),
            c(  70,   -1, "Vegetative surface cover" ),
            c(  80,   -1, "Non-vegetative features" ),
            c( 150,   -1, "Survey control and markers" ),
            c( 200,   -1, "Manmade features" ),
            c( 400,   -1, "Ownership" )
        };
    }
}
