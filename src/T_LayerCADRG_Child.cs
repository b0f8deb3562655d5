/*
 * Draws one zone of a CADRG/CIB layer as a 24-bit pixel layer. setUp lays out the zone as a grid
 * of 1536-pixel frames, with row 0 in the north. It fills frameIndex with the number of the frame
 * at each place, then sets the size, scale, extent, bitmap header and transparent colour, and
 * calls base.setUp last. getLine uses frameIndex to split a requested line into one run per frame
 * and asks the parent's decoder for each run. setUp must run before getLine, since getLine reads
 * the grid that setUp builds.
 */
using System ;

namespace LorlaRel.NDK
{
    /// <summary>
    /// One zone of a CADRG/CIB layer: the frames (1536 x 1536 pixels each) of one boundary
    /// rectangle of the table of contents, or of one strip of frames given by the OnReadFrame
    /// event, drawn as a pixel layer from the decoder of the parent layer.
    /// </summary>
    internal class T_LayerCADRG_Child : DRAROVEL_LayerPixel
    {
        /// <summary>Size of a frame in pixels.</summary>
        private const int FRAME_SIZE = 1536 ;

        /// <summary>CADRG layer holding the decoder.</summary>
        internal DRAROVEL_LayerCADRG pParent ;
        /// <summary>Boundary rectangle (or sublayer) of the zone.</summary>
        internal int iBoundary ;
        /// <summary>Map of the zone (frames given by the event only).</summary>
        internal DRAROVEL_FileCADRG_Map MapCadrg ;

        /// <summary>
        /// The grid sizes are at least 1 because of Math.Max, so the bitmap and frameIndex never
        /// have a zero dimension.
        /// </summary>
        private int framesEW ;
        private int framesNS ;
        // frame of each place of the zone (row 0 = northern row); -1 = no frame
        private int[,] frameIndex ;

        /// <inheritdoc/>
        protected internal override void setUp()
        {
            DRAROVEL_FileCADRGDecoder dec = pParent.CADRG ;
            double xmin, xmax, ymin, ymax ;
            int r, c ;

            // With a sublayer list, places are derived from the frames' coordinates. Without one,
            // they come from the row and column numbers in the table of contents.
            if ( dec.BDSubLayersList != null ) {
                DRAROVEL_FileCADRG_Sublayer sub = dec.BDSubLayersList[ iBoundary ] as DRAROVEL_FileCADRG_Sublayer ;
                framesEW = Math.Max( 1, sub.NumberOfFramesEW ) ;
                framesNS = Math.Max( 1, sub.NumberOfFramesNS ) ;
                xmin = sub.SWLowerLeftLongitude ;
                xmax = sub.NEUpperRightLongitude ;
                ymin = sub.SWLowerLeftLatitude ;
                ymax = sub.NEUpperRightLatitude ;
                MapCadrg = sub.MapCADRG ;
                newFrameIndex() ;
                // These are the degrees per frame. For example, with xmin 10, xmax 12 and framesEW
                // 4, fw is 0.5. A frame whose south-west longitude is 11.0 then gets c = round(2)
                // = 2.
                double fw = ( xmax - xmin ) / framesEW ;
                double fh = ( ymax - ymin ) / framesNS ;
                for ( int k = sub.FrameStartIndex ; k <= sub.FrameStopIndex ; k++ ) {
                    DRAROVEL_FileCADRG_SimpleFrame f = dec.BDSimpleFramesList[ k ] as DRAROVEL_FileCADRG_SimpleFrame ;
                    // A zero or negative fw or fh would give infinite or wrong places, so every
                    // frame is skipped and the zone stays transparent.
                    if ( ( f == null ) || ( fw <= 0 ) || ( fh <= 0 ) )
                        continue ;
                    c = (int)Math.Round( ( f.SWLowerLeftLongitude - xmin ) / fw ) ;
                    // The row is measured down from the northern edge, using the frame's
                    // north-east latitude.
                    r = (int)Math.Round( ( ymax - f.NEUpperRightLatitude ) / fh ) ;
                    // A place outside the grid is ignored. If two frames fall on the same place,
                    // the later k wins.
                    if ( ( r >= 0 ) && ( r < framesNS ) && ( c >= 0 ) && ( c < framesEW ) )
                        frameIndex[ r, c ] = k ;
                }
            }
            else {
                DRAROVEL_FileCADRG_BoundaryRectangleRec b = dec.BoundaryRectangleRecords[ iBoundary ] ;
                framesEW = Math.Max( 1, (int)b.NumberOfFramesEW ) ;
                framesNS = Math.Max( 1, (int)b.NumberOfFramesNS ) ;
                xmin = b.SWLowerLeftLongitude ;
                xmax = b.NEUpperRightLongitude ;
                ymin = b.SWLowerLeftLatitude ;
                ymax = b.NEUpperRightLatitude ;
                newFrameIndex() ;
                if ( dec.FrameFileIndexRecords != null )
                    for ( int k = 0 ; k < dec.FrameFileIndexRecords.Length ; k++ ) {
                        DRAROVEL_FileCADRG_FrameFileIndexRec f = dec.FrameFileIndexRecords[ k ] ;
                        if ( f.BoundaryRectangleNumber != iBoundary )
                            continue ;
                        // frame rows of the table of contents are counted from the south
                        r = framesNS - 1 - f.FrameLocationRowNumber ;
                        c = f.FrameLocationColumnNumber ;
                        if ( ( r >= 0 ) && ( r < framesNS ) && ( c >= 0 ) && ( c < framesEW ) )
                            frameIndex[ r, c ] = k ;
                    }
            }

            // For example, 2 frames east-west give a width of 3072 pixels.
            FBitWidth   = framesEW * FRAME_SIZE ;
            FBitHeight  = framesNS * FRAME_SIZE ;
            FCellWidth  = FBitWidth ;
            FCellHeight = FBitHeight ;
            FBandsCount = 3 ;
            scaleX  = ( xmax - xmin ) / FBitWidth ;
            // scaleY is negative because bitmap rows run from north to south.
            scaleY  = -( ymax - ymin ) / FBitHeight ;
            FExtent = __Global.GisExtent( xmin, ymin, xmax, ymax ) ;

            realBitCount  = 24 ;
            // A line holds 3 bytes per pixel, and no padding is added here.
            realLineWidth = 3 * FBitWidth ;
            intBitCount   = 24 ;
            intLineWidth  = realLineWidth ;
            colorsNo      = 0 ;
            bitmapInfo.bmiHeader.biSize     = 40 ;
            bitmapInfo.bmiHeader.biWidth    = FBitWidth ;
            bitmapInfo.bmiHeader.biHeight   = FBitHeight ;
            bitmapInfo.bmiHeader.biPlanes   = 1 ;
            bitmapInfo.bmiHeader.biBitCount = 24 ;

            internalTransparentColor.rgbRed      = dec.TransparentRed ;
            internalTransparentColor.rgbGreen    = dec.TransparentGreen ;
            internalTransparentColor.rgbBlue     = dec.TransparentBlue ;
            internalTransparentColor.rgbReserved = 255 ;

            base.setUp() ;
        }

