/*
 * Holds the eight 32-bit values of an encrypted section header and unpacks them from a raw byte
 * buffer. T_encrypted_section_header keeps the bytes in char_data, and FillFields decodes them
 * into its T_encrypted_section_fields value in declaration order.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	using p = System.Int32;

	/** 
	 * Encrypted section field.
     */
	internal struct T_encrypted_section_fields
	{
		internal UInt32 tag;
		internal UInt32 section_type;
		internal UInt32 data_size;
		internal UInt32 section_size;
		internal UInt32 start_offset;
		internal UInt32 unknown;
		internal UInt32 checksum_1;
		internal UInt32 checksum_2;
	}

	/** 
	 * Encrypted section header.
     */
	internal struct T_encrypted_section_header
	{
		internal UInt32[] long_data;
		internal byte[] char_data;
		internal T_encrypted_section_fields  fields;

		/// <summary>
		/// Reads eight consecutive 4-byte values at offsets 0 through 28, so char_data must hold at
		/// least 32 bytes or BitConverter throws. Byte order follows the machine's
		/// BitConverter.IsLittleEndian.
		/// </summary>
		internal void FillFields()
		{
			fields.tag = BitConverter.ToUInt32(char_data,0 );
			fields.section_type = BitConverter.ToUInt32( char_data, 4 );
			fields.data_size = BitConverter.ToUInt32( char_data, 8 );
			fields.section_size = BitConverter.ToUInt32( char_data, 12 );
			fields.start_offset = BitConverter.ToUInt32( char_data, 16 );
			fields.unknown = BitConverter.ToUInt32( char_data, 20 );
			fields.checksum_1 = BitConverter.ToUInt32( char_data, 24 );
			fields.checksum_2 = BitConverter.ToUInt32( char_data, 28 );
		}
	}
}
