using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   One band of a raster read from a database (ArcSDE raster, Oracle GeoRaster): its
    ///   description as stored (size, blocking, pixel type, pyramid, compression, auxiliary
    ///   statistics/colormap/transform blobs) and the cells of the block read last: the raw
    ///   bytes (CellBuffer) and, for a grid, the values (CellGrid, rows of columns) with the
    ///   map extent of the block (CellExtent).
    /// </summary>
    internal class T_SDERasterBand : DRAROVEL_ObjectDisposable
    {
        #region description

        /// <summary>Identifier of the band in the database.</summary>
        public int Id;

        /// <summary>Band flags as stored (pyramid, interpolation, auxiliary data, compression).</summary>
        public int BandFlags;

        /// <summary>Raster width and height in cells.</summary>
        public int Width;
        public int Height;

        /// <summary>Pixel type code as stored.</summary>
        public int Types;

        /// <summary>Block width and height in cells.</summary>
        public int BlockWidth;
        public int BlockHeight;

        /// <summary>Origin of the block grid in map units.</summary>
        public DRAROVEL_Point BlockOrigin;

        /// <summary>Extent of the raster in map units.</summary>
        public double EMinX;
        public double EMinY;
        public double EMaxX;
        public double EMaxY;

        /// <summary>Highest pyramid level (0: no pyramid).</summary>
        public int MaxPyramidLevel;

        /// <summary>Interpolation used to build the pyramid.</summary>
        public int Interpolation;

        /// <summary>1 when the band has a colormap, statistics, a projection.</summary>
        public int HasColormap;
        public int HasStatistics;
        public int HasProjection;

        /// <summary>Compression of the blocks.</summary>
        public DRAROVEL_CompressionType Compression;

        /// <summary>Cell size code as stored (bits and kind of the cell).</summary>
        public int CellSizeBits;

        /// <summary>Bits of a cell (1, 4, 8, 16, 32, 64).</summary>
        public int CellDepth;

        /// <summary>Bytes of a cell once unpacked (1 for sub-byte cells).</summary>
        public int CellSizeBytes;

        /// <summary>Value that stands for no data in the stored cells.</summary>
        public float FDefaultNoData;

        /// <summary>Statistics, colormap and transform blobs as stored.</summary>
        public byte[] Stats;
        public byte[] Colormap;
        public byte[] XForm;

        #endregion

        #region cells of the current block

        /// <summary>Raw cells of the current block.</summary>
        public byte[] FCellBuffer;

        /// <summary>Grid values of the current block, [row][column].</summary>
        public float[][] FCellGrid;

        private DRAROVEL_Extent FCellExtent;

        /// <summary>Raw cells of the current block.</summary>
        public byte[] CellBuffer
        {
            get { return FCellBuffer; }
        }

        /// <summary>Grid values of the current block, [row][column].</summary>
        public float[][] CellGrid
        {
            get { return FCellGrid; }
        }

        /// <summary>Map extent of the current block.</summary>
        public DRAROVEL_Extent CellExtent
        {
            get { return FCellExtent; }
        }

        #endregion

        /// <summary>
        ///   A band with no cells yet and no no-data value of its own (NaN never matches a cell).
        /// </summary>
        public T_SDERasterBand()
        {
            BlockOrigin = new DRAROVEL_Point();
            FDefaultNoData = float.NaN;
            Compression = DRAROVEL_CompressionType.gisCompressionTypeNone;
            FCellBuffer = new byte[ 0 ];
            FCellGrid = new float[ 0 ][];
            FCellExtent = __Global.GisNoWorld();
        }

        /// <summary>
        ///   Sets the size of the raw cell buffer to _size bytes (kept content up to the
        ///   smaller size, new bytes 0).
        /// </summary>
        public void ResizeBuffer( int _size )
        {
            if ( _size < 0 )
                _size = 0;
            LorlaRel.RTL.__Global.SetLength( ref FCellBuffer, _size );
        }

        /// <summary>
        ///   Sets the grid to _rows rows of _cols values.
        /// </summary>
        public void ResizeGrid( int _rows, int _cols )
        {
            if ( _rows < 0 ) _rows = 0;
            if ( _cols < 0 ) _cols = 0;
            float[][] grid = new float[ _rows ][];
            for ( int r = 0; r < _rows; r++ )
            {
                grid[ r ] = new float[ _cols ];
                if ( ( FCellGrid != null ) && ( r < FCellGrid.Length ) && ( FCellGrid[ r ] != null ) )
                    Array.Copy( FCellGrid[ r ], grid[ r ], Math.Min( _cols, FCellGrid[ r ].Length ) );
            }
            FCellGrid = grid;
        }

        /// <summary>
        ///   Sets the map extent of the current block.
        /// </summary>
        public void SetExtent( DRAROVEL_Extent _extent )
        {
            FCellExtent = _extent;
        }
    }
}
