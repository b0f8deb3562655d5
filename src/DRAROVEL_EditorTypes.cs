namespace LorlaRel.NDK
{
    /// <summary>
    ///   How the editor places a new point of the edited shape.
    /// </summary>
    public enum DRAROVEL_EditorMode
    {
        /// <summary>After the nearest point when asked so, otherwise after the active point.</summary>
        gisEditorModeDefault = 0,

        /// <summary>The reverse of gisEditorModeDefault.</summary>
        gisEditorModeReversed = 1,

        /// <summary>Always after the nearest point.</summary>
        gisEditorModeNearestPoint = 2,

        /// <summary>Always after the active point.</summary>
        gisEditorModeAfterActivePoint = 3
    }

    /// <summary>
    ///   Editing state of the editor.
    /// </summary>
    public enum DRAROVEL_EditorModeEx
    {
        /// <summary>Ordinary point editing.</summary>
        gisEditNormal = 0
    }

    /// <summary>
    ///   What a new or moved point snaps to.
    /// </summary>
    public enum DRAROVEL_EditorSnapType
    {
        /// <summary>The nearest vertex of the snap layer.</summary>
        gisSnapVertex = 0,

        /// <summary>The nearest point on a line of the snap layer.</summary>
        gisSnapLine = 1,

        /// <summary>A point computed by the SnapPoint event.</summary>
        gisSnapCustom = 2
    }

    /// <summary>
    ///   Kind of an editor action kept in the undo and redo lists.
    /// </summary>
    public enum DRAROVEL_EditorAction
    {
        /// <summary>A point was added.</summary>
        gisEditorAdd = 0,

        /// <summary>A point was deleted.</summary>
        gisEditorDelete = 1,

        /// <summary>A point was moved.</summary>
        gisEditorMove = 2,

        /// <summary>An existing point was only picked (nothing changed).</summary>
        gisEditorLocate = 3,

        /// <summary>Boundary of a group of actions undone or redone together.</summary>
        gisEditorGroup = 4
    }
}
