/*
 * Value record holding one integer offset; it has no behavior.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    internal struct DRAROVEL_RecordTAB_ID
    {
        internal int Offset;
    }
}
