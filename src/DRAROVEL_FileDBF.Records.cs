using System;

namespace LorlaRel.NDK
{
	#region T_FileHeader

	/// <summary>
	/// <para>
	/// DBF file header: the 32 bytes at the start of the file, in the order DRAROVEL_FileDBF
	/// reads and writes them (1 + 1 + 1 + 1 + 4 + 2 + 2 + 2 + 1 + 1 + 12 + 1 + 1 + 2).
	/// </para>
	/// </summary>
	public class T_FileHeader
	{
		/// <summary>File type (0x03: dBASE III without memo).</summary>
		public byte FileCode ;

		/// <summary>Year of the last update, counted from 1900.</summary>
		public byte Year ;

		/// <summary>Month of the last update.</summary>
		public byte Month ;

		/// <summary>Day of the last update.</summary>
		public byte Day ;

		/// <summary>Number of records.</summary>
		public int RecordsCount ;

		/// <summary>Size of the header with the field descriptors and the 0x0D terminator.</summary>
		public short HeaderSize ;

		/// <summary>Size of one record with its deletion flag byte.</summary>
		public short RecordSize ;

		/// <summary>Reserved.</summary>
		public short Reserved1 ;

		/// <summary>Flag of an incomplete transaction.</summary>
		public byte StatustTrans ;

		/// <summary>Encryption flag.</summary>
		public byte Encrypted ;

		/// <summary>Reserved for multi-user processing (12 bytes).</summary>
		public byte[] MultiUser = new byte[12] ;

		/// <summary>Production index (MDX) flag.</summary>
		public byte IndexByte ;

		/// <summary>Language driver (code page) byte.</summary>
		public byte CodePage ;

		/// <summary>Reserved.</summary>
		public short Reserved2 ;
	}

	#endregion

	#region T_FieldDescriptor

	/// <summary>
	/// <para>
	/// DBF field descriptor: 32 bytes following the header, one per field
	/// (11 + 1 + 4 + 1 + 1 + 2 + 1 + 10 + 1).
	/// </para>
	/// </summary>
	public class T_FieldDescriptor
	{
		/// <summary>Field name, ANSI, padded with zeros (11 bytes).</summary>
		public byte[] Name = new byte[11] ;

		/// <summary>Field type letter: C, N, F, D or L.</summary>
		public byte FieldType ;

		/// <summary>Displacement of the field in the record.</summary>
		public int Displacement ;

		/// <summary>Field width in bytes.</summary>
		public byte Width ;

		/// <summary>Number of decimal places.</summary>
		public byte Decimal ;

		/// <summary>Reserved.</summary>
		public short Reserved1 ;

		/// <summary>Work area identifier.</summary>
		public byte WorkAreaID ;

		/// <summary>Reserved (10 bytes).</summary>
		public byte[] Reserved2 = new byte[10] ;

		/// <summary>Index field flag.</summary>
		public byte IndexByte ;
	}

	#endregion
}
