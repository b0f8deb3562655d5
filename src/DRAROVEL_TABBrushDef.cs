/*
 * Brush definition value: reference count, fill pattern and transparent-fill bytes, plus
 * foreground and background colors as integers.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    internal struct DRAROVEL_TABBrushDef
    {
        internal int nRefCount;
        internal byte nFillPattern;
        internal byte bTransparentFill;
#pragma warning disable 1591, 1572, 1573
        internal int rgbFGColor;
        internal int rgbBGColor;
#pragma warning restore 1591, 1572, 1573
    }
}