        /// <summary>
        /// framesNS and framesEW must already be set. Every place starts at -1, which getLine reads
        /// as "no frame".
        /// </summary>
        private void newFrameIndex()
        {
            frameIndex = new int[ framesNS, framesEW ] ;
            for ( int r = 0 ; r < framesNS ; r++ )
                for ( int c = 0 ; c < framesEW ; c++ )
                    frameIndex[ r, c ] = -1 ;
        }

        /// <summary>
        /// BGR bytes of line _linenr from byte _start, decoded from the frames of the line; places
        /// without a frame get the transparent colour.
        /// </summary>
        protected internal override int getLine( ref byte[] _buffer, int _offset, int _linenr, int _start, int _bytes )
        {
            DRAROVEL_FileCADRGDecoder dec = pParent.CADRG ;
            // For example, _linenr 3100 gives frameRow 2 and row 28 within that frame.
            int frameRow = _linenr / FRAME_SIZE ;
            int row      = _linenr % FRAME_SIZE ;
            int pix      = _start / 3 ;
            int count    = _bytes / 3 ;
            int done     = 0 ;

            try {
                while ( done < count ) {
                    int x   = pix + done ;
                    int col = x / FRAME_SIZE ;
                    int inX = x % FRAME_SIZE ;
                    // n stops at the edge of the current frame, so each decoder call reads from
                    // one frame only. For example, with pix 1500 and count 100, the first run has
                    // n = 36 (inX 1500), and the next has n = 64 from column 1, inX 0.
                    int n   = Math.Min( count - done, FRAME_SIZE - inX ) ;
                    // Lines or columns past the grid count as places without a frame.
                    int idx = ( frameRow < framesNS ) && ( col < framesEW ) ? frameIndex[ frameRow, col ] : -1 ;
                    if ( idx >= 0 )
                        dec.GetFrameRowRGB( (uint)idx, (uint)row, inX, 3 * n, _buffer, _offset + 3 * done ) ;
                    else {
                        for ( int k = 0 ; k < n ; k++ ) {
                            int p = _offset + 3 * ( done + k ) ;
                            // Bytes are written blue first, which matches the BGR order the
                            // decoder output fills.
                            _buffer[ p ]     = dec.TransparentBlue ;
                            _buffer[ p + 1 ] = dec.TransparentGreen ;
                            _buffer[ p + 2 ] = dec.TransparentRed ;
                        }
                    }
                    done += n ;
                }
            }
            catch ( Exception ) {
                // Any failure while decoding is raised as a file-read error naming the parent's
                // path; the first exception is not passed on.
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), pParent.Path, 0 ) ;
            }
            // When nothing throws, the full requested byte count is always reported.
            return _bytes ;
        }
    }
}
