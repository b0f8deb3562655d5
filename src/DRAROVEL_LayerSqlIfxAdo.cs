/*
 * Reads and writes vector geometry for a SQL layer through a DRAROVEL_DbAdo object that the
 * constructor creates and doDestroy frees. A geometry is read as text in numbered parts: part 0
 * holds the total length, then parts 1 to n, each up to getBufferSize characters, are placed by
 * position into one string that is parsed as WKT and moved into the cursor's reusable typed shape.
 * Writing is split across calls: sqlTableAppend or sqlTableOpenWrite sets fAppendMode and prepares
 * the cursor's parameters, sqlTableSetGeometry stores the geometry as a cast expression, and
 * sqlTablePost then runs the append or update command.
 */
namespace LorlaRel.NDK
{
  using System ;
  using LorlaRel.RTL;

  /// <summary>
  /// Layer class for Informix data store using ADO.
  /// </summary>
  public class DRAROVEL_LayerSqlIfxAdo : LorlaRel.NDK.DRAROVEL_LayerSqlIfxAbstract
  {
    /// <summary>
    /// Set true by sqlTableAppend and false by sqlTableOpenWrite, and read by sqlTablePost to pick
    /// the command; it starts false, so a post with neither call before it runs the update command.
    /// </summary>
    private bool fAppendMode;

    #region protected

    /// <summary>
    /// Writes _part over _text starting at the zero-based index _idx.
    /// </summary>
    private static String placePart( String _text, String _part, int _idx )
    {
      // A null text is treated as empty so that Remove and Insert can run.
      if ( _text == null )
        _text = "" ;
      // An index past the end is clamped, so the part is appended instead of throwing.
      if ( _idx > _text.Length )
        _idx = _text.Length ;
      // Only as many characters as the part holds are removed, so it overwrites in place:
      // "abcdef", "XY", 2 gives "abXYef", and "abc", "XY", 5 clamps to 3 and gives "abcXY".
      return _text.Remove( _idx, Math.Min( _part.Length, _text.Length - _idx ) ).Insert( _idx, _part ) ;
    }

