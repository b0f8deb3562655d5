/*
 * Reads image cells one at a time from a tiled raster store held in a database reached through an
 * ADO connection. Open connects using Path and loads the HEADER row into the extent, cell size,
 * pixel size and factor fields. SetScope or SetScopeEx then picks a reduction factor for the zoom
 * and turns a map extent into a rectangle of cell indices through ToCell. MoveFirst and MoveNext
 * walk that rectangle left to right, from the top row downward, and each step calls RetrieveCell,
 * which asks the LRU list first and otherwise decodes the IMAGE blob into objBmp and writes it as
 * BMP into the cell's stream. The connection, recordset and bitmaps are shared fields, so calls
 * come in the order Open, SetScope, MoveFirst, then MoveNext until Eof.
 */
using System; 
using System.Collections.Generic; 
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;

#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0219

namespace LorlaRel.NDK
{
    /// <summary>
    /// Class for handling PixelStore files.
    /// </summary>
    [StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)]
    public partial class DRAROVEL_PixelStore : 
        DRAROVEL_ObjectDisposable
    {
        #region private

            #region internals

                /// <summary>
                /// Held as object and cast to T_lruList_PS at each use; the constructor creates it
                /// with this store passed in.
                /// </summary>
                internal object lruList ;
                /// <summary>
                /// Opened by Open from Path; adoRS is reused by both RetrieveCell and Initialize,
                /// each closing it when done so that the next call can open it again.
                /// </summary>
                internal ADODB.Connection adoDC ;
                internal ADODB.Recordset adoRS ;

                /// <summary>
                /// Pixels of the cell last retrieved; it starts as the 256 by 256 bitmap from the
                /// constructor and is written into the cell stream after every fetch.
                /// </summary>
                internal Bitmap  objBmp ;
                /// <summary>
                /// True after a stored row was read, even one with an empty blob; false when no row
                /// exists for the cell.
                /// </summary>
                internal bool objBmp_Modified ;
                /// <summary>
                /// Decoded images for IMAGE_TYPE 1 and 2; each is kept until the next cell of the
                /// same type replaces it or doDestroy frees it.
                /// </summary>
                internal Bitmap  objJpg ;
                internal Bitmap  objPng ;

                internal DRAROVEL_PixelStoreCell objCell ;
                /// <summary>
                /// Cell-index rectangle of the last SetScopeEx, with both edges inclusive; Top is
                /// the first row visited and Bottom the last, since rows are walked downward.
                /// </summary>
                internal Rectangle scopeRect ;
                /// <summary>
                /// Current cell column (X) and row (Y) during iteration.
                /// </summary>
                internal System.Drawing.Point scopePos ;
                /// <summary>
                /// Reduction factor of the current scope; it is also the FACTOR key of the IMAGES
                /// query and of the LRU lookups.
                /// </summary>
                internal int scopeFactor ;

            #endregion internals

            private string fPath ;
            private DRAROVEL_Extent fExtent ;
            private int fCellWidth ;
            private int fCellHeight ;
            private double fPixelWidth ;
            private double fPixelHeight ;
            private int fCompression ;
            private int fImageType ;
            private int fMaxFactor ;
            private DRAROVEL_Point fCardinalPoint ;
            /// <summary>
            /// True until SetScopeEx sets up a non-empty scope, and true again once MoveNext passes
            /// the bottom row.
            /// </summary>
            private bool fEof;
            private bool fCellMode;

            /// <summary>
            /// Event fired on progress status substantial changes.
            /// </summary>
            protected DRAROVEL_BusyEvent FOnBusy ;

            #region Internal functions
                
                /// <summary>
                /// Closes the recordset before its connection, each only if it is not already
                /// closed, so it can run on a fresh or an already closed store; Open calls it
                /// before reconnecting and doDestroy before releasing.
                /// </summary>
                internal void FreeConnection()
                {
                    if (adoRS.State != (int)ADODB.ObjectStateEnum.adStateClosed )
                        adoRS.Close() ;
                    if( adoDC.State != (int)ADODB.ObjectStateEnum.adStateClosed )
                        adoDC.Close() ;
                }

                /// <summary>
                /// Loads the cell at scopeFactor and scopePos into objBmp and copies it as BMP into
                /// the cell stream. The LRU list is asked first, and when Fetch succeeds the
                /// database is not touched. Otherwise a row is looked up in IMAGES, and a missing
                /// row or an empty blob yields a white CellWidth by CellHeight bitmap.
                /// </summary>
                internal void   RetrieveCell()
                {
                    if ( ( lruList as T_lruList_PS ).Fetch( scopeFactor, scopePos ) )
                    {
                        // The stream is cleared first so the saved BMP replaces the previous
                        // cell's bytes instead of following them.
                        Cell().Stream.Clear();
                        objBmp.Save( Cell().Stream, System.Drawing.Imaging.ImageFormat.Bmp );

                        return;
                    }

                    // The three values are integers formatted straight into the SQL text; for
                    // example factor 4 at column 7, row -2 gives "FACTOR = 4 AND XIDX = 7 AND YIDX
                    // = -2".
                    string sql = LorlaRel.RTL.__Global.Format(
                         "SELECT IMAGE, IMAGE_TYPE FROM IMAGES WHERE FACTOR = {0} AND XIDX = {1} AND YIDX = {2}",
                                                      scopeFactor, scopePos.X, scopePos.Y ) ;
                    // Opened before the try, so the finally below runs only once the recordset is
                    // actually open.
                    adoRS.Open( sql, adoDC,
                                ADODB.CursorTypeEnum.adOpenDynamic,
                                ADODB.LockTypeEnum.adLockReadOnly, 0
                              ) ;
                    try
                    {
                        if( !adoRS.EOF )
                        {
                            using( T_adoBlobStream stream = new T_adoBlobStream( adoRS, "IMAGE" ) )
                            {
                                // A zero-length blob is treated like an empty cell and painted
                                // white, yet objBmp_Modified still ends up true below, unlike in
                                // the missing-row branch.
                                if( stream.Size() == 0 )
                                {
                                    using( LorlaRel.RTL.TBitmapEx objBmp2 = new LorlaRel.RTL.TBitmapEx( objBmp ) )
                                    {
                                        objBmp2.Width = CellWidth ;
                                        objBmp2.Height = CellHeight ;
                                    }

                                    System.Drawing.SolidBrush brush = new SolidBrush( Color.White );
                                    Graphics graph = Graphics.FromImage( objBmp ) ;
                                    graph.FillRectangle( brush, 0, 0, CellWidth, CellHeight );
                                }
                                else
                                {
                                    // IMAGE_TYPE picks the decoding path; a value other than 0, 1
                                    // or 2 matches no case, which leaves objBmp with its previous
                                    // contents and the LRU list not updated.
                                    switch ( (int)adoRS.Fields[ "IMAGE_TYPE" ].Value )
                                    {
                                        case 0:
                                            {
                                                // The blob is copied into a MemoryStream and rewound
                                                // to position 0 so that Bitmap reads it from the
                                                // start.
                                                using( MemoryStream st = new MemoryStream() )
                                                {
                                                    st.CopyFrom( stream, stream.Size() );
                                                    st.Position = 0 ;
                                                    using( Bitmap tmp = new Bitmap( st ) )
                                                    {
                                                        // The old objBmp is disposed before it is replaced
                                                        // by the Bitmap24Copy result, and tmp is disposed on
                                                        // leaving its using block; Update then records this
                                                        // factor and position in the LRU list.
                                                        objBmp.Dispose() ;
                                                        objBmp = __Global.Bitmap24Copy( tmp ) ;
                                                    }
                                                    ( lruList as T_lruList_PS ).Update( scopeFactor, scopePos );
                                                }

                                                break;
                                            }

                                        case 1:
                                            {
                                                using( MemoryStream st = new MemoryStream() )
                                                {
                                                    st.CopyFrom( stream, stream.Size() );
                                                    st.Position = 0 ;
                                                    // The previous objJpg is disposed before the new
                                                    // image replaces it, because the field keeps the
                                                    // decoded image beyond this call.
                                                    if ( objJpg != null )
                                                        objJpg.Dispose() ;
                                                    objJpg = new Bitmap( st ) ;

                                                    // Through TBitmapEx, objBmp is set to 24-bit RGB and
                                                    // given the decoded image's width and height, not
                                                    // CellWidth and CellHeight; the decoded image is
                                                    // then drawn onto it at the origin.
                                                    using( LorlaRel.RTL.TBitmapEx objBmp2 = new LorlaRel.RTL.TBitmapEx( objBmp ) )
                                                    {
                                                        objBmp2.PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                                                        objBmp2.Width = objJpg.Width ;
                                                        objBmp2.Height = objJpg.Height ;
                                                    }

                                                    System.Drawing.Bitmap dwBmp = new Bitmap( objJpg ) ;
                                                    using( Graphics graph = Graphics.FromImage( objBmp ) )
                                                    {
                                                        graph.DrawImage( dwBmp, 0, 0 );
                                                    }
                                                    ( lruList as T_lruList_PS ).Update( scopeFactor, scopePos );
                                                }

                                                break;
                                            }

                                        case 2:
                                            {
                                                // Same steps as type 1, but through objPng.
                                                using( MemoryStream st = new MemoryStream() )
                                                {
                                                    st.CopyFrom( stream, stream.Size() );
                                                    st.Position = 0 ;

                                                    if ( objPng != null )
                                                        objPng.Dispose() ;
                                                    objPng = new Bitmap( st ) ;

                                                    using( LorlaRel.RTL.TBitmapEx objBmp2 = new LorlaRel.RTL.TBitmapEx ( objBmp ) )
                                                    {
                                                        objBmp2.PixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                                                        objBmp2.Width = objPng.Width ;
                                                        objBmp2.Height = objPng.Height ;
                                                    }

                                                    System.Drawing.Bitmap dwBmp = new Bitmap( objPng ) ;
                                                    using( Graphics graph = Graphics.FromImage( objBmp ) )
                                                    {
                                                        graph.DrawImage( dwBmp, 0, 0 );
                                                    }
                                                    ( lruList as T_lruList_PS ).Update( scopeFactor, scopePos );
                                                }

                                                break;
                                            }
                                    } // switch
                                }
                            } // using T_adoBlobStream

                            // Set for every stored row, whichever branch above ran.
                            objBmp_Modified = true ;
                        }
                        else
                        {
                            // No row for this cell: objBmp is set to one cell's size and painted
                            // white, and the position is still recorded in the LRU list.
                            using( LorlaRel.RTL.TBitmapEx objBmp2 = new LorlaRel.RTL.TBitmapEx ( objBmp ) )
                            {
                                objBmp2.Width = CellWidth ;
                                objBmp2.Height = CellHeight ;

                                System.Drawing.SolidBrush brush = new SolidBrush( Color.White );
                                Graphics graph = Graphics.FromImage( objBmp ) ;
                                graph.FillRectangle( brush, 0, 0, CellWidth, CellHeight );
                                objBmp_Modified = false ;
                            }

                            ( lruList as T_lruList_PS ).Update( scopeFactor, scopePos );
                        }

                        // Reached after both the row and the no-row outcomes, so when nothing
                        // throws, the cell stream holds the current objBmp.
                        Cell().Stream.Clear();
                        objBmp.Save( Cell().Stream, System.Drawing.Imaging.ImageFormat.Bmp );
                    }
                    finally
                    {
                        // The shared recordset is closed even if decoding throws, so the next
                        // RetrieveCell or Initialize can open it.
                        adoRS.Close() ;
                    }
                }
            #endregion // Internal functions

            #region overriden properties

                #region CellsInScope
                
                    /// <summary>
                    /// Counts the columns and rows of scopeRect with both edges included, using Top
                    /// minus Bottom because rows are walked downward; for example Left 2, Right 5,
                    /// Top 3, Bottom 1 gives (4, 3).
                    /// </summary>
                    private System.Drawing.Point GetCellsInScope(
                    )
                    {
                        System.Drawing.Point result = new System.Drawing.Point(
                            scopeRect.Right - scopeRect.Left + 1,
                            scopeRect.Top - scopeRect.Bottom + 1
                        ) ;
                        return result ;
                    }
                #endregion

            #endregion // overriden properties

            #region overriden functions

                #region ToCell
                
                    /// <summary>
                    /// Converts a map extent to cell indices at a factor. CardinalPoint is
                    /// subtracted first, then each coordinate is divided by pixel size, cell size
                    /// and factor. A non-negative quotient is truncated; a negative one is
                    /// truncated and then lowered by one. For example XMin 1000 with PixelWidth
                    /// 0.5, CellWidth 256 and factor 2 gives 3.9, so column 3, while XMin -600
                    /// gives -2.34, truncated to -2 and stored as -3.
                    /// </summary>
                    private Rectangle ToCell(
                         int  _factor , DRAROVEL_Extent _extent
                    )
                    {
                        DRAROVEL_Extent docExtent = new DRAROVEL_Extent() ;

                        docExtent.XMin = _extent.XMin - CardinalPoint.X ;
                        docExtent.XMax = _extent.XMax - CardinalPoint.X ;
                        docExtent.YMin = _extent.YMin - CardinalPoint.Y ;
                        docExtent.YMax = _extent.YMax - CardinalPoint.Y ;

                        int i, n, b, a;
                        i = (int)LorlaRel.RTL.__Global.Trunc( docExtent.XMin / PixelWidth / CellWidth / _factor ) ;
                        if ( i >= 0 )
                            b = i         ;
                        else
                            b = i - 1     ;

                        i = (int)LorlaRel.RTL.__Global.Trunc( docExtent.XMax / PixelWidth / CellWidth / _factor ) ;
                        if ( i >= 0 )
                            a = i         ;
                        else
                            a = i - 1     ;

                        i = (int)LorlaRel.RTL.__Global.Trunc( docExtent.YMin / PixelHeight / CellHeight / _factor ) ;
                        if ( i >= 0 )
                            n = i         ;
                        else
                            n = i - 1     ;

                        i = (int)LorlaRel.RTL.__Global.Trunc( docExtent.YMax / PixelHeight / CellHeight / _factor ) ;
                        if ( i >= 0 )
                            i = i         ;
                        else
                            i = i - 1     ;

                        // The arguments are the column of XMin, the row of YMax, the column of
                        // XMax and the row of YMin; SetScopeEx and MoveNext start at Top and step
                        // down to Bottom.
                        return __Global.MakeRectEx( b, i, a, n );
                    }
                #endregion

                #region DoDestroy
                
                    /// <inheritdoc/>
                    protected override void doDestroy()
                    {
                        // The connection objects are closed and dropped first. Then each bitmap,
                        // the cell and the LRU list are released through FreeObject, which takes
                        // an object by reference, so each field goes through obj and the returned
                        // value is cast back. base.doDestroy runs last.
                        FreeConnection() ;

                        adoRS = null ;
                        adoDC = null ;

                        object obj = objBmp ;
                        __Global.FreeObject( ref obj ) ;
                        objBmp = (Bitmap)obj ;
                        obj = objJpg ;
                        __Global.FreeObject( ref obj ) ;
                        objJpg = (Bitmap)obj ;
                        obj = objPng ;
                        __Global.FreeObject( ref obj ) ;
                        objPng = (Bitmap)obj ;
                        obj = objCell ;
                        __Global.FreeObject( ref obj ) ;
                        objCell = (DRAROVEL_PixelStoreCell)obj ;
                        obj = lruList ;
                        __Global.FreeObject( ref obj ) ;
                        lruList = obj ;

                        base.doDestroy();
                    }
                #endregion

            #endregion // overriden functions
        #endregion private

    #region public
        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_PixelStore (
        )
			:base()
        {
            // fEof starts true, so MoveNext retrieves nothing until SetScopeEx sets up a scope.
            fEof        = true ;
            fCellMode   = false ;

            // Placeholder that RetrieveCell resizes or replaces.
            objBmp = new Bitmap( 256, 256, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
            objBmp_Modified = false;
            objJpg = null;
            objPng = null;
            objCell = new DRAROVEL_PixelStoreCell();
            adoDC = new ADODB.ConnectionClass() ;
            adoRS = new ADODB.RecordsetClass() ;
            lruList   = new T_lruList_PS( this ) ;
            scopePos = LorlaRel.RTL.__Global.Point( 0, 0 ) ;
        }

        /// <inheritdoc/>
        public void Build(
            string _path,
            int    _cellWidth,
            int    _cellHeight,
            int    _imageType,
            int    _compression
       )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <inheritdoc/>
        public void Open()
        {
            // Any earlier connection is closed first so that Open can be called again after Path
            // changes. Path is stripped of surrounding double quotes and passed as the connection
            // string, with an empty user and password.
            FreeConnection() ;

            adoDC.Open( __Global.GetDequotedStr( Path, '"' ), "", "", 0 );
            // A local recordset keeps the shared adoRS free; only the first HEADER row is read,
            // and a missing row throws "Header not found".
            ADODB.Recordset ADORS = new ADODB.RecordsetClass();
            ADORS.Open( "SELECT * FROM HEADER",
                        adoDC,
                        ADODB.CursorTypeEnum.adOpenDynamic,
                        ADODB.LockTypeEnum.adLockReadOnly, 0
                        );
            try
            {
                if( ADORS.EOF )
                    throw new EGIS_Exception( "Header not found" ) ;

				// These fields back the read-only properties and drive ToCell and RetrieveCell;
				// CardinalPoint is not read here and keeps whatever the caller assigned.
				fExtent.XMin = __Global.VarToDouble( ADORS.Fields[ "MIN_X" ].Value ) ;
				fExtent.XMax = __Global.VarToDouble( ADORS.Fields[ "MAX_X" ].Value ) ;
				fExtent.YMin = __Global.VarToDouble( ADORS.Fields[ "MIN_Y" ].Value ) ;
				fExtent.YMax = __Global.VarToDouble( ADORS.Fields[ "MAX_Y" ].Value ) ;
                fCellWidth      = __Global.VarToInt32(  ADORS.Fields[ "CELL_WIDTH"     ].Value ) ;
                fCellHeight     = __Global.VarToInt32(  ADORS.Fields[ "CELL_HEIGHT"    ].Value ) ;
                fPixelWidth     = __Global.VarToDouble( ADORS.Fields[ "PIXEL_WIDTH"    ].Value ) ;
                fPixelHeight    = __Global.VarToDouble( ADORS.Fields[ "PIXEL_HEIGHT"   ].Value ) ;
                fCompression    = __Global.VarToInt32(  ADORS.Fields[ "COMPRESSION"    ].Value ) ;
                fImageType      = __Global.VarToInt32(  ADORS.Fields[ "IMAGE_TYPE"     ].Value ) ;
                fMaxFactor      = __Global.VarToInt32(  ADORS.Fields[ "MAX_FACTOR"     ].Value ) ;
            }
            finally
            {
                // Closed and dropped in the finally, including when the header is missing.
                ADORS.Close();
                ADORS = null;
            }
        }

        /// <inheritdoc/>
        public void Initialize(
            double _pixelWidth,
            double _pixelHeight
        )
        {
            // Needs the connection from Open. The header is opened with optimistic locking so that
            // the two pixel-size fields can be written back: the new values go into the fields
            // first and are then copied through PixelWidth and PixelHeight into the row before
            // Update.
            adoRS.Open(
                       "SELECT * FROM HEADER",
                       adoDC,
                       ADODB.CursorTypeEnum.adOpenDynamic,
                       ADODB.LockTypeEnum.adLockOptimistic, 0
                      ) ;
            try
            {
                if( adoRS.EOF )
                    throw new EGIS_Exception( "Header not found" ) ;

                fPixelWidth  = _pixelWidth ;
                fPixelHeight = _pixelHeight ;
                adoRS.Fields[ "PIXEL_WIDTH"  ].Value = PixelWidth ;
                adoRS.Fields[ "PIXEL_HEIGHT" ].Value = PixelHeight ;
                adoRS.Update() ;
            }
            finally
            {
                // Closed only if it is still open.
                if ( adoRS.State != (int)ADODB.ObjectStateEnum.adStateClosed )
                    adoRS.Close() ;
            }
        }

        /// <inheritdoc/>
        public void SetScope(
            DRAROVEL_Extent _extent,
            double      _zoom
        )
        {
            // The strict form of SetScopeEx.
            SetScopeEx( _extent, _zoom, true ) ;
        }

        /// <inheritdoc/>
        public void SetScopeEx(
            DRAROVEL_Extent _extent,
            double      _zoom,
            bool        _strict
        )
        {
            // Chooses scopeFactor and scopeRect and places scopePos just left of the first cell,
            // so that MoveFirst lands on it. An empty extent returns with Eof true and leaves the
            // previous scope unchanged.
            double zoom = _zoom ;

            fEof = true ;

            if ( __Global.GisIsEmptyExtent( _extent ) )
                return ;

            if( CellMode )
            {
                // In cell mode the factor is 1 and the zoom is ignored.
                scopeFactor = 1 ;
                scopeRect = ToCell( scopeFactor, _extent );
            }
            else
            {
                // Strict mode starts at MaxFactor and scales zoom by the larger pixel side;
                // non-strict mode starts at twice MaxFactor and uses zoom as given.
                if ( _strict )
                {
                    scopeFactor = MaxFactor ;
                    zoom = zoom * LorlaRel.RTL.__Global.Max( PixelWidth, PixelHeight ) ;
                }
                else
                    scopeFactor = MaxFactor * 2 ;

                // Halves the factor by integer division until it is at most 1/zoom or reaches 1.
                // For example MaxFactor 16, zoom 0.01 and pixel size 10 give zoom 0.1 and a limit
                // of 10, so 16 halves once to 8 and stops. A zoom of 0 makes the limit infinite,
                // so the starting factor stays; a start that is not a power of two, such as 6,
                // steps 6, 3, 1.
                while ( scopeFactor > 1 )
                {
                    if ( scopeFactor <= ( 1 / zoom ) )
                        break ;
                    else
                        scopeFactor /= 2 ;
                }
                scopeRect = ToCell(
                            scopeFactor, _extent
                            ) ;
            }

            // X starts one column left of Left because MoveNext increments it before reading.
            scopePos.X = scopeRect.Left - 1;
            scopePos.Y = scopeRect.Top ;
            fEof = false ;
        }

        /// <inheritdoc/>
        public void MoveFirst(
        )
        {
            // Runs a single MoveNext and does not reset scopePos, so it lands on the first cell
            // only when called right after SetScopeEx.
            MoveNext() ;
        }

        /// <inheritdoc/>
        public void MoveNext(
        )
        {
            // Moves along a row from left to right, then wraps to Left one row lower (Y minus 1);
            // once Y falls below Bottom, Eof turns true and nothing is fetched. For example Left
            // 0, Right 1, Top 1, Bottom 0 visits (0,1), (1,1), (0,0), (1,0).
            scopePos.X = scopePos.X + 1;

            if( scopePos.X > scopeRect.Right )
            {
                scopePos.X = scopeRect.Left   ;
                scopePos.Y = scopePos.Y - 1 ;
            }

            if ( scopePos.Y < scopeRect.Bottom )
                fEof = true  ;

            // Eof also stays true after SetScopeEx rejected an empty extent, so no cell is read
            // then.
            if ( !Eof() )
                RetrieveCell() ;

        }

        /// <inheritdoc/>
        public bool Eof(
        )
        {
            return fEof ;
        }

        /// <inheritdoc/>
        public void Write(
        )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <inheritdoc/>
        public void AddCell(
            Bitmap     _bmp,
            DRAROVEL_Extent _extent
        )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <inheritdoc/>
        public void DeleteQuads(
        )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <inheritdoc/>
        public void PrepareQuads(
        )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <inheritdoc/>
        public void DeleteCell(
            DRAROVEL_Point _ptg
        )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <inheritdoc/>
        public void Convert(
            int _imageType,
            int _compression
        )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <inheritdoc/>
        public  void   ExportToImage(
            string   _path,
            DRAROVEL_Extent _extent,
            double   _scale,
            int      _quality = 90
        )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNIMPLEMENTED ) ) ;
        }

        /// <summary>
        /// Path to file.
        /// </summary>
        public string Path
        {
            get {
                return this.fPath ;
            }
            set
            {
                this.fPath = value ;
             }
        }

        /// <summary>
        /// Extent.
        /// </summary>
        public DRAROVEL_Extent Extent
        {
            get {
                return this.fExtent ;
            }
        }

        /// <summary>
        /// Cell width.
        /// </summary>
        public int CellWidth
        {
            get {
                return this.fCellWidth ;
            }
        }

        /// <summary>
        /// Cell height.
        /// </summary>
        public int CellHeight
        {
            get {
                return this.fCellHeight ;
            }
        }

        /// <summary>
        /// Pixel width.
        /// </summary>
        public double PixelWidth
        {
            get {
                return this.fPixelWidth ;
            }
        }

        /// <summary>
        /// Pixel height.
        /// </summary>
        public double PixelHeight
        {
            get {
                return this.fPixelHeight ;
            }
        }

        /// <summary>
        /// Compression level.
        /// </summary>
        public int Compression
        {
            get {
                return this.fCompression ;
            }
        }

        /// <summary>
        /// Image type.
        /// </summary>
        public int ImageType
        {
            get {
                return this.fImageType ;
            }
        }

        /// <summary>
        /// Maximum factor.
        /// </summary>
        public int MaxFactor
        {
            get {
                return this.fMaxFactor ;
            }
        }

        /// <summary>
        /// Cells in scope.
        /// </summary>
        public System.Drawing.Point ScopeInCells
        {
            get
            {
                System.Drawing.Point result ;
                // Column and row counts of the last scope set by SetScopeEx.
                result = GetCellsInScope() ;
                return result ;
            }
        }

        /// <summary>
        /// Cardinal point.
        /// </summary>
        public DRAROVEL_Point CardinalPoint
        {
            get {
                return this.fCardinalPoint ;
            }
            set {
                // Origin that ToCell subtracts from extents before converting them to cell
                // indices.
                this.fCardinalPoint = value ;
            }
        }

        /// <summary>
        /// Event fired on progress status substantial changes.
        /// </summary>
        public event DRAROVEL_BusyEvent Busy {
            add {
                // Handlers are combined into FOnBusy; removing the last one leaves it null.
                FOnBusy = System.Delegate.Combine( FOnBusy , value ) as DRAROVEL_BusyEvent ;
            }
            remove {
                FOnBusy = System.Delegate.Remove( FOnBusy , value ) as DRAROVEL_BusyEvent ;
            }
        }

        /// <summary>
        /// Cell mode is enabled.
        /// </summary>
        public bool CellMode
        {
            get {
                return this.fCellMode ;
            }
            set {
                // When set, the next SetScopeEx uses factor 1 and ignores the zoom.
                this.fCellMode = value ;
            }
        }
    #endregion public

}
}
