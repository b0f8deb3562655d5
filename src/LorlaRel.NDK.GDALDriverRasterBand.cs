namespace LorlaRel.NDK
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;

	internal struct T_SelfRef
	{
		internal LorlaRel.NDK.DRAROVEL_FileGDAL FOwner;
	}

	[global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class DRAROVEL_GDALDriver : LorlaRel.NDK.DRAROVEL_GDALObject
	{
		private string FShortName;
		private string FLongName;
		private bool FIsReadOnly;
		private bool FCanCreate;
		private bool FCanCreateCopy;
		private string FExtension;
		/// <summary>
		/// Read parameters from GDAL library.
		/// </summary>
		protected override void readProperties()
		{
			// base.readProperties runs only for a valid handle with a loaded library.
			if (((this.IsValid && this.IsLibrary)))
			{
				FShortName = __Global.asString(LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetDriverShortName(Handle));
				FLongName = __Global.asString(LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetDriverLongName(Handle));
				FExtension = __Global.asString(LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetMetadataItem(Handle, __Global.toAPI(LorlaRel.RTL.__Global._Dat(469682)), null ));
				string value = __Global.asString(LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetMetadataItem(Handle, __Global.toAPI(LorlaRel.RTL.__Global._Dat(469712)), null ));
				string value2 = __Global.asString(LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetMetadataItem(Handle, __Global.toAPI(LorlaRel.RTL.__Global._Dat(469738)), null ));
				// Create and copy support are judged only by whether the matching metadata item is
				// non-empty; the item's value itself is not parsed.
				FCanCreate = (!__Global.IsStringEmpty(value));
				FCanCreateCopy = (!__Global.IsStringEmpty(value2));
				// A driver is read-only exactly when it supports neither create nor create-copy.
				if (((!(FCanCreate) && !(FCanCreateCopy))))
				{
					FIsReadOnly = true;
				}
				else
				{
					FIsReadOnly = false;
				}
				base.readProperties();
			}
			else
			{
				// FExtension and the capability flags are left unset on this path, so they hold
				// their default values.
				FShortName = "";
				FLongName = "";
			}
		}

		/// <summary>
		/// Create new DRAROVEL_GDALDriver.
		/// </summary>
		/// <param name="_dataset">
		/// dataset handle
		/// </param>
		/// <param name="_library">
		/// GDAL wrapper object
		/// </param>
		public DRAROVEL_GDALDriver( LorlaRel.NDK.DRAROVEL_GDALDataset _dataset, LorlaRel.NDK.DRAROVEL_GDALLib _library )  : base( _library )
		{
			// When the library or the dataset is missing, the handle is zero, and readProperties
			// then fills in empty names.
			if (((IsLibrary && _dataset != null)))
			{
				Handle = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetDatasetDriver(_dataset.Handle);
			}
			else
			{
				Handle = IntPtr.Zero;
			}
			readProperties();
		}

		/// <summary>
		/// Create new DRAROVEL_GDALDriver.
		/// </summary>
		/// <param name="_driver">
		/// driver handle
		/// </param>
		/// <param name="_library">
		/// GDAL wrapper object
		/// </param>
		public DRAROVEL_GDALDriver( IntPtr _driver, LorlaRel.NDK.DRAROVEL_GDALLib _library )  : base( _library )
		{
			Handle = _driver;
			readProperties();
		}

		/// <summary>
		/// Create new DRAROVEL_GDALDriver.
		/// </summary>
		/// <param name="_name">
		/// feature name in GEOSTRING coding
		/// </param>
		/// <param name="_library">
		/// GDAL wrapper object
		/// </param>
		public DRAROVEL_GDALDriver( string _name, LorlaRel.NDK.DRAROVEL_GDALLib _library )  : base( _library )
		{
			if (IsLibrary)
			{
				Handle = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetDriverByName(__Global.toAPI(_name));
			}
			else
			{
				Handle = IntPtr.Zero;
			}
			readProperties();
		}

		/// <summary>
		/// Create dataset.
		/// </summary>
		/// <param name="_filename">
		/// image file name
		/// </param>
		/// <param name="_width">
		/// image width
		/// </param>
		/// <param name="_height">
		/// image height
		/// </param>
		/// <param name="_bands">
		/// number of bands
		/// </param>
		/// <param name="_datatype">
		/// data type
		/// </param>
		/// <param name="_options">
		/// dataset parameters
		/// </param>
		/// <returns>
		/// Return DRAROVEL_GDALDataset object.
		/// </returns>
		public LorlaRel.NDK.DRAROVEL_GDALDataset CreateDataset( string _filename, int _width, int _height, int _bands, int _datatype, LorlaRel.NDK.DRAROVEL_Strings _options )
		{
			IntPtr dataset;
			LorlaRel.NDK.DRAROVEL_GDALDataset result = default( LorlaRel.NDK.DRAROVEL_GDALDataset );
			if (IsLibrary)
			{
				// The last argument, 0, passes no creation options, so the _options parameter is
				// not forwarded to GDALCreate.
				dataset = LorlaRel.NDK.DRAROVEL_GDALLib.GDALCreate(Handle, __Global.toAPI(_filename), _width, _height, _bands, _datatype, 0);
			}
			else
			{
				dataset = IntPtr.Zero;
			}
			// A null dataset handle from GDALCreate, or a missing library, gives a null result
			// rather than an exception.
			if (__Global.AssignedPtr(dataset))
			{
				result = new LorlaRel.NDK.DRAROVEL_GDALDataset( dataset, this, Lib );
			}
			return result;
		}

		/// <summary>
		/// Get detailed info.
		/// </summary>
		/// <returns>
		/// Returns info about driver.
		/// </returns>
		public override string GetInfo(  )
		{
			string result = LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(469772),
				new object[]{FShortName, FLongName});
			return result;
		}

		/// <summary>
		/// Get handled GDAL driver.
		/// </summary>
		/// <param name="_index">
		/// index the driver to be returned.
		/// </param>
		/// <returns>
		/// Returns DRAROVEL_GDALDriver.
		/// </returns>
		public LorlaRel.NDK.DRAROVEL_GDALDriver GetDriver( int _index )
		{
			LorlaRel.NDK.DRAROVEL_GDALDriver result = default( LorlaRel.NDK.DRAROVEL_GDALDriver );
			// Without the library, this returns null.
			if (IsLibrary)
			{
				// The driver handle is wrapped without a range check on _index; GDAL decides what
				// happens for an index out of range.
				result = new LorlaRel.NDK.DRAROVEL_GDALDriver( LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetDriver(_index), Lib );
			}
			return result;
		}

		/// <summary>
		/// Get a number of GDAL drivers.
		/// </summary>
		/// <returns>
		/// Returns number of available drivers.
		/// </returns>
		public int GetDriverCount(  )
		{
			int result = 0;
			if (IsLibrary)
			{
				result = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetDriverCount();
			}
			return result;
		}

		/// <summary>
		/// Driver's short name.
		/// </summary>
		public string ShortName
		{
			get
			{
				return FShortName;
			}
		}

		/// <summary>
		/// Driver's long name.
		/// </summary>
		public string LongName
		{
			get
			{
				return FLongName;
			}
		}

		/// <summary>
		/// Is driver read only.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return FIsReadOnly;
			}
		}

		/// <summary>
		/// Can driver create image.
		/// </summary>
		public bool CanCreate
		{
			get
			{
				return FCanCreate;
			}
		}

		/// <summary>
		/// Can driver create copy of image.
		/// </summary>
		public bool CanCreateCopy
		{
			get
			{
				return FCanCreateCopy;
			}
		}

		/// <summary>
		/// Extension(s) for file(s) (optional).
		/// </summary>
		public string Extension
		{
			get
			{
				return FExtension;
			}
		}
	}

	[global::System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class DRAROVEL_GDALRasterBand : LorlaRel.NDK.DRAROVEL_GDALObject
	{
		private int FId;
		private int FXSize;
		private int FYSize;
		private int FBlockXSize;
		private int FBlockYSize;
		private int FDataType;
		private string FDataTypeName;
		private int FDataTypeSize;
		private int FColorInt;
		private string FColorIntName;
		private double FMinValue;
		private double FMaxValue;
		private IntPtr FColorTable;
		private int FColorTableCount;
		private float FNoDataValue;
		/// <summary>
		/// Read parameters from GDAL library.
		/// </summary>
		protected override void readProperties()
		{
			if (((this.IsValid && this.IsLibrary)))
			{
				FDataType = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterDataType(Handle);
				FXSize = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterBandXSize(Handle);
				FYSize = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterBandYSize(Handle);
				FDataTypeName = __Global.asString(LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetDataTypeName(FDataType));
				// GDAL reports the data type size in bits, so dividing by 8 gives bytes per
				// sample; for example, a 16-bit type gives 2 and a 32-bit float gives 4.
				FDataTypeSize = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetDataTypeSize(FDataType) / 8;
				// Two 4-byte unmanaged ints receive the block width and height, because
				// GDALGetBlockSize writes through pointers. Both are freed right after they are
				// read.
				IntPtr ptrBlockX = Marshal.AllocHGlobal(4);
				IntPtr ptrBlockY = Marshal.AllocHGlobal(4);
				LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetBlockSize(Handle, ptrBlockX, ptrBlockY);
				FBlockXSize = Marshal.ReadInt32(ptrBlockX);
				FBlockYSize = Marshal.ReadInt32(ptrBlockY);
				Marshal.FreeHGlobal(ptrBlockX);
				Marshal.FreeHGlobal(ptrBlockY);
				FColorTable = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterColorTable(Handle);
				if (__Global.AssignedPtr(FColorTable))
				{
					FColorTableCount = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetColorEntryCount(FColorTable);
				}
				else
				{
					FColorTableCount = 0;
				}
				FColorInt = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterColorInterpretation(Handle);
				FColorIntName = __Global.asString(LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetColorInterpretationName(FColorInt));
				int iMinValOK = 0;
				int iMaxValOK = 0;
				FMinValue = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterMinimum(Handle, iMinValOK);
				FMaxValue = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterMaximum(Handle, iMaxValOK);
				// The computed min/max replaces the stored values unless both success flags are
				// exactly 1. The flags are passed by value here, so they stay 0 after the calls
				// above.
				if (!((iMinValOK == 1) && (iMaxValOK == 1)))
				{
					IntPtr ptrMinMax;
					// The 16-byte buffer holds two doubles written by GDALComputeRasterMinMax: the
					// minimum at offset 0 and the maximum at offset 8.
					ptrMinMax = Marshal.AllocHGlobal(16);
					// The second argument is 1, which allows an approximate min/max; this is
					// cheaper than an exact scan of every pixel.
					LorlaRel.NDK.DRAROVEL_GDALLib.GDALComputeRasterMinMax(Handle, 1, ptrMinMax);
					FMinValue = BitConverter.Int64BitsToDouble( Marshal.ReadInt64(ptrMinMax));
					FMaxValue = BitConverter.Int64BitsToDouble( Marshal.ReadInt64(ptrMinMax, 8));
					Marshal.FreeHGlobal(ptrMinMax);
				}
				// The no-data value is narrowed from double to float, so large or very precise
				// no-data values lose precision.
				FNoDataValue = (float)(LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterNoDataValue(Handle, iMinValOK));
				base.readProperties();
			}
		}

		/// <summary>
		/// Create the band _bandId (numbered from 1) of _dataset and read its properties.
		/// </summary>
		/// <param name="_dataset">
		/// dataset of the band
		/// </param>
		/// <param name="_bandId">
		/// band number
		/// </param>
		public DRAROVEL_GDALRasterBand( LorlaRel.NDK.DRAROVEL_GDALDataset _dataset, int _bandId )  : base( _dataset.Lib )
		{
			FId = _bandId;
			// Without the library or a valid dataset the handle stays zero and the band reads no
			// properties.
			if (IsLibrary && _dataset.IsValid)
			{
				Handle = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterBand(_dataset.Handle, _bandId);
			}
			readProperties();
		}

		/// <summary>
		/// Reads color entry for the color table.
		/// </summary>
		/// <param name="_tabIndex">
		/// index of the color table
		/// </param>
		/// <param name="_colorIndex">
		/// index of the color layer [1=red, 2=green, 3=blue]
		/// </param>
		/// <returns>
		/// Value in specified layer of color table <b>[0..255]</b>
		/// </returns>
		public byte GetColorEntry( int _tabIndex, int _colorIndex )
		{
			IntPtr entry;
			byte result;
			if (IsLibrary)
			{
				// FColorTable is the table cached by readProperties or SetColorTable, so this
				// reads that table rather than querying the band again.
				entry = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetColorEntry(FColorTable, _tabIndex);
				// Indexes 1 to 3 select red, green and blue, and 4 selects the fourth component.
				// Any other index returns 0.
				switch (_colorIndex)
				{
					case 1:
						// Each color entry is four 16-bit components laid out in order at offsets
						// 0, 2, 4 and 6. Only the low byte of a component is kept, so a value
						// above 255 wraps around; for example, 256 becomes 0.
						result = (byte)Marshal.ReadInt16(entry, 0);
						break;
					case 2:
						result = (byte)Marshal.ReadInt16(entry, 2);
						break;
					case 3:
						result = (byte)Marshal.ReadInt16(entry, 4);
						break;
					case 4:
						result = (byte)Marshal.ReadInt16(entry, 6);
						break;
					default:
						result = 0;
					break;
				}
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Read or write a region of image data for this band.
		/// </summary>
		/// <exception cref="LorlaRel.NDK.EGIS_Exception">
		/// EGIS_Exception "GIS_MSG_ERR_FILEREAD"
		/// </exception>
		/// <param name="_flag">
		/// 0 - read, otherwise - write
		/// </param>
		/// <param name="_xOff">
		/// The pixel offset to the top left corner of the region of the band to be
		/// accessed.
		/// </param>
		/// <param name="_yOff">
		/// The pixel offset to the top left corner of the region of the band to be
		/// accessed
		/// </param>
		/// <param name="_xSize">
		/// The width of the region of the band to be accessed in pixels.
		/// </param>
		/// <param name="_ySize">
		/// The height of the region of the band to be accessed in lines.
		/// </param>
		/// <param name="_buffer">
		/// The buffer into which the data should be read, or from which it should be
		/// written. The buffer must contain enough memory to hold bufXSize *
		/// bufYSize words of type type.
		/// </param>
		/// <param name="_bufXSize">
		/// The width of the buffer image into which the desired region is to be read,
		/// or from which it is to be written.
		/// </param>
		/// <param name="_bufYSize">
		/// The height of the buffer image into which the desired region is to be read,
		/// or from which it is to be written.
		/// </param>
		/// <param name="_dataType">
		/// The type of the pixel values in the _buffer.
		/// </param>
		public void RasterIO( int _flag, int _xOff, int _yOff, int _xSize, int _ySize, IntPtr _buffer, int _bufXSize, int _bufYSize, int _dataType )
		{
			DRAROVEL_GDALRasterBand self = this;
			// On an invalid band or without the library, this returns without transferring data
			// and without raising an error, so a read leaves the buffer unchanged.
			if (((self.IsValid && self.IsLibrary)))
			{
				// Both trailing spacing arguments are 0, which asks GDAL for its default packed
				// layout. In that layout _buffer must hold _bufXSize * _bufYSize values of
				// _dataType.
				if (LorlaRel.NDK.DRAROVEL_GDALLib.GDALRasterIO(self.Handle, _flag, _xOff, _yOff, _xSize, _ySize, _buffer, _bufXSize, _bufYSize, _dataType, 0, 0) != 0)
				{
					// Any nonzero return from GDALRasterIO is treated as a failure. The message is
					// built from the file-read resource plus the library's last error text.
					throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD) + LorlaRel.RTL.__Global._Dat(469790) + LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(469798),
						new object[]{self.getError()}), "", 0);
				}
			}
		}

		/// <summary>
		/// Get detailed info.
		/// </summary>
		/// <returns>
		/// Returns info about GDAL raster band.
		/// </returns>
		public override string GetInfo(  )
		{
			DRAROVEL_GDALRasterBand self = this;
			LorlaRel.NDK.DRAROVEL_StringList infoLines = new LorlaRel.NDK.DRAROVEL_StringList();
			try {
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(469806),
					new object[]{FId}));
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(469834),
					new object[]{FDataTypeName}));
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(469864),
					new object[]{FXSize, FYSize}));
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(469890),
					new object[]{self.BlockXSize, self.BlockYSize}));
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(469928),
					new object[]{FColorTableCount}));
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(469972),
					new object[]{FColorIntName}));
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(470008),
					new object[]{FMinValue}));
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(470030),
					new object[]{FMaxValue}));
				infoLines.Add(LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global._Dat(470052),
					new object[]{FNoDataValue}));
				if (!(__Global.IsStringEmpty(self.Metadata)))
				{
					infoLines.Add(LorlaRel.RTL.__Global._Dat(470080));
					infoLines.Add(self.Metadata);
				}
				return infoLines.Text;
			} finally {
				object obj = infoLines;
				__Global.FreeObject(ref obj);
			}
		}

		/// <summary>
		/// Set color table for the band.
		/// </summary>
		/// <param name="_paletteEntry">
		/// color palette
		/// </param>
		public void SetColorTable( Color[] _paletteEntry )
		{
			int iLen;
			global::LorlaRel.NDK.GDALColorEntry entry = new global::LorlaRel.NDK.GDALColorEntry();
			DRAROVEL_GDALRasterBand self = this;
			bool created = false;
			FColorTable = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterColorTable(self.Handle);
			if (!__Global.AssignedPtr(FColorTable))
			{
				// If the band has no color table, a new one is created here. Once filled it is
				// attached to the band, which keeps a copy, and destroyed.
				FColorTable = LorlaRel.NDK.DRAROVEL_GDALLib.GDALCreateColorTable(0);
				created = true;
			}
			if (__Global.AssignedPtr(FColorTable))
			{
				// iLen is the last index to write, not a count. A null or empty palette gives -1,
				// so the loop does not run.
				iLen = ((_paletteEntry == null) ? 0 : _paletteEntry.Length) - 1;
				// Palette writes are capped at 256 entries, indexes 0 to 255; any extra colors are
				// ignored.
				if (((iLen > 255)))
				{
					iLen = 255;
				}
				for (int i = 0; i <= iLen; i++)
				{
					entry.c1 = _paletteEntry[i].R;
					entry.c2 = _paletteEntry[i].G;
					entry.c3 = _paletteEntry[i].B;
					entry.c4 = _paletteEntry[i].A;
					// Each entry is marshalled into its own unmanaged block. The block is freed
					// after GDALSetColorEntry returns, so the table has to copy the values during
					// that call.
					IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(entry));
					Marshal.StructureToPtr(entry, ptr, false);
					LorlaRel.NDK.DRAROVEL_GDALLib.GDALSetColorEntry(FColorTable, i, ptr);
					Marshal.FreeHGlobal(ptr);
				}
				if (created)
				{
					LorlaRel.NDK.DRAROVEL_GDALLib.GDALSetRasterColorTable(self.Handle, FColorTable);
					LorlaRel.NDK.DRAROVEL_GDALLib.GDALDestroyColorTable(FColorTable);
					FColorTable = LorlaRel.NDK.DRAROVEL_GDALLib.GDALGetRasterColorTable(self.Handle);
				}
			}
		}

		/// <summary>
		/// Band number.
		/// </summary>
		public int Id
		{
			get
			{
				return FId;
			}
		}

		/// <summary>
		/// X size.
		/// </summary>
		public int XSize
		{
			get
			{
				return FXSize;
			}
		}

		/// <summary>
		/// Y size.
		/// </summary>
		public int YSize
		{
			get
			{
				return FYSize;
			}
		}

		/// <summary>
		/// X blocksize.
		/// </summary>
		public int BlockXSize
		{
			get
			{
				return FBlockXSize;
			}
		}

		/// <summary>
		/// Y blocksize.
		/// </summary>
		public int BlockYSize
		{
			get
			{
				return FBlockYSize;
			}
		}

		/// <summary>
		/// Coloration of the band; default Gray.
		/// </summary>
		public int ColorInt
		{
			get
			{
				return FColorInt;
			}
		}

		/// <summary>
		/// Coloration name of the band; default Gray.
		/// </summary>
		public string ColorIntName
		{
			get
			{
				return FColorIntName;
			}
		}

		/// <summary>
		/// Type of band's internal data.
		/// </summary>
		public int DataType
		{
			get
			{
				return FDataType;
			}
		}

		/// <summary>
		/// Internal data type name.
		/// </summary>
		public string DataTypeName
		{
			get
			{
				return FDataTypeName;
			}
		}

		/// <summary>
		/// Size, in bytes, of one element of data within the band[1,2,4].
		/// </summary>
		public int DataTypeSize
		{
			get
			{
				return FDataTypeSize;
			}
		}

		/// <summary>
		/// Minimum value of band's data.
		/// </summary>
		public double MinValue
		{
			get
			{
				return FMinValue;
			}
		}

		/// <summary>
		/// Maximum value of band's data.
		/// </summary>
		public double MaxValue
		{
			get
			{
				return FMaxValue;
			}
		}

		/// <summary>
		/// Number of color entries in the color table.
		/// </summary>
		public int ColorTableCount
		{
			get
			{
				return FColorTableCount;
			}
		}

		/// <summary>
		/// No data value; default GDAL_NO_DATA_VALUE.
		/// </summary>
		public float NoDataValue
		{
			get
			{
				return FNoDataValue;
			}
		}
	}
}
