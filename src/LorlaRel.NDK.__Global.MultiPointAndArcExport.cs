/*
 * Serializes shapes into binary and text geometry encodings. Multipoints go to WKB (delegated), to
 * a binary record with a fixed header, to a dump of raw buffers, or to a bracketed coordinate
 * list. Arcs go to EWKT/WKT text, GML-style text, or EWKB/WKB bytes. Text exporters fill templates
 * fetched through _rtl_XTW with LorlaRel.RTL.__Global.Format and print coordinates through
 * DotFloatToStr. Binary exporters size an array up front with VarArrayCreate and fill it through
 * write_* helpers that share a position passed by ref. The GDO, EWKT, GML and EWKB exporters hold
 * the shape's projection lock while reading points and release it in finally; the trailing
 * overloads supply default SRID, version and multi arguments.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text ;
using System.Runtime ;
using System.Windows ;
using System.Windows.Controls.Primitives ;
using System.Security.Cryptography ;
using System.Data;
using System.Data.Common;

namespace LorlaRel.NDK {
						                                                                                  public static partial class __Global
	   {
		#region ---------- Global ----------


		 	/// <summary>
		 	/// Produces plain WKB by calling the EWKB multipoint exporter with an SRID of 0.
		 	/// </summary>
		 	public static void GisExportMultiPointToWKB( DRAROVEL_Shape _shp , ref object _wkb )
			 {
                GisExportMultiPointToEWKB( _shp ,  0 , ref _wkb );

			}

		 	/// <summary>
		 	/// Builds a binary record for the points of part 0 only. The record is a 20-byte header
		 	/// of four fixed dwords plus the point count, then one 44-byte block per point made of
		 	/// five dwords and three doubles. A null or empty shape returns before _gdo is
		 	/// assigned, so the caller's value stays as it was.
		 	/// </summary>
		 	public static void GisExportMultiPointToGDO( DRAROVEL_Shape _shp , ref object _gdo )
			 {
                DRAROVEL_Point          ptg ;
                DRAROVEL_Point3D        pt3d ;
               
                if ( _shp == null )
				   return ;
                if( _shp.IsEmpty )
				   return ;

                // The projection lock covers every point read; Unlock in finally releases it even
                // if a read or a write throws.
                _shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
                try                                    
                 {
                  uint                  numpoints , sz ;
                  byte[]      arrGDO;
                  int                   pos  ;
                  uint                  i    ;
                   
                 numpoints = ( uint )_shp.GetPartSize(0 ) ;
				 // The header is 5 dwords, or 20 bytes. Each point takes 5 dwords (20 bytes) plus
				 // 3 doubles (24 bytes), which is 44. For 3 points: 20 + 132 = 152 bytes, so the
				 // array bounds are 0..151.
				 sz =  20 + numpoints * 44 ;
				 // VarArrayCreate takes inclusive bounds, hence sz - 1. The same array, seen as
				 // byte[], is then filled in place while pos advances through each ref call.
				 _gdo = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0 , ( int )( sz - 1 ) } , 5 ) ;
				 arrGDO = _gdo as byte[] ;
				 pos = 0 ;
				 // The first four dwords are fixed constants written exactly as given; the point
				 // count follows them as the fifth.
				 write_dword( ref arrGDO , ref pos , 265486278 );
				 write_dword( ref arrGDO , ref pos , 298814652 );
				 write_dword( ref arrGDO , ref pos , 581291 );
				 write_dword( ref arrGDO , ref pos , 1773601078 );
				 write_dword( ref arrGDO , ref pos , numpoints );
                
				 for ( i = 0; i < numpoints ; i++)
                  {
				  // Each point block opens with 40 and four constants. The last three of those
				  // match the header's second to fourth dwords; the first differs from the
				  // header's first by a small amount.
				  write_dword( ref arrGDO , ref pos , 40 ); 
				  write_dword( ref arrGDO , ref pos , 265486272 );
				  write_dword( ref arrGDO , ref pos , 298814652 );
				  write_dword( ref arrGDO , ref pos , 581291 );
				  write_dword( ref arrGDO , ref pos , 1773601078 );
     
				  // The third double carries Z or M when the dimension lies between Z and ZM in
				  // enum order. Inside that branch an M-dimension shape writes M in the third slot
				  // and the others write Z.
				  if( ( ( ( int )_shp.Dimension ) >= ( int )( int )DRAROVEL_DimensionType.gisDimensionTypeZ ) &&
                      ( ( ( int )_shp.Dimension ) <= ( int )( int )DRAROVEL_DimensionType.gisDimensionTypeZM )
                    )
                     {
                        pt3d = _shp.GetPoint3D( 0  ,  ( int  ) (   ( int    )( i)  )  ) ;
                        if( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
                        {
					        write_double( ref arrGDO , ref pos ,  pt3d.X );
					        write_double( ref arrGDO , ref pos ,  pt3d.Y );
					        write_double( ref arrGDO , ref pos ,  pt3d.M );
                        }
                        else
                        {
					        write_double( ref arrGDO , ref pos ,  pt3d.X );
					        write_double( ref arrGDO , ref pos ,  pt3d.Y );
					        write_double( ref arrGDO , ref pos ,  pt3d.Z );
                        }

				     }
                    else
                     {
				        // Other shapes write X and Y through write_point followed by a zero
				        // double, so every point block keeps the same 44-byte size that sz
				        // assumed.
				        ptg = _shp.GetPoint( 0  ,   ( int    )( i)  ) ;					   
					    write_point( ref arrGDO , ref pos , ptg);
					    write_double( ref arrGDO , ref pos , 0 /*unused z*/);
				     }
				}
                }    
                  finally           
                    {
                        _shp.Unlock() ;
                    }
			}

		 	/// <summary>
		 	/// Copies the shape's internal buffers into a byte array in this order: parts, points,
		 	/// then a Z range and Z values for Z and ZM shapes, then an M range and M values. It
		 	/// takes no lock, and an empty shape returns with _var unassigned.
		 	/// </summary>
		 	public static void GisExportMultiPointToVAR( DRAROVEL_Shape _shp , ref object _var )
			 {
                if( _shp.IsEmpty )
				   return ;
     
				int gbuf_length;
                byte[] buffer;
                int buffer_pos;
   
                double db;

				// The length starts at GeometrySize. It grows by 16 bytes for each min/max pair of
				// doubles plus the size of the matching value buffer. For example, ZM with
				// PointsZSize 48 and PointsMSize 48 adds 16+48+16+48 = 128.
				gbuf_length = _shp.GeometrySize ;
				if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ||
                _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ )
				{
                gbuf_length = gbuf_length + 16 +  _shp.PointsZSize +16 + _shp.PointsMSize ;
				}
				else
                {
                   if (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM)
                   gbuf_length = gbuf_length + 16 +  _shp.PointsMSize ;
                }
             
                _var = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0 , gbuf_length } , 5 ) ;

                   buffer = _var as byte[] ;
                   buffer_pos = 0 ;

                    // The order of these writes defines the layout of the result: parts first,
                    // then points. Each write_wkb call copies the given byte count at buffer_pos,
                    // and buffer_pos moves on by ref.
                    write_wkb( ref buffer , ref buffer_pos , _shp.Parts , ( uint )_shp.PartsSize);
                    write_wkb( ref buffer , ref buffer_pos , _shp.Points , ( uint )_shp.PointsSize);

                    if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ||
                      _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ )
				    {
                        // The Z block is ZMin and ZMax as 8-byte doubles, followed by the raw Z
                        // values.
                        db = _shp.PointsZMin ; write_wkb( ref buffer , ref buffer_pos , BitConverter.GetBytes(db), 8 );
                        db = _shp.PointsZMax ; write_wkb( ref buffer , ref buffer_pos , BitConverter.GetBytes(db), 8 );
                      
                        write_wkb( ref buffer , ref buffer_pos , _shp.PointsZ , ( uint )_shp.PointsZSize);
                      
				    }

                    if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ||
                      _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM )
				    {
                        // The M block is written only for M and ZM shapes: MMin, MMax, then the
                        // raw M values.
                        db = _shp.PointsMMin ; write_wkb( ref buffer , ref buffer_pos , BitConverter.GetBytes(db), 8 );
                        db = _shp.PointsMMax ; write_wkb( ref buffer , ref buffer_pos , BitConverter.GetBytes(db), 8 );
				        write_wkb( ref buffer , ref buffer_pos , _shp.PointsM , ( uint )_shp.PointsMSize);
				    }
				    else
				    {
					    // A Z-only shape still gets an M block. It holds two zero doubles, then
					    // write_fakebuf sized by PointsZSize, so its layout lines up with a ZM
					    // export.
					    if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM ||
                        _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ )
				        {
                          
                           db = 0 ; write_wkb( ref buffer , ref buffer_pos , BitConverter.GetBytes(db), 8 );
                           db = 0 ; write_wkb( ref buffer , ref buffer_pos , BitConverter.GetBytes(db), 8 );
                           write_fakebuf( ref buffer , ref buffer_pos , ( uint )_shp.PointsZSize );					
                        }
				    }
			}

		 	/// <summary>
		 	/// Formats the points of part 0 into one string. Each point goes through a template
		 	/// chosen by dimension, points are joined by a separator, and the whole is wrapped in
		 	/// an outer template. A null shape yields an empty string.
		 	/// </summary>
		 	public static string GisExportMultiPointToJSON( DRAROVEL_Shape _shp )
			 {
                 DRAROVEL_Point3D    pt  ;
				  int       j ,numpoints ;
                  string    result , sres ;
                 
                  result = "" ;
                  if ( _shp == null )
				    return result ;

                   // numpoints holds the last index, not the count, so the inclusive loop visits
                   // every point. A part of 3 points gives numpoints 2 and indexes 0, 1 and 2.
                   numpoints = _shp.GetPartSize(0) -1;                   
                   sres = "" ;
                   for(  j = 0 ; j<=numpoints; j ++ )
                    {
                        // Points are always read as 3D; the 2D and 2DT templates use only X and Y.
                        pt = _shp.GetPoint3D( 0 , j ) ;
                                                     
					    switch ( _shp.Dimension )
					    {
						    case DRAROVEL_DimensionType.gisDimension2D    :
						    case DRAROVEL_DimensionType.gisDimension2DT   :
							     sres += LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650274), new object[] { DotFloatToStr(pt.X ),DotFloatToStr(pt.Y ) });
							     break;
						    case DRAROVEL_DimensionType.gisDimensionTypeZ   :
							         sres += LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650292), new object[] { DotFloatToStr(pt.X ),DotFloatToStr(pt.Y ),DotFloatToStr(pt.Z ) });
							     break;
						    case DRAROVEL_DimensionType.gisDimensionTypeM   :
							     sres += LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650316), new object[] { DotFloatToStr(pt.X ),DotFloatToStr(pt.Y ),DotFloatToStr(pt.M ) });
							     break;
						    case DRAROVEL_DimensionType.gisDimensionTypeZM  :
							     sres += LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650340), new object[] { DotFloatToStr(pt.X ),DotFloatToStr(pt.Y ),DotFloatToStr(pt.Z ),DotFloatToStr(pt.M ) });
							     break;
						}

					    // The separator goes only between points, never after the last one,
					    // because j equals numpoints on the final pass.
					    if( j < numpoints )
							 sres += __Global._rtl_XTW(650370);
						 

                    }

                   result = LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650376), new object[] { sres });
                    return result ;
			}

		 	/// <summary>
		 	/// Builds EWKT-style text for a line shape: an optional SRID prefix, a single or multi
		 	/// keyword template, a dimension suffix, then the parenthesized coordinates. _ver 0
		 	/// leaves the first template slot blank; any other value fills it with a fixed
		 	/// fragment.
		 	/// </summary>
		 	public static string GisExportArcToEWKT( DRAROVEL_Shape _shp , int _srid , int _ver )
			 {
				DRAROVEL_Point          ptg ;
                DRAROVEL_Point3D        pt3d ;
				string              result, tmp;
				int     j,super, i, numpart ;
                System.Text.StringBuilder sbuf ;

                result = "" ;
                if ( _shp == null )
                  return result  ;
                sbuf =  new System.Text.StringBuilder ();
                
                _shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
                try                                    
                   {
                // With a positive _srid, the prefix template depends on whether the layer's CS
                // EPSG code equals _srid; either way the inserted number is that same value. Zero
                // or negative gives no prefix.
                if( _srid > 0 )
				{
                   if ( ( _shp.Layer != null )&&( _shp.Layer.CS != null ) && ( _shp.Layer.CS.EPSG > 0 ) && (_shp.Layer.CS.EPSG == _srid ) )
                    result = LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650460), new object[] { _shp.Layer.CS.EPSG } );
  					else
                    result = LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650480), new object[] { _srid } ) ;

                }
				else
					result = "" ;
     
			   // numpart is the last part index. Above 0 means two or more parts, which selects
			   // the multi template and adds parentheses around each part below.
			   numpart =  _shp.GetNumParts()-1 ;
			   if( numpart > 0)
				result +=  __Global._rtl_XTW(650500);
			   else
				result +=  __Global._rtl_XTW(650542);

			   if ( _ver == 0 )
				   tmp = "";
			   else tmp = __Global._rtl_XTW(650574);

               // The prefix-plus-keyword string is itself used as a format template with two
               // arguments: the version fragment and the dimension letters. 2D and 2DT pass two
               // empty strings, so no suffix appears.
               switch ( _shp.Dimension )
                     {
						case DRAROVEL_DimensionType.gisDimension2D    :
						case DRAROVEL_DimensionType.gisDimension2DT   :
							  result = LorlaRel.RTL.__Global.Format( result , new object[] { ""   , "" } );
							  break;
						case DRAROVEL_DimensionType.gisDimensionTypeZ   :
							  result = LorlaRel.RTL.__Global.Format( result , new object[] { tmp  , 'Z' } ) ;
							  break;
						case DRAROVEL_DimensionType.gisDimensionTypeM   :
							  result = LorlaRel.RTL.__Global.Format( result , new object[] { tmp ,'M' } );
							  break;
						case DRAROVEL_DimensionType.gisDimensionTypeZM   :
							  result = LorlaRel.RTL.__Global.Format( result , new object[] { tmp  ,__Global._rtl_XTW(650580) } );break;

					 }
               

				// An empty shape gets the empty-marker template appended and returns right away;
				// the finally block still frees sbuf and unlocks.
				if(  _shp.IsEmpty )
				 {
				   result +=  __Global._rtl_XTW(650588);
					  return  result;
				 }
				sbuf .Append( result );
			   sbuf .Append (  '('  );
               // For two parts of two points each, the result is "(", "(", p00, ",", p01, ")",
               // ",", "(", p10, ",", p11, ")", ")". A single part of two points gives only "(",
               // p00, ",", p01, ")".
               for( i = 0 ; i <= numpart ; ++ i )
                  {  		        
                	  if( numpart > 0 )
                 	     sbuf .Append (  '('  );
                      // super is the last point index of part i, so the inner loop is inclusive.
                      super =  _shp.GetPartSize( i )-1;
                   
                      for(  j = 0 ; j <= super; ++ j )
                      {
                         
					     switch ( _shp.Dimension )
					     {
						    case DRAROVEL_DimensionType.gisDimension2D    :
						    case DRAROVEL_DimensionType.gisDimension2DT   :
							     ptg = _shp.GetPoint( i , j ) ;
							     sbuf .Append( LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650604), new object[] { DotFloatToStr(ptg.X), DotFloatToStr(ptg.Y) } ) );
							     break;
						    case DRAROVEL_DimensionType.gisDimensionTypeZ   :
							     pt3d = _shp.GetPoint3D( i , j ) ;
							     sbuf .Append( LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650618), new object[] { DotFloatToStr(pt3d.X ),DotFloatToStr(pt3d.Y ),DotFloatToStr(pt3d.Z ) } ) );
							     break;
						    case DRAROVEL_DimensionType.gisDimensionTypeM   :
							     pt3d =_shp.GetPoint3D( i , j ) ;
							     sbuf .Append( LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650638), new object[] { DotFloatToStr(pt3d.X), DotFloatToStr(pt3d.Y ),DotFloatToStr(pt3d.M ) } ) );
							     break;
						    case DRAROVEL_DimensionType.gisDimensionTypeZM   :
							     pt3d = _shp.GetPoint3D( i , j ) ;
							     sbuf .Append( LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(650658), new object[] { DotFloatToStr(pt3d.X ), DotFloatToStr(pt3d.Y ) , DotFloatToStr(pt3d.Z ), DotFloatToStr(pt3d.M ) } ));
							     break;

						}
                        // A comma separates points; none is added after the last point of a part,
                        // where j equals super.
                        if ( j != super ) sbuf .Append (  ( char) ( ','  )  );

                      }
                      if( numpart > 0 )
                 	   sbuf .Append (  ')'  );

                    // A comma separates parts; none is added after the last part.
                    if ( (i != numpart) )
                       sbuf .Append (  ','  );

                   }

               sbuf .Append (  ')'  );
               result = sbuf .ToString();
                   }

                  finally           
                    {
                         // The finally block runs on the normal path, on the early empty return
                         // and on an exception. Each time it frees the builder through FreeObject
                         // and releases the projection lock.
                         object obj = sbuf ;
                         FreeObject( ref obj ) ;     
                        _shp.Unlock() ;

                    }

                 return result;
			}

		 	/// <summary>
		 	/// Uses version 1, so the version fragment fills the first slot whenever the dimension
		 	/// is not 2D.
		 	/// </summary>
		 	public static string GisExportArcToEWKT( DRAROVEL_Shape _shp , int _srid )
			 {
				string Result  = GisExportArcToEWKT( _shp ,  _srid,   1);
					    return Result;
			}

		 	/// <summary>
		 	/// An SRID of 0 produces no SRID prefix.
		 	/// </summary>
		 	public static string GisExportArcToEWKT( DRAROVEL_Shape _shp )
			 {
				string Result  = GisExportArcToEWKT( _shp ,  0,   1);
					    return Result;
			}

		 	/// <summary>
		 	/// Produces the same call and result as the parameterless EWKT overload: no SRID prefix
		 	/// and version 1.
		 	/// </summary>
		 	public static string GisExportArcToWKT( DRAROVEL_Shape _shp )
			 {
				string Result  = GisExportArcToEWKT( _shp ,  0,   1);
					    return Result;
			}

		 	/// <summary>
		 	/// Builds GML-style text. The header depends on part count. Each part gets an optional
		 	/// member wrapper, a dimension-specific opening, its coordinates separated by spaces,
		 	/// and a closing fragment; a matching footer ends the text. A null or empty shape
		 	/// returns an empty string before any lock is taken.
		 	/// </summary>
		 	public static string GisExportArcToGML( DRAROVEL_Shape _shp )
			 {

                String Result  ;
                String header ;
                DRAROVEL_Point3D pt3d;
				int     j,i,super, numpart ;
                
				
                Result  = "" ;
                if( _shp == null )
				  return Result;
                if( _shp.IsEmpty )
				  return Result ;

                System.Text.StringBuilder sbuf ;
                sbuf = new System.Text.StringBuilder ();
                _shp.Lock ( DRAROVEL_Lock.gisLockProjection ) ;
                try                                    
                  {
                numpart =  _shp.GetNumParts()-1 ;
               
               // header and the footer chosen below depend on the same numpart test, so the
               // opening and closing always pair up.
               if( numpart > 0)
				header = __Global._rtl_XTW(650684) ;
			    else
				header = __Global._rtl_XTW(650730);
 
               for( i = 0 ; i <= numpart ; ++ i )
                  {

                	// With more than one part, each part is wrapped in an extra opening and
                	// closing fragment.
                	if( numpart > 0 )
						sbuf .Append (  __Global._rtl_XTW(650766) );
                    super =  _shp.GetPartSize( i )-1;
					// Z and ZM get their own opening fragments. Every other dimension, M included,
					// shares the default, whose coordinate template writes only X and Y, so M
					// values are not written.
					switch ( _shp.Dimension )
					{
						case DRAROVEL_DimensionType.gisDimensionTypeZ   :
							 sbuf .Append (  __Global._rtl_XTW(650846) );
							     break;
						case DRAROVEL_DimensionType.gisDimensionTypeZM   :
							 sbuf .Append (  __Global._rtl_XTW(650910) );
							     break;
						default :
							 sbuf .Append (  __Global._rtl_XTW(650974) );
							     break;
					}

                
                  for(  j= 0 ; j <= super; ++ j )
                    {
					  pt3d = _shp.GetPoint3D( i , j ) ;

					  switch ( _shp.Dimension )
					  {
						 case DRAROVEL_DimensionType.gisDimensionTypeZ   :
							  sbuf .Append( LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(651004), new object[] { DotFloatToStr(pt3d.X), DotFloatToStr(pt3d.Y ),DotFloatToStr(pt3d.Z ) } ) );
							     break;
						 case DRAROVEL_DimensionType.gisDimensionTypeZM   :
							  sbuf .Append( LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(651024), new object[] { DotFloatToStr(pt3d.X), DotFloatToStr(pt3d.Y ),DotFloatToStr(pt3d.Z ), DotFloatToStr(pt3d.M ) } ));
							     break;
						 default :
							  sbuf .Append( LorlaRel.RTL.__Global.Format(__Global._rtl_XTW(651050), new object[] { DotFloatToStr(pt3d.X ), DotFloatToStr(pt3d.Y ) } ) );
						      break;

					  }

                      // Coordinates within a part are separated by single spaces, with none after
                      // the last point.
                      if ( j<super ) sbuf .Append (  ( char) ( ' '  )  );
                    }

                  sbuf .Append (  __Global._rtl_XTW(651064));
                  if( numpart > 0 )
                    sbuf .Append (  __Global._rtl_XTW(651096));
                  }
            
               if( numpart > 0 )
				 Result= header + sbuf .ToString() + __Global._rtl_XTW(651180);
			   else
				 Result= header + sbuf .ToString() + __Global._rtl_XTW(651228);
			   
            }
  
                  finally
                    {
                        // Unlock and FreeObject run in finally, so an exception while reading
                        // points still releases both the lock and the builder.
                        _shp.Unlock() ;
                         object obj = sbuf ;
                         FreeObject( ref obj ) ;     
                    }
             
                return Result;
			}

		 	/// <summary>
		 	/// Writes a line shape as EWKB bytes. With exactly one part and _multi false it writes
		 	/// a single line string. Otherwise it writes a multi container that holds one full line
		 	/// string record per part. A null shape returns before _ewkb is assigned.
		 	/// </summary>
		 	public static void GisExportArcToEWKB( DRAROVEL_Shape _shp , int _srid ,  bool _multi , ref object _ewkb )
			 {
				 DRAROVEL_Point          ptg ;
                 DRAROVEL_Point3D        pt3d ;
                 byte[]              ewkb ;
				 uint                numparts, numpoints, ewkb_length , byte_be , wkbType , j ;
				 int                 i , k , l , srid ;
                 byte[]              arrBE ;

                    arrBE = new byte[1];
                     
					if( _shp == null )
                    return;

                _shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
                 try 
                    {
                        // Both branches leave srid equal to _srid. A positive value selects the
                        // header layout that carries an SRID dword.
                        if ( ( _shp.Layer != null )&&( _shp.Layer.CS != null ) && ( _shp.Layer.CS.EPSG > 0 ) && (_shp.Layer.CS.EPSG == _srid ) )
                           srid = _shp.Layer.CS.EPSG;
  					    else
                           srid = _srid ;

                     numparts = ( uint  )_shp.GetNumParts()  ;
                     // i keeps a signed copy of the part count so loops can run k up to i-1. With
                     // zero parts, i-1 is -1 and those loops run no iterations.
                     i = ( int  )  ( numparts)  ;
                     // The single line string path is taken only for one part with _multi false.
                     // One part with _multi true, zero parts, or several parts all go to the multi
                     // branch.
                     if (( numparts== 1 )&&( !_multi ))
                     {// single line string
                        numpoints = ( uint  )_shp.GetPartSize(0) ;                        
              
                        // With an SRID, the Z, M and ZM type codes carry high flag bits:
                        // 2147483650 = 0x80000002, 1073741826 = 0x40000002 and 3221225474 =
                        // 0xC0000002. Without an SRID they are 1002, 2002 and 3002. Plain 2D uses
                        // 2 in both cases.
                        switch ( _shp.Dimension )
					     {
						    case DRAROVEL_DimensionType.gisDimensionTypeZ   :
                                  if ( srid > 0 )
                                          {
                                              byte_be = 2147483650;
                                              // The header is 1 byte for order, 4 for type, 4 for
                                              // SRID and 4 for count, which is 13 bytes, or 9
                                              // without an SRID. Each point adds 8 bytes per
                                              // ordinate. Example: a Z line of 3 points with an
                                              // SRID takes 13 + 72 = 85 bytes, bounds 0..84.
                                              ewkb_length = ( uint  )  ( 13 + ( numpoints * 24 )  )  ;
                                          }
                                  else
                                   {
                                      byte_be = 1002;
                                      ewkb_length = ( uint  )  ( 9 + ( numpoints * 24 )  )  ;
                                   }
							     break;
						    case DRAROVEL_DimensionType.gisDimensionTypeM   :
                                  if ( srid > 0 )
                                          {
                                              byte_be = 1073741826;
                                              ewkb_length = ( uint  )  ( 13 + ( numpoints * 24 )  )  ;
                                          }
                                  else
                                   {
                                       byte_be = 2002;
                                      ewkb_length = ( uint  )  ( 9 + ( numpoints * 24 )  )  ;
                                   }
							     break;
						    case DRAROVEL_DimensionType.gisDimensionTypeZM   :
                                  if ( srid > 0 )
                                          {
                                              byte_be = 3221225474;
                                                               
                                              ewkb_length = ( uint  )  ( 13 + ( numpoints * 32 )  )  ;
                                          }
                                  else
                                   {
                                      byte_be = 3002;
                                      ewkb_length = ( uint  )  ( 9 + ( numpoints * 32 )  )  ;
                                    }
							     break;
						    default :
						       byte_be = 2 ;
                                  if ( srid > 0 )
						             ewkb_length = ( uint  )  ( 13 + ( numpoints * 16 )  )  ;
                                  else
						             ewkb_length = ( uint  )  ( 9 + ( numpoints * 16 )  )  ;
						       break;
						}

			       _ewkb =  LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0 , ( int )( ewkb_length - 1 ) } , 5 ) ;

				ewkb = _ewkb as byte[] ;
				l = 0 ;
				// The leading byte 1 selects little-endian (NDR) order for the values that follow
				// in WKB.
				arrBE[0] = ( byte)( 1  );
                write_wkb( ref ewkb , ref l , arrBE ,1)  ;
                             
				if( srid > 0 )
                {
                   // ORing 536870912 (0x20000000) sets the SRID-present bit, which is why the SRID
                   // dword comes right after the type.
                   byte_be = byte_be | 536870912 ;
				   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(byte_be), 4)  ;
				   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(srid),4)  	;
				   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(numpoints),4)  ;
                }
				else
                {
                   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(byte_be),4)  ;
				   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(numpoints),4);
                }
              

				// An empty shape stops once the header is written; the rest of the array keeps its
				// allocated contents.
				if( _shp.IsEmpty )
				   return  ;

                // Each ordinate is an 8-byte double, written in the order X, Y, then Z and/or M,
                // which matches the per-point size used in ewkb_length.
                for( j = 0 ; j < numpoints ; j++)
                  {
					switch ( _shp.Dimension )
					{
						case DRAROVEL_DimensionType.gisDimensionTypeZ   :
								pt3d = _shp.GetPoint3D( 0 ,( int )(j ) ) ;
								write_wkb( ref ewkb , ref l  ,BitConverter.GetBytes(pt3d.X),8);
								write_wkb( ref ewkb , ref l  , BitConverter.GetBytes( pt3d.Y ),8);
								write_wkb( ref ewkb , ref l  , BitConverter.GetBytes(  pt3d.Z ),8);
							    break;
						case DRAROVEL_DimensionType.gisDimensionTypeM   :
								pt3d = _shp.GetPoint3D( 0 ,( int )(j ) ) ;
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes( pt3d.X ) ,8);
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes( pt3d.Y ) ,8 );
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes( pt3d.M ),8);
                             break;
						case DRAROVEL_DimensionType.gisDimensionTypeZM   :
								pt3d = _shp.GetPoint3D( 0 ,( int )(j ) ) ;
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes(   pt3d.X ) ,8);
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes(  pt3d.Y  ) ,8);
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes( pt3d.Z ),8);
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes(   pt3d.M  ) ,8);break;
						default :
								ptg = _shp.GetPoint( 0 ,( int )(j ) ) ;
								write_wkb( ref ewkb , ref l  ,BitConverter.GetBytes(ptg.X),8);
								write_wkb( ref ewkb , ref l  , BitConverter.GetBytes( ptg.Y) ,8);
								break;

					}
                  }
              }
             else
             {
                // The container header takes 13 bytes with an SRID and 9 without. The loops below
                // add, for each part, a 9-byte sub-header plus that part's ordinates.
                if( srid > 0 )
                   ewkb_length = 13;
                else
                   ewkb_length = 9;
                // Example: a 2D multi with parts of 3 and 2 points and no SRID takes 9 + (9+48) +
                // (9+32) = 107 bytes, so the bounds are 0..106.
                switch ( _shp.Dimension )
                 {
                   case DRAROVEL_DimensionType.gisDimensionTypeZ   :
                          if ( srid > 0 )
                                   wkbType = 2147483653;
                          else
                                  wkbType = 1005;
                         for( k=0 ; k <= ( unchecked(i-1) ); k ++ )
                           {
                              numpoints = ( uint  )_shp.GetPartSize(k) ;
                              ewkb_length =   ewkb_length + 9 + (( numpoints * 24 ))  ;
                           }
                     break;
                   case DRAROVEL_DimensionType.gisDimensionTypeM   :
                        if ( srid > 0 )
                                 wkbType = 1073741829;
                        else
                                wkbType = 2005;
                        for( k=0 ; k <= ( unchecked(i-1) ); k ++ )
                          {
                              numpoints = ( uint  )_shp.GetPartSize(k) ;
                              ewkb_length =   ewkb_length + 9 + (( numpoints * 24 ))  ;
                          }
                     break;
                    case DRAROVEL_DimensionType.gisDimensionTypeZM   :
                          if ( srid > 0 )
                                 wkbType = 3221225477;
                         else
                                 wkbType = 3005;
                         for( k=0 ; k <= ( unchecked(i-1) ); k ++ )
                           {
                             numpoints = ( uint  )_shp.GetPartSize(k) ;
                             ewkb_length =   ewkb_length + 9 +  (( numpoints * 32 )  )  ;
                           }
                     break;
                   default :
						wkbType = 5 ;
					    for( k=0 ; k <= ( unchecked(i-1) ) ; k ++ )
                        {
                          numpoints = ( uint  )_shp.GetPartSize(k) ;
                          ewkb_length =   ewkb_length + 9 +  (( numpoints * 16 )  )  ;
                        }
                  break; 
                 }

                 _ewkb =  LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0 , ( int )( ewkb_length - 1 ) } , 5 ) ;

			    ewkb = _ewkb as byte[] ;
				l = 0 ;
				arrBE[0] = ( byte)( 1  );
                write_wkb( ref ewkb , ref l , arrBE ,1)  ;
                             
				if( srid > 0 )
                {
                   // Only the container gets the SRID flag and SRID dword. The part records below
                   // carry no SRID, so their 9-byte sub-headers match the sizes counted above.
                   wkbType = wkbType | 536870912 ;
				   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(wkbType), 4)  ;
				   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(srid),4)  	;
				   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(numparts),4)  ;
                }
				else
                {
                   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(wkbType),4)  ;
				   write_wkb( ref ewkb , ref l , BitConverter.GetBytes(numparts),4);
                }
              

				if( _shp.IsEmpty )
				   return  ;

                // Each part becomes a complete line string record: order byte, type, point count,
                // then ordinates, with l advancing continuously across parts.
                for( k=0 ; k <= ( unchecked(i-1) )  ; k++)
                    {
                       numpoints = ( uint  )_shp.GetPartSize(k) ;
                       arrBE[0] = ( byte)( 1  );
                       // A part's type reuses the single line string codes: flagged forms when
                       // srid is positive, 1002, 2002 or 3002 otherwise, and 2 for 2D.
                       if( srid > 0 )
                       {
					       switch ( _shp.Dimension )
					       {
						      case DRAROVEL_DimensionType.gisDimensionTypeZ   :
							     wkbType = 2147483650;break;
						      case DRAROVEL_DimensionType.gisDimensionTypeM   :
							     wkbType = 1073741826;break;
						      case DRAROVEL_DimensionType.gisDimensionTypeZM   :
							     wkbType = 3221225474;break;
						      default :
						          wkbType = 2;  break; 
					       }  
                       }
                       else
                        {
					       switch ( _shp.Dimension )
					       {
						      case DRAROVEL_DimensionType.gisDimensionTypeZ   :
							     wkbType = 1002;break;
						      case DRAROVEL_DimensionType.gisDimensionTypeM   :
							     wkbType = 2002;break;
						      case DRAROVEL_DimensionType.gisDimensionTypeZM   :
							     wkbType = 3002;break;
						      default :
						          wkbType = 2;  break; 
					       }  
                       }                           

				       write_wkb( ref ewkb , ref l , arrBE ,1)  ;
				       write_wkb( ref ewkb , ref l , BitConverter.GetBytes(wkbType),4)  ;
				       write_wkb( ref ewkb , ref l , BitConverter.GetBytes(numpoints),4)  ;

                    for(  j = 0 ; j < numpoints  ; j++)
                  {
					switch ( _shp.Dimension )
					{
						case DRAROVEL_DimensionType.gisDimensionTypeZ   :
								pt3d = _shp.GetPoint3D( k ,( int )(j) ) ;
								write_wkb( ref ewkb , ref l  ,BitConverter.GetBytes(pt3d.X),8  );
								write_wkb( ref ewkb , ref l  , BitConverter.GetBytes(pt3d.Y ),8);
								write_wkb( ref ewkb , ref l  , BitConverter.GetBytes(pt3d.Z),8  );
							   break;
						case DRAROVEL_DimensionType.gisDimensionTypeM   :
								pt3d = _shp.GetPoint3D( k ,( int )(j) ) ;
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes(pt3d.X),8);
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes( pt3d.Y),8  );
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes( pt3d.M ),8);
                             break;
						case DRAROVEL_DimensionType.gisDimensionTypeZM   :
								pt3d = _shp.GetPoint3D( k ,( int )(j) ) ;
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes(pt3d.X ),8);
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes( pt3d.Y ),8);
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes( pt3d.Z),8  );
								write_wkb( ref ewkb , ref l , BitConverter.GetBytes(   pt3d.M) ,8);break;
						default :
								ptg = _shp.GetPoint( k ,( int )(j) ) ;
								write_wkb( ref ewkb , ref l  ,BitConverter.GetBytes( ptg.X),8);
								write_wkb( ref ewkb , ref l  , BitConverter.GetBytes( ptg.Y),8  );
								break;

					}
                    }
                     }

             }

            }
                  finally
                    {
                        _shp.Unlock() ;
                    }
			}
						  
		 	public static void GisExportArcToEWKB( DRAROVEL_Shape _shp , int _srid , ref object _ewkb )
			 {
                // Forces _multi false, so a one-part shape is written as a single line string.
                GisExportArcToEWKB( _shp ,  _srid,   false,  ref _ewkb);
			}

		 	public static void GisExportArcToEWKB( DRAROVEL_Shape _shp  ,ref object _ewkb )
			 {
                 // Uses an SRID of 0, so no SRID flag or SRID dword is written.
                 GisExportArcToEWKB( _shp , 0 , false, ref _ewkb) ;
			}

		 	public static void GisExportArcToWKB( DRAROVEL_Shape _shp , ref object _wkb )
			 {
				// Produces plain WKB through the same call as the EWKB overload without an SRID.
				GisExportArcToEWKB( _shp ,   0 , false, ref _wkb ) ;
			}
		
		#endregion ----------- Global

	}
} 
