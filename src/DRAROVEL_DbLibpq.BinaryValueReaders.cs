using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_DbLibpq
	{
		// Readers of the values that libpq gives in binary format (network byte order, as the
		// writers WordToBuffer, LongWordToBuffer and Int64ToBuffer write them).

		/// <summary>
		///   Value of a binary int2: the 16-bit word at _ptr (big-endian) as the signed value of
		///   the column.
		/// </summary>
		private short FBufferToWord(IntPtr _ptr)
		{
			return (short)((Marshal.ReadByte(_ptr, 0) << 8) | Marshal.ReadByte(_ptr, 1));
		}

		/// <summary>
		///   Value of a binary int4 (or date, days from 2000-01-01): the big-endian 32-bit
		///   integer at _ptr.
		/// </summary>
		private int FBufferToInt32(IntPtr _ptr)
		{
			int Result = 0;
			for (int i = 0; i <= 3; i++)
				Result = (Result << 8) | Marshal.ReadByte(_ptr, i);
			return Result;
		}

		/// <summary>
		///   Value of a binary int8 (or money, in cents): the big-endian 64-bit integer at _ptr.
		/// </summary>
		private long FBufferToInt64(IntPtr _ptr)
		{
			long Result = 0;
			for (int i = 0; i <= 7; i++)
				Result = (Result << 8) | Marshal.ReadByte(_ptr, i);
			return Result;
		}

		/// <summary>
		///   Value of a binary numeric: ndigits, weight, sign and dscale (16 bits each), then
		///   ndigits base-10000 digits, the first of weight 10000^weight. NaN and the infinities
		///   give the double of the same name.
		/// </summary>
		private double FBufferToExt(IntPtr _ptr)
		{
			int ndigits = FBufferToWord(_ptr);
			int weight = FBufferToWord(IntPtr.Add(_ptr, 2));
			int sign = (ushort)FBufferToWord(IntPtr.Add(_ptr, 4));

			switch (sign)
			{
				case 0xC000: return double.NaN;
				case 0xD000: return double.PositiveInfinity;
				case 0xF000: return double.NegativeInfinity;
			}
			if (ndigits <= 0)
				return 0;

			StringBuilder digits = new StringBuilder(ndigits * 4 + 8);
			if (sign == 0x4000)
				digits.Append('-');
			for (int i = 0; i < ndigits; i++)
				digits.Append(FBufferToWord(IntPtr.Add(_ptr, 8 + 2 * i)).ToString("0000", CultureInfo.InvariantCulture));
			digits.Append('e');
			digits.Append((4 * (weight - ndigits + 1)).ToString(CultureInfo.InvariantCulture));

			return double.Parse(digits.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
