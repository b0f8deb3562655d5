/*
 * Implements a Microsoft SQL Server spatial layer on top of an ADO.NET database object. It reads
 * geometry or geography column values from a query cursor, serializes them to bytes and turns them
 * into layer shapes, and it exports shapes back to the table. Per-cursor state lives in cursorSql.
 * The GEOUID column name and field index are looked up on first use and then kept in fixGEOUID and
 * idxGEOUID. The constructor creates the database object and the topology helper, and doDestroy
 * frees both before calling base cleanup.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
using LorlaRel.NDK;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace LorlaRel.NDK
{
	#region DRAROVEL_LayerSqlMsSpatialAdo
	/// <summary>
	/// <para>
	/// SQL layer based on the ADO.Net connection.
	/// </para>
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_LayerSqlMsSpatialAdo : LorlaRel.NDK.DRAROVEL_LayerSqlMsSpatialAbstract
	{

		#region protected

		/// <summary>
		/// Reads the geometry column for the cursor's current row. An FGeometryType of 0 treats the
		/// value as SqlGeometry, and any other value treats it as SqlGeography. The value is
		/// written through its Write method into a memory stream, and those bytes go to the shape
		/// factory. A null value, a type mismatch or any exception leaves currShape null, and the
		/// method then returns early.
		/// </summary>
		protected internal override void sqlQueryGetGeometry( int _uid, 
                                                              DRAROVEL_ShapeType _shapetype,
                                                              int _cursor
                                                            )
		{
			object tmp ;

			// do not check current uid, there is no fast method in SqlClient
			cursorSql[_cursor].currShape = null ; 

			object obj = oGisDb.sqlQueryGetGeomObj( FGeometryColumn, _cursor) ; 
			
			try
			{
				if (obj != null)
				{
					if ( this.FGeometryType == 0 /* geometry */ )
					{
						var geom = obj as Microsoft.SqlServer.Types.SqlGeometry ;
						if ( geom != null )
						{
							using ( MemoryStream ms = new MemoryStream() )
							{
								using ( BinaryWriter bw = new BinaryWriter( ms ) )
								{
									geom.Write( bw ) ;
									cursorSql[_cursor].currShape = LorlaRel.NDK.__Global.GisCreateShapeFromSqlGeometry( ms.ToArray(), (int)(ms.Length) ) ;
								}
							}
						}
					}
					else
					{
						var geom = obj as Microsoft.SqlServer.Types.SqlGeography ;
						if ( geom != null )
						{
							using ( MemoryStream ms = new MemoryStream() )
							{
								using ( BinaryWriter bw = new BinaryWriter( ms ) )
								{
									geom.Write( bw ) ;
									cursorSql[_cursor].currShape = LorlaRel.NDK.__Global.GisCreateShapeFromSqlGeography( ms.ToArray(), (int)(ms.Length) ) ;
								}
							}
						}
					}
				}
				else
				{
					cursorSql[_cursor].currShape = null ; 
				}
			}
			catch( System.Exception )
			{
				cursorSql[_cursor].currShape = null ; 
			}

			if (cursorSql[_cursor].currShape == null)
				return ;

			// The temporary shape is copied into the cursor's reusable shape of the same kind via
			// Recreate with the row uid, and then the temporary is freed. Any other shape type
			// leaves currShape null.
			switch( cursorSql[_cursor].currShape.ShapeType )
			{
				case DRAROVEL_ShapeType.Point :
					cursorSql[_cursor].currPoint.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this ) ;
					tmp = cursorSql[_cursor].currShape ;
					__Global.FreeObject( ref tmp ) ;
					cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint ;
					break ;
				case DRAROVEL_ShapeType.MultiPoint :
					cursorSql[_cursor].currMultipoint.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this ) ;
					tmp = cursorSql[_cursor].currShape ;
					__Global.FreeObject( ref tmp ) ;
					cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint ;
					break ;
				case DRAROVEL_ShapeType.Arc :
					cursorSql[_cursor].currArc.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this ) ;
					tmp = cursorSql[_cursor].currShape ;
					__Global.FreeObject( ref tmp ) ;
					cursorSql[_cursor].currShape = cursorSql[_cursor].currArc ;
					break ;
				case DRAROVEL_ShapeType.Polygon :
					cursorSql[_cursor].currPolygon.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this ) ;
					tmp = cursorSql[_cursor].currShape ;
					__Global.FreeObject( ref tmp ) ;
					cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon ;
					break ;
				case DRAROVEL_ShapeType.Complex :
					cursorSql[_cursor].currComplex.Recreate( cursorSql[_cursor].currShape, null, false, _uid, this, DRAROVEL_DimensionType.Unknown ) ;
					tmp = cursorSql[_cursor].currShape ;
					__Global.FreeObject( ref tmp ) ;
					cursorSql[_cursor].currShape = cursorSql[_cursor].currComplex ;
					break ;
				default :
					cursorSql[_cursor].currShape = null ;
					break ;
			}		
		}

		protected internal override string sqlQueryNameGEOUID(int _cursor) 
		{
			// fixGEOUID stays negative until the first call. The database then chooses between the
			// candidate names getCmdGEOUID(0) and getCmdGEOUID(1), and the chosen index is reused
			// on later calls.
			if( fixGEOUID < 0 )
				fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID( 0 ), getCmdGEOUID( 1 ), _cursor ) ;

			return getCmdGEOUID( fixGEOUID ) ;
		}

		protected internal override object sqlQueryGetGEOUID( int _cursor ) 
		{
			// The field index is resolved once from the GEOUID name and then reused for every
			// later row.
			if( idxGEOUID < 0 )
				idxGEOUID = oGisDb.sqlQueryGetFieldIndex( sqlQueryNameGEOUID( _cursor ), _cursor ) ;

			return oGisDb.sqlQueryGetGEOUID( idxGEOUID, _cursor ) ;
		}

		/// <summary>
		/// Arcs and polygons pass through Topology.FixShapeEx first, and other types are exported
		/// as given. The SRID is parsed from FSrid, and the boolean selects geography output when
		/// FGeometryType is nonzero.
		/// </summary>
		protected internal override void sqlTableSetGeometry( int _id, string _name, DRAROVEL_Shape _shp) 
		{
			DRAROVEL_Shape shp ;
			bool wasChanged = false ;
			object oData = null ;
			object tmp ;

			if( _shp.ShapeType == DRAROVEL_ShapeType.Arc || _shp.ShapeType == DRAROVEL_ShapeType.Polygon )
				shp = Topology.FixShapeEx( _shp, true, true, ref wasChanged ) ;
		    else
			    shp = _shp ;

			try
			{
				if ( this.FGeometryType == 0 /* geometry */  )
					__Global.GisExportShapeToMSO( shp, LorlaRel.RTL.__Global.StrToInt( FSrid ), false, ref oData ) ;
				else
					__Global.GisExportShapeToMSO( shp, LorlaRel.RTL.__Global.StrToInt( FSrid ), true, ref oData ) ;

				oGisDb.sqlTableSetGeometry( _id, _name, oData ) ;

				// FixShapeEx may return a different object. Only that copy is freed, never the
				// caller's shape, and this happens both on success and before the exception is
				// rethrown.
				if( _shp != shp )
				{
					tmp = shp ;
					__Global.FreeObject( ref tmp ) ;
					shp = tmp as DRAROVEL_Shape ;
				}
			}
			catch( System.Exception )
			{
				if( _shp != shp )
				{
					tmp = shp ;
					__Global.FreeObject( ref tmp ) ;
					shp = tmp as DRAROVEL_Shape ;
				}
				throw ;
			}
		}

		protected internal  override int bindFieldInternal( string _field, int _cursor )
		{
			int result = oGisDb.sqlBindField( _field, _cursor ) ;
			return result ;
		}

		/// <summary>
		/// Returns Unassigned when the input is not a shape. For an editable shape, a successful
		/// macroFetchRecord is followed by sqlGetBindedField(-1, true). If the cursor's current
		/// shape is missing or has another uid, GetShape loads it, and that flag is passed as the
		/// second argument when the field is read.
		/// </summary>
		protected internal  override object getBindedFieldInternal( object _shape, int _field, int _cursor )
		{
			DRAROVEL_Shape shp ;
			bool isInqShp ;

			object res = LorlaRel.RTL.__Global.Unassigned() ;

			shp = _shape as DRAROVEL_Shape ;
			if( shp == null )
				return res ;

			if( shp.IsEditable )
			{
				if( macroFetchRecord( shp.Uid, _cursor ) )
					oGisDb.sqlGetBindedField( -1, true, _cursor ) ;
			}

			isInqShp = cursorSql[_cursor].currShape == null || cursorSql[_cursor].currShape.Uid != shp.Uid ;
			if( isInqShp )
				cursorSql[_cursor].currShape = GetShape( shp.Uid, _cursor ) ;

			res = oGisDb.sqlGetBindedField( _field, isInqShp, _cursor ) ;
			
			return res ;
		}

		#endregion

		#region FreeObject

		/// <summary>
		/// Frees the database object and the topology, then assigns back whatever FreeObject leaves
		/// in the reference, before base cleanup runs.
		/// </summary>
		protected override void doDestroy()
		{
			object obj = oGisDb ;
			__Global.FreeObject( ref obj ) ;
			oGisDb = obj as DRAROVEL_DbAbstract ;
			obj = Topology ;
			__Global.FreeObject( ref obj ) ;
			Topology = obj as DRAROVEL_Topology ;

			base.doDestroy();
		}

		#endregion;

		#region constructors

		/// <summary>
		/// <para>
		/// Creates an instance.
		/// </para>
		/// </summary>
		public DRAROVEL_LayerSqlMsSpatialAdo()
		{
			oGisDb	= new LorlaRel.NDK.DRAROVEL_DbAdoNet();
			Topology = new DRAROVEL_Topology() ;
		}

		#endregion
		private DRAROVEL_Topology Topology ;

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : LorlaRel.NDK.DRAROVEL_LayerSqlMsSpatialAbstract.MetaClass 
        {
            internal static readonly MetaClass fInstance =new MetaClass ();

            public  MetaClass () 
            {
            }

            public static LorlaRel.NDK.DRAROVEL_LayerSqlMsSpatialAdo.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override  global::System.Type ActualType
            {
                get
                {
                    return typeof(LorlaRel.NDK.DRAROVEL_LayerSqlMsSpatialAdo);
                }
            }

			/// <summary>
			/// Creates a fresh layer, so the type can be constructed through the shared MetaClass
			/// instance.
			/// </summary>
			public override object  @new () 
			{
				return new LorlaRel.NDK.DRAROVEL_LayerSqlMsSpatialAdo();
			}
        }

		/// <inheritdoc/>
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance ;
		}

		#region Build

		/// <inheritdoc/>
        public override void  Build (
			string         _path,
			DRAROVEL_Extent    _extent,
			DRAROVEL_ShapeType _type,
			DRAROVEL_DimensionType _dim
		)
		{
			// The table is always built with the geography column type. base.Build sits in
			// finally, so it runs even when sqlBuild throws, and the exception still propagates.
			try
			{
				oGisDb.sqlBuild( _path, _extent, _type, @"geography", Name ) ;
			}
			finally
			{
				base.Build( _path, _extent, _type, _dim ) ;
            }
		}
		#endregion;

		#region PreRecognize

		/// <inheritdoc/>
        public override bool  PreRecognize (string _path, ref string _newPath)
		{
			// The geography type is tried first with 4, then the geometry type with 1. Because the
			// check short-circuits, the second runs only when the first fails.
			bool result = oGisDb.PreRecognize( _path, @"Microsoft.SQLSERVER.TYPES.SQLGEOGRAPHY", 4 ) ||
						  oGisDb.PreRecognize( _path, @"Microsoft.SQLSERVER.TYPES.SQLGEOMETRY", 1 ) ;

			return result ;
		}
		#endregion;
	}
	#endregion;
}
