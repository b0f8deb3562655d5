namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    public partial class DRAROVEL_LayerPixel : DRAROVEL_LayerAbstract
    {
        /// <summary>
        /// Transformer of a pixel layer: maps points between the layer image (unrotated image space
        /// of the layer extent), the layer coordinate system (after the world file rotation), and
        /// the viewer map (after reprojection, the layer transform and the viewer rotation). It draws
        /// the layer into viewer space by inverse mapping: each output pixel is taken from the
        /// source cell that its centre falls on (nearest cell). Points outside the layer or outside
        /// its cutting polygon are left out.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        protected internal class T_TransClass : DRAROVEL_ObjectDisposable
        {
            #region fields

            private DRAROVEL_LayerPixel FLayer ;
            private DRAROVEL_Viewer     FViewer ;
            private bool                FRotate ;
            private Dictionary<int, byte[]>  FRows ;
            private Dictionary<int, byte[]>  FAlphaRows ;
            private Dictionary<int, float[]> FGridRows ;

            /// <summary>
            /// Number of points taken along each side when an extent is transformed.
            /// </summary>
            private const int EXTENT_STEPS = 16 ;

            #endregion

            #region constructor

            /// <summary>
            /// Create a transformer of the layer _layer as it stands now (extent, cells, viewer).
            /// </summary>
            public T_TransClass( DRAROVEL_LayerPixel _layer )
            {
                FLayer  = _layer ;
                FViewer = _layer.Viewer ;
                FRotate = ( FViewer != null ) && ( FViewer.RotationAngle != 0 ) ;
                FRows      = new Dictionary<int, byte[]>() ;
                FAlphaRows = new Dictionary<int, byte[]>() ;
                FGridRows  = new Dictionary<int, float[]>() ;

                // The world file rotation turns about the upper-left corner of the image, the origin
                // of the world file.
                FLayer.cntrRotX     = FLayer.FExtent.XMin ;
                FLayer.cntrRotY     = FLayer.FExtent.YMax ;
                FLayer.cntrRotFactX = ( 1 - FLayer.scaleXFactor ) * FLayer.cntrRotX ;
                FLayer.cntrRotFactY = ( 1 - FLayer.scaleYFactor ) * FLayer.cntrRotY ;
            }

            /// <inheritdoc/>
            protected override void doDestroy()
            {
                FRows.Clear() ;
                FAlphaRows.Clear() ;
                FGridRows.Clear() ;
                base.doDestroy() ;
            }

            #endregion

            #region points and extents

            /// <summary>
            /// Point of the layer image (unrotated image space) to the viewer coordinate system,
            /// without the viewer rotation.
            /// </summary>
            private DRAROVEL_Point toViewerCS( DRAROVEL_Point _ptg )
            {
                DRAROVEL_Point pt = _ptg ;

                if ( FLayer.baseRotation )
                    pt = FLayer.basePointRot( pt ) ;
                if ( FViewer != null )
                    pt = FLayer.Project( pt ) ;
                return pt ;
            }

            /// <summary>
            /// Point of the layer image to the viewer map (with the viewer rotation).
            /// </summary>
            public DRAROVEL_Point projected( DRAROVEL_Point _ptg )
            {
                DRAROVEL_Point pt = toViewerCS( _ptg ) ;

                if ( FRotate )
                    pt = FViewer.RotatedPoint( pt ) ;
                return pt ;
            }

            /// <summary>
            /// Point of the viewer map to the layer coordinate system (before the world file
            /// rotation is undone); the cutting polygon is tested here.
            /// </summary>
            private DRAROVEL_Point toLayerCS( DRAROVEL_Point _ptg )
            {
                DRAROVEL_Point pt = _ptg ;

                if ( FRotate )
                    pt = FViewer.UnrotatedPoint( pt ) ;
                if ( FViewer != null )
                    pt = FLayer.Unproject( pt ) ;
                return pt ;
            }

            /// <summary>
            /// Point of the viewer map to the layer image (unrotated image space).
            /// </summary>
            public DRAROVEL_Point unprojected( DRAROVEL_Point _ptg )
            {
                DRAROVEL_Point pt = toLayerCS( _ptg ) ;

                if ( FLayer.baseRotation )
                    pt = FLayer.basePointUnRot( pt ) ;
                return pt ;
            }

            /// <summary>
            /// Extent of the layer image to the viewer coordinate system, without the viewer
            /// rotation: the bounding box of points taken along the four sides, so that curved
            /// sides of a reprojected extent are covered.
            /// </summary>
            public DRAROVEL_Extent projectedExt( DRAROVEL_Extent _ext )
            {
                DRAROVEL_Extent res = new DRAROVEL_Extent() ;
                DRAROVEL_Point  pt ;
                double          dx, dy ;
                int             i ;
                bool            first = true ;

                dx = ( _ext.XMax - _ext.XMin ) / EXTENT_STEPS ;
                dy = ( _ext.YMax - _ext.YMin ) / EXTENT_STEPS ;
                for ( i = 0 ; i <= EXTENT_STEPS ; i++ )
                {
                    addPoint( ref res, ref first, toViewerCS( __Global.GisPoint( _ext.XMin + i * dx, _ext.YMin ) ) ) ;
                    addPoint( ref res, ref first, toViewerCS( __Global.GisPoint( _ext.XMin + i * dx, _ext.YMax ) ) ) ;
                    addPoint( ref res, ref first, toViewerCS( __Global.GisPoint( _ext.XMin, _ext.YMin + i * dy ) ) ) ;
                    addPoint( ref res, ref first, toViewerCS( __Global.GisPoint( _ext.XMax, _ext.YMin + i * dy ) ) ) ;
                }
                if ( first )
                    return _ext ;
                return res ;
            }

            private static void addPoint( ref DRAROVEL_Extent _ext, ref bool _first, DRAROVEL_Point _pt )
            {
                // Points a coordinate system could not convert come back as huge or NaN values; they
                // are left out of the box.
                if ( double.IsNaN( _pt.X ) || double.IsNaN( _pt.Y ) ||
                     ( Math.Abs( _pt.X ) > 1e30 ) || ( Math.Abs( _pt.Y ) > 1e30 ) )
                    return ;
                if ( _first )
                {
                    _ext.XMin = _pt.X ; _ext.XMax = _pt.X ;
                    _ext.YMin = _pt.Y ; _ext.YMax = _pt.Y ;
                    _first = false ;
                    return ;
                }
                if ( _pt.X < _ext.XMin ) _ext.XMin = _pt.X ;
                if ( _pt.X > _ext.XMax ) _ext.XMax = _pt.X ;
                if ( _pt.Y < _ext.YMin ) _ext.YMin = _pt.Y ;
                if ( _pt.Y > _ext.YMax ) _ext.YMax = _pt.Y ;
            }

            /// <summary>
            /// Source cell (column, row) under the viewer map point _ptg; false if the point lies
            /// outside the layer image or outside the cutting polygon.
            /// </summary>
            private bool sourceCell( DRAROVEL_Point _ptg, out int _col, out int _row )
            {
                DRAROVEL_Point pt ;
                double         cx, cy ;

                _col = -1 ;
                _row = -1 ;
                if ( ( FLayer.baseCellWidth <= 0 ) || ( FLayer.baseCellHeight <= 0 ) )
                    return false ;

                pt = toLayerCS( _ptg ) ;
                if ( ( FLayer.CuttingPolygon != null ) &&
                     !__Global.GisIsPointInsidePolygon( pt, FLayer.CuttingPolygon ) )
                    return false ;
                if ( FLayer.baseRotation )
                    pt = FLayer.basePointUnRot( pt ) ;

                cx = ( FLayer.FExtent.XMax - FLayer.FExtent.XMin ) / FLayer.baseCellWidth ;
                cy = ( FLayer.FExtent.YMax - FLayer.FExtent.YMin ) / FLayer.baseCellHeight ;
                if ( ( cx <= 0 ) || ( cy <= 0 ) )
                    return false ;
                if ( ( pt.X < FLayer.FExtent.XMin ) || ( pt.X >= FLayer.FExtent.XMax ) ||
                     ( pt.Y <= FLayer.FExtent.YMin ) || ( pt.Y > FLayer.FExtent.YMax ) )
                    return false ;

                _col = (int)Math.Floor( ( pt.X - FLayer.FExtent.XMin ) / cx ) ;
                _row = (int)Math.Floor( ( FLayer.FExtent.YMax - pt.Y ) / cy ) ;
                if ( _col >= FLayer.baseCellWidth  ) _col = FLayer.baseCellWidth  - 1 ;
                if ( _row >= FLayer.baseCellHeight ) _row = FLayer.baseCellHeight - 1 ;
                return ( _col >= 0 ) && ( _row >= 0 ) ;
            }

            #endregion

            #region source lines

            /// <summary>
            /// Prepare the reader for full resolution reads of the whole image.
            /// </summary>
            private void prepareSource( bool _keep )
            {
                bool abort = false, ready = false, nodata = true ;

                if ( !_keep )
                {
                    FRows.Clear() ;
                    FAlphaRows.Clear() ;
                    FGridRows.Clear() ;
                }
                FLayer.Alive() ;
                FLayer.setFileScale( FLayer.baseCellWidth, FLayer.baseCellWidth ) ;
                FLayer.partSrcRect = LorlaRel.RTL.__Global.Rect( 0, 0, FLayer.baseCellWidth - 1, FLayer.baseCellHeight - 1 ) ;
                FLayer.setFileView( FLayer.partSrcRect ) ;
                while ( nodata )
                    FLayer.getAsyncState( ref abort, ref ready, ref nodata ) ;
            }

            /// <summary>
            /// Colour line _row of the source (3 bytes a cell, blue, green, red), with the colour
            /// corrections of the layer applied as when the layer is drawn unrotated.
            /// </summary>
            private byte[] colorRow( int _row )
            {
                byte[] buf = null ;
                byte[] alpha = null ;
                int    bytes ;

                if ( FRows.TryGetValue( _row, out buf ) )
                    return buf ;

                bytes = 3 * FLayer.baseCellWidth ;
                LorlaRel.RTL.__Global.SetLength( ref buf, bytes + 3 ) ;
                FLayer.resetShadow( FLayer.Params.Pixel.GridShadow, _row ) ;
                FLayer.getLineFunc( ref buf, 0, _row, 0, bytes ) ;

                if ( FLayer.isPartialTransparent )
                {
                    // The alpha band of a file is taken from the raw line, before any correction.
                    if ( !FLayer.defaultPartialTransparent )
                        FLayer.workAlpha = buf ;
                    LorlaRel.RTL.__Global.SetLength( ref alpha, FLayer.baseCellWidth ) ;
                    FLayer.getAlphaLine( ref alpha, 0, _row, 0, FLayer.baseCellWidth ) ;
                    FAlphaRows[_row] = alpha ;
                }

                if ( !FLayer.FIsGridImage )
                {
                    if ( ( FLayer.impBmp == null ) && ( FLayer.realBitCount == 24 ) )
                        FLayer.makeLineSafe( buf, 0, bytes ) ;
                }
                else if ( !FLayer.FIsNativeGridImage && !FLayer.is48BitsPerPixel )
                    FLayer.makeLineGrid( buf, 0, bytes ) ;

                if ( FLayer.Params.Pixel.GrayScale )
                    FLayer.full2Gray( ref buf, 0, bytes ) ;
                else if ( FLayer.makeSomeCorrection )
                    FLayer.fullCorrection( buf, 0, bytes ) ;
                if ( FLayer.makeFullRGBMap )
                    FLayer.fullRGBCorrection( buf, 0, bytes ) ;

                FRows[_row] = buf ;
                return buf ;
            }

            /// <summary>
            /// Native values of line _row of the source.
            /// </summary>
            private float[] gridRow( int _row )
            {
                float[] buf = null ;

                if ( FGridRows.TryGetValue( _row, out buf ) )
                    return buf ;

                LorlaRel.RTL.__Global.SetLength( ref buf, FLayer.baseCellWidth + 1 ) ;
                if ( FLayer.getNativeLine( ref buf, _row, 0, FLayer.baseCellWidth ) <= 0 )
                    buf = null ;
                FGridRows[_row] = buf ;
                return buf ;
            }

            #endregion

            #region drawing

            /// <summary>
            /// Fill a bottom-up 24-bit DIB buffer (rows padded to 4 bytes) of _iowidth x _ioheight
            /// pixels covering the viewer map extent _extent; optionally the matching alpha bytes
            /// (one a pixel, rows not padded, bottom-up) into the layer alphaBuffer. Pixels outside
            /// the source are black, the colour the layer masks as transparent.
            /// </summary>
            private bool fillBuffer( byte[] _buffer, DRAROVEL_Extent _extent,
                                     int _iowidth, int _ioheight, bool _alpha, bool _keep )
            {
                int    stride, row, col, srcCol, srcRow, pos, apos ;
                double px, py ;
                byte[] line ;
                byte[] alpha ;
                byte[] abuf = FLayer.alphaBuffer ;

                if ( ( _buffer == null ) || ( _iowidth <= 0 ) || ( _ioheight <= 0 ) )
                    return false ;
                px = ( _extent.XMax - _extent.XMin ) / _iowidth ;
                py = ( _extent.YMax - _extent.YMin ) / _ioheight ;
                if ( ( px <= 0 ) || ( py <= 0 ) )
                    return false ;

                prepareSource( _keep ) ;
                stride = ( 3 * _iowidth + 3 ) / 4 * 4 ;

                for ( row = 0 ; row < _ioheight ; row++ )
                {
                    // Row 0 of the buffer is the bottom row of the picture.
                    pos  = ( _ioheight - 1 - row ) * stride ;
                    apos = ( _ioheight - 1 - row ) * _iowidth ;
                    if ( pos + 3 * _iowidth > _buffer.Length )
                        continue ;
                    for ( col = 0 ; col < _iowidth ; col++ )
                    {
                        if ( sourceCell( __Global.GisPoint( _extent.XMin + ( col + 0.5 ) * px,
                                                            _extent.YMax - ( row + 0.5 ) * py ),
                                         out srcCol, out srcRow ) )
                        {
                            line = colorRow( srcRow ) ;
                            _buffer[pos + 3 * col    ] = line[3 * srcCol    ] ;
                            _buffer[pos + 3 * col + 1] = line[3 * srcCol + 1] ;
                            _buffer[pos + 3 * col + 2] = line[3 * srcCol + 2] ;
                            if ( _alpha && ( abuf != null ) && ( apos + col < abuf.Length ) )
                            {
                                if ( FAlphaRows.TryGetValue( srcRow, out alpha ) && ( alpha != null ) )
                                    abuf[apos + col] = alpha[srcCol] ;
                                else
                                    abuf[apos + col] = 255 ;
                            }
                        }
                        else
                        {
                            _buffer[pos + 3 * col    ] = 0 ;
                            _buffer[pos + 3 * col + 1] = 0 ;
                            _buffer[pos + 3 * col + 2] = 0 ;
                            if ( _alpha && ( abuf != null ) && ( apos + col < abuf.Length ) )
                                abuf[apos + col] = 0 ;
                        }
                    }
                }
                return true ;
            }

            /// <summary>
            /// Fill _buffer as a bottom-up 24-bit DIB of _iowidth x _ioheight pixels with the layer
            /// over the viewer map extent _extent. _useorigin keeps the source lines read by the
            /// previous call of this transformer (bands of one drawing). Returns true when drawn.
            /// </summary>
            public bool getTransformedRGBData( byte[] _buffer, DRAROVEL_Extent _extent,
                                               ref int _iowidth, ref int _ioheight, bool _useorigin )
            {
                return fillBuffer( _buffer, _extent, _iowidth, _ioheight, false, _useorigin ) ;
            }

            /// <summary>
            /// As getTransformedRGBData, and also the alpha of each pixel into the layer alphaBuffer.
            /// </summary>
            public bool getTransformedRGBAlphaData( byte[] _buffer, DRAROVEL_Extent _extent,
                                                    ref int _iowidth, ref int _ioheight, bool _useorigin )
            {
                return fillBuffer( _buffer, _extent, _iowidth, _ioheight, true, _useorigin ) ;
            }

            /// <summary>
            /// Draw the layer over the viewer map extent _extent into the 24-bit bitmap _bmp
            /// (_iowidth x _ioheight pixels). Pixels outside the layer keep their colour.
            /// </summary>
            public void getTransformedBitmapData( Bitmap _bmp, DRAROVEL_Extent _extent,
                                                  ref int _iowidth, ref int _ioheight )
            {
                TBitmapEx bmpEx ;
                IntPtr    ptr ;
                byte[]    line ;
                int       row, col, srcCol, srcRow, w, h ;
                double    px, py ;
                object    obj ;

                w = Math.Min( _iowidth, _bmp.Width ) ;
                h = Math.Min( _ioheight, _bmp.Height ) ;
                if ( ( w <= 0 ) || ( h <= 0 ) )
                    return ;
                px = ( _extent.XMax - _extent.XMin ) / w ;
                py = ( _extent.YMax - _extent.YMin ) / h ;
                if ( ( px <= 0 ) || ( py <= 0 ) )
                    return ;

                prepareSource( false ) ;
                bmpEx = new TBitmapEx( _bmp ) ;
                try
                {
                    for ( row = 0 ; row < h ; row++ )
                    {
                        ptr = bmpEx[row] ;
                        for ( col = 0 ; col < w ; col++ )
                        {
                            if ( !sourceCell( __Global.GisPoint( _extent.XMin + ( col + 0.5 ) * px,
                                                                 _extent.YMax - ( row + 0.5 ) * py ),
                                              out srcCol, out srcRow ) )
                                continue ;
                            line = colorRow( srcRow ) ;
                            Marshal.WriteByte( ptr, 3 * col    , line[3 * srcCol    ] ) ;
                            Marshal.WriteByte( ptr, 3 * col + 1, line[3 * srcCol + 1] ) ;
                            Marshal.WriteByte( ptr, 3 * col + 2, line[3 * srcCol + 2] ) ;
                        }
                    }
                }
                finally
                {
                    obj = bmpEx ;
                    __Global.FreeObject( ref obj ) ;
                }
                _iowidth  = w ;
                _ioheight = h ;
            }

            /// <summary>
            /// Fill the grid _grid (rows from the top of _extent down) with the native values of
            /// the layer over the viewer map extent _extent. Cells outside the layer keep their
            /// value; values on the no-data side of the layer NoDataValue become -99999.
            /// </summary>
            public void getTransformedGridData( float[][] _grid, DRAROVEL_Extent _extent,
                                                ref int _iowidth, ref int _ioheight )
            {
                float[] line ;
                float   v ;
                int     row, col, srcCol, srcRow, w, h ;
                double  px, py ;
                float   nodata = FLayer.NoDataValue ;

                h = Math.Min( _ioheight, ( _grid == null ) ? 0 : _grid.Length ) ;
                w = _iowidth ;
                if ( ( w <= 0 ) || ( h <= 0 ) )
                    return ;
                px = ( _extent.XMax - _extent.XMin ) / w ;
                py = ( _extent.YMax - _extent.YMin ) / h ;
                if ( ( px <= 0 ) || ( py <= 0 ) )
                    return ;

                prepareSource( false ) ;
                for ( row = 0 ; row < h ; row++ )
                {
                    if ( _grid[row] == null )
                        continue ;
                    for ( col = 0 ; ( col < w ) && ( col < _grid[row].Length ) ; col++ )
                    {
                        if ( !sourceCell( __Global.GisPoint( _extent.XMin + ( col + 0.5 ) * px,
                                                             _extent.YMax - ( row + 0.5 ) * py ),
                                          out srcCol, out srcRow ) )
                            continue ;
                        line = gridRow( srcRow ) ;
                        if ( line == null )
                            continue ;
                        v = line[srcCol] ;
                        if ( ( ( nodata > 0 ) && ( v >= nodata ) ) ||
                             ( ( nodata <= 0 ) && ( v <= nodata ) ) )
                            v = -99999f ;
                        _grid[row][col] = v ;
                    }
                }
                _ioheight = h ;
            }

            #endregion
        }
    }
}
