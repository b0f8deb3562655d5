/*
 * Turns several kinds of coordinate-system references into coordinate-system objects, keeps the
 * shared coordinate-system catalogs, and draws contour lines from raster layers. Projection
 * strings, AUTO codes, OGC URNs and URLs are each parsed into codes and parameters and then handed
 * to the catalog lists or the factory, which build the actual object. Each catalog (projections,
 * units, prime meridians, ellipsoids, transforms, datums, areas) lives in a static field that its
 * getter creates on the first call. The Init_* methods fill a catalog by running registration
 * routines in a fixed order. by_urn can fall back to by_auto, fnEPSG hands out automatic codes
 * from one shared counter, and GisGenerateContour feeds raster rows to a generator that calls
 * GISContourWriter once for each contour line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using System.Data;
using System.Data.OleDb;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK {
/// <summary>
///   Utility and global methods.
/// </summary>
public static partial class __Global
{
  /// <summary>
  ///   Busy screen file loading text.
  /// </summary>
  public static String GIS_RS_BUSY_DATA_LOAD ;

  /// <summary>
  /// This value is also one byte of the character-set table in CanonicalWKT, so changing it changes
  /// which characters that method keeps.
  /// </summary>
  internal const int ID_SDESQL_MIN_MEASURE = 168;

  /// <summary>
  ///   EPSG code: 9807.
  /// </summary>
  public const int CSPROJ_Transverse_Mercator = 9807;

  /// <summary>
  ///   EPSG code: 9823.
  /// </summary>
  public const int CSPROJ_Plate_Carree = 9823;

  /// <summary>
  ///   EPSG code: 810040.
  /// </summary>
  public const int CSPROJ_Mollweide = 810040;

  /// <summary>
  ///   EPSG code: 810058.
  /// </summary>
  public const int CSPROJ_Orthographic = 810058;

  /// <summary>
  /// Stays null until CSProjList runs; that call creates it, and every later call returns the same
  /// instance.
  /// </summary>
  internal static DRAROVEL_CSProjList cs_ProjList ;

  /// <summary>
  /// Shared counter for automatic codes: fnEPSG adds one before returning it, so the first
  /// automatic code is 7000001, the next 7000002, and so on. It is never reset.
  /// </summary>
  internal static int autoEPSG = GIS_EPSG_AUTO ;
  /// <summary>
  /// Each of these catalogs stays null until its getter creates it on the first call.
  /// </summary>
  internal static DRAROVEL_CSUnitsList cs_UnitsList ;
  internal static DRAROVEL_CSPrimeMeridianList cs_PrimeMeridianList ;
  internal static DRAROVEL_CSEllipsoidList cs_EllipsoidList ;
  internal static DRAROVEL_CSTransformList cs_TransformList ;
  internal static DRAROVEL_CSDatumList cs_DatumList ;
  internal static DRAROVEL_CSAreaList cs_AreaList ;
  /// <summary>
  ///   WKT names of the projection parameters.
  /// </summary>
  public const String GIS_CSPROJPARAM_CENTMERID   = "central_meridian" ;
  public const String GIS_CSPROJPARAM_LATORIGN    = "latitude_of_origin" ;
  public const String GIS_CSPROJPARAM_FALSEEST    = "false_easting" ;
  public const String GIS_CSPROJPARAM_FALSENRTH   = "false_northing" ;
  public const String GIS_CSPROJPARAM_STDPALLEL1  = "standard_parallel_1" ;
  public const String GIS_CSPROJPARAM_STDPALLEL2  = "standard_parallel_2" ;
  public const String GIS_CSPROJPARAM_PSTDPALLEL1 = "pseudo_standard_parallel_1" ;
  public const String GIS_CSPROJPARAM_ZONE        = "zone" ;
  public const String GIS_CSPROJPARAM_SCALEFACT   = "scale_factor" ;
  public const String GIS_CSPROJPARAM_LONGORIGN   = "longitude_of_center" ;
  public const String GIS_CSPROJPARAM_LATCENTER   = "latitude_of_center" ;
  public const String GIS_CSPROJPARAM_AZIMUTH     = "azimuth" ;
  public const String GIS_CSPROJPARAM_LONGPNT1    = "longitude_of_point_1" ;
  public const String GIS_CSPROJPARAM_LATPNT1     = "latitude_of_point_1" ;
  public const String GIS_CSPROJPARAM_LONGPNT2    = "longitude_of_point_2" ;
  public const String GIS_CSPROJPARAM_LATPNT2     = "latitude_of_point_2" ;
  public const String GIS_CSPROJPARAM_XSCALE      = "x_scale" ;
  public const String GIS_CSPROJPARAM_YSCALE      = "y_scale" ;
  public const String GIS_CSPROJPARAM_XYROT       = "xy_plane_rotation" ;

  /// <summary>
  ///   Base value of automatically assigned EPSG codes.
  /// </summary>
  public const int GIS_EPSG_AUTO                             = 7000000;
  /// <summary>
  ///   EPSG code: 4326.
  /// </summary>
  public const int GIS_EPSG_WGS84                              = 4326;

  /// <summary>
  ///   On programmer side you can not create
  ///   coordinate system class directly. Please use
  ///   DRAROVEL_CSFactory class to create coordinate systems.
  /// </summary>
  /// <param name="_projection">MapInfo projection</param>
  /// <returns>
  ///   Coordinate system on success or null otherwise.
  /// </returns>
  public static DRAROVEL_CSCoordinateSystem GisMapinfoBuildCs
      (
       String _projection
      )
  {
    DRAROVEL_Tokenizer proj ;
    String type = null ;
    String fund_units = null ;
    String def_units = null ;
    String datum ;
    int i ;
    int arg ;
    double[] coef = null ;
    double[] par = null ;
    // Starts as the unknown coordinate system, so an empty token list returns that object rather
    // than null.
    DRAROVEL_CSCoordinateSystem result = CSUnknownCoordinateSystem() ;

    proj = new DRAROVEL_Tokenizer() ;
    try {
      // The string is uppercased and then split on space, tab, parentheses and commas, so keyword
      // comparisons below only need the uppercase spellings.
      proj.Execute( LorlaRel.RTL.__Global.UpperCase( _projection ),
                    new char[] { ' ', '\t', '(', ')', ',' }, true );
      if( proj.Result.Count == 0 ) {
        return result ;
      }

      // Defaults for when a branch does not override them: datum code 7030 and the coefficient
      // scan starting at token 6.
      datum = "7030" ;
      arg = 6 ;

      if ( proj.Result[0] == "LONG_LAT" ) {
        if( ( proj.Result.Count > 2 ) &&
            ( proj.Result[1] == "DATUM" ) &&
            ( proj.Result[2] == "DEGREE" ) ) {
          type     = proj.Result[3] ;
          fund_units = proj.Result[4] ;
          def_units = "" ;
          // The CHAINS and LINKS branches below only run when this test fails. Since CHAINS and
          // LINKS are neither DM nor GRAD, they are reached only when token 3 is PROJCS.
          if ( ( type != "PROJCS" ) &&
              ( fund_units !=  "DM" )   &&
              ( fund_units !=  "GRAD" )
             ) {
            if ( ( proj.Result.Count > 5 ) ) {
              def_units = proj.Result[5] ;
            }
          }
          else if ( fund_units == "CHAINS" ) {
            // CHAINS layout: datum at token 5, up to eight numeric parameters at tokens 6..13,
            // default units at 14, and coefficients from token 15.
            if ( ( proj.Result.Count > 14 ) ) {
              def_units = proj.Result[14] ;
            }
            arg = 15 ;
            datum = proj.Result[5] ;
            SetLength( ref par, 8);

            for( i = 6 ; i < 14 ; i++ ) {
              if( !is_float( i, proj ) ) {
                break ;
              }
              par[i-6] = Dbl( i, proj ) ;
            }
          }
          else if ( fund_units == "LINKS" ) {
            // LINKS layout: datum at token 5, up to three numeric parameters at tokens 6..8,
            // coefficients from token 10, and default units at token 19 when that many tokens
            // exist.
            if ( ( proj.Result.Count > 19 ) ) {
              def_units = proj.Result[19] ;
            }
            arg = 10 ;
            datum = proj.Result[5] ;
            SetLength( ref par, 8);

            for( i = 6 ; i < 9 ; i++ ) {
              if( !is_float( i, proj ) ) {
                break ;
              }
              par[i-6] = Dbl( i, proj ) ;
            }
          }
        }
        else if( proj.Result[1] == "DMS" ) {
          type     = "BONNE_SL" ;
          fund_units = "DMS" ;
          if( proj.Result[2] == "FEET" ) {
            def_units = proj.Result[3] ;
          }
          arg = 4 ;
        }
        else {
          // Any other LONG_LAT form keeps arg at 6 and uses the default datum code.
          type = "SOLO" ;
          fund_units = "DEGREE" ;
          datum      = "7030" ;
        }
      }
      else if( proj.Result.Count > 0 ) {
        // Layout: type, units, datum, then up to eight numbers from token 3. For "8 DEGREE 7030
        // -93 0 0.9996" the parameters become -93, 0, 0.9996, and the loop stops at the end of the
        // list. Coefficients are also read from token 3.
        if( ( proj.Result[1] == "RAD" )      ||
            ( proj.Result[1] == "DEGREE" )
          ) {
          type = proj.Result[0] ;
          fund_units = proj.Result[1] ;
          datum = proj.Result[2] ;
          arg = 3 ;
          SetLength( ref par, 8);

          for( i = 3 ; i < 11 ; i++ ) {
            if( !is_float( i, proj ) ) {
              break ;
            }
            par[i-3] = Dbl( i, proj ) ;
          }
        }
        else {
          // When the second token is neither RAD nor DEGREE, the datum code is fixed at 7043 and
          // token 2, if present, is taken as the default units.
          type = proj.Result[0] ;
          fund_units = proj.Result[1] ;
          datum    = "7043" ;
          arg = 3 ;
          if( proj.Result.Count > 2 ) {
            def_units = proj.Result[2] ;
          }
        }
      }
      // Reads up to six consecutive numeric tokens from arg into coef and stops at the first
      // non-numeric token or at the end of the list. Any exception here is swallowed, so the
      // coefficients read before it are kept.
      i = 0 ;
      SetLength( ref coef, 6);
      try {
        while( i < 6 ) {
          if( !is_float( arg, proj ) ) {
            break ;
          }
          coef[i] = Dbl( arg, proj ) ;
          i++ ;
          arg++ ;
        }
      } catch ( System.Exception ) {
      }
      // The type, units and datum tokens are converted with StrToInt and passed to the overload
      // that takes numeric codes; that overload builds the result.
      result = GisMapinfoBuildCs( StrToInt( type       ),
                                  StrToInt( fund_units ),
                                  StrToInt( datum      ),
                                  def_units            ,
                                  coef                 ,
                                  par
                                );
      return result ;
    } finally {
      // Runs on every path, including the early return for an empty token list, so the tokenizer
      // is always released.
      object obj = proj ;
      FreeObject( ref obj ) ;
    }
  }

  /// <summary>
  ///   True if token _idx of _tkn exists and is a number (dot as decimal separator).
  /// </summary>
  private static bool is_float( int _idx, DRAROVEL_Tokenizer _tkn )
  {
    double d ;

    // The bounds check comes first, so an index past the end gives false instead of throwing. This
    // is what lets the parameter and coefficient loops stop cleanly at the end of the token list.
    if( ( _idx < 0 ) || ( _idx >= _tkn.Result.Count ) ) {
      return false ;
    }
    return Double.TryParse( _tkn.Result[_idx],
                            System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture,
                            out d
                          ) ;
  }

  /// <summary>
  ///   Token _idx of _tkn as a number (dot as decimal separator).
  /// </summary>
  private static double Dbl( int _idx, DRAROVEL_Tokenizer _tkn )
  {
    // Does no bounds or format check; every caller here tests the same index with is_float first.
    return DotStrToFloat( _tkn.Result[_idx] ) ;
  }

  internal static DRAROVEL_CSAbstract _t( int _epsg, String _wkt )
  {
    // Short form for building a catalog entry from a code and its WKT text.
    return new DRAROVEL_CSAbstract( _epsg, _wkt ) ;
  }

  /// <summary>
  ///   Get the list of all supported projections in the system.
  /// </summary>
  /// <returns>
  ///   List of projections.
  /// </returns>
  public static DRAROVEL_CSProjList CSProjList(
                                           )
  {
    if( cs_ProjList == null ) {
      cs_ProjList = new DRAROVEL_CSProjList() ;
    }
    return cs_ProjList ;
  }

  internal static DRAROVEL_Complex GisComplex( double _r, double _i )
  {
    DRAROVEL_Complex result ;

    // Assigning fields to an uninitialised local only compiles for a struct, so the result is a
    // value copy built from the two parts.
    result.r = _r ;
    result.i = _i ;
    return result ;
  }

  /// <summary>
  ///   Converts WKT string into cannonical form.
  ///   In most cases it will just remove whitespace
  ///   characters, upercase string.
  /// </summary>
  /// <param name="_wkt">
  ///   String to be converted
  /// </param>
  /// <returns>
  ///   Clear string
  /// </returns>
  public static String CanonicalWKT(
                                    String _wkt
                                   )
  {
    int i ;
    StringBuilder p;

    // Each character that is in the set is appended unchanged; no case conversion happens here. A
    // run of characters outside the set becomes a single underscore, and a run at the very start
    // produces nothing, because the buffer is still empty. Example: kept, three excluded, kept
    // gives kept_kept.
    String result      = "" ;
    p = new StringBuilder(255) ;
    try {
      // The character set is rebuilt for every character, so the table bytes define membership on
      // every pass.
      for( i = StringFirst() ; i <= StringLast( _wkt ) ; i++ ) {
        if( CharInSet(_wkt[i], new Set<char>( new byte[]
          {0, 0, 0, 0, 0, ID_SDESQL_MIN_MEASURE, 255, 3, 254, 255, 255, 135,
          254, 255, 255, 7})) ) {
          p.Append( _wkt[i] );
          continue ;
        }
        if(
             ( p.Length > 0 ) &&
             ( p[p.Length - 1] != '_' )
            ) {
          p.Append( '_' ) ;
        }
      }
      if(
           ( p.Length > 0 ) &&
           ( p[p.Length - 1] ==  '_' )
          ) {
        // A trailing run of excluded characters leaves one underscore at the end; this drops it.
        p.Length = p.Length - 1 ;
      }
      result = p.ToString() ;
    } finally {
      // The builder is freed in finally, after its text has been copied into result.
      object obj = p ;
      FreeObject( ref obj ) ;
    }
    return result ;
  }

  /// <summary>
  ///   Get the list of all supported units in the system.
  /// </summary>
  /// <returns>
  ///   List of units.
  /// </returns>
  public static DRAROVEL_CSUnitsList CSUnitsList(
  )
  {
    if( cs_UnitsList == null ) {
      cs_UnitsList = new DRAROVEL_CSUnitsList() ;
    }
    return cs_UnitsList ;
  }

  /// <summary>
  ///   Get the list of all prime meridians.
  /// </summary>
  /// <returns>
  ///   List of prime meridians.
  /// </returns>
  public static DRAROVEL_CSPrimeMeridianList CSPrimeMeridianList(
  )
  {
    if( cs_PrimeMeridianList == null ) {
      cs_PrimeMeridianList = new DRAROVEL_CSPrimeMeridianList() ;
    }
    return cs_PrimeMeridianList ;
  }

  /// <summary>
  ///   Get the list of all ellipsoids.
  /// </summary>
  /// <returns>
  ///   List of ellipsoids.
  /// </returns>
  public static DRAROVEL_CSEllipsoidList CSEllipsoidList(
  )
  {
    if( cs_EllipsoidList == null ) {
      cs_EllipsoidList = new DRAROVEL_CSEllipsoidList() ;
    }
    return cs_EllipsoidList ;
  }

  /// <summary>
  ///   Get the list of all transformations.
  /// </summary>
  /// <returns>
  ///   List of transformations.
  /// </returns>
  public static DRAROVEL_CSTransformList CSTransformList(
  )
  {
    if( cs_TransformList == null ) {
      cs_TransformList = new DRAROVEL_CSTransformList() ;
    }
    return cs_TransformList ;
  }

  /// <summary>
  ///   Get the list of all datums.
  /// </summary>
  /// <returns>
  ///   List of datums.
  /// </returns>
  public static DRAROVEL_CSDatumList CSDatumList(
  )
  {
    if( cs_DatumList == null ) {
      cs_DatumList = new DRAROVEL_CSDatumList() ;
    }
    return cs_DatumList ;
  }

  /// <summary>
  ///   Get the list of all areas.
  /// </summary>
  /// <returns>
  ///   List of areas.
  /// </returns>
  public static DRAROVEL_CSAreaList CSAreaList(
  )
  {
    if( cs_AreaList == null ) {
      cs_AreaList = new DRAROVEL_CSAreaList() ;
    }
    return cs_AreaList ;
  }

  internal static int fnEPSG( int _epsg )
  {
    int result ;

    // Positive codes pass through and zero stays zero. Any negative code is replaced by the next
    // value of the shared counter, for example -1 becomes 7000001 on the first such call.
    if( _epsg > 0 ) {
      result =_epsg ;
    } else
    if( _epsg == 0 ) {
      result = _epsg ;
    } else {
      autoEPSG = autoEPSG + 1 ;
      result = autoEPSG ;
    }
    return result ;
  }

  /// <summary>
  /// Expects at least a 3 by 3 array and reads only its top-left 3 by 3 block; a smaller array
  /// throws when indexed.
  /// </summary>
  internal static double[,] invMatrix( double[,] _src )
  {
    double   det ;
    double[,] result  ;

    result = new double[3,3] ;

    // The determinant is expanded along the first column.
    det = _src[0,0] * ( _src[2,2] * _src[1,1] - _src[2,1] * _src[1,2] ) -
      _src[1,0] * ( _src[2,2] * _src[0,1] - _src[2,1] * _src[0,2] ) +
      _src[2,0] * ( _src[1,2] * _src[0,1] - _src[1,1] * _src[0,2] ) ;
    // A singular matrix returns the new array, which is all zeros, so callers get no exception and
    // must check for that case themselves.
    if( det == 0 ) {
      return result ;
    }

    // Each element is a cofactor of the transposed matrix divided by the determinant. Example:
    // diag(2,4,5) has det 2*(5*4)=40, giving [0,0]=20/40=0.5, [1,1]=10/40=0.25 and [2,2]=8/40=0.2.
    result[0,0] =   ( _src[2,2] * _src[1,1] - _src[2,1] * _src[1,2] ) / det ;
    result[0,1] = - ( _src[2,2] * _src[0,1] - _src[2,1] * _src[0,2] ) / det ;
    result[0,2] =   ( _src[1,2] * _src[0,1] - _src[1,1] * _src[0,2] ) / det ;
    result[1,0] = - ( _src[2,2] * _src[1,0] - _src[2,0] * _src[1,2] ) / det ;

    result[1,1] =   ( _src[2,2] * _src[0,0] - _src[2,0] * _src[0,2] ) / det ;
    result[1,2] = - ( _src[1,2] * _src[0,0] - _src[1,0] * _src[0,2] ) / det ;
    result[2,0] =   ( _src[2,1] * _src[1,0] - _src[2,0] * _src[1,1] ) / det ;
    result[2,1] = - ( _src[2,1] * _src[0,0] - _src[2,0] * _src[0,1] ) / det ;
    result[2,2] =   ( _src[1,1] * _src[0,0] - _src[1,0] * _src[0,1] ) / det ;

    return result ;
  }

  internal static int SortByEPSG(
    object           _p1 ,
    object           _p2
  )
  {
    int result ;
    // Ascending comparer by code. The arguments are cast with "as", so an argument that is not
    // DRAROVEL_CSAbstract becomes null and throws on the EPSG access.
    if( ( _p1 as DRAROVEL_CSAbstract ).EPSG > ( _p2 as DRAROVEL_CSAbstract ).EPSG ) {
      result = 1 ;
    } else
    if( ( _p1 as DRAROVEL_CSAbstract ).EPSG < ( _p2 as DRAROVEL_CSAbstract ).EPSG ) {
      result = -1 ;
    } else {
      result = 0 ;
    }
    return result ;
  }

  internal static int SortByWKT(
    object           _p1 ,
    object           _p2
  )
  {
    // Orders entries by their WKT text using CompareText; the same cast rule as SortByEPSG
    // applies.
    int result = CompareText( ( _p1 as DRAROVEL_CSAbstract ).WKT,
                                    ( _p2 as DRAROVEL_CSAbstract ).WKT ) ;

    return result ;
  }

  // The csm_Init_*ListImpN slots of the maker's build are not in these sources; their
  // registration tables are, as private members of this class (__Global pieces). Each
  // table holds one run of EPSG codes, and slot N is the N-th run in code order (areas: codes
  // 1024 + 100 * (N - 1) on; datums: 1024..6013, 6014.., 6165.., 6237.., 6306.., 6644..,
  // 6700.., 6762..). Base entries come before the aliases that name them. A run whose table is
  // not in these sources is marked so below; the linear units and prime meridians that
  // the tables name stand in Gis.CS.Utils.Tables.cs, the transformation tables (Imp1..Imp9,
  // under their slot names) in Gis.CS.Utils.Transforms.cs, and the runs written from the EPSG
  // dataset (marked so below) in Gis.CS.Utils.Runs.cs.

  internal static void Init_CSUnitsList( DRAROVEL_CSUnitsList _cs )
  {
    // Linear units are registered before angular units.
    InitLinearUnits( _cs ) ;
    InitAngularUnits( _cs ) ;
  }

  internal static void Init_CSUnitsListEx(
    DRAROVEL_CSUnitsList _cs
  )
  {
    // Areal units come first and the aliases last, after every other unit in this step.
    InitArealUnits( _cs ) ;
    addUnitsSafeCIRCLE( _cs ) ;
    AddUnitsAliases( _cs ) ;
  }

  internal static void Init_CSPrimeMeridianList(
    DRAROVEL_CSPrimeMeridianList _cs
  )
  {
    InitPrimeMeridians( _cs ) ;
  }

  internal static void Init_CSEllipsoidList(
    DRAROVEL_CSEllipsoidList _cs
  )
  {
    // Fills the base ellipsoid catalog; the Ex variant adds more ellipsoids and then aliases.
    _ellipsoids_ogp1( _cs ) ;
  }

  internal static void Init_CSEllipsoidListEx(
    DRAROVEL_CSEllipsoidList _cs
  )
  {
    _ellipsoids_esri( _cs ) ;
    AddEllipsoidAliases( _cs ) ;
  }

  internal static void Init_CSAreaList(
    DRAROVEL_CSAreaList _cs
  )
  {
    // Each call registers one run of area codes. The calls follow ascending start codes, and a new
    // run keeps that order.
    _areas_general( _cs ) ;               // 1024..
    InitAreas( _cs ) ;                    // 1124..
    addUnitsSafeAREA( _cs ) ;             // 1224..
    AddCsAreas( _cs ) ;                   // 1324..
    registerAreas( _cs ) ;                // 1424..
    fillAreas( _cs ) ;                    // 1524..
    AddAreas1599( _cs ) ;                 // 1599..
    _add_projectedcoordsys_list( _cs ) ;  // 1674..
    AddAreas1800( _cs ) ;                 // 1800..
    Add_IDs_CSS( _cs ) ;                  // 1900..
    _cs_russian( _cs ) ;                  // 2000..
    AddAreas2100( _cs ) ;                 // 2100..
    // 2200..2299 - not in these sources.
    AddAreas2300( _cs ) ;                 // 2300..
    AddAreas2400( _cs ) ;                 // 2400..
    AddAreaNames2500( _cs ) ;             // 2500.. (EPSG dataset)
    AddAreas2600( _cs ) ;                 // 2600..
    FillAreaList( _cs ) ;                 // 2701..
    AddAreaNames2800( _cs ) ;             // 2800..
    AddEpsgAreas2900( _cs ) ;             // 2900..
    AddAreas3000( _cs ) ;                 // 3000..
    AddAreas3100( _cs ) ;                 // 3100..
    Load_EPSG( _cs ) ;                    // 3200..
    AddAreas3300( _cs ) ;                 // 3300..
    AddAreas3400( _cs ) ;                 // 3400..
    AddAreas3500( _cs ) ;                 // 3500..
    AddAreaNames( _cs ) ;                 // 3600..
    AddCSAreaNames( _cs ) ;               // 3724..
    AddAreas3824( _cs ) ;                 // 3824..
    fill_GIS_CS_FEET( _cs ) ;             // 3924..
  }

  internal static void Init_CSAreaListEx( DRAROVEL_CSAreaList _cs )
  {
    _areas_esri( _cs ) ;
  }

  internal static void Init_CSDatumList( DRAROVEL_CSDatumList _cs )
  {
    // Datum runs are registered in ascending code order, following the same pattern as the areas.
    defineCS1( _cs ) ;                    // 1024..6013
    AddDatumGroup( _cs ) ;                // 6014..
    AddDatums6165( _cs ) ;                // 6165..
    AddDatums6237( _cs ) ;                // 6237..
    registerDatums( _cs ) ;               // 6306..
    fillDatums( _cs ) ;                   // 6644..
    AddDatums6700( _cs ) ;                // 6700..
    _add_datum3d_list( _cs ) ;            // 6762..
  }

  internal static void Init_CSDatumList3( DRAROVEL_CSDatumList _cs )
  {
    // Registers WKT alias names in the datum catalog.
    AddWktDatumAliases( _cs ) ;
  }

  internal static void Init_CSDatumListEx( DRAROVEL_CSDatumList _cs )
  {
    // Datums are added before the aliases that refer to them.
    defineCS2( _cs ) ;
    AddDatumAliases( _cs ) ;
  }

  internal static void Init_CSTranformList( DRAROVEL_CSTransformList _cs )
  {
    // The eight transformation tables run in slot order; Imp9 runs only from the Ex variant.
    __Global.csm_Init_CSTranformListImp1( _cs ) ;
    __Global.csm_Init_CSTranformListImp2( _cs ) ;
    __Global.csm_Init_CSTranformListImp3( _cs ) ;
    __Global.csm_Init_CSTranformListImp4( _cs ) ;
    __Global.csm_Init_CSTranformListImp5( _cs ) ;
    __Global.csm_Init_CSTranformListImp6( _cs ) ;
    __Global.csm_Init_CSTranformListImp7( _cs ) ;
    __Global.csm_Init_CSTranformListImp8( _cs ) ;
  }

  internal static void Init_CSTranformListEx(
    DRAROVEL_CSTransformList _cs
  )
  {
    // Adds the ninth transformation table.
    __Global.csm_Init_CSTranformListImp9( _cs ) ;
  }

  internal static void by_auto(
    String _auto, ref DRAROVEL_CSCoordinateSystem _cs ,
    ref String _authority
  )
  {
    DRAROVEL_Tokenizer scs ;
    String str ;
    int sp ;
    int dt ;
    double lon ;
    double lat ;
    int i ;
    DRAROVEL_CSProjParameters pa = new DRAROVEL_CSProjParameters() ;
    DRAROVEL_CSAbstract pj ;
    DRAROVEL_CSAbstract un ;
    DRAROVEL_CSAbstract gprefix ;

    // full: AUTO:PROJ,UNIT,LON0,LAT0
    //   or: AUTO:PROJ,LON0,LAT0
    // where:
    //   PROJ is a projection type:
    //        42001 – UTM auto;
    //        42002 – Transverse Mercator;
    //        42003 – Orthographic;
    //        42004 – Equirectangular;
    //        42005 – Mollweide (LAT0 may be omitted).
    //   UNIT is a unit code; if omitted, meters are used.
    //   LON0 is a Longitude of the CS Origin.
    //   LAT0 is a Latitude of the CS Origin.
    _cs = null ;
    _authority = "" ;
    lon = 0 ;
    lat = 0 ;
    sp = 0 ;
    dt = 0 ;
    // The five-character AUTO: prefix is dropped only when the string starts with it; otherwise
    // the whole string is split as it is.
    if( Pos( "AUTO:", _auto ) == StringFirst()  ) {
      str = Copy( _auto,  StringFirst() + 5, _auto.Length - 4 ) ;
    } else {
      str = _auto ;
    }
    scs = new DRAROVEL_Tokenizer() ;
    try {
      // Splits on commas only, so the fields must not contain commas.
      scs.ExecuteEx( str, ',' ) ;
      // Four fields: projection, unit, longitude, latitude. A Mollweide request with four fields
      // also lands here, and its latitude is later ignored.
      if( ( scs.Result.Count  ) == 4 ) {
        sp = StrToInt( scs.Result[0] ) ;
        dt = StrToInt( scs.Result[1] ) ;
        lon = DotStrToFloat( scs.Result[2] ) ;
        lat = DotStrToFloat( scs.Result[3] ) ;
      } else
      if( ( ( scs.Result.Count  ) == 3 ) &&
          ( StrToInt( scs.Result[0] ) == 42005 )
      ) {
        sp = StrToInt( scs.Result[0] ) ;
        dt = StrToInt( scs.Result[1] ) ;
        lon = DotStrToFloat( scs.Result[2] ) ;
        lat = 0 ;
      } else
      if( ( scs.Result.Count  ) == 3 ) {
        sp = StrToInt( scs.Result[0] ) ;
        dt = 9001 ;
        lon = DotStrToFloat( scs.Result[1] ) ;
        lat = DotStrToFloat( scs.Result[2] ) ;
      } else
      if( ( ( scs.Result.Count  ) == 2 ) &&
          ( StrToInt( scs.Result[0] ) == 42005 )
      ) {
        sp = StrToInt( scs.Result[0] ) ;
        dt = 9001 ;
        lon = DotStrToFloat( scs.Result[1] ) ;
        lat = 0 ;
      }
      switch( sp ) {
        case 42001 /* UTM */ : {
          pj = CSProjList().ByEPSG( CSPROJ_Transverse_Mercator ) ;
          pa = CSProjectedCoordinateSystemList().DefaultParams( pj.EPSG ) ;
          // Computes the UTM zone from the longitude. Example: lon 13.4 gives floor(193.4/6)+1 =
          // 33, so the central meridian is 33*6-183 = 15 degrees.
          i = Floor( ( lon + 180.0 ) / 6.0 ) + 1 ;
          pa.CentralMeridian      = DegToRad( i * 6 - 183 ) ;
          pa.LatitudeOfOrigin     = DegToRad( 0 ) ;
          pa.ScaleFactor          = 0.9996 ;
          pa.FalseEasting         = 500000 ;
          // A latitude of exactly 0 counts as north (false northing 0); only negative latitudes
          // get the 10,000,000 offset.
          if( lat >=  0.0 ) {
            pa.FalseNorthing      = 0 ;
          } else {
            pa.FalseNorthing      = 10000000 ;
          }
          break ;
        }
        case 42002 /* TMer */ : {
          pj = CSProjList().ByEPSG( CSPROJ_Transverse_Mercator ) ;
          pa = CSProjectedCoordinateSystemList().DefaultParams( pj.EPSG ) ;
          // Unlike the UTM case, the central meridian is the given longitude itself; the scale and
          // offsets are the same as for UTM.
          pa.CentralMeridian      = DegToRad( lon ) ;
          pa.LatitudeOfOrigin     = DegToRad( 0 ) ;
          pa.ScaleFactor          = 0.9996 ;
          pa.FalseEasting         = 500000 ;
          if( lat >=  0.0 ) {
            pa.FalseNorthing      = 0 ;
          } else {
            pa.FalseNorthing      = 10000000 ;
          }
          break ;
        }
        case 42003 /* Ortho */ : {
          pj = CSProjList().ByEPSG( CSPROJ_Orthographic ) ;
          pa = CSProjectedCoordinateSystemList().DefaultParams( pj.EPSG ) ;
          // Orthographic and equirectangular use both coordinates as the origin and have no false
          // offsets.
          pa.LatitudeOfOrigin     = DegToRad( lat ) ;
          pa.CentralMeridian      = DegToRad( lon ) ;
          pa.FalseEasting         = 0 ;
          pa.FalseNorthing        = 0 ;
          break ;
        }
        case 42004 /* Equi */ :   {
          pj = CSProjList().ByEPSG( CSPROJ_Plate_Carree ) ;
          pa = CSProjectedCoordinateSystemList().DefaultParams( pj.EPSG ) ;
          pa.LatitudeOfOrigin     = DegToRad( lat ) ;
          pa.CentralMeridian      = DegToRad( lon ) ;
          pa.FalseEasting         = 0 ;
          pa.FalseNorthing        = 0 ;
          break ;
        }
        case 42005 /* Mollw */ :   {
          pj = CSProjList().ByEPSG( CSPROJ_Mollweide ) ;
          pa = CSProjectedCoordinateSystemList().DefaultParams( pj.EPSG ) ;
          // Mollweide takes only the central meridian; the latitude read earlier is not used.
          pa.CentralMeridian      = DegToRad( lon ) ;
          pa.FalseEasting         = 0 ;
          pa.FalseNorthing        = 0 ;
          break ;
        }
        default: {
          // An unknown projection code leaves pa with the parameters it got at declaration.
          pj = CSUnknownCoordinateSystem() ;
          break ;
        }
      }
      // The geographic base is always WGS 84 (4326); only the unit comes from the input.
      un = CSUnitsList().ByEPSG( dt ) ;
      gprefix = CSGeographicCoordinateSystemList().ByEPSG( GIS_EPSG_WGS84 ) ;
      // A projected system is built only when the projection, the unit and the geographic base
      // were all found; otherwise _cs stays null.
      if( ( gprefix != null ) &&
      ( un     != null ) &&
      ( pj     != null ) ) {
        // The WKT has the form PROJCS["<projection WKT>",<WGS 84 WKT>]. The code -1 asks for an
        // automatic code, and the zone parameters travel separately in pa.
        _cs = CSProjectedCoordinateSystemList().Prepare(
          -1,
          Format(
            "PROJCS[" +
            "\"{0}\"," +
            "{1}" +
            "]",
            new Object[] {
              CSProjList().ByEPSG( pj.EPSG ).WKT,
              CSGeographicCoordinateSystemList().ByEPSG( gprefix.EPSG ).WKT
            }
         ),
          gprefix.EPSG,
          un.EPSG,
          pj.EPSG,
          pa
       ) ;
       // The authority becomes the whole original input, prefix included, but only when the built
       // system has a positive code.
       if( _cs.EPSG > 0 ) {
        _authority = _auto ;
       }
      }
    } finally {
      object obj = scs ;
      FreeObject( ref obj ) ;
    }
  }

  internal static void by_urn(
    String _urn, ref DRAROVEL_CSCoordinateSystem _cs ,
    ref String _authority
  )
  {
    // x:ogc:def:crs:<authority>:<version>:<code>
    // x:ogc:def:crs,cs:<authority>:<version>:<code>
    // x:ogc:def:crs:<authority>:<code>
    // x:ogc:def:crs,cs:<authority>:<code>
    // x:ogc:def:wkt:<wkt>
    // example
    // urn:ogc:def:crs:EPSG::27700
    // urn:ogc:def:crs,cs:EPSG::4326:6422
    int i;
    String type ;
    int success ;
    int code ;
    String wkt ;
    int e;

    // Only _cs is cleared here. When no prefix matches, _authority is left as the caller passed
    // it.
    _cs = null ;
    if( Pos( "urn:ogc:", _urn ) == StringFirst() ) {
      // The fixed offsets skip "urn:ogc:def:", "x:ogc:def:" and "http://www.opengis.net/def/",
      // so that i stands on the type segment; the URL's '/' separators are read as ':'. The
      // scanning loops below then locate the remaining ':'-separated fields.
      i = StringFirst() + 12;
    } else if( Pos( "x:ogc:", _urn ) == StringFirst() ) {
      i = StringFirst() + 10;
    } else if( Pos( "http://www.opengis.net/def/crs/", _urn ) == StringFirst() ) {
      _urn = _urn.Replace( '/', ':' ) ;
      i = StringFirst() + 27;
    } else {
      return ;
    }
    // e is the index of the last character; the scans below stop there even when no further colon
    // is found.
    e   = _urn.Length     - 1 + StringFirst();
    success = 0;
    // Reads the type segment. For "urn:ogc:def:crs:EPSG::27700" this gives type "crs", then the
    // colon is skipped so i stands on the E.
    while( i + success < e ) {
      if( _urn[i + success] == ':' ) {
        break ;
      }
      success++ ;
    }
    type = Copy( _urn, i, success ) ;
    if( _urn[i + success] == ':' ) {
      success++;
    }
    i = i + success;
    success = 0 ;
    // Skips the authority segment and its colon. If no colon follows, i does not move.
    while( i + success < e ) {
      if( _urn[i + success] == ':' ) {
        break ;
      }
      success++;
    }
    if( _urn[i + success] == ':' ) {
      success++;
      i = i + success;
    }
    if( Pos( "crs", type ) == StringFirst() ) {
      success = 0 ;
      // Skips the version segment, which may be empty. In the example, i first stands on the
      // second colon of "::", the loop stops at once, and the colon skip moves i onto the 2.
      while( i + success < e ) {
        if( _urn[i + success] ==  ':' ) {
          break ;
        }
        success++ ;
      }
      if( _urn[i + success] == ':' ) {
        success++;
        i = i + success;
      }
      // At most eight characters are taken as the code; the example yields 27700.
      code = StrToInt( Copy( _urn, i, 8 ) );
      _cs = DRAROVEL_CSFactory.ByEPSG( code );
      if ( _cs.EPSG > 0 ) {
        // The authority text is built from the parsed code: EPSG:<code> below the automatic range
        // and EPSG:AUTO:<code> inside it.
        if ( _cs.EPSG <  GIS_EPSG_AUTO ) {
          _authority = "EPSG:" + IntToStr( code );
        } else
        if ( _cs.EPSG >= GIS_EPSG_AUTO ) {
          _authority = "EPSG:AUTO:" + IntToStr( code );
        }
      }
    } else
    if( Pos( "wkt", type ) == StringFirst() ) {
      // The WKT is everything from i to the end of the string.
      wkt = Copy( _urn, i, _urn.Length - i + StringFirst() ) ;
      _cs = DRAROVEL_CSFactory.ByWKT( wkt ) ;
      if( ( _cs != null ) && ( _cs.EPSG > 0 ) ) {
        _authority = "CS::" + wkt ;
      }
      // The comparison with the unknown coordinate system is by reference, against the object that
      // CSUnknownCoordinateSystem returns.
      if( ( _cs == null ) || ( _cs == CSUnknownCoordinateSystem() ) ) {
        // WKT EPSG code - simple LocalCS format
        if( Pos( "EPSG:",  wkt ) == StringFirst() ) {
          // The text is rebuilt with the prefix EPSG:, then every colon after the first five
          // characters becomes a comma before the string goes to by_auto.
          i = i + 4;
          StringBuilder wk ;
          wk = new StringBuilder();
          try {
            wk.Append( "EPSG:" + Copy( _urn, i, _urn.Length - i + StringFirst() ) ) ;
            for( success = 5 ; success < wk.Length ; success++ ) {
              if( wk[success] == ':' ) {
                wk[success] = ',';
              }
            }
            by_auto( wk.ToString(), ref _cs, ref _authority ) ;
          } finally {
            object obj = wk ;
            FreeObject( ref obj ) ;
          }
        }
      }
    }
  }

  internal static void by_url(
    String _url, ref DRAROVEL_CSCoordinateSystem _cs, ref String _authority
  )
  {
    DRAROVEL_StringList list ;
    DRAROVEL_HttpResponse resp ;
    resp = new DRAROVEL_HttpResponse() ;
    // _cs is cleared and the stream is set to null before the fetch, so the finally block always
    // has a defined stream to free.
    _cs = null ;
    resp.Stream = null ;
    try {
      resp = HttpFetch( _url, null, null, true, 0, "", "", "" );
      // Only a 200 response is read. Any other status leaves _cs null and _authority unchanged.
      if( resp.Status == 200 ) {
        list = new DRAROVEL_StringList() ;
        try {
          list.LoadFromStream( resp.Stream ) ;
          // The whole body is joined into one text and parsed as WKT, which also sets the
          // authority.
          DRAROVEL_CSFactory.byWKTInternal( list.Text, ref _cs, ref _authority ) ;
        } finally {
          object obj = list ;
          FreeObject( ref obj ) ;
        }
      }
    } finally {
      // Frees the response stream whether or not the fetch or the parse succeeded.
      object obj = resp.Stream ;
      FreeObject( ref obj ) ;
    }
  }

  /// <summary>
  ///   Create transformation object based on the passed definition.
  /// </summary>
  /// <param name="_path">
  ///   Path to a file keeping the definition of transformation.
  /// </param>
  /// <returns>
  ///   Transformation object.
  /// </returns>
  public static DRAROVEL_Transform GisTransformFactory(
    String _path
  )
  {
    DRAROVEL_Ini ini ;
    DRAROVEL_Transform result ;
    ini = new DRAROVEL_Ini( null, _path ) ;
    try {
      // The transform type is read from the Type key of the Transform section; a missing key reads
      // as an empty string.
      ini.Section = "Transform" ;
      // Type
      if ( CompareText( ini.ReadString( "Type", "" ), "Polynomial" ) == 0 ) {
        result = new DRAROVEL_TransformPolynomial() ;
        result.LoadFromFile( _path );
      } else {
        result = null ;
      }
    } finally {
      object obj = ini ;
      // The ini reader is released before returning, including when LoadFromFile throws.
      FreeObject( ref obj ) ;
    }
    return result ;
  }

  /// <summary>
  ///   Create contour file from the raster data in
  ///   a synchronous  mode.
  /// </summary>
  /// <param name="_rasterLayer">
  ///   source raster layer
  /// </param>
  /// <param name="_contourInterval">
  ///   interval for the contour file. disregarded if _fixedLevelCount is greater than 0.
  /// </param>
  /// <param name="_contourBase">
  ///   base of contour file. disregarded if _fixedLevelCount is greater than 0.
  /// </param>
  /// <param name="_fixedLevelCount">
  ///   number of array fixedLevels or 0 if fixedLevels should not be used
  /// </param>
  /// <param name="_fixedLevels">
  ///   array of fixed levels.
  /// </param>
  /// <param name="_customNoData">
  ///   if true no data value is set to
  ///   _noDataValue otherwise no data value is taken from _rasterLayer
  /// </param>
  /// <param name="_noDataValue">
  ///   desired no data value if _customNoData is on
  /// </param>
  /// <param name="_vectorLayer">
  ///   destination layer
  /// </param>
  /// <param name="_elevationField">
  ///   field to store the contour value
  /// </param>
  /// <param name="_smooth">
  ///   if true use smoothing algorithm
  /// </param>
  /// <returns>
  ///   true if success, false otherwise
  /// </returns>
  public static bool GisGenerateContour(
    DRAROVEL_LayerPixel  _rasterLayer      ,
    double           _contourInterval  ,
    double           _contourBase      ,
    int              _fixedLevelCount  ,
    double[]         _fixedLevels      ,
    bool             _customNoData     ,
    double           _noDataValue      ,
    DRAROVEL_LayerVector _vectorLayer      ,
    String           _elevationField   ,
    bool             _smooth
  )
  {
    DRAROVEL_ContourWriterInfo info  ;
    info = new DRAROVEL_ContourWriterInfo() ;
    int band_width ;
    int band_height ;
    DRAROVEL_ContourGenerator generator ;
    int i ;
    bool success = false ;
    float[] line    = null ;
    bool cancel ;
    DRAROVEL_LayerPixel l = _rasterLayer ;

    // The busy display is shown only when the layer has a viewer, and it is released in the outer
    // finally.
    if(l.Viewer!=null) {
      l.Viewer.BusyPrepare(l  , Format(GIS_RS_BUSY_DATA_LOAD, new Object[] { l.Name })) ;
    }
    try {
      info.VLayer = _vectorLayer ;
      info.ElevField = _elevationField ;
      info.Smooth = _smooth ;

      // Six affine coefficients: X = g0 + g1*col + g2*row and Y = g3 + g4*col + g5*row, starting
      // from the top-left corner with a negative row step. Example: X 0..1000 over BitWidth 500
      // gives g1 = 2, and Y 0..800 over BitHeight 400 gives g3 = 800 and g5 = -2. Pixel (10,20)
      // then maps to (20,760).
      SetLength( ref info.GeoTransform, 6 );

      // TransformToWorld is not used
      info.GeoTransform[0] = l.ProjectedExtent.XMin ;
      info.GeoTransform[1] = ( l.ProjectedExtent.XMax - l.ProjectedExtent.XMin ) / l.BitWidth ;
      info.GeoTransform[2] = 0 ;
      info.GeoTransform[3] = l.ProjectedExtent.YMax ;
      info.GeoTransform[4] = 0 ;
      info.GeoTransform[5] = -( l.ProjectedExtent.YMax - l.ProjectedExtent.YMin ) / l.BitHeight ;

      band_width = l.CellWidth ;
      band_height = l.CellHeight ;

      generator = new DRAROVEL_ContourGenerator( band_width,
                                             band_height,
                                             GISContourWriter,
                                             info
                                           ) ;
      try {
        // Fixed levels take priority whenever the count is positive; the interval and base are
        // then not used.
        if( _fixedLevelCount > 0 ) {
          generator.SetFixedLevels( _fixedLevelCount, _fixedLevels );
        } else {
          generator.SetContourLevels( _contourInterval, _contourBase ) ;
        }

        if(_customNoData) {
          generator.SetNoData( _noDataValue ) ;
        } else {
          generator.SetNoData( l.NoDataValue ) ;
        }

        success = false ;
        cancel  = false ;
        // One row buffer of the band width is reused for every row.
        SetLength( ref line, band_width );

        i = 0 ;

        l.SetCurrentFileScale( 1, 1 );
        // Rows are read top to bottom and fed to the generator one at a time. The loop stops early
        // when FeedLine returns false or the user cancels.
        while( ( i < band_height ) && ( ! cancel ) ) {
          l.ReadGridLine( ref line, i, 0, band_width ) ;
          success = generator.FeedLine( line ) ;
          // Progress is reported, and cancel checked, only on rows 1, 101, 201 and so on, so a
          // cancel takes effect at the next such row.
          if( ( l.Viewer != null ) && ( ( i % 100 ) == 1 ) ) {
            l.Viewer.BusyShake(l, i, l.BitHeight, ref cancel  ) ;
          }
          if( ( !success ) ||
              ( cancel   )
            ) {
            break ;
          }
          i++ ;
        }
      } finally {
        // The generator is freed in the inner finally, before the busy display is released.
        object obj = generator ;
        FreeObject( ref obj ) ;
      }
    } finally {
      if(l.Viewer!=null) {
        l.Viewer.BusyRelease(l  );
      }
    }
    line = null ;
    // Returns the result of the last FeedLine call. With zero rows it stays false.
    return success;
  }

  internal static bool GISContourWriter(
    double              _level  ,
    int                 _points ,
    float[]             _adfX   ,
    float[]             _adfY   ,
    DRAROVEL_ContourWriterInfo _info
  )
  {
    DRAROVEL_Shape shape ;
    int i ;
    DRAROVEL_Point3D p = new DRAROVEL_Point3D() ;

    // Each contour line the generator passes in becomes one new arc shape with Z values in the
    // destination layer.
    shape = ( _info.VLayer as DRAROVEL_LayerVector ).CreateShape(
                      DRAROVEL_ShapeType.gisShapeTypeArc
                    , DRAROVEL_DimensionType.gisDimensionTypeZ
                    );
    shape.Reset();
    // The extent is locked while the points are added and unlocked once all are in.
    shape.Lock( DRAROVEL_Lock.gisLockExtent );
    shape.AddPart();

    i = 0 ;
    // Maps each grid vertex to world coordinates through the same six coefficients that
    // GisGenerateContour filled. Z is the contour level and M is always 0.
    while( i <= _points - 1 ) {
      p.X = _info.GeoTransform[0] + _info.GeoTransform[1] * _adfX[i] + _info.GeoTransform[2] * _adfY[i] ;
      p.Y = _info.GeoTransform[3] + _info.GeoTransform[4] * _adfX[i] + _info.GeoTransform[5] * _adfY[i] ;
      p.Z = _level;
      p.M = 0;

      shape.AddPoint3D( p );
      i++ ;
    }
    shape.Unlock() ;
    if( _info.Smooth ) {
      // Smoothing runs after the shape is unlocked, with a fixed argument of 5.
      shape.Smooth( 5, false ) ;
    }
    // The level is written to a field only when a field name was given.
    if( !IsStringEmpty(_info.ElevField)) {
      shape.SetField(_info.ElevField, _level);
    }
    return false ;
  }
}

}
