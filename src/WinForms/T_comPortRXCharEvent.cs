namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   Handler of T_comPort.RXChar: the text read from the port (all that was waiting).
    /// </summary>
    internal delegate void T_comPortRXCharEvent( object _sender, string _data );
}
