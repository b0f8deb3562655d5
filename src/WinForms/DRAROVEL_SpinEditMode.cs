namespace LorlaRel.NDK
{
    /// <summary>
    ///   What a DRAROVEL_SpinEdit holds and how its text is read and written.
    /// </summary>
    internal enum DRAROVEL_SpinEditMode
    {
        /// <summary>
        ///   A plain number ("12.5", "1e3"); the default mode.
        /// </summary>
        spinVALUE = 0,

        /// <summary>
        ///   A size with a unit suffix ("3 px", "0.50 mm", "2.00 sm", "0.125 in", "8.0 pt"),
        ///   kept in twips (see DRAROVEL_SpinEditUnits).
        /// </summary>
        spinUNITS = 1,

        /// <summary>
        ///   A map scale written as "1:5000" or "5000:1".
        /// </summary>
        spinSCALE = 2
    }

    /// <summary>
    ///   Units of a DRAROVEL_SpinEdit in spinUNITS mode. The value is always kept in twips
    ///   (1/1440 inch), as the sizes of the layer parameters are; __Global.convert_size turns one
    ///   unit into another.
    /// </summary>
    internal enum DRAROVEL_SpinEditUnits
    {
        /// <summary>
        ///   Screen pixels ("px"); the units of a new control, so a negative value (a size in
        ///   pixels) is shown as pixels.
        /// </summary>
        spinPX = 0,

        /// <summary>
        ///   Millimetres ("mm").
        /// </summary>
        spinMM,

        /// <summary>
        ///   Metres on the ground, a size that follows the map scale ("sm"); such values are
        ///   reported with the 1000000000 offset that the viewer reads as a scaled size.
        /// </summary>
        spinMScales,

        /// <summary>
        ///   Inches ("in").
        /// </summary>
        spinIN,

        /// <summary>
        ///   Typographic points ("pt"), 1/72 inch.
        /// </summary>
        spinPT,

        /// <summary>
        ///   Twips, 1/1440 inch: the unit in which values are stored.
        /// </summary>
        spinTWIPS
    }
}
