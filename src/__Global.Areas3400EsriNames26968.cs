using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Threading;
#if CF
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon    = System.Windows.Forms.MessageBoxIcon;
using MessageBoxDefaultButton    = System.Windows.Forms.MessageBoxDefaultButton;
using DialogResult = System.Windows.Forms.DialogResult ;
#elif COCOA
using MessageBoxButtons = AppKit.NSAlertButtons;
using MessageBoxIcon    = AppKit.NSAlertStyle;
using DialogResult = System.Windows.Forms.DialogResult ;
#else
using MessageBoxButtons = System.Windows.MessageBoxButton;
using MessageBoxIcon    = System.Windows.MessageBoxImage;
using MessageBoxDefaultButton    = System.Windows.MessageBoxResult ;
using DialogResult = System.Windows.MessageBoxResult ;
#endif

namespace LorlaRel.NDK
{
	/// <summary>
	///   Global variable.
	/// </summary>
	public static partial class __Global
	{
		#region Private


		private static void AddAreas3400(  DRAROVEL_CSAreaList    _cs  )
		{
			_cs.Add( 3400 , "AFAR / ED50"  ) ;
			_cs.Add( 3401 , "Courier"  ) ;
			_cs.Add( 3402 , "Douala / Minna" ) ;
			_cs.Add( 3403 , "Fahud / ASG N Arabia" ) ;
			_cs.Add( 3404 , "Hinatuan Mines" ) ;
			_cs.Add( 3405 , "Conference" ) ;
			_cs.Add( 3406 , "Geodetic" ) ;
			_cs.Add( 3407 , "7 Arc Second" ) ;
			_cs.Add( 3408 , "15 Arc Second" ) ;
			_cs.Add( 3409 , "30 Arc Second" ) ;
			_cs.Add( 3410 , "1 Arc Minute" ) ;
			_cs.Add( 3411 , "2 Arc Minutes" ) ;
			_cs.Add( 3412 , "3 Arc Minutes" ) ;
			_cs.Add( 3413 , "4 Arc Minutes" ) ;
			_cs.Add( 3414 , "5 Arc Minutes" ) ;
			_cs.Add( 3415 , "6 Arc Minutes" ) ;
			_cs.Add( 3416 , "7.5 Arc Minutes" ) ;
			_cs.Add( 3417 , "10 Arc Minutes" ) ;
			_cs.Add( 3418 , "15 Arc Minutes" ) ;
			_cs.Add( 3419 , "20 Arc Minutes" ) ;
			_cs.Add( 3420 , "30 Arc Minutes" ) ;
			_cs.Add( 3421 , "1 Degree" ) ;
			_cs.Add( 3422 , "1.5 Degrees" ) ;
			_cs.Add( 3423 , "2 Degrees" ) ;
			_cs.Add( 3424 , "2.5 Degrees" ) ;
			_cs.Add( 3425 , "3 Degrees" ) ;
			_cs.Add( 3426 , "4 Degrees" ) ;
			_cs.Add( 3427 , "5 Degrees" ) ;
			_cs.Add( FIRST_REC_OFFSET , "Arc Second" ) ;
			_cs.Add( 3429 , "Scientific Sexagesimal with Fixed Seconds Interval" ) ;
			_cs.Add( 3430 , "UTM Zone 20N" ) ;
			_cs.Add( 3431 , "Argentina" ) ;
			_cs.Add( 3432 , "Aust Geodetic" ) ;
			_cs.Add( 3433 , "Aust Cadastral" ) ;
			_cs.Add( 3434 , "Bahrain" ) ;
			_cs.Add( 3435 , "BMNG 2013" ) ;
			_cs.Add( 3436 , "Batavia" ) ;
			_cs.Add( 3437 , "Baghdad Railways Grid" ) ;
			_cs.Add( 3438 , "Lambert Zone II Adjoining" ) ;
			_cs.Add( 3439 , "Lambert Zone III Adjoining" ) ;
			_cs.Add( 3440 , "Central Europe" ) ;
			_cs.Add( 3441 , "Black Sea" ) ;
			_cs.Add( 3442 , "Bellevue" ) ;
			_cs.Add( 3443 , "Augusta" ) ;
			_cs.Add( 3444 , "Cathage" ) ;
			_cs.Add( 3445 , "Cape Bowling Green" ) ;
			_cs.Add( 3446 , "Chirac 71" ) ;
			_cs.Add( 3447 , "Prod Meteorological" ) ;
			_cs.Add( 3448 , "Mauritius" ) ;
			_cs.Add( 3449 , "Réseau Geodésique de Polynesie" ) ;
			_cs.Add( 3450 , "Reseau Geodesique de Polynesie" ) ;
			_cs.Add( 3451 , "Terre Dumont d'Urville 1988" ) ;
			_cs.Add( 3452 , "Catastral" ) ;
			_cs.Add( 3453 , "GEOCENTRE" ) ;
			_cs.Add( 3454 , "Grid 29180" ) ;
			_cs.Add( 3455 , "Cayenne" ) ;
			_cs.Add( 3456 , "Colombo BT" ) ;
			_cs.Add( 3457 , "Libya BT" ) ;
			_cs.Add( 3458 , "NZGD 2000" ) ;
			_cs.Add( 3459 , "Conus Albers" ) ;
			_cs.Add( 3460 , "France Geocentrics Gravimetrics" ) ;
			_cs.Add( 3461 , "Astrea" ) ;
			_cs.Add( 3462 , "Dealul Piscului 1933" ) ;
			_cs.Add( 3463 , "Dealul Piscului 1970" ) ;
			_cs.Add( 3464 , "DSB / Komitas" ) ;
			_cs.Add( 3465 , "ELD 79" ) ;
			_cs.Add( 3466 , "Estonia BT" ) ;
			_cs.Add( 3467 , "ETRS 1989" ) ;
			_cs.Add( 3468 , "Inspire" ) ;
			_cs.Add( 3469 , "Cambodia F&B" ) ;
			_cs.Add( 3470 , "Estonia Kolga 1992 Classic" ) ;
			_cs.Add( 3471 , "Fiji 1986" ) ;
			_cs.Add( 3472 , "Battle Creek" ) ;
			_cs.Add( 3473 , "Waterford" ) ;
			_cs.Add( 3474 , "Knoxville (m)" ) ;
			_cs.Add( 3475 , "Knoxville (ft)" ) ;
			_cs.Add( 3476 , "New Knoxville" ) ;
			_cs.Add( 3477 , "7-Clark II" ) ;
			_cs.Add( 3478 , "Clarke 1880" ) ;
			_cs.Add( 3479 , "Clarke 1880 IGN" ) ;
			_cs.Add( 3480 , "Edison" ) ;
			_cs.Add( 3481 , "Everett Modified" ) ;
			_cs.Add( 3482 , "GRS 80" ) ;
			_cs.Add( 3483 , "Hartebeesthoek 1994" ) ;
			_cs.Add( 3484 , "Hughes 1980" ) ;
			_cs.Add( 3485 , "IAU 2015" ) ;
			_cs.Add( 3486 , "Intl Geocentric" ) ;
			_cs.Add( 3487 , "International 1924" ) ;
			_cs.Add( 3488 , "CZ Geodetic" ) ;
			_cs.Add( 3489 , "Gem 10C" ) ;
			_cs.Add( 3490 , "JSON 2008" ) ;
			_cs.Add( 3491 , "Lalitpur" ) ;
			_cs.Add( 3492 , "Korean" ) ;
			_cs.Add( 3493 , "Zone I" ) ;
			_cs.Add( 3494 , "Zone II" ) ;
			_cs.Add( 3495 , "Zone III" ) ;
			_cs.Add( 3496 , "Zone IV" ) ;
			_cs.Add( 3497 , "Zone V" ) ;
			_cs.Add( 3498 , "Zone IX" ) ;
			_cs.Add( 3499 , "Zone X" ) ;
		}

