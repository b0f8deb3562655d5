using ADODB;








namespace LorlaRel.NDK
{
    /// <summary>
    /// Field definition in DBDataAdapter.
    /// </summary>
	public struct T_bindedFields
    {
        /// <summary>
        /// The ADODB field object, together with the name it was bound under.
        /// </summary>
        internal Field oField;
        internal string sName;
    }
}
