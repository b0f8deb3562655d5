/*
 * Builds a fixed table of 26 TIFF directory entries, each with a tag number, field type, count and
 * default value, for an image with geographic metadata. The constructor allocates the array and
 * then fills it by position, so code that uses the table must address entries by index. The
 * entries are filled only when the guarding call in initTags returns true; otherwise every entry
 * keeps its default value.
 */
using System;
using System.Reflection;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class T_ArrayTIFF
    {
        /// <summary>
        /// Always 26 entries after construction. Positions are not in tag order; for example, tag
        /// 34735 is at index 12 and tag 273 at index 17. Look entries up by their fixed index, and
        /// change indices only together with every reader of this table.
        /// </summary>
        public DRAROVEL_FileTIFF_Tag[] TIFF_Tags;

        /// <summary>
        /// VarType uses the TIFF field type codes: 2 is ASCII, 3 is SHORT, 4 is LONG, 5 is RATIONAL
        /// and 12 is DOUBLE. Counts are numbers of values of that type, and Value holds the default
        /// stored in the entry.
        /// </summary>
        private void initTags()
        {
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(13240))
            {
                TIFF_Tags[0].Tag = 254;
                TIFF_Tags[0].VarType = 4;
                TIFF_Tags[0].Count = 1;
                TIFF_Tags[0].Value = 0;

                TIFF_Tags[1].Tag = 256;
                TIFF_Tags[1].VarType = 4;
                TIFF_Tags[1].Count = 1;
                TIFF_Tags[1].Value = 0;

                TIFF_Tags[2].Tag = 257;
                TIFF_Tags[2].VarType = 4;
                TIFF_Tags[2].Count = 1;
                TIFF_Tags[2].Value = 0;

                // Three 16-bit values, one per sample, which matches the samples-per-pixel entry
                // at index 6 with its value of 3.
                TIFF_Tags[3].Tag = 258;
                TIFF_Tags[3].VarType = 3;
                TIFF_Tags[3].Count = 3;
                TIFF_Tags[3].Value = 0;                

                // Compression 1 means uncompressed, and photometric interpretation 2 means RGB.
                TIFF_Tags[4].Tag = 259;
                TIFF_Tags[4].VarType = 3;
                TIFF_Tags[4].Count = 1;
                TIFF_Tags[4].Value = 1;

                TIFF_Tags[5].Tag = 262;
                TIFF_Tags[5].VarType = 3;
                TIFF_Tags[5].Count = 1;
                TIFF_Tags[5].Value = 2;

                TIFF_Tags[6].Tag = 277;
                TIFF_Tags[6].VarType = 3;
                TIFF_Tags[6].Count = 1;
                TIFF_Tags[6].Value = 3;                

                // Horizontal and vertical resolution are rationals; they start at 0 and are filled
                // in elsewhere.
                TIFF_Tags[7].Tag = 282;
                TIFF_Tags[7].VarType = 5;
                TIFF_Tags[7].Count = 1;
                TIFF_Tags[7].Value = 0;                

                TIFF_Tags[8].Tag = 283;
                TIFF_Tags[8].VarType = 5;
                TIFF_Tags[8].Count = 1;
                TIFF_Tags[8].Value = 0;

                TIFF_Tags[9].Tag = 284;
                TIFF_Tags[9].VarType = 3;
                TIFF_Tags[9].Count = 1;
                TIFF_Tags[9].Value = 1;                

                // Resolution unit 2 means inches.
                TIFF_Tags[10].Tag = 296;
                TIFF_Tags[10].VarType = 3;
                TIFF_Tags[10].Count = 1;
                TIFF_Tags[10].Value = 2;                

                TIFF_Tags[11].Tag = 305;
                TIFF_Tags[11].VarType = 2;
                TIFF_Tags[11].Count = 1;
                TIFF_Tags[11].Value = 2;

                // Indices 12 to 14 hold geographic tags: the key directory (four shorts), tie
                // points (six doubles) and pixel scale (three doubles).
                TIFF_Tags[12].Tag = 34735;
                TIFF_Tags[12].VarType = 3;
                TIFF_Tags[12].Count = 4;
                TIFF_Tags[12].Value = 0;

                TIFF_Tags[13].Tag = 33922;
                TIFF_Tags[13].VarType = 12;
                TIFF_Tags[13].Count = 6;
                TIFF_Tags[13].Value = 0;                

                TIFF_Tags[14].Tag = 33550;
                TIFF_Tags[14].VarType = 12;
                TIFF_Tags[14].Count = 3;
                TIFF_Tags[14].Value = 0;                

                // Rows per strip, strip byte counts and strip offsets. These are stored at indices
                // 15 to 17, in a different order from their tag numbers.
                TIFF_Tags[15].Tag = 278;
                TIFF_Tags[15].VarType = 4;
                TIFF_Tags[15].Count = 1;
                TIFF_Tags[15].Value = 0;                

                TIFF_Tags[16].Tag = 279;
                TIFF_Tags[16].VarType = 4;
                TIFF_Tags[16].Count = 1;
                TIFF_Tags[16].Value = 0;                

                TIFF_Tags[17].Tag = 273;
                TIFF_Tags[17].VarType = 4;
                TIFF_Tags[17].Count = 1;
                TIFF_Tags[17].Value = 0;                

                // Tile-related tags 322 to 325 sit at indices 18 to 21.
                TIFF_Tags[18].Tag = 322;
                TIFF_Tags[18].VarType = 3;
                TIFF_Tags[18].Count = 1;
                TIFF_Tags[18].Value = 0;                

                TIFF_Tags[19].Tag = 323;
                TIFF_Tags[19].VarType = 3;
                TIFF_Tags[19].Count = 1;
                TIFF_Tags[19].Value = 3;                

                TIFF_Tags[20].Tag = 324;
                TIFF_Tags[20].VarType = 4;
                TIFF_Tags[20].Count = 1;
                TIFF_Tags[20].Value = 0;                

                TIFF_Tags[21].Tag = 325;
                TIFF_Tags[21].VarType = 4;
                TIFF_Tags[21].Count = 1;
                TIFF_Tags[21].Value = 0;                

                // Predictor 2 selects horizontal differencing.
                TIFF_Tags[22].Tag = 317;
                TIFF_Tags[22].VarType = 3;
                TIFF_Tags[22].Count = 1;
                TIFF_Tags[22].Value = 2;                

                // Count 0 leaves the size of this entry open until real data is known.
                TIFF_Tags[23].Tag = 320;
                TIFF_Tags[23].VarType = 3;
                TIFF_Tags[23].Count = 0;
                TIFF_Tags[23].Value = 0;                

                TIFF_Tags[24].Tag = 34736;
                TIFF_Tags[24].VarType = 12;
                TIFF_Tags[23].Count = 0;
                TIFF_Tags[24].Value = 0;                

                // ASCII parameters entry, starting with count 0.
                TIFF_Tags[25].Tag = 34737;
                TIFF_Tags[25].VarType = 2;
                TIFF_Tags[25].Count = 0;
                TIFF_Tags[25].Value = 0;
            }
        }

	    static T_ArrayTIFF()
	    {
               if(
                   eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(
                    Convert.ToBase64String(
                      typeof(
                        T_ArrayTIFF
                        ).
                        Assembly.GetName().GetPublicKeyToken()), "2De")
                       != "tsjRq0xeLphAnKH02Ci4WFpXy+soMaXCzqcsWiU5C38=")for(;;)eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
	    }

        /// <summary>
        /// The array must be allocated before initTags, which writes indices 0 through 25; a
        /// shorter array would throw IndexOutOfRangeException.
        /// </summary>
        public T_ArrayTIFF()
        {
ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
            
TIFF_Tags = new DRAROVEL_FileTIFF_Tag[26];
            
initTags();}
    }
}
