/*
 * Serves an SDE-style layer through an ADO database object, reading geometry in whatever storage
 * the layer uses and writing records back. Geometry reads take one of three paths. For Oracle with
 * an ST_GEOMETRY cast, the blob is assembled from numbered parts read through table slot 2. For
 * geometry or geography storage, the column is read as a SQL Server object or as raw bytes. Any
 * other storage is read as a variant and decoded as SDE binary or WKB. The decoded shape is then
 * copied into that cursor's reusable buffers. Writes branch on `storageName`: BLOB and LOB storage
 * gather parameters and run a command at post time, with `macroSdeAppend` recording whether it
 * appends or updates, while other storage posts through an updatable select.
 */
using System;
using System.IO;

using Microsoft.Win32;

using Microsoft.SqlServer.Types;
using LorlaRel.RTL;
using LorlaRel.NDK;

using PointsArray = LorlaRel.NDK.DRAROVEL_Points;
using PartsArray = LorlaRel.NDK.DRAROVEL_Parts;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Class to parse SDE-Arcgis database connections.
    /// </summary>
    public class DRAROVEL_LayerSqlSdeAdo : DRAROVEL_LayerSqlSdeAbstract
    {
        protected internal override String sqlQueryNameGEOUID(
            int _cursor
        )
        {
            // A negative `fixGEOUID` means unresolved. The database picks between the two
            // candidate names and the chosen index is cached, so the lookup runs once per layer
            // unless it yields a negative index.
            if ( fixGEOUID < 0 ) {
                fixGEOUID = oGisDb.sqlQueryNameGEOUID(getCmdGEOUID(0),
                                                      getCmdGEOUID(1), _cursor);
            }

            return getCmdGEOUID(fixGEOUID);
        }

        protected internal override object sqlQueryGetGEOUID(
            int _cursor
        )
        {
            return oGisDb.sqlQueryGetGEOUID(sqlQueryNameGEOUID(_cursor), _cursor);
        }

        protected internal override object sqlQueryGetNUMOFPTS(
            int _cursor
        )
        {
            // The point count is read from the cursor's current row, like the uid.
            return oGisDb.sqlQueryGetField(getCmdNUMOFPTS(), _cursor);
        }

        protected internal override void sqlQueryGetGeometry(
            int                 _uid,
            DRAROVEL_ShapeType      _shapetype,
            int                 _points,
            int                 _cursor
        )
        {
            object geom = null;
            object blobGeomVar = null;
            SqlGeometry blobGeomObj;
            SqlGeography blobGeomGeo;
            MemoryStream blobGeomStream;
            BinaryWriter blobGeomBinaryWriter;
            byte[] blobGeomPtr = null;
            int blobSize = 0;
            int i;
            object m;
            int b, e;

            // Cleared first, so the early return for a zero-size Oracle blob leaves no stale
            // shape.
            cursorSql[_cursor].currShape = null;

            // `geometryFieldCast` is compared with the uppercased cast text. On this path, part 0
            // of the record holds the blob's total size, and the data follows in parts 1, 2 and
            // onward.
            if ( oGisDb.IsOracle &&
                 ( geometryFieldCast == LorlaRel.RTL.__Global.UpperCase( ".ST_GEOMETRY" ) ) )
            {
                try
                {
                    sqlTableOpenReadEx( 2, nameTableGeometry, _uid, 0 ) ;

                    blobSize = __Global.VarToInt32( oGisDb.sqlTableGetField( 2, nameColumnGeometry ) );
                    // Slot 2 is closed on both success and failure, so the part reads below can
                    // reopen it.
                    oGisDb.sqlTableClose( 2 ) ;
                }
                catch ( Exception )
                {
                    blobSize = 0;
                    oGisDb.sqlTableClose( 2 ) ;
                }

                // A zero size, whether read as zero or caused by a failed read, ends the call with
                // no shape.
                if ( blobSize == 0 )
                {
                    return; // error
                }

                // The result is a byte array indexed 0 to `blobSize`-1, into which the parts are
                // copied.
                geom = LorlaRel.RTL.__Global.VarArrayCreate( new int[] { 0, blobSize - 1 }, LorlaRel.RTL.VarType.Byte );

                i = 1;
                // `b` is one past the last part number. For example, `blobSize` 10000 with a
                // buffer size of 4000 gives ceil(2.5)=3, so `b` is 4 and parts 1, 2 and 3 are
                // read.
                b = (int)Math.Ceiling( 1.0 * blobSize / getBufferSize() ) + 1;
                do
                {
                    try
                    {
                        sqlTableOpenReadEx( 2, nameTableGeometry, _uid, i );

                        m = oGisDb.sqlTableGetField( 2, nameColumnGeometry ) ;
                        e = LorlaRel.RTL.__Global.VarArrayHighBound( m, 1 );
                        // Part `i` lands at offset bufferSize*(i-1); with a buffer size of 4000,
                        // part 2 fills bytes 4000 to 7999.
                        for ( int l = 0; l <= e; l++ )
                        {
                            ((System.Array)(geom)).SetValue(LorlaRel.RTL.__Global.VarArrayGetItem( m, l ), getBufferSize() * (i - 1) + l );
                        }

                        oGisDb.sqlTableClose( 2 ) ;

                        m = LorlaRel.RTL.__Global.Unassigned();
                    }
                    catch ( Exception )
                    {
                        // A failed part discards the assembled bytes by setting `geom` to
                        // unassigned, so the later decode produces no shape.
                        oGisDb.sqlTableClose( 2 ) ;
                        m = LorlaRel.RTL.__Global.Unassigned();
                        geom = LorlaRel.RTL.__Global.Unassigned();
                    }

                    ++i ;
                }
                while ( i != b );
            }
            else if ( storTypeIsGeometry() || storTypeIsGeography() )
            {
                // The provider may return a SQL Server object. When it returns none, the raw bytes
                // are read instead, and `blobSize` receives their length by ref.
                blobGeomVar = oGisDb.sqlQueryGetGeomObj( getCmdGEOMETRY(), _cursor );
                if ( blobGeomVar == null )
                {
                    blobGeomPtr = oGisDb.sqlQueryGetGeomPtr( getCmdGEOMETRY(), _cursor, ref blobSize );
                }
            }
            else
            {
                // For other storage, the column comes back as a variant; the final flag is false
                // here, unlike the PostGIS read.
                geom = oGisDb.sqlQueryGetGeomVAR( getCmdGEOMETRY(), "", _cursor, false );
            }

            cursorSql[_cursor].currShape.Free();
            try
            {
                if ( storTypeIsGeometry() )
                {
                    if ( blobGeomVar != null )
                    {
                        blobGeomObj = blobGeomVar as SqlGeometry ;
                        if ( blobGeomObj != null )
                        {
                            // `Write` serializes the object in SQL Server's native binary format,
                            // which `GisCreateShapeFromSqlGeometry` decodes using the stream
                            // length. The writer and stream are disposed in `finally` even if
                            // decoding throws.
                            blobGeomStream = new MemoryStream( ) ;
                            blobGeomBinaryWriter = new BinaryWriter( blobGeomStream ) ;
                            try
                            {
                                blobGeomObj.Write( blobGeomBinaryWriter );
                                cursorSql[_cursor].currShape =
                                    __Global.GisCreateShapeFromSqlGeometry( blobGeomStream.ToArray(), (int)blobGeomStream.Length ) ;
                            }
                            finally
                            {
                                blobGeomBinaryWriter.Dispose() ;
                                blobGeomStream.Dispose() ;
                            }
                        }
                    }
                    else if ( blobGeomPtr != null )
                    {
                        cursorSql[_cursor].currShape =
                            __Global.GisCreateShapeFromSqlGeometry( blobGeomPtr, blobSize ) ;
                    }
                }
                else if ( storTypeIsGeography() )
                {
                    if ( blobGeomVar != null )
                    {
                        blobGeomGeo = blobGeomVar as SqlGeography ;
                        if ( blobGeomGeo != null )
                        {
                            // Same handling as the geometry branch, using the geography serializer
                            // and decoder.
                            blobGeomStream = new MemoryStream( ) ;
                            blobGeomBinaryWriter = new BinaryWriter( blobGeomStream ) ;
                            try
                            {
                                blobGeomGeo.Write( blobGeomBinaryWriter );
                                cursorSql[_cursor].currShape =
                                    __Global.GisCreateShapeFromSqlGeography( blobGeomStream.ToArray(), (int)blobGeomStream.Length ) ;
                            }
                            finally
                            {
                                blobGeomBinaryWriter.Dispose() ;
                                blobGeomStream.Dispose() ;
                            }
                        }
                    }
                    else if ( blobGeomPtr != null )
                    {
                        cursorSql[_cursor].currShape =
                            __Global.GisCreateShapeFromSqlGeography( blobGeomPtr, blobSize ) ;
                    }
                }
                else if ( storTypeIsBinary() || storTypeIsLob() || storTypeIsStGeometry() )
                {
                    // SDE compressed binary needs the expected shape type, point count and uid,
                    // which the other decoders do not take.
                    cursorSql[_cursor].currShape =
                        createFromSCB( geom, _shapetype, _points, _uid ) ;
                }
                else
                {
                    // The WKB decode is given uid -1; the record uid is applied afterwards, when
                    // `Recreate` copies the shape into a cursor buffer.
                    cursorSql[_cursor].currShape =
                        __Global.GisCreateShapeFromWKB( geom, null, null, false, -1, this ) ;
                }
            }
            catch ( Exception )
            {
                cursorSql[_cursor].currShape.Free() ;
                cursorSql[_cursor].currShape = null ;
            }

            if ( cursorSql[_cursor].currShape == null )
            {
                return ;
            }

            // Each supported type is copied into the cursor's buffer of that type and the
            // temporary is freed. This switch covers multipatch but has no case for complex
            // shapes, which fall to the default and yield no shape.
            switch ( cursorSql[_cursor].currShape.ShapeType )
            {
                case DRAROVEL_ShapeType.gisShapeTypePoint :
                    cursorSql[_cursor].currPoint.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currPoint;
                    break ;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
                    cursorSql[_cursor].currMultipoint.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currMultipoint;
                    break ;
                case DRAROVEL_ShapeType.gisShapeTypeArc :
                    cursorSql[_cursor].currArc.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currArc;
                    break ;
                case DRAROVEL_ShapeType.gisShapeTypePolygon :
                    cursorSql[_cursor].currPolygon.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currPolygon;
                    break ;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPatch :
                    cursorSql[_cursor].currMultiPatch.Recreate(
                        cursorSql[_cursor].currShape, null, false, _uid, this
                    );
                    cursorSql[_cursor].currShape.Free();
                    cursorSql[_cursor].currShape =
                        cursorSql[_cursor].currMultiPatch;
                    break ;
                default :
                    cursorSql[_cursor].currShape = null ;
                    break ;
            }
        }

        protected internal override void sqlTableAppend(
            int     _id,
            string  _table
        )
        {
            // `storageName` is compared with uppercased suffixes. BLOB and LOB storage switch the
            // database to text parameters and only gather the slot's parameters here; the INSERT
            // itself runs in `sqlTablePost`, chosen because `macroSdeAppend` is true.
            if ( storageName == LorlaRel.RTL.__Global.UpperCase( ".BLOB" ) ||
                 storageName == LorlaRel.RTL.__Global.UpperCase( ".LOB" ) )
            {
                oGisDb.UseTextParameters = true ;
                macroSdeAppend = true ;
                prepareParamsCommand( _table, oGisDb.sqlGetParams( _id ) ) ;
            }
            else
            {
                // Other storage turns text parameters off and appends through an updatable select,
                // filtered with uid -1 rather than a record id.
                oGisDb.UseTextParameters = false ;

                String sql = prepareSelectCommand(
                                  _table,
                                  prepareFilterUid( _table, -1 )
                                ) ;

                oGisDb.sqlTableAppend(
                    _id,
                    sql
                );
            }
        }

        protected internal void sqlTableOpenReadEx(
            int     _id,
            string  _table,
            int     _uid,
            int     _part
        )
        {
            // Selects one part of one record; the Oracle read uses part 0 for the size and parts
            // from 1 upward for the data.
            string sql = prepareSelectCommandEx( _table, _uid, _part );
            oGisDb.sqlTableOpenRead( _id, sql );
        }

        protected internal override void sqlTableOpenWrite(
            int     _id,
            string  _table,
            string  _uidCol,
            int     _uidVal
        )
        {
            if ( storageName == LorlaRel.RTL.__Global.UpperCase( ".BLOB" ) ||
                 storageName == LorlaRel.RTL.__Global.UpperCase( ".LOB" ) )
            {
                // False makes `sqlTablePost` run the update command for BLOB and LOB storage.
                // `UseTextParameters` is not set here, so it keeps its last value.
                macroSdeAppend = false ;
                prepareParamsCommand( _table, oGisDb.sqlGetParams( _id ) ) ;
            }
            else
            {
                // Other storage opens the row whose uid column equals `_uidVal` for in-place
                // editing.
                string sql = prepareSelectCommand(
                                 _table, prepareFilterUid( _table, _uidVal )
                             ) ;

                oGisDb.sqlTableOpenWrite( _id,
                    sql
                ) ;
            }
        }

        /// <summary>
        /// BLOB and LOB storage run an explicit INSERT or UPDATE. For other storage, the row opened
        /// through the updatable select is posted.
        /// </summary>
        protected internal override void sqlTablePost(
            int _id
        )
        {
            if ( storageName == LorlaRel.RTL.__Global.UpperCase( ".BLOB" ) ||
                 storageName == LorlaRel.RTL.__Global.UpperCase( ".LOB" ) )
            {
                if ( macroSdeAppend )
                {
                    // The command is built for `TableFeatures` from the gathered parameters, not
                    // from the `_table` passed to append or open.
                    oGisDb.sqlExec(
                        prepareAppendCommandEx(
                          TableFeatures,
                          oGisDb.sqlGetParams( _id )
                        )
                    ) ;
                }
                else
                {
                    oGisDb.sqlExec(
                        prepareUpdateCommandEx(
                          TableFeatures,
                          oGisDb.sqlGetParams( _id )
                        )
                    ) ;
                }
            }
            else
                oGisDb.sqlTablePost( _id ) ;
        }

        protected internal override void sqlTableSetGeometry(
            int                     _id,
            string                  _name,
            DRAROVEL_Shape              _shp
        )
        {
            object blob = null ;
            _shp.ExportToWKB( ref blob );
        }

        protected internal override Int32 bindFieldInternal(
            string _field,
            int _cursor
        )
        {
            return oGisDb.sqlBindField( _field, _cursor );
        }

        protected internal override Object getBindedFieldInternal(
            object _shape,
            int _field,
            int _cursor
        )
        {
            if (_shape is DRAROVEL_Shape) {
                if (((DRAROVEL_Shape)_shape).IsEditable) {
                    if (macroFetchRecord(((DRAROVEL_Shape)_shape).Uid, _cursor)) {
                        // perform actuall record table fetching
                        oGisDb.sqlGetBindedField(-1, true, _cursor);
                    }
                }

                // If the cursor holds a different shape, it is repositioned with `GetShape` and
                // the field is read with refetch. Otherwise the current buffer is read as it
                // stands, keeping edits not yet posted.
                if (cursorSql[_cursor].currShape == null
                    || cursorSql[_cursor].currShape.Uid !=
                       ((DRAROVEL_Shape)_shape).Uid) {

                    cursorSql[_cursor].currShape =
                        GetShape(((DRAROVEL_Shape)_shape).Uid, _cursor);
                    return oGisDb.sqlGetBindedField(_field, true, _cursor);
                } else {
                    return oGisDb.sqlGetBindedField(
                               _field,
                               false,
                               _cursor
                           ); // shape on old buffer position, may contain unsaved data
                }
            }
            // A non-shape argument gives an unassigned value.
            return LorlaRel.RTL.__Global.Unassigned();
        }

        /// <summary>
        /// Destroy instance.
        /// </summary>
        override protected void doDestroy()
        {
            // The database object is released before the base teardown runs.
            oGisDb.Free( ) ;
            base.doDestroy() ;
        }
        /// <summary>
        /// Create the instance.
        /// </summary>
        public DRAROVEL_LayerSqlSdeAdo(
        ) : base() {
              oGisDb = new DRAROVEL_DbAdo( ) ;
        }

        /// <inheritdoc/>
        public override void Build(
            string           _path   ,
            DRAROVEL_Extent      _extent ,
            DRAROVEL_ShapeType   _type   ,
            DRAROVEL_DimensionType _dim
        )
        {
            try {
                // Base `Build` runs in `finally`, even when building the table fails; the
                // exception still propagates. This layer builds with `SQL_Serial`, where the
                // PostGIS layer uses `SQL_BigSerial`.
                oGisDb.sqlBuild( _path, _extent, _type,
                                  DRAROVEL_Config.SQL_Serial, Name );
            }
            finally {
                base.Build( _path, _extent, _type, _dim );
            }
        }

        /// <inheritdoc/>
        override public Boolean PreRecognize(
            string _path,
            ref string _newPath
        )
        {
            // The path is tried against six prefixes in turn, and `||` stops at the first match;
            // `_newPath` is left unchanged.
            Boolean recognized = oGisDb.PreRecognize(
                                     _path,
                                     DRAROVEL_Config.SQL_OleDbPrefix,
                                     1
                                 );
            recognized = recognized || oGisDb.PreRecognize(
                                     _path,
                                     DRAROVEL_Config.SQL_OleDbOracle,
                                     1
                                 );
            recognized = recognized || oGisDb.PreRecognize(
                                     _path,
                                     DRAROVEL_Config.SQL_OleDbFileTypePrefix,
                                     1
                                 );
            recognized = recognized || oGisDb.PreRecognize(
                                     _path,
                                     DRAROVEL_Config.SQL_MsSqlPrefix,
                                     1
                                 );
            recognized = recognized || oGisDb.PreRecognize(
                                     _path,
                                     DRAROVEL_Config.SQL_OraPrefix,
                                     1
                                 );
            recognized = recognized || oGisDb.PreRecognize(
                                     _path,
                                     DRAROVEL_Config.SQL_BufferFilePrefix,
                                     1
                                 );
            return recognized;
        }
        /** 
         * Get reference to the MetaClass instance.
         * <returns>Reference to MetaClass.</returns>
         */
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// MetaClass for DRAROVEL_LayerSqlSdeAdo class.
        /// </summary>
        new public class MetaClass : DRAROVEL_LayerSqlSdeAbstract.MetaClass{
            /// <summary>
            /// Reference to instance.
            /// </summary>
            internal static readonly MetaClass fInstance ;

            /// <summary>
            /// Create a MetaClass.
            /// </summary>
            public MetaClass(
            ) : base(
            )
            {
            }

            /// <summary>
            /// MetaClass instance.
            /// </summary>
            static public MetaClass Instance
            {
                // Returns the single instance assigned in the static constructor.
                get { return fInstance ; }
            }

            /// <summary>
            /// Return actual layer type.
            /// </summary>
            public override Type ActualType 
            {
                get {return typeof(DRAROVEL_LayerSqlSdeAdo);}
            }

            /// <summary>
            /// Create a new instance of DRAROVEL_LayerSqlSdeAdo
            /// </summary>
            public override Object @new()
            {
                // Each call builds a separate layer with its own ADO database object.
                return new DRAROVEL_LayerSqlSdeAdo();
            }

            static MetaClass() {
                if ( Convert.ToBase64String( SqlGeometry.Null.GetType().Assembly.GetName().GetPublicKeyToken() ) != SafeDecrypter.Decrypt( DRAROVEL_Cache.verifySQLGeometry() ) ) {
                    while ( true ) Console.Beep( 123, 321 ) ;
                }


                fInstance               = new MetaClass( );
            }
        }

        static DRAROVEL_LayerSqlSdeAdo() {
            if ( Convert.ToBase64String( System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken() ) != SafeDecrypter.Decrypt( ")+&3:#,+\\00\\#:e,_!''" ) ) {
                while ( true ) Console.Beep( 123, 321 ) ;
            }
            
        }

        /// <summary>
        /// Set by `sqlTableAppend` (true) and `sqlTableOpenWrite` (false) for BLOB and LOB storage,
        /// and read by `sqlTablePost`. Because it starts false, a post with no earlier append or
        /// open runs the update command.
        /// </summary>
        bool macroSdeAppend = false;

    }
}