		private static void AddEsriNames26968(  T_esriNamesMap    _cs  )
		{
			_cs.Add( 26968 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26969 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26970 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26971 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26972 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26973 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26974 , "World_Sinusoidal" ) ;
			_cs.Add( 26975 , "World_Sinusoidal" ) ;
			_cs.Add( 26976 , "World_Sinusoidal" ) ;
			_cs.Add( 26977 , "World_Sinusoidal" ) ;
			_cs.Add( 26978 , "World_Sinusoidal" ) ;
			_cs.Add( 26979 , "World_Sinusoidal" ) ;
			_cs.Add( 26980 , "World_Sinusoidal" ) ;
			_cs.Add( 26981 , "World_Sinusoidal" ) ;
			_cs.Add( 26982 , "World_Sinusoidal" ) ;
			_cs.Add( 26983 , "World_Sinusoidal" ) ;
			_cs.Add( 26984 , "World_Sinusoidal" ) ;
			_cs.Add( 26985 , "World_Sinusoidal" ) ;
			_cs.Add( 26986 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26987 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26988 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26989 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26990 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26991 , "World_Miller_Cylindrical" ) ;
			_cs.Add( 26992 , "World_Sinusoidal" ) ;
			_cs.Add( 26993 , "World_Sinusoidal" ) ;
			_cs.Add( 26994 , "World_Sinusoidal" ) ;
			_cs.Add( 26995 , "World_Sinusoidal" ) ;
			_cs.Add( 26996 , "World_Sinusoidal" ) ;
			_cs.Add( 26997 , "World_Sinusoidal" ) ;
			_cs.Add( 26998 , "World_Sinusoidal" ) ;
			_cs.Add( 27037 , "Bartholomew_Times_Atlas" ) ;
			_cs.Add( 27038 , "Bartholomew_Times_Atlas" ) ;
			_cs.Add( 27039 , "Bartholomew_Times_Atlas" ) ;
			_cs.Add( 27040 , "Bartholomew_Times_Atlas" ) ;
			_cs.Add( 27120 , "Bertin_1953" ) ;
			_cs.Add( 27200 , "British_National_Grid" ) ;
			_cs.Add( 27205 , "Cassini_Murdoch2" ) ;
			_cs.Add( 27206 , "Cassini_Soldner" ) ;
			_cs.Add( 27207 , "Central_Europe" ) ;
			_cs.Add( 27208 , "Considered_Sinusoidal_Alaska" ) ;
			_cs.Add( 27209 , "Considered_Sinusoidal_Japan" ) ;
			_cs.Add( 27210 , "Craster_Parabolic" ) ;
			_cs.Add( 27211 , "Denmark_Zone1" ) ;
			_cs.Add( 27212 , "Denmark_Zone2" ) ;
			_cs.Add( 27213 , "Denmark_Zone3" ) ;
			_cs.Add( 27214 , "Denmark_Zone4" ) ;
			_cs.Add( 27215 , "Eckert_I" ) ;
			_cs.Add( 27216 , "Eckert_II" ) ;
			_cs.Add( 27217 , "Eckert_III" ) ;
			_cs.Add( 27218 , "Eckert_IV" ) ;
			_cs.Add( 27219 , "Eckert_V" ) ;
			_cs.Add( 27220 , "Gall_Stereographic" ) ;
			_cs.Add( 27221 , "Gauss_Kruger_zone0" ) ;
			_cs.Add( 27222 , "Gauss_Kruger_zone1" ) ;
			_cs.Add( 27223 , "Gauss_Kruger_zone2" ) ;
			_cs.Add( 27224 , "Gauss_Kruger_zone3" ) ;
			_cs.Add( 27225 , "Gauss_Kruger_zone4" ) ;
			_cs.Add( 27226 , "Gauss_Kruger_zone5" ) ;
			_cs.Add( 27227 , "Gauss_Kruger_zone6" ) ;
			_cs.Add( 27228 , "Gauss_Kruger_zone7" ) ;
			_cs.Add( 27229 , "Gauss_Kruger_zone8" ) ;
			_cs.Add( 27230 , "Gauss_Kruger_zone9" ) ;
			_cs.Add( 27231 , "Geocentric_Datum_of_Australia" ) ;
			_cs.Add( 27232 , "Guyou" ) ;
			_cs.Add( 27258 , "Hyperelliptical2" ) ;
			_cs.Add( 27259 , "Hyperelliptical_a0" ) ;
			_cs.Add( 27260 , "Hyperelliptical_a2" ) ;
			_cs.Add( 27291 , "Interrupted_Goode_homolosine" ) ;
			_cs.Add( 27292 , "Interrupted_Mollweide" ) ;
			_cs.Add( 27391 , "Norther_Ireland_Grid" ) ;
			_cs.Add( 27392 , "Loximuthal" ) ;
			_cs.Add( 27393 , "Nord_de_Guerre" ) ;
			_cs.Add( 27394 , "Swiss" ) ;
			_cs.Add( 27395 , "New_Zealand_Map_Grid" ) ;
			_cs.Add( 27396 , "Miller_Oblated_Stereographic" ) ;
			_cs.Add( 27397 , "Modified_Polyconic" ) ;
			_cs.Add( 27398 , "Mollweide" ) ;
			_cs.Add( 27429 , "New_Zealand" ) ;
			_cs.Add( 27500 , "New_Zealand_1949" ) ;
			_cs.Add( 27571 , "New_Caledonia_1948" ) ;
			_cs.Add( 27572 , "New_Caledonia_1949" ) ;
			_cs.Add( 27573 , "New_Caledonia_1950" ) ;
			_cs.Add( 27574 , "New_Caledonia_1951" ) ;
			_cs.Add( 27700 , "New_Caledonia_1988_CS49_N165" ) ;
			_cs.Add( 28193 , "Parabolic_Rumanian_System" ) ;
			_cs.Add( 28232 , "Putnins_P4__Wagner_VI" ) ;
			_cs.Add( 28348 , "MGA_zone48" ) ;
			_cs.Add( 28349 , "MGA_zone49" ) ;
			_cs.Add( 28350 , "MGA_zone50" ) ;
			_cs.Add( 28351 , "MGA_zone51" ) ;
			_cs.Add( 28352 , "MGA_zone52" ) ;
			_cs.Add( 28353 , "MGA_zone53" ) ;
			_cs.Add( 28354 , "MGA_zone54" ) ;
			_cs.Add( 28355 , "MGA_zone55" ) ;
			_cs.Add( 28356 , "MGA_zone56" ) ;
			_cs.Add( 28357 , "MGA_zone57" ) ;
			_cs.Add( 28358 , "MGA_zone58" ) ;
			_cs.Add( 28402 , "MGA_zone2" ) ;
			_cs.Add( 28403 , "MGA_zone3" ) ;
		}
		#endregion Private
	}
}
