namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Writer of JPEG files (24 bits a pixel). The tiles are drawn on a canvas of the file size,
    /// which is encoded to the file when the object is freed; the compression given at creation
    /// is the JPEG quality (1..100, 0 for the default 90).
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_FileJPEG : DRAROVEL_FilePixel
    {
        private Bitmap FCanvas ;

        /// <inheritdoc/>
        protected override void prepareCapabilities()
        {
            base.prepareCapabilities() ;
            Capabilities.Add( new DRAROVEL_PixelCapabilities( PixelFormat.Format24bppRgb, false, 0, DRAROVEL_CompressionType.gisCompressionTypeJPEG ) ) ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            ImageCodecInfo    codec = null ;
            EncoderParameters prms ;
            object            obj ;
            long              quality ;

            try
            {
                if ( FCanvas != null )
                {
                    foreach ( ImageCodecInfo c in ImageCodecInfo.GetImageEncoders() )
                        if ( c.MimeType == "image/jpeg" )
                        {
                            codec = c ;
                            break ;
                        }
                    quality = ( FCompression <= 0 ) ? 90 : Math.Min( FCompression, 100 ) ;
                    prms = new EncoderParameters( 1 ) ;
                    try
                    {
                        prms.Param[0] = new EncoderParameter( System.Drawing.Imaging.Encoder.Quality, quality ) ;
                        if ( codec != null )
                            FCanvas.Save( path, codec, prms ) ;
                        else
                            FCanvas.Save( path, ImageFormat.Jpeg ) ;
                    }
                    finally
                    {
                        prms.Dispose() ;
                    }
                }
            }
            finally
            {
                obj = FCanvas ;
                __Global.FreeObject( ref obj ) ;
                FCanvas = null ;
                base.doDestroy() ;
            }
        }

        /// <summary>
        /// Create an object to read the capabilities of the format.
        /// </summary>
        public DRAROVEL_FileJPEG() : base()
        {
        }

        /// <summary>
        /// Create the JPEG file _path of _width x _height pixels (written when freed).
        /// </summary>
        public DRAROVEL_FileJPEG( string _path,
                                  DRAROVEL_Extent _ext,
                                  int _width,
                                  int _height,
                                  int _compression,
                                  int _subformat,
                                  int _dpi,
                                  DRAROVEL_CSCoordinateSystem _cs
                                ) : base( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs )
        {
            Graphics g ;

            FCanvas = new Bitmap( _width, _height, PixelFormat.Format24bppRgb ) ;
            g = Graphics.FromImage( FCanvas ) ;
            try
            {
                g.Clear( Color.White ) ;
            }
            finally
            {
                g.Dispose() ;
            }
        }

        /// <summary>
        /// Draw _bmp with its top-left pixel at (_x, _y) of the canvas.
        /// </summary>
        public override void Write( int _x, int _y, Bitmap _bmp )
        {
            Graphics g ;

            if ( ( FCanvas == null ) || ( _bmp == null ) )
                return ;
            g = Graphics.FromImage( FCanvas ) ;
            try
            {
                // Drawn pixel for pixel, whatever resolution the tile carries.
                g.DrawImage( _bmp, new Rectangle( _x, _y, _bmp.Width, _bmp.Height ),
                             0, 0, _bmp.Width, _bmp.Height, GraphicsUnit.Pixel ) ;
            }
            finally
            {
                g.Dispose() ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance ;
        }

        /// <summary>
        /// Class information of the JPEG writer.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public new class MetaClass : DRAROVEL_FilePixel.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass() ;

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance ; } }

            /// <inheritdoc/>
            public override Type ActualType { get { return typeof( DRAROVEL_FileJPEG ) ; } }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_FileJPEG() ;
            }

            /// <inheritdoc/>
            public override object @new( string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs )
            {
                return new DRAROVEL_FileJPEG( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs ) ;
            }
        }
    }
}
