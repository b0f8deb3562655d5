namespace LorlaRel.NDK
{
  /// <summary>
  ///   Features that this build of the kernel leaves out. The coordinate-system tables test
  ///   CsProject: in a build made only for a coordinate-system project the built-in areas and
  ///   datums are not registered. This is the full kernel, so every table is registered.
  /// </summary>
  internal static class GisSupportedFeatures
  {
    /// <summary>
    ///   True in a build made only for a coordinate-system project (the built-in area and datum
    ///   tables are then skipped); false here.
    /// </summary>
    internal static readonly bool CsProject = false;
  }
}
