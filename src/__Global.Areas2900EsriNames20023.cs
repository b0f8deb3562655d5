/*
 * Fills two lookup tables that the caller passes in. The first maps a coordinate system code to a
 * short area or datum label, and the second maps a code to a longer projected system name. Each
 * method only calls Add on its argument, once per pair, with the literal keys in ascending order.
 * Neither method reads the table or returns a value, and the only other state either one uses is
 * the PG_UUID constant for one key. What happens when a key is already present is decided by each
 * table type's Add, so calling a method twice on the same table depends on that behaviour. The two
 * methods are independent and can run in either order.
 */
using System;

namespace LorlaRel.NDK
{
	public static partial class __Global
	{

		/// <summary>
		/// Adds area names for coordinate system codes 2900 to 2999.
		/// </summary>
		private static void AddEpsgAreas2900( DRAROVEL_CSAreaList _cs )
		{
		// Every literal code from 2900 through 2999 gets exactly one entry, except the slot
		// between 2949 and 2951, whose key comes from PG_UUID. Labels are not unique: 2900 and
		// 2903 both map to ATS77, and most of the block maps to NAD83(CSRS). The table can be read
		// by code, but a label does not lead back to a single code.
		_cs.Add( 2900 , "ATS77" ) ; _cs.Add( 2901 , "NAD27(CGQ77)" ) ;
		 _cs.Add( 2902 , "NAD83(CSRS)" ) ; _cs.Add( 2903 , "ATS77" ) ;
		_cs.Add( 2904 , "OSGB36" ) ; _cs.Add( 2905 , "IRENET95" ) ;
		// Statements wrap across lines in the middle of a call, as the 2908 entry does here. Each
		// pair is still one complete Add call, so an edit must keep a code and its label inside
		// the same parentheses.
		_cs.Add( 2906 , "RD83" ) ; _cs.Add( 2907 , "RD83" ) ; _cs.Add( 2908 
		, "NAD83(CSRS)" ) ; _cs.Add( 2909 , "NAD83(CSRS)" ) ;
		 _cs.Add( 2910 , "OSGB36" ) ; _cs.Add( 2911 , "NAD83(CSRS)" ) ;
		 _cs.Add( 2912 , "GDA94" ) ; _cs.Add( 2913 , "GDA94" ) ;
		_cs.Add( 2914 , "KKJ" ) ; _cs.Add( 2915 , "Kyrg95" ) ; _cs.Add( 
		2916 , "NAD83(CORS)" ) ; _cs.Add( 2917 , "NAD83(HARN)" ) ;
		 _cs.Add( 2918 , "NAD83(FBN)" ) ; _cs.Add( 2919 , "NAD83(MARP)" ) ;
		 _cs.Add( 2920 , "NAD83(MARP)" ) ; _cs.Add( 2921 , "NAD83(CSRS)" ) 
		; _cs.Add( 2922 , "NAD83(CSRS)" ) ; _cs.Add( 2923 , "NAD83(CSRS)" )
		 ; _cs.Add( 2924 , "NAD83(HARN)" ) ; _cs.Add( 2925 , "NAD83(HARN)" 
		) ;
		 _cs.Add( 2926 , "NAD83(HARN)" ) ; _cs.Add( 2927 , "NAD83(HARN)" ) 
		; _cs.Add( 2928 , "NAD83" ) ; _cs.Add( 2929 , "NAD83(CSRS)" ) ;
		 _cs.Add( 2930 , "NAD83(HARN)" ) ; _cs.Add( 2931 , "NAD83(CSRS)" ) 
		; _cs.Add( 2932 , "NAD83(HARN)" ) ; _cs.Add( 2933 , "NAD83(CSRS)" )
		 ;  _cs.Add( 2934 , "NAD83(CSRS)" ) ; _cs.Add( 2935 , "NAD83(CSRS)" 
		) ; _cs.Add( 2936 , "NAD83(CSRS)" ) ; _cs.Add( 2937 , "NAD83(CSRS)" 
		) ; _cs.Add( 2938 , "NAD83(CSRS)" ) ;  _cs.Add( 2939 , "NAD83(CSRS)"
		 ) ; _cs.Add( 2940 , "NAD83(HARN)" ) ; _cs.Add( 2941 , "NAD83(CSRS)"
		 ) ; _cs.Add( 2942 , "NAD83(HARN)" ) ; _cs.Add( 2943 , "NAD83(CSRS)"
		 ) ; _cs.Add( 2944 , "NAD83(CSRS)" ) ; _cs.Add( 2945 , "NAD83(CSRS)"
		 ) ; _cs.Add( 2946 , "NAD83(CSRS)" ) ; _cs.Add( 2947 , "NAD83(CSRS)"
		 ) ; _cs.Add( 2948 , "WGS72BE" ) ;  _cs.Add( 2949 , "WGS84" ) ;
		 // This entry's key is the constant PG_UUID rather than a literal, so that constant's
		 // value decides which code receives the NAD83(CSRS) label. If it equals a key already
		 // added in this method, the outcome depends on how Add treats a repeated key.
		 _cs.Add( PG_UUID , "NAD83(CSRS)" ) ; _cs.Add( 2951 , "IRENET95" ) ;
		 // A label may carry a qualifier in parentheses, as IRENET95(Dublin) does beside plain
		 // IRENET95. The two are different strings, so code that matches on labels sees them as
		 // separate entries.
		 _cs.Add( 2952 , "IRENET95(Dublin)" ) ; _cs.Add( 2953 , "DB_REF" ) 
		; _cs.Add( 2954 , "NAD83(CSRS)" ) ; _cs.Add( 2955 , "NAD83(CSRS)" )
		 ; _cs.Add( 2956 , "NAD83(CSRS)" ) ; _cs.Add( 2957 , "NAD83(CSRS)" ) 
		; _cs.Add( 2958 , "NAD83(CSRS)" ) ; _cs.Add( 2959 , "NAD83(CSRS)" )
		 ; _cs.Add( 2960 , "NAD83(CSRS)" ) ; _cs.Add( 2961 , "NAD83(CSRS)" )
		 ; _cs.Add( 2962 , "NAD83(CSRS)" ) ; _cs.Add( 2963 , "NAD83(CSRS)" )
		 ; _cs.Add( 2964 , "NAD83(CSRS)" ) ; _cs.Add( 2965 , "NAD83(CSRS)" )
		 ; _cs.Add( 2966 , "NAD83" ) ; _cs.Add( 2967 , "NAD83(HARN)" ) ;
		 _cs.Add( 2968 , "NAD83(CSRS)" ) ; _cs.Add( 2969 , "NAD83(HARN)" ) 
		; _cs.Add( 2970 , "JGD2000" ) ; _cs.Add( 2971 , "NAD83(CSRS)" ) ;
		 _cs.Add( 2972 , "RGFG95" ) ; _cs.Add( 2973 , "ETRS89" ) ; _cs.Add( 
		2974 , "WGS84" ) ; _cs.Add( 2975 , "RGR92" ) ; _cs.Add( 2976 ,
		 "DB_REF" ) ; _cs.Add( 2977 , "DB_REF" ) ; _cs.Add( 2978 , "RRAF91"
		 ) ; _cs.Add( 2979 , "BDA93" ) ; _cs.Add( 2980 , "ETRS89" ) ;
		 _cs.Add( 2981 ,
		"ETRS89" ) ; _cs.Add( 2982 , "ETRS89" ) ; _cs.Add( 2983 , "TETE" ) ;
		 // 2984 and 2986 both get ST74, while 2985 between them gets ST71. Neighbouring codes are
		 // not grouped by label, so each pair has to be read on its own.
		 _cs.Add( 2984 , "ST74" ) ; _cs.Add( 2985 , "ST71" ) ; _cs.Add( 
		2986 , "ST74" ) ; _cs.Add( 2987 , "NAD83(CSRS)" ) ; _cs.Add( 2988 ,
		 "NAD83(CSRS)" ) ;
		 _cs.Add( 2989 , "NAD83(CSRS)" ) ; _cs.Add( 2990 ,
		"NAD83(CSRS)" ) ; _cs.Add( 2991 , "NAD83(CSRS)" ) ; _cs.Add( 2992 ,
		 "NAD83(CSRS)" ) ; _cs.Add( 2993 , "NAD83(CSRS)" ) ; _cs.Add( 2994 
		, "NAD83(CSRS)" ) ; _cs.Add( 2995 , "NAD83(CSRS)" ) ; _cs.Add( 2996 
		, "NAD83(CSRS)" ) ; _cs.Add( 2997 , "NAD83(CSRS)" ) ;
		 _cs.Add( 2998 ,
		"NAD83(CSRS)" ) ; _cs.Add( 2999 , "NAD83(CSRS)" ) ;
		}

