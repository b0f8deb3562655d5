/*
 * Holds four public fields as a value type; assignment copies all four.
 */
namespace LorlaRel.NDK
{
    public struct T_fStmtCT_Sqlite
    {
        public int dType;
        public string dName;
        public int dSize;
        public int dPrec;
    }
}
