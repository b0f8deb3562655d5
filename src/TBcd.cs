/*
 * Carries a Precision byte, a SignSpecialPlaces byte and a 32-byte Fraction buffer, all zero after
 * construction.
 */
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	
	internal struct TBcd
	{
		internal byte Precision;
		internal byte SignSpecialPlaces;
		internal byte[] Fraction;
		public TBcd()
		{
			Precision = 0;
			SignSpecialPlaces = 0;
			Fraction = new byte[32];
		}
	}
}
