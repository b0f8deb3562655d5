namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Writer of Windows bitmap files (24 bits a pixel). The file is made at creation with all
    /// its rows (black) and each line is written straight to its place, so tiles may come in any
    /// order and the image need not fit in memory.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_FileBMP : DRAROVEL_FilePixel
    {
        private FileStream FStream ;
        private int        FStride ;

        /// <summary>Size of the file and info headers.</summary>
        private const int HEADER_SIZE = 54 ;

        /// <inheritdoc/>
        protected override void prepareCapabilities()
        {
            base.prepareCapabilities() ;
            Capabilities.Add( new DRAROVEL_PixelCapabilities( PixelFormat.Format24bppRgb, false, 0, DRAROVEL_CompressionType.gisCompressionTypeNone ) ) ;
        }

        /// <summary>
        /// Write _bytes bytes (3 a pixel, blue, green, red) of line _linenr from pixel _start.
        /// BMP rows are stored from the bottom up.
        /// </summary>
        protected override int writeLine( byte[] _buffer, int _linenr, int _start, int _bytes )
        {
            int bytes ;

            if ( ( FStream == null ) || ( _linenr < 0 ) || ( _linenr >= FHeight ) || ( _start < 0 ) )
                return 0 ;
            bytes = Math.Min( _bytes, 3 * ( FWidth - _start ) ) ;
            if ( bytes <= 0 )
                return 0 ;
            FStream.Position = HEADER_SIZE + (long)( FHeight - 1 - _linenr ) * FStride + 3L * _start ;
            FStream.Write( _buffer, 0, bytes ) ;
            return bytes ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            object obj = FStream ;
            __Global.FreeObject( ref obj ) ;
            FStream = null ;
            base.doDestroy() ;
        }

        /// <summary>
        /// Create an object to read the capabilities of the format.
        /// </summary>
        public DRAROVEL_FileBMP() : base()
        {
        }

        /// <summary>
        /// Create the bitmap file _path of _width x _height pixels.
        /// </summary>
        public DRAROVEL_FileBMP( string _path,
                                 DRAROVEL_Extent _ext,
                                 int _width,
                                 int _height,
                                 int _compression,
                                 int _subformat,
                                 int _dpi,
                                 DRAROVEL_CSCoordinateSystem _cs
                               ) : base( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs )
        {
            byte[] head = new byte[ HEADER_SIZE ] ;
            long   size ;
            int    ppm ;

            FStride = ( 3 * _width + 3 ) / 4 * 4 ;
            size    = HEADER_SIZE + (long)FStride * _height ;
            if ( ( _width <= 0 ) || ( _height <= 0 ) || ( size > uint.MaxValue ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _path, 0 ) ;
            ppm = (int)LorlaRel.RTL.__Global.Round( ( _dpi > 0 ? _dpi : 96 ) / 0.0254 ) ;

            head[0] = (byte)'B' ;
            head[1] = (byte)'M' ;
            BitConverter.GetBytes( (uint)size ).CopyTo( head, 2 ) ;
            BitConverter.GetBytes( (uint)HEADER_SIZE ).CopyTo( head, 10 ) ;
            BitConverter.GetBytes( 40 ).CopyTo( head, 14 ) ;
            BitConverter.GetBytes( _width ).CopyTo( head, 18 ) ;
            BitConverter.GetBytes( _height ).CopyTo( head, 22 ) ;
            BitConverter.GetBytes( (ushort)1 ).CopyTo( head, 26 ) ;
            BitConverter.GetBytes( (ushort)24 ).CopyTo( head, 28 ) ;
            BitConverter.GetBytes( (uint)( size - HEADER_SIZE ) ).CopyTo( head, 34 ) ;
            BitConverter.GetBytes( ppm ).CopyTo( head, 38 ) ;
            BitConverter.GetBytes( ppm ).CopyTo( head, 42 ) ;

            try
            {
                FStream = new FileStream( _path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read ) ;
                FStream.Write( head, 0, HEADER_SIZE ) ;
                FStream.SetLength( size ) ;
            }
            catch ( Exception )
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _path, 0 ) ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance ;
        }

        /// <summary>
        /// Class information of the BMP writer.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public new class MetaClass : DRAROVEL_FilePixel.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass() ;

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance ; } }

            /// <inheritdoc/>
            public override Type ActualType { get { return typeof( DRAROVEL_FileBMP ) ; } }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_FileBMP() ;
            }

            /// <inheritdoc/>
            public override object @new( string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs )
            {
                return new DRAROVEL_FileBMP( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs ) ;
            }
        }
    }
}
