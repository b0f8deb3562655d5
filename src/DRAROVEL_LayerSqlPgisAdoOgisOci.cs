/*
 * Defines two SQL vector layers, one for PostGIS through ADO and one for Oracle through OCI. Each
 * constructor creates a database driver in oGisDb, nearly every sql* override forwards to it, and
 * doDestroy frees it before base teardown. The per-cursor entries in cursorSql hold the current
 * shape plus reusable point, multipoint, arc and polygon objects that geometry reads fill in
 * place. The PostGIS layer records whether a write is an insert or an update when the table is
 * opened, and reads that flag at post time, so an append or open-write call must come before
 * sqlTablePost.
 */
using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   PostGis layer.
	/// </summary>
	public class DRAROVEL_LayerSqlPgisAdo : DRAROVEL_LayerSqlPgisAbstract
	{
		new public class MetaClass : DRAROVEL_LayerSqlPgisAbstract.MetaClass
    {
      internal static new readonly MetaClass fInstance ;
			public 			MetaClass (
				) : base ()
			{

			}

			override public object @new (
      )
			 {
      return new DRAROVEL_LayerSqlPgisAdo (
         );
			}

      public static new MetaClass Instance { get { return fInstance ; } }
      public override System.Type ActualType { get { return  typeof (DRAROVEL_LayerSqlPgisAdo) ; } }
        static MetaClass() {
            fInstance = new MetaClass() ;
        }

    }

		/// <summary>
		/// sqlTableAppend sets this to true and sqlTableOpenWrite sets it to false; in
		/// text-parameter mode sqlTablePost reads it to choose between an INSERT and an UPDATE
		/// command.
		/// </summary>
		private bool IsRecordInserting ;

		public DRAROVEL_LayerSqlPgisAdo (
			)
		{
			// Later methods cast oGisDb to DRAROVEL_DbAdo to read UseTextParameters, so they rely
			// on the driver created here.
			oGisDb = new DRAROVEL_DbAdo ();
		}

		override protected internal void sqlConnect (
			)
		{
			oGisDb.sqlConnect( FSQLParameters ) ;
		}

		override protected internal void sqlQueryGetGeometry(
			int      _uid,
			DRAROVEL_ShapeType _shapetype,
			int      _cursor
		)

			{
			cursorSql[_cursor].currShape = null;
      // Reads the geometry column of the cursor's current row, using the column name with its
      // double quotes stripped, and tells readGeometry whether the driver delivered the value as
      // text.
      object geometry = readGeometry( oGisDb.sqlQueryGetGeomVAR( LorlaRel.RTL.__Global.AnsiDequotedStr(getCmdGEOMETRY(), '\"'), "", _cursor, true ), oGisDb.sqlQueryGeometryIsText( _cursor ) );
      object shapeToFree = cursorSql[_cursor].currShape;
      __Global.FreeObject( ref shapeToFree) ;
      cursorSql[_cursor].currShape = (DRAROVEL_Shape)(shapeToFree);
      try
			{
        // A null geometry yields no shape, and any exception raised while building the shape from
        // WKB is swallowed, also leaving null, so the method returns early.
        if (LorlaRel.RTL.__Global.VarIsNull( geometry ))
          cursorSql[ _cursor ].currShape = null ;
        else
          cursorSql[ _cursor ].currShape = __Global.GisCreateShapeFromWKB( geometry, null, null, false, -1, this ) ;
			}
			catch( Exception )
			{
				cursorSql[_cursor].currShape = null;
			}

			if ( cursorSql[_cursor].currShape == null )
				return ;

			// The freshly built shape is copied into the cursor's reusable object of the same
			// kind, stamped with _uid and this layer. The temporary shape is then freed and
			// currShape is pointed at the reused object. For example, a polygon row fills
			// currPolygon, and currShape ends up as currPolygon. Any other shape type leaves
			// currShape null.
			switch ( cursorSql[_cursor].currShape.ShapeType )
			{
        case DRAROVEL_ShapeType.gisShapeTypePoint :
              cursorSql[_cursor].currPoint.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this ) ;
              shapeToFree = cursorSql[_cursor].currShape;
              __Global.FreeObject( ref shapeToFree) ;
              cursorSql[_cursor].currShape = (DRAROVEL_Shape)(shapeToFree);
              cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint ;
              break ;
        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
              cursorSql[_cursor].currMultipoint.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this ) ;
              shapeToFree = cursorSql[_cursor].currShape;
              __Global.FreeObject( ref shapeToFree) ;
              cursorSql[_cursor].currShape = (DRAROVEL_Shape)(shapeToFree);
              cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint ;
              break ;
        case DRAROVEL_ShapeType.gisShapeTypeArc :
              cursorSql[_cursor].currArc.Recreate(cursorSql[_cursor].currShape, null, false, _uid, this);
              shapeToFree = cursorSql[_cursor].currShape;
              __Global.FreeObject( ref shapeToFree) ;
              cursorSql[_cursor].currShape = (DRAROVEL_Shape)(shapeToFree);
              cursorSql[_cursor].currShape = cursorSql[_cursor].currArc;
              break;
        case DRAROVEL_ShapeType.gisShapeTypePolygon :
              cursorSql[_cursor].currPolygon.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this ) ;
              shapeToFree = cursorSql[_cursor].currShape;
              __Global.FreeObject( ref shapeToFree) ;
              cursorSql[_cursor].currShape = (DRAROVEL_Shape)(shapeToFree);
              cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon ;
              break ;
				default :
				cursorSql[_cursor].currShape = null;
				break;
			}
		}

		override protected internal string sqlQueryNameGEOUID(
			int _cursor
		)
		{
			// A negative fixGEOUID means the uid column has not been resolved yet. On the first
			// call the driver picks candidate 0 or 1, and later calls reuse that cached index
			// without querying again.
			if ( fixGEOUID < 0 )
				fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID( 0 ), getCmdGEOUID( 1 ), _cursor ) ;

			  return getCmdGEOUID( fixGEOUID );
		}

		override protected internal  object sqlQueryGetGEOUID(
			int           _cursor
		)
		{
			  return oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ), _cursor );
		}

		override protected internal  void sqlTableAppend(
			int    _id    ,
			string _table
		)
		{
			IsRecordInserting = true ;

			// In text-parameter mode only the parameter command is prepared here. Otherwise the
			// driver opens an append on a select built with uid filter -1.
			if ( (oGisDb as DRAROVEL_DbAdo).UseTextParameters )
				prepareParamsCommand( _table, oGisDb.sqlGetParams(_id) ) ;
			else
				oGisDb.sqlTableAppend( _id, prepareSelectCommand( _table, prepareFilterUid(-1) ) ) ;
		}

		override protected internal  void sqlTableOpenWrite(
			int    _id    ,
			string _table ,
			string _uidCol,
			int    _uidVal
		)
		{
			IsRecordInserting = false;
			// Updates always prepare the parameter command, whatever the parameter mode.
			prepareParamsCommand( _table, oGisDb.sqlGetParams( _id ) ) ;
		}

		override protected internal  void sqlTablePost( int _id )
		{
			// In text mode the collected parameters are turned into an INSERT or UPDATE against
			// Table and executed directly; otherwise the driver posts its own pending row.
			if ( (oGisDb as DRAROVEL_DbAdo).UseTextParameters )
				{
					if (IsRecordInserting == true )
						oGisDb.sqlExec( prepareAppendCommandEx( Table, oGisDb.sqlGetParams( _id ) ) ) ;
					else
          				oGisDb.sqlExec( prepareUpdateCommandEx( Table, oGisDb.sqlGetParams( _id ) ) ) ;
				}
			else
				oGisDb.sqlTablePost( _id ) ;
		}

		override protected internal  void sqlTableSetGeometry(
			int       _id   ,
			string    _name ,
			DRAROVEL_Shape _shp
		)
		{
			// In text mode the geometry is written as text and formatted into the cast template
			// together with srId. Otherwise the geometry value is passed as is, and the local is
			// reset to unassigned afterwards.
			if ( (oGisDb as DRAROVEL_DbAdo).UseTextParameters )
				oGisDb.sqlTableSetGeometry( _id, _name, LorlaRel.RTL.__Global.Format( getCmdGEOMETRY_CAST(), new object[] { __Global.VarToString( writeGeometry( _shp, true ) ), srId } ), null ) ;
			else {
                object geometry = writeGeometry(_shp, false);
                oGisDb.sqlTableSetGeometry(_id, _name, geometry, null);
                (geometry) = LorlaRel.RTL.__Global.Unassigned();
            }
		}

		override protected internal int bindFieldInternal( string _field,
														int 	_cursor
													  )
		{
			  return oGisDb.sqlBindField( _field, _cursor );
		}

		override protected internal  object getBindedFieldInternal(
			object   _shape  ,
			int    _field ,
			int    _cursor
		)
		{
      object _result = LorlaRel.RTL.__Global.Unassigned();

      DRAROVEL_Shape shp = _shape as DRAROVEL_Shape;
			if ( shp == null )
				return _result ;

			// For an editable shape the record is re-fetched, and if that succeeds the driver
			// refreshes its bindings, with field -1 meaning all fields.
			if (shp.IsEditable == true )
				if ( macroFetchRecord( shp.Uid, _cursor ) == true)
					oGisDb.sqlGetBindedField( -1, true, _cursor ) ;

				// bUpd is true when the cursor holds no shape or holds a shape with another uid.
				// In that case the shape is reloaded and the driver is told to refresh the row
				// before the field is read.
				bool bUpd = cursorSql[_cursor].currShape == null || ( cursorSql[_cursor].currShape.Uid != shp.Uid ) ;
				if ( bUpd )
					cursorSql[_cursor].currShape = GetShape( shp.Uid, _cursor ) ;

				_result = oGisDb.sqlGetBindedField( _field, bUpd, _cursor ) ;

      
			return _result ;
		}

		override protected  void doDestroy()
		{
      // FreeObject takes a ref object, so the driver goes through a local and the result is
      // written back before base teardown.
      object dbToFree = oGisDb;
      __Global.FreeObject( ref dbToFree );
      oGisDb = (DRAROVEL_DbAbstract)(dbToFree);
      base.doDestroy() ;
		}

		override public void Build (
		  string         _path    ,
		  DRAROVEL_Extent    _extent  ,
		  DRAROVEL_ShapeType _type    ,
		  DRAROVEL_DimensionType _dim
		)
		{
      try{
          // The driver creates the table with a bytea geometry column. base.Build runs in finally,
          // so it runs even if sqlBuild throws, and the exception still propagates.
          oGisDb.sqlBuild(_path, _extent, _type, "bytea", Name);
      } finally {
          base.Build(_path, _extent, _type, _dim);
      }
		}


		/// <summary>
		///   Check whether given file is of correct DB type.
		/// </summary>
		/// <param name="_path">
		///   path to be rechecked
		/// </param>
		/// <param name="_newPath">
		///   returns recognized path
    /// </param>
		/// <returns>
		///   True if file is recognized.
		/// </returns>
  override public bool PreRecognize(
			string          _path   ,
			ref string      _newPath
		)
		{  
			 // Recognition depends only on the driver matching the POSTGRESQL tag, and _newPath is
			 // not set.
			 return oGisDb.PreRecognize( _path, "POSTGRESQL", 1 );
		}

    override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return DRAROVEL_LayerSqlPgisAdo.MetaClass.fInstance;
    }
	}

	/// <summary>
  ///   Oracle layer.
  /// </summary>
  public class DRAROVEL_LayerSqlOgisOci : DRAROVEL_LayerSqlOgisAbstract
  {
    new public class MetaClass : DRAROVEL_LayerSqlOgisAbstract.MetaClass
    {
      internal static new readonly MetaClass fInstance ;
      public MetaClass (
        ) : base ()
      {
      }

      override public object @new (
      )
       {
      return new DRAROVEL_LayerSqlOgisOci (
         );
      }

      public static new MetaClass Instance { get { return fInstance ; } }
      public override System.Type ActualType { get { return  typeof (DRAROVEL_LayerSqlOgisOci) ; } }
      static MetaClass() { fInstance = new MetaClass() ; }
    }

    public DRAROVEL_LayerSqlOgisOci (
    )
    {
      // The Oracle layer uses an OCI driver, which this layer owns and frees in doDestroy.
      oGisDb = new DRAROVEL_DbOci();
    }

    override protected void sqlTableAppend(
      int    _id    ,
      string _table
    )
    {
      // Once a statement is prepared for _id, later appends reuse it. Otherwise the insert
      // statement is prepared and its parameters registered exactly once.
      if (oGisDb.sqlTablePrepared(_id))
        return;

      oGisDb.sqlTableAppend(_id, prepareAppendParams(_table));
      macroAppendParams(_table);
    }

    override protected void sqlTableOpenWrite(
      int    _id    ,
      string _table ,
      string _uidCol,
      int    _uidVal
    )
    {
      // The update statement is prepared only the first time for _id, but the uid value is bound
      // to _uidCol on every call so each write targets the right row.
      if (!oGisDb.sqlTablePrepared(_id))
        {
            oGisDb.sqlTableOpenWrite(_id, prepareUpdateParams(_table, _uidCol));
            macroAppendParams(_table);
        }

      oGisDb.sqlTableSetField(_id, _uidCol, _uidVal, 1);
    }

    override protected string sqlQueryNameGEOUID(
      int _cursor
    )
    {
      // This resolves and caches the uid column name the same way as the PostGIS layer.
      if (fixGEOUID < 0)
        fixGEOUID = oGisDb.sqlQueryNameGEOUID(getCmdGEOUID(0), getCmdGEOUID(1), _cursor);

      return getCmdGEOUID(fixGEOUID);
    }

    override protected object sqlQueryGetGEOUID(
      int _cursor
    )
    {
      return oGisDb.sqlQueryGetGEOUID(sqlQueryNameGEOUID(_cursor), _cursor);
    }

    override protected internal int bindFieldInternal(string _field,
                            int     _cursor
                           )
    {
      return oGisDb.sqlBindField(_field, _cursor);
    }

    override protected internal object getBindedFieldInternal(
      object   _shape  ,
      int    _field,
      int    _cursor
    )
    {
      object _result = LorlaRel.RTL.__Global.Unassigned();

      DRAROVEL_Shape shp = _shape as DRAROVEL_Shape;
      if ( shp == null )
        return _result ;

      if (shp.IsEditable == true)
        if (macroFetchRecord(shp.Uid, _cursor) == true)
          oGisDb.sqlGetBindedField(-1, true, _cursor);

      // A reload happens only when the cursor's shape is missing or has a different uid than the
      // requested shape.
      bool bUpd = ( cursorSql[_cursor].currShape == null ) || ( cursorSql[_cursor].currShape.Uid != shp.Uid ) ;
      if ( bUpd )
        cursorSql[_cursor].currShape = GetShape ( shp.Uid, _cursor );

      _result = oGisDb.sqlGetBindedField( _field, bUpd, _cursor ) ;
      return _result;
    }

    override protected  void doDestroy()
    {
      object dbToFree = oGisDb;
      __Global.FreeObject( ref dbToFree );
      oGisDb = (DRAROVEL_DbAbstract)(dbToFree);
      base.doDestroy();
    }

    override public void Build (
		  string         _path    ,
		  DRAROVEL_Extent    _extent  ,
		  DRAROVEL_ShapeType _type    ,
		  DRAROVEL_DimensionType _dim
		)
		{
			try{
				// The geometry column is created as SDO_GEOMETRY, and base.Build still runs in
				// finally.
				oGisDb.sqlBuild(_path, _extent, _type, "SDO_GEOMETRY", Name);
			} finally {
				base.Build(_path, _extent, _type, _dim);
			}
		}

		/// <summary>
		///   Check whether given file is of correct DB type.
		/// </summary>
    /// <param name="_path">
		///   path to be rechecked
		/// </param>
		/// <param name="_newPath">
		///   returns recognized path
		/// </param>
		/// <returns>
		///   True if file is recognized.
		/// </returns>
    override public bool PreRecognize(
			string _path     ,
			ref string     _newPath
		)
		{
      // Any of the four tags counts as a match, and checking stops at the first tag that succeeds.
      bool _result = oGisDb.PreRecognize( _path, "ORACLE", 5 ) ||
											oGisDb.PreRecognize( _path, "ORA", 5 )  ||
											oGisDb.PreRecognize( _path, "OR", 5 ) 	||
											oGisDb.PreRecognize( _path, "OCI", 5 );

			return _result ;
		}

    override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return DRAROVEL_LayerSqlOgisOci.MetaClass.fInstance;
    }
  }
}
