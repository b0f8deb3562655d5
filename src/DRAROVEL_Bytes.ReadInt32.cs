namespace LorlaRel.NDK
{
	using System;

	public partial class DRAROVEL_Bytes
	{
		/// <summary>
		/// <para>
		/// Read an Int32 at offset from actual position.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset from actual position
		/// </param>
		/// <returns>
		/// value read
		/// </returns>
		public Int32 ReadInt32(
			int _off
			)
		{
			// Four bytes least significant first, the layout WriteInt32 writes.
			return System.BitConverter.ToInt32(memory,position + _off) ;
		}
	}
}
