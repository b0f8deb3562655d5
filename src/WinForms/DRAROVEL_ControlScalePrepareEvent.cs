namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Handler of DRAROVEL_ControlScale.Prepare: _e holds the two end points of the scale
    ///   bar in map units, the distance between them and the name of its units.
    /// </summary>
    public delegate void DRAROVEL_ControlScalePrepareEvent( object _sender, DRAROVEL_ControlScaleEventArgs _e );
}
