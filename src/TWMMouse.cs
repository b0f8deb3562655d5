namespace LorlaRel.NDK
{
    /// <summary>
    ///   Mouse button message passed to the viewer's mouse handlers (WM_xBUTTONDOWN/UP
    ///   layout).
    /// </summary>
    public struct TWMMouse
    {
        /// <summary>
        ///   Key and button state bits as the viewer window sets them: 1 left, 2 middle and
        ///   4 right button; 8 Shift or Control; 16 Control.
        /// </summary>
        public int Keys ;

        /// <summary>Horizontal position in client pixels.</summary>
        public int XPos ;

        /// <summary>Vertical position in client pixels.</summary>
        public int YPos ;
    }

    /// <summary>
    ///   Mouse move message passed to the viewer's mouse handlers (WM_MOUSEMOVE layout).
    /// </summary>
    public struct TWMMouseMove
    {
        /// <summary>Key and button state bits, as in TWMMouse.Keys.</summary>
        public int Keys ;

        /// <summary>Horizontal position in client pixels.</summary>
        public int XPos ;

        /// <summary>Vertical position in client pixels.</summary>
        public int YPos ;
    }
}
