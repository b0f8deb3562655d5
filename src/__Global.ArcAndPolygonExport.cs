/*
 * Serializes arc and polygon shapes into several exchange forms: a nested binary record, a copy of
 * the shape's internal byte buffers, a JSON coordinate array, EWKT/WKT text, GML text and EWKB/WKB
 * bytes. Each binary writer first works out the total byte count, allocates the array and then
 * fills it in order through a shared running offset that every write_* call advances. The
 * multipolygon exports all walk the parts the same way. _polygon_determine_max_ext_num counts the
 * polygons, _polygon_get_ext reports how many parts follow each exterior ring, and
 * _is_interior_ring decides whether a following part is written as a hole. The text and EWKB
 * polygon exports lock the shape's projection while they read and unlock it in finally. Short
 * overloads fill in a default SRID, version or multi flag and call the full versions.
 */
using System;
using System.Linq;
using System.Text;

using LorlaRel.RTL;
using LorlaRel.NDK;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
	/// <summary>
	///   Global component.
	/// </summary>
	public static partial class __Global
	{
		internal static DRAROVEL_LayerECW Layer;

        /// <summary>
        /// Writes an arc as a binary record into a new array assigned to _gdo; a null or empty
        /// shape leaves _gdo untouched. Every point takes 24 bytes (three doubles) whatever the
        /// dimension, so one size formula covers 2D and 3D data. A one-part shape gets a flat
        /// record: five dwords, then the points. A shape with several parts gets a different first
        /// header word and a part count, then a nested record per part that carries its own byte
        /// length and the flat record's header.
        /// </summary>
        public static void GisExportArcToGDO( DRAROVEL_Shape _shp , ref object _gdo )
        {
            byte[] buf;
            int offs ;
            uint val;
            uint size;
            uint parts;
            uint p;
            uint i ;

            DRAROVEL_Point ptg;
            DRAROVEL_Point3D pt3d;

            if (_shp == null){
                return;
            }

            if (_shp.IsEmpty ){
                return;
            }

            parts = (uint)_shp.GetNumParts();

            if ( parts == 1 ) {
                // single part if we want to have multipart on arc there is no
                // way to determine is is actually multipart or single one so
                // we need to create fake part

                p = (uint)_shp.GetPartSize(0) ;   // point count

                // calculate size

                size = (uint)(20 + (_shp.GetNumPoints() * 24));

                // The size is 20 header bytes (five dwords) plus 24 per point. For example, 4
                // points give 20 + 96 = 116 bytes, so the bounds passed are 0..115.
                _gdo = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0, ( int )(size - 1) }, 5 );
                // If the created array is a byte[], buf is that same object, so the writes through
                // buf fill _gdo.
                buf = _gdo as byte[];

                // Each write_* call advances offs by what it wrote, so the order of the calls
                // below is the record layout.
                offs =0;

                // The four fixed header words come first, in this order. The multipart branch
                // repeats the last three, and each nested part repeats all four.
                val = 265486274; // header 1
                write_dword( ref buf, ref offs, val );
                val = 298814652; // header 2
                write_dword( ref buf, ref offs, val );
                val = 581291 ; // mark
                write_dword( ref buf, ref offs, val );
                val = 1773601078; // date
                write_dword( ref buf, ref offs, val );

                // The fifth dword is the number of points in part 0, which is also the number of
                // 24-byte point slots that follow.
                val = p; // point count
                write_dword( ref buf, ref offs, val ); 

                // points
                for ( i = 0; i <= ( p - 1 ); i++ ) {


                    // Dimensions from Z through ZM in the enum take the 3D path. Inside it, a
                    // shape of dimension M writes its measure in the third slot instead of Z.
                    if ( ( _shp.Dimension >= DRAROVEL_DimensionType.gisDimensionTypeZ ) &&
                        ( _shp.Dimension <= DRAROVEL_DimensionType.gisDimensionTypeZM )){

                        pt3d =_shp.GetPoint3D( 0 , (int)i ) ;

                        if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM ) {
                            write_double( ref buf, ref offs, pt3d.X );
                            write_double( ref buf, ref offs, pt3d.Y );
                            write_double( ref buf, ref offs, pt3d.M );
                        } else {
                            write_double( ref buf, ref offs, pt3d.X );
                            write_double( ref buf, ref offs, pt3d.Y );
                            write_double( ref buf, ref offs, pt3d.Z );
                        }
                    }else{
                        // For 2D points, write_point is followed by a zero double so each point
                        // keeps the 24-byte stride the size formula counts on.
                        ptg =  _shp.GetPoint(0, (int)i );
                        write_point( ref buf, ref offs, ptg );
                        write_double( ref buf, ref offs, 0 );
                    }
                }    
            } else {
                // multipart
                size = 20;
                // The sizing pass takes 20 outer header bytes plus, for each part, 24 bytes (size
                // dword, four header words, point count) and 24 per point. Two parts of 5 and 4
                // points give 20 + 144 + 120 = 284 bytes.
                for ( i = 0; i <= ( parts - 1 ); i++ ) {
                    p = (uint)_shp.GetPartSize( (int)i );
                    size += ( 24 + ( p * 24 ) );
                }

                _gdo = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0, ( int )size - 1 }, 5 );
                offs =0;
                buf = _gdo as byte[];

                // The outer header differs from the single-part header only in its first word. Its
                // fifth dword is the part count, not a point count.
                val = 265486283 ; // header 1
                write_dword( ref buf, ref offs, val );
                val = 298814652 ; // header 2
                write_dword( ref buf, ref offs, val );
                val = 581291 ;  // mark
                write_dword( ref buf, ref offs, val );
                val = 1773601078; // date 
                write_dword( ref buf, ref offs, val );

                val = parts ; // part count
                write_dword( ref buf, ref offs, val );

                for ( i = 0; i <= ( parts - 1 ) ; i++ ) {
                    p = (uint)_shp.GetPartSize( (int)i ); // points in part

                    // The part size counts the nested header and points but not this size dword
                    // itself. For example, 5 points give 20 + 120 = 140, while the part takes 144
                    // bytes of the buffer.
                    val = 20 + ( p * 24 );  // part size
                    write_dword( ref buf, ref offs, val );

                    // Each nested part repeats the exact header of the single-part record, so the
                    // bytes after the size dword read like a standalone one-part arc.
                    val = 265486274  ; // header 1
                    write_dword( ref buf, ref offs, val );
                    val = 298814652 ; // header 2
                    write_dword( ref buf, ref offs, val );
                    val = 581291 ;  // mark 
                    write_dword( ref buf, ref offs, val );
                    val = 1773601078 ; // date 
                    write_dword( ref buf, ref offs, val );

                    val = p ; // points in part 
                    write_dword( ref buf, ref offs, val );

                    for ( var j = 0 ; j<= ( p - 1 ) ; j++ ) {

                        if ( ( _shp.Dimension >= DRAROVEL_DimensionType.gisDimensionTypeZ )   &&  
                            ( _shp.Dimension <= DRAROVEL_DimensionType.gisDimensionTypeZM ) ){

                            // Points are looked up by part i and by index j within that part, with
                            // the same dimension handling as the single-part branch.
                            pt3d =_shp.GetPoint3D( (int)i , (int)j);

                            if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM ) {
                                write_double( ref buf, ref offs, pt3d.X );
                                write_double( ref buf, ref offs, pt3d.Y );
                                write_double( ref buf, ref offs, pt3d.M );
                            } else {
                                write_double( ref buf, ref offs, pt3d.X );
                                write_double( ref buf, ref offs, pt3d.Y );
                                write_double( ref buf, ref offs, pt3d.Z );
                            }
                        } else {
                            ptg =  _shp.GetPoint((int) i , (int) j );
                            write_point( ref buf, ref offs, ptg );
                            write_double( ref buf, ref offs, 0 );
                        }
                    }
                }   // for i
            } // multipart
        }	

        /// <summary>
        /// Copies the shape's internal geometry buffers into a new byte array assigned to _var: the
        /// parts array, then the points array, then a Z block and an M block depending on
        /// dimension. Each block is its minimum and maximum as two 8-byte doubles (16 bytes),
        /// followed by the raw value array. _shp must not be null, since IsEmpty is read before
        /// anything else; an empty shape leaves _var untouched.
        /// </summary>
        public static void GisExportArcToVAR( DRAROVEL_Shape _shp, ref object _var )
        {
            byte[] buf;
            int offs ;
            double d;

            if ( _shp.IsEmpty ) {
                return;
            }
            
            // Z and ZM shapes reserve room for both a Z block and an M block, each with its 16
            // bytes of min and max. M shapes reserve only the M block. XY shapes keep GeometrySize
            // as it is.
            int size = _shp.GeometrySize ;

            if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                 ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) ) {
                size = size + 16 + _shp.PointsZSize + 16 + _shp.PointsMSize ;
            } else {
                if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
                    size = size + 16 + _shp.PointsMSize ;
            }

            // The upper bound passed is size itself, so the array has size + 1 elements.
            _var = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0, ( int )( size  )  }, 5 );
            buf = _var as byte[];
            offs = 0;
            try{
                // write_wkb copies the given number of bytes from each source array at offs and
                // advances offs. The parts array goes first, then the points.
                write_wkb( ref buf, ref offs, _shp.Parts , (uint)_shp.PartsSize );
                write_wkb( ref buf, ref offs, _shp.Points, (uint)_shp.PointsSize );

                if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                     (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ) ) {
                    d = _shp.PointsZMin;
                    // BitConverter.GetBytes gives the double's 8 bytes in the machine's byte
                    // order.
                    write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8 );
                    d = _shp.PointsZMax;
                    write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8  );
                    write_wkb( ref buf, ref offs, _shp.PointsZ, (uint)_shp.PointsZSize );
                }

                if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                     (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM ) ) {
                    d = _shp.PointsMMin;
                    write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8  );
                    d = _shp.PointsMMax;
                    write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8  );
                    write_wkb( ref buf, ref offs, _shp.PointsM, (uint)_shp.PointsMSize );
                } else {
                    // Z-only shapes still get an M block after their Z block: a zero minimum, a
                    // zero maximum, then write_fakebuf given PointsZSize as its length.
                    if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                        (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) ) {

                        d = 0;
                        write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8  );
                        d = 0;
                        write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8  );
                        write_fakebuf( ref buf, ref offs, (uint)_shp.PointsZSize );
                    }
                }                
            }
            finally{
            }
        }

        /// <summary>
        /// Builds a JSON coordinate array for an arc and returns an empty string for a null shape.
        /// Every point is read through GetPoint3D and becomes [x,y], [x,y,z], [x,y,z,m] or [x,y,m]
        /// according to the shape's dimension. A one-part shape yields a bare comma-separated list
        /// of points. With more parts, each part and then the whole result are wrapped in brackets.
        /// </summary>
        public static string GisExportArcToJSON( DRAROVEL_Shape _shp )
        {
            
            int i ;
            string res = "";

            int j ;
            DRAROVEL_Point3D pt = new DRAROVEL_Point3D();
            int parts_ ;
            int npoints_;
            string part;
            string pnt;

            if ( _shp == null ){
                return res ;
            }

			part = "";
			// parts_ and npoints_ hold last indices, not counts. A shape with no parts gives -1,
			// so the loop is skipped and the result is an empty string.
			parts_ = _shp.GetNumParts()-1;
			for(i = 0; i <= parts_; i ++)
			{
				npoints_ = _shp.GetPartSize( i )-1;
				pnt = "";
				for(j = 0; j <= npoints_; j ++)
				{
					pt = _shp.GetPoint3D(i,j);
					// A dimension not listed below adds nothing for that point, though the comma
					// separator is still appended.
					switch((int)(_shp.Dimension))
					{
						case (int)(DRAROVEL_DimensionType.gisDimensionTypeUnknown):
						case (int)(DRAROVEL_DimensionType.gisDimensionTypeXY):
			                pnt = pnt +
								LorlaRel.RTL.__Global.Format(@"[{0},{1}]", new object[] {
				                    DotFloatToStr( pt.X ),
									DotFloatToStr( pt.Y ) }
				                );
							break;
						case (int)(DRAROVEL_DimensionType.gisDimensionTypeZ):
			                pnt = pnt +
								LorlaRel.RTL.__Global.Format(@"[{0},{1},{2}]", new object[] {
				                    DotFloatToStr( pt.X ),
									DotFloatToStr( pt.Y ),
				                    DotFloatToStr( pt.Z ) }
				                );
							break;
						case (int)(DRAROVEL_DimensionType.gisDimensionTypeZM):
			                pnt = pnt +
				                LorlaRel.RTL.__Global.Format(@"[{0},{1},{2},{3}]", new object[] {
				                    DotFloatToStr( pt.X ),
									DotFloatToStr( pt.Y ),
				                    DotFloatToStr( pt.Z ),
				                    DotFloatToStr( pt.M ) }
				                );
							break;
						case (int)(DRAROVEL_DimensionType.gisDimensionTypeM):
			                pnt = pnt +
								LorlaRel.RTL.__Global.Format(@"[{0},{1},{2}]", new object[] {
				                    DotFloatToStr( pt.X ),
									DotFloatToStr( pt.Y ),
				                    DotFloatToStr( pt.M ) }
				                );
							break;
					}
					if(j < npoints_)
						pnt+= @",";
				}

				// One part with points (1,2),(3,4) gives "[1,2],[3,4]". Two parts, the second
				// holding (5,6), give "[[[1,2],[3,4]],[[5,6]]]".
				if(parts_ > 0)
					part = part + @"[" + pnt + @"]" ;
				else
					part += pnt;
				if ( i < ( parts_))
					part+= @",";
			}

			
			// The single-part result has no enclosing brackets, so on its own it is a list of
			// point arrays rather than one JSON array.
			if(parts_ > 0)
				res  = LorlaRel.RTL.__Global.Format(@"[{0}]", new object[] { part });
			else
				res  = LorlaRel.RTL.__Global.Format(@"{0}", new object[] { part }); 


            return res;
        }

        /// <summary>
        /// Builds WKT text for a polygon, prefixed with "SRID=n;" when _srid is positive, and
        /// passes _ver to _get_wkt_header, which writes the geometry keyword. A null shape returns
        /// null. The shape stays locked with gisLockProjection for the whole build, and finally
        /// unlocks it even on the early returns. One polygon is written by
        /// _export_wkt_single_polygon. Several polygons are written as a MULTIPOLYGON by walking
        /// the parts, with one exterior ring and its holes per member.
        /// </summary>
        public static string GisExportPolygonToEWKT(DRAROVEL_Shape _shp, int _srid, int _ver)
        {
            string res = null ;
            string ptype = null;
            UInt32 prt = 0;
            StringBuilder sb;

            uint p;
            uint i ;
            uint j;
            uint k ;
            uint m = 0 ;
            uint n ;

            if ( _shp == null ) {
                return res;
            }
            sb = new StringBuilder();

            _shp.Lock( DRAROVEL_Lock.gisLockProjection );
            try {
                // Both branches write the same number, because the first runs only when the
                // layer's EPSG equals _srid. An SRID of zero or less writes no prefix.
                if ( _srid > 0 ) {
                   if ((_shp.Layer != null) && 
                       (_shp.Layer.CS != null) && (_shp.Layer.CS.EPSG > 0) &&
                       (_shp.Layer.CS.EPSG == _srid))
                   {
                        sb.Append(LorlaRel.RTL.__Global.Format("SRID={0};", new object[] { _shp.Layer.CS.EPSG }));
                    }
                    else {
                        sb.Append(LorlaRel.RTL.__Global.Format("SRID={0};", new object[] { _srid }));
                    }
                }

                // An empty polygon yields only what _get_wkt_header produces. The return value is
                // taken before the finally block frees the builder and unlocks the shape.
                if(_shp.IsEmpty){
                    sb.Append(_get_wkt_header("POLYGON", _ver, ref ptype , _shp));

                    return sb.ToString();
                }


                // determine exeterior and interior rings
                p = (uint)_shp.GetNumParts();

                // A single part is one ring, so it is exported as a plain polygon.
                if ( p == 1 ) { // single polygon

                    _export_wkt_single_polygon( _shp, sb, _ver, ref ptype  );

                } else {        // multipart polygon

                    // check if its actually single polygon compressed to multipart
                    _polygon_determine_max_ext_num(ref prt , p , _shp  );
                    // prt is the number of polygons found. A shape with several parts but only one
                    // exterior, such as a ring plus its holes, is still exported as a single
                    // polygon.
                    if ( prt == 1 ) { // single part

                        _export_wkt_single_polygon( _shp, sb, _ver, ref ptype );

                    } 
                    else {
                        // multipart single
                        if ( _shp.IsEmpty ) {
                            return sb.ToString();
                        }

                        sb.Append( _get_wkt_header("MULTIPOLYGON", _ver, ref ptype, _shp ));

                        // k is the part index of the current polygon's exterior ring.
                        // _polygon_get_ext sets m to the number of parts after it that belong to
                        // the same polygon, and k then moves on by m + 1. For example, parts ext0,
                        // hole1, hole2, ext3 give prt 2: the first pass has k 0 and m 2 and covers
                        // parts 0..2, the second has k 3 and m 0.
                        k = 0 ;

                        for ( i = 1; i <= ( prt ) ; i ++ ) {
                            _polygon_get_ext( k, ref m, p , _shp );
                            if ( m > 0 ) {
                              sb.Append('(') ;
                              for ( j = k; j <= (k + m); j ++ ) {
                                  sb.Append('(') ;

                                  // Each ring gets its own parentheses, rings are separated by
                                  // commas, and the points within a ring are separated by commas
                                  // too.
                                  if ( j == k ) { // exterior ring
                                     n = (uint)_shp.GetPartSize((int)j);
                                     for ( uint o = 0; o <= ( n - 1 ) ; o ++ ){
                                        _get_wkt_point((int)j, (int)o, _shp, sb);
                                        if ( o != ( n - 1 ) ) {
                                            sb.Append(',');
                                        }
                                    }
                                  } else { // interior rings
                                      // A following part that _is_interior_ring rejects writes no
                                      // points, but its surrounding parentheses and separator are
                                      // still appended.
                                      if ( _is_interior_ring( (int)k, (int)j, _shp ) ) {
                                          n = (uint)_shp.GetPartSize((int)j);
                                          for ( uint o = 0 ; o <= ( n - 1 ) ; o ++ ){
                                            _get_wkt_point((int)j, (int)o, _shp, sb);
                                            if ( o != ( n - 1 )){
                                                sb.Append(',');
                                            }
                                        }
                                      }
                                  }                                
                                  sb.Append(')') ;
                                  if ( j < ( k + m ) ) {
                                    sb.Append(',');
                                  }
                              } // for

                              sb.Append(')') ;
                            } else { // interior polygon
                              // An m of 0 means a polygon with only an exterior ring, written as a
                              // double-parenthesized point list.
                              sb.Append("(("); 

                              n = (uint)_shp.GetPartSize( (int)k );
                              for ( var o = 0 ; o <= ( n - 1 ) ; o ++ ) {
                                  _get_wkt_point( (int)k , (int)o , _shp , sb  );
                                  if ( o != ( n - 1 )){
                                      sb.Append(',');
                                  }
                              }

                              sb.Append("))"); 
                            } // if m

                            if ( i < prt ) {
                                sb.Append(',');
                            }

                            k = k + m + 1; // prepare next m
                        } // for

                        sb.Append(')');
                    } // if p == 1
                } // p == 1
            }
            finally {
                // The text is captured before FreeObject releases the builder, and Unlock pairs
                // with the Lock taken before the try.
                res = sb.ToString();

                object sb_obj = sb;
                FreeObject(ref sb_obj);
                _shp.Unlock();
            }

            return res;
        }

        /// <summary>
        /// Uses WKT version 1.
        /// </summary>
        public static string GisExportPolygonToEWKT(DRAROVEL_Shape _shp, int _srid)
        {
            string result = GisExportPolygonToEWKT( _shp, _srid, 1 );
            return result;
        }

        /// <summary>
        /// Writes no SRID prefix and uses version 1.
        /// </summary>
        public static string GisExportPolygonToEWKT(DRAROVEL_Shape _shp)
        {
            string result = GisExportPolygonToEWKT( _shp, 0, 1 );
            return result;
        }

        /// <summary>
        /// This is the EWKT path with SRID 0, so no SRID prefix is written.
        /// </summary>
        public static string GisExportPolygonToWKT(DRAROVEL_Shape _shp)
        {
            string result = GisExportPolygonToEWKT( _shp, 0, 1 );
            return result;
        }

        /// <summary>
        /// Builds GML text for a polygon, with outerBoundaryIs and innerBoundaryIs rings holding
        /// coordinates elements. Unlike the WKT export, a null or empty shape returns null. It uses
        /// the same part walk as GisExportPolygonToEWKT: one polygon through
        /// _export_gml_single_polygon, several as polygonMember entries of a MultiPolygon, with the
        /// shape locked while the text is built.
        /// </summary>
        public static string GisExportPolygonToGML( DRAROVEL_Shape _shp )
        {
            string res = null;
            UInt32 prt = 0;
            StringBuilder sb;

            uint p;
            uint i ;
            uint j;
            uint k ;
            uint m = 0 ;
            uint n ;

            if ( _shp == null ) {
                return res;
            }

            if (_shp.IsEmpty){
                return res;
            }
            sb = new StringBuilder();

            _shp.Lock( DRAROVEL_Lock.gisLockProjection );
            try {
                // determine exeterior and interior rings
                p = (uint)_shp.GetNumParts();

                // A single part is one ring and is exported as a plain polygon.
                if ( p == 1 ) { // single polygon
                    _export_gml_single_polygon( _shp, sb );

                } else { // multipart polygon

                    // check if its actually single polygon compressed to multipart
                    _polygon_determine_max_ext_num(ref prt , p , _shp );
                    // Several parts with only one exterior are still exported as a single polygon.
                    if ( prt == 1 ) { // single part
                        _export_gml_single_polygon( _shp, sb );
                    } else {
                        // multipart single
                        sb.Append( "<gml:MultiPolygon>");

                        // k indexes the current exterior part and m the count of parts that follow
                        // it; k moves on by m + 1 after each polygon, the same as in the WKT
                        // export.
                        k = 0 ;

                        for ( i = 1; i <= ( prt ) ; i ++ ) {
                            _polygon_get_ext( k, ref m, p, _shp );
                            if ( m > 0 ) {
                              sb.Append("<gml:polygonMember>");

                              for ( j = k ; j <= ( k + m ) ; j ++ ) {
                                  if ( j == k ) { // exterior ring

                                      // The Polygon element opens together with the exterior ring
                                      // and closes only after all of this polygon's rings have
                                      // been written.
                                      sb.Append("<gml:Polygon>"+
                                          "<gml:outerBoundaryIs>"+
                                              "<gml:LinearRing>"+
                                                  _get_gml_tag("<gml:coordinates>", _shp));

                                      n = (uint)_shp.GetPartSize((int)j);
                                      for ( uint o = 0 ; o <= ( n - 1 ) ; o ++  ) {
                                          // Points within one coordinates element are separated by
                                          // single spaces; _get_gml_point decides how each point
                                          // is written.
                                          _get_gml_point( (int)j , (int)o , _shp , sb );

                                          if ( o != ( n - 1 ) ) {
                                              sb.Append(' ');
                                          }
                                      }

                                      sb.Append("</gml:coordinates>"+
                                              "</gml:LinearRing>" +
                                          "</gml:outerBoundaryIs>");
                                  } else { // interior rings
                                      // Here a following part that _is_interior_ring rejects emits
                                      // nothing at all, not even empty tags.
                                      if ( _is_interior_ring( (int)k, (int)j, _shp ) ) {

                                          sb.Append("<gml:innerBoundaryIs>"+
                                              "<gml:LinearRing>"+
                                                  _get_gml_tag("<gml:coordinates>", _shp));

                                          n = (uint) _shp.GetPartSize( (int)j );
                                          for ( uint o = 0 ; o <= ( n - 1 ) ; o ++  ) {
                                            _get_gml_point( (int)j, (int)o, _shp, sb );

                                            if ( o != ( n - 1 ) ) {
                                                sb.Append(' ');
                                            }
                                        }

                                      sb.Append("</gml:coordinates>"+
                                          "</gml:LinearRing>"+
                                          "</gml:innerBoundaryIs>"
                                      );
                                      }
                                  }                                
                              } // for

                              sb.Append("</gml:Polygon>"+
                                  "</gml:polygonMember>");
                            } else { // interior polygon
                              // A polygon with no holes gets a complete member with just an outer
                              // boundary.
                              sb.Append("<gml:polygonMember>");
                              sb.Append("<gml:Polygon>"+
                                      "<gml:outerBoundaryIs>"+
                                        "<gml:LinearRing>"+
                                            _get_gml_tag("<gml:coordinates>", _shp));

                              n = (uint)_shp.GetPartSize((int)k);
                              for ( uint o = 0 ; o <= ( n - 1 ) ; o ++ ) {
                                  _get_gml_point( (int)k , (int)o , _shp , sb );

                                  if ( o != ( n - 1 )) {
                                      sb.Append(' ');
                                  }
                              }
                              
                              sb.Append("</gml:coordinates>"+
                                            "</gml:LinearRing>" +
                                        "</gml:outerBoundaryIs>");
                              sb.Append("</gml:Polygon>"+
                                "</gml:polygonMember>");
                            } // if m

                            // Move k to the exterior ring of the next polygon.
                            k = k + m + 1 ; // prepare next m
                        } // for

                        sb.Append("</gml:MultiPolygon>");
                    } // if p == 1
                } // p == 1
            }
            finally {
                res = sb.ToString();

                object sb_obj = sb;
                FreeObject(ref sb_obj);
                _shp.Unlock();
            }

            return res;
        }

        /// <summary>
        /// Writes a polygon as EWKB into a new array assigned to _ewkb; a null shape leaves it
        /// unchanged. One polygon goes through _export_ewkb_single_polygon. Otherwise an overload
        /// of _polygon_determine_max_ext_num supplies the polygon count, the total byte size and a
        /// starting type value in flag. After that come the MultiPolygon header and, for each
        /// member, its byte-order byte, type, ring count, each ring's point count and its points.
        /// The shape is locked for the whole write and unlocked in finally.
        /// </summary>
        public static void GisExportPolygonToEWKB( DRAROVEL_Shape _shp, int _srid, bool _multi, ref object _ewkb)
        {

            uint prts_len = 0;
            uint size = 0;
            byte[] buf = null ;
            UInt32 flag = 0;

            uint p ;
            uint i ;
            uint j ;
            uint k ;
            uint m = 0 ;
            uint n = 0 ;

            byte[] fbuf;

            int  offs = 0;

            // fbuf is a one-byte scratch array used for the byte-order marker in every header.
            fbuf = new byte[1] ;
            if (_shp == null) {
                return;
            }
            _shp.Lock( DRAROVEL_Lock.gisLockProjection );
            try {
                int _srid_local ;
                // _srid_local ends up equal to _srid either way, since the first branch runs only
                // when EPSG matches _srid.
                if ((_shp.Layer != null) &&
                    (_shp.Layer.CS != null ) && ( _shp.Layer.CS.EPSG > 0 ) &&
                    (_shp.Layer.CS.EPSG == _srid ))
                {
                    _srid_local = _shp.Layer.CS.EPSG ;
                } else{
                    _srid_local = _srid ;
                }

                // determine exeterior and interior rings
                p = (uint)_shp.GetNumParts();

                // _multi only bypasses this one-part shortcut. If the count below still finds one
                // polygon, the single-polygon export is used anyway.
                if ( ( p == 1 ) && (!_multi)) { // single polygon
                    
                    _export_ewkb_single_polygon( _shp, ref p, _srid_local, ref size, ref _ewkb,
                                                ref buf, ref offs, fbuf, ref flag, ref m );
                } else { // multipart polygon

                    // check if its actually single polygon compressed to multipart
                    _polygon_determine_max_ext_num(ref prts_len , ref size, _srid_local, p , _shp, ref m , ref flag );
                    if ( ( prts_len == 1 ) ) { // single part
                        _export_ewkb_single_polygon( _shp, ref p, _srid_local, ref size, ref _ewkb,
                                                    ref buf, ref offs, fbuf, ref flag, ref m );
                    } else {
                        // multipart single

                        // calculate size
                        _ewkb = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0, ( int )size - 1 }, 5 );
                        buf = _ewkb as byte[];
                        offs = 0;

                        // A byte-order byte of 1 means little-endian (NDR) in WKB, while
                        // BitConverter writes integers and doubles in the machine's byte order.
                        fbuf[0] = 1 ;
                        // The collection type is three more than the value the helper left in
                        // flag. Each member's type later drops the three again, matching WKB's 6
                        // for MultiPolygon and 3 for Polygon.
                        flag += 3;
                        write_wkb( ref buf, ref offs, fbuf, 1 );
                        if ( _srid_local > 0 ) {
                            // 0x20000000 is the EWKB flag that says an SRID word follows the type;
                            // the polygon count comes after it. Masking with 0x1fffffff afterwards
                            // clears that flag, so the member headers carry no SRID and the SRID
                            // appears once.
                            flag = flag | 0x20000000;
                            write_wkb( ref buf, ref offs, BitConverter.GetBytes(flag), 4 );
                            write_wkb( ref buf, ref offs, BitConverter.GetBytes(_srid_local), 4 );
                            write_wkb( ref buf, ref offs, BitConverter.GetBytes(prts_len), 4 );
                            flag &= 0x1fffffff;
                        } else {
                            write_wkb( ref buf, ref offs, BitConverter.GetBytes(flag), 4 );
                            write_wkb( ref buf, ref offs, BitConverter.GetBytes(prts_len), 4 );
                        }

                        // For an empty shape, the output is just the header with its polygon
                        // count.
                        if ( _shp.IsEmpty ) {
                            return;
                        }

                        // Only when an SRID is present does the member type get the ISO offset:
                        // 1000 for Z, 2000 for M, 3000 for ZM. For example, a type of 6 with Z
                        // becomes 1006, and after subtracting 3 each member is written as 1003.
                        if ( _srid_local > 0 ) {
                            switch ( _shp.Dimension ){
                                case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                    flag += 1000;
                                    break;
                                case DRAROVEL_DimensionType.gisDimensionTypeM:
                                    flag += 2000;
                                    break;
                                case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                    flag += 3000;
                                    break;
                            }
                        }

                        k = 0 ;
                        flag = flag - 3 ;

                        for ( uint ii = 1 ; ii <= prts_len ; ii ++ ) {
                            // determine exterior and polygons
                            _polygon_get_ext( k, ref n, p, _shp );
                            // The ring count written is n + 1, the exterior plus the parts that
                            // follow it. n is then set back to the count of following parts for
                            // the loop bounds.
                            n = n + 1;

                            write_wkb( ref buf, ref offs, fbuf, 1 );
                            write_wkb( ref buf, ref offs, BitConverter.GetBytes(flag), 4 );
                            write_wkb( ref buf, ref offs, BitConverter.GetBytes(n), 4 );
                            n = n - 1;

                            if ( n > 0 ) { // multipart exterior polygon
                                for ( i = k ; i <= ( k + n ) ; i ++ ) {
                                    if ( i == k ) { // exterior polygon

                                        m = (uint)_shp.GetPartSize((int)i);

                                        write_wkb( ref buf, ref offs, BitConverter.GetBytes(m), 4 );
                                        // An exterior ring is written forward when isClockwisePart
                                        // is false and reversed otherwise, so by that test it
                                        // always comes out counter-clockwise.
                                        if ( !isClockwisePart(_shp, (int)i)) {
                                            for ( j = 0; j <= ( m - 1 ) ; j ++ ) {
                                                _get_ewkb_point( (int)i , (int)j,  flag, _shp, ref buf, ref offs );
                                            }
                                        } else {
                                            // j counts down from m - 1, and the loop ends when the
                                            // decrement below zero wraps the unsigned index to
                                            // uint.MaxValue.
                                            for ( j = ( m - 1 ) ; j != uint.MaxValue ; j -- ) {
                                                _get_ewkb_point( (int)i , (int)j,  flag, _shp, ref buf, ref offs );
                                            }
                                        }

                                    } else { // interior polygons
                                        if ( _is_interior_ring((int)k, (int)i, _shp)) {

                                        m = (uint)_shp.GetPartSize((int)i);
                                        write_wkb( ref buf, ref offs, BitConverter.GetBytes(m), 4 );

                                        // Holes use the opposite rule from exteriors: forward when
                                        // clockwise, reversed otherwise, so they come out
                                        // clockwise.
                                        if ( isClockwisePart(_shp,  (int)i)) {
                                            for ( j = 0 ; j <= ( m - 1 ) ; j ++ ) {
                                                _get_ewkb_point( (int)i, (int)j,  flag, _shp, ref buf, ref offs );
                                            }
                                        } else {
                                            for ( j = ( m - 1 ) ; j != uint.MaxValue ; j -- ) {
                                                _get_ewkb_point( (int)i , (int)j,  flag, _shp, ref buf, ref offs );
                                            }
                                        }
                                        }
                                    }
                                } // for i
                            } else { // single exterior polygon
                                // A polygon with no holes writes its exterior ring under the same
                                // counter-clockwise rule.
                                m = (uint)_shp.GetPartSize( (int)k );
                                write_wkb( ref buf, ref offs, BitConverter.GetBytes(m), 4 );

                                if ( !isClockwisePart( _shp, (int)k) ) {
                                    for ( j = 0 ; j <= ( m - 1 ) ; j ++ ) {
                                        _get_ewkb_point( (int)k, (int)j,  flag, _shp, ref buf, ref offs );
                                    }
                                } else {
                                    for ( j = (m - 1) ; j != uint.MaxValue ; j -- ) {
                                        _get_ewkb_point( (int)k, (int)j,  flag, _shp, ref buf, ref offs );
                                    }
                                }
                            }

                            // Move k past this polygon's exterior and its following parts to the
                            // next exterior.
                            k = k + n + 1 ; // prepare next poly
                        } // for                    
                    } // if _multi
                } //if p==1 and !multi
            }
            finally {
                // Unlock runs on every path out of the try, including the early return for an
                // empty shape.
                _shp.Unlock();
            }
        }

        /// <summary>
        /// Keeps the single-polygon shortcut for one-part shapes.
        /// </summary>
        public static void GisExportPolygonToEWKB( DRAROVEL_Shape _shp, int _srid , ref object _ewkb)
        {
            GisExportPolygonToEWKB( _shp, _srid , false , ref _ewkb );
        }

        public static void GisExportPolygonToEWKB( DRAROVEL_Shape _shp,  ref object _ewkb)
        {
            GisExportPolygonToEWKB( _shp, 0 , false , ref _ewkb );
        }

        /// <summary>
        /// Uses SRID 0, so no SRID flag or SRID word is written, and the multi form is not forced.
        /// </summary>
        public static void GisExportPolygonToWKB( DRAROVEL_Shape _shp, ref object _wkb)
        {
            GisExportPolygonToEWKB( _shp, 0 , false , ref _wkb );
        }

        // -------------------------------------------------------

        public static void GisExportPolygonToVAR( DRAROVEL_Shape _shp, ref object _var )
        {
            byte[] buf;
            int offs ;
            double d;

            if ( _shp.IsEmpty ) {
                return;
            }


            int size = _shp.GeometrySize ;

            // Z and ZM shapes reserve room for both a Z block and an M block, M shapes only for
            // the M block, and each block adds 16 bytes for its min and max.
            if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                 ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ ) ) {
                size = size + 16 + _shp.PointsZSize + 16 + _shp.PointsMSize ;
            } else {
                if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
                    size = size + 16 + _shp.PointsMSize ;
            }

            // The upper bound passed is size, so the array has size + 1 elements.
            _var = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0, ( int )( size  )  }, 5 );
            buf = _var as byte[];
            offs = 0;
            try{
                write_wkb( ref buf, ref offs, _shp.Parts , (uint)_shp.PartsSize );
                write_wkb( ref buf, ref offs, _shp.Points, (uint)_shp.PointsSize );

                if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                     (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ) ) {
                    d = _shp.PointsZMin;
                    write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8 );
                    d = _shp.PointsZMax;
                    write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8 );
                    write_wkb( ref buf, ref offs, _shp.PointsZ, (uint)_shp.PointsZSize );
                }

                if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                     (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM ) ) {
                    d = _shp.PointsMMin;
                    write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8 );
                    d = _shp.PointsMMax;
                    write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8 );
                    write_wkb( ref buf, ref offs, _shp.PointsM, (uint)_shp.PointsMSize );
                } else {
                    // Z-only shapes still get an M block: a zero minimum and maximum, then
                    // write_fakebuf given PointsZSize as its length.
                    if ( ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||(
                            _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ )) {
                        d = 0 ;
                        write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8 );
                        d = 0 ;
                        write_wkb( ref buf, ref offs, BitConverter.GetBytes(d), 8 );
                        write_fakebuf( ref buf, ref offs, (uint)_shp.PointsZSize );
                    }
                }
            }
            finally{
            }
        }
	}
}
