namespace LorlaRel.NDK
{
  #region DRAROVEL_CSMapinfoDatumsMap
  /// <summary>
  ///   Map of MapInfo datum numbers to EPSG datums: each entry holds the MapInfo number as
  ///   its code and the "EPSG:nnnn" datum it stands for as its text.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,
              CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  public class DRAROVEL_CSMapinfoDatumsMap : DRAROVEL_CSAbstractList
  {
    /// <inheritdoc/>
    public override void Init()
    {
      Clear() ;
      Add( __Global._t( 28 , "EPSG:6230" ) ) ; // European 1950
      Add( __Global._t( 62 , "EPSG:6267" ) ) ; // North American 1927
      Add( __Global._t( 74 , "EPSG:6269" ) ) ; // North American 1983
      Add( __Global._t( 79 , "EPSG:6277" ) ) ; // Ordnance Survey of Great Britain 1936
      Add( __Global._t( 104, "EPSG:6326" ) ) ; // World Geodetic System 1984
      Add( __Global._t( 115, "EPSG:6258" ) ) ; // European Terrestrial Reference System 1989
      Add( __Global._t( 116, "EPSG:6283" ) ) ; // Geocentric Datum of Australia 1994
    }
  }
  #endregion DRAROVEL_CSMapinfoDatumsMap

  #region DRAROVEL_CSMapinfoUnitsMap
  /// <summary>
  ///   Map of MapInfo unit numbers to EPSG units: each entry holds the MapInfo number as its
  ///   code and the "EPSG:nnnn" unit it stands for as its text.
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,
              CharSet = System.Runtime.InteropServices.CharSet.Auto)]
  public class DRAROVEL_CSMapinfoUnitsMap : DRAROVEL_CSAbstractList
  {
    /// <inheritdoc/>
    public override void Init()
    {
      Clear() ;
      Add( __Global._t( 0 , "EPSG:9093" ) ) ; // mi  - statute mile
      Add( __Global._t( 1 , "EPSG:9036" ) ) ; // km  - kilometre
      Add( __Global._t( 3 , "EPSG:9002" ) ) ; // ft  - foot
      Add( __Global._t( 4 , "EPSG:9096" ) ) ; // yd  - yard
      Add( __Global._t( 5 , "EPSG:1025" ) ) ; // mm  - millimetre
      Add( __Global._t( 6 , "EPSG:1033" ) ) ; // cm  - centimetre
      Add( __Global._t( 7 , "EPSG:9001" ) ) ; // m   - metre
      Add( __Global._t( 8 , "EPSG:9003" ) ) ; // survey ft - US survey foot
      Add( __Global._t( 9 , "EPSG:9030" ) ) ; // nmi - nautical mile
      Add( __Global._t( 30, "EPSG:9098" ) ) ; // li  - link
      Add( __Global._t( 31, "EPSG:9097" ) ) ; // ch  - chain
    }
  }
  #endregion DRAROVEL_CSMapinfoUnitsMap
}
