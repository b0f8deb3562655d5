/*
 * Serializes polygon and complex (collection) shapes into several export formats: a GDO byte
 * layout, JSON, WKT/EWKT, GML and WKB/EWKB. The binary exports size a byte variant array up front
 * and then fill it in order through write_dword, write_double, write_point, write_wkb or
 * write_gdo, each of which advances a position passed by ref. Exports that lock the shape use
 * gisLockProjection and unlock in a finally block, so returns from inside the try still release
 * the lock. Complex exports hand each member to its own ExportTo... method and wrap the results in
 * a collection header.
 */
using System;
using LorlaRel.RTL;
using Obdatec = LorlaRel.RTL.__Global;
using PNAMESPACE = LorlaRel.NDK.__Global;

namespace LorlaRel.NDK
{
	public static partial class __Global // GisEditorJSON
	{

		/// <summary>
		/// Writes the polygon as GDO bytes into _gdo. Each block has a 20-byte header of five
		/// dwords whose last dword is a count, followed by points of three doubles (24 bytes each).
		/// A single part becomes one such block. Several parts become a top-level header followed
		/// by length-prefixed blocks. A block may nest the parts grouped with it by
		/// prv_GisPolygonMultiGdoEnd.
		/// </summary>
		public static void GisExportPolygonToGDO( DRAROVEL_Shape _shp, ref object _gdo )
		{
			uint len = 0 ;
			uint part_count ;
			uint size ;
			uint cnt = 0 ;
			byte[] bytes;
			int pos, pos2, pos3;
			DRAROVEL_Point ptg ;
			DRAROVEL_Point3D ptg3d ;
			uint ii;
			uint k, m, n, o, part, part2 = 0, size2 = 0 ;
			uint SEWKB_IS_GDOFILE = 581291;
			uint SEWKB_GDOFILE_MAGIC = 1773601078;
			uint tmp ;
			bool shp_rev = false ;
			DRAROVEL_ShapePolygon shp = null ;

			if ( _shp == null )
				return;

			if ( _shp.IsEmpty )
				return ;

			_shp.Lock( DRAROVEL_Lock.gisLockProjection );
			try
			{
				// The parts are read from the shape returned here, and the finally block releases
				// that shape with FreeObject.
				shp = prv_GisPolygonClockwiseAndReverse(
						ref shp_rev,
						_shp
					) as DRAROVEL_ShapePolygon ;

				size = 0;
				part_count = ( uint )shp.GetNumParts();
				// A polygon with no parts gets a one-byte array (bounds 0..0), not an empty one.
				// The finally block still runs on this return.
				if ( part_count == 0 )
				{
					_gdo = Obdatec.VarArrayCreate( new int[] { 0, 0 }, 5/* OleVariant.VarByte */ );

					return;
				}

				if ( part_count == 1 ) // simple shape
				{
					cnt = ( uint )shp.GetPartSize( 0 );
					// The size is the 20-byte header plus 24 bytes per point. For example, a
					// 5-point ring gives 20 + 5*24 = 140 bytes.
					len = (uint) 20 + cnt * 24;
					_gdo = Obdatec.VarArrayCreate( new int[] { 0, ( int )len - 1 }, 5/* OleVariant.VarByte */ );
					bytes = _gdo as byte[];
					pos = 0;

					tmp = 265486275;
					write_dword( ref bytes, ref pos, tmp );
					tmp = 298814652;
					write_dword( ref bytes, ref pos, tmp );
					tmp = SEWKB_IS_GDOFILE;
					write_dword( ref bytes, ref pos, tmp );
					tmp = SEWKB_GDOFILE_MAGIC;
					write_dword( ref bytes, ref pos, tmp );
					tmp = cnt;
					write_dword( ref bytes, ref pos, tmp );

					for ( ii = 0; ii <= cnt - 1; ii++ )
					{
						// For dimensions from XYZ to ZM, the third double is M when the dimension
						// is M and Z otherwise. All other dimensions go to the 2D branch.
						if ( 
							( _shp.Dimension >= DRAROVEL_DimensionType.gisDimensionTypeXYZ ) &&
							( _shp.Dimension <= DRAROVEL_DimensionType.gisDimensionTypeZM ) 
						)
						{
							ptg3d = _shp.GetPoint3D( 0, ( int )ii ) ;
							if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
							{
								write_double( ref bytes, ref pos, ptg3d.X );
								write_double( ref bytes, ref pos, ptg3d.Y );
								write_double( ref bytes, ref pos, ptg3d.M ); // Z in GIJO is M, in GDO it should be Z
							}
							else
							{
								write_double( ref bytes, ref pos, ptg3d.X );
								write_double( ref bytes, ref pos, ptg3d.Y );
								write_double( ref bytes, ref pos, ptg3d.Z );
							}
						}
						else
						{
							ptg = shp.GetPoint( 0, ( int )ii );
							write_point( ref bytes, ref pos, ptg );
							// A zero third double keeps 2D points at the same 24-byte stride that
							// len was computed with.
							write_double( ref bytes, ref pos, 0 );
						}
					}
				}
				else // multi shape
				{
					// Fills len, which is used as the array length, and cnt, which is written as
					// the header count and also bounds the block loop through o.
					prv_GisPolygonMultiGdoSize( ref len, ref cnt, part_count, shp ); 
					_gdo = Obdatec.VarArrayCreate( new int[] { 0, ( int )len - 1 }, 5/* OleVariant.VarByte */ );
					bytes = _gdo as byte[];
					pos = 0;

					tmp = 265486278;
					write_dword( ref bytes, ref pos, tmp );
					tmp = 298814652;
					write_dword( ref bytes, ref pos, tmp );
					tmp = SEWKB_IS_GDOFILE;
					write_dword( ref bytes, ref pos, tmp );
					tmp = SEWKB_GDOFILE_MAGIC;
					write_dword( ref bytes, ref pos, tmp );
					tmp = cnt;
					write_dword( ref bytes, ref pos, tmp );

					part = 0 ;
					o = cnt ;
					// Each pass writes one block starting at part. At the end of the pass, part
					// moves past the part2 parts grouped with it.
					for ( m = 1; m <= o; m++ )
					{
						// Sets size, size2 and part2 for the block that starts at part. A nonzero
						// part2 selects the nested layout, which groups the following parts with
						// this one.
						prv_GisPolygonMultiGdoEnd( part, ref size, ref size2, ref part2, part_count, shp ) ;
						if ( part2 != 0 )
						{
							// The block length prefix is 24 + size + size2. The 24 bytes are the
							// 20-byte header written at pos2 plus the 4-byte size2 dword written
							// at pos3.
							tmp = 24 + size + size2;
							write_dword( ref bytes, ref pos, tmp );
							pos2 = pos;
							pos3 = pos2;
							// pos3 starts after the 20-byte header and the size bytes kept for the
							// first part. The grouped parts can therefore be written independently
							// while pos2 fills that earlier region. The first part's points are
							// expected to fill exactly size bytes.
							pos3 += 20 + (int)size;

							tmp = 265486277;
							write_dword( ref bytes, ref pos2, tmp );
							tmp = 298814652;
							write_dword( ref bytes, ref pos2, tmp );
							tmp = SEWKB_IS_GDOFILE;
							write_dword( ref bytes, ref pos2, tmp );
							tmp = SEWKB_GDOFILE_MAGIC;
							write_dword( ref bytes, ref pos2, tmp );
							tmp = size;
							write_dword( ref bytes, ref pos2, tmp );
							tmp = size2;
							write_dword( ref bytes, ref pos3, tmp );

							tmp = 265486278;
							write_dword( ref bytes, ref pos3, tmp );
							tmp = 298814652;
							write_dword( ref bytes, ref pos3, tmp );
							tmp = SEWKB_IS_GDOFILE;
							write_dword( ref bytes, ref pos3, tmp );
							tmp = SEWKB_GDOFILE_MAGIC;
							write_dword( ref bytes, ref pos3, tmp );
							tmp = part2;
							write_dword( ref bytes, ref pos3, tmp );

							// The range part..part+part2 is inclusive. When n == part, the outer
							// part is written through pos2. Each later part is written through
							// pos3 only if prv_GisPolygonPartInPart accepts it.
							for ( n = part; n <= part + part2; n++ )
							{
								if ( n == part )
								{
									cnt = ( uint )shp.GetPartSize( ( int )n );

									tmp = 265486275;
									write_dword( ref bytes, ref pos2, tmp );
									tmp = 298814652;
									write_dword( ref bytes, ref pos2, tmp );
									tmp = SEWKB_IS_GDOFILE;
									write_dword( ref bytes, ref pos2, tmp );
									tmp = SEWKB_GDOFILE_MAGIC;
									write_dword( ref bytes, ref pos2, tmp );
									tmp = cnt;
									write_dword( ref bytes, ref pos2, tmp );

									for (k = 0; k <= cnt - 1; k++ )
									{
										if (
											( _shp.Dimension >= DRAROVEL_DimensionType.gisDimensionTypeXYZ ) &&
											( _shp.Dimension <= DRAROVEL_DimensionType.gisDimensionTypeZM ) 
										)
										{
											ptg3d = _shp.GetPoint3D( (int)n, ( int )k ) ;
											if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
											{
												write_double( ref bytes, ref pos2, ptg3d.X );
												write_double( ref bytes, ref pos2, ptg3d.Y );
												write_double( ref bytes, ref pos2, ptg3d.M ); // Z in GIJO is M, in GDO it should be Z
											}
											else
											{
												write_double( ref bytes, ref pos2, ptg3d.X );
												write_double( ref bytes, ref pos2, ptg3d.Y );
												write_double( ref bytes, ref pos2, ptg3d.Z );
											}
										}
										else
										{
											ptg = shp.GetPoint( (int) n, ( int )k );
											write_point( ref bytes, ref pos2, ptg );
											write_double( ref bytes, ref pos2, 0 );
										}
									}
								}
								else
								{
									if ( prv_GisPolygonPartInPart( ( int )part, ( int )n, shp ) )
									{
										cnt = ( uint )shp.GetPartSize( (int)n );

										// Each grouped part gets its own length prefix of 20 +
										// cnt*24. For example, a 4-point part gives 20 + 96 = 116.
										tmp = 20 + cnt * 24;
										write_dword( ref bytes, ref pos3, tmp );

										tmp = 265486275;
										write_dword( ref bytes, ref pos3, tmp );
										tmp = 298814652;
										write_dword( ref bytes, ref pos3, tmp );
										tmp = SEWKB_IS_GDOFILE;
										write_dword( ref bytes, ref pos3, tmp );
										tmp = SEWKB_GDOFILE_MAGIC;
										write_dword( ref bytes, ref pos3, tmp );
										tmp = cnt;
										write_dword( ref bytes, ref pos3, tmp );

										for ( k = 0; k <= cnt - 1; k++ )
										{
											if (
												( _shp.Dimension >= DRAROVEL_DimensionType.gisDimensionTypeXYZ ) &&
												( _shp.Dimension <= DRAROVEL_DimensionType.gisDimensionTypeZM ) 
											)
											{
												ptg3d = _shp.GetPoint3D( (int)n, ( int )k ) ;
												if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
												{
													write_double( ref bytes, ref pos3, ptg3d.X );
													write_double( ref bytes, ref pos3, ptg3d.Y );
													write_double( ref bytes, ref pos3, ptg3d.M ); // Z in GIJO is M, in GDO it should be Z
												}
												else
												{
													write_double( ref bytes, ref pos3, ptg3d.X );
													write_double( ref bytes, ref pos3, ptg3d.Y );
													write_double( ref bytes, ref pos3, ptg3d.Z );
												}
											}
											else
											{
												ptg = shp.GetPoint( (int) n, ( int )k );
												write_point( ref bytes, ref pos3, ptg );
												write_double( ref bytes, ref pos3, 0 );
											}
										}
									}
								}
							}
							// Moves the main cursor to the end of the grouped-parts region, which
							// is the furthest byte written for this block.
							pos = pos3 ;
						}
						else
						{
							// Without grouped parts, the block is a size prefix followed by a
							// single-part header and its points, all written directly at pos.
							tmp = size;
							write_dword( ref bytes, ref pos, tmp );
							cnt = ( uint )shp.GetPartSize( ( int )part );

							tmp = 265486275;
							write_dword( ref bytes, ref pos, tmp );
							tmp = 298814652;
							write_dword( ref bytes, ref pos, tmp );
							tmp = SEWKB_IS_GDOFILE;
							write_dword( ref bytes, ref pos, tmp );
							tmp = SEWKB_GDOFILE_MAGIC;
							write_dword( ref bytes, ref pos, tmp );
							tmp = cnt;
							write_dword( ref bytes, ref pos, tmp );

							for ( k = 0; k <= cnt - 1; k++ )
							{
								if (
									( _shp.Dimension >= DRAROVEL_DimensionType.gisDimensionTypeXYZ ) &&
									( _shp.Dimension <= DRAROVEL_DimensionType.gisDimensionTypeZM ) 
								)
								{
									ptg3d = _shp.GetPoint3D( (int)part, ( int )k ) ;
									if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
									{
										write_double( ref bytes, ref pos, ptg3d.X );
										write_double( ref bytes, ref pos, ptg3d.Y );
										write_double( ref bytes, ref pos, ptg3d.M ); // Z in GIJO is M, in GDO it should be Z
									}
									else
									{
										write_double( ref bytes, ref pos, ptg3d.X );
										write_double( ref bytes, ref pos, ptg3d.Y );
										write_double( ref bytes, ref pos, ptg3d.Z );
									}
								}
								else
								{
									ptg = shp.GetPoint( (int) part, ( int )k );
									write_point( ref bytes, ref pos, ptg );
									write_double( ref bytes, ref pos, 0 );
								}
							}
						}
						// Advances part by one for the part just written plus part2 for the parts
						// grouped with it.
						part = part + part2 + 1;
					}
				}
			}
			finally
			{
				// FreeObject takes a ref object, so shp goes through obj and is cast back. The
				// Unlock call then releases the lock taken before the try on every path.
				object obj = shp ;
				PNAMESPACE.FreeObject( ref obj ) ;
				shp = ( DRAROVEL_ShapePolygon )obj ;
				_shp.Unlock() ;
			}
		}

