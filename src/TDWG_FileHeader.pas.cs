/*
 * Declares the file header layout: a 12-byte identifier buffer followed by unsigned 32-bit fields.
 * The only code is the constructor, which allocates that buffer.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	using p = System.Int32;
	
	/** 
	 * File header fields type.
     */
	internal struct T_HeaderFields
	{
		internal byte[] file_ID_string;
		internal UInt32 x00;
		internal UInt32 x6c;
		internal UInt32 x04;
		internal UInt32 root_tree_node_gap;
		internal UInt32 lowermost_left_tree_node_gap;
		internal UInt32 lowermost_right_tree_node_gap;
		internal UInt32 unknown_long;
		internal UInt32 last_section_id;
		internal UInt32 last_section_address;
		internal UInt32 x00_2;
		internal UInt32 second_header_address;
		internal UInt32 x00_3;
		internal UInt32 gap_amount;
		internal UInt32 section_amount;
		internal UInt32 x20;
		internal UInt32 x80;
		internal UInt32 x40;
		internal UInt32 section_map_id;
		internal UInt32 section_map_address;
		internal UInt32 x00_4;
		internal UInt32 section_info_id;
		internal UInt32 section_array_size;
		internal UInt32 gap_array_size;
		internal UInt32 CRC;
		/// <summary>
		/// This parameterless struct constructor runs for new T_HeaderFields(). It does not run for
		/// default(T_HeaderFields), array elements or uninitialized fields, and those leave
		/// file_ID_string null.
		/// </summary>
		public T_HeaderFields() 
		{ 
			file_ID_string = new byte[ 12 ];
		}
	}
}
