/*
 * Converts geometry stored as WKB or EWKB bytes, GeoJSON objects or KML-style XML coordinate text
 * into shape objects, and rebuilds edited circle and rectangle shapes from their control points.
 * For GeoJSON, geometry_geoJSONToGeometry reads the "type" member and hands the object to one
 * ParseGeoJson method per geometry kind. Each of those methods opens a coordinates iterator, takes
 * the dimension from the first position through DimensionType_GeoJSON, creates and locks a shape,
 * adds parts and points through AddPoint_GeoJSON, then unlocks the shape and closes the iterator
 * in finally blocks. Both WKB and GeoJSON collections recurse back into their own entry point for
 * each member geometry. Unrecognised geometry types raise EGIS_Exception with the resource strings
 * declared at the top.
 */
using System;

namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		#region Consts

			/// <summary>
///  Resource string: geometry is not supported
///  </summary>
	public static String GIS_RS_ERR_UNSUPPORTEDWKB = "En error occurred during geometry building \n\r{0}";
/// <summary>
///  Resource string: geometry is not supported
///  </summary>
	public static String GIS_RS_ERR_UNSUPPORTEDEWKB = "En error occurred during geometry building \n\r{0}";
/// <summary>
///  Resource string: geometry is not supported
///  </summary>
	public static String GIS_RS_ERR_UNSUPPORTEDJSON = "En error occurred during geometry building \n\r{0}";
		#endregion
		/// <summary>
		/// Maps the presence of Z and M ordinates to a dimension type, for example hasZ false and
		/// hasM true gives the M-only type.
		/// </summary>
		static  DRAROVEL_DimensionType calcDimension(
			bool hasZ,
			bool hasM
		)
		   {
		   		if ( !hasZ && !hasM )
					return DRAROVEL_DimensionType.gisDimensionType2D;
		   		else if ( hasZ && hasM )
					return DRAROVEL_DimensionType.gisDimensionTypeZM;
		   		else if ( !hasZ && hasM )
					return DRAROVEL_DimensionType.gisDimensionTypeM;
		   		else if ( hasZ && !hasM )
					return DRAROVEL_DimensionType.gisDimensionTypeZ;
		   		else
		   			return DRAROVEL_DimensionType.gisDimensionType2D;
        }

		/// <summary>
		/// Builds one shape from WKB at offset vr_off, which is advanced past the bytes read and
		/// shared with the read helpers through ref. wkbtype is the already-decoded type word, and
		/// le carries the byte order between calls. An unrecognised type produces no shape and
		/// raises an exception.
		/// </summary>
		static  DRAROVEL_Shape _wkbToGeometry_OLD(
		   ref UInt32  wkbtype,
		   ref Int32  wkbDim,
		   DRAROVEL_Shape  _source,
		   DRAROVEL_Bytes  _ptr,
		   bool  _mapped,
		   Int32  _uid,
		   DRAROVEL_LayerVector  _layer,
		   ref bool  le,
		   ref Int32  vr_off,
		   bool  ewkb,
		   byte[]  _wkb,
		   ref Int32 srid,
		   bool hasz,
		   bool hasm,
		   ref DRAROVEL_Point[] arpart,
		   ref DRAROVEL_Point3D[] arpart3D
		   )
		   {
	DRAROVEL_Shape result = null;
	#region WKB
	// The thousands digit of the type word selects the dimension, for example 3002 / 1000 gives 3
	// for a line string; the remainder (1 to 7) picks the case below.
	wkbDim = (int)( wkbtype / 1000 ) ;

			// Each geometry kind is accepted as its base code plus 0, 1000, 2000 or 3000, so 1,
			// 1001, 2001 and 3001 all build a point.
			switch( wkbtype ) {
				case 1 :
   				case 1 + 1000 :
   				case 1 + 2000 :
   				case 1 + 3000  :
				{
					result = new DRAROVEL_ShapePoint( _source,  _ptr, _mapped,
						   _uid, _layer, dimensionFromWkb( wkbDim ) ) ;
					// The shape stays locked only while the matching reader fills it. These WKB
					// branches have no try/finally, so an exception inside a reader skips the
					// Unlock.
					result.Lock(DRAROVEL_Lock.gisLockInternal);
					geometry_ReadWKBPoint( result, ref le, ref wkbtype,
						   wkbDim, _wkb, ref vr_off, ref srid, hasz, hasm ) ;
					result.Unlock();

					break;
				}

				case 2 :
   				case 2 + 1000 :
   				case 2 + 2000 :
   				case 2 + 3000  :
				{
					result = new DRAROVEL_ShapeArc( _source,  _ptr, _mapped,
						   _uid, _layer, dimensionFromWkb( wkbDim ) ) ;
					result.Lock(DRAROVEL_Lock.gisLockInternal);
					geometry_ReadWKBLineString( result, ref le, ref wkbtype,
						   wkbDim, _wkb, ref vr_off, ref srid, hasz, hasm ) ;
					result.Unlock();

					break;
				}

				case 3 :
   				case 3 + 1000 :
   				case 3 + 2000 :
   				case 3 + 3000  :
				{
					result = new DRAROVEL_ShapePolygon( _source,  _ptr, _mapped,
						   _uid, _layer, dimensionFromWkb( wkbDim ) ) ;
					result.Lock(DRAROVEL_Lock.gisLockInternal);
					geometry_ReadWKBPolygon( result, ref le, ref wkbtype,
						   wkbDim, ref arpart, ref arpart3D, _wkb, ref vr_off, ref srid,
						   hasz, hasm ) ;
					result.Unlock();

					break;
				}

				case 4 :
   				case 4 + 1000 :
   				case 4 + 2000 :
   				case 4 + 3000  :
				{
					result = new DRAROVEL_ShapeMultiPoint( _source,  _ptr, _mapped,
						   _uid, _layer, dimensionFromWkb( wkbDim ) ) ;
					result.Lock(DRAROVEL_Lock.gisLockInternal);
					geometry_ReadWKBMultiPoint( result, ref le, ref wkbtype,
						   _wkb, ref vr_off, ref srid, hasz, hasm, wkbDim ) ;
					result.Unlock();

					break;
				}

				case 5 :
   				case 5 + 1000 :
   				case 5 + 2000 :
   				case 5 + 3000  :
				{
					// A multi line string becomes a single arc shape, and its reader adds one part
					// per member line.
					result = new DRAROVEL_ShapeArc( _source,  _ptr, _mapped,
						   _uid, _layer, dimensionFromWkb( wkbDim ) ) ;
					result.Lock(DRAROVEL_Lock.gisLockInternal);
					geometry_ReadWKBMultiLineString( result, ref le, ref wkbtype,
						   _wkb, ref vr_off, ref srid, hasz, hasm, wkbDim ) ;
					result.Unlock();

					break;
				}

				case 6 :
   				case 6 + 1000 :
   				case 6 + 2000 :
   				case 6 + 3000 :
				{
					// A multi polygon becomes one polygon shape, and the shared ring buffers
					// arpart and arpart3D are handed to its reader.
					result = new DRAROVEL_ShapePolygon( _source,  _ptr, _mapped,
						   _uid, _layer, dimensionFromWkb( wkbDim ) ) ;
					result.Lock(DRAROVEL_Lock.gisLockInternal);
					geometry_ReadWKBMultiPolygon( result, ref le, ref wkbtype, 
						   _wkb, ref vr_off, ref srid, hasz, hasm, wkbDim,
						   ref arpart, ref arpart3D  ) ;
					result.Unlock();

					break;
				}

				case 7 :
   				case 7 + 1000 :
   				case 7 + 2000 :
   				case 7 + 3000 :
				{
					result = new DRAROVEL_ShapeComplex( _source,  _ptr, _mapped,
						   _uid, _layer, dimensionFromWkb( wkbDim ) ) ;
					result.Lock(DRAROVEL_Lock.gisLockInternal);

					// A collection starts with its own byte order flag and type word, followed by
					// a member count read in that byte order.
					le = ( readByte( _wkb, ref vr_off ) == 1 ) ;
					geometry_ReadWKBTypeEX( ref wkbtype, ref srid,
						   hasz, hasm, le, _wkb, ref vr_off ) ;

					int count = (int)readUint32( le, _wkb, ref vr_off ) ;
					for ( int i = 0; i < count ; ++i )  {
						le = ( readByte( _wkb, ref vr_off ) == 1 ) ;
						// Each member header is read only to learn its type and byte order; the
						// rewind of 5 bytes matches a one-byte order flag plus a four-byte type
						// word, so the recursive call starts at the member's header.
						geometry_ReadWKBTypeEX( ref wkbtype, ref srid,
							   hasz, hasm, le, _wkb, ref vr_off ) ;
						// since we read already: le, type_ !!
						vr_off = vr_off - 5;

						((DRAROVEL_ShapeComplex)result).AddShape(
							   _wkbToGeometry_OLD(
							   		ref wkbtype,
								   	ref wkbDim,
								   	_source,
								   	_ptr,
								   	_mapped,
								   	_uid,
								   	_layer,
								   	ref le,
								   	ref vr_off,
								   	ewkb, _wkb, ref srid, hasz, hasm,
								   	ref arpart, 
								   	ref arpart3D 
							   ) ) ;
					}
					result.Unlock();

					break;
				}

				default :
					break;

			}

			#endregion

			// A null result here means no case matched; EWKB input gets its own message, and the
			// offending type code is passed along with it.
			if (result == null) {
				if (ewkb)
				    throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_UNSUPPORTEDEWKB), "", (int)wkbtype);

				throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_UNSUPPORTEDWKB), "", (int)wkbtype);
			}

			return result;
		}
		/// <summary>
		/// Infers dimension from the length of one GeoJSON position array: 2 values give 2D, 3 give
		/// Z (not M), 4 give ZM. A non-array or any other length gives Unknown.
		/// </summary>
		private static DRAROVEL_DimensionType DimensionType_GeoJSON(
			DRAROVEL_JSONObject _obj
		)
		{
			DRAROVEL_DimensionType result = DRAROVEL_DimensionType.gisDimensionTypeUnknown;
			// Only array nodes are inspected, so a null or scalar node also yields Unknown.
			if ( JSONObjectGetType( _obj ) == DRAROVEL_JSONType.gisGeoJSONTypeArray) {
				switch (_obj.AsArray.Count) {
					case 2:
						result = DRAROVEL_DimensionType.gisDimensionType2D;
						break;
					case 3:
						result = DRAROVEL_DimensionType.gisDimensionTypeZ;
						break;
					case 4:
						result = DRAROVEL_DimensionType.gisDimensionTypeZM;
						break; 
					default:
						result = DRAROVEL_DimensionType.gisDimensionTypeUnknown;
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Appends one GeoJSON position to the current part of the shape. Values beyond the fourth
		/// are ignored, and a node that is not an array adds nothing.
		/// </summary>
		private static void AddPoint_GeoJSON(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _shp
		)
		{
		#region AddPoint_GeoJSON
			var count = 0;
			var pnt = new DRAROVEL_Point3D() ;
			if ( JSONObjectGetType( _obj ) == DRAROVEL_JSONType.gisGeoJSONTypeArray) {
			   count = _obj.AsArray.Count;
			   // With fewer than two values the point is still added, but X and Y are never set
			   // from the input.
			   if (count > 1) {
				   pnt.X = ( _obj.AsArray[0] as DRAROVEL_JSONObject ).AsDouble();
				   pnt.Y = ( _obj.AsArray[1] as DRAROVEL_JSONObject ).AsDouble();
				   pnt.Z =0;
				   pnt.M =0;
			   }
			   if (count > 2) pnt.Z = ( _obj.AsArray[2] as DRAROVEL_JSONObject ).AsDouble();
			   if (count > 3) pnt.M = ( _obj.AsArray[3] as DRAROVEL_JSONObject ).AsDouble();
			   // The point always goes in as 3D. Missing Z and M stay 0, so [1,2] adds (1,2,0,0).
			   _shp.AddPoint3D( pnt ) ;
			}
		#endregion AddPoint_GeoJSON
		}

		/// <summary>
		/// Returns null when the object has no coordinates member; otherwise it returns a one-part
		/// point shape whose dimension comes from the position array itself.
		/// </summary>
		private static DRAROVEL_Shape ParseGeoJsonPoint(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _source,
			DRAROVEL_Bytes _ptr,
			bool _mapped,
			Int32 _uid,
			DRAROVEL_LayerVector _layer
		)
		{
			var _coordinates = new DRAROVEL_JSONIter();
			DRAROVEL_Shape result = null;
			DRAROVEL_DimensionType dim;

			try
			{
			// The iterator is closed in the outer finally even when the lookup fails or building
			// the shape throws.
			if ( JSONObjectFindFirst( DRAROVEL_LayerJSONKeys.Coordinates, _obj, ref _coordinates ) )  {
				dim = DimensionType_GeoJSON( _coordinates.val ) ;
				result = new DRAROVEL_ShapePoint( _source,  _ptr, _mapped,
					   _uid, _layer, dim) ;
				try {
					result.Lock(DRAROVEL_Lock.gisLockProjection);
					result.AddPart();
					AddPoint_GeoJSON(_coordinates.val,result);
				} finally {
					result.Unlock();
				}
			}
			}
			finally
			{ // for safety
				JSONObjectFindClose(ref _coordinates);
			}

			return result;
		}
		/// <summary>
		/// Needs a non-empty coordinates array; otherwise it returns null. The dimension is taken
		/// from the first position only, and every point is placed in a part of its own.
		/// </summary>
		private static DRAROVEL_Shape ParseGeoJsonMultiPoint(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _source,
			DRAROVEL_Bytes _ptr,
			bool _mapped,
			Int32 _uid,
			DRAROVEL_LayerVector _layer
		)
		{
			var _coordinates = new DRAROVEL_JSONIter();
			DRAROVEL_Shape result = null;
			DRAROVEL_DimensionType dim;
			Int32 i;

			try
			{
			if ( JSONObjectFindFirst( DRAROVEL_LayerJSONKeys.Coordinates, _obj, ref _coordinates ) )  {
				// The type check runs before Count is read, so an object-valued coordinates member
				// yields null rather than an exception.
				if ((JSONObjectGetType(_coordinates.val) == DRAROVEL_JSONType.gisGeoJSONTypeArray)
					&& (_coordinates.val.AsArray.Count > 0))  {
						dim = DimensionType_GeoJSON(_coordinates.val.AsArray[0] as DRAROVEL_JSONObject);
						result = new DRAROVEL_ShapeMultiPoint( _source,  _ptr, _mapped,
							   _uid, _layer, dim) ;
						try {
							result.Lock(DRAROVEL_Lock.gisLockProjection);
							// For [[1,2],[3,4,5]] this creates two parts, both of a shape typed 2D
							// from the first position.
							for (i = 0 ; i <= _coordinates.val.AsArray.Count - 1 ; ++i ) {
								result.AddPart();
								 AddPoint_GeoJSON(_coordinates.val.AsArray[i] as DRAROVEL_JSONObject,result);
							}
						} finally {
							result.Unlock();
						}
				}
			}
			}
			finally
			{ // for safety
				JSONObjectFindClose(ref _coordinates);
			}

			return result;
		}
		/// <summary>
		/// Unlike the other parsers, this returns a one-part arc whenever the coordinates member
		/// exists. An empty or non-array value gives an arc with no points and Unknown dimension.
		/// </summary>
		private static DRAROVEL_Shape ParseGeoJsonLineString(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _source,
			DRAROVEL_Bytes _ptr,
			bool _mapped,
			Int32 _uid,
			DRAROVEL_LayerVector _layer
		)
		{
			var _coordinates = new DRAROVEL_JSONIter();
			var result = default( DRAROVEL_Shape );
			var dim = DRAROVEL_DimensionType.gisDimensionTypeUnknown;
			int i;

			try
			{
			if ( JSONObjectFindFirst( DRAROVEL_LayerJSONKeys.Coordinates, _obj, ref _coordinates ) )  {
			   if ((JSONObjectGetType(_coordinates.val) == DRAROVEL_JSONType.gisGeoJSONTypeArray)
				   && (_coordinates.val.AsArray.Count > 0))
				   dim = DimensionType_GeoJSON(_coordinates.val.AsArray[0] as DRAROVEL_JSONObject);
			   // The arc is created before the array check, so only a missing coordinates member
			   // leads to a null result.
			   result = new DRAROVEL_ShapeArc( _source,  _ptr, _mapped,
					   _uid, _layer, dim) ;
				try {
					result.Lock(DRAROVEL_Lock.gisLockProjection);
					result.AddPart();
					if ( JSONObjectGetType( _coordinates.val ) == DRAROVEL_JSONType.gisGeoJSONTypeArray) {
						for (i = 0; i <= _coordinates.val.AsArray.Count - 1; ++ i ) {
							 AddPoint_GeoJSON(_coordinates.val.AsArray[i] as DRAROVEL_JSONObject,result);
						}
					}
				} finally {
					result.Unlock();
				}
			}
			}
			finally
			{ // for safety
				JSONObjectFindClose(ref _coordinates);
			}
			return result;
		}
		/// <summary>
		/// Requires at least one ring whose first element exists, and otherwise returns null. The
		/// dimension comes from the first position of the first ring, and each ring, outer or hole,
		/// becomes one part in input order.
		/// </summary>
		private static DRAROVEL_Shape ParseGeoJsonPolygon(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _source,
			DRAROVEL_Bytes _ptr,
			bool _mapped,
			Int32 _uid,
			DRAROVEL_LayerVector _layer
		)
		{
			var _coordinates = new DRAROVEL_JSONIter();
			var result = default( DRAROVEL_Shape );
			DRAROVEL_DimensionType dim;
			int program_i, program_j;


			try
			{
			if ( JSONObjectFindFirst( DRAROVEL_LayerJSONKeys.Coordinates, _obj, ref _coordinates ) )  {
			   // The casts assume every ring is a JSON array; only the first ring's length is
			   // checked before use.
			   if ((JSONObjectGetType(_coordinates.val) == DRAROVEL_JSONType.gisGeoJSONTypeArray)
				   && (_coordinates.val.AsArray.Count > 0)
				   	&& ((_coordinates.val.AsArray[0] as DRAROVEL_JSONObject).AsArray.Count > 0))  {
					   dim = DimensionType_GeoJSON((_coordinates.val.AsArray[0] as DRAROVEL_JSONObject).AsArray[0] as DRAROVEL_JSONObject);
					   result = new DRAROVEL_ShapePolygon( _source,  _ptr, _mapped,
							   _uid, _layer, dim) ;
						try {
						   result.Lock(DRAROVEL_Lock.gisLockProjection);
							// Later rings are not length-checked; an empty one simply adds an
							// empty part.
							for (program_i = 0; program_i <= _coordinates.val.AsArray.Count - 1; ++ program_i) {
								result.AddPart();
								for (program_j = 0; program_j <= (_coordinates.val.AsArray[program_i] as DRAROVEL_JSONObject).AsArray.Count - 1; ++ program_j) {
									 AddPoint_GeoJSON((_coordinates.val.AsArray[program_i] as DRAROVEL_JSONObject).AsArray[program_j] as DRAROVEL_JSONObject,result);
								}
							}
						} finally {
							result.Unlock();
						}
				}
			}
			}
			finally
			{ // for safety
				JSONObjectFindClose(ref _coordinates);
			}
			return result;
		}
		/// <summary>
		/// Same layout as the polygon parser, with one arc part per member line string and the
		/// dimension taken from the first position of the first line.
		/// </summary>
		private static DRAROVEL_Shape ParseGeoJsonMultiLineString(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _source,
			DRAROVEL_Bytes _ptr,
			bool _mapped,
			Int32 _uid,
			DRAROVEL_LayerVector _layer
		)
		{
			var _coordinates = new DRAROVEL_JSONIter();
			var result = default( DRAROVEL_Shape );
			DRAROVEL_DimensionType dim;
			Int32 program_i, program_j;

			try
			{
			if ( JSONObjectFindFirst( DRAROVEL_LayerJSONKeys.Coordinates, _obj, ref _coordinates ) )  {
			   if ((JSONObjectGetType(_coordinates.val) == DRAROVEL_JSONType.gisGeoJSONTypeArray)
				   && (_coordinates.val.AsArray.Count > 0)
				   && ((_coordinates.val.AsArray[0] as DRAROVEL_JSONObject).AsArray.Count > 0))  {
						dim = DimensionType_GeoJSON((_coordinates.val.AsArray[0] as DRAROVEL_JSONObject).AsArray[0] as DRAROVEL_JSONObject);
						result = new DRAROVEL_ShapeArc( _source,  _ptr, _mapped,
								   _uid, _layer, dim) ;
						try {
							result.Lock(DRAROVEL_Lock.gisLockProjection);
							for (program_i = 0; program_i <= _coordinates.val.AsArray.Count - 1; ++ program_i) {
								result.AddPart();
								for (program_j = 0; program_j <= (_coordinates.val.AsArray[program_i] as DRAROVEL_JSONObject).AsArray.Count - 1; ++ program_j) {
									AddPoint_GeoJSON((_coordinates.val.AsArray[program_i] as DRAROVEL_JSONObject).AsArray[program_j] as DRAROVEL_JSONObject,result);
								}
							}
						} finally {
							result.Unlock();
						}
				}
			}
			}
			finally
			{ // for safety
				JSONObjectFindClose(ref _coordinates);
			}

			return result;
		}
		/// <summary>
		/// Flattens every ring of every polygon into the parts of one polygon shape, so the
		/// grouping of rings into separate polygons is not kept as its own level.
		/// </summary>
		private static DRAROVEL_Shape ParseGeoJsonMultiPolygon(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _source,
			DRAROVEL_Bytes _ptr,
			bool _mapped,
			Int32 _uid,
			DRAROVEL_LayerVector _layer
		)
		{
			var _coordinates = new DRAROVEL_JSONIter();
			DRAROVEL_JSONObject part, subpart;
			var result = default( DRAROVEL_Shape );
			DRAROVEL_DimensionType dim;
			int program_i, program_j, program_k;

			try
			{
			if ( JSONObjectFindFirst( DRAROVEL_LayerJSONKeys.Coordinates, _obj, ref _coordinates ) )  {
			   if ( JSONObjectGetType(_coordinates.val) == DRAROVEL_JSONType.gisGeoJSONTypeArray)  {
				   dim = DRAROVEL_DimensionType.gisDimensionTypeZM;
					// Min(0, Count - 1) caps each probe loop at index 0, so only the first
					// position of the first ring of the first polygon is read. An empty array
					// gives a bound of -1, the loop is skipped and the dimension stays ZM.
					for (program_i = 0; program_i <= LorlaRel.RTL.__Global.Min(0,_coordinates.val.AsArray.Count - 1); ++ program_i) {
						part = _coordinates.val.AsArray[program_i] as DRAROVEL_JSONObject;
						if ( JSONObjectGetType( part ) == DRAROVEL_JSONType.gisGeoJSONTypeArray) {
							for (program_j = 0; program_j <= LorlaRel.RTL.__Global.Min(0,part.AsArray.Count - 1); ++ program_j) {
								subpart = part.AsArray[program_j] as DRAROVEL_JSONObject;
								if ( JSONObjectGetType( subpart ) == DRAROVEL_JSONType.gisGeoJSONTypeArray) {
									  for (program_k = 0; program_k <= LorlaRel.RTL.__Global.Min(0,subpart.AsArray.Count - 1); ++ program_k) {
										  dim = DimensionType_GeoJSON(subpart.AsArray[program_k] as DRAROVEL_JSONObject);
									  }
								}
							}
						}
					}
					// The shape is created for any array, including an empty one, so only a
					// missing or non-array coordinates member yields null.
					result = new DRAROVEL_ShapePolygon( _source,  _ptr, _mapped,
							   _uid, _layer, dim) ;
				   try {
					   result.Lock(DRAROVEL_Lock.gisLockProjection);
						for (program_i = 0; program_i <= _coordinates.val.AsArray.Count - 1; ++ program_i) {
							part = _coordinates.val.AsArray[program_i] as DRAROVEL_JSONObject;
							 if ( JSONObjectGetType( part ) == DRAROVEL_JSONType.gisGeoJSONTypeArray) {
								for (program_j = 0; program_j <= part.AsArray.Count - 1; ++ program_j) {
									subpart = part.AsArray[program_j] as DRAROVEL_JSONObject;
									// A part is added before the ring's type is checked, so a
									// non-array ring still leaves an empty part; a non-array
									// polygon entry is skipped entirely.
									result.AddPart();
									if ( JSONObjectGetType( subpart ) == DRAROVEL_JSONType.gisGeoJSONTypeArray) {
										for (program_k = 0; program_k <= subpart.AsArray.Count - 1; ++ program_k) {
											AddPoint_GeoJSON(subpart.AsArray[program_k] as DRAROVEL_JSONObject,result);
										}
									}
								}
							 }
						}
				   } finally {
					   result.Unlock();
				   }
				}
			}
			}
			finally
			{ // for safety
				JSONObjectFindClose(ref _coordinates);
			}
			return result;
		}

		/// <summary>
		/// Entry point for one GeoJSON geometry object. It reads the "type" member and dispatches
		/// on its string. A missing type returns null, and an unknown type throws.
		/// </summary>
		private static  DRAROVEL_Shape geometry_geoJSONToGeometry(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _source,
			DRAROVEL_Bytes _ptr,
			bool _mapped,
			Int32 _uid,
			DRAROVEL_LayerVector _layer
			)
		{
			var _type = new DRAROVEL_JSONIter();
			DRAROVEL_Shape result = null;

			try
			{
			if (JSONObjectFindFirst(DRAROVEL_LayerJSONKeys.Type, _obj, ref _type))  {
				// The case labels are constants of DRAROVEL_LayerJSONKeys, so the match is an
				// exact, case-sensitive string comparison.
				switch (_type.val.AsString())  {
					case DRAROVEL_LayerJSONKeys.TPoint:
						result = ParseGeoJsonPoint(_obj, _source, _ptr, _mapped, _uid, _layer);
						break;
					case DRAROVEL_LayerJSONKeys.TMultiPoint:
						result = ParseGeoJsonMultiPoint(_obj, _source, _ptr, _mapped, _uid, _layer);
						break;
					case DRAROVEL_LayerJSONKeys.TLineString:
						result = ParseGeoJsonLineString(_obj, _source, _ptr, _mapped, _uid, _layer);
						break;
					case DRAROVEL_LayerJSONKeys.TMultiLineString:
						result = ParseGeoJsonMultiLineString(_obj, _source, _ptr, _mapped, _uid, _layer);
						break;
					case DRAROVEL_LayerJSONKeys.TPolygon:
						result = ParseGeoJsonPolygon(_obj, _source, _ptr, _mapped, _uid, _layer);
						break;
					case DRAROVEL_LayerJSONKeys.TMultiPolygon:
						result = ParseGeoJsonMultiPolygon(_obj, _source, _ptr, _mapped, _uid, _layer);
						break;
					case DRAROVEL_LayerJSONKeys.TGeometryCollection:
						result = ParseGeoJsonGeometryCollection(_obj, _source, _ptr, _mapped, _uid, _layer);
						break;
					// The unrecognised type string is passed as the second exception argument,
					// with code 0.
					default:
						throw new EGIS_Exception(GIS_RS_ERR_UNSUPPORTEDJSON ,_type.val.AsString(),0);
				}
			}
			}
			finally
			{ // for safety
				JSONObjectFindClose(ref _type);
			}

			return result;
		}
		/// <summary>
		/// Always returns a complex shape declared ZM, even when the geometries member is missing
		/// or not an array, in which case the shape has no members.
		/// </summary>
		private static DRAROVEL_Shape ParseGeoJsonGeometryCollection(
			DRAROVEL_JSONObject _obj,
			DRAROVEL_Shape _source,
			DRAROVEL_Bytes _ptr,
			bool _mapped,
			Int32 _uid,
			DRAROVEL_LayerVector _layer
		)
		{
			var _type = new DRAROVEL_JSONIter();
			var result = default( DRAROVEL_Shape );
			int i;

			// The shape is created outside the try, so it exists before any member is parsed.
			result = new DRAROVEL_ShapeComplex( _source,  _ptr, _mapped,
						   _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZM) ;

			try
			{
				// Each member goes back through geometry_geoJSONToGeometry, so nested collections
				// recurse. A member without a type member reaches AddShape as null.
				if ( JSONObjectFindFirst( DRAROVEL_LayerJSONKeys.Geometries, _obj, ref _type ) )  {
				   if (JSONObjectGetType(_type.val) == DRAROVEL_JSONType.gisGeoJSONTypeArray) {
					   for (i = 0; i <= _type.val.AsArray.Count - 1; ++ i) {
						   ((DRAROVEL_ShapeComplex)result).AddShape(geometry_geoJSONToGeometry(_type.val.AsArray[i] as DRAROVEL_JSONObject, _source, _ptr, _mapped, _uid, _layer));
					   }
				   }
				}
			}
			finally
			{ // for safety
				JSONObjectFindClose(ref _type);
			}


			return result;
		}

		/// <summary>
		/// Fills a shape from the coordinate text or coordinate children of a KML-style XML node
		/// and returns the coordinate count per point that it used: 2, 3, 4, or 0 when nothing was
		/// recognised. The first matching form wins, tried in this order: a Point child, a
		/// MultiPoint child, coord children, then coordinates children.
		/// </summary>
		static  Int32 _setShpFromString(
		   LorlaRel.RTL.IXMLNode  _gnode,
		   DRAROVEL_Shape  _shape,
		   Int32 gdim
		   )
		{
			LorlaRel.RTL.IXMLNode nodePoint  ;
			LorlaRel.RTL.IXMLNode nodex ;
			LorlaRel.RTL.IXMLNode nodey ;
			LorlaRel.RTL.IXMLNode nodez ;
			String val    ;
			int i = 0    ;
			double x    ;
			double y    ;
			double z    ;
			double m    ;
			int result = 0 ;
			bool part ;
			DRAROVEL_Tokenizer tok ;
			object obj ;

			// A null node leaves the shape untouched and reports 0.
			if ( _gnode == null )
				return result ;

			// A Point child is read as a flat list of tuples whose width is guessed from the first
			// tuple.
			nodePoint = _gnode.ChildNodes.FindNode( TKMLTags.Point ) ;
			if ( nodePoint != null )
			{
				val = LorlaRel.RTL.__Global.TrimLeft( nodePoint.Text ) ;
				result = 2 ;
				tok = new DRAROVEL_Tokenizer();
				try {
					// The dimension is guessed from the first tuple: text before the first space
					// is split on commas, falling back to the text before the first comma split on
					// spaces. Pos returns no match as an empty copy, in which case the whole text
					// is used.
					var valx = LorlaRel.RTL.__Global.Copy( val, StringFirst(), LorlaRel.RTL.__Global.Pos( " ", val ) - StringFirst() ) ;
					if ( IsStringEmpty( valx ) )
						valx = val ;
					tok.Execute( valx, new char[]{',',} ) ;
					if (tok.Result.Count < 2) {
						valx = LorlaRel.RTL.__Global.Copy( val, StringFirst(), LorlaRel.RTL.__Global.Pos( ",", val ) - StringFirst() ) ;
						if ( IsStringEmpty( valx ) )
							valx = val ;
						tok.Execute( valx, new char[]{' ',} ) ;
					}
					// The guess only raises the width above 2 and is capped at 4, so a first tuple
					// of 5 values still reads 4 per point.
					if ( tok.Result.Count > result )
						result = LorlaRel.RTL.__Global.Min( tok.Result.Count, 4 ) ;
					// The whole text is then tokenised on both separators, so "1,2,3 4,5,6" gives
					// six tokens, read as two points of width 3.
					tok.Execute( val, new char[]{' ',',',} ) ;
					i = 0 ;
					// The loop runs only while at least two tokens remain, so a lone trailing
					// value is not read as a point.
					while ( i < tok.Result.Count - 1 ) {
						x = DotStrToFloat( tok.Result[i] ) ;
						i = i + 1 ;
						y = DotStrToFloat( tok.Result[i] ) ;
						i = i + 1 ;
						if ( result > 2 ) {
							z = DotStrToFloat( tok.Result[i] ) ;
							i = i + 1 ;
						}
						else {
							z = 0 ;
						}
						if ( result > 3 ) {
							m = DotStrToFloat( tok.Result[i] ) ;
							i = i + 1 ;
						}
						else {
							m = 0 ;
						}
						if ( result > 2 )
							_shape.AddPoint3D( GisPoint3D( x, y, z, m ) ) ;
						else
							_shape.AddPoint( GisPoint( x, y ) ) ;
					}
				} finally { obj = tok ; FreeObject( ref obj ) ; }
				return result ;
			}

			// Unlike Point, MultiPoint does not guess the width from its text.
			nodePoint = _gnode.ChildNodes.FindNode( TKMLTags.MultiPoint ) ;
			if ( nodePoint != null )
			{
				result = 2 ;
				// An explicit dimension attribute takes priority; otherwise a positive gdim is
				// used, and the default is 2.
				if (nodePoint.HasAttribute(DRAROVEL_LayerKMLKeys.GeoRefDimension))
				    result = VarToInt32( nodePoint[DRAROVEL_LayerKMLKeys.GeoRefDimension] ) ;
				else
					if (gdim > 0)
						result = gdim;

				val = nodePoint.Text ;
				tok = new DRAROVEL_Tokenizer() ;
				try {
					// Tokens are consumed in the same x, y, optional z, optional m order as in the
					// Point branch above.
					tok.Execute( val, new char[]{' ',',',} ) ;
					i = 0 ;
					while ( i < tok.Result.Count - 1 ) {
						x = DotStrToFloat( tok.Result[i] ) ;
						i = i + 1 ;
						y = DotStrToFloat( tok.Result[i] ) ;
						i = i + 1 ;
						if ( result > 2 ) {
							z = DotStrToFloat( tok.Result[i] ) ;
							i = i + 1 ;
						}
						else {
							z = 0 ;
						}
						if ( result > 3 ) {
							m = DotStrToFloat( tok.Result[i] ) ;
							i = i + 1 ;
						}
						else {
							m = 0 ;
						}
						if ( result > 2 )
							_shape.AddPoint3D( GisPoint3D( x, y, z, m ) ) ;
						else
							_shape.AddPoint( GisPoint( x, y ) ) ;
					}
				} finally { obj = tok ; FreeObject( ref obj ) ; }
				return result ;
			}

			// Each coord child holds a single tuple; the result reflects the last one that was
			// parsed.
			part = false ;
			i = 0 ;
			while ( i <= _gnode.ChildNodes.Count - 1 )
			{
				nodePoint = _gnode.ChildNodes[i] ;
				if ( nodePoint.LocalName == TKMLTags.coord ) {
					val = nodePoint.Text ;
					tok = new DRAROVEL_Tokenizer(); 
					try {
						tok.Execute( val, new char[]{' ',',',} ) ;
						// Three or more values add a 3D point with M defaulting to 0; exactly two
						// add a 2D point; fewer add nothing.
						if ( tok.Result.Count > 2 ) {
							x = DotStrToFloat( tok.Result[0] ) ;
							y = DotStrToFloat( tok.Result[1] ) ;
							z = DotStrToFloat( tok.Result[2] ) ;
							if ( tok.Result.Count > 3 ) {
								m = DotStrToFloat( tok.Result[3] ) ;
							}
							else {
								m = 0 ;
							}
							_shape.AddPoint3D( GisPoint3D( x, y, z, m ) ) ;
							result = LorlaRel.RTL.__Global.Min( tok.Result.Count, 4 ) ;
						}
						else if ( tok.Result.Count > 1 ) {
							x = DotStrToFloat( tok.Result[0] ) ;
							y = DotStrToFloat( tok.Result[1] ) ;
							_shape.AddPoint( GisPoint( x, y ) ) ;
							result = 2 ;
						}
						// part is set for every coord child, even one with too few values, and
						// that alone stops the coordinates branch below from running.
						part = true ;
					} finally { obj = tok ; FreeObject( ref obj ) ; }
				}
				i = i + 1 ;
			}
			// Returning here keeps coord and coordinates forms from both adding points to the same
			// shape.
			if ( part  )
				return result ;
			i = 0 ;
			// Last form: coordinates children with separate longitude, latitude and optional
			// altitude elements, where altitude decides between 3 and 2.
			while ( i <= _gnode.ChildNodes.Count - 1 )
			{
				nodePoint = _gnode.ChildNodes[i] ;
				if ( nodePoint.LocalName == TKMLTags.coordinates ) {
					nodex = nodePoint.ChildNodes.FindNode( TKMLTags.longitude ) ;
					nodey = nodePoint.ChildNodes.FindNode( TKMLTags.latitude ) ;
					nodez = nodePoint.ChildNodes.FindNode( TKMLTags.altitude ) ;
					// A child missing longitude or latitude is skipped without changing the
					// result.
					if ( ( nodex != null ) && ( nodey != null ) ) {
						x = DotStrToFloat( nodex.Text ) ;
						y = DotStrToFloat( nodey.Text ) ;
						if ( nodez != null ) {
							z = DotStrToFloat( nodez.Text ) ;
							_shape.AddPoint3D( GisPoint3D( x, y, z ) ) ;
							result = 3 ;
						}
						else {
							_shape.AddPoint( GisPoint( x, y ) ) ;
							result = 2 ;
						}
					}
				}
				i = i + 1 ;
			}
			// If no child matched any form, this is still the initial 0.
			return result ;
		}

		/// <summary>
		/// Reconstruct edited circle / ellipse / elliptic arc to original shape.
		/// </summary>
	 	/// <param name="_shp">shape to work on</param>
		private static void UnifyShapeCircle(
					DRAROVEL_Shape _shp
			)
		{
			DRAROVEL_Point p             ;
			double pa = 0            ;
			double pb = 0            ;
			double azimuth = 0       ;

			p = default( DRAROVEL_Point ) ;
			// The first three points of part 0 define the arc. If GisArcFrom3Points fails, the
			// shape is left exactly as it was.
			if ( GisArcFrom3Points( _shp.GetPoint( 0, 0 ), _shp.GetPoint( 0, 1 ), _shp.GetPoint( 0, 2 ), ref p, ref pa, ref pb, ref azimuth ) ) {
				_shp.Reset() ;
				_shp.StrokeArc( GisPoint3DFrom2D(p), pa, pa, pb, azimuth, 0, 45 ) ;
			}
		}

		/// <summary>
		/// Reconstruct edited rectangle to original shape.
		/// </summary>
	 	/// <param name="_shp">shape to work on</param>
		private static void UnifyShapeRectangle(
					DRAROVEL_Shape _shp
			
		)
		{
		#region UnifyShapeRectangle
		   // The first two points of part 0 are treated as opposite corners; they are copied
		   // before Reset clears the shape.
		   var p1 = _shp.GetPoint3D(0,0);
		   var p2 = _shp.GetPoint3D(0,1);
		   // reset polygon
		   _shp.Reset();
		   _shp.AddPart();
		   // add points
		   _shp.AddPoint3D( GisPoint3D(p1.X,p1.Y,p1.Z) );
		   // For p1 = (0,0,1) and p2 = (2,3,5) the ring is (0,0,1), (2,0,1), (2,3,5), (0,3,1),
		   // (0,0,1). Only the corner opposite p1 takes p2's Z, and the fifth point closes the
		   // ring.
		   _shp.AddPoint3D( GisPoint3D(p2.X,p1.Y,p1.Z) );
		   _shp.AddPoint3D( GisPoint3D(p2.X,p2.Y,p2.Z) );
		   _shp.AddPoint3D( GisPoint3D(p1.X,p2.Y,p1.Z) );
		   _shp.AddPoint3D( GisPoint3D(p1.X,p1.Y,p1.Z) );
		#endregion UnifyShapeRectangle
		}
	}
}
