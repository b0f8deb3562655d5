/*
 * Opens ECW and other wavelet-compressed rasters through a native decoding library, whose entry
 * points are loaded at runtime into shared __Global fields, and serves the image to the
 * pixel-layer base as 24-bit scanlines plus an optional alpha line. setUp calls loadFile, which
 * calls initLibs and opens the file view, then reads the header into extent, scale, band layout,
 * coordinate system and bitmap fields. When drawing, setFileScale fixes actualZoom. setFileView,
 * or setFileViewBIL for multi-byte samples, then asks the library for a strip of rows into
 * stripBuffer, and getLine and getAlphaLine copy rows out of that strip. viewState, stripStart,
 * xLeft and actualWidth carry the strip geometry between these calls. Dormant closes the view and
 * drops the buffers, and the next loadFile reopens it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Runtime = LorlaRel.RTL;
using System.IO;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Layer responsible for ECW file format (Enhanced Compression Wavelet).
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public partial class DRAROVEL_LayerECW : DRAROVEL_LayerPixel
	{

		#region private

		/// <summary>
		/// Progress and geometry of the current read, shared by setFileView, setFileViewBIL,
		/// getAsyncState, the plot helpers and Dormant.
		/// </summary>
		internal DRAROVEL_LayerECW.T_viewState viewState;
		/// <summary>
		/// Copied into useCallBack each time loadFile opens the file; setUp sets it to false for
		/// every extension.
		/// </summary>
		internal bool defaultCallBackMode;
		/// <summary>
		/// Set for any extension other than .ECW; only getAlphaLine reads it, to binarise alpha.
		/// </summary>
		internal bool isJP2000;
		internal int totalBitWidth;
		internal int totalLineWidth;
		internal int stripHeight;
		/// <summary>
		/// First destination row held in stripBuffer; getLine subtracts it to find the row inside
		/// the strip.
		/// </summary>
		internal int stripStart;
		internal int stripLinesNo;
		/// <summary>
		/// Current strip, pixelBytes per pixel with rows padded to a multiple of 4 bytes; it only
		/// grows, and Dormant releases it.
		/// </summary>
		internal byte[] stripBuffer;
		/// <summary>
		/// One band line of samples for the BIL path, allocated on first use as (FBitWidth + 2) *
		/// bandBytesDepth bytes.
		/// </summary>
		internal byte[] bilBuffer;
		internal int stripBufferSize;
		internal int line4BytesWidth;
		internal double lastZoom;
		/// <summary>
		/// Current zoom, at most 1 as set by setFileScale; lastZoom is the zoom at which the strip
		/// was last read.
		/// </summary>
		internal double actualZoom;
		/// <summary>
		/// First destination column held in the strip; actualWidth is the strip width in pixels.
		/// </summary>
		internal int xLeft;
		internal int actualWidth;
		/// <summary>
		/// Native file view handle; IntPtr.Zero means no file is open.
		/// </summary>
		internal IntPtr pFileView;
		internal DRAROVEL_LayerECW_NCSViewFileInfoEx pFileViewInfo;
		internal DRAROVEL_LayerECW_CellSizeUnits eCellSizeUnits;
		internal int nBands;
		/// <summary>
		/// Bytes per strip pixel: 3 for BGR, 4 when the file has exactly four bands.
		/// </summary>
		internal int pixelBytes;
		internal int bandBytesDepth;
		/// <summary>
		/// Band indexes passed to the library; slots 0 to 2 are refilled by setupParams before
		/// plotting.
		/// </summary>
		internal uint[] bandList;

		/// <summary>
		///   Loading external libraries.
		/// </summary>
		private void initLibs()
		{
			// The library and its entry points are process-wide in __Global, so only the first
			// call loads them; the constructor clears the handle when the first instance is
			// created.
			if( __Global.libHandle != IntPtr.Zero )
				return; // already done

			// Any exception raised in this block is replaced by a file-read EGIS_Exception naming
			// the library, with code 0.
			try
			{
                __Global.libHandle = __Global.LoadLibraryWithinHinstance("NCSEcw.dll");
                if (__Global.libHandle == IntPtr.Zero)
                    Runtime.__Global.Abort();

                // Every entry point is resolved first and checked afterwards; a missing export
                // leads to Abort.
                __Global.ncsOpenFileViewProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwOpenFileView");
                __Global.ncsCloseFileViewProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwCloseFileView");
                __Global.ncsGetViewFileInfoProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwGetViewFileInfo");
                __Global.ncsGetViewInfoProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwGetViewInfo");
                __Global.ncsSetFileViewProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwSetViewEx");
                __Global.ncsReadViewLineBGRProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwReadViewLineBGR");
                __Global.ncsReadViewLineBGRAProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwReadViewLineBGRA");
                __Global.ncsReadViewLineBILProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwReadViewLineBIL");
                __Global.ncsReadViewLineBILExProc = Runtime.__Global.GetProcAddress(
                    __Global.libHandle, "NCSecwReadViewLineBILEx");
                __Global.ncsSetConfigProc = Runtime.__Global.GetProcAddress(__Global.libHandle, "NCSecwSetConfig");

				if( __Global.ncsOpenFileViewProc == IntPtr.Zero )
					Runtime.__Global.Abort();

				if( __Global.ncsCloseFileViewProc == IntPtr.Zero )
					Runtime.__Global.Abort();

				if( __Global.ncsGetViewFileInfoProc == IntPtr.Zero )
					Runtime.__Global.Abort();

				if( __Global.ncsGetViewInfoProc == IntPtr.Zero )
					Runtime.__Global.Abort();

				if( __Global.ncsSetFileViewProc == IntPtr.Zero )
					Runtime.__Global.Abort();

				if( __Global.ncsReadViewLineBGRProc == IntPtr.Zero )
					Runtime.__Global.Abort();

				if( __Global.ncsReadViewLineBGRAProc == IntPtr.Zero )
					Runtime.__Global.Abort();

                if (__Global.ncsReadViewLineBILProc == IntPtr.Zero)
                    Runtime.__Global.Abort();

                if (__Global.ncsReadViewLineBILExProc == IntPtr.Zero)
                    Runtime.__Global.Abort();

                if (__Global.ncsSetConfigProc == IntPtr.Zero)
                    Runtime.__Global.Abort();
			}
			catch
			{
				throw new EGIS_Exception(
							__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD),
							"NCSEcw.dll",
							0);
			}
		}

		/// <summary>
		///   Load file and initiate parameters.
		/// </summary>
		private void loadFile()
		{
			DRAROVEL_LayerECW layer = this;

			// The library must be loaded before ncsOpenFileView can be called.
			initLibs();

			try
			{
				// Opens only when no view is held, so repeated calls from setUp and Alive reuse
				// the open view.
				if (!__Global.AssignedPtr(pFileView))
				{
					string fname = __Global.GetShortPath(layer.Path);
					// Callback mode is reset on each open; for a network source it is then turned
					// off unless the viewer draws to a window or bitmap device.
					useCallBack = defaultCallBackMode;
					if (isFromNet)
					{
						if (layer.Viewer == null)
							useCallBack = false;
						else
							if ((layer.Viewer.Device != DRAROVEL_Device.gisDeviceWindow) &&
								(layer.Viewer.Device != DRAROVEL_Device.gisDeviceBitmap))
							useCallBack = false;
					}

					// Any non-success result ends in a file-read exception with code 1.
					int result = __Global.ncsOpenFileView(fname, out pFileView, null);
					if (result != __Global.NCS_SUCCESS)
						Runtime.__Global.Abort();
				}
			}
			catch
			{
				throw new EGIS_Exception(
							__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD),
							layer.Path,
							1);
			}

			try
			{
                // Optional remote buffer size from global metadata; text that StrToInt rejects
                // leaves 0, so no configuration call is made.
                string tmp = __Global.GisMetadata().get_Values(LorlaRel.NDK.DRAROVEL_GlobalMetadata.ECW_BUFFER_SIZE_DEFAULT);
                uint bufSize = 0;
                if (!__Global.IsStringEmpty(tmp))
                {
                    try
                    {
                        bufSize = (uint)Runtime.__Global.StrToInt(tmp);
                    }
                    catch (Exception )
                    {
                    }
                }

				if (bufSize > 0)
				{
					// Applied only for a positive size; a failure is reported with code 10.
					int result = __Global.ncsSetConfig(__Global.NCS_CFG_BUFSIZE_REMOTE, bufSize);
					if (result != __Global.NCS_SUCCESS)
						Runtime.__Global.Abort();
				}
			}
			catch
			{
				throw new EGIS_Exception(
							__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD),
							layer.Path,
							10);
			}
		}

		/// <summary>
		///   Load file body (metadata and additional data structures).
		/// </summary>
		protected internal override void setUp()
		{
			// must be first line in all SetUps!
			if (IsProtected())
				return;

			DRAROVEL_LayerECW layer = this;
			int sizeX, sizeY, bitWidth;
			double oX, oY, cX, cY;
			DRAROVEL_Extent tmpExtent = new DRAROVEL_Extent();
			T_gcsMapItem gcsMap;
			T_pcsMapItem pcsMap;
			DRAROVEL_CSGeographicCoordinateSystem gcs;
			int cellSizeUnits;
			string tmpDatum;
			string tmpProj;
			string fileExt;
			string mainRsrc;
			string jp2Rsrc;
	
			// When this flag bit is set in the kernel type, the layer refuses to open the file,
			// with code 2.
			if ((__Global.GisDeveloperKernelType & 0x10u) == 0x10u)
				throw new EGIS_Exception(
							__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD),
							layer.Path,
							2);

			// The path is uppercased, so the extension tests below ignore case.
			fileExt = __Global.GetFileExt( Runtime.__Global.UpperCase(layer.Path));

			// Without a viewer, the band map starts as 0, 1, 2.
			if (layer.Viewer == null)
			{
				bandsMap[0] = 0;
				bandsMap[1] = 1;
				bandsMap[2] = 2;
			}
			
			// Both branches differ only in isJP2000, so every extension other than .ECW takes the
			// JPEG 2000 alpha handling.
			if (fileExt == ".ECW")
			{
				defaultCallBackMode = false; 
				mainRsrc = "DRAROVEL_LayerECW";
				jp2Rsrc = "";
				isJP2000 = false;
			}
			else
			{
				defaultCallBackMode = false; 
				mainRsrc = "DRAROVEL_LayerECW";
				jp2Rsrc = "";
				isJP2000 = true;
			}

			// A path containing "://" marks a network source; callback mode is kept only for such
			// sources.
			isFromNet = Runtime.__Global.Pos("://",layer.Path) > 0;
			if (useCallBack && !isFromNet) useCallBack = false;
			
			layer.loadFile();

			try
			{
				// Four slots, so the fourth band can be requested when the file is RGBA.
				Runtime.__Global.SetLength (ref bandList, 4);
				bandList[0]=0;
				bandList[1]=1;
				bandList[2]=2;
				bandList[3]=3;
				// When the layer is not configured, the band map is reset to match the identity
				// band list.
				if (!layer.UseConfig)
				{
					bandsMap[0] = (int) bandList[0];
					bandsMap[1] = (int) bandList[1];
					bandsMap[2] = (int) bandList[2];
				}

				if (pFileView == IntPtr.Zero)
					Runtime.__Global.Abort();

				IntPtr pFileViewInfoPtr;
				// The header is copied into a managed structure; later changes to pFileViewInfo do
				// not reach the library.
				__Global.ncsGetViewFileInfo(pFileView, out pFileViewInfoPtr) ;
				if (pFileViewInfoPtr == IntPtr.Zero)
					Runtime.__Global.Abort();

				pFileViewInfo = (DRAROVEL_LayerECW_NCSViewFileInfoEx)Marshal.PtrToStructure(pFileViewInfoPtr,
								   typeof(DRAROVEL_LayerECW_NCSViewFileInfoEx));

				FBandsCount = pFileViewInfo.nBands;

				// Two-byte samples send setFileView to the BIL path; every other cell type is
				// treated as one byte.
				switch (pFileViewInfo.eCellType)
				{
					case DRAROVEL_LayerECW_NCSCellType.NCSCT_UINT8:
						bandBytesDepth = 1;
						break;
					case DRAROVEL_LayerECW_NCSCellType.NCSCT_UINT16:
						bandBytesDepth = 2;
						break;
					default:
						bandBytesDepth = 1;
						break;
				}

				sizeX = pFileViewInfo.nSizeX;
				sizeY = pFileViewInfo.nSizeY;
				eCellSizeUnits = (DRAROVEL_LayerECW_CellSizeUnits)pFileViewInfo.eCellSizeUnits;
				// Maps the file's cell units to a unit code for the projected system; 0 skips
				// coordinate-system detection entirely.
				switch (eCellSizeUnits)
				{
					case DRAROVEL_LayerECW_CellSizeUnits.ECW_CELL_UNITS_METERS:
						cellSizeUnits = 9001;
						break;
					case DRAROVEL_LayerECW_CellSizeUnits.ECW_CELL_UNITS_DEGREES:
						cellSizeUnits = 9122;
						break;
					case DRAROVEL_LayerECW_CellSizeUnits.ECW_CELL_UNITS_FEET:
						cellSizeUnits = 9002;
						break;
					default:
						cellSizeUnits = 0;
						break;
				}
	
				tmpDatum = pFileViewInfo.szDatum;
				tmpProj = pFileViewInfo.szProjection;
				pFileViewInfo.szProjection = null;
				if (cellSizeUnits != 0)
				{
					// Projected case: the datum text is resolved through the map list or the WKT
					// list, the projection is prepared with the projection and datum text joined
					// by a carriage return, and an unknown result falls back to parsing the
					// projection WKT.
					if (!__Global.IsStringEmpty(tmpProj) && 
						Runtime.__Global.UpperCase(tmpProj) != "GEODETIC")
					{
						gcsMap = __Global.gcsMapList().ByWKT(tmpDatum);
						pcsMap = __Global.pcsMapList().ByWKT(tmpProj);
						if (gcsMap != null)
							gcs = buildGeoSystem(gcsMap, gcsMap);
						else
							gcs =
							__Global.CSGeographicCoordinateSystemList().ByWKT(tmpDatum);
						if ((pcsMap != null) && (gcs != null))
							layer.CS = __Global.CSProjectedCoordinateSystemList().Prepare(
								0,
								tmpProj + ((char) 13 ) + tmpDatum,
								gcs.EPSG,
								cellSizeUnits,
								pcsMap.FProjEPSG,
								pcsMap.FParams.All);

						if (layer.CS is DRAROVEL_CSUnknownCoordinateSystem)
							layer.CS = DRAROVEL_CSFactory.ByWKT(tmpProj);
					}
					else if (!__Global.IsStringEmpty(tmpDatum))
					{
						DRAROVEL_CSCoordinateSystem csTmp = DRAROVEL_CSFactory.ByWKT(tmpDatum);
						if (csTmp != null && !(csTmp is DRAROVEL_CSUnknownCoordinateSystem))
							layer.CS = csTmp;
						else
						{
							gcsMap = __Global.gcsMapList().ByWKT(tmpDatum);
							if (gcsMap != null)
								layer.CS = buildGeoSystem(gcsMap, gcsMap);
						}

						if (layer.CS is DRAROVEL_CSUnknownCoordinateSystem)
							layer.CS = DRAROVEL_CSFactory.ByWKT(tmpDatum);
					}
				}

				cX = pFileViewInfo.fCellIncrementX;
				cY = pFileViewInfo.fCellIncrementY;
				// scaleX is forced positive and scaleY negative, so the extent grows right and
				// down from the origin.
				scaleX = cX;
				scaleY = cY;
				if (scaleX < 0)
					scaleX = -scaleX;
				if (scaleY > 0)
					scaleY = -scaleY;
				oX = pFileViewInfo.fOriginX;
				oY = pFileViewInfo.fOriginY;
				pixelBytes = 3; // for now RGB
				// Up to 3 bands: nBands keeps the real count and the layer reports 3. Exactly 4:
				// RGBA with partial transparency and 4-byte pixels. More than 4: only 3 bands are
				// read and FBandsCount keeps the file's count.
				if (FBandsCount <= 3)
				{
					nBands = FBandsCount;
					FBandsCount = 3;
				}
				else
				{
					nBands = 3;
					if (FBandsCount == 4)
					{
						// RGBA - serve as partial transparent
						isPartialTransparent = true;
						defaultPartialTransparent = true;
						forceCachedMode = true;
						pixelBytes++;
						nBands++;
					}
				}

				
				// Example: origin (1000, 5000), 200 x 100 cells of 2 units gives X 1000..1400 and
				// Y 4800..5000.
				tmpExtent.XMin = oX;
				tmpExtent.YMax = oY;
				tmpExtent.XMax = tmpExtent.XMin + sizeX * scaleX;
				tmpExtent.YMin = tmpExtent.YMax + sizeY * scaleY;
				layer.Extent = tmpExtent;
				// Row bytes rounded up to a multiple of 4, e.g. sizeX 101 with 3 bytes gives (303
				// + 3) / 4 * 4 = 304.
				bitWidth = (pixelBytes * sizeX + 3) / 4 * 4;
				line4BytesWidth = bitWidth;

				stripHeight = 0;
				stripBufferSize = 0;
				bitsOffset = 0;
				lastZoom = 1;
				actualZoom = 1;
				FBitWidth = sizeX;
				totalBitWidth = bitWidth;
				FBitHeight = sizeY;
				realLineWidth = sizeX;
				totalLineWidth = bitWidth;
				bilBuffer = null;
				// The base bitmap is always described as 24-bit, even for RGBA files; alpha is
				// served separately by getAlphaLine.
				bitmapInfo.bmiHeader.biSize = (uint)Marshal.SizeOf(typeof(Runtime.TBitmapInfoHeader));
				bitmapInfo.bmiHeader.biWidth = sizeX;
				bitmapInfo.bmiHeader.biHeight = sizeY;
				bitmapInfo.bmiHeader.biPlanes = 1;
				bitmapInfo.bmiHeader.biBitCount = 24;
				bitmapInfo.bmiHeader.biCompression = 0;
				bitmapInfo.bmiHeader.biSizeImage = 0;
				bitmapInfo.bmiHeader.biXPelsPerMeter = 0;
				bitmapInfo.bmiHeader.biYPelsPerMeter = 0;
				bitmapInfo.bmiHeader.biClrUsed = 0;
				bitmapInfo.bmiHeader.biClrImportant = 0;
				realBitCount = 24;
				intBitCount = 24;
				intLineWidth = FBitWidth * 3;
				colorsNo = 0; // only for 256 or less lut color happens
				// A fresh state lets the first setFileView skip the network wait and keeps its
				// cached-rectangle test from reusing old data.
				viewState.firstCall = true;
				viewState.empty = true;
				viewState.inReadProcess = false;
				stripLinesNo = 0;
				specialImport = true; // let runtime know we have our own routines that must be used instead of buildin

				if (useCallBack)
					isProgressiveView = true;

				// extract uses/does not use world file
				if (fileExt == ".ECW")
					layer.checkWorldFile("ECWW;EWW;WLD", "ECWW;EWW;WLD");
				else if (fileExt == ".ERS")
					layer.checkWorldFile("ERSW;ERW;EGSW;EGW;WLD", "ERSW;ERW;EGSW;EGW;WLD");
				else if (fileExt == ".TIF")
					layer.checkWorldFile("TFW;TIFW;TIFFW;WLD", "TFW;TIFW;TIFFW;WLD");
				else if (fileExt == ".PNG")
					layer.checkWorldFile("PNGW;PGW;PNW;WLD", "PNGW;PGW;PNW;WLD");
				else if (fileExt == ".BMP")
					layer.checkWorldFile("BMPW;BPW;BMW;WLD", "BMPW;BPW;BMW;WLD");
				else if (fileExt == ".GIF")
					layer.checkWorldFile("GIFW;GFW;GIW;WLD", "GIFW;GFW;GIW;WLD");
				else if (fileExt == ".JPG")
					layer.checkWorldFile("JPGW;JGW;JPW;WLD", "JPGW;JGW;JPW;WLD");
				else if (fileExt == ".JP2")
					layer.checkWorldFile("JPGW;JGW;JPW;WLD", "JPGW;JGW;JPW;WLD");

				base.setUp();

				// The file age is read only for a path that exists as a file, so network sources
				// skip it.
				if (__Global.SafeFileExists(layer.Path))
					FAge = __Global.GisFileAge(layer.Path);

				// Builds text such as "DRAROVEL_LayerECW / : 1000x800x24; 3Bands".
				FFileInfo = Runtime.__Global.Format(
									mainRsrc + " / " +
										": %dx%dx%d"+
										"; %dBands" +
										jp2Rsrc,
									FBitWidth, FBitHeight, realBitCount, nBands);
			}
			catch (Exception )
			{
				// Any failure after the view was opened is reported with code 3.
				throw new EGIS_Exception(   __Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD),
											layer.Path,
											3);
			}
		}

        /// <summary>
        ///   Retrieve asynchronous state. If return is <b>true</b>
		///   _abort, _ready and _nodata works as follow:<br />
		///   _ready = true ; _nodata = exception <br />
		///   _ready = true ; _nodata = false     <br />
		///   _ready = false; _nodata = true      <br />
		///   _ready = false; _nodata = false     <br />
        /// </summary>
        /// <param name="_abort">
        ///   true if last asynchronous operation was successfully aborted;
		///   false otherwise (if indeed aborted then should be treated as ended)
        /// </param>
        /// <param name="_ready">
        ///   true if current result view is ready
        /// </param>
        /// <param name="_nodata">
        ///   true if operation has no data; false otherwise (lack of errors
		///   does not mean that there is a data to map)
        /// </param>
		protected internal override void getAsyncState(
										ref bool _abort,
										ref bool _ready,
										ref bool _nodata )
		{
			// must be first line in all GetAsyncSetes!
			if (IsProtected())
				return;

	
			// The view counts as ready once the read is no longer flagged incomplete.
			_ready = !viewState.notComplette;

			_nodata = viewState.empty;
			// In callback mode, after more than 20000 ticks without a read, the last view is
			// re-issued up to 5 times; after that the call reports ready and aborted, with data.
			if (useCallBack)
			{
				// The uint subtraction wraps, so the elapsed time stays correct when the tick
				// counter rolls over.
				uint tcount = Runtime.__Global.GetTickCount() - viewState.lastreadtime;
				if (tcount > 20000) // maksymalnie 20 sekund
				{
					if (viewState.viewsets < 5)
					{
						setFileView(viewState.lastviewrect);
						viewState.lastreadtime = Runtime.__Global.GetTickCount();
						viewState.viewsets = viewState.viewsets + 1;
					}
					else
					{
						_ready = true;
						_abort = true;
						_nodata = false;
					}
				}
			}
			// Remembers whether this poll ended in an abort.
			viewState.cancelled = _abort;
		}

		/// <summary>
		///   Retrieves scanline from opened ERS/ECW layer and store it in 
		///   the graphics buffer
		/// </summary>
		/// <param name="_buffer">
		///   target graphics data buffer
		/// </param>
		/// <param name="_offset">
		///   target position offset in bytes
		/// </param>
		/// <param name="_linenr">
		///   line number to be returned
		/// </param>
		/// <param name="_start">
		///   scan start point relative to the left
		/// </param>
		/// <param name="_bytes">
		///   the number of bytes to be scanned in total
		/// </param>
		/// <returns>
		///   number of bytes scanned
		/// </returns>

		protected internal override int getLine( ref byte[] _buffer,
														  int _offset,
														  int _linenr,
														  int _start,
														  int _bytes)
		{
			DRAROVEL_LayerECW layer = this;
			int tmpLine,
				start,
				len,
				backNo;
			byte [] buffer;
			int offset,
				nLine,
				aExt;
	
			// _start and _bytes count 3-byte destination pixels, so dividing by 3 gives pixels;
			// backNo is the column inside the strip, never negative.
			start = _start / 3;
			backNo = start - xLeft;
			if (backNo < 0)
				backNo = 0;

			// aExt is the strip row stride, padded to 4 bytes; the request width stands in when no
			// view has set actualWidth.
			len = _bytes / 3;
			if (actualWidth == 0)
			{
				aExt = (len * pixelBytes + 3) / 4 * 4;
			}
			else
			{
				aExt = (actualWidth * pixelBytes + 3) / 4 * 4;
			}
			// The row is clamped to the last zoomed row and to the strip's first row, then made
			// relative to the strip.
			nLine = (int)Runtime.__Global.Round(FBitHeight * actualZoom);
			if (_linenr >= nLine)
			{
				tmpLine = nLine - 1;
			}
			else
			{
				tmpLine = _linenr;
			}
			if (tmpLine < stripStart)
				tmpLine = stripStart;

			tmpLine -= stripStart;
			buffer = stripBuffer;
			// Example: stripStart 100, row 150, aExt 304, backNo 10 gives offset 50 * 304 + 3 * 10
			// = 15230.
			offset = tmpLine * aExt + pixelBytes * backNo;
			// BGR rows are copied byte for byte; BGRA rows lose their fourth byte.
			if (pixelBytes == 3)
				layer.plotLineBGR(_bytes, buffer, offset, _buffer, _offset);
			else
				layer.plotLineBGRA(len, buffer, offset, _buffer, _offset);
			return _bytes;
		}

		/// <summary>
		///   Retrieves alpha scanline from opened ERS/ECW layer and store it in
		///   the graphics buffer
		/// </summary>
		/// <param name="_buffer">
		///   target graphics data buffer
		/// </param>
		/// <param name="_offset">
		///   target position offset in bytes
		/// </param>
		/// <param name="_linenr">
		///   line number to be returned
		/// </param>
		/// <param name="_start">
		///   scan start point relative to the left
		/// </param>
		/// <param name="_bytes">
		///   number of bytes to be scanned in total
		/// </param>
		/// <returns>
		///   number of bytes scanned
		/// </returns>
		protected internal override int getAlphaLine( ref byte[] _buffer,
														   int _offset,
														   int _linenr,
														   int _start,
														   int _bytes
														 )
		{
			int tmpLine,
				start,
				backNo;
			byte [] buffer;
			int offset,
				count,
				i,
				nLine,
				aExt;
	
			// Files with 3 or fewer bands have no alpha here, so the base class answers.
			if (FBandsCount <= 3)
			{
				return base.getAlphaLine(ref _buffer, _offset, _linenr, _start, _bytes);
			}

			// The alpha destination has one byte per pixel, so _start and _bytes are already pixel
			// counts and are not divided by 3.
			start = _start;
			backNo = start - xLeft;
			if (backNo < 0)
				backNo = 0;

			count = _bytes;
			if (actualWidth == 0)
			{
				aExt = (count * pixelBytes + 3) / 4 * 4;
			}
			else
			{
				aExt = (actualWidth * pixelBytes + 3) / 4 * 4;
			}
			nLine = (int)Runtime.__Global.Round(FBitHeight * actualZoom);
			if (_linenr >= nLine)
			{
				tmpLine = nLine - 1;
			}
			else
			{
				tmpLine = _linenr;
			}
			if (tmpLine < stripStart)
				tmpLine = stripStart;

			tmpLine -= stripStart;
			buffer = stripBuffer;
			offset = tmpLine * aExt + pixelBytes * backNo;

			// Byte 3 of each 4-byte pixel is alpha; for JPEG 2000 any nonzero value becomes 255,
			// and for ECW it is copied as is.
			if (isJP2000)
			{
				for (i = 0; i <= count - 1; i++)
				{
					if (buffer[offset + i*4 + 3] != 0)
						_buffer[_offset + i] = (byte)255;
					else
						_buffer[_offset + i] = (byte)0;
				}
			}
			else
			{
				for (i = 0; i <= count - 1; i++)
				{
					_buffer[_offset + i] = buffer[offset + i*4 + 3];
				}
			}

			return _bytes;
		}

		/// <summary>
		///   Sets the target scale factor according to the actual file type
		/// </summary>
		/// <param name="_dwidth">
		///   assumed graphics width
		/// </param>
		/// <param name="_swidth">
		///   assumed source width
		/// </param>
		/// <returns>
		///   Actual file scale.
		/// </returns>
		protected internal override double setFileScale(double _dwidth, double _swidth)
		{
			double res;
			// Zoom is destination over source width, capped at 1; a zero source width gives 1.
			if ((_swidth != 0))
				res = _dwidth / _swidth;
			else
				res = 1;

			if (res > 1)
				res = 1;

			// The zoom changes only when it moves by more than half a destination pixel, e.g.
			// width 1000, old 0.5, new 0.5004 keeps 0.5, so the cached strip stays valid.
			if (Math.Abs(Math.Abs(actualZoom) - Math.Abs(res)) > 0.5 / _dwidth)
				actualZoom = res;
			else
				res = actualZoom;

			return res;
		}

		/// <summary>
		///   Sets the target viewport according to the actual file type
		///   and specified scale parameters
		/// </summary>
		/// <param name="_viewRect">
		///   assumed viewport
		/// </param>
		protected internal override void setFileView(System.Drawing.Rectangle _viewRect)
		{
			DRAROVEL_LayerECW layer = this;

			// Multi-byte samples with more than one band are read band by band through
			// setFileViewBIL.
			if (bandBytesDepth > 1 && nBands > 1)
			{
				if (bilBuffer == null)
				{
					Runtime.__Global.SetLength(ref bilBuffer, (FBitWidth + 2) * bandBytesDepth);
				}

				layer.setFileViewBIL(_viewRect);
				return;
			}

			int l;
			int t;
			int r;
			int b;
			int bufSize;
			uint iSleep,
				iTime;
			int cl;
			int rl;
			
			// For network callback views, every call after the first waits until 1000 to 4960 ms
			// have passed since the last read, e.g. a draw of 3000 with 1200 elapsed sleeps 1800.
			if (useCallBack && isFromNet)
			{

				if (!viewState.firstCall)
				{
					Random generator = new Random();
					iSleep = (uint)(4000 * generator.Next(100) / 100 + 1000);
					iTime = Runtime.__Global.GetTickCount() - viewState.lastreadtime;
					if (iSleep > iTime)
						Runtime.__Global.Sleep((int)(iSleep - iTime));
				}
				else
				{
					viewState.firstCall = false;
				}
			}			

			viewState.lastreadtime = Runtime.__Global.GetTickCount();

			// Bottom and right are clamped to the last pixel of the zoomed image.
			b = _viewRect.Bottom;
			r = _viewRect.Right;
			t = _viewRect.Top;
			l = _viewRect.Left;
			if (b >= Runtime.__Global.Round(FBitHeight * actualZoom))
				b = (int)(Runtime.__Global.Round(FBitHeight * actualZoom) - 1);

			if (r >= Runtime.__Global.Round(FBitWidth * actualZoom))
				r = (int)(Runtime.__Global.Round(FBitWidth * actualZoom) - 1);

			// When the request lies inside the last read rectangle, that read holds data and the
			// zoom is unchanged, the existing strip is reused.
			if (viewState.lastviewrect.Left <= l &&
				viewState.lastviewrect.Top <= t &&
				viewState.lastviewrect.Right >= r &&
				viewState.lastviewrect.Bottom >= b)
			{
				if ((!viewState.empty) && (lastZoom == actualZoom))
					return;
			}

			// Strips are at least 200 rows, e.g. rows 500..550 become 500..699, still clamped to
			// the image.
			if (b - t + 1 < 200)
			{
				b = t + 200 - 1;
				if (b >= Runtime.__Global.Round(FBitHeight * actualZoom))
					b = (int)(Runtime.__Global.Round(FBitHeight * actualZoom) - 1);
			}

			viewState.viewsets = 0;
			viewState.lastviewrect = Runtime.__Global.Rect(	l,
															t,
															r,
															b);

			// Slack rows and columns are added to the size; the buffer only grows.
			bufSize = (b - t + 3) * (r - l + 4) * pixelBytes;
			if (bufSize > stripBufferSize)
			{
				stripBufferSize = bufSize;
				Runtime.__Global.SetLength(ref stripBuffer, stripBufferSize);
			}

			stripStart = t;
			xLeft = l;
			// At zoom 1 or more, one extra column is kept on the left, and the strip is shifted
			// left again when it would pass the right edge.
			if (actualZoom >= 1 && xLeft > 0)
				xLeft--;

			stripHeight = b - t + 1;
			actualWidth = r - xLeft + 1;
			if (actualZoom >= 1 && (xLeft + actualWidth > FBitWidth))
			{
				if(xLeft>0)
					xLeft--;
				actualWidth = FBitWidth - xLeft;
			}

			lastZoom = actualZoom;
			// Destination rows are divided by the zoom to get source rows; when the bottom passes
			// the image, the window moves up, e.g. height 1000 and rl 1002 move both ends up by 3.
			cl = (int)Runtime.__Global.Trunc(stripStart / actualZoom);
			rl = (int)Runtime.__Global.Trunc(b / actualZoom);
			if (rl >= FBitHeight)
			{
				int toAdd = rl - FBitHeight + 1;
				rl -= toAdd;
				cl -= toAdd;
				if (cl < 0)
					cl = 0;
			}

			// Source columns come from the adjusted left column and are clamped to the last image
			// column.
			l = (int)Runtime.__Global.Trunc(xLeft / actualZoom);
			r = (int)Runtime.__Global.Trunc(r / actualZoom);
			if (r >= FBitWidth)
				r = FBitWidth - 1;

			if (actualZoom >= 1)
			{
				if (stripStart + stripHeight > FBitHeight)
					stripHeight = FBitHeight - stripStart;
			}

			// Output width and height are capped at the source window size.
			if (actualWidth > r - l + 1)
				actualWidth = r - l + 1;

			if (stripHeight > rl - cl + 1)
				stripHeight = rl - cl + 1;

			stripLinesNo = stripHeight;
			viewState.linesNeeded = stripHeight;
			viewState.linesRead = 0;
			// Row stride of the strip, padded to 4 bytes like aExt in getLine.
			viewState.portion = ((pixelBytes * actualWidth + 3) / 4) * 4;
			viewState.buffer = stripBuffer;
			viewState.workBuffer = stripBuffer;
			viewState.nBands = (uint)nBands;
			viewState.bandList = bandList;
			viewState.left = (uint)l;
			viewState.top = (uint)cl;
			viewState.right = (uint)r;
			viewState.bottom = (uint)rl;
			viewState.sizeX = (uint)actualWidth;
			viewState.sizeY = (uint)stripHeight;
			viewState.empty = true;
			viewState.notComplette = true;
			viewState.actualBlocks = 0;
			viewState.notRead = true;
			viewState.linesRead = 0;

			// Publishes this layer in __Global.Layer before the native view is set.
			__Global.Layer = this;
			__Global.ncsSetFileView(pFileView,
									(uint)nBands,
									bandList,
									(uint)l,
									(uint)cl,
									(uint)r,
									(uint)rl,
									(uint)actualWidth,
									(uint)stripHeight);
			// The read flags are reset again after ncsSetFileView, so the new view starts as empty
			// and incomplete.
			viewState.empty = true;
			viewState.notComplette = true;
			viewState.actualBlocks = 0;
			viewState.notRead = true;
			viewState.linesRead = 0;

			// Without callback mode, ViewCallback is called directly for this view.
			if (useCallBack == false)
				__Global.ViewCallback(pFileView);
		}

		/// <summary>
		///   Sets the target viewport according to the actual file type
		///   and specified scale parameters
		/// </summary>
		/// <param name="_viewRect">
		///   assumed viewport
		/// </param>
		protected internal void setFileViewBIL(System.Drawing.Rectangle _viewRect)
		{
			DRAROVEL_LayerECW layer = this;
			int l;
			int t;
			int r;
			int b;
			int bufSize;
			int cl;
			int rl;
			
			b = _viewRect.Bottom;
			r = _viewRect.Right;
			t = _viewRect.Top;
			l = _viewRect.Left;
			if (b >= Runtime.__Global.Round(FBitHeight * actualZoom))
				b = (int)(Runtime.__Global.Round(FBitHeight * actualZoom) - 1);

			if (r >= Runtime.__Global.Round(FBitWidth * actualZoom))
				r = (int)(Runtime.__Global.Round(FBitWidth * actualZoom) - 1);

			if (viewState.lastviewrect.Left <= l &&
				viewState.lastviewrect.Top <= t &&
				viewState.lastviewrect.Right >= r &&
				viewState.lastviewrect.Bottom >= b)
			{
				if ((!viewState.empty) && (lastZoom == actualZoom))
					return;
			}

			if (b - t + 1 < 200)
			{
				b = t + 200 - 1;
				if (b >= Runtime.__Global.Round(FBitHeight * actualZoom))
					b = (int)(Runtime.__Global.Round(FBitHeight * actualZoom) - 1);
			}

			// The geometry above matches setFileView; from here on the data is read band by band
			// instead of in one call.
			viewState.viewsets = 0;
			viewState.lastviewrect = Runtime.__Global.Rect(	l,
															t,
															r,
															b);

			bufSize = (b - t + 3) * (r - l + 4) * pixelBytes;
			if (bufSize > stripBufferSize)
			{
				stripBufferSize = bufSize;
				Runtime.__Global.SetLength(ref stripBuffer, stripBufferSize);
			}

			stripStart = t;
			xLeft = l;
			if (actualZoom >= 1 && xLeft > 0)
				xLeft--;

			stripHeight = b - t + 1;
			actualWidth = r - xLeft + 1;
			if (actualZoom >= 1 && (xLeft + actualWidth > FBitWidth))
			{
				if(xLeft>0)
					xLeft--;
				actualWidth = FBitWidth - xLeft;
			}

			lastZoom = actualZoom;
			cl = (int)Runtime.__Global.Trunc(stripStart / actualZoom);
			rl = (int)Runtime.__Global.Trunc(b / actualZoom);
			if (rl >= FBitHeight)
			{
				int toAdd = rl - FBitHeight + 1;
				rl -= toAdd;
				cl -= toAdd;
				if (cl < 0)
					cl = 0;
			}

			l = (int)Runtime.__Global.Trunc(xLeft / actualZoom);
			r = (int)Runtime.__Global.Trunc(r / actualZoom);
			if (r >= FBitWidth)
				r = FBitWidth - 1;

			if (actualZoom >= 1)
			{
				if (stripStart + stripHeight > FBitHeight)
					stripHeight = FBitHeight - stripStart;
			}

			if (actualWidth > r - l + 1)
				actualWidth = r - l + 1;

			if (stripHeight > rl - cl + 1)
				stripHeight = rl - cl + 1;

			stripLinesNo = stripHeight;
			viewState.linesNeeded = stripHeight;
			viewState.linesRead = 0;
			viewState.portion = ((pixelBytes * actualWidth + 3) / 4) * 4;
			viewState.buffer = stripBuffer;
			viewState.workBuffer = stripBuffer;
			viewState.nBands = (uint)nBands;
			viewState.bandList = bandList;
			
            uint startBand;
			int bandBytesDepth2 = bandBytesDepth;
			// An unmanaged line buffer the size of bilBuffer, and a second allocation holding its
			// address, which is what ncsReadViewLineBILEx receives.
			int totby16 = bilBuffer != null ? bilBuffer.Length : 0;
			IntPtr pTarget = Marshal.AllocHGlobal(totby16);
			int targSize = Marshal.SizeOf(pTarget);
			IntPtr pPTarget = Marshal.AllocHGlobal(targSize);
			Marshal.StructureToPtr(pTarget, pPTarget, false);
		
			startBand = bandList[0];
			// For each of pixelBytes bands, the view is set to that single band in slot 0, and
			// each line read is copied into bilBuffer and scattered into channel i of stripBuffer.
			for (int i = 0; i <= pixelBytes-1; i++)
			{
				int bandWorkBufferOffs;
                DRAROVEL_LayerECW_NCSEcwReadStatus res;
				// bandList[0] is overwritten per band, so startBand keeps it for restoring at the
				// end.
				bandList[0] = bandList[i];
				bandWorkBufferOffs = i;
				__Global.ncsSetFileView(pFileView,
										(uint)1,
										bandList,
										(uint)l,
										(uint)cl,
										(uint)r,
										(uint)rl,
										(uint)actualWidth,
										(uint)stripHeight);
				viewState.empty = true;
				viewState.notComplette = true;
				viewState.actualBlocks = 0;
				viewState.notRead = true;
				viewState.linesRead = 0;
				IntPtr pFileViewSetInfoPtr;
				__Global.ncsGetViewInfo(pFileView, out pFileViewSetInfoPtr) ;
				if (pFileViewSetInfoPtr == IntPtr.Zero)
					Runtime.__Global.Abort();

				DRAROVEL_LayerECW_NCSFileViewSetInfo pFileViewSetInfo =
					(DRAROVEL_LayerECW_NCSFileViewSetInfo)Marshal.PtrToStructure(
					pFileViewSetInfoPtr,
					typeof(DRAROVEL_LayerECW_NCSFileViewSetInfo));
				viewState.linesRead = 0;
				viewState.notComplette = false;
				for (int j = 0; j <= (int)(pFileViewSetInfo.nSizeY - 1); j++)
				{
					res = (DRAROVEL_LayerECW_NCSEcwReadStatus)__Global.ncsReadViewLineBILEx(pFileView,
																  	pFileViewInfo.eCellType,
																  	pPTarget) ;
					
					Marshal.Copy(pTarget, bilBuffer, 0, bilBuffer != null ? bilBuffer.Length : 0);
					
					// A band stops at its first failed line; rows already filled stay in the
					// strip.
					if (res != DRAROVEL_LayerECW_NCSEcwReadStatus.NCS_SUCCESS)
						break;

					layer.fillIndexes(bandWorkBufferOffs,
									  pixelBytes,
									  bandBytesDepth2);
					// Moves to the next row at actualWidth * pixelBytes bytes, keeping the same
					// channel.
					bandWorkBufferOffs += actualWidth * pixelBytes;
					viewState.linesRead = viewState.linesRead + 1;
				}
			}

			Marshal.FreeHGlobal(pPTarget);			
			Marshal.FreeHGlobal(pTarget);			

			// After all bands the strip is marked as holding data and bandList[0] is restored.
			viewState.empty = false;
			viewState.inReadProcess = false;
			bandList[0] = startBand;
		}

		/// <summary>
		///   Initialize parameters before plotting.
		/// </summary>
		protected internal override void setupParams()
		{
			base.setupParams();
			// A grid image shows one band in all three slots; FGridBand is 1-based, bandList
			// 0-based.
			if (FIsGridImage)
			{
				bandList[0] = (uint)(FGridBand - 1);
				bandList[1] = bandList[0];
				bandList[2] = bandList[0];
			}
			else
			{
				bandList[0] = (uint)bandsMap[0];
				bandList[1] = (uint)bandsMap[1];
				bandList[2] = (uint)bandsMap[2];
			}
		}

		/// <summary>
		///   Prepares the layer for immediate opening (eq. load into cache)
		///   only if the layer is in intensive access mode. Mostly because of
		///   borland c++ lack of shortstring support in DLL binaries
		///   (e.g. passing a DLL name to DLL)
		/// </summary>
		public override void Alive()
		{
			DRAROVEL_LayerECW layer = this;

			// Opens the library and the file view when they are not open yet.
			layer.loadFile();
		}


		/// <summary>
		///   Frees the data structures occupied by a currently opened file
		///   but preserves layer structure i.e. layer can go to a temporary
		///   asleep mode wherein all structures are freed but the layer still
		///   remeber all its parameters.
		/// </summary>
		public override void Dormant()
		{
			// must be first line in all Dormants!
			if (IsProtected())
				return;

			base.Dormant();

			// Nothing is done until the library has been loaded; afterwards the view is closed and
			// all strip state cleared, so the next loadFile reopens the file.
			if (__Global.libHandle != IntPtr.Zero)
			{
				if (__Global.AssignedPtr(pFileView))
				{
					IntPtr pFileViewSetInfoPtr;
					if (useCallBack)
						__Global.ncsGetViewInfo(pFileView, out pFileViewSetInfoPtr);
					__Global.ncsCloseFileView(pFileView, true);
				}
				viewState.cancelled = false;
				pFileView = IntPtr.Zero;
				viewState.notRead = false;
				if (stripBuffer != null)
					stripBuffer = null;
				if (bilBuffer != null)
					bilBuffer = null;
				stripBufferSize = 0;
				stripLinesNo = 0;
				viewState.linesRead = 0;
				viewState.empty = true;
			}
		}

		/// <summary>
		///   Class destructor.
		/// </summary>
		protected override void doDestroy()
		{
			// The view is closed before the instance count drops.
			Dormant();

			__Global.instanceCount -- ;

			base.doDestroy();

		}

		/// <summary>
		///   Create an instance.
		/// </summary>
		public DRAROVEL_LayerECW()
		{
			__Global.instanceCount ++ ;

			// Adds the Persistent subtype to the layer's subtype set.
			FSubType = __Global.ConvertSubTypeSet(
						 __Global.ConvertSubTypeSet(FSubType) +
						 new Runtime.Set<DRAROVEL_LayerSubType>(new byte[] { (byte)DRAROVEL_LayerSubType.Persistent }));
			// The first instance clears the shared handle, so initLibs loads the library again.
			if (__Global.instanceCount == 1)
				__Global.libHandle = IntPtr.Zero;
		}

		/// <summary>
		///   Create metaclass for the class instance.
		/// </summary>
		/// <returns>
		///   Metaclass for the class instance.
		/// </returns>
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			// Returns the shared MetaClass instance created in its static constructor.
			return DRAROVEL_LayerECW.MetaClass.fInstance;
		}


		/// <summary>
		///   Common part for AfterCreate.
		/// </summary>
		private void checkWorldFile(string _pathupper, string _pathext)
		{
			DRAROVEL_LayerECW layer = this;
			string worldNameUpper;
			string worldNameLower;
			string tabNameUpper;

			// Without an explicit TAB path, the file path with a .TAB extension is checked.
			if (__Global.IsStringEmpty(layer.PathTAB))
			{
				tabNameUpper = __Global.GetPathNoExt(layer.Path)  + ".TAB";

			}
			else
				tabNameUpper = layer.PathTAB;

			// The upper-case list is tried first, then the lower-case form of the second list; the
			// first extension found goes to setWorldFile, and when none is found but the TAB file
			// exists, the whole upper-case list is passed.
			worldNameUpper = findWorldFile(_pathupper);
			worldNameLower = findWorldFile(_pathext.ToLowerInvariant());
			if (!__Global.IsStringEmpty(worldNameUpper))
				layer.setWorldFile(worldNameUpper);
			else if (!__Global.IsStringEmpty(worldNameLower))
				layer.setWorldFile(worldNameLower);
			else if (__Global.SafeFileExists(tabNameUpper))
				layer.setWorldFile(_pathupper);
		}

		/// <summary>
		/// Returns "." plus the first extension in the semicolon list for which a sidecar exists
		/// beside the file, or "" when none does.
		/// </summary>
		private string findWorldFile(string _exts)
		{
			foreach (string ext in _exts.Split(';'))
			{
				if (__Global.SafeFileExists(__Global.GetPathNoExt(Path) + "." + ext))
					return "." + ext;
			}
			return "";
		}

		/// <summary>
		///   Build a coordinate system based on EPSG.
		/// </summary>
		/// <param name="_gcsMap">
		///   map item which EPSG identificator is looked up
		/// </param>
		/// <param name="_gcsMap2">
		///   map item used to build the system if lookup fails
		/// </param>
		/// <returns>
		///   DRAROVEL_CSCoordinateSystem object or null
		/// </returns>
		private DRAROVEL_CSGeographicCoordinateSystem buildGeoSystem(T_gcsMapItem _gcsMap, T_gcsMapItem _gcsMap2)
		{
			DRAROVEL_CSEllipsoid ellipsoid;
			DRAROVEL_CSDatum datum;
			
			// An EPSG match is used first; otherwise an ellipsoid, a datum and a geographic system
			// are prepared from the second item's WKT and parameters.
			DRAROVEL_CSGeographicCoordinateSystem geoCs = 
				__Global.CSGeographicCoordinateSystemList().ByEPSG(_gcsMap.EPSG);
			if ( geoCs == null )
			{
				ellipsoid = __Global.CSEllipsoidList().Prepare(
											-1,
											_gcsMap2.FEllipsoidWkt,
											_gcsMap2.FSemiMajor,
											_gcsMap2.FInverseFlattering);
				datum = __Global.CSDatumList().Prepare(
											-1,
											_gcsMap2.WKT, 
											ellipsoid.EPSG,
											0);
				return __Global.CSGeographicCoordinateSystemList().Prepare(
											-1,
											_gcsMap2.WKT, 
											datum.EPSG,
											8901,
											9122);
			}
			else
				return geoCs;
		}


		private void plotLineBGR(int _bytes, byte[] _buffer, int _offset, byte[] _buffer2, int _offset2)
		{
			// Waits while a block read is flagged as in progress before copying.
			while (viewState.inReadProcess)
			{}

			int i;
			int count;
	

			// Copies _bytes bytes unchanged, as the strip already holds 3-byte BGR pixels.
			count = _bytes;
			for (i = 0; i <= count - 1; i++)
			{
				_buffer2[_offset2 + i] = _buffer[_offset + i];
			}
		}

		/// <summary>
		///   Scanline plotting bands from file to buffer. (RGBA)
		/// </summary>
		/// <param name="_count">
		///   elements of one band
		/// </param>
		/// <param name="_buffer">
		///   input buffer
		/// </param>
		/// <param name="_offset">
		///   input buffer offset
		/// </param>
		/// <param name="_buffer2">
		///   output buffer
		/// </param>
		/// <param name="_offset2">
		///   output buffer offset
		/// </param>
		private void plotLineBGRA(int _count, byte[] _buffer, int _offset, byte[] _buffer2, int _offset2)
		{
			while( viewState.inReadProcess )
			{ }

			int i;

			// Copies the first three bytes of each 4-byte pixel, dropping alpha.
			for (i = 0; i <= _count - 1; i++)
			{
				_buffer2[_offset2 + i * 3 + 0] = _buffer[_offset + i * 4 + 0];
				_buffer2[_offset2 + i * 3 + 1] = _buffer[_offset + i * 4 + 1];
				_buffer2[_offset2 + i * 3 + 2] = _buffer[_offset + i * 4 + 2];
			}
		}

		/// <summary>
		/// Writes one band line into stripBuffer from offs, stepping xBandWidth bytes per pixel and
		/// taking the first byte of each bandOffs-byte sample in bilBuffer.
		/// </summary>
		private void fillIndexes(int offs,
								 int xBandWidth,
								 int bandOffs)
		{
			int bilOffs;

			int x;

			bilOffs =  0;
			for (x = 0; x <= actualWidth - 1; x++)
			{
				stripBuffer[offs] = bilBuffer[bilOffs];
				offs += xBandWidth;
				bilOffs += bandOffs;
			}
		}

		#endregion // private

	} // DRAROVEL_LayerECW
} // namespace
