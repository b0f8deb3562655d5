/*
 * Exposes a vector data source read through the native OGR library as a layer. setUp loads the
 * library and opens the source, either directly or through parameters read from a file with one
 * particular extension. It then picks one layer and reads its extent, field definitions and
 * coordinate system. Cursors walk features with OGR's sequential reader, turning each geometry
 * into WKB and then into one of four per-cursor reusable shape objects kept in cursorOgr. Layer
 * uids are OGR feature ids plus one. ImportLayer goes the other way: it creates a new data source
 * with a driver chosen from the file extension and writes each shape's fields and WKB geometry
 * into it.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Diagnostics.CodeAnalysis;
	using System.Reflection;

	using LorlaRel.RTL;
	using LorlaRel.NDK;

	using daobject = System.Object;

	/// <summary>
	/// The native handles below (data source, layer, current feature and geometry) are fields
	/// shared by setUp, the cursor methods, GetShape and getFieldInternal. Only ImportLayer
	/// declares its own local copies, so exporting leaves the handles of an opened layer untouched.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_LayerOGR : DRAROVEL_LayerVector
	{
		/// <summary>
		///   Internal class for storing cursor data.
		/// </summary>
		public struct T_cursorOgr {
		   /// <summary>
		   ///   Cursor is in use.
		   /// </summary>
		   public bool curInUse ;
		   /// <summary>
		   ///   Current Shape.
		   /// </summary>
		   public DRAROVEL_Shape currShape ;
		   /// <summary>
		   ///   Current DRAROVEL_ShapePoint.
		   /// </summary>
		   public DRAROVEL_ShapePoint currPoint ;
		   /// <summary>
		   ///   Current DRAROVEL_ShapeArc.
		   /// </summary>
		   public DRAROVEL_ShapeArc currArc ;
		   /// <summary>
		   ///   Current DRAROVEL_ShapePolygon.
		   /// </summary>
		   public DRAROVEL_ShapePolygon currPolygon ;
		   /// <summary>
		   ///   Current DRAROVEL_ShapeMultiPoint.
		   /// </summary>
		   public DRAROVEL_ShapeMultiPoint currMultipoint ;
		}

		/// <summary>
		///   Metadata class.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public new class MetaClass : DRAROVEL_LayerVector.MetaClass
		{
			/// <summary>
			///   Metaclass singleton instance.
			/// </summary>
			internal readonly static MetaClass fInstance = new MetaClass();

			/// <summary>
			///   Metaclass instance singleton.
			/// </summary>
			public new static MetaClass Instance {
				// The single instance is created once by the static initializer of fInstance.
				get {
					return fInstance ;
				}
			}

			/// <summary>
			///   Actual type of class.
			/// </summary>
			public override Type ActualType {
				get {
					// The layer type that this metaclass describes and that @new constructs.
					return typeof( DRAROVEL_LayerOGR ) ;
				}
			}

			/// <inheritdoc/>
			public override object @new()
			{
				// Each call returns a fresh, not yet set up layer with empty DLL and SQL paths.
				return new DRAROVEL_LayerOGR() ;
			}
		}

		/// <summary>
		/// Cached result of GetLastUid. setUp sets it to -1, which means "not computed yet", and
		/// the first GetLastUid call then scans the layer once to fill it.
		/// </summary>
		private int currentUid ;
		/// <summary>
		/// One entry per cursor number handed out by base.cursorOpen. cursorOpen grows the array,
		/// and cursorClose trims unused entries from its end.
		/// </summary>
		private T_cursorOgr[] cursorOgr ;

		/// <summary>
		///   Handle to data source.
		/// </summary>
		protected System.IntPtr hDS = System.IntPtr.Zero ;

		/// <summary>
		///   Handle to data source driver.
		/// </summary>
		protected System.IntPtr pahDriver = System.IntPtr.Zero ;

		/// <summary>
		///   Handle to data layer.
		/// </summary>
		protected System.IntPtr poLayer = System.IntPtr.Zero ;

		/// <summary>
		///   Handle to feature.
		/// </summary>
		protected System.IntPtr poFeature = System.IntPtr.Zero ;

		/// <summary>
		///   Handle to geometry.
		/// </summary>
		protected System.IntPtr poGeometry = System.IntPtr.Zero ;

		/// <summary>
		///   Handle to feature definition.
		/// </summary>
		protected System.IntPtr poFeatureDef = System.IntPtr.Zero ;

		/// <summary>
		///   Handle to field definition.
		/// </summary>
		protected System.IntPtr poFieldDef = System.IntPtr.Zero ;

		/// <summary>
		///   Field type.
		/// </summary>
		protected int poFieldType = 0 ;
		/// <summary>
		///   Handle to spatial refrence.
		/// </summary>
		protected System.IntPtr poLayerSR = System.IntPtr.Zero ;

		/// <summary>
		///   Path to OGR dll.
		/// </summary>
		protected string FDLLPath ;

		/// <summary>
		///   Path to SQL file.
		/// </summary>
		protected string FSQLPath ;

		#region Private

		/// <summary>
		/// Rebuilds currShape for the given cursor from the geometry handle in poGeometry, so the
		/// caller must set poGeometry from a live feature first. currShape ends up null when there
		/// is no geometry, when WKB parsing throws, or when the type is not point, multipoint, arc
		/// or polygon. Otherwise currShape is the cursor's reusable object of that type, carrying
		/// _uid and owned by this layer, passed through getEdited.
		/// </summary>
		private void getShapeCore( int _uid, int _cursor )
		{
			byte[] bGeo ;
			int nSize ;
			object oGeo ;
			object oldBlockStatus ;

			cursorOgr[_cursor].currShape = null ;
			if( __Global.AssignedPtr( poGeometry ))
			{
				// The buffer is sized from the geometry's own WKB size so that the export in the
				// next step fits.
				nSize = __Global._ogr_G_WkbSize( poGeometry );
				oGeo = LorlaRel.RTL.__Global.VarArrayCreate(new int[2] { 0, nSize }, 5 );
				bGeo = oGeo as byte[] ;
				try {
					// Byte order 1 selects little-endian (NDR) WKB output in OGR.
					__Global._ogr_G_ExportToWkb(poGeometry, 1, bGeo);
					try {
						// A parse failure is not fatal here. The shape stays null, and cursorNext
						// then falls back to the base cursor.
						cursorOgr[_cursor].currShape = __Global.GisCreateShapeFromWKB(oGeo, null, null, false, 0, null);
					}
					catch( System.Exception ) {
						cursorOgr[_cursor].currShape = null ;
					}
				}
				finally {
				}
			}

			if( cursorOgr[_cursor].currShape == null )
				return ;

            	switch( cursorOgr[_cursor].currShape.ShapeType )
            	{
					case DRAROVEL_ShapeType.gisShapeTypePoint :
						// The cursor's long-lived point object is rebuilt from the temporary
						// parsed shape. The temporary is then freed, and currShape is repointed to
						// the reusable object, so callers never hold the short-lived shape. The
						// other three cases follow the same steps for their own type.
						cursorOgr[_cursor].currPoint.Recreate( cursorOgr[_cursor].currShape,
														   null, false,
														   _uid, this ) ;
						oldBlockStatus = cursorOgr[_cursor].currShape;
						__Global.FreeObject( ref oldBlockStatus );
						cursorOgr[_cursor].currShape = (DRAROVEL_Shape)oldBlockStatus;
						cursorOgr[_cursor].currShape = cursorOgr[_cursor].currPoint ;
						break ;
					case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
						cursorOgr[_cursor].currMultipoint.Recreate( cursorOgr[_cursor].currShape,
														   null, false,
														   _uid, this ) ;
						oldBlockStatus = cursorOgr[_cursor].currShape;
						__Global.FreeObject( ref oldBlockStatus );
						cursorOgr[_cursor].currShape = (DRAROVEL_Shape)oldBlockStatus;
						cursorOgr[_cursor].currShape = cursorOgr[_cursor].currMultipoint ;
						break ;
					case DRAROVEL_ShapeType.gisShapeTypeArc :
						cursorOgr[_cursor].currArc.Recreate( cursorOgr[_cursor].currShape,
														   null, false,
														   _uid, this ) ;
						oldBlockStatus = cursorOgr[_cursor].currShape;
						__Global.FreeObject( ref oldBlockStatus );
						cursorOgr[_cursor].currShape = (DRAROVEL_Shape)oldBlockStatus;
						cursorOgr[_cursor].currShape = cursorOgr[_cursor].currArc ;
						break ;
					case DRAROVEL_ShapeType.gisShapeTypePolygon :
						cursorOgr[_cursor].currPolygon.Recreate( cursorOgr[_cursor].currShape,
														   null, false,
														   _uid, this ) ;
						oldBlockStatus = cursorOgr[_cursor].currShape;
						__Global.FreeObject( ref oldBlockStatus );
						cursorOgr[_cursor].currShape = (DRAROVEL_Shape)oldBlockStatus;
						cursorOgr[_cursor].currShape = cursorOgr[_cursor].currPolygon ;
						break ;
					default :
						// Other geometry types, for example collections, yield no shape. getEdited
						// below still receives null in that case.
						cursorOgr[_cursor].currShape = null ;
						break ;
            	}

				cursorOgr[_cursor].currShape = getEdited( cursorOgr[_cursor].currShape ) ;
		}

		/// <summary>
		/// Maps a driver or extension string to a driver library file name, comparing against the
		/// upper-cased input. Example: "csv" becomes "CSV", which gives "ogr_CSV.dll". Input that
		/// matches no entry gives an empty string, which ImportLayer then passes to the driver
		/// lookup.
		/// </summary>
		private string prepareExportDLLName( string _driver )
		{
			string result;
			result = "" ;
			string s = LorlaRel.RTL.__Global.UpperCase( _driver ) ;
			if( s == ( "FME" ))
				result = "ogr_FME.dll" ;
			else if( s == ( "TIGER"))
				result = "ogr_Tiger.dll" ;
			else if( s == ( "S57"))
				result = "ogr_S57.dll" ;
			else if( s == ( "DGN"))
				result = "ogr_DGN.dll" ;
			else if( s == ( "GML"))
				result = "ogr_GML.dll" ;
			else if( s == ( "GPX"))
				result = "ogr_GPX.dll" ;
			else if( s == ( "EDIGEO"))
				result = "ogr_Edigeo.dll" ;
			else if( s == ( "GMT"))
				result = "ogr_GMT.dll" ;
			else if( s == ( "BNA"))
				result = "ogr_BNA.dll" ;
			else if( s == ( "CSV"))
				result = "ogr_CSV.dll" ;
			else if( s == ( "NAS"))
				result = "ogr_NAS.dll" ;
			else if( s == ( "GeoJSON"))
				result = "ogr_GeoJSON.dll" ;
			else if( s == ( "SVG"))
				result = "ogr_SVG.dll" ;
			else if( s == ( "ESRI SHAPEFILE"))
				result = "ogr_Shapefile.dll" ;
			else if( s == ( "OpenStreetMap"))
				result = "ogr_OSM.dll" ;
			else if( s == ( "OSM"))
				result = "ogr_OSM.dll" ;
			else if( s == ( "GEOCONCEPT"))
				result = "ogr_Geoconcept.dll" ;
			else if( s == ( "DXF"))
				result = "ogr_DXF.dll" ;
			else if( s == ( "DWG"))
				result = "ogr_DWG.dll" ;
			else if( s == ( "JML"))
				result = "ogr_JML.dll" ;
			else if( s == ( "SHAPEFILE"))
				result = "ogr_Shapefile.dll" ;
			else if( s == ( "PostgreSQL"))
				result = "ogr_PostgreSQL.dll" ;
			else if( s == ( "ERSI ArcSDE"))
				result = "ogr_SDE.dll" ;
			else if( s == ( "Memory"))
				result = "ogr_Memory.dll" ;
			else if( s == ( "S57_Mgr"))
				result = "ogr_S57.dll" ;
			else if( s == ( "GML_Mgr"))
				result = "ogr_GML.dll" ;
			else if( s == ( "NTF_Mgr"))
				result = "ogr_NTF.dll" ;
			else if( s == ( "SXF_Mgr"))
				result = "ogr_SXF.dll" ;
			else if( s == ( "GPX_Mgr"))
				result = "ogr_GPX.dll" ;
			else if( s == ( "PG_Mgr"))
				result = "ogr_PostgreSQL.dll" ;
			return result ;
		}

		/// <summary>
		/// Converts the layer's shape type to the OGC WKB geometry code used when creating an OGR
		/// layer. Point gives 1, arc (line string) gives 2, polygon gives 3, multipoint gives 4 and
		/// complex (collection) gives 7. Any other type, including unknown, gives 0, the WKB code
		/// for an unknown geometry.
		/// </summary>
		private int convertFromShpTypeToWkb( DRAROVEL_ShapeType _type )
		{
			int result;

			DRAROVEL_ShapeType oRuleCheckingValue = _type;
			switch (oRuleCheckingValue )
			{
				case DRAROVEL_ShapeType.gisShapeTypePoint:
					result = 1;
					break;
				case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
					result = 4;
					break;
				case DRAROVEL_ShapeType.gisShapeTypeArc:
					result = 2;
					break;
				case DRAROVEL_ShapeType.gisShapeTypePolygon:
					result = 3;
					break;
				case DRAROVEL_ShapeType.gisShapeTypeComplex:
					result = 7;
					break;
				default:
					result = 0;
					break;
			}

			return result ;
		}


		/// <summary>
		/// Reverse lookup used by GetAvailableLayers, applied to a flattened OGR geometry type. For
		/// example WKB 2 (line string) gives 3 and WKB 4 (multipoint) gives 2. Codes other than 1,
		/// 2, 3, 4 and 7 give 0.
		/// </summary>
		private int convertFromWkbTypeToShp( int _type )
		{
			int result;

			int oRuleCheckingValue1 = _type;
			switch (oRuleCheckingValue1 )
			{
				case 1:
				{
					result = 1;
					break;
				}
				case 2:
				{
					result = 3;
					break;
				}
				case 3:
				{
					result = 4;
					break;
				}
				case 4:
				{
					result = 2;
					break;
				}
				case 7:
				{
					result = 5;
					break;
				}
				default:
				{
					result=  0;
					break;
				}
			}

			return result ;
		}

		private void readSQLParamsFromFileEx( string _path, 
											DRAROVEL_Strings _strings )
		{
			// The parameters are read first. Their whole text is then run through the template
			// producer, which resolves each placeholder name through getPassword.
			__Global.ReadSQLParamsFromPath( _path, _strings );
			_strings.Text = __Global.TemplateProducer( _strings.Text,
													  null,
													  new TTemplateProducerCallBack( getPassword ),
													  false );
		}

		/// <summary>
		/// Resolves a template placeholder for this layer. It looks in the global password list,
		/// keyed by layer Name and placeholder name. On a miss it asks the FOnPassword handler, or
		/// uses the placeholder name itself when no handler is set. The answer is then stored, so
		/// later opens of the same layer do not ask again.
		/// </summary>
		private string getPassword( string _name )
		{
			string _result = __Global.GisPasswordList().Get( Name, _name ) ;
			if( __Global.IsStringEmpty( _result  ))
			{
				if( FOnPassword != null )
				{
					_result = FOnPassword( this,
											new DRAROVEL_TemplateProducerEventArgs( _name )
										) ;
				}
				else
				{
					_result = _name ;
				}
				__Global.GisPasswordList().Add(  Name, _name, _result ) ;
			}
			return  _result ;
		}

		private string getLastErrorMsg()
		{
			// Text of the most recent error reported by the native library. Error messages append
			// it after a failed OGR call.
			return LorlaRel.NDK.__Global.asOGRString( LorlaRel.NDK.__Global._cpl_GetLastErrorMsg() ) ;
		}
		#endregion

		#region Protected
		/// <inheritdoc/>
		protected internal  override void setUseRTree( bool _value )
		{
		}

		/// <inheritdoc/>
		protected internal override Object getFieldInternal( int _uid , string _field ,int _cursor )
		{
			// Layer uids are OGR feature ids plus one, so uid 1 reads feature 0. The feature
			// returned here is owned by the caller and destroyed in the finally block below.
			poFeature = __Global._ogr_L_GetFeature( poLayer, _uid - 1 ) ;
			Object oRes = null ;
			if( __Global.AssignedPtr( poFeature ) )
			{
				try
				{
					// iCol is the position in the OGR feature, and iCurField is the position in
					// this layer's field list. The two are looked up separately by name.
					int iCol = __Global._ogr_F_GetFieldIndex( poFeature, __Global.toORGAPI( _field ) );
					int iCurField = FindFieldInternal( _field );
					DRAROVEL_FieldInfo info = FieldInfo( iCurField );
					// The branch depends on the numeric value of the layer's own field type. A
					// value outside 0 to 4 leaves the result null.
					switch( ( int )info.FieldType )
					{
					  case 0 :
						  oRes = __Global.asOGRString( __Global._ogr_F_GetFieldAsString( poFeature, iCol ) ) ;
						  break ;
					  case 1 :
						  // A type-1 field with no decimals is read as an integer, and with
						  // decimals as a double.
						  if( info.Decimal == 0 )
							  oRes = __Global._ogr_F_GetFieldAsInteger( poFeature, iCol ) ;
						  else  
							  oRes = __Global._ogr_F_GetFieldAsDouble( poFeature, iCol ) ;
						  break ;
					  case 2 :
						  oRes = __Global._ogr_F_GetFieldAsDouble( poFeature, iCol ) ;
						  break ;
					  case 3 :
						  oRes = __Global.asOGRString( __Global._ogr_F_GetFieldAsString( poFeature, iCol ) ) ;
						  break ;
					  case 4 :
						  // Dates travel as strings and are parsed back into a date-time value.
						  oRes = LorlaRel.RTL.__Global.StrToDateTime( __Global.asOGRString( __Global._ogr_F_GetFieldAsString( poFeature, iCol ) ) ) ;
						  break ;
					}		
				}
				finally
				{
					__Global._ogr_F_Destroy( poFeature ) ;
				}
			}
			else
			{
			   // A missing feature gives an unassigned value rather than null.
			   oRes = LorlaRel.RTL.__Global.Unassigned();
			}
			return oRes ;
		}
		
		/// <inheritdoc/>
		protected internal override void setUp()
		{
			OGREnvelope env;
			env = new OGREnvelope();
			OGREnvelope zero;
			zero = new OGREnvelope();
			env = zero;
			byte[] buf = null ;
			System.IntPtr wkt = System.IntPtr.Zero ;
			String n = null ;
			// Base setup runs first, so the field and extent assignments below land on initialized
			// structures.
			base.setUp();

			// When no DLL path was set, a built-in default path is used. PreRecognize, ImportLayer
			// and GetAvailableLayers apply the same fallback.
			if( __Global.IsStringEmpty( FDLLPath ) )
				FDLLPath = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527622);

			currentUid = -1;

            // Throws a file-mapping error naming the DLL when it cannot be loaded. This happens
            // before any OGR call.
            if( !__Global.LoadDLL( FDLLPath ) )
				throw new EGIS_Exception (
					LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEMAPPING ),
								   new object[] { FDLLPath, 0 }
								 ),
					Path, 0  ) ;
			try {
				// Drivers must be registered before any open or driver lookup.
				__Global._ogr_RegisterAll();
				// With this particular extension the path names a parameter file rather than the
				// data itself. One value gives the string to open, and another gives the layer
				// name.
				if( __Global.GetFileExt( Path ) == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527648) )
				{
					DRAROVEL_StringList strings = new DRAROVEL_StringList() ;
					try {
						readSQLParamsFromFileEx( Path, strings ) ;
						String dd = strings.get_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527664));
						n = strings.get_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527676));
						
						String oldPath;
						// The working directory is switched for the duration of the open and
						// restored in finally, so relative references in the opened string resolve
						// as intended.
						oldPath = __Global.ChangeDir( Path );
						try {
							hDS = __Global._ogr_Open(__Global.toORGAPI(dd), 0, ref pahDriver );
						}
						finally {
							__Global.RestoreDir( oldPath ) ;
						}
					}
					finally {
						object oStrings = strings ;
						__Global.FreeObject( ref oStrings ) ;
						strings = (DRAROVEL_StringList)oStrings ;
					}
				}
				else
				{
				  n = "";
				  // Without a parameter file, a non-empty SQLPath takes precedence over Path as
				  // the string to open, and no layer name is requested.
				  if( !__Global.IsStringEmpty( FSQLPath ) ) 
					hDS = __Global._ogr_Open( __Global.toORGAPI( FSQLPath ), 0, ref pahDriver ) ;
				  else
					  hDS = __Global._ogr_Open( __Global.toORGAPI( Path ), 0, ref pahDriver ) ;
				}
				if( hDS == System.IntPtr.Zero)
					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) +
											 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527690) +
					                         LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527698), new object[] { getLastErrorMsg() }),
											 Path, 0 ) ;
				// A named layer that is not found falls back to layer 0. Name is replaced only
				// when the lookup by name succeeds.
				if( !__Global.IsStringEmpty( n ) )
				{
					poLayer = __Global._ogr_DS_GetLayerByName( hDS, __Global.toORGAPI( n ) ) ;
					if( poLayer == System.IntPtr.Zero )
						poLayer = __Global._ogr_DS_GetLayer( hDS, 0 );
					else  
					   Name = n ;
				}
				else
				{
				   poLayer = __Global._ogr_DS_GetLayer( hDS, 0 );
				}
			}
			catch( System.Exception  )
			{
				// Any failure in the block above, including the null data source error, is
				// rethrown as a read error carrying the native error text.
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) +
											eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527706) +
					                        LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527714), new object[] { getLastErrorMsg() }),
											Path, 0 ) ;
			}

			// The envelope is read as raw bytes and then decoded in OGR's field order MinX, MaxX,
			// MinY, MaxY, at offsets 0, 8, 16 and 24. Force flag 1 asks OGR to compute the extent
			// even when that is expensive, and a return of 0 means success. On failure Extent
			// keeps its earlier value.
			LorlaRel.RTL.__Global.SetLength( ref buf, Marshal.SizeOf( typeof( OGREnvelope ) ) );
			if( __Global._ogr_L_GetExtent( poLayer, Marshal.UnsafeAddrOfPinnedArrayElement( buf, 0 ) , 1 ) == 0 )
			{
 				env.MinX = BitConverter.ToDouble( buf, 0 );
				env.MaxX = BitConverter.ToDouble( buf, 8 );
				env.MinY = BitConverter.ToDouble( buf, 16 );
				env.MaxY = BitConverter.ToDouble( buf, 24 );
				Extent = __Global.GisExtent( env.MinX, env.MinY, env.MaxX, env.MaxY ) ;
			}

			poFeatureDef = __Global._ogr_L_GetLayerDefn( poLayer ) ;
			if( __Global.AssignedPtr( poFeatureDef ) )
			{
				int fieldCount = __Global._ogr_FD_GetFieldCount( poFeatureDef ) ;
				for (int idx = 0; idx < fieldCount; idx++)
				{
					poFieldDef = __Global._ogr_FD_GetFieldDefn( poFeatureDef, idx ) ;
					if( __Global.AssignedPtr( poFieldDef ) )
					{
						string sName = __Global.asOGRString( __Global._ogr_Fld_GetNameRef( poFieldDef ) );
						poFieldType = __Global._ogr_Fld_GetType( poFieldDef );
						int iw =  __Global._ogr_Fld_GetWidth( poFieldDef );
						int id =  __Global._ogr_Fld_GetPrecision( poFieldDef );
						// These are OGR field type codes. Date, time and date-time (9, 10, 11)
						// become a date field, integer (0) becomes a number field, real (2)
						// becomes a float field and string (4) becomes a string field. Other OGR
						// types are not added, so they are invisible to this layer.
						switch( poFieldType )
						{
						  case 9 :
						  case 10:
						  case 11:
						  {
							AddFieldInternal( sName, DRAROVEL_FieldType.gisFieldTypeDate, iw,  0  );
							break;
						  }
						  case 0 :
							AddFieldInternal( sName, DRAROVEL_FieldType.gisFieldTypeNumber, iw,  id  );
							break;
						  case 2 :
							AddFieldInternal( sName, DRAROVEL_FieldType.gisFieldTypeFloat, iw,  id  );
							break;
						  case  4 :
							AddFieldInternal( sName, DRAROVEL_FieldType.gisFieldTypeString,  iw,  0  );
							break;
						  default :
							break ;
						}
					}
				}
			}

			poLayerSR = __Global._ogr_L_GetSpatialRef( poLayer );
			if( __Global.AssignedPtr( poLayerSR ) )
			{
				// The layer's coordinate system is taken from its spatial reference exported as
				// WKT. Layers without one keep the coordinate system set by the base class.
				__Global._osr_ExportToWkt( poLayerSR, ref wkt ) ;
				string sWKT = __Global.asOGRString( wkt ) ;
				SetCSByWKT( sWKT );
			}
			// The file info consists of a fixed prefix followed by the name of the driver that
			// opened the source.
			FFileInfo = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527722) +
			           __Global.asOGRString( __Global._ogr_Dr_GetName( pahDriver ) ) ;
		}

		/// <inheritdoc/>
		protected internal override int cursorOpen()
		{
			int result;
			// The base class picks the cursor number. The per-cursor array grows to number + 1
			// when that number falls beyond its end. Example: an array of length 2 and cursor 3
			// gives length 4.
			result = base.cursorOpen() ;
			if(result >= (cursorOgr != null ? cursorOgr.Length : 0))
				LorlaRel.RTL.__Global.SetLength( ref cursorOgr, result + 1 );
			cursorOgr[result].curInUse = true ;
			// Each cursor owns one reusable shape per supported type, created empty with uid -1.
			// getShapeCore refills these objects for every feature instead of allocating new ones.
			cursorOgr[result].currPoint = new DRAROVEL_ShapePoint( null, null, false, -1, null ) ;

			cursorOgr[result].currMultipoint = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null );
			cursorOgr[result].currArc = new DRAROVEL_ShapeArc( null, null, false, -1, null ) ;
			cursorOgr[result].currPolygon = new DRAROVEL_ShapePolygon( null, null, false, -1, null ) ;

			return result ;
		}

		/// <inheritdoc/>
		protected internal override void cursorClose (int _cursor )
		{
			// The slot is marked free before its shapes are released, so the trimming loop below
			// can drop it.
			cursorOgr[_cursor].curInUse = false;
			object oldBlockStatus;
			oldBlockStatus = cursorOgr[_cursor].currPoint;
			__Global.FreeObject( ref oldBlockStatus );
			cursorOgr[_cursor].currPoint = (DRAROVEL_ShapePoint)oldBlockStatus;

			oldBlockStatus = cursorOgr[_cursor].currMultipoint;
			__Global.FreeObject( ref oldBlockStatus );
			cursorOgr[_cursor].currMultipoint = (DRAROVEL_ShapeMultiPoint)oldBlockStatus;

			oldBlockStatus = cursorOgr[_cursor].currArc;
			__Global.FreeObject( ref oldBlockStatus );
			cursorOgr[_cursor].currArc = (DRAROVEL_ShapeArc)oldBlockStatus;

			oldBlockStatus = cursorOgr[_cursor].currPolygon;
			__Global.FreeObject( ref oldBlockStatus );
			cursorOgr[_cursor].currPolygon = (DRAROVEL_ShapePolygon)oldBlockStatus;

			// remove unused cursors at the end
			for (int idx = ( cursorOgr != null ? cursorOgr.Length : 0) - 1; idx >= 0; idx--)
			{
				if( !cursorOgr[idx].curInUse )
					LorlaRel.RTL.__Global.SetLength( ref cursorOgr, idx );
				else
					break;
			}
			// dispose base structures
			base.cursorClose ( _cursor ) ;
		}
	
		/// <inheritdoc/>
		protected internal override void cursorFirst( int _cursor,
													  bool _viewerCS,
													  DRAROVEL_Extent _extent,
													  string _query,
													  DRAROVEL_Shape _shape,
													  string _de9i,
													  bool _skipDeleted )
		{
			DRAROVEL_Extent ext;
			cursorOgr[_cursor].currShape = null ;
			base.cursorFirstInternal( _cursor, _viewerCS,
									  _extent, _query,
									  _shape, _de9i, _skipDeleted ) ;

			// Clipping the cursor extent to ±1e37 keeps the values finite before they are handed
			// to OGR's rectangular spatial filter.
			ext = __Global.GisCommonExtent(cursorState[_cursor].curExtent, __Global.GisExtent(-1e+37, -1e+37, 1e+37, 1e+37));
			__Global._ogr_L_SetSpatialFilterRect( poLayer, ext.XMin, ext.YMin, ext.XMax, ext.YMax) ;
			// One OGR layer serves all cursors, so resetting it here restarts the shared reading
			// position that every cursor reads through.
			__Global._ogr_L_ResetReading( poLayer ) ;
			// Loads the first matching feature, so cursorEof is meaningful straight after this
			// call.
			cursorNext( _cursor ) ;
		}

		/// <inheritdoc/>
		protected internal override void cursorNext( int _cursor )
		{
			int uid;
			int i = 0;
			do
			{
				i++;
				// Every 1000 loop turns the hourglass is checked. A true result stops the scan
				// with a null shape, so the cursor reports end of data.
				if( (i % 1000) == 0 && HourglassShake() )
				{
				     cursorOgr[_cursor].currShape = null ;
				     break ;
				}
				else
				{
					poFeature = __Global._ogr_L_GetNextFeature( poLayer ) ;
					cursorOgr[_cursor].currShape = null ;
					// When OGR has no more features the cursor ends with currShape null.
					if( !__Global.AssignedPtr( poFeature ) )
						return ;

					// The feature id is shifted by one to form the uid. Example: id 0 gives uid 1.
					uid = __Global._ogr_F_GetFID( poFeature ) + 1;
	 				poGeometry = __Global._ogr_F_GetGeometryRef( poFeature ) ;
					try 	{
						// The geometry handle is borrowed from the feature, so the shape is built
						// before the feature is destroyed in finally.
						getShapeCore( uid, _cursor );
					} finally {
						__Global._ogr_F_Destroy( poFeature ) ;
					}

					if( cursorOgr[_cursor].currShape == null )
					{
						// When the feature yields no usable shape, the next shape from the base
						// class's own cursor is used instead and that cursor is advanced. The scan
						// ends only when both sources give nothing.
						if( base.cursorEofInternal( _cursor ) == false )
						{
							cursorOgr[_cursor].currShape = base.cursorShapeInternal( _cursor ) ;
							base.cursorNextInternal( _cursor );
						}
						if( cursorOgr[_cursor].currShape == null )
							return ;
					}

					// Deleted and out-of-scope shapes do not end the scan, and the loop moves on
					// to the next feature.
					if( cursorState[_cursor].curSkipDeleted && ( cursorOgr[_cursor].currShape.IsDeleted ) )
						continue ;

					if( !isInScope ( cursorOgr[_cursor].currShape, _cursor ) )
						continue ;
					break ;
				}
			} while( true ) ;
		}

		/// <inheritdoc/>
		protected internal override bool cursorEof( int _cursor )
		{
			// End of data is signalled only by a null current shape, which cursorNext sets
			// whenever it stops.
			bool result = cursorOgr[_cursor].currShape == null ;
			return result ;
		}

		/// <inheritdoc/>
		protected internal override DRAROVEL_Shape cursorShape( int _cursor)
		{
			DRAROVEL_Shape result;
			// Falls back to the base cursor's shape when this cursor holds none.
			if( cursorOgr[_cursor].currShape != null )
				result= cursorOgr[_cursor].currShape;
			else
				result=  base.cursorShape( _cursor ) ;
			return result ;
		}
    
        /// <inheritdoc/>                
        protected override void doDestroy()
        {
			// Frees the reusable shapes of every cursor slot, including closed ones still present
			// in the array.
			for (int idx = 0; idx <= ( cursorOgr != null ? cursorOgr.Length : 0) - 1; idx++)
			{
				object oldBlockStatus;
				oldBlockStatus = cursorOgr[idx].currPoint;
				__Global.FreeObject( ref oldBlockStatus );
				cursorOgr[idx].currPoint = (DRAROVEL_ShapePoint)oldBlockStatus;

				oldBlockStatus = cursorOgr[idx].currMultipoint;
				__Global.FreeObject( ref oldBlockStatus );
				cursorOgr[idx].currMultipoint = (DRAROVEL_ShapeMultiPoint)oldBlockStatus;

				oldBlockStatus = cursorOgr[idx].currArc;
				__Global.FreeObject( ref oldBlockStatus );
				cursorOgr[idx].currArc = (DRAROVEL_ShapeArc)oldBlockStatus;

				oldBlockStatus = cursorOgr[idx].currPolygon;
				__Global.FreeObject( ref oldBlockStatus );
				cursorOgr[idx].currPolygon = (DRAROVEL_ShapePolygon)oldBlockStatus;
			}
			if(hDS != System.IntPtr.Zero)
			{
				// Driver cleanup runs only when a data source was open.
				__Global._ogr_DS_Destroy( hDS );
				__Global._ogr_CleanupAll();
				hDS= System.IntPtr.Zero;
			}
			poLayer = System.IntPtr.Zero ;
			base.doDestroy();
		}

		#endregion

		#region Public
			
			/// <summary>
			///   Construct layer object
			/// </summary>
			public DRAROVEL_LayerOGR()
			{
				// Adds one entry to the inherited subtype set.
				FSubType = LorlaRel.NDK.__Global.ConvertSubTypeSet(LorlaRel.NDK.__Global.ConvertSubTypeSet(FSubType) + new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>(new byte[] { 2 })) ;
				// Empty paths make setUp and the other open paths fall back to the default DLL and
				// open Path directly.
				FSQLPath = "";
				FDLLPath = "";
			}

 
			/// <inheritdoc/>
			public override bool PreRecognize( string _path, ref string _newPath ) 
			{
				// The base check runs first, and its result is kept unless loading or opening
				// fails below.
				bool result = base.PreRecognize ( _path, ref _newPath ) ;

				if( __Global.IsStringEmpty( FDLLPath ) )
					FDLLPath = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527750);

				if( !__Global.LoadDLL( FDLLPath ) )
				{
					result = false ;
					return result ;
				}

				__Global._ogr_RegisterAll();
				// The source is opened the same way as in setUp, including the parameter-file
				// case, but only to test whether OGR accepts it. The data source is closed again
				// at once, and hDS is reset to zero.
				if( __Global.GetFileExt( _path ) == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527776))
				{
					DRAROVEL_StringList strings = new DRAROVEL_StringList() ;
					try {
						readSQLParamsFromFileEx( _path, strings ) ;
						String dd = strings.get_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527792));
						String oldPath;
						oldPath = __Global.ChangeDir( _path );
						try {
							hDS = __Global._ogr_Open(__Global.toORGAPI(dd), 0, ref pahDriver );
						}
						finally {
							__Global.RestoreDir( oldPath ) ;
						}
					}
					finally {
					  object oStrings = strings ;
					  __Global.FreeObject( ref oStrings ) ;
					  strings = (DRAROVEL_StringList)oStrings ;
					}
				}
				else
				{
				  hDS = __Global._ogr_Open( __Global.toORGAPI( _path ), 0, ref pahDriver ) ;
				}

				if( hDS == System.IntPtr.Zero)
					result = false ;
				else
				{
					__Global._ogr_DS_Destroy( hDS ) ;
					hDS = System.IntPtr.Zero;
				}

				return result ;
			}
       
			/// <inheritdoc/>
			public override DRAROVEL_Shape GetShape(int _uid, int _cursor )
			{
				DRAROVEL_Shape result = null ;

				// Uids start at 1, so zero or negative uids give null.
				if( _uid <= 0 )
					return result ;

				// Shapes held by the base class take precedence over reading from OGR.
				result = base.GetShape( _uid, _cursor ) ;
				if( result != null )
					return result ;

				// The cursor's current shape is reused when it already has the requested uid,
				// which avoids a native read.
				if( ( cursorOgr[_cursor].currShape != null )
					&& ( _uid == cursorOgr[_cursor].currShape.Uid ))
				{
					result = cursorOgr[_cursor].currShape ;
					return result ;
				}

				poFeature = __Global._ogr_L_GetFeature( poLayer, _uid - 1 ) ;
				if( __Global.AssignedPtr( poFeature ) )
				{
					poGeometry = __Global._ogr_F_GetGeometryRef( poFeature ) ;
					try 	{
					  getShapeCore( _uid, _cursor );
					  result = cursorOgr[_cursor].currShape ;
					} finally {
						__Global._ogr_F_Destroy( poFeature ) ;
					}
					return result ;
				}
				else {
					// When OGR cannot fetch the feature by id, the whole layer is scanned on the
					// given cursor, skipping deleted shapes, until the uid is found. This restarts
					// that cursor's position, and null is returned when the uid is not found.
					cursorFirst( _cursor,
									false,
									__Global.GisWholeWorld() ,
									"",
									null, "",
									true ) ;
					do {
						if( cursorEof( _cursor ) ) 
							break ;
						if( cursorShape( _cursor ).Uid == _uid )
						{
							result = cursorShape( _cursor ) ;
							break ;
						}
						cursorNext( _cursor ) ;
					}	while( true ) ;
				}
				return result ;
			}

			/// <inheritdoc/>
			public override int GetLastUid()
			{
				DRAROVEL_Shape si;
				String x;
				// Scope is saved and restored in finally, because the scan below runs on cursor 0
				// and the layer's Scope applies to it.
				x = Scope;
				try 
				{
					// The last uid is taken from the last shape in a full pass and cached. An
					// empty layer caches 0.
					if( currentUid < 0  ) {
						si = null ;
						cursorFirst( 0, false, __Global.GisWholeWorld() , "", null, "", true  ) ;
						do
						{
							if( cursorEof( 0 ) )  
								break ;
							si = cursorShape( 0 ) ;
							cursorNext( 0 ) ;
						} while( true ) ;
						if (si != null)
							currentUid = si.Uid ;
						else
							currentUid = 0 ;
					}
					return currentUid;
				}
				finally {
					Scope = x;
				}
			}
		
			/// <inheritdoc/>
			public override void Build( string _path,
										DRAROVEL_Extent _extent,
										DRAROVEL_ShapeType _type,
										DRAROVEL_DimensionType _dim
									  )
			{
				base.Build( _path, _extent, _type, _dim ) ;

				// Build refuses to overwrite. After the base preparation it exports this layer
				// onto itself, which creates the file with the current structure and any shapes.
				if( __Global.SafeFileExists( _path ) )
					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEEXIST),
					                         _path, 0) ;

				// Shapes of any type are written, with an empty scope and no truncation.
				this.ImportLayer( this, __Global.GisWholeWorld() , DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false ) ;
			}

			/// <inheritdoc/>
			public override void ImportLayer( DRAROVEL_LayerVector _layer,
											  DRAROVEL_Extent _extent,
											  DRAROVEL_ShapeType _type,
											  String _scope,
											  bool _truncated
											)
			{
				System.IntPtr hDriver;
				String driver;
				bool res;
				int  ix;
				System.IntPtr hField;
				System.IntPtr pHDefn;
				System.IntPtr poFeature;
				System.IntPtr poSR;
				System.IntPtr hDS;
				System.IntPtr poLayer;
				DRAROVEL_Extent ext;
				int i , cnt;
				int lastUid;
				bool isAborted;
				String _layerScope;
				DRAROVEL_Shape shp, tshp;
				DRAROVEL_LayerVectorEnumerator _en;
				DRAROVEL_FieldInfo fld;
				daobject oGeo;   
				System.IntPtr wkb;
				int eph;
				System.IntPtr poGeometry;

				poGeometry = System.IntPtr.Zero ;
				_layerScope = null;
				oGeo = null ;

				if( _layer == null )
					return;

				// Fails early with a save error when the target path cannot be written.
				if( !__Global.CheckFileWriteAccessEx(Path, true, true, true ) )
					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSAVERROR),
											 Path, 0 ) ; // file lock
				if( __Global.IsStringEmpty( FDLLPath ) )
					FDLLPath = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527804);

				if( !__Global.LoadDLL( FDLLPath ) )
					throw new EGIS_Exception(LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEMAPPING), new object[] { FDLLPath, 0 } ),
					                         Path, 0  ) ;

				cnt = 0;
				// lastUid is only the upper bound for the progress display.
				lastUid = _layer.GetLastUid();
				isAborted = false;
				if( _layer.Viewer != null )
					_layer.Viewer.BusyPrepare( _layer,
											   LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ),
																			 new object[] { Name } ) ) ;
				try
				{
					// The structure comes from the source layer. PrepareExportFieldNames fills
					// each field's ExportName, which is used when creating the OGR fields below.
					ImportStructure(_layer);
					PrepareExportFieldNames( 10 ) ;
					__Global._ogr_RegisterAll();
					driver = prepareExportDLLName( __Global.GetFileExt( Path ) ) ;
					hDriver = __Global._ogr_GetDriverByName( __Global.toORGAPI( driver ) ) ;
					if( !__Global.AssignedPtr( hDriver ) )
						throw new EGIS_Exception(LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEMAPPING) +
													eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527830) +
												 LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527838),
												 new object[] { getLastErrorMsg() }), new object[] { FDLLPath, 0 }
												 ),
												 Path, 0  ) ;
                    // A capability test result of 0 means the driver refuses to create data
                    // sources, so export stops with a write error.
                    res = __Global._ogr_Dr_TestCapability( hDriver, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527846) ) == 0;
					if( res )
						throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE), 
						    Path, 0  ) ;
					// create the output data source 
					hDS =  __Global._ogr_Dr_CreateDataSource( hDriver, __Global.toORGAPI( Path ), null ) ;
					if( !__Global.AssignedPtr( hDS ))
						throw new EGIS_Exception(
							__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) +
											 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527882) +
							LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527890),
							                              new object[] { getLastErrorMsg() }),
							Path, 0  ) ;
					// The new layer's spatial reference comes from this layer's coordinate system
					// WKT. Its geometry type comes from _type, and an unknown type becomes WKB 0.
					poSR = __Global._osr_NewSpatialReference( __Global.toORGAPI( CS.FullWKT ) ) ;
					poLayer = __Global._ogr_DS_CreateLayer( hDS,
												  __Global.toORGAPI( Name ),
												  poSR,
												  convertFromShpTypeToWkb( _type ),
												  null
												) ;
					if( !__Global.AssignedPtr( poLayer ))
						throw new EGIS_Exception(
							__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) +
											 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527898) +
							LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527906),
							                              new object[] { getLastErrorMsg() }),
							Path, 0  ) ;

					// Each non-deleted, non-temporary field becomes an OGR field. The codes are
					// OGR string (4), integer (0), real (2) and date-time (11). Number fields with
					// decimals become real, and booleans and unlisted types are stored as strings.
					for (i = 0; i <= Fields.Count - 1; i++)
					{
						fld = FieldInfo( i ) ;
						if( fld.Deleted )
							continue ;
						if( fld.Temporary )
							continue ;

						switch( fld.FieldType )
						{
							case DRAROVEL_FieldType.gisFieldTypeString :
								ix = 4 ;
								break ;
							case DRAROVEL_FieldType.gisFieldTypeNumber :
								if( fld.NewDecimal == 0 )
									ix = 0 ;
								else
									ix = 2 ;
								break ;
							case DRAROVEL_FieldType.gisFieldTypeFloat :
								ix = 2 ;
								break ;
							case DRAROVEL_FieldType.gisFieldTypeBoolean :
								ix = 4 ;
								break ;
							case DRAROVEL_FieldType.gisFieldTypeDate :
								ix = 11 ;
								break ;
							default :
								ix = 4 ;
								break ;
						}
						hField = __Global._ogr_Fld_Create( __Global.toORGAPI( fld.ExportName ), ix ) ;
						__Global._ogr_Fld_Set( hField, __Global.toORGAPI( fld.ExportName ), ix, fld.NewWidth, fld.NewDecimal, 0 ) ;
						__Global._ogr_L_CreateField( poLayer, hField, 1  ) ;
					}

					ExportStructureToFLD();
					pHDefn = __Global._ogr_L_GetLayerDefn( poLayer ) ;

					// Only shapes inside both the source layer's extent and the requested extent
					// are visited.
					ext = __Global.GisCommonExtent(_layer.Extent, _extent);
					try {
						_layerScope= _layer.Scope;
						// The source layer's own scope is cleared for the loop, so only _scope
						// filters shapes. The saved scope is restored in the outer finally.
						_layer.Scope = "";
						_en = _layer.Loop ( ext, _scope ).GetEnumerator() ;
						try {
							while( _en.MoveNext() )
							{
								DRAROVEL_Shape _sh = _en.GetCurrent() ;
								tshp = _sh ;
								// Reprojects or clips the shape into this layer's coordinate
								// system. The result may be the same object as _sh or a new one,
								// which the finally block below frees only when they differ.
								shp = tshp.PrepareExportShape( CS, _extent, _truncated, true );
								try {
									// Deleted shapes are skipped. So are shapes whose type differs
									// from _type, unless _type is unknown.
									if( ( shp != null ) && ( !shp.IsDeleted )
										&& ( ( _type == shp.ShapeType )
										|| ( _type == DRAROVEL_ShapeType.gisShapeTypeUnknown ) ) )
									{
										poFeature = __Global._ogr_F_Create( pHDefn );
										try {
											// ix counts only exported fields, using the same skip
											// rules as field creation. It therefore stays equal to
											// the OGR field index.
											ix = 0 ;
											for (i = 0; i <= Fields.Count - 1; i++)
											{
												fld = FieldInfo( i ) ;
												if( fld.Deleted )
													continue ;
												if( fld.Temporary )
													continue ;
												daobject _v = shp.GetFieldEx( fld.NewName ) ;
												switch( fld.FieldType )
												{
													case DRAROVEL_FieldType.gisFieldTypeString :
														__Global._ogr_F_SetFieldString( poFeature, ix, __Global.toORGAPI( __Global.VarToString( _v )));
														break ;
													case DRAROVEL_FieldType.gisFieldTypeNumber :
														if( fld.NewDecimal == 0 )
															__Global._ogr_F_SetFieldInteger( poFeature, ix, __Global.VarToInt32(_v));
														else
															__Global._ogr_F_SetFieldDouble( poFeature, ix, __Global.VarToDouble(_v));
														break ;
													case DRAROVEL_FieldType.gisFieldTypeFloat :
														__Global._ogr_F_SetFieldDouble( poFeature, ix, __Global.VarToDouble(_v));
														break ;
													case DRAROVEL_FieldType.gisFieldTypeBoolean :
														// Booleans are written as one of two fixed strings.
														if( __Global.VarToBoolean( _v ))
															__Global._ogr_F_SetFieldString( poFeature, ix, __Global.toORGAPI( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527914)));
														else
															__Global._ogr_F_SetFieldString( poFeature, ix, __Global.toORGAPI( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527920)));
														break ;
													case DRAROVEL_FieldType.gisFieldTypeDate :
														ushort uy, um, ud;
														ushort uh , min, sec, msec ;
														// Milliseconds are decoded but not written, so the
														// stored time has whole-second precision. The last
														// argument passes time zone flag 0.
														LorlaRel.RTL.__Global.DecodeDate(__Global.VarToDateTime(_v), out uy, out um, out ud);
														LorlaRel.RTL.__Global.DecodeTime(__Global.VarToDateTime(_v), out uh, out min, out sec, out msec);
														__Global._ogr_F_SetFieldDateTime( poFeature, ix, 
															uy, um, ud,
															uh, min, sec, 0 ) ;
														break ;
												}
												ix++ ;
											}
											shp.ExportToWKB( ref oGeo );
											wkb = Marshal.UnsafeAddrOfPinnedArrayElement( oGeo as byte[] , 0 ) ;
											// OGR error codes of 3 or more abort the export with
											// the native error text. Lower codes let the export
											// continue.
											eph = __Global._ogr_G_CreateFromWkb( wkb, poSR, ref poGeometry, -1 );
											if( eph >= 3 )
												throw new EGIS_Exception(
													__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) +
													 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527926) +
													 LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527934),
													 								   new object[] { getLastErrorMsg() }),
													 Path, 0  ) ;
											eph = __Global._ogr_F_SetGeometry( poFeature, poGeometry ) ;
											if( eph >= 3 )
												throw new EGIS_Exception(
													__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) +
													 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527942) +
													 LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527950),
													 new object[] { getLastErrorMsg() }),
													 Path, 0  ) ;
											eph = __Global._ogr_L_CreateFeature( poLayer, poFeature ) ;
											if( eph >= 3 )
												throw new EGIS_Exception(
													__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) +
													 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527958) +
													 LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527966),
													 new object[] { getLastErrorMsg() }),
													 Path, 0  ) ;
										} finally {
											__Global._ogr_F_Destroy( poFeature ) ;
										}
									}
								} finally {
									if( _sh != shp)
									{
										daobject oShp = shp;
										__Global.FreeObject( ref oShp );
										shp = (DRAROVEL_Shape)oShp;
									}
								}
								// Progress is reported on shapes 1, 101, 201 and so on. An abort
								// from the viewer ends the loop, and the shapes already written
								// are kept.
								if( cnt % 100 == 1 )
									if( _layer.Viewer != null )
									{
									  _layer.Viewer.BusyShake( _layer, _sh.Uid, lastUid,
																		ref isAborted ) ;
									  if( isAborted )
										break ;
									}
								cnt++ ;
							}
						}
						finally {
							daobject oEn = _en;
							__Global.FreeObject( ref oEn );
							_en = (DRAROVEL_LayerVectorEnumerator)oEn;
						}
					}
					finally {
					  // Releasing the data source completes the written file. The layer's
					  // in-memory items and fields are then cleared and it is marked unmodified
					  // and not opened, whether the export succeeded or failed.
					  __Global._ogr_ReleaseDataSource( hDS );
					  __Global._osr_DestroySpatialReference( poSR );
                      __Global._ogr_CleanupAll();
                      _layer.Scope = _layerScope;
                      Items.Clear();
					  Fields.Clear();
					  FIsModified = false;
					  FIsOpened = false;
					}
				}
				finally {
					// The busy display is released even when the export throws.
					if( _layer.Viewer != null )
					  _layer.Viewer.BusyRelease( _layer ) ;
				}
			}

 
			/// <summary>
			///   Get list of allowed layers within a file/connection string.
			/// </summary>
			/// <returns>
			///   List of all layers; each entry of a list contains:
			///    -Data = name
			///    -Object = value of Shape type available for given layer.
			/// </returns>
			public DRAROVEL_Strings GetAvailableLayers()
			{
				int iCount , i;
				System.IntPtr hLayer ;
				String driver ;
				DRAROVEL_StringList strings ;

				// Any exception is swallowed, so a failure returns only the entries collected so
				// far, possibly none.
				DRAROVEL_Strings result = new DRAROVEL_StringList() ;
				try {
					if( __Global.IsStringEmpty( FDLLPath ) )
						FDLLPath = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(527974);

					if( !__Global.LoadDLL( FDLLPath ) )
					{
						return result ;
					}

					__Global._ogr_RegisterAll();
					// The source is opened as in setUp. For a parameter file the opened string is
					// taken from the file.
					if( __Global.GetFileExt( Path ) == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(528000))
					{
						strings = new DRAROVEL_StringList() ;
						try {
							readSQLParamsFromFileEx( Path, strings ) ;
							driver = strings.get_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(528016));
							
							String oldPath;
							oldPath = __Global.ChangeDir( Path );
							try {
								hDS = __Global._ogr_Open(__Global.toORGAPI(driver), 0, ref pahDriver );
							}
							finally {
								__Global.RestoreDir( oldPath ) ;
							}
						}
						finally {
						  object oStrings = strings ;
						  __Global.FreeObject( ref oStrings );
						  strings = (DRAROVEL_StringList)oStrings ;
						}
					}
					else {
					  driver = Path;
					  hDS = __Global._ogr_Open( __Global.toORGAPI( Path ), 0, ref pahDriver ) ;
					}
					if( hDS != System.IntPtr.Zero)
					{
						iCount = __Global._ogr_DS_GetLayerCount( hDS );
						for (i = 0; i <= iCount - 1; i++)
						{
							hLayer = __Global._ogr_DS_GetLayer( hDS, i ) ;
							// Each entry holds the layer name, with the converted geometry type as
							// its object. The geometry type is flattened first, so a type with Z
							// values maps like its plain form.
							if( hLayer != System.IntPtr.Zero )
								result.AddObject( __Global.asOGRString( __Global._ogr_L_GetName( hLayer ) ),
										convertFromWkbTypeToShp( __Global.OGRwkbFlatten( __Global._ogr_L_GetGeomType( hLayer ) ) ) );
						}
						// The data source opened here is closed before returning, and hDS is reset
						// to zero.
						__Global._ogr_DS_Destroy( hDS ) ;
						hDS = System.IntPtr.Zero;
					}
				}
				catch( System.Exception  )
				{
				}
				return result ;
			}


		/// <summary>
		///   Path to OGR dll.
		/// </summary>
		/// <remarks>
		///   If value is null then default value will be use.
		/// </remarks>
		public string DLLPath { 
            get  {
               return FDLLPath ;
            }
            set  {
               // An empty value makes the next open use the built-in default path.
               FDLLPath = value ;
            }
        }

		/// <summary>
		///   Path to SQL file.
		/// </summary>
        public string SQLPath { 
            get  {
               return FSQLPath ;
            }
            set  {
               // setUp uses this string only when Path is not a parameter file. A non-empty value
               // then replaces Path as the string to open.
               FSQLPath = value ;
            }
        }

		/// <inheritdoc/>
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			// Returns the same shared metaclass instance that MetaClass.Instance exposes.
			return DRAROVEL_LayerOGR.MetaClass.fInstance;
		}
		#endregion
	}
}