		/// <summary>
		/// Builds GeoJSON-style polygon text by string concatenation. A single part yields one
		/// Polygon object. Several parts yield an array containing one Polygon object per part.
		/// </summary>
		public static string GisExportPolygonToJSON(
			DRAROVEL_Shape _shp
		)
		{
			int i, j;
			DRAROVEL_Point3D ptg;
			string subshp;
			string res = "";

			if ( _shp == null )
				return res;

			res = "";

			for ( i = 0; i <= _shp.GetNumParts() - 1; i++ )
			{
				subshp = "";

				for ( j = 0; j <= _shp.GetPartSize( ( int )i ) - 1; j++ )
				{
					ptg = _shp.GetPoint3D( i, j );
					// XY emits only X and Y. M and XYZ (the same value as Z) emit three values. ZM
					// emits four.
					// Any other dimension emits no coordinates but still gets the comma
					// separators.
					switch( _shp.Dimension )
					{
						case DRAROVEL_DimensionType.gisDimensionTypeXY:
							subshp += Obdatec.Format( "[{0}, {1}]", new object[]{
								PNAMESPACE.DotFloatToStr(ptg.X), PNAMESPACE.DotFloatToStr(ptg.Y) }
							);
							break;
						case DRAROVEL_DimensionType.gisDimensionTypeM:
							subshp += Obdatec.Format( "[{0}, {1}, {2}]", new object[]{
								PNAMESPACE.DotFloatToStr(ptg.X), PNAMESPACE.DotFloatToStr(ptg.Y), PNAMESPACE.DotFloatToStr(ptg.M) }
							);
							break;
						case DRAROVEL_DimensionType.gisDimensionTypeXYZ:
							subshp += Obdatec.Format( "[{0}, {1}, {2}]", new object[]{
							   PNAMESPACE.DotFloatToStr(ptg.X), PNAMESPACE.DotFloatToStr(ptg.Y), PNAMESPACE.DotFloatToStr(ptg.Z) }
							);
							break;
						case DRAROVEL_DimensionType.gisDimensionTypeZM:
							subshp += Obdatec.Format( "[{0}, {1}, {2}, {3}]", new object[]{
							   PNAMESPACE.DotFloatToStr(ptg.X), PNAMESPACE.DotFloatToStr(ptg.Y), PNAMESPACE.DotFloatToStr(ptg.Z), PNAMESPACE.DotFloatToStr(ptg.M) }
							);
							break;
						default:
							break;
					}
					// The comma goes only between points, so none trails the last point of a part.
					if ( j < _shp.GetPartSize( ( int )i ) - 1 )
						subshp += ","; // do not translate
				}

				// With several parts, each part becomes its own Polygon object whose coordinates
				// have an extra bracket level. The final step then wraps all of them in a JSON
				// array.
				if ( _shp.GetNumParts() > 1 )
					res += "{" + "\t" + "\"type\" : \"Polygon\",\r\n" + "\t" + "\"coordinates\" : [[" + subshp + "]]}"; // do not translate
				else
					res += "[" + subshp + "]"; // do not translate

				if ( i < _shp.GetNumParts() - 1 )
					res += ",";
			}

			// For a single XY part with points (1,2) and (3,4), the result is {\t"type" :
			// "Polygon",\r\n\t"coordinates" : [[[1, 2],[3, 4]]] }, with numbers as DotFloatToStr
			// renders them. With zero parts, res stays empty and coordinates becomes [].
			if ( _shp.GetNumParts() > 1 )
				res = Obdatec.Format( "[{0}]", new object[]{res} ); // do not translate
			else
				res = Obdatec.Format( "{{" + "\t" + "\"type\" : \"Polygon\",\r\n" + "\t" + "\"coordinates\" : [{0}] }}", new object[]{res} ); // do not translate

			return res;
		}

