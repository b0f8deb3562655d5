/*
 * Converts feature geometry between shape objects and a byte buffer with an 8-byte header, and
 * runs the per-cursor SQL plumbing of the layer. createFromSCB pins the incoming byte array and
 * hands a moving offset to the decode helpers. exportToSCB sizes and fills a new buffer, then
 * writes the body length back at offset zero. setUp reads the table structure through
 * macroAddField. getFieldInternal relies on macroFetchRecord to position a cursor, and cursorOpen
 * and cursorClose manage the cursorSql slots those cursors use.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing.Imaging;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    ///   Base class for all RDBMS SDE ADO.NET layers.
    /// </summary>
    public unsafe abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
    {

        /// <inheritdoc/>
        protected internal DRAROVEL_Shape createFromSCB(System.Object _scb,
                                                    DRAROVEL_ShapeType _type,
                                                    System.Int32 _points,
                                                    System.Int32 _uid)
        {
            Byte[] oSCB ;
            IntPtr pBuf;
            GCHandle hlIO;
            Int32 oTotalLength ;
            Int32 ioCur ;
            DRAROVEL_Shape result;

            ioCur = 0 ;
            // The buffer length comes from the array's upper bound, so a buffer with upper bound
            // 61 gives oTotalLength 62; the decoders receive it as the limit for ioCur.
            oTotalLength = (LorlaRel.RTL.__Global.VarArrayHighBound( _scb, 1 ) + 1) ;
            oSCB = _scb as Byte[];
            // Pinning keeps the array from moving while pBuf, a raw address, is passed by ref to
            // the decode helpers; the handle is released in the outer finally even if decoding
            // throws.
            hlIO = GCHandle.Alloc(oSCB, GCHandleType.Pinned);
            pBuf = hlIO.AddrOfPinnedObject() ;
            // Decoding starts at offset 8, after the header that exportToSCB reserves and later
            // fills with the body length.
            ioCur = 8 ;
            result = null;
            try {
            switch ( _type ) {
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                    {
                        // The dimension passed to the constructor follows the layer's hasElevation
                        // and hasMeasure flags, not anything read from the buffer: both set gives
                        // ZM, only elevation gives Z, only measure gives M, and neither uses the
                        // constructor without a dimension argument.
                        if ((hasElevation) && ( hasMeasure )) {
                            result = new DRAROVEL_ShapePoint( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
                        }
                        else if ((hasElevation) && ( !hasMeasure )) {
                            result = new DRAROVEL_ShapePoint( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
                        }
                        else if ((!hasElevation) && ( hasMeasure )) {
                            result = new DRAROVEL_ShapePoint( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
                        }
                        else {
                            result = new DRAROVEL_ShapePoint( null, null, false, _uid, this ) ;
                        }

                        // The shape is locked with the internal lock while points are added, and
                        // the finally block unlocks it even when the decoder throws.
                        result.Lock(DRAROVEL_Lock.gisLockInternal);
                        try {
                            // ioCur is passed by ref, so after the call it points past the bytes
                            // the decoder consumed.
                            this.decodeSinglePoint_1_2( result, ref pBuf, oTotalLength, ref ioCur ) ;
                        }
                        finally {
                            result.Unlock();
                        }
                    }

                    break ;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                    {
                        if ((hasElevation) && ( hasMeasure )) {
                            result = new DRAROVEL_ShapeMultiPoint( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
                        }
                        else if ((hasElevation) && ( !hasMeasure )) {
                            result = new DRAROVEL_ShapeMultiPoint( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
                        }
                        else if ((!hasElevation) && ( hasMeasure )) {
                            result = new DRAROVEL_ShapeMultiPoint( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
                        }
                        else {
                            result = new DRAROVEL_ShapeMultiPoint( null, null, false, _uid, this ) ;
                        }

                        result.Lock(DRAROVEL_Lock.gisLockInternal);
                        try {
                            // Multipoints are filled by decodePolyLine_1_2, which receives the
                            // point count _points from the caller.
                            this.decodePolyLine_1_2( result, _points, ref pBuf, oTotalLength, ref ioCur ) ;
                        }
                        finally {
                            result.Unlock();
                        }
                    }

                    break ;
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    {
                        if ((hasElevation) && ( hasMeasure )) {
                            result = new DRAROVEL_ShapeArc( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
                        }
                        else if ((hasElevation) && ( !hasMeasure )) {
                            result = new DRAROVEL_ShapeArc( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
                        }
                        else if ((!hasElevation) && ( hasMeasure )) {
                            result = new DRAROVEL_ShapeArc( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
                        }
                        else {
                            result = new DRAROVEL_ShapeArc( null, null, false, _uid, this ) ;
                        }

                        result.Lock(DRAROVEL_Lock.gisLockInternal);
                        try {
                            // Arcs and polygons below both go through decodePolygon_1_2 with the
                            // same arguments; only the shape class created above differs.
                            this.decodePolygon_1_2( _points, result, ref pBuf, oTotalLength, ref ioCur ) ;
                        }
                        finally {
                            result.Unlock();
                        }
                    }

                    break ;
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    {
                        if ((hasElevation) && ( hasMeasure )) {
                            result = new DRAROVEL_ShapePolygon( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeZM ) ;
                        }
                        else if ((hasElevation) && ( !hasMeasure )) {
                            result = new DRAROVEL_ShapePolygon( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
                        }
                        else if ((!hasElevation) && ( hasMeasure )) {
                            result = new DRAROVEL_ShapePolygon( null, null, false, _uid, this, DRAROVEL_DimensionType.gisDimensionTypeM ) ;
                        }
                        else {
                            result = new DRAROVEL_ShapePolygon( null, null, false, _uid, this ) ;
                        }

                        result.Lock(DRAROVEL_Lock.gisLockInternal);
                        try {
                            this.decodePolygon_1_2( _points, result, ref pBuf, oTotalLength, ref ioCur ) ;
                        }
                        finally {
                            result.Unlock();
                        }
                    }
                    break ;
                default :
                    // Any other shape type raises the unsupported-feature error carrying the
                    // numeric type; the finally block still frees the pinned handle.
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), "", ( Int32 )( _type ) ) ;
            }
            }
            finally {
            // A shape that decoded to nothing is passed to FreeObject, and whatever FreeObject
            // leaves in obj is what the method returns.
            if ( ( result != null ) && result.IsEmpty ) {
                object obj = result ;
                __Global.FreeObject( ref obj ) ;
                result = ( DRAROVEL_Shape ) obj ;
            }
            hlIO.Free();
            }

            return result;
        }

        /// <inheritdoc/>
        protected internal void exportToSCB(DRAROVEL_Shape _shp, ref System.Object _scb)
        {
            // Null or empty shapes return at once and leave _scb untouched, so the caller keeps
            // whatever value it passed in.
            if ( _shp == null )
                return;

            if ( _shp.IsEmpty )
                return;

            // The projection lock is held for the whole encode and released in the outer finally,
            // including on the early return for zero parts.
            _shp.Lock(DRAROVEL_Lock.gisLockProjection);
            try {
              UInt32 oLongRawSize;
              Byte[] oSCB ;

              DRAROVEL_Shape oShape ;
              Int32 ioLen;
              Int32 ioMetadata;
              byte ioDim;
              Int64 ioLenPart ;
              Int64 ioLenTot = 0;

              oShape = _shp ;

              UInt32 oParts, oPoints ;
              oParts = ( UInt32 )oShape.GetNumParts() ;
              if (  oParts == 0 ) {
                 // A shape with no parts produces a one-element array of the same element kind as
                 // a normal buffer, holding no geometry.
                 _scb = LorlaRel.RTL.__Global.VarArrayCreate( new Int32[] { 0, 0 }, 5 ) ;
                 return  ;
              }
              oPoints = ( UInt32 )oShape.GetNumPoints() ;
              // The buffer size is 8 header bytes plus a fixed number of bytes per point, set by
              // dimension and by isNewVersion; for a plain 2D shape of 3 points the new layout
              // needs 8 + 3*18 = 62 bytes and the old one 8 + 3*10 = 38.
              switch ( oShape.Dimension ) {
                  case DRAROVEL_DimensionType.gisDimensionTypeZ:
                      ioDim = 1;
                      if (isNewVersion) {
                      // Z and M share the same size in both layouts; only ioDim, written into the
                      // header below, tells them apart.
                      oLongRawSize = (UInt32)(8 + (oPoints * (9+(9+9))));
                      } else {
                      oLongRawSize = (UInt32)( 8 + ( oPoints * ( 9 + 6 ) ) );
                      }
                      break;
                  case DRAROVEL_DimensionType.gisDimensionTypeM:
                      ioDim = 2;
                      if (isNewVersion) {
                      oLongRawSize = (UInt32)(8 + (oPoints * (9+(9+9))));
                      } else {
                      oLongRawSize = (UInt32)( 8 + ( oPoints * ( 9 + 6 ) ) );
                      }
                      break;
                  case DRAROVEL_DimensionType.gisDimensionTypeZM:
                      ioDim = 3;
                      if (isNewVersion) {
                      oLongRawSize = (UInt32)(8 + (oPoints * (9+(9+9+9))));
                      } else {
                      oLongRawSize = (UInt32)( 8 + ( oPoints * ( 20 ) ) );
                      }
                      break;
                  default:
                      ioDim = 0;
                      if (isNewVersion) {
                      oLongRawSize = (UInt32)( 8 + ( oPoints * ( 9 + 9 ) ) );
                      } else {
                      oLongRawSize = (UInt32)( 8 + ( oPoints * ( 10 ) ) );
                      };
                      break;
              }
              // The array is created with bounds 0 to oLongRawSize - 1, so its length equals
              // oLongRawSize exactly; for the 62-byte example the upper bound is 61.
              _scb = LorlaRel.RTL.__Global.VarArrayCreate( new Int32[] { 0, ( Int32 )( oLongRawSize - 1)}, 5 ) ;
              oSCB  = _scb as Byte[];

              ioLen = 0 ;
              // ioMetadata records offset 0 so the total-size field can be written back there once
              // the body length is known.
              ioMetadata = ioLen;

              #region Metadata update
              if (isNewVersion) {
              // addSmallInt takes no buffer argument and only receives the position and running
              // total by ref; the new layout then writes a version byte of 1 after it.
              this.addSmallInt( ref ioLen, 4, ref ioLenTot ) ; /* _gid_sdo_ptr */
              Byte iVer = 1 ;
              this.assignByte( ref oSCB, ref ioLen, iVer, 1, ref ioLenTot ) ; /* _versionID */
              } else {
              // The old layout passes 5 here, where the new one passes 4 and then writes a 1-byte
              // version, so the position before iDimType comes out the same in both.
              this.addSmallInt( ref ioLen, 5, ref ioLenTot ) ; /* _gid_sdo_ptr */
              }
              // ioDim is 0 for 2D, 1 for Z, 2 for M and 3 for ZM, as chosen in the sizing switch
              // above.
              this.assignByte( ref oSCB, ref ioLen, ioDim, 1, ref ioLenTot ) ; /* iDimType */
              this.addSmallInt( ref ioLen, 2, ref ioLenTot ) ; /* _shpType */
              #endregion

              #region Shape update
              // Each encoder appends at ioLen and adds to ioLenTot; the last two are shared by ref
              // across all the helpers so the running total covers header and body.
              switch ( oShape.ShapeType ) {
                case DRAROVEL_ShapeType.gisShapeTypePoint :
                  {
                    this.EncodeShape_Point( oShape, ref oSCB, ref ioLen, ref ioLenTot ) ;
                  }
                  break ;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
                  {
                    this.writeMultiPointToSCB( oShape, ref oSCB, ref ioLen, ref ioLenTot ) ;
                  }
                  break ;
                case DRAROVEL_ShapeType.gisShapeTypeArc :
                  {
                    this.EncodeShape_Arc( oShape, ref oSCB, ref ioLen, ref ioLenTot ) ;
                  }
                  break ;
                case DRAROVEL_ShapeType.gisShapeTypePolygon :
                  {
                    this.EncodeShape_Polygon( oShape, ref oSCB, ref ioLen, ref ioLenTot ) ;
                  }
                  break ;
                default :
                  // An unsupported type throws after the buffer has already been assigned to _scb,
                  // and the finally block still unlocks the shape.
                  throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), "", ( Int32 )( oShape.ShapeType ) ) ;
              }
              #endregion

              #region Metadata fix
              // The stored size excludes the 8 header bytes: if ioLenTot ends at 62, ioLenPart is
              // 54.
              ioLenPart = ioLenTot - 8;
              // ioLenTot is reset so the write-back call counts from zero; the main total is not
              // needed after this point.
              ioLenTot = 0;
              // The length is written at ioMetadata, which still holds 0, so it overwrites the
              // start of the header rather than being appended.
              this.encodeInteger_1( ref oSCB, ref ioMetadata, ref ioLenPart, ref ioLenTot ) ; /* total shape size */
              #endregion

            }
            finally{
              _shp.Unlock();
            }
        }

        /// <inheritdoc/>
        protected internal void macroAddField(String _uidname,
                                              String _name,
                                              DRAROVEL_FieldType _type,
                                              System.Int32 _width,
                                              System.Int32 _decimal,
                                              bool _saved = true,
                                              System.Int32 _binary = 0)
        {
            // setUp passes this method as a callback to sqlQueryStructure, so it runs once per
            // column and every column becomes a layer field first.
            AddFieldInternal( _name, _type, _width, _decimal, _saved, _binary ) ;

            // The column that matches _uidname under CompareText is the one just added, so
            // Fields.Count - 1 addresses it; the Count check guards against an empty field list.
            if ( ( LorlaRel.RTL.__Global.CompareText( _name,  _uidname ) == 0 ) && ( Fields.Count > 0 ) ) {
                DRAROVEL_FieldInfo fld = FieldInfo( Fields.Count - 1 ) ;
                fld.FileFormat = true ;
                fld.ReadOnly = true;
                fld.Hidden = true;
                // The UID column is flagged as file-format, read-only and hidden, which keeps it
                // out of user edits and display while it still identifies features.
                fld.IsUID = true ;
            }
        }

        /// <inheritdoc/>
        protected internal virtual bool macroFetchRecord(   System.Int32 _uid,
                                                            System.Int32 _cursor)
        {
            bool result=default(bool);



            // The return value is true when the query had to be reopened and false when the cursor
            // was already on the requested feature.
            result = true ;
            if ( !oGisDb.sqlQueryEof( _cursor ) ) {
                // If the open cursor is not at end of data and its current GEOUID equals _uid, the
                // row is reused; for example, with the cursor on uid 10, asking for 10 again runs
                // no new query.
                if ( __Global.VarToInt32( sqlQueryGetGEOUID( _cursor ) ) == _uid )
                    result = false ;
            }

            if ( result ) {

                // The cursor is closed before any reopen, so a previous result set on this cursor
                // index is discarded.
                oGisDb.sqlQueryClose( _cursor ) ;
                // The SQL template depends on the storage type: geometry and geography use command
                // 76 on TableFeatures, ST and SDO geometry use command 67 with columnsNames and
                // castGeometry, and others use command 54 joining ViewFeatures with TableGeometry.
                if ( storTypeIsGeometry() || storTypeIsGeography() ) {
                    oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd(76), new object[] {
                                                                        TableFeatures, LorlaRel.RTL.__Global.Format(
              "{0} = {1}", new object[] {
              nameColumnFeaUid, _uid } ),"" } ),  _cursor
                                                                     ) ;
                }
                else if ( storTypeIsStGeometry() || storTypeIsSdoGeometry() ) {
                    oGisDb.sqlQueryOpen(
                            LorlaRel.RTL.__Global.Format(
                                    getCmd(67), new object[] {
                                    columnsNames, castGeometry, TableGeometry, LorlaRel.RTL.__Global.Format(
              "{0} = {1}", new object[] {
              nameColumnFeaUid, _uid } ) }
                            ),  _cursor
                    ) ;
                }
                else {
                    oGisDb.sqlQueryOpen(
                            LorlaRel.RTL.__Global.Format(
                                    getCmd(54), new object[] {
                                    ViewFeatures, TableGeometry, _uid, nameColumnFeaUid }
                            ),  _cursor
                    );
                }
            }

            return result;
        }

        /// <inheritdoc/>
        protected internal override  System.Object getFieldInternal(System.Int32 _uid,
                                                                     String _field,
                                                                     System.Int32 _cursor)
        {
            // The return value is ignored; the only check that matters is whether the cursor now
            // sits on a row.
            macroFetchRecord( _uid, _cursor ) ;

            if ( !oGisDb.sqlQueryEof( _cursor ) ) {
             try {
                // A failed field read is swallowed and reported as Unassigned, the same value
                // returned when no row was found.
                return oGisDb.sqlQueryGetField( _field, _cursor ) ;
             }
             catch ( Exception ) {
                 return LorlaRel.RTL.__Global.Unassigned() ;
             }
            }
            else {
               return LorlaRel.RTL.__Global.Unassigned() ;
            }
        }

        /// <inheritdoc/>
        protected internal override  void setUp()
        {

            // FUseRTree is cleared before base.setUp runs, so the base setup already sees it as
            // off.
            FUseRTree = false;
            base.setUp() ;

            macroInitSetUp();
            // Both branches open a query on cursor 0 with the condition "uid = null", which under
            // SQL comparison rules matches no rows, so only the column structure is read.
            if ( storTypeIsStGeometry() || storTypeIsSdoGeometry() )
            {
                // For ST and SDO geometry the query needs the extended column list from
                // prepareColumnsNamesEx.
                columnsNames = prepareColumnsNamesEx() ;
                oGisDb.sqlQueryOpen(
                 LorlaRel.RTL.__Global.Format( getCmd(51), new object[] {
                columnsNames, TableFeatures, LorlaRel.RTL.__Global.Format(
              "{0} = null", new object[] {
              nameColumnFeaUid } ) }
                  ), 0
                );
                // columnsNames is cleared while the structure is read and rebuilt by
                // prepareColumnsNames afterwards, once macroAddField has registered the fields.
                columnsNames = "";
                oGisDb.sqlQueryStructure(nameTableFeatures, nameColumnFeaUid,
                                           this.macroAddField);
                oGisDb.sqlQueryClose(0);

                columnsNames = prepareColumnsNames();
            }
            else
            {
                oGisDb.sqlQueryOpen(
                 LorlaRel.RTL.__Global.Format(getCmd(52), new object[] {
                TableFeatures, LorlaRel.RTL.__Global.Format(
              "{0} = null", new object[] {
              nameColumnFeaUid } ) }
                       ), 0
                );
                oGisDb.sqlQueryStructure(nameTableFeatures, nameColumnFeaUid,
                                           this.macroAddField);
                oGisDb.sqlQueryClose(0);
            }
            // fixGEOUID and FFileInfo are reset at the end of every setUp.
            fixGEOUID = -1;
            FFileInfo = "";
        }

        /// <inheritdoc/>
        protected internal override  System.Int32 cursorOpen()
        {
            System.Int32 result=default(System.Int32);



            // The base class chooses the cursor index; this layer only makes sure its own
            // cursorSql slot exists for it.
            result = base.cursorOpen() ;

             // The array grows to exactly result + 1 entries when the index falls past its end,
             // and a null array counts as length 0.
             if ( result >= ( (cursorSql==null) ? 0 : cursorSql.Length ) )
                 LorlaRel.RTL.__Global.SetLength( ref cursorSql, result + 1);

            cursorSql[ result ].curInUse = true ;
            // Each cursor gets its own scratch shape of every kind, created with uid -1 and no
            // owning layer, so cursors do not share shape objects.
            cursorSql[ result ].currPoint = new DRAROVEL_ShapePoint( null, null, false, -1, null ) ;
            cursorSql[ result ].currMultipoint = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null ) ;
            cursorSql[ result ].currArc = new DRAROVEL_ShapeArc( null, null, false, -1, null ) ;
            cursorSql[ result ].currPolygon = new DRAROVEL_ShapePolygon( null, null, false, -1, null ) ;
            cursorSql[ result ].currComplex = new DRAROVEL_ShapeComplex( null, null, false, -1, null ) ;
            cursorSql[ result ].currMultiPatch = new DRAROVEL_ShapeMultiPatch( null, null, false, -1, null ) ;
            cursorSql[ result ].disableJoinPrimary = false ;
            cursorSql[ result ].disableJoin = false ;

            // Only indices above zero open a cursor on oGisDb; cursor 0 is the one setUp already
            // queries on.
            if ( result > 0 )
                oGisDb.cursorOpen( result ) ;

            return result;
        }

        /// <inheritdoc/>
        protected internal override  void cursorClose(System.Int32 _cursor)
        {

                // The slot is marked free before its shapes are released, so the trimming loop
                // below treats it as unused.
                cursorSql[ _cursor ].curInUse = false ;
                {
                    // Each scratch shape goes through FreeObject and the slot takes back whatever
                    // value FreeObject leaves, matching the objects cursorOpen created.
                    object obj = cursorSql[ _cursor ].currPoint ;
                    __Global.FreeObject( ref obj );
                    cursorSql[ _cursor ].currPoint = ( DRAROVEL_ShapePoint ) obj;
                }
                {
                    object obj = cursorSql[ _cursor ].currMultipoint ;
                    __Global.FreeObject( ref obj );
                    cursorSql[ _cursor ].currMultipoint = ( DRAROVEL_ShapeMultiPoint ) obj;
                }
                {
                    object obj = cursorSql[ _cursor ].currArc ;
                    __Global.FreeObject( ref obj );
                    cursorSql[ _cursor ].currArc = ( DRAROVEL_ShapeArc ) obj;
                }
                {
                    object obj = cursorSql[ _cursor ].currPolygon ;
                    __Global.FreeObject( ref obj );
                    cursorSql[ _cursor ].currPolygon = ( DRAROVEL_ShapePolygon ) obj;
                }
                {
                    object obj = cursorSql[ _cursor ].currComplex ;
                    __Global.FreeObject( ref obj );
                    cursorSql[ _cursor ].currComplex = ( DRAROVEL_ShapeComplex ) obj;
                }
                {
                    object obj = cursorSql[ _cursor ].currMultiPatch ;
                    __Global.FreeObject( ref obj );
                    cursorSql[ _cursor ].currMultiPatch = ( DRAROVEL_ShapeMultiPatch ) obj;
                }
              // Unused slots are trimmed from the end of the array, stopping at the first slot
              // still in use; with four slots where only slot 1 is in use, the array shrinks to
              // length 2.
              for ( int i = ( (cursorSql==null) ? 0 : cursorSql.Length ) - 1, stop = 0 ; i >= stop  ; i-- ) {
                  if ( !cursorSql[ i ].curInUse ) {
                    LorlaRel.RTL.__Global.SetLength( ref cursorSql, i );
                  }
                  else {break;}
              }
              // The oGisDb cursor is closed only for indices above zero and when oGisDb exists,
              // mirroring cursorOpen, and base.cursorClose runs last.
              if ( ( _cursor > 0 ) && ( oGisDb != null) ) {
                  oGisDb.cursorClose( _cursor ) ;
              }
                base.cursorClose( _cursor );
        }

    }
}
