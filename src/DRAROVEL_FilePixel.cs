namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Base of the pixel file writers (PNG, TIFF, GDAL, PixelStore ...): a file of Width x Height
    /// pixels covering Extent, written tile by tile through Write (bitmaps) or WriteGrid (grids of
    /// values). Each format lists what it can write in Capabilities; the subformat given at
    /// creation picks one of them (SubFormat).
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_FilePixel : DRAROVEL_ObjectDisposable
    {
        #region fields

        /// <summary>Path of the file.</summary>
        protected string path ;
        /// <summary>Extent of the file (map units).</summary>
        protected DRAROVEL_Extent extent ;
        /// <summary>Width in pixels.</summary>
        protected int FWidth ;
        /// <summary>Height in pixels.</summary>
        protected int FHeight ;
        /// <summary>Compression level or format given at creation.</summary>
        protected int FCompression ;
        /// <summary>Resolution (dots per inch).</summary>
        protected int FDpi ;
        /// <summary>Coordinate system of the file.</summary>
        protected DRAROVEL_CSCoordinateSystem FCS ;
        /// <summary>Pixel format written (of SubFormat).</summary>
        protected PixelFormat FPixelFormat ;
        /// <summary>Capability chosen by the subformat given at creation.</summary>
        protected DRAROVEL_PixelCapabilities subFormat ;
        /// <summary>Width of the tiles the writer prefers.</summary>
        protected int FWriteTileWidth ;
        /// <summary>Height of the tiles the writer prefers.</summary>
        protected int FWriteTileHeight ;

        /// <summary>Progress of long writes (FinalizeWrite, large tiles).</summary>
        protected DRAROVEL_BusyEvent FOnBusy ;

        private DRAROVEL_ObjectList FCapabilities ;

        #endregion

        #region protected

        /// <summary>
        /// Fill Capabilities with what the format can write. The base class can write nothing;
        /// each format adds its entries after calling the inherited method.
        /// </summary>
        protected virtual void prepareCapabilities()
        {
            FCapabilities.Clear() ;
        }

        /// <summary>
        /// Write _bytes bytes of _buffer as line _linenr of the file, from pixel _start. Returns
        /// the number of bytes written. The base class holds no file format, so it raises an
        /// error; line based formats override it.
        /// </summary>
        protected virtual int writeLine( byte[] _buffer, int _linenr, int _start, int _bytes )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), path, _linenr ) ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            object obj = FCapabilities ;
            __Global.FreeObject( ref obj ) ;
            FCapabilities = (DRAROVEL_ObjectList)obj ;
            base.doDestroy() ;
        }

        #endregion

        #region public

        /// <summary>
        /// Create a pixel file object that is not bound to a file yet (e.g. to read its
        /// Capabilities).
        /// </summary>
        public DRAROVEL_FilePixel()
        {
            path             = "" ;
            extent           = __Global.GisNoWorld() ;
            FDpi             = 96 ;
            FPixelFormat     = PixelFormat.Format24bppRgb ;
            FWriteTileWidth  = 512 ;
            FWriteTileHeight = 512 ;
            FCapabilities    = new DRAROVEL_ObjectList( true ) ;
            prepareCapabilities() ;
        }

        /// <summary>
        /// Create a pixel file for writing.
        /// </summary>
        /// <param name="_path">file path</param>
        /// <param name="_ext">extent of the file</param>
        /// <param name="_width">width in pixels</param>
        /// <param name="_height">height in pixels</param>
        /// <param name="_compression">compression level or format</param>
        /// <param name="_subformat">subformat: the Subformat of one of the Capabilities</param>
        /// <param name="_dpi">dots per inch</param>
        /// <param name="_cs">coordinate system</param>
        public DRAROVEL_FilePixel( string _path,
                                   DRAROVEL_Extent _ext,
                                   int _width,
                                   int _height,
                                   int _compression,
                                   int _subformat,
                                   int _dpi,
                                   DRAROVEL_CSCoordinateSystem _cs
                                 ) : this()
        {
            int i ;
            DRAROVEL_PixelCapabilities cap ;

            path         = _path ?? "" ;
            extent       = _ext ;
            FWidth       = _width ;
            FHeight      = _height ;
            FCompression = _compression ;
            FDpi         = _dpi ;
            FCS          = _cs ;

            // The subformat picks the capability with the same Subformat number; an unknown
            // number takes the first capability of the format.
            subFormat = null ;
            for ( i = 0 ; i < FCapabilities.Count ; i++ )
            {
                cap = FCapabilities[i] as DRAROVEL_PixelCapabilities ;
                if ( ( cap != null ) && ( cap.Subformat == _subformat ) )
                {
                    subFormat = cap ;
                    break ;
                }
            }
            if ( ( subFormat == null ) && ( FCapabilities.Count > 0 ) )
                subFormat = FCapabilities[0] as DRAROVEL_PixelCapabilities ;
            if ( subFormat != null )
                FPixelFormat = subFormat.PixelFormat ;
        }

        /// <summary>
        /// Write the bitmap _bmp with its top-left pixel at (_x, _y) of the file. The bitmap is
        /// brought to the pixel format of the file and handed to writeLine row by row; rows and
        /// columns beyond the file are dropped.
        /// </summary>
        public virtual void Write( int _x, int _y, Bitmap _bmp )
        {
            Bitmap    bmp ;
            TBitmapEx bmpEx ;
            byte[]    buf = null ;
            int       w, h, row, bytes ;
            object    obj ;

            if ( _bmp == null )
                return ;

            w = Math.Min( _bmp.Width, FWidth - _x ) ;
            h = Math.Min( _bmp.Height, FHeight - _y ) ;
            if ( ( w <= 0 ) || ( h <= 0 ) )
                return ;

            if ( _bmp.PixelFormat == FPixelFormat )
                bmp = _bmp ;
            else
                bmp = _bmp.Clone( new Rectangle( 0, 0, _bmp.Width, _bmp.Height ), FPixelFormat ) ;
            try
            {
                bytes = ( w * Image.GetPixelFormatSize( FPixelFormat ) + 7 ) / 8 ;
                LorlaRel.RTL.__Global.SetLength( ref buf, bytes ) ;
                bmpEx = new TBitmapEx( bmp ) ;
                try
                {
                    for ( row = 0 ; row < h ; row++ )
                    {
                        Marshal.Copy( bmpEx[row], buf, 0, bytes ) ;
                        writeLine( buf, _y + row, _x, bytes ) ;
                    }
                }
                finally
                {
                    obj = bmpEx ;
                    __Global.FreeObject( ref obj ) ;
                }
            }
            finally
            {
                if ( bmp != _bmp )
                    bmp.Dispose() ;
            }
        }

        /// <summary>
        /// Write the grid _grd ([row][column]) with its top-left cell at (_x, _y) of the file.
        /// The base class holds no grid format, so it raises an error; grid formats override it.
        /// </summary>
        public virtual void WriteGrid( int _x, int _y, float[][] _grd )
        {
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), path, 0 ) ;
        }

        /// <summary>
        /// Finish writing after the last tile. The base class keeps nothing to finish; formats
        /// that build indexes or pyramids override it.
        /// </summary>
        public virtual void FinalizeWrite()
        {
        }

        /// <summary>
        /// True if _path can be handled by this format. The base class knows no format.
        /// </summary>
        public virtual bool Prerecognize( string _path )
        {
            return false ;
        }

        /// <summary>
        /// Metaclass of the file.
        /// </summary>
        public virtual DRAROVEL_FilePixel.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance ;
        }

        #endregion

        #region properties

        /// <summary>Path of the file.</summary>
        public string Path
        {
            get { return path ; }
        }

        /// <summary>Extent of the file.</summary>
        public DRAROVEL_Extent Extent
        {
            get { return extent ; }
        }

        /// <summary>Width in pixels.</summary>
        public int Width
        {
            get { return FWidth ; }
        }

        /// <summary>Height in pixels.</summary>
        public int Height
        {
            get { return FHeight ; }
        }

        /// <summary>Compression level or format.</summary>
        public int Compression
        {
            get { return FCompression ; }
        }

        /// <summary>Dots per inch.</summary>
        public int Dpi
        {
            get { return FDpi ; }
        }

        /// <summary>Coordinate system of the file.</summary>
        public DRAROVEL_CSCoordinateSystem CS
        {
            get { return FCS ; }
        }

        /// <summary>Pixel format written.</summary>
        public PixelFormat PixelFormat
        {
            get { return FPixelFormat ; }
        }

        /// <summary>Capability chosen at creation.</summary>
        public DRAROVEL_PixelCapabilities SubFormat
        {
            get { return subFormat ; }
        }

        /// <summary>What the format can write (DRAROVEL_PixelCapabilities items).</summary>
        public DRAROVEL_ObjectList Capabilities
        {
            get { return FCapabilities ; }
        }

        /// <summary>Width of the tiles the writer prefers for Write.</summary>
        public int WriteTileWidth
        {
            get { return FWriteTileWidth ; }
        }

        /// <summary>Height of the tiles the writer prefers for Write.</summary>
        public int WriteTileHeight
        {
            get { return FWriteTileHeight ; }
        }

        /// <summary>
        /// Progress of long operations; a handler may abort them.
        /// </summary>
        public event DRAROVEL_BusyEvent Busy
        {
            add    { FOnBusy = (DRAROVEL_BusyEvent)Delegate.Combine( FOnBusy, value ) ; }
            remove { FOnBusy = (DRAROVEL_BusyEvent)Delegate.Remove( FOnBusy, value ) ; }
        }

        #endregion

        #region MetaClass

        /// <summary>
        /// Class information used to create pixel files by type.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public class MetaClass
        {
            internal static readonly MetaClass fInstance = new MetaClass() ;

            /// <summary>Static instance of the class.</summary>
            public static MetaClass Instance
            {
                get { return fInstance ; }
            }

            /// <summary>Actual type of the file class.</summary>
            public virtual Type ActualType
            {
                get { return typeof( DRAROVEL_FilePixel ) ; }
            }

            /// <summary>Create a file object of the class.</summary>
            public virtual object @new()
            {
                return new DRAROVEL_FilePixel() ;
            }

            /// <summary>Create a file of the class for writing.</summary>
            public virtual object @new( string _path,
                                        DRAROVEL_Extent _ext,
                                        int _width,
                                        int _height,
                                        int _compression,
                                        int _subformat,
                                        int _dpi,
                                        DRAROVEL_CSCoordinateSystem _cs
                                      )
            {
                return new DRAROVEL_FilePixel( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs ) ;
            }
        }

        #endregion
    }
}
