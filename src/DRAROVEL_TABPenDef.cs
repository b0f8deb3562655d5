/*
 * Pen definition value: reference count, pixel width and line pattern bytes, point width and
 * color.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    internal struct DRAROVEL_TABPenDef
    {
        internal int nRefCount;
        internal byte nPixelWidth;
        internal byte nLinePattern;
        internal int nPointWidth;
        internal int rgbColor;
    }
}
