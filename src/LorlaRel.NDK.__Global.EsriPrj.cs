using System;
using System.Globalization;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Readers of the key/value list that GisEsriBuildCsFromFile (__Global.4.cs) builds from
    ///   an Arc/Info projection file (one "KEY value" a line, keys and values in upper case):
    ///   UNITS (METERS, FEET, US_FEET, DD ...), DATUM (WGS84, NAD83, NAD27 or a datum name),
    ///   ZONE (the UTM zone, negative in the southern hemisphere) and HEMISPHERE (N or S).
    /// </summary>
    public static partial class __Global
    {
        /// <summary>True if the list names the units.</summary>
        private static bool GisEsriIsUnit( DRAROVEL_StringList _list )
        {
            return !IsStringEmpty( _list.get_Values( "UNITS" ) );
        }

        /// <summary>
        ///   Units of the list: METERS (EPSG 9001), FEET (9002), US_FEET / FEET_US (9003), DD /
        ///   DEGREES (9122), or units of that name in the units list; null for none.
        /// </summary>
        private static DRAROVEL_CSUnits GisEsriGetUnit( DRAROVEL_StringList _list )
        {
            string u = _list.get_Values( "UNITS" );
            if ( IsStringEmpty( u ) )
                return null;
            int epsg;
            switch ( u )
            {
                case "METERS":
                case "METER":
                case "METRES":   epsg = 9001; break;
                case "FEET":
                case "FOOT":     epsg = 9002; break;
                case "US_FEET":
                case "FEET_US":
                case "SURVEY_FEET": epsg = 9003; break;
                case "DD":
                case "DEGREES":
                case "DEGREE":   epsg = 9122; break;
                default:
                    return CSUnitsList().ByWKT( u );
            }
            return CSUnitsList().ByEPSG( epsg );
        }

        /// <summary>True if the list names the datum (and so the geographic system).</summary>
        private static bool GisEsriIsGeocs( DRAROVEL_StringList _list )
        {
            return !IsStringEmpty( _list.get_Values( "DATUM" ) );
        }

        /// <summary>
        ///   Geographic system of the datum of the list: WGS84 (EPSG 4326), NAD83 (4269), NAD27
        ///   (4267), or the system of that name; null for none.
        /// </summary>
        private static DRAROVEL_CSGeographicCoordinateSystem GisEsriGetGeocs( DRAROVEL_StringList _list )
        {
            string d = _list.get_Values( "DATUM" );
            if ( IsStringEmpty( d ) )
                return null;
            switch ( d )
            {
                case "WGS84": return CSGeographicCoordinateSystemList().ByEPSG( 4326 );
                case "NAD83": return CSGeographicCoordinateSystemList().ByEPSG( 4269 );
                case "NAD27": return CSGeographicCoordinateSystemList().ByEPSG( 4267 );
                default:      return CSGeographicCoordinateSystemList().ByWKT( d );
            }
        }

        // ZONE of the list; 0 when it has none.
        private static int esriZoneValue( DRAROVEL_StringList _list )
        {
            int z;
            return int.TryParse( _list.get_Values( "ZONE" ), NumberStyles.Integer, CultureInfo.InvariantCulture, out z ) ? z : 0;
        }

        /// <summary>Hemisphere of the UTM zone: 0 north, 1 south (a negative ZONE, or HEMISPHERE S).</summary>
        private static int GisEsriGetZone( DRAROVEL_StringList _list )
        {
            string h = _list.get_Values( "HEMISPHERE" );
            if ( !IsStringEmpty( h ) )
                return h.StartsWith( "S", StringComparison.Ordinal ) ? 1 : 0;
            return esriZoneValue( _list ) < 0 ? 1 : 0;
        }

        /// <summary>Number (1..60) of the UTM zone of the list; 0 when it has none.</summary>
        private static int GisEsriGetUtmZoneNumber( DRAROVEL_StringList _list )
        {
            return Math.Abs( esriZoneValue( _list ) );
        }
    }
}
