using System;
using System.Data.SqlTypes;
using adodb = ADODB;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Direct ADO access to DB2 based table layers.
	/// </summary>
	public class DRAROVEL_LayerSqlDb2Ado : DRAROVEL_LayerSqlDb2Abstract
	{
		#region private

		private bool fNewRecord;

		/// <summary>
		/// Read and creates shape.
		/// </summary>
		/// <param name="_uid"> record no</param>
		/// <param name="_shapetype"> shapefile type</param>
		/// <param name="_cursor"> cursor number</param>
		protected override void sqlQueryGetGeometry( int _uid, DRAROVEL_ShapeType _shapetype, int _cursor )
		{
			DRAROVEL_Bytes iWKB ;
			int curr = 0 ;
			iWKB = oGisDb.sqlQueryGetGeomPtr( getCmdGEOMETRY (), "", _cursor, ref curr );

			try
			{
				if( iWKB == null )
					return ;

				// The first four bytes of the fetched buffer carry the geometry code; the rest is
				// handed on as the WKB body, so the reader starts at offset 4.
				curr = iWKB.ReadInt32(0);
				// Rewrapping at offset 4 means every Recreate call below sees the geometry without
				// the leading code.
				iWKB = new DRAROVEL_Bytes( iWKB.Memory, 4 );

				DRAROVEL_ShapeType mShapeType ;
				DRAROVEL_DimensionType dimType ;

				// The code's last digit picks the shape kind (1 point, 3 arc, 5 polygon, 8
				// multipoint) and the tens digit the dimension: 0 gives 2D, 1 gives ZM, 2 gives M.
				// For example, 23 is an M arc.
				switch ( curr )
				{
					case  1 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
						dimType = DRAROVEL_DimensionType.gisDimensionType2D;
						break;
					}
					case  11 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeZM;
						break;
					}
					case  21 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeM;
						break;
					}
					case  3 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
						dimType = DRAROVEL_DimensionType.gisDimensionType2D;
						break;
					}
					case  13 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeZM;
						break;
					}
					case  23 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeM;
						break;
					}
					case  5 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
						dimType = DRAROVEL_DimensionType.gisDimensionType2D;
						break;
					}
					case  15 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeZM;
						break;
					}
					case  25 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeM;
						break;
					}
					case  8 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
						dimType = DRAROVEL_DimensionType.gisDimensionType2D;
						break;
					}
					case  18 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeZM;
						break;
					}
					case  28 : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeM;
						break;
					}
					// Any other code leaves the shape unknown, and the switch below then stores no
					// shape.
					default : {
						mShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown;
						dimType = DRAROVEL_DimensionType.gisDimensionTypeUnknown;
						break;
					}
				}
				// A shape already held by this cursor is kept as is, so only the first call for a
				// row builds one.
				if( cursorSql[_cursor].currShape == null )
				{
					switch ( mShapeType )
					{
						case DRAROVEL_ShapeType.gisShapeTypePoint:
						{
							// Each cursor reuses one preallocated object per shape kind and only
							// refills it, so currShape points at shared storage that the next row
							// will overwrite.
							cursorSql[_cursor].currPoint.Recreate( null, iWKB, true, _uid, this, dimType ) ;
							cursorSql[ _cursor ].currShape = cursorSql[_cursor].currPoint ;
							break;
						}

						case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
						{
							cursorSql[_cursor].currMultipoint.Recreate( null, iWKB, true, _uid, this, dimType ) ;
							cursorSql[ _cursor ].currShape = cursorSql[_cursor].currMultipoint ;
							break;
						}

						case DRAROVEL_ShapeType.gisShapeTypeArc:
						{
							cursorSql[_cursor].currArc.Recreate( null, iWKB, true, _uid, this, dimType ) ;
							cursorSql[ _cursor ].currShape = cursorSql[_cursor].currArc ;
							break;
						}

						case DRAROVEL_ShapeType.gisShapeTypePolygon:
						{
							cursorSql[_cursor].currPolygon.Recreate( null, iWKB, true, _uid, this, dimType ) ;
							cursorSql[ _cursor ].currShape = cursorSql[_cursor].currPolygon ;
							break;
						}

						default:
                            cursorSql[_cursor].currShape = null;
						    break;
					}
				}
			}
			finally
			{
				oGisDb.sqlQueryUnPrepareGetGeom( ) ;
			}
		}


		/// <summary>
		/// Get GeoUID field name.
		/// </summary>
		/// <param name="_cursor">cursor number</param>
		/// <returns>NameGEOUIS combatible with BuildSQL</returns>
		protected override String sqlQueryNameGEOUID( int _cursor )
		{
			// The choice between the two GEOUID name variants is made once, on the first call, and
			// cached in fixGEOUID for later calls and all cursors.
			if( fixGEOUID < 0 )
				fixGEOUID = oGisDb.sqlQueryNameGEOUID ( getCmdGEOUID( 0 ), getCmdGEOUID( 1 ), _cursor ) ;
			var str = getCmdGEOUID( fixGEOUID ) ;
			return str ;
		}

		/// <summary>
		/// Get GeoUID of current row.
		/// </summary>
		/// <param name="_cursor">cursor number</param>
		/// <returns>defined by prepareGEOUID</returns>
		protected override Object sqlQueryGetGEOUID( int _cursor )
		{
			var res =  oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ), _cursor ) ;
			return res ;
		}

		/// <summary>
		/// Tells which table will be fetched. Should be executed before EnumParams.
		/// </summary>
		/// <param name="_id">command id for EnumParams</param>
		/// <param name="_table">name of fetched table</param>
		protected override void sqlTableAppend( int _id, String _table )
		{
			// sqlTablePost reads this flag to choose between an INSERT and an UPDATE, so this call
			// must come before the post.
			fNewRecord = true ;
			prepareParamsCommand( _table, oGisDb.sqlGetParams( _id ) ) ;
		}

		/// <summary>
		/// Tells which table will be read/updated. Should be executed before EnumParams.
		/// </summary>
		/// <param name="_id">command id for EnumParams</param>
		/// <param name="_table">name of fetched table</param>
		/// <param name="_uidCol">UID column name</param>
		/// <param name="_uidVal">current record UID value</param>
		protected override void sqlTableOpenWrite( int _id, String _table, String _uidCol,
												   int _uidVal )
		{
			// The table, UID column and UID value are not used here; the update command is built
			// later from the bound parameters.
			fNewRecord = false ;
			prepareParamsCommand( _table, oGisDb.sqlGetParams( _id ) ) ;
		}

		/// <summary>
		/// All binded fields are posted.
		/// </summary>
		/// <param name="_id">command id used in EnumParams</param>
		protected override void sqlTablePost( int _id )
		{
			if( fNewRecord )
				oGisDb.sqlExec( prepareAppendCommandEx( TableGeometry, oGisDb.sqlGetParams( _id ) ) ) ;
			else
				oGisDb.sqlExec( prepareUpdateCommandEx( TableGeometry, oGisDb.sqlGetParams( _id ) ) ) ;
		}

		/// <summary>
		/// Store given shape in geometry table under Geometry field.
		/// </summary>
		/// <param name="_id">command id for EnumParams</param>
		/// <param name="_name">field to be set</param>
		/// <param name="_shp">shape to be set</param>
		protected override void sqlTableSetGeometry( int _id, String _name, DRAROVEL_Shape _shp )
		{
            // The geometry is sent as hex WKB wrapped in the provider's cast expression together
            // with the layer's SRID, rather than as a binary parameter.
            oGisDb.sqlTableSetGeometry(_id, _name,
                LorlaRel.RTL.__Global.Format(getCmdGEOMETRY_CAST(), new Object[] { __Global.GisExportWKB2Hex(_shp), srId }),
                null);
        }

		protected internal override int bindFieldInternal( String _field, int _cursor )
		{
			int field = oGisDb.sqlBindField( _field, _cursor ) ;
			return field ;
		}

		protected internal override Object getBindedFieldInternal( Object _shape, int _field, int _cursor )
		{
			DRAROVEL_Shape shp = _shape as DRAROVEL_Shape ;
			if( shp == null )
				return LorlaRel.RTL.__Global.Unassigned() ;

			// An editable shape whose record can be fetched first has the bound-field state
			// refreshed with field -1.
			if( shp.IsEditable && macroFetchRecord( shp.Uid, _cursor ) )
				oGisDb.sqlGetBindedField( -1, true, _cursor ) ;

			// A refetch happens when the cursor holds no shape or holds a different record, so
			// field reads always match the requested shape.
			bool needFetch = cursorSql[ _cursor ].currShape == null || cursorSql[ _cursor ].currShape.Uid != shp.Uid;

			if( needFetch )
				cursorSql[_cursor].currShape = GetShape(shp.Uid, _cursor);

			// needFetch is passed on so the provider knows whether the row has just changed.
			var val = oGisDb.sqlGetBindedField( _field, needFetch, _cursor ) ;
			return val ;
		}

		protected override void doDestroy()
		{
			// FreeObject takes a ref Object, so a temporary is used and the result is assigned
			// back to the typed field before base cleanup runs.
			Object tmp = oGisDb ;
			__Global.FreeObject( ref tmp ) ;
			oGisDb = (DRAROVEL_DbAbstract)tmp ;
			base.doDestroy();
		}
		#endregion

		#region private helpers

		/// <summary>
		/// <para>Internal meta object.</para>
		/// <para>This object gives static access to the layer type and creates its instances.
		/// This object is returned by GetMetaClass.
		/// </para>
		/// </summary>
        public class MetaClass : DRAROVEL_LayerSqlDb2Abstract.MetaClass		{
            /// <summary>
            /// A single shared meta object is created in the static constructor and returned by
            /// GetMetaClass.
            /// </summary>
            internal static readonly DRAROVEL_LayerSqlDb2Ado.MetaClass fInstance;

            static MetaClass()
            {
                fInstance = new DRAROVEL_LayerSqlDb2Ado.MetaClass();
            }

    		/// <summary>
    		///  Empty constructor.
    		/// </summary>
    		public MetaClass(
    		                )
    		                {
    		}

            /// <summary> 
    		/// Object value. 
    		/// </summary>
            public static DRAROVEL_LayerSqlDb2Ado.MetaClass Instance { get { return fInstance; } } 
			/// <inheritdoc/>
			public override Object @new()
			{
				return new DRAROVEL_LayerSqlDb2Ado();
			}

			/// <inheritdoc/>
            public override Type ActualType { get { return typeof(DRAROVEL_LayerSqlDb2Ado); } }

		}

		//==============================================================================
		// Constructors
		//==============================================================================

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DRAROVEL_LayerSqlDb2Ado(
		                          ) : base()
		                          {
            oGisDb = new DRAROVEL_DbAdo() ;
		}
		#endregion

		#region exposed

		/// <inheritdoc/>
		public override void Build(String _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
								   DRAROVEL_DimensionType _dim)
		{
			// base.Build runs even if the database build throws, so the layer state is still set
			// up before the exception propagates.
			try {
                oGisDb.sqlBuild( _path, _extent, _type, "ado", Name ) ;
			} finally {
				base.Build( _path, _extent, _type, _dim ) ;
			}
		}

		/// <inheritdoc/>
		public override bool PreRecognize( string _path, ref string _newPath )
		{
			// Only connections that the ADO provider accepts are recognized; _newPath is left
			// unchanged.
			bool res = oGisDb.PreRecognize( _path, "ado", 1 ) ;
			return res ;
		}

		/// <inheritdoc/>
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
		#endregion

	} // class DRAROVEL_LayerSqlDb2Ado
}
//==================================== END ======================================
