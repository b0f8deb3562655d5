namespace LorlaRel.NDK
{
    /// <summary>
    ///   Styles of a Windows logical brush (LOGBRUSH.lbStyle), as the pens and brushes of the
    ///   drawing devices keep them.
    /// </summary>
    public static class TColorConversions
    {
        /// <summary>Solid brush (BS_SOLID).</summary>
        public const int BS_SOLID = 0;

        /// <summary>Empty brush (BS_NULL, also BS_HOLLOW).</summary>
        public const int BS_NULL = 1;

        /// <summary>Hatched brush (BS_HATCHED); the hatch style is in lbHatch.</summary>
        public const int BS_HATCHED = 2;

        /// <summary>Bitmap pattern brush (BS_PATTERN).</summary>
        public const int BS_PATTERN = 3;
    }
}
