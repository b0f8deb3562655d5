/*
 * Geocodes addresses against a vector layer of road arcs or points, and reverse-geocodes a point
 * into formatted address text. Parse splits raw text into a street name and house number, or into
 * two streets around '&', and queries RoadName and the four range fields directly. ParseEx and
 * Match go through the address matcher instead, and the fields it resolves become filters through
 * the mapping parsed from the formula text. Each search resets five parallel result lists that are
 * read back by index, and it can copy split arcs into LayerGeocoded. ParseEx and Match return
 * nothing while that field mapping is empty.
 */
namespace LorlaRel.NDK {
  using System ;
  using LorlaRel.RTL;

  //=============================================================================
  // DRAROVEL_Geocoding
  //=============================================================================

  /// <summary>
  ///   Track geocoding class.
  /// </summary>
  public partial class
    DRAROVEL_Geocoding : DRAROVEL_ObjectDisposable {

    #region Fields

    /// <summary>
    /// Merged formula text in INI form. FormulasString returns it, and it is pushed into
    /// FMatching.FormulasString after every load.
    /// </summary>
    private string               FFormulas ;
    private string               FRoadName ;
    /// <summary>
    /// Layer field names that hold the ends of the left-side house number range. findAddress reads
    /// them through the LFrom and LTo properties, both in the query text and for each arc.
    /// </summary>
    private string               FLFrom ;
    private string               FLTo ;
    /// <summary>
    /// Layer field names for the ends of the right-side range, used the same way through RFrom and
    /// RTo.
    /// </summary>
    private string               FRFrom ;
    private string               FRTo ;
    /// <summary>
    /// CityName, StreetName and HouseNumber are compared with T_GeoField names, not layer fields.
    /// They decide how each resolved field is turned into a query condition.
    /// </summary>
    private string               FCityName ;
    private string               FStreetName ;
    private string               FHouseNumber ;
    /// <summary>
    /// Key in the "fields" section whose value parseUniqueName splits into FUniqueFields, instead
    /// of becoming a field mapping.
    /// </summary>
    private string               FUniqueName ;
    /// <summary>
    /// Sideways distance used to place left and right results off the arc. A margin of 1.5 times
    /// this value is also kept from both arc ends when a result is positioned.
    /// </summary>
    private double               FOffset ;
    /// <summary>
    /// FUids, FUidsEx, FPoints, FQueries and FQueriesEx are parallel lists. Every add site appends
    /// one entry to each of the five and clearResults empties all five, so one index addresses one
    /// result across them.
    /// </summary>
    private DRAROVEL_ObjectList      FUids ;
    /// <summary>
    /// For crossings this holds the second arc's uid. Single-arc results store -1 when they have a
    /// side and -2 when they have none; point results store 0.
    /// </summary>
    private DRAROVEL_ObjectList      FUidsEx ;
    private DRAROVEL_ObjectList      FPoints ;
    private DRAROVEL_Strings         FQueries ;
    private DRAROVEL_Strings         FQueriesEx ;
    /// <summary>
    /// Attribute filter read from the "formatRev" section. ReverseGeocode applies it to its search
    /// and joins it by AND with any extra query.
    /// </summary>
    private string               FReverseRestrictQuery ;
    /// <summary>
    /// Optional callback. When it is set, point layers match the house number by calling it with
    /// the requested number and each shape's field value, instead of putting the number into the
    /// query.
    /// </summary>
    protected DRAROVEL_AddressEvent  FOnAddress ;
    /// <summary>
    /// Source layer that every query searches and that supplies field values.
    /// </summary>
    private DRAROVEL_LayerVector     FLayer ;
    /// <summary>
    /// Receives the split pieces and connector lines of matched arcs when a parse is asked to add
    /// them to the layer.
    /// </summary>
    private DRAROVEL_LayerVector     FLayerGeocoded ;
    private DRAROVEL_ShapeType       FShapeType ;
    private DRAROVEL_AddressMatching FMatching ;
    /// <summary>
    /// Keys of the arcs already copied into LayerGeocoded during the current parse. A repeated
    /// match of one arc with the same text or filter therefore adds its pieces only once.
    /// </summary>
    private DRAROVEL_StringList      FAddedShapes ;
    /// <summary>
    /// T_GeoField entries built by parseFields. Each maps a matcher field name to a left and a
    /// right layer field, plus optional second fields that serve as range ends.
    /// </summary>
    private DRAROVEL_ObjectList      FFields ;
    private DRAROVEL_Strings         FUniqueFields ;
    /// <summary>
    /// Template read by formatAddress. Loads fall back to "object.Name" when the "format" section
    /// lacks the key.
    /// </summary>
    private string               FFormat ;

    #endregion Fields

    #region Private function

    /// <summary>
    /// Lets a typed variable be passed to __Global.FreeObject, which takes an object by reference.
    /// The value it leaves is cast back, so the caller's variable reflects it.
    /// </summary>
    private static void freeObject<T>(
      ref T _obj
    ) where T : class {
      object obj = _obj ;
      __Global.FreeObject( ref obj ) ;
      _obj = (T)obj ;
    }

    /// <summary>
    /// The result accessors read the parallel lists by index. The index must refer to a result
    /// recorded since the last clearResults, and each element is cast to its wrapper type to unwrap
    /// the value.
    /// </summary>
    protected int getUid(
      int _idx
    ) {
      return ( FUids[_idx] as T_GeoInteger ).Value ;
    }

    protected int getUidEx(
      int _idx
    ) {
      return ( FUidsEx[_idx] as T_GeoInteger ).Value ;
    }

    protected DRAROVEL_Point getPoint(
      int _idx
    ) {
      return ( FPoints[_idx] as T_GeoPoint ).Value ;
    }

    protected string getQuery(
      int _idx
    ) {
      return FQueries[_idx] ;
    }

    protected string getQueryEx(
      int _idx
    ) {
      return FQueriesEx[_idx] ;
    }


    /// <summary>
    /// Replaces the formula set with INI text. An empty value or a null field list leaves
    /// everything unchanged. Any exception raised while parsing is replaced by EGIS_Exception with
    /// the file-read message and an empty file name, so callers see one error type.
    /// </summary>
    protected void setFormulas(
      string _value
    ) {
      if( __Global.IsStringEmpty( _value ) ){
        return ;
      }

      if( FFields == null ){
        return ;
      }

      try {
        // This clear matters because parseFields keeps the old mapping when the new text has no
        // "fields" entries. Without it, fields from an earlier load would survive.
        clearFields() ;

        var tif = new LorlaRel.RTL.TMemIniFile( "" ) ;
        var tsl = new DRAROVEL_StringList() ;

        try {
          tsl.Text = _value ;
          tif.SetStrings( tsl ) ;
          var tsl_ = new DRAROVEL_StringList() ;
          // The name=value lines of the "fields" section become the FFields mapping, and the
          // temporary list is released right after parsing.
          tif.ReadSectionValues( "fields", tsl_ ) ;
          parseFields( tsl_ ) ; freeObject( ref tsl_ ) ;

          // The INI object's text is written back, kept as FFormulas and handed to the matcher.
          tif.GetStrings( tsl ) ;
          FFormulas = tsl.Text ;
          FMatching.FormulasString = FFormulas ;

          tif.GetStrings( tsl ) ;
          FFormulas = tsl.Text ;
          // ReadString returns the given default when a key is absent: "object.Name" for the
          // format and an empty filter for ReverseRestrictQuery.
          FFormat = tif.ReadString( "format", "format", "object.Name" ) ;
          FReverseRestrictQuery = tif.ReadString( "formatRev", "ReverseRestrictQuery", "" ) ;
        }
        finally {
          freeObject( ref tsl ) ;
          freeObject( ref tif ) ;
        }
      }
      catch( Exception ) {
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), "", 0 ) ;
      }

