namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    /// ArcInfo binary grid layer: readers of the tile kinds with 4-bit and 16-bit raw values,
    /// 16-bit literal runs and run-length encoded values.
    /// </summary>
    public partial class DRAROVEL_LayerADF : DRAROVEL_LayerPixel
    {
        /// <summary>
        /// Read the data bytes of the tile described by _obj.
        /// </summary>
        private byte[] readTileData( T_TileInfo _tile )
        {
            byte[] buffer = null ;
            int size = (int)Math.Max( 0L, _tile.listStripInfo[ 0 ].StripByteCounts ) ;
            LorlaRel.RTL.__Global.SetLength( ref buffer, size ) ;
            fileStream.Seek( _tile.listStripInfo[ 0 ].StripOffsets, System.IO.SeekOrigin.Begin ) ;
            fileStream.Read( buffer, size ) ;
            return buffer ;
        }

        /// <summary>
        /// Raw 4-bit tile (kind 0x04): two values a byte, the first in the high half, added to
        /// the minimum of the tile.
        /// </summary>
        protected void get4BitLine( float[] _buffer, int _offset, int _linenr, Object _obj )
        {
            T_TileInfo tile = _obj as T_TileInfo ;
            int rowBytes = ( FTileWidth + 1 ) / 2 ;
            byte[] buffer = null ;

            LorlaRel.RTL.__Global.SetLength( ref buffer, rowBytes ) ;
            fileStream.Seek( tile.listStripInfo[ 0 ].StripOffsets + (long)_linenr * rowBytes, System.IO.SeekOrigin.Begin ) ;
            fileStream.Read( buffer, rowBytes ) ;
            for ( int idx = 0 ; idx < tile.localWidth ; idx++ ) {
                int v = ( idx & 1 ) == 0 ? buffer[ idx >> 1 ] >> 4 : buffer[ idx >> 1 ] & 0x0F ;
                _buffer[ _offset + idx ] = (float)( v + tile.minVal ) ;
            }
        }

        /// <summary>
        /// Raw 16-bit tile (kind 0x10): big-endian values added to the minimum of the tile.
        /// </summary>
        protected void get16BitLine( float[] _buffer, int _offset, int _linenr, Object _obj )
        {
            T_TileInfo tile = _obj as T_TileInfo ;
            int rowBytes = FTileWidth * 2 ;
            byte[] buffer = null ;

            LorlaRel.RTL.__Global.SetLength( ref buffer, rowBytes ) ;
            fileStream.Seek( tile.listStripInfo[ 0 ].StripOffsets + (long)_linenr * rowBytes, System.IO.SeekOrigin.Begin ) ;
            fileStream.Read( buffer, rowBytes ) ;
            for ( int idx = 0 ; idx < tile.localWidth ; idx++ )
                _buffer[ _offset + idx ] = (float)( ( buffer[ 2 * idx ] << 8 | buffer[ 2 * idx + 1 ] ) + tile.minVal ) ;
        }

        /// <summary>
        /// Tile of 16-bit literal runs and no-data runs (kind 0xCF): a marker below 128 is
        /// followed by that many big-endian values (added to the minimum), a marker of 128 or
        /// more stands for 256 - marker no-data cells. Runs go on across the rows of the tile.
        /// </summary>
        protected void getLiteralRunsLineCF( float[] _buffer, int _offset, int _linenr, Object _obj )
        {
            T_TileInfo tile = _obj as T_TileInfo ;
            byte[] buffer = readTileData( tile ) ;
            int first = _linenr * FTileWidth ;
            int last  = first + tile.localWidth ;
            int cell  = 0 ;
            int idx   = 0 ;

            fillNoData( _buffer, _offset, tile.localWidth ) ;
            while ( ( idx < buffer.Length ) && ( cell < last ) ) {
                int marker = buffer[ idx++ ] ;
                if ( marker < 128 ) {
                    for ( int i = 0 ; ( i < marker ) && ( idx + 1 < buffer.Length ) ; i++ ) {
                        if ( ( cell >= first ) && ( cell < last ) )
                            _buffer[ _offset + cell - first ] = (float)( ( buffer[ idx ] << 8 | buffer[ idx + 1 ] ) + tile.minVal ) ;
                        idx += 2 ;
                        cell++ ;
                    }
                }
                else
                    cell += 256 - marker ;
            }
        }

        /// <summary>
        /// Run-length encoded tile (kinds 0xE0 32-bit, 0xF0 16-bit, 0xF8 and 0xFC 8-bit): each
        /// run is a count byte followed by a big-endian value added to the minimum. Runs go on
        /// across the rows of the tile.
        /// </summary>
        protected void getLengthEcodedLine( float[] _buffer, int _offset, int _linenr, Object _obj )
        {
            T_TileInfo tile = _obj as T_TileInfo ;
            byte[] buffer = readTileData( tile ) ;
            int size ;
            int first = _linenr * FTileWidth ;
            int last  = first + tile.localWidth ;
            int cell  = 0 ;
            int idx   = 0 ;

            switch ( tile.dataType ) {
                case 224 : size = 4 ; break ;
                case 240 : size = 2 ; break ;
                default  : size = 1 ; break ;
            }

            fillNoData( _buffer, _offset, tile.localWidth ) ;
            while ( ( idx + size < buffer.Length ) && ( cell < last ) ) {
                int count = buffer[ idx++ ] ;
                int value = 0 ;
                for ( int b = 0 ; b < size ; b++ )
                    value = ( value << 8 ) | buffer[ idx++ ] ;
                if ( size == 2 )
                    value = (short)value ;
                value += tile.minVal ;
                for ( int i = 0 ; i < count ; i++ ) {
                    if ( ( cell >= first ) && ( cell < last ) )
                        _buffer[ _offset + cell - first ] = (float)value ;
                    cell++ ;
                }
            }
        }

        private void fillNoData( float[] _buffer, int _offset, int _count )
        {
            for ( int i = 0 ; i < _count ; i++ )
                _buffer[ _offset + i ] = FNoDataValue ;
        }
    }
}
