namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Writer of Surfer 6 binary grids ("DSBB"): node counts, the X, Y and Z ranges (node
    /// centres), then the nodes as 32-bit floats, rows from the bottom up. Cells without data
    /// (-99999) are written as the Surfer blank value. The file is made at creation with blank
    /// nodes, tiles are written straight to their place and the Z range is completed when the
    /// object is freed.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_FileGRD : DRAROVEL_FilePixel
    {
        private FileStream FStream ;
        private double     FMinZ ;
        private double     FMaxZ ;

        /// <summary>Surfer blank value.</summary>
        private const float BLANK = 1.70141e38f ;

        /// <summary>Size of the header.</summary>
        private const int HEADER_SIZE = 56 ;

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
            object obj ;

            try
            {
                if ( FStream != null )
                {
                    // Without any value the Z range stays 0..0.
                    if ( FMinZ > FMaxZ )
                    {
                        FMinZ = 0 ;
                        FMaxZ = 0 ;
                    }
                    FStream.Position = 40 ;
                    FStream.Write( BitConverter.GetBytes( FMinZ ), 0, 8 ) ;
                    FStream.Write( BitConverter.GetBytes( FMaxZ ), 0, 8 ) ;
                }
            }
            finally
            {
                obj = FStream ;
                __Global.FreeObject( ref obj ) ;
                FStream = null ;
                base.doDestroy() ;
            }
        }

        /// <summary>
        /// Create an object to read the capabilities of the format.
        /// </summary>
        public DRAROVEL_FileGRD() : base()
        {
        }

        /// <summary>
        /// Create the grid _path of _width x _height nodes over _ext (at most 32767 a side).
        /// </summary>
        public DRAROVEL_FileGRD( string _path,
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
            byte[] row ;
            byte[] cell = BitConverter.GetBytes( BLANK ) ;
            double cx, cy ;
            int    i ;

            if ( ( _width <= 0 ) || ( _height <= 0 ) || ( _width > 32767 ) || ( _height > 32767 ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _path, 0 ) ;

            FMinZ =  double.MaxValue ;
            FMaxZ = -double.MaxValue ;
            cx = ( _ext.XMax - _ext.XMin ) / _width ;
            cy = ( _ext.YMax - _ext.YMin ) / _height ;

            head[0] = (byte)'D' ; head[1] = (byte)'S' ; head[2] = (byte)'B' ; head[3] = (byte)'B' ;
            BitConverter.GetBytes( (short)_width ).CopyTo( head, 4 ) ;
            BitConverter.GetBytes( (short)_height ).CopyTo( head, 6 ) ;
            BitConverter.GetBytes( _ext.XMin + cx / 2 ).CopyTo( head, 8 ) ;
            BitConverter.GetBytes( _ext.XMax - cx / 2 ).CopyTo( head, 16 ) ;
            BitConverter.GetBytes( _ext.YMin + cy / 2 ).CopyTo( head, 24 ) ;
            BitConverter.GetBytes( _ext.YMax - cy / 2 ).CopyTo( head, 32 ) ;

            row = new byte[ 4 * _width ] ;
            for ( i = 0 ; i < _width ; i++ )
                Buffer.BlockCopy( cell, 0, row, 4 * i, 4 ) ;
            try
            {
                FStream = new FileStream( _path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read ) ;
                FStream.Write( head, 0, HEADER_SIZE ) ;
                for ( i = 0 ; i < _height ; i++ )
                    FStream.Write( row, 0, row.Length ) ;
            }
            catch ( Exception )
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _path, 0 ) ;
            }
        }

        /// <summary>
        /// Write the grid _grd ([row][column], row 0 at the top) with its top-left cell at
        /// (_x, _y); cells beyond the file are dropped.
        /// </summary>
        public override void WriteGrid( int _x, int _y, float[][] _grd )
        {
            byte[] buf ;
            float  v ;
            int    r, c, w ;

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
                for ( c = 0 ; c < w ; c++ )
                {
                    v = _grd[r][c] ;
                    if ( ( v == -99999f ) || float.IsNaN( v ) )
                        v = BLANK ;
                    else
                    {
                        if ( v < FMinZ ) FMinZ = v ;
                        if ( v > FMaxZ ) FMaxZ = v ;
                    }
                    BitConverter.GetBytes( v ).CopyTo( buf, 4 * c ) ;
                }
                FStream.Position = HEADER_SIZE + 4L * ( (long)( FHeight - 1 - ( _y + r ) ) * FWidth + _x ) ;
                FStream.Write( buf, 0, buf.Length ) ;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_FilePixel.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance ;
        }

        /// <summary>
        /// Class information of the GRD writer.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public new class MetaClass : DRAROVEL_FilePixel.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass() ;

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance ; } }

            /// <inheritdoc/>
            public override Type ActualType { get { return typeof( DRAROVEL_FileGRD ) ; } }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_FileGRD() ;
            }

            /// <inheritdoc/>
            public override object @new( string _path, DRAROVEL_Extent _ext, int _width, int _height, int _compression, int _subformat, int _dpi, DRAROVEL_CSCoordinateSystem _cs )
            {
                return new DRAROVEL_FileGRD( _path, _ext, _width, _height, _compression, _subformat, _dpi, _cs ) ;
            }
        }
    }
}
