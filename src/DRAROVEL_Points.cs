namespace LorlaRel.NDK
{
  using System.Collections.Generic;

  /// <summary>
  ///   Growable array of points (the PointsArray of the SQL layers).
  /// </summary>
  public class DRAROVEL_Points : List<DRAROVEL_Point>
  {
  }

  /// <summary>
  ///   Growable array of part offsets: for each part the index of its first point in the
  ///   matching DRAROVEL_Points (the PartsArray of the SQL layers).
  /// </summary>
  public class DRAROVEL_Parts : List<int>
  {
  }
}
