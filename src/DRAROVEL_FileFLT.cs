namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Writer of ESRI float grids: _path (.flt) holds the cells as 32-bit floats, rows from the
    /// top, least significant byte first; a .hdr file beside it gives the size, the lower-left
    /// corner, the cell size and the no-data value (-99999). The file is made at creation with
    /// all cells without data, and each tile is written straight to its place.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_FileFLT : DRAROVEL_FilePixel
    {
        private FileStream FStream ;

        /// <summary>Value of the cells without data.</summary>
        private const float NODATA = -99999f ;

        /// <inheritdoc/>
        protected override void prepareCapabilities()
        {
            base.prepareCapabilities() ;
            // A grid of values: no pixel format.
            Capabilities.Add( new DRAROVEL_PixelCapabilities( PixelFormat.Undefined, false, 0, DRAROVEL_CompressionType.gisCompressionTypeNone ) ) ;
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
        public DRAROVEL_FileFLT() : base()
        {
        }

        /// <summary>
        /// Create the grid _path (.flt, with its .hdr) of _width x _height cells over _ext.
        /// </summary>
        public DRAROVEL_FileFLT( string _path,
                                 DRAROVEL_Extent _ext,
                                 int _width,
                                 int _height,
                                 int _compression,
                                 int _subformat,
                                 int _dpi,
                                 DRAROVEL_CSCoordinateSystem _cs
                               ) : base( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs )
        {
            byte[] row ;
            byte[] cell = BitConverter.GetBytes( NODATA ) ;
            int    i ;
            string hdr ;

            if ( ( _width <= 0 ) || ( _height <= 0 ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _path, 0 ) ;

            hdr = String.Format( CultureInfo.InvariantCulture,
                                 "ncols {0}\r\nnrows {1}\r\nxllcorner {2:R}\r\nyllcorner {3:R}\r\n" +
                                 "cellsize {4:R}\r\nNODATA_value {5}\r\nbyteorder LSBFIRST\r\n",
                                 _width, _height, _ext.XMin, _ext.YMin,
                                 ( _ext.XMax - _ext.XMin ) / _width, NODATA ) ;
            row = new byte[ 4 * _width ] ;
            for ( i = 0 ; i < _width ; i++ )
                Buffer.BlockCopy( cell, 0, row, 4 * i, 4 ) ;
            try
            {
                File.WriteAllText( System.IO.Path.ChangeExtension( _path, ".hdr" ), hdr ) ;
                FStream = new FileStream( _path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read ) ;
                for ( i = 0 ; i < _height ; i++ )
                    FStream.Write( row, 0, row.Length ) ;
            }
            catch ( Exception )
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _path, 0 ) ;
            }
        }

        /// <summary>
        /// Write the grid _grd ([row][column]) with its top-left cell at (_x, _y); cells
        /// beyond the file are dropped.
        /// </summary>
        public override void WriteGrid( int _x, int _y, float[][] _grd )
        {
            byte[] buf ;
            int    r, w ;

            if ( ( FStream == null ) || ( _grd == null ) || ( _x < 0 ) || ( _y < 0 ) )
                return ;
            for ( r = 0 ; ( r < _grd.Length ) && ( _y + r < FHeight ) ; r++ )
            {
                if ( _grd[r] == null )
                    continue ;
                w = Math.Min( _grd[r].Length, FWidth - _x ) ;
                if ( w <= 0 )
                    continue ;
                buf = new byte[ 4 * w ] ;
                Buffer.BlockCopy( _grd[r], 0, buf, 0, 4 * w ) ;
                if ( !BitConverter.IsLittleEndian )
                    for ( int i = 0 ; i < w ; i++ )
                        Array.Reverse( buf, 4 * i, 4 ) ;
                FStream.Position = 4L * ( (long)( _y + r ) * FWidth + _x ) ;
                FStream.Write( buf, 0, buf.Length ) ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance ;
        }

        /// <summary>
        /// Class information of the FLT writer.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public new class MetaClass : DRAROVEL_FilePixel.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass() ;

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance ; } }

            /// <inheritdoc/>
            public override Type ActualType { get { return typeof( DRAROVEL_FileFLT ) ; } }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_FileFLT() ;
            }

            /// <inheritdoc/>
            public override object @new( string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs )
            {
                return new DRAROVEL_FileFLT( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs ) ;
            }
        }
    }
}