		/// <summary>
		/// Produces EWKT text for a collection: an optional SRID=n; prefix, then
		/// GEOMETRYCOLLECTION, then the members' WKT in parentheses.
		/// </summary>
		public static string GisExportComplexToEWKT(
			DRAROVEL_Shape _shp,
			int        _srid,
			int        _ver
		)
		{
			string def = "";
			int i, length;

			if ( _shp == null )
				return def;

			// _shp must be a DRAROVEL_ShapeComplex. Otherwise the as-cast yields null and reading
			// ShapesCount throws a NullReferenceException. This happens before the lock is taken.
			length = ( ( _shp as DRAROVEL_ShapeComplex ).ShapesCount ) - 1;

			_shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
			try
			{
				// write a SRID.
				if ( _srid > 0 )
				{
					// The layer EPSG is used only when it equals _srid, so either branch writes a
					// value equal to _srid. Zero or negative _srid gives no prefix.
					if (
						( _shp.Layer          != null   ) &&
						( _shp.Layer.CS       != null ) &&
						( _shp.Layer.CS.EPSG  >  0      ) &&
						( _shp.Layer.CS.EPSG  == _srid  )
					)
						def = Obdatec.Format( "SRID={0};", new object[] {  _shp.Layer.CS.EPSG  } );
					else
						def = Obdatec.Format( "SRID={0};", new object[] {  _srid  } );
				}
				else
					def = "";

				def += "GEOMETRYCOLLECTION"; // prepare header do not translate

				string ver;
				// _ver 0 gives an empty ver string and any other value gives EWKT. Both shorter
				// overloads pass 1.
				if ( _ver == 0 )
					ver = "";
				else
					ver = "EWKT";

				switch ( _shp.Dimension )
				{
					case DRAROVEL_DimensionType.gisDimensionTypeXY:
						def = Obdatec.Format( def, new object[] { "", "" } ); // do not translate
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeM:
						def = Obdatec.Format( def, new object[] { ver,'M' } ); // do not translate
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeXYZ:
						def = Obdatec.Format( def, new object[] { ver,'Z' } ); // do not translate
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeZM:
						def = Obdatec.Format( def, new object[] { ver,"ZM" } ); // do not translate
						break;
					default:
						break;
				}

				// An empty collection appends EMPTY and returns from inside the try, so the
				// finally block still unlocks.
				if ( length < 0 )
				{
					def += "EMPTY";
					return def;
				}
				else
					def += "(";

				for ( i = 0; i <= length; i++ )
				{
					// Members are exported with ExportToWKT, so only the collection prefix carries
					// an SRID.
					def += ( _shp as DRAROVEL_ShapeComplex ).GetShape( i ).ExportToWKT();
					if ( i != length )
						def += ", ";
				}

				def += ")";
			}
			finally
			{
				_shp.Unlock() ;
			}

			return def;
		}

