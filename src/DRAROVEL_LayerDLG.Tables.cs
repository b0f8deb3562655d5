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
        private static T_AttCodes attCode( int _major, int _minor, string _description )
        {
            T_AttCodes res = new T_AttCodes();
            res._ma = _major;
            res._mi = _minor;
            res._de = _description;
            return res;
        }

        /// <summary>Major code 050: hydrography.</summary>
        public static readonly T_AttCodes[] AttTab50 = {
            attCode(  50,  200, "Shoreline" ),
            attCode(  50,  201, "Manmade shoreline" ),
            attCode(  50,  202, "Closure line" ),
            attCode(  50,  412, "Stream" ),
            attCode(  50,  414, "Ditch or canal" ),
            attCode(  50,  415, "Aqueduct" ),
            attCode(  50,  421, "Lake or pond" ),
            attCode(  50,  610, "Intermittent" ),
            attCode(  50,   -1, "Hydrography" )
        };

        /// <summary>Major code 090: boundaries.</summary>
        public static readonly T_AttCodes[] AttTab90 = {
            attCode(  90,   -1, "Boundaries" )
        };

        /// <summary>Major code 170: roads and trails.</summary>
        public static readonly T_AttCodes[] AttTab170 = {
            attCode( 170,  201, "Primary route, class 1, symbol undivided" ),
            attCode( 170,  202, "Primary route, class 1, symbol divided by centerline" ),
            attCode( 170,  203, "Primary route, class 1, divided, lanes separated" ),
            attCode( 170,  204, "Primary route, class 1, one way, other than divided highway" ),
            attCode( 170,  205, "Secondary route, class 2, symbol undivided" ),
            attCode( 170,  206, "Secondary route, class 2, symbol divided by centerline" ),
            attCode( 170,  207, "Secondary route, class 2, symbol divided, lanes separated" ),
            attCode( 170,  208, "Secondary route, class 2, one way, other than divided highway" ),
            attCode( 170,  209, "Road or street, class 3" ),
            attCode( 170,  210, "Road or street, class 4" ),
            attCode( 170,  211, "Trail, class 5, other than four-wheel-drive vehicle" ),
            attCode( 170,  212, "Trail, class 5, four-wheel-drive vehicle" ),
            attCode( 170,  213, "Footbridge" ),
            attCode( 170,   -1, "Roads and trails" )
        };

        /// <summary>Major code 180: railroads.</summary>
        public static readonly T_AttCodes[] AttTab180 = {
            attCode( 180,  201, "Railroad" ),
            attCode( 180,  202, "Railroad in street" ),
            attCode( 180,   -1, "Railroads" )
        };

        /// <summary>Major code 190: pipelines, transmission lines and miscellaneous transportation.</summary>
        public static readonly T_AttCodes[] AttTab190 = {
            attCode( 190,  201, "Pipeline" ),
            attCode( 190,  202, "Power transmission line" ),
            attCode( 190,  203, "Telephone or telegraph line" ),
            attCode( 190,  204, "Aerial tramway, monorail, or ski lift" ),
            attCode( 190,   -1, "Pipelines, transmission lines, and miscellaneous transportation features" )
        };

        /// <summary>Major code 300: U.S. Public Land Survey System.</summary>
        public static readonly T_AttCodes[] AttTab300 = {
            attCode( 300,   -1, "U.S. Public Land Survey System" )
        };

        /// <summary>Other major codes.</summary>
        public static readonly T_AttCodes[] AttTabXX = {
            attCode(  20,   -1, "Hypsography" ),
            attCode(  70,   -1, "Vegetative surface cover" ),
            attCode(  80,   -1, "Non-vegetative features" ),
            attCode( 150,   -1, "Survey control and markers" ),
            attCode( 200,   -1, "Manmade features" ),
            attCode( 400,   -1, "Ownership" )
        };
    }
}
