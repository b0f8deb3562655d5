namespace LorlaRel.NDK
{
    /// <summary>
    /// Every field must be set for an undone action to be reversible or repeatable.
    /// </summary>
    internal struct T_undoItem
    {   // all actions undone must have all this properties set
        internal bool Undo;
        internal DRAROVEL_EditorAction Action;
        internal int PointPos;
        internal DRAROVEL_Point3D Delta;
    }
}
