namespace LorlaRel.NDK
{
    public static partial class __Global
    {
    }
}
