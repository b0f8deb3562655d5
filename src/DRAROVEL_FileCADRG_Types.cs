using System ;
using System.Collections.Generic ;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Asks for the next frame of a CADRG/CIB set given frame by frame (instead of an A.TOC
    /// file): fill _frame, or set _break when there are no more frames.
    /// </summary>
    public delegate void DRAROVEL_FileCADRG_ReadFrameEvent( object _sender,
                                                            ref DRAROVEL_FileCADRG_SimpleFrame _frame,
                                                            ref bool _break ) ;

    /// <summary>
    /// Reading of the fixed-size text and number fields of the RPF records (numbers in file
    /// byte order; the decoder swaps them when needed).
    /// </summary>
    internal static class T_CADRGReader
    {
        public static string Text( DRAROVEL_BaseStream _fs, int _len )
        {
            byte[] buf = new byte[ _len ] ;
            _fs.Read( buf, 0, _len ) ;
            return System.Text.Encoding.ASCII.GetString( buf ) ;
        }

        public static byte Byte( DRAROVEL_BaseStream _fs )
        {
            byte v = 0 ;
            _fs.ReadBuffer( ref v, 1 ) ;
            return v ;
        }

        public static ushort Word( DRAROVEL_BaseStream _fs )
        {
            ushort v = 0 ;
            _fs.ReadBuffer( ref v, 2 ) ;
            return v ;
        }

        public static uint DWord( DRAROVEL_BaseStream _fs )
        {
            uint v = 0 ;
            _fs.ReadBuffer( ref v, 4 ) ;
            return v ;
        }

        public static double Double( DRAROVEL_BaseStream _fs )
        {
            byte[] buf = new byte[ 8 ] ;
            _fs.Read( buf, 0, 8 ) ;
            return BitConverter.ToDouble( buf, 0 ) ;
        }
    }

    /// <summary>
    /// RPF header section (48 bytes).
    /// </summary>
    public struct DRAROVEL_FileCADRG_HeaderRec
    {
        /// <summary>Byte order of the file: 0 big-endian, other little-endian.</summary>
        public byte Endian ;
        public ushort HeaderSectionLength ;
        public string FileName ;
        public byte NewReplacementUpdate ;
        public string GoverningStandardNumber ;
        public string GoverningStandardDate ;
        public byte SecurityClassification ;
        public string SecurityCountryCode ;
        public string SecurityReleaseMarking ;
        /// <summary>File offset of the location section.</summary>
        public uint LocationPhysical ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            Endian                  = T_CADRGReader.Byte( _fs ) ;
            HeaderSectionLength     = T_CADRGReader.Word( _fs ) ;
            FileName                = T_CADRGReader.Text( _fs, 12 ) ;
            NewReplacementUpdate    = T_CADRGReader.Byte( _fs ) ;
            GoverningStandardNumber = T_CADRGReader.Text( _fs, 15 ) ;
            GoverningStandardDate   = T_CADRGReader.Text( _fs, 8 ) ;
            SecurityClassification  = T_CADRGReader.Byte( _fs ) ;
            SecurityCountryCode     = T_CADRGReader.Text( _fs, 2 ) ;
            SecurityReleaseMarking  = T_CADRGReader.Text( _fs, 2 ) ;
            LocationPhysical        = T_CADRGReader.DWord( _fs ) ;
        }
    }

    /// <summary>
    /// Component location record: id, length and file offset of a section.
    /// </summary>
    public struct DRAROVEL_FileCADRG_ComponentLocationRec
    {
        public ushort ID ;
        public uint Length ;
        public uint Location ;
    }

    /// <summary>
    /// Boundary rectangle section subheader of A.TOC.
    /// </summary>
    public struct DRAROVEL_FileCADRG_BoundaryLocationRec
    {
        public uint TableOffset ;
        public ushort NumberOfRecords ;
        public ushort RecordLength ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            TableOffset     = T_CADRGReader.DWord( _fs ) ;
            NumberOfRecords = T_CADRGReader.Word( _fs ) ;
            RecordLength    = T_CADRGReader.Word( _fs ) ;
        }
    }

    /// <summary>
    /// Boundary rectangle record of A.TOC (132 bytes): one zone of frames of one product.
    /// </summary>
    public struct DRAROVEL_FileCADRG_BoundaryRectangleRec
    {
        public string ProductDataType ;
        public string CompressionRatio ;
        public string ScaleOrResolution ;
        public string Zone ;
        public string Producer ;
        public double NWUpperLeftLatitude ;
        public double NWUpperLeftLongitude ;
        public double SWLowerLeftLatitude ;
        public double SWLowerLeftLongitude ;
        public double NEUpperRightLatitude ;
        public double NEUpperRightLongitude ;
        public double SELowerRightLatitude ;
        public double SELowerRightLongitude ;
        public double NSVerticalResolution ;
        public double EWHorizontalResolution ;
        public double LatitudeVerticalInterval ;
        public double LongitudeHorizontalInterval ;
        public uint NumberOfFramesNS ;
        public uint NumberOfFramesEW ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            ProductDataType             = T_CADRGReader.Text( _fs, 5 ) ;
            CompressionRatio            = T_CADRGReader.Text( _fs, 5 ) ;
            ScaleOrResolution           = T_CADRGReader.Text( _fs, 12 ) ;
            Zone                        = T_CADRGReader.Text( _fs, 1 ) ;
            Producer                    = T_CADRGReader.Text( _fs, 5 ) ;
            NWUpperLeftLatitude         = T_CADRGReader.Double( _fs ) ;
            NWUpperLeftLongitude        = T_CADRGReader.Double( _fs ) ;
            SWLowerLeftLatitude         = T_CADRGReader.Double( _fs ) ;
            SWLowerLeftLongitude        = T_CADRGReader.Double( _fs ) ;
            NEUpperRightLatitude        = T_CADRGReader.Double( _fs ) ;
            NEUpperRightLongitude       = T_CADRGReader.Double( _fs ) ;
            SELowerRightLatitude        = T_CADRGReader.Double( _fs ) ;
            SELowerRightLongitude       = T_CADRGReader.Double( _fs ) ;
            NSVerticalResolution        = T_CADRGReader.Double( _fs ) ;
            EWHorizontalResolution      = T_CADRGReader.Double( _fs ) ;
            LatitudeVerticalInterval    = T_CADRGReader.Double( _fs ) ;
            LongitudeHorizontalInterval = T_CADRGReader.Double( _fs ) ;
            NumberOfFramesNS            = T_CADRGReader.DWord( _fs ) ;
            NumberOfFramesEW            = T_CADRGReader.DWord( _fs ) ;
        }
    }

    /// <summary>
    /// Coverage section of a frame file (96 bytes): corners and resolution.
    /// </summary>
    public struct DRAROVEL_FileCADRG_CoverageRec
    {
        public double NWUpperLeftLatitude ;
        public double NWUpperLeftLongitude ;
        public double SWLowerLeftLatitude ;
        public double SWLowerLeftLongitude ;
        public double NEUpperRightLatitude ;
        public double NEUpperRightLongitude ;
        public double SELowerRightLatitude ;
        public double SELowerRightLongitude ;
        public double NSVerticalResolution ;
        public double EWHorizontalResolution ;
        public double LatitudeVerticalInterval ;
        public double LongitudeHorizontalInterval ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            NWUpperLeftLatitude         = T_CADRGReader.Double( _fs ) ;
            NWUpperLeftLongitude        = T_CADRGReader.Double( _fs ) ;
            SWLowerLeftLatitude         = T_CADRGReader.Double( _fs ) ;
            SWLowerLeftLongitude        = T_CADRGReader.Double( _fs ) ;
            NEUpperRightLatitude        = T_CADRGReader.Double( _fs ) ;
            NEUpperRightLongitude       = T_CADRGReader.Double( _fs ) ;
            SELowerRightLatitude        = T_CADRGReader.Double( _fs ) ;
            SELowerRightLongitude       = T_CADRGReader.Double( _fs ) ;
            NSVerticalResolution        = T_CADRGReader.Double( _fs ) ;
            EWHorizontalResolution      = T_CADRGReader.Double( _fs ) ;
            LatitudeVerticalInterval    = T_CADRGReader.Double( _fs ) ;
            LongitudeHorizontalInterval = T_CADRGReader.Double( _fs ) ;
        }
    }

    /// <summary>
    /// Frame file index section subheader of A.TOC (13 bytes).
    /// </summary>
    public struct DRAROVEL_FileCADRG_FrameLocationRec
    {
        public byte HighestSecurityClassification ;
        public uint TableOffset ;
        public uint NumberOfFrameFileRecords ;
        public ushort NumberOfpathNameRecords ;
        public ushort FrameFileRecordLength ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            HighestSecurityClassification = T_CADRGReader.Byte( _fs ) ;
            TableOffset                   = T_CADRGReader.DWord( _fs ) ;
            NumberOfFrameFileRecords      = T_CADRGReader.DWord( _fs ) ;
            NumberOfpathNameRecords       = T_CADRGReader.Word( _fs ) ;
            FrameFileRecordLength         = T_CADRGReader.Word( _fs ) ;
        }
    }

    /// <summary>
    /// Frame file index record of A.TOC (33 bytes): where a frame lies in its boundary
    /// rectangle (row 0 is the southern row) and its file.
    /// </summary>
    public struct DRAROVEL_FileCADRG_FrameFileIndexRec
    {
        public ushort BoundaryRectangleNumber ;
        public ushort FrameLocationRowNumber ;
        public ushort FrameLocationColumnNumber ;
        public uint PathnameRecordOffset ;
        public string FrameFileName ;
        public string GeographicLocation ;
        public byte SecurityClassification ;
        public string SecurityCountryCode ;
        public string SecurityReleaseMarking ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            BoundaryRectangleNumber   = T_CADRGReader.Word( _fs ) ;
            FrameLocationRowNumber    = T_CADRGReader.Word( _fs ) ;
            FrameLocationColumnNumber = T_CADRGReader.Word( _fs ) ;
            PathnameRecordOffset      = T_CADRGReader.DWord( _fs ) ;
            FrameFileName             = T_CADRGReader.Text( _fs, 12 ) ;
            GeographicLocation        = T_CADRGReader.Text( _fs, 6 ) ;
            SecurityClassification    = T_CADRGReader.Byte( _fs ) ;
            SecurityCountryCode       = T_CADRGReader.Text( _fs, 2 ) ;
            SecurityReleaseMarking    = T_CADRGReader.Text( _fs, 2 ) ;
        }
    }

    /// <summary>
    /// Pathname record of A.TOC: a folder of frame files; Offset is its place in the frame file
    /// index section, as the index records name it.
    /// </summary>
    public struct DRAROVEL_FileCADRG_PathnameRec
    {
        public uint Offset ;
        public ushort Length ;
        public byte[] Path ;
    }

    /// <summary>
    /// Compression section subheader (6 bytes).
    /// </summary>
    public struct DRAROVEL_FileCADRG_CompressionHeaderRec
    {
        public ushort CompressionAlgorithmId ;
        public ushort NumberOfCompressionLookupOffsetRecords ;
        public ushort NumberOfCompressionParameterOffsetRecords ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            CompressionAlgorithmId                    = T_CADRGReader.Word( _fs ) ;
            NumberOfCompressionLookupOffsetRecords    = T_CADRGReader.Word( _fs ) ;
            NumberOfCompressionParameterOffsetRecords = T_CADRGReader.Word( _fs ) ;
        }
    }

    /// <summary>
    /// Compression lookup offset record (14 bytes): one of the four tables of the vector
    /// quantisation (4096 codes of 4 x 4 colour indexes).
    /// </summary>
    public struct DRAROVEL_FileCADRG_CompressionLookupRecord
    {
        public ushort LookupTableId ;
        public uint NumberOfLookupRecords ;
        public ushort NumberOfValues ;
        public ushort LookupValueBitLength ;
        public uint LookupTableOffset ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            LookupTableId         = T_CADRGReader.Word( _fs ) ;
            NumberOfLookupRecords = T_CADRGReader.DWord( _fs ) ;
            NumberOfValues        = T_CADRGReader.Word( _fs ) ;
            LookupValueBitLength  = T_CADRGReader.Word( _fs ) ;
            LookupTableOffset     = T_CADRGReader.DWord( _fs ) ;
        }
    }

    /// <summary>
    /// Image description subheader (28 bytes).
    /// </summary>
    public struct DRAROVEL_FileCADRG_ImageDescriptionHeaderRec
    {
        public ushort NumberOfSpectralGroups ;
        public ushort NumberOfSubframeTables ;
        public ushort NumberOfSpectralBandTables ;
        public ushort NumberOfSpectralBandLinesPerImageRow ;
        public ushort NumberOfSubframesEastWestDirection ;
        public ushort NumberOfSubframesNorthSouthDirection ;
        public uint NumberOfOutputColumnsPerSubframe ;
        public uint NumberOfOutputRowsPerSubframe ;
        public uint SubframeMaskTableOffset ;
        public uint TransparencyMaskTableOffset ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            NumberOfSpectralGroups               = T_CADRGReader.Word( _fs ) ;
            NumberOfSubframeTables               = T_CADRGReader.Word( _fs ) ;
            NumberOfSpectralBandTables           = T_CADRGReader.Word( _fs ) ;
            NumberOfSpectralBandLinesPerImageRow = T_CADRGReader.Word( _fs ) ;
            NumberOfSubframesEastWestDirection   = T_CADRGReader.Word( _fs ) ;
            NumberOfSubframesNorthSouthDirection = T_CADRGReader.Word( _fs ) ;
            NumberOfOutputColumnsPerSubframe     = T_CADRGReader.DWord( _fs ) ;
            NumberOfOutputRowsPerSubframe        = T_CADRGReader.DWord( _fs ) ;
            SubframeMaskTableOffset              = T_CADRGReader.DWord( _fs ) ;
            TransparencyMaskTableOffset          = T_CADRGReader.DWord( _fs ) ;
        }
    }

    /// <summary>
    /// Image display parameters subheader (9 bytes).
    /// </summary>
    public struct DRAROVEL_FileCADRG_ImageDisplayParametersHeaderRec
    {
        public uint NumberOfImageRows ;
        public uint NumberOfImageCodesPerRow ;
        public byte ImageCodeBitLength ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            NumberOfImageRows        = T_CADRGReader.DWord( _fs ) ;
            NumberOfImageCodesPerRow = T_CADRGReader.DWord( _fs ) ;
            ImageCodeBitLength       = T_CADRGReader.Byte( _fs ) ;
        }
    }

    /// <summary>
    /// Colour/grey section subheader (14 bytes).
    /// </summary>
    public class DRAROVEL_FileCADRG_ColorHeaderRec
    {
        public byte NumberOfColorOffsetRecords ;
        public byte NumberOfColorConverterOffsetRecords ;
        public string ExternalColorFileName ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            NumberOfColorOffsetRecords          = T_CADRGReader.Byte( _fs ) ;
            NumberOfColorConverterOffsetRecords = T_CADRGReader.Byte( _fs ) ;
            ExternalColorFileName               = T_CADRGReader.Text( _fs, 12 ) ;
        }
    }

    /// <summary>
    /// Colour map subsection header (6 bytes).
    /// </summary>
    public struct DRAROVEL_FileCADRG_ColorMapHeaderRec
    {
        public uint ColorMapOffsetTableOffset ;
        public ushort ColorOffsetRecordLength ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            ColorMapOffsetTableOffset = T_CADRGReader.DWord( _fs ) ;
            ColorOffsetRecordLength   = T_CADRGReader.Word( _fs ) ;
        }
    }

    /// <summary>
    /// Colour/grey offset record (17 bytes): where a colour table is.
    /// </summary>
    public struct DRAROVEL_FileCADRG_ColorOffsetRec
    {
        public ushort ColorTableId ;
        public uint NumberOfColorRecords ;
        public byte ColorElementLength ;
        public ushort HistogramRecordLength ;
        public uint ColorTableOffset ;
        public uint HistogramTableOffset ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            ColorTableId          = T_CADRGReader.Word( _fs ) ;
            NumberOfColorRecords  = T_CADRGReader.DWord( _fs ) ;
            ColorElementLength    = T_CADRGReader.Byte( _fs ) ;
            HistogramRecordLength = T_CADRGReader.Word( _fs ) ;
            ColorTableOffset      = T_CADRGReader.DWord( _fs ) ;
            HistogramTableOffset  = T_CADRGReader.DWord( _fs ) ;
        }
    }

    /// <summary>
    /// Colour of a frame: red, green, blue and monochrome value.
    /// </summary>
    public struct DRAROVEL_FileCADRG_RGBMRec
    {
        public byte Red ;
        public byte Green ;
        public byte Blue ;
        public byte Monochrome ;

        public void Read( DRAROVEL_BaseStream _fs )
        {
            Red        = T_CADRGReader.Byte( _fs ) ;
            Green      = T_CADRGReader.Byte( _fs ) ;
            Blue       = T_CADRGReader.Byte( _fs ) ;
            Monochrome = T_CADRGReader.Byte( _fs ) ;
        }
    }

    /// <summary>
    /// Decoded frame kept in memory: 6 x 6 subframes of 256 x 256 pixels, compressed as 12-bit
    /// codes of 4 x 4 pixel blocks, with their colour and compression tables.
    /// </summary>
    public class DRAROVEL_FileCADRG_Frame
    {
        /// <summary>Frame file index (or simple frame index) of the frame; 0xFFFFFFFF = none.</summary>
        public uint FrameFileIndexID = 0xFFFFFFFF ;
        public bool IsFrameValid ;
        public bool AllSubframesPresent ;
        public DRAROVEL_FileCADRG_CoverageRec Coverage ;
        /// <summary>Four lookup tables of 4096 codes x 4 colour indexes.</summary>
        public byte[] CompressionTable = new byte[ 4 * 16384 ] ;
        public bool[,] SubFrameMasked = new bool[ 6, 6 ] ;
        /// <summary>Codes of the 36 subframes, 6144 bytes each.</summary>
        public byte[] SubFrameData = new byte[ 36 * 6144 ] ;
        public byte NumberOfColors ;
        public DRAROVEL_FileCADRG_RGBMRec[] ColorTable = new DRAROVEL_FileCADRG_RGBMRec[ 256 ] ;
    }

    /// <summary>
    /// Frame given by the OnReadFrame event: its file, corners and map series.
    /// </summary>
    public class DRAROVEL_FileCADRG_SimpleFrame
    {
        public string Path ;
        public double SWLowerLeftLatitude ;
        public double SWLowerLeftLongitude ;
        public double NEUpperRightLatitude ;
        public double NEUpperRightLongitude ;
        public bool Available ;
        public string ProductName ;
        public string SeriesCode ;
        public int Scale ;
    }

    /// <summary>
    /// Map (product, series and scale) of a set of frames; Enabled decides whether it is drawn.
    /// </summary>
    public class DRAROVEL_FileCADRG_Map
    {
        public int Scale ;
        public string ProductName ;
        public int ProductNameId ;
        public string SeriesCode ;
        public int SeriesCodeId ;
        public bool Enabled = true ;
    }

    /// <summary>
    /// The maps and series codes met in the frames of a layer.
    /// </summary>
    public class DRAROVEL_FileCADRG_MapSeries : DRAROVEL_ObjectDisposable
    {
        private readonly List<string> FSeriesCodes = new List<string>() ;

        /// <summary>The maps (DRAROVEL_FileCADRG_Map).</summary>
        public DRAROVEL_ObjectList Items = new DRAROVEL_ObjectList( true ) ;

        /// <summary>
        /// Number of the series code _code (codes are numbered in the order they are met).
        /// </summary>
        public int GetSeriesCodeId( string _code )
        {
            string code = ( _code ?? "" ).Trim().ToUpperInvariant() ;
            int idx = FSeriesCodes.IndexOf( code ) ;
            if ( idx < 0 ) {
                FSeriesCodes.Add( code ) ;
                idx = FSeriesCodes.Count - 1 ;
            }
            return idx ;
        }

        /// <summary>
        /// The map of Items with the scale, product and series of _map; a copy of _map is added
        /// when there is none.
        /// </summary>
        public DRAROVEL_FileCADRG_Map AddUniqueMap( DRAROVEL_FileCADRG_Map _map )
        {
            for ( int i = 0 ; i < Items.Count ; i++ ) {
                DRAROVEL_FileCADRG_Map m = Items[ i ] as DRAROVEL_FileCADRG_Map ;
                if ( ( m != null ) && ( m.Scale == _map.Scale ) && ( m.ProductName == _map.ProductName ) &&
                     ( m.SeriesCode == _map.SeriesCode ) )
                    return m ;
            }
            DRAROVEL_FileCADRG_Map res = new DRAROVEL_FileCADRG_Map() ;
            res.Scale         = _map.Scale ;
            res.ProductName   = _map.ProductName ;
            res.ProductNameId = _map.ProductNameId ;
            res.SeriesCode    = _map.SeriesCode ;
            res.SeriesCodeId  = _map.SeriesCodeId ;
            res.Enabled       = _map.Enabled ;
            Items.Add( res ) ;
            return res ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            object obj = Items ;
            __Global.FreeObject( ref obj ) ;
            Items = null ;
            base.doDestroy() ;
        }
    }

    /// <summary>
    /// Zone of adjoining frames of one map given by the OnReadFrame event: corners, number of
    /// frames, resolution and its frames in the list of simple frames.
    /// </summary>
    public class DRAROVEL_FileCADRG_Sublayer
    {
        public double SWLowerLeftLatitude ;
        public double SWLowerLeftLongitude ;
        public double NEUpperRightLatitude ;
        public double NEUpperRightLongitude ;
        public int NumberOfFramesNS ;
        public int NumberOfFramesEW ;
        public double NSVerticalResolution ;
        public double EWHorizontalResolution ;
        public double LatitudeVerticalInterval ;
        public double LongitudeHorizontalInterval ;
        public int FrameStartIndex ;
        public int FrameStopIndex ;
        public DRAROVEL_FileCADRG_Map MapCADRG ;
    }
}
