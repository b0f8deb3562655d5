namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Reads a line of pixels into _buffer (3 bytes a pixel, blue, green, red) starting at byte
    /// _offset: _bytes bytes of line _linenr, from byte _start of that line. Returns the number of
    /// bytes delivered.
    /// </summary>
    public delegate int T_GetLineFunc( ref byte[] _buffer,
                                       int        _offset,
                                       int        _linenr,
                                       int        _start,
                                       int        _bytes
                                     ) ;

    /// <summary>
    /// Facts about the pixel file behind a layer, as the format reader found them.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_PixelFileInfo : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Bits per pixel of the file; 0 until the format reader sets it.
        /// </summary>
        public int BitsPerPixel ;

        /// <summary>
        /// Number of bands in the file.
        /// </summary>
        public int BandsNumber ;

        /// <summary>
        /// True if the file holds a grid (values) rather than colours.
        /// </summary>
        public bool GridImage ;

        /// <summary>
        /// True if the file holds grey-scale colours.
        /// </summary>
        public bool GrayScaleImage ;
    }

    /// <summary>
    /// A range of integers, from Start to Stop.
    /// </summary>
    public struct DRAROVEL_MapZoneRange
    {
        /// <summary>First value.</summary>
        public int Start ;
        /// <summary>Last value.</summary>
        public int Stop ;
    }

    /// <summary>
    /// A mapping zone: the input range X is mapped linearly onto the output range Y.
    /// </summary>
    public struct DRAROVEL_MapZone
    {
        /// <summary>Input range.</summary>
        public DRAROVEL_MapZoneRange X ;
        /// <summary>Output range.</summary>
        public DRAROVEL_MapZoneRange Y ;
    }

    /// <summary>
    /// One stop of a colour ramp: a position in percent of the value range (0..100) and the
    /// colour (Windows RGB, $00BBGGRR) at that position.
    /// </summary>
    public struct DRAROVEL_ColorMap
    {
        /// <summary>Position, in percent of the value range.</summary>
        public double Index ;
        /// <summary>Colour at the position ($00BBGGRR).</summary>
        public int RGB ;
    }

    /// <summary>
    /// A named colour ramp.
    /// </summary>
    public struct DRAROVEL_GradientMap
    {
        /// <summary>Name of the ramp.</summary>
        public string Name ;
        /// <summary>Stops of the ramp, by increasing Index.</summary>
        public DRAROVEL_ColorMap[] Map ;
    }

    /// <summary>
    /// An altitude zone of a grid layer, read from Params.Pixel.AltitudeMapZones
    /// ("min,max,colour[,legend]"). Values from MinVal up to MaxVal are drawn in Color.
    /// </summary>
    public struct DRAROVEL_AltitudeZone
    {
        /// <summary>Lowest value of the zone.</summary>
        public double MinVal ;
        /// <summary>Highest value of the zone.</summary>
        public double MaxVal ;
        /// <summary>Colour of the zone, in pixel order ($00RRGGBB: blue in the low byte).</summary>
        public int Color ;
        /// <summary>Legend text of the zone.</summary>
        public string Legend ;
    }

    /// <summary>
    /// The previous grid sample along a line, used for hill shading: its value and the running
    /// slope.
    /// </summary>
    public struct DRAROVEL_PrevShadow
    {
        /// <summary>Value of the previous sample.</summary>
        public double value ;
        /// <summary>Running slope at the previous sample.</summary>
        public double delta ;
    }

    /// <summary>
    /// Kinds of tiles stored in a PixelStore 2 table (stored as an integer in the table).
    /// </summary>
    public enum DRAROVEL_PixelStoreType2
    {
        /// <summary>Windows bitmap.</summary>
        gisPixelStoreTypeBMP    = 0,
        /// <summary>24-bit JPEG.</summary>
        gisPixelStoreTypeJPEG24 = 1,
        /// <summary>8-bit grey JPEG.</summary>
        gisPixelStoreTypeJPEG8  = 2,
        /// <summary>24-bit PNG.</summary>
        gisPixelStoreTypePNG24  = 3,
        /// <summary>8-bit palette PNG.</summary>
        gisPixelStoreTypePNG8   = 4,
        /// <summary>1-bit PNG.</summary>
        gisPixelStoreTypePNG1   = 5,
        /// <summary>Grid of float values.</summary>
        gisPixelStoreTypeGRID   = 6
    }

    /// <summary>
    /// A grid of float values, Height rows of Width cells ([row][column]).
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_GridClass : DRAROVEL_ObjectDisposable
    {
        private float[][] FGrid ;
        private int       FWidth ;
        private int       FHeight ;

        /// <summary>
        /// Value of a cell without data.
        /// </summary>
        public const float NODATA = -99999f ;

        /// <summary>
        /// Create a grid of _width x _height cells without data.
        /// </summary>
        public DRAROVEL_GridClass( int _width, int _height )
        {
            Resize( _width, _height ) ;
            Clear() ;
        }

        /// <summary>
        /// Change the size; the cells that stay keep their values, new cells have no data.
        /// </summary>
        public void Resize( int _width, int _height )
        {
            float[][] old = FGrid ;
            int       r, c ;

            if ( _width  < 0 ) _width  = 0 ;
            if ( _height < 0 ) _height = 0 ;
            if ( ( old != null ) && ( _width == FWidth ) && ( _height == FHeight ) )
                return ;

            FGrid = new float[_height][] ;
            for ( r = 0 ; r < _height ; r++ )
            {
                FGrid[r] = new float[_width] ;
                for ( c = 0 ; c < _width ; c++ )
                {
                    if ( ( old != null ) && ( r < FHeight ) && ( c < FWidth ) )
                        FGrid[r][c] = old[r][c] ;
                    else
                        FGrid[r][c] = NODATA ;
                }
            }
            FWidth  = _width ;
            FHeight = _height ;
        }

        /// <summary>
        /// Set every cell to no data.
        /// </summary>
        public void Clear()
        {
            for ( int r = 0 ; r < FHeight ; r++ )
                for ( int c = 0 ; c < FWidth ; c++ )
                    FGrid[r][c] = NODATA ;
        }

        /// <summary>
        /// Take the size and the values of _grid (rows of equal length).
        /// </summary>
        public void Assign( float[][] _grid )
        {
            int h = ( _grid == null ) ? 0 : _grid.Length ;
            int w = ( h == 0 || _grid[0] == null ) ? 0 : _grid[0].Length ;

            Resize( w, h ) ;
            for ( int r = 0 ; r < h ; r++ )
                Array.Copy( _grid[r], FGrid[r], Math.Min( w, _grid[r].Length ) ) ;
        }

        /// <summary>
        /// Copy the rectangle _src of _grid onto the rectangle _dst of this grid, stretching it
        /// (nearest cell) when the sizes differ, as TCanvas.CopyRect does: right and bottom
        /// edges are exclusive. Cells outside either grid are skipped.
        /// </summary>
        public void CopyRect( Rectangle _dst, float[][] _grid, Rectangle _src )
        {
            int dw = _dst.Right  - _dst.Left ;
            int dh = _dst.Bottom - _dst.Top  ;
            int sw = _src.Right  - _src.Left ;
            int sh = _src.Bottom - _src.Top  ;
            int r, c, sr, sc ;

            if ( ( _grid == null ) || ( dw <= 0 ) || ( dh <= 0 ) || ( sw <= 0 ) || ( sh <= 0 ) )
                return ;

            for ( r = 0 ; r < dh ; r++ )
            {
                if ( ( _dst.Top + r < 0 ) || ( _dst.Top + r >= FHeight ) )
                    continue ;
                sr = _src.Top + (int)( ( (long)r * sh ) / dh ) ;
                if ( ( sr < 0 ) || ( sr >= _grid.Length ) || ( _grid[sr] == null ) )
                    continue ;
                for ( c = 0 ; c < dw ; c++ )
                {
                    if ( ( _dst.Left + c < 0 ) || ( _dst.Left + c >= FWidth ) )
                        continue ;
                    sc = _src.Left + (int)( ( (long)c * sw ) / dw ) ;
                    if ( ( sc < 0 ) || ( sc >= _grid[sr].Length ) )
                        continue ;
                    FGrid[_dst.Top + r][_dst.Left + c] = _grid[sr][sc] ;
                }
            }
        }

        /// <summary>
        /// Write the grid: width and height (Int32, little endian), then the cells row by row
        /// (Single, little endian).
        /// </summary>
        public void SaveToStream( Stream _stream )
        {
            byte[] buf = new byte[ 8 + 4 * FWidth ] ;
            int    r ;

            BitConverter.GetBytes( FWidth ).CopyTo( buf, 0 ) ;
            BitConverter.GetBytes( FHeight ).CopyTo( buf, 4 ) ;
            _stream.Write( buf, 0, 8 ) ;
            for ( r = 0 ; r < FHeight ; r++ )
            {
                Buffer.BlockCopy( FGrid[r], 0, buf, 0, 4 * FWidth ) ;
                _stream.Write( buf, 0, 4 * FWidth ) ;
            }
        }

        /// <summary>
        /// Read a grid written by SaveToStream.
        /// </summary>
        public void LoadFromStream( Stream _stream )
        {
            byte[] head = new byte[8] ;
            byte[] buf ;
            int    w, h, r ;

            readFull( _stream, head, 8 ) ;
            w = BitConverter.ToInt32( head, 0 ) ;
            h = BitConverter.ToInt32( head, 4 ) ;
            if ( ( w < 0 ) || ( h < 0 ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), "", 0 ) ;
            FGrid = null ;
            Resize( w, h ) ;
            buf = new byte[ 4 * w ] ;
            for ( r = 0 ; r < h ; r++ )
            {
                readFull( _stream, buf, 4 * w ) ;
                Buffer.BlockCopy( buf, 0, FGrid[r], 0, 4 * w ) ;
            }
        }

        private static void readFull( Stream _stream, byte[] _buf, int _count )
        {
            int pos = 0 ;
            int n ;

            while ( pos < _count )
            {
                n = _stream.Read( _buf, pos, _count - pos ) ;
                if ( n <= 0 )
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), "", 0 ) ;
                pos += n ;
            }
        }

        /// <summary>
        /// The cells, [row][column].
        /// </summary>
        public float[][] Grid
        {
            get { return FGrid ; }
        }

        /// <summary>
        /// Number of columns.
        /// </summary>
        public int Width
        {
            get { return FWidth ; }
        }

        /// <summary>
        /// Number of rows.
        /// </summary>
        public int Height
        {
            get { return FHeight ; }
        }
    }

    /// <summary>
    /// A tile of the PixelStore (version 1): the bitmap of the tile travels through Stream.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_PixelStoreCell : DRAROVEL_ObjectDisposable
    {
        internal DRAROVEL_MemoryStream FStream ;

        /// <summary>
        /// Create a cell with an empty stream.
        /// </summary>
        public DRAROVEL_PixelStoreCell()
        {
            FStream = new DRAROVEL_MemoryStream() ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            object stream = FStream ;
            __Global.FreeObject( ref stream ) ;
            FStream = (DRAROVEL_MemoryStream)stream ;
            base.doDestroy() ;
        }

        /// <summary>
        /// Stream holding the tile (a Windows bitmap).
        /// </summary>
        public DRAROVEL_MemoryStream Stream
        {
            get { return FStream ; }
        }
    }

    /// <summary>
    /// The comma separated colours of a mapping zone string (e.g. "0,0,0,(10,10,10),Red").
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal class T_ParseZones : DRAROVEL_ObjectDisposable
    {
        private DRAROVEL_Tokenizer FTokenizer ;

        /// <summary>
        /// Split _zone into its tokens.
        /// </summary>
        public T_ParseZones( string _zone )
        {
            FTokenizer = new DRAROVEL_Tokenizer() ;
            FTokenizer.ExecuteEx( _zone ?? "", ',' ) ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            object obj = FTokenizer ;
            __Global.FreeObject( ref obj ) ;
            FTokenizer = (DRAROVEL_Tokenizer)obj ;
            base.doDestroy() ;
        }

        /// <summary>
        /// Number of tokens.
        /// </summary>
        public int Count
        {
            get { return FTokenizer.Result.Count ; }
        }

        /// <summary>
        /// Token _idx read as a colour (see __Global.ParamColor), given as $00RRGGBB (red in the
        /// high byte, blue in the low byte). A token that is no colour gives black.
        /// </summary>
        public uint ReadRGB( int _idx )
        {
            Color c = __Global.ParamColor( FTokenizer.Result[ _idx ], Color.Black ) ;
            return ( (uint)c.R << 16 ) | ( (uint)c.G << 8 ) | c.B ;
        }
    }

    /// <summary>
    /// A source pixel taking part in a resampled pixel, with its weight (256 = 1.0).
    /// </summary>
    public struct TContributor
    {
        /// <summary>Source pixel index.</summary>
        public int pixel ;
        /// <summary>Weight (fixed point, 256 = 1.0).</summary>
        public int weight ;
    }

    /// <summary>
    /// The contributors of one resampled pixel: num entries of contributors are used.
    /// </summary>
    public struct TContributorEntry
    {
        /// <summary>Number of used entries.</summary>
        public int num ;
        /// <summary>Contributors.</summary>
        public TContributor[] contributors ;
    }
}
