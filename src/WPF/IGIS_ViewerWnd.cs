namespace LorlaRel.NDK.WPF
{
    /// <summary>
    ///   A WPF viewer window. The WPF controls (legend, scale, north arrow, print
    ///   preview) are attached to it and reach the map through its API.
    /// </summary>
    public interface IGIS_ViewerWnd
    {
        /// <summary>
        ///   The viewer that does the work; handed to the WinForms control that a WPF
        ///   control wraps (its GIS_Viewer).
        /// </summary>
        DRAROVEL_Viewer API { get; }
    }

    /// <summary>
    ///   The WPF legend control (DRAROVEL_ControlLegend).
    /// </summary>
    public interface IGIS_ControlLegend
    {
    }

    /// <summary>
    ///   The WPF scale control (DRAROVEL_ControlScale).
    /// </summary>
    public interface IGIS_ControlScale
    {
    }
}