		public static string GisExportComplexToEWKT(
			DRAROVEL_Shape _shp,
			int        _srid
		)
		{
			// Passes _ver = 1. The prefix appears only when _srid is positive.
			string def = PNAMESPACE.GisExportComplexToEWKT( _shp, _srid, 1 );
			return def;
		}

		public static string GisExportComplexToEWKT(
			DRAROVEL_Shape _shp
		)
		{
			// Passing _srid 0 omits the SRID= prefix.
			string def = PNAMESPACE.GisExportComplexToEWKT( _shp, 0, 1 );
			return def;
		}

		/// <summary>
		/// Same layout as the EWKT export but without an SRID prefix or ver text. The opening
		/// parenthesis here is followed by a space.
		/// </summary>
		public static string GisExportComplexToWKT(
			DRAROVEL_Shape _shp
		)
		{
			int i, length;
			string def = "";

			if ( _shp == null )
				return def;

			// _shp must be a DRAROVEL_ShapeComplex, as in the EWKT export, or the as-cast yields
			// null and ShapesCount throws.
			length = ( ( _shp as DRAROVEL_ShapeComplex ).ShapesCount ) - 1;

			_shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
			try
			{
				def = "GEOMETRYCOLLECTION"; // prepare header do not translate
				switch ( _shp.Dimension )
				{
					case DRAROVEL_DimensionType.gisDimensionTypeXY:
						def = Obdatec.Format( def, new object[] { "" } ); // do not translate
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeM:
						def = Obdatec.Format( def, new object[] { "M" } ); // do not translate
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeXYZ:
						def = Obdatec.Format( def, new object[] { "Z" } ); // do not translate
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeZM:
						def = Obdatec.Format( def, new object[] { "ZM" } ); // do not translate
						break;
					default:
						break;
				}

				if ( length < 0 )
				{
					def += "EMPTY"; // do not translate
					return def;
				}
				else
					def += "( ";

				for ( i = 0; i <= length; i++ )
				{
					def += ( _shp as DRAROVEL_ShapeComplex ).GetShape( i ).ExportToWKT();
					if ( i != length )
						def += ", ";
				}

				def += ")";
			}
			finally
			{
				_shp.Unlock() ;
			}

			return def;
		}

