namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TIFF image file directory entry (classic TIFF): tag code, field type, number of values and
    /// the value itself or the file offset of the values (12 bytes in the file).
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack = 1 )]
    public struct DRAROVEL_FileTIFF_Tag
    {
        /// <summary>Tag code (e.g. 256 = ImageWidth).</summary>
        public ushort Tag ;
        /// <summary>Field type (1 BYTE, 2 ASCII, 3 SHORT, 4 LONG, 5 RATIONAL, 12 DOUBLE ...).</summary>
        public ushort VarType ;
        /// <summary>Number of values.</summary>
        public uint   Count ;
        /// <summary>Value (when it fits in 4 bytes) or offset of the values.</summary>
        public uint   Value ;
    }

    /// <summary>
    /// TIFF image file directory entry of a BigTIFF file (20 bytes in the file). Count and Value
    /// are 64-bit.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack = 1 )]
    public struct DRAROVEL_FileTIFF_Tag64
    {
        /// <summary>Tag code.</summary>
        public ushort Tag ;
        /// <summary>Field type.</summary>
        public ushort VarType ;
        /// <summary>Number of values.</summary>
        public long   Count ;
        /// <summary>Value (when it fits in 8 bytes) or offset of the values.</summary>
        public long   Value ;
    }

    /// <summary>
    /// GeoTIFF key entry as kept in a tag: key id, location of the value, count and value or
    /// offset.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack = 1 )]
    public struct DRAROVEL_FileTIFF_TagGeo
    {
        /// <summary>GeoKey id.</summary>
        public ushort KeyID ;
        /// <summary>Tag holding the value (0 = value in Value_Offset).</summary>
        public ushort TIFFTagLocation ;
        /// <summary>Number of values.</summary>
        public uint   Count ;
        /// <summary>Value or index into the tag holding the values.</summary>
        public uint   Value_Offset ;
    }

    /// <summary>
    /// Entry of the GeoKeyDirectory tag (34735): four shorts. The first entry is the header
    /// (version, revision, minor revision, number of keys).
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack = 1 )]
    public struct DRAROVEL_FileTIFF_GeoKey
    {
        /// <summary>GeoKey id (e.g. 1024 = GTModelTypeGeoKey).</summary>
        public ushort KeyID ;
        /// <summary>Tag holding the value: 0 = the value is Value_Index itself, 34736 = double
        /// parameters, 34737 = ASCII parameters.</summary>
        public ushort KeyType ;
        /// <summary>Number of values.</summary>
        public ushort Count ;
        /// <summary>Value itself or index of the first value in the holding tag.</summary>
        public ushort Value_Index ;
    }

    /// <summary>
    /// Location of one strip (or tile) of a TIFF image: file offset and size in bytes.
    /// </summary>
    public struct DRAROVEL_FileTIFF_StripInfo64
    {
        /// <summary>File offset of the strip data.</summary>
        public long StripOffsets ;
        /// <summary>Number of (compressed) bytes of the strip.</summary>
        public long StripByteCounts ;
    }

    /// <summary>
    /// State of a TIFF strip/tile decoder: where the data is, how a row looks and where the
    /// decoding stands. Decoded rows come in LineBuffer.
    /// </summary>
    public struct DRAROVEL_FileTIFFDecodeState
    {
        /// <summary>Compression of the strips.</summary>
        public DRAROVEL_CompressionType Compression ;
        /// <summary>Number of pages of the file.</summary>
        public int PagesCount ;
        /// <summary>Page the strips belong to.</summary>
        public int CurrentPage ;
        /// <summary>Stream the strips are read from.</summary>
        public DRAROVEL_FileStream TiffStream ;
        /// <summary>Size of the read buffer (bytes of the first strip).</summary>
        public uint ReadBufferSize ;
        /// <summary>Bytes already taken from the read buffer.</summary>
        public uint ReadBufferBC ;
        /// <summary>Strips (or tiles) of the image.</summary>
        public DRAROVEL_FileTIFF_StripInfo64[] StripList ;
        /// <summary>Rows in one strip (tile height for tiles).</summary>
        public uint RowsPerStrip ;
        /// <summary>Bytes of one decoded row.</summary>
        public uint RowBytes ;
        /// <summary>Pixels of one decoded row.</summary>
        public uint RowPixels ;
        /// <summary>Number of rows that can be decoded.</summary>
        public int TotalRowsNo ;
        /// <summary>Strip decoded now (-1 = none).</summary>
        public int CurStrip ;
        /// <summary>Row of the current strip decoded last (-1 = none).</summary>
        public int CurStripLine ;
        /// <summary>Horizontal differencing predictor (TIFF predictor 2) is in use.</summary>
        public bool HDifferencing ;
        /// <summary>TIFF FillOrder: 2 = the bits of each byte come lowest first.</summary>
        public ushort FillOrder ;
        /// <summary>JPEG tables (JPEGTables tag or tables built from old-style JPEG tags).</summary>
        public byte[] jpegTables ;
        /// <summary>Offset of the first row in the decoded strip.</summary>
        public long StartOffset ;
        /// <summary>Last decoded row.</summary>
        public byte[] LineBuffer ;
        /// <summary>Bits of one sample (8 when not given).</summary>
        public int BitsPerSample ;
        /// <summary>Samples of one pixel in a row (1 when not given).</summary>
        public int SamplesPerPixel ;
        /// <summary>TIFF predictor: 1 none, 2 horizontal differencing, 3 floating point.</summary>
        public int Predictor ;
        /// <summary>Samples of more than one byte are stored big-endian.</summary>
        public bool BigEndian ;
        /// <summary>Rows of three 8-bit samples are returned as BGR (bitmap order).</summary>
        public bool SwapRB ;
        /// <summary>TIFF T4Options of Group 3 data (bit 0: two-dimensional coding).</summary>
        public int T4Options ;
    }

    /// <summary>
    /// State of the LZW encoder of the TIFF writer (one code stream per strip or tile).
    /// </summary>
    public class DRAROVEL_FileTIFFLZWCompRecord
    {
        /// <summary>Input row.</summary>
        public byte[] inData ;
        /// <summary>Position in inData.</summary>
        public int inPos ;
        /// <summary>Input bytes not read yet.</summary>
        public int countDown ;
        /// <summary>Encoded bytes of the last call.</summary>
        public byte[] outBuff ;
        /// <summary>Bits not written yet (highest first).</summary>
        public int currAccum ;
        /// <summary>Number of bits in currAccum.</summary>
        public int currBits ;
        /// <summary>Bytes waiting to be moved to outBuff.</summary>
        public byte[] accum = new byte[ 256 ] ;
        /// <summary>Number of bytes in accum.</summary>
        public int aCount ;
        /// <summary>Code width after a clear.</summary>
        public int initBits ;
        /// <summary>Code width now.</summary>
        public int nBits ;
        /// <summary>Largest code of the current width.</summary>
        public int maxCode ;
        /// <summary>Clear code (256).</summary>
        public int clearCode = 256 ;
        /// <summary>End of information code (257).</summary>
        public int eoiCode = 257 ;
        /// <summary>Set after a clear code was written.</summary>
        public int clearFlag ;
        /// <summary>Next free code.</summary>
        public int freeEnt ;
        /// <summary>Prefix code of the string read so far (-1 = none).</summary>
        public int ent = -1 ;
        /// <summary>Hash table of (prefix, byte) keys.</summary>
        public int[] hTab = new int[ 119001 ] ;
        /// <summary>Codes of the hash table entries.</summary>
        public int[] codeTab = new int[ 119001 ] ;
        /// <summary>Tile width.</summary>
        public int tileWidth ;
        /// <summary>Tile height.</summary>
        public int tileLength ;
        /// <summary>Rows of tiles.</summary>
        public int tileRows ;
        /// <summary>Columns of tiles.</summary>
        public int tileColumns ;
        /// <summary>Number of tiles.</summary>
        public int numberOfTiles ;
        /// <summary>Tile written now.</summary>
        public int currTile ;
        /// <summary>The row given is the last one of the tile.</summary>
        public bool finishTile ;
        /// <summary>File offsets of the tiles.</summary>
        public uint[] tileOffsets ;
        /// <summary>Sizes of the tiles.</summary>
        public uint[] tileBytes ;
    }

    /// <summary>
    /// Reads row _linenr of a tile (described by _obj) as grid values into _buffer from _offset.
    /// </summary>
    internal delegate void T_GetTileLineFunc( float[] _buffer, int _offset, int _linenr, object _obj ) ;
}