      FMatching.FormulasString = FFormulas ;
    }

    /// <summary>
    /// Resetting all five lists together keeps their indexes aligned. FAddedShapes is not touched
    /// here, so callers that start a new parse clear it separately.
    /// </summary>
    private void clearResults(

    ) {
      FUids.Clear() ;
      FUidsEx.Clear() ;
      FPoints.Clear() ;
      FQueries.Clear() ;
      FQueriesEx.Clear() ;
    }

    private void clearFields(

    ) {
      FFields.Clear() ;
    }

    /// <summary>
    /// Turns "name=value" lines into FFields. A name ending in "%L" or "%R" sets only the left or
    /// right side; a name without a suffix sets both. A value "a,b" sets the primary field to a and
    /// the second field to b. Example: "Number%L=LFROM,LTO" gives entry Number Left=LFROM and
    /// Left2=LTO, and a later "Number%R=RFROM,RTO" fills Right and Right2 of that same entry.
    /// </summary>
    private void parseFields(
      DRAROVEL_Strings _list
    ) {
      // An empty list keeps the current mapping. Otherwise the mapping is rebuilt from scratch.
      if( _list.Count==0 ) return ;

      clearFields() ;

      int p = 0 ;
      for( int i=0; i<=_list.Count-1; ++i ) {
        string name = _list.get_Names(i) ;
        string val = _list.get_Values(name) ;
        // The unique-name key carries a '#'-separated list of field names rather than a mapping.
        if( name==FUniqueName ) { // unique name
          parseUniqueName( val, ref p ) ;
        }
        else {
          int cl = 0 ;
          int cr = 0 ;
          // p is the position of '%' in the name, and a value above StringFirst()-1 means it was
          // found. The base name is everything before it.
          p = LorlaRel.RTL.__Global.Pos( "%", name ) ;
          string cname ;
          if( p > __Global.StringFirst()-1 ) { // %
            cname = LorlaRel.RTL.__Global.Copy( name, __Global.StringFirst(), p-__Global.StringFirst() ) ;
            // The character right after '%' picks the side. Any other character leaves both flags
            // at 0, which sets both sides below.
            if( name[p+1] == 'L' ) cl = 1 ;
            else if( name[p+1] == 'R' ) cr = 1 ;
          }
          else {
            cname = name ;
          }

          string left = "" ;
          string right = "" ;
          // Only the first comma splits the value; everything after it, commas included, goes to
          // the second field.
          p = LorlaRel.RTL.__Global.Pos( ",", val ) ;
          if( p > __Global.StringFirst()-1 ) {
            left = LorlaRel.RTL.__Global.Copy( val, __Global.StringFirst(), p-__Global.StringFirst() ) ;
            right = LorlaRel.RTL.__Global.Copy( val, p+1, __Global.StringLast( val ) - p ) ;
          }

          int j ;
          T_GeoField gf = null ;
          // Linear search by base name. When the loop runs to the end, j equals FFields.Count and
          // a new entry is appended, so repeated names merge into one entry.
          for( j=0; j<=FFields.Count-1; ++j ) {
            gf = FFields[j] as T_GeoField ;
            if( (FFields[j] as T_GeoField).Name==cname ) {
              break ;
            }
          }

          if( j == FFields.Count ) {
            gf = new T_GeoField() ;
            FFields.Add( gf ) ;
            gf.Name = cname ;
          }

          // With no comma, the whole value becomes the primary field and the second field is
          // blanked.
          if( __Global.IsStringEmpty( left ) ) {
            if( cl==1 ) {
              gf.Left = val ;
              gf.Left2 = "" ;
            }
            else if( cr==1 ) {
              gf.Right = val ;
              gf.Right2 = "" ;
            }
            else {
              gf.Left = val ;
              gf.Left2 = "" ;
              gf.Right = val ;
              gf.Right2 = "" ;
            }
          }
          else {
            if( cl==1 ) {
              gf.Left = left ;
              gf.Left2 = right ;
            }
            else if( cr==1 ) {
              gf.Right = left ;
              gf.Right2 = right ;
            }
            else {
              gf.Left = left ;
              gf.Left2 = right ;
              gf.Right = left ;
              gf.Right2 = right ;
            }
          }
        }
      }
    }

    /// <summary>
    /// Picks the comparison template for a layer field. For a string-typed field both sides are
    /// lowercased, stripped of '-' and ' ' and compared with LIKE, so 'Main-St' and 'main st' both
    /// reduce to mainst. For other types, or for a field the layer does not have, equality is used
    /// and only the value is stripped.
    /// </summary>
    private string getCompareFormat(
      string _field
    ) {
      int i = FLayer.FindField( _field ) ;
      bool d = ( ( i >= 0 ) &&
                 ( FLayer.FieldInfo( i ).FieldType ==
                                                               DRAROVEL_FieldType.gisFieldTypeString )
               ) ;

      return 
        ( d ) ? "LOWER(REPLACE(REPLACE(%s,'-',''),' ',''))  LIKE  LOWER(REPLACE(REPLACE('%s','-',''),' ',''))"
              : "%s  =  REPLACE(REPLACE('%s','-',''),' ','')"
      ;
    }

    /// <summary>
    /// Reorders each name=value list so entries named in FFields come first, in FFields order;
    /// other entries follow in their old order. Example with fields City, Street, Number and list
    /// Number, Street, City: City moves to slot 0, then Street moves to slot 1, giving City,
    /// Street, Number. findAddressEx relies on this order.
    /// </summary>
    private void sortByFields(
      DRAROVEL_ObjectList _list
    ) {
      for( int i=0; i<=_list.Count-1; ++i ) {
        var c = _list[i] as DRAROVEL_Strings ;
        int n = 0 ;
        for( int j=0; j<=FFields.Count-1; ++j ) {
          string name = (FFields[j] as T_GeoField).Name ;
          int k = c.IndexOfName( name ) ;
          if( k >= 0 ) {
            if( k != n ) {
              string ts = c[k] ;
              c.Delete( k ) ;
              c.Insert( n, ts ) ;
            }
            ++n ;
            // Every entry has been placed, so the remaining fields need no lookup.
            if( n == c.Count ) {
              break ;
            }
          }
        }
      }
    }

    /// <summary>
    /// Trims leading and trailing spaces and joins the remaining words with " + ". Example: "  Main
    /// St " gives "Main + St". lPass is 0 before the first word, 1 inside a word and 2 after a
    /// space, so a run of spaces yields one separator. Only the plain space character separates
    /// words.
    /// </summary>
    private string joinWords(
      string _text
    ) {
      int i ;
      string result = "" ;
      int lPass = 0 ;

      for( i=__Global.StringFirst(); i<=__Global.StringLast(_text); ++i ) {
        switch( lPass ) {
          case  0 : {
            if( _text[i] != ' ' ) {
              result += new string( _text[i],1 ) ;
              lPass = 1 ;
            }
          }
          break ;
          case  1 :{
            if( _text[i] == ' ' ) {
              lPass = 2 ;
            }
            else {
              result += new string( _text[i],1 ) ;
            }
          }
          break ;
          case  2: {
            if( _text[i] != ' ' ) {
              result += " + "+new string( _text[i],1 ) ;
              lPass = 1 ;
            }
          }
          break ;
        }
      }

      return result ;
    }

    /// <summary>
    /// Splits a crossing such as "Main St &amp; Oak Ave" at '&amp;'. Text before the first '&amp;'
    /// goes to the first street and text after it to the second; any later '&amp;' characters are
    /// dropped. Each half has no-break spaces (code 160) turned into plain spaces, then goes
    /// through joinWords and splitAddress. The result is true only when the input contains '&amp;'.
    /// </summary>
    private bool splitCrossing(
      string     _addr,
      ref string _first,
      ref string _second
    ) {
      int i ;
      string s0 ;
      string s1 ;
      int j = 0 ;
      s0 = "" ;
      s1 = "" ;
      bool assemble = false ;
      for( i=__Global.StringFirst(); i<=__Global.StringLast(_addr); ++i ) {
        if( _addr[i]=='&' ) {
          assemble = true ;
        }
        else if( !assemble ) {
          s0 += new string( _addr[i],1 ) ;
        }
        else {
          s1 += new string( _addr[i],1 ) ;
        }
      }
      {
        var sb = new System.Text.StringBuilder(s0) ;
        try {
          for(i = 0; i < sb.Length; ++i) {
            if (sb[i] == 160) sb[i] = ' ';
          }
          s0 = sb.ToString();
        } finally {
          freeObject( ref sb ) ;
        }
      }
      {
        var sb = new System.Text.StringBuilder(s1) ;
        try {
          for(i = 0; i < sb.Length; ++i) {
            if (sb[i] == 160) sb[i] = ' ';
          }
          s1 = sb.ToString();
        } finally {
          freeObject( ref sb ) ;
        }
      }


      // j receives the house number from splitAddress and is never read; only the two names are
      // kept.
      splitAddress( joinWords(s0), ref _first, ref j ) ;
      splitAddress( joinWords(s1), ref _second, ref j ) ;

      return assemble ;
    }

    /// <summary>
    /// Splits "name number" into a street name and a house number. The number is the first run of
    /// digits that follows a space once the name has started. A leading number stays in the name,
    /// and scanning stops at the first non-digit after the number. Examples: "Main St 12" gives
    /// "Main + St" and 12; "Main 12a Hill" gives "Main" and 12; "12 Main St" gives "12 + Main + St"
    /// and no number.
    /// </summary>
    private bool splitAddress(
      string     _addr,
      ref string _name,
      ref int    _number
    ) {
      int i ;
      string s0 = "" ;
      string s1 = "" ;

      int lPass = 0 ;
      bool done = false ;
      for( i=__Global.StringFirst(); ( i<=__Global.StringLast(_addr) ) && !done; ++i ) {
        char ch = _addr[i] ;
        switch( lPass ) {
          // Pass 0 keeps leading digits as part of the name. The first non-digit, a space
          // included, moves the scan into the name.
          case 0 : {
            if( (ch>='0') && (ch<='9') ) {
              s0 += new string( ch,1 ) ;
            }
            else {
              s0 += new string( ch,1 ) ;
              lPass = 1 ;
            }
          }
          break ;
          case 1 : {
            if( ch == ' ' ) {
              s0 += new string( ch,1 ) ;
              lPass = 2 ;
            }
            else {
              s0 += new string( ch,1 ) ;
            }
          }
          break ;
          // In pass 2, non-digit characters still belong to the name, so a multi-word name is kept
          // whole until digits appear.
          case 2 : {
            if( (ch>='0') && (ch<='9') ) {
              s1 += new string( ch,1 ) ;
              lPass = 3 ;
            }
            else {
              s0 += new string( ch,1 ) ;
            }
          }
          break ;

          case 3 : {
            if( (ch>='0') && (ch<='9') ) {
              s1 += new string( ch,1 ) ;
            }
            else {
              done = true ;
            }
          }
          break ;
        }
      }

      _name = joinWords(s0) ;
      {
        var sb = new System.Text.StringBuilder(_name) ;
        try {
          for(i = 0; i < sb.Length; ++i) {
            if (sb[i] == 160) sb[i] = ' ';
          }
          _name = sb.ToString();
        } finally {
          freeObject( ref sb ) ;
        }
      }

      // Int32.MaxValue marks "no house number", and findAddress tests for it. A digit run that
      // StrToInt rejects, such as one too long for an int, is treated the same way.
      if( !__Global.IsStringEmpty( s1 ) ) {
        try {
          _number = LorlaRel.RTL.__Global.StrToInt( s1 ) ;
        }
        catch( Exception ) {
          _number = Int32.MaxValue ;
          s1 = "" ;
        }
      }
      else {
        _number = Int32.MaxValue ;
      }

      return true ;
    }

    /// <summary>
    /// Finds crossings of two named streets by shared end points. The end points of every arc with
    /// TagInternal 0 whose RoadName matches the first name go into a node list under the arc's uid.
    /// Each arc matching the second name then looks up its own two end points there, and every arc
    /// found is offered to addCrossing. A name starting with '%' is matched with LIKE on the rest
    /// of the text; otherwise equality is used.
    /// </summary>
    private int findCrossing(
      string _first,
      string _second,
      bool   _firstMatch
    ) {
      int result = 0 ;

      var ntl = new T_nodeList() ;

      try {
        string q ;

        // Copy with length 1024 takes the text after the leading '%', up to that length.
        if( LorlaRel.RTL.__Global.Pos( "%", _first ) == __Global.StringFirst() ) {
          q = LorlaRel.RTL.__Global.Format( "(%s LIKE '%s')", new object[]{ FRoadName,
                escapeValue( LorlaRel.RTL.__Global.Copy( _first, __Global.StringFirst()+1, 1024 ) ) } ) ;
        }
        else {
          q = LorlaRel.RTL.__Global.Format( "(%s  =  '%s')", new object[]{ FRoadName,
                escapeValue( _first ) } ) ;
        }

        foreach( DRAROVEL_Shape shp in FLayer.Loop( __Global.GisWholeWorld(), q ) ) {
          if( !( shp is DRAROVEL_ShapeArc ) ) continue ;
          var ln = shp as DRAROVEL_ShapeArc ;

          // Only arcs with TagInternal 0 contribute nodes. The pieces this class adds to
          // LayerGeocoded carry tags 1 and 2.
          if( ln.TagInternal != 0 ) continue ;

          DRAROVEL_Point ptg = ln.GetPoint( 0,0 ) ;
          // Both the first point of the first part and the last point of the last part are
          // registered, so a crossing is found at either end of the arc.
          ntl.Add( ptg, ln.Uid ) ;

          ptg = ln.GetPoint( ln.GetNumParts()-1, ln.GetPartSize( ln.GetNumParts()-1 )-1 ) ;
          ntl.Add( ptg, ln.Uid ) ;
        }

        // No arcs for the first street means no crossing. The finally block still frees the node
        // list.
        if( ntl.Count == 0 ) {
          return FQueries.Count ;
        }

        if( LorlaRel.RTL.__Global.Pos( "%", _second ) == __Global.StringFirst() ) {
          q = LorlaRel.RTL.__Global.Format( "(%s LIKE '%s')", new object[]{ FRoadName,
                escapeValue( LorlaRel.RTL.__Global.Copy( _second, __Global.StringFirst()+1, 1024 ) ) } ) ;
        }
        else {
          q = LorlaRel.RTL.__Global.Format( "(%s  =  '%s')", new object[]{ FRoadName,
                escapeValue( _second ) } ) ;
        }

        foreach( DRAROVEL_Shape shp in FLayer.Loop( __Global.GisWholeWorld(), q ) ) {
          if( shp is DRAROVEL_ShapeArc ) {
            var ln = shp as DRAROVEL_ShapeArc ;

            DRAROVEL_Point ptg = ln.GetPoint( 0,0 ) ;
            DRAROVEL_Strings ts = new DRAROVEL_StringList() ;
            // ts receives the uids registered at this point as strings, which are parsed back to
            // ints for addCrossing.
            ntl.Find( ptg, ref ts ) ;
            for( int i=0; i<=ts.Count-1; ++i ) {
              addCrossing( LorlaRel.RTL.__Global.StrToInt( ts[i] ), ln.Uid, ptg ) ;
              // The search stops at 256 results. With _firstMatch it ends right after the first
              // candidate pair is offered to addCrossing.
              if( FQueries.Count >= 256 ) { freeObject( ref ts ) ; return FQueries.Count ; }
              if( _firstMatch ) { freeObject( ref ts ) ; return FQueries.Count ; }
            }

            ptg = ln.GetPoint( ln.GetNumParts()-1, ln.GetPartSize( ln.GetNumParts()-1 )-1 ) ;
            ts.Clear() ;
            ntl.Find( ptg, ref ts ) ;
            for( int i=0; i<=ts.Count-1; ++i ) {
              addCrossing( LorlaRel.RTL.__Global.StrToInt( ts[i] ), ln.Uid, ptg ) ;
              if( FQueries.Count >= 256 ) { freeObject( ref ts ) ; return FQueries.Count ; }
              if( _firstMatch ) { freeObject( ref ts ) ; return FQueries.Count ; }
            }

            freeObject( ref ts ) ;
          }
        }
      }
      finally {
        freeObject( ref ntl ) ;
        // Setting the result in finally makes every exit, the early returns included, report the
        // current result count.
        result = FQueries.Count ;
      }

      return result ;
    }

    /// <summary>
    /// Forward geocoding for Parse. With a house number, it fetches arcs whose RoadName matches and
    /// whose left and right ranges both contain the number. Each arc is then tested per side for
    /// range and parity and recorded through addResult at an interpolated position. If no arc
    /// passes, the last arc seen is recorded with the side and position computed for it. Without a
    /// number, every matching arc of positive length is recorded at its midpoint with no side.
    /// </summary>
    private int findAddress(
      string _name,
      int    _number,
      bool   _firstMatch,
      bool   _addToLayer
    ) {
      int result = 0 ;

      // shp0, uid, dd and pp keep the last arc with its side and position for the fallback after
      // the loop. dd starts at -1, meaning no arc was seen yet. exc becomes true once addResult
      // records anything.
      DRAROVEL_Shape shp0 = null ;
      int uid = -1 ;
      double dd = -1 ;
      int    pp = 0 ;
      bool exc = false ;

      DRAROVEL_ShapeArc ln = null ;


      string q ;
      string w ;
      // Int32.MaxValue from splitAddress means the address had no number.
      if( _number != Int32.MaxValue ) {
        if( LorlaRel.RTL.__Global.Pos( "%", _name ) == __Global.StringFirst() ) {
          q = "(" + FRoadName + " LIKE '%s" ;
          w = escapeValue( LorlaRel.RTL.__Global.Copy( _name, __Global.StringFirst()+1, 1024 ) ) ;
        }
        else {
          q = "(" + FRoadName + "  =  '%s" ;
          w = escapeValue( _name ) ;
        }
        // The filter asks for the number between LFrom and LTo in either order, and also between
        // RFrom and RTo in either order. Example with 12: (LFrom <= 12 AND 12 <= LTo) OR (LTo <=
        // 12 AND 12 <= LFrom), and the same again for the right fields.
        q = q +
           "')  AND ( (("+LFrom+" <= %d) AND (%d <= "+LTo+
           ")) OR (("+LTo+" <= %d) AND (%d <= "+LFrom+")) )  AND "+
           "( (("+RFrom+" <= %d) AND (%d <= "+RTo+
           ")) OR (("+RTo+" <= %d) AND (%d <= "+RFrom+")) )"
        ;
        // There are nine arguments: the escaped name for %s and the number for each of the eight
        // %d slots.
        q = LorlaRel.RTL.__Global.Format( q, new object[]{ w, _number, _number, _number, _number,
                                                              _number, _number, _number, _number } ) ;

        foreach( DRAROVEL_Shape shp in FLayer.Loop( __Global.GisWholeWorld(), q ) ) {
          if( !( shp is DRAROVEL_ShapeArc ) ) continue ;
          ln = shp as DRAROVEL_ShapeArc ;

          // Arcs of zero length are skipped and never become the fallback.
          if( ln.Length() <= 0 ) continue ;

          int lf,lt,rf,rt ;
          try {
            // A range field that cannot be read as an integer counts as 0.
            lf = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString( ln.GetField( LFrom ) ) ) ;
          }
          catch( Exception ) {
            lf = 0 ;
          }
          try {
            lt = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString( ln.GetField( LTo ) ) ) ;
          }
          catch( Exception ) {
            lt = 0 ;
          }
          try {
            rf = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString( ln.GetField( RFrom ) ) ) ;
          }
          catch( Exception ) {
            rf = 0 ;
          }
          try {
            rt = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString( ln.GetField( RTo ) ) ) ;
          }
          catch( Exception ) {
            rt = 0 ;
          }

          shp0 = ln ;
          uid      = ln.Uid ;

          // b1 is true when the number lies in the left range in either direction. b2 is the
          // parity test, true only when lf, lt and the number are all even or all odd; for lf=1
          // and lt=9 it holds for 5 but not for 4.
          bool b1 = ( lf <= _number ) && ( _number <= lt) || ( lt <= _number ) && ( _number <= lf) ;
          bool b2 = ((lf & 1) - (_number & 1)) == ((_number & 1) - (lt & 1)) ;
          if( b1 && b2 ) {
            pp = -1 ;
            if( lt==lf ) {
              dd = 0.5 ;
            }
            else {
              // Relative position of the number within the range. Example: lf=1, lt=21 and number
              // 11 give (11-1)/(21-1) = 0.5. A one-number range gives 0.5.
              dd = 1.0 * (_number-lf) / (lt-lf) ;
            }

            addResult(
                shp0, ref ln, ref exc, ref result, dd, pp, _number, _addToLayer
            ) ;
            if( result >= 256 ) return result ;
            if( _firstMatch ) return result ;
          }

          // The same test for the right range, recorded with side 1 where the left side used -1.
          bool b3 = ( rf <= _number ) && ( _number <= rt) || ( rt <= _number ) && ( _number <= rf) ;
          b2 = ((rf & 1) - (_number & 1)) == ((_number & 1) - (rt & 1)) ;
          if( b3 && b2 ) {
            pp = 1 ;
            if( rt==rf ) {
              dd = 0.5 ;
            }
            else {
              dd = 1.0 * (_number-rf) / (rt-rf) ;
            }

            addResult(
                shp0, ref ln, ref exc, ref result, dd, pp, _number, _addToLayer
            ) ;
            if( _firstMatch ) return result ;
          }

          // Even when parity failed, side and position are worked out for this arc, so the
          // fallback after the loop can use them. The left range is used if it contains the
          // number, otherwise the right range.
          if( b1 ) {
            pp = -1 ;
            if( lt==lf ) {
              dd = 0.5 ;
            }
            else {
              dd = 1.0 * (_number-lf) / (lt-lf) ;
            }
          }
          else {
            pp = 1 ;
            if( rt==rf ) {
              dd = 0.5 ;
            }
            else {
              dd = 1.0 * (_number-rf) / (rt-rf) ;
            }
          }
        }

        // The fallback runs only when nothing was recorded and at least one arc of positive length
        // was seen. It reloads the last such arc by uid and records it with that arc's side and
        // position.
        if( !exc && dd >= 0 ) { // there is no interpolation so add line by uid
          shp0 = FLayer.GetShape( uid ) ;

          addResult(
              shp0, ref ln, ref exc, ref result, dd, pp, _number, _addToLayer
          ) ;
          if( result >= 256 ) return result ;
          if( _firstMatch ) return result ;
        }
      }

      // For an address without a number, every named arc becomes a result at its midpoint with no
      // side.
      if( _number == Int32.MaxValue ) {
        if( LorlaRel.RTL.__Global.Pos( "%", _name ) == __Global.StringFirst() ) {
          q = "(" + FRoadName + " LIKE '%s')" ;
          w = escapeValue( LorlaRel.RTL.__Global.Copy( _name, __Global.StringFirst()+1, 1024 ) ) ;
        }
        else {
          q = "(" + FRoadName + "  =  '%s')" ;
          w = escapeValue( _name ) ;
        }
        q = LorlaRel.RTL.__Global.Format( q, new object[]{ w } ) ;

        foreach( DRAROVEL_Shape shp in FLayer.Loop( __Global.GisWholeWorld(), q ) ) {
          if( !( shp is DRAROVEL_ShapeArc ) ) continue ;

          ln = shp as DRAROVEL_ShapeArc ;

          if( ln.Length() <= 0 ) continue ;

          shp0 = ln;
          dd = 0.5 ;
          pp = 0 ;

          addResult(
              shp0, ref ln, ref exc, ref result, dd, pp, _number, _addToLayer
          ) ;
          if( result >= 256 ) return result ;
          if( _firstMatch ) return result ;
        }
      }

      return result ;
    }


    /// <summary>
    /// Shorthand for point results: side 0 and no number.
    /// </summary>
    private string formatAddress(
      int _uid
    ) {
      return formatAddress( _uid, 0, 0 ) ;
    }

    /// <summary>
    /// Builds display text from FFormat. "&lt;name&gt;" inserts the layer value of the mapped field
    /// for the given side. "&lt;DX&gt;" on an arc inserts _number, or nothing when it is 0.
    /// "&lt;LINE&gt;" adds a comma unless the text is empty or already ends in one. "&lt;START&gt;"
    /// and "&lt;END&gt;" give the next inserted value a leading space. A backslash copies the next
    /// character, and any other character is copied as is. Example: "&lt;Street&gt; &lt;DX&gt;"
    /// with Street holding Main and number 12 gives "Main 12".
    /// </summary>
    private string formatAddress(
      int _uid,
      int _side,
      int _number
    ) {
      string result = "" ;

      int i = __Global.StringFirst() ;

      bool inside = false ;
      bool nodelim = false ;

      while( i <= __Global.StringLast( FFormat ) ) {
        switch( FFormat[i] ) {
          case '<' :
            i++ ;
            // Reads the command up to '>' or to the end of the format. i is left on the '>', which
            // the ++i at the loop end steps past.
            string cmd = "" ;
            while( i <= __Global.StringLast( FFormat ) ) {
              if( FFormat[i] != '>' ) {
                cmd += new string( FFormat[i], 1 ) ;
              }
              else {
                break ;
              }
              i++;
            }

            if( cmd == "LINE" ) {
              if( !__Global.IsStringEmpty( result ) && result[__Global.StringLast(result)] != ',' ) {
                result += "," ;
              }

              inside = false ;
              nodelim = false ;
            }
            else if( cmd == "START" ) {
              if( !__Global.IsStringEmpty( result ) ) {
                inside = true ;
              }
              else {
                inside = false ;
              }
              nodelim = false ;
            }
            else if( cmd == "END" ) {
              if( !__Global.IsStringEmpty( result ) ) {
                nodelim = true ;
              }
              else {
                nodelim = false ;
              }
            }
            else {
              string val ;
              // "DX" means the house number only for arcs; on other shapes it is looked up like
              // any other field name.
              if( (cmd == "DX") && (FLayer.GetShape( _uid ) is DRAROVEL_ShapeArc) ) {
                if( _number == 0 ) {
                  val = "" ;
                }
                else {
                  val = LorlaRel.RTL.__Global.IntToStr( _number ) ;
                }
              }
              else {
                // getFieldForSide turns the matcher field name into the layer field for the side:
                // left for -1, right otherwise.
                val = __Global.VarToString( FLayer.GetField( _uid, getFieldForSide( cmd, _uid, _side ) ) ) ;
              }

              // An empty value adds nothing, not even the pending leading space.
              if( !__Global.IsStringEmpty( val ) ) {
                if( inside ) {
                  result += " " ;
                }
                if( nodelim ) {
                  result += " " ;
                }
                result += val ;
              }
              // Any inserted value or literal character clears the START and END flags, so they
              // affect only what follows them directly.
              inside = false ;
              nodelim = false ;
            }
          break ;

          case '\\':
            i++ ;
            if( i <= __Global.StringLast( FFormat ) ) {
              if( inside ) {
                result +=  "____" ;
              }
              result += new string( FFormat[i], 1 ) ;
              nodelim = false ;
              inside = false ;
            }
          break ;

          default:
            if( inside ) {
              result +=  "--" ;
            }
            result += new string( FFormat[i], 1 ) ;
            nodelim = false ;
            inside = false ;
          break ;
        }

        ++i ;
      }

      return result ;
    }

    /// <summary>
    /// Splits at '&amp;' like splitCrossing but returns both halves untouched, for the matcher to
    /// parse. Later '&amp;' characters are dropped, and the result is true only when one was
    /// present.
    /// </summary>
    private bool splitAmpersand(
      string _addr,
      ref string _first,
      ref string _second
    ) {
      int i ;
      string s0, s1 ;
      bool assemble = false ;
      s0 = "" ;
      s1 = "" ;
      for( i=__Global.StringFirst(); i<=__Global.StringLast(_addr); ++i ) {
        if( _addr[i]=='&' ) {
          assemble = true ;
        }
        else if( !assemble ) {
          s0 += new string( _addr[i],1 ) ;
        }
        else {
          s1 += new string( _addr[i],1 ) ;
        }
      }

      _first = s0 ;
      _second = s1 ;

      return assemble ;
    }

    /// <summary>
    /// Keeps only the resolved alternatives that carry a non-empty StreetName value. The second
    /// list is filtered only if the first still has entries. An empty StreetName property clears
    /// both lists, so no crossing can then be matched.
    /// </summary>
    private void filterByStreet(
      ref DRAROVEL_ObjectList _list,
      ref DRAROVEL_ObjectList _list2
    ) {
      if( __Global.IsStringEmpty( FStreetName ) ) {
        _list.Clear() ;
        _list2.Clear() ;

        return ;
      }

      // The index advances only when nothing was deleted, because Delete moves the next entry into
      // slot i.
      for( int i=0; i<_list.Count ; ) {
        var tsl = _list[i] as DRAROVEL_Strings ;
        if( __Global.IsStringEmpty( tsl.get_Values( FStreetName ) ) ) {
          _list.Delete( i ) ;
        }
        else {
          ++i ;
        }
      }

      if( _list.Count > 0 ) {
        for( int i=0; i<_list2.Count ; ) {
          var tsl = _list2[i] as DRAROVEL_Strings ;
          if( __Global.IsStringEmpty( tsl.get_Values( FStreetName ) ) ) {
            _list2.Delete( i ) ;
          }
          else {
            ++i ;
          }
        }
      }
    }

    /// <summary>
    /// Finds crossings of two resolved addresses. For each alternative in the first list it builds
    /// a query on left fields (q) and one on right fields (g1), runs them, and registers the end
    /// points of matching arcs with TagInternal 0 in ntl. The second list gets the same pair of
    /// queries, and matchNodes checks each arc's end points against ntl, recording pairs through
    /// addCrossingEx. _exact receives the caller's _extendedScope flag.
    /// </summary>
    private int findCrossingEx(
      DRAROVEL_ObjectList _list,
      DRAROVEL_ObjectList _list2,
      bool            _firstMatch,
      bool            _exact
    ) {
      int result = 0 ;

      if( (_list.Count==0) || (_list2.Count==0) ) {
        return result ;
      }

      // Both lists are sorted in place, so a caller's lists come back reordered.
      sortByFields(_list) ;
      sortByFields(_list2) ;

      var ntl = new T_nodeList() ;
      var fntl = new T_foundNodeList() ;

      try {
        DRAROVEL_Shape     shp = null ;
        DRAROVEL_ShapeArc  ln  = null ;
        DRAROVEL_Point     ptg = default( DRAROVEL_Point ) ;
        DRAROVEL_Strings   ss  = null ;
        string  q ;
        int    i ;
        string g1 ;
        int j ;
        string   fld ;
        T_GeoField gf = null ;

        for ( int ii=0; ii<=_list.Count-1; ++ii ) {
          var ts = _list[ii] as DRAROVEL_Strings;
          // i and j act as stop flags for the left and right queries. Once a field without a left
          // or right mapping is seen, that query is no longer extended and is not run.
          q = "" ;

          i = 0 ;

          g1 = "" ;
          j = 0 ;

          gf = null ;

          for( int n=0; n<=ts.Count-1; ++n ) {
            for( int p=0; p<=FFields.Count-1; ++p ) {
              gf = FFields[p] as T_GeoField ;
              if( (FFields[p] as T_GeoField).Name ==
                                                                        ts.get_Names(n)
              ){
                gf = FFields[p] as T_GeoField ;
                break ;
              }
            }

            if( gf == null ) {
              continue ;
            }

            fld = ts.get_Values(gf.Name);
            // buildCrossingQuery extends q, using gf.Left as the layer field.
            if( ( i==0 ) && (!__Global.IsStringEmpty(gf.Left)) ) {
              buildCrossingQuery( ref q, gf.Left, gf, ref fld, _exact ) ;
            }
            else {
              i = 1 ;
            }

            if( ( j==0 ) && (!__Global.IsStringEmpty(gf.Right)) ) {
              buildCrossingQuery( ref g1, gf.Right, gf, ref fld, _exact ) ;
            }
            else {
              j = 1 ;
            }
          }

          // The left query runs only if every mapped field had a left field.
          if( i==0 ) {
            collectNodes( q, ref shp, ref ln, ref ptg, ntl ) ;

            // When both queries came out identical, the right one is not run again.
            if( q==g1 ) {
              j=1 ;
            }
          }

          if( j==0 ) {
            collectNodes( g1, ref shp, ref ln, ref ptg, ntl ) ;
          }
        }

        // No end points from the first street means no crossing can be found. The finally block
        // frees both node lists.
        if( ntl.Count == 0 ) {
          return FQueries.Count ;
        }

        for( int ii=0; ii<=_list2.Count-1; ++ii ) {
          var ts = _list2[ii] as DRAROVEL_Strings;
          q = "" ;

          i = 0 ;
          g1 = "" ;
          j=0 ;

          gf = null ;

          for( int n=0; n<=ts.Count-1; ++n ) {
            for( int p=0; p<=FFields.Count-1; ++p ) {
              if( (FFields[p] as T_GeoField).Name ==
                                                                        ts.get_Names(n)
              ){
                gf = FFields[p] as T_GeoField ;
                break ;
              }
            }

            if( gf == null ) {
              continue ;
            }

            fld = ts.get_Values(gf.Name);
            if( ( i==0 ) && (!__Global.IsStringEmpty(gf.Left)) ) {
              buildCrossingQuery( ref q, gf.Left, gf, ref fld, _exact ) ;
            }
            else {
              i = 1 ;
            }

            if( ( j==0 ) && (!__Global.IsStringEmpty(gf.Right)) ) {
              buildCrossingQuery( ref g1, gf.Right, gf, ref fld, _exact ) ;
            }
            else {
              j = 1 ;
            }
          }

          if( i==0 ) {
            matchNodes( q, ref shp, ref ln, ref ptg, ref ss,  // out
                        ntl, fntl, _firstMatch, ref gf );     // in
            // The search stops at 256 results, or at the first recorded crossing when _firstMatch
            // is set.
            if( FQueries.Count >= 256 ) {
              return FQueries.Count ;
            }
            if( _firstMatch && (FQueries.Count > 0) ) {
              return FQueries.Count ;
            }

            if( q==g1 ) {
              j=1 ;
            }
          }

          if( j==0 )
          {
            matchNodes( g1, ref shp, ref ln, ref ptg, ref ss,  // out
                        ntl, fntl, _firstMatch, ref gf );      // in
            if( FQueries.Count >= 256 ) {
              return FQueries.Count ;
            }
            if( _firstMatch && (FQueries.Count > 0) ) {
              return FQueries.Count ;
            }
          }
        }
      }
      finally {
        // The result is taken in finally, so the early returns also report the count.
        freeObject( ref fntl ) ;
        freeObject( ref ntl ) ;
        result = FQueries.Count ;
      }

      return result ;
    }

    /// <summary>
    /// Forward geocoding of resolved addresses. For each alternative, sorted so mapped fields come
    /// first, buildAddressQuery builds a left-field and a right-field query. The house-number entry
    /// sets number and hasNumber instead of filtering, or on point layers may leave the value to
    /// FOnAddress. matchShapes then runs each query, records matches and updates nr, the count that
    /// is returned.
    /// </summary>
    private int findAddressEx(
      DRAROVEL_ObjectList _list,
      bool            _firstMatch,
      bool            _extendedScope,
      bool            _addToLayer
    ) {
      // These locals are passed by reference into buildAddressQuery and matchShapes, which fill
      // them. nr counts results, and exc turns true once any result is recorded.
      int lf = 0 ;
      int lt = 0 ;
      int rf = 0 ;
      int rt = 0 ;
      bool parity = false ;
      string address = null ;
      int nr = 0 ;
      int number = 0 ;

      DRAROVEL_Shape shp0 = null ;
      double dd = -1 ;
      int pp = 0 ;
      bool exc = false ;
      DRAROVEL_Shape shp = null ;

      T_GeoField gf = null ;

      sortByFields( _list ) ;

      for( int i=0; i<=_list.Count-1; ++i ) {
        var ts = _list[i] as DRAROVEL_Strings ;
        int    lDone = 0 ;
        string q     = "" ;
        int    rDone = 0 ;
        string g1    = "" ;
        gf = null ;
        int    hasNumber = 0 ;
        int    evnt  = 0 ;
        string qf    = "" ;
        string gf1   = "" ;

        for( int n=0; n<=ts.Count-1; ++n ) {
          gf = null ;
          for( int p=0; p<=FFields.Count-1; ++p ) {
            if( (FFields[p] as T_GeoField).Name == ts.get_Names(n) ) {
              gf = FFields[p] as T_GeoField ;
              break ;
            }
          }

          // Entries are sorted with mapped names first, so the first unmapped name means the rest
          // are unmapped too. gf stays null, and the check below skips the whole alternative; an
          // alternative with no entries is skipped the same way.
          if( gf == null ) {
            break ;
          }

          string v = ts.get_Values(gf.Name);
          // lDone and rDone stop extending the left or right query once a field lacks that side's
          // mapping. That query is then not run.
          if( ( lDone==0 ) && (!__Global.IsStringEmpty(gf.Left)) ) {
            buildAddressQuery( ref q, ref qf, gf.Left, gf, ref hasNumber, ref v,
                               ref number, ref address, ref evnt, _extendedScope
            ) ;
          }
          else {
            lDone = 1 ;
          }

          if( ( rDone==0 ) && (!__Global.IsStringEmpty(gf.Right)) ) {
            buildAddressQuery( ref g1, ref gf1, gf.Right, gf, ref hasNumber, ref v,
                               ref number, ref address, ref evnt, _extendedScope
            ) ;
          }
          else {
            rDone = 1 ;
          }
        }

        if( gf == null ) {
          continue ;
        }

        if( lDone==0 ) {
          // q is passed twice, as the query to run and as the left query, so matchShapes can tell
          // which side it is serving.
          matchShapes( q, qf, hasNumber, q, g1,
                       ref shp, ref shp0, ref dd, ref pp, ref nr, _firstMatch, ref gf,
                       ref lf, ref lt, ref rf, ref rt, number, ref parity, evnt, address,
                       ref exc, _addToLayer
          );
          if( nr >= 256 ) {
            return nr ;
          }
          // With _firstMatch, the search ends once any result has been recorded.
          if( _firstMatch && exc ) {
            return nr ;
          }

          // Identical left and right queries are run only once.
          if( q==g1 ) {
            rDone = 1 ;
          }
        }

        if( rDone==0 ) {
          matchShapes( g1, gf1, hasNumber, q, g1,
                       ref shp, ref shp0, ref dd, ref pp, ref nr, _firstMatch, ref gf,
                       ref lf, ref lt, ref rf, ref rt, number, ref parity, evnt, address,
                       ref exc, _addToLayer
          );
          if( nr >= 256 ) {
            return nr ;
          }
          if( _firstMatch && exc ) {
            return nr ;
          }
        }
      }

      return nr ;
    }


    /// <summary>
    /// Releases the owned lists, the matcher and the field data. The two layer fields are not
    /// released here.
    /// </summary>
    protected override void doDestroy(

    ) {
      clearResults() ;
      freeObject( ref FUids ) ;
      freeObject( ref FUidsEx ) ;
      freeObject( ref FPoints ) ;
      freeObject( ref FQueries ) ;
      freeObject( ref FQueriesEx ) ;

      freeObject( ref FMatching ) ;
      freeObject( ref FAddedShapes ) ;
      freeObject( ref FFields ) ;
      freeObject( ref FUniqueFields ) ;

      base.doDestroy();
    }

    #endregion Private functions

    #region func GisGeocoding

    /// <summary>
    ///   Create DRAROVEL_Geocoding instance
    /// </summary>
    /// <param name="_layer">
    ///   layer that will contain a result (if needed)
    /// </param>
    public DRAROVEL_Geocoding(
      DRAROVEL_LayerVector _layer
    ) : this( _layer, DRAROVEL_ShapeType.gisShapeTypeArc )
    {
    }


    /// <summary>
    ///   Clear matching results.
    /// </summary>
    public void Clear(
    ) {
      // FAddedShapes is emptied as well, so later parses can add arcs to LayerGeocoded again.
      clearResults() ;
      FAddedShapes.Clear() ;

      if( FLayerGeocoded != null ) {
        FLayerGeocoded.RevertAll() ;
      }
    }


    /// <summary>
    /// Same as the three-argument form, with no custom definition.
    /// </summary>
    public void LoadFormulas(
      string _languageFileName,
      string _fmtFileName
    ) {
      LoadFormulas( _languageFileName, _fmtFileName, "" ) ;
    }


    /// <summary>
    /// Builds the formula set from up to three sources, applied in order. The language file is read
    /// into tif2 and its fields parsed; then mergeIni merges the format file and then
    /// _customDefinition over tif2, so later sources override earlier ones. Files are fetched by
    /// name from the "Geocode" common files. The merged text becomes FFormulas and is passed to the
    /// matcher. A null field list makes the call do nothing.
    /// </summary>
    public void LoadFormulas(
      string _languageFileName,
      string _fmtFileName   ,
      string _customDefinition
    ) {
      if( FFields == null ){
        return ;
      }

      // fn tracks the source being read, so the error below names it. "Custom" stands for the
      // inline definition.
      string fn = "" ;

      try {
        var tif2 = new LorlaRel.RTL.TMemIniFile( "" ) ;
        var tif = new LorlaRel.RTL.TMemIniFile( "" ) ;
        var tsl = new DRAROVEL_StringList() ;

        try {
          if( !__Global.IsStringEmpty( _languageFileName ) ) {
            fn = _languageFileName;
            tsl.Text = __Global.GetCommonFilesItem( "Geocode", _languageFileName ) ;
            // A name that yields no text calls Abort. Whatever that raises is caught below and
            // reported as a read error for fn.
            if (__Global.IsStringEmpty(tsl.Text)) {
              LorlaRel.RTL.__Global.Abort();
            }

            tif2.SetStrings( tsl ) ;
            var tsl_ = new DRAROVEL_StringList() ;
            try {
              tif2.ReadSectionValues( "fields", tsl_ ) ;
              parseFields( tsl_ ) ;
            }
            finally {
              freeObject( ref tsl_ ) ;
            }
          }

          if( !__Global.IsStringEmpty( _fmtFileName ) ) {
            fn = _fmtFileName;
            tsl.Text = __Global.GetCommonFilesItem( "Geocode", _fmtFileName ) ;
            if (__Global.IsStringEmpty(tsl.Text)) {
              LorlaRel.RTL.__Global.Abort();
            }

            tif.SetStrings( tsl ) ;
            // tif holds only the new source. mergeIni copies it into tif2 and reparses the fields
            // when "fields" is among its sections.
            mergeIni( tif, tif2 ) ;
          }

          if( !__Global.IsStringEmpty( _customDefinition ) ) {
            fn = "Custom";
            tsl.Text = _customDefinition ;
            tif.SetStrings( tsl ) ;
            mergeIni( tif, tif2 ) ;
          }

          tsl.Clear() ;
          tif2.GetStrings( tsl ) ;
          FFormulas = tsl.Text ;
          FFormat = tif2.ReadString( "format", "format", "object.Name" ) ;

          FReverseRestrictQuery = tif2.ReadString( "formatRev", "ReverseRestrictQuery", "" ) ;
        }
        finally {
          freeObject( ref tsl ) ;
          freeObject( ref tif ) ;
          freeObject( ref tif2 ) ;
        }
      }
      catch( Exception ) {
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), fn, 0 ) ;
      }

      FMatching.FormulasString = FFormulas ;
    }

    /// <summary>
    /// Resolves an address into field alternatives without geocoding it. On arc layers, text
    /// containing '&amp;' is a crossing: both halves must resolve and still have entries after
    /// filterByStreet for the result to be true. Otherwise the whole text is resolved into
    /// _resolvedAddresses. Returns false while there is no matcher or no field mapping. The lists
    /// filled here can be passed to ParseEx.
    /// </summary>
    public bool Match(
      string _addr,
      ref DRAROVEL_ObjectList _resolvedAddresses ,
      ref DRAROVEL_ObjectList _resolvedAddresses2
    ) {
      bool result = false ;

      if( ( FMatching == null ) ||
          ( FFields.Count == 0 )
      ){
        return result ;
      }

      string s = null ;
      string ss = null ;
      if( ( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc ) &&
          ( splitAmpersand( _addr, ref s, ref ss ) )
      ){
        if( (FMatching.Match( s, ref _resolvedAddresses ) > 0)
            &&
            (FMatching.Match( ss, ref _resolvedAddresses2 ) > 0)
        ){
          filterByStreet(ref _resolvedAddresses, ref _resolvedAddresses2) ;
          if( (_resolvedAddresses.Count > 0) && (_resolvedAddresses2.Count > 0) ) {
            result = true ;
          }
        }
      }
      else {
        if( FMatching.Match( _addr, ref _resolvedAddresses ) > 0 ) {
            result = true ;
        }
      }

      return result ;
    }

    /// <summary>
    ///   Geocodes given address (default firstMatch=true and AddToLayer=true).
    /// </summary>
    /// <param name="_addr">
    ///   address
    /// </param>
    /// <returns>
    ///   number of addresses matched (0 if none)
    /// </returns>
    public int Parse(
      string _addr
    ) {
      return Parse( _addr, true, true );
    }

    /// <summary>
    ///   Geocodes given address. The result is stored in an internal
    ///   object list which can be retrieved by using this[]
    ///   property. In addition to each resulting address
    ///   the additional 'tag' number is added, so by looking at 'tag' property
    ///   one can distinguish between different interpretations of addresses.
    /// </summary>
    /// <param name="_addr">
    ///   address
    /// </param>
    /// <param name="_firstMatch">
    ///   if true, match algorithm stops after first was match found
    /// </param>
    /// <param name="_addToLayer">
    ///   if true each match result is added to LayerGeocoded layer
    /// </param>
    /// <returns>
    ///   number of addresses matched (0 if none)
    /// </returns>
    public int Parse(
      string _addr,
      bool _firstMatch,
      bool _addToLayer
    ) {
      string s = null ;
      string q = null ;
      int n = 0 ;
      int result = 0 ;

      // When a viewer is present it is put into busy state for the parse. The finally block
      // releases it even on early returns.
      if( ( FLayer.Viewer != null ) )
      {
        FLayer.Viewer.BusyPrepare(this, __Global._rsrc( ref __Global.GIS_RS_BUSY_GEOCODE ));
      }

      try
      {
        // Previous results and added-shape keys are dropped before every parse, so indexes refer
        // only to this call's results.
        clearResults() ;
        FAddedShapes.Clear() ;

          // Parse handles only arc layers; any other type returns 0.
          if( FShapeType != DRAROVEL_ShapeType.gisShapeTypeArc ) {
            return result ;
          }

          // A '&' in the text makes this a crossing search. _addToLayer is not used on that path.
          if( splitCrossing( _addr, ref s, ref q ) ) {
            result = findCrossing( s, q, _firstMatch ) ;
          }
          else {
            if( !splitAddress( _addr, ref s, ref n ) ) {
              return result ;
            }

            result = findAddress( s, n, _firstMatch, _addToLayer ) ;
          }
      }
      finally {
        if( FLayer.Viewer != null ) {
          FLayer.Viewer.BusyRelease( this ) ;
        }
      }

      return result ;
    }

    /// <summary>
    ///   Geocodes given address and returns stored additional information for
    ///   each address (named as uid, point, query and queryEx). Method enables
    ///   also expanding a scope by building a new query.
    /// </summary>
    /// <param name="_addr">
    ///   address
    /// </param>
    /// <param name="_firstMatch">
    ///   if true, match algorithm stops after first was match found
    /// </param>
    /// <param name="_extendedScope">
    ///   if true, match algorithm will expand the scope of search until the first
    ///   match show up (default value = true).
    /// </param>
    /// <param name="_addToLayer">
    ///   if true each match result is added to LayerGeocoded layer
    /// </param>
    /// <returns>
    ///   number of addresses matched (0 if none)
    /// </returns>
    public int ParseEx(
      string _addr,
      bool _firstMatch = true,
      bool _extendedScope = true,
      bool _addToLayer = true
    ) {
      // Both lists start null. Whatever FMatching.Match leaves in them is released in the inner
      // finally.
      DRAROVEL_ObjectList resolvedAddresses = null ;
      DRAROVEL_ObjectList resolvedAddresses2 = null ;

      string s = null ;
      string q = null ;
      int result = 0 ;

      if( ( FLayer.Viewer != null ) )
      {
        FLayer.Viewer.BusyPrepare(this, __Global._rsrc( ref __Global.GIS_RS_BUSY_GEOCODE ));
      }

      try
      {
        if( ( FMatching == null ) ||
            ( FFields.Count == 0 )
        ){
          return result ;
        }

        clearResults() ;
        FAddedShapes.Clear() ;

        // Only arc and point layers are handled, and crossings additionally need arcs.
        if( (FShapeType!=DRAROVEL_ShapeType.gisShapeTypeArc) &&
            (FShapeType!=DRAROVEL_ShapeType.gisShapeTypePoint)
        ){
          return result ;
        }

        resolvedAddresses = null ;
        resolvedAddresses2 = null ;

        try
        {
          if( ( FShapeType==DRAROVEL_ShapeType.gisShapeTypeArc ) && splitAmpersand( _addr, ref s, ref q ) ) {
            if( ( FMatching.Match( s, ref resolvedAddresses ) > 0 ) &&
               ( FMatching.Match( q, ref resolvedAddresses2 ) > 0)
            ) {
              filterByStreet( ref resolvedAddresses, ref resolvedAddresses2 ) ;
              if( ( resolvedAddresses.Count > 0 ) && ( resolvedAddresses2.Count > 0 ) ) {
                result = findCrossingEx( resolvedAddresses, resolvedAddresses2,
                                         _firstMatch, _extendedScope );
              }
            }
          }
          else if( FMatching.Match( _addr, ref resolvedAddresses ) > 0 ) {
            result = findAddressEx( resolvedAddresses, _firstMatch,
                                    _extendedScope, _addToLayer );
          }
        }
        finally {
          if( resolvedAddresses != null ) {
            freeObject( ref resolvedAddresses ) ;
          }
          if( resolvedAddresses2 != null ) {
            freeObject( ref resolvedAddresses2 ) ;
          }
        }
      }
      finally {
        if( FLayer.Viewer != null ) {
          FLayer.Viewer.BusyRelease( this ) ;
        }
      }

      return result ;
    }


    /// <summary>
    ///   Geocodes given address and returns stored additional information for
    ///   each address (named as uid, point, query and queryEx). Method enables
    ///   also expanding a scope by building a new query.
    /// </summary>
    /// <param name="_resolvedAddresses">
    ///   object list with resolved addresses
    /// </param>
    /// <param name="_resolvedAddresses2">
    ///   used only for ParseEx(DRAROVEL_ObjectList a, DRAROVEL_ObjectList _resolvedAddresses2,
    ///   bool _firstMatch, bool _extendedScope, bool _addToLayer)
    ///      a - _resolvedAddresses
    ///      _resolvedAddresses2 - allow subpart of abbreviation address from or to for example:
    ///      in order to match the following abbreviation address:
    ///      if user search &amp;%Stryszawa&amp;%Myślenice it will return address matched with '%Myślenice'
    ///      and '%Stryszawa' from 'abbreviation address' table.
    /// </param>
    /// <param name="_firstMatch">
    ///   if true, match algorithm stops after first was match found
    /// </param>
    /// <param name="_extendedScope">
    ///   if true, match algorithm will expand the scope of search until the first
    ///   match show up (default value = true).
    /// </param>
    /// <param name="_addToLayer">
    ///   if true each match result is added to LayerGeocoded layer
    /// </param>
    /// <returns>
    ///   number of addresses matched (0 if none)
    /// </returns>
    public int ParseEx(
      DRAROVEL_ObjectList _resolvedAddresses,
      DRAROVEL_ObjectList _resolvedAddresses2,
      bool _firstMatch = true,
      bool _extendedScope = true,
      bool _addToLayer = true
    ) {
      int result = 0 ;

      if( FLayer.Viewer != null ) {
        FLayer.Viewer.BusyPrepare( this, __Global._rsrc( ref __Global.GIS_RS_BUSY_GEOCODE ) ) ;
      }

      try {
        if( ( FMatching == null ) ||
            ( FFields.Count == 0 )
        ) {
          return result ;
        }

        clearResults() ;
        FAddedShapes.Clear() ;

        if( ( FShapeType != DRAROVEL_ShapeType.gisShapeTypeArc ) &&
            ( FShapeType != DRAROVEL_ShapeType.gisShapeTypePoint )
        ) {
          return result ;
        }

        // The lists belong to the caller and are not freed here, but findAddressEx and
        // findCrossingEx sort them in place.
        if( _resolvedAddresses == null || _resolvedAddresses.Count == 0 ) {
            return result ;
          }

          // A non-empty second list on an arc layer selects the crossing search. Otherwise only
          // the first list is used.
          if( ( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc ) &&
              (_resolvedAddresses2 != null) && (_resolvedAddresses2.Count > 0)
          ) {
          result = findCrossingEx( _resolvedAddresses, _resolvedAddresses2,
                                   _firstMatch, _extendedScope ) ;
          }
          else {
            result = findAddressEx( _resolvedAddresses, _firstMatch,
                                    _extendedScope, _addToLayer ) ;
          }
      }
      finally {
        if( FLayer.Viewer != null ) {
          FLayer.Viewer.BusyRelease( this ) ;
        }
      }

      return result ;
    }


    public double ReverseGeocode(
      DRAROVEL_Point _ptg,
      double     _prec,
      ref DRAROVEL_Shape _shp,
      ref string _address
    ) {
      // Same as the five-argument form, with no extra filter.
      return ReverseGeocode( _ptg, _prec, ref _shp, ref _address, "" ) ;
    }

    /// <summary>
    ///   Reverse geocode given point. Return found shape and address.
    /// </summary>
    /// <param name="_prec">
    ///   max precission, distance from the shape
    /// </param>
    /// <param name="_shp">
    ///   found shape (if any)
    /// </param>
    /// <param name="_address">
    ///   found address (if any)
    /// </param>
    /// <returns>
    ///   distance from found record
    /// </returns>
    public double ReverseGeocode(
      DRAROVEL_Point _ptg,
      double     _prec,
      ref DRAROVEL_Shape _shp,
      ref string _address,
      string _additionalQuery
    ) {
      int i = 0 ;
      double dR = 0 ;

      string q ;

      int sd = 0 ;
      int ww = 0 ;
      double ldd = 0 ;

      _shp = null ;
      _address = "" ;
      double result ;
      double ldd_ = 0 ;

      int uid = -1 ;
      // ddd starts at 1.7e308 and is returned unchanged, with _shp null and _address empty, when
      // no shape lies within _prec.
      double ddd = 1.7e308 ;

      // The stored restriction and _additionalQuery are joined with AND; either one alone is used
      // as is. Example: "TYPE=1" and "CITY='X'" give "(TYPE=1) AND (CITY='X')".
      q = FReverseRestrictQuery ;
      if( !string.IsNullOrEmpty( _additionalQuery ) ) {
        if( !string.IsNullOrEmpty( q ) ) {
          q = "(" + q + ") AND (" + _additionalQuery + ")" ;
        }
        else {
          q = _additionalQuery ;
        }
      }

      // Candidates come from a square box of half-width _prec around the point. The distance tests
      // below keep only shapes within _prec.
      foreach( DRAROVEL_Shape shp in FLayer.Loop( __Global.GisExtent(( _ptg ).X - _prec,
                                                   ( _ptg ).Y - _prec,
                                                   ( _ptg ).X + _prec,
                                                   ( _ptg ).Y + _prec
                                               ), q
               )
      ) {
        if( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc ) {
          // For arcs, ldd is the value GetDistanceOnLine returns, and dR is the distance compared
          // with _prec. The value it writes into i becomes sd, which is later passed as the side.
          ldd = ( shp as DRAROVEL_ShapeArc ).GetDistanceOnLine( _ptg, ref i, ref ww, ref dR, -1 ) ;
          // Only a strictly closer shape replaces the current best, so on a tie the first shape
          // found is kept.
          if( ( dR < ddd ) && ( dR <= _prec ) )
          {
            uid = shp.Uid ;
            ddd = dR ;
            sd = i ;
            ldd_ = ldd ;
          }
        }
        else if( FShapeType == DRAROVEL_ShapeType.gisShapeTypePoint ) {
          dR = shp.Distance( _ptg, _prec ) ;
          if( ( dR < ddd ) && ( dR <= _prec ) )
          {
            uid = shp.Uid ;
            ddd = dR ;
          }
        }
      }

      if( uid != -1 ) {
        _shp = FLayer.GetShape( uid );

        if( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc ) {
          // The house number in the address is interpolated from that side's range and the
          // distance along the arc.
          _address = formatAddress( uid, sd, interpolateNumber( _shp, sd, ldd_ ) ) ;
          // If this side gives an empty address, the other side is tried: -1 becomes 1, and
          // anything else becomes -1.
          if( __Global.IsStringEmpty(_address)){
            if( sd == -1 ) {
              sd = 1 ;
            }
            else{
              sd = -1 ;
            }
            _address = formatAddress( uid, sd, interpolateNumber( _shp, sd, ldd_ ) ) ;
          }
        }
        else if( FShapeType == DRAROVEL_ShapeType.gisShapeTypePoint ) {
          _address = formatAddress( uid ) ;
        }
      }

      result = ddd ;

      return result ;
    }

    #endregion func GisGeocoding

    #region proc GisAddPoint

    /// <summary>
    ///   Add given point into LayerGeocoded layer. This function is useful when matching
    ///   results points are not exactly on lines inside. If point is added, up to 3 shapes
    ///   are added to the layer:
    ///   - first contains line segment before the given point
    ///   - second contains line segment after the given point
    ///   - third is a line that connects the line with the given point
    /// </summary>
    /// <param name="_ptg">
    ///   point to be added
    /// </param>
    /// <param name="_prec">
    ///   max precission, distance from a shape
    /// </param>
    /// <param name="_shape">
    ///   shape precise that shows where given point shoulbe be added
    /// </param>
    /// <returns>
    ///   if success return true (otherwise returns false)
    /// </returns>
    public bool AddPoint(
      DRAROVEL_Point _ptg,
      double _prec,
      DRAROVEL_ShapeArc _shape
    ) {
      DRAROVEL_ShapeArc l ;
      double d = 0 ;
      DRAROVEL_Point ptgN = default( DRAROVEL_Point ) ;

      int i = 0 ;
      int p = 0 ;
      double dDist ;
      int spart ;
      DRAROVEL_Shape shp, shp1, shp2 ;
      DRAROVEL_Point ptgS ;
      bool result = false ;

      // A given shape is used only if its distance from _ptg is within _prec. Without a shape, the
      // nearest one within _prec is located.
      if( _shape != null ) {
        d = _shape.Distance2Part( _ptg, 1.7e308, 0, ref ptgN ) ;
        if( d > _prec ) {
          return result ;
        }

        l = _shape ;
      } else {
        l = FLayer.LocateEx( _ptg, _prec, -1, ref d, ref i, ref ptgN ) as DRAROVEL_ShapeArc ;
      }

      // A located shape that is not an arc casts to null, so nothing is added and false is
      // returned.
      if( l == null ) {
          return result ;
      }

      // Each Lock in this method is paired with an Unlock in a finally block.
      l.Lock( DRAROVEL_Lock.gisLockProjection );


      try {
        // dDist is the distance along the arc to ptgN. rDist is that distance as a fraction of the
        // length, clamped to [0,1], with values within 1e-7 of 0 or 1 snapped to them; a
        // zero-length arc gives 0.
        dDist = l.GetDistanceOnLine( ptgN, ref i, ref p, ref d ) ;
        spart = l.GetPartSize( 0 ) ;

        int startd = 0 ;
        double ddist2 = l.Length() ;
        double rDist = ( System.Math.Abs( ddist2 ) < 1e-7 ) ? 0 : dDist / ddist2 ;
        if( rDist > 1 ) rDist = 1 ;
        else if( System.Math.Abs( rDist - 1 ) < 1e-7 ) rDist = 1 ;
        if( rDist < 0 ) rDist = 0 ;
        else if( System.Math.Abs( rDist ) < 1e-7 ) rDist = 0 ;


        // The arc is split only when the point falls strictly inside it, and only part 0 is used.
        // Example: length 100, dDist 30, vertices at 0, 20, 50 and 100. The first piece gets the
        // start, the vertex at 20 and the point at 30. startd becomes the vertex at 50, so the
        // second piece gets the point at 30, then 50 and 100.
        if( ( rDist > 0 ) && ( rDist < 1 ) ) {
          shp = FLayerGeocoded.AddShape( l, true ) ;
          shp.Lock( DRAROVEL_Lock.gisLockProjection );

          try {
            // Each piece stores the source uid, its role in "side" (1 before the point, 2 after, 3
            // connector) and rDist. Tag 1 marks split pieces and tag 2 marks connectors.
            shp.SetField( "UID", l.Uid ) ;
            shp.SetField( "side", 1 ) ;
            shp.SetField( "dist", rDist ) ;
            shp.TagInternal = 1 ;
            shp.Reset() ;
            shp.AddPart() ;

            d = 0 ;
            ptgS = l.GetPoint( 0, 0 ) ;

            shp.AddPoint( ptgS ) ;
            for( int ppl=1; ppl<=spart-1; ++ppl )
            {
              DRAROVEL_Point xx = l.GetPoint( 0, ppl ) ;
              // d accumulates the distance from vertex to vertex. The first vertex at or beyond
              // dDist ends the first piece and becomes startd, the first vertex of the second
              // piece.
              d += __Global.GisPoint2Point( ptgS, xx ) ;
              if( d < dDist ) {
                shp.AddPoint( xx ) ;
                ptgS = xx ;
              } else {
                startd = ppl;
                break;
              }
            }
            shp.AddPoint( l.GetPointOnLine( dDist, 0 ) ) ;
          }
          finally {
            shp.Unlock() ;
          }


          shp1 = FLayerGeocoded.AddShape( l, true ) ;
          shp1.Lock( DRAROVEL_Lock.gisLockProjection ) ;

          try {
            shp1.SetField( "UID", l.Uid ) ;
            shp1.SetField( "side", 2 ) ;
            shp1.SetField( "dist", rDist ) ;
            shp1.TagInternal = 1 ;
            shp1.Reset() ;
            shp1.AddPart() ;

            shp1.AddPoint( l.GetPointOnLine( dDist, 0 ) ) ;
            for( int ppl=startd; ppl<=spart-1; ++ppl ) {
              DRAROVEL_Point xx = l.GetPoint( 0, ppl ) ;
              shp1.AddPoint( xx ) ;
            }
          }
          finally {
            shp1.Unlock() ;
          }
        }

        // The connector joins the on-line point to _ptg and is added even when no split happened.
        shp2 = FLayerGeocoded.AddShape( l, true ) ;
        shp2.Lock( DRAROVEL_Lock.gisLockProjection ) ;

        try {
          shp2.SetField( "UID", l.Uid ) ;
          shp2.SetField( "side", 3 ) ;
          shp2.SetField( "dist", rDist ) ;
          shp2.TagInternal = 2 ;
          shp2.Reset() ;
          shp2.AddPart() ;

          shp2.AddPoint( l.GetPointOnLine( dDist, 0 ) ) ;
          shp2.AddPoint( _ptg ) ;
        }
        finally {
          shp2.Unlock() ;
        }
      }
      finally {
        l.Unlock() ;
      }

      result = true ;

      return result ;
    }

    #endregion func GisAddPoint

    #region Properties

    /// <summary>
    /// Setting goes through setFormulas, which ignores an empty value. Reading returns the last
    /// loaded text.
    /// </summary>
    public string FormulasString {
      get {
        return FFormulas ;
      }
      set {
        setFormulas( value ) ;
      }
    }

    public DRAROVEL_LayerVector LayerGeocoded {
      get {
        return FLayerGeocoded ;
      }
    }

    public double Offset {
      get {
        return FOffset ;
      }
      set {
        FOffset = value ;
      }
    }

    public string RoadName {
      get {
        return FRoadName ;
      }
      set {
        FRoadName = value ;
      }
    }

    public string LFrom {
      get {
        return FLFrom ;
      }
      set {
        FLFrom = value ;
      }
    }

    public string LTo {
      get {
        return FLTo ;
      }
      set {
        FLTo = value ;
      }
    }

    public string RFrom {
      get {
        return FRFrom ;
      }
      set {
        FRFrom = value ;
      }
    }

    public string RTo {
      get {
        return FRTo ;
      }
      set {
        FRTo = value ;
      }
    }

    public string CityName {
      get {
        return FCityName ;
      }
      set {
        FCityName = value ;
      }
    }

    public string StreetName {
      get {
        return FStreetName ;
      }
      set {
        FStreetName = value ;
      }
    }

    public string HouseNumber {
      get {
        return FHouseNumber ;
      }
      set {
        FHouseNumber = value ;
      }
    }

    public string UniqueName {
      get {
        return FUniqueName ;
      }
      set {
        FUniqueName = value ;
      }
    }

    /// <summary>
    /// The indexer named "Uid" returns a result's arc or point uid. The getters below read the
    /// other parallel lists at the same index.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName( "Uid" )]
    public int this[ int _idx ] {
      get {
        return getUid( _idx ) ;
      }
    }

    public int get_UidEx(
      int _idx
    ) {
      return getUidEx( _idx ) ;
    }

    public DRAROVEL_Point get_Point(
      int _idx
    ) {
      return getPoint( _idx ) ;
    }

    public string get_Query(
      int _idx
    ) {
      return getQuery( _idx ) ;
    }

    public string get_QueryEx(
      int _idx
    ) {
      return getQueryEx( _idx ) ;
    }

    public string ReverseRestrictQuery {
      get {
        return FReverseRestrictQuery ;
      }
    }

    /// <summary>
    /// Handlers are chained. matchShapes calls FOnAddress on point layers when a house number was
    /// resolved.
    /// </summary>
    public event DRAROVEL_AddressEvent Address {
      add {
        FOnAddress = (DRAROVEL_AddressEvent)Delegate.Combine( FOnAddress, value ) ;
      }
      remove {
        FOnAddress = (DRAROVEL_AddressEvent)Delegate.Remove( FOnAddress, value ) ;
      }
    }

    #endregion Properties

    #region Private procedures

    /// <summary>
    /// Splits a '#'-separated list into FUniqueFields, skipping empty pieces. Example:
    /// "CITY#STREET##ZIP" yields CITY, STREET and ZIP. _pos ends holding the not-found position of
    /// the last search.
    /// </summary>
    private void parseUniqueName(
      string _value,
      ref int _pos
    ) {
      FUniqueFields.Clear() ;
      _pos = LorlaRel.RTL.__Global.Pos( "#", _value ) ;
      while( _pos > __Global.StringFirst()-1 ) {
        string sv = LorlaRel.RTL.__Global.Copy( _value, __Global.StringFirst(), _pos - __Global.StringFirst() ) ;
        if( !__Global.IsStringEmpty( sv ) ) {
          FUniqueFields.Add( sv ) ;
        }
        // Keeps the text after the '#' for the next round.
        _value = LorlaRel.RTL.__Global.Copy( _value, _pos+1, __Global.StringLast(_value)-_pos ) ;
        _pos = LorlaRel.RTL.__Global.Pos( "#", _value ) ;
      }
      // The text after the last '#', or the whole value when there is none, is the final field.
      if( !__Global.IsStringEmpty( _value ) ) {
        FUniqueFields.Add( _value ) ;
      }
    }

    /// <summary>
    /// Copies _src into _dst. For "separatorsNonRestrictive", "IncompleteParseNames", "nameMapping"
    /// and "queryFormula" the whole section is replaced. Other sections are merged key by key, and
    /// an empty value deletes the key. The merged "fields" section is parsed as the field
    /// mapping.
    /// </summary>
    private void mergeIni(
      LorlaRel.RTL.TMemIniFile _src,
      LorlaRel.RTL.TMemIniFile _dst
    ) {
      var s1 = new DRAROVEL_StringList();
      var s2 = new DRAROVEL_StringList();
      var s3 = new DRAROVEL_StringList();

      _src.ReadSections( s3 ) ;
      for( int k = 0; k<=s3.Count-1; ++k ) {
        string sec = s3[k] ;
        _src.ReadSectionValues( sec, s2 ) ;
        // After the section is erased, separatorsNonRestrictive and IncompleteParseNames drop keys
        // whose value is empty. nameMapping and queryFormula, below, copy every key, empty values
        // included.
        if( sec == "separatorsNonRestrictive" ) {
          _dst.EraseSection( sec ) ;
          int i ;
          for( i=0; i<=s2.Count-1; ++i ) {
            string key = s2.get_Names(i) ;
            string val = s2.get_Values(key) ;
            if( !__Global.IsStringEmpty( val ) ) {
              _dst.WriteString( sec, key, val ) ;
            }
          }
        }
        else if( sec == "IncompleteParseNames" ) {
          _dst.EraseSection( sec ) ;
          int i ;
          for( i=0; i<=s2.Count-1; ++i ) {
            string key = s2.get_Names(i) ;
            string val = s2.get_Values(key) ;
            if( !__Global.IsStringEmpty( val ) ) {
              _dst.WriteString( sec, key, val ) ;
            }
          }
        }
        else if( sec == "nameMapping" ) {
          _dst.EraseSection( sec ) ;
          int i ;
          for( i=0; i<=s2.Count-1; ++i ) {
            string key = s2.get_Names(i) ;
            string val = s2.get_Values(key) ;
            _dst.WriteString( sec, key, val ) ;

          }
        }
        else if( sec == "queryFormula" ) {
          _dst.EraseSection( sec ) ;
          int i ;
          for( i=0; i<=s2.Count-1; ++i ) {
            string key = s2.get_Names(i) ;
            string val = s2.get_Values(key) ;
            _dst.WriteString( sec, key, val ) ;
          }
        }
        else {
          // s1 holds the destination's keys, so an existing key is deleted before the source value
          // is written.
          _dst.ReadSectionValues( sec, s1 ) ;
          int i ;
          for( i=0; i<=s2.Count-1; ++i ) {
            string key = s2.get_Names(i) ;
            string val = s2.get_Values(key) ;
            if( s1.IndexOfName( key ) > -1 ) {
              _dst.DeleteKey( sec, key ) ;
            }
            if( !__Global.IsStringEmpty( val ) ) {
              _dst.WriteString( sec, key, val ) ;
            }
          }
          // Reparsing after every merge of "fields" keeps FFields in step with the merged set.
          if( sec == "fields" ) {
            _dst.ReadSectionValues( sec, s1 ) ;
            parseFields( s1 ) ;
          }
        }
      }

      freeObject( ref s1 ) ;
      freeObject( ref s2 ) ;
      freeObject( ref s3 ) ;
    }

    /// <summary>
    /// Records a crossing for findCrossing. A pair is skipped when the two RoadName values compare
    /// equal, or when a result already exists at the same point, so each crossing point appears
    /// once. The query text is "first  _x_  second" with both road names, and the extended query is
    /// empty.
    /// </summary>
    private void addCrossing(
      int        _uid,
      int        _uidEx,
      DRAROVEL_Point _ptg
    ) {
      if( FLayer.GetField( _uid, FRoadName ) ==
          FLayer.GetField( _uidEx, FRoadName )
      ) {
        return ;
      }

      for( int i=FPoints.Count-1; i >= 0 ; --i )
      {
        if( __Global.GisIsSamePoint( (FPoints[i] as T_GeoPoint).Value, _ptg ) ) {
          return ; //point exists
        }
      }

      FUids.Add( new T_GeoInteger( _uid ) ) ;
      FUidsEx.Add( new T_GeoInteger( _uidEx ) ) ;
      FPoints.Add( new T_GeoPoint( _ptg ) ) ;
      FQueries.Add( LorlaRel.RTL.__Global.Format( "%s  _x_  %s",
          new object[] { FLayer.GetField( _uid, FRoadName ) as string,
          FLayer.GetField( _uidEx, FRoadName ) as string } ) );
      FQueriesEx.Add( "" ) ;
    }

    /// <summary>
    /// Records one Parse result on an arc and can copy it into LayerGeocoded. The position k is
    /// _dist times the length, clamped to stay 1.5×Offset from either end. A zero Offset, a
    /// negative _dist or an arc shorter than 3×Offset puts k at the midpoint. Example: length 100
    /// and Offset 4 give a margin of 6, so 0.02 maps to 6, 0.5 to 50 and 0.99 to 94. The point is
    /// then moved by +Offset for side 1 or by -Offset for side -1.
    /// </summary>
    private void addResult(
      DRAROVEL_Shape        _shape,
      ref DRAROVEL_ShapeArc _arc,
      ref bool          _found,
      ref int           _count,
      double            _dist,
      int               _side,
      int               _number,
      bool              _addToLayer
    ) {
      DRAROVEL_Point ptg ;
      DRAROVEL_Point ptgS ;

      double k, m, rd ;
      DRAROVEL_Shape shp, shp1, shp2 ;
      int spart ;
      int ii = 0 ;
      double ddist2 = 0 ;

      double dDist ;

      _arc = _shape as DRAROVEL_ShapeArc ;
      if( _arc == null ) {
        return ;
      }

      // _found and _count change before anything else, so every call that receives an arc counts
      // as a result.
      _found = true ;
      ++_count ;
      _arc.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      try {
        m = _arc.Length();
        k = _dist ;
        rd = 1.5 * Offset ;
        if( rd == 0 ) {
          k = m/2;
        }
        else if( ( m >= 2*rd ) && ( k >= 0 ) ) {
          if( k*m < rd ) {
            k = rd ;
          }
          else if( k*m > m-rd ) {
            k = m-rd ;
          }
          else {
            k *= m ;
          }
        }
        else {
          k = m/2;
        }

        switch( _side ) {
          case 1:
            {
              ptg = _arc.GetPointOnLine( k, Offset ) ;
            }
          break ;
          case -1:
            {
              ptg = _arc.GetPointOnLine( k, -Offset ) ;
            }
          break ;
          default:
            {
              ptg = _arc.GetPointOnLine( k, 0 ) ;
            }
          break ;
        }
      }
      finally {
        _arc.Unlock() ;
      }

      FUids.Add( new T_GeoInteger( _shape.Uid ) ) ;

      if( _side == 0 ) {
          FUidsEx.Add( new T_GeoInteger( -2 ) ) ; // FORCE TO WRITE SIDE OF UID
      }
      else {
          FUidsEx.Add( new T_GeoInteger( -1 ) ) ; // FORCE TO WRITE SIDE OF UID
      }

      FPoints.Add( new T_GeoPoint( ptg ) ) ;
      string s ;

      // Results with a side show the number in parentheses, e.g. "Main St (12)". Results without a
      // side show only the road name.
      if( _side != 0 ) {
        s = LorlaRel.RTL.__Global.Format( "%s (%d)", new object[]{ ( _arc.GetField( FRoadName ) as string ), _number } ) ;
      }
      else {
        s = LorlaRel.RTL.__Global.Format( "%s", new object[]{ ( _arc.GetField( FRoadName ) as string ) } ) ;
      }

      FQueries.Add( s ) ;
      FQueriesEx.Add( "" ) ;

      if( !_addToLayer ) return ;

      // The key pairs the upper-cased result text with the arc uid, so the same arc with the same
      // text is added to the layer once per parse.
      s = LorlaRel.RTL.__Global.UpperCase( s ) + "__" + LorlaRel.RTL.__Global.IntToStr(_arc.Uid) ;
      if( FAddedShapes.Find( s, ref ii ) ) {
        return ;
      }
      FAddedShapes.Add( s ) ;

      if( _arc.GetNumParts() < 0 ) {
        return ;
      }

      spart = _arc.GetPartSize( 0 ) ;
      if( spart < 0 ) {
        return ;
      }

      _arc.Lock( DRAROVEL_Lock.gisLockProjection ) ;

      try {
        // ddist2 is k as a fraction of the length, clamped and snapped as in AddPoint. The two
        // pieces are made only for positions strictly inside the arc.
        if( System.Math.Abs( m ) < 1e-7 ) {
          ddist2 = 0;
        }
        else {
          ddist2 = k/m ;
        }

        if( ddist2 > 1 ) ddist2 = 1 ;
        else if( System.Math.Abs( ddist2 - 1 ) < 1e-7 ) ddist2 = 1 ;
        if( ddist2 < 0 ) ddist2 = 0 ;
        else if( System.Math.Abs( ddist2 ) < 1e-7 ) ddist2 = 0 ;

        if( ( ddist2 > 0 ) && ( ddist2 < 1 ) ) {
          int ss = 0;

          shp = FLayerGeocoded.AddShape( _arc, true ) ;
          shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;

          try {
            shp.SetField( "UID", _arc.Uid );
            shp.SetField( "side", 1 );
            shp.SetField( "dist", ddist2 );
            shp.TagInternal = 1 ;
            shp.Reset() ;
            shp.AddPart() ;

            dDist = 0 ;

            ptgS = _arc.GetPoint( 0, 0 ) ;
            shp.AddPoint( ptgS ) ;
            for( int xx = 1; xx<=spart-1; ++xx )
            {
              DRAROVEL_Point ppp = _arc.GetPoint( 0, xx ) ;
              dDist += __Global.GisPoint2Point( ptgS, ppp ) ;
              if( dDist < k ) {
                shp.AddPoint( ppp ) ;
                ptgS = ppp ;
              } else {
                ss = xx;
                break;
              }
            }
            shp.AddPoint( _arc.GetPointOnLine( k, 0 ) ) ;
          }
          finally {
            shp.Unlock() ;
          }


          shp1 = FLayerGeocoded.AddShape( _arc, true ) ;
          shp1.Lock( DRAROVEL_Lock.gisLockProjection ) ;
          try {
            shp1.SetField( "UID", _arc.Uid );
            shp1.SetField( "side", 2 );
            shp1.SetField( "dist", ddist2 );
            shp1.TagInternal = 1 ;
            shp1.Reset() ;
            shp1.AddPart() ;

            shp1.AddPoint( _arc.GetPointOnLine( k, 0 ) ) ;
            for( int xx = ss; xx<=spart-1; ++xx ) {
              DRAROVEL_Point ppp = _arc.GetPoint( 0, xx ) ;
              shp1.AddPoint( ppp ) ;
            }
          }
          finally {
            shp1.Unlock() ;
          }

        }
      }
      finally {
        _arc.Unlock() ;
      }

      // The connector from the on-line point to the offset point exists only for results with a
      // side.
      if( ( _side == 1 ) || ( _side == -1 ) ) {
        _arc.Lock( DRAROVEL_Lock.gisLockProjection ) ;
        try {
          shp2 = FLayerGeocoded.AddShape( _arc ) ;
          shp2.Lock( DRAROVEL_Lock.gisLockProjection ) ;
          try {
            shp2.SetField( "UID", _arc.Uid );
            shp2.SetField( "side", 3 );
            shp2.SetField( "dist", ddist2 );
            shp2.TagInternal = 2 ;
            shp2.Reset() ;
            shp2.AddPart() ;

            shp2.AddPoint( _arc.GetPointOnLine( k, 0 ) ) ;
            shp2.AddPoint( ptg ) ;
          }
          finally {
            shp2.Unlock() ;
          }

        }
        finally {
          _arc.Unlock() ;
        }
      }
    }

    /// <summary>
    /// Records a crossing for findCrossingEx. A pair is dropped when FUniqueFields is non-empty and
    /// none of its fields differ between the two arcs, or when the same uid pair at the same point
    /// already exists. The query text is both arcs' formatted addresses. The extended query is a
    /// filter of each arc's mapped field values, with the house number asking for '0' or ' ', and
    /// the two halves joined by AND.
    /// </summary>
    private void addCrossingEx(
      int            _uid,
      int            _uidEx,
      DRAROVEL_Point     _ptg,
      ref T_GeoField _gf
    ) {
      int i ;
      for( i=0; i<=FUniqueFields.Count-1; ++i ) {
        if( FLayer.GetField( _uid, FUniqueFields[i] ) !=
            FLayer.GetField( _uidEx, FUniqueFields[i] )
          ) {
            break;
          }

        if( i==FUniqueFields.Count-1 ) {
          return ;
        }
      }

      for( i=FUids.Count-1; i>=0; --i )
      {
        if( (FUids[i] as T_GeoInteger).Value == _uid  &&
            (FUidsEx[i] as T_GeoInteger).Value == _uidEx  &&
            __Global.GisIsSamePoint( (FPoints[i] as T_GeoPoint).Value, _ptg )
        ) {
          return ; //point exists
        }
      }

      FUids.Add( new T_GeoInteger( _uid ) ) ;
      FUidsEx.Add( new T_GeoInteger( _uidEx ) ) ;
      FPoints.Add( new T_GeoPoint( _ptg ) ) ;
      FQueries.Add( formatAddress(_uid)+"  "+formatAddress(_uidEx) ) ;

      string fld = "" ;
      for( i=0; i<=FFields.Count-1; ++i ) {
        _gf = FFields[i] as T_GeoField ;
        if( _gf.Name == FHouseNumber ) { // Full house number
          fld = fld + _gf.Name + "='0' OR " ;
          fld = fld + _gf.Name + "=' '" ;
        }
        else {
          string fv = escapeValue( __Global.VarToString(FLayer.GetField( _uid, _gf.Left ) ) );
          if( _gf.Left == _gf.Right  ) {
            fld = fld + _gf.Name + "='" + fv + "'" ;
          }
          else {
            fld = fld + _gf.Name + "='" + fv + "'" ;
            fv = escapeValue( __Global.VarToString(FLayer.GetField( _uid, _gf.Right ) ) );
            fld = fld + _gf.Name + "='" + fv + "' " ;
          }
        }
      }
      fld = fld + " AND " ;

      for( i=0; i<=FFields.Count-1; ++i ) {
        _gf = FFields[i] as T_GeoField ;
        if( _gf.Name == FHouseNumber ) { // Full house number
          fld = fld + _gf.Name + "='0' OR " ;
          fld = fld + _gf.Name + "=' '" ;
        }
        else {
          string fv = escapeValue( __Global.VarToString(FLayer.GetField( _uidEx, _gf.Left ) ) );
          if( _gf.Left == _gf.Right  ) {
            fld = fld + _gf.Name + "='" + fv + "'" ;
          }
          else {
            fld = fld + _gf.Name + "='" + fv + "'" ;
            fv = escapeValue( __Global.VarToString(FLayer.GetField( _uidEx, _gf.Right ) ) );
            fld = fld + _gf.Name + "='" + fv + "' " ;
          }
        }
      }

      FQueriesEx.Add( fld ) ;
    }

    /// <summary>
    /// Maps a matcher field name to the layer field for a side. Arcs use the left field for side -1
    /// and the right field for any other side; non-arc shapes always use the right field. An
    /// unmapped name gives an empty string.
    /// </summary>
    private string getFieldForSide(
      string _name,
      int    _uid,
      int    _side
    ) {
      string result = "" ;

      for( int i=0; i<=FFields.Count-1; ++i ) {
        var gf = FFields[i] as T_GeoField ;
        if( gf.Name == _name ) {
          if( ( FLayer.GetShape(_uid) is DRAROVEL_ShapeArc ) ) {
            if( _side == -1 ) { // left
              result = gf.Left ;
            }
            else if( _side == 1 ) { //right
              result = gf.Right ;
            }
            else { //undefined
              result = gf.Right ;
            }
          }
          else { //not an polyline
            result = gf.Right ;
          }
          break ;
        }
      }

      return result ;
    }

    /// <summary>
    /// Adds one field's condition to a crossing query. Street and city values are joined with OR: a
    /// '*' at the start, end or both becomes a LIKE with '%' there, otherwise _exact picks equality
    /// or getCompareFormat picks the fuzzy form. Other fields are joined with AND, and a comma list
    /// such as "1,3" becomes an OR group with one comparison per item. House number fields add
    /// nothing.
    /// </summary>
    private void buildCrossingQuery(
      ref string _query,
      string     _field,
      T_GeoField _gf,
      ref string _value,
      bool       _exact
    ) {
      string z ;
      if( ( _gf.Name == FStreetName ) ||
          ( _gf.Name == FCityName )
      ) {
        // Quotes are doubled before the value is placed inside the template.
        string v = escapeValue( _value ) ;
        if( (v[__Global.StringFirst()]=='*' ) && ( v[__Global.StringLast(v)]=='*' ) ) {
          z = LorlaRel.RTL.__Global.Format( "(LOWER(REPLACE(REPLACE(%s,'-',''),' ',''))  LIKE  "+
              "LOWER(REPLACE(REPLACE('%%%s%%','-',''),' ','')))",
              new object[]{ _field, LorlaRel.RTL.__Global.Copy( v, (__Global.StringFirst()+1), v.Length-2 ) }
          ) ;
        }
        else if( (v[__Global.StringFirst()]=='*' ) ) {
          z = LorlaRel.RTL.__Global.Format( "(LOWER(REPLACE(REPLACE(%s,'-',''),' ',''))  LIKE  "+
              "LOWER(REPLACE(REPLACE('%%%s','-',''),' ','')))",
              new object[]{ _field, LorlaRel.RTL.__Global.Copy( v, (__Global.StringFirst()+1), v.Length-1 ) }
          ) ;
        }
        else if( (v[__Global.StringLast(v)]=='*' ) ) {
          z = LorlaRel.RTL.__Global.Format( "(LOWER(REPLACE(REPLACE(%s,'-',''),' ',''))  LIKE  "+
              "LOWER(REPLACE(REPLACE('%s%%','-',''),' ','')))",
              new object[]{ _field, LorlaRel.RTL.__Global.Copy( v, __Global.StringFirst(), v.Length-1 ) }
          ) ;
        }
        else if( _exact ) {
          z = LorlaRel.RTL.__Global.Format( "(%s  =  '%s')", new object[]{ _field, v } ) ;
        }
        else {
          z = LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field, v } ) ;
        }

        if( __Global.IsStringEmpty( _query ) ) {
          _query = z ;
        }
        else {
          _query = _query + " OR " + z ;
        }
      }
      else {
        if( _gf.Name == FHouseNumber ) { // is a full house number? skip to next field
          return ;
        }

        // Each comma-separated item gets its own comparison. _value is cut down item by item and
        // ends as the last item, which closes the group.
        int i = LorlaRel.RTL.__Global.Pos( ",", _value ) ;
        if( i > __Global.StringFirst()-1 ) {
          z = "" ;
          do {
            if( __Global.IsStringEmpty( z ) ) {
              z = "(" ;
            }
            else {
              z = z + " OR " ;
            }

            z = z + LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field,
                  escapeValue( LorlaRel.RTL.__Global.Copy( _value, __Global.StringFirst(), i-__Global.StringFirst() ) ) } ) ;

            _value = LorlaRel.RTL.__Global.Copy( _value, i+1, __Global.StringLast(_value)-i ) ;
            i = LorlaRel.RTL.__Global.Pos( ",", _value ) ;
          } while( i != __Global.StringFirst()-1 ) ;

          z = z + " OR " + LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field, escapeValue( _value ) } ) ;

          z = z + ")" ;
        }
        else {
          z = LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field, escapeValue( _value ) } ) ;
        }

        if( __Global.IsStringEmpty( _query ) ) {
          _query = z ;
        }
        else {
          _query = _query + " AND " + z ;
        }
      }
    }

    /// <summary>
    /// Routes one resolved field to a query builder by its role: street and city names go to
    /// buildNameQuery, other fields to buildListQuery. On arc layers the house number does not
    /// filter; it sets _hasNumber and _number for matchShapes. On point layers it filters by value,
    /// or, when FOnAddress is set, it is kept in _address and _eventField with _event 1 for a
    /// per-shape callback.
    /// </summary>
    private void buildAddressQuery(
      ref string _query,
      ref string _eventField,
      string     _field,
      T_GeoField _gf,
      ref int    _hasNumber,
      ref string _value,
      ref int    _number,
      ref string _address,
      ref int    _event,
      bool       _exact
    ) {
      if( ( _gf.Name == FStreetName ) ||
          ( _gf.Name == FCityName )
      ) {
        buildNameQuery( ref _query, _field, ref _value, _exact ) ;
      }
      else if( _gf.Name == FHouseNumber ) {
        if( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc ) {
          _hasNumber = 1 ;
          _number = LorlaRel.RTL.__Global.StrToInt( _value ) ;
        }
        else {
          if( FOnAddress == null ) {
            buildValueQuery( ref _query, _field, _value ) ;
          }
          else {
            _address = _value ;
            _eventField = _field ;
            _event = 1 ;
          }
        }
      }
      else {
        buildListQuery( ref _query, _field, ref _value ) ;
      }
    }

    /// <summary>
    /// Registers both end points of every arc that matches _query and has TagInternal 0 in _nodes,
    /// under the arc's uid. _shp, _arc and _ptg end up holding the last values seen.
    /// </summary>
    private void collectNodes(
      string            _query,
      ref DRAROVEL_Shape    _shp,
      ref DRAROVEL_ShapeArc _arc,
      ref DRAROVEL_Point    _ptg,
      T_nodeList        _nodes
    ) {
      foreach( DRAROVEL_Shape entry in FLayer.Loop( __Global.GisWholeWorld(), _query ) ) {
        _shp = entry ;
        if( _shp is DRAROVEL_ShapeArc) {
          _arc = _shp as DRAROVEL_ShapeArc ;

          if( _arc.TagInternal != 0 ) continue ;

          DRAROVEL_ShapeArc ln = _arc ;
          _ptg = ln.GetPoint( 0 ,0 ) ;
          _nodes.Add( _ptg, _arc.Uid ) ;

          _ptg = ln.GetPoint( ln.GetNumParts()-1, ln.GetPartSize( ln.GetNumParts()-1 )-1 ) ;
          _nodes.Add( _ptg, _arc.Uid ) ;
        }
      }
    }

    /// <summary>
    /// Runs one query and records its matches. Arcs are added at their midpoint with no side when
    /// there is no house number. With a number, each arc's ranges are read: if this query serves
    /// both sides, the ranges are equal and they hold the number, a no-side result is added. The
    /// left range then yields side -1 and the right range side 1, each only when parity holds.
    /// Points are added directly, or only when FOnAddress accepts them.
    /// </summary>
    private void matchShapes(
      string         _query,
      string         _eventField,
      int            _hasNumber,
      string         _leftQuery,
      string         _rightQuery,
      ref DRAROVEL_Shape _shp,
      ref DRAROVEL_Shape _shp0,
      ref double     _dist,
      ref int        _side,
      ref int        _count,
      bool           _firstMatch,
      ref T_GeoField _gf,
      ref int        _lf,
      ref int        _lt,
      ref int        _rf,
      ref int        _rt,
      int            _number,
      ref bool       _parity,
      int            _event,
      string         _address,
      ref bool       _found,
      bool           _addToLayer
    ) {
      // x1 and y2 mark this query as the left or the right query. They stay 0 without a house
      // number, so the range tests are skipped.
      int x1 = 0, y2 = 0 ;
      if( _hasNumber==1 ) {
        if( _query==_leftQuery ) {
          x1 = 1 ;
        }
        if( _query==_rightQuery ) {
          y2 = 1 ;
        }
      }

      foreach( DRAROVEL_Shape entry in FLayer.Loop( __Global.GisWholeWorld(), _query ) ) {
        _shp = entry ;

        if( ( FShapeType==DRAROVEL_ShapeType.gisShapeTypeArc ) && ( _shp is DRAROVEL_ShapeArc ) ) {
          if( _shp.Length() > 0 ) {
            _shp0 = _shp ;
            if( _hasNumber == 0 ) {
              _dist = 0.5 ;
              _side = 0 ;
              addResultEx( _shp0, ref _shp, _dist, _side, ref _found, ref _count, _number, ref _gf,
                           _hasNumber, _lf, _lt, _rf, _rt, _addToLayer ) ;
              if( _count >= 256 ) return ;
              if( _firstMatch ) return ;
            }
            else {
              _gf = null ;
              // Finds the house number field mapping; its Left/Left2 and Right/Right2 name the
              // range fields.
              for( int z=0; z<=FFields.Count-1; ++z ) {
                _gf = FFields[z] as T_GeoField ;
                if( _gf.Name == FHouseNumber ) {
                  break ;
                }
              }

              try {
                _lf = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString(_shp.GetField( _gf.Left )) ) ;
              }
              catch( Exception ) {
                _lf = 0 ;
              }

              try {
                _lt = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString(_shp.GetField( _gf.Left2 )) ) ;
              }
              catch( Exception ) {
                _lt = 0 ;
              }

              try {
                _rf = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString(_shp.GetField( _gf.Right )) ) ;
              }
              catch( Exception ) {
                _rf = 0 ;
              }

              try {
                _rt = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString(_shp.GetField( _gf.Right2 )) ) ;
              }
              catch( Exception ) {
                _rt = 0 ;
              }


              // Example: ranges 1 to 9 on both sides and number 5 give a no-side result at
              // fraction (5-1)/(9-1) = 0.5.
              if( ( x1==1 ) &&
                  ( y2==1 ) &&
                  ( _lf==_rf && _lt==_rt ) &&
                   (( ( _lf <= _number ) && ( _number <= _lt ) ) || ( ( _lt <= _number ) && ( _number <= _lf ) ) )
              ) {
                _side = 0 ;
                if( _lt==_lf ) {
                  _dist = 0.5 ;
                }
                else {
                  _dist = 1.0 * ( _number - _lf ) / ( _lt - _lf ) ;
                }

                addResultEx( _shp0, ref _shp, _dist, _side, ref _found, ref _count, _number, ref _gf,
                             _hasNumber, _lf, _lt, _rf, _rt, _addToLayer ) ;
                if( _count >= 256 ) return ;
                if( _firstMatch ) return ;
              }

              if( ( x1 == 1 ) &&
                  ( ( ( _lf <= _number ) && ( _number <= _lt ) ) || ( ( _lt <= _number ) && ( _number <= _lf ) ) )
              ) {
                // Parity holds only when both range ends and the number are all odd or all even.
                _parity = ( ( _lf & 1 ) - ( _number & 1 ) ) == ( ( _number & 1 ) - ( _lt & 1 ) ) ;
                if( _parity ) {
                  _side = -1 ;
                  if( _lt==_lf ) {
                    _dist = 0.5 ;
                  }
                  else {
                    _dist = 1.0 * ( _number-_lf ) / ( _lt-_lf ) ;
                  }

                  addResultEx( _shp0, ref _shp, _dist, _side, ref _found, ref _count, _number, ref _gf,
                               _hasNumber, _lf, _lt, _rf, _rt, _addToLayer ) ;
                  if( _count >= 256 ) return ;
                  if( _firstMatch ) return ;
                }
              }

              if( ( y2 == 1 ) &&
                  ( ( ( _rf <= _number ) && ( _number <= _rt ) ) || ( ( _rt <= _number ) && ( _number <= _rf ) ) )
              ) {
                _parity = ( ( _rf & 1 ) - ( _number & 1 ) ) == ( ( _number & 1 ) - ( _rt & 1 ) ) ;
                if( _parity ) {
                  _side = 1 ;
                  if( _rt==_rf ) {
                    _dist = 0.5 ;
                  }
                  else {
                    _dist = 1.0 * ( _number-_rf ) / ( _rt-_rf ) ;
                  }

                  addResultEx( _shp0, ref _shp, _dist, _side, ref _found, ref _count, _number, ref _gf,
                               _hasNumber, _lf, _lt, _rf, _rt, _addToLayer ) ;
                  if( _count >= 256 ) return ;
                  if( _firstMatch ) return ;
                }
              }
            }
          }
        }
        else if( ( FShapeType==DRAROVEL_ShapeType.gisShapeTypePoint ) && ( _shp is DRAROVEL_ShapePoint ) ) {
          // With _event 0 every point is added. With _event 1 the callback receives the requested
          // number text and the shape's _eventField value, and must return true.
          if( ( _event == 0 ) ||
              ( ( _event == 1 ) &&
                ( FOnAddress( _address, __Global.VarToString( _shp.GetField( _eventField ) ) ) == true ) )
          ) {
            _shp0 = _shp ;
            addPointResult( _shp0, ref _shp, ref _found, ref _count, ref _gf ) ;
            if( _count >= 256 ) return ;

            if( _firstMatch ) return ;
          }
        }
      }
    }

    /// <summary>
    /// Matches second-street arcs against the node list. Each end point of each arc in _query is
    /// looked up in _nodes, and every arc found there is added to _foundNodes as (point, that uid,
    /// this arc's uid). Afterwards every found node, or only the first with _firstMatch, is
    /// recorded through addCrossingEx. _foundNodes is shared across calls, so earlier nodes are
    /// offered again, and addCrossingEx drops the duplicates.
    /// </summary>
    private void matchNodes(
      string              _query,
      ref DRAROVEL_Shape      _shp,
      ref DRAROVEL_ShapeArc   _arc,
      ref DRAROVEL_Point      _ptg,
      ref DRAROVEL_Strings    _uids,
      T_nodeList          _nodes,
      T_foundNodeList     _foundNodes,
      bool                _firstMatch,
      ref T_GeoField      _gf
    ) {
      foreach( DRAROVEL_Shape entry in FLayer.Loop( __Global.GisWholeWorld(), _query ) ) {
        _shp = entry ;
        if( _shp is DRAROVEL_ShapeArc) {
          _arc = _shp as DRAROVEL_ShapeArc ;

          DRAROVEL_ShapeArc ln = _arc ;
          _ptg = ln.GetPoint( 0 ,0 ) ;
          _uids = new DRAROVEL_StringList() ;

          _nodes.Find( _ptg, ref _uids ) ;
          for( int n=0; n<=_uids.Count-1; ++n )
          {
            _foundNodes.Add( _ptg, LorlaRel.RTL.__Global.StrToInt( _uids[n] ), _arc.Uid ) ;
            if( FQueries.Count >= 256 ) break ;
            if( _firstMatch ) break ;
          }

          _ptg = ln.GetPoint( ln.GetNumParts()-1, ln.GetPartSize( ln.GetNumParts()-1 )-1 ) ;
          _uids.Clear() ;
          _nodes.Find( _ptg, ref _uids ) ;
          for( int n=0; n<=_uids.Count-1; ++n )
          {
            _foundNodes.Add( _ptg, LorlaRel.RTL.__Global.StrToInt( _uids[n] ), _arc.Uid ) ;
            if( FQueries.Count >= 256 ) break ;
            if( _firstMatch ) break ;
          }

          // _uids is allocated for each arc and released here.
          freeObject( ref _uids ) ;

          if( FQueries.Count >= 256 ) {
            break ;
          }

          if( ( _foundNodes.Count > 0 ) && ( _firstMatch ) ) {
            break ;
          }
        }
      }

      for( int n=0; n<=_foundNodes.Count-1; ++n ) {
        T_foundNode node = _foundNodes[n] ;
        addCrossingEx( node.Uid, node.UidEx, node.Ptg, ref _gf ) ;

        if( _firstMatch ) {
          break ;
        }
      }
    }



    /// <summary>
    /// Records one ParseEx result on an arc. Position and side offset follow the same rule as
    /// addResult. An arc already present in FUids is neither added again nor counted. The query
    /// text comes from formatAddress. The extended query lists the arc's mapped field values, with
    /// the house number written as "Name=n OR " for each range that holds it, or as '0' or ' ' when
    /// there was no number.
    /// </summary>
    private void addResultEx(
      DRAROVEL_Shape     _shape,
      ref DRAROVEL_Shape _shp,
      double         _dist,
      int            _side,
      ref bool       _found,
      ref int        _count,
      int            _number,
      ref T_GeoField _gf,
      int            _hasNumber,
      int            _lf,
      int            _lt,
      int            _rf,
      int            _rt,
      bool           _addToLayer
    ) {
      DRAROVEL_Point ptg ;
      DRAROVEL_Point ptgS ;

      double rd, dd, dt ;
      int nr = 0 ;
      DRAROVEL_Shape shp, shp1, shp2 ;

      double dDist ;

      _shp = _shape ;
      if( _shp == null ) {
        return ;
      }

      _shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      try {
        dt = _shp.Length() ;
        rd = _dist ;
        dd = 1.5 * Offset ;
        if( dd == 0 ) {
          rd = dt/2;
        }
        else if( ( dt >= 2*dd ) && ( rd >= 0 ) ) {
          if( rd * dt < dd ) {
            rd = dd ;
          }
          else if( rd * dt > dt-dd ) {
            rd = dt-dd ;
          }
          else {
            rd *= dt ;
          }
        }
        else {
          rd = dt/2;
        }

        switch( _side ) {
          case 1:
            {
              ptg = (_shp as DRAROVEL_ShapeArc ).GetPointOnLine( rd, Offset ) ;
            }
          break ;
          case -1:
            {
              ptg = (_shp as DRAROVEL_ShapeArc ).GetPointOnLine( rd,  -Offset ) ;
            }
          break ;
          default:
            {
              ptg = (_shp as DRAROVEL_ShapeArc ).GetPointOnLine( rd, 0 ) ;
            }
          break ;
        }
      }
      finally {
        _shp.Unlock() ;
      }

      // The duplicate check by uid runs after the point has been computed. It returns before
      // _found and _count change.
      for( nr=0; nr<=FUids.Count-1; ++nr ) {
        if( (FUids[nr] as T_GeoInteger).Value == _shape.Uid ) {
          return ; //line exists
        }
      }

      _found = true ;
      ++_count ;
      FUids.Add( new T_GeoInteger( _shape.Uid ) ) ;

      if( _side == 0 ) {
          FUidsEx.Add( new T_GeoInteger( -2 ) ) ; // FORCE TO WRITE SIDE OF UID
      }
      else {
          FUidsEx.Add( new T_GeoInteger( -1 ) ) ; // FORCE TO WRITE SIDE OF UID
      }

      FPoints.Add( new T_GeoPoint( ptg ) ) ;
      FQueries.Add( formatAddress( _shape.Uid, _side, _number ) ) ;

      string fld = "" ;
      string fv ;
      for( int x=0; x<=FFields.Count-1; ++x ) {
        _gf = FFields[x] as T_GeoField ;
        if( _gf.Name == FHouseNumber ) { // house number
          if( _hasNumber==1 ) {
            fv = LorlaRel.RTL.__Global.IntToStr(_number) ;
            if( ( _number >= _lf ) && ( _number <= _lt ) || ( _number >= _lt ) && ( _number <= _lf ) ) {
              fld = fld + _gf.Name + "=" + fv + " OR " ;
            }

            if( ( _number >= _rf ) && ( _number <= _rt ) || ( _number >= _rt ) && ( _number <= _rf ) ) {
              fld = fld + _gf.Name + "=" + fv + " OR " ;
            }
          }
          else {
            fld = fld + _gf.Name + "='0' OR " ;
            fld = fld + _gf.Name + "=' '" ;
          }
        }
        else {
          fv = escapeValue( __Global.VarToString(_shp.GetField( _gf.Left )) ) ;
          if( _gf.Left == _gf.Right  ) {
            fld = fld + _gf.Name + "='" + fv + "'" ;
          }
          else {
            fld = fld + _gf.Name + "='" + fv + "'" ;
            fv = escapeValue( __Global.VarToString(_shp.GetField( _gf.Right )) ) ;
            fld = fld + _gf.Name + "='" + fv + "' " ;
          }
        }
      }

      FQueriesEx.Add( fld ) ;

      if( !_addToLayer ) return ;

      // The add-to-layer key combines the upper-cased filter with the uid.
      fld = LorlaRel.RTL.__Global.UpperCase( fld ) + "__" + LorlaRel.RTL.__Global.IntToStr(_shp.Uid) ;
      if( FAddedShapes.Find( fld, ref nr ) ) {
        return ;
      }
      FAddedShapes.Add( fld ) ;

      if( _shp.GetNumParts() < 0 ) {
        return ;
      }

      int spart = _shp.GetPartSize( 0 ) ;
      if( spart < 0 ) {
        return ;
      }

      _shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;

      try {
        // dd is the position as a fraction of the length, stored in each piece's "dist" field.
        dd = rd / _shp.Length() ;

        int ns = 0 ;

        shp = FLayerGeocoded.AddShape( _shp, true ) ;
        shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;

        try {
          shp.SetField( "UID", _shp.Uid ) ;
          shp.SetField( "side", 1 ) ;
          shp.SetField( "dist", dd ) ;
          shp.TagInternal = 1 ;
          shp.Reset() ;
          shp.AddPart() ;

          dDist = 0 ;

          ptgS = _shp.GetPoint( 0, 0 ) ;
          shp.AddPoint( ptgS ) ;
          // np walks part 0. The first vertex at or past rd becomes ns, the start of the second
          // piece.
          for( int np=1; np<=spart-1; ++np ) {
            DRAROVEL_Point ppg = _shp.GetPoint( 0, np ) ;
            dDist += __Global.GisPoint2Point( ptgS, ppg ) ;
            if( dDist < rd ) {
              shp.AddPoint( ppg ) ;
              ptgS = ppg ;
            } else {
              ns = np;
              break ;
            }
          }
          shp.AddPoint( (_shp as DRAROVEL_ShapeArc ).GetPointOnLine( rd, 0 ) ) ;
        }
        finally {
          shp.Unlock() ;
        }


        shp1 = FLayerGeocoded.AddShape( _shp, true ) ;
        shp1.Lock( DRAROVEL_Lock.gisLockProjection ) ;

        try {
          shp1.SetField( "UID", _shp.Uid ) ;
          shp1.SetField( "side", 2 ) ;
          shp1.SetField( "dist", dd ) ;
          shp1.TagInternal = 1 ;
          shp1.Reset() ;
          shp1.AddPart() ;

          shp1.AddPoint( (_shp as DRAROVEL_ShapeArc ).GetPointOnLine( rd, 0 ) ) ;
          for( int np=ns; np<=spart-1; ++np ) {
            DRAROVEL_Point ppg = _shp.GetPoint( 0, np ) ;
            shp1.AddPoint( ppg ) ;
          }
        }
        finally {
          shp1.Unlock() ;
        }

      }
      finally {
        _shp.Unlock() ;
      }

      if( ( _side == 1 ) || ( _side == -1 ) ) {
        _shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
        try {
          shp2 = FLayerGeocoded.AddShape( _shp ) ;
          shp2.Lock( DRAROVEL_Lock.gisLockProjection ) ;
          try {
            shp2.SetField( "UID", _shp.Uid ) ;
            shp2.SetField( "side", 3 ) ;
            shp2.SetField( "dist", dd ) ;
            shp2.TagInternal = 2 ;
            shp2.Reset() ;
            shp2.AddPart() ;

            shp2.AddPoint( (_shp as DRAROVEL_ShapeArc ).GetPointOnLine( rd, 0 ) ) ;
            shp2.AddPoint( ptg ) ;
          }
          finally {
            shp2.Unlock() ;
          }

        }
        finally {
          _shp.Unlock() ;
        }
      }
    }




    /// <summary>
    /// Records a point-layer result: the shape's own point, 0 in FUidsEx, the formatted address and
    /// a filter of the mapped field values.
    /// </summary>
    private void addPointResult(
      DRAROVEL_Shape     _shape,
      ref DRAROVEL_Shape _shp,
      ref bool       _found,
      ref int        _count,
      ref T_GeoField _gf
    ) {
      _shp = _shape as DRAROVEL_ShapePoint ;
      if( _shp == null ) {
        return ;
      }

      _found = true ;
      ++_count ;

      DRAROVEL_Point ptg = _shp.GetPoint( 0, 0 ) ;
      FUids.Add( new T_GeoInteger( _shape.Uid ) ) ;
      FUidsEx.Add( new T_GeoInteger( 0 ) ) ;
      FPoints.Add( new T_GeoPoint( ptg ) ) ;
      FQueries.Add( formatAddress( _shape.Uid ) ) ;

      string fld = "" ;
      for( int i=0; i<=FFields.Count-1; ++i ) {
        _gf = FFields[i] as T_GeoField;
        string fv = escapeValue( __Global.VarToString(_shp.GetField( _gf.Left )) ) ;
        if( _gf.Left == _gf.Right  ) {
          fld = fld + _gf.Name + "='" + fv + "'" ;
        }
        else {
          fld = fld + _gf.Name + "='" + fv + "'" ;
          fv = escapeValue( __Global.VarToString(_shp.GetField( _gf.Right )) ) ;
          fld = fld + _gf.Name + "='" + fv + "' " ;
        }
      }

      FQueriesEx.Add( fld ) ;
    }

    /// <summary>
    /// Adds a street or city name condition, joined with AND. "*Oak" becomes a LIKE for values
    /// ending in oak, "Oak*" for values starting with it and "*Oak*" for values containing it,
    /// after '-' and ' ' are stripped and case is lowered. Plain names use equality when _exact is
    /// set, and the getCompareFormat template otherwise.
    /// </summary>
    private void buildNameQuery(
      ref string _query,
      string     _field,
      ref string _value,
      bool       _exact
    ) {
      string z ;

      string v = _value ;
      escapeQuotes( ref v ) ;

      if( ( v[__Global.StringFirst()]=='*' )&&( v[__Global.StringLast(v)]=='*' ) ) {
        z = LorlaRel.RTL.__Global.Format( "(LOWER(REPLACE(REPLACE(%s,'-',''),' ',''))  LIKE  LOWER(REPLACE(REPLACE('%%%s%%','-',''),' ','')))",
            new object[]{ _field, LorlaRel.RTL.__Global.Copy( v, (__Global.StringFirst()+1), v.Length-2 ) }
        ) ;
      }
      else if( ( v[__Global.StringFirst()]=='*' ) ) {
        z = LorlaRel.RTL.__Global.Format( "(LOWER(REPLACE(REPLACE(%s,'-',''),' ',''))  LIKE  LOWER(REPLACE(REPLACE('%%%s','-',''),' ','')))",
            new object[]{ _field, LorlaRel.RTL.__Global.Copy( v, (__Global.StringFirst()+1), v.Length-1 ) }
        ) ;
      }
      else if( ( v[__Global.StringLast(v)]=='*' ) ) {
        z = LorlaRel.RTL.__Global.Format( "(LOWER(REPLACE(REPLACE(%s,'-',''),' ',''))  LIKE  LOWER(REPLACE(REPLACE('%s%%','-',''),' ','')))",
            new object[]{ _field, LorlaRel.RTL.__Global.Copy( v, __Global.StringFirst(), v.Length-1 ) }
        ) ;
      }
      else if( _exact ) {
        z = LorlaRel.RTL.__Global.Format( "(%s  =  '%s')", new object[]{ _field, v } ) ;
      }
      else {
        z = LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field, v } ) ;
      }

      if( __Global.IsStringEmpty( _query ) ) {
        _query = z ;
      }
      else {
        _query = _query + " AND " + z ;
      }
    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside a quoted literal: O'Brien becomes
    /// O''Brien.
    /// </summary>
    private void escapeQuotes(
      ref string _value
    ) {
      int i ;
      string s0 = "" ;

      for( i=__Global.StringFirst(); i<=__Global.StringLast(_value); ++i ) {
        if( _value[i]=='\'' ) {
          s0 += "''" ;
        }
        else {
          s0 += new string( _value[i],1 ) ;
        }
      }

      _value = s0 ;
    }

    /// <summary>
    /// Empty input is returned as is, without escaping.
    /// </summary>
    private string escapeValue(
      string _value
    ) {
      string result = _value ;

      if( !__Global.IsStringEmpty( result ) ) {
        escapeQuotes( ref result ) ;
      }

      return result ;
    }

    /// <summary>
    /// Adds one getCompareFormat comparison, joined with AND.
    /// </summary>
    private void buildValueQuery(
      ref string _query,
      string     _field,
      string     _value
    ) {
      string z = LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field, escapeValue( _value ) } ) ;

      if( __Global.IsStringEmpty( _query ) ) {
        _query = z ;
      }
      else {
        _query = _query + " AND " + z ;
      }
    }

    /// <summary>
    /// Works like the non-name branch of buildCrossingQuery, but always joins with AND. Example:
    /// "2,4" for field F gives an OR group of F compared with '2' and F compared with '4'; _value
    /// ends as "4".
    /// </summary>
    private void buildListQuery(
      ref string _query,
      string     _field,
      ref string _value
    ) {
      string z ;
      int i = LorlaRel.RTL.__Global.Pos( ",", _value ) ;
      if( i > __Global.StringFirst()-1 ) {
        z = "" ;
        do {
          if( __Global.IsStringEmpty( z ) ) {
            z = "(" ;
          }
          else {
            z = z + " OR " ;
          }

          z = z + LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field,
                escapeValue( LorlaRel.RTL.__Global.Copy( _value, __Global.StringFirst(), i-__Global.StringFirst() ) ) } ) ;

          _value = LorlaRel.RTL.__Global.Copy( _value, i+1, __Global.StringLast(_value)-i ) ;
          i = LorlaRel.RTL.__Global.Pos( ",", _value ) ;
        } while( i != __Global.StringFirst()-1 ) ;

        z = z + " OR " + LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field, escapeValue( _value ) } ) ;
        z = z + ")" ;
      }
      else {
        z = LorlaRel.RTL.__Global.Format( getCompareFormat(_field), new object[]{ _field, escapeValue( _value ) } ) ;
      }

      if( __Global.IsStringEmpty( _query ) ) {
        _query = z ;
      }
      else {
        _query = _query + " AND " + z ;
      }
    }

    /// <summary>
    /// Estimates the house number at distance _dist along an arc from the range on the given side:
    /// Left/Left2 for -1, Right/Right2 otherwise. Unreadable range values count as 0. At the arc
    /// ends it returns the range ends. Inside, the step from nfrom is rounded to an even count,
    /// keeping nfrom's parity. Example: range 2 to 20, length 100 and distance 40 give 40×18/100/2
    /// = 3.6, rounded to 4, so 2 + 8 = 10; range 20 to 2 gives 20 − 8 = 12.
    /// </summary>
    private int interpolateNumber(
      DRAROVEL_Shape _shape,
      int        _side,
      double     _dist
    ) {
      DRAROVEL_ShapeArc arc ;
      T_GeoField  gf = null ;
      int result = 0 ;
      int nfrom, nto ;

      arc = _shape as DRAROVEL_ShapeArc;
      gf = null ;
      for( int k = 0; k<=FFields.Count-1; ++k ) {
        gf = FFields[k] as T_GeoField;
        if( gf.Name == FHouseNumber ) {
          break ;
        }
      }

      if( ( gf == null ) ) {
        return result ;
      }

      if( _side == -1 ) { // left
        try {
          nfrom = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString(arc.GetField( gf.Left )) ) ;
        }
        catch( Exception ) {
          nfrom = 0 ;
        }

        try {
          nto = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString(arc.GetField( gf.Left2 )) ) ;
        }
        catch( Exception ) {
          nto = 0 ;
        }
      }
      else {
          try {
            nfrom = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString(arc.GetField( gf.Right )) ) ;
          }
          catch( Exception ) {
            nfrom = 0 ;
          }

          try {
            nto = LorlaRel.RTL.__Global.StrToInt( __Global.VarToString(arc.GetField( gf.Right2 )) ) ;
          }
          catch( Exception ) {
            nto = 0 ;
          }
      }

      if( _dist==0 ) {
        result = nfrom;
      }
      else if( _dist==arc.Length() ) {
        result = nto ;
      }
      else if( nfrom < nto ) {
        result =  (int)( nfrom + LorlaRel.RTL.__Global.Round( _dist*( nto-nfrom )/arc.Length()/2 ) * 2 ) ;
      }
      else {
        result = (int)( nfrom - LorlaRel.RTL.__Global.Round( _dist*( nfrom-nto )/arc.Length()/2 ) * 2 ) ;
      }

      return result ;
    }


    #endregion Private procedures
  }
}