		/// <summary>
		/// Wraps each member's ExportToGML output in a geometryMember element, all inside one
		/// multiGeometry element.
		/// </summary>
		public static string GisExportComplexToGML(
			DRAROVEL_Shape _shp
		)
		{
			int i, length;
			string def = "";
			string pom;

			if ( _shp == null )
				return def;

			length = ( ( _shp as DRAROVEL_ShapeComplex ).ShapesCount ) - 1;

			// An empty collection returns an empty string before any lock is taken, rather than an
			// empty multiGeometry element.
			if ( length < 0 )
				return def;

			_shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
			try
			{
				// prepare header
				pom = "<gml:multiGeometry>"; // do not translate
				for ( i = 0; i <= length; i++ )
				{
					def += "<gml:geometryMember>"; // do not translate
					def += ( _shp as DRAROVEL_ShapeComplex ).GetShape( i ).ExportToGML();
					def += "</gml:geometryMember>"; // do not translate
				}
				def = pom + def + "</gml:multiGeometry>"; // do not translate
			}
			finally
			{
				_shp.Unlock() ;
			}

			return def;
		}

		/// <summary>
		/// Builds WKB for a collection in a buffer sized in advance, or EWKB when the resolved SRID
		/// is positive. Members are exported first and kept in vA. The byte-order marker, type,
		/// optional SRID and member count are written next, and the member bytes are copied last.
		/// </summary>
		public static void GisExportComplexToEWKB(
			DRAROVEL_Shape _shp,
			int        _srid,
			ref object _ewkb
		)
		{
			uint res ;
			uint size ;
			byte[] ewkb;
			byte[] szBA = new byte[ 1 ];
			int pos, rpos ;
			uint cnt ;
			uint i ;
			int SRID ;
			byte[] e ;
			uint len ;
			byte[] iw ;
			object[] vA = null;
			uint cntUI ;

			if ( _shp == null )
				return ;

			// cntUI is written as the member count and is later reused to hold each member's
			// length.
			cntUI = ( uint )( _shp as DRAROVEL_ShapeComplex ).ShapesCount ;
			cnt = cntUI ;
			_shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
			try
			{
				if (
					( _shp.Layer          != null   ) &&
					( _shp.Layer.CS       != null ) &&
					( _shp.Layer.CS.EPSG  >  0      ) &&
					( _shp.Layer.CS.EPSG  == _srid  )
				)
					SRID = _shp.Layer.CS.EPSG;
				else
					SRID = _srid;

				Obdatec.SetLength<object>( ref vA, ( int )cnt );
				// Collect WKB of sub-shapes.
				for ( i = 0; i < cnt; i++ )
				{
					vA[i] = new object();
					// With an SRID, each member is exported by the EWKB function for its shape
					// type with the same SRID, so complex members recurse. Without an SRID, the
					// member's own ExportToWKB is used.
					if ( SRID > 0 )
					{
						switch( ( _shp as DRAROVEL_ShapeComplex ).GetShape( ( int )i ).ShapeType )
						{
							case DRAROVEL_ShapeType.gisShapeTypePoint :
								GisExportPointToEWKB(  ( _shp as DRAROVEL_ShapeComplex ).GetShape( ( int )i ), ( int )SRID, ref vA[ i ] );
								break;
							case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
								GisExportMultiPointToEWKB( ( _shp as DRAROVEL_ShapeComplex ).GetShape( ( int )i ), ( int )SRID, ref vA[ i ] );
								break;
							case DRAROVEL_ShapeType.gisShapeTypeArc :
								GisExportArcToEWKB( ( _shp as DRAROVEL_ShapeComplex ).GetShape( ( int )i ), ( int )SRID, ref vA[ i ] );
								break;
							case DRAROVEL_ShapeType.gisShapeTypePolygon :
								GisExportPolygonToEWKB( ( _shp as DRAROVEL_ShapeComplex ).GetShape( ( int )i ), ( int )SRID, ref vA[ i ] );
								break;
							case DRAROVEL_ShapeType.gisShapeTypeComplex :
								GisExportComplexToEWKB( ( _shp as DRAROVEL_ShapeComplex ).GetShape( ( int )i ), ( int )SRID, ref vA[ i ] );
								break;
							default:
								break;
						}
					}
					else
						( _shp as DRAROVEL_ShapeComplex ).GetShape( ( int )i ).ExportToWKB( ref vA[ i ] );
				}

				// The header is 1 byte-order byte plus 4 type bytes plus 4 count bytes, which is
				// 9. The 4-byte SRID raises it to 13.
				if ( SRID > 0 )
					size = 13;
				else
					size = 9;

				if ( cnt > 0 )
				{
					for ( i = 0; i <= cnt - 1; i++ )
					{
						if ( SRID > 0 )
						{
							// Each member's own 4-byte SRID is dropped when it is copied. For
							// example, with an SRID set, members of 25 and 29 bytes give 13 + 21 +
							// 25 = 59 bytes.
							size += ( uint )( Obdatec.VarArrayHighBound( vA[ i ], 1 ) + 1 ) - 4;
						}
						else
							size += ( uint )( Obdatec.VarArrayHighBound( vA[ i ], 1 ) + 1 );
					}
				}

				_ewkb = Obdatec.VarArrayCreate( new int[] { 0, ( int )size - 1 }, 5/* OleVariant.VarByte */ );

				ewkb = _ewkb as byte[];
				pos = 0;
				// Collect header.
				szBA[ 0 ] = ( byte )1;
				switch ( _shp.Dimension )
				{
					case DRAROVEL_DimensionType.gisDimensionTypeZ:
						if ( SRID > 0 )
							res = /* GEOMETRYCOLLECTION | Z flag */ 7u | 0x80000000;
						else
							res = /* GEOMETRYCOLLECTION Z */ 1007;
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeM:
						if ( SRID > 0 )
							res = /* GEOMETRYCOLLECTION | M flag */ 7u | 0x40000000;
						else
							res = /* GEOMETRYCOLLECTION M */ 2007;
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeZM:
						if ( SRID > 0 )
							res = /* GEOMETRYCOLLECTION | Z flag | M flag */ 7u | 0x80000000 | 0x40000000;
						else
							res = /* GEOMETRYCOLLECTION ZM */ 3007;
						break;
					default:
						res = /* GEOMETRYCOLLECTION */ 7;
						break;
				}
				// Write header (1 byte).
				write_wkb( ref ewkb, ref pos, szBA, ( uint )1 );
				if ( SRID > 0 )
				{
					// With an SRID, the type is written with 0x20000000 added and is followed by
					// the SRID before the count.
					e = BitConverter.GetBytes( res | ( uint )0x20000000 );
					write_wkb( ref ewkb, ref pos, e, ( uint )4 );
					e = BitConverter.GetBytes( SRID );
					write_wkb( ref ewkb, ref pos, e, ( uint )4 );
					e = BitConverter.GetBytes( cntUI );
					write_wkb( ref ewkb, ref pos, e, ( uint )4 );
					res = res & ( uint )0x1FFFFFFF;
				}
				else
				{
					e = BitConverter.GetBytes( res );
					write_wkb( ref ewkb, ref pos, e, ( uint )4 );
					e = BitConverter.GetBytes( cntUI );
					write_wkb( ref ewkb, ref pos, e, ( uint )4 );
				}
				// Write WKB
				if ( cnt == 0 )
					return ;
				else
				{
					for ( i = 0; i <= cnt - 1; i++ )
					{
						iw = OleVarToTBytes( vA[ i ] );
						rpos = 0;

						cntUI = ( uint )( Obdatec.VarArrayHighBound( vA[ i ], 1 ) + 1 );
						len = cntUI;
						if ( SRID > 0 )
						{
							// Copies the member's byte-order byte and first three type bytes. It
							// then reads the type's high byte, clears bit 5 (0x20000000 in the
							// little-endian type word), and writes it back. Finally it skips the 4
							// SRID bytes and copies the remaining len - 9 bytes.
							write_wkb( ref ewkb, ref pos, iw, ( uint )4 );
							rpos += 4;
							read_wkb( iw, ref rpos, ref szBA, ( uint )1 );
							szBA[ 0 ] = ( byte )( szBA[ 0 ] & ( ~( 1 << 5 ) ) );
							write_wkb( ref ewkb, ref pos, szBA, ( uint )1 );
							rpos += 4;
							write_wkb( ref ewkb, ref pos, iw, rpos, len - 9 );
						}
						else
							write_wkb( ref ewkb, ref pos, iw, len );
					}
				}
				vA = null ;
			}
			finally
			{
				_shp.Unlock() ;
			}
		}

