using System;

using LorlaRel.NDK;

namespace LorlaRel.NDK {

        /// <summary>
        /// Auto layout lets the runtime reorder these fields, so this class must not be passed to
        /// native code that expects a fixed field order.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(  System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.@Auto )]
        internal  class T_TileInfo {
        //
        //  TIFF Tile Info.   This is a custom class used only for rendering images. It cannot be   used for LorlaRel Developer Kernel functionality.
        //
            internal  Int32 minVal;
        //  for quick check metadata
            internal  Int32 tileIdx;
        //  for quick check tile index
            internal  DRAROVEL_FileTIFFDecoder tileDecoder;
            internal  LorlaRel.NDK.DRAROVEL_FileTIFF_StripInfo64[] listStripInfo;
            internal  Int32 localWidth;
            internal  Byte dataType;
            internal  Boolean initialized;
        public    LorlaRel.NDK.T_GetTileLineFunc GetTileLineFunc;
        public    T_TileInfo() {
            // The constructor always allocates exactly one strip-info slot, so index 0 can be read
            // before any decoding fills the list; the slot holds a default value until then.
            listStripInfo = new LorlaRel.NDK.DRAROVEL_FileTIFF_StripInfo64[1];
        }
    }
}
