/*
 * Reads CIB and CADRG raster frame files and turns them into pixels. Each frame is a 6 by 6 grid
 * of 256-pixel subframes, 1536 by 1536 pixels in all, whose 12-bit codes expand through four
 * lookup tables into 4 by 4 blocks of colour-table indexes. The frame catalogue comes from one of
 * two places. DecodeADRG parses a table-of-contents file, and DecodeADRGNitf then loads frames
 * through FrameFileIndexRecords and the pathname records. Otherwise the OnReadFrame callback
 * supplies frames, FillFrameFileIndex and ProcessStrip group them into sublayers, and ReadFrame
 * loads them from BDSimpleFramesList. GetFrame keeps up to eleven decoded frames in the Frames
 * slots and picks the loader by whether BDSubLayersList is null; GetFrameBitmap and GetFrameRowRGB
 * read pixels from the slot it selects through the shared Frame index. Multi-byte fields pass
 * through ChangeEndianness, which swaps bytes only once a header's Endian byte has set the shared
 * flag.
 */
using System ;
using System.IO ;
using System.Text ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Runtime.InteropServices ;
using LorlaRel.RTL ;
namespace LorlaRel.NDK
{
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]
    public partial class DRAROVEL_FileCADRGDecoder : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Key colour for transparent pixels, split into three bytes. Decoded colour-table entries
        /// that exactly match it get their blue nudged by one, so after decoding only entry 216 of
        /// a 217-entry table carries it, and GetFrameRowRGB writes it for code 216 and for frames
        /// not marked valid.
        /// </summary>
        private byte fTransparentRed ;
        private byte fTransparentGreen ;
        private byte fTransparentBlue ;
        /// <summary>
        /// Set to 0 when the product string read from a file is "CIB" (padded to five characters in
        /// frame files) and to 1 for "CADRG". Value 1 makes the colour loaders read one grey byte
        /// per colour-table entry instead of a full colour record.
        /// </summary>
        private byte fProductType ;
        /// <summary>
        /// Callback that fills one simple frame per call and sets its bool argument to signal that
        /// no frame was delivered. DoReload and FillFrameFileIndex do nothing while it is null.
        /// </summary>
        private DRAROVEL_FileCADRG_ReadFrameEvent fOnReadFrame ;
        /// <summary>
        /// Set to true at the end of DecodeADRG and reset to false by DoReload.
        /// </summary>
        private bool fHeaderIsValid ;
        /// <summary>
        /// When true, each ChangeEndianness overload shown here reverses the byte order of its
        /// argument. Only the byte overload sets it, from a header's Endian byte, and only DoReload
        /// clears it, so it carries over from one file to the next.
        /// </summary>
        private bool fChangeEndianness ;
        /// <summary>
        /// Root folder joined with a pathname record and a frame file name to locate frame files in
        /// DecodeADRGNitf.
        /// </summary>
        private string fADRGPath ;
        /// <summary>
        /// Variable-length directory strings read after the frame file index. Each one keeps its
        /// byte offset from the start of that component, which is the key GetPathname matches
        /// against.
        /// </summary>
        private DRAROVEL_FileCADRG_PathnameRec[] fPathnameRecords ;
        private DRAROVEL_FileCADRG_HeaderRec fHeaderRecord ;
        /// <summary>
        /// Time each cache slot was last loaded. GetFrame evicts the slot with the earliest time
        /// when no slot is empty.
        /// </summary>
        private DateTime[] FramesAge ;
        /// <summary>
        /// Decode cache of eleven slots, indexes 0 to 10. A FrameFileIndexID of 0xFFFFFFFF marks a
        /// slot as empty. Each slot holds the subframe code bytes, the four concatenated lookup
        /// tables, the subframe mask and the colour table of one frame.
        /// </summary>
        private DRAROVEL_FileCADRG_Frame[] Frames ;
        /// <summary>
        /// Index into Frames of the slot that the last GetFrame call selected. The loaders and the
        /// pixel readers all work on this slot.
        /// </summary>
        public int Frame ;
        /// <summary>
        /// Per-frame entries from the table-of-contents file, indexed by the frame number passed to
        /// DecodeADRGNitf.
        /// </summary>
        public DRAROVEL_FileCADRG_FrameFileIndexRec[] FrameFileIndexRecords ;
        /// <summary>
        /// Coverage records from the table-of-contents file. DecodeADRGNitf also overwrites the
        /// product string of element 0.
        /// </summary>
        public DRAROVEL_FileCADRG_BoundaryRectangleRec[] BoundaryRectangleRecords ;
      
        /// <summary>
        /// Sublayers built from the callback catalogue. Once FillFrameFileIndex has created this
        /// list, GetFrame loads frames with ReadFrame instead of DecodeADRGNitf.
        /// </summary>
        public DRAROVEL_ObjectList BDSubLayersList ;
        /// <summary>
        /// Every simple frame the callback delivered, in delivery order. A frame number given to
        /// ReadFrame indexes this list, and each sublayer owns a contiguous range of it.
        /// </summary>
        public DRAROVEL_ObjectList BDSimpleFramesList ;
        public DRAROVEL_FileCADRG_MapSeries MapSeriesCadrg ;
        public DRAROVEL_FileCADRG_Sublayer CurrentLayer ;

        /// <summary>
        /// Parses the table-of-contents file at __Global.PathCADRG. It walks the header, then the
        /// component location table, then the boundary rectangles, and finally the frame file index
        /// and the pathname records. The results land in BoundaryRectangleRecords,
        /// FrameFileIndexRecords and fPathnameRecords, which DecodeADRGNitf and GetPathname later
        /// depend on.
        /// </summary>
        private void DecodeADRG()
        {
            byte[] str = null ;
            byte[] begin ;
            int pos ;
            long @base ;
            DRAROVEL_FileCADRG_ComponentLocationRec[] CGeneralComponents=null ;
            DRAROVEL_FileCADRG_BoundaryLocationRec tmpBoundaryLoc = new DRAROVEL_FileCADRG_BoundaryLocationRec() ;
            DRAROVEL_FileCADRG_FrameLocationRec tmpframeLoc = new DRAROVEL_FileCADRG_FrameLocationRec() ;
            begin = new byte[1024] ;
            DRAROVEL_FileStream fs ;
            fs = new DRAROVEL_FileStream( __Global.PathCADRG, 0u ) ;
            @base = 0 ;
            LorlaRel.RTL.__Global.SetLength<byte>( ref str , 8 ) ;
            fs.ReadBuffer( str , 8 ) ;
            // For a file starting with the eight characters "NSF DT-1", the header record is found
            // by searching up to 1024 bytes from offset 360 for the name shown. Any other file has
            // its header at offset zero.
            if( __Global.ConvertAnsiString( str ) == "NSF DT-1" )
            {
                fs.Seek( 360 , SeekOrigin.Begin ) ;
	            fs.ReadBuffer( begin , ( int )Math.Min( fs.Size - fs.Position , 1024 ) ) ;
                pos = __Global.SearchBuf( begin , 1024 , 0 , 0 , "ADRG_General.IMG" , TStringSearchOptions.soDown ) ;
                @base = 360 + pos + 11 ;
            }
            fs.Seek( @base , SeekOrigin.Begin ) ;	
            fHeaderRecord.Read( fs ) ;
            fs.Seek( 4 , SeekOrigin.Current ) ;  
            // The Endian byte must be examined before any other field is converted, because it
            // sets the flag that every later ChangeEndianness call reads.
            ChangeEndianness( fHeaderRecord.Endian ) ;
            ChangeEndianness( ref fHeaderRecord.HeaderSectionLength ) ;
            ChangeEndianness( ref fHeaderRecord.LocationPhysical ) ;
            fs.Seek( fHeaderRecord.LocationPhysical , SeekOrigin.Begin ) ;
            // The four component IDs are looked up in the location table. Afterwards slot 0 holds
            // the boundary location header, slot 1 the boundary rectangles, slot 2 the frame
            // location header and slot 3 the frame file index.
            LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileCADRG_ComponentLocationRec>( ref CGeneralComponents , 4 ) ; 
            CGeneralComponents[ 0 ].ID = 0x94 ; 
            CGeneralComponents[ 1 ].ID = 0x95 ; 
            CGeneralComponents[ 2 ].ID = 0x96 ;
            CGeneralComponents[ 3 ].ID = 0x97 ;
            // The stream is positioned at LocationPhysical, which is where GetLocationAndLength
            // expects its section header.
            GetLocationAndLength( fs , ref CGeneralComponents , 4 ) ;
            fs.Seek( CGeneralComponents[0].Location, SeekOrigin.Begin ) ;
            tmpBoundaryLoc.Read( fs ) ;
            ChangeEndianness( ref tmpBoundaryLoc.TableOffset ) ;
            ChangeEndianness( ref tmpBoundaryLoc.NumberOfRecords ) ;
            ChangeEndianness( ref tmpBoundaryLoc.RecordLength ) ;
            fs.Seek( CGeneralComponents[1].Location, SeekOrigin.Begin ) ;
            // The array is sized from the record count just converted. The records are then read
            // back to back starting at component 1.
            LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileCADRG_BoundaryRectangleRec>( ref BoundaryRectangleRecords , tmpBoundaryLoc.NumberOfRecords ) ;
            for( ushort i=0; i <= tmpBoundaryLoc.NumberOfRecords-1 ; i++)
            {
   	            BoundaryRectangleRecords[i].Read( fs );	
       	        ChangeEndianness( ref BoundaryRectangleRecords[i].NWUpperLeftLatitude ) ;
                ChangeEndianness( ref BoundaryRectangleRecords[i].NWUpperLeftLongitude ) ;
                ChangeEndianness( ref BoundaryRectangleRecords[i].SWLowerLeftLatitude ) ;
                ChangeEndianness( ref BoundaryRectangleRecords[i].SWLowerLeftLongitude ) ;
                ChangeEndianness( ref BoundaryRectangleRecords[i].NEUpperRightLatitude ) ;
                ChangeEndianness( ref BoundaryRectangleRecords[i].NEUpperRightLongitude ) ;
                ChangeEndianness( ref BoundaryRectangleRecords[i].SELowerRightLatitude ) ; 
                ChangeEndianness( ref BoundaryRectangleRecords[i].SELowerRightLongitude ) ; 
                ChangeEndianness( ref BoundaryRectangleRecords[i].NSVerticalResolution ) ; 
                ChangeEndianness( ref BoundaryRectangleRecords[i].EWHorizontalResolution ) ; 
                ChangeEndianness( ref BoundaryRectangleRecords[i].LatitudeVerticalInterval ) ; 
                ChangeEndianness( ref BoundaryRectangleRecords[i].LongitudeHorizontalInterval ) ; 
                ChangeEndianness( ref BoundaryRectangleRecords[i].NumberOfFramesNS ) ; 
                ChangeEndianness( ref BoundaryRectangleRecords[i].NumberOfFramesEW ) ; 
            }
            // The comparison with "CIB" is exact, while "CADRG" is compared after trimming. Any
            // other string leaves fProductType at its previous value.
            if( BoundaryRectangleRecords[0].ProductDataType == "CIB" )
	            fProductType = 0 ;	            
            else
                if( LorlaRel.RTL.__Global.Trim( BoundaryRectangleRecords[0].ProductDataType ) == "CADRG" )
	                fProductType = 1 ;	              
            fs.Seek( CGeneralComponents[2].Location, SeekOrigin.Begin ) ;
            tmpframeLoc.Read( fs ) ;
            ChangeEndianness( ref tmpframeLoc.TableOffset ) ;
            ChangeEndianness( ref tmpframeLoc.NumberOfFrameFileRecords ) ;
            ChangeEndianness( ref tmpframeLoc.NumberOfpathNameRecords ) ;
            ChangeEndianness( ref tmpframeLoc.FrameFileRecordLength ) ;
            // Both arrays are sized from the frame location header before reading starts, so the
            // counts must already be converted.
            LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileCADRG_FrameFileIndexRec>( ref FrameFileIndexRecords , ( int )tmpframeLoc.NumberOfFrameFileRecords ) ;
            LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileCADRG_PathnameRec>( ref fPathnameRecords , tmpframeLoc.NumberOfpathNameRecords ) ;
            // Frame file index records are read one after another from component 3. The pathname
            // records follow them immediately in the same stream.
            fs.Seek( CGeneralComponents[3].Location, SeekOrigin.Begin ) ;
            for( uint i=0; i <= tmpframeLoc.NumberOfFrameFileRecords-1; i++)
            {
   	            FrameFileIndexRecords[i].Read( fs );
       	        ChangeEndianness( ref FrameFileIndexRecords[ i ].BoundaryRectangleNumber ) ;
                ChangeEndianness( ref FrameFileIndexRecords[ i ].FrameLocationRowNumber ) ;
                ChangeEndianness( ref FrameFileIndexRecords[ i ].FrameLocationColumnNumber ) ;
                ChangeEndianness( ref FrameFileIndexRecords[ i ].PathnameRecordOffset ) ;
            }
            for( ushort i=0; i <= tmpframeLoc.NumberOfpathNameRecords-1; i++)
            {
          	    // The offset recorded is relative to component 3, the same base as
          	    // PathnameRecordOffset in the index records. For example, a path whose length word
          	    // sits 120 bytes past component 3 is stored with offset 120.
          	    fPathnameRecords[ i ].Offset = (uint)( fs.Position - CGeneralComponents[3].Location ) ;
    	        // Each pathname record is a 2-byte length followed by that many path bytes.
    	        fs.ReadBuffer( ref fPathnameRecords[ i ].Length , 2 ) ;
                ChangeEndianness( ref fPathnameRecords[ i ].Length ) ;
                LorlaRel.RTL.__Global.SetLength<byte>( ref fPathnameRecords[ i ].Path , fPathnameRecords[ i ].Length ) ;
                fs.ReadBuffer( fPathnameRecords[ i ].Path , fPathnameRecords[ i ].Length ) ;
        	}
            object ofs = fs ;
            // FreeObject releases the stream and hands back the reference through the object
            // variable.
            __Global.FreeObject( ref ofs ) ;
            fs = ( DRAROVEL_FileStream )ofs ;
            fHeaderIsValid = true ;
        }

        /// <summary>
        /// Loads the frame with the given table-of-contents index into the current cache slot. It
        /// finds the file from the pathname and frame name records, reads its coverage, lookup
        /// tables, subframe mask, subframe codes and colour table, and then marks the slot valid. A
        /// missing file or a short image section makes it return early with IsFrameValid still
        /// false. Any exception inside the try block surfaces as EGIS_Exception with the file name.
        /// </summary>
        private void DecodeADRGNitf( uint _frmFileIndex )
        {
	        string _pathname ;
	        string _placemark ;
            byte[] begin ;
            int pos ;
	        long @base ;
	        DRAROVEL_FileCADRG_HeaderRec xheaderRecord = new DRAROVEL_FileCADRG_HeaderRec() ;
	        DRAROVEL_FileCADRG_ComponentLocationRec[] CComponents=null ;
	        DRAROVEL_FileCADRG_CompressionHeaderRec compressionHeaderRecord=new DRAROVEL_FileCADRG_CompressionHeaderRec() ;
	        uint CTOffset = 0 ;
	        ushort CTRecordCount = 0 ;
	        DRAROVEL_FileCADRG_CompressionLookupRecord[] compressionLookupRecord =new DRAROVEL_FileCADRG_CompressionLookupRecord[4] ;
	        DRAROVEL_FileCADRG_ImageDescriptionHeaderRec imgDescriptionHeaderRecord = new DRAROVEL_FileCADRG_ImageDescriptionHeaderRec() ;
	        uint[,] tableOffset=new uint[7,7];
	        int tablePos ;	
	        DRAROVEL_FileCADRG_ImageDisplayParametersHeaderRec imgDisplayParametersHeaderRecord = new DRAROVEL_FileCADRG_ImageDisplayParametersHeaderRec() ;
	        DRAROVEL_FileCADRG_ColorHeaderRec ColorHeaderRecord=new DRAROVEL_FileCADRG_ColorHeaderRec() ;
	        DRAROVEL_FileCADRG_ColorMapHeaderRec colorMapHeaderRecord = new DRAROVEL_FileCADRG_ColorMapHeaderRec() ;
	        DRAROVEL_FileCADRG_ColorOffsetRec[] colorOffsetRecord = null ;
            object ofs ;
	        begin = new byte[1024] ;
            byte[] str1 = new byte[5] ;
	        // Go to the headers
	        LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileCADRG_ComponentLocationRec>( ref CComponents , 10 ) ;
            ColorHeaderRecord = new DRAROVEL_FileCADRG_ColorHeaderRec();
	        // The slot is claimed and marked invalid before anything is read, so an early return
	        // leaves it tagged with this frame but flagged as invalid.
	        Frames[ Frame ].IsFrameValid = false;
	        Frames[ Frame ].FrameFileIndexID = _frmFileIndex;
            _placemark = FrameFileIndexRecords[_frmFileIndex].FrameFileName;  
            _pathname = GetPathname( FrameFileIndexRecords[_frmFileIndex].PathnameRecordOffset );
            DRAROVEL_FileStream fs;
            // The directory string from the pathname record is concatenated directly with the file
            // name before Path.Combine joins the result to fADRGPath.
            string fileName = System.IO.Path.Combine( fADRGPath, _pathname + _placemark ) ;
            if( __Global.SafeFileExists( fileName ) )
                fs = new DRAROVEL_FileStream( System.IO.Path.Combine( fADRGPath, _pathname + _placemark ), 0u ) ;
                else
                    return ;
            // Only the code inside this block is wrapped; the file-existence check above returns
            // without throwing.
            try
            {
                @base = 0 ;
                LorlaRel.RTL.__Global.SetLength<byte>( ref str1 , 8 ) ;
                fs.ReadBuffer( str1 , 8 ) ;
                if( __Global.ConvertAnsiString( str1 ) == "NSF DT-1" )
                {
                    fs.Seek( 360 , SeekOrigin.Begin ) ;
                    fs.ReadBuffer( begin , ( int )Math.Min( fs.Size - fs.Position , 1024 ) ) ;
                    pos = __Global.SearchBuf( begin , 1024 , 0 , 0 , "ADRG_General.IMG" , TStringSearchOptions.soDown ) ;
                    @base = 360 + pos + 11 ;
                }
                fs.Seek( @base , SeekOrigin.Begin ) ;
                xheaderRecord.Read( fs ) ;
                ChangeEndianness( xheaderRecord.Endian ) ;
                ChangeEndianness( ref xheaderRecord.HeaderSectionLength ) ;
                ChangeEndianness( ref xheaderRecord.LocationPhysical ) ;
                fs.Seek( xheaderRecord.LocationPhysical, SeekOrigin.Begin ) ;
                // These ten IDs map to fixed slots. Slot 9 is the coverage, 0 the compression
                // header, 2 the lookup offsets, 1 the image description, 5 the mask tables, 4 the
                // display parameters, 3 the image codes, 6 the colour header and 7 the colour map.
                CComponents[0].ID = 0x83 ;
                CComponents[1].ID = 0x88 ;
                CComponents[2].ID = 0x84 ;
                CComponents[3].ID = 0x8c ;
                CComponents[4].ID = 0x89 ;
                CComponents[5].ID = 0x8a ;
                CComponents[6].ID = 0x86 ;
                CComponents[7].ID = 0x87 ;
                CComponents[8].ID = 0x8b ;
  	            CComponents[9].ID = 0x82 ;
                GetLocationAndLength( fs , ref CComponents , 10 ) ;
                // The five-character product string sits at a fixed file offset. It is stored into
                // BoundaryRectangleRecords[0], which changes what later readers of that record
                // see. Here the CIB test needs the two trailing spaces.
                fs.Seek( 481, SeekOrigin.Begin ) ;
	            fs.ReadString( ref BoundaryRectangleRecords[0].ProductDataType , 5 ) ;
	            if( BoundaryRectangleRecords[0].ProductDataType == "CIB  " )
	                fProductType = 0 ;
	                else
                        if( LorlaRel.RTL.__Global.Trim( BoundaryRectangleRecords[0].ProductDataType ) == "CADRG" )
	                        fProductType = 1 ;
	            // The frame's geographic coverage is read from component 9 into the slot, with
	            // each double converted in turn.
	            fs.Seek( CComponents[9].Location , SeekOrigin.Begin ) ;
	            Frames[ Frame ].Coverage.Read( fs ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.NWUpperLeftLatitude ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.NWUpperLeftLongitude ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.SWLowerLeftLatitude ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.SWLowerLeftLongitude ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.NEUpperRightLatitude ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.NEUpperRightLongitude ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.SELowerRightLatitude ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.SELowerRightLongitude ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.NSVerticalResolution ) ;	
                ChangeEndianness( ref Frames[ Frame ].Coverage.EWHorizontalResolution ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.LatitudeVerticalInterval ) ;
                ChangeEndianness( ref Frames[ Frame ].Coverage.LongitudeHorizontalInterval ) ;
	            // Decompress Compression Header
	            fs.Seek( CComponents[0].Location , SeekOrigin.Begin ) ;
	            compressionHeaderRecord.Read( fs ) ;
                ChangeEndianness( ref compressionHeaderRecord.CompressionAlgorithmId ) ;
                ChangeEndianness( ref compressionHeaderRecord.NumberOfCompressionLookupOffsetRecords ) ;
                ChangeEndianness( ref compressionHeaderRecord.NumberOfCompressionParameterOffsetRecords ) ;
	            // A Location of zero means GetLocationAndLength did not find that component. The
	            // lookup offset table is then taken from six bytes past the compression header.
	            if(CComponents[2].Location == 0) 
	                fs.Seek( CComponents[0].Location + 6 , SeekOrigin.Begin ) ;
	                else
        	        fs.Seek( CComponents[2].Location, SeekOrigin.Begin ) ;
                fs.ReadBuffer( ref CTOffset , 4 ) ;
                ChangeEndianness( ref CTOffset ) ;
                fs.ReadBuffer( ref CTRecordCount , 2 ) ;
                ChangeEndianness( ref CTRecordCount ) ;
	            for( ushort i=0; i <= 3 ; i++)
	            {
	                compressionLookupRecord[i].Read( fs );
                    ChangeEndianness( ref compressionLookupRecord[i].LookupTableId ) ;
                    ChangeEndianness( ref compressionLookupRecord[i].NumberOfLookupRecords ) ;
                    ChangeEndianness( ref compressionLookupRecord[i].NumberOfValues ) ;
                    ChangeEndianness( ref compressionLookupRecord[i].LookupValueBitLength ) ;
                    ChangeEndianness( ref compressionLookupRecord[i].LookupTableOffset ) ;
	            }
	            // Load Compression Table
	            tablePos = 0 ;
	            for( ushort i=0; i <= 3 ; i++)
	            {
	                fs.Seek( CComponents[2].Location + compressionLookupRecord[i].LookupTableOffset, SeekOrigin.Begin ) ;
	                fs.Read( Frames[Frame].CompressionTable , tablePos , 16384 ) ;
		            tablePos += 16384 ;
	            }
        	    // Decompress Image Description
        	    fs.Seek( CComponents[1].Location, SeekOrigin.Begin ) ;
        	    imgDescriptionHeaderRecord.Read( fs ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSpectralGroups ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSubframeTables ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSpectralBandTables ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSpectralBandLinesPerImageRow ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSubframesEastWestDirection ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSubframesNorthSouthDirection ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfOutputColumnsPerSubframe ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfOutputRowsPerSubframe ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.SubframeMaskTableOffset ) ;
                ChangeEndianness( ref imgDescriptionHeaderRecord.TransparencyMaskTableOffset ) ;
        	    // A mask offset of 0xFFFFFFFF means every subframe is present. Any other value,
        	    // zero included, makes the code read the 6 by 6 mask table.
        	    if( imgDescriptionHeaderRecord.SubframeMaskTableOffset == 0 )
        	        Frames[Frame].AllSubframesPresent = false;
        	        else
        		        if( imgDescriptionHeaderRecord.SubframeMaskTableOffset == 0xFFFFFFFF )
        			        Frames[Frame].AllSubframesPresent = true;
            			else
            		        Frames[Frame].AllSubframesPresent = false;
            	        // The else above covers only one assignment, so this reset of all 36 mask
            	        // flags runs every time, before any mask table is read.
            	        for( ushort i=0; i<=5 ; i++)
            	            for( ushort j=0; j<=5 ; j++)
             	            Frames[Frame].SubFrameMasked[i,j] = false;
             	// The mask table holds 36 four-byte offsets in row-major order at component 5 plus
             	// the mask offset. An offset of 0xFFFFFFFF marks that subframe as masked, meaning
             	// it has no stored data.
             	if( !Frames[Frame].AllSubframesPresent )
             	{
             		fs.Seek( CComponents[5].Location, SeekOrigin.Begin ) ;
             		fs.Seek( imgDescriptionHeaderRecord.SubframeMaskTableOffset , SeekOrigin.Current ) ;
             		for( ushort i=0; i<=5 ; i++)
             		    for( ushort j=0; j<=5 ; j++)
             		    {
                            fs.ReadBuffer( ref tableOffset[i,j] , 4 ) ;
                            ChangeEndianness( ref tableOffset[i,j] ) ;
             			    if( tableOffset[i,j] == 0xFFFFFFFF)
             			        Frames[Frame].SubFrameMasked[i,j] = true ;
             		    }
             	}
		        // Decompress Image Display Parameters
		        fs.Seek( CComponents[4].Location, SeekOrigin.Begin ) ;
                imgDisplayParametersHeaderRecord.Read( fs ) ;
                ChangeEndianness( ref imgDisplayParametersHeaderRecord.NumberOfImageRows ) ;
                ChangeEndianness( ref imgDisplayParametersHeaderRecord.NumberOfImageCodesPerRow ) ;
		        // Reads IMAGE ROWS
		        if( CComponents[3].Location != 0 )
		            fs.Seek( CComponents[3].Location, SeekOrigin.Begin ) ;
                // Unmasked subframes are read in row-major order. Each read is 6144 bytes (64 rows
                // of 64 twelve-bit codes), and subframe (i,j) lands at byte (i*6+j)*6144 of
                // SubFrameData. Masked subframes use no file bytes, so the stream stays aligned
                // for the next one. When component 3 is absent, reading continues from the current
                // position.
                for( ushort i=0; i<=5 ; i++ )
                    for(ushort j=0; j<=5 ; j++ )
                    {
                        if( !Frames[Frame].SubFrameMasked[i,j] )
                        {
                            // If fewer than 6144 bytes remain, the stream is closed and the method
                            // returns with the slot still invalid.
                            if( ( fs.Size - fs.Position ) < 6144 )
                            {
                                ofs = fs ;
                                __Global.FreeObject( ref ofs ) ;
                                fs = ( DRAROVEL_FileStream )ofs ;
                                return ;
                            }
                            fs.Read( Frames[ Frame ].SubFrameData , ( ( i ) * 6 + ( j ) ) * 6144 , 6144 ) ;
                        }
                    }
		        // Decompress Color Header
		        fs.Seek( CComponents[6].Location, SeekOrigin.Begin ) ;
                ColorHeaderRecord.Read( fs );
	            // The colour header gives the number of colour offset records. These records
	            // follow the colour map header at component 7.
	            LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileCADRG_ColorOffsetRec>( ref colorOffsetRecord , ColorHeaderRecord.NumberOfColorOffsetRecords ) ;
		        // Decompress Color Map Header
		        fs.Seek( CComponents[7].Location, SeekOrigin.Begin ) ;
                colorMapHeaderRecord.Read( fs ) ;
                ChangeEndianness( ref colorMapHeaderRecord.ColorMapOffsetTableOffset ) ;
                ChangeEndianness( ref colorMapHeaderRecord.ColorOffsetRecordLength ) ;
   	            // Each offset record is converted in turn. The first one whose table has 216 or
   	            // 217 entries supplies the colour table, and the loop then stops.
   	            for( ushort i=0; i<= ColorHeaderRecord.NumberOfColorOffsetRecords-1 ; i++)
			    {
		            colorOffsetRecord[i].Read( fs );
                    ChangeEndianness( ref colorOffsetRecord[i].ColorTableId ) ;
                    ChangeEndianness( ref colorOffsetRecord[i].NumberOfColorRecords ) ;
                    ChangeEndianness( ref colorOffsetRecord[i].HistogramRecordLength ) ;
                    ChangeEndianness( ref colorOffsetRecord[i].ColorTableOffset ) ;
                    ChangeEndianness( ref colorOffsetRecord[i].HistogramTableOffset ) ;
		            // Only tables of exactly 216 or 217 entries are used. If none qualifies, the
		            // slot keeps whatever colours it held before.
		            if( ( colorOffsetRecord[i].NumberOfColorRecords == 216 ) || ( colorOffsetRecord[i].NumberOfColorRecords == 217 ) )
    	            {
    	                Frames[Frame].NumberOfColors = ( byte )colorOffsetRecord[i].NumberOfColorRecords ;
	                	fs.Seek( CComponents[7].Location + colorOffsetRecord[i].ColorTableOffset, SeekOrigin.Begin ) ;
	                	for( ushort j=0 ; j<= colorOffsetRecord[i].NumberOfColorRecords-1 ; j++)
	                	{
	                		// CADRG entries are one grey byte each, copied to all three channels.
	                		// Other products read a full colour record per entry.
	                		if( fProductType == 1 )
	                		{
	                			fs.ReadBuffer( ref Frames[ Frame].ColorTable[ j ].Monochrome , 1 ) ;
	                			Frames[ Frame ].ColorTable[ j ].Red = Frames[ Frame ].ColorTable[ j ].Monochrome ;
	                			Frames[ Frame ].ColorTable[ j ].Green = Frames[ Frame ].ColorTable[ j ].Monochrome ;
	                			Frames[ Frame ].ColorTable[ j ].Blue = Frames[ Frame ].ColorTable[ j ].Monochrome ;	                			
	                		}
                    		else
                    		{
	                			Frames[ Frame ].ColorTable[ j ].Read( fs ) ;
		                		// A real colour equal to the key is moved one step in blue so it
		                		// stays visible. For example, key (0,0,0) becomes (0,0,1), while a
		                		// key with blue 255 gives 254.
		                		if( ( Frames[ Frame ].ColorTable[ j ].Red == fTransparentRed ) &&
				                	( Frames[ Frame ].ColorTable[ j ].Green == fTransparentGreen ) &&
				                	( Frames[ Frame ].ColorTable[ j ].Blue == fTransparentBlue ) )
	                            {
				                	if( fTransparentBlue != 0 )
				                		Frames[ Frame ].ColorTable[ j ].Blue = ( byte )( fTransparentBlue - 1 ) ;
			                		else
				                		Frames[ Frame ].ColorTable[ j ].Blue = ( byte )( fTransparentBlue + 1 ) ;
		                		}
	                		}
	                	}
	                	// In a 217-entry table the extra entry 216 is overwritten with the key
	                	// colour. GetFrameRowRGB treats code 216 as transparent.
	                	if( colorOffsetRecord[i].NumberOfColorRecords == 217 )
	                	{
	                		Frames[Frame].ColorTable[ 216 ].Red = fTransparentRed ;
		                	Frames[Frame].ColorTable[ 216 ].Green = fTransparentGreen ;
		                	Frames[Frame].ColorTable[ 216 ].Blue = fTransparentBlue ;
		                }
		                break;
	                }
	            }
                ofs = fs ;
                __Global.FreeObject( ref ofs ) ;
                fs = ( DRAROVEL_FileStream )ofs ;
                // The slot becomes valid only after every section has been read.
                Frames[Frame].IsFrameValid = true;
            }
            catch( Exception )
            {
                // Every failure inside the block is reported as a file-read error naming the frame
                // file; the original exception is not passed on.
                throw new EGIS_Exception( __Global.GIS_RS_ERR_FILEREAD, fileName, 0 ) ;
            }
        }

        /// <summary>
        /// Same decode pipeline as DecodeADRGNitf, but for the callback catalogue. The file path
        /// comes from BDSimpleFramesList at the given index. There is no try block, so exceptions
        /// propagate as thrown, and no end-of-data check precedes the subframe reads.
        /// </summary>
        private void ReadFrame( uint _frmFileIndex )
        {
            byte[] str = null ;
            byte[] begin ;
            byte[] productType = new byte[5] ;
            int pos ;
	        long @base ;
	        string pathname ;
	        DRAROVEL_FileCADRG_HeaderRec xheaderRecord = new DRAROVEL_FileCADRG_HeaderRec() ;
	        DRAROVEL_FileCADRG_ComponentLocationRec[] CComponents=null ;
	        DRAROVEL_FileCADRG_CompressionHeaderRec compressionHeaderRecord=new DRAROVEL_FileCADRG_CompressionHeaderRec() ;
	        uint CTOffset = 0 ;
	        ushort CTRecordCount = 0 ;
	        DRAROVEL_FileCADRG_CompressionLookupRecord[] compressionLookupRecord =new DRAROVEL_FileCADRG_CompressionLookupRecord[4] ;
	        DRAROVEL_FileCADRG_ImageDescriptionHeaderRec imgDescriptionHeaderRecord = new DRAROVEL_FileCADRG_ImageDescriptionHeaderRec() ;
	        uint[,] tableOffset=new uint[7,7];
	        int tablePos ;	
	        DRAROVEL_FileCADRG_ImageDisplayParametersHeaderRec imgDisplayParametersHeaderRecord = new DRAROVEL_FileCADRG_ImageDisplayParametersHeaderRec() ;
	        DRAROVEL_FileCADRG_ColorHeaderRec ColorHeaderRecord=new DRAROVEL_FileCADRG_ColorHeaderRec() ;
	        DRAROVEL_FileCADRG_ColorMapHeaderRec colorMapHeaderRecord = new DRAROVEL_FileCADRG_ColorMapHeaderRec() ;
	        DRAROVEL_FileCADRG_ColorOffsetRec[] colorOffsetRecord = null ;
	        begin = new byte[1024] ;
	        // Go to the headers
	        LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileCADRG_ComponentLocationRec>( ref CComponents , 10 ) ;
            ColorHeaderRecord = new DRAROVEL_FileCADRG_ColorHeaderRec() ;
	        Frames[Frame].IsFrameValid = false ;
	        Frames[Frame].FrameFileIndexID = _frmFileIndex;
            // The index must lie within BDSimpleFramesList. The list holds
            // DRAROVEL_FileCADRG_SimpleFrame objects placed there by ProcessStrip.
            pathname = ( BDSimpleFramesList[(int)_frmFileIndex] as DRAROVEL_FileCADRG_SimpleFrame).Path ;
	        DRAROVEL_FileStream fs;
            if( __Global.SafeFileExists( pathname ) )
                fs = new DRAROVEL_FileStream( pathname, 0u ) ;
                else
    		        return ;
	        @base = 0 ;
	        LorlaRel.RTL.__Global.SetLength<byte>( ref str , 8 ) ;
	        fs.ReadBuffer( str , 8 ) ;
	        if( __Global.ConvertAnsiString( str ) == "NSF DT-1" )
	        {
	            fs.Seek( 360 , SeekOrigin.Begin ) ;
	            fs.ReadBuffer( begin , ( int )Math.Min( fs.Size - fs.Position , 1024 ) ) ;
                pos = __Global.SearchBuf( begin , 1024 , 0 , 0 , "ADRG_General.IMG" , TStringSearchOptions.soDown ) ;
                @base = 360 + pos + 11 ;
            }
            fs.Seek( @base , SeekOrigin.Begin ) ;
            xheaderRecord.Read( fs ) ;
            ChangeEndianness( xheaderRecord.Endian ) ;
            ChangeEndianness( ref xheaderRecord.HeaderSectionLength ) ;
            ChangeEndianness( ref xheaderRecord.LocationPhysical ) ;
            fs.Seek( xheaderRecord.LocationPhysical, SeekOrigin.Begin ) ;
            CComponents[0].ID = 0x83 ;
            CComponents[1].ID = 0x88 ;
            CComponents[2].ID = 0x84 ;
            CComponents[3].ID = 0x8c ;
            CComponents[4].ID = 0x89 ;
            CComponents[5].ID = 0x8a ;
            CComponents[6].ID = 0x86 ;
            CComponents[7].ID = 0x87 ;
            CComponents[8].ID = 0x8b ;
  	        CComponents[9].ID = 0x82 ;
            GetLocationAndLength( fs , ref CComponents , 10 ) ;
            fs.Seek( 481, SeekOrigin.Begin ) ;
            fs.Read( productType , 5 ) ;
	        // Any product string other than "CIB  " with two trailing spaces sets type 1, so
	        // unrecognised products decode as grey.
	        if( __Global.ConvertAnsiString( productType ) == "CIB  " )
	            fProductType = 0 ;
                else
                    if( LorlaRel.RTL.__Global.Trim( __Global.ConvertAnsiString( productType ) ) == "CADRG" )
                        fProductType = 1 ;
	            else
	                fProductType = 1 ;
	        fs.Seek( CComponents[9].Location , SeekOrigin.Begin ) ;
	        Frames[Frame].Coverage.Read( fs ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.NWUpperLeftLatitude ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.NWUpperLeftLongitude ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.SWLowerLeftLatitude ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.SWLowerLeftLongitude ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.NEUpperRightLatitude ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.NEUpperRightLongitude ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.SELowerRightLatitude ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.SELowerRightLongitude ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.NSVerticalResolution ) ;	
            ChangeEndianness( ref Frames[Frame].Coverage.EWHorizontalResolution ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.LatitudeVerticalInterval ) ;
            ChangeEndianness( ref Frames[Frame].Coverage.LongitudeHorizontalInterval ) ;
	        // Decompress Compression Header
	        fs.Seek( CComponents[0].Location , SeekOrigin.Begin ) ;
	        compressionHeaderRecord.Read( fs ) ;
            ChangeEndianness( ref compressionHeaderRecord.CompressionAlgorithmId ) ;
            ChangeEndianness( ref compressionHeaderRecord.NumberOfCompressionLookupOffsetRecords ) ;
            ChangeEndianness( ref compressionHeaderRecord.NumberOfCompressionParameterOffsetRecords ) ;
	        if( CComponents[2].Location == 0 ) 
	            fs.Seek( CComponents[0].Location + 6 , SeekOrigin.Begin ) ;
	            else
    	        fs.Seek( CComponents[2].Location, SeekOrigin.Begin ) ;
	        fs.ReadBuffer( ref CTOffset , 4 ) ;
            ChangeEndianness( ref CTOffset ) ;
	        fs.ReadBuffer( ref CTRecordCount , 2 ) ;
            ChangeEndianness( ref CTRecordCount ) ;
            for( ushort i=0; i <= 3 ; i++)
	        {
	            compressionLookupRecord[i].Read( fs );
                ChangeEndianness( ref compressionLookupRecord[i].LookupTableId ) ;
                ChangeEndianness( ref compressionLookupRecord[i].NumberOfLookupRecords ) ;
                ChangeEndianness( ref compressionLookupRecord[i].NumberOfValues ) ;
                ChangeEndianness( ref compressionLookupRecord[i].LookupValueBitLength ) ;
                ChangeEndianness( ref compressionLookupRecord[i].LookupTableOffset ) ;
	        }
	        // Load Compression Table
	        tablePos = 0;
            for( ushort i=0; i <= 3 ; i++)
	        {
		        fs.Seek( CComponents[2].Location + compressionLookupRecord[i].LookupTableOffset, SeekOrigin.Begin ) ;
                fs.Read( Frames[ Frame ].CompressionTable , tablePos , 16384 ) ;
		        tablePos += 16384 ;
	        }
	        // Decompress Image Description
	        fs.Seek( CComponents[1].Location, SeekOrigin.Begin ) ;
	        imgDescriptionHeaderRecord.Read( fs ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSpectralGroups ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSubframeTables ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSpectralBandTables ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSpectralBandLinesPerImageRow ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSubframesEastWestDirection ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfSubframesNorthSouthDirection ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfOutputColumnsPerSubframe ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.NumberOfOutputRowsPerSubframe ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.SubframeMaskTableOffset ) ;
            ChangeEndianness( ref imgDescriptionHeaderRecord.TransparencyMaskTableOffset ) ;
	        if( imgDescriptionHeaderRecord.SubframeMaskTableOffset == 0 )
        	    Frames[Frame].AllSubframesPresent = false;
        	    else
        		    if( imgDescriptionHeaderRecord.SubframeMaskTableOffset == 0xFFFFFFFF )
        			    Frames[Frame].AllSubframesPresent = true;
            			else
            		        Frames[Frame].AllSubframesPresent = false;
            	    for( ushort i=0; i<=5 ; i++)
            	        for( ushort j=0; j<=5 ; j++)
             	            Frames[Frame].SubFrameMasked[i,j] = false;
            if( !Frames[Frame].AllSubframesPresent )
            {
             	fs.Seek( CComponents[5].Location, SeekOrigin.Begin ) ;
             	fs.Seek( imgDescriptionHeaderRecord.SubframeMaskTableOffset , SeekOrigin.Current ) ;
             	for( ushort i=0; i<=5 ; i++)
             		for( ushort j=0; j<=5 ; j++)
             		{
                        fs.ReadBuffer( ref tableOffset[i,j] , 4 ) ;
                        ChangeEndianness( ref tableOffset[i,j] ) ;
             			if( tableOffset[i,j] == 0xFFFFFFFF)
             			    Frames[Frame].SubFrameMasked[i,j] = true ;
             		}
            }
		    // Decompress Image Display Parameters
		    fs.Seek( CComponents[4].Location, SeekOrigin.Begin ) ;
            imgDisplayParametersHeaderRecord.Read( fs ) ;
            ChangeEndianness( ref imgDisplayParametersHeaderRecord.NumberOfImageRows ) ;
            ChangeEndianness( ref imgDisplayParametersHeaderRecord.NumberOfImageCodesPerRow ) ;
		    // Reads IMAGE ROWS
		    if( CComponents[3].Location != 0 )
		        fs.Seek( CComponents[3].Location, SeekOrigin.Begin ) ;
            // Unmasked subframes are copied in row-major order at (i*6+j)*6144 bytes, the same
            // layout that GetFrameBitmap and GetFrameRowRGB index.
            for( ushort i=0; i<=5 ; i++ )
                for( ushort j=0; j<=5 ; j++ )
                {
                    if( !Frames[Frame].SubFrameMasked[i,j] )
                    {
                        fs.Read( Frames[Frame].SubFrameData , ( i * 6 + j ) * 6144 , 6144 ) ;
                    }
                }
            // Decompress Color Header
            fs.Seek( CComponents[6].Location, SeekOrigin.Begin ) ;
            ColorHeaderRecord.Read( fs );
	        LorlaRel.RTL.__Global.SetLength<DRAROVEL_FileCADRG_ColorOffsetRec>( ref colorOffsetRecord , ColorHeaderRecord.NumberOfColorOffsetRecords ) ;
		    // Decompress Color Map Header
		    fs.Seek( CComponents[7].Location, SeekOrigin.Begin ) ;
            colorMapHeaderRecord.Read( fs ) ;
            ChangeEndianness( ref colorMapHeaderRecord.ColorMapOffsetTableOffset ) ;
            ChangeEndianness( ref colorMapHeaderRecord.ColorOffsetRecordLength ) ;
            for( ushort i=0; i<= ColorHeaderRecord.NumberOfColorOffsetRecords-1 ; i++)
			{
		        colorOffsetRecord[i].Read( fs );
                ChangeEndianness( ref colorOffsetRecord[i].ColorTableId ) ;
                ChangeEndianness( ref colorOffsetRecord[i].NumberOfColorRecords ) ;
                ChangeEndianness( ref colorOffsetRecord[i].HistogramRecordLength ) ;
                ChangeEndianness( ref colorOffsetRecord[i].ColorTableOffset ) ;
                ChangeEndianness( ref colorOffsetRecord[i].HistogramTableOffset ) ;
		        if( ( colorOffsetRecord[i].NumberOfColorRecords == 216 ) || ( colorOffsetRecord[i].NumberOfColorRecords == 217 ) )
		        {
			        Frames[Frame].NumberOfColors =(byte)colorOffsetRecord[i].NumberOfColorRecords;
		            fs.Seek( CComponents[7].Location + colorOffsetRecord[i].ColorTableOffset, SeekOrigin.Begin ) ;
		            for( ushort j=0 ; j<= colorOffsetRecord[i].NumberOfColorRecords-1 ; j++)
		            {
			            if( fProductType == 1 )
			            {
				            fs.ReadBuffer( ref Frames[Frame].ColorTable[j].Monochrome , 1 ) ;
				            Frames[Frame].ColorTable[j].Red = Frames[Frame].ColorTable[j].Monochrome ;
				            Frames[Frame].ColorTable[j].Green = Frames[Frame].ColorTable[j].Monochrome ;
				            Frames[Frame].ColorTable[j].Blue = Frames[Frame].ColorTable[j].Monochrome;
			            }
        			    else
        			    {
				            Frames[Frame].ColorTable[j].Read( fs ) ;
				            if( ( Frames[Frame].ColorTable[j].Red == fTransparentRed ) &&
					            ( Frames[Frame].ColorTable[j].Green == fTransparentGreen ) &&
					            ( Frames[Frame].ColorTable[j].Blue == fTransparentBlue ) )
                            {
					            if( fTransparentBlue != 0 )
						            Frames[Frame].ColorTable[j].Blue = (byte)( fTransparentBlue - 1 ) ;
				            else
					            Frames[Frame].ColorTable[j].Blue = (byte)( fTransparentBlue + 1 ) ;
			                }
			            }
		            }
		            if( colorOffsetRecord[i].NumberOfColorRecords == 217 )
		            {
			            Frames[Frame].ColorTable[216].Red = fTransparentRed ;
				        Frames[Frame].ColorTable[216].Green = fTransparentGreen ;
				        Frames[Frame].ColorTable[216].Blue = fTransparentBlue ;
			        }
			        break;
		        }
		    }
            object ofs = fs ;
            __Global.FreeObject( ref ofs ) ;
            fs = ( DRAROVEL_FileStream )ofs ;
            // The slot is marked valid only after the colour table has been read.
            Frames[Frame].IsFrameValid = true;
        }

        /// <summary>
        /// Makes Frame point at a cache slot holding the requested frame, loading it if needed. A
        /// cached frame is selected without reloading. Otherwise the first empty slot is used, or
        /// failing that the slot with the earliest FramesAge. The loader is chosen by whether
        /// BDSubLayersList is null.
        /// </summary>
        private void GetFrame( uint _frmFileIndex )
        {
	        int i ;
	        DateTime minTime ;
	        // On a hit the method returns without touching FramesAge. Age therefore records load
	        // time, not last use, and eviction replaces the frame loaded longest ago.
	        for( i=0 ; i<= 10 ; i++)
            {
		        if( _frmFileIndex == Frames[i].FrameFileIndexID )
		        {
			        if( Frames[Frame].FrameFileIndexID != Frames[i].FrameFileIndexID )
				        Frame = i;
		            return;
                }
            }
	        // An empty slot is one whose ID DoReload set to 0xFFFFFFFF. The first such slot, in
	        // index order, is taken.
	        Frame = -1;
	        for( i=0 ; i<=10 ; i++)
		        if( Frames[i].FrameFileIndexID == 0xFFFFFFFF)
		        {
			        Frame = i;
			        break;
		        }
	        // With no empty slot, the earliest timestamp wins. Ties keep the lowest index because
	        // only a strictly earlier time (CompareDateTime returning -1) replaces the candidate.
	        if( Frame == -1)
	        {
		        minTime = FramesAge[0];
		        Frame = 0;
		        for( i=1 ; i<=10 ; i++)
			        if( __Global.CompareDateTime( FramesAge[i], minTime ) == -1 )
			        {
				        minTime = FramesAge[i];
				        Frame = i;
			        }
	        }
            // A null BDSubLayersList means the catalogue came from the table-of-contents file, so
            // the frame is loaded by index from FrameFileIndexRecords.
            if( BDSubLayersList == null )
	            DecodeADRGNitf( _frmFileIndex ) ;
                else
	                ReadFrame( _frmFileIndex ) ;
	        // The timestamp is set even when the loader returned early, so a slot left invalid
	        // still counts as freshly loaded.
	        FramesAge[Frame] = DateTime.Now;
        }

        /// <summary>
        /// Converts a pathname record offset, relative to the frame index component, into its
        /// directory string by a linear scan of fPathnameRecords. It returns an empty string when
        /// no record has that offset.
        /// </summary>
        private string GetPathname( uint offset )
        {
            ushort i ;
            string Result="" ;
            for( i=0 ; i<= fPathnameRecords.Length-1; i++)
            {
    		    if( offset == fPathnameRecords[i].Offset )
    		    {
        		    Result = __Global.ConvertAnsiString( fPathnameRecords[i].Path );
        		    break;
    		    }
            }
            return Result;
        }

        /// <summary>
        /// Sets the shared swap flag from a header's Endian byte. With i fixed at 1, only the
        /// second test can pass: the flag is set when the byte is zero and is otherwise left as it
        /// was. DoReload is the only place that clears it.
        /// </summary>
        private void ChangeEndianness( byte endianness )
        {
            ushort i=1 ;
            if( ( ( byte )i == 0 ) && ( endianness != 0 ) )
                fChangeEndianness = true;
                else
                    if( ( ( byte )i == 1 ) && ( endianness == 0 ) )
                        fChangeEndianness = true;
        }

        /// <summary>
        /// When the flag is set, this reverses the four bytes by swapping outer and inner pairs.
        /// For example, 0x11223344 becomes 0x44332211. With the flag clear the value is untouched.
        /// </summary>
        private void ChangeEndianness( ref uint value )
        {
            byte[] temp ;
            byte tempB ;
	        temp = new byte[4] ;
	        if( fChangeEndianness )
	        {
		        temp = BitConverter.GetBytes( value ) ;
                for( int i=0; i <= 1; i++)
                {
                    tempB = temp[i] ;
                    temp[i] = temp[(3-i)] ;
		            temp[(3-i)] = tempB ;
                }
		        value = BitConverter.ToUInt32( temp , 0 ) ;
	        }
        }

        /// <summary>
        /// Same reversal for an 8-byte double, swapping bytes 0 and 7, 1 and 6, 2 and 5, and 3 and
        /// 4.
        /// </summary>
        private void ChangeEndianness( ref double value )
        {
            byte[] temp ;
            byte tempB ;
	        temp = new byte[8] ;
	        if( fChangeEndianness )
	        {
		        temp = BitConverter.GetBytes( value ) ;
                for( int i=0; i <= 3; i++)
                {
                    tempB = temp[i] ;
                    temp[i] = temp[(7-i)] ;
		            temp[(7-i)] = tempB ;
                }
		        value = BitConverter.ToDouble( temp , 0 ) ;
	        }
        }

        /// <summary>
        /// Reads a component location section at the stream's current position and fills Location
        /// and Length for every requested ID found there. The stream must already sit at the
        /// section header. Entries whose IDs are not requested are consumed and ignored, so the
        /// stream ends just past the last entry.
        /// </summary>
        private void GetLocationAndLength( DRAROVEL_FileStream handle , ref DRAROVEL_FileCADRG_ComponentLocationRec[] CComponents, ushort items )
        {
            ushort id = 0 ;
            ushort numberOfComponentLocationRecords = 0 ;
            ushort CLIDRecordLength = 0 ;
            uint reserved = 0 ;
            ushort LenthOfReservedExtensionSubsection ;
            ushort componentID = 0 ;
            uint componentLength = 0 ;
            uint componentLocation = 0 ;
            // Both fields are cleared first, so a component absent from the file reads as Location
            // 0. Callers test for that value.
            for( ushort i=0; i <= items-1 ; i++)
            {
                CComponents[i].Length = 0;
                CComponents[i].Location = 0;
            }
            // The header is read as a 2-byte id, 4 reserved bytes, a 2-byte entry count, a 2-byte
            // record length and 4 more reserved bytes. Only the count is converted and used.
            handle.ReadBuffer( ref id , 2 ) ;
	        handle.ReadBuffer( ref reserved , 4 ) ;
            handle.ReadBuffer( ref numberOfComponentLocationRecords , 2 ) ;
            ChangeEndianness( ref numberOfComponentLocationRecords ) ;
	        handle.ReadBuffer( ref CLIDRecordLength , 2 ) ;
	        handle.ReadBuffer( ref reserved , 4 ) ;
	        LenthOfReservedExtensionSubsection = numberOfComponentLocationRecords ;
	        while( LenthOfReservedExtensionSubsection > 0 )
            {
		        handle.ReadBuffer( ref componentID , 2 ) ;
                ChangeEndianness( ref componentID ) ;
	            handle.ReadBuffer( ref componentLength , 4 ) ;
                ChangeEndianness( ref componentLength ) ;
		        handle.ReadBuffer( ref componentLocation , 4 ) ;
                ChangeEndianness( ref componentLocation ) ;
		        // Each entry is a 2-byte ID, a 4-byte length and a 4-byte location. An entry fills
		        // only the first slot with a matching ID, and a later entry with the same ID
		        // overwrites an earlier one.
		        for( ushort i=0; i <= items-1 ; i++)
			        if( CComponents[i].ID == componentID )
			        {
				        CComponents[i].Location = componentLocation;
				        CComponents[i].Length = componentLength;
				        break;
			        }
		        LenthOfReservedExtensionSubsection -- ;
	        }
        }

        /// <summary>
        /// Releases the two frame lists when they exist and then the map series, before base
        /// cleanup. FreeObject writes each reference back through its object variable.
        /// </summary>
        protected override void doDestroy()
        {
            if( BDSimpleFramesList != null )
            {
                object oBDSimpleFramesList = BDSimpleFramesList ;
                __Global.FreeObject( ref oBDSimpleFramesList ) ;
                BDSimpleFramesList = ( DRAROVEL_ObjectList )oBDSimpleFramesList ;
            }
            if( BDSubLayersList != null )
            {
                object oBDSubLayersList = BDSubLayersList ;
                __Global.FreeObject( ref oBDSubLayersList ) ;
                BDSubLayersList = ( DRAROVEL_ObjectList )oBDSubLayersList ;
            }
            {
                object oMapSeriesCadrg = MapSeriesCadrg ;
                __Global.FreeObject( ref oMapSeriesCadrg ) ;
                MapSeriesCadrg = ( DRAROVEL_FileCADRG_MapSeries )oMapSeriesCadrg ;
            }
            base.doDestroy() ;	
        }

        /// <summary>
        /// Rebuilds the catalogue from the callback. It marks all eleven cache slots empty with one
        /// shared timestamp, clears the endian flag and header state, and empties the map series
        /// items before FillFrameFileIndex runs. Without a callback it returns without changing
        /// anything.
        /// </summary>
        public void DoReload()
        {
	        if( fOnReadFrame==null ) return ;
	        Frame = 0 ;
	        fHeaderIsValid = false ;
	        fChangeEndianness = false ;
	        int i ;
            DateTime tmpTime = LorlaRel.RTL.__Global.Time();
	        // Giving every slot the same age means that, once all are filled, eviction falls back
	        // to load order.
	        for( i=0 ; i<= 10 ; i++)
	        {
		        FramesAge[i] = tmpTime  ; 
		        Frames[i].FrameFileIndexID = 0xFFFFFFFF;
	        }
	        // MapSeriesCadrg must already exist here; nothing in this class creates it.
	        MapSeriesCadrg.Items.Clear();
	        this.FillFrameFileIndex();
        }

        /// <summary>
        /// Expands the frame into a 1536 by 1536 bitmap in row-major order. The caller must supply
        /// an array of at least 1536*1536 entries. Masked subframes and codes whose colour index is
        /// 217 or above leave their pixels unchanged.
        /// </summary>
        public void GetFrameBitmap( uint _frmFileIndex , ref DRAROVEL_FileCADRG_RGBMRec[] _bitmap )
        {
	        GetFrame( _frmFileIndex );
	        int i,j,k,l,m,n,o,p,pixel;
	        ushort index ;
	        byte runLength;
	        for( p=0 ; p<=6-1 ; p++)
		        for( n=0 ; n<= 6-1 ; n++)
		            if( !Frames[Frame].SubFrameMasked[p,n] )
		            {
				        // m is the byte start of subframe (p,n) in SubFrameData, at 6144 bytes per
				        // subframe.
				        m = ( p*6+n )*6144 ;
				        i = n*256;
				        k = p*256*1536;
				        for( j=0 ; j<=64-1 ; j++)
				        {
				 	        for( l=0 ; l<=64-1 ; l++)
					        {
						        // Two 12-bit codes share three bytes. For an even l the code is
						        // the first byte times 16 plus the high nibble of the next. For an
						        // odd l it is the low nibble of the byte at l*3/2 times 256 plus
						        // the following byte. For example, l=1 reads bytes 1 and 2, and
						        // l=2 reads bytes 3 and 4.
						        o = j * 96 + l * 3 / 2;
						        if( l%2 == 0 )
							        index = ( ushort )( Frames[Frame].SubFrameData[ m + o ] * 16 + (( Frames[Frame].SubFrameData[ m + o + 1 ] ) / 16));
						         else
						    	    index = ( ushort )((( Frames[Frame].SubFrameData[ m + o ] )% 16 )* 256 + Frames[Frame].SubFrameData[ m + o + 1 ]);
						        // A code selects four consecutive bytes in each lookup table. The
						        // first table holds the top row of the 4 by 4 block, and each
						        // +16384 below moves to the next table for the next row.
						        o = index * 4 ;
						        for( runLength=0 ; runLength<=4-1 ; runLength++)
						        {
							        for( index=0 ; index<= 4-1 ; index++)
							        {
								        byte colorIndex = Frames[Frame].CompressionTable[o+ index];
						    		    // Values of 217 and above are not colour indexes and leave
						    		    // the pixel as it was.
						    		    if( colorIndex < 217 )
						    		    {
												// Pixel row is subframe row times 256 plus code row
												// times 4 plus block row. Pixel column is subframe
												// column times 256 plus code column times 4 plus
												// block column. For example, p=0, j=2, runLength=1,
												// n=1, l=3, index=2 gives row 9, column 270 and
												// pixel 9*1536+270 = 14094.
												pixel = ( p*256 + j*4 + runLength )*1536 + n*256 + l*4 + index;
												_bitmap[pixel].Red = Frames[Frame].ColorTable[colorIndex].Red;
												_bitmap[pixel].Green = Frames[Frame].ColorTable[colorIndex].Green;
												_bitmap[pixel].Blue = Frames[Frame].ColorTable[colorIndex].Blue;
												_bitmap[pixel].Monochrome = Frames[Frame].ColorTable[colorIndex].Monochrome;
						    		    }
						    		    i ++;
							        k += 256*6 ;
						        }
						        o += 4*4096 ;
					        }
					    }
				    }
		        }
        }

        /// <summary>
        /// Writes one pixel row of the frame into _buffer from column _start as blue, green, red
        /// triples starting at _offset, and returns the number of bytes produced. It stops once
        /// that count reaches _count, so _count is a byte count: 9 yields three pixels. Masked
        /// subframes advance the position without writing. Codes of 217 and above produce nothing,
        /// so the output can be shorter than the number of columns covered.
        /// </summary>
        public int GetFrameRowRGB( uint _frmFileIndex , uint _lineNumber , int _start , int _count , byte[] _buffer , int _offset )
        {
            int pos, _res, _i, _j, _l, _s, m, l, j, k, n, o;
	        byte runLength;
	        ushort index;
	        byte c;
        	_res = 0;
        	_s = _start % 256;
	        // Out-of-range lines or columns and a zero count return 0 before GetFrame runs, so no
	        // frame is loaded.
	        if( _lineNumber > 1535 ) return _res;
	        if( ( _start < 0 ) || ( _start > 1535 ) ) return _res;
	        if( _count == 0 ) return _res;
	        GetFrame( _frmFileIndex );
	        m = ( int )(_lineNumber / 256 );
            l = ( int )(( _lineNumber / 4 ) % 64 );
            j = ( int )(_lineNumber % 4);
   	        k = j * 4096 * 4;
  	        // Columns start at the subframe containing _start, so _start=300 begins at subframe
  	        // column 1.
  	        for( n=_start / 256; n <= 5 ; n++)
	        {
	            pos = ( m*6+n )*6144;
  		        _i = n*256;
		        if( !Frames[Frame].SubFrameMasked[m,n] )
		        {
			        for( _l=0 ; _l<=64-1 ; _l++)
			        {
                        o = l * 96 + _l * 3 / 2;
                        if( _l%2 == 0 )
                            index = ( ushort )( Frames[Frame].SubFrameData[ pos + o ] * 16 + (( Frames[Frame].SubFrameData[ pos + o + 1 ] ) / 16));
                        else
                            index = ( ushort )((( Frames[Frame].SubFrameData[ pos + o ] )% 16 )* 256 + Frames[Frame].SubFrameData[ pos + o + 1 ]);
                        // The same 12-bit unpacking as GetFrameBitmap feeds the four colour
                        // indexes of this block's row.
                        o = k+index*4;
    		            for( runLength=0 ; runLength<=4-1 ; runLength++)
	    	            {
	    	                c = Frames[Frame].CompressionTable[o] ;
		                    o ++;
	    		            // These codes are skipped outright: nothing is written, neither
	    		            // _offset nor _res changes, and _i still advances with the block.
	    		            if( c >= 217 ) 
	    		                continue;
	    		            // Block pixels left of _start are dropped. This only matters in the
	    		            // first subframe, where _i begins at a multiple of 256.
	    		            if( _i+runLength < _start)
	    		                continue;
                            // Code 216 and any frame not marked valid are written as the
                            // transparent key colour.
                            if( ( c != 216 ) && ( Frames[Frame].IsFrameValid ) )
	    		    	    {
                                _buffer[_offset] = Frames[Frame].ColorTable[c].Blue ;
	    		    		    _offset ++;
                                _buffer[_offset] = Frames[Frame].ColorTable[c].Green ;
	    		    		    _offset ++;
                                _buffer[_offset] = Frames[Frame].ColorTable[c].Red ;
                                _offset++;
		    	            }
		    	    	        else
		    	    		    {
                                    _buffer[_offset] = fTransparentBlue ;
		    	    			    _offset ++;
                                    _buffer[_offset] = fTransparentGreen ;
		    	    			    _offset ++;
                                    _buffer[_offset] = fTransparentRed ;
		    	    			    _offset ++;
		    	    		    }
		    	    	   	    // The limit is checked after each 3-byte pixel. A _count that is
		    	    	   	    // not a multiple of 3 still stops at the next whole pixel.
		    	    	   	    _res += 3;
		    	    	   	    if( _res >= _count )
		    	    		    return _res;
	    	            }
	    	            _i += 4;
	    	        }
    		    }
            	else
            	{
            	    // A masked subframe skips 256-_s pixels, 3 bytes each, without writing them.
            	    // Setting _s back to 0 means only the first subframe honours the _start
            	    // offset. For example, _start=300 gives _s=44 and skips 212 pixels.
            	    for( _j=_s+1 ; _j<= 256 ; _j++)
		    	    {
		    	 	    _offset ++;
		    	 	    _offset ++;
		    	 	    _offset ++;
                	    _res += 3;
                	    if( _res >= _count ) 
                        return _res;
                    }
                    _s=0;
	            }
            }
            return _res;
        }

        /// <summary>
        /// 0 for CIB, 1 for CADRG, as set by the last loader that recognised a product string.
        /// </summary>
        public byte ProductType
        {
            get
            {
                return fProductType ;
            }
        }
        public byte TransparentRed
        {
            get
            {
                return fTransparentRed ;
            }
        }
        public byte TransparentBlue
        {
            get
            {
                return fTransparentBlue ;
            }
        }
        public byte TransparentGreen
        {
            get
            {
                return fTransparentGreen ;
            }
        }
        /// <summary>
        /// Callback that DoReload and FillFrameFileIndex call to pull catalogue frames one at a
        /// time.
        /// </summary>
        public DRAROVEL_FileCADRG_ReadFrameEvent OnReadFrame
        {
            get
            {
                return fOnReadFrame ;
            }
            set
            {
                fOnReadFrame = value ;
            }
        }

        /// <summary>
        /// Builds BDSubLayersList and BDSimpleFramesList from frames pulled one by one through the
        /// callback. Consecutive frames with the same series and scale that also join edge to edge
        /// eastwards form a strip. Each strip with at least one existing file becomes a sublayer
        /// through ProcessStrip. Strips with no existing file have their frames freed.
        /// </summary>
        private void FillFrameFileIndex()
        {
            if( fOnReadFrame == null ) return ;
            if( BDSubLayersList != null )
                BDSubLayersList.Clear() ;
                else
                    BDSubLayersList = new DRAROVEL_ObjectList() ;
            if( BDSimpleFramesList != null )
                BDSimpleFramesList.Clear() ;
                else
                    BDSimpleFramesList = new DRAROVEL_ObjectList() ;
            DRAROVEL_List Strip = new DRAROVEL_List();
            DRAROVEL_FileCADRG_Map tmpMap = new DRAROVEL_FileCADRG_Map() ;
            DRAROVEL_FileCADRG_Map uniqueMap = null ;
            DRAROVEL_FileCADRG_SimpleFrame tmpSimpleFrame = new DRAROVEL_FileCADRG_SimpleFrame() ;
            bool bBreak=false 
            ;
            try
            {
                // The first call primes tmpSimpleFrame. If it sets bBreak, the lists stay empty.
                fOnReadFrame(this , ref tmpSimpleFrame , ref bBreak)
                ;
                if( !bBreak )
                {
                    int index ;
                    int _seriesid ,
                      _seriesid_prev ;
                    int _scale ,
                      _scale_prev ;
                    DRAROVEL_FileCADRG_Sublayer tmpLayer ;
                    DRAROVEL_FileCADRG_SimpleFrame tmpPrevSimpleFrame = tmpSimpleFrame ;
                    // Each pass starts a strip with the frame already held in tmpSimpleFrame. That
                    // is either the first frame or the one that ended the previous strip.
                    while( true )
                    {
                        _seriesid = MapSeriesCadrg.GetSeriesCodeId( tmpSimpleFrame.SeriesCode );
                        _seriesid_prev = _seriesid;
                        _scale = tmpSimpleFrame.Scale;
                        _scale_prev = _scale;
                        tmpLayer = null;
                        Strip.Clear() ;
                        // The strip continues while the series ID and scale match those of the
                        // previous frame.
                        while( ( _seriesid == _seriesid_prev ) && ( _scale == _scale_prev ) )
                        {
                            string pathname = tmpSimpleFrame.Path ;
                            bool isAvailable = __Global.SafeFileExists( pathname ) ;
                            // A sublayer and a unique map entry are created only when a frame file
                            // exists. A strip of missing files therefore gets no sublayer, though
                            // its frames are still added to Strip with Available false.
                            if( isAvailable )
                            {
         	                    if( tmpLayer == null )
         	                    {
         		                    tmpLayer = new DRAROVEL_FileCADRG_Sublayer();
         		                    BDSubLayersList.Add( tmpLayer ) ;
         	                    }
                                tmpMap.Scale = tmpSimpleFrame.Scale ;
                                tmpMap.ProductName = tmpSimpleFrame.ProductName ;
                                if( tmpMap.ProductName == "ADRG" )
         	                        tmpMap.ProductNameId = 1 ;
         	                    else
         		                    tmpMap.ProductNameId = 0 ;
                                tmpMap.SeriesCode = tmpSimpleFrame.SeriesCode ;
                                tmpMap.SeriesCodeId = MapSeriesCadrg.GetSeriesCodeId( tmpMap.SeriesCode ) ;
                                tmpMap.Enabled = true ;
         	                    // tmpMap is reused for every frame, and uniqueMap keeps what
         	                    // AddUniqueMap returned for the last available frame. ProcessStrip
         	                    // links that map to the sublayer.
         	                    uniqueMap = MapSeriesCadrg.AddUniqueMap( tmpMap ) ;
         	                }
         	                // After the first frame, a frame joins only if its south-west
         	                // longitude equals the previous north-east longitude and its
         	                // south-west latitude matches. Otherwise the strip ends without it,
         	                // and the outer loop starts the next strip with this same frame.
         	                if( Strip.Count>0 )
            	            {
               		            if( ( tmpPrevSimpleFrame.NEUpperRightLongitude != tmpSimpleFrame.SWLowerLeftLongitude )  || ( tmpPrevSimpleFrame.SWLowerLeftLatitude != tmpSimpleFrame.SWLowerLeftLatitude ) )
               		                break;
            	            }
            	            // The strip keeps a fresh copy of the path, availability and corner
            	            // coordinates. tmpSimpleFrame can therefore be refilled by the next
            	            // callback call.
            	            tmpPrevSimpleFrame = new DRAROVEL_FileCADRG_SimpleFrame();
            	            tmpPrevSimpleFrame.Path = pathname;
            	            tmpPrevSimpleFrame.SWLowerLeftLatitude = tmpSimpleFrame.SWLowerLeftLatitude ;
            	            tmpPrevSimpleFrame.SWLowerLeftLongitude = tmpSimpleFrame.SWLowerLeftLongitude ;
            	            tmpPrevSimpleFrame.NEUpperRightLatitude = tmpSimpleFrame.NEUpperRightLatitude ;
            	            tmpPrevSimpleFrame.NEUpperRightLongitude = tmpSimpleFrame.NEUpperRightLongitude ;
            	            tmpPrevSimpleFrame.Available = isAvailable;
            	            Strip.Add( tmpPrevSimpleFrame ) ;
                            // The frame filled by a call that sets bBreak is never stored in any
                            // strip.
                            fOnReadFrame( this , ref tmpSimpleFrame , ref bBreak ) ;
                            if( bBreak )
         	                    break;
                            _seriesid_prev = _seriesid;
                            _seriesid = MapSeriesCadrg.GetSeriesCodeId( tmpSimpleFrame.SeriesCode );
                            _scale_prev = _scale;
	                        _scale = tmpSimpleFrame.Scale ;
                        }
                        // A strip with a sublayer moves its frames into BDSimpleFramesList.
                        // Otherwise its frames are freed here.
                        if( tmpLayer != null )
    	                    ProcessStrip( Strip , tmpLayer , uniqueMap );
    	                    else
    	                    {
       			                index = Strip.Count-1;
    				            for( int i=0 ; i<= index ; i++)
    					        __Global.FreeObjectNotNil( Strip[i] as DRAROVEL_FileCADRG_SimpleFrame ) ;
    			            }
                        if( bBreak )
    	                    break;
                    }
                }
            }
            finally
            {
                // Only the scratch map and the list object are freed. Frames handed to
                // ProcessStrip now belong to BDSimpleFramesList.
                object oTmpMap = tmpMap ;
                __Global.FreeObject( ref oTmpMap ) ;
                tmpMap = ( DRAROVEL_FileCADRG_Map )oTmpMap ;
                object oStrip = Strip ;
                __Global.FreeObject( ref oStrip ) ;
                Strip = ( DRAROVEL_List )oStrip ;
            }
        }

        /// <summary>
        /// Sets a sublayer's extent, frame counts, per-pixel resolution and frame index range from
        /// a strip, then appends the strip's frames to BDSimpleFramesList. The extent starts as the
        /// first frame's corners and grows north or east as later frames reach beyond it. The strip
        /// must hold at least one frame.
        /// </summary>
        private void ProcessStrip( DRAROVEL_List a , DRAROVEL_FileCADRG_Sublayer b , DRAROVEL_FileCADRG_Map c )
        {
	        double dx;
	        double dy;
	        double tmplatitude ;
	        double tmplongitude ;
	        int i ;
	        DRAROVEL_FileCADRG_SimpleFrame tmpSimpleFrame1 = a[0]  as DRAROVEL_FileCADRG_SimpleFrame ;
	        b.SWLowerLeftLatitude  = tmpSimpleFrame1.SWLowerLeftLatitude;
	        b.SWLowerLeftLongitude = tmpSimpleFrame1.SWLowerLeftLongitude ;
	        b.NEUpperRightLatitude = tmpSimpleFrame1.NEUpperRightLatitude;
	        tmplatitude = tmpSimpleFrame1.NEUpperRightLatitude ;
	        b.NEUpperRightLongitude  = tmpSimpleFrame1.NEUpperRightLongitude ;
	        tmplongitude  = tmpSimpleFrame1.NEUpperRightLongitude ;
	        b.NumberOfFramesNS =  1;
	        b.NumberOfFramesEW = 1;
	        DRAROVEL_FileCADRG_SimpleFrame tmpSimpleFrame2 ;
	        if( a.Count>1 )
	        {
                for( i=1 ; i<= a.Count-1 ; i++)
                {
					tmpSimpleFrame2 = a[i] as DRAROVEL_FileCADRG_SimpleFrame ;
        			// A frame whose north edge is above the running latitude starts a new row. It
        			// raises the north edge and the north-south count when it reaches past the
        			// current edge, and it resets the running longitude to the first frame's east
        			// edge.
        			if( tmplatitude < tmpSimpleFrame2.NEUpperRightLatitude )
                    {
						if( b.NEUpperRightLatitude < tmpSimpleFrame2.NEUpperRightLatitude )
						{
							b.NEUpperRightLatitude = tmpSimpleFrame2.NEUpperRightLatitude;
							b.NumberOfFramesNS = b.NumberOfFramesNS + 1;
						}
						tmplongitude = tmpSimpleFrame1.NEUpperRightLongitude;
						tmplatitude  = tmpSimpleFrame2.NEUpperRightLatitude;
					}
				    else
				    if( ( tmplongitude < tmpSimpleFrame2.NEUpperRightLongitude ) )
			            if( b.NEUpperRightLongitude < tmpSimpleFrame2.NEUpperRightLongitude )
			            {
							// Otherwise a frame reaching east of both the running longitude and
							// the current east edge extends the edge and adds one to the east-west
							// count.
							b.NEUpperRightLongitude = tmpSimpleFrame2.NEUpperRightLongitude;
							b.NumberOfFramesEW = b.NumberOfFramesEW + 1;
						}
                }
            }
	        // Resolution comes from the first frame alone, divided by its 1536 pixels. For
	        // example, a frame 0.5 degrees wide gives 0.5/1536, about 0.000326 degrees per pixel.
	        dx = tmpSimpleFrame1.NEUpperRightLongitude - tmpSimpleFrame1.SWLowerLeftLongitude ;
	        dy = tmpSimpleFrame1.NEUpperRightLatitude - tmpSimpleFrame1.SWLowerLeftLatitude ;
	        b.NSVerticalResolution = dy / 1536;
	        b.EWHorizontalResolution = dx / 1536;
	        b.LatitudeVerticalInterval = b.NSVerticalResolution;
	        b.LongitudeHorizontalInterval = b.EWHorizontalResolution;
            // The sublayer owns the next contiguous indexes of BDSimpleFramesList. For example,
            // with 10 frames already listed and a 3-frame strip, it gets 10 to 12. These indexes
            // are the ones ReadFrame receives.
            b.FrameStartIndex = BDSimpleFramesList.Count;
            b.FrameStopIndex = b.FrameStartIndex + ( a.Count ) - 1 ;
            b.MapCADRG = c ;
            for( i=0 ; i<= a.Count-1 ; i++)
            {
     	        BDSimpleFramesList.Add( a[i] ) ;
            }
        }
    }
}
