namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Text alignment flags for DRAROVEL_GDI.SetTextAlign (the Win32 TA_* values the
    ///   devices read: left 0, right 2, centre 6, top 0, bottom 8, baseline 24).
    /// </summary>
    internal static class DRAROVEL_GdiTextAlign
    {
        /// <summary>Text starts at the given point.</summary>
        public const int gisGdiTaLeft = 0;
    }

    /// <summary>
    ///   Background modes for DRAROVEL_GDI.SetBkMode (the Win32 values).
    /// </summary>
    internal static class DRAROVEL_GdiBlendMode
    {
        /// <summary>Text is drawn without filling its background.</summary>
        public const int gisGdiBmTransparent = 1;
        /// <summary>The background of text is filled with the brush colour.</summary>
        public const int gisGdiBmOpaque = 2;
    }
}
