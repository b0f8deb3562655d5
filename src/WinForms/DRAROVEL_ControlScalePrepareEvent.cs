namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Handler of DRAROVEL_ControlScale.Prepare: _e holds the two end points of the scale
    ///   bar on the canvas, the distance between them in the bar's units and their description.
    /// </summary>
    public delegate void DRAROVEL_ControlScalePrepareEvent( object _sender, DRAROVEL_ControlScaleEventArgs _e );
}
