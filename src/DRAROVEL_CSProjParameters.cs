namespace LorlaRel.NDK
{
  using System;

  /// <summary>
  ///   Projection parameter; used as a set of bits telling which parameters a projection
  ///   supports. The bit of each parameter is the one tested by DRAROVEL_CSProjAbstract
  ///   (CentralMeridian 1, LatitudeOfOrigin 2, ... XYPlaneRotation 262144).
  /// </summary>
  [Flags]
  public enum DRAROVEL_CSProjParameter
  {
    /// <summary>Central meridian.</summary>
    gppCentralMeridian          = 1,
    /// <summary>Latitude of origin.</summary>
    gppLatitudeOfOrigin         = 2,
    /// <summary>False easting.</summary>
    gppFalseEasting             = 4,
    /// <summary>False northing.</summary>
    gppFalseNorthing            = 8,
    /// <summary>First standard parallel.</summary>
    gppStandardParallel_1       = 16,
    /// <summary>Second standard parallel.</summary>
    gppStandardParallel_2       = 32,
    /// <summary>Pseudo standard parallel.</summary>
    gppPseudoStandardParallel_1 = 64,
    /// <summary>Zone.</summary>
    gppZone                     = 128,
    /// <summary>Scale factor.</summary>
    gppScaleFactor              = 256,
    /// <summary>Longitude of center.</summary>
    gppLongitudeOfCenter        = 512,
    /// <summary>Latitude of center.</summary>
    gppLatitudeOfCenter         = 1024,
    /// <summary>Azimuth.</summary>
    gppAzimuth                  = 2048,
    /// <summary>Longitude of the first point.</summary>
    gppLongitudeOfPoint_1       = 4096,
    /// <summary>Latitude of the first point.</summary>
    gppLatitudeOfPoint_1        = 8192,
    /// <summary>Longitude of the second point.</summary>
    gppLongitudeOfPoint_2       = 16384,
    /// <summary>Latitude of the second point.</summary>
    gppLatitudeOfPoint_2        = 32768,
    /// <summary>X scale.</summary>
    gppXScale                   = 65536,
    /// <summary>Y scale.</summary>
    gppYScale                   = 131072,
    /// <summary>XY plane rotation.</summary>
    gppXYPlaneRotation          = 262144
  }

  /// <summary>
  ///   Projection family; classifies a projection, it does not affect the math.
  /// </summary>
  public enum DRAROVEL_CSProjType
  {
    /// <summary>Azimuthal projection.</summary>
    gisProjectionTypeAzimuthal,
    /// <summary>Modified azimuthal projection.</summary>
    gisProjectionTypeAzimuthalModified,
    /// <summary>Conic projection.</summary>
    gisProjectionTypeConic,
    /// <summary>Cylindrical projection.</summary>
    gisProjectionTypeCylindrical,
    /// <summary>Pseudo-cylindrical projection.</summary>
    gisProjectionTypePseudoCylindrical,
    /// <summary>Other projections.</summary>
    gisProjectionTypeMiscellanous
  }

  /// <summary>
  ///   Kind of measure units.
  /// </summary>
  public enum DRAROVEL_CSUnitsType
  {
    /// <summary>Angular units (base unit: radian).</summary>
    gisCSUnitsTypeAngular,
    /// <summary>Linear units (base unit: meter).</summary>
    gisCSUnitsTypeLinear,
    /// <summary>Areal units (base unit: square meter).</summary>
    gisCSUnitsTypeAreal,
    /// <summary>Complex units: a set of linear/areal units from which the best fitted one is
    ///   chosen automatically (see DRAROVEL_CSUnits.AutoSelect).</summary>
    gisCSUnitsTypeComplex,
    /// <summary>Same as gisCSUnitsTypeAngular.</summary>
    Angular   = gisCSUnitsTypeAngular,
    /// <summary>Same as gisCSUnitsTypeLinear.</summary>
    Linear    = gisCSUnitsTypeLinear,
    /// <summary>Same as gisCSUnitsTypeAreal.</summary>
    Areal     = gisCSUnitsTypeAreal,
    /// <summary>Same as gisCSUnitsTypeComplex (automatically selected units).</summary>
    ForCustom = gisCSUnitsTypeComplex
  }

  /// <summary>
  ///   Set of projection parameters. Angles are in radians, distances in the units of the
  ///   projected system. A field a projection does not use is ignored by it.
  /// </summary>
  public struct DRAROVEL_CSProjParameters
  {
    /// <summary>Central meridian.</summary>
    public double CentralMeridian;
    /// <summary>Latitude of origin.</summary>
    public double LatitudeOfOrigin;
    /// <summary>False easting.</summary>
    public double FalseEasting;
    /// <summary>False northing.</summary>
    public double FalseNorthing;
    /// <summary>First standard parallel.</summary>
    public double StandardParallel_1;
    /// <summary>Second standard parallel.</summary>
    public double StandardParallel_2;
    /// <summary>Pseudo standard parallel.</summary>
    public double PseudoStandardParallel_1;
    /// <summary>Zone.</summary>
    public int    Zone;
    /// <summary>Scale factor.</summary>
    public double ScaleFactor;
    /// <summary>Longitude of center.</summary>
    public double LongitudeOfCenter;
    /// <summary>Latitude of center.</summary>
    public double LatitudeOfCenter;
    /// <summary>Azimuth.</summary>
    public double Azimuth;
    /// <summary>Longitude of the first point.</summary>
    public double LongitudeOfPoint_1;
    /// <summary>Latitude of the first point.</summary>
    public double LatitudeOfPoint_1;
    /// <summary>Longitude of the second point.</summary>
    public double LongitudeOfPoint_2;
    /// <summary>Latitude of the second point.</summary>
    public double LatitudeOfPoint_2;
    /// <summary>X scale.</summary>
    public double XScale;
    /// <summary>Y scale.</summary>
    public double YScale;
    /// <summary>XY plane rotation.</summary>
    public double XYPlaneRotation;
  }

  /// <summary>
  ///   One id/value pair of DRAROVEL_CSProjParametersInternal.
  /// </summary>
  internal struct DRAROVEL_CSProjParametersInternalElement
  {
    /// <summary>Parameter id (one of CsName.Param*).</summary>
    public byte   Id;
    /// <summary>Parameter value.</summary>
    public double Value;
  }

  /// <summary>
  ///   Ids of the parameters kept by DRAROVEL_CSProjParametersInternal; each parameter has its
  ///   own id.
  /// </summary>
  internal enum CsName : byte
  {
    ParamCentralMeridian = 1,
    ParamLatitudeOfOrigin,
    ParamFalseEasting,
    ParamFalseNorthing,
    ParamStandardParallel1,
    ParamStandardParallel2,
    ParamPseudoStandardParallel1,
    ParamZone,
    ParamScaleFactor,
    ParamLongitudeOfCenter,
    ParamLatitudeOfCenter,
    ParamAzimuth,
    ParamLongitudeOfPoint1,
    ParamLatitudeOfPoint1,
    ParamLongitudeOfPoint2,
    ParamLatitudeOfPoint2,
    ParamXScale,
    ParamYScale,
    ParamXYPlaneRotation
  }
}
