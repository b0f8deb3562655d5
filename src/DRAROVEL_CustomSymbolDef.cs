/*
 * Value record for a symbol: number, point size, rotation and two integer colors, with no
 * behavior.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    internal struct DRAROVEL_CustomSymbolDef
    {
        internal ushort symbolNo;
        internal ushort pointSize;
        internal ushort rotation;
        internal int rgbColor;
        internal int rgbColor2;
    }
}
