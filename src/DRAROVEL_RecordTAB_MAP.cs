/*
 * Value record: a record type byte, a record number and integer center X and Y.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
    using LorlaRel.RTL;

    public struct DRAROVEL_RecordTAB_MAP
    {
        internal byte RecordType;
        internal int RecordNumber;
        internal int CenterX;
        internal int CenterY;
    }
}
