/*
 * Holds one section record as raw bytes and unpacks its leading 20 bytes into five unsigned 32-bit
 * header values.
 */
using System;


using LorlaRel.RTL;




namespace LorlaRel.NDK
{
    internal struct T_SystemSectionFields
    {
        internal uint section_type;
        internal uint decomp_data_size;
        internal uint comp_data_size;
        internal uint compression_type;
        internal uint checksum;
    }

    internal struct T_SystemSection
    {
        internal T_SystemSectionFields fields;
        internal byte[] data;

        /// <summary>
        /// data must be set first and hold at least 20 bytes, or BitConverter throws; each value
        /// takes 4 bytes, at offsets 0, 4, 8, 12 and 16.
        /// </summary>
        internal void FillFields()
        {
            fields.section_type = BitConverter.ToUInt32(data, 0);
            fields.decomp_data_size = BitConverter.ToUInt32(data, 4);
            fields.comp_data_size = BitConverter.ToUInt32(data, 8);
            fields.compression_type = BitConverter.ToUInt32(data, 12);
            fields.checksum = BitConverter.ToUInt32(data, 16);
        }

    }

}
