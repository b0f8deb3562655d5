/*
 * Holds a header block as a byte array and unpacks it into T_HeaderFields. FillFields copies the
 * first 12 bytes as the identifier, then reads twenty-four unsigned 32-bit values packed end to
 * end, so the whole block spans 108 bytes.
 */
using System;


using LorlaRel.RTL;




namespace LorlaRel.NDK
{
    internal struct T_HeaderData2004
    {
        internal byte[] encriptedData;
        internal T_HeaderFields fields;

        /// <summary>
        /// Call only after encriptedData is set. It must hold at least 108 bytes, or BitConverter
        /// throws partway and fields keeps only the values assigned before the failing read.
        /// </summary>
        internal void FillFields()
        {
            fields.file_ID_string = LorlaRel.RTL.__Global.Copy(encriptedData, 0, 12);
            // Each value takes 4 bytes in the machine's byte order, so each offset is the previous
            // one plus 4, starting at 12.
            fields.x00 = BitConverter.ToUInt32(encriptedData, 12);
            fields.x6c = BitConverter.ToUInt32(encriptedData, 16);
            fields.x04 = BitConverter.ToUInt32(encriptedData, 20);
            fields.root_tree_node_gap = BitConverter.ToUInt32(encriptedData, 24);
            fields.lowermost_left_tree_node_gap = BitConverter.ToUInt32(encriptedData, 28);
            fields.lowermost_right_tree_node_gap = BitConverter.ToUInt32(encriptedData, 32);
            fields.unknown_long = BitConverter.ToUInt32(encriptedData, 36);
            fields.last_section_id = BitConverter.ToUInt32(encriptedData, 40);
            fields.last_section_address = BitConverter.ToUInt32(encriptedData, 44);
            fields.x00_2 = BitConverter.ToUInt32(encriptedData, 48);
            fields.second_header_address = BitConverter.ToUInt32(encriptedData, 52);
            fields.x00_3 = BitConverter.ToUInt32(encriptedData, 56);
            fields.gap_amount = BitConverter.ToUInt32(encriptedData, 60);
            fields.section_amount = BitConverter.ToUInt32(encriptedData, 64);
            fields.x20 = BitConverter.ToUInt32(encriptedData, 68);
            fields.x80 = BitConverter.ToUInt32(encriptedData, 72);
            fields.x40 = BitConverter.ToUInt32(encriptedData, 76);
            fields.section_map_id = BitConverter.ToUInt32(encriptedData, 80);
            fields.section_map_address = BitConverter.ToUInt32(encriptedData, 84);
            fields.x00_4 = BitConverter.ToUInt32(encriptedData, 88);
            fields.section_info_id = BitConverter.ToUInt32(encriptedData, 92);
            fields.section_array_size = BitConverter.ToUInt32(encriptedData, 96);
            fields.gap_array_size = BitConverter.ToUInt32(encriptedData, 100);
            // This is the last value, at offset 104, covering bytes 104 to 107 of the block.
            fields.CRC = BitConverter.ToUInt32(encriptedData, 104);
        }
    }
}
