using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Localized resource strings of the kernel that the callers use and no other piece
    ///   declares. Their texts are set by InitializeResourceStrings and GisDefaultLocalizedStrings
    ///   (from the hidden string table) or by GisLocalizedStrings (from the user's translation).
    /// </summary>
    public static partial class __Global
    {
        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_BASEPLANE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_CAMERA_ANGLE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_COORDINATE_DISTANCE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_COORDINATE_HORIZONTAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_COORDINATE_TILT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_COORDINATE_VERTICAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_COORDINATE_X;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_COORDINATE_Y;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_COORDINATE_Z;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_EDGES;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_FLOOD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_LIGHTS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_REFERENCE_BASE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_REFERENCE_FLY_ON_DEM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_REFERENCE_HIGHEST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_REFERENCE_LOWEST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_REFERENCE_ON_DEM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_REFERENCE_POINT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_REFERENCE_ZERO;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_ROTATION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_SCALE_M;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_SCALE_Z;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_SHADOW_INTESITY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_SUN_POSITION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_WALL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_WALLS_COLOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_WALLS_OFF;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_WALLS_TEXTURE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_WIREFRAME;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_3D_XYZ_POSITION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_ADD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_AVG;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_CMBTYPE_BOOLEAN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_CMBTYPE_DATE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_CMBTYPE_FLOAT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_CMBTYPE_NUMBER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_CMBTYPE_STRING;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_COUNT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_DELETE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_LBLDECIMAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_LBLNAME;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_LBLTYPE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_LBLWIDTH;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_MAX;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_MIN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_MODIFY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_NEWFIELD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_DLG_SUM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_FROM_TRY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_MNUADD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_MNUCOPYTOCLIPBOARD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_MNUDELETE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTRIBUTES_MNUMODIFY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTR_INVALID_ALPHANUM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTR_INVALID_DATE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTR_INVALID_FLOAT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTR_INVALID_LOGICAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ATTR_INVALID_NUMERIC;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BADCONNECTION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BADLAYER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_APPLY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_CANCEL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_HELP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_NEXT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_OK;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_PREVIOUS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_RESET;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_SELECT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BTN_WIZARD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_DEFAULT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_EDIT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_EXPORT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_GEOCODE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_OPEN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_PAINT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_READ;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_ROUTE_BUILD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_ROUTE_FIND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_ROUTE_UPDATE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_RTREE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_BUSY_SAVE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_AZIMUTH;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_CENTRAL_MERIDIAN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_CENTRAL_PARALLEL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_DATUM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_DLG;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_EXPORT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_FALSE_EASTING;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_FALSE_NORTHING;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_GEOGCS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_IMPORT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_LATITUDE_OF_CENTER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_LATITUDE_OF_ORIGIN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_LATITUDE_OF_POINT_1;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_LATITUDE_OF_POINT_2;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_LONGITUDE_OF_CENTER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_LONGITUDE_OF_POINT_1;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_LONGITUDE_OF_POINT_2;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_PRETTY_WKT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_PRIME_MERIDIAN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_PROJCS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_PROJCS_WKT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_PROJECTION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_PSEUDO_STANDARD_PARALLEL_1;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_SCALE_FACTOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_STANDARD_PARALLEL_2;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_STANDARD_PARELLEL_1;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_UNIT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_XY_PLANE_ROTATION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_X_SCALE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_Y_SCALE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CSSETUP_ZONE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_DLG;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_GENERIC_UTM_WKT_NORTH;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_GENERIC_UTM_WKT_SOUTH;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_GENERIC_WKT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_GEOGCS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_PROJCS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_PROJCS_CMDLINE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_PROJCS_ESRI_WKT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_PROJCS_WKT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_CS_UNKNOWN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1024;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1025;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1026;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1027;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1030;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1031;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1033;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1036;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1037;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1038;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1040;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1041;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1044;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1047;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1049;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1051;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1053;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1057;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1058;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1060;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1061;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1063;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1066;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1067;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1069;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1070;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1072;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1076;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1077;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1078;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1079;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1080;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1081;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1082;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1085;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1086;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1089;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1090;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1091;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1094;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1095;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1096;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1100;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1104;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1105;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1106;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1107;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1108;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1110;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1112;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1113;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1114;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1118;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1119;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1120;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1122;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1123;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1128;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1129;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1131;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1132;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1135;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1136;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1139;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1141;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1142;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1145;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1146;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1149;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1150;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1152;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1153;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1154;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1160;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1165;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1166;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1167;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1169;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1172;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1175;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1178;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1183;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1184;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1188;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1189;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1191;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1192;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1193;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1195;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1197;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1198;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1200;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1201;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1202;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1206;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1207;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1209;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1210;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1211;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1212;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1214;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1215;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1218;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1219;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1221;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1222;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1224;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1225;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1226;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1227;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1228;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1230;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1231;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1235;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1236;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1237;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1243;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1247;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1251;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1252;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1257;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1259;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1260;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1261;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1262;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1264;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1271;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1273;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1275;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1282;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1286;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1287;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1301;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1305;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1309;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1312;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1314;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1316;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1317;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1322;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1323;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1325;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1328;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1331;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1332;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1333;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1334;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1335;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1336;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1338;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1339;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1340;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1341;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1343;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1344;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1345;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1346;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1352;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1355;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1360;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1362;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1365;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1367;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1368;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1372;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1373;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1374;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1376;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1379;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1380;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1382;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1383;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1384;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1385;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1386;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1387;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1388;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1391;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1392;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1393;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1394;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1396;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1397;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1399;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1400;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1401;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1403;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1404;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1405;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1410;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1411;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1413;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1415;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1417;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1418;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1419;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1447;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1489;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1494;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1533;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1546;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1547;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1548;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1549;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1550;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1623;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1717;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_1754;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2157;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2282;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2283;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2284;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2286;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2288;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2289;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2297;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2298;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2307;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2308;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2309;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2310;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2311;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2312;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2313;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2315;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2316;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2317;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2318;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2319;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2320;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2321;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2322;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2323;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2324;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2325;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2326;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2327;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2328;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2330;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2333;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2334;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2335;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2336;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2337;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2338;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2339;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2340;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2341;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2342;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2343;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2344;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2345;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2346;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2347;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2348;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2349;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2350;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2351;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2352;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2353;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2354;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2355;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2356;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2357;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2358;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2359;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2360;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2361;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2362;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2363;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2364;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2365;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2369;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2370;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2371;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2372;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2375;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2376;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2377;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2378;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2379;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2380;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2381;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2382;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2383;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2384;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2385;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2386;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2387;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2388;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2389;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2390;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2391;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2392;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2394;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2395;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2396;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2397;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2398;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2399;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2400;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2401;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2402;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2403;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2404;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2405;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2406;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2407;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2408;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2409;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2410;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2411;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2412;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2413;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2414;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2415;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2416;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2417;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2418;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2419;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2420;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2421;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2424;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2425;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2426;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2427;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2428;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2429;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2430;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2431;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2432;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2433;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2434;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2435;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2436;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2437;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2438;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2439;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2440;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2441;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2442;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2443;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2444;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2445;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2446;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2447;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2448;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2449;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2450;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2451;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2452;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2453;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2454;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2455;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2456;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2457;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2458;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2459;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2460;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2461;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2462;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2463;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2464;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2465;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2466;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2467;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2468;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2469;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2470;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2471;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2472;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2473;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2474;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2475;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2476;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2477;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2478;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2479;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2480;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2481;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2482;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2483;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2484;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2485;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2486;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2487;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2488;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2489;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2490;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2491;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2492;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2493;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2494;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2495;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2496;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2497;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2498;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2499;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2500;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2501;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2502;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2503;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2504;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2505;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2506;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2507;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2508;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2509;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2510;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2511;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2512;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2513;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2514;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2515;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2516;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2517;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2518;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2519;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2520;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2521;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2522;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2523;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2524;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2525;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2526;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2547;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2555;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2570;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2571;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2574;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2577;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2588;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2590;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2593;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2594;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2595;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2598;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2599;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2600;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2601;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2770;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2771;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2780;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2781;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2782;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2783;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2785;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2786;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_EPSG_2816;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_D3D;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_D3DRASTER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_D3DRASTER2;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_DISPLM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_FAIL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_GEOMETRYSIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_PNTREUSE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_TOPOLOGY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_3D_VTBUF;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_ABSTRACT_CLASS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_ABSTRACT_METHOD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_ADOJOIN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_BADPARAM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_BADPIXELFORMAT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_BADQUERY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_BAD_CALL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_BUSYPREPARE_MSG;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_CONNECTION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_COORDINATE_INVALID;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_E00ENTRY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FIELDEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FIELDNOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FIELDREADONLY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILEBADFORMAT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILEDELETE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILEEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILEEXTENSION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILEMAPPING;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILENEWERVERSION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILEPASSWORD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILEREAD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_FILEWRITE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_IMAGETOBIG;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_INI_PARAMS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_INVALID_DRV_FORMAT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_LAYERBADEXTENT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_LAYERBADFORMAT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_LAYEREXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_LAYERMISSED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_LAYERNOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_LAYERSAVERROR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_LAYERSQLERROR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_MACROTABLE1;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_MACROTABLE2;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_NEWNOTALO;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_NOEDITABLE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_NOTLICENSED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PAINT_EXCEPTION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PIXELSTORE_WRONGSOURCE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PRJ_DATUM_NOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PRJ_ELLIPSOID_NOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PRJ_GEOCS_NOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PRJ_INCOMPATIBLE_CS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PRJ_PRIMEMERIDIAN_NOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PRJ_PROJECTION_NOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_PRJ_UNITS_NOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_SERVER_AUTHORIZATIONREQ;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_SERVER_ERROR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_SERVER_TIMEOUT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_SERVER_WRONGURL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_SHAPENOEXIST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_SQLQUERY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_TOPOLOGY_CANTBEFIXED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_TOPOLOGY_EMPTYAFTERFIX;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_TXTFILESTRUCT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_UNIMPLEMENTED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_UNSUPPORTEDDIALECT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_UNSUPPORTEDFEATURE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_UNSUPPORTEDOPERATION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_UNSUPPORTEDSHAPE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_UNTESTED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_WRONGBOOLEAN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_WRONGDATE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_WRONGFIELD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_WRONGFLOAT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_WRONGSHAPE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_ERR_WRONGVALUE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_FIELDFACTOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_FIELDFACTOR_FACTOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_FIELDFACTOR_FIELD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_FIELDFACTOR_SCALABLE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_FIELDFACTOR_UNITS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_FILEINFO_SQLMS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GENERAL_ALLPROPERTIES;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GENERAL_ALLSUPPORTED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GENERAL_DEFAULT_LAYERNAME;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_ALTITUDE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_ALT_VAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_COURSE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_COURSE_VAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_LATITUDE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_LONGITUDE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_PRECISION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_PREC_VAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_SATELLITES;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_SATS_CNT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_SPEED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_SPEED_VAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_TIME;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_GPS_UNDEFINED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LAYERDEM_FILEINFO;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LAYERDEM_XML_EXTENSION_WMM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LAYER_FILEINFO;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LAYER_FILEINFO_GRID;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LAY_RASTERINF;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LAY_RASTERINFC;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGBITMAP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGBITMAP_FILTER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGFONT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGFONT_CHKBOLD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGFONT_CHKITALIC;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGFONT_CHKUNDELINE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGFONT_GRPSTYLES;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGFONT_LBLCHARS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGFONT_LBLFONTS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGFONT_STRIKEOUT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGPIXEL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGSYMBOL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGSYMBOL_FILE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGSYMBOL_FILTER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGSYMBOL_FONT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGSYMBOL_TRANSPARENT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_DLGVECTOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_HIDDEN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_NONE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_OTHER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_3D;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_AREA;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_CHART;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_GRID;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_LABEL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_LAYER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_LINE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_MARKER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_PIXEL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_RENDERER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PAG_SECTION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ADDITION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ADJUST_BASEMENT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ADJUST_Z;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ALIGNMENT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ALPHABAND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_AVOIDDUPLICATES;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_AVOIDOVERLAP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_BITMAP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_BLUE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_BLUEBAND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_BRIGHTNESS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_CACHEDPAINT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_CAPTION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_CATEGORY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_CENTER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_CODEPAGE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_COLOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_COMMENTS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_CONTRAST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_CS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_DASH;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_DASHDOT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_DASHDOTDOT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_DEFAULT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_DEFAULTCOLOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_DEFAULTSIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_DOT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ENDCOLOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ENDSIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_EQUAL_DEM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_EXPRESSION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_FALSE_M;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_FALSE_Z;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_FIELD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_FLOW;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_FOLLOW;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_FONT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_GRAYSCALE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_GREEN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_GREENBAND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_GRIDBAND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_HARD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_HEIGHT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_HISTOGRAM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_HSL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_IGNOREALL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_IGNORESHAPEPARAMS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_INCLUDEINLEGEND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_INCREMENTALPAINT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_INFO;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_INVERSION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_LABELROTATE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_LABELSONTOP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_LEFTJUSTIFY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_LEGEND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_LEGENDS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_LOWEST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_LUMINOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MAX;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MAXIMUM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MAXSCALE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MAXVAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MIN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MINIMUM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MINSCALE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MINVAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_MULTIPLY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_NAME;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_NOBLEND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_NONE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_NORMAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_OFF;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_OUTCODEPAGE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_PATH;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_PATTERN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_POSITION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_QUERY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_RED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_REDBAND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_RELATIVE_0;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_RELATIVE_DEM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_RIGHTJUSTIFY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ROUND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SCALE_CURRENT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SCALE_M;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SCALE_Z;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SCREEN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SELECT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SHADOW;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SHAPEN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SINGLELINE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SOLID;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_STARTCOLOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_STARTSIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_STYLE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SYMBOL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SYMBOLGAP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SYMBOLROTATE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_SYMBOLSIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_TRANSPARENCY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_TREAT_AS_2D;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_TREAT_AS_3DSHAPES;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_TREAT_AS_DEM;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_USERENDERER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_VALUE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_VALUES;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_VISIBLE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_WIDTH;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_PRM_ZONES;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_SEC_HIDDEN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_SEC_QUERY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_SEC_RENDERER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_SEC_SCALE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_SEC_VISIBLE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_AREA;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_CHART;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_FIRST;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_INFO;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_LABEL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_LINE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_MARKER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_OUTLINE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_PARAMS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_POSITION;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_SECOND;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_SMART;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_VALUES14;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TAB_VALUES58;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TEXT_DEFAULTLABEL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_TEXT_OTHER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_CHKAVG;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_CHKLOG;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_FORMULA;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_GRID;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_GRPSHAPE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_GRPVALUE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_LBLLEGSTEP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_LBLMAX;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_LBLMIN;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_LBLSTEP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_LBLUNIQUE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_OUTLINECOLOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_OUTLINEWIDTH;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_OVERLIMIT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RAMPS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RAMP_ADD;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RAMP_NEW;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RAMP_SELECT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RBDCOLOR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RBDSIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RDBAREA;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RDBCONTINOUS;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RDBLINE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RDBMARKER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RDBUNIQUE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RECLIMIT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_RENDER;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_LEGEND_WIZARD_VALLIMIT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_PREVIEW_DLG;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_PREVIEW_HELP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_PREVIEW_NEXTPAGE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_PREVIEW_PREVPAGE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_PREVIEW_PRINT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_PREVIEW_PRINTERSETUP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_RTREE_MEMORYFILE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_SHOULD_NOT_BE_CALLED;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_COL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_COLDESC;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_COLNAME;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_COLSIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_DESC;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_FEATURE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_NEXTCOL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_NOSEPAR;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_NULLVAL;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_PRIKEY;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_REFTABLE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_SERIALIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_UNDEF;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_VARSIZE;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_VDT;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_VDX;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_VERSEP;

        /// <summary>Localized string.</summary>
        public static string GIS_RS_VF_VIDX;
    }
}
