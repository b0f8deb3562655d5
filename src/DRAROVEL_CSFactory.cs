namespace LorlaRel.NDK
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Runtime.InteropServices;
  using System.Text;

  #region DRAROVEL_CSFactory

  /// <summary>
  ///   Factory of coordinate systems: the way to obtain a coordinate system by its EPSG code or
  ///   by its textual definition (WKT, "EPSG:nnnn", "AUTO:...", URN or URL).
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_CSFactory
  {
    #region private

    /// <summary>
    ///   One WKT element: KEYWORD[ value, value, ... ]; a value is a String (quoted text), a
    ///   Double (number) or a wktNode (nested element).
    /// </summary>
    private class wktNode
    {
      public String       Keyword ;
      public List<Object> Values = new List<Object>() ;

      /// <summary>First nested element of this keyword, or null.</summary>
      public wktNode Child( String _keyword )
      {
        foreach ( Object o in Values ) {
          wktNode n = o as wktNode ;
          if ( ( n != null ) &&
               String.Equals( n.Keyword, _keyword, StringComparison.OrdinalIgnoreCase )
             )
            return n ;
        }
        return null ;
      }

      /// <summary>All nested elements of this keyword.</summary>
      public List<wktNode> Children( String _keyword )
      {
        List<wktNode> res = new List<wktNode>() ;
        foreach ( Object o in Values ) {
          wktNode n = o as wktNode ;
          if ( ( n != null ) &&
               String.Equals( n.Keyword, _keyword, StringComparison.OrdinalIgnoreCase )
             )
            res.Add( n ) ;
        }
        return res ;
      }

      /// <summary>Value _idx as text ("" if missing).</summary>
      public String Text( int _idx )
      {
        if ( _idx >= Values.Count ) return "" ;
        if ( Values[ _idx ] is String ) return (String)Values[ _idx ] ;
        if ( Values[ _idx ] is Double )
          return ( (Double)Values[ _idx ] ).ToString( CultureInfo.InvariantCulture ) ;
        return "" ;
      }

      /// <summary>Value _idx as number (NaN if missing or not a number).</summary>
      public double Number( int _idx )
      {
        double d ;
        if ( _idx >= Values.Count ) return Double.NaN ;
        if ( Values[ _idx ] is Double ) return (Double)Values[ _idx ] ;
        if ( ( Values[ _idx ] is String ) &&
             Double.TryParse( (String)Values[ _idx ], NumberStyles.Float,
                              CultureInfo.InvariantCulture, out d
                            )
           )
          return d ;
        return Double.NaN ;
      }

      /// <summary>EPSG code of the AUTHORITY["EPSG","nnnn"] element, or -1.</summary>
      public int Epsg()
      {
        int code ;
        wktNode a = Child( "AUTHORITY" ) ;
        if ( ( a == null ) ||
             !String.Equals( a.Text( 0 ), "EPSG", StringComparison.OrdinalIgnoreCase )
           )
          return -1 ;
        if ( Int32.TryParse( a.Text( 1 ), NumberStyles.Integer,
                             CultureInfo.InvariantCulture, out code
                           ) && ( code > 0 )
           )
          return code ;
        return -1 ;
      }
    }

    /// <summary>
    ///   Reader of WKT text: elements with [] or () brackets, quoted texts ("" stands for one
    ///   quote), numbers and bare words (axis directions and the like, kept as text).
    /// </summary>
    private class wktReader
    {
      private readonly String FText ;
      private int             FPos ;

      public wktReader( String _text )
      {
        FText = _text ;
        FPos  = 0 ;
      }

      private void skipBlanks()
      {
        while ( ( FPos < FText.Length ) && Char.IsWhiteSpace( FText[ FPos ] ) )
          FPos++ ;
      }

      private String word()
      {
        int start = FPos ;
        while ( ( FPos < FText.Length ) &&
                ( Char.IsLetterOrDigit( FText[ FPos ] ) || ( FText[ FPos ] == '_' ) ||
                  ( FText[ FPos ] == '.' ) || ( FText[ FPos ] == '+' ) || ( FText[ FPos ] == '-' )
                )
              )
          FPos++ ;
        return FText.Substring( start, FPos - start ) ;
      }

      private String quoted()
      {
        StringBuilder sb = new StringBuilder() ;
        FPos++ ; // opening quote
        while ( FPos < FText.Length ) {
          if ( FText[ FPos ] == '"' ) {
            if ( ( FPos + 1 < FText.Length ) && ( FText[ FPos + 1 ] == '"' ) ) {
              sb.Append( '"' ) ;
              FPos += 2 ;
              continue ;
            }
            FPos++ ;
            return sb.ToString() ;
          }
          sb.Append( FText[ FPos ] ) ;
          FPos++ ;
        }
        throw new FormatException( "WKT: unterminated text" ) ;
      }

      /// <summary>Read one element KEYWORD[...] starting at the current position.</summary>
      public wktNode Element()
      {
        wktNode n = new wktNode() ;
        char    close ;

        skipBlanks() ;
        n.Keyword = word() ;
        if ( n.Keyword.Length == 0 )
          throw new FormatException( "WKT: keyword expected" ) ;
        skipBlanks() ;
        if ( FPos >= FText.Length ) return n ;
        if      ( FText[ FPos ] == '[' ) close = ']' ;
        else if ( FText[ FPos ] == '(' ) close = ')' ;
        else return n ;
        FPos++ ;

        while ( true ) {
          skipBlanks() ;
          if ( FPos >= FText.Length )
            throw new FormatException( "WKT: closing bracket expected" ) ;
          char c = FText[ FPos ] ;
          if ( c == close ) {
            FPos++ ;
            break ;
          }
          if ( c == ',' ) {
            FPos++ ;
            continue ;
          }
          if ( c == '"' ) {
            n.Values.Add( quoted() ) ;
            continue ;
          }
          int    save = FPos ;
          String w    = word() ;
          double d ;
          if ( w.Length == 0 )
            throw new FormatException( "WKT: unexpected character" ) ;
          if ( Double.TryParse( w, NumberStyles.Float, CultureInfo.InvariantCulture, out d ) ) {
            n.Values.Add( d ) ;
            continue ;
          }
          skipBlanks() ;
          if ( ( FPos < FText.Length ) && ( ( FText[ FPos ] == '[' ) || ( FText[ FPos ] == '(' ) ) ) {
            FPos = save ;
            n.Values.Add( Element() ) ;
          }
          else
            n.Values.Add( w ) ;
        }
        return n ;
      }
    }

    /// <summary>EPSG code of a name listed in an ESRI names map, or -1.</summary>
    private static int esriCode( T_esriNamesMap _map, String _name )
    {
      DRAROVEL_CSAbstract o ;

      if ( __Global.IsStringEmpty( _name ) ) return -1 ;
      o = _map.ByWKT( _name ) ;
      if ( ( o != null ) && ( o.EPSG > 0 ) ) return o.EPSG ;
      return -1 ;
    }

    /// <summary>
    ///   Geographic coordinate system of a GEOGCS element, found in the lists or added to them.
    /// </summary>
    private static DRAROVEL_CSGeographicCoordinateSystem buildGeocs( wktNode _node )
    {
      wktNode  ndatum, nsph, ntowgs, npm, nunit ;
      String   name ;
      int      epsg ;
      double   ufactor ;
      DRAROVEL_CSEllipsoid     ell ;
      DRAROVEL_CSDatum         dat ;
      DRAROVEL_CSPrimeMeridian pm ;
      DRAROVEL_CSUnits         un ;
      DRAROVEL_CSGeographicCoordinateSystem res ;

      name = _node.Text( 0 ) ;
      epsg = _node.Epsg() ;
      if ( epsg <= 0 ) epsg = esriCode( __Global.esriGeocsMapList(), name ) ;
      if ( epsg > 0 ) {
        res = __Global.CSGeographicCoordinateSystemList().ByEPSG( epsg ) ;
        if ( res != null ) return res ;
      }

      ndatum = _node.Child( "DATUM" ) ;
      npm    = _node.Child( "PRIMEM" ) ;
      nunit  = _node.Child( "UNIT" ) ;
      if ( ndatum == null ) return null ;
      nsph   = ndatum.Child( "SPHEROID" ) ;
      if ( nsph == null ) nsph = ndatum.Child( "ELLIPSOID" ) ;
      if ( nsph == null ) return null ;
      ntowgs = ndatum.Child( "TOWGS84" ) ;

      // angular unit, in radians; degrees when not given
      ufactor = ( nunit != null ) ? nunit.Number( 1 ) : Double.NaN ;
      if ( Double.IsNaN( ufactor ) || ( ufactor <= 0 ) ) ufactor = Math.PI / 180 ;

      ell = __Global.CSEllipsoidList().Prepare( nsph.Epsg(), nsph.Text( 0 ),
                                                nsph.Number( 1 ), nsph.Number( 2 )
                                              ) ;
      if ( ell == null ) return null ;

      {
        int    depsg = ndatum.Epsg() ;
        String dname = ndatum.Text( 0 ) ;
        if ( depsg <= 0 ) depsg = esriCode( __Global.esriDatumMapList(), dname ) ;

        double[] t = new double[ 7 ] ;
        bool     shift = false ;
        if ( ntowgs != null ) {
          for ( int i = 0 ; i < 7 ; i++ ) {
            t[ i ] = ntowgs.Number( i ) ;
            if ( Double.IsNaN( t[ i ] ) ) t[ i ] = 0 ;
            if ( t[ i ] != 0 ) shift = true ;
          }
        }

        if ( shift ) {
          // TOWGS84 holds dx, dy, dz (meters), rx, ry, rz (arc-seconds, position vector sense)
          // and the scale difference (ppm)
          double sec = Math.PI / 180 / 3600 ;
          int    method = ( ( t[ 3 ] == 0 ) && ( t[ 4 ] == 0 ) && ( t[ 5 ] == 0 ) && ( t[ 6 ] == 0 ) )
                          ? 9603 : 9606 ;
          dat = __Global.CSDatumList().PrepareEx( depsg, dname, ell.EPSG, method, 1262,
                                                  t[ 0 ], t[ 1 ], t[ 2 ],
                                                  t[ 3 ] * sec, t[ 4 ] * sec, t[ 5 ] * sec,
                                                  t[ 6 ] * 1e-6, 0, 0, 0
                                                ) ;
        }
        else
          dat = __Global.CSDatumList().Prepare( depsg, dname, ell.EPSG, -1 ) ;
      }
      if ( dat == null ) return null ;

      if ( npm != null )
        pm = __Global.CSPrimeMeridianList().Prepare( npm.Epsg(), npm.Text( 0 ),
                                                     ( Double.IsNaN( npm.Number( 1 ) ) ? 0 : npm.Number( 1 ) ) * ufactor
                                                   ) ;
      else
        pm = __Global.CSPrimeMeridianList().ByEPSG( 8901 ) ;
      if ( pm == null ) return null ;

      if ( nunit != null )
        un = __Global.CSUnitsList().Prepare( nunit.Epsg(), nunit.Text( 0 ), "",
                                             DRAROVEL_CSUnitsType.gisCSUnitsTypeAngular, ufactor
                                           ) ;
      else
        un = __Global.CSUnitsList().ByEPSG( 9102 ) ;
      if ( un == null ) return null ;

      return __Global.CSGeographicCoordinateSystemList().Prepare( epsg, name, dat.EPSG,
                                                                  pm.EPSG, un.EPSG
                                                                ) ;
    }

    /// <summary>
    ///   Set the parameter named _name (WKT name, case insensitive) of _prm. Angles are given
    ///   in geographic units (_ufactor radians each), longitudes relative to the prime meridian
    ///   _lon0, distances in projected units (_lfactor meters each).
    /// </summary>
    private static bool setParam( ref DRAROVEL_CSProjParameters _prm, String _name, double _val,
                                  double _ufactor, double _lon0, double _lfactor
                                )
    {
      String n = __Global.CanonicalWKT( _name ).ToLowerInvariant() ;

      if      ( n == __Global.GIS_CSPROJPARAM_CENTMERID   )
        _prm.CentralMeridian          = _val * _ufactor + _lon0 ;
      else if ( n == __Global.GIS_CSPROJPARAM_LATORIGN    )
        _prm.LatitudeOfOrigin         = _val * _ufactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_FALSEEST    )
        _prm.FalseEasting             = _val * _lfactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_FALSENRTH   )
        _prm.FalseNorthing            = _val * _lfactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_STDPALLEL1  )
        _prm.StandardParallel_1       = _val * _ufactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_STDPALLEL2  )
        _prm.StandardParallel_2       = _val * _ufactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_PSTDPALLEL1 )
        _prm.PseudoStandardParallel_1 = _val * _ufactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_ZONE        )
        _prm.Zone                     = (int)Math.Round( _val ) ;
      else if ( n == __Global.GIS_CSPROJPARAM_SCALEFACT   )
        _prm.ScaleFactor              = _val ;
      else if ( n == __Global.GIS_CSPROJPARAM_LONGORIGN   || n == "longitude_of_origin" )
        _prm.LongitudeOfCenter        = _val * _ufactor + _lon0 ;
      else if ( n == __Global.GIS_CSPROJPARAM_LATCENTER   )
        _prm.LatitudeOfCenter         = _val * _ufactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_AZIMUTH     )
        _prm.Azimuth                  = _val * _ufactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_LONGPNT1    )
        _prm.LongitudeOfPoint_1       = _val * _ufactor + _lon0 ;
      else if ( n == __Global.GIS_CSPROJPARAM_LATPNT1     )
        _prm.LatitudeOfPoint_1        = _val * _ufactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_LONGPNT2    )
        _prm.LongitudeOfPoint_2       = _val * _ufactor + _lon0 ;
      else if ( n == __Global.GIS_CSPROJPARAM_LATPNT2     )
        _prm.LatitudeOfPoint_2        = _val * _ufactor ;
      else if ( n == __Global.GIS_CSPROJPARAM_XSCALE      )
        _prm.XScale                   = _val ;
      else if ( n == __Global.GIS_CSPROJPARAM_YSCALE      )
        _prm.YScale                   = _val ;
      else if ( n == __Global.GIS_CSPROJPARAM_XYROT       || n == "rectified_grid_angle" )
        _prm.XYPlaneRotation          = _val * _ufactor ;
      else
        return false ;
      return true ;
    }

    /// <summary>
    ///   Projected coordinate system of a PROJCS element, found in the lists or added to them.
    /// </summary>
    private static DRAROVEL_CSProjectedCoordinateSystem buildProjcs( wktNode _node )
    {
      wktNode  ngeo, nproj, nunit ;
      String   name ;
      int      epsg ;
      double   lfactor ;
      DRAROVEL_CSGeographicCoordinateSystem geo ;
      DRAROVEL_CSProjAbstract   proj ;
      DRAROVEL_CSUnits          un ;
      DRAROVEL_CSProjParameters prm ;
      DRAROVEL_CSProjectedCoordinateSystem res ;

      name = _node.Text( 0 ) ;
      epsg = _node.Epsg() ;
      if ( epsg <= 0 ) epsg = esriCode( __Global.esriProjcsMapList(), name ) ;
      if ( epsg > 0 ) {
        res = __Global.CSProjectedCoordinateSystemList().ByEPSG( epsg ) ;
        if ( res != null ) return res ;
      }

      ngeo  = _node.Child( "GEOGCS" ) ;
      nproj = _node.Child( "PROJECTION" ) ;
      nunit = _node.Child( "UNIT" ) ;
      if ( ( ngeo == null ) || ( nproj == null ) ) return null ;

      geo = buildGeocs( ngeo ) ;
      if ( geo == null ) return null ;

      proj = null ;
      if ( nproj.Epsg() > 0 )
        proj = __Global.CSProjList().ByEPSG( nproj.Epsg() ) ;
      if ( proj == null )
        proj = __Global.CSProjList().ByWKT( nproj.Text( 0 ) ) ;
      if ( proj == null ) return null ;

      // linear unit, in meters; meters when not given
      lfactor = ( nunit != null ) ? nunit.Number( 1 ) : Double.NaN ;
      if ( Double.IsNaN( lfactor ) || ( lfactor <= 0 ) ) lfactor = 1 ;
      if ( nunit != null )
        un = __Global.CSUnitsList().Prepare( nunit.Epsg(), nunit.Text( 0 ), "",
                                             DRAROVEL_CSUnitsType.gisCSUnitsTypeLinear, lfactor
                                           ) ;
      else
        un = __Global.CSUnitsList().ByEPSG( 9001 ) ;
      if ( un == null ) return null ;

      prm = __Global.CSProjectedCoordinateSystemList().DefaultParams( proj.EPSG ) ;
      foreach ( wktNode p in _node.Children( "PARAMETER" ) ) {
        double v = p.Number( 1 ) ;
        if ( Double.IsNaN( v ) ) continue ;
        setParam( ref prm, p.Text( 0 ), v, geo.Units.Factor, geo.PrimeMeridian.Longitude, lfactor ) ;
      }

      return __Global.CSProjectedCoordinateSystemList().Prepare( epsg, name, geo.EPSG, un.EPSG,
                                                                 proj.EPSG, prm
                                                               ) ;
    }

    /// <summary>
    ///   Coordinate system of a WKT text (GEOGCS or PROJCS); null if the text cannot be
    ///   understood.
    /// </summary>
    private static DRAROVEL_CSCoordinateSystem byWKTText( String _wkt )
    {
      wktNode n ;

      try {
        n = new wktReader( _wkt ).Element() ;
      }
      catch ( FormatException ) {
        return null ;
      }

      if ( String.Equals( n.Keyword, "PROJCS", StringComparison.OrdinalIgnoreCase ) )
        return buildProjcs( n ) ;
      if ( String.Equals( n.Keyword, "GEOGCS", StringComparison.OrdinalIgnoreCase ) )
        return buildGeocs( n ) ;
      return null ;
    }

    #endregion private

    #region public

    /// <summary>
    ///   Get coordinate system by its EPSG code.
    /// </summary>
    /// <param name="_epsg">
    ///   EPSG code of a geographic or projected coordinate system
    /// </param>
    /// <returns>
    ///   coordinate system; the unknown coordinate system if the code is 0 or is not known
    /// </returns>
    public static DRAROVEL_CSCoordinateSystem ByEPSG( int _epsg )
    {
      DRAROVEL_CSCoordinateSystem res ;

      res = null ;
      if ( _epsg > 0 ) {
        res = __Global.CSGeographicCoordinateSystemList().ByEPSG( _epsg ) ;
        if ( res == null )
          res = __Global.CSProjectedCoordinateSystemList().ByEPSG( _epsg ) ;
      }
      if ( res == null )
        res = __Global.CSUnknownCoordinateSystem() ;
      return res ;
    }

    /// <summary>
    ///   Get coordinate system by its textual definition: WKT (GEOGCS or PROJCS, OGC or ESRI
    ///   flavour), "EPSG:nnnn", a bare EPSG number, "AUTO:..." or an OGC URN/URL.
    /// </summary>
    /// <param name="_wkt">
    ///   definition
    /// </param>
    /// <returns>
    ///   coordinate system; the unknown coordinate system if the definition is not understood
    /// </returns>
    public static DRAROVEL_CSCoordinateSystem ByWKT( String _wkt )
    {
      DRAROVEL_CSCoordinateSystem res = null ;
      String authority = "" ;

      byWKTInternal( _wkt, ref res, ref authority ) ;
      if ( res == null )
        res = __Global.CSUnknownCoordinateSystem() ;
      return res ;
    }

    /// <summary>
    ///   Get coordinate system by its textual definition (see ByWKT).
    /// </summary>
    /// <param name="_wkt">
    ///   definition
    /// </param>
    /// <param name="_cs">
    ///   coordinate system found; null if the definition is not understood
    /// </param>
    /// <param name="_authority">
    ///   authority string of the result (e.g. "EPSG:4326"); empty if none
    /// </param>
    internal static void byWKTInternal( String _wkt, ref DRAROVEL_CSCoordinateSystem _cs,
                                        ref String _authority
                                      )
    {
      String s ;
      int    code ;

      _cs        = null ;
      _authority = "" ;
      if ( __Global.IsStringEmpty( _wkt ) ) return ;
      s = _wkt.Trim() ;

      if ( s.StartsWith( "EPSG:", StringComparison.OrdinalIgnoreCase ) ) {
        if ( Int32.TryParse( s.Substring( 5 ).Trim(), NumberStyles.Integer,
                             CultureInfo.InvariantCulture, out code )
           ) {
          _cs = ByEPSG( code ) ;
          if ( _cs.EPSG > 0 ) _authority = "EPSG:" + code.ToString( CultureInfo.InvariantCulture ) ;
        }
        return ;
      }
      if ( Int32.TryParse( s, NumberStyles.Integer, CultureInfo.InvariantCulture, out code ) ) {
        _cs = ByEPSG( code ) ;
        if ( _cs.EPSG > 0 ) _authority = "EPSG:" + code.ToString( CultureInfo.InvariantCulture ) ;
        return ;
      }
      if ( s.StartsWith( "AUTO:", StringComparison.OrdinalIgnoreCase ) ) {
        __Global.by_auto( s, ref _cs, ref _authority ) ;
        return ;
      }
      if ( s.StartsWith( "urn:ogc:", StringComparison.OrdinalIgnoreCase ) ||
           s.StartsWith( "x:ogc:", StringComparison.OrdinalIgnoreCase ) ||
           s.StartsWith( "http://www.opengis.net/def/crs/", StringComparison.OrdinalIgnoreCase )
         ) {
        __Global.by_urn( s, ref _cs, ref _authority ) ;
        return ;
      }
      if ( s.StartsWith( "http://", StringComparison.OrdinalIgnoreCase ) ||
           s.StartsWith( "https://", StringComparison.OrdinalIgnoreCase )
         ) {
        __Global.by_url( s, ref _cs, ref _authority ) ;
        return ;
      }

      _cs = byWKTText( s ) ;
      if ( ( _cs != null ) && ( _cs.EPSG > 0 ) && ( _cs.EPSG < __Global.GIS_EPSG_AUTO ) )
        _authority = "EPSG:" + _cs.EPSG.ToString( CultureInfo.InvariantCulture ) ;
    }

    #endregion public
  }

  #endregion DRAROVEL_CSFactory
}
