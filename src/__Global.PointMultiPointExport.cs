/*
 * Serializes a point or multipoint shape into text and binary exchange formats: EWKT and WKT, GML,
 * EWKB and WKB, a fixed 40-byte GDO record, a raw VAR buffer and JSON point text. Most exporters
 * lock the shape with gisLockProjection and release the lock in a finally block, so it is freed on
 * return and on exceptions; the VAR and JSON exporters read without a lock. Every exporter reads
 * coordinates from part 0 through GetPoint or GetPoint3D, and the shape's Dimension decides which
 * ordinates are emitted and which type codes are used. Text output joins DotFloatToStr values with
 * RTL.__Global.Format, while binary output allocates an array with RTL.__Global.VarArrayCreate and
 * fills it through write_wkb, write_dword, write_double and write_point, which share a running
 * index passed by reference. The shorter overloads supply SRID 0 and version 1 and forward to the
 * full forms.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using LorlaRel.RTL;


namespace LorlaRel.NDK
{
    public static partial class __Global
    {


            /// <summary>
            /// Export shape's silhouette into EWKT syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <param name="_srid"></param>
            /// <param name="_ver"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportPointToEWKT( DRAROVEL_Shape  _shp , int  _srid , int  _ver )
            {
                
                      // sBuf is built in three stages: the optional SRID prefix, then a format
                      // template whose two placeholders are filled in, then the coordinate list.
                      String sBuf ;
                
                      // part holds the text placed between the geometry keyword and the dimension
                      // letter; it is chosen from _ver below.
                      String  part   ;
                      DRAROVEL_Point pt ;
                      DRAROVEL_Point3D pt3d ;
                      sBuf = "";
                      // The projection lock is taken before any coordinate is read, and the
                      // matching Unlock in finally runs on the return and on any exception. There
                      // is no null check on _shp before this call, unlike the GML and JSON
                      // exporters.
                      _shp.Lock( DRAROVEL_Lock.gisLockProjection );
                      try
                      {
                          // A positive _srid produces an EWKT prefix such as SRID=4326; while zero
                          // or a negative value adds no prefix, which is how the WKT overload gets
                          // plain output.
                          if ( _srid > 0)
                          {
                              // Both branches emit the same number, because this branch requires
                              // the layer's EPSG code to equal _srid; the layer checks only decide
                              // where the value is read from.
                              if ( (_shp.Layer != null ) && (_shp.Layer.CS != null ) && (_shp.Layer.CS.EPSG > 0) && (_shp.Layer.CS.EPSG == _srid ) )
                              {
                                  sBuf = RTL.__Global.Format( "SRID={0};", new object [] {_shp.Layer.CS.EPSG});
                              }
                              else
                              {
                                  sBuf = RTL.__Global.Format( "SRID={0};", new object [] {_srid});
                              }
                          }
                          else
                          {
                              sBuf = "";
                          }
                          // The prefix is already in sBuf, so it becomes part of the format string
                          // for the next Format call; this works because the prefix holds only a
                          // number and no braces that Format would read as placeholders.
                          sBuf += "POINT{0}{1}";

                          // With _ver 0 the dimension letter follows the keyword directly, as in
                          // POINTZ; any other _ver inserts the text 2D before the letter, and the
                          // shorter overloads always pass 1.
                          if (_ver == 0)
                              part = "";
                          else
                              part = "2D";
                          // This first switch only fills the two template placeholders; XY and
                          // unknown shapes get no suffix and yield POINT, while Z, M and ZM append
                          // their letters after part.
                          switch(_shp.Dimension){
                            case DRAROVEL_DimensionType.gisDimensionTypeUnknown :
                            case DRAROVEL_DimensionType.gisDimensionTypeXY :
                              sBuf = RTL.__Global.Format( sBuf , new object [] {"",""} ) ;
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ :
                              sBuf = RTL.__Global.Format( sBuf , new object [] {part, 'Z'} ) ;
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM :
                              sBuf = RTL.__Global.Format( sBuf , new object [] {part, 'M'} ) ;
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM :
                              sBuf = RTL.__Global.Format( sBuf , new object [] {part, "ZM"} ) ;
                              break;
                            default :
                              break;
                          }


                          // The second switch appends the coordinate list for the same dimension,
                          // in the order X Y followed by Z and/or M.
                          switch(_shp.Dimension){
                            case DRAROVEL_DimensionType.gisDimensionTypeUnknown :
                            case DRAROVEL_DimensionType.gisDimensionTypeXY :
                              // An empty shape still yields a point with zero coordinates, (0 0),
                              // rather than an EMPTY keyword.
                              if (_shp.IsEmpty)
                                  sBuf += "(0 0)";
                              else
                              {
                                  // Only the first point of part 0 is read; any further vertices
                                  // in the shape are ignored.
                                  pt = _shp.GetPoint(0, 0);
                                  // With _srid 0, the point (10, 20) gives POINT(10 20) when
                                  // DotFloatToStr renders the values as 10 and 20.
                                  sBuf += RTL.__Global.Format(
                                      "({0} {1})",
                                      new Object[] { DotFloatToStr(pt.X), 
                                          DotFloatToStr(pt.Y)                               
                                      }
                                      );
                              }
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ :
                              // For Z, an empty shape gets three zeros.
                              if (_shp.IsEmpty)
                                  sBuf += "(0 0 0)";
                              else
                              {
                                  // GetPoint3D returns X, Y, Z and M in one read; only X, Y and Z
                                  // are written for this dimension.
                                  pt3d = _shp.GetPoint3D(0, 0);
                                  sBuf += RTL.__Global.Format(
                                      "({0} {1} {2})",
                                      new Object[] { DotFloatToStr(pt3d.X), 
                                          DotFloatToStr(pt3d.Y),
                                          DotFloatToStr(pt3d.Z)                                
                                      }
                                      );
                              }
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM :
                              // M output also has three values, with the measure in the third
                              // slot; only the M suffix from the first switch marks that third
                              // number as a measure.
                              if (_shp.IsEmpty)
                                  sBuf += "(0 0 0)";
                              else
                              {
                                  pt3d = _shp.GetPoint3D(0, 0);
                                  sBuf += RTL.__Global.Format(
                                      "({0} {1} {2})",
                                      new Object[] { DotFloatToStr(pt3d.X), 
                                          DotFloatToStr(pt3d.Y),
                                          DotFloatToStr(pt3d.M)                                
                                      }
                                      );
                              }
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM :
                              // ZM writes all four ordinates in X Y Z M order, and an empty shape
                              // gets four zeros.
                              if (_shp.IsEmpty)
                                  sBuf += "(0 0 0 0)";
                              else
                              {
                                  pt3d = _shp.GetPoint3D(0, 0);
                                  sBuf += RTL.__Global.Format(
                                      "({0} {1} {2} {3})",
                                      new Object[] { DotFloatToStr(pt3d.X),
                                          DotFloatToStr(pt3d.Y) ,
                                          DotFloatToStr(pt3d.Z) ,
                                          DotFloatToStr(pt3d.M)
                                      }
                                      );
                              }
                              break;
                              default : break;
                          }

                          // Returning inside try still runs the finally block, so the lock is
                          // released before the caller receives the string.
                          return sBuf;
                      }
                      finally
                      {
                          _shp.Unlock();
                      }
            }
            /// <summary>
            /// Export shape's silhouette into EWKT syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <param name="_srid"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportPointToEWKT( DRAROVEL_Shape  _shp , int  _srid )
            {
                // Forwards with _ver 1, so dimensioned output carries the 2D text before the
                // letter.
                string result = GisExportPointToEWKT(_shp, _srid, 1);return result;

            }
            /// <summary>
            /// Export shape's silhouette into EWKT syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportPointToEWKT( DRAROVEL_Shape  _shp )
            {
                // Passes _srid 0, so no SRID= prefix is written, and _ver 1.
                string result = GisExportPointToEWKT(_shp, 0, 1);return result;

            }
            /// <summary>
            /// Export shape's silhouette into WKT Point syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportPointToWKT( DRAROVEL_Shape  _shp )
            {
                // WKT comes from the EWKT routine with _srid 0, which drops the SRID prefix, the
                // only EWKT-specific part.
                string result = GisExportPointToEWKT(_shp, 0, 1);return result;

            }

            /// <summary>
            /// Export shape's silhouette into GML Point syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportPointToGML( DRAROVEL_Shape  _shp )
            {
                      // pt carries all ordinates; the switch below picks which of them are
                      // printed.
                      DRAROVEL_Point3D pt ;
                      String sPos ;
                      String  sBuf = "" ;

                      // A null or empty shape yields an empty string and returns before Lock, so
                      // no lock is taken or released on those paths.
                      if (_shp==null)
                        return sBuf;

                      if (_shp.IsEmpty) return sBuf;

                      _shp.Lock( DRAROVEL_Lock.gisLockProjection );
                      try
                      {
                          // The 3D accessor is used for every dimension, including XY, and the
                          // switch picks the ordinates it needs from that single read.
                          pt = _shp.GetPoint3D(0, 0);
                          // Only Z and ZM add extra values; XY, unknown and M shapes all fall to
                          // the default and print X and Y only, so a measure never reaches the GML
                          // text.
                          switch (_shp.Dimension)
                          {
                              case DRAROVEL_DimensionType.gisDimensionTypeZ :
                                sPos = RTL.__Global.Format("{0} {1} {2}",
                                  new object[] {
                                      DotFloatToStr(pt.X),
                                      DotFloatToStr(pt.Y),
                                      DotFloatToStr(pt.Z)
                                  });
                                break;
                              case DRAROVEL_DimensionType.gisDimensionTypeZM :
                                sPos = RTL.__Global.Format("{0} {1} {2} {3}",
                                  new object[] {
                                      DotFloatToStr(pt.X),
                                      DotFloatToStr(pt.Y),
                                      DotFloatToStr(pt.Z),  
                                      DotFloatToStr(pt.M)
                                  });
                                break;
                              default:
                                sPos = RTL.__Global.Format("{0} {1}",
                                  new object[] {
                                      DotFloatToStr(pt.X),
                                      DotFloatToStr(pt.Y)
                                  });
                                break;
                          }
                          // Only a gml:pos element is produced, with no enclosing gml:Point; a Z
                          // point (1, 2, 3) gives <gml:pos>1 2 3</gml:pos> when the numbers render
                          // as plain integers.
                          sBuf = RTL.__Global.Format("<gml:pos>{0}</gml:pos>",new object[]{sPos});

                          return sBuf;
                      }
                      finally
                      {
                          _shp.Unlock();
                      }
            }



            /// <summary>
            /// Export shape into EWKB.
            /// </summary>
            /// <param name="_shp">
            /// shape from which data will be exported to EWKB array
            /// </param>
            /// <param name="_srid"></param>
            /// <param name="_ewkb">
            /// exported EWKB array
            /// </param>
            public static void GisExportPointToEWKB( DRAROVEL_Shape  _shp , int  _srid , ref Object _ewkb )
            {

                      // mynumBytes is the total length of the output array and is computed for
                      // each dimension before allocation.
                      UInt32 mynumBytes ;
                      // myBytes is a one-byte buffer for the byte-order marker that opens the
                      // record.
                      Byte[] myBytes = new Byte[1] ;

                      _shp.Lock( DRAROVEL_Lock.gisLockProjection );
                      try
                      {
                          UInt32 dim;
                          Byte[] arr; //_ewkb as byte[]
                          int index;
                          DRAROVEL_Point pt;
                          DRAROVEL_Point3D pt3d;
                          // _srid_ ends up equal to _srid in both branches, because the layer
                          // value is taken only when it matches _srid; zero or less means no SRID
                          // is written.
                          int _srid_ =
                              ( (_shp.Layer != null) && (_shp.Layer.CS != null) && (_shp.Layer.CS.EPSG > 0) && 
                                (_shp.Layer.CS.EPSG == _srid) ) ?
                              _shp.Layer.CS.EPSG : _srid;

                          // In WKB a first byte of 1 declares little-endian (NDR) order;
                          // BitConverter writes in the host's byte order, so the later bytes agree
                          // with this marker on little-endian machines.
                          myBytes[0] = 1;

                          // Each case picks the geometry type word and the buffer size. With an
                          // SRID the EWKB high-bit flags are set on type 1 (Point), 0x80000000 for
                          // Z and 0x40000000 for M; without one the ISO codes are used, 1001
                          // (0x3E9) for Point Z, 2001 (0x7D1) for Point M and 3001 (0xBB9) for
                          // Point ZM.
                          switch (_shp.Dimension)
                          {
                              case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                  if (_srid_ > 0){
                                      dim = 0x80000001;
                                      // 9 bytes cover the marker, the 4-byte type and the 4-byte
                                      // SRID, and the shape's part, point and Z sizes are added to
                                      // that.
                                      mynumBytes = 9 + (UInt32)_shp.PartsSize + (UInt32)_shp.PointsSize + (UInt32)_shp.PointsZSize;
                                  }
                                  else {
                                      dim = 0x3E9;
                                      // Without an SRID the header is 5 bytes: the marker and the
                                      // type.
                                      mynumBytes = 5 + (UInt32)_shp.PartsSize + (UInt32)_shp.PointsSize + (UInt32)_shp.PointsZSize;
                                  }
                                  break;
                              case DRAROVEL_DimensionType.gisDimensionTypeM:
                                  if (_srid_ > 0){
                                      dim = 0x40000001;
                                      mynumBytes = 9 + (UInt32)_shp.PartsSize + (UInt32)_shp.PointsSize + (UInt32)_shp.PointsMSize;
                                  }
                                  else{
                                      dim = 0x7D1;
                                      mynumBytes = 5 + (UInt32)_shp.PartsSize + (UInt32)_shp.PointsSize + (UInt32)_shp.PointsMSize;
                                  }
                                  break;
                              case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                  if (_srid_ > 0){
                                      dim = 0xC0000001;
                                      mynumBytes = 9 + (UInt32)_shp.PartsSize + (UInt32)_shp.PointsSize + (UInt32)_shp.PointsZSize + (UInt32)_shp.PointsMSize;
                                  }
                                  else{
                                      dim = 0xBB9;
                                      mynumBytes = 5 + (UInt32)_shp.PartsSize + (UInt32)_shp.PointsSize + (UInt32)_shp.PointsZSize + (UInt32)_shp.PointsMSize;
                                  }
                                  break;
                              default:
                                  // XY and unknown shapes use plain type 1 in both modes; the SRID
                                  // changes only the header size.
                                  dim = 0x1;
                                  if (_srid_ > 0){
                                      mynumBytes = 9 + (UInt32)_shp.PartsSize + (UInt32)_shp.PointsSize;
                                  }
                                  else{
                                      mynumBytes = 5 + (UInt32)_shp.PartsSize + (UInt32)_shp.PointsSize;
                                  }
                                  break;
                          }

                          // The array is created with bounds 0 to mynumBytes-1 and stored in _ewkb
                          // before any byte is written; arr then refers to that same array, so the
                          // writes below fill what the caller receives.
                          _ewkb = RTL.__Global.VarArrayCreate(new int[]{0,(int)mynumBytes-1}, 5);
                          arr = _ewkb as byte[];
                          index = 0;
                          // index is passed by reference to every write, so the call order sets
                          // the layout: marker, then type, then the SRID when present.
                          write_wkb(ref arr, ref index, myBytes, (uint)myBytes.Length);
                          if (_srid_ > 0)
                          {
                              // 0x20000000 is the EWKB flag that announces an SRID word after the
                              // type; Point Z with an SRID becomes 0x80000001 | 0x20000000 =
                              // 0xA0000001.
                              dim = dim | 0x20000000;
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(dim), 4); 
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(_srid_), 4);
                          }
                          else
                          {
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(dim), 4);
                          }

                          // An empty shape gets only the header; this return still passes through
                          // finally, so the lock is released.
                          if (_shp.IsEmpty)
                              return;
                          // Coordinates follow as 8-byte doubles in X, Y, then Z and/or M order,
                          // matching the type word chosen above.
                          switch (_shp.Dimension)
                          {
                              case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                  pt3d = _shp.GetPoint3D(0, 0);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.X), 8);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Y), 8);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Z), 8);
                                  break;
                              case DRAROVEL_DimensionType.gisDimensionTypeM:
                                  pt3d = _shp.GetPoint3D(0, 0);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.X), 8);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Y), 8);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.M), 8);
                                  break;
                              case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                  pt3d = _shp.GetPoint3D(0, 0);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.X), 8);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Y), 8);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Z), 8);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.M), 8);
                                  break;
                              default:
                                  // XY and unknown shapes are read through the 2D accessor and
                                  // write two doubles.
                                  pt = _shp.GetPoint(0, 0);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt.X), 8);
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pt.Y), 8);
                                  break;
                          }
                      }
                      finally
                      {
                          _shp.Unlock();
                      }
            }
            /// <summary>
            /// Export shape into EWKB.
            /// </summary>
            /// <param name="_shp">
            /// shape from which data will be exported to EWKB array
            /// </param>
            /// <param name="_ewkb">
            /// exported EWKB array
            /// </param>
            public static void GisExportPointToEWKB( DRAROVEL_Shape  _shp , ref Object _ewkb )
            {
                // Passes _srid 0, so the header carries no SRID and the type word takes its ISO
                // form.
                GisExportPointToEWKB(_shp, 0, ref _ewkb);

            }
            /// <summary>
            /// Export shape into WKB.
            /// </summary>
            /// <param name="_shp">
            /// shape from which data will be exported to WKB array
            /// </param>
            /// <param name="_wkb">
            /// exported WKB array
            /// </param>
            public static void GisExportPointToWKB( DRAROVEL_Shape  _shp , ref Object _wkb )
            {
                // WKB is the EWKB routine with _srid 0, so Z, M and ZM shapes get the ISO codes
                // 1001, 2001 or 3001 rather than EWKB flags.
                GisExportPointToEWKB(_shp, 0, ref _wkb);

            }

            /// <summary>
            /// Export shape into GDO.
            /// </summary>
            /// <param name="_shp">
            /// shape from which data will be exported to GDO array
            /// </param>
            /// <param name="_gdo">
            /// exported GDO array
            /// </param>
            public static void GisExportPointToGDO( DRAROVEL_Shape  _shp , ref Object _gdo )
            {

                      // Null and empty shapes return before allocation and leave _gdo as the
                      // caller passed it.
                      if (_shp == null) return;
                      if (_shp.IsEmpty) return;

                      _shp.Lock( DRAROVEL_Lock.gisLockProjection );
                      try
                      {
                          UInt32 mynumBytes ;
                          // 40 bytes: a 16-byte identifier made of four 32-bit words, followed by
                          // three 8-byte doubles (16 + 3 × 8 = 40).
                          mynumBytes = 40;

                          _gdo = RTL.__Global.VarArrayCreate( new int[]{0, (int)mynumBytes - 1}, 
                                                        5 );
                          Byte[] arr = _gdo as Byte[];
                          int index = 0;

                          // GDO point geometry GUID
                          UInt32 pval = 0x0FD2FFC0;
                          // index is passed by reference to every writer, so these four words must
                          // stay in this order to produce the identifier bytes.
                          write_dword(ref arr, ref index, pval);

                          pval = 0x11CF8CBC;
                          write_dword(ref arr, ref index, pval);

                          pval = 0x0008DEAB;
                          write_dword(ref arr, ref index, pval);
                          pval = 0x69B70136;
                          write_dword(ref arr, ref index, pval);

                          DRAROVEL_Point pt;
                          DRAROVEL_Point3D pt3d;
                          // Every GDO point record has three values after the identifier, whatever
                          // the dimension.
                          switch(_shp.Dimension){
                              case DRAROVEL_DimensionType.gisDimensionTypeZ :
                              case DRAROVEL_DimensionType.gisDimensionTypeM :
                              case DRAROVEL_DimensionType.gisDimensionTypeZM :
                                pt3d = _shp.GetPoint3D(0, 0);
                                // For M shapes the measure takes the third slot; Z and ZM both
                                // write Z there, so a ZM point's measure is not part of the
                                // record.
                                if (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM)
                                {
                                    write_double(ref arr, ref index, pt3d.X);
                                    write_double(ref arr, ref index, pt3d.Y);
                                    write_double(ref arr, ref index, pt3d.M);
                                }
                                else
                                {
                                    write_double(ref arr, ref index, pt3d.X);
                                    write_double(ref arr, ref index, pt3d.Y);
                                    write_double(ref arr, ref index, pt3d.Z);
                                }
                                break;
                              default :
                                // XY and unknown shapes read the 2D point, write it with
                                // write_point and then add a zero third value.
                                pt = _shp.GetPoint(0, 0);
                                write_point(ref arr, ref index, pt);
                                write_double(ref arr, ref index, 0);
                                break;
                          }
                      }
                      finally
                      {
                          _shp.Unlock();
                      }
            }



            /// <summary>
            /// Export shape into VAR.
            /// </summary>
            /// <param name="_shp">
            /// shape from which data will be exported to VAR array
            /// </param>
            /// <param name="_var">
            /// </param>
            public static void GisExportPointToVAR( DRAROVEL_Shape  _shp , ref Object _var )
            {

                      // Only emptiness is checked: this exporter has no null check and no
                      // projection lock, and an empty shape leaves _var unchanged.
                      if (_shp.IsEmpty) return;

                      Byte[] arr;
                      int index;
                      // GeometrySize is the base size; Z and ZM add both the Z and the M sizes,
                      // and M adds only the M size.
                      int size = _shp.GeometrySize;

                      if ((_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM)
                         || (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ))
                          size = size + _shp.PointsZSize + _shp.PointsMSize;
                      else if ((_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM))
                          size = size + _shp.PointsMSize;

                      // The upper bound passed here is size itself, whereas the other exporters
                      // pass their byte count minus one.
                      _var = RTL.__Global.VarArrayCreate( new int[]{0,(int)size}, 5 );
                      arr = _var as Byte[];
                      index = 0;

                      try
                      {
                          // The shape's raw Points buffer is copied first, PointsSize bytes of it,
                          // and the extra ordinates are appended after it.
                          write_wkb (ref arr, ref index, _shp.Points, (UInt32)_shp.PointsSize) ;

                          if ((_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM)
                              || (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ))
                          {
                              // Only the first point's Z is appended, as one 8-byte double.
                              double pval = _shp.GetPoint3D(0, 0).Z;
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(pval), 8);
                          }

                          // The resulting tails are Z then M for ZM, M alone for M, Z then a zero
                          // double for Z, and nothing for XY.
                          if ((_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM)
                              || (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM))
                          {
                              double pval = _shp.GetPoint3D(0, 0).M;
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(pval), 8);
                          }
                          else
                              if ((_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM)
                                  || (_shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ))
                              {
                                  // Only Z shapes reach this branch, because ZM was taken by the
                                  // branch above; the zero fills the M position.
                                  double pval = 0;
                                  write_wkb(ref arr, ref index, BitConverter.GetBytes(pval), 8);
                              }
                      }
                      finally
                      {
                      }
            }

            /// <summary>
            /// Export shape's silhouette into JSON syntax.
            /// </summary>
            /// <param name="_shp"></param>
            public static string GisExportPointToJSON( DRAROVEL_Shape  _shp )
            {
                      // pt3d is read once and reused by every case.
                      DRAROVEL_Point3D  pt3d ;
                      String  sBuf = "" ;

                      // Only null is checked; there is no lock and no emptiness check before the
                      // point is read.
                      if (_shp == null) return sBuf;

                      // Point 0 of part 0 supplies the coordinates for every dimension.
                      pt3d = _shp.GetPoint3D(0, 0);
                      switch (_shp.Dimension){

                        case DRAROVEL_DimensionType.gisDimensionTypeUnknown :
                        case DRAROVEL_DimensionType.gisDimensionTypeXY :
                          // Doubled braces in the format string are literal braces, so an XY point
                          // (1, 2) yields {\t"type" : "Point",\r\n\t"coordinates" : [1,2]} with a
                          // real tab and CRLF inside, when the values render as 1 and 2.
                          sBuf = RTL.__Global.Format(
                              "{{\t\"type\" : \"Point\",\r\n\t\"coordinates\" : [{0},{1}]}}",
                              new object[] { DotFloatToStr(pt3d.X), 
                                             DotFloatToStr(pt3d.Y)});
                            break;
                        case DRAROVEL_DimensionType.gisDimensionTypeZ :
                          sBuf = RTL.__Global.Format("{{\t\"type\" : \"Point\",\r\n\t\"coordinates\" : [{0},{1},{2}]}}",
                              new object[] { DotFloatToStr(pt3d.X), 
                                             DotFloatToStr(pt3d.Y), 
                                             DotFloatToStr(pt3d.Z)});
                            break;
                        case DRAROVEL_DimensionType.gisDimensionTypeM : 
                          // For M a literal 0 is placed third, so the measure stays in the fourth
                          // position: [x,y,0,m].
                          sBuf = RTL.__Global.Format("{{\t\"type\" : \"Point\",\r\n\t\"coordinates\" : [{0},{1},0,{2}]}}",
                              new object[] { DotFloatToStr(pt3d.X),
                                             DotFloatToStr(pt3d.Y),          
                                             DotFloatToStr(pt3d.M)});
                            break;
                        case DRAROVEL_DimensionType.gisDimensionTypeZM :
                          // ZM lists all four values; a Dimension outside the handled cases leaves
                          // sBuf as the empty string.
                          sBuf = RTL.__Global.Format("{{\t\"type\" : \"Point\",\r\n\t\"coordinates\" : [{0},{1},{2},{3}]}}",
                              new object[] { DotFloatToStr(pt3d.X), 
                                             DotFloatToStr(pt3d.Y), 
                                             DotFloatToStr(pt3d.Z), 
                                             DotFloatToStr(pt3d.M)});
                            break;
                      }

                      return sBuf;

            }
            /// <summary>
            /// Export shape's silhouette into EWKT syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <param name="_srid"></param>
            /// <param name="_ver"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportMultiPointToEWKT( DRAROVEL_Shape  _shp , int  _srid , int  _ver )
            {
                
                      // sBuf collects the prefix, the keyword with its dimension suffix and the
                      // parenthesized member list.
                      String sBuf ;
                
                      // cnt is set to the index of the last member, not the count, so the loop
                      // below runs from 0 to cnt inclusive.
                      int i, cnt ;
                      String  part   ;
                      DRAROVEL_Point pt ;
                      DRAROVEL_Point3D pt3d ;

                      // A null shape returns an empty string before any lock is taken.
                      if (_shp == null)
                        return "";

                      sBuf = "";
                      _shp.Lock( DRAROVEL_Lock.gisLockProjection );
                      try
                      {
                          // Same SRID rule as the point exporter: a positive _srid adds SRID=n;
                          // and anything else adds nothing.
                          if ( _srid > 0)
                          {
                              if ( (_shp.Layer != null ) && (_shp.Layer.CS != null ) && (_shp.Layer.CS.EPSG > 0) && (_shp.Layer.CS.EPSG == _srid ) )
                              {
                                  sBuf = RTL.__Global.Format( "SRID={0};", new object [] {_shp.Layer.CS.EPSG});
                              }
                              else
                              {
                                  sBuf = RTL.__Global.Format( "SRID={0};", new object [] {_srid});
                              }
                          }
                          else
                          {
                              sBuf = "";
                          }
                          // The prefix becomes part of the format string for the next Format call;
                          // it contains no braces, so only {0} and {1} are substituted.
                          sBuf += "MULTIPOINT{0}{1}";

                          // _ver 0 gives MULTIPOINTZ and the like; any other value puts 2D before
                          // the letter.
                          if (_ver == 0)
                              part = "";
                          else
                              part = "2D";

                          // Only the keyword suffix is decided here; XY and unknown shapes get
                          // none.
                          switch(_shp.Dimension){
                            case DRAROVEL_DimensionType.gisDimensionTypeUnknown :
                            case DRAROVEL_DimensionType.gisDimensionTypeXY :
                              sBuf = RTL.__Global.Format( sBuf , new object [] {"",""} ) ;
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ :
                              sBuf = RTL.__Global.Format( sBuf , new object [] {  part , 'Z'} ) ;
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM :
                              sBuf = RTL.__Global.Format( sBuf , new object [] {  part , 'M'} ) ;
                              break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM :
                              sBuf = RTL.__Global.Format( sBuf , new object [] {  part , "ZM"} ) ;
                              break;
                            default :
                              break;
                          }


                          // An empty shape ends as MULTIPOINT() after any prefix and suffix; this
                          // early return still goes through finally and unlocks.
                          if (_shp.IsEmpty)
                          {
                              sBuf +="()";
                              return sBuf;
                          }
                          else
                              sBuf +="(";

                          // Only part 0 is listed. If it reports 0 points, cnt is -1, the loop is
                          // skipped and the result is MULTIPOINT().
                          cnt = _shp.GetPartSize(0) - 1;
                          for (i = 0; i <= cnt; i++)
                          {
                              // Each member is wrapped in its own parentheses, with the ordinates
                              // chosen by Dimension as in the point exporter.
                              switch(_shp.Dimension){
                                case DRAROVEL_DimensionType.gisDimensionTypeUnknown :
                                case DRAROVEL_DimensionType.gisDimensionTypeXY :
                                  pt = _shp.GetPoint(0, i);
                                  sBuf += RTL.__Global.Format(
                                        "({0} {1})" ,
                                        new object [] {  DotFloatToStr(pt.X), DotFloatToStr(pt.Y)}
                                        );
                                  break;
                                case DRAROVEL_DimensionType.gisDimensionTypeZ :
                                  pt3d = _shp.GetPoint3D(0, i);
                                  sBuf += RTL.__Global.Format(
                                        "({0} {1} {2})" ,
                                        new object [] {  DotFloatToStr(pt3d.X), DotFloatToStr(pt3d.Y), DotFloatToStr(pt3d.Z)}
                                        );
                                  break;
                                case DRAROVEL_DimensionType.gisDimensionTypeM :
                                  pt3d = _shp.GetPoint3D(0, i);
                                  sBuf += RTL.__Global.Format(
                                        "({0} {1} {2})" ,
                                        new object [] {  DotFloatToStr(pt3d.X), DotFloatToStr(pt3d.Y), DotFloatToStr(pt3d.M)}
                                        );
                                  break;
                                case DRAROVEL_DimensionType.gisDimensionTypeZM :
                                  pt3d = _shp.GetPoint3D(0, i);
                                  sBuf += RTL.__Global.Format(
                                        "({0} {1} {2} {3})" ,
                                        new object [] {  DotFloatToStr(pt3d.X), 
                                                         DotFloatToStr(pt3d.Y), 
                                                         DotFloatToStr(pt3d.Z), 
                                                         DotFloatToStr(pt3d.M)
                                        }
                                        );
                                  break;
                              }
                              // A comma goes between members but not after the last; with _srid 0,
                              // two XY points (1, 2) and (3, 4) give MULTIPOINT((1 2),(3 4)) when
                              // the values render as plain integers.
                              if (i != cnt)
                                  sBuf += ",";
                          }

                          // Closes the list that was opened before the loop.
                          sBuf +=")";
                      }
                      finally
                      {
                          _shp.Unlock();
                      }
                      // Reached only on the non-empty path, after the finally block has released
                      // the lock.
                      return sBuf;
            }
            /// <summary>
            /// Export shape's silhouette into EWKT syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <param name="_srid"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportMultiPointToEWKT( DRAROVEL_Shape  _shp , int  _srid )
            {
                // Forwards with _ver 1, so dimensioned output carries the 2D text before the
                // letter.
                string result = GisExportMultiPointToEWKT(_shp, _srid, 1);return result;

            }
            /// <summary>
            /// Export shape's silhouette into EWKT syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportMultiPointToEWKT( DRAROVEL_Shape  _shp )
            {
                // Passes _srid 0, so there is no SRID= prefix, and _ver 1.
                string result = GisExportMultiPointToEWKT(_shp, 0, 1);return result;

            }
            /// <summary>
            /// Export shape's silhouette into WKT Point syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportMultiPointToWKT( DRAROVEL_Shape  _shp )
            {
                // WKT output is the EWKT routine with _srid 0, which leaves out the SRID prefix.
                string result = GisExportMultiPointToEWKT(_shp, 0, 1);return result;

            }

            /// <summary>
            /// Export shape's silhouette into GML MultiPoint syntax.
            /// </summary>
            /// <param name="_shp"></param>
            /// <returns>string prepresentation</returns>
            public static string GisExportMultiPointToGML( DRAROVEL_Shape  _shp )
            {
                      int i, cnt;
                      DRAROVEL_Point pt;
                      String sPos, sBuf ;
                      sBuf = "";

                      if (_shp==null)
                        return sBuf;

                      // Null and empty shapes return an empty string without taking the lock.
                      if (_shp.IsEmpty) return sBuf;

                      _shp.Lock( DRAROVEL_Lock.gisLockProjection );
                      try
                      {
                          // cnt is the last index of part 0; members are read only from that part.
                          cnt = _shp.GetPartSize(0) - 1;

                          // The root element carries its own gml namespace declaration, unlike the
                          // point exporter, which writes only a bare gml:pos element.
                          sBuf =
                              "<gml:MultiPoint xmlns:gml=\"http://www.opengis.net/gml\" >" +
                              " <gml:pointMembers>";

                          for (i = 0; i<=cnt; i++)
                          {
                              // Each member writes only X and Y, whatever the shape's Dimension,
                              // because GetPoint is the 2D accessor.
                              pt = _shp.GetPoint(0,i);
                              sPos = RTL.__Global.Format("{0} {1}", new object[]{DotFloatToStr(pt.X), DotFloatToStr(pt.Y)});
                              // Each member becomes <gml:Point><gml:pos>x y</gml:pos></gml:Point>,
                              // appended right after the previous one.
                              sBuf = sBuf + RTL.__Global.Format("<gml:Point><gml:pos>{0}</gml:pos></gml:Point>",new object[]{sPos});
                          }

                          // Two points (1, 2) and (3, 4) produce the root, pointMembers, two
                          // gml:Point elements and the closing tags, with a space before each
                          // pointMembers tag.
                          sBuf = sBuf + " </gml:pointMembers>"+
                                        "</gml:MultiPoint>";

                          return sBuf;
                      }
                      finally
                      {
                          _shp.Unlock();
                      }
            }

            /// <summary>
            /// Export shape into EWKB.
            /// </summary>
            /// <param name="_shp">
            /// shape from which data will be exported to EWKB array
            /// </param>
            /// <param name="_srid">
            /// SRID reference
            /// </param>
            /// <param name="_ewkb">
            /// exported EWKB array
            /// </param>
            public static unsafe void GisExportMultiPointToEWKB( DRAROVEL_Shape  _shp , int  _srid , ref Object _ewkb )
            {

                      // mynumBytes is the whole record length and cnt is the number of member
                      // points taken from part 0.
                      UInt32 mynumBytes, cnt ;
                      Byte[] myBytes = new Byte[1] ;

                      // A null shape returns before locking and leaves _ewkb unchanged.
                      if (_shp == null) return;

                      _shp.Lock( DRAROVEL_Lock.gisLockProjection );
                      try
                      {
                          UInt32 dim;
                          Byte[] arr; //_ewkb as byte[]
                          int index, _srid_;
                          UInt32 i;
                          DRAROVEL_Point pt;
                          DRAROVEL_Point3D pt3d;
                          // _srid_ equals _srid in both branches, because the layer EPSG is chosen
                          // only when it matches; it decides whether the SRID flag and word are
                          // written.
                          _srid_ =
                              ( (_shp.Layer != null) && (_shp.Layer.CS != null) && 
                                (_shp.Layer.CS.EPSG > 0) && (_shp.Layer.CS.EPSG == _srid) ) ?
                              _shp.Layer.CS.EPSG : _srid;

                          // cnt is the point count of part 0 and is written to the header as the
                          // member count.
                          cnt = (UInt32)_shp.GetPartSize(0);

                          // The outer type words use code 4 (MultiPoint): EWKB high-bit flags when
                          // an SRID is present, or ISO codes 1004 (0x3EC), 2004 (0x7D4) and 3004
                          // (0xBBC) when it is not.
                          switch (_shp.Dimension)
                          {
                              case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                  if (_srid_ > 0)
                                  {
                                      dim = 0x80000004;
                                      // 13 header bytes are marker, type, SRID and count
                                      // (1+4+4+4); each member adds 5 bytes of its own header plus
                                      // its coordinates, counted as sizeof(DRAROVEL_Point) plus 8
                                      // for the extra ordinate. Taking sizeof of these point types
                                      // is why the method is declared unsafe.
                                      mynumBytes = 13 + cnt * (5 + (UInt32)sizeof(DRAROVEL_Point) + 8);
                                  }
                                  else
                                  {
                                      dim = 0x3EC;
                                      // Without an SRID the header is 9 bytes: marker, type and
                                      // count.
                                      mynumBytes = 9 + cnt * (5 + (UInt32)sizeof(DRAROVEL_Point) + 8);

                                  }
                                  break;
                              case DRAROVEL_DimensionType.gisDimensionTypeM:
                                  if (_srid_ > 0)
                                  {
                                      dim = 0x40000004;
                                      mynumBytes = 13 + cnt * (5 + (UInt32)sizeof(DRAROVEL_Point) + 8);
                                  }
                                  else
                                  {
                                      dim = 0x7D4;
                                      mynumBytes = 9 + cnt * (5 + (UInt32)sizeof(DRAROVEL_Point) + 8);
                                  }
                                  break;
                              case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                  if (_srid_ > 0)
                                  {
                                      dim = 0xC0000004;
                                      // ZM members are sized with sizeof(DRAROVEL_Point3D) in
                                      // place of the 2D size plus 8.
                                      mynumBytes = 13 + cnt * (5 + (UInt32)sizeof(DRAROVEL_Point3D));
                                  }
                                  else
                                  {
                                      dim = 0xBBC;
                                      mynumBytes = 9 + cnt * (5 + (UInt32)sizeof(DRAROVEL_Point3D));
                                  }
                                  break;
                              default:
                                  dim = 0x4;
                                  if (_srid_ > 0)
                                  {
                                      // For XY, if DRAROVEL_Point holds two 8-byte doubles, two
                                      // points with an SRID need 13 + 2 × (5 + 16) = 55 bytes.
                                      mynumBytes = 13 + cnt * (5 + (UInt32)sizeof(DRAROVEL_Point));
                                  }
                                  else
                                  {
                                      mynumBytes = 9 + cnt * (5 + (UInt32)sizeof(DRAROVEL_Point));
                                  }
                                  break;
                          }

                          // The array is created and stored in _ewkb before any writing, so even
                          // the empty case hands back a header.
                          _ewkb = RTL.__Global.VarArrayCreate( new int[]{0,(int)mynumBytes-1},
                                                        5 );
                          arr = _ewkb as Byte[];
                          index = 0;

                          // The same one-byte marker is written once for the collection and again
                          // for each member.
                          myBytes[0] = 1;
                          write_wkb(ref arr, ref index, myBytes, 1);
                          if (_srid_ > 0)
                          {
                              dim = dim | 0x20000000;
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(dim), 4);
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(_srid_), 4);
                              // The member count follows the SRID when one is present, and
                              // otherwise comes directly after the type.
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(cnt), 4);
                          }
                          else
                          {
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(dim), 4);
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(cnt), 4);
                          }

                          // An empty shape stops after the header, whose count is whatever
                          // GetPartSize(0) returned; finally still unlocks.
                          if (_shp.IsEmpty) return;

                          for (i = 0; i < cnt; i++)
                          {
                              // Member type words repeat the dimension but never carry the SRID
                              // flag or an SRID word, so the SRID appears only once, in the outer
                              // header.
                              if (_srid_ > 0)
                              {
                                  switch (_shp.Dimension)
                                  {
                                      case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                          // With an SRID, members use the EWKB flag form on type 1
                                          // (Point), for example 0x80000001 for Z.
                                          dim = 0x80000001;
                                          break;
                                      case DRAROVEL_DimensionType.gisDimensionTypeM:
                                          dim = 0x40000001;
                                          break;
                                      case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                          dim = 0xC0000001;
                                          break;
                                      default:
                                          dim = 0x1;
                                          break;
                                  }
                              }
                              else
                                  switch (_shp.Dimension)
                                  {
                                      // Without an SRID, members use the ISO codes 1001, 2001 or
                                      // 3001, or plain 1 for XY.
                                      case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                          dim = 0x3E9;
                                          break;
                                      case DRAROVEL_DimensionType.gisDimensionTypeM:
                                          dim = 0x7D1;
                                          break;
                                      case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                          dim = 0xBB9;
                                          break;
                                      default:
                                          dim = 0x1;
                                          break;
                                  }

                              // Each member starts with its own marker and type word, followed by
                              // its coordinates.
                              write_wkb(ref arr, ref index, myBytes, 1);
                              write_wkb(ref arr, ref index, BitConverter.GetBytes(dim), 4);

                              // Each member's ordinates follow the same X, Y, then Z and/or M
                              // order as the point exporter.
                              switch (_shp.Dimension)
                              {
                                  case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                      pt3d = _shp.GetPoint3D(0, (int)i);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.X), 8);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Y), 8);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Z), 8);
                                      break;
                                  case DRAROVEL_DimensionType.gisDimensionTypeM:
                                      pt3d = _shp.GetPoint3D(0, (int)i);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.X), 8);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Y), 8);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.M), 8);
                                      break;
                                  case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                      pt3d = _shp.GetPoint3D(0, (int)i);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.X), 8);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Y), 8);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.Z), 8);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt3d.M), 8);
                                      break;
                                  default:
                                      // XY and unknown members are read with the 2D accessor and
                                      // write two doubles each.
                                      pt = _shp.GetPoint(0, (int)i);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt.X), 8);
                                      write_wkb(ref arr, ref index, BitConverter.GetBytes(pt.Y), 8);
                                      break;
                              }
                          }

                      }
                      finally
                      {
                          // The lock is released on normal completion, on the empty early return
                          // and on any exception.
                          _shp.Unlock();
                      }
            }
            /// <summary>
            /// Export shape into EWKB.
            /// </summary>
            /// <param name="_shp">
            /// shape from which data will be exported to EWKB array
            /// </param>
            /// <param name="_ewkb">
            /// exported EWKB array
            /// </param>
            public static void GisExportMultiPointToEWKB( DRAROVEL_Shape  _shp , ref Object _ewkb )
            {
                // Passes _srid 0, which gives ISO type codes and no SRID word.
                GisExportMultiPointToEWKB(_shp, 0, ref _ewkb);

            }
    }

}