		public static void GisExportComplexToEWKB(
			DRAROVEL_Shape _shp,
			ref object _ewkb
		)
		{
			// Passing _srid 0 selects the plain WKB path with a 9-byte header.
			PNAMESPACE.GisExportComplexToEWKB( _shp, 0, ref _ewkb );
		}

		public static void GisExportComplexToWKB(
			DRAROVEL_Shape _shp,
			ref object _wkb
		)
		{
			// Identical to the two-argument EWKB overload: SRID 0 gives plain WKB.
			PNAMESPACE.GisExportComplexToEWKB( _shp, 0, ref _wkb );
		}

		/// <summary>
		/// Builds a GDO collection: a 20-byte five-dword header whose count is the member count,
		/// then each member's ExportToGDO bytes preceded by a 4-byte length.
		/// </summary>
		public static void GisExportComplexToGDO(
			DRAROVEL_Shape _shp,
			ref object _gdo
		)
		{
			int i;
			uint len ;
			byte[] bytes ;
			int pos ;
			uint cnt ;
			uint k ;
			object[] wkb = null ;
			byte[] szBA ;
			object sub ;
			uint SEWKB_IS_GDOFILE = 581291;
			uint SEWKB_GDOFILE_MAGIC = 1773601078;
			uint tmp ;

			if ( _shp == null )
				return ;

			cnt = ( uint )( _shp as DRAROVEL_ShapeComplex ).ShapesCount;
			// An empty collection returns without assigning _gdo.
			if ( cnt == 0 )
				return ;

			_shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
			try
			{
				Obdatec.SetLength<object>( ref wkb, ( int )cnt );
				for ( i = 0; i <= ( int )cnt - 1; i++ )
				{
					sub = wkb[ i ];
					( _shp as DRAROVEL_ShapeComplex ).GetShape( i ).ExportToGDO( ref sub );
					wkb[ i ] = sub;
				}

				// len is 20 plus each member's length plus 4. For example, members of 116 and 68
				// bytes give 20 + 120 + 72 = 212.
				len = 20;
				for ( k = 0; k <= cnt - 1; k++ )
				{
					len += ( uint )( Obdatec.VarArrayHighBound( wkb[ k ], 1 ) + 1 + 4 );
				}

				_gdo = Obdatec.VarArrayCreate( new int[] { 0, ( int )len - 1 }, 5/* OleVariant.VarByte */ );

				bytes = _gdo as byte[];
				pos = 0;

				tmp = 265486278;
				write_dword( ref bytes, ref pos, tmp );
				tmp = 298814652;
				write_dword( ref bytes, ref pos, tmp );
				tmp = SEWKB_IS_GDOFILE;
				write_dword( ref bytes, ref pos, tmp );
				tmp = SEWKB_GDOFILE_MAGIC;
				write_dword( ref bytes, ref pos, tmp );
				tmp = cnt;
				write_dword( ref bytes, ref pos, tmp );
				for ( k = 0; k <= cnt - 1; k++ )
				{
					szBA = OleVarToTBytes( wkb[ k ] );
					// The length prefix is the member's own byte count, without the 4 bytes of the
					// prefix itself.
					len = ( uint )( Obdatec.VarArrayHighBound( wkb[ k ], 1 ) + 1 );
					tmp = len;
					write_dword( ref bytes, ref pos, tmp );
					write_gdo( ref bytes, ref pos, szBA, len );
				}

				wkb = null;
			}
			finally
			{
				_shp.Unlock() ;
			}
		}

		public static void GisExportComplexToVAR(
			DRAROVEL_Shape _shp,
			ref object _var
		)
		{
		}

		/// <summary>
		/// Returns a JSON array of each member's ExportToJSON text joined by commas. An empty
		/// collection yields []. A non-complex _shp throws at the as-cast, as in the other complex
		/// exports.
		/// </summary>
		public static string GisExportComplexToJSON(
			DRAROVEL_Shape _shp
		)
		{
			int i;
			int shplen;
			string subshp;
			string def = "";

			if ( _shp == null )
				return def;

			shplen = ( ( _shp as DRAROVEL_ShapeComplex ).ShapesCount ) - 1;

			subshp = "";
			for ( i = 0; i <= shplen; i++ )
			{
				subshp = subshp + ( _shp as DRAROVEL_ShapeComplex ).GetShape( i ).ExportToJSON();
				if ( i < shplen )
					subshp += ",";
			}

			def = Obdatec.Format( "[{0}]", new object[]{subshp} );

			return def;
		}
	}
}
