/*
 * Reads an elevation grid from a text file with a fixed-position header and column-by-column
 * profiles, and presents it as a single-band pixel layer. setUp opens the file and calls
 * setHdrInfo to take grid size, extent, resolutions, units and datum from the first 1024-byte
 * block. It then calls prepareImage to parse every profile into FData, maps the unit codes, and
 * builds the coordinate system with setProjection. The whole grid stays in memory as
 * FData[row][col], with row 0 at the top and empty cells set to FNoDataValue. getLine turns rows
 * into 24-bit colour through the colour ramp, while getNativeValue and getNativeLine return the
 * raw elevations.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ADODB;
using ADOX;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	/// <summary>
	///   <para>
	///     Layer to read a DEM files.
	///   </para>
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_LayerDEM : DRAROVEL_LayerPixel
	{

    #region Variables

      /// <summary>
      /// Header type read from the field at offset 144, or 0 when that field is blank.
      /// </summary>
      private  int FHdrType ;
      private  int FAccuracy ;
      /// <summary>
      /// Vertical resolution from the header; prepareImage multiplies every stored elevation by it
      /// before adding the profile's datum elevation.
      /// </summary>
      private  double FScaleZ ;
      private  int FBytesToSkip ;
      /// <summary>
      /// Whole elevation grid indexed [row][column], FBitHeight rows by FBitWidth columns, filled
      /// by prepareImage; row 0 is the northern edge because scaleY is negative.
      /// </summary>
      private  float[][] FData ;
      private  float[] FLineBuf ;
      private  int FCurrLine ;
      /// <summary>
      /// Raw unit codes from the header; setUp turns them into the matching *Epsg fields, which
      /// setProjection needs for its unit lookup.
      /// </summary>
      private  int FElevUnits ;
      private  int FElevUnitsEpsg ;
      private  int FPlanUnits ;
      private  int FPlanUnitsEpsg ;
      private  int FDatum ;
      private  int FRefSystem ;
      private  int FZone ;
      /// <summary>
      /// Decides whether FDatum is read and used in setProjection; when false the geographic system
      /// stays at its default code.
      /// </summary>
      private  bool FUseDatum ;

    #endregion //Variables



      /// <summary>
      /// Parses the first header block into layer state; it must run before prepareImage, which
      /// relies on FBitWidth, FBitHeight, scaleY and the extent set here.
      /// </summary>
      protected internal  void  setHdrInfo (       )
        {
              DRAROVEL_Extent ext = new DRAROVEL_Extent (  ) ;
              int i  ;
              int j  ;
              int idx  ;
              byte[] buf  ;
              string s = null ;
              // Holds 1025 bytes so the highest field read, 2 bytes at offset 890, always fits.
              buf = new byte[1024 + 1] ;
              double[][]  line = new double[3 + 1][] ;
              fileStream.Read (  buf, buf.Length ) ;
              readHeaderString (
                    144, 
                    6, 
                    buf, 
                    ref s 
                   );
              // A blank type field is taken as 0 instead of being passed to the integer parser.
              if ( __Global.IsStringEmpty ( LorlaRel.RTL.__Global.Trim ( s ) ) )
                FHdrType = 0  ;
              else 
                FHdrType = LorlaRel.RTL.__Global.StrToInt ( s ) ;
              // Four corner coordinate pairs follow at offset 546, each value 24 characters wide,
              // so the eight fields end at offset 738.
              idx = 546 ;
              for ( i = 0 ; i <= 3 ; i++ )
              {
                  line[i] = new double[1 + 1] ;
                  for ( j = 0 ; j <= 1 ; j++ )
                  {
                      readHeaderString (
                            idx, 
                            24, 
                            buf, 
                            ref s 
                           );
                      line[i][j]=__Global.DotStrToFloat(s);
                      idx=idx+24 ;
                  }
              }
            // The extent is the bounding box of the four corners, starting from the first corner
            // and widening with each of the other three.
            ext.XMin=line[0][0];
            ext.XMax=line[0][0];
            ext.YMax=line[0][1];
            ext.YMin=line[0][1];
            for ( i = 1 ; i <= 3 ; i++ )
            {
                if ( line[i][0] < ext.XMin )
                  ext.XMin=line[i][0] ;
                else 
                  if ( line[i][0] > ext.XMax )
                  ext.XMax=line[i][0] ;
                if ( line[i][1] < ext.YMin )
                  ext.YMin=line[i][1] ;
                else 
                  if ( line[i][1] > ext.YMax )
                  ext.YMax=line[i][1] ;
            }
              readHeaderString (
                    528, 
                    6, 
                    buf, 
                    ref s 
                   );
              FPlanUnits=LorlaRel.RTL.__Global.StrToInt(s);
              readHeaderString (
                    534, 
                    6, 
                    buf, 
                    ref s 
                   );
              FElevUnits=LorlaRel.RTL.__Global.StrToInt(s);
              readHeaderString (
                    738, 
                    24, 
                    buf, 
                    ref s 
                   );
              FMinZ=(float)(__Global.DotStrToFloat(s));
              readHeaderString (
                    762, 
                    24, 
                    buf, 
                    ref s 
                   );
              FMaxZ=(float)(__Global.DotStrToFloat(s));
              readHeaderString (
                    810, 
                    6, 
                    buf, 
                    ref s 
                   );
              FAccuracy=LorlaRel.RTL.__Global.StrToInt(s);
              readHeaderString (
                    816, 
                    12, 
                    buf, 
                    ref s 
                   );
            scaleX=__Global.DotStrToFloat(s);
              readHeaderString (
                    828, 
                    12, 
                    buf, 
                    ref s 
                   );
              // Vertical resolution is stored negated, so row indices grow southward and YMax maps
              // to row 0.
              scaleY = -__Global.DotStrToFloat(s);
              readHeaderString (
                    840, 
                    12, 
                    buf, 
                    ref s 
                   );
              FScaleZ=__Global.DotStrToFloat(s);
              readHeaderString (
                    852, 
                    6, 
                    buf, 
                    ref s 
                   );
              // This field decides, together with the column count below, whether the datum field
              // is used.
              i=LorlaRel.RTL.__Global.StrToInt(s);
              // Counts the grid lines of spacing -scaleY that fall between YMin and YMax. For
              // example, YMin 1000, YMax 1095 and spacing 30 give 1 + floor(36.5) - ceil(33.33) =
              // 1 + 36 - 34 = 3 rows, at 1020, 1050 and 1080.
              FBitHeight=1+(int)Math.Floor ((double)(ext.YMax / -scaleY))-(int)Math.Ceiling ((double)(ext.YMin / -scaleY));
              readHeaderString (
                    858, 
                    6, 
                    buf, 
                    ref s 
                   );
              j=LorlaRel.RTL.__Global.StrToInt(s);
              FBitWidth=j;
              // Average number of bytes per profile: the file length after the 894-byte header
              // area divided by the column count.
              FBytesToSkip=(int)((TStreamExtender.Size(fileStream)-894)/FBitWidth);
              setExtent(ext);
              readHeaderString (
                    156, 
                    6, 
                    buf, 
                    ref s 
                   );
              FRefSystem=LorlaRel.RTL.__Global.StrToInt(s);
              readHeaderString (
                    162, 
                    6, 
                    buf, 
                    ref s 
                   );
              FZone=LorlaRel.RTL.__Global.StrToInt(s);
              // When the field at 852 is 1, the datum is used only if the column count is not 1;
              // for any other value it is always used.
              if (i==1)
                FUseDatum = j!=1 ;
              else
                FUseDatum = true  ;
              if ( FUseDatum )
              {
              readHeaderString (
                    890, 
                    2, 
                    buf, 
                    ref s 
                   );
                // A blank datum field leaves FDatum unchanged, so the default geographic code in
                // setProjection applies.
                if ( !(__Global.IsStringEmpty ( LorlaRel.RTL.__Global.Trim ( s ) ) ) )
                  FDatum=LorlaRel.RTL.__Global.StrToInt(s);
              }
              LorlaRel.RTL.__Global.SetLength ( ref s, 0 ) ;
        }


        /// <summary>
        /// Builds CS from the header's reference system, zone and datum; FPlanUnitsEpsg must
        /// already be set, which is why setUp calls this after its unit mapping.
        /// </summary>
        protected internal  void  setProjection ()
        {
              DRAROVEL_CSGeographicCoordinateSystem gcs ;
              DRAROVEL_CSAbstract o ;
              DRAROVEL_CSProjParameters prm ;
              DRAROVEL_CSUnits u ;
              string wkt ;
              int ep  ;
              // Default geographic EPSG code, kept when the datum is not used or when FDatum is
              // outside 1 to 6.
              ep=4267 ;
          if ( FUseDatum )
            switch ( FDatum )
            {
              case 1 : ep=4267 ;break;
              case 2 : ep=4322 ;break;
              case 3 : ep=4326 ;break;
              case 4 : ep=4269 ;break;
              case 5 : ep=4135 ;break;
              case 6 : ep=4139 ;break;
            }
              gcs=__Global.CSGeographicCoordinateSystemList().ByEPSG(ep);
              // Reference system 1 builds a projected system from projection 9807 and the default
              // UTM parameters for FZone; any other value yields a geographic system.
              if ( FRefSystem==1 )
              {
                o=__Global.CSProjList().ByEPSG(9807);
                prm=__Global.CSProjectedCoordinateSystemList().DefaultParamsForUTM(FZone);
                u=__Global.CSUnitsList().ByEPSG(FPlanUnitsEpsg);
                // A negative zone picks the southern WKT template, any other the northern one;
                // both get the zone number and the unit WKT.
                if ( FZone<0 )
                  wkt=LorlaRel.RTL.__Global.Format( __Global._rsrc ( ref __Global.GIS_RS_CS_GENERIC_UTM_WKT_SOUTH ) , new object[]{ FZone, u.WKT } ) ;
                else 
                  wkt=LorlaRel.RTL.__Global.Format( __Global._rsrc ( ref __Global.GIS_RS_CS_GENERIC_UTM_WKT_NORTH ) , new object[]{ FZone, u.WKT } ) ;
                   // The -1 passed as the first argument to Prepare is the same one used for the
                   // geographic system below.
                   CS=__Global.CSProjectedCoordinateSystemList().Prepare (  -1, wkt, gcs.EPSG, FPlanUnitsEpsg, o.EPSG, prm ) ;
              }
              else 
              {
                   u =__Global.CSUnitsList().ByEPSG(FPlanUnitsEpsg);
                   wkt=LorlaRel.RTL.__Global.Format( __Global._rsrc ( ref __Global.GIS_RS_CS_GENERIC_WKT ) , new object[]{ gcs.WKT, u.WKT } ) ;
                   CS=__Global.CSGeographicCoordinateSystemList().Prepare (  -1, wkt, gcs.Datum.EPSG, gcs.PrimeMeridian.EPSG, FPlanUnitsEpsg ) ;
              }
        }

        
        //see into DRAROVEL_LayerPixel
        protected internal  override unsafe void  setUp ()
        {
            // Any exception in the steps below is replaced by a file-read EGIS_Exception naming
            // Path, so callers never see the original cause.
            DRAROVEL_Extent ext = __Global.GisExtent( 0, 0, 0, 0 ) ;
            try{
              fileStream = new DRAROVEL_FileStream ( Path ,  0 ) ;
              // Header parsing must come first: the bitmap line widths, FLineBuf size and
              // prepareImage all depend on FBitWidth and FBitHeight.
              setHdrInfo (  ) ;
              realBitCount=24;
              colorsNo=0;
              bitmapInfo.bmiHeader.biSize = (uint)sizeof(TBitmapInfoHeader);
              bitmapInfo.bmiHeader.biWidth = 0;
              bitmapInfo.bmiHeader.biHeight = 0;
              bitmapInfo.bmiHeader.biPlanes = 1;
              bitmapInfo.bmiHeader.biBitCount = 24;
              bitmapInfo.bmiHeader.biCompression = 0;
              bitmapInfo.bmiHeader.biSizeImage = 0;
              bitmapInfo.bmiHeader.biXPelsPerMeter = 0;
              bitmapInfo.bmiHeader.biYPelsPerMeter = 0;
              bitmapInfo.bmiHeader.biClrUsed = 0;
              bitmapInfo.bmiHeader.biClrImportant = 0;
              intBitCount=24;
              // Cells holding this value are treated as empty by prepareImage, getLine and
              // getNativeValue alike.
              FNoDataValue =  -32767 ;
              Params.Pixel.GridNoValue = FNoDataValue ;
              // At 24 bits per pixel this rounds to 3 bytes per column, the same as intLineWidth.
              realLineWidth = (FBitWidth*realBitCount+7)/8;
              intLineWidth = FBitWidth*3;
              LorlaRel.RTL.__Global.SetLength<float>(ref FLineBuf, FBitHeight );
              FCurrLine =  -1 ;
              // Loads the full grid from the file before the projection is set up.
              prepareImage (  ) ;
              // The extent is captured before setProjection assigns CS and set again afterwards,
              // so the layer ends with the extent taken from the header.
              ext=Extent;
              // Maps the header's unit codes 0 to 3 to EPSG unit codes; any other value falls back
              // to the same code as 2.
              switch ( FPlanUnits )
              {
                case 0:
              FPlanUnitsEpsg=9101;
              break;
                case 1:
              FPlanUnitsEpsg=9002;
              break;
                case 2:
              FPlanUnitsEpsg=9001;
              break;
                case 3:
              FPlanUnitsEpsg=9104;
              break;
                default:
              FPlanUnitsEpsg=9001;
              break;
              }
              switch ( FElevUnits )
              {
                case 0:
              FElevUnitsEpsg=9101;
              break;
                case 1:
              FElevUnitsEpsg=9002;
              break;
                case 2:
              FElevUnitsEpsg=9001;
              break;
                case 3:
              FElevUnitsEpsg=9104;
              break;
                default:
              FElevUnitsEpsg=9001;
              break;
              }
              setProjection (  ) ;
              setExtent ( ext ) ;
              // Marks colour index 0 as transparent in every channel.
              redTransp[0]=1 ;
              greenTransp[0]=1 ;
              blueTransp[0]=1 ;
              // The base setup runs only after the grid, extent and coordinate system are ready.
              base.setUp (  ) ;
              if ( __Global.SafeFileExists ( Path ) ) FAge = __Global.GisFileAge ( Path ) ;
              FFileInfo = LorlaRel.RTL.__Global.Format( __Global._rsrc ( ref __Global.GIS_RS_LAYERDEM_FILEINFO ) , 
                   new object[]{ FBitWidth, FBitHeight } ) ;
            }
            catch ( Exception )
            {
                 throw new EGIS_Exception ( __Global._rsrc ( ref __Global.GIS_RS_ERR_FILEREAD ) ,  Path , 0 );
            }
        }

        /// <summary>
        /// Parses each profile after the 894-byte header area into one column of FData, working
        /// through the file in chunks of at most 1024 bytes. filesize tracks the bytes not yet
        /// consumed and is kept in step with every seek. Parsing stops early when no further
        /// profile start is found or a profile's column number goes backwards.
        /// </summary>
        protected internal  void  prepareImage ()
        {
              int row  ;
              int col  ;
              int i  ;
              int k  ;
              float z  ;
              byte[] buffer = null ;
              string s = null ;
              int count  ;
              int nodCnt  ;
              int hdrSize = 0 ;
              bool isBlank = false ;
              bool isEndOfLine ;
              int prfRow = 0 ;
              int prfCol = 0 ;
              int prevCol  ;
              int prfRows = 0 ;
              int prfCols = 0 ;
              double x = 0 ;
              double y = 0 ;
              double datumZ = 0 ;
              double minZ = 0 ;
              double maxZ = 0 ;
              try
              {
                LorlaRel.RTL.__Global.SetLength<float>(ref FData, FBitHeight , FBitWidth ) ;
                LorlaRel.RTL.__Global.SetLength<byte>(ref buffer, 1024 ) ;
                fileStream.Seek(894, System.IO.SeekOrigin.Begin);
                prevCol=0;
                // Bytes left after the header area; the chunk size is capped by it so reads never
                // go past the end.
                long filesize = TStreamExtender. Size ( fileStream) - 894;
                int readbufsize;
                int oldreadbufsize;
                bool firstrow = true;
                for ( col = 0 ; col <= FBitWidth - 1 ; col++ )
                {
                    if ( filesize < 1024 )
                      readbufsize = (int)filesize  ;
                    else 
                      readbufsize = 1024  ;
                    oldreadbufsize = readbufsize ;
                    fileStream.Read (  buffer, readbufsize ) ;
                    // Trims readbufsize and filesize by the bytes before the next profile header;
                    // a result of 0 means no header was found and ends the loop.
                    findProfileStart (
                          ref readbufsize, 
                          buffer, 
                          ref firstrow, 
                          ref filesize 
                         );
                    if (readbufsize==0)
                      break;
                    // When bytes were skipped, the stream is moved back by the trimmed size, which
                    // lands on the header start, and a fresh chunk is read so the header sits at
                    // buffer offset 0.
                    if ( readbufsize < oldreadbufsize )
                    {
                      fileStream.Seek ( -readbufsize ,  System.IO.SeekOrigin.Current ) ;
                          if ( filesize < 1024 )
                              readbufsize = (int)filesize  ;
                            else 
                              readbufsize = 1024  ;
                          fileStream.Read (  buffer, readbufsize );
                          }
                      filesize = filesize - readbufsize ;
                    isEndOfLine =  false  ;
                    // Header fields are read at fixed offsets 0 to 143 of the buffer; a column
                    // number lower than the previous profile's stops all parsing.
                    if ( !( readProfileHeader (
                          ref s, 
                          ref prfRow, 
                          ref prfCol, 
                          prevCol, 
                          ref prfRows, 
                          ref prfCols, 
                          ref x, 
                          ref y, 
                          ref datumZ, 
                          ref minZ, 
                          ref maxZ, 
                          ref isBlank, 
                          buffer, 
                          ref hdrSize 
                         ) ) ) break ;
                    // Counts the rows between the extent's bottom edge and the profile's first
                    // point. For example, y 1090, YMin 1000 and spacing 30 give round(90/30) = 3,
                    // so the bottom three rows stay empty.
                    nodCnt = (int)LorlaRel.RTL.__Global.Round  (  Math.Abs ((double)( (y-FExtent.YMin) / -scaleY)) ) ;
                    // Clamped so a profile starting above the extent cannot index rows below 0.
                    if ( nodCnt > FBitHeight )
                      nodCnt = FBitHeight  ;
                    // Elevations start at offset 144, right after the 144-byte profile header.
                    hdrSize=144;
                    row = FBitHeight - 1 ;
                    if ( nodCnt > 0 )
                      for ( i = 0 ; i <= nodCnt - 1 ; i++ )
                      {
                          FData[row][col]=FNoDataValue;
                          row--;
                      }
                    // Elevations run upward from the row after the empty ones, one 6-character
                    // field each; a blank field ends the profile.
                    for ( i = nodCnt ; i <= FBitHeight - 1 ; i++ )
                    {
                        readProfileString (
                              hdrSize, 
                              6, 
                              ref isBlank, 
                              buffer, 
                              ref hdrSize, 
                              ref s 
                             );
                            hdrSize=hdrSize+6;
                        if (isBlank)
                          break;
                        z=(float)(__Global.DotStrToFloat(s));
                        // Only the number of values the header declared is stored, each scaled by
                        // FScaleZ and raised by the datum elevation, while empty values are kept
                        // as they are; row still moves up for every field read.
                        if ( prfRows > 0 )
                        {
                          if ( z != FNoDataValue )
                            FData[row][col]=(float)(z*FScaleZ+datumZ);
                          else 
                            FData[row][col]=z;
                          prfRows--;
                        }
                        row--;
                        // When the next 6-character field would run past the buffer and values
                        // remain, the next chunk is loaded; if no values remain the profile ends
                        // here.
                        if (hdrSize + 6 > readbufsize)
                        if ( prfRows > 0 )
                        {
                        count = 0 ;
                        // Counts the non-line-break bytes left in the buffer; seeing a line break
                        // means the chunk is re-read from those bytes so a value split across
                        // chunks is read whole.
                        for ( k = 0 ; k <= readbufsize - hdrSize - 1 ; k++ )
                        {
                            if (buffer[hdrSize+k]!=13 && buffer[hdrSize+k]!=10)
                              count++;
                          else 
                            isEndOfLine=true  ;
                        }
                          if ( isEndOfLine )
                            filesize=filesize+count ;
                          if ( filesize < 1024 )
                            readbufsize = (int)filesize  ;
                          else 
                            readbufsize = 1024  ;
                          filesize=filesize-readbufsize ;
                          if ( isEndOfLine )
                            fileStream.Seek ( -count ,  System.IO.SeekOrigin.Current ) ;
                          fileStream.Read (  buffer, readbufsize );
                          // The new chunk starts at its first byte, so the field offset is reset.
                          hdrSize=0;
                        }
                        else break;
                    }
                      // Unread bytes after the last value are handed back to the stream and to
                      // filesize, so the next profile search starts right after this profile's
                      // data.
                      if ( isEndOfLine )
                      {
                        fileStream.Seek ( hdrSize-readbufsize ,  System.IO.SeekOrigin.Current ) ;
                        filesize=filesize+readbufsize-hdrSize ;
                      }
                    // Kept for the ordering check on the next profile's column number.
                    prevCol=prfCol;
                    // Rows above the last value read are filled with the empty value, so every
                    // cell of the column is set.
                    while ( row >= 0 )
                    {
                      FData[row][col]=FNoDataValue;
                      row--;
                    }
                }
              }
              finally
              {
                LorlaRel.RTL.__Global.SetLength<byte>(ref buffer, 0 ) ;
              }
        }

        
        /// <summary>
        /// Writes one grid row as 24-bit pixels from byte offset _start for _bytes bytes, 3 bytes
        /// per column, lowest colour byte first, and returns _bytes.
        /// </summary>
        protected internal  override int  getLine (
              ref byte[] _buffer ,
              int _offset ,
              int _linenr ,
              int _start ,
              int _bytes
           )
        {
            int i=0;
            int j=0;
            int w ;
            int val  ;
            int idx ;
            int count ;
            int result ;
            try{
              // For example, _start 30 and _bytes 15 cover columns 10 to 14: the loop writes 10 to
              // 13 and the code after it writes column 14.
              i=_bytes/3;
              j=_linenr;
              result=_bytes;
              w=_start/3;
              count=0;
              for ( idx = w ; idx <= w + i - 2 ; idx++ )
              {
                  if ( FData[j][idx] == FNoDataValue )
                  {
                      // Empty cells get colorNoData and switch on transparency for the image.
                      val = colorNoData ;
                    _buffer[_offset+count]=(byte)(val);
                    _buffer[_offset+count+1]=(byte)(val>>8);
                    _buffer[_offset+count+2]=(byte)(val>>16);
                    makeTransparent=true ;
                  }
                  else 
                  {
                      // Elevation is turned into a colour through the layer's colour ramp.
                      val = (int)GetColorRamp( FData [j][idx]);
                    _buffer[_offset+count]=(byte)(val);
                    _buffer[_offset+count+1]=(byte)(val>>8);
                    _buffer[_offset+count+2]=(byte)(val>>16);
                  }
                  count=count+3;
              }
              if ( FData[j][w+i-1] == FNoDataValue )
              {
                makeTransparent=true ;
                  val = colorNoData ;
              }
              else 
                  val = (int)GetColorRamp(FData[j][w+i-1]);
              _buffer[_offset+count]= (byte)(val & 0xff);
              val = val >>8;
              _buffer[_offset+count+1]= (byte)(val & 0xff );
              val = val >> 8;
              _buffer[_offset+count+2]= (byte)(val & 0xff );
            }
            catch ( Exception )
            {
                 throw new EGIS_Exception ( __Global._rsrc ( ref __Global.GIS_RS_ERR_FILEREAD ) ,  Path , 0 );
            }
            return result ;
        }

        //see into DRAROVEL_LayerPixel
        protected internal  override bool  getNativeValue (
              Point _pt ,
              double[] _ar
           )
        {
            // Y is the grid row and X the column; the value is written even for an empty cell, but
            // the result is then false.
            bool result;
            try{
              result=true;
              _ar[0]=FData[_pt.Y][_pt.X];
              if (_ar[0]==FNoDataValue)
                result=false;
            }
            catch ( Exception )
            {
                 throw new EGIS_Exception ( __Global._rsrc ( ref __Global.GIS_RS_ERR_FILEREAD ) ,  Path , 0 );
            }
            return result ;
        }

        //see into DRAROVEL_LayerPixel
        protected internal  override int  getNativeLine (
              ref float[] _buffer ,
              int _linenr ,
              int _startIdx ,
              int _count
           )
        {
            int i ;
            int result;
            try{
              result=0;
              // Row numbers out of range return at once without touching the buffer.
              if ( _linenr < 0 || _linenr > FBitHeight )
                return result ;
              for ( i = 0 ; i <= _count - 1 ; i++ )
              {
                  // Copies _count raw elevations of the row starting at column _startIdx into the
                  // buffer from its index 0.
                  _buffer[i]=FData[_linenr][i+_startIdx];
              }
            }
            catch ( Exception )
            {
            throw new EGIS_Exception ( __Global._rsrc ( ref __Global.GIS_RS_ERR_FILEREAD ) ,  Path , 0 );
            }
            return result ;
        }

        /// <inheritdoc /> 
        protected override void doDestroy() 
        {
              // Dormant runs first; the grid is released before the base class finishes teardown.
              Dormant (  ) ;
              FData=null ;
              base.doDestroy (  ) ;
        }

        /// <summary>
        ///   Create a DEM layer instance.
        /// </summary>
        public DRAROVEL_LayerDEM (
           ) : base () 
        {
          // Adds the Importable subtype to those the base constructor set.
          FSubType = __Global.ConvertSubTypeSet(
                     __Global.ConvertSubTypeSet( FSubType ) 
                     + new Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.Importable ) 
                     ) ;
          // Marks the layer as a grid with native values and one band, which is what
          // getNativeValue and getNativeLine serve.
          FIsGridImage = true ;
          FIsNativeGridImage = true ;
          FBandsCount = 1 ;
        }

        /// <inheritdoc /> 
        /// <param name="_newPath">new path</param> 
        public override bool PreRecognize(
               string _path ,
              ref string _newPath
           )
        {
            bool result;
            result = base.PreRecognize(_path, ref _newPath);
            // A file with the same name but the extension from GIS_RS_LAYERDEM_XML_EXTENSION_WMM
            // makes this layer decline the path, whatever the base class decided.
            if ( __Global.SafeFileExists ( __Global.GetPathNoExt ( _path ) + 
            __Global._rsrc ( ref __Global.GIS_RS_LAYERDEM_XML_EXTENSION_WMM )  ) )
              result = false;
            return result;
        }

      #region MetaClass
      
      /// <inheritdoc />
      public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
           )
      {
        // Returns the shared MetaClass singleton, created once in its static constructor.
        return MetaClass.Instance;
      }

      /// <summary>
      ///   MetaClass for all functions/properties which should be accessed as Class instance.
      /// </summary>
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      public class MetaClass : DRAROVEL_LayerPixel.MetaClass
      {
        #region MetaClass
         /// <summary>
         /// MetaClass instance accessor.
         /// </summary>
         internal static readonly DRAROVEL_LayerDEM.MetaClass fInstance ;
        static MetaClass(
           )
        {
              fInstance = new DRAROVEL_LayerDEM.MetaClass(
                );
        }
        /// <summary>
        /// Create a MetaClass instance.
        /// </summary>
        public MetaClass(
           ) : base (  )
        {
        }

        /// <summary>
        /// MetaClass instance accessor.
        /// </summary>
        public static DRAROVEL_LayerDEM.MetaClass Instance 
        {
            get{
                return fInstance ;
            }
        }

        /// <inheritdoc />
        public override Type ActualType
        {
            get
            {
                return typeof(DRAROVEL_LayerDEM);
            }
        }

        /// <inheritdoc />
        public override object @new(
             )
        {
            // Creates a new, unopened layer; setUp runs later when the layer is opened.
            return new DRAROVEL_LayerDEM();
        }
        #endregion // MetaClass
      }

      #endregion // MetaClass
      /// <summary>
      /// Copies _len bytes from _pos into a string, one byte per character, turning each D into E
      /// so that a value such as 0.5D+02 reads as 0.5E+02.
      /// </summary>
      private void readHeaderString (
                int _pos ,
                int _len ,
                byte[] _buf ,
                ref string _res 
       )
    {
          int i ;
          StringBuilder sb = new  StringBuilder (
       );
          try{
            sb.Length = _len ;
            for ( i = 0 ; i <= _len - 1 ; i++ )
            {
                if ( _buf[_pos] == (byte )'D' )
                  sb [i ] = 'E' ;
                else 
                  sb [i ] = (char )_buf[_pos] ;
                _pos=_pos+1;
            }
          }
          finally
          {
        // The result is assigned in finally, so _res is set even if copying throws partway.
        _res=sb.ToString(
         );
        object obj;
        obj=sb;
        __Global.FreeObject(ref obj);
        sb=(StringBuilder)obj;
          }
    }


    
      /// <summary>
      /// Reads a fixed-width field like readHeaderString, but also reports in _blank whether every
      /// character was a space and strips trailing non-digit characters. A minus sign just before
      /// the field is pulled in, and _newPos is moved back to match.
      /// </summary>
      private void readProfileString (
                int _pos ,
                int _len ,
                ref bool _blank ,
                byte[] _buf ,
                ref int _newPos ,
                ref string _res 
       )
    {
          _blank = true  ;
          int i ;
          StringBuilder sb = new  StringBuilder (
       );
          try{
            // When the field starts with a digit preceded by '-', the read begins one byte
            // earlier. For example, "...-123" with _pos on '1' reads from the '-', and the
            // caller's position drops by 1.
            if ( _pos > 0 )
            {
              if ( _buf[_pos] >= '0'  && _buf[_pos] <= '9'   && _buf[_pos-1] == '-' )
              {
                _pos -= 1  ;
                _newPos-=1;
              }
            }
            sb.Length = _len ;
            for ( i = 0 ; i <= _len - 1 ; i++ )
            {
                if ( _buf[_pos] == (byte )'D' )
                  sb [i ] = 'E' ;
                else 
                {
                  sb [i ] = (char )_buf[_pos] ;
                  // A field counts as non-blank as soon as any byte other than a space is seen; a
                  // D byte also leaves _blank unchanged.
                  if ( _buf[_pos] != 32 )
                  _blank = false  ;
                }
                _pos=_pos+1;
            }
            // Working back from the end, each non-digit character becomes character 0 until the
            // first digit, so trailing spaces or other characters never reach the number parser.
            for ( i = _len - 1 ; i >= 0 ; i-- )
            {
                if ( sb [i ] != 0 )
                {
                  if ( (byte )sb [i ] < '0'  || (byte )sb [i ] > '9'  )
                    sb [i ] = (char )0 ;
                  else 
                    break;
                }
            }
          }
          finally
          {
        _res = LorlaRel.RTL.__Global.Trim ( sb.ToString (  ) ) ;
        object obj;
        obj=sb;
        __Global.FreeObject(ref obj);
        sb=(StringBuilder)obj;
          }
    }


    
      /// <summary>
      /// Scans the buffer from index 1 for the start of the next profile header and reduces _size
      /// and _filesize by the bytes that come before it. _size becomes 0 when no start is found.
      /// </summary>
      private void findProfileStart (
                ref int _size ,
                byte[] _buf ,
                ref bool _first ,
                ref long _filesize 
       )
    {
          int buflen ;
          int k ;
          int m;
          k=0;
          while ( true )
          {
            k=k+1;
            if ( k >= _size )
            {
              _size = 0 ;
              return ;
            }
            // After the first profile, the first digit 1 to 9 marks the header. The first profile
            // also needs a digit 6 bytes further on with spaces in between, matching two
            // right-aligned 6-character number fields.
            if ( (byte )'1' <= _buf[k] && (byte )'9' >= _buf[k] )
            {
              if ( !_first )
                break;
              if ( (byte )'1' <= _buf[k+6] && (byte )'9' >= _buf[k+6] )
              {
                for ( m = 1 ; m <= 6 ; m++ )
                {
                    if ( _buf[k+m] != 32 )
                    break;
                }
                // m reaches 6 only when bytes k+1 to k+5 are all spaces.
                if ( m >= 6 )
                {
                    _first = false  ;
                  break;
                }
              }
            }
          }
          // Moves k to the first space after the digit; the digit ends a 6-character field, so the
          // header starts at k-6 unless a line break was seen, in which case it starts just after
          // that break.
          buflen=0;
          while ( _buf[k] != 32 )
          {
            k=k+1;
            if ( _buf[k] == 13  || _buf[k] == 10  )
              buflen=k;
          }
          if ( buflen == 0 )
          buflen=k-6;
          else 
          buflen=buflen+1;
          // For example, a header starting at buffer offset 10 gives buflen 10, so a 1024-byte
          // chunk becomes 1014 and the caller seeks back 1014 bytes to the header.
          if ( buflen > 0 )
          {
            _size=_size-buflen;
            _filesize=_filesize-buflen;
          }
    }


    
      /// <summary>
      /// Reads a profile header from fixed offsets in the buffer: 6-character row, column, row
      /// count and column count, then five 24-character numbers for x, y, datum elevation and
      /// minimum and maximum elevation. It returns false only when the column number goes
      /// backwards.
      /// </summary>
      private bool readProfileHeader (
                ref string _s ,
                ref int _row ,
                ref int _col ,
                int _prevCol ,
                ref int _rows ,
                ref int _cols ,
                ref double _x ,
                ref double _y ,
                ref double _datumZ ,
                ref double _minZ ,
                ref double _maxZ ,
                ref bool _blank ,
                byte[] _buf ,
                ref int _pos 
       )
    {
        bool result;
          result = true ;
          readProfileString (
                0, 
                6, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
            // Row and column numbers are stored 1-based in the file and converted to 0-based here.
            _row=LorlaRel.RTL.__Global.StrToInt(_s)-1;
          readProfileString (
                6, 
                6, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
            _col=LorlaRel.RTL.__Global.StrToInt(_s)-1;
            // Stops the header read right away so prepareImage can end parsing; later fields keep
            // their previous values.
            if ( _col < _prevCol )
            {
              result = false ;
              return result  ;
            }
          readProfileString (
                12, 
                6, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
            _rows=LorlaRel.RTL.__Global.StrToInt(_s);
          readProfileString (
                18, 
                6, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
            _cols=LorlaRel.RTL.__Global.StrToInt(_s);
          readProfileString (
                24, 
                24, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
          _x=__Global.DotStrToFloat(_s);
          readProfileString (
                48, 
                24, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
          _y=__Global.DotStrToFloat(_s);
          readProfileString (
                72, 
                24, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
          _datumZ=__Global.DotStrToFloat(_s);
          readProfileString (
                96, 
                24, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
          _minZ=__Global.DotStrToFloat(_s);
          readProfileString (
                120, 
                24, 
                ref _blank, 
                _buf, 
                ref _pos, 
                ref _s 
               );
          _maxZ=__Global.DotStrToFloat(_s);
      return result ;
    }
	}
}
