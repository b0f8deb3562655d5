/*
 * Helpers for an SDE-style SQL layer: they issue column and registration commands through oGisDb,
 * build SQL text from shapes and extents, map type names, and read and write geometry as a stream
 * of variable-length signed integers. Every decoder threads one byte offset by ref through
 * decodeInteger_1 and readByte, and each read moves it forward. A shape must therefore be decoded
 * in stream order: all X/Y pairs first, then one Z per point if hasElevation, then one M per point
 * if hasMeasure. Raw integers become coordinates as false origin plus raw value divided by scale,
 * using the secondary set when isSecondarySrid is set. encodeInteger_1 writes the same integer
 * format into a byte array.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;

    using LorlaRel.RTL;

    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract 
    {

        #region Private

        /// <summary>
        /// Runs only when isNewVersion is set, and only for _type 5. It formats command 98 with the
        /// new width from _info, the name formatted by command 194, the catalog, the schema and
        /// strName, then executes it; any other type sends nothing.
        /// </summary>
        private void alterFieldEx(
                     String  _name      ,
                     Int32   _type      ,
                     DRAROVEL_FieldInfo _info
                     )
        {
            unchecked
            {
                if( !isNewVersion  )
                    return ;

                // The else belongs to the inner if, so for _type 5 one of the two commands always
                // runs, and for any other type neither does.
                if( _type == 5 )
                    if( __Global.IsStringEmpty( strCatalog ) )
                        oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
                            this.getCmd( 98 ),
                            new object[] {
                                _info.NewWidth                                       ,
                                LorlaRel.RTL.__Global.Format( this.getCmd( 194 ), new object[] { _name } ),
                                strCatalog                                           ,
                                strSchema                                            ,
                                strName
                            }
                        )) ;
                    else
                        oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
                            this.getCmd( 98 ),
                            new object[] {
                                _info.NewWidth                                       ,
                                LorlaRel.RTL.__Global.Format( this.getCmd( 194 ), new object[] { _name } ),
                                LorlaRel.RTL.__Global.Format( this.getCmd( 195 ), new object[] { strCatalog } ),
                                strSchema                                            ,
                                strName
                            }
                        )) ;
            }
        }

        /// <summary>
        /// Same pattern as alterFieldEx, using command 91 and no width. It does nothing unless
        /// isNewVersion is set.
        /// </summary>
        private void alterRegistration(
                     String _name
                     )
        {
            unchecked
            {
                if( !isNewVersion  )
                    return ;

                // An empty catalog is passed through unchanged, while a non-empty one is first
                // wrapped by command 195. This keeps the formatted argument count the same in both
                // branches.
                if( __Global.IsStringEmpty( strCatalog ) )
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
                            this.getCmd( 91 ),
                            new object[] {
                                LorlaRel.RTL.__Global.Format( this.getCmd( 194 ), new object[] { _name } ),
                                strCatalog,
                                strSchema,
                                strName
                            }
                        )) ;
                else
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
                        this.getCmd( 91 ),
                        new object[] {
                            LorlaRel.RTL.__Global.Format( this.getCmd( 194 ), new object[] { _name } ),
                            LorlaRel.RTL.__Global.Format( this.getCmd( 195 ), new object[] { strCatalog } ),
                            strSchema,
                            strName
                        }
                    )) ;
            }
        }

        /// <summary>
        /// Fills the column attributes through the ref parameters and then executes command 113 to
        /// register the column. When isNewVersion is false it returns before touching any ref
        /// argument, so the caller's values stay as passed. For example, _type 2 yields
        /// CON_MIN_COLUMNSIZE and CON_DEFAULT_PRECISIONSIZE whatever _info.NewWidth holds, while
        /// _type 5 takes its size from NewWidth.
        /// </summary>
        private void addFieldEx(
                     string        _name,
                     DRAROVEL_FieldType  _ftype,
                     Int32         _type,
                     DRAROVEL_FieldInfo _info,
                 ref string        _size,
                 ref string        _decimals,
                 ref Int32         _index,
                 ref string        _notNull
                     )
        {
            unchecked
            {
                if(!isNewVersion ) return ;

                // For _type 4, _size and _decimals keep whatever the caller passed in.
                if( _type != 4 ) {
                    if( _type == 5 )
                        _size = LorlaRel.RTL.__Global.IntToStr( _info.NewWidth );
                    else if( _type == 2 )
                        _size = DRAROVEL_LayerSqlSdeAbstractUtils.CON_MIN_COLUMNSIZE;
                    else if( _type == 1 )
                        _size = DRAROVEL_LayerSqlSdeAbstractUtils.CON_MAX_COLUMNSIZE;
                    else
                        _size = DRAROVEL_LayerSqlSdeAbstractUtils.CON_DEFAULT_COLUMNSIZE;

                    // Types 1, 2 and 7 get the default precision; every other type except 4 gets
                    // the maximum precision.
                    if ( _type == 1 ||
                         _type == 2 ||
                         _type == 7 )
                        _decimals = DRAROVEL_LayerSqlSdeAbstractUtils.CON_DEFAULT_PRECISIONSIZE ;
                    else
                        _decimals = DRAROVEL_LayerSqlSdeAbstractUtils.CON_MAX_PRECISIONSIZE ;
                }

                // _index and _notNull are set for every type, including 4. Only _type 5 is marked
                // not-null.
                _index = 4 ;

                if ( _type == 5 )
                    _notNull = DRAROVEL_LayerSqlSdeAbstractUtils.CON_COLUMNNOTNULL_FLAG_YES ;
                else
                    _notNull = DRAROVEL_LayerSqlSdeAbstractUtils.CON_COLUMNNOTNULL_FLAG_NO ;

                // On MS SQL the catalog is enclosed on both sides by INDICATOR_COLUMN. Otherwise
                // it is passed bare; the other nine arguments are the same in both branches.
                if ( oGisDb.IsMsSql )
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
                    this.getCmd( 113 ),
                        new object[] {
                            DRAROVEL_LayerSqlSdeAbstractUtils.INDICATOR_COLUMN + strCatalog + DRAROVEL_LayerSqlSdeAbstractUtils.INDICATOR_COLUMN ,
                            strName,
                            strSchema,
                            _name,
                            _type,
                            _size,
                            _decimals,
                            DRAROVEL_LayerSqlSdeAbstractUtils.CON_COLUMNUNSIGNED_FLAG_NO, // Unsigned
                            _index,
                            _notNull
                        }
                    )) ;
                else
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(
                        this.getCmd( 113 ),
                        new object[] {
                            strCatalog,
                            strName,
                            strSchema,
                            _name,
                            _type,
                            _size,
                            _decimals, 
                            DRAROVEL_LayerSqlSdeAbstractUtils.CON_COLUMNUNSIGNED_FLAG_NO,
                            _index,
                            _notNull
                        }
                    )) ;
            }
        }

        /// <summary>
        /// Builds a containment condition fragment. For a point it uses the first vertex of the
        /// first part, with X and Y passed through DotFloatToStr, joined by INDICATOR_DELIMITER and
        /// closed by CON_SQLWHERE_SDE_POINTSRIDEND. Any other shape type gets
        /// SENTENCE_CONTAINS_UNKNOWN.
        /// </summary>
        private string composeExtra(
                     DRAROVEL_Shape _shp
                     )
        {
            unchecked
            {
                string extra;

                switch( _shp.ShapeType ) {
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                  extra = DRAROVEL_LayerSqlSdeAbstractUtils.SENTENCE_CONTAINS_POINT +
                          __Global.DotFloatToStr( _shp.GetPoint( 0, 0 ).X )    +
                          DRAROVEL_LayerSqlSdeAbstractUtils.INDICATOR_DELIMITER    +
                          __Global.DotFloatToStr( _shp.GetPoint( 0, 0 ).Y )    +
                          DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_POINTSRIDEND  ;
                  break ;
                default:
                  extra = DRAROVEL_LayerSqlSdeAbstractUtils.SENTENCE_CONTAINS_UNKNOWN ;
                  break ;
                }

                return extra ;
            }
        }

        /// <summary>
        /// Describes part structure rather than coordinates. Every part after the first is prefixed
        /// with q, the index of its first vertex in the whole shape. Arcs tag each part as a
        /// polyline; polygons tag the first part as the outer ring and later parts as interior
        /// rings. For example, polygon parts of 5 and 4 points give MPOLYEXTRAST, POLYSHAPEST,
        /// POLYGONEN, a comma, "5", POLYSHAPEOH, INTERIORRING and POLYENDEN. With no parts only the
        /// opening and closing constants remain.
        /// </summary>
        private string extractPolygon(
                     DRAROVEL_Shape _shp
                     )
        {
            int i, q ;
            string extra ;
            unchecked
            {
                extra = DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_MPOLYEXTRAST ;
                q = 0 ;

                for( i=0; i<_shp.GetNumParts(); i++ ) {
                    if ( i == 0 )
                        extra += DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_POLYSHAPEST ;
                    else
                        extra = extra + LorlaRel.RTL.__Global.IntToStr( q ) +
                            DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_POLYSHAPEOH ;

                    if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
                        extra += DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_POLYLINEEN ;
                    else
                        if ( i == 0 )
                            extra += DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_POLYGONEN ;
                        else
                            extra += DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_INTERIORRING ;

                    // q stays a running vertex total, so the next part's prefix is the sum of all
                    // earlier part sizes.
                    q += _shp.GetPartSize( i ) ;

                    // A comma is placed only between parts, never after the last one.
                    if ( i != _shp.GetNumParts()-1 )
                        extra += DRAROVEL_LayerSqlSdeAbstractUtils.INDICATOR_COMMA ;
                }

                extra += DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_POLYENDEN ;

                return extra ;
            }
        }

        /// <summary>
        /// Folds every vertex of every part, in part order, into one string. Each step formats
        /// CON_SQLWHERE_SDE_MPOINTEXTRAST with the text built so far plus that vertex's X and Y.
        /// The final character is removed and the result is wrapped with
        /// CON_SQLWHERE_SDE_MPOINTEND.
        /// </summary>
        private string extractMPoly(
                     DRAROVEL_Shape _shp
                     )
        {
            int i, j ;
            string extra ;
            unchecked
            {
                extra = "" ;
                for( i=0; i<_shp.GetNumParts(); i++ ) {
                    for( j=0; j<=_shp.GetPartSize( i )-1; j++ ) {
                        extra = LorlaRel.RTL.__Global.Format( DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_MPOINTEXTRAST,
                                new object[] {
                                    extra,
                                    __Global.DotFloatToStr( _shp.GetPoint( i, j ).X ),
                                    __Global.DotFloatToStr( _shp.GetPoint( i, j ).Y )
                                }
                        ) ;
                    }
                }
                if ( extra != null )
                    j = extra.Length ;
                else
                    j = 0 ;
                // j is the current length, so SetLength to j-1 drops exactly one trailing
                // character left by the last formatting step.
                LorlaRel.RTL.__Global.SetLength( ref extra, j-1 ) ;

                return LorlaRel.RTL.__Global.Format( DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_MPOINTEND, new object[] { extra } ) ;
            }
        }

        /// <summary>
        /// Gives the dimension part used by coordinateType and assemblyExtentAsText. Only Z and ZM
        /// produce 3.
        /// </summary>
        private Int32 getCoord2DType(
                                  )
        {
            unchecked
            {
                // 2D = 2; ZM = 3; M = 2; Z = 3
                switch( DefaultDimension ) {
                    case DRAROVEL_DimensionType.gisDimensionTypeZM : return 3;
                    case DRAROVEL_DimensionType.gisDimensionTypeZ  : return 3;
                    case DRAROVEL_DimensionType.gisDimensionType2D : return 2;
                    case DRAROVEL_DimensionType.gisDimensionTypeM  : return 2;
                    default                                    : return 2;
                }
            }
        }

        /// <summary>
        /// Packs dimension and geometry kind into one code: getCoord2DType()*1000 plus 0 for
        /// unknown, 1 point, 2 arc, 3 polygon, 5 multipoint. For example, a polygon with
        /// DefaultDimension Z gives 3003, and a 2D point gives 2001. Shape types not listed fall
        /// back to an offset of 0.
        /// </summary>
        private Int32 coordinateType(
                     DRAROVEL_Shape _shp
                     )
        {
            unchecked
            {
                switch( _shp.ShapeType ) {
                    case DRAROVEL_ShapeType.gisShapeTypeUnknown    : return getCoord2DType() * 1000 + 0 ;
                    case DRAROVEL_ShapeType.gisShapeTypePoint      : return getCoord2DType() * 1000 + 1 ;
                    case DRAROVEL_ShapeType.gisShapeTypeArc        : return getCoord2DType() * 1000 + 2 ;
                    case DRAROVEL_ShapeType.gisShapeTypePolygon    : return getCoord2DType() * 1000 + 3 ;
                    case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : return getCoord2DType() * 1000 + 5 ;
                    default                                    : return getCoord2DType() * 1000 + 0 ;
                }
            }
        }

        /// <summary>
        /// Translates an object type name into its SDE counterpart using C# string equality, which
        /// is ordinal and case-sensitive. The first match wins, and an unrecognised name is
        /// returned unchanged.
        /// </summary>
        private string switchType(
                     String _type
                     )
        {
            unchecked
            {
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_BIGINT    ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_BIGINT    ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_INT       ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_INTEGER   ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_FLOAT     ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_FLOAT     ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_DOUBLE    ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_DOUBLE    ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_STRING    ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_CHAR      ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_BOOL      ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_BOOLEAN   ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_DATE      ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_DATE      ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_MEMO      ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_BLOB      ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_GUID      ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_UUID      ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_SMALLINT  ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_SMALLINT  ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_NSTRING   ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_NCHAR     ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_BLOB      ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_BINARY    ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_DATETIME  ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_TIMESTAMP ;
                if ( _type == DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_OBJECT_XML       ) return DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_XML       ;

                return _type ;
            }
        }

        /// <summary>
        /// Formats the bounds of _extent as text. With a 2D coordinate type it passes four values:
        /// XMin, YMin, XMax, YMax. Otherwise the _EX template receives six values, with the
        /// character '0' after each min pair and each max pair as the third coordinate.
        /// </summary>
        private string assemblyExtentAsText(
                             LorlaRel.NDK.DRAROVEL_Extent _layer_extent,
                             LorlaRel.NDK.DRAROVEL_Extent _extent
                             )
        {
            string result;
            unchecked
            {
                if ( getCoord2DType() == 2 )
                    result = LorlaRel.RTL.__Global.Format(
                        DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_ADDEXTENTASTEXT, 
                        new object[] {
                            __Global.DotFloatToStr( _extent.XMin ), 
                            __Global.DotFloatToStr( _extent.YMin ), 
                            __Global.DotFloatToStr( _extent.XMax ), 
                            __Global.DotFloatToStr( _extent.YMax )
                        }
                    ) ;
                else
                    result = LorlaRel.RTL.__Global.Format(
                        DRAROVEL_LayerSqlSdeAbstractUtils.CON_SQLWHERE_SDE_ADDEXTENTASTEXT_EX, 
                        new object[] {
                            __Global.DotFloatToStr( _extent.XMin ), 
                            __Global.DotFloatToStr( _extent.YMin ), 
                            '0', 
                            __Global.DotFloatToStr( _extent.XMax ), 
                            __Global.DotFloatToStr( _extent.YMax ), 
                            '0'
                        }
                    ) ;
                return result;
            }
        }

        /// <summary>
        /// Writes a Z value for vertex _offset of part _part. It reads the part's start index from
        /// Parts at position 40 + _part*4, adds _offset, and stores the value in PointsZ at
        /// position index*8. For example, part 1 with offset 2 reads position 44; if that holds 5,
        /// the value goes to position 56.
        /// </summary>
        private void setMshp( DRAROVEL_Shape _shp, Int32 _part, Int32 _offset, Double _value )
        {
            unchecked
            {
                Int32 point_index = (Int32)_shp.Parts.GetValue( 40 + _part*4 ) + _offset ;

                _shp.PointsZ.SetValue( (object)_value, point_index*8 ) ;
            }
        }

        /// <summary>
        /// Same index arithmetic as setMshp, but the value is stored in PointsM.
        /// </summary>
        private void setMMshp( DRAROVEL_Shape _shp, Int32 _part, Int32 _offset, Double _value )
        {
            unchecked
            {
                Int32 point_index = (Int32)_shp.Parts.GetValue( 40 + _part*4 ) + _offset ;

                _shp.PointsM.SetValue( (object)_value, point_index*8 ) ;
            }
        }

        /// <summary>
        /// Reads one signed variable-length integer, least significant group first. The first byte
        /// carries 6 value bits, bit 6 as the sign and bit 7 as continue. Each later byte carries 7
        /// value bits plus the continue bit. For example, bytes 0xC5 0x01 give 5, then 1 shifted
        /// left by 6 makes 69; the sign bit is set, so the result is -69.
        /// </summary>
        private Int64 decodeInteger_1( ref IntPtr _buffer, Int32 _buffer_size, ref Int32 _offset )
        {
            unchecked
            {
                byte b ;
                Int64 result ;
                int shift ;
                bool first ;
                bool minus ;
                object tmp ;

                b = 0;
                result = 0;
                shift = 0 ;
                first = true ;
                minus = false ;
                do {
                    // readByte takes the result as a ref object, so the byte is boxed on the way
                    // in and unboxed afterwards.
                    tmp = b ;
                    readByte( ref _buffer, ref tmp, 1, _buffer_size, ref _offset ) ;
                    b = (byte)tmp ;
                    if ( first )
                    {
                        result += (Int64)( b & 0x3f ) << shift ;
                        shift += 6 ;
                        minus = ( b & 0x40 ) == 0x40 ;
                        first = false ;
                    }
                    else
                    {
                        result += (Int64)( b & 0x7f ) << shift ;
                        shift += 7 ;
                    }

                    // Reading stops when the continue bit is clear or the offset has reached
                    // _buffer_size. Past the end, readByte yields 0, which also ends the loop, so
                    // a truncated stream returns the partial value.
                    if (
                          ( ( b & 0x80 ) == 0x80 ) &&
                          ( _buffer_size > _offset )
                       ) continue ;

                    break ;
                } while ( true ) ;

                // The sign is applied only after the whole magnitude has been collected.
                if( minus )
                    return -result ;
                else
                    return result;
            }
        }
        
        /// <summary>
        /// Reads one byte at _ptr plus _offset, but only if at least _size bytes remain
        /// (_buffer_size - _offset - _size &gt;= 0). On success _offset moves on by _size;
        /// otherwise the result is 0 and _offset is left unchanged. _ptr itself is never modified.
        /// </summary>
        private void readByte
                              ( ref IntPtr   _ptr,
                                ref object   _result,
                                int          _size,
                                int          _buffer_size,
                                ref int      _offset
                              )
        {
            unchecked
            {
                int _size_ = _buffer_size - _offset - _size;

                if ( _size_ >= 0 ) {
                    _result = Marshal.ReadByte( _ptr, _offset) ;
                    _offset = _offset + _size ;
                }
                else
                    _result = (byte)0 ;
            }
        }

        /// <summary>
        /// X is always read before Y. Both share the same offset, so the pair occupies consecutive
        /// integers in the stream.
        /// </summary>
        private void decodeCoordiantes_1
                              ( ref Int64    _xcoord,
                                ref Int64    _ycoord,
                                ref IntPtr   _ptr,
                                Int32        _buffer_size,
                                ref Int32    _offset
                              )
        {
            unchecked
            {
                _xcoord = decodeInteger_1( ref _ptr, _buffer_size, ref _offset ) ;
                _ycoord = decodeInteger_1( ref _ptr, _buffer_size, ref _offset ) ;
            }
        }

        /// <summary>
        /// Decodes one point with absolute coordinates, not deltas. A first part is opened if the
        /// shape is empty. Then X/Y are read, followed by one Z integer when hasElevation and one M
        /// integer when hasMeasure. Z and M are always stored at part 0, vertex 0.
        /// </summary>
        private void decodeSinglePoint_1_2( DRAROVEL_Shape _shp, ref IntPtr _ptr, Int32 _buffer_size, ref Int32 _offset )
        {
            unchecked
            {
                Int64 xcoord = 0 ;
                Int64 ycoord = 0 ;
                Int64 tmp ;
                DRAROVEL_Point ptg ;

                if ( _shp.IsEmpty ) _shp.AddPart();
                decodeCoordiantes_1( ref xcoord, ref ycoord, ref _ptr, _buffer_size, ref _offset ) ;

                // isSecondarySrid selects the second set of false origins and scales; the same
                // switch is used for Z and M below.
                if ( isSecondarySrid )
                    ptg = __Global.GisPoint(
                                      falseX2 + xcoord/scaleXY2,
                                      falseY2 + ycoord/scaleXY2
                                  ) ;
                else
                    ptg = __Global.GisPoint(
                                      falseX  + xcoord/scaleXY ,
                                      falseY  + ycoord/scaleXY
                                  ) ;
                _shp.AddPoint( ptg ) ;

                // Z must be read before M, because they are consecutive in the stream.
                if ( hasElevation ) {
                    tmp = decodeInteger_1( ref _ptr, _buffer_size, ref _offset ) ;
                    if ( isSecondarySrid )
                        setMshp( _shp, 0, 0, falseZ2 + tmp/scaleZ2 ) ;
                    else
                        setMshp( _shp, 0, 0, falseZ  + tmp/scaleZ  ) ;
                }
                
                if ( hasMeasure ) {
                    
                    tmp = decodeInteger_1( ref _ptr, _buffer_size, ref _offset ) ;
                    if ( isSecondarySrid )
                        setMMshp( _shp, 0, 0, falseM2 + tmp/scaleM2 ) ;
                    else
                        setMMshp( _shp, 0, 0, falseM  + tmp/scaleM  ) ;
                }
            }
        }

        /// <summary>
        /// Reads _num_parts coordinate pairs, one vertex per pair, all appended to the shape's
        /// current part. Each pair is a delta added to a running position. For example, raw X
        /// values 10, 5 and -3 give positions 10, 15 and 12 before scaling. Z and M values follow
        /// after all X/Y pairs and are delta-coded the same way.
        /// </summary>
        private void decodePolyLine_1_2( DRAROVEL_Shape _shp, Int32 _num_parts, ref IntPtr _ptr, Int32 _buffer_size, ref Int32 _offset )
        {
            unchecked
            {
                Int32 i, j ;
                Int64 xoffset = 0,
                      yoffset = 0 ;
                Int64 rxcoord = 0,
                      rycoord = 0 ;
                Int64 x, y ;
                DRAROVEL_Point ptg ;

                if ( _shp.IsEmpty ) _shp.AddPart();

                Int64 zoffset = 0L;
                for( i=1; i<=_num_parts; i++ ) {
                    decodeCoordiantes_1( ref xoffset, ref yoffset, ref _ptr, _buffer_size, ref _offset ) ;
                    // rxcoord and rycoord persist across iterations, so every vertex depends on
                    // all earlier pairs. Skipping a pair would shift every later vertex.
                    rxcoord += xoffset ;
                    rycoord += yoffset ;

                    if ( isSecondarySrid )
                        ptg = __Global.GisPoint(
                                          falseX2 + rxcoord/scaleXY2,
                                          falseY2 + rycoord/scaleXY2
                                      ) ;
                    else
                        ptg = __Global.GisPoint(
                                          falseX  + rxcoord/scaleXY ,
                                          falseY  + rycoord/scaleXY
                                      ) ;

                    _shp.AddPoint( ptg );
                }

                // One Z integer is read per vertex across all parts, in part order. zoffset is not
                // reset between parts, so the deltas run through the whole shape.
                if ( hasElevation ) {
                    for( i=0; i<=_shp.GetNumParts()-1; i++ ) {
                        for( j=0; j<=_shp.GetPartSize( i )-1; j++ ) {
                            x = decodeInteger_1( ref _ptr, _buffer_size, ref _offset ) ;
                            zoffset += x ;
                            if ( isSecondarySrid )
                                setMshp( _shp, i, j, falseZ2 + zoffset/scaleZ2 ) ;
                            else
                                setMshp( _shp, i, j, falseZ  + zoffset/scaleZ  ) ;
                        }
                    }
                }

                if ( hasMeasure ) {
                    Int64 moffset = 0L;
                    for( i=0; i<=_shp.GetNumParts()-1; i++ ) {
                        for( j=0; j<=_shp.GetPartSize( i )-1; j++ ) {
                            y = decodeInteger_1( ref _ptr, _buffer_size, ref _offset ) ;
                            moffset += y ;
                            if ( isSecondarySrid )
                                setMMshp( _shp, i, j, falseM2 + moffset/scaleM2 ) ;
                            else
                                setMMshp( _shp, i, j, falseM  + moffset/scaleM  ) ;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads _num_pts delta-coded pairs into rings. A running position of exactly (-1, 0) is a
        /// separator: it opens a new part and adds no vertex. Every other position is added as a
        /// vertex to the current part. Z and M follow as running deltas over all vertices, as in
        /// decodePolyLine_1_2.
        /// </summary>
        private void decodePolygon_1_2( Int32 _num_pts, DRAROVEL_Shape _shp, ref IntPtr _ptr, Int32 _buffer_size, ref Int32 _offset )
        {
            unchecked
            {
                Int32 i, j ;
                Int64 xoffset = 0L,
                      yoffset = 0L ; 
                Int64 rxcoord = 0L,
                      rycoord = 0L ;
                Int64 x, y ;
                Int64 xjmp = 0L,
                      yjmp = 0L,
                      xtmp = 0L,
                      ytmp = 0L ;
                Boolean pstart = true ;

                for( i=1; i<=_num_pts; i++ ) {
                    decodeCoordiantes_1( ref xoffset, ref yoffset, ref _ptr, _buffer_size, ref _offset ) ;
                    rxcoord += xoffset;
                    rycoord += yoffset;

                    if ( !( ( rxcoord == -1 ) && ( rycoord == 0  ) ) ) {
                        // The first vertex after a ring boundary opens a new part and is
                        // remembered in xjmp/yjmp so the ring's closing vertex can be recognised.
                        if ( pstart ) {
                            xjmp = rxcoord ;
                            yjmp = rycoord ;
                            _shp.AddPart() ;
                            pstart = false ;
                        }
                        else
                            if (
                                ( rxcoord == xjmp  && rycoord == yjmp  ) ||
                                ( rxcoord == xtmp  && rycoord == ytmp  )
                            ) {
                                // A vertex equal to the ring start, or to the last recorded
                                // closing vertex, ends the ring; the next vertex opens a new part.
                                // For example, (0,0),(10,0),(10,10),(0,0) closes on the fourth
                                // point, which is still added to the same part.
                                pstart = true ;
                                xtmp = rxcoord ;
                                ytmp = rycoord ;
                            }
                        if ( isSecondarySrid )
                            _shp.AddPoint(
                                __Global.GisPoint(
                                          falseX2 + rxcoord/scaleXY2,
                                          falseY2 + rycoord/scaleXY2
                                    )
                            ) ;
                        else
                            _shp.AddPoint(
                                __Global.GisPoint(
                                          falseX  + rxcoord/scaleXY,
                                          falseY  + rycoord/scaleXY
                                    )
                            ) ;
                    }
                    else
                        _shp.AddPart() ;
                }

                // The delta chain for Z restarts at zero here, independent of the X/Y chain.
                if ( hasElevation ) {
                    Int64 zoffset = 0L ;
                    for( i=0; i<=_shp.GetNumParts()-1; i++ ) {
                        for( j=0; j<=_shp.GetPartSize( i )-1; j++ ) {
                            x = decodeInteger_1( ref _ptr, _buffer_size, ref _offset ) ;
                            zoffset += x ;
                            if ( isSecondarySrid )
                                setMshp( _shp, i, j, falseZ2 + zoffset/scaleZ2 ) ;
                            else
                                setMshp( _shp, i, j, falseZ + zoffset/scaleZ ) ;
                        }
                    }
                }

                if ( hasMeasure ) {
                    Int64 moffset = 0 ;
                    for( i=0; i<=_shp.GetNumParts()-1; i++ ) {
                        for( j=0; j<=_shp.GetPartSize( i )-1; j++ ) {
                            y = decodeInteger_1( ref _ptr, _buffer_size, ref _offset ) ;
                            moffset = moffset + y ;
                            if ( isSecondarySrid )
                                setMMshp( _shp, i, j, falseM2 + moffset/scaleM2 ) ;
                            else
                                setMMshp( _shp, i, j, falseM + moffset/scaleM ) ;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the topology repair on _shape with true as its second argument and returns the
        /// result cast to a polygon. The `as` cast returns null when the result is not a polygon.
        /// _useAsIs is passed straight through by ref.
        /// </summary>
        private DRAROVEL_ShapePolygon FixShapeEx(
                                          ref bool   _useAsIs,
                                          DRAROVEL_Shape _shape
                                          )
        {
            DRAROVEL_Topology topology_tmp = new DRAROVEL_Topology();
            try
            {
                return topology_tmp.FixShapeEx(_shape, true, ref _useAsIs) as DRAROVEL_ShapePolygon;
            }
            finally {
                // The temporary topology object is released in finally, so it is freed even when
                // FixShapeEx throws.
                Object topology_obj = topology_tmp;
                __Global.FreeObject( ref topology_obj ) ;
                topology_tmp = (DRAROVEL_Topology) topology_obj;
            }
        }

        /// <summary>
        /// Advances both the write index and the running size by sz without writing anything,
        /// leaving that many positions as they were.
        /// </summary>
        private void addSmallInt(
                             ref int index,
                             uint sz, 
                             ref long size
                             )
        {
            unchecked
            {
                index += (int)sz;
                size  += (long)sz;
            }
        }

        /// <summary>
        /// Stores b at buf[index], then advances index and size by sz. buf is not grown, so an
        /// index past its end throws IndexOutOfRangeException.
        /// </summary>
        private void assignByte(
                             ref byte[]  buf,
                             ref int     index,
                             byte b,
                             uint sz, 
                             ref long size
                             )
        {
            unchecked
            {
                buf[index] = b ;
                index += (int)sz;
                size  += (long)sz;
            }
        }

        /// <summary>
        /// Writes _value in the format decodeInteger_1 reads: the first byte holds the low 6 bits,
        /// the sign in bit 6 and continue in bit 7; later bytes hold 7 bits each. For example, -69
        /// becomes 0xC5 0x01. _value is ref and is shifted down as it is written, so the caller's
        /// variable ends at 0.
        /// </summary>
        private void encodeInteger_1(
                             ref byte[]     _buf,
                             ref Int32      _offset,
                             ref long       _value,
                             ref long       _size
                             )
        {
            unchecked
            {
                byte b ;
                bool first = true ;

                bool minus = _value < 0 ;
                if ( minus ) _value = -_value;

                // Outside isNewVersion, a magnitude above 0x7fffffff writes nothing and leaves
                // _offset and _size unchanged.
                if ( isNewVersion ) {
                    if ( _value > 0x7fffffffffffffff ) return ;
                }
                else {
                    if ( _value > 0x7fffffff )  return ;
                }
                // Each pass emits one group. The loop ends on the byte after which no bits remain,
                // and that byte is written without the continue bit.
                do {
                    if ( first ) {
                        b = (byte)( (byte)_value & 0x3f );
                        _value = _value >> 6 ;
                        if ( minus ) b = (byte)(b | 0x40);
                        if ( _value != 0 ) {
                            b = (byte)(b | 0x80);
                            assignByte( ref _buf, ref _offset, b, 1, ref _size ) ;
                        }
                        else {
                            assignByte( ref _buf, ref _offset, b, 1, ref _size ) ;
                            break ;
                        }
                        first = false ;
                    }
                    else {
                        b = (byte)( (byte)_value & 0x7f );
                        _value = _value >> 7 ;
                        if ( _value != 0 ) {
                            b = (byte)(b | 0x80);
                            assignByte( ref _buf, ref _offset, b, 1, ref _size ) ;
                        }
                        else {
                            assignByte( ref _buf, ref _offset, b, 1, ref _size ) ;
                            break ;
                        }
                    }
                } while ( true ) ;
            }
        }
        #endregion
    } // DRAROVEL_LayerSqlSdeAbstract
} // namespace LorlaRel.NDK
