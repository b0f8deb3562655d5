namespace LorlaRel.NDK
{
    /// <summary>
    ///   Constants of the viewer.
    /// </summary>
    public static class DRAROVEL_Consts
    {
        /// <summary>
        ///   Busy text that starts a busy state of unknown length (no progress is shown).
        ///   BusyPrepare records it with state 1 instead of a text.
        /// </summary>
        public const string GIS_BUSY_INFINITE = "\u0001";

        /// <summary>
        ///   Busy text that continues the busy state already shown. BusyPrepare records it with
        ///   state 2 instead of a text.
        /// </summary>
        public const string GIS_BUSY_CONTINUE = "\u0002";

        /// <summary>
        ///   Section of a project file that holds the layer hierarchy (groups) of the viewer;
        ///   DRAROVEL_IniProject.BuildProject writes it under this name.
        /// </summary>
        public const string GIS_INI_HIERARCHY_SECTION = "LorlaRel_Viewer";

        /// <summary>
        ///   Separator between the name of a compound layer and the name of one of its
        ///   sublayers ("project\layer").
        /// </summary>
        public const string GIS_LAYER_NAME_SEPARATOR = "\\";
    }
}