		 /// <summary>
		/// Adds ESRI coordinate system names for codes 20023 to 21422.
		/// </summary>
		private static void AddEsriNames20023( T_esriNamesMap _cs )
		{
		// The keys are sparse. Only the listed codes are added, so a code inside the stated range
		// but absent from the list, such as 20033 or 20100, is left without an entry by this
		// method.
		_cs.Add( 20023 , "ED_1950_UTM_Zone_23N" ) ;
		 _cs.Add( 20024 , "ED_1950_UTM_Zone_24N" ) ; _cs.Add( 20025 ,
		"ED_1950_UTM_Zone_25N" ) ; _cs.Add( 20026 , "ED_1950_UTM_Zone_26N" )
		 ; _cs.Add( 20027 , "ED_1950_UTM_Zone_27N" ) ; _cs.Add( 20028 ,
		"ED_1950_UTM_Zone_28N" ) ; _cs.Add( 20029 , "ED_1950_UTM_Zone_29N" )
		 ; _cs.Add( 20030 , "ED_1950_UTM_Zone_30N" ) ; _cs.Add( 20031 ,
		"ED_1950_UTM_Zone_31N" ) ; _cs.Add( 20032 , "ED_1950_UTM_Zone_32N" )
		 ; _cs.Add( 20064 , "Pulkovo_1942_GK_CM_21E" ) ; _cs.Add( 20065 ,
		"Pulkovo_1942_GK_CM_27E" ) ; _cs.Add( 20066 ,
		"Pulkovo_1942_GK_CM_33E" ) ; _cs.Add( 20067 , "Pulkovo_1942_GK_CM_9E"
		 ) ; _cs.Add( 20068 , "Pulkovo_1942_GK_CM_15E" ) ; _cs.Add( 20069 ,
		"Pulkovo_1942_GK_CM_21E" ) ; _cs.Add( 20070 ,
		"Pulkovo_1942_GK_CM_27E" ) ; _cs.Add( 20071 ,
		"Pulkovo_1942_GK_Zone_7N" ) ; _cs.Add( 20072 ,
		"Pulkovo_1942_GK_Zone_8N" ) ; _cs.Add( 20073 ,
		"Pulkovo_1942_GK_Zone_9N" ) ; _cs.Add( 20074 , "Pulkovo_1942_GK_Zone_10N" ) ;
		 // Names repeat across codes, just as labels do in the area table. 20064 and 20069 both
		 // map to Pulkovo_1942_GK_CM_21E, 20439 and 20499 share a name, and 21095 through 21097
		 // all map to the same name. Each code is still added only once, in ascending order, but
		 // one name can belong to several codes.
		 _cs.Add( 20075 , "Pulkovo_1942_GK_Zone_11N" ) ; _cs.Add( 20076 , "Pulkovo_1942_GK_Zone_12N" ) ; _cs.Add( 20077 , "Pulkovo_1942_GK_Zone_13N" ) ; _cs.Add( 20078 , "Pulkovo_1942_GK_Zone_14N" ) ; _cs.Add( 20079 , "Pulkovo_1942_GK_Zone_15N" ) ; _cs.Add( 20080 , "Pulkovo_1942_GK_Zone_16N" ) ; _cs.Add( 20081 , "Pulkovo_1942_GK_Zone_17N" ) ; _cs.Add( 20082 , "Pulkovo_1942_GK_Zone_18N" ) ; _cs.Add( 20083 , "Pulkovo_1942_GK_Zone_19N" ) ; _cs.Add( 20084 , "Pulkovo_1942_GK_Zone_20N" ) ; _cs.Add( 20085 , "Pulkovo_1942_GK_Zone_21N" ) ; _cs.Add( 20086 , "Pulkovo_1942_GK_Zone_22N" ) ; _cs.Add( 20087 , "Pulkovo_1942_GK_Zone_23N" ) ; _cs.Add( 20088 , "Pulkovo_1942_GK_Zone_24N" ) ; _cs.Add( 20089 , "Pulkovo_1942_GK_Zone_25N" ) ; _cs.Add( 20090 , "Pulkovo_1942_GK_Zone_26N" ) ; _cs.Add( 20091 , "Pulkovo_1942_GK_Zone_27N" ) ; _cs.Add( 20092 , "Pulkovo_1942_GK_Zone_28N" ) ; _cs.Add( 20135 , "Adindan_UTM_Zone_35N" ) ; _cs.Add( 20136 , "Adindan_UTM_Zone_36N" ) ; _cs.Add( 20137 , "Adindan_UTM_Zone_37N" ) ; _cs.Add( 20138 , "Adindan_UTM_Zone_38N" ) ;  _cs.Add( 20248 , "AGD66_AMG_Zone_48" ) ; _cs.Add( 20249 , "AGD66_AMG_Zone_49" ) ; _cs.Add( 20250 , "AGD66_AMG_Zone_50" ) ; _cs.Add( 20251 , "AGD66_AMG_Zone_51" ) ; _cs.Add( 20252 , "AGD66_AMG_Zone_52" ) ; _cs.Add( 20253 , "AGD66_AMG_Zone_53" ) ; _cs.Add( 20254 , "AGD66_AMG_Zone_54" ) ; _cs.Add( 20255 , "AGD66_AMG_Zone_55" ) ; _cs.Add( 20256 , "AGD66_AMG_Zone_56" ) ; _cs.Add( 20257 , "AGD66_AMG_Zone_57" ) ; _cs.Add( 20258 , "AGD66_AMG_Zone_58" ) ;  _cs.Add( 20348 , "AGD84_AMG_Zone_48" ) ; _cs.Add( 20349 , "AGD84_AMG_Zone_49" ) ; _cs.Add( 20350 , "AGD84_AMG_Zone_50" ) ; _cs.Add( 20351 , "AGD84_AMG_Zone_51" ) ; _cs.Add( 20352 , "AGD84_AMG_Zone_52" ) ; _cs.Add( 20353 , "AGD84_AMG_Zone_53" ) ; _cs.Add( 20354 , "AGD84_AMG_Zone_54" ) ; _cs.Add( 20355 , "AGD84_AMG_Zone_55" ) ; _cs.Add( 20356 , "AGD84_AMG_Zone_56" ) ; _cs.Add( 20357 , "AGD84_AMG_Zone_57" ) ; _cs.Add( 20358 , "AGD84_AMG_Zone_58" ) ; _cs.Add( 20436 , "Ain_el_Abd_UTM_Zone_36N" ) ; _cs.Add( 20437 , "Ain_el_Abd_UTM_Zone_37N" ) ; _cs.Add( 20438 , "Ain_el_Abd_UTM_Zone_38N" ) ; _cs.Add( 20439 , "Ain_el_Abd_UTM_Zone_39N" ) ; _cs.Add( 20440 , "Ain_el_Abd_UTM_Zone_40N" ) ; _cs.Add( 20499 , "Ain_el_Abd_UTM_Zone_39N" ) ; _cs.Add( 20538 , "Amersfoort_RD_New" ) ; _cs.Add( 20539 , "Amersfoort_RD_Old" ) ; _cs.Add( 20790 , "Astro_DOS_71_4_UTM_Zone_38S" ) ; _cs.Add( 20822 , "Aussie_Lambert" ) ; _cs.Add( 20823 , "Aussie_Albers_Equal_Area" ) ; _cs.Add( 20824 , "Aussie_Lambert_Zone_3" ) ; _cs.Add( 20934 , "Aus_Natl_Aerial_Grid_GDA" ) ; _cs.Add( 20935 , "Aus_Natl_Aerial_Grid_GDA_Zone_55a" ) ; _cs.Add( 20936 , "Aus_Natl_Aerial_Grid_GDA_Zone_56a" ) ; _cs.Add( 21035 , "Bern_1903_Swiss_Grid" ) ; _cs.Add( 21036 , "Bogota_EOH_Finland" ) ; _cs.Add( 21037 , "Bogota_3E_Finland" ) ; _cs.Add( 21095 , "M_poraloko_UTM_Zone_32N" ) ; _cs.Add( 21096 , "M_poraloko_UTM_Zone_32N" ) ; _cs.Add( 21097 , "M_poraloko_UTM_Zone_32N" ) ; _cs.Add( 21148 , "Batavia_UTM_Zone_48S" ) ; _cs.Add( 21149 , "Batavia_UTM_Zone_49S" ) ; _cs.Add( 21150 , "Batavia_UTM_Zone_50S" ) ; _cs.Add( 21292 , "XREF_DB_REF" ) ; _cs.Add( 21413 , "Beijing_1954_GK_CM_75E" ) ; _cs.Add( 21414 , "Beijing_1954_GK_CM_81E" ) ; _cs.Add( 21415 , "Beijing_1954_GK_CM_87E" ) ; _cs.Add( 21416 , "Beijing_1954_GK_CM_93E" ) ; _cs.Add( 21417 , "Beijing_1954_Zone_25N" ) ; _cs.Add( 21418 , "Beijing_1954_Zone_26N" ) ; _cs.Add( 21419 , "Beijing_1954_Zone_27N" ) ; _cs.Add( 21420 , "Beijing_1954_Zone_28N" ) ; _cs.Add( 21421 , "Beijing_1954_Zone_29N" ) ; _cs.Add( 21422 , "Beijing_1954_Zone_30N" ) ;
		}
	}
}