      /// <inheritdoc/>
    protected override void sqlQueryGetGeometry( int _uid,
                                                 DRAROVEL_ShapeType _shapetype,
                                                 int _cursor
                                               )
    {
      // Rebuilds the shape for _uid into cursorSql[_cursor].currShape, always reading through
      // cursor id 2; any error escapes to the outer catch and is dropped, leaving currShape as it
      // then stands.
      int lenS ;
      int lenC ;
      String geometry = null ;
      object val ;
      object obj ;

      try
      {
        try
        {
          // Part 0 of the row yields the total length of the geometry text, not the text itself.
          sqlTableOpenReadEx(
            2,
            nameTableGeometry,
            _uid,
            0
          ) ;
          lenC = __Global.VarToInt32( oGisDb.sqlTableGetField( 2, nameColumnGeometry ) ) ;
          oGisDb.sqlTableClose( 2 );
        }
        catch( Exception e )
        {
          // A failed length read counts as no geometry, and cursor 2 is still closed so the part
          // reads below can reopen it.
          lenC = 0 ;
          oGisDb.sqlTableClose( 2 );
        }

        // With no length, the method returns without touching currShape.
        if ( lenC == 0 )
          return ;

        // Fills the string with the filler text from the index StringFirst returns up to lenC, so
        // every part can be overwritten by position; parts that come back empty leave the filler
        // in place.
        lenS = __Global.StringFirst() ;
        while ( lenS < ( ( lenC ) ) )
        {
          LorlaRel.RTL.__Global.Insert( LorlaRel.NDK.DBTypes.SQL_WKS_EMPTY, ref geometry, lenS ) ;
          lenS++ ;
        }
        lenS = 1 ;
        // Number of parts is the length divided by the buffer size, rounded up: 2500 characters
        // with a 1000 buffer gives Ceil(2.5) = 3 parts, numbered 1 to 3.
        while ( lenS <= LorlaRel.RTL.__Global.Ceil( ( 1.0 * ( lenC ) / getBufferSize() ) ) )
        {
          try
          {
            sqlTableOpenReadEx( 2,
                                nameTableGeometry,
                                _uid,
                                lenS ) ;
            val = oGisDb.sqlTableGetField( 2, nameColumnGeometry ) ;
            // Each part lands at the zero-based index buffer size × (part − 1), so part 2 with a
            // buffer of 1000 starts at index 1000 (character 1001).
            if ( !LorlaRel.RTL.__Global.VarIsEmpty(val) && !LorlaRel.RTL.__Global.VarIsNull(val) )
              geometry = placePart( geometry, Convert.ToString( val ), getBufferSize() * ( lenS - 1 ) ) ;
              
            oGisDb.sqlTableClose( 2 );
          }
          catch( Exception e )
          {
            oGisDb.sqlTableClose( 2 );
            // On a failed part read, cursor 2 is closed and the text gathered so far is cleared,
            // while the loop goes on with the next part.
            geometry = "";
          }
          lenS++ ;
        }

        // Frees the shape left from an earlier read before a new one is parsed.
        obj = cursorSql [ _cursor ].currShape ;
        __Global.FreeObject( ref obj ) ;
        cursorSql [ _cursor ].currShape = obj as DRAROVEL_Shape ;
        try
        {
          // Parses the assembled text as WKT, passing this layer as the owner.
          cursorSql [ _cursor ].currShape = __Global.GisCreateShapeFromWKT( geometry, null, null, false, -1, this ) ;
        }
        catch( Exception e )
        {
          // A parse failure frees whatever currShape holds, so the null check below ends the
          // method.
          obj = cursorSql [ _cursor ].currShape ;
          __Global.FreeObject( ref obj ) ;
          cursorSql [ _cursor ].currShape = obj as DRAROVEL_Shape ;
        }

        if ( cursorSql [ _cursor ].currShape == null )
          return ;

        // For the four handled types, the cursor's reusable typed object takes the parsed shape's
        // data with _uid and this layer, the parsed temporary is freed, and currShape then points
        // to the reusable object.
        switch ( cursorSql [ _cursor ].currShape.ShapeType )
        {
          case DRAROVEL_ShapeType.gisShapeTypePoint :
            cursorSql [ _cursor ].currPoint.Recreate( cursorSql [ _cursor ].currShape, null, false, _uid, this ) ;
            obj = cursorSql [ _cursor ].currShape ;
            __Global.FreeObject( ref obj ) ;
            cursorSql [ _cursor ].currShape = obj as DRAROVEL_Shape ;
            cursorSql [ _cursor ].currShape = cursorSql [ _cursor ].currPoint ;
            break ;
          case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
            cursorSql [ _cursor ].currMultipoint.Recreate( cursorSql [ _cursor ].currShape, null, false, _uid, this ) ;
            obj = cursorSql [ _cursor ].currShape ;
            __Global.FreeObject( ref obj ) ;
            cursorSql [ _cursor ].currShape = obj as DRAROVEL_Shape ;
            cursorSql [ _cursor ].currShape = cursorSql [ _cursor ].currMultipoint ;
            break ;
          case DRAROVEL_ShapeType.gisShapeTypeArc :
            cursorSql [ _cursor ].currArc.Recreate( cursorSql [ _cursor ].currShape, null, false, _uid, this ) ;
            obj = cursorSql [ _cursor ].currShape ;
            __Global.FreeObject( ref obj ) ;
            cursorSql [ _cursor ].currShape = obj as DRAROVEL_Shape ;
            cursorSql [ _cursor ].currShape = cursorSql [ _cursor ].currArc ;
            break ;
          case DRAROVEL_ShapeType.gisShapeTypePolygon :
            cursorSql [ _cursor ].currPolygon.Recreate( cursorSql [ _cursor ].currShape, null, false, _uid, this ) ;
            obj = cursorSql [ _cursor ].currShape ;
            __Global.FreeObject( ref obj ) ;
            cursorSql [ _cursor ].currShape = obj as DRAROVEL_Shape ;
            cursorSql [ _cursor ].currShape = cursorSql [ _cursor ].currPolygon ;
            break ;
          // Any other shape type leaves no current shape.
          default :
            cursorSql [ _cursor ].currShape = null ;
            break ;
        }
      }
      catch( Exception e )
      {}
    }

    /// <inheritdoc/>
    protected override String  sqlQueryNameGEOUID( int _cursor ) {
    // A negative fixGEOUID means the GEOUID command has not yet been chosen; the first call asks
    // the database to choose between commands 0 and 1, and later calls reuse the stored index.
    if (fixGEOUID < 0) {
      fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID( 0 ), getCmdGEOUID( 1 ), _cursor ) ;
    }
    String result = getCmdGEOUID( fixGEOUID ) ;
    return result ;
  }

