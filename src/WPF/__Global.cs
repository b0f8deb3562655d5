using System.Runtime.InteropServices;

#pragma warning disable 1591                 // do not include xml tips

namespace LorlaRel.NDK.WPF
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public static class __Global
    {
        // redrawing timeout in miliseconds
        internal const int WPF_DRAW_TIMEOUT = 600;

        // minimum distance in pixels between point symbols
        internal const int WPF_DRAW_MIN_DIST_PNT = 3;

        // mninimum distance in pixels between labels
        internal const int WPF_DRAW_MIN_DIST_LBL = 15;

        // number of second to make zoom change based on timer
        internal const int WPF_ZOOM_BY_INTERVAL = 100;
    }
}
