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

    /// <summary>
    ///   The WPF north arrow control (DRAROVEL_ControlNorthArrow).
    /// </summary>
    public interface IGIS_ControlNorthArrow
    {
    }

    /// <summary>
    ///   The WPF print preview control (DRAROVEL_ControlPrintPreview).
    /// </summary>
    public interface IGIS_ControlPrintPreview
    {
    }

    /// <summary>
    ///   The WPF attributes control (DRAROVEL_ControlAttributes).
    /// </summary>
    public interface IGIS_ControlAttributes
    {
    }
}
