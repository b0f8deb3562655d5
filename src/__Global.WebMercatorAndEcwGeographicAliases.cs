/*
 * Registers extra names for coordinate-system codes in two lookup collections. Four projected
 * codes are mapped as aliases onto code 3785. A long run of geographic codes is entered with names
 * read from SecureStrings.Store. Both helpers are private, take their target collection as a
 * parameter and keep no state of their own beyond reading SecureStrings.Store, so they can run in
 * either order. The geographic helper can be skipped entirely by a store flag, while the projected
 * helper has no such guard.
 */
namespace LorlaRel.NDK {
	using System.Windows.Forms;
	using System.Windows.Threading;
	using System.IO.Compression;

	public static partial class __Global {
		#region Local Methods
		/// <summary>
		/// Each AddAlias call passes the alias code, a name fetched by integer key from
		/// SecureStrings.Store, and the target code. All four calls pass 3785 as the target, so
		/// they share a single target entry.
		/// </summary>
		private static void addProjectedAliases( DRAROVEL_CSProjectedCoordinateSystemList _cs ) {

			// Aliases
			_cs.AddAlias( 900013, SecureStrings.Store.Get(780754), 3785 ); // spherical EPSG:3785
			_cs.AddAlias( 900913, SecureStrings.Store.Get(780812), 3785 ); // spherical EPSG:3785
			_cs.AddAlias( 102100, SecureStrings.Store.Get(780852), 3785 ); // spherical EPSG:3785
			_cs.AddAlias( 102113, SecureStrings.Store.Get(780906), 3785 ); // spherical EPSG:3785
		}

