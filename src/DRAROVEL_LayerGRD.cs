/*
 * Loads a raster grid from a SURFER binary file (the 4-character signature picks version 6 or 7)
 * or from a keyword-headed text grid, and serves its rows to the pixel pipeline as 24-bit colour
 * or raw float values. setUp drives the load: testFormat picks binary or text, setHdrInfo parses
 * the header and computes the extent and cell scales, checkGridSize bounds the dimensions, then
 * prepareImage reads the cells. Small text grids and all binary grids go into the in-memory
 * arGrid. Text grids above the cell threshold keep only each row's first value and stream offset,
 * so fileStream stays open and getLine and getNativeLine re-read tokens from it on demand.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_LayerGRD : DRAROVEL_LayerPixel
	{
		/// <summary>
		/// Adds Grid to the inherited subtype set and marks the layer as a native grid image with
		/// exactly one band.
		/// </summary>
		public DRAROVEL_LayerGRD() { FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.Grid)); FIsGridImage = true; FIsNativeGridImage = true; FBandsCount = 1; }

		protected internal override void setUp()
		{
			double _x00 = 0;
			// Zero extent; it is restored into FExtent if header parsing throws, so a broken
			// header leaves an empty extent rather than a partial one.
			DRAROVEL_Extent ext = __Global.GisExtent(_x00, _x00, _x00, _x00);
			try {
				if (Viewer != null) {
					Viewer.BusyPrepare(this, LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_READ), new object[] { Name }));
				}
				try {
					string ext1 = LorlaRel.RTL.__Global.UpperCase(__Global.GetFileExt(Path));
					// For other extensions fileName keeps whatever value it already held.
					if (ext1 == "GRD" || ext1 == "ASC" || ext1 == "TXT") {
						fileName = Path;
					}
					fileStream = new DRAROVEL_BufferedFileStream(fileName, DRAROVEL_StreamMode.gisStreamRead);
					try {
						testFormat();
						setHdrInfo();
					}
					catch (Exception) {
						// A header failure is swallowed here; with zero scales and an empty
						// extent, loading still continues through checkGridSize and prepareImage.
						scaleX = 0;
						scaleY = 0;
						FExtent = ext;
					}
					checkGridSize();
					realBitCount = 24;
					colorsNo = 0;
					// Describes an uncompressed 24-bit bitmap; width and height stay zero here.
					bitmapInfo.bmiHeader.biSize = (uint)Marshal.SizeOf(typeof(TBitmapInfoHeader));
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
					intBitCount = 24;
					// Rounds bits up to whole bytes, e.g. FBitWidth 10 gives (240 + 7) / 8 = 30
					// bytes, the same as intLineWidth's 3 bytes per pixel.
					realLineWidth = (FBitWidth * realBitCount + 7) / 8;
					intLineWidth = FBitWidth * 3;
					// lineBuffer holds one full row of floats, used by the row-offset reading
					// paths.
					LorlaRel.RTL.__Global.SetLength<float>(ref lineBuffer, FBitWidth);
					// Both zero means the header gave no range, so the values are set to the
					// opposite extremes and the cell scan in prepareImage can widen them.
					if (FMaxZ == 0 && FMinZ == 0) {
						FMaxZ = (float)(-3.4e+38);
						FMinZ = (float)(3.4e+38);
					}
					prepareImage();
					// An empty or inverted range after loading (for instance no valid text values)
					// triggers a full rescan of arGrid.
					if (FMaxZ <= FMinZ) {
						FMaxZ = (float)(-3.4e+38);
						FMinZ = (float)(3.4e+38);
						prepareMinMaxZ(-1);
					}
					base.setUp();
					if (__Global.SafeFileExists(Path)) {
						FAge = __Global.GisFileAge(Path);
					}
					if (isBinary) {
						FFileInfo = LorlaRel.RTL.__Global.Format("A SURFER %d binary grid %d by %d", new object[] { surferVersion, FBitWidth, FBitHeight });
					}
					else if (reversedRowOrder) {
						FFileInfo = LorlaRel.RTL.__Global.Format("Strange Format Grid %d by %d", new object[] { FBitWidth, FBitHeight });
					}
					else {
						FFileInfo = LorlaRel.RTL.__Global.Format("SURFER Format Grid %d by %d", new object[] { FBitWidth, FBitHeight });
					}
				}
				finally {
					// The stream is kept open only in row-offset mode, where later reads seek back
					// into the file.
					if (rowsPos == null) {
						object obj = fileStream;
						__Global.FreeObject(ref obj);
						fileStream = (DRAROVEL_Stream)obj;
					}
					if (Viewer != null) {
						Viewer.BusyRelease(this);
					}
				}
			}
			catch (Exception) {
				// Any failure during loading reaches the caller as a single file-read error for
				// Path.
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
			}
		}

		protected internal void setHdrInfo()
		{
			DRAROVEL_Extent v = default(DRAROVEL_Extent);
			DRAROVEL_Extent ext = v;
			bool isCenter;
			ushort sw = 0;
			double swd = 0;
			int swi = 0;
			int sectionId = 0;
			int sectionSize = 0;
			int dummy = 0;

			// Text grids without a DSAA keyword keep the default bottom-up row order
			// (reversedRowOrder false).
			reversedRowOrder = false;
			isCenter = false;
			if (isBinary) {
				FNoDataValue = (float)1.70141e38;
				if (surferVersion == 6) {
					// Version 6 header: after the 4-byte signature come two 2-byte dimensions and
					// six doubles, ending at offset 4 + 4 + 48 = 56, where prepareImage starts
					// reading cells.
					fileStream.Position = 4;
					fileStream.Read(ref sw, 2);
					FBitWidth = sw;
					fileStream.Read(ref sw, 2);
					FBitHeight = sw;
					fileStream.Read(ref swd, 8);
					ext.XMin = swd;
					fileStream.Read(ref swd, 8);
					ext.XMax = swd;
					fileStream.Read(ref swd, 8);
					ext.YMin = swd;
					fileStream.Read(ref swd, 8);
					ext.YMax = swd;
					fileStream.Read(ref swd, 8);
					FMinZ = (float)swd;
					fileStream.Read(ref swd, 8);
					FMaxZ = (float)swd;
				}
				else if (surferVersion == 7) {
					// Version 7 is a chain of id/size sections; the first section's id and size
					// plus one 4-byte value are consumed before scanning for the grid-info
					// section.
					fileStream.Position = 0;
					fileStream.Read(ref sectionId, 4);
					fileStream.Read(ref sectionSize, 4);
					fileStream.Read(ref dummy, 4);
					while (true) {
						// find section with grid information
						if (sectionId == 1145655879) break;
						if (fileStream.Position >= LorlaRel.RTL.TStreamExtender.Size(fileStream)) {
							throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
						}
						fileStream.Read(ref sectionId, 4);
						fileStream.Read(ref sectionSize, 4);
						if (sectionSize < 0) {
							throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
						}
						if (sectionId != 1145655879) {
							// Sections other than the grid-info one are skipped by jumping over
							// their size in bytes; a negative size or running past the end is
							// rejected as a read error.
							fileStream.Position = fileStream.Position + sectionSize;
						}
					}
					// The grid-info section stores rows before columns.
					fileStream.Read(ref swi, 4);
					FBitHeight = swi;
					fileStream.Read(ref swi, 4);
					FBitWidth = swi;
					fileStream.Read(ref swd, 8);
					ext.XMin = swd;
					fileStream.Read(ref swd, 8);
					ext.YMin = swd;
					fileStream.Read(ref swd, 8);
					// The stored spacing is between node centres, so the far edge is XMin +
					// spacing × (cells − 1); e.g. XMin 0, spacing 10, 11 columns gives XMax 100.
					ext.XMax = ext.XMin + swd * (FBitWidth - 1);
					fileStream.Read(ref swd, 8);
					ext.YMax = ext.YMin + swd * (FBitHeight - 1);
					fileStream.Read(ref swd, 8);
					FMinZ = (float)swd;
					fileStream.Read(ref swd, 8);
					FMaxZ = (float)swd;
					// One double is read and discarded before the blank value.
					fileStream.Read(ref swd, 8);
					fileStream.Read(ref swd, 8);
					FNoDataValue = (float)swd;
					fileStream.Read(ref sectionId, 4);
					fileStream.Read(ref sectionSize, 4);
					// After the data section's id and size, the cell values start here.
					dataPosition = fileStream.Position;
				}
				Params.Pixel.GridNoValue = FNoDataValue;
				redTransp[0] = 1;
				greenTransp[0] = 1;
				blueTransp[0] = 1;
				// Binary cell scales are extent divided by count; scaleY is negative because the
				// image rows run from YMax downward.
				scaleX = (ext.XMax - ext.XMin) / FBitWidth;
				scaleY = (ext.YMin - ext.YMax) / FBitHeight;
				// Binary files store the bottom row first, so rows are flipped while loading.
				reversedRowOrder = true;
			}
			else {
				do {
					// Each keyword's value is the next token; unknown tokens beginning with a
					// letter are skipped, and the first token beginning with any other character
					// is left in fileToken as the first cell value for prepareImage.
					readToken();
					if (__Global.IsStringEmpty(fileToken)) break;
					if (isToken("ncols")) {
						FBitWidth = LorlaRel.RTL.__Global.StrToInt(readToken());
					}
					else if (isToken("nrows")) {
						FBitHeight = LorlaRel.RTL.__Global.StrToInt(readToken());
					}
					else if (isToken("xllcorner")) {
						ext.XMin = __Global.DotStrToFloat(readToken());
					}
					else if (isToken("yllcorner")) {
						ext.YMin = __Global.DotStrToFloat(readToken());
					}
					else if (isToken("xllcenter")) {
						xllCenter = __Global.DotStrToFloat(readToken());
						isCenter = true;
					}
					else if (isToken("yllcenter")) {
						yllCenter = __Global.DotStrToFloat(readToken());
						isCenter = true;
					}
					else if (isToken("cellsize")) {
						scaleX = __Global.DotStrToFloat(readToken());
					}
					else if (isToken("cellsizex")) {
						scaleX = __Global.DotStrToFloat(readToken());
					}
					else if (isToken("cellsizey")) {
						scaleY = __Global.DotStrToFloat(readToken());
					}
					else if (isToken("dx")) {
						scaleX = __Global.DotStrToFloat(readToken());
					}
					else if (isToken("dy")) {
						scaleY = __Global.DotStrToFloat(readToken());
					}
					else if (isToken("nodata_value") || isToken("nodatavalue")) {
						FNoDataValue = (float)__Global.DotStrToFloat(readToken());
						Params.Pixel.GridNoValue = FNoDataValue;
						redTransp[0] = 1;
						greenTransp[0] = 1;
						blueTransp[0] = 1;
					}
					else if (isToken("byteorder")) {
						readToken();
						if (isToken("msbfirst")) {
							// Only the value msbfirst sets bigEndian; any other value clears it.
							bigEndian = true;
						}
						else {
							bigEndian = false;
						}
					}
					else if (isToken("dsaa")) {
						// A DSAA header is a fixed sequence: columns, rows, X range, Y range, Z
						// range, all read positionally after the keyword.
						reversedRowOrder = true;
						FBitWidth = LorlaRel.RTL.__Global.StrToInt(readToken());
						FBitHeight = LorlaRel.RTL.__Global.StrToInt(readToken());
						ext.XMin = __Global.DotStrToFloat(readToken());
						ext.XMax = __Global.DotStrToFloat(readToken());
						ext.YMin = __Global.DotStrToFloat(readToken());
						ext.YMax = __Global.DotStrToFloat(readToken());
						FMinZ = (float)__Global.DotStrToFloat(readToken());
						FMaxZ = (float)__Global.DotStrToFloat(readToken());
						scaleX = (ext.XMax - ext.XMin) / FBitWidth;
						scaleY = (ext.YMin - ext.YMax) / FBitHeight;
						FNoDataValue = (float)(1.70141e38);
						Params.Pixel.GridNoValue = FNoDataValue;
						redTransp[0] = 1;
						greenTransp[0] = 1;
						blueTransp[0] = 1;
					}
					else {
						char firstChar = fileToken[0];
						if (!((firstChar >= 'a' && firstChar <= 'z') || (firstChar >= 'A' && firstChar <= 'Z'))) {
							// grid data starts here
							break;
						}
					}
				} while (!__Global.IsStringEmpty(fileToken));
			}
			// With only one cell size given, rows are taken to be square cells running downward.
			if (scaleY == 0) {
				scaleY = -scaleX;
			}
			// Centre coordinates are turned into corners: e.g. xllcenter 5, cell size 10, 3
			// columns gives XMin 0 and XMax 30.
			if (isCenter) {
				ext.XMin = xllCenter - LorlaRel.RTL.__Global.Abs(scaleX) / 2;
				ext.YMin = yllCenter - LorlaRel.RTL.__Global.Abs(scaleY) / 2;
				ext.XMax = ext.XMin + FBitWidth * LorlaRel.RTL.__Global.Abs(scaleX);
				ext.YMax = ext.YMin + FBitHeight * LorlaRel.RTL.__Global.Abs(scaleY);
			}
			else {
				// These header ranges give node centres, so each side grows by half a cell; scaleY
				// is negative, so YMax rises and YMin falls.
				if (isBinary || reversedRowOrder) {
					ext.XMin = ext.XMin - scaleX / 2;
					ext.XMax = ext.XMax + scaleX / 2;
					ext.YMax = ext.YMax - scaleY / 2;
					ext.YMin = ext.YMin + scaleY / 2;
				}
				else {
					// A corner-based header only gives the lower-left corner; the upper-right
					// corner is count × cell size away from it.
					ext.XMax = ext.XMin + FBitWidth * LorlaRel.RTL.__Global.Abs(scaleX);
					ext.YMax = ext.YMin + FBitHeight * LorlaRel.RTL.__Global.Abs(scaleY);
				}
			}
			setExtent(ext);
		}

		protected internal void testFormat()
		{
			string r = null;
			// Only the first four characters are checked, uppercased; anything other than the two
			// binary signatures is treated as text.
			fileStream.Position = 0;
			fileStream.ReadString(ref r, 4);
			r = LorlaRel.RTL.__Global.UpperCase(r);
			if (r == "DSBB") {
				isBinary = true;
				surferVersion = 6;
			}
			else if (r == "DSRB") {
				isBinary = true;
				surferVersion = 7;
			}
			else {
				isBinary = false;
			}
			// Rewinds so that text header parsing starts at the file's beginning.
			fileStream.Position = 0;
		}

		protected internal void convertLineToLE()
		{
			int j;
			// Byte-swaps the first FBitWidth floats of lineBuffer in place.
			for (j = 0; j < FBitWidth; j++) {
				lineBuffer[j] = __Global.SwapSingle(lineBuffer[j]);
			}
		}

		/// <summary>
		/// Widens FMinZ/FMaxZ over every arGrid cell not equal to FNoDataValue; the zoom argument
		/// is unused here.
		/// </summary>
		protected internal virtual void prepareMinMaxZ(double _zoom = -1)
		{
			int j;
			int i;
			for (j = 0; j < FBitHeight; j++) {
				for (i = 0; i < FBitWidth; i++) {
					if (arGrid[j][i] != FNoDataValue) {
						if (arGrid[j][i] < FMinZ)
							FMinZ = arGrid[j][i];
						if (arGrid[j][i] > FMaxZ)
							FMaxZ = arGrid[j][i];
					}
				}
			}
		}

		protected internal void prepareImage()
		{
			int j = 0;
			int i = 0;
			int count = 0;
			bool abort = false;
			int realrow = 0;
			double swd = 0;
			float swf = 0;

			if (isBinary) {
				LorlaRel.RTL.__Global.SetLength<float>(ref arGrid, FBitHeight, FBitWidth);
			}
			else {
				// Above 20,000,000 cells a text grid is not held in memory; only row offsets and
				// first-column values are kept.
				if ((long)FBitHeight * FBitWidth > 20000000) {
					LorlaRel.RTL.__Global.SetLength<long>(ref rowsPos, FBitHeight);
					LorlaRel.RTL.__Global.SetLength<float>(ref firstCol, FBitHeight);
				}
				else {
					LorlaRel.RTL.__Global.SetLength<float>(ref arGrid, FBitHeight, FBitWidth);
				}
			}
			count = 0;
			if (isBinary) {
				if (surferVersion == 6) {
					// 56 is the end of the version 6 header read by setHdrInfo.
					fileStream.Position = 56;
				}
				else if (surferVersion == 7) {
					fileStream.Position = dataPosition;
				}
			}
			for (j = 0; j < FBitHeight; j++) {
				if (reversedRowOrder) {
					// For flipped files the first row read lands at the bottom, e.g. with 100 rows
					// j 0 goes to row 99.
					realrow = FBitHeight - 1 - j;
				}
				else {
					realrow = j;
				}
				count = count + 1;
				// Progress is reported on rows 1, 501, 1001 and so on; an abort stops reading and
				// leaves the remaining rows unfilled.
				if (count % 500 == 1) {
					if (Viewer != null) {
						abort = false;
						Viewer.BusyShake(this, (int)fileStream.Position, (int)LorlaRel.RTL.TStreamExtender.Size(fileStream), ref abort);
						if (abort)
							break;
					}
				}
				for (i = 0; i < FBitWidth; i++) {
					if (isBinary) {
						if (surferVersion == 6) {
							fileStream.Read(ref swf, 4);
							arGrid[realrow][i] = swf;
						}
						else if (surferVersion == 7) {
							fileStream.Read(ref swd, 8);
							arGrid[realrow][i] = (float)swd;
						}
					}
					else {
						// A text file ending early stops loading without error.
						if (__Global.IsStringEmpty(fileToken))
							return;
						swf = (float)__Global.DotStrToFloat(fileToken);
						// Min/max tracking happens only for text cells; binary files rely on the
						// header range or the rescan in setUp.
						if (swf != FNoDataValue) {
							if (swf < FMinZ) {
								FMinZ = swf;
							}
							if (swf > FMaxZ) {
								FMaxZ = swf;
							}
						}
						if (rowsPos != null) {
							if (i == 0) {
								firstCol[realrow] = swf;
								// The position is taken after the first value has been read, so
								// re-reading from here yields column 1 onward; lineBuffer[0] comes
								// from firstCol.
								rowsPos[realrow] = fileStream.Position;
							}
						}
						else {
							arGrid[realrow][i] = swf;
						}
						readToken();
					}
				}
			}
		}

		protected internal override int getLine(ref byte[] _buffer, int _offset, int _linenr, int _start, int _bytes)
		{
			int i;
			// Three bytes per pixel: e.g. _start 30 and _bytes 60 render columns 10 through 29 of
			// row _linenr.
			int j = _bytes / 3;
			int k = _linenr;
			int lenght = _bytes;
			int first = _start / 3;
			int cnt = 0;
			int dv;
			try {
				if (rowsPos != null) {
					// In row-offset mode the row is re-tokenised from the file up to the last
					// requested column before colouring.
					lineBuffer[0] = firstCol[k];
					fileStream.Position = rowsPos[k];
					for (i = 1; i <= first + j - 1; i++) {
						readToken();
						lineBuffer[i] = (float)__Global.DotStrToFloat(fileToken);
					}
					for (i = first; i <= first + j - 2; i++) {
						if (lineBuffer[i] == FNoDataValue) {
							// Each colour is written low byte first; a no-data cell also sets
							// makeTransparent.
							dv = colorNoData;
							_buffer[_offset + cnt] = (byte)dv;
							_buffer[_offset + cnt + 1] = (byte)(dv >> 8);
							_buffer[_offset + cnt + 2] = (byte)(dv >> (2 * 8));
							makeTransparent = true;
						}
						else {
							dv = (int)GetColorRamp(lineBuffer[i]);
							_buffer[_offset + cnt] = (byte)dv;
							_buffer[_offset + cnt + 1] = (byte)(dv >> 8);
							_buffer[_offset + cnt + 2] = (byte)(dv >> (2 * 8));
						}
						cnt = cnt + 3;
					}
					// The last pixel is handled separately from the loop but with the same no-data
					// and colour-ramp rules.
					if (lineBuffer[first + j - 1] == FNoDataValue) {
						makeTransparent = true;
						dv = colorNoData;
					}
					else {
						dv = (int)GetColorRamp(lineBuffer[first + j - 1]);
					}
					_buffer[_offset + cnt] = (byte)(dv & 255);
					dv >>= 8;
					_buffer[_offset + cnt + 1] = (byte)(dv & 255);
					dv >>= 8;
					_buffer[_offset + cnt + 2] = (byte)(dv & 255);
					return lenght;
				}
				for (i = first; i <= first + j - 2; i++) {
					if (arGrid[k][i] == FNoDataValue) {
						dv = colorNoData;
						_buffer[_offset + cnt] = (byte)dv;
						_buffer[_offset + cnt + 1] = (byte)(dv >> 8);
						_buffer[_offset + cnt + 2] = (byte)(dv >> (2 * 8));
						makeTransparent = true;
					}
					else {
						dv = (int)GetColorRamp(arGrid[k][i]);
						_buffer[_offset + cnt] = (byte)dv;
						_buffer[_offset + cnt + 1] = (byte)(dv >> 8);
						_buffer[_offset + cnt + 2] = (byte)(dv >> (2 * 8));
					}
					cnt = cnt + 3;
				}
				if (arGrid[k][first + j - 1] == FNoDataValue) {
					makeTransparent = true;
					dv = colorNoData;
				}
				else {
					dv = (int)GetColorRamp(arGrid[k][first + j - 1]);
				}
				_buffer[_offset + cnt] = (byte)(dv & 255);
				dv >>= 8;
				_buffer[_offset + cnt + 1] = (byte)(dv & 255);
				dv >>= 8;
				_buffer[_offset + cnt + 2] = (byte)(dv & 255);
			}
			catch (Exception) {
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
			}
			return _bytes;
		}

		protected internal override bool getNativeValue(Point _pt, double[] _ar)
		{
			float[] arGridLine = null;
			bool rval = true;
			try {
				// A row outside the grid returns true with _ar left unchanged.
				if (_pt.Y < 0 || _pt.Y > FBitHeight) {
					return rval;
				}
				if (rowsPos != null) {
					// In row-offset mode the row is read from column 0 up to the requested column.
					LorlaRel.RTL.__Global.SetLength<float>(ref arGridLine, _pt.X + 1);
					getNativeLine(ref arGridLine, _pt.Y, 0, _pt.X + 1);
					_ar[0] = arGridLine[_pt.X];
					// Only the no-data value makes the result false.
					if (_ar[0] == FNoDataValue) rval = false;
					return rval;
				}
				_ar[0] = arGrid[_pt.Y][_pt.X];
				if (_ar[0] == FNoDataValue) rval = false;
			}
			catch (Exception) {
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
			}
			return rval;
		}

		protected internal override int getNativeLine(ref float[] _buffer, int _linenr, int _startIdx, int _count)
		{
			int i;
			int linenr = _linenr;
			int cnt = 0;
			int startIdx = _startIdx;
			int count = _count;
			try {
				// Returns 0 for a row outside the grid; otherwise it always reports _count values
				// copied, starting from column _startIdx.
				if (linenr < 0 || linenr > FBitHeight) {
					return cnt;
				}
				cnt = count;
				if (rowsPos != null) {
					// Column 0 comes from firstCol and the rest are re-read as tokens after the
					// saved row offset.
					System.Array.Copy(firstCol, linenr, lineBuffer, 0, 1);
					fileStream.Position = rowsPos[linenr];
					for (i = 1; i <= startIdx + count - 1; i++) {
						readToken();
						lineBuffer[i] = (float)__Global.DotStrToFloat(fileToken);
					}
					for (i = 0; i <= count - 1; i++) {
						_buffer[i] = lineBuffer[i + startIdx];
					}
					return cnt;
				}
				for (i = 0; i <= count - 1; i++) {
					_buffer[i] = arGrid[linenr][i + startIdx];
				}
			}
			catch (Exception) {
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
			}
			return cnt;
		}

		protected override void doDestroy()
		{
			// Dormant runs first, before the grid arrays and the stream are dropped.
			Dormant();
			arGrid = null;
			// The row-offset tables are cleared only together with an open stream, since they are
			// useless without it.
			if (fileStream != null) {
				firstCol = null;
				rowsPos = null;
				object obj = fileStream;
				__Global.FreeObject(ref obj);
				fileStream = (DRAROVEL_Stream)obj;
			}
			base.doDestroy();
		}

		/// <summary>
		/// Stores the token in fileToken as well, because isToken and the parsers read that field
		/// rather than the return value.
		/// </summary>
		private string readToken() { fileToken = fileStream.ReadToken(); string swap = fileToken; return swap; }

		// Grid dimensions must be non-negative and the data they describe must fit into the file
		private void checkGridSize()
		{
			if (FBitWidth < 0 || FBitHeight < 0) {
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
			}
			// Cell count is computed in 64 bits so large dimensions cannot overflow; an empty grid
			// passes without further checks.
			long cells = (long)FBitWidth * FBitHeight;
			if (cells == 0) return;
			long size = LorlaRel.RTL.TStreamExtender.Size(fileStream);
			long start = 0;
			long unit = 1;
			if (isBinary) {
				if (surferVersion == 6) { start = 56; unit = 4; }
				else if (surferVersion == 7) { start = dataPosition; unit = 8; }
			}
			long avail = size - start;
			// Dividing the available bytes rather than multiplying cells avoids overflow; e.g. a
			// 456-byte version 6 file leaves 400 bytes, enough for 100 four-byte cells, so 10 × 10
			// passes and 10 × 11 fails. Text files are checked at one byte per cell.
			if (avail < 0 || cells > avail / unit) {
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), Path, 0);
			}
		}

		// Check if the file can be handled by the layer
		public override bool PreRecognize(String _path, ref String _newPath)
		{
			bool iSurfer;
			string line = null;
			if (__Global.SafeFileExists(_path)) {
				// Uses the layer's own fileStream field, released again in the finally block
				// unless row offsets exist.
				fileStream = new DRAROVEL_BufferedFileStream(_path, DRAROVEL_StreamMode.gisStreamRead);
				try {
					fileStream.Position = 0;
					String fileExt = LorlaRel.RTL.__Global.UpperCase(__Global.GetFileExt(_path));
					// ASC files are probed with 10 characters, all others with 4; the text is
					// trimmed and uppercased before comparison.
					if (fileExt == "ASC")
						fileStream.ReadString(ref line, 10);
					else
						fileStream.ReadString(ref line, 4);
					line = LorlaRel.RTL.__Global.UpperCase(LorlaRel.RTL.__Global.Trim(line));
					if (line == "DSAA") {
						iSurfer = true;
					}
					else if (line == "DSRB") {
						iSurfer = true;
					}
					else if (line == "GS7B") {
						iSurfer = true;
					}
					else if (LorlaRel.RTL.__Global.Pos("GS7T", line) >= __Global.StringFirst()) {
						iSurfer = true;
					}
					else if (line == "GS6B") {
						// GS6B and any unmatched signature reject the file.
						iSurfer = false;
					}
					else {
						iSurfer = false;
					}
				}
				finally {
					if (rowsPos == null) {
						object obj = fileStream;
						__Global.FreeObject(ref obj);
						fileStream = (DRAROVEL_Stream)obj;
					}
				}
			}
			else {
				// A path that does not exist is not rejected here; the decision is left to the
				// base class.
				iSurfer = true;
			}
			// The file is accepted only if the base class also accepts it.
			iSurfer = base.PreRecognize(_path, ref _newPath) && iSurfer;
			return iSurfer;
		}

		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass() { return MetaClass.Instance; }

		/// <summary>
		/// Full grid indexed [row][column] with row 0 at the top, used whenever row offsets are
		/// not.
		/// </summary>
		protected float[][] arGrid  ;

		/// <summary>
		/// Per-row file offsets just after each row's first value; non-null only for large text
		/// grids and selects the streaming read paths.
		/// </summary>
		protected long[] rowsPos  ;

		protected float[] firstCol  ;

		protected String fileName  ;

		protected DRAROVEL_Stream fileStream  ;

		protected String fileToken  ;

		/// <summary>
		/// Scratch row of FBitWidth floats shared by getLine, getNativeLine and convertLineToLE.
		/// </summary>
		protected float[] lineBuffer  ;

		protected double xllCenter  ;

		protected double yllCenter  ;

		protected double xllCorner  ;

		protected double yllCorner  ;

		protected bool bigEndian  ;

		protected bool reversedRowOrder  ;

		protected bool isBinary  ;

		protected int surferVersion  ;

		/// <summary>
		/// Offset of the first cell value in a version 6 or 7 binary file; used by prepareImage and
		/// checkGridSize.
		/// </summary>
		protected long dataPosition  ;
		private bool isToken(String _string)
		{
			// A zero result from CompareText between the current token and the keyword counts as a
			// match.
			return LorlaRel.RTL.__Global.CompareText(fileToken, _string) == 0;
		}

	    #region MetaClass

        /// <summary>
		/// Internal class handling meta-information about the class.
        /// </summary>
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass : DRAROVEL_LayerPixel.MetaClass
		{
			/// <summary>
			/// Shared instance returned by Instance and by GetMetaClass.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            /// Constructor.
            /// </summary>
			public MetaClass() {}

            /// <summary>
            /// <para>Get singleton instance of this class.</para>
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get { return typeof(DRAROVEL_LayerGRD); }
            }

			/// <summary>
			/// Creates a new, not yet loaded layer of this type.
			/// </summary>
			public override object @new() { return new DRAROVEL_LayerGRD(); }
		}

	    #endregion MetaClass
	}
}