    /// <inheritdoc/>
    protected override object sqlQueryGetGEOUID( int _cursor ) {
    // Reads the GEOUID value from the column named by sqlQueryNameGEOUID, which settles fixGEOUID
    // on first use.
    object result = oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ), _cursor ) ;
    return result ;
  }

    /// <inheritdoc/>
    protected internal void sqlTableOpenReadEx( int          _id,
                                                String       _table,
                                                int          _uid,
                                                int          _part
                                              )
  {
    // The select names one part of one row; sqlQueryGetGeometry passes part 0 for the length and 1
    // to n for the text.
    String cmd = prepareSelectCommandEx( _table, _uid, _part ) ;

    oGisDb.sqlTableOpenRead( _id,
                             cmd
                           );
  }

    /// <inheritdoc/>
    protected override void sqlTableAppend( int    _id,
                                            String _table
                                          ) {
    fAppendMode = true ;
    // Only prepares cursor _id's parameters; nothing reaches the database until sqlTablePost.
    prepareParamsCommand( _table, oGisDb.sqlGetParams( _id ) ) ;
  }

    /// <inheritdoc/>
    protected override void sqlTableOpenWrite( int    _id,
                                               String _table,
                                               String _uidCol,
                                               int    _uidVal
                                             ) {
    fAppendMode = false ;
    // Same preparation as for appending, but marks the next post as an update.
    prepareParamsCommand( _table, oGisDb.sqlGetParams( _id ) ) ;
  }

    /// <inheritdoc/>
    protected override void sqlTablePost( int _id ) {
    // Uses the mode set by whichever of sqlTableAppend or sqlTableOpenWrite ran last, with the
    // parameters filled since then.
    if (fAppendMode) {
      oGisDb.sqlExec( prepareAppendCommandEx( TableGeometry, oGisDb.sqlGetParams( _id ) ) ) ;
    } else {
      oGisDb.sqlExec( prepareUpdateCommandEx( TableGeometry, oGisDb.sqlGetParams( _id ) ) ) ;
    }
  }

    /// <inheritdoc/>
    protected override void sqlTableSetGeometry( int         _id,
                                                 String      _name,
                                                 DRAROVEL_Shape  _shp
                                               )
  {
    // The geometry is sent as text: the WKT and srId are formatted into the GEOMETRY cast
    // template, and no blob is passed.
    oGisDb.sqlTableSetGeometry( _id,
                                _name,
                                LorlaRel.RTL.__Global.Format( getCmdGEOMETRY_CAST(), new object[] { _shp.ExportToWKT(), srId } ),
                                null
                              );
  }

    /// <inheritdoc/>
    protected internal override int bindFieldInternal( String _field,
                                                       int _cursor
                                                     ) {
    int result = oGisDb.sqlBindField( _field, _cursor ) ;
    return result ;
  }

    /// <inheritdoc/>
    protected internal override object getBindedFieldInternal( Object _shape,
                                                               int    _field,
                                                               int    _cursor
                                                             ) {
    // Anything that is not a DRAROVEL_Shape yields the unassigned value.
    object val  = LorlaRel.RTL.__Global.Unassigned() ;
    DRAROVEL_Shape shp = _shape as DRAROVEL_Shape ;
    if ( shp == null )
      return val ;

    if ( shp.IsEditable ) {
      // For an editable shape whose record can be fetched, the binding is refreshed with -1 and
      // true before the field is read.
      if ( macroFetchRecord( shp.Uid, _cursor ) ) {
        oGisDb.sqlGetBindedField( -1, true, _cursor ) ;
      }
    }

    // The cursor's shape is reloaded only when it is missing or has a different Uid, and this flag
    // tells sqlGetBindedField whether the row changed.
    bool newShp = ( cursorSql[ _cursor ].currShape == null ) || ( cursorSql[ _cursor ].currShape.Uid != shp.Uid ) ;
    if ( newShp ) {
      cursorSql[ _cursor ].currShape = GetShape( shp.Uid, _cursor ) ;
    }

    val = oGisDb.sqlGetBindedField( _field, newShp, _cursor ) ;
    return val ;
  }

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      // FreeObject takes a ref object, so the field goes through a local and the value it leaves
      // is written back before base teardown.
      object obj = oGisDb ;
      __Global.FreeObject( ref obj );
      oGisDb = obj as DRAROVEL_DbAbstract ;
      base.doDestroy();
    }
    #endregion
    #region public
    /// <summary>
    /// Constructor.
    /// </summary>
    public DRAROVEL_LayerSqlIfxAdo()
      :base()
    {
      oGisDb = new DRAROVEL_DbAdo() ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return MetaClass.fInstance ;
    }
    #endregion

    #region DRAROVEL_LayerAbstract
    /// <inheritdoc/>
    override public void Build( String         _path,
                                DRAROVEL_Extent _extent,
                                DRAROVEL_ShapeType _type,
                                DRAROVEL_DimensionType _dim )
    {
      try
      {
        // Creates the database table for the layer, with the generic create mode that includes
        // WKS.
        oGisDb.sqlBuild( _path, _extent, _type, NDK. DBTypes.SQL_CREATE_GENERIC_WITH_WKS, Name );
      }
      finally
      {
        // In finally, so base.Build runs even when sqlBuild throws; that exception still
        // propagates afterwards.
        base.Build( _path, _extent, _type, _dim ) ;
      }
    }

    /// <inheritdoc/>
    public override bool PreRecognize( String   _path,
                                       ref String _newPath ) {
      // Recognition is delegated to the database object with 1 as the last argument; _newPath is
      // not changed.
      return oGisDb.PreRecognize( _path, DRAROVEL_DbAdo.SQL_GEOUID_GENERIC_ALL, 1 ) ;
    }
    #endregion

    #region MetaClass

    public new class MetaClass : DRAROVEL_LayerSqlIfxAbstract.MetaClass {
    /// <inheritdoc/>
    internal static readonly MetaClass
     fInstance = new MetaClass();

    /// <inheritdoc/>
    public MetaClass()
    {}
    /// <inheritdoc/>
    public static new MetaClass
    Instance {
    get {
      return fInstance;
    }
  }

    /// <inheritdoc/>
    public override Type
    ActualType {
    get {
      return typeof(DRAROVEL_LayerSqlIfxAdo);
    }
  }

    /// <inheritdoc/>
    public override Object
    @new() {
    return new DRAROVEL_LayerSqlIfxAdo();
  }
}
    #endregion
}
}
