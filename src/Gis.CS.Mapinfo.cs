namespace LorlaRel.NDK {

using System;

// Coordinate system of a MapInfo CoordSys definition, given by its numbers (the core of
// __Global.GisMapinfoBuildCs(String), Gis.CS.Utils.cs).
public static partial class __Global {

  /// <summary>
  ///   MapInfo projection types: projection (EPSG method code of CSProjList) and the order of
  ///   the MapInfo parameters: L origin longitude, O origin latitude, 1 and 2 standard
  ///   parallels, A azimuth, K scale factor, E false easting, N false northing.
  /// </summary>
  private static readonly Object[,] mapinfoProjections = {
    {  2, 810012, "L1"     },   // Cylindrical Equal-Area
    {  3,   9802, "LO12EN" },   // Lambert Conformal Conic
    {  4,   9821, "LO"     },   // Lambert Azimuthal Equal-Area
    {  5, 810003, "LO"     },   // Azimuthal Equidistant
    {  6, 810024, "LO12EN" },   // Equidistant Conic
    {  7,   9815, "LOAKEN" },   // Hotine Oblique Mercator
    {  8,   9807, "LOKEN"  },   // Transverse Mercator
    {  9,   9822, "LO12EN" },   // Albers Equal-Area Conic
    { 10,   9805, "L"      },   // Mercator
    { 11, 810034, "L"      },   // Miller Cylindrical
    { 12, 810060, "L"      },   // Robinson
    { 13, 810040, "L"      },   // Mollweide
    { 14, 810021, "L"      },   // Eckert IV
    { 15, 810026, "L"      },   // Eckert VI
    { 16, 810025, "L"      },   // Sinusoidal
    { 17, 810088, "L"      },   // Gall
    { 18,   9811, "LOEN"   },   // New Zealand Map Grid
    { 19,   9803, "LO12EN" },   // Lambert Conformal Conic (Belgium 1972)
    { 20, 810054, "LOKEN"  },   // Stereographic
    { 21,   9807, "LOKEN"  },   // Transverse Mercator (Finnish KKJ)
    { 22,   9807, "LOKEN"  },   // Transverse Mercator (Swedish RT90)
    { 23,   9807, "LOKEN"  },   // Transverse Mercator (Danish S34 Jylland)
    { 24,   9807, "LOKEN"  },   // Transverse Mercator (Danish S34 Sjaelland)
    { 25,   9814, "LOEN"   },   // Swiss Oblique Mercator
    { 26,   9805, "L1"     },   // Regional Mercator
    { 27,   9818, "LOEN"   },   // Polyconic
    { 28, 810003, "LO"     },   // Azimuthal Equidistant (all origin latitudes)
    { 29,   9821, "LO"     },   // Lambert Azimuthal Equal-Area (all origin latitudes)
    { 30,   9806, "LOEN"   },   // Cassini-Soldner
    { 31,   9809, "LOKEN"  },   // Double Stereographic
    { 33,   1028, "L1EN"   },   // Equidistant Cylindrical
    { 34,   9807, "LOKEN"  },   // Extended Transverse Mercator
  } ;

  /// <summary>
  ///   MapInfo linear units: number, name (as written in a CoordSys clause), size in meters.
  /// </summary>
  private static readonly Object[,] mapinfoUnits = {
    {  0, "mi",        1609.344           },
    {  1, "km",        1000.0             },
    {  2, "in",        0.0254             },
    {  3, "ft",        0.3048             },
    {  4, "yd",        0.9144             },
    {  5, "mm",        0.001              },
    {  6, "cm",        0.01               },
    {  7, "m",         1.0                },
    {  8, "survey ft", 1200.0 / 3937.0    },
    {  9, "nmi",       1852.0             },
    { 30, "li",        0.201168           },
    { 31, "ch",        20.1168            },
    { 32, "rd",        5.0292             },
  } ;

  /// <summary>
  ///   EPSG code of the "EPSG:nnnn" text of an entry of the MapInfo maps; -1 when none.
  /// </summary>
  private static int mapinfoEpsg( DRAROVEL_CSAbstract _entry )
  {
    int res ;
    if ( ( _entry == null ) || ( _entry.WKT == null ) || !_entry.WKT.StartsWith( "EPSG:" ) )
      return -1 ;
    return Int32.TryParse( _entry.WKT.Substring( 5 ), out res ) ? res : -1 ;
  }

  /// <summary>
  ///   Linear units of MapInfo number _units, or of the MapInfo name _name when the number is
  ///   not known; meters when neither is.
  /// </summary>
  private static DRAROVEL_CSUnits mapinfoLinearUnits( int _units, String _name )
  {
    int i = -1 ;
    for ( int k = 0 ; k < mapinfoUnits.GetLength( 0 ) ; k++ )
      if ( (int)mapinfoUnits[ k, 0 ] == _units ) { i = k ; break ; }
    if ( ( i < 0 ) && !IsStringEmpty( _name ) )
      for ( int k = 0 ; k < mapinfoUnits.GetLength( 0 ) ; k++ )
        if ( LorlaRel.RTL.__Global.CompareText( (String)mapinfoUnits[ k, 1 ], _name.Trim( ' ', '"' ) ) == 0 ) { i = k ; break ; }
    if ( i < 0 )
      i = 7 ;

    int epsg = mapinfoEpsg( CSMapinfoUnitsMap().ByEPSG( (int)mapinfoUnits[ i, 0 ] ) ) ;
    DRAROVEL_CSUnits u = ( epsg > 0 ) ? CSUnitsList().ByEPSG( epsg ) : null ;
    if ( u == null )
      u = CSUnitsList().Prepare( epsg, (String)mapinfoUnits[ i, 1 ], (String)mapinfoUnits[ i, 1 ],
                                 DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear,
                                 (double)mapinfoUnits[ i, 2 ]
                               ) ;
    return u ;
  }

  /// <summary>
  ///   Datum of MapInfo number _datum (see CSMapinfoDatumsMap); a number of 1000 or more is an
  ///   EPSG code: of a datum, or of an ellipsoid on which a datum is made, shifted to WGS 84 by
  ///   _par (dx, dy, dz in meters, rx, ry, rz in arc-seconds, scale difference in ppm).
  /// </summary>
  private static DRAROVEL_CSDatum mapinfoDatum( int _datum, double[] _par )
  {
    int epsg = mapinfoEpsg( CSMapinfoDatumsMap().ByEPSG( _datum ) ) ;
    if ( epsg > 0 )
      return CSDatumList().ByEPSG( epsg ) ;
    if ( _datum < 1000 )
      return null ;

    DRAROVEL_CSDatum dat = CSDatumList().ByEPSG( _datum ) ;
    if ( dat != null )
      return dat ;
    DRAROVEL_CSEllipsoid ell = CSEllipsoidList().ByEPSG( _datum ) ;
    if ( ell == null )
      return null ;

    double[] t = new double[ 7 ] ;
    bool shift = false ;
    for ( int i = 0 ; ( _par != null ) && ( i < 7 ) && ( i < _par.Length ) ; i++ ) {
      t[ i ] = _par[ i ] ;
      shift = shift || ( t[ i ] != 0 ) ;
    }
    String name = "D_" + ell.WKT ;
    if ( !shift )
      return CSDatumList().Prepare( -1, name, ell.EPSG, -1 ) ;

    double sec = Math.PI / 180 / 3600 ;
    int method = ( ( t[ 3 ] == 0 ) && ( t[ 4 ] == 0 ) && ( t[ 5 ] == 0 ) && ( t[ 6 ] == 0 ) )
                 ? 9603 : 9606 ;
    return CSDatumList().PrepareEx( -1, name, ell.EPSG, method, 1262,
                                    t[ 0 ], t[ 1 ], t[ 2 ],
                                    t[ 3 ] * sec, t[ 4 ] * sec, t[ 5 ] * sec,
                                    t[ 6 ] * 1e-6, 0, 0, 0
                                  ) ;
  }

  /// <summary>
  ///   Coordinate system of a MapInfo CoordSys definition given by its numbers.
  /// </summary>
  /// <param name="_type">
  ///   MapInfo projection type (1 = Longitude/Latitude, 3 = Lambert Conformal Conic,
  ///   8 = Transverse Mercator ...); the thousands (MapInfo's affine and bounds flags) are
  ///   ignored
  /// </param>
  /// <param name="_units">
  ///   MapInfo number of the linear units of a projected system (7 = meters)
  /// </param>
  /// <param name="_datum">
  ///   MapInfo datum number (104 = WGS 84 ...), or an EPSG code of a datum or of an ellipsoid
  /// </param>
  /// <param name="_def_units">
  ///   MapInfo name of the linear units ("m", "ft" ...), used when _units is not a MapInfo
  ///   units number
  /// </param>
  /// <param name="_coef">
  ///   projection parameters in the MapInfo order of _type (angles in degrees, distances in
  ///   the linear units)
  /// </param>
  /// <param name="_par">
  ///   datum shift of a datum made on an ellipsoid: dx, dy, dz, rx, ry, rz, scale (ppm), and
  ///   the longitude of the prime meridian in degrees; null for none
  /// </param>
  /// <returns>
  ///   coordinate system; the unknown coordinate system when the definition cannot be
  ///   understood
  /// </returns>
  public static DRAROVEL_CSCoordinateSystem GisMapinfoBuildCs(
    int      _type      ,
    int      _units     ,
    int      _datum     ,
    String   _def_units ,
    double[] _coef      ,
    double[] _par
  )
  {
    double deg = Math.PI / 180 ;
    int type = _type % 1000 ;

    DRAROVEL_CSDatum dat = mapinfoDatum( _datum, _par ) ;
    if ( dat == null )
      return CSUnknownCoordinateSystem() ;

    double pmlon = ( ( _par != null ) && ( _par.Length > 7 ) ) ? _par[ 7 ] : 0 ;
    DRAROVEL_CSPrimeMeridian pm = ( pmlon == 0 ) ? CSPrimeMeridianList().ByEPSG( 8901 ) : null ;
    if ( pm == null )
      pm = CSPrimeMeridianList().Prepare( pmlon == 0 ? 8901 : -1,
                                          pmlon == 0 ? "Greenwich" : "PM_" + DotFloatToStr( pmlon ),
                                          pmlon * deg
                                        ) ;
    DRAROVEL_CSUnits angu = CSUnitsList().ByEPSG( 9122 ) ;
    if ( angu == null )
      angu = CSUnitsList().Prepare( 9122, "degree", "deg",
                                    DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, deg
                                  ) ;
    DRAROVEL_CSGeographicCoordinateSystem geo =
      CSGeographicCoordinateSystemList().Prepare( -1, "GCS_" + dat.WKT, dat.EPSG, pm.EPSG, angu.EPSG ) ;
    if ( geo == null )
      return CSUnknownCoordinateSystem() ;
    if ( type == 1 )
      return geo ;

    int row = -1 ;
    for ( int k = 0 ; k < mapinfoProjections.GetLength( 0 ) ; k++ )
      if ( (int)mapinfoProjections[ k, 0 ] == type ) { row = k ; break ; }
    if ( row < 0 )
      return CSUnknownCoordinateSystem() ;
    int code = (int)mapinfoProjections[ row, 1 ] ;
    String layout = (String)mapinfoProjections[ row, 2 ] ;
    DRAROVEL_CSProjAbstract proj = CSProjList().ByEPSG( code ) ;
    if ( proj == null )
      return CSUnknownCoordinateSystem() ;

    DRAROVEL_CSUnits un = mapinfoLinearUnits( _units, _def_units ) ;
    double lf = un.Factor ;

    DRAROVEL_CSProjParameters prm = CSProjectedCoordinateSystemList().DefaultParams( code ) ;
    for ( int i = 0 ; i < layout.Length ; i++ ) {
      double v = ( ( _coef != null ) && ( i < _coef.Length ) ) ? _coef[ i ] : 0 ;
      switch ( layout[ i ] ) {
        case 'L' : prm.CentralMeridian    = v * deg ;
                   prm.LongitudeOfCenter  = v * deg ; break ;
        case 'O' : prm.LatitudeOfOrigin   = v * deg ;
                   prm.LatitudeOfCenter   = v * deg ; break ;
        case '1' : prm.StandardParallel_1 = v * deg ; break ;
        case '2' : prm.StandardParallel_2 = v * deg ; break ;
        case 'A' : prm.Azimuth            = v * deg ;
                   prm.XYPlaneRotation    = v * deg ; break ;
        case 'K' : prm.ScaleFactor        = v       ; break ;
        case 'E' : prm.FalseEasting       = v * lf  ; break ;
        case 'N' : prm.FalseNorthing      = v * lf  ; break ;
      }
    }

    DRAROVEL_CSProjectedCoordinateSystem res =
      CSProjectedCoordinateSystemList().Prepare( -1, geo.WKT + "_" + proj.WKT, geo.EPSG, un.EPSG,
                                                 code, prm
                                               ) ;
    if ( res == null )
      return CSUnknownCoordinateSystem() ;
    return res ;
  }

  /// <summary>
  ///   MapInfo numbers of a coordinate system: the reverse of GisMapinfoBuildCs, so that
  ///   GisMapinfoBuildCs( _projId, _unitId, _datumId, "", _projParams, _datumParams ) gives
  ///   _cs back.
  /// </summary>
  /// <param name="_cs">coordinate system</param>
  /// <param name="_projId">
  ///   MapInfo projection type (1 = Longitude/Latitude); 0 when _cs cannot be expressed
  /// </param>
  /// <param name="_datumId">
  ///   MapInfo datum number (CSMapinfoDatumsMap), else the EPSG code of the datum, else (a
  ///   datum without EPSG code) the EPSG code of its ellipsoid
  /// </param>
  /// <param name="_unitId">
  ///   MapInfo linear units number (7 = meters); 13 (degrees) for a geographic system
  /// </param>
  /// <param name="_spheroidId">
  ///   MapInfo ellipsoid number: 0, the sources hold no MapInfo ellipsoid numbering
  /// </param>
  /// <param name="_projParams">
  ///   parameters in the MapInfo order of _projId (angles in degrees, distances in the
  ///   linear units); empty for a geographic system
  /// </param>
  /// <param name="_datumParams">
  ///   shift of the datum to WGS 84: dx, dy, dz (meters), rx, ry, rz (arc-seconds), scale
  ///   difference (ppm); zeros when it has none
  /// </param>
  public static void GisMapinfoParseCs(
    DRAROVEL_CSCoordinateSystem _cs          ,
    ref int                     _projId      ,
    ref int                     _datumId     ,
    ref int                     _unitId      ,
    ref int                     _spheroidId  ,
    ref double[]                _projParams  ,
    ref double[]                _datumParams
  )
  {
    double deg = Math.PI / 180 ;
    _projId      = 0 ;
    _datumId     = 0 ;
    _unitId      = 0 ;
    _spheroidId  = 0 ;
    _projParams  = new double[ 0 ] ;
    _datumParams = new double[ 7 ] ;

    DRAROVEL_CSProjectedCoordinateSystem pcs = _cs as DRAROVEL_CSProjectedCoordinateSystem ;
    DRAROVEL_CSGeographicCoordinateSystem geo =
      ( pcs != null ) ? pcs.Geocs : _cs as DRAROVEL_CSGeographicCoordinateSystem ;
    if ( geo == null )
      return ;

    // datum and its shift
    DRAROVEL_CSDatum dat = geo.Datum ;
    if ( dat != null ) {
      for ( int k = 0 ; k < CSMapinfoDatumsMap().Count() ; k++ ) {
        DRAROVEL_CSAbstract e = CSMapinfoDatumsMap()[ k ] ;
        if ( ( mapinfoEpsg( e ) == dat.EPSG ) && ( dat.EPSG > 0 ) ) { _datumId = e.EPSG ; break ; }
      }
      if ( _datumId == 0 )
        _datumId = ( dat.EPSG > 0 ) ? dat.EPSG : ( ( dat.Ellipsoid != null ) ? dat.Ellipsoid.EPSG : 0 ) ;
      DRAROVEL_CSTransformAbstract t = dat.Transform ;
      if ( t != null ) {
        double sec = Math.PI / 180 / 3600 ;
        _datumParams[ 0 ] = t.A ;
        _datumParams[ 1 ] = t.B ;
        _datumParams[ 2 ] = t.C ;
        _datumParams[ 3 ] = t.D / sec ;
        _datumParams[ 4 ] = t.E / sec ;
        _datumParams[ 5 ] = t.F / sec ;
        _datumParams[ 6 ] = t.G * 1e6 ;
      }
    }

    if ( pcs == null ) {
      _projId = 1 ;
      _unitId = 13 ;
      return ;
    }

    // projection type: the first MapInfo type of the projection (or of its master)
    int code = pcs.ProjectionEPSG ;
    DRAROVEL_CSProjAbstract pj = CSProjList().ByEPSG( code ) ;
    int master = ( pj != null ) ? pj.MasterEPSG : 0 ;
    int row = -1 ;
    for ( int k = 0 ; ( k < mapinfoProjections.GetLength( 0 ) ) && ( row < 0 ) ; k++ )
      if ( (int)mapinfoProjections[ k, 1 ] == code ) row = k ;
    for ( int k = 0 ; ( k < mapinfoProjections.GetLength( 0 ) ) && ( row < 0 ) && ( master > 0 ) ; k++ )
      if ( (int)mapinfoProjections[ k, 1 ] == master ) row = k ;
    if ( row < 0 ) {
      _datumId = 0 ;
      Array.Clear( _datumParams, 0, _datumParams.Length ) ;
      return ;
    }
    _projId = (int)mapinfoProjections[ row, 0 ] ;

    // linear units: the MapInfo unit of the same EPSG code, else of the same size
    double lf = ( pcs.Units != null ) ? pcs.Units.Factor : 1 ;
    int ui = -1 ;
    for ( int k = 0 ; ( k < mapinfoUnits.GetLength( 0 ) ) && ( ui < 0 ) ; k++ )
      if ( ( pcs.Units != null ) && ( pcs.Units.EPSG > 0 ) &&
           ( mapinfoEpsg( CSMapinfoUnitsMap().ByEPSG( (int)mapinfoUnits[ k, 0 ] ) ) == pcs.Units.EPSG ) )
        ui = k ;
    for ( int k = 0 ; ( k < mapinfoUnits.GetLength( 0 ) ) && ( ui < 0 ) ; k++ )
      if ( Math.Abs( (double)mapinfoUnits[ k, 2 ] - lf ) <= 1e-9 * lf )
        ui = k ;
    if ( ui < 0 )
      ui = 7 ;
    _unitId = (int)mapinfoUnits[ ui, 0 ] ;
    lf = (double)mapinfoUnits[ ui, 2 ] ;

    DRAROVEL_CSProjParameters prm = pcs.Projection.Parameters ;
    String layout = (String)mapinfoProjections[ row, 2 ] ;
    // the oblique Mercators keep their origin as the centre of the projection
    int rc = (int)mapinfoProjections[ row, 1 ] ;
    if ( ( rc == 9815 ) || ( rc == 9814 ) ) {
      prm.CentralMeridian  = prm.LongitudeOfCenter ;
      prm.LatitudeOfOrigin = prm.LatitudeOfCenter ;
    }
    _projParams = new double[ layout.Length ] ;
    for ( int i = 0 ; i < layout.Length ; i++ ) {
      double v = 0 ;
      switch ( layout[ i ] ) {
        case 'L' : v = prm.CentralMeridian    / deg ; break ;
        case 'O' : v = prm.LatitudeOfOrigin   / deg ; break ;
        case '1' : v = prm.StandardParallel_1 / deg ; break ;
        case '2' : v = prm.StandardParallel_2 / deg ; break ;
        case 'A' : v = prm.Azimuth            / deg ; break ;
        case 'K' : v = prm.ScaleFactor              ; break ;
        case 'E' : v = prm.FalseEasting       / lf  ; break ;
        case 'N' : v = prm.FalseNorthing      / lf  ; break ;
      }
      _projParams[ i ] = v ;
    }
  }
}

}
