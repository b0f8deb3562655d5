namespace LorlaRel.NDK
{
  /// <summary>
  ///   Angle constants used by the projections.
  /// </summary>
  public static class DRAROVEL_Math
  {
    /// <summary>Pi / 2.</summary>
    public const double HALF_PI  = System.Math.PI / 2 ;
    /// <summary>Pi / 4.</summary>
    public const double QUART_PI = System.Math.PI / 4 ;
  }

  /// <summary>
  ///   Tolerances and angle constants used by the projections.
  /// </summary>
  internal static class Consts
  {
    /// <summary>Tolerance 1e-10.</summary>
    public const double EPS10     = 1e-10 ;
    /// <summary>Tolerance 1e-10.</summary>
    public const double EPSILON10 = 1e-10 ;
    /// <summary>Pi / 2.</summary>
    public const double HALFPI    = System.Math.PI / 2 ;
  }

  /// <summary>
  ///   Tolerances and angle constants used by the projections.
  /// </summary>
  internal static class DtConsts
  {
    /// <summary>Tolerance 1e-10.</summary>
    public const double Epsilon10 = 1e-10 ;
    /// <summary>Pi / 2.</summary>
    public const double HalfPiPa  = System.Math.PI / 2 ;
  }
}
