namespace LorlaRel.NDK
{
  /// <summary>
  ///   Header of a record kept in a temporary file; the records are ordered by their id
  ///   (__Global.doCompareId).
  /// </summary>
  internal class DRAROVEL_TemporaryFileHeader
  {
    /// <summary>Identifier of the record.</summary>
    internal int id;
  }
}
