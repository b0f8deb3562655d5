namespace LorlaRel.NDK
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Entry of DRAROVEL_VariantList: a boxed value (or null), kept as an object of its own so
	/// that the list holds one reference per entry.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class T_Variant
	{
		/// <summary>
		/// Value of the entry.
		/// </summary>
		public Object FValue;

		/// <summary>
		/// Create an entry.
		/// </summary>
		/// <param name="_value">value or null</param>
		public T_Variant(Object _value)
		{
			FValue = _value;
		}
	}
}
