/*
 * Keeps a thread-guarded registry of projection objects, each registered under an integer code and
 * a name, on top of DRAROVEL_CSAbstractList. Every public member wraps its base-class call in
 * LockThread/UnlockThread inside try/finally, so the lock is released even when the base call
 * throws. Init empties the list and fills it in a fixed order, and Add can link a new entry's code
 * to an earlier one through Alias. Lookups by index, code or WKT delegate to the base list and
 * cast the result with "as", so an entry that is not a DRAROVEL_CSProjAbstract comes back as null
 * rather than throwing.
 */
using System;

using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_CSProjList  : DRAROVEL_CSAbstractList
{
	 /// <summary>
	 /// Backs the Projection indexer: reads the base indexer under the lock and narrows the result
	 /// with "as", so a stored item of another type yields null instead of an InvalidCastException.
	 /// </summary>
	 protected DRAROVEL_CSProjAbstract getProjection(int _idx)  
	 {
		LockThread();
		try {
			return base[_idx] as DRAROVEL_CSProjAbstract;
		}
		finally {
			UnlockThread();
		}
	 }
	 /// <summary>
	 /// Registers one projection and, when _master is positive, makes its code an alias of the code
	 /// _master; zero or a negative value means a standalone entry.
	 /// </summary>
	 public virtual void Add(DRAROVEL_CSProjAbstract _prj, int _master)
	 {
		LockThread();
		try {
			// The alias uses the EPSG of the object returned by base.Add, not of _prj, so whatever
			// the base list returns for the stored entry is what gets linked.
			DRAROVEL_CSAbstract prj = base.Add(_prj);

			// Only strictly positive master codes create an alias; Init passes 0 for every entry
			// that has no master.
			if (_master > 0)
				Alias(prj.EPSG, _master);
		}
		finally {
			UnlockThread();
		}
	 }
	 /// <summary>
	 /// Looks up by code through the base list while holding the lock; the "as" cast gives null
	 /// whenever the base result is not a projection, so callers must check for null.
	 /// </summary>
	 public virtual DRAROVEL_CSProjAbstract ByEPSG(int _epsg)
	 {
		LockThread();
		try {
			return base.ByEPSG(_epsg) as DRAROVEL_CSProjAbstract;
		}
		finally {
			UnlockThread();
		}
	 }
	 /// <summary>
	 /// Same pattern as ByEPSG but keyed on a WKT string; the lookup itself is done entirely by the
	 /// base class, and the result is narrowed to the projection type or null.
	 /// </summary>
	 public virtual DRAROVEL_CSProjAbstract ByWKT(String _wkt)
	 {
		LockThread();
		try {
			return base.ByWKT(_wkt) as DRAROVEL_CSProjAbstract;
		}
		finally {
			UnlockThread();
		}
	 }
	 /// <summary>
	 /// Rebuilds the whole registry in one locked pass, so other threads using these members wait
	 /// until the list is complete. Entries are added in source order, and each master code passed
	 /// to Add is registered earlier in the sequence than every entry that names it; keep that
	 /// order when inserting new lines.
	 /// </summary>
	 public override void Init()
	 {
		LockThread();
		try {
			// Clearing first keeps repeated Init calls from stacking a second copy of every entry
			// on top of the first.
			Clear();

			// Second argument 0: this entry is standalone and no Alias call is made.
			Add(new DRAROVEL_CSProjGeocentric(810129, "geocentric"), 0);

			Add(new DRAROVEL_CSProjAlbers(9822, "albers_conic_equal_area"), 0);
			// Example of an alias: 810001 is added as its own object with its own name, then
			// Alias(810001, 9822) links it to the entry added just above.
			Add(new DRAROVEL_CSProjAlbers(810001, "alaska_albers_conical_equal_area"), 9822);
			Add(new DRAROVEL_CSProjLambert(810002, "alaska_lambert_conformal_conic"), 0);
			Add(new DRAROVEL_CSProjAzimuthalEquidistant(810003, "alaska_aea_conformal"), 0);
			Add(new DRAROVEL_CSProjAiry(810004, "airy"), 0);
			Add(new DRAROVEL_CSProjAitof(810005, "aitof"), 0);
			Add(new DRAROVEL_CSProjWinkelTripel(810006, "winkel_tripel"), 0);
			Add(new DRAROVEL_CSProjAugust(810007, "august"), 0);
			Add(new DRAROVEL_CSProjBonne(9827, "bonne_werner"), 0); // werner=bonne
			Add(new DRAROVEL_CSProjBonneSouthOriented(9828, "bonne_south_orientated"), 0);
			Add(new DRAROVEL_CSProjWerner(810009, "lee_werner_conical"), 0);

			Add(new DRAROVEL_CSProjCassini(9806, "cassini_soldner"), 0);
			Add(new DRAROVEL_CSProjCentralCylindrical(810011, "central_cylindrical"), 0);
			Add(new DRAROVEL_CSProjEqualAreaCylindrical(810012, "equal_area_cylindrical"), 0);
			// Same class as the 810012 entry, registered again under a second code and name and
			// aliased back to 810012.
			Add(new DRAROVEL_CSProjEqualAreaCylindrical(810126, "cylindrical_equal_area"), 810012);
			Add(new DRAROVEL_CSProjBehrmann(810013, "behrmann"), 0);

			Add(new DRAROVEL_CSProjGallOrthographic(810014, "gall_stereographic_orthographic"), 0); // gall 0 deg
			Add(new DRAROVEL_CSProjEckert_I(810015, "eckert_i"), 0);
			Add(new DRAROVEL_CSProjEckert_II(810016, "eckert_ii"), 0);
			Add(new DRAROVEL_CSProjEckert_III(810017, "eckert_iii"), 0);
			Add(new DRAROVEL_CSProjPutnins_P1(810018, "putnins_p1"), 0);
			Add(new DRAROVEL_CSProjWagner_VI(810019, "wagner_vi"), 0);
			Add(new DRAROVEL_CSProjKavraisky_VII(810020, "kavraisky_vii"), 0);
			Add(new DRAROVEL_CSProjEckert_IV(810021, "eckert_iv"), 0);
			Add(new DRAROVEL_CSProjEckert_V(810022, "eckert_v"), 0);

			Add(new DRAROVEL_CSProjPlateCarree(9823, "plate_carree"), 0);
			// Trace: the object gets code 1028, base.Add stores it, then since 9823 > 0
			// Alias(1028, 9823) runs. 1029 and 810131 below follow the same path to the same
			// master.
			Add(new DRAROVEL_CSProjPlateCarree(1028, "equirectangular"), 9823);
			Add(new DRAROVEL_CSProjPlateCarree(1029, "equirectangular_nsidc_ease_grid_north"), 9823);
			Add(new DRAROVEL_CSProjPlateCarree(810131, "sumerian_star"), 9823);
			Add(new DRAROVEL_CSProjEquidistantConic(810024, "equidistant_conic"), 0);
			Add(new DRAROVEL_CSProjSinusoidal(810025, "sinusoidal"), 0);
			Add(new DRAROVEL_CSProjEckert_VI(810026, "eckert_vi"), 0);
			Add(new DRAROVEL_CSProjFlatPolarSinusoidal(810027, "flat_north_south_pole_sinusoidal"), 0);
			Add(new DRAROVEL_CSProjGnomic(810028, "gnomic"), 0);
			Add(new DRAROVEL_CSProjLambertAzimuthalEqualArea(9821, "lambert_azimuthal_equal_area"), 0);
			// Both 1027 and 9820 point at 9821, which was added on the previous line, so the
			// master exists before either alias is made.
			Add(new DRAROVEL_CSProjLambertAzimuthalEqualArea(1027, "lambert_azimuthal"), 9821);
			Add(new DRAROVEL_CSProjLambertAzimuthalEqualArea(9820, "lambert_azimuthal_equal_area_spherical"), 9821);
			Add(new DRAROVEL_CSProjLarrivee(810030, "larrivee"), 0);

			Add(new DRAROVEL_CSProjLambertConformalConic(9802, "lambert_conformal_conic_2sp"), 0);
			Add(new DRAROVEL_CSProjLambertConformalConic_1SP(9801, "lambert_conformal_conic_1sp"), 0);
			// The single-parameter class aliases to 9801 while the two-parameter entries below
			// alias to 9802; match the class to the master it shares when adding variants.
			Add(new DRAROVEL_CSProjLambertConformalConic_1SP(9817, "lambert_conic_near_conformal"), 9801);
			Add(new DRAROVEL_CSProjLambertConformalConic(810031, "lambert_conformal_conic_epsg"), 9802);
			Add(new DRAROVEL_CSProjLambertConformalConic(9803, "lambert_conformal_conic_2sp_belgium"), 9802);
			Add(new DRAROVEL_CSProjLambertConformalConicWestOriented(9826, "lambert_conformal_conic_west_orientated"), 0);

			Add(new DRAROVEL_CSProjLoximuthal(810032, "loximuthal"), 0);

			Add(new DRAROVEL_CSProjMercator(9805, "mercator_1sp"), 0);
			// 810033 and 9804 both alias 9805 even though 9804 sits under a different name; each
			// is still its own object carrying its own code.
			Add(new DRAROVEL_CSProjMercator(810033, "mercator_variant_b"), 9805);
			Add(new DRAROVEL_CSProjMercator(9804, "mercator_2sp"), 9805);
			// A separate class with its own chain: 9841 and 1024 alias 810133, not 9805, so they
			// never share the 9805 master.
			Add(new DRAROVEL_CSProjMercator_1SP_Spherical(810133, "mercator_spherical"), 0);
			Add(new DRAROVEL_CSProjMercator_1SP_Spherical(9841, "popular_visualisation_pseudo_mercator"), 810133);
			Add(new DRAROVEL_CSProjMercator_1SP_Spherical(1024, "mercator_auxiliary_sphere"), 810133);
			// Placed among the Mercator entries but aliases 9823, which was registered much
			// earlier, so the master is already present.
			Add(new DRAROVEL_CSProjPlateCarree(810127, "equirectangular_spherical"), 9823);

			Add(new DRAROVEL_CSProjMillerCylindrical(810034, "miller_cylindrical"), 0);

			Add(new DRAROVEL_CSProjMillerOblatedStereographic(810035, "miller_oblated_stereographic"), 0);

			Add(new DRAROVEL_CSProjLeeOblatedStereographic(810036, "lee_oblated_stereographic"), 0);

			Add(new DRAROVEL_CSProjGS48(810037, "gs48"), 0);
			Add(new DRAROVEL_CSProjGS50(810038, "gs50"), 0);
			Add(new DRAROVEL_CSProjModifiedStererographicsForAlaska(810039, "alaska_polar_stererographic"), 0);

			Add(new DRAROVEL_CSProjMollweide(810040, "mollweide"), 0);
			Add(new DRAROVEL_CSProjWagner_IV(810041, "wagner_iv"), 0);
			Add(new DRAROVEL_CSProjWagner_V(810042, "wagner_v"), 0);
			Add(new DRAROVEL_CSProjNewZealandMapGrid(9811, "new_zealand_map_grid"), 0);
			Add(new DRAROVEL_CSProjHotineObliqueMercatorTwoPoint(810044, "hotine_oblique_mercator_two_point"), 0);
			Add(new DRAROVEL_CSProjHotineObliqueMercatorAzimuthCenter(810132, "hotine_oblique_mercator_azimuth_center"), 0);
			Add(new DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin(9812, "hotine_oblique_mercator_azimuth_natural_orgin"), 0);
			Add(new DRAROVEL_CSProjHotineObliqueMercator(9815, "hotine_oblique_mercator"), 0);
			// Aliases 9812 from two lines up; 810132 and 9815 use different classes and stay
			// standalone.
			Add(new DRAROVEL_CSProjHotineObliqueMercatorAzimuthNaturalOrigin(810130, "hotine_oblique_mercator_azimuth_natural"), 9812);

			Add(new DRAROVEL_CSProjEuler(810047, "euler_conical_two_sp"), 0);
			Add(new DRAROVEL_CSProjTissot(810048, "tissot_conical"), 0);
			Add(new DRAROVEL_CSProjMurdoch_I(810049, "murdoch_i"), 0);
			Add(new DRAROVEL_CSProjMurdoch_II(810050, "murdoch_ii"), 0);
			Add(new DRAROVEL_CSProjMurdoch_III(810051, "murdoch_iii"), 0);
			Add(new DRAROVEL_CSProjVitkovsky_I(810052, "vitkovsky_i"), 0);
			Add(new DRAROVEL_CSProjPerspectiveConic(810053, "perspective_conic"), 0);
			Add(new DRAROVEL_CSProjStereographic(810054, "stereographic"), 0);
			Add(new DRAROVEL_CSProjPolarStereographic(9810, "polar_stereographic_va_north_pole"), 0);
			Add(new DRAROVEL_CSProjPolarStereographic_B(9829, "polar_stereographic_b"), 0);
			Add(new DRAROVEL_CSProjPolarStereographic_C(9830, "polar_stereographic_c"), 0);
			Add(new DRAROVEL_CSProjUniversalPolarStereographic(810056, "ups"), 0);
			Add(new DRAROVEL_CSProjObliqueStereographic(9809, "double_stereographic"), 0);
			// Aliases 9809 from the previous line; both are instances of the same class.
			Add(new DRAROVEL_CSProjObliqueStereographic(810057, "oblique_stereographic"), 9809);
			Add(new DRAROVEL_CSProjOrthographic(810058, "orthographic_spherical"), 0);
			Add(new DRAROVEL_CSProjPolyconicAmerican(9818, "polyconic"), 0);
			Add(new DRAROVEL_CSProjPolyconicAmerican(810059, "american_polyconic"), 9818);
			Add(new DRAROVEL_CSProjRobinson(810060, "robinson"), 0);
			Add(new DRAROVEL_CSProjSwissObliqueMercator(9814, "swiss_oblique_mercator"), 0);
			// Paired with 9814 the same way 810062 below is paired with 9807: a second name and
			// code for the same class, linked by Alias.
			Add(new DRAROVEL_CSProjSwissObliqueMercator(810061, "somerc"), 9814); // non standard
			Add(new DRAROVEL_CSProjTransverseMercator(9807, "transverse_mercator"), 0);
			Add(new DRAROVEL_CSProjTransverseMercatorSouthOriented(9808, "transverse_mercator_south_orientated"), 0);
			Add(new DRAROVEL_CSProjTransverseMercator(810062, "tmerc"), 9807); // non standard
			Add(new DRAROVEL_CSProjUniversalTransverseMercator(810063, "utm"), 0);

			Add(new DRAROVEL_CSProjEquidistantTwoPoint(810064, "equidistant_two_point"), 0);
			Add(new DRAROVEL_CSProjVanDerGrinten_I(810065, "van_der_grinten_i"), 0);
			Add(new DRAROVEL_CSProjVanDerGrinten_II(810066, "van_der_grinten_ii"), 0);
			Add(new DRAROVEL_CSProjVanDerGrinten_III(810067, "van_der_grinten_iii"), 0);
			Add(new DRAROVEL_CSProjVanDerGrinten_IV(810068, "van_der_grinten_iv"), 0);
			Add(new DRAROVEL_CSProjWagner_II(810069, "wagner_ii"), 0);
			Add(new DRAROVEL_CSProjWagner_III(810070, "wagner_iii"), 0);
			Add(new DRAROVEL_CSProjWagner_VII(810071, "wagner_vii"), 0);
			Add(new DRAROVEL_CSProjWinkel_I(810072, "winkel_i"), 0);
			Add(new DRAROVEL_CSProjWinkel_II(810073, "winkel_ii"), 0);
			Add(new DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth(810074, "oblique_cylindrical_equal_area_azimuth"), 0);
			Add(new DRAROVEL_CSProjObliqueCylindricalEqualAreaTwoPoint(810075, "oblique_cylindrical_equal_area_two_point"), 0);
			Add(new DRAROVEL_CSProjOblatedEqualArea(810076, "oblated_equal_area"), 0);

			// The four Krovak entries use four distinct classes and each passes 0, so none of them
			// is linked to another by Alias.
			Add(new DRAROVEL_CSProjKrovak(9819, "krovak_south_west_oriented"), 0);
			Add(new DRAROVEL_CSProjKrovakNorthOriented(1041, "krovak"), 0);
			Add(new DRAROVEL_CSProjKrovakModified(1042, "czech_republic_krovak"), 0);
			Add(new DRAROVEL_CSProjKrovakModifiedNorthOriented(1043, "czech_republic_krovak_north_orientated"), 0);

			Add(new DRAROVEL_CSProjBaconGlobular(810078, "bacon_globular"), 0);
			Add(new DRAROVEL_CSProjApianGlobular_I(810079, "apian_globular_i"), 0);
			Add(new DRAROVEL_CSProjOrteliusOval(810080, "ortelius_oval"), 0);
			Add(new DRAROVEL_CSProjBipolarConic(810081, "bipolar_oblique_conic"), 0);
			Add(new DRAROVEL_CSProjBoggsEumorphic(810082, "boggs_eumorphic"), 0);
			Add(new DRAROVEL_CSProjCollignon(810083, "collignon"), 0);
			Add(new DRAROVEL_CSProjCrasterParabolic(810084, "craster_parabolic"), 0);
			Add(new DRAROVEL_CSProjFahey(810085, "fahey"), 0);
			Add(new DRAROVEL_CSProjFoucautSinusoidal(810086, "foucaut_sinusoidal"), 0);
			Add(new DRAROVEL_CSProjGinsburg_VIII(810087, "ginsburg_viii"), 0);
			Add(new DRAROVEL_CSProjGallStereographic(810088, "gall_stereographic"), 0);
			Add(new DRAROVEL_CSProjLagrange(810089, "lagrange"), 0);
			Add(new DRAROVEL_CSProjHammer(810090, "hammer"), 0);
			Add(new DRAROVEL_CSProjHatano(810091, "hatano"), 0);
			Add(new DRAROVEL_CSProjLaskowski(810092, "laskowski"), 0);
			Add(new DRAROVEL_CSProjFlatPolarQuartic(810093, "flat_north_south_pole_quartic_authalic"), 0);
			Add(new DRAROVEL_CSProjFlatPolarParabolic(810094, "flat_north_south_pole_parabolic"), 0);
			Add(new DRAROVEL_CSProjFlatPolarSine2(810095, "flat_polar_sine_ii"), 0);
			Add(new DRAROVEL_CSProjPutnins_P2(810096, "putnins_p2"), 0);
			Add(new DRAROVEL_CSProjPutnins_P3(810097, "putnins_p3"), 0);
			Add(new DRAROVEL_CSProjPutnins_P3p(810098, "putnins_p3p"), 0);
			Add(new DRAROVEL_CSProjPutnins_P4p(810099, "putnins_p4p"), 0);
			Add(new DRAROVEL_CSProjWerenskiold_I(810100, "werenskiold_i_quartic_authalic"), 0);
			Add(new DRAROVEL_CSProjPutnins_P5(810101, "putnins_p5"), 0);
			Add(new DRAROVEL_CSProjPutnins_P5p(810102, "putnins_p5p"), 0);
			Add(new DRAROVEL_CSProjPutnins_P6(810103, "putnins_p6"), 0);
			Add(new DRAROVEL_CSProjPutnins_P6p(810104, "putnins_p6p"), 0);
			Add(new DRAROVEL_CSProjRectangularPolyconic(810105, "rectangular_polyconic"), 0);
			Add(new DRAROVEL_CSProjKavraisky_V(810106, "kavraisky_v"), 0);
			Add(new DRAROVEL_CSProjQuarticAuthalic(810107, "quartic_authalic"), 0);
			Add(new DRAROVEL_CSProjFlatPolarSine1(810108, "flat_polar_sine_i"), 0);
			Add(new DRAROVEL_CSProjFoucautPseudocylindrical(810109, "foucaut_pseudocylindrical"), 0);
			Add(new DRAROVEL_CSProjTransverseCentralCylindrical(810110, "transverse_central_cylindrical"), 0);
			Add(new DRAROVEL_CSProjTransverseCylindricalEqualArea(810111, "transverse_cylindrical_equal_area"), 0);
			Add(new DRAROVEL_CSProjUrmaev_V(810112, "urmaev_v"), 0);
			Add(new DRAROVEL_CSProjUrmaevFlatPolarSinusoidal(810113, "urmaev"), 0);
			Add(new DRAROVEL_CSProjWagner_I(810114, "wagner_i"), 0);
			// Reuses the class registered just above under another code and name and aliases it to
			// 810114.
			Add(new DRAROVEL_CSProjWagner_I(810128, "kavraisky_vi"), 810114);
			Add(new DRAROVEL_CSProjNell(810115, "nell"), 0);
			Add(new DRAROVEL_CSProjNellHammer(810116, "nell_hummer"), 0);
			Add(new DRAROVEL_CSProjNicolosiGlobular(810117, "nicolosi_globular"), 0);
			Add(new DRAROVEL_CSProjGoodeHomolosine(810118, "goode_homolosine"), 0);
			Add(new DRAROVEL_CSProjInternationalMapWorldPolyconic(810119, "international_map_world_polyconic"), 0);
			Add(new DRAROVEL_CSProjChamberlinTrimetric(810120, "chamberlin_trimetric"), 0);
			Add(new DRAROVEL_CSProjLabordeMadagaskar(810121, "laborde_madagascar"), 0); // non-standard oblique mercator
			Add(new DRAROVEL_CSProjMGRS(810123, "mgrs"), 0);
			Add(new DRAROVEL_CSProjF16GRS(810124, "f16grs"), 0);
			// Last entry; the finally block below releases the lock whether or not any Add in the
			// sequence threw, leaving the list partly filled in that case.
			Add(new DRAROVEL_CSProjGEOREF(810125, "georef"), 0);
		}
		finally {
			UnlockThread();
		}
	 }
	
		
		
		/// <summary>
		/// Gives the indexer the metadata name "Projection"; "new" hides the base indexer so reads
		/// through this type return the projection type directly. It is read-only: entries only
		/// enter through Add or Init.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Projection")]
		public new DRAROVEL_CSProjAbstract this[int _idx] 
		{ 
		  get {
		     // Goes through getProjection, so indexed reads take the same lock as every other
		     // member and get null for non-projection items.
		     return this.getProjection( _idx );
		    } 
		}
}
}
