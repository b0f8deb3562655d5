namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Paint target of the viewer. The viewer keeps one drawing object (a DRAROVEL_GDI
    ///   descendant) for each target, and Device selects which of them DRAROVEL_Viewer.Canvas
    ///   returns and how ClientWidth, ClientHeight and ClipRect are measured.
    /// </summary>
    public enum DRAROVEL_Device
    {
        /// <summary>No target; DeviceOld holds it while no temporary device is in use.</summary>
        gisDeviceUnknown = 0,

        /// <summary>The control's own window.</summary>
        gisDeviceWindow = 1,

        /// <summary>A bitmap attached to the viewer (DRAROVEL_Viewer(Bitmap)).</summary>
        gisDeviceBitmap = 2,

        /// <summary>A metafile attached to the viewer (DRAROVEL_Viewer(DRAROVEL_Metafile)).</summary>
        gisDeviceMetafile = 3,

        /// <summary>
        ///   An external device context: a printer page or any canvas given to PrintDC. Its
        ///   size is the print size and its origin the print shift.
        /// </summary>
        gisDeviceDC = 4,

        /// <summary>The off-screen cache bitmap the layers are painted into.</summary>
        gisDeviceGhost = 5,

        /// <summary>The label cache laid over the ghost bitmap.</summary>
        gisDeviceGhostLabel = 6,

        /// <summary>The chart cache laid over the ghost bitmap.</summary>
        gisDeviceGhostChart = 7,

        /// <summary>The transparency buffer used between LockTransparent and UnlockTransparent.</summary>
        gisDeviceTransparent = 8,

        /// <summary>A big image written tile by tile (ExportToImage).</summary>
        gisDeviceBigImage = 9,

        /// <summary>The printer page: the same target as gisDeviceDC.</summary>
        gisDevicePrinter = gisDeviceDC,

        /// <summary>The print preview metafile: the same target as gisDeviceMetafile.</summary>
        gisDevicePreview = gisDeviceMetafile
    }

    /// <summary>
    ///   Kind of drawing object created for the viewer's devices.
    /// </summary>
    public enum DRAROVEL_GdiType
    {
        /// <summary>GDI+ (System.Drawing) device: DRAROVEL_GDIPlus.</summary>
        gisGDIPLUS = 0
    }

    /// <summary>
    ///   Which layers DRAROVEL_Viewer.Draw paints. The layers at the top of the list that do
    ///   not use cached painting are the "top" layers; the others are the "bottom" layers.
    /// </summary>
    public enum DRAROVEL_DrawMode
    {
        /// <summary>All layers, with selection.</summary>
        gisDrawAll = 0,

        /// <summary>Only the cached (bottom) layers, without selection.</summary>
        gisDrawBottom = 1,

        /// <summary>Only the uncached (top) layers, over a copy of the cache.</summary>
        gisDrawTop = 2
    }

    /// <summary>
    ///   What a mouse action does in the viewer window.
    /// </summary>
    public enum DRAROVEL_ViewerMode
    {
        /// <summary>A click selects the shape under the mouse.</summary>
        gisSelect = 0,

        /// <summary>Dragging moves the map.</summary>
        gisDrag = 1,

        /// <summary>Dragging a frame zooms to it.</summary>
        gisZoom = 2,

        /// <summary>Dragging up or down zooms continuously.</summary>
        gisZoomEx = 3,

        /// <summary>Mouse actions go to the editor.</summary>
        gisEdit = 4,

        /// <summary>Mouse actions are left to the application.</summary>
        gisUserDefined = 5
    }

    /// <summary>
    ///   Codes of the viewer paint notifications sent through DRAROVEL_Viewer.NotifySubscribers.
    /// </summary>
    public static class DRAROVEL_PaintNotify
    {
        /// <summary>
        ///   The viewer has painted; the context is the Graphics painted on, so that overlaid
        ///   controls can paint themselves over the map.
        /// </summary>
        public const int WallpaperPaint = (int)DRAROVEL_SubscribedEvent.GIS_EVENT_INVALIDATE;
    }

    /// <summary>
    ///   Event codes that DRAROVEL_Viewer.NotifySubscribers sends to subscribed controls.
    /// </summary>
    public enum DRAROVEL_SubscribedEvent
    {
        /// <summary>The viewer is being destroyed; subscribers drop their reference to it.</summary>
        GIS_EVENT_DISCONNECT = 0,

        /// <summary>The viewer painted; the context is the Graphics painted on, or null.</summary>
        GIS_EVENT_INVALIDATE = 1,

        /// <summary>A drag or zoom that changes the whole view has started.</summary>
        GIS_EVENT_FULLEXTENT_BUSY = 3,

        /// <summary>The drag or zoom has finished.</summary>
        GIS_EVENT_FULLEXTENT_READY = 4
    }

    /// <summary>
    ///   A control that receives the viewer's notifications (see DRAROVEL_Viewer.Subscribe).
    /// </summary>
    public interface IGIS_Subscribe
    {
        /// <summary>
        ///   Called by the viewer for each notification.
        /// </summary>
        /// <param name="_sender">viewer sending the notification</param>
        /// <param name="_event">event code (DRAROVEL_SubscribedEvent)</param>
        /// <param name="_context">event context, for example the Graphics painted on</param>
        void SubscribedEvent( object _sender, int _event, object _context );
    }

    /// <summary>
    ///   Combination mode of a region added to the selection or to a polygon built from
    ///   regions.
    /// </summary>
    public enum DRAROVEL_SelectionState
    {
        /// <summary>The new region is combined by exclusive or (a hole toggles the area).</summary>
        gisSsXor = 0,

        /// <summary>The new region is united with the existing one.</summary>
        gisSsOr = 1
    }
}
