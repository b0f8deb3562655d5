/*
 * Reads and writes the main (.shp) and index (.shx) streams of a shapefile on top of a shared base
 * class that provides header reading and integer I/O. Each class keeps a per-cursor state array,
 * grown on CursorOpen and trimmed on CursorClose, so several cursors can share one stream while
 * holding their own record and buffers. The SHP side reads a record header, maps the numeric type
 * code to a shape type and dimension, then loads the raw content into the cursor's buffer, which
 * the returned record wraps. The SHX side computes the record count from the bytes left after the
 * header and seeks to fixed-size entries by uid. Nested MetaClass singletons construct instances
 * of each class.
 */
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <inheritdoc/>
    public class DRAROVEL_FileSHP : DRAROVEL_FileSHPInternal
    {
        #pragma warning disable 1591

        #region private

        /// <summary>
        /// Per-cursor SHP state: in-use flag, last record read, a reusable content buffer, and the
        /// buffer's allocated size. The size is kept separately because the buffer grows in 64 KiB
        /// steps and is usually larger than the last record's content.
        /// </summary>
        public struct T_cursorStateSHP
        {
          public bool curInUse ;
          public DRAROVEL_RecordSHP curRec ;
          public byte[] curBuf ;
          public int curBufSize ;
        }

        /// <summary>
        ///   Cursors state array.
        /// </summary>
        private T_cursorStateSHP[] curState ;

        /// <summary>
        ///   Writes a block of zeroed bytes to the stream.
        /// </summary>
        /// <param name="_size">
        ///   number of bytes to write
        /// </param>
        private void writeDataEmpty(
           int _size
        )
        {
            byte[] buf ;
            int I ;

            // Sizes of zero or less write nothing; for example, _size 16 writes sixteen zero bytes
            // through WriteBuffer, and the temporary buffer is released right after.
            if ( _size > 0 )
            {
                buf = new byte[_size] ;
                for ( I = 0 ; I <= _size - 1 ; I++ )
                {
                    buf[I] = 0 ;
                }
                TStreamExtender.WriteBuffer( this, buf, _size ) ;
                SystemUnit.SetLength( ref buf, 0 ) ;
                buf = null ;
            }
        }

        #endregion private

        #region public

        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_FileSHP(
           string _path,
           DRAROVEL_StreamMode _mode,
           DRAROVEL_ReadWriteEvent _onread,
           DRAROVEL_ReadWriteEvent _onwrite
        ) : base( _path, _mode, _onread, _onwrite )
        {
        }

        /// <inheritdoc/>
        public override void CursorOpen(
           int _cursor
        )
        {
            // Grows the array so that index _cursor is valid while existing slots keep their
            // state; for example, with length 2 and cursor 4 the length becomes 5, and slots 2 and
            // 3 stay default, meaning not in use.
            if ( _cursor >= SystemUnit.Length( curState ) )
            {
                SystemUnit.SetLength( ref curState,  _cursor + 1 ) ;
            }

            curState[_cursor].curInUse = true ;
            // ReadHeader ignores the cursor here and reads the base header from the current stream
            // position.
            ReadHeader( _cursor );
        }

        /// <inheritdoc/>
        public override void CursorClose(
           int _cursor
        )
        {
            int I ;

            // Precondition: _cursor must index an existing slot, normally one opened by
            // CursorOpen.
            curState[_cursor].curInUse = false ;

            // Trims free slots from the end down to the last in-use one; for example, [used, free,
            // free] becomes length 1, while a free slot below a used one stays. Trimmed slots lose
            // their buffers with them.
            for ( I = curState.Length - 1 ; I >= 0 ; I-- )
            {
                if (! curState[I].curInUse )
                {
                    SystemUnit.SetLength( ref curState,  I ) ;
                }
                else
                {
                    break ;
                }
            }
        }

        /// <summary>
        ///   Reads a *.shp header from the stream.
        /// </summary>
        public void ReadHeader(
           int _cursor
        )
        {
            // The cursor is unused on the SHP side; unlike SHX, no per-cursor position is
            // recorded.
            ReadHeader() ;
        }

        /// <summary>
        ///   Reads a *.shp record from the stream.
        /// </summary>
        /// <param name="_result">
        ///   read record
        /// </param>
        /// <param name="_cursor">
        ///   cursor representing table
        /// </param>
        public void ReadRecord(
           ref DRAROVEL_RecordSHP _result ,
           int _cursor
        )
        {
            // Precondition: the stream is at the start of a record. The number and the content
            // length are read with readIntegerBE, and the shape type code that follows is read
            // with readIntegerLE.
            curState[_cursor].curRec.RecordNumber = readIntegerBE() ;
            curState[_cursor].curRec.ContentLength = readIntegerBE() ;
            curState[_cursor].curRec.ShapeTypeEx = readIntegerLE() ;
            // Codes 1, 3, 5 and 8 give 2D point, arc, polygon and multipoint; adding 10 gives ZM
            // and adding 20 gives M, so 13 is an arc with ZM. Code 31 is a ZM multipatch, and any
            // other code, 0 included, sets both fields to unknown.
            switch ( curState[_cursor].curRec.ShapeTypeEx )
            {
                case 1:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypePoint ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionType2D ;
                    break;
                case 11:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypePoint ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeZM ;
                    break;
                case 21:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypePoint ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeM ;
                    break;
                case 3:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypeArc ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionType2D ;
                    break;
                case 13:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypeArc ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeZM ;
                    break;
                case 23:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypeArc ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeM ;
                    break;
                case 5:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionType2D ;
                    break;
                case 15:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeZM ;
                    break;
                case 25:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeM ;
                    break;
                case 8:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionType2D ;
                    break;
                case 18:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeZM ;
                    break;
                case 28:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeM ;
                    break;
                case 31:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPatch ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeZM ;
                    break;
                default:
                    curState[_cursor].curRec.ShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown ;
                    curState[_cursor].curRec.Dimension = DRAROVEL_DimensionType.gisDimensionTypeUnknown ;
                    break;
            }

            // Loads the rest of the record content into this cursor's buffer and throws on a bad
            // length; its return value is not used.
            ReadOffset( _cursor ) ;

            // Contents is built over the cursor's buffer at offset 0; only the first ContentLength
            // * 2 - 4 bytes belong to this record, because the buffer can be larger.
            curState[_cursor].curRec.Contents
                = new DRAROVEL_Bytes( curState[_cursor].curBuf, 0 ) ;
            _result = curState[_cursor].curRec ;

        }

        /// <summary>
        ///   Writes a *.shp header to the stream.
        /// </summary>
        /// <param name="_value">
        ///   readed value for main entry
        /// </param>
        public void WriteRecord(
           DRAROVEL_RecordSHP _value
        )
        {
            // Writes the same three-field header that ReadRecord consumes, deriving the type code
            // from shape type and dimension through ShapeTypeToInt; WriteGeometry then supplies
            // the content.
            writeIntegerBE( _value.RecordNumber ) ;
            writeIntegerBE( _value.ContentLength ) ;
            writeIntegerLE( ShapeTypeToInt( _value.ShapeType, _value.Dimension ) ) ;
        }

        /// <summary>
        ///   Reads shp content. Support for MultiPatch shape.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor count
        /// </param>
        /// <returns>
        ///   Offset read.
        /// </returns>
        public int ReadOffset(
           int _cursor
        )
        {
            // readout raw buffer
            int len ;

            // Handle invalid content length
            if ( curState[_cursor].curRec.ContentLength  < 0 )
            {
                // A negative content length is treated as empty content rather than as a negative
                // byte count.
                len = 0;
            }
            else
            {
                // ContentLength counts 16-bit words and includes the 4-byte type code already
                // read, so the bytes left are words * 2 - 4; 10 words give 16 bytes, 2 words give
                // 0, and 0 or 1 word give a negative value that fails the range check below.
                len 
                    = curState[_cursor].curRec.ContentLength * 2 - 4;
            }
            // Accepted lengths run from 0 to just under 134217728 bytes (128 MiB); anything
            // outside this range takes the exception path.
            if (
                  ( len >= 0 )
                && ( len < 134217728 /* 128MB */)
               )
            {
                // The buffer only grows, rounded up to the next multiple of 65536 strictly above
                // len; len 70000 gives (1 + 1) * 65536 = 131072, and len 65536 also gives 131072.
                // Smaller later records reuse the buffer without reallocating.
                if ( len > curState[_cursor].curBufSize )
                {
                    curState[_cursor].curBufSize
                        = ( len / 65536 + 1 ) * 65536;

                    SystemUnit.SetLength( ref curState[_cursor].curBuf,  curState[_cursor].curBufSize ) ;
                }
            }
            else
            {
                // Invalid file contents.
                curState[_cursor].curBufSize = 0;

                // The cursor's buffer is dropped before EGIS_Exception is raised with the
                // bad-format message and the file path.
                SystemUnit.SetLength( ref curState[_cursor].curBuf,  curState[_cursor].curBufSize ) ;

                throw new EGIS_Exception(
                          __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ),
                          filePath, 0
                      ) ;
            }

            if ( len > 0 )
            {
                // Reads exactly len bytes into the start of the buffer; both branches return 0.
                Read(curState[_cursor].curBuf, len );
                return 0 ;
            }
            else
            {
                return 0 ;
            }
        }

        /// <summary>
        ///   Write shp content. Support for MultiPatch shape.
        ///   curRec must contain shape descirbe of the shape.
        /// </summary>
        /// <param name="_shp">
        ///   shape to write
        /// </param>
        public void WriteGeometry(
           DRAROVEL_Shape _shp
        )
        {
            double  m ;

            // Layout order is parts, then part types for multipatch only, then points, then the Z
            // block, then the M block. Each size argument is the byte count handed to WriteBuffer.
            // Precondition: the record header has already been written with WriteRecord.
            TStreamExtender.WriteBuffer(
            this ,
            _shp.Parts ,
            _shp.PartsSize
            );

            if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPatch )
            {
                TStreamExtender.WriteBuffer(
                this ,
                _shp.PartTypes ,
                _shp.PartTypesSize
                );
            }

            TStreamExtender.WriteBuffer(
            this ,
            _shp.Points ,
            _shp.PointsSize
            ) ;

            // A Z block is written for Z or ZM dimensions and for every multipatch.
            if (
                ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ
                  || _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM
                )
                || _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPatch
               )
            {
                // A point writes a single height taken from its point instead of a
                // range and an array.
                if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint )
                {
                    m = _shp.GetPoint3D( 0, 0 ).Z ;
                    Write( m ) ;
                }
                else
                {
                    // Shapes other than a point write the Z range as min then max, followed by the
                    // Z array.
                    m = _shp.PointsZMin ;
                    Write( m ) ;
                    m = _shp.PointsZMax ;
                    Write( m ) ;
                    TStreamExtender.WriteBuffer(
                    this ,
                    _shp.PointsZ ,
                    _shp.PointsZSize
                    ) ;
                }
            }

            // An M block is written for M or ZM dimensions and for every multipatch; a point
            // writes one M value, and other shapes write the range and the array.
            if (
                ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeM
                  || _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM
                )
                || _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPatch
               )
            {

                if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint )
                {
                    m = _shp.GetPoint3D( 0, 0 ).M ;
                    Write( m ) ;
                }
                else
                {
                    m = _shp.PointsMMin ;
                    Write( m ) ;
                    m = _shp.PointsMMax ;
                    Write( m ) ;
                    TStreamExtender.WriteBuffer(
                    this ,
                    _shp.PointsM ,
                    _shp.PointsMSize
                    ) ;
                }
            }
            else
            {
                // This branch is reached only with dimension Z, because ZM already took the branch
                // above. It writes a zero-filled M block after the Z block: a single 0.0 for a
                // point, otherwise a 0.0 range plus as many zero bytes as the Z array occupies.
                if ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZ
                     || _shp.Dimension == DRAROVEL_DimensionType.gisDimensionTypeZM
                   )
                {
                    if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint )
                    {
                        m = 0.0 ;
                        Write( m ) ;
                    }
                    else
                    {
                        m = 0.0 ;
                        Write( m ) ;
                        Write( m ) ;
                        writeDataEmpty( _shp.PointsZSize ) ;
                    }
                }
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_FileSHPInternal.MetaClass GetMetaClass()
        {
            // Returns the shared singleton, not a new metaclass per file.
            return MetaClass.fInstance ;
        }

        #endregion public

        /// <inheritdoc/>
        protected override void doDestroy(
        )
        {
            int I  ;
            
            // Frees every cursor buffer before the base teardown runs.
            for ( I = 0 ; I <= SystemUnit.Length( curState ) - 1 ; I++ )
            {
                SystemUnit.SetLength( ref curState[I].curBuf,  0 ) ;
            }
              
             base.doDestroy() ;
        }
    
        #region FileSHP_MetaClass
        /// <inheritdoc/>
        public     new class MetaClass : DRAROVEL_FileSHPInternal.MetaClass
        {
            /// <summary>
            ///   Singleton.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            ///   Singleton.
            /// </summary>
            public static MetaClass Instance
            {
                // Every caller gets the same fInstance, created once during static initialization.
                get
                {
                    return fInstance;
                }
            }


            /// <inheritdoc/>
            public override System.Type ActualType
                {
                    get
                    {
                        // Reports the concrete class that @new builds, so both stay in step.
                        return typeof( DRAROVEL_FileSHP ) ;
                    }
                }

            /// <inheritdoc/>
            public override object @new(
                   string _path,
                   DRAROVEL_StreamMode _mode,
                   DRAROVEL_ReadWriteEvent _onread,
                   DRAROVEL_ReadWriteEvent _onwrite
                )
                {
                    // Factory path that creates a file object through the metaclass with the same
                    // arguments as the public constructor.
                    return new DRAROVEL_FileSHP (
                        _path,
                        _mode,
                        _onread,
                        _onwrite
                    ) ;
                }

        }
        #endregion

        #pragma warning restore 1591
    }

    /// <inheritdoc/>
    public class DRAROVEL_FileSHX : DRAROVEL_FileSHPInternal
    {
        #pragma warning disable 1591

        #region private

        /// <summary>
        /// Per-cursor SHX state: in-use flag, last index entry read, and the stream position where
        /// index entries begin, which lies just after the header.
        /// </summary>
        public struct T_cursorStateSHX
        {
          public bool curInUse ;
          public DRAROVEL_RecordSHX curRec ;
          public int curPos ;


        }

        private T_cursorStateSHX[] curState ;
        
        /// <summary>
        ///   All records count.
        /// </summary>
        private int allRecCount ;

        #endregion private

        #region public

        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_FileSHX(
           string _path,
           DRAROVEL_StreamMode _mode,
           DRAROVEL_ReadWriteEvent _onread,
           DRAROVEL_ReadWriteEvent _onwrite
        ) : base( _path, _mode, _onread, _onwrite )
        {
        }

        /// <inheritdoc/>
        public override void CursorOpen(
           int _cursor
        )
        {
            // Same growth rule as the SHP side: existing slots are kept, and new ones start not in
            // use.
            if (_cursor >= SystemUnit.Length( curState ) )
            {
                SystemUnit.SetLength(ref curState, _cursor + 1);
            }

            curState[_cursor].curInUse = true;
            ReadHeader(_cursor);
        }

        /// <inheritdoc/>
        public override void CursorClose(
           int _cursor
        )
        {
            int I ;

            // Same trimming as the SHP side: only free slots at the end of the array are removed.
            curState[_cursor].curInUse = false;

            for (I = curState.Length - 1; I >= 0; I--)
            {
                if (!curState[I].curInUse)
                {
                    SystemUnit.SetLength(ref curState, I);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        ///   Reads a *.shx header from the stream.
        /// </summary>
        /// <param name="_cursor">
        ///   cursor representing table
        /// </param>
        public unsafe void ReadHeader(
            int _cursor
        )
        {
            // After the base header, the current position marks the first entry. The count is the
            // remaining bytes divided by the unmanaged size of DRAROVEL_RecordSHX, and integer
            // division drops a trailing partial entry. allRecCount is shared, so the last cursor
            // to read the header sets it.
            base.ReadHeader();

            curState[_cursor].curPos = (int)this.Position;
            allRecCount = (int)((this.Size - curState[_cursor].curPos) / sizeof(DRAROVEL_RecordSHX));
        }

        /// <summary>
        ///   Reads a *.shx record from the stream.
        /// </summary>
        /// <param name="_uid">
        ///   shape uid
        /// </param>
        /// <param name="_cursor">
        ///   cursor representing table
        /// </param>
        /// <returns>
        ///   read record
        /// </returns>
        public unsafe DRAROVEL_RecordSHX ReadRecord(
            int _uid,
            int _cursor
        )
        {
            // Uids are 1-based: with curPos 100 and an 8-byte entry, uid 3 seeks to 100 + 2 * 8 =
            // 116. The uid is not compared with RecordsCount here, and ReadHeader must already
            // have set curPos for this cursor.
            Position = curState[_cursor].curPos + (_uid - 1) * sizeof(DRAROVEL_RecordSHX);

            // The stored offset is in 16-bit words and is doubled to bytes, so a stored 50 becomes
            // byte 100; ContentLength is kept in words.
            curState[_cursor].curRec.Offset = readIntegerBE() * 2;
            curState[_cursor].curRec.ContentLength = readIntegerBE();

            return curState[_cursor].curRec ;
        }

        /// <summary>
        ///   Writes a *.shx header to the stream.
        /// </summary>
        /// <param name="_offset">
        ///   offset to *.shp stream
        /// </param>
        /// <param name="_value">
        ///   readed value for main entry
        /// </param>
        public void WriteRecord(
            int _offset,
            DRAROVEL_RecordSHP _value
        )
        {
            // The inverse of ReadRecord: the byte offset is halved with integer division, so it is
            // expected to be even, and the content length is copied unchanged in words from the
            // SHP record.
            writeIntegerBE(_offset / 2);
            writeIntegerBE(_value.ContentLength);
        }

        /// <inheritdoc/>
        public int RecordsCount
        {
            get
            {
                // Holds the value from the most recent ReadHeader on any cursor, and 0 before any
                // header has been read.
                return allRecCount ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_FileSHPInternal.MetaClass GetMetaClass()
        {
            // Returns the shared SHX singleton.
            return MetaClass.fInstance ;
        }

        #endregion public
    
        #region FileSHX_MetaClass
        /// <inheritdoc/>
        public     new class MetaClass : DRAROVEL_FileSHPInternal.MetaClass
        {
            /// <summary>
            ///   Singleton.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            ///   Singleton.
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    // Every caller gets the same fInstance, created once during static
                    // initialization.
                    return fInstance;
                }
            }


            /// <inheritdoc/>
            public override System.Type ActualType
                {
                    get
                    {
                        // Reports the concrete class that @new builds, so both stay in step.
                        return typeof( DRAROVEL_FileSHX ) ;
                    }
                }

            /// <inheritdoc/>
            public override object @new(
                   string _path,
                   DRAROVEL_StreamMode _mode,
                   DRAROVEL_ReadWriteEvent _onread,
                   DRAROVEL_ReadWriteEvent _onwrite
                )
                {
                    // Factory path that creates an index file object through the metaclass with
                    // the constructor's arguments.
                    return new DRAROVEL_FileSHX (
                        _path,
                        _mode,
                        _onread,
                        _onwrite
                    ) ;
                }

        }
        #endregion

        #pragma warning restore 1591
    }
}
