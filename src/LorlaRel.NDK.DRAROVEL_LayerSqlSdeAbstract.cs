namespace LorlaRel.NDK
{
	using System;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;
	#pragma warning disable 1591

	/// <summary>
	///   Layer for direct access to Esri's SDE (Spatial DataBase Engine).
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public abstract partial class DRAROVEL_LayerSqlSdeAbstract : 
		DRAROVEL_LayerVectorSqlAbstract
	{
		#region internal

		#pragma warning disable 1591

		protected internal int memGID ;
		protected internal DRAROVEL_LayerSqlSdeAbstract.T_cursorSql_LayerSqlSde[] cursorSql ;
		protected internal int     storageType         ;
		protected internal string  storageName         ;
		protected internal bool    hasElevation        ;
		protected internal bool    hasMeasure          ;
		protected internal int     FDimension ;
		protected internal double  ZMin                ;
		protected internal double  ZMax                ;
		protected internal double  MMin                ;
		protected internal double  MMax                ;
		protected internal double  idxGridSize1        ;
		protected internal double  idxGridSize2        ;
		protected internal double  idxGridSize3        ;
		protected internal int     eflags              ;
		protected internal string  layerConfig         ;
		protected internal double  falseX              ;
		protected internal double  falseY              ;
		protected internal double  falseZ              ;
		protected internal double  falseM              ;
		protected internal double  scaleXY             ;
		protected internal double  scaleZ              ;
		protected internal double  scaleM              ;
		protected internal double  falseX2             ;
		protected internal double  falseY2             ;
		protected internal double  falseZ2             ;
		protected internal double  falseM2             ;
		protected internal double  scaleXY2            ;
		protected internal double  scaleZ2             ;
		protected internal double  scaleM2             ;
		protected internal bool    isSecondarySrid     ;
		protected internal string  nameColumnGeoUid    ;
		protected internal string  nameColumnFeaUid    ;
		protected internal string  nameColumnFeaIdx    ;
		protected internal string  nameColumnGeometry  ;
		protected internal string  nameTableFeatures   ;
		protected internal string  nameTableGeometry   ;
		protected internal string  nameTableIndex      ;
		protected internal string  nameDataset         ;
		protected internal string  geometryFieldCast ;
		protected internal string  castGeometry  ;
		protected internal string  columnsNames      ;
		protected internal bool    isNewVersion        ;
		protected internal int     csId                ;
		protected internal int     srId                ;
		protected internal int     authSrId            ;
		protected internal int     layerId         ;
		protected internal int     fixGEOUID           ;
		protected internal int     lastUid             ;
		protected internal string  strCatalog          ;
		protected internal string  strSchema           ;
		protected internal string  strName             ;

		/// <summary>
		///   Nonstandard method reading a geometry.
		/// </summary>
		/// <param name="_uid">
		///   geometry UID
		/// </param>
		/// <param name="_shapetype">
		///   geometry shape type
		/// </param>
		/// <param name="_points">
		///   number of points
		/// </param>
		/// <param name="_cursor">
		///   cursor
		/// </param>
		protected internal abstract void sqlQueryGetGeometry(int _uid, DRAROVEL_ShapeType _shapetype, int _points, int _cursor);

		/// <summary>
		///   Nonstandard method returned UID column name
		/// </summary>
		/// <param name="_cursor">
		///   cursor
		/// </param>
		/// <returns>
		///   UID column name
		/// </returns>
		protected internal abstract string sqlQueryNameGEOUID(int _cursor);

		/// <summary>
		///   Nonstandard method returned UID value
		/// </summary>
		/// <param name="_cursor">
		///   cursor
		/// </param>
		/// <returns>
		///   UID value
		/// </returns>
		protected internal abstract object sqlQueryGetGEOUID(int _cursor);

		/// <summary>
		///   Nonstandard method returned NUMOFPTS
		/// </summary>
		/// <param name="_cursor">
		///   cursor
		/// </param>
		/// <returns>
		///    NUMOFPTS  value
		/// </returns>
		protected internal abstract object sqlQueryGetNUMOFPTS(int _cursor);

		/// <summary>
		///   Nonstandard method opened layer table as append.
		/// </summary>
		/// <param name="_id">
		///   cursor
		/// </param>
		/// <param name="_table">
		///   table to lock
		/// </param>
		protected internal abstract void sqlTableAppend(int _id, string _table);

		/// <summary>
		///   Nonstandard method opened layer table for updating or appending a new
		///   feature.
		/// </summary>
		/// <param name="_id">
		///   cursor
		/// </param>
		/// <param name="_table">
		///   table to lock
		/// </param>
		/// <param name="_uidCol">
		///   UID column name
		/// </param>
		/// <param name="_uidVal">
		///   UID value or -1 to append new feature
		/// </param>
		protected internal abstract void sqlTableOpenWrite(int _id, string _table, string _uidCol, int _uidVal);

		/// <summary>
		///   Nonstandard method changes are being posted and locked tables are unlocked.
		/// </summary>
		/// <param name="_id">
		///   cursor
		/// </param>
		protected internal abstract void sqlTablePost(int _id);

		/// <summary>
		///   Nonstandard method set geometry
		/// </summary>
		/// <param name="_id">
		///   cursor
		/// </param>
		/// <param name="_name">
		///   column name
		/// </param>
		/// <param name="_shp">
		///   shape to be written
		/// </param>
		protected internal abstract void sqlTableSetGeometry(int _id, string _name, DRAROVEL_Shape _shp);
		#pragma warning restore 1591
		#endregion // internal

		#region protected internal

		#pragma warning disable 1591

		/// <summary>
		///   Returns database schema name.
		/// </summary>
		/// <returns>
		///   Database schema.
		/// </returns>
		protected internal string getDatabaseSchema(
			)
		{
			return this.getSchemaName(0 ) ;
		} // getDatabaseSchema

		/// <summary>
		///   Returns master table command.
		/// </summary>
		/// <returns>
		///   Master table command.
		/// </returns>
		protected internal string getTableMaster(
			)
		{
			return this.getCmd(155 ) ;
		} // getTableMaster

		/// <summary>
		///   Returns geometry table name.
		/// </summary>
		/// <returns>
		///   Geometry table name.
		/// </returns>
		protected internal string getTableGeometry(
			)
		{
			string result ;
			// The table name is prefixed with the schema only on MS SQL or Oracle and only when a
			// schema is set. Otherwise the bare name is used.
			if ( ( !__Global.IsStringEmpty( strSchema ) ) && ( this.oGisDb.IsMsSql || this.oGisDb.IsOracle ) )
			{
				result = LorlaRel.RTL.__Global.Format( "{0}.{1}", new object[]{strSchema,
				nameTableGeometry} ) ;
			}
			else
			{
				result = nameTableGeometry ;
			}
			return result ;
		} // getTableGeometry

		/// <summary>
		///   Returns index table name.
		/// </summary>
		/// <returns>
		///   Index table name.
		/// </returns>
		protected internal string getTableIndex(
			)
		{
			string result ;
			if ( ( !__Global.IsStringEmpty( strSchema ) ) && ( this.oGisDb.IsMsSql || this.oGisDb.IsOracle ) )
			{
				result = LorlaRel.RTL.__Global.Format( "{0}.{1}", new object[]{strSchema,
				nameTableIndex} ) ;
			}
			else
			{
				result = nameTableIndex ;
			}
			return result ;
		} // getTableIndex

		/// <summary>
		///   Returns features table name.
		/// </summary>
		/// <returns>
		///   Features table name.
		/// </returns>
		protected internal string getTableFeatures(
			)
		{
			string result ;
			if ( ( !__Global.IsStringEmpty( strSchema ) ) && ( this.oGisDb.IsMsSql || this.oGisDb.IsOracle ) )
			{
				result = LorlaRel.RTL.__Global.Format( "{0}.{1}", new object[]{strSchema,
				nameTableFeatures} ) ;
			}
			else
			{
				result = nameTableFeatures ;
			}
			return result ;
		} // getTableFeatures

		/// <summary>
		///   Returns view features table name.
		/// </summary>
		/// <returns>
		///   Features table name.
		/// </returns>
		protected override string getViewFeatures(
			)
		{
			string result ;
			// An explicitly set view name wins over the table name and is returned as is, without
			// a schema prefix.
			if ( !__Global.IsStringEmpty( FViewFeatures ) )
			{
				result = FViewFeatures ;
			}
			else if ( ( !__Global.IsStringEmpty( strSchema ) ) && ( this.oGisDb.IsMsSql || this.oGisDb.IsOracle ) )
			{
				result = LorlaRel.RTL.__Global.Format( "{0}.{1}", new object[]{strSchema,
				nameTableFeatures} ) ;
			}
			else
			{
				result = nameTableFeatures ;
			}
			return result ;
		} // getViewFeatures

		/// <summary>
		///   Returns FEAUID column name.
		/// </summary>
		/// <returns>
		///   FEAUID column name.
		/// </returns>
		protected internal string getCmdFEAUID(
			)
		{
			return nameColumnFeaUid ;
		} // getCmdFEAUID

		/// <summary>
		///   Returns SHAPETYPE column name.
		/// </summary>
		/// <returns>
		///   SHAPETYPE column name.
		/// </returns>
		protected internal string getCmdSHAPETYPE(
			)
		{
			return this.getCmd(221 ) ;
		} // getCmdSHAPETYPE

		/// <summary>
		///   Returns NUMOFPTS column name.
		/// </summary>
		/// <returns>
		///   NUMOFPTS column name.
		/// </returns>
		protected internal string getCmdNUMOFPTS(
			)
		{
			return this.getCmd(220 ) ;
		} // getCmdNUMOFPTS

		/// <summary>
		///   Returns XMIN column name.
		/// </summary>
		/// <returns>
		///   XMIN column name.
		/// </returns>
		protected internal string getCmdXMIN(
			)
		{
			return this.getCmd(162 ) ;
		} // getCmdXMIN

		/// <summary>
		///   Returns YMIN column name.
		/// </summary>
		/// <returns>
		///   YMIN column name.
		/// </returns>
		protected internal string getCmdYMIN(
			)
		{
			return this.getCmd(164 ) ;
		} // getCmdYMIN

		/// <summary>
		///   Returns GEOMETRY column name.
		/// </summary>
		/// <returns>
		///   GEOMETRY column name.
		/// </returns>
		protected internal string getCmdGEOMETRY(
			)
		{
			string result ;
			// ST_Geometry storage uses the layer's own geometry column name. Geometry, geography
			// and SDO storage share one fixed command name, and all other storage uses another.
			if ( storTypeIsStGeometry() )
			{
				result = nameColumnGeometry ;
			}
			else if ( storTypeIsGeometry() || storTypeIsGeography() || storTypeIsSdoGeometry() )
			{
				result = this.getCmd(212 ) ;
			}
			else
			{
				result = this.getCmd(219 ) ;
			}
			return result ;
		} // getCmdGEOMETRY

		/// <summary>
		///   Returns GEOUID column name.
		/// </summary>
		/// <param name="_id">
		///   id; 0 - only name, 1-
		///   with table name
		/// </param>
		/// <returns>
		///   GEOUID column name.
		/// </returns>
		protected internal string getCmdGEOUID(
			int _id
			)
		{
			string result = default(string);
			switch ( _id )
			{
				case 0:
					// For the native spatial storage types the GEOUID is the feature UID column.
					// Other storage uses a separate command name.
					if ( ( storTypeIsGeometry() || storTypeIsGeography() || storTypeIsStGeometry() ) || storTypeIsSdoGeometry() )
					{
						result = nameColumnFeaUid ;
					}
					else
					{
						result = this.getCmd(218 ) ;
					}
					break;
				case 1:
					if ( ( storTypeIsGeometry() || storTypeIsGeography() || storTypeIsStGeometry() ) || storTypeIsSdoGeometry() )
					{
						// Case 1 qualifies the column with the alias from command 224, for use in
						// joined queries.
						result = this.getCmd(224 ) + "." + nameColumnFeaUid ;
					}
					else
					{
						result = this.getCmd(224 ) + "." + this.getCmd(218 ) ;
					}
					break;
			}
			// Any id other than 0 or 1 returns null.
			return result ;
		} // getCmdGEOUID

		/// <summary>
		/// Fixed at 2000 for every layer and storage type; nothing here varies it.
		/// </summary>
		protected internal int getBufferSize()
		{
			return 2000;
		} // getBufferSize

		/// <summary>
		///   Returns Spatial Reference ID from CS system
		///   (serves same purpose as GEOGCS).
		/// </summary>
		/// <returns>
		///   Spatial Reference ID.
		/// </returns>
		protected internal string getSRID(
			)
		{
			string result ;
			// Returns "2" whenever the coordinate system has a positive EPSG code, and "1"
			// otherwise, including for EPSG 0.
			if ( this.CS.EPSG > 0 )
			{
				result = "2" ;
			}
			else
			{
				result = "1" ;
			}
			return result ;
		} // getSRID

		/// <summary>
		///   Returns a owner name from given schema id.
		/// </summary>
		/// <param name="_id">
		///   id; 0 - only name, 1 - with trailing dot
		/// </param>
		/// <returns>
		///   Owner name.
		/// </returns>
		protected internal string getSchemaName(
			int _id
			)
		{
			string result = default(string);
			switch ( _id )
			{
				case 0:
					// Follows the same schema rule as the table name methods, so a schema name is
					// returned only where tables get prefixed.
					if ( ( !__Global.IsStringEmpty( strSchema ) ) && ( this.oGisDb.IsMsSql || this.oGisDb.IsOracle ) )
					{
						result = strSchema ;
					}
					else
					{
						// Returns an empty string, not null, so callers can concatenate it without
						// a check.
						result = "" ;
					}
					break;
				case 1:
					if ( ( !__Global.IsStringEmpty( strSchema ) ) && ( this.oGisDb.IsMsSql || this.oGisDb.IsOracle ) )
					{
						// Adds the trailing dot so callers can write the result directly in front
						// of an object name.
						result = strSchema + "." ;
					}
					else
					{
						result = "" ;
					}
					break;
			}
			return result ;
		} // getSchemaName

		/// <summary>
		///   Returns DRAROVEL_ShapeType value from SDO GTYPE.
		/// </summary>
		/// <param name="_gtype">
		///   GTYPE value returned form database
		/// </param>
		/// <returns>
		///   ShapeType value
		/// </returns>
		protected internal DRAROVEL_ShapeType getShapeTypeFromSDO(
			int _gtype
			)
		{
			DRAROVEL_ShapeType result ;
			// Only the last two digits of the stored code choose the kind, so codes such as 2003
			// and 3003 both give a polygon. Codes whose remainder is 10 or more map to unknown,
			// and negative codes give a negative remainder and fall to unknown too.
			switch ( _gtype % 100 )
			{
				// A zero remainder (unknown type) is read as an arc, not as unknown.
				case 0:{  // TYPEUNKNOWN type
						result = DRAROVEL_ShapeType.gisShapeTypeArc ;
						break ;
					}
				case 1:{  // SDO_POINT_TYPE
						result = DRAROVEL_ShapeType.gisShapeTypePoint ;
						break ;
					}
				case 2:{  // SDO_LINE_TYPE
						result = DRAROVEL_ShapeType.gisShapeTypeArc ;
						break ;
					}
				case 3:{  // SDO_POLYGON_TYPE
						result = DRAROVEL_ShapeType.gisShapeTypePolygon ;
						break ;
					}
				case 4:{  // SDO_COLLECTION_TYPE
						result = DRAROVEL_ShapeType.gisShapeTypeComplex ;
						break ;
					}
				case 5:{  // SDO_MULTIPOINT_TYPE
						result = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
						break ;
					}
				case 6:{  // SDO_MULTILINE_TYPE
						result = DRAROVEL_ShapeType.gisShapeTypeArc ;
						break ;
					}
				case 7:{  // SDO_MULTIPOLYGON_TYPE
						result = DRAROVEL_ShapeType.gisShapeTypePolygon ;
						break ;
					}
				// Remainders 8 and 9 are read as polygons, the same as 3 and 7.
				case 8:{
						result = DRAROVEL_ShapeType.gisShapeTypePolygon ;
						break ;
					}
				case 9:{
						result = DRAROVEL_ShapeType.gisShapeTypePolygon ;
						break ;
					}
				default:{
						result = DRAROVEL_ShapeType.gisShapeTypeUnknown ;
						break ;
					}
			}
			return result ;
		} // getShapeTypeFromSDO

		/// <summary>
		///   Read shape.
		/// </summary>
		/// <param name="_cursor">
		///   current cursor
		/// </param>
		protected internal void readShape(
			int _cursor
			)
		{
			int uid ;
			DRAROVEL_ShapeType shptype ;
			int points ;
			// The UID is read first because sqlQueryGetGeometry needs it along with the point
			// count.
			uid = __Global.VarToInt32( ( sqlQueryGetGEOUID( _cursor ) ) ) ;
			// The shape kind is taken from the layer default, not from a per-row code, so every
			// row read here gets the same kind.
			shptype = DefaultShapeType ;
			// Multipatch shapes pass a point count of 1 and never read the NUMOFPTS column.
			if ( shptype == DRAROVEL_ShapeType.gisShapeTypeMultiPatch )
			{
				points = 1 ;
			}
			else if ( storTypeIsGeometry() || storTypeIsGeography() || storTypeIsSdoGeometry() )
			{
				points = 0 ;
			}
			else
			{
				points = __Global.VarToInt32( ( sqlQueryGetNUMOFPTS( _cursor ) ) ) ;
			}
			sqlQueryGetGeometry( uid, shptype, points, _cursor ) ;
			// The freshly read shape is swapped for its edited copy, if any, so callers of this
			// cursor see pending edits rather than the stored row.
			cursorSql[ _cursor ].currShape = getEdited( cursorSql[ _cursor ].currShape ) ;
		} // readShape

		/// <summary>
		///   Returns geometry in form suitable for storage.
		/// </summary>
		/// <param name="_store">
		///   geometry to be written
		/// </param>
		/// <param name="_toHex">
		///   change value to hex
		/// </param>
		/// <returns>
		///   Write geometry.
		/// </returns>
		protected internal object writeGeometry(
			object _store,
			bool _toHex
			)
		{
			string s;
			int i;
			// Starts unassigned so that a failure anywhere below returns unassigned rather than a
			// partial result.
			object result = LorlaRel.RTL.__Global.Unassigned() ;
			try
			{
				if ( !_toHex )
				{
					result = _store ;
				}
				else
				{
					// Each array item becomes two hex digits, so the text is twice the item count
					// long. For example, items 1, 171 and 255 give "01ABFF". An array whose high
					// bound is below zero yields an empty string.
					result = "" ;
					for ( i = 0 ; i <= LorlaRel.RTL.__Global.VarArrayHighBound( _store, 1 ) ; i++ )
					{
						// The width of 2 assumes each item is a byte value. A larger value
						// produces more than two digits, which shifts every following pair.
						s = LorlaRel.RTL.__Global.IntToHex( __Global.VarToInt32( ( LorlaRel.RTL.__Global.VarArrayGetItem( _store, i ) ) ), 2 ) ;
						result = (  Convert.ToString(result) + s ) ;
					}
				}
			}
			catch (System.Exception) {
				// Any failure, such as a non-array input or an item that cannot be converted,
				// discards the partial hex text and returns unassigned.
				result = LorlaRel.RTL.__Global.Unassigned() ;
			}
			return result ;
		} // writeGeometry

		#endregion // protected internal
	} // end DRAROVEL_LayerSqlSdeAbstract

} // end of namespace