		/// <summary>
		/// Each Add call passes a code, a stored name, an empty third argument and zeros for the
		/// last two. This method reads nothing back from _cs and does not itself check whether a
		/// code is already present before adding it.
		/// </summary>
		private static void addGeographicAliases( T_gcsMap _cs ) {
            // When flag 15604 is set in the store, the method returns before any Add call and
            // leaves _cs exactly as it was passed in. The flag is read only once per call.
            if (SecureStrings.Store.IsSet(15604)) return;

			// String keys rise in call order from 780960 to 782636, so each call fetches a
			// distinct name even where the code repeats.
			_cs.Add( 4168, SecureStrings.Store.Get(780960), "" , 0, 0 );
			_cs.Add( 4201, SecureStrings.Store.Get(780974), "" , 0, 0 );
			_cs.Add( 4202, SecureStrings.Store.Get(780992), "" , 0, 0 );
			// 4202 is added a second time here with a different key. The same pattern recurs for
			// 4204, 4008, 4121, 4123, 4281 and 4807 (twice each), 4267 (three times) and 4022
			// (four times), giving those codes several names.
			_cs.Add( 4202, SecureStrings.Store.Get(781006), "" , 0, 0 );
			_cs.Add( 4203, SecureStrings.Store.Get(781026), "" , 0, 0 );
			_cs.Add( 4204, SecureStrings.Store.Get(781040), "" , 0, 0 );
			_cs.Add( 4208, SecureStrings.Store.Get(781060), "" , 0, 0 );
			_cs.Add( 4209, SecureStrings.Store.Get(781074), "" , 0, 0 );
			_cs.Add( 4210, SecureStrings.Store.Get(781092), "" , 0, 0 );
			_cs.Add( 4204, SecureStrings.Store.Get(781110), "" , 0, 0 );
			_cs.Add( 4211, SecureStrings.Store.Get(781128), "" , 0, 0 );
			_cs.Add( 4213, SecureStrings.Store.Get(781146), "" , 0, 0 );
			_cs.Add( 4214, SecureStrings.Store.Get(781166), "" , 0, 0 );
			_cs.Add( 4215, SecureStrings.Store.Get(781184), "" , 0, 0 );
			_cs.Add( 4801, SecureStrings.Store.Get(781200), "" , 0, 0 );
			_cs.Add( 4218, SecureStrings.Store.Get(781218), "" , 0, 0 );
			_cs.Add( 4220, SecureStrings.Store.Get(781234), "" , 0, 0 );
			_cs.Add( 4222, SecureStrings.Store.Get(781254), "" , 0, 0 );
			_cs.Add( 4223, SecureStrings.Store.Get(781266), "" , 0, 0 );
			_cs.Add( 4224, SecureStrings.Store.Get(781286), "" , 0, 0 );
			_cs.Add( 4008, SecureStrings.Store.Get(781298), "" , 0, 0 );
			_cs.Add( 4221, SecureStrings.Store.Get(781318), "" , 0, 0 );
			_cs.Add( 4225, SecureStrings.Store.Get(781338), "" , 0, 0 );
			_cs.Add( 4227, SecureStrings.Store.Get(781358), "" , 0, 0 );
			_cs.Add( 4230, SecureStrings.Store.Get(781370), "" , 0, 0 );
			// Three consecutive calls pass 4022, and a fourth follows further down after 4250.
			_cs.Add( 4022, SecureStrings.Store.Get(781382), "" , 0, 0 );
			_cs.Add( 4022, SecureStrings.Store.Get(781402), "" , 0, 0 );
			_cs.Add( 4022, SecureStrings.Store.Get(781422), "" , 0, 0 );
			_cs.Add( 4121, SecureStrings.Store.Get(781440), "" , 0, 0 );
			_cs.Add( 4229, SecureStrings.Store.Get(781456), "" , 0, 0 );
			_cs.Add( 4199, SecureStrings.Store.Get(781474), "" , 0, 0 );
			_cs.Add( 4015, SecureStrings.Store.Get(781492), "" , 0, 0 );
			_cs.Add( 4232, SecureStrings.Store.Get(781512), "" , 0, 0 );
			_cs.Add( 4123, SecureStrings.Store.Get(781526), "" , 0, 0 );
			_cs.Add( 4283, SecureStrings.Store.Get(781542), "" , 0, 0 );
			_cs.Add( 4121, SecureStrings.Store.Get(781556), "" , 0, 0 );
			_cs.Add( 4611, SecureStrings.Store.Get(781572), "" , 0, 0 );
			_cs.Add( 4238, SecureStrings.Store.Get(781584), "" , 0, 0 );
			_cs.Add( 4239, SecureStrings.Store.Get(781598), "" , 0, 0 );
			_cs.Add( 4131, SecureStrings.Store.Get(781618), "" , 0, 0 );
			_cs.Add( 4240, SecureStrings.Store.Get(781638), "" , 0, 0 );
			_cs.Add( 4281, SecureStrings.Store.Get(781658), "" , 0, 0 );
			_cs.Add( 4241, SecureStrings.Store.Get(781678), "" , 0, 0 );
			_cs.Add( 4242, SecureStrings.Store.Get(781694), "" , 0, 0 );
			_cs.Add( 4123, SecureStrings.Store.Get(781708), "" , 0, 0 );
			_cs.Add( 4146, SecureStrings.Store.Get(781718), "" , 0, 0 );
			_cs.Add( 4743, SecureStrings.Store.Get(781738), "" , 0, 0 );
			_cs.Add( 4245, SecureStrings.Store.Get(781756), "" , 0, 0 );
			_cs.Add( 4246, SecureStrings.Store.Get(781772), "" , 0, 0 );
			_cs.Add( 4166, SecureStrings.Store.Get(781782), "" , 0, 0 );
			_cs.Add( 4247, SecureStrings.Store.Get(781796), "" , 0, 0 );
			_cs.Add( 4250, SecureStrings.Store.Get(781814), "" , 0, 0 );
			_cs.Add( 4022, SecureStrings.Store.Get(781830), "" , 0, 0 );
			_cs.Add( 4207, SecureStrings.Store.Get(781846), "" , 0, 0 );
			// 104105 is the only six-digit code in this list, yet it is passed through Add exactly
			// like the four-digit codes, with no special handling.
			_cs.Add( 104105, SecureStrings.Store.Get(781862), "" , 0, 0 );

			// The blank line above splits the run only visually; this block continues with the
			// same call shape and ascending keys.
			_cs.Add( 4253, SecureStrings.Store.Get(781890), "" , 0, 0 );
			_cs.Add( 4256, SecureStrings.Store.Get(781908), "" , 0, 0 );
			_cs.Add( 4257, SecureStrings.Store.Get(781924), "" , 0, 0 );
			_cs.Add( 4704, SecureStrings.Store.Get(781944), "" , 0, 0 );
			_cs.Add( 4259, SecureStrings.Store.Get(781964), "" , 0, 0 );
			_cs.Add( 4260, SecureStrings.Store.Get(781984), "" , 0, 0 );
			_cs.Add( 4274, SecureStrings.Store.Get(782000), "" , 0, 0 );
			_cs.Add( 4312, SecureStrings.Store.Get(782018), "" , 0, 0 );
			_cs.Add( 4263, SecureStrings.Store.Get(782036), "" , 0, 0 );
			_cs.Add( 4265, SecureStrings.Store.Get(782050), "" , 0, 0 );
			_cs.Add( 4806, SecureStrings.Store.Get(782070), "" , 0, 0 );
			_cs.Add( 4266, SecureStrings.Store.Get(782090), "" , 0, 0 );
			_cs.Add( 4267, SecureStrings.Store.Get(782104), "" , 0, 0 );
			_cs.Add( 4008, SecureStrings.Store.Get(782118), "" , 0, 0 );
			_cs.Add( 4608, SecureStrings.Store.Get(782138), "" , 0, 0 );
			// 4267 appears again here and once more two lines down, each time under a new key.
			_cs.Add( 4267, SecureStrings.Store.Get(782158), "" , 0, 0 );
			_cs.Add( 4268, SecureStrings.Store.Get(782178), "" , 0, 0 );
			_cs.Add( 4267, SecureStrings.Store.Get(782198), "" , 0, 0 );
			_cs.Add( 4269, SecureStrings.Store.Get(782218), "" , 0, 0 );
			_cs.Add( 4270, SecureStrings.Store.Get(782232), "" , 0, 0 );
			_cs.Add( 4006, SecureStrings.Store.Get(782250), "" , 0, 0 );
			_cs.Add( 4275, SecureStrings.Store.Get(782268), "" , 0, 0 );
			_cs.Add( 4807, SecureStrings.Store.Get(782278), "" , 0, 0 );
			_cs.Add( 4807, SecureStrings.Store.Get(782296), "" , 0, 0 );
			_cs.Add( 4025, SecureStrings.Store.Get(782316), "" , 0, 0 );
			_cs.Add( 4272, SecureStrings.Store.Get(782330), "" , 0, 0 );
			_cs.Add( 4167, SecureStrings.Store.Get(782346), "" , 0, 0 );
			_cs.Add( 4277, SecureStrings.Store.Get(782366), "" , 0, 0 );
			_cs.Add( 4278, SecureStrings.Store.Get(782382), "" , 0, 0 );
			_cs.Add( 4279, SecureStrings.Store.Get(782398), "" , 0, 0 );
			_cs.Add( 4280, SecureStrings.Store.Get(782414), "" , 0, 0 );
			// 4281 repeats the code first added after 4240, this time with its own key.
			_cs.Add( 4281, SecureStrings.Store.Get(782430), "" , 0, 0 );
			_cs.Add( 4027, SecureStrings.Store.Get(782450), "" , 0, 0 );
			_cs.Add( 4746, SecureStrings.Store.Get(782468), "" , 0, 0 );
			_cs.Add( 4683, SecureStrings.Store.Get(782486), "" , 0, 0 );
			_cs.Add( 4248, SecureStrings.Store.Get(782500), "" , 0, 0 );
			_cs.Add( 4282, SecureStrings.Store.Get(782516), "" , 0, 0 );
			_cs.Add( 4284, SecureStrings.Store.Get(782534), "" , 0, 0 );
			_cs.Add( 4285, SecureStrings.Store.Get(782552), "" , 0, 0 );
			_cs.Add( 4286, SecureStrings.Store.Get(782566), "" , 0, 0 );
			_cs.Add( 4287, SecureStrings.Store.Get(782584), "" , 0, 0 );
			_cs.Add( 4289, SecureStrings.Store.Get(782600), "" , 0, 0 );
			_cs.Add( 4171, SecureStrings.Store.Get(782608), "" , 0, 0 );
			_cs.Add( 4291, SecureStrings.Store.Get(782622), "" , 0, 0 );
			// 4003 closes the list. Like every call above it, this call passes an empty string and
			// two zeros, so only the code and the name vary between entries.
			_cs.Add( 4003, SecureStrings.Store.Get(782636), "" , 0, 0 );
		}
		#endregion
	}
}
