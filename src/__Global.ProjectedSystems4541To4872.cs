/*
 * Registers a fixed table of projected coordinate systems, with codes from 4541 to 4872, into the
 * supplied DRAROVEL_CSProjectedCoordinateSystemList. Most entries are Transverse Mercator zones
 * produced by loops, where the loop index sets the code, central meridian, false easting and area
 * together. A few single entries and two Lambert Conformal Conic 2SP systems are added directly.
 */
namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		/// <summary>
		/// Sets only the central meridian, false easting, false northing and scale factor, leaving
		/// every other projection parameter zero. The name is always empty, and 9001 and false are
		/// the same in every call.
		/// </summary>
		private static void addTransverseMercator4541To4872(
			DRAROVEL_CSProjectedCoordinateSystemList _cs ,
			int    _epsg            ,
			int    _geocs           ,
			double _centralMeridian ,
			double _falseEasting    ,
			double _falseNorthing   ,
			double _scaleFactor     ,
			int    _area
		)
		{
			_cs.Add( _epsg, "", _geocs, 9001, CSPROJ_Transverse_Mercator,
			         projectionParams( _centralMeridian, 0d, _falseEasting, _falseNorthing,
			                           0d, 0d, 0d, 0, _scaleFactor,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, _area ) ;
		}

		private static void addProjectedSystems4541To4872( DRAROVEL_CSProjectedCoordinateSystemList _cs )
		{
			// One counter is shared by all loops; each for resets it. First loop: i=13 gives code
			// 4554, meridian 96+39=135, area 2731.
			int i ;

			// 3-degree zones with central meridians 96E to 135E, no zone prefix
			for ( i = 0 ; i < 14 ; i++ )
				addTransverseMercator4541To4872( _cs, 4541 + i, 4490, 96d + 3d * i,
				                                 500000d, 0d, 1d, 2718 + i ) ;

			addTransverseMercator4541To4872( _cs, 4559, 4558, -63d, 500000d, 0d, 0.9996, 3825 ) ;

			// 6-degree zones with central meridians 75E to 135E, zone-prefixed easting
			for ( i = 0 ; i < 11 ; i++ )
				addTransverseMercator4541To4872( _cs, 4568 + i, 4555, 75d + 6d * i,
				                                 13500000d + 1000000d * i, 0d, 1d, 1587 + i ) ;

			// 6-degree zones with central meridians 75E to 135E, no zone prefix
			for ( i = 0 ; i < 11 ; i++ )
				addTransverseMercator4541To4872( _cs, 4579 + i, 4555, 75d + 6d * i,
				                                 500000d, 0d, 1d, 1587 + i ) ;

			addTransverseMercator4541To4872( _cs, 4647, 4258, 9d, 32500000d, 0d, 0.9996, 2861 ) ;

			// 3-degree zones with central meridians 75E to 135E, zone-prefixed easting
			int[] prefixed = new int[] {
				4652, 4653, 4654, 4655, 4656, 4766, 4767, 4768, 4769, 4770, 4771,
				4772, 4773, 4774, 4775, 4776, 4777, 4778, 4779, 4780, 4781
			} ;
			// Codes are not contiguous, so the array maps index to code. i=0 gives 4652, meridian
			// 75, easting 25500000 and area 2711. i=20 gives 4781, meridian 135, easting 45500000
			// and area 2731.
			for ( i = 0 ; i < prefixed.Length ; i++ )
				addTransverseMercator4541To4872( _cs, prefixed[i], 4555, 75d + 3d * i,
				                                 25500000d + 1000000d * i, 0d, 1d, 2711 + i ) ;

			// 3-degree zones with central meridians 75E to 135E, no zone prefix
			int[] plain = new int[] {
				4782, 4783, 4784, 4785, 4786, 4787, 4788, 4789, 4790, 4791, 4792,
				4793, 4794, 4795, 4796, 4797, 4798, 4799, 4800, 4812, 4822
			} ;
			// The index pairs with the same meridians and areas as the prefixed loop, so both
			// arrays must stay 21 long and in the same order.
			for ( i = 0 ; i < plain.Length ; i++ )
				addTransverseMercator4541To4872( _cs, plain[i], 4555, 75d + 3d * i,
				                                 500000d, 0d, 1d, 2711 + i ) ;

			_cs.Add( 4826, "", GIS_EPSG_WGS84, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( -24d, 15.8333333333333, 161587.83, 128511.202,
			                           15d, 16.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 1062 ) ;
			_cs.Add( 4839, "", 4258, 9001, CSPROJ_Lambert_Conformal_Conic_2SP,
			         projectionParams( 10.5, 51d, 0d, 0d,
			                           48.6666666666667, 53.6666666666667, 0d, 0, 1d,
			                           0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d ),
			         false, 3339 ) ;

			// one-degree grids with central meridians 5.5E to 22.5E
			int[] areas = new int[] {
				3636, 3639, 3647, 3648, 3649, 3650, 3651, 3653, 3654,
				3655, 3656, 3657, 3658, 3660, 3661, 3662, 3663, 3665
			} ;
			// There are 18 areas, so codes run from 4855 to 4872. i=17 gives meridian 22.5 and
			// area 3665.
			for ( i = 0 ; i < areas.Length ; i++ )
				addTransverseMercator4541To4872( _cs, 4855 + i, 4258, 5.5 + i,
				                                 100000d, 1000000d, 1d, areas[i] ) ;
		}
	}
}
