/*
 * Reads one page of a TIFF or BigTIFF file and prepares it for display. readDirectory loads the
 * page's directory entries into tiffTags and tagInline, and the tag helpers decode their values in
 * the file's byte order. openPage uses those helpers to set the size, compression, strip or tile
 * table, pixel layout, decoders, no-data value and georeference, in an order where each step reads
 * fields set by the earlier ones. The line readers then take rows out of the strips or tiles,
 * through decodeLine when the data is compressed or by direct reads otherwise. Every helper moves
 * the shared fileStream position, so each read seeks first.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Globalization;
    using LorlaRel.RTL;

    /// <summary>
    /// TIFF layer: reading of the image file directory of a page, the page set-up (image type,
    /// strips or tiles, decoders, georeference) and the line readers that the other pieces call.
    /// </summary>
    public partial class DRAROVEL_LayerTIFF : DRAROVEL_LayerPixel
    {
        #region fields

        /// <summary>TIFF compression 32773 (PackBits); decodeLine decodes every compression it
        /// does not name as PackBits.</summary>
        private const DRAROVEL_CompressionType COMPRESSION_PACKBITS = (DRAROVEL_CompressionType)32773 ;

        /// <summary>Reduction factor of JPEG decoding (1 = full size).</summary>
        private int jpegScale = 1 ;
        /// <summary>Number of pages in pyramid mode (1 = pages are separate images).</summary>
        private int pyramidPagesCount ;
        /// <summary>The header is a TIFF (or BigTIFF) header.</summary>
        private bool isValidTiff ;
        /// <summary>BigTIFF header: size of the offsets (8).</summary>
        private ushort bigTiffOffsetSize ;
        /// <summary>BigTIFF header: reserved word (0).</summary>
        private ushort bigTiffReserved ;
        /// <summary>BigTIFF header: offset of the first directory.</summary>
        private long firstIfdOffset64 ;
        /// <summary>Scale of each pyramid level against the full image, largest first.</summary>
        private double[] pageScales ;
        /// <summary>Page number of each pyramid level.</summary>
        private ushort[] pageNumbers ;
        /// <summary>Pages counted as separate images.</summary>
        private bool[] pageFlags ;
        /// <summary>Scale of the page in use against the full image.</summary>
        private double pageScale = 1.0 ;
        /// <summary>The Z range of the grid is still to be found.</summary>
        private bool FUpdateExtent ;
        /// <summary>Grid of signed 16-bit values (FData16).</summary>
        private bool FIsFloat16 ;
        /// <summary>Grid of unsigned 16-bit values (FData).</summary>
        private bool FIsUInt16 ;
        /// <summary>Grid of 64-bit floating point values (FData64).</summary>
        private bool FIsFloat64 ;
        /// <summary>Row of a 64-bit floating point grid.</summary>
        private double[] FData64 ;
        /// <summary>Row of a 32-bit floating point grid.</summary>
        private float[] FData32 ;
        /// <summary>Row of a signed 16-bit grid.</summary>
        private short[] FData16 ;
        /// <summary>Row of a 32-bit integer grid.</summary>
        private int[] FDataInt ;
        /// <summary>Row of an unsigned 16-bit grid.</summary>
        private ushort[] FData ;
        /// <summary>Grid row held in the FData* buffers (-1 = none).</summary>
        private int FLineNr = -1 ;
        /// <summary>Pages are being read one after another to find the pyramid.</summary>
        private bool isScanningPages ;
        /// <summary>The strips are compressed and read through the decoders.</summary>
        private bool FIsCompressed ;
        /// <summary>Compressed files are read through the plain file stream too.</summary>
        private bool FUseFileStream ;
        /// <summary>Pixel size factor.</summary>
        private int FPixelSize ;
        /// <summary>Coordinate system parts read from the GeoTIFF keys.</summary>
        private DRAROVEL_CSUnits FCSUnits ;
        private DRAROVEL_CSDatum FCSDatum ;
        private DRAROVEL_CSEllipsoid FCSSpheroid ;
        private DRAROVEL_CSPrimeMeridian FCSPrimeMeridian ;
        /// <summary>Temporary list of fields.</summary>
        private object FFilterFieldsTmp ;
        /// <summary>Values of the directory entries kept in the entry itself (null = at Value).</summary>
        private byte[][] tagInline ;
        /// <summary>T4Options of Group 3 data.</summary>
        private int t4Options ;
        /// <summary>Kinds of the extra samples (ExtraSamples tag).</summary>
        private long[] extraSampleKinds ;

        /// <summary>
        /// Texts used to build the name of a coordinate system from a GeoTIFF citation.
        /// </summary>
        private static class TiffStrings
        {
            /// <summary>Citations write spaces as underscores.</summary>
            public const string NameSearch = "_" ;
            public const string NameReplacement = " " ;
            /// <summary>Quotes are dropped from the name.</summary>
            public const string NameStrip = "\"" ;
            /// <summary>Joins the projection name and the geographic system.</summary>
            public const string NameSeparator = " / " ;
        }

        #endregion

        #region directory reading

        /// <summary>
        /// Byte size of one value of TIFF field type _type: 2 for SHORT and SSHORT, 4 for LONG,
        /// SLONG, FLOAT and IFD, 8 for RATIONAL, SRATIONAL, DOUBLE and the 8-byte BigTIFF integer
        /// types. Every other type, including BYTE, ASCII and unknown codes, counts as 1 byte.
        /// </summary>
        private static int tagTypeSize( int _type )
        {
            switch ( _type ) {
                case 3 : case 8 :
                    return 2 ;
                case 4 : case 9 : case 11 : case 13 :
                    return 4 ;
                case 5 : case 10 : case 12 : case 16 : case 17 : case 18 :
                    return 8 ;
                default :
                    return 1 ;
            }
        }

        /// <summary>
        /// Builds an integer of _size bytes from _raw at _pos, taking the most significant byte
        /// first whatever the file order. When _signed is set, the top bit of the field is
        /// sign-extended. Example: the little-endian bytes FE FF with size 2 give v = 0xFFFE, and
        /// the signed result is -2.
        /// </summary>
        private long rawNumber( byte[] _raw, int _pos, int _size, bool _signed )
        {
            ulong v = 0 ;
            for ( int i = 0 ; i < _size ; i++ ) {
                // Big-endian files store the most significant byte first, so the bytes are read
                // forward; little-endian files are read from the last byte back.
                int b = isBigEndian ? _raw[ _pos + i ] : _raw[ _pos + _size - 1 - i ] ;
                v = ( v << 8 ) | (uint)b ;
            }
            if ( _signed ) {
                // Shifting the field to the top of the 64 bits and back with an arithmetic shift
                // copies its sign bit. For size 8 the shift is 0 and the bits are reinterpreted
                // unchanged.
                int shift = 64 - 8 * _size ;
                return ( (long)( v << shift ) ) >> shift ;
            }
            return (long)v ;
        }

        /// <summary>
        /// Reads from the current fileStream position, which moves the position on, so consecutive
        /// calls walk through the directory entries in order.
        /// </summary>
        private byte[] readRaw( int _size )
        {
            byte[] buf = new byte[ _size ] ;
            fileStream.Read( buf, 0, _size ) ;
            return buf ;
        }

        /// <summary>
        /// Read the image file directory at _offset into tiffTags (classic entries are widened to
        /// the BigTIFF form).
        /// </summary>
        private void readDirectory( long _offset )
        {
            long count ;
            // Width of the count and value fields of an entry: 8 in BigTIFF, 4 in classic TIFF.
            // Each entry is therefore 2 + 2 + 2 * fieldSize bytes, 12 in classic and 20 in
            // BigTIFF.
            int  fieldSize = isBigTiff ? 8 : 4 ;

            fileStream.Position = _offset ;
            // The entry count takes 2 bytes in classic TIFF and 8 bytes in BigTIFF.
            count = rawNumber( readRaw( isBigTiff ? 8 : 2 ), 0, isBigTiff ? 8 : 2, false ) ;
            // A count outside 0..65535 is treated as an empty directory, so no entries are read
            // and the count still fits tagsCount.
            if ( ( count < 0 ) || ( count > 65535 ) )
                count = 0 ;

            // Both arrays are replaced on each call, so nothing from the previous page's directory
            // survives.
            tiffTags  = new DRAROVEL_FileTIFF_Tag64[ count ] ;
            tagInline = new byte[ count ][] ;
            tagsCount = (ushort)count ;

            for ( int i = 0 ; i < count ; i++ ) {
                // One raw entry holds the tag, the type, the count and the value field.
                byte[] raw = readRaw( 4 + 2 * fieldSize ) ;
                int    type ;
                long   cnt ;
                int    size ;

                tiffTags[ i ].Tag     = (ushort)rawNumber( raw, 0, 2, false ) ;
                tiffTags[ i ].VarType = (ushort)rawNumber( raw, 2, 2, false ) ;
                cnt  = rawNumber( raw, 4, fieldSize, false ) ;
                tiffTags[ i ].Count   = cnt ;
                type = tiffTags[ i ].VarType ;
                size = tagTypeSize( type ) ;

                // Values that fit in the value field are stored in the entry itself and copied out
                // to tagInline. Example in classic TIFF: a SHORT with count 2 takes 4 bytes and
                // fits, while count 3 takes 6 bytes, so Value holds a file offset instead.
                if ( ( cnt >= 0 ) && ( cnt * size <= fieldSize ) ) {
                    byte[] inl = new byte[ (int)( cnt * size ) ] ;
                    Array.Copy( raw, 4 + fieldSize, inl, 0, inl.Length ) ;
                    tagInline[ i ] = inl ;
                    // Two SHORT values are packed into Value with the first in the low 16 bits.
                    // Example: 8 and 16 give 8 | (16 << 16) = 1048584. With one or more values of
                    // another shape, Value is the first value, sign-extended for the signed types;
                    // with count 0 it is 0.
                    if ( ( cnt == 2 ) && ( size == 2 ) )
                        tiffTags[ i ].Value = rawNumber( inl, 0, 2, false ) | ( rawNumber( inl, 2, 2, false ) << 16 ) ;
                    else if ( cnt >= 1 )
                        tiffTags[ i ].Value = rawNumber( inl, 0, size, ( type == 8 ) || ( type == 9 ) || ( type == 17 ) ) ;
                    else
                        tiffTags[ i ].Value = 0 ;
                }
                else {
                    // The values lie elsewhere in the file, and Value holds their offset; tagBytes
                    // seeks there when the values are asked for.
                    tagInline[ i ] = null ;
                    tiffTags[ i ].Value = rawNumber( raw, 4 + fieldSize, fieldSize, false ) ;
                }
            }
        }

        /// <summary>
        /// Bytes of all values of entry _idx.
        /// </summary>
        private byte[] tagBytes( int _idx )
        {
            // Inline values are returned as the stored array itself, so callers that keep or
            // change the bytes clone them, as the JPEG tables do.
            if ( tagInline[ _idx ] != null )
                return tagInline[ _idx ] ;
            // Data length = count × value size. A zero, negative or oversize length gives an empty
            // array, so the number helpers return no values.
            long size = tiffTags[ _idx ].Count * tagTypeSize( tiffTags[ _idx ].VarType ) ;
            if ( ( size <= 0 ) || ( size > int.MaxValue ) )
                return new byte[ 0 ] ;
            // Moves the shared fileStream position; any reader that follows must set its own
            // position.
            fileStream.Position = tiffTags[ _idx ].Value ;
            return readRaw( (int)size ) ;
        }

        /// <summary>
        /// Integer values of tag _tag; null when the file has no such tag.
        /// </summary>
        private long[] tagNumbers( ushort _tag )
        {
            // A negative index means the current directory has no entry with this tag.
            int idx = findTag( _tag ) ;
            if ( idx < 0 )
                return null ;
            int    type = tiffTags[ idx ].VarType ;
            int    size = tagTypeSize( type ) ;
            byte[] raw  = tagBytes( idx ) ;
            // SSHORT, SLONG, SBYTE and the signed 8-byte type are sign-extended.
            bool   sgn  = ( type == 6 ) || ( type == 8 ) || ( type == 9 ) || ( type == 17 ) ;
            // The number of values comes from the data length. Example: 12 bytes of LONG data give
            // 3 values.
            long[] res  = new long[ raw.Length / size ] ;
            for ( int i = 0 ; i < res.Length ; i++ )
                res[ i ] = rawNumber( raw, i * size, size, sgn ) ;
            return res ;
        }

        /// <summary>
        /// First integer value of tag _tag, or _default.
        /// </summary>
        private long tagNumber( ushort _tag, long _default )
        {
            // A missing tag and a tag with no values both give _default.
            long[] v = tagNumbers( _tag ) ;
            if ( ( v == null ) || ( v.Length == 0 ) )
                return _default ;
            return v[ 0 ] ;
        }

        /// <summary>
        /// Floating point values of tag _tag (FLOAT, DOUBLE, RATIONAL or integers); null when
        /// the file has no such tag.
        /// </summary>
        private double[] tagDoubles( ushort _tag )
        {
            int idx = findTag( _tag ) ;
            if ( idx < 0 )
                return null ;
            int    type = tiffTags[ idx ].VarType ;
            int    size = tagTypeSize( type ) ;
            byte[] raw  = tagBytes( idx ) ;
            double[] res = new double[ raw.Length / size ] ;
            for ( int i = 0 ; i < res.Length ; i++ ) {
                switch ( type ) {
                    case 11 :
                        // FLOAT: the 4 bytes are assembled in file order, and their bit pattern is
                        // reinterpreted as a single through BitConverter. GetBytes and ToSingle
                        // use the same machine order, so the bits keep their places.
                        res[ i ] = BitConverter.ToSingle( BitConverter.GetBytes( (int)rawNumber( raw, i * size, 4, false ) ), 0 ) ;
                        break ;
                    case 12 :
                        // DOUBLE: the 8-byte bit pattern is reinterpreted as a double.
                        res[ i ] = BitConverter.Int64BitsToDouble( rawNumber( raw, i * size, 8, false ) ) ;
                        break ;
                    // RATIONAL and SRATIONAL hold a 4-byte numerator followed by a 4-byte
                    // denominator. Example: 72 and 1 give 72.0. A zero denominator gives 0 instead
                    // of a division.
                    case 5 : case 10 : {
                        long num = rawNumber( raw, i * size, 4, type == 10 ) ;
                        long den = rawNumber( raw, i * size + 4, 4, type == 10 ) ;
                        res[ i ] = den == 0 ? 0 : (double)num / den ;
                        break ;
                    }
                    default :
                        // All other types are taken as integers, with SSHORT and SLONG
                        // sign-extended.
                        res[ i ] = rawNumber( raw, i * size, size, ( type == 8 ) || ( type == 9 ) ) ;
                        break ;
                }
            }
            return res ;
        }

        /// <summary>
        /// Text of an ASCII tag; null when the file has no such tag.
        /// </summary>
        private string tagText( ushort _tag )
        {
            int idx = findTag( _tag ) ;
            if ( idx < 0 )
                return null ;
            byte[] raw = tagBytes( idx ) ;
            // The text ends at the first zero byte, or at the end of the data when there is none.
            int len = Array.IndexOf( raw, (byte)0 ) ;
            if ( len < 0 )
                len = raw.Length ;
            return System.Text.Encoding.ASCII.GetString( raw, 0, len ) ;
        }

        #endregion

        #region page set-up

        /// <summary>
        /// Open page _page (1-based): read its directory and set up the image, its strips or
        /// tiles, the decoders and the georeference.
        /// </summary>
        private void openPage( int _page )
        {
            long[] offs, counts, bps ;
            int    compression, i ;
            string txt ;

            // Pages are 1-based, so _page 1 uses pageOffsets[0]. Without a valid header or a page
            // offset, the file is reported as badly formatted before anything is read.
            if ( !isValidTiff || ( pageOffsets == null ) || ( _page < 1 ) || ( _page > pageOffsets.Length ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), Path, 0 ) ;

            // The stream is opened lazily and kept between pages.
            if ( fileStream == null )
                fileStream = new DRAROVEL_FileStream( Path, STREAM_READ_MODE ) ;

            currentIfdOffset = pageOffsets[ _page - 1 ] ;
            // Replaces the directory, so every tag lookup below reads this page.
            readDirectory( currentIfdOffset ) ;

            // ImageWidth (256) and ImageLength (257) default to 0, so a page without them fails
            // the check below.
            imageWidth  = (int)tagNumber( 256, 0 ) ;
            imageHeight = (int)tagNumber( 257, 0 ) ;
            if ( ( imageWidth <= 0 ) || ( imageHeight <= 0 ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), Path, 0 ) ;

            bps = tagNumbers( 258 ) ;
            // Only the first BitsPerSample value is used, so all samples are assumed to share it.
            // Without the tag, 1 bit is assumed.
            bitsPerSample   = (ushort)( ( bps != null ) && ( bps.Length > 0 ) ? bps[ 0 ] : 1 ) ;
            samplesPerPixel = (ushort)tagNumber( 277, 1 ) ;
            // Without PhotometricInterpretation, 3 or more samples default to RGB (2) and fewer to
            // BlackIsZero (1).
            photometric     = (int)tagNumber( 262, samplesPerPixel >= 3 ? 2 : 1 ) ;
            fillOrder       = (ushort)tagNumber( 266, 1 ) ;
            orientation     = (ushort)tagNumber( 274, 1 ) ;
            planarConfig    = (int)tagNumber( 284, 1 ) ;
            // PlanarConfiguration 2 counts as planar only when there is more than one sample; a
            // single sample has the same layout either way.
            isPlanar        = ( planarConfig == 2 ) && ( samplesPerPixel > 1 ) ;
            predictor       = (ushort)tagNumber( 317, 1 ) ;
            // Predictor 2 is horizontal differencing.
            hDifferencing   = predictor == 2 ;
            t4Options       = (int)tagNumber( 292, 0 ) ;
            sampleFormat    = (int)tagNumber( 339, 1 ) ;
            extraSampleKinds = tagNumbers( 338 ) ;
            // The page counts as GeoTIFF when it has a GeoKeyDirectory (34735) entry.
            isGeoTiff       = findTag( 34735 ) >= 0 ;
            isMultiPage     = FPagesCount > 1 ;
            // Keeps the file's sample depth for the decoders, which need it for grid and 48-bit
            // data.
            nativeBitsPerSample = bitsPerSample ;

            // compression
            compression = (int)tagNumber( 259, 1 ) ;
            // Compression 6 (old-style) and 7 both map to JPEG, and 8 and 32946 both map to ZLIB.
            // Any code not listed raises a bad-format error rather than reading undecodable data.
            switch ( compression ) {
                case 1     : compressionType = DRAROVEL_CompressionType.gisCompressionTypeNone ; break ;
                case 2     : compressionType = DRAROVEL_CompressionType.RLE  ; break ;
                case 3     : compressionType = DRAROVEL_CompressionType.G3   ; break ;
                case 4     : compressionType = DRAROVEL_CompressionType.G4   ; break ;
                case 5     : compressionType = DRAROVEL_CompressionType.LZW  ; break ;
                case 6     : case 7 :
                             compressionType = DRAROVEL_CompressionType.JPEG ; break ;
                case 8     : case 32946 :
                             compressionType = DRAROVEL_CompressionType.ZLIB ; break ;
                case 32773 : compressionType = COMPRESSION_PACKBITS ; break ;
                default    :
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), Path, 0 ) ;
            }
            FIsCompressed = compressionType != DRAROVEL_CompressionType.gisCompressionTypeNone ;

            // strips or tiles
            isTiled = findTag( 322 ) >= 0 ;
            // The page counts as tiled when it has a TileWidth (322) entry.
            if ( isTiled ) {
                tileWidth   = (int)tagNumber( 322, imageWidth ) ;
                tileHeight  = (int)tagNumber( 323, imageHeight ) ;
                // Tile offsets and byte counts fall back to the strip tags when the tile tags are
                // missing.
                offs        = tagNumbers( 324 ) ?? tagNumbers( 273 ) ;
                counts      = tagNumbers( 325 ) ?? tagNumbers( 279 ) ;
                // Columns of tiles, rounded up. Example: width 1000 with 256-pixel tiles gives 4
                // columns.
                tilesAcross = ( imageWidth + tileWidth - 1 ) / tileWidth ;
                // rowsPerStrip takes the tile height, so the row arithmetic below serves tiles and
                // strips alike.
                rowsPerStrip = tileHeight ;
            }
            else {
                rowsPerStrip = (int)tagNumber( 278, imageHeight ) ;
                // A missing, zero or oversize RowsPerStrip means the whole image is one strip.
                if ( ( rowsPerStrip <= 0 ) || ( rowsPerStrip > imageHeight ) )
                    rowsPerStrip = imageHeight ;
                offs        = tagNumbers( 273 ) ;
                counts      = tagNumbers( 279 ) ;
                // Strips are described as tiles of full width, with one tile per row of tiles.
                tileWidth   = imageWidth ;
                tileHeight  = rowsPerStrip ;
                tilesAcross = 1 ;
            }
            // Without strip or tile offsets there is nothing to read, so the page is rejected.
            if ( offs == null )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), Path, 0 ) ;
            stripsCount    = offs.Length ;
            // Strips (or rows of tiles) per image, rounded up. Example: 1000 rows at 64 per strip
            // give 16. In planar files each plane has this many.
            stripsPerImage = ( imageHeight + rowsPerStrip - 1 ) / rowsPerStrip ;
            stripInfos = new DRAROVEL_FileTIFF_StripInfo64[ stripsCount ] ;
            for ( i = 0 ; i < stripsCount ; i++ ) {
                stripInfos[ i ].StripOffsets = offs[ i ] ;
                // Missing byte counts are replaced by the uncompressed size. Example: a 256 × 256
                // tile of 8-bit chunky RGB gives 256 × ((256 × 8 × 3 + 7) / 8) = 196608 bytes.
                if ( ( counts != null ) && ( i < counts.Length ) )
                    stripInfos[ i ].StripByteCounts = counts[ i ] ;
                else
                    stripInfos[ i ].StripByteCounts = (long)tileHeight *
                        ( ( (long)tileWidth * bitsPerSample * ( isPlanar ? 1 : samplesPerPixel ) + 7 ) / 8 ) ;
            }
            // The int copy of the offsets is clamped to int.MaxValue; StripOffsets keeps the full
            // 64-bit value.
            tileOffsets = new int[ stripsCount ] ;
            for ( i = 0 ; i < stripsCount ; i++ )
                tileOffsets[ i ] = (int)Math.Min( int.MaxValue, offs[ i ] ) ;
            tileDataOffset = stripsCount > 0 ? offs[ 0 ] : 0 ;

            // Must run after the compression and the tile size are known, because it reads
            // compressionType and uses tileWidth for the grid buffer length.
            setupImageType() ;

            // JPEG tables
            jpegTables = null ;
            // Old-style JPEG (6) gets its tables from prepareJpegTables. New-style JPEG takes the
            // JPEGTables (347) bytes, cloned so that they stay apart from the directory's inline
            // arrays.
            if ( compressionType == DRAROVEL_CompressionType.JPEG ) {
                if ( compression == 6 )
                    prepareJpegTables() ;
                else {
                    int idx = findTag( 347 ) ;
                    if ( idx >= 0 )
                        jpegTables = (byte[])tagBytes( idx ).Clone() ;
                }
            }

            // decoders: one for each column of tiles or each plane
            if ( isTiled )
                decodersCount = tilesAcross ;
            else if ( isPlanar )
                decodersCount = samplesPerPixel ;
            else
                decodersCount = 1 ;
            // The single-strip layout is used only for chunky images that are not numeric grids.
            isSingleStripLayout = !isPlanar && !FIsNativeGridImage ;
            // Decoders are built after setupImageType because their state depends on realBitCount
            // and the grid flags.
            if ( FIsCompressed )
                prepareDecoders() ;

            // The bitmap size is set only when it is still 0; a size already set by an earlier
            // page is kept.
            if ( FBitWidth == 0 ) {
                FBitWidth  = imageWidth ;
                FBitHeight = imageHeight ;
            }
            // The cell size always follows the page just opened.
            FCellWidth  = imageWidth ;
            FCellHeight = imageHeight ;
            // -1 marks the cached grid row as stale, so the next grid read reloads it.
            FLineNr     = -1 ;

            // no-data value written by GDAL
            txt = tagText( 42113 ) ;
            hasNoData = false ;
            // The no-data text is parsed with the invariant culture. Example: " -9999 " gives
            // -9999. Text that does not parse leaves hasNoData false.
            if ( !__Global.IsStringEmpty( txt ) ) {
                double nd ;
                if ( double.TryParse( txt.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out nd ) ) {
                    noDataValue  = nd ;
                    hasNoData    = true ;
                    FNoDataValue = (float)nd ;
                    // The same value becomes the layer's grid no-value parameter.
                    Params.Pixel.GridNoValue = FNoDataValue ;
                }
            }

            // Runs after the size is known, because the extent is built from imageWidth and
            // imageHeight.
            readGeoreference() ;

            // Summary of width, height, bits per sample and samples per pixel. Example:
            // "1000x800x8x3".
            FFileInfo = LorlaRel.RTL.__Global.Format( "%dx%dx%dx%d",
                          new object[] { imageWidth, imageHeight, (int)bitsPerSample, (int)samplesPerPixel } ) ;

            // While pages are only being scanned, the coordinate system, the Z range and the base
            // set-up are skipped.
            if ( !isScanningPages ) {
                readGeoTiffCS() ;
                if ( FIsNativeGridImage ) {
                    // The range starts inverted, so the first real value replaces both ends.
                    FMaxZ = -3.4e+38f ;
                    FMinZ =  3.4e+38f ;
                    FUpdateExtent = true ;
                    prepareMinMaxZ( -1 ) ;
                }
                else if ( is48BitsPerPixel )
                    computeMaxValue() ;
                // The base set-up runs for single-level files or while no base cell width has been
                // recorded.
                if ( ( pyramidPagesCount <= 1 ) || ( baseCellWidth == 0 ) )
                    base.setUp() ;
            }
        }

        /// <summary>
        /// Pixel layout of the page: bits per pixel, line width, palette and grid buffers.
        /// </summary>
        private void setupImageType()
        {
            int i, w ;
            int bps = bitsPerSample ;
            int spp = samplesPerPixel ;

            // All layout flags and buffers are reset, so nothing carries over from the previous
            // page.
            isGrayScaleImage   = false ;
            FIsGridImage       = false ;
            FIsNativeGridImage = false ;
            is48BitsPerPixel   = false ;
            FIsFloat16 = false ;
            FIsUInt16  = false ;
            FIsFloat64 = false ;
            FData = null ; FData16 = null ; FData32 = null ; FDataInt = null ; FData64 = null ;
            extraSamplesCount = 0 ;
            hasColorMap = false ;
            // WhiteIsZero (photometric 0) inverts the grey ramp built below.
            isInverted  = photometric == 0 ;
            w = imageWidth ;

            // JPEG is tested first, because the decoder's output depends only on the number of
            // samples, not on BitsPerSample.
            if ( compressionType == DRAROVEL_CompressionType.JPEG ) {
                // the JPEG decoder gives grey or BGR bytes
                if ( spp == 1 ) {
                    realBitCount = 8 ;
                    FBandsCount  = 1 ;
                    isGrayScaleImage = true ;
                }
                else {
                    realBitCount = 24 ;
                    FBandsCount  = 3 ;
                }
            }
            else if ( ( spp == 1 ) && ( ( bps == 1 ) || ( bps == 4 ) || ( ( bps == 8 ) && ( sampleFormat != 3 ) ) ) ) {
                // One 1-, 4- or 8-bit sample. Palette images (photometric 3) give 3 bands, and
                // only 8-bit non-palette data is grey. 8-bit floating point (SampleFormat 3) is
                // left to the grid branch.
                realBitCount = bps ;
                FBandsCount  = photometric == 3 ? 3 : 1 ;
                isGrayScaleImage = ( photometric != 3 ) && ( bps == 8 ) ;
            }
            else if ( ( spp == 2 ) && ( bps == 8 ) ) {
                // grey with alpha
                realBitCount = 8 ;
                FBandsCount  = 1 ;
                // Alpha counts as an extra sample only in chunky data; planar data is read plane
                // by plane.
                extraSamplesCount = isPlanar ? 0 : 1 ;
                isGrayScaleImage = true ;
            }
            else if ( ( spp >= 3 ) && ( bps == 8 ) ) {
                realBitCount = 24 ;
                FBandsCount  = spp ;
                // Samples beyond the third are extra samples of each pixel. Example: RGBA with 4
                // samples gives 1 extra.
                extraSamplesCount = isPlanar ? 0 : spp - 3 ;
            }
            else if ( ( spp >= 3 ) && ( bps == 16 ) ) {
                // Three or more 16-bit samples are shown as 24-bit colour but are marked as a
                // grid, so their values can be scaled later.
                realBitCount     = 24 ;
                FBandsCount      = 3 ;
                is48BitsPerPixel = true ;
                FIsGridImage     = true ;
            }
            else if ( ( spp == 1 ) && ( ( bps == 8 ) || ( bps == 16 ) || ( bps == 32 ) || ( bps == 64 ) ) ) {
                // Single-sample numeric grids of 16, 32 or 64 bits, or 8-bit floating point.
                // Displayed rows are 24-bit, and the raw row values go to one FData* buffer.
                realBitCount       = 24 ;
                FBandsCount        = 1 ;
                FIsGridImage       = true ;
                FIsNativeGridImage = true ;
                // The buffer holds the wider of the page and the bitmap, plus one tile width of
                // room past the row end.
                int len = Math.Max( w, FBitWidth ) + tileWidth ;
                switch ( bps ) {
                    case 16 :
                        // SampleFormat 2 means signed integers; any other 16-bit format is read as
                        // unsigned.
                        if ( sampleFormat == 2 ) {
                            FIsFloat16 = true ;
                            FData16 = new short[ len ] ;
                        }
                        else {
                            FIsUInt16 = true ;
                            FData = new ushort[ len ] ;
                        }
                        break ;
                    case 32 :
                        // SampleFormat 3 means floating point; any other 32-bit format is read as
                        // signed integers.
                        if ( sampleFormat == 3 )
                            FData32 = new float[ len ] ;
                        else
                            FDataInt = new int[ len ] ;
                        break ;
                    case 64 :
                        // 64-bit samples are always read as doubles, whatever the SampleFormat.
                        FIsFloat64 = true ;
                        FData64 = new double[ len ] ;
                        break ;
                    default :
                        // 8-bit floating point samples do not exist; kept as unsigned values
                        FIsUInt16 = true ;
                        FData = new ushort[ len ] ;
                        break ;
                }
            }
            else
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPIXELFORMAT ), Path, 0 ) ;

            // Bytes per row of the file's pixel depth. Example with w = 10: 1 bit gives 2 bytes, 4
            // bits gives 5, 8 bits gives 10, and anything else gives 30, since every other case is
            // 24-bit.
            switch ( realBitCount ) {
                case 1  : realLineWidth = ( w + 7 ) / 8 ; break ;
                case 4  : realLineWidth = ( w + 1 ) / 2 ; break ;
                case 8  : realLineWidth = w ; break ;
                default : realLineWidth = 3 * w ; break ;
            }

            // alpha in the extra samples (1 associated, 2 unassociated)
            defaultPartialTransparent = false ;
            // Partial transparency is used only when the first extra sample is associated (1) or
            // unassociated (2) alpha, the image is not CMYK (5), and there are exactly 4 samples.
            if ( ( extraSampleKinds != null ) && ( extraSampleKinds.Length > 0 ) &&
                 ( ( extraSampleKinds[ 0 ] == 1 ) || ( extraSampleKinds[ 0 ] == 2 ) ) &&
                 ( photometric != 5 ) && ( spp == 4 ) )
                defaultPartialTransparent = true ;

            // Header of an uncompressed device-independent bitmap (40 bytes, compression 0) at the
            // file's display depth.
            bitmapInfo.bmiHeader.biSize          = 40 ;
            bitmapInfo.bmiHeader.biWidth         = w ;
            bitmapInfo.bmiHeader.biHeight        = imageHeight ;
            bitmapInfo.bmiHeader.biPlanes        = 1 ;
            bitmapInfo.bmiHeader.biBitCount      = (ushort)realBitCount ;
            bitmapInfo.bmiHeader.biCompression   = 0 ;
            bitmapInfo.bmiHeader.biSizeImage     = 0 ;
            bitmapInfo.bmiHeader.biXPelsPerMeter = 0 ;
            bitmapInfo.bmiHeader.biYPelsPerMeter = 0 ;
            bitmapInfo.bmiHeader.biClrUsed       = 0 ;
            bitmapInfo.bmiHeader.biClrImportant  = 0 ;

            // palette: colour map or grey ramp (WhiteIsZero inverted)
            if ( ( realBitCount <= 8 ) && ( photometric == 3 ) && ( findTag( 320 ) >= 0 ) ) {
                // The palette comes from the ColorMap entry. Its Count and Value are passed on,
                // and Value is the file offset when the map did not fit in the entry.
                int idx = findTag( 320 ) ;
                hasColorMap = true ;
                readColorMap( (int)tiffTags[ idx ].Count, tiffTags[ idx ].Value ) ;
                colorMap = null ;
            }
            else if ( realBitCount <= 8 ) {
                // Grey ramp of 2^bits levels, value i × 255 / (levels - 1). Example at 4 bits: 16
                // levels, i = 1 gives 17 and i = 15 gives 255; when inverted they become 238 and
                // 0.
                int levels = 1 << realBitCount ;
                for ( i = 0 ; i < levels ; i++ ) {
                    byte v = (byte)( i * 255 / ( levels - 1 ) ) ;
                    if ( isInverted )
                        v = (byte)( 255 - v ) ;
                    bitmapInfo.bmiColors[ i ] = LorlaRel.RTL.__Global.RGB( v, v, v ) ;
                }
            }

            // Palette and grey depths are expanded to 24-bit rows of 3 bytes per pixel inside the
            // layer. colorsNo keeps the palette size, for example 256 at 8 bits.
            if ( ( realBitCount == 1 ) || ( realBitCount == 4 ) || ( realBitCount == 8 ) ) {
                intBitCount  = 24 ;
                intLineWidth = w * 3 ;
                colorsNo     = 1 << realBitCount ;
            }
            else {
                intBitCount  = realBitCount ;
                intLineWidth = realLineWidth ;
                colorsNo     = 0 ;
            }
        }

        /// <summary>
        /// Create the decoders of the page and complete their state with the sample layout.
        /// </summary>
        private void prepareDecoders()
        {
            int bytesPerSample ;

            // Also reached from ReadMetadata, so the stream may need reopening here.
            if ( fileStream == null )
                fileStream = new DRAROVEL_FileStream( Path, STREAM_READ_MODE ) ;
            // setupDecoders creates the decoder and state arrays; when either is missing, nothing
            // more is set.
            setupDecoders() ;
            if ( ( decoders == null ) || ( decodeStates == null ) )
                return ;

            // Bytes per sample, rounded up. Example: 12 bits give 2 bytes and 16 bits give 2.
            bytesPerSample = ( nativeBitsPerSample + 7 ) / 8 ;
            for ( int i = 0 ; i < decoders.Length ; i++ ) {
                // The state is read out, changed and assigned back before SetUp, so the decoder
                // starts with the layout set here.
                DRAROVEL_FileTIFFDecodeState st = decoders[ i ].DecodeState ;

                // Grid and 48-bit data are decoded at their native depth. Chunky 48-bit keeps all
                // samples per pixel, while planar or single-sample data keeps one. Example: 256
                // pixels × 2 bytes × 3 samples give 1536 row bytes.
                if ( FIsNativeGridImage || is48BitsPerPixel ) {
                    st.BitsPerSample   = nativeBitsPerSample ;
                    st.SamplesPerPixel = is48BitsPerPixel && !isPlanar ? samplesPerPixel : 1 ;
                    st.RowBytes        = (uint)( st.RowPixels * bytesPerSample * st.SamplesPerPixel ) ;
                }
                else if ( ( realBitCount == 1 ) || ( realBitCount == 4 ) ) {
                    // 1- and 4-bit data stays packed, one sample per pixel.
                    st.BitsPerSample   = realBitCount ;
                    st.SamplesPerPixel = 1 ;
                }
                else {
                    // All other data decodes as bytes. In tiled planar files each plane's row is
                    // one byte per pixel.
                    st.BitsPerSample   = 8 ;
                    st.SamplesPerPixel = isPlanar ? 1 : samplesPerPixel ;
                    if ( isTiled && isPlanar )
                        st.RowBytes = st.RowPixels ;
                }
                st.Predictor = predictor ;
                st.BigEndian = isBigEndian ;
                st.T4Options = t4Options ;
                // Red and blue are swapped only for plain chunky 8-bit RGB that is not JPEG; JPEG
                // output already comes in BGR order, and other layouts are arranged elsewhere.
                st.SwapRB    = ( realBitCount == 24 ) && !isPlanar && ( samplesPerPixel == 3 ) &&
                               !FIsNativeGridImage && !is48BitsPerPixel &&
                               ( compressionType != DRAROVEL_CompressionType.JPEG ) && ( photometric == 2 ) ;
                decoders[ i ].DecodeState = st ;
                // SetUp runs only after the state is complete.
                decoders[ i ].SetUp() ;
                if ( compressionType == DRAROVEL_CompressionType.JPEG )
                    decoders[ i ].ComponentsJpeg( samplesPerPixel == 1 ? 1 : 3 ) ;
                // The state after SetUp is kept in decodeStates.
                decodeStates[ i ] = decoders[ i ].DecodeState ;
            }
        }

        /// <summary>
        /// Georeference of the page: a world file beside the image, else the GeoTIFF model
        /// transformation, else the tie point with the pixel scale, else pixel units. The extent
        /// covers the whole page.
        /// </summary>
        private void readGeoreference()
        {
            double[] tie, scale, mtx ;
            long[]   keys ;
            bool     isPoint = false ;
            double   ulx, uly ;
            // The world file extensions are tried in this order, and the first existing file wins.
            string[] worldExt = { ".tfw", ".TFW", ".tifw", ".TIFW", ".tiffw", ".TIFFW", ".wld", ".WLD" } ;

            // A scale already set is kept, so later pages reuse the first page's georeference.
            if ( ( scaleX != 0 ) && ( scaleY != 0 ) )
                return ; // kept from the first page (pyramid levels)

            foreach ( string ext in worldExt ) {
                if ( __Global.SafeFileExists( __Global.GetPathNoExt( Path ) + ext ) ) {
                    setWorldFile( ext ) ;
                    break ;
                }
            }

            // The GeoTIFF tags are read only when no world file gave both scales.
            if ( ( scaleX == 0 ) || ( scaleY == 0 ) ) {
                // PixelIsPoint (GTRasterTypeGeoKey = 2): the tie point is the centre of a pixel
                keys = tagNumbers( 34735 ) ;
                // The GeoKeyDirectory has a 4-value header, then entries of 4 values: key, tag
                // location, count and value. Key 1025 (GTRasterTypeGeoKey) with location 0 holds
                // its value directly, and value 2 means PixelIsPoint.
                if ( keys != null )
                    for ( int k = 4 ; k + 3 < keys.Length ; k += 4 )
                        if ( ( keys[ k ] == 1025 ) && ( keys[ k + 1 ] == 0 ) )
                            isPoint = keys[ k + 3 ] == 2 ;

                // ModelTransformation (34264), ModelTiepoint (33922) and ModelPixelScale (33550).
                mtx   = tagDoubles( 34264 ) ;
                tie   = tagDoubles( 33922 ) ;
                scale = tagDoubles( 33550 ) ;
                modelTransformation    = mtx ;
                tiePoints              = tie ;
                hasModelTransformation = ( mtx != null ) && ( mtx.Length >= 8 ) ;
                hasTiePoints           = ( tie != null ) && ( tie.Length >= 6 ) ;
                hasPixelScale          = ( scale != null ) && ( scale.Length >= 2 ) ;

                // The 4 × 4 row-major matrix gives the x scale at 0, the x origin at 3, the y
                // scale at 5, the y origin at 7, and the rotation terms at 1 and 4.
                if ( hasModelTransformation ) {
                    scaleX = mtx[ 0 ] ;
                    scaleY = mtx[ 5 ] ;
                    ulx = mtx[ 3 ] ;
                    uly = mtx[ 7 ] ;
                    if ( ( mtx[ 1 ] != 0 ) || ( mtx[ 4 ] != 0 ) ) {
                        // rotated: the same terms as a world file
                        yRotDivSc = mtx[ 4 ] / scaleX ;
                        xRotDivSc = mtx[ 1 ] / scaleY ;
                        scxF_yRotDivScxRotDivSMcsyF = scaleXFactor - yRotDivSc * xRotDivSc * scaleYFactor ;
                        scyF_yRotDivScxRotDivSMcsxF = scaleYFactor - yRotDivSc * xRotDivSc * scaleXFactor ;
                        baseRotation = ( scxF_yRotDivScxRotDivSMcsyF != 0 ) && ( scyF_yRotDivScxRotDivSMcsxF != 0 ) ;
                    }
                    // With PixelIsArea the point read is the outer corner, so half a pixel moves
                    // it to the centre of the upper-left pixel, the point the extent step below
                    // expects.
                    if ( !isPoint ) {
                        ulx += 0.5 * scaleX ;
                        uly += 0.5 * scaleY ;
                    }
                    // For now the extent is only the centre point; it is widened to the whole page
                    // below.
                    FExtent = __Global.GisExtent( ulx, uly, ulx, uly ) ;
                }
                else if ( hasTiePoints && hasPixelScale && ( scale[ 0 ] != 0 ) && ( scale[ 1 ] != 0 ) ) {
                    // The raster point (tie[0], tie[1]) maps to the model point (tie[3], tie[4]);
                    // Y is negated because rows go down. Example: (0,0) at (500000, 4000000) with
                    // scale 30 gives the corner 500000, 4000000 and the centre 500015, 3999985.
                    scaleX = scale[ 0 ] ;
                    scaleY = -scale[ 1 ] ;
                    ulx = tie[ 3 ] - tie[ 0 ] * scaleX ;
                    uly = tie[ 4 ] - tie[ 1 ] * scaleY ;
                    if ( !isPoint ) {
                        ulx += 0.5 * scaleX ;
                        uly += 0.5 * scaleY ;
                    }
                    FExtent = __Global.GisExtent( ulx, uly, ulx, uly ) ;
                }
            }

            // Without any georeference the page is laid out in pixel units, with y going down from
            // 0.
            if ( ( scaleX == 0 ) || ( scaleY == 0 ) ) {
                scaleX  = 1.0 ;
                scaleY  = -1.0 ;
                FExtent = __Global.GisExtent( 0, 0, 0, 0 ) ;
            }

            // the point read is the centre of the upper-left pixel; the extent covers the page
            if ( __Global.GisIsEmptyExtent( FExtent ) ) {
                // Goes back half a pixel from the centre to the corner, then spans the page size.
                // Example: centre 500015, 3999985 with scales 30 and -30 on a 1000 × 800 page
                // gives 500000..530000 by 3976000..4000000.
                DRAROVEL_Extent e = FExtent ;
                e.XMin = e.XMin - 0.5 * scaleX ;
                e.YMax = e.YMax - 0.5 * scaleY ;
                e.XMax = e.XMin + imageWidth * scaleX ;
                e.YMin = e.YMax + imageHeight * scaleY ;
                FExtent = e ;
            }
        }

        /// <summary>
        /// Bring the file and the decoders back after the layer was made dormant.
        /// </summary>
        private void ReadMetadata()
        {
            // Reopens the stream that dormancy closed.
            if ( fileStream == null )
                fileStream = new DRAROVEL_FileStream( Path, STREAM_READ_MODE ) ;
            // Decoders are rebuilt only for compressed data, and only when they were released.
            if ( FIsCompressed && ( decoders == null ) )
                prepareDecoders() ;
        }

        #endregion

        #region line readers

        /// <summary>
        /// Keep the first bytesPerPixel bytes of each pixel of _preBuffer (dropping the extra
        /// samples) and write them to _buffer from _offset, RGB turned to BGR (CMYK turned to
        /// BGR); the first extra sample of each pixel goes to lineAlphaBuffer.
        /// </summary>
        private void ConvertToBGR( int _bytes, int _bytesPerPixel, ref int _count, ref long _startPtr,
                                   ref byte[] _preBuffer, ref byte[] _restorBuffer, byte[] _buffer,
                                   ref byte[] _swapBuffer, int _offset, ref int _offsetTemp,
                                   ref int _offsetRestore )
        {
            // Source bytes per pixel, with the extra samples included. Example: RGBA with 3 colour
            // bytes and 1 extra gives 4.
            int stride = _bytesPerPixel + extraSamplesCount ;
            int i ;

            // Pixel count of the output. Example: 300 bytes at 3 bytes per pixel give 100 pixels.
            _count = _bytes / _bytesPerPixel ;
            // The alpha buffer grows when needed and never shrinks.
            if ( ( lineAlphaBuffer == null ) || ( lineAlphaBuffer.Length < _count ) )
                LorlaRel.RTL.__Global.SetLength<byte>( ref lineAlphaBuffer, _count ) ;
            _restorBuffer = _preBuffer ;
            _swapBuffer   = _buffer ;

            for ( i = 0 ; i < _count ; i++ ) {
                _offsetRestore = i * stride ;
                _offsetTemp    = _offset + i * _bytesPerPixel ;
                // Stops when the source runs out before a whole pixel.
                if ( _offsetRestore + _bytesPerPixel > _preBuffer.Length )
                    break ;
                if ( _bytesPerPixel >= 3 ) {
                    byte r, g, b ;
                    // CMYK becomes RGB as (255 - C) × (255 - K) / 255. Example: C = 0 with K = 0
                    // gives 255, C = 255 gives 0, and C = 0 with K = 128 gives 127.
                    if ( ( photometric == 5 ) && ( _offsetRestore + 3 < _preBuffer.Length ) ) {
                        int k = _preBuffer[ _offsetRestore + 3 ] ;
                        r = (byte)( ( 255 - _preBuffer[ _offsetRestore ] ) * ( 255 - k ) / 255 ) ;
                        g = (byte)( ( 255 - _preBuffer[ _offsetRestore + 1 ] ) * ( 255 - k ) / 255 ) ;
                        b = (byte)( ( 255 - _preBuffer[ _offsetRestore + 2 ] ) * ( 255 - k ) / 255 ) ;
                    }
                    else {
                        r = _preBuffer[ _offsetRestore ] ;
                        g = _preBuffer[ _offsetRestore + 1 ] ;
                        b = _preBuffer[ _offsetRestore + 2 ] ;
                    }
                    // Output is written in B, G, R order.
                    _buffer[ _offsetTemp ]     = b ;
                    _buffer[ _offsetTemp + 1 ] = g ;
                    _buffer[ _offsetTemp + 2 ] = r ;
                }
                else {
                    // Pixels of fewer than 3 bytes are copied unchanged.
                    for ( int k = 0 ; k < _bytesPerPixel ; k++ )
                        _buffer[ _offsetTemp + k ] = _preBuffer[ _offsetRestore + k ] ;
                }
                // Alpha is the first extra sample when present; otherwise the pixel is opaque
                // (255).
                if ( ( extraSamplesCount > 0 ) && ( _offsetRestore + _bytesPerPixel < _preBuffer.Length ) )
                    lineAlphaBuffer[ i ] = _preBuffer[ _offsetRestore + _bytesPerPixel ] ;
                else
                    lineAlphaBuffer[ i ] = 255 ;
            }
            // _startPtr reports the number of pixels written.
            _startPtr = _count ;
        }

        /// <summary>
        /// Read _count bytes of row _row of plane _plane from pixel _pix into _dst at _dstOffset
        /// (separate planes: each plane has its own strips or tiles).
        /// </summary>
        private void readPlaneRow( int _plane, int _row, int _pix, int _count, byte[] _dst, int _dstOffset )
        {
            if ( isTiled ) {
                // Planes are stored one after another, each as tilesAcross × tilesDown tiles in
                // row order. Example: 1000 × 600 with 256 tiles gives 4 × 3; plane 1, row 300, x
                // 520 give tile 12 + 4 + 2 = 18.
                int tilesDown = ( imageHeight + tileHeight - 1 ) / tileHeight ;
                int done = 0 ;
                while ( done < _count ) {
                    int x    = _pix + done ;
                    int col  = x / tileWidth ;
                    int inX  = x % tileWidth ;
                    // A row that crosses tiles is read one piece per tile, each piece ending at
                    // the tile edge.
                    int n    = Math.Min( _count - done, tileWidth - inX ) ;
                    int tile = _plane * tilesAcross * tilesDown + ( _row / tileHeight ) * tilesAcross + col ;
                    // Stops at the end of the tile table.
                    if ( tile >= stripsCount )
                        break ;
                    if ( FIsCompressed )
                        decodeLine( _dst, _dstOffset + done, _row % tileHeight, inX, n, tile ) ;
                    else {
                        // Uncompressed planar tiles hold one byte per sample, so the offset is row
                        // × tileWidth + inX.
                        fileStream.Position = stripInfos[ tile ].StripOffsets + (long)( _row % tileHeight ) * tileWidth + inX ;
                        fileStream.Read( _dst, _dstOffset + done, n ) ;
                    }
                    done += n ;
                }
            }
            else {
                // Strip of the row within its plane: plane × stripsPerImage + row / rowsPerStrip.
                int strip = _plane * stripsPerImage + _row / rowsPerStrip ;
                if ( strip >= stripsCount )
                    return ;
                if ( FIsCompressed )
                    decodeLine( _dst, _dstOffset, _row % rowsPerStrip, _pix, _count, strip ) ;
                else {
                    // One byte per sample in a plane strip, so the offset is row × imageWidth +
                    // pix.
                    fileStream.Position = stripInfos[ strip ].StripOffsets + (long)( _row % rowsPerStrip ) * imageWidth + _pix ;
                    fileStream.Read( _dst, _dstOffset, _count ) ;
                }
            }
        }

        /// <summary>
        /// Line reader of images kept as separate planes (PlanarConfiguration 2): the red, green
        /// and blue planes are read and joined into BGR pixels; a fourth plane of alpha goes to
        /// lineAlphaBuffer.
        /// </summary>
        protected internal int getLine2( ref byte[] _buffer, int _offset, int _linenr, int _start, int _bytes )
        {
            // _start and _bytes count output BGR bytes. Example: _start 30 and _bytes 600 give
            // pixel 10 and 200 pixels.
            int pix   = _start / 3 ;
            int count = _bytes / 3 ;
            // The row is scaled by jpegScale and clamped to the last row of the page.
            int row   = _linenr * jpegScale ;
            byte[] plane = new byte[ count ] ;

            if ( row >= imageHeight )
                row = imageHeight - 1 ;
            try {
                // Plane p lands at byte 2 - p, so red goes to the third byte and blue to the
                // first. A single-sample image reads plane 0 three times, which gives grey.
                for ( int p = 0 ; p < 3 ; p++ ) {
                    readPlaneRow( samplesPerPixel >= 3 ? p : 0, row, pix, count, plane, 0 ) ;
                    for ( int i = 0 ; i < count ; i++ )
                        _buffer[ _offset + 3 * i + ( 2 - p ) ] = plane[ i ] ;
                }
                // A fourth plane is read as alpha only when partial transparency is on.
                if ( ( samplesPerPixel >= 4 ) && defaultPartialTransparent ) {
                    if ( ( lineAlphaBuffer == null ) || ( lineAlphaBuffer.Length < count ) )
                        LorlaRel.RTL.__Global.SetLength<byte>( ref lineAlphaBuffer, count ) ;
                    readPlaneRow( 3, row, pix, count, lineAlphaBuffer, 0 ) ;
                }
            }
            catch ( Exception ) {
                // Any failure while reading is reported as a file read error.
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 ) ;
            }
            // Returns the number of bytes asked for.
            return _bytes ;
        }

        /// <summary>
        /// Read _count pixels of a 48-bit (three 16-bit samples) row from pixel _start into
        /// _buffer as 3 * _count values in file order of the samples.
        /// </summary>
        protected internal int getNativeLine48( ref float[] _buffer, int _linenr, int _start, int _count )
        {
            // Six bytes per pixel: three 16-bit samples.
            byte[] raw = new byte[ 6 * _count ] ;
            int    i ;

            // The output grows to at least 3 × _count values.
            if ( ( _buffer == null ) || ( _buffer.Length < 3 * _count ) )
                LorlaRel.RTL.__Global.SetLength<float>( ref _buffer, 3 * _count ) ;
            if ( _linenr >= imageHeight )
                _linenr = imageHeight - 1 ;

            // Tiled or compressed rows are read piece by piece. In strips the piece is the whole
            // request.
            if ( isTiled || FIsCompressed ) {
                int done = 0 ;
                while ( done < _count ) {
                    int x, slice, row, inX, n ;
                    if ( isTiled ) {
                        x     = _start + done ;
                        inX   = x % tileWidth ;
                        n     = Math.Min( _count - done, tileWidth - inX ) ;
                        // Chunky tiles have no plane term: the tile row times tilesAcross plus the
                        // tile column.
                        slice = ( _linenr / tileHeight ) * tilesAcross + x / tileWidth ;
                        row   = _linenr % tileHeight ;
                    }
                    else {
                        inX   = _start ;
                        n     = _count ;
                        slice = _linenr / rowsPerStrip ;
                        row   = _linenr % rowsPerStrip ;
                    }
                    if ( slice >= stripsCount )
                        break ;
                    if ( FIsCompressed )
                        decodeLine( raw, 6 * done, row, 6 * inX, 6 * n, slice ) ;
                    else {
                        // Offset within the tile: (row × tileWidth + inX) × 6 bytes.
                        fileStream.Position = stripInfos[ slice ].StripOffsets + ( (long)row * tileWidth + inX ) * 6 ;
                        fileStream.Read( raw, 6 * done, 6 * n ) ;
                    }
                    done += n ;
                }
            }
            else {
                // Uncompressed strips are read in one seek: (row in strip × width + start) × 6
                // bytes.
                fileStream.Position = stripInfos[ _linenr / rowsPerStrip ].StripOffsets +
                                      ( (long)( _linenr % rowsPerStrip ) * imageWidth + _start ) * 6 ;
                fileStream.Read( raw, 0, raw.Length ) ;
            }

            // Each sample joins two bytes in the file's order. Example: big-endian 0x12 0x34 give
            // 4660.
            for ( i = 0 ; i < 3 * _count ; i++ ) {
                if ( isBigEndian )
                    _buffer[ i ] = ( raw[ 2 * i ] << 8 ) | raw[ 2 * i + 1 ] ;
                else
                    _buffer[ i ] = raw[ 2 * i ] | ( raw[ 2 * i + 1 ] << 8 ) ;
            }
            // Returns the pixel count, not the value count.
            return _count ;
        }

        /// <summary>
        /// Fill the grid row buffer from _dst with _count values of compressed strip or tile
        /// _slice, row _row; _position is where the first value would lie in the file if the
        /// data were not compressed.
        /// </summary>
        private void readCompressedGridSlice( int _slice, int _row, long _position, int _dst, int _count )
        {
            // Sample size follows the buffer that setupImageType allocated: 4 for float or int, 8
            // for double, 2 otherwise.
            int size = ( FData32 != null ) || ( FDataInt != null ) ? 4 : ( FData64 != null ? 8 : 2 ) ;
            // Uncompressed row length: the tile width in tiles, the bitmap width in strips.
            int rowBytes = isTiled ? tileWidth * size : FBitWidth * size ;
            // Byte start within the decoded row, taken from the uncompressed file position.
            // Example: slice at 1000, rowBytes 512, row 3, position 2576 give 2576 - 1000 - 1536 =
            // 40.
            long start = _position - stripInfos[ _slice ].StripOffsets - (long)rowBytes * _row ;
            byte[] tmp = new byte[ _count * size ] ;

            decodeLine( tmp, 0, _row, (int)start, tmp.Length, _slice ) ;
            // The first allocated buffer in this order takes the values; setupImageType allocates
            // only one of them per page.
            for ( int i = 0 ; i < _count ; i++ ) {
                if ( FData32 != null )
                    FData32[ _dst + i ] = BitConverter.ToSingle( tmp, 4 * i ) ;
                else if ( FDataInt != null )
                    FDataInt[ _dst + i ] = BitConverter.ToInt32( tmp, 4 * i ) ;
                else if ( FData64 != null )
                    FData64[ _dst + i ] = BitConverter.ToDouble( tmp, 8 * i ) ;
                else if ( FData16 != null )
                    FData16[ _dst + i ] = BitConverter.ToInt16( tmp, 2 * i ) ;
                else if ( FData != null )
                    FData[ _dst + i ] = BitConverter.ToUInt16( tmp, 2 * i ) ;
            }
        }

        #endregion

        #region coordinate system

        /// <summary>
        /// Projection method and parameters of the projected system _epsg; _pcsId stays as it is
        /// when the list has no such system.
        /// </summary>
        private void ParamsFromEpsg( int _epsg, ref int _pcsId, ref DRAROVEL_CSProjParameters _params )
        {
            // Looks the code up in the projected coordinate system list.
            DRAROVEL_CSProjectedCoordinateSystem pcs = __Global.CSProjectedCoordinateSystemList().ByEPSG( _epsg ) ;
            if ( pcs == null )
                return ;
            // _pcsId becomes the EPSG code of the projection method, not _epsg itself; the
            // parameters are all those of the system.
            _pcsId  = pcs.Projection.EPSG ;
            _params = pcs.ProjectionParams.All ;
        }

        #endregion
    }
}
