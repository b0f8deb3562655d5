/*
 * Fills two lookup collections with fixed integer-to-string entries as part of the partial
 * __Global class. AddAreas1800 adds 100 area names under the contiguous keys 1800 through 1899.
 * AddEsriNames2933 adds 100 name strings under ascending keys from 2933 to 3064, with several keys
 * skipped. Both methods are private and static, so only code inside __Global can call them. Each
 * writes only into the collection passed as _cs, and the only state they share is the PG_UUID
 * constant, which the second method uses as one key. Neither method reads back or checks what it
 * adds, so a repeated key is handled however the collection's own Add handles it.
 */
using System;
using System.IO.Packaging;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Global elements of the framework.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        /// The AddEsriNames2933 table uses this value as the key for the entry that falls between
        /// 2949 and 2951.
        /// Changing the constant moves that entry to a different key, and it could then collide
        /// with another entry or leave a hole in that run of keys.
        /// </summary>
        internal const Int32 PG_UUID = 2950 ;

		/// <summary>
		/// Adds one entry per key from 1800 to 1899 in ascending order, so the key minus 1800 gives
		/// the entry's position in this run: Albania at 1802 is the third entry. Calling the method
		/// twice on the same list repeats all 100 keys, and the outcome then depends on the list's
		/// Add.
		/// </summary>
		private static void AddAreas1800(DRAROVEL_CSAreaList _cs)
		{
				// The run opens at 1800 with this name, ahead of the largely alphabetical sequence
				// that starts at 1801 with Afghanistan. The name keeps its own key, so sorting the
				// names would not move it.
				_cs.Add(  1800  , "Former_Yugoslav_Republic_of_Macedonia" ) ;
				_cs.Add(  1801  , "Afghanistan" ) ;
				_cs.Add(  1802  , "Albania" ) ;
				_cs.Add(  1803  , "Algeria" ) ;
				_cs.Add(  1804  , "American_Samoa" ) ;
				_cs.Add(  1805  , "Andorra" ) ;
				_cs.Add(  1806  , "Angola" ) ;
				_cs.Add(  1807  , "Anguilla" ) ;
				_cs.Add(  1808  , "Antigua_and_Barbuda" ) ;
				_cs.Add(  1809  , "Argentina" ) ;
				_cs.Add(  1810  , "Armenia" ) ;
				_cs.Add(  1811  , "Aruba" ) ;
				_cs.Add(  1812  , "Australia" ) ;
				_cs.Add(  1813  , "Austria" ) ;
				_cs.Add(  1814  , "Azerbaijan" ) ;
				_cs.Add(  1815  , "Bahamas" ) ;
				_cs.Add(  1816  , "Bahrain" ) ;
				_cs.Add(  1817  , "Bangladesh" ) ;
				_cs.Add(  1818  , "Barbados" ) ;
				_cs.Add(  1819  , "Belarus" ) ;
				_cs.Add(  1820  , "Belgium" ) ;
				_cs.Add(  1821  , "Belize" ) ;
				_cs.Add(  1822  , "Benin" ) ;
				_cs.Add(  1823  , "Bermuda" ) ;
				_cs.Add(  1824  , "Bhutan" ) ;
				_cs.Add(  1825  , "Bolivia" ) ;
				_cs.Add(  1826  , "Bosnia_and_Herzegovina" ) ;
				_cs.Add(  1827  , "Botswana" ) ;
				_cs.Add(  1828  , "Brazil" ) ;
				_cs.Add(  1829  , "Brunei" ) ;
				_cs.Add(  1830  , "Bulgaria" ) ;
				_cs.Add(  1831  , "Burkina_Faso" ) ;
				_cs.Add(  1832  , "Burma" ) ;
				_cs.Add(  1833  , "Burundi" ) ;
				_cs.Add(  1834  , "Cambodia" ) ;
				_cs.Add(  1835  , "Cameroon" ) ;
				_cs.Add(  1836  , "Canada" ) ;
				_cs.Add(  1837  , "Cape_Verde" ) ;
				_cs.Add(  1838  , "Cayman_Islands" ) ;
				_cs.Add(  1839  , "Central_African_Republic" ) ;
				_cs.Add(  1840  , "Chad" ) ;
				_cs.Add(  1841  , "Chile" ) ;
				_cs.Add(  1842  , "China" ) ;
				_cs.Add(  1843  , "Colombia" ) ;
				_cs.Add(  1844  , "Comoros" ) ;
				_cs.Add(  1845  , "Congo" ) ;
				_cs.Add(  1846  , "Republic_of_the_Democratic_Republic_of_the_Congo" ) ;
				_cs.Add(  1847  , "Cook_Islands" ) ;
				_cs.Add(  1848  , "Costa_Rica" ) ;
				_cs.Add(  1849  , "Cote_d_Ivoire" ) ;
				_cs.Add(  1850  , "Croatia" ) ;
				_cs.Add(  1851  , "Cuba" ) ;
				_cs.Add(  1852  , "Cyprus" ) ;
				_cs.Add(  1853  , "Czech_Republic" ) ;
				// Czechoslovakia and Czech_Republic sit on the neighbouring keys 1854 and 1853, so
				// a caller holding either code gets a distinct name.
				_cs.Add(  1854  , "Czechoslovakia" ) ;
				_cs.Add(  1855  , "Denmark" ) ;
				_cs.Add(  1856  , "Djibouti" ) ;
				_cs.Add(  1857  , "Dominica" ) ;
				_cs.Add(  1858  , "Dominican_Republic" ) ;
				_cs.Add(  1859  , "Ecuador" ) ;
				_cs.Add(  1860  , "Egypt" ) ;
				_cs.Add(  1861  , "El_Salvador" ) ;
				_cs.Add(  1862  , "Equatorial_Guinea" ) ;
				_cs.Add(  1863  , "Eritrea" ) ;
				_cs.Add(  1864  , "Estonia" ) ;
				_cs.Add(  1865  , "Ethiopia" ) ;
				_cs.Add(  1866  , "Faeroe_Islands" ) ;
				_cs.Add(  1867  , "Falkland_Islands" ) ;
				_cs.Add(  1868  , "Fiji" ) ;
				_cs.Add(  1869  , "Finland" ) ;
				_cs.Add(  1870  , "France" ) ;
				_cs.Add(  1871  , "French_Guiana" ) ;
				_cs.Add(  1872  , "French_Polynesia" ) ;
				_cs.Add(  1873  , "French_Southern_and_Antarctic_Lands" ) ;
				_cs.Add(  1874  , "Gabon" ) ;
				_cs.Add(  1875  , "Gambia_The" ) ;
				_cs.Add(  1876  , "Georgia" ) ;
				_cs.Add(  1877  , "Germany" ) ;
				_cs.Add(  1878  , "Ghana" ) ;
				_cs.Add(  1879  , "Gibraltar" ) ;
				_cs.Add(  1880  , "Greece" ) ;
				_cs.Add(  1881  , "Greenland" ) ;
				_cs.Add(  1882  , "Gulf_of_Guinea_Islands" ) ;
				_cs.Add(  1883  , "Guadeloupe" ) ;
				_cs.Add(  1884  , "Guam" ) ;
				_cs.Add(  1885  , "Guatemala" ) ;
				_cs.Add(  1886  , "Guinea" ) ;
				_cs.Add(  1887  , "Guinea_Bissau" ) ;
				_cs.Add(  1888  , "Guyana" ) ;
				_cs.Add(  1889  , "Haiti" ) ;
				_cs.Add(  1890  , "Honduras" ) ;
				_cs.Add(  1891  , "Hungary" ) ;
				_cs.Add(  1892  , "Iceland" ) ;
				_cs.Add(  1893  , "India" ) ;
				_cs.Add(  1894  , "Indonesia" ) ;
				_cs.Add(  1895  , "Iran" ) ;
				_cs.Add(  1896  , "Iraq" ) ;
				_cs.Add(  1897  , "Ireland" ) ;
				_cs.Add(  1898  , "Israel" ) ;
				// Last entry of the method. 1899 closes the run of 100 keys, so inserting a name
				// anywhere above would mean renumbering every later key to keep the run gapless.
				_cs.Add(  1899  , "Italy" ) ;
		}

		/// <summary>
		/// Adds 100 entries whose keys rise from 2933 to 3064 but are not contiguous. For example,
		/// 2963, 2974, 2983 to 2986 and 3006 to 3018 get no entry from this method. The strings are
		/// stored exactly as written, including ones that run several words together.
		/// </summary>
		private static void AddEsriNames2933(T_esriNamesMap _cs)
		{
				_cs.Add( 2933 , "RING" ) ;
				_cs.Add( 2934 , "CONTACTaddxCONTACTaddy" ) ;
				_cs.Add( 2935 , "BUFFERInfoRELATEBUFFER" ) ;
				_cs.Add( 2936 , "TINlineTINarea" ) ;
				_cs.Add( 2937 , "EQUAL_INTERVAL" ) ;
				_cs.Add( 2938 , "PEDIGREE_CASE" ) ;
				_cs.Add( 2939 , "DEFAULT_TRACE" ) ;
				_cs.Add( 2940 , "GEOLOGIC_CASE_1" ) ;
				_cs.Add( 2941 , "GEOLOGIC_CASE_2" ) ;
				_cs.Add( 2942 , "GEOLOGIC_CASE_3" ) ;
				_cs.Add( 2943 , "ARC_NODES_0D_CASE" ) ;
				_cs.Add( 2944 , "GEOGRAPHIC_CASE" ) ;
				_cs.Add( 2945 , "SEG_INTERSECT_CASE" ) ;
				_cs.Add( 2946 , "ATTACH_SOURCEXDRAW_SOURCE" ) ;
				_cs.Add( 2947 , "ATTACH_TYPExDRAW_TYPE" ) ;
				_cs.Add( 2948 , "DRAW_LIMIT" ) ;
				// Key 2949 is added like the others, which keeps 2933 to 2962 an unbroken run of
				// keys.
				_cs.Add( 2949 , "" ) ;
				// Only this entry reads its key from a constant; every other key in both methods
				// is a literal, so this is the single place where the table follows PG_UUID.
				_cs.Add( PG_UUID , "CLASSIFY_PROPERTYsCLASSIFY_ENCODING" ) ;
				_cs.Add( 2951 , "CLASSIFY_EXCLUSIONsCLASSIFY_SAMPLING" ) ;
				_cs.Add( 2952 , "CLASSIFY_PERATTRIBUTESCLASSIFY_ALLATTRIBUTES" ) ;
				_cs.Add( 2953 , "NORTHMIN2NORTHMAX2EASTMIN2EASTMAX22SOUTHMIN2" ) ;
				_cs.Add( 2954 , "FLAG_BIT_SCLASSIFY_LABEEBAND_COUNTCLASSIFY_" ) ;
				_cs.Add( 2955 , "MAX_BAND_COUNTCLASSIFY_MAX_UV_SAMPLESCLASSIF" ) ;
				_cs.Add( 2956 , "RADIUS1MIN_SCALEMAX_SCALESCALE_BARMINIMUM_I" ) ;
				_cs.Add( 2957 , "SUPPLEMENTAL_ALTITUDE_SOURCEID99LINETYPEID_" ) ;
				_cs.Add( 2958 , "SCALE_FACTORSKEW_TO_NORTHKEW_a_TO_g_INTERNA" ) ;
				_cs.Add( 2959 , "TRANSX_SX_SHIFT_X4_TRANSY_SY_SHIFT_X3_TRANS" ) ;
				_cs.Add( 2960 , "BIG_POINTBIG_ANNOSMALL_ANNOGO_TO_FINEST_NEW" ) ;
				_cs.Add( 2961 , "G2_RESOLUTION_FACTOR15G3_RESOLUTION_FACTOR2" ) ;
				_cs.Add( 2962 , "G3_RESOLUTION_UNIT_FACTOR12FORCE_NEW_PLACEM" ) ;
				// 2963 is skipped: the keys jump from 2962 to 2964 here.
				_cs.Add( 2964 , "MIN_LEAVE_OUTSIDE_BLACK_LIST_STEP_DELETED21" ) ;
				_cs.Add( 2965 , "GEOADDRESSORGEOADDRESSGEOADDRESSfieldNamePr" ) ;
				_cs.Add( 2966 , "EXPSELECTEXPEXPSELECTEXPEXPSELECTEXPEXPSELE" ) ;
				_cs.Add( 2967 , "REVERSE_TOP_TO_BOTTOM_STRIFE_SEQUENCEXATTEN" ) ;
				_cs.Add( 2968 , "DOT_JUNCTION_SKETCHX_JUNCTION_SKETCHTRAVERS" ) ;
				_cs.Add( 2969 , "SUPERCEEDE_THEMES_MODE25Z_CURVEZ_CURVE_COM" ) ;
				_cs.Add( 2970 , "115SCALE_FACTOR_UP_2115SCALE_FACTOR_UP_4117" ) ;
				_cs.Add( 2971 , "OVERSHOOTOVERSHOOTLOG_ZERO_VALUELOG_ZERO_VA" ) ;
				_cs.Add( 2972 , "LAST_DYNAMIC_BUFFERTRUE_DYNAMIC_BUFFERTRUEF" ) ;
				_cs.Add( 2973 , "256UPDATE_INVISIBLE_XAREAX_FORCE_REALISTIC1" ) ;
				// 2974 is skipped between 2973 and this entry.
				_cs.Add( 2975 , "OBJECT_SIZEDIAGLOG_ZERO_ONE_POINTMAGNET_LEV" ) ;
				_cs.Add( 2976 , "FLYOVER_BINARY_OPERATIONXSPAT_SPAT_MASK_COM" ) ;
				_cs.Add( 2977 , "1STEERING_AND_DOUBLE_TRAP_REPORTGEORSS_QUER" ) ;
				_cs.Add( 2978 , "ALLOW_RELATED_DIRECTOUTSIDE_SPATIAL_EXTENTS" ) ;
				_cs.Add( 2979 , "PATCH_TYPEAGGRESIVE_MERGEFIX_LINES_DIRFIX_P" ) ;
				_cs.Add( 2980 , "NO_GAPSGAP_CORRECTIONGAP_INSERTIONGAP_INSER" ) ;
				_cs.Add( 2981 , "NULL_ASSOCIATION_INDEX5attrNameFieldSource3" ) ;
				_cs.Add( 2982 , "41238470XXX15X07003336X00940332XSCREEN3SCAN" ) ;
				// Keys 2983 to 2986 get no entry; the next key after 2982 is 2987.
				_cs.Add( 2987 , "3DXG_NDR_PNT_LOOKUP_TABLESPATIAL_FABRIC4.6" ) ;
				_cs.Add( 2988 , "OVERLAY_CONFLICT_CLEANUPXDISPLAY_RASTER_GAM" ) ;
				// 2989 and 2990 are skipped after 2988.
				_cs.Add( 2991 , "DUCTDUCTFIELD_NAMEPATTERNPATTERNLIST1234_14" ) ;
				_cs.Add( 2992 , "CUTRATIO10095XTHRESHOLD1typeD1MinMax570MINM" ) ;
				_cs.Add( 2993 , "IZOXGLOBAL_DEM_LIMITSTILESAFRICAS_PRECEDENC" ) ;
				_cs.Add( 2994 , "WCSXGeoAdd_GD_GD_OLD_GD_GC_GD_DEFINITION_OV" ) ;
				_cs.Add( 2995 , "CLASSIFIER_NODATA_VALUEXGeoAdd_JS_GD_PREFIX" ) ;
				_cs.Add( 2996 , "Adial_withXSADialogX_END_SADialogXTIME_ZONE" ) ;
				_cs.Add( 2997 , "THE_SYSTEM_SERVICE_IS_LOCKEDXSADialogXMIDDL" ) ;
				_cs.Add( 2998 , "THRESHOLD_DISTANCE_OUTSIDEXSADialogXTOP_LEF" ) ;
				_cs.Add( 2999 , "DEFAULT_WCS_TIME_OUT_VALUEXSADialogXKEY_LEF" ) ;
				_cs.Add( 3000 , "XSADialogXLET_FILES_PATHXSADialogXKEY_COLOR" ) ;
				// 3001 and 3002 are skipped after 3000.
				_cs.Add( 3003 , "MAX_STOPS_PER_RUNDAMPED_DIST_RATIOEXTENT_PR" ) ;
				_cs.Add( 3004 , "DRAW_BLOCKING_XFSS_INversionDRAW_RESTRICTIO" ) ;
				_cs.Add( 3005 , "OVERLAP_COMPLETED TOLERANCEXOVERLAP_ATTEMPT" ) ;
				// After 3005 the keys jump to 3019, and from here to 3031 only odd keys appear:
				// 3019, 3021, 3023 and so on up to 3031.
				_cs.Add( 3019 , "1OVERLAPSARCGISCLASSICDISPLAYCLASSIC_MASKSC" ) ;
				_cs.Add( 3021 , "LDP_FIRST12345910STANDARD1LDP_FIRST1234591" ) ;
				_cs.Add( 3023 , "GLINT_RADIUSIM_GLINT_ONFLYLINE_AUTO_CHOOSEL" ) ;
				_cs.Add( 3025 , "VERTEX_ANGLEZERO_VALUEBOUNDaCo_Bo_ValTAO_DR" ) ;
				_cs.Add( 3027 , "ENV_MARGIN_PERCENTENV_MARGIN_VALUEIBS_PATH_" ) ;
				_cs.Add( 3029 , "HIGHLIGHT_PATHPROVIDER_IO_FOLDERSHOW_FORMSE" ) ;
				_cs.Add( 3031 , "ax_LorlaRel_MapViewer_ReadObjectsax_colorax" ) ;
				// From 3032 to 3051 every key is present again, twenty entries in a row.
				_cs.Add( 3032 , "2LABELPRIORITYLABELPRIORITYSUPERIORBILOCALF" ) ;
				_cs.Add( 3033 , "JS_ANNO_EXTENTJS_ANNO_EXTENTJS_ANNO_EXTENTJ" ) ;
				_cs.Add( 3034 , "RELATE_BUFFER_SCALESTANDARDSERVERWCS_SERVER" ) ;
				_cs.Add( 3035 , "SAVE_DEFAULT_PARAMETERSY_TEST_ACCURACYMAXIM" ) ;
				_cs.Add( 3036 , "ENV_ELEV_UP_DELTAENV_ELEV_UP_PERCENTENV_ELE" ) ;
				_cs.Add( 3037 , "TIN_SUPPORT_NAME_KEY_SHIFTKEY_SHIFT_XXDECIM" ) ;
				_cs.Add( 3038 , "COMPIMGXADOPathProvidersXCOM_XADOLinkX_SERV" ) ;
				_cs.Add( 3039 , "XADOLinkXSENDERX_SENDER_XGeoParams_DesignSt" ) ;
				_cs.Add( 3040 , "2_IMAGE_DIR_IMAGE_NAME_XXjseccji_arawSIMPLE" ) ;
				_cs.Add( 3041 , "3TRESHOLD_OFFSETSQUARE_FIELD_EXPORT_LAYERED" ) ;
				_cs.Add( 3042 , "CONCAT_NAME_PREFIXCONCAT_NAME_SUFFIXFILE_NA" ) ;
				_cs.Add( 3043 , "865244754451153012.5rootgdeploy_dirskylpor_" ) ;
				_cs.Add( 3044 , "3035322200000000000WCS_SERVER_DIRECT_ACCESS" ) ;
				_cs.Add( 3045 , "3SEARCH_LEVEL_SRC_TOLERANCEMIN_VECTOR_LENGT" ) ;
				_cs.Add( 3046 , "RETURN_DUMMYDESIGN_STATEDESIGN_STATEL2 NOR_" ) ;
				_cs.Add( 3047 , "ATTENTION_R_D1_POPULDETERMINE_INTERVALSminI" ) ;
				_cs.Add( 3048 , "74128414301751355361552181523025362536XXXXX" ) ;
				_cs.Add( 3049 , "255GEODB_GEOMETRY_TYPEfusion_COMPARE_SIMPLE" ) ;
				_cs.Add( 3050 , "1ERROR_TYPEXXXXXXXXXXXXTATUKDATA_CLASS_RESO" ) ;
				_cs.Add( 3051 , "MAX_FOLDERS_TO_DELETESHOW_E95_Galileo_Obser" ) ;
				// 3052 and 3053 are skipped after 3051.
				_cs.Add( 3054 , "COMPOSE_DATE_FORMAT_FILE_UPLOADFILE_DELETER" ) ;
				_cs.Add( 3055 , "TABLE_GEOMETRY_DATE_FORMAT_2WCS_DATE_FORMAT" ) ;
				_cs.Add( 3056 , "HACKEDD_FileNameTrimFileNameCutFileNamead_i" ) ;
				_cs.Add( 3057 , "where_the_sum_is_not_regular_hex_buildhistx" ) ;
				// 3058 is skipped after 3057; from here to 3064 the keys are contiguous.
				_cs.Add( 3059 , "PREVIEW_CALLBACKDLGT_1337_ATTR_REASSIGNXCON" ) ;
				_cs.Add( 3060 , "PARAM_CALLBACKX_LIST_RECORD_LOAD_FROMDELETE" ) ;
				_cs.Add( 3061 , "0c2_storable_yearc2_storable_yeargx_accessg" ) ;
				_cs.Add( 3062 , "JS_Item_temp_disableJS_TasksTools_Coordinat" ) ;
				_cs.Add( 3063 , "queryby_error_table_nametemp_destinationfet" ) ;
				// Last entry. 3064 is the highest key this method adds, so this method adds
				// nothing for any key above it.
				_cs.Add( 3064 , "XPRJOVERVIEW1DELETEModule_Port3822Tool_Tabl" ) ;
		}
    }
}
