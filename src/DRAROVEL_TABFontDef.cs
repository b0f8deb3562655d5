/*
 * Font definition value pairing a reference count with a font name string.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    internal struct DRAROVEL_TABFontDef
    {
        internal int nRefCount;
        internal string szFontName;
    }
}
