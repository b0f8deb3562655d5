/*
 * Implements an SQL vector layer whose database work is all forwarded to a DRAROVEL_DbOci object,
 * which the constructor creates and stores in oGisDb and doDestroy releases. Writing goes through
 * sqlTableAppend or sqlTableOpenWrite, which prepare a cursor only on its first use, then through
 * sqlTableSetGeometry for the shape and sqlTablePost to finish. Reading keeps one cached shape per
 * cursor in cursorSql: sqlQueryGetGeometry rebuilds it from fetched geometry bytes, and
 * getBindedFieldInternal swaps it when the requested uid changes. Build creates the storage with a
 * BLOB geometry column before running the base Build, and the nested MetaClass singleton reports
 * the layer type and creates new instances.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK {
  #region DRAROVEL_LayerSqlOci
  /// <summary>
  /// SqlOci layer abstraction.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public class DRAROVEL_LayerSqlOci : DRAROVEL_LayerSqlAbstract
  {
        // Column type of the geometry of a native layer (the kernel's binary shapes) in Oracle.
        private const string GEO_GEOMETRY = "BLOB" ;
        // Storage kind of the native SQL layers, recognized in the layer parameters.
        private const string GIS_DB_PARAMS = "NATIVE" ;

        /// <summary>
        /// See ISqlExecute();
        /// </summary>
        /// <param name="_id">cursor id</param>
      override protected void sqlTablePost       ( int      _id
                                                 )
      {
        // All the work of posting cursor _id happens in oGisDb; this override adds nothing before
        // or after the call.
        oGisDb.sqlTablePost       (
                                    _id
                                  );
      }

      /// <summary>
      ///  See ISqlExecute();
      /// </summary>
      /// <param name="_id">cursor id</param>
      /// <param name="_table">table name to append</param>
      
      override protected void sqlTableAppend        ( int       _id,
                                                      string    _table
                                                    )
      {
        // Preparation happens once per cursor: if _id already has a prepared statement, the call
        // returns at once, so the insert parameters and macroAppendParams are built only on the
        // first append for that cursor and reused afterwards.
        if ( oGisDb.sqlTablePrepared( _id ) ) return ;

        // The statement is prepared from the parameter text that prepareAppendParams builds for
        // _table, and macroAppendParams for the same table runs only after that.
        oGisDb.sqlTableAppend(
                               _id,
                               prepareAppendParams( _table )
                             );

        macroAppendParams( _table ) ;             
      }

      /// <summary>
      ///  See ISqlExecute();
      /// </summary>
      /// <param name="_id">cursor id</param>
      /// <param name="_table">table name to update</param>
      /// <param name="_uidCol">UID column name</param>
      /// <param name="_uidVal">UID value</param>
      
      override protected void sqlTableOpenWrite     ( int       _id,
                                                      string    _table,
                                                      String    _uidCol,
                                                      int       _uidVal
                                                    )
      {
        // Follows the same once-per-cursor rule as sqlTableAppend, except that the update
        // statement is prepared from both the table and the UID column name.
        if ( !oGisDb.sqlTablePrepared( _id ) )          
        {
           oGisDb.sqlTableOpenWrite(
                                     _id,
                                     prepareUpdateParams( _table, _uidCol )
                                   );

          // The same macroAppendParams step as for appends also runs here, once, right after the
          // update is prepared.
          macroAppendParams( _table ) ;                       
        }

        // Runs on every call, whether or not the cursor was just prepared, so each open-write
        // binds the UID column to _uidVal; the last argument 1 is passed unchanged.
        oGisDb.sqlTableSetField(
                                 _id,
                                 _uidCol,
                                 _uidVal,
                                 1
                               );                                      
      }

      /// <summary>
      ///  See ISqlExecute();
      /// </summary>
      /// <param name="_id">cursor id</param>
      /// <param name="_name">parameter name</param>
      /// <param name="_shp">shape</param>

      override protected
        void        sqlTableSetGeometry( int       _id,
                                         string    _name,
                                         DRAROVEL_Shape _shp
                                       )
      {
        Object      val ;
        // Starts as null and is passed by ref, so ExportToVAR can put the exported geometry into
        // it.
        Object      dummy = null ;

        // convert vector shape to wkb
        _shp.ExportToVAR( ref dummy );
        val = dummy ;

        // The exported value goes to the database object under parameter _name, with null as the
        // final argument.
        oGisDb.sqlTableSetGeometry(
                                    _id,
                                    _name,
                                    val,
                                    null
                                  );
        // Resets the local to the unassigned value after the database object has received the
        // geometry.
        val = LorlaRel.RTL.__Global.Unassigned() ;
      }

      /// <summary>
      ///  See ISqlExecute();
      /// </summary>
      /// <param name="_uid">current uid</param>
      /// <param name="_shapetype">current shape type</param>
      /// <param name="_cursor">cursor</param>
      /// <param name="_dim">Z or M dimension types</param>
      override protected void sqlQueryGetGeometry( int                 _uid,
                                                   DRAROVEL_ShapeType      _shapetype,
                                                   int                 _cursor,
                                                   DRAROVEL_DimensionType  _dim
                                                 )
      {
        // populate shape in a cache
        DRAROVEL_Bytes  wkb ;
        int         wkbSize = 0 ;

        // Reads the geometry of the cursor's current row from the column that getCmdGEOMETRY()
        // names, passing an empty string; the size comes back through wkbSize by ref.
        wkb = oGisDb.sqlQueryGetGeomPtr(
                                         getCmdGEOMETRY(),
                                         "",
                                         _cursor,
                                         ref wkbSize
                                       );

        // The try/finally makes sqlQueryUnPrepareGetGeom run after every fetch, even when a
        // Recreate call throws.
        try
        {
          // A shape is built only when the cursor has none cached; if currShape is already set,
          // the fetched bytes are not used, but they are still released in the finally block.
          if ( cursorSql[ _cursor ].currShape == null )
          {
            // Each cursor keeps one reusable shape object per type. The matching one is recreated
            // from the bytes with the uid, this layer and _dim, and then becomes currShape. For
            // example, for gisShapeTypePolygon, currPolygon is recreated and currShape then refers
            // to currPolygon.
            switch ( _shapetype )
            {
              case DRAROVEL_ShapeType.gisShapeTypePoint :      cursorSql[ _cursor ].currPoint.Recreate(
                                                                               null,
                                                                               wkb,
                                                                               true,
                                                                               _uid,
                                                                               this,
                                                                               _dim
                                                                             );
                                               cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currPoint;
                                               break;

              case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : cursorSql[ _cursor ].currMultipoint.Recreate(
                                                                                     null,
                                                                                     wkb,
                                                                                     true,
                                                                                     _uid,
                                                                                     this,
                                                                                     _dim
                                                                                   );
                                               cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currMultipoint;
                                               break;

              case DRAROVEL_ShapeType.gisShapeTypeArc :        cursorSql[ _cursor ].currArc.Recreate(
                                                                             null,
                                                                             wkb,
                                                                       true,
                                                                       _uid,
                                                                       this,
                                                                       _dim
                                                                     );
                                               cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currArc;
                                               break;

              case DRAROVEL_ShapeType.gisShapeTypePolygon :    cursorSql[ _cursor ].currPolygon.Recreate(
                                                                               null,
                                                                               wkb,
                                                                               true,
                                                                               _uid,
                                                                               this,
                                                                               _dim
                                                                             );
                                               cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currPolygon;
                                               break;

              case DRAROVEL_ShapeType.gisShapeTypeMultiPatch : cursorSql[ _cursor ].currMultiPatch.Recreate(
                                                                                     null,
                                                                                     wkb,
                                                                                     true,
                                                                                     _uid,
                                                                                     this,
                                                                                     _dim
                                                                                   );
                                               cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currMultiPatch;
                                               break;

              // Any other shape type leaves the cursor with no current shape, so currShape stays
              // null.
              default :                        cursorSql[ _cursor ].currShape = null;
                                               break;
            }
          }
        }
        finally
        {
          oGisDb.sqlQueryUnPrepareGetGeom() ;
        }
      }

      /// <summary>
      ///  See ISqlExecute();
      /// </summary>
      /// <param name="_cursor">cursor</param>
      /// <returns>
      ///  Field value
      /// </returns>
      override protected Object sqlQueryGetGEOUID( int _cursor )
      {
        // The column name is resolved first by sqlQueryNameGEOUID, which may query the database
        // once, and the value is then read from that column for the cursor.
        Object result = oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ), _cursor ) ;

        return result ;
      }

      /// <summary>
      /// <para>
      ///  Get current UID name.
      /// </para>
      /// <para>
      ///  See ISqlExecute();
      /// </para>
      /// </summary>
      /// <param name="_cursor">cursor</param>
      /// <returns>
      ///  GEOUID name for a given cursor.
      /// </returns>
      override protected string sqlQueryNameGEOUID( int _cursor )
      {
        // fixGEOUID caches which of the two candidate names, getCmdGEOUID(0) or getCmdGEOUID(1),
        // is used, and a negative value means it is not yet known. The database object picks one
        // using the first cursor asked. After that the cached index serves every cursor; for
        // example, once it returns 1, each later call returns getCmdGEOUID(1) without querying.
        if ( fixGEOUID < 0 )
        {
          fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID(0), getCmdGEOUID(1), _cursor );
        }

        string result = getCmdGEOUID( fixGEOUID );
        return result;
      }

      ///    <include file="LorlaRel.NDK.dox.xml"  path="//member[@name='M:LorlaRel.NDK.DRAROVEL_LayerSqlAbstract.bindFieldInternal']/*" />
      protected internal override
        int bindFieldInternal(
                             string _field,
                             int    _cursor
                            )
      {
        // The integer returned comes straight from oGisDb.sqlBindField for this field name and
        // cursor.
        int result = oGisDb.sqlBindField( _field, _cursor ) ;

        return result ;
      }

      ///    <include file="LorlaRel.NDK.dox.xml"  path="//member[@name='M:LorlaRel.NDK.DRAROVEL_LayerSqlAbstract.getBindedFieldInternal(System.Object,System.Int32,System.Int32)']/*" />
      protected internal override
        object getBindedFieldInternal(
                                      object _shape,
                                      int    _field,
                                      int    _cursor
                                     )
      {
        DRAROVEL_Shape shp ;

        // This is the default result, returned as is when _shape is not a DRAROVEL_Shape.
        Object result = LorlaRel.RTL.__Global.Unassigned() ;
        shp = _shape as DRAROVEL_Shape ;
        // Anything that is not a DRAROVEL_Shape yields an unassigned value instead of throwing.
        if ( shp == null )
            return result;

        // For an editable shape whose record macroFetchRecord reports for this cursor, the
        // database object is first called with field -1 and true, and the result is discarded.
        // This happens before the requested field is read.
        if ( ( shp.IsEditable ) && ( macroFetchRecord( shp.Uid, _cursor ) ) )
        {
          oGisDb.sqlGetBindedField(
                                    -1,
                                    true,
                                    _cursor
                                  );
        }

        // changeShape is true when the cursor has no cached shape or the cached shape has a
        // different uid. For example, with cached uid 7 and shp.Uid 9, GetShape(9) replaces the
        // cache and true is passed below; a second read for uid 9 passes false.
        bool changeShape = ( ( cursorSql[ _cursor ].currShape == null ) ||
                            ( cursorSql[ _cursor ].currShape.Uid != shp.Uid )
                          ) ;
        if ( changeShape )
             cursorSql[ _cursor ].currShape = GetShape( shp.Uid, _cursor ) ;

        // Passes changeShape as the second argument, so the database object is told whether the
        // cached shape was just replaced.
        result = oGisDb.sqlGetBindedField(
                                          _field,
                                          changeShape,
                                          _cursor
                                         );
        return result;
      }

      override protected void doDestroy()
      {
        // FreeObject takes an object by ref, so the field is copied to a local, freed through it,
        // and whatever FreeObject leaves is cast back into oGisDb. The database object is released
        // before base.doDestroy runs.
        Object or = oGisDb ;
        __Global.FreeObject( ref or ) ;
        oGisDb = (DRAROVEL_DbAbstract)or ;

        base.doDestroy();
      }

      /// <summary>
      /// Create the instance of the class.
      /// </summary>
      public DRAROVEL_LayerSqlOci(
                             ) : base()
      {
        // Every layer instance owns its own database object, created here and released in
        // doDestroy.
        oGisDb = new DRAROVEL_DbOci() ;
      }

      /// <summary>
      /// See ISqlExecute();
      /// </summary>
      /// <param name="_path"> see Build()</param>
      /// <param name="_extent">see Build()</param>
      /// <param name="_type">see Build()</param>
      /// <param name="_dim">see Build()</param>
      public override void Build(
                                  string              _path,
                                  DRAROVEL_Extent         _extent,
                                  DRAROVEL_ShapeType      _type,
                                  DRAROVEL_DimensionType  _dim
                                )
      {
        // sqlBuild receives GEO_GEOMETRY as the geometry column type and the layer's Name, but not
        // _dim. base.Build sits in finally, so it runs even when sqlBuild throws, and the
        // exception then carries on to the caller.
        try
        {
          oGisDb.sqlBuild(
                           _path,
                           _extent,
                           _type,
                           GEO_GEOMETRY,
                           this.Name
                         );
        }
        finally
        {
          base.Build( _path,
                      _extent,
                      _type,
                      _dim
                    ) ;
        }
      }

      ///  <inheritdoc/>
      public override bool PreRecognize(
                                        string        _path,
                                        ref string    _newPath
                                     )
      {
        // Recognition is left to the database object, which is given the path, the NATIVE storage
        // kind and the value 5. _newPath is never assigned here, so the caller's value stays as it
        // was.
        bool result = oGisDb.PreRecognize(
                                           _path,
                                           GIS_DB_PARAMS,
                                           5
                                         ) ;
                return result ;
      }


      #region MetaClass

      /// <summary>
      ///   Get a TTGIS_LayerVectorMetaClass instance.
      /// </summary>
      /// <returns>
      ///   TTGIS_LayerVectorMetaClass instance.
      /// </returns>
      public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
      {
        // Every layer of this type returns the same shared metaclass object rather than a new one.
        return DRAROVEL_LayerSqlOci.MetaClass.Instance;
      }

      /// <summary>
      ///   Metaclass implementation for ulayer type.
      /// </summary>
      [StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
      new public class MetaClass : DRAROVEL_LayerSqlAbstract.MetaClass
      {
        /// <summary>
        ///   Create a metaclass instance.
        /// </summary>
        internal static readonly MetaClass fInstance   = new MetaClass();

        /// <summary>
        ///   Create a metaclass instance.
        /// </summary>
        public MetaClass() : base()
        {
        }

        /// <summary>
        ///   Metaclass instance.
        /// </summary>
        public new static MetaClass Instance
        {
          get
          {
            // fInstance is created once, when the MetaClass type is initialized, so each read of
            // Instance yields the same object.
            return fInstance ;
          }
        }
        /// <inheritdoc/>

        public override Type ActualType
        {
          get
          {
            // Reports the concrete layer class, so code working through the metaclass can tell
            // which layer type it creates.
            return typeof( DRAROVEL_LayerSqlOci ) ;
          }
        }

        /// <summary>
        ///   Create a new instance.
        /// </summary>
        /// <returns></returns>
        public override Object @new()
        {
          // Each layer created through the factory gets its own fresh database object from the
          // constructor.
          return new DRAROVEL_LayerSqlOci() ;
        }

      }
      #endregion MetaClass

  }
  #endregion DRAROVEL_LayerSqlOci
}
