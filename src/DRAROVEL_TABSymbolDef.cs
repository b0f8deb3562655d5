/*
 * Symbol definition value: reference count, symbol number and point size, the byte nUnknownValue,
 * and a color.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    internal struct DRAROVEL_TABSymbolDef
    {
        internal int nRefCount;
        internal ushort nSymbolNo;
        internal ushort nPointSize;
        internal byte nUnknownValue;
        internal int rgbColor;
    }
}
