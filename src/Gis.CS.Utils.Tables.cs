namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   Fills _cs with the linear units that the registration tables name: 9001, 9003 and the
    ///   other units of the projected systems (Gis.CS.Utils.Projected.cs), 9035, 9036 and 9096
    ///   (the components of the compound units 904201 and 904202). Factors are the EPSG sizes in
    ///   metres. The names of units are hidden texts in this build (see InitAngularUnits), so
    ///   these entries carry none.
    /// </summary>
    private static void InitLinearUnits( DRAROVEL_CSUnitsList _cs )
    {
      _cs.Add( 9001, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 1 ) ;
      _cs.Add( 9002, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 0.3048 ) ;
      _cs.Add( 9003, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 1200.0 / 3937.0 ) ;
      _cs.Add( 9005, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 0.3047972654 ) ;
      _cs.Add( 9037, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 0.9143917962 ) ;
      _cs.Add( 9040, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 0.914398414616029 ) ;
      _cs.Add( 9041, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 0.304799471538676 ) ;
      _cs.Add( 9042, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 20.1167651215526 ) ;
      _cs.Add( 9062, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 20.1167824943759 ) ;
      _cs.Add( 9084, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 0.914398530744441 ) ;
      _cs.Add( 9094, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 0.304799710181509 ) ;
      _cs.Add( 9301, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 20.116756 ) ;
      _cs.Add( 9035, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 5280 * 1200.0 / 3937.0 ) ;
      _cs.Add( 9036, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 1000 ) ;
      _cs.Add( 9096, "", "", DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, 0.9144 ) ;
    }

    /// <summary>
    ///   Fills _cs with the prime meridians that the geographic tables name (8901..8913), with
    ///   their EPSG longitudes from Greenwich (degrees, kept in radians).
    /// </summary>
    private static void InitPrimeMeridians( DRAROVEL_CSPrimeMeridianList _cs )
    {
      _cs.Add( 8901, "Greenwich", 0 ) ;
      _cs.Add( 8902, "Lisbon"   , DEGREE1 *  -9.131906111111 ) ;
      _cs.Add( 8903, "Paris"    , DEGREE1 *   2.337229166667 ) ;
      _cs.Add( 8904, "Bogota"   , DEGREE1 * -74.080916666667 ) ;
      _cs.Add( 8905, "Madrid"   , DEGREE1 *  -3.687375       ) ;
      _cs.Add( 8906, "Rome"     , DEGREE1 *  12.452333333333 ) ;
      _cs.Add( 8907, "Bern"     , DEGREE1 *   7.439583333333 ) ;
      _cs.Add( 8908, "Jakarta"  , DEGREE1 * 106.807719444444 ) ;
      _cs.Add( 8909, "Ferro"    , DEGREE1 * -17.666666666667 ) ;
      _cs.Add( 8910, "Brussels" , DEGREE1 *   4.367975       ) ;
      _cs.Add( 8911, "Stockholm", DEGREE1 *  18.058277777778 ) ;
      _cs.Add( 8912, "Athens"   , DEGREE1 *  23.7163375      ) ;
      _cs.Add( 8913, "Oslo"     , DEGREE1 *  10.722916666667 ) ;
    }
  }
}
