using System;
namespace LorlaRel.NDK
{
	using RTL = LorlaRel.RTL ;
    
    using LorlaRel.RTL;


	/// <summary>
	///  Layer Vector SQL Server Abstract class for ESRI SDE.
	/// </summary>
	public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
	{
		#region Protected

			/// <summary>
			///   Parses the Shape content of all fields and updates
			///   its proper values into table when any of the original attribute is modified.
			/// </summary>
			/// <param name="_shp">
			///   {$IFDEF DCC}<br />shp newly created shape or shape about to be updated.<br />{$ENDIF}<br />{$IFDEF CLR}<br />shape newly created shape or shape about to be updated.<br />{$ENDIF}<br />
			///             </param>
			/// <param name="_import">
			///   {$IFDEF DCC}<br />if True then import was activated.<br />It means that all data needs to be exported<br />into data table even if it hasn't changed.<br />{$ENDIF}<br />{$IFDEF CLR}<br />if True then import was activated.<br />It means that all data needs to be exported<br />into data table even if it hasn't changed.<br />{$ENDIF}<br />
			///             </param>
			protected override void macroShapeUpdate(DRAROVEL_Shape _shp , bool _import ) 
			{
				int uid  ;
				bool geo_exists  ;
				bool fea_exists  ;
				DRAROVEL_FieldInfo fld_inf = null ;
				object val  ;
				string str  ;
				bool guaranted = false ;
				
				if( IsReadOnly ) return;

				uid = -1 ;
				// The update transaction is committed in the finally block whether the retries
				// succeed or the last one throws, so a partial write of this shape may be
				// committed.
				oGisDb.sqlTransactUpdateStart();
				try
				{
					// Up to nine attempts per write; each failure decrements i, waits a random
					// 0–99 ms and reloads lastUid, and the ninth failure rethrows to the caller.
					int i = 9 ;
					while( i > 0 )
					{
						try
						{
							uid = _shp.Uid ;
							
							// Selects the storage and provider combinations whose feature or
							// geometry rows are written inside the retry loop; every other
							// combination writes nothing here.
							if( ( oGisDb.IsMsSql && ( storageName != RTL.__Global.UpperCase( "SHAPE" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_LINESTRING" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_POINT" ) ) ) || ( oGisDb.IsOracle && !enabledOciProvider() && ( storageName != RTL.__Global.UpperCase( "ST_LINESTRING" ) ) ) || ( oGisDb.IsOracle && enabledOciProvider() && ( ( storageName == RTL.__Global.UpperCase( "SHAPE" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_MULTIPOINT" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_LINESTRING" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_POINT" ) ) ) ) )
							{
								// ST_GEOMETRY and ST_POLYGON on SQL Server, and ST_LINESTRING and
								// ST_POINT on Oracle with the OCI provider, keep attributes and
								// geometry in the feature table; the other branch writes an SDE
								// geometry-table row.
								if( ( oGisDb.IsMsSql && ( ( storageName == RTL.__Global.UpperCase( "ST_GEOMETRY" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_POLYGON" ) ) ) ) || ( oGisDb.IsOracle && enabledOciProvider() && ( ( storageName == RTL.__Global.UpperCase( "ST_LINESTRING" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_POINT" ) ) ) ) )
								{
									// save Feature info
									if( _import )
									{
										geo_exists = false ;

										// During import, ids are handed out by incrementing
										// lastUid, so the database is queried only for the first
										// shape or after a failed attempt reset lastUid.
										uid = lastUid;
										if( uid < 0 )
											uid = macroUidNewEx( ref guaranted );
										else
											uid ++;
										// macroUidNewEx in this class always clears guaranted, so
										// lastUid is cached here unless an override reports a
										// guaranteed id.
										if( !guaranted )
											lastUid = uid;

										// new record
										sqlTableAppend( 0, TableFeatures ) ;
										macroTableSetField( 0, nameColumnFeaUid, uid ) ;
									}
									else
									{
										// An existing shape whose geometry is unchanged keeps its
										// stored geometry; attributes count as stored unless
										// fields changed and a separate feature view other than
										// Table is configured.
										geo_exists = !_shp.GeometryChanged && !_shp.IsNewShape ;
										fea_exists = _shp.FieldChanged ? ( !__Global.IsStringEmpty( ViewFeatures ) && ( ViewFeatures != Table ) ) : true ;
										// Nothing to write when both geometry and attributes are
										// already stored; the early return still runs the commit
										// in finally.
										if( geo_exists && fea_exists )
											return ; // there is moving shape with geometry in table and non-vector

										macroTableUpdate( 0, _shp, fea_exists, geo_exists, TableFeatures, nameColumnFeaUid ) ;
									}

									// Attributes go into this row only when no separate feature
									// view is configured.
									if( __Global.IsStringEmpty( FViewFeatures ) )
									{
										for( int j = 0; j <= Fields.Count - 1; j ++ )
										{
											fld_inf = FieldInfo( j ) ;
		
											// Flag bit 2 marks fields that belong to this table;
											// other fields are skipped.
											if( ( ( int )fld_inf.Flags & 2 ) == 0 )
												continue ;
											
											// Outside import only modified fields are written;
											// during import every flagged field is exported even
											// if unchanged.
											if( !_import )
												if( !_shp.IsFieldModifiedEx( j ) )
													continue ;
											
											val = _shp.GetFieldEx( fld_inf.NewName ) ;
											
											switch( fld_inf.FieldType )
											{
												case DRAROVEL_FieldType.String:
													// Null strings are passed through as null so the
													// column gets a database null rather than an empty
													// string.
													if( RTL.__Global.VarIsNull( val ) )
													{
														macroTableSetField( 0, fld_inf.NewName, val )  ;
													}
													else
													{
														str = __Global.VarToString( val ) ;
														macroTableSetField( 0, fld_inf.NewName, str )  ;
													}
													break ;
												case DRAROVEL_FieldType.Date:
													macroTableSetField( 0, fld_inf.NewName, val );
													break ;
												case DRAROVEL_FieldType.Float:
													macroTableSetField( 0, fld_inf.NewName, val )  ;
													break ;
												case DRAROVEL_FieldType.Number:
													macroTableSetField( 0, fld_inf.NewName, val )  ;
													break ;
												case DRAROVEL_FieldType.Boolean:
													macroTableSetField( 0, fld_inf.NewName, val )  ;
													break ;
												default :
													// Any field type other than string, date, float,
													// number or boolean aborts the attempt and so counts
													// as a retry failure.
													throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFIELD ), "", 0 ) ;

											}
										}
									}

									// Geometry is written only for new shapes, imports or changed
									// geometry.
									if( !geo_exists )
									{
										// save geometry
										sqlTableSetGeometry( 0, nameColumnGeometry, _shp );
									}
								}
								else
								{
									// save Geometry info
									if( _import )
									{
										// For the first imported shape the next id comes from the
										// current maximum in the table, e.g. a maximum of 41 gives
										// uid 42.
										if( lastUid < 0 )
											lastUid = macroUidLast();
										lastUid ++;
										
										uid = lastUid ;
										
										// new record
										if( i == 9 )
											sqlTableAppend( 0, TableGeometry ) ;
										
										// Without a configured uid column, the uid column name
										// depends on the SDE version.
										if( __Global.IsStringEmpty( nameColumnGeoUid ) )
										{
											if( isNewVersion )
												macroTableSetField( 0, getCmd( 210 ), uid ) ; // _uid
											else
												macroTableSetField( 0, getCmd( 216 ), uid ) ; // _uid
										}
										else
										{
											macroTableSetField( 0, nameColumnGeoUid, uid ) ; // _uid
										}
									}
									else
									{
										// Edits locate the existing geometry row by the shape's
										// own uid.
										uid = _shp.Uid ;
										
										// edit record
										sqlTableOpenWrite( 0, TableGeometry, nameColumnGeoUid, uid ) ;
									}
									
									macroTableSetField( 0, getCmd( 220 ), _shp.GetNumPoints() ) ; // num_ptr
									// Entity codes: point 1, multipoint 257, single-part arc 4,
									// multi-part arc 260, single-part polygon 8, multi-part
									// polygon 264, otherwise 0; multi-part codes are the single
									// codes plus 256.
									switch( _shp.ShapeType )
									{
										case DRAROVEL_ShapeType.Point:
											str = "1";
											break ;
										case DRAROVEL_ShapeType.MultiPoint:
											str = "257";
											break ;
										case DRAROVEL_ShapeType.Arc:
											if( _shp.GetNumParts() == 1 )
												str = "4";
											else
												str = "260";
											break ;
										case DRAROVEL_ShapeType.Polygon:
											if( _shp.GetNumParts() == 1 )
												str = "8";
											else
												str = "264";
											break ;
										default:
											str = "0";
											break;
									}
									macroTableSetField( 0, getCmd( 221 ), Convert.ToInt32( str ) ); // entity

									macroTableSetField( 0, getCmd( 162 ), _shp.Extent.XMin ) ; // minx
									macroTableSetField( 0, getCmd( 163 ), _shp.Extent.XMax ) ; // maxx
									macroTableSetField( 0, getCmd( 164 ), _shp.Extent.YMin ) ; // miny
									macroTableSetField( 0, getCmd( 165 ), _shp.Extent.YMax ) ; // maxy
							
									// Z bounds are written only for XYZ or XYZM shapes and M
									// bounds only for XYM or XYZM, so the other columns stay
									// untouched.
									if( ( _shp.Dimension == DRAROVEL_DimensionType.XYZ ) || ( _shp.Dimension == DRAROVEL_DimensionType.XYZM ) )
									{
										macroTableSetField( 0, getCmd( 166 ), _shp.PointsZMin ) ; // minz
										macroTableSetField( 0, getCmd( 167 ), _shp.PointsZMax ) ; // maxz
									}
							
									if( ( _shp.Dimension == DRAROVEL_DimensionType.XYM ) || ( _shp.Dimension == DRAROVEL_DimensionType.XYZM ) )
									{
										macroTableSetField( 0, getCmd( 168 ), _shp.PointsMMin ) ; // minm
										macroTableSetField( 0, getCmd( 169 ), _shp.PointsMMax ) ; // maxm
									}

									// Points and multipoints store 0 for both measures; for other
									// shapes the area column receives Area() and the length
									// column receives Length(), following the command comments.
									if( ( _shp.ShapeType == DRAROVEL_ShapeType.Point ) || ( _shp.ShapeType == DRAROVEL_ShapeType.MultiPoint ) )
									{ 
										macroTableSetField( 0, getCmd( 223 ), 0 ) ; // area
										macroTableSetField( 0, getCmd( 222 ), 0 ) ; // shape_len
									}
									else
									{
										macroTableSetField( 0, getCmd( 223 ), _shp.Area() ) ; // area
										macroTableSetField( 0, getCmd( 222 ), _shp.Length() ) ; // shape_len
									}
									
									sqlTableSetGeometry( 0, nameColumnGeometry, _shp );
								}

								// Without the .NET provider, ST_GEOMETRY and ST_POLYGON rows are
								// posted through this class's own sqlTablePost; other cases post
								// through the database object directly.
								if( !enabledNetProvider() && ( ( storageName == RTL.__Global.UpperCase( "ST_GEOMETRY" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_POLYGON" ) ) ) )
									sqlTablePost( 0 ) ;
								else
									oGisDb.sqlTablePost( 0 ) ;
								
								// With the OCI or .NET provider the cursor is closed after each
								// post so the next shape or attempt reopens it.
								if( enabledOciProvider() || enabledNetProvider() )
									oGisDb.sqlTableClose( 0 ) ;
							}
							// Setting i to 0 ends the retry loop after a successful write; it is
							// reached even when the storage condition above skipped the write.
							i = 0 ;
						}
						catch( Exception )
						{
							i -- ;
							if( i <= 0 )
								throw ;
						
							Random rnd  = new Random() ;
							RTL.__Global.Sleep( rnd.Next( 100 ) );
							// After a failure the cached id is reloaded, so on the next attempt it
							// may follow another writer's rows.
							lastUid = GetLastUid() ;
						} // catch
					} // while
			    }
			    finally 
			    {
			        oGisDb.sqlTransactUpdateCommit();
			    }  
				
				// A separate feature row is needed only when the feature view equals the feature
				// table and the storage is not one of the ST_ kinds that keep attributes with the
				// geometry.
				if( ( ViewFeatures == TableFeatures ) && ( storageName != RTL.__Global.UpperCase( "ST_GEOMETRY" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_POLYGON" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_LINESTRING" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_POINT" ) ) )
				{
					if( _import || _shp.IsNewShape )
					{
						sqlTableAppend( 1, TableFeatures ) ;
						if( __Global.IsStringEmpty( nameColumnFeaUid ) )
						{
							if( isNewVersion )
								macroTableSetField( 1, getCmd( 210 ), uid ) ; // UID
							else
								macroTableSetField( 1, getCmd( 216 ), uid ) ; // UID
						}
						else
						{
							macroTableSetField( 1, nameColumnFeaUid, uid ) ; // _uid
						}
						// The feature row links to its geometry row through the same uid.
						macroTableSetField( 1, getCmd( 212 ), uid ) ; // GEOMETRY_UID
					}
					else
					{
						// With both providers enabled, unchanged attributes end the method here,
						// so the field loop and the index update are skipped.
						if( enabledNetProvider() && enabledOciProvider() )
						{
							fea_exists = _shp.FieldChanged ? ( !__Global.IsStringEmpty( ViewFeatures ) && ( ViewFeatures != Table ) ) : true ;
							if( fea_exists )
								return ; // there is moving shape with geometry in table and non-vector

							macroTableUpdate( 1, _shp, fea_exists, true, TableFeatures, nameColumnFeaUid ) ;
						
						}
						else
							sqlTableOpenWrite( 1, TableFeatures, nameColumnFeaUid, uid ) ;
					}

					for( int j = 0; j <= Fields.Count - 1; j ++ )
					{
						fld_inf = FieldInfo( j );

						// Flag bit 1 marks the feature-table fields, as opposed to bit 2 used for
						// the geometry-table row.
						if( ( ( int )fld_inf.Flags & 1 ) == 0 )
							continue ;
						
						// The geometry link column was already set from uid and is never
						// overwritten from shape data.
						if( RTL.__Global.UpperCase( fld_inf.NewName ) == getCmd( 212 ) )
							continue ;
						
						val = _shp.GetFieldEx( fld_inf.NewName ) ;
						if( !_import )
							if( !_shp.IsFieldModified( fld_inf.NewName ) )
								continue ;

						switch( fld_inf.FieldType )
						{
							case DRAROVEL_FieldType.String:
								if( RTL.__Global.VarIsNull( val ) )
								{
									macroTableSetField( 1, fld_inf.NewName, val )  ;
								}
								else
								{
									str = __Global.VarToString( val ) ;
									macroTableSetField( 1, fld_inf.NewName, str )  ;
								}
								break ;
							case DRAROVEL_FieldType.Date:
								macroTableSetField( 1, fld_inf.NewName, val );
								break ;
							case DRAROVEL_FieldType.Float:
								macroTableSetField( 1, fld_inf.NewName, val )  ;
								break ;
							case DRAROVEL_FieldType.Number:
								macroTableSetField( 1, fld_inf.NewName, val )  ;
								break ;
							case DRAROVEL_FieldType.Boolean:
								macroTableSetField( 1, fld_inf.NewName, val )  ;
								break ;
							default :
								throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFIELD ), "", 0 ) ;
						}
					}
					oGisDb.sqlTablePost( 1 ) ;
					
					if( enabledOciProvider() || enabledNetProvider() )
						oGisDb.sqlTableClose( 1 ) ;
				}

				// Geometry and feature updated
				try
				{
					// Grid indexes are maintained only for storages without their own spatial
					// type; any failure while updating them is ignored and the shape write
					// remains.
					if( ( oGisDb.IsMsSql && ( storageName != RTL.__Global.UpperCase( "SHAPE" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_LINESTRING" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_GEOMETRY" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_POLYGON" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_POINT" ) ) ) || ( oGisDb.IsOracle && ( storageName != RTL.__Global.UpperCase( "ST_LINESTRING" ) ) && ( storageName != RTL.__Global.UpperCase( "ST_POINT" ) ) ) )
					{
						// remove indexes
						if( !_import )
						{
							try
							{
								// Before re-indexing an edited shape its old index rows are
								// deleted; a failed delete is ignored.
								oGisDb.sqlExec( RTL.__Global.Format( getCmd( 85 ), new object[]{ TableIndex, getCmd( 217 ), uid } ) );
							}
							catch( Exception )
							{}
						}
					
						// write indexes
						if( ( idxGridSize1 > 0 ) && ( ( idxGridSize2 == 0 ) || ( ( idxGridSize2 > 0 ) && ( indexRecordsCount( _shp, idxGridSize1 ) <= 4 ) ) ) )
							macroShapeIndexUpdate( uid, _shp, idxGridSize1, 0 ) ;
						else
							if( ( idxGridSize2 > 0 ) && ( ( idxGridSize3 == 0 ) || ( ( idxGridSize3 > 0 ) && ( indexRecordsCount( _shp, idxGridSize2 ) <= 4 ) ) ) )
								macroShapeIndexUpdate( uid, _shp, idxGridSize2, 16777216 ) ;
							else
								if( idxGridSize3 > 0 )
									macroShapeIndexUpdate( uid, _shp, idxGridSize3, 33554432 ) ;
					}
				}
				catch( Exception )
				{}
			}

			/// <summary>
			///   Parses the Shape content and updates its proper indexes into table excluding
			///   first three which are taken by Borders.
			/// </summary>
			/// <param name="_uid">
			///   {$IFDEF DCC}<br />Uid of a shape.<br />{$ENDIF}<br />{$IFDEF CLR}<br />uid of a shape.<br />{$ENDIF}<br />
			///             </param>
			/// <param name="_shp">
			///   {$IFDEF DCC}<br />Shp newly created shape or shape about to be updated.<br />{$ENDIF}<br />{$IFDEF CLR}<br />shape newly created shape or shape about to be updated.<br />{$ENDIF}<br />
			///             </param>
			/// <param name="_gridSize">
			///   {$IFDEF DCC}<br />Size of a grid.<br />{$ENDIF}<br />{$IFDEF CLR}<br />size of a grid.<br />{$ENDIF}<br />
			///             </param>
			/// <param name="_addition">
			///   {$IFDEF DCC}<br />Size of a grid addition.<br />{$ENDIF}<br />{$IFDEF CLR}<br />size of a grid addition.<br />{$ENDIF}<br />
			///             </param>
			protected internal virtual void macroShapeIndexUpdate( int _uid, DRAROVEL_Shape _shp, double _gridSize, int _addition ) 
			{
				DRAROVEL_Extent ext ;

				ext = new DRAROVEL_Extent() ;
				int y ;
				int x  ;
				// Cell numbers are the offset from the false origin divided by grid size and
				// truncated; with falseX 0 and grid 100, x from 250 to 420 covers cells 2 to 4.
				int lx = ( int )RTL.__Global.Trunc( ( ( ( _shp.Extent.XMin - falseX ) ) / _gridSize ) ) ;
				int hx   = ( int )RTL.__Global.Trunc( ( ( ( _shp.Extent.XMax - falseX ) ) / _gridSize ) ) ;
				int ly  = ( int )RTL.__Global.Trunc( ( ( ( _shp.Extent.YMin - falseY ) ) / _gridSize ) ) ;
				int hy  = ( int )RTL.__Global.Trunc( ( ( ( _shp.Extent.YMax - falseY ) ) / _gridSize ) ) ;

				// Adds one index row for each cell in the shape's extent, so a shape spanning 3×2
				// cells gets 6 rows.
				for( y = ly; y <= hy; y ++ )
				{
					for( x = lx; x <= hx; x ++ )
					{
						try
						{
							// new record
							sqlTableAppend( 2, TableIndex ) ;
							
							// Shape UID
							macroTableSetField( 2, getCmd( 217 ), _uid ) ;
							
							// Xgrid, Ygrid
							macroTableSetField( 2, getCmd( 160 ), x + _addition ) ;
							macroTableSetField( 2, getCmd( 161 ), y + _addition ) ;
							
							
							// borders
							ext.XMin = RTL.__Global.Trunc( ( ( ( _shp.Extent.XMin - falseX ) ) * scaleXY ) ) ;
							ext.XMax = RTL.__Global.Trunc( ( ( ( _shp.Extent.XMax - falseX ) ) * scaleXY ) ) ;
							ext.YMin = RTL.__Global.Trunc( ( ( ( _shp.Extent.YMin - falseY ) ) * scaleXY ) );
							ext.YMax = RTL.__Global.Trunc( ( ( ( _shp.Extent.YMax - falseY ) ) * scaleXY ) ) ;
							macroTableSetField( 2,  getCmd( 162 ), ext.XMin ) ; // minx
							macroTableSetField( 2, getCmd( 163 ), ext.XMax ) ; // maxx
							macroTableSetField( 2, getCmd( 164 ), ext.YMin ) ; // miny
							macroTableSetField( 2, getCmd( 165 ), ext.YMax ) ; // maxy
							
							// commit new record
							oGisDb.sqlTablePost( 2 ) ;
						
						}
						catch( Exception )
						{}
					}
				}

				if( enabledOciProvider() || enabledNetProvider() )
					oGisDb.sqlTableClose( 2 ) ;
			}

			/// <summary>
			///   Pseudo procedure that implements "Ultimate Value Write Combo Recovery".
			///   Get last GEO_UID form Geometry or Vector table.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />Last UID.<br />{$ENDIF}<br />{$IFDEF CLR}<br />last UID.<br />{$ENDIF}<br />
			///             </returns>
			protected internal virtual int macroUidLast() 
			{
				int result  ;
				
				// ST_ storages take the maximum id from the feature table and the others from the
				// geometry table; if the value cannot be read the result is 0, so the first new id
				// is 1.
				if( !( ( storageName == RTL.__Global.UpperCase( "ST_GEOMETRY" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_POLYGON" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_LINESTRING" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_POINT" ) ) ) )
				{
					try
					{
						oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 33 ), new object[]{ TableGeometry } ), 0 ) ;
						try
						{
							result = ( int )__Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 218 ), 0 ) ) ; // Max_Uid
						}
						catch( Exception )
						{
							result = 0 ;
						}
					}
					finally
					{
						oGisDb.sqlQueryClose( 0 ) ;
					}
				}
				else
				{
					try
					{
						oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 48 ), new object[]{ TableFeatures } ), 0 ) ;
						try
						{
							result = ( int )__Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 210 ), 0 ) ) ; // Max_Uid
						}
						catch( Exception )
						{
							result = 0 ;
						}
					}
					finally
					{
						oGisDb.sqlQueryClose( 0 ) ;
					}
				}
				return result ;
			}

			/// <summary>
			///   Pseudo procedure to make GEO_UID available.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />New UID.<br />{$ENDIF}<br />{$IFDEF CLR}<br />new UID.<br />{$ENDIF}<br />
			///             </returns>
			protected internal virtual int macroUidNew() 
			{
				int result  ;
				
				result = macroUidLast() + 1 ;

				return result ;
			}

			/// <summary>
			///   Pseudo procedure to make GEO_UID available.
			/// </summary>
			/// <param name="_guaranted">
			///   if True then last Uid was found and
			///   next one is guaranteed.
			/// </param>
			/// <returns>
			///   {$IFDEF DCC}<br />New UID.<br />{$ENDIF}<br />{$IFDEF CLR}<br />new UID.<br />{$ENDIF}<br />
			///             </returns>
			protected internal virtual int macroUidNewEx( ref bool _guaranted ) 
			{
				int result  ;
				
				_guaranted = false ;
				// Never guarantees the id: it is only maximum plus one and can collide with a
				// concurrent writer, which the callers' retries cover.
				result = macroUidLast() + 1 ;

				return result ;
			}
			
			/// <summary>
			///   Pseudo procedure that implements "Enhanced Value Write Combo Recovery".
			///   Reserve shape for later use.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />Uid of a reserved shape.<br />{$ENDIF}<br />{$IFDEF CLR}<br />uid of a reserved shape.<br />{$ENDIF}<br />
			///             </returns>
			protected internal virtual int macroUidReserve() 
			{
				int result  ;
				int i  ;
				int uidReserved ;
				Random rnd  ;
				
				result = -1;
				if( IsReadOnly ) return result;

				macroUpdateStart() ;
				try
				{
					uidReserved = -1;

					i = 9 ;
					while( i > 0 )
					{
						try
						{
							// The first attempt asks the database for an id; each retry tries the
							// next id instead.
							if( uidReserved < 0 )
								uidReserved = macroUidNew() ;
							else
								uidReserved ++ ;

							if( i == 9 )
								sqlTableAppend( 0, TableGeometry ) ;
							if( __Global.IsStringEmpty( nameColumnGeoUid ) )
							{
								if( isNewVersion )
									macroTableSetField( 0, getCmd( 210 ), uidReserved ) ; // uid
								else
									macroTableSetField( 0, getCmd( 216 ), uidReserved ) ; // uid
							}
							else
							{
								macroTableSetField( 0, nameColumnGeoUid, uidReserved ) ; // uid
							}
						
							macroTableSetField( 0, getCmd( 220 ), 0 ) ; // num_ptr
							// For any default shape type other than the four listed, the entity
							// column is left unset.
							if( DefaultShapeType == DRAROVEL_ShapeType.Point )
								macroTableSetField( 0, getCmd( 221 ), 1 ) ; // enity
							else
								if( DefaultShapeType == DRAROVEL_ShapeType.MultiPoint )
									macroTableSetField( 0, getCmd( 221 ), 257 ) ; // enity
								else
									if( DefaultShapeType == DRAROVEL_ShapeType.Arc )
										macroTableSetField( 0, getCmd( 221 ), 4 ) ; // enity
									else
										if( DefaultShapeType == DRAROVEL_ShapeType.Polygon )
											macroTableSetField( 0, getCmd( 221 ), 8 ) ; // enity
						
							// A reserved row gets the no-world extent and zero counts so it
							// carries no geometry until it is later updated.
							macroTableSetField( 0, getCmd( 162 ), __Global.GisNoWorld().XMin ) ; // minx
							macroTableSetField( 0, getCmd( 163 ), __Global.GisNoWorld().XMax ) ; // maxx
							macroTableSetField( 0, getCmd( 164 ), __Global.GisNoWorld().YMin ) ; // miny
							macroTableSetField( 0, getCmd( 165 ), __Global.GisNoWorld().YMax) ; // maxy
						
							if( hasElevation )
							{
								macroTableSetField( 0, getCmd( 166 ), 0 ) ; // minz
								macroTableSetField( 0, getCmd( 167 ), 0 ) ; // maxz
							}
							
							if( hasMeasure )
							{
								macroTableSetField( 0, getCmd( 168 ), 0 ) ; // minm
								macroTableSetField( 0, getCmd( 169 ), 0 ) ; // maxm
							}
							macroTableSetField( 0, getCmd( 222 ), 0 ) ; // shape_length
							macroTableSetField( 0, getCmd( 223 ), 0 ) ; // area
							
							if( !enabledNetProvider() && ( ( storageName == RTL.__Global.UpperCase( "ST_GEOMETRY" ) ) || ( storageName == RTL.__Global.UpperCase( "ST_POLYGON" ) ) ) )
								sqlTablePost( 0 );
							else
								oGisDb.sqlTablePost( 0 );
							
							if( enabledOciProvider() || enabledNetProvider() )
								oGisDb.sqlTableClose( 0 );
						
							i = 0;
						}
						catch( Exception )
						{
							i -- ;
							if( i <= 0 )
								throw;
						
							 rnd = new Random() ;
							RTL.__Global.Sleep( rnd.Next( 100 ) );
							lastUid = GetLastUid() ;
						} // catch
					} // while
				
					// Returns -1 when the layer is read-only, otherwise the id that was actually
					// posted.
					result = uidReserved;
				}
				finally
				{
					macroUpdateEnd();
				}
				return result ;
			}

		#endregion // Protected

		#region Protected internal

			/// <summary>
			///   Update dialect list with synonyms.
			/// </summary>
			/// <param name="_allowable">
			///   {$IFDEF DCC}<br />string with allowable list(;)<br />{$ENDIF}<br />{$IFDEF CLR}<br />list with allowable strings<br />{$ENDIF}<br />
			///             </param>
			/// <param name="_synonyms">
			///   {$IFDEF DCC}<br />string with synonyms list(;)<br />{$ENDIF}<br />{$IFDEF CLR}<br />list with synonyms<br />{$ENDIF}<br />
			///             </param>
			protected internal  void updateDialectListWithSynonyms( string _allowable ,  string _synonyms ) 
			{
				DRAROVEL_Strings allowableList = null ;
				DRAROVEL_Tokenizer synonymsList ;
				
				if( !__Global.IsStringEmpty( _allowable ) )
				{
					allowableList = new DRAROVEL_StringList() ;
					allowableList.Text = _allowable;
				}

				synonymsList = new DRAROVEL_Tokenizer() ;
				try
				{
					synonymsList.Result.Text = _synonyms ;
					// Entries are name=value pairs separated by ';'.
					synonymsList.ExecuteEx( _synonyms, ';', ' ' ) ;
				
					if( !__Global.IsStringEmpty( _allowable ) )
					{ 
						// Runs backwards because entries whose name is not allowed are deleted
						// during the loop.
						for( int i = synonymsList.Result.Count - 1; i >= 0 ; --i )
						{
							if( allowableList.IndexOf( synonymsList.Result.get_Names( i ) ) == -1 )
								synonymsList.Result.Delete( synonymsList.Result.IndexOfName( synonymsList.Result.get_Names( i ) ) ) ; // remove name not found in list
							else	
								updateDialectList( synonymsList.Result.get_Names( i ), synonymsList.Result.get_Values( synonymsList.Result.get_Names( i ) ) ) ;
						}
					}

				}
				finally
				{
					object obj = synonymsList ;
					__Global.FreeObject( ref obj ) ;
					obj = allowableList ;
					__Global.FreeObject( ref obj ) ;
				}
			}

			/// <summary>
			///   Update dialect list with synonyms.
			/// </summary>
			/// <param name="_name">
			///   {$IFDEF DCC}<br />name in dialect list<br />{$ENDIF}<br />{$IFDEF CLR}<br />name in dialect list<br />{$ENDIF}<br />
			///             </param>
			/// <param name="_value">
			///   {$IFDEF DCC}<br />value corresponding to name<br />{$ENDIF}<br />{$IFDEF CLR}<br />value corresponding to name<br />{$ENDIF}<br />
			///             </param>
			protected internal void updateDialectList( string _name ,  string _value ) 
			{
				int index  ;
				
				index = FSQLDialectList.IndexOfName( _name ) ;
				
				if( index != -1 )
				{
					// A synonym equal to its own name removes the override; otherwise the entry is
					// replaced or added.
					if( _name != _value )
						FSQLDialectList[ index ] = _name + "=" + _value ;
					else
						FSQLDialectList.Delete( index ) ;
				}
				else
				{
					if( _name != _value )
						FSQLDialectList.Add( _name + "=" + _value ) ;
				} // if index
			}

			/// <summary>
			///   Parse table names in case when config layers are enabled.
			/// </summary>
			protected internal void parseConfigLayerName()
			{
				DRAROVEL_Tokenizer TableNames = new DRAROVEL_Tokenizer() ;
				try
				{
						// Table holds "name;schema;catalog"; any of these parts after the name may
						// be missing, and all parts are upper-cased.
						TableNames.ExecuteEx( Table, ';', ' ' ) ;
						
						if( ( TableNames.Result.Count == 0 ) || __Global.IsStringEmpty( TableNames.Result[0] ) )
							throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ), "", 0 ) ;
						
						switch( TableNames.Result.Count )
						{
							case 1:// TableName
								strName = RTL.__Global.UpperCase( TableNames.Result[0] ) ;
								strSchema = "" ;
								strCatalog = "" ;
								break ;
							case 2:// Name, Schema
								strName = RTL.__Global.UpperCase( TableNames.Result[0] ) ;
								strSchema = RTL.__Global.UpperCase( TableNames.Result[1] ) ;
								strCatalog = "" ;
								break ;
							case 3:// Name, Schema, Catalog
								strName = RTL.__Global.UpperCase( TableNames.Result[0] ) ;
								strSchema = RTL.__Global.UpperCase( TableNames.Result[1] ) ;
								strCatalog = RTL.__Global.UpperCase( TableNames.Result[2] ) ;
								break ;
						} // switch TableNames 
						
						// On SQL Server a missing catalog or schema is filled from the current
						// connection; explicit parts are kept.
						if( oGisDb.IsMsSql && ( __Global.IsStringEmpty( strCatalog ) || __Global.IsStringEmpty( strSchema ) ) )
						{
							// try to auto define Catalog & Schema for MS SQL
							oGisDb.sqlQueryOpen( getCmd( 32 ), 0 ) ;
							try
							{
								if( __Global.IsStringEmpty( strCatalog ) )
									strCatalog = RTL.__Global.UpperCase( __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 172 ), 0 ) ) ) ;
								if( __Global.IsStringEmpty( strSchema ) )
									strSchema = RTL.__Global.UpperCase( __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 175 ), 0 ) ) ) ;
							}
							finally 
							{
								oGisDb.sqlQueryClose( 0 ) ;
							}
						}
				}
				finally 
				{
					object obj = TableNames ;
					__Global.FreeObject( ref obj ) ;
				}
			}

			/// <summary>
			///   Return true if storage type is binary.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if storage type is DRAROVEL_SqlSDE.StBinary<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if storage type is DRAROVEL_SqlSDE.StBinary<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool storTypeIsBinary() 
			{
				bool result  ;
				
				result = storageType == 16777216 ;
				
				return result ;
			}
			
			/// <summary>
			///   Return true if storage type is lob.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if storage type is DRAROVEL_SqlSDE.STLob<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if storage type is DRAROVEL_SqlSDE.STLob<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool storTypeIsLob() 
			{
				bool result  ;
				
				result = storageType == 268435456 ;
				
				return result ;
			}
						
			/// <summary>
			///   Return true if storage type is ogc wkb.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if storage type is DRAROVEL_SqlSDE.StOGCWKB<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if storage type is DRAROVEL_SqlSDE.StOGCWKB<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool storTypeIsOgcWkb() 
			{
				bool result  ;
				
				result = storageType == 33554432 ;
				
				return result ;
			}
			
			/// <summary>
			///   Return true if storage type is geometry.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if storage type is DRAROVEL_SqlSDE.StGeometry<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if storage type is DRAROVEL_SqlSDE.StGeometry<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool storTypeIsGeometry() 
			{
				bool result  ;

				// Geometry and geography are decided by layerConfig, not by storageType.
				result = layerConfig == "MSSQLSPATIAL" ;

				return result ;
			}
			
			/// <summary>
			///   Return true if storage type is geography.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if storage type is DRAROVEL_SqlSDE.StGeography<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if storage type is DRAROVEL_SqlSDE.StGeography<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool storTypeIsGeography() 
			{
                bool result;

                result = layerConfig == "MSGEOGRAPHY";
				
				return result ;
			}
			
			/// <summary>
			///   Return true if storage type is st geometry.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if storage type is DRAROVEL_SqlSDE.StST_Geometry<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if storage type is DRAROVEL_SqlSDE.StST_Geometry<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool storTypeIsStGeometry() 
			{
				bool result  ;
				
				result = storageType == 67108864 ;

				return result ;
			}
			
			/// <summary>
			///   Return true if storage type is sdo geometry.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if storage type is DRAROVEL_SqlSDE.StSDO_Geometry<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if storage type is DRAROVEL_SqlSDE.StSDO_Geometry<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool storTypeIsSdoGeometry() 
			{
				bool result  ;

				// A storageType of 134217728 counts as SDO geometry only when the layer is not
				// configured for SQL Server spatial or geography types.
				result = ( layerConfig != "MSSQLSPATIAL" ) && ( layerConfig != "MSGEOGRAPHY" ) && ( storageType == 134217728 ) ;
				
				return result ;
			}

			/// <summary>
			///   Returns true if oci provider is enabled.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if oci provider is enabled<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if oci provider is enabled<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool enabledOciProvider() 
			{
				bool result  ;
				
				// The OCI check reads the NetTechnology parameter; any non-empty value enables it.
				result = FSQLParameters.get_Values( "NetTechnology" ) != "" ;
				
				return result ;
			}
			
			/// <summary>
			///   Returns true if net provider is enabled.
			/// </summary>
			/// <returns>
			///   {$IFDEF DCC}<br />True if net provider is enabled<br />{$ENDIF}<br />{$IFDEF CLR}<br />true if net provider is enabled<br />{$ENDIF}<br />
			///             </returns>
			protected internal bool enabledNetProvider() 
			{
				bool result  ;
				
				result = FSQLParameters.get_Values( "NetProvider" ) != "" ;
				
				return result ;
			}
           
		#endregion // Protected internal
	}
}
