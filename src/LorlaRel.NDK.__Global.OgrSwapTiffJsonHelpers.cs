/*
 * Gathers small helpers used by reader code: a descending comparer for CADRG child layers, OGR
 * library loading with entry-point binding into shared delegate fields, and byte-order swaps for
 * 16- and 32-bit values. It also covers ASCII and native pointer reads, twip-to-pixel conversion,
 * TIFF tag record I/O and iteration over JSON objects. LoadDLL and UnLoadLibrary share the static
 * DLLLoaded flag and DLLHandle, so binding happens once until the library is unloaded. The JSON
 * find functions follow a first/next/close pattern on a DRAROVEL_JSONIter, whose iterator is
 * released by JSONObjectFindClose.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
    public static partial class __Global
    {

        /// <summary>
        /// Orders CADRG children by descending scaleX when used for sorting. For example, 2.0
        /// against 1.0 returns -1, so the larger scale comes first; equal scales return 0. Both
        /// items must be T_LayerCADRG_Child.
        /// </summary>
        internal static int compare_layers(object _item1, object _item2)
        {
            T_LayerCADRG_Child lch1 = _item1 as T_LayerCADRG_Child;
            T_LayerCADRG_Child lch2 = _item2 as T_LayerCADRG_Child;
            if (lch1.scaleX == lch2.scaleX)
                return 0;
            else if (lch1.scaleX < lch2.scaleX)
                return 1;
            else
                return -1;
        }
    }


    public static partial class __Global
    {

        /// <summary>
        /// Returns its argument unchanged; toORGAPI below does the same.
        /// </summary>
        internal static String API(String _str) { return _str; }

        /// <summary>
        /// Reads a zero-terminated ANSI string from a native pointer.
        /// </summary>
        internal static String asOGRString(IntPtr _buf)
        {
            return Marshal.PtrToStringAnsi(_buf);
        }

        internal static String toORGAPI(String _str) { return _str; }
        /// <summary>
        /// Keeps only the bits set in GIS_MAX_INTEGER, dropping any higher flag bits from the
        /// geometry type code.
        /// </summary>
        internal static int OGRwkbFlatten(int _gType) { return (_gType & GIS_MAX_INTEGER); }

        /// <summary>
        /// Loads the library once and binds every listed entry point by name. Later calls return
        /// true without reloading until UnLoadLibrary resets the flag.
        /// </summary>
        internal static bool LoadDLL(String _path)
        {
            bool r;

            if (DLLLoaded == true)
                return DLLLoaded;

            // The process current directory is switched to the library's folder, so files beside
            // it can be found relative to the current directory. The change is process-wide and is
            // not undone here.
            String dllpath = GetFilePath(_path);
            if (!IsStringEmpty(dllpath))
            {
                System.IO.Directory.SetCurrentDirectory(
                    GetFilePath(_path)
                );
            }

            DLLHandle = LoadLibraryWithinHinstance(_path);
            // Handle values below 32 are treated as a failed load, which leaves DLLLoaded false
            // and no entry points bound.
            if (DLLHandle.ToInt64() >= 32)
            {
                DLLLoaded = true;
                r = DLLLoaded;
                // Each delegate field is bound by its exported name, so the strings must match the
                // library's exports exactly.
                bindOgrProc(ref _ogr_RegisterAllProc, "OGRRegisterAll");
                bindOgrProc(ref _ogr_CleanupAllProc, "OGRCleanupAll");
                bindOgrProc(ref _ogr_OpenProc, "OGROpen");
                bindOgrProc(ref _ogr_DS_DestroyProc, "OGR_DS_Destroy");
                bindOgrProc(ref _ogr_Dr_GetNameProc, "OGR_Dr_GetName");
                bindOgrProc(ref _ogr_DS_GetLayerProc, "OGR_DS_GetLayer");
                bindOgrProc(ref _ogr_DS_GetLayerByNameProc, "OGR_DS_GetLayerByName");
                bindOgrProc(ref _ogr_DS_GetLayerCountProc, "OGR_DS_GetLayerCount");
                bindOgrProc(ref _ogr_FD_GetFieldCountProc, "OGR_FD_GetFieldCount");
                bindOgrProc(ref _ogr_FD_GetFieldDefnProc, "OGR_FD_GetFieldDefn");
                bindOgrProc(ref _ogr_F_DestroyProc, "OGR_F_Destroy");
                bindOgrProc(ref _ogr_F_GetFieldAsStringProc, "OGR_F_GetFieldAsString");
                bindOgrProc(ref _ogr_F_GetFieldAsIntegerProc, "OGR_F_GetFieldAsInteger");
                bindOgrProc(ref _ogr_F_GetFieldAsDoubleProc, "OGR_F_GetFieldAsDouble");
                bindOgrProc(ref _ogr_F_GetFieldIndexProc, "OGR_F_GetFieldIndex");
                bindOgrProc(ref _ogr_F_GetFIDProc, "OGR_F_GetFID");
                bindOgrProc(ref _ogr_F_GetGeometryRefProc, "OGR_F_GetGeometryRef");
                bindOgrProc(ref _ogr_Fld_GetNameRefProc, "OGR_Fld_GetNameRef");
                bindOgrProc(ref _ogr_Fld_GetPrecisionProc, "OGR_Fld_GetPrecision");
                bindOgrProc(ref _ogr_Fld_GetTypeProc, "OGR_Fld_GetType");
                bindOgrProc(ref _ogr_Fld_GetWidthProc, "OGR_Fld_GetWidth");
                bindOgrProc(ref _ogr_G_ExportToWkbProc, "OGR_G_ExportToWkb");
                bindOgrProc(ref _ogr_G_WkbSizeProc, "OGR_G_WkbSize");
                bindOgrProc(ref _ogr_L_GetExtentProc, "OGR_L_GetExtent");

                bindOgrProc(ref _ogr_L_GetFeatureProc, "OGR_L_GetFeature");
                bindOgrProc(ref _ogr_L_GetGeomTypeProc, "OGR_L_GetGeomType");
                bindOgrProc(ref _ogr_L_GetLayerDefnProc, "OGR_L_GetLayerDefn");
                bindOgrProc(ref _ogr_L_GetNameProc, "OGR_L_GetName");
                bindOgrProc(ref _ogr_L_GetNextFeatureProc, "OGR_L_GetNextFeature");
                bindOgrProc(ref _ogr_L_GetSpatialRefProc, "OGR_L_GetSpatialRef");
                bindOgrProc(ref _ogr_L_ResetReadingProc, "OGR_L_ResetReading");
                bindOgrProc(ref _ogr_L_SetSpatialFilterRectProc, "OGR_L_SetSpatialFilterRect");
                bindOgrProc(ref _osr_ExportToWktProc, "OSRExportToWkt");

                bindOgrProc(ref _ogr_Dr_OpenProc, "OGR_Dr_Open");
                bindOgrProc(ref _ogr_Dr_TestCapabilityProc, "OGR_Dr_TestCapability");
                bindOgrProc(ref _ogr_Dr_CreateDataSourceProc, "OGR_Dr_CreateDataSource");
                bindOgrProc(ref _ogr_ReleaseDatasourceProc, "OGRReleaseDataSource");
                bindOgrProc(ref _ogr_GetDriverCountProc, "OGRGetDriverCount");
                bindOgrProc(ref _ogr_GetDriverProc, "OGRGetDriver");
                bindOgrProc(ref _ogr_GetDriverByNameProc, "OGRGetDriverByName");
                bindOgrProc(ref _ogr_DS_CreateLayerProc, "OGR_DS_CreateLayer");
                bindOgrProc(ref _ogr_F_CreateProc, "OGR_F_Create");
                bindOgrProc(ref _ogr_F_SetGeometryProc, "OGR_F_SetGeometry");
                bindOgrProc(ref _ogr_L_CreateFeatureProc, "OGR_L_CreateFeature");
                bindOgrProc(ref _ogr_Fld_CreateProc, "OGR_Fld_Create");
                bindOgrProc(ref _ogr_Fld_SetProc, "OGR_Fld_Set");
                bindOgrProc(ref _ogr_L_CreateFieldProc, "OGR_L_CreateField");
                bindOgrProc(ref _ogr_G_CreateFromWkbProc, "OGR_G_CreateFromWkb");
                bindOgrProc(ref _ogr_F_SetFieldIntegerProc, "OGR_F_SetFieldInteger");
                bindOgrProc(ref _ogr_F_SetFieldDoubleProc, "OGR_F_SetFieldDouble");
                bindOgrProc(ref _ogr_F_SetFieldStringProc, "OGR_F_SetFieldString");
                bindOgrProc(ref _ogr_F_SetFieldDateTimeProc, "OGR_F_SetFieldDateTime");
                bindOgrProc(ref _osr_NewSpatialReferenceProc, "OSRNewSpatialReference");
                bindOgrProc(ref _osr_DestroySpatialReferenceProc, "OSRDestroySpatialReference");
                bindOgrProc(ref _cpl_GetLastErrorMsgProc, "CPLGetLastErrorMsg");
            }
            else
            {
                DLLLoaded = false;
                r = false;
            }

            return r;
        }


        /// <summary>
        /// Frees the library only when it was loaded with a non-zero handle. It then always clears
        /// DLLLoaded, so the next LoadDLL loads and binds again.
        /// </summary>
        internal static void UnLoadLibrary()
        {
            if ((DLLLoaded == true) && (DLLHandle != IntPtr.Zero))
                LorlaRel.RTL.__Global.FreeLibrary(DLLHandle);

            DLLLoaded = false;
        }

    }

    // -- utils

    public static partial class __Global
    {

        /// <summary>
        /// Reads a big-endian 16-bit value at _off. The bytes 0x01, 0x02 are placed as {0x02,
        /// 0x01}, which BitConverter on a little-endian machine reads as 0x0102 = 258. _off + 1
        /// must lie inside _arr.
        /// </summary>
        public static Int16 SwapSmallInt(byte[] _arr, int _off)
        {
            byte[] ar = new byte[2];
            ar[0] = _arr[_off + 1];
            ar[1] = _arr[_off];
            Int16 i = BitConverter.ToInt16(ar, 0);
            return i;
        }

        /// <summary>
        /// Exchanges the two bytes of the value as BitConverter lays them out, so 0x0102 becomes
        /// 0x0201.
        /// </summary>
        public static Int16 SwapSmallint(Int16 _val)
        {
            byte tmp;
            byte[] arr;
            arr = BitConverter.GetBytes(_val);
            tmp = arr[0]; arr[0] = arr[1]; arr[1] = tmp;
            Int16 i = BitConverter.ToInt16(arr, 0);
            return i;
        }

        /// <summary>
        /// Works like SwapSmallInt for 4-byte floats: the bytes from _off to _off + 3 are reversed
        /// before BitConverter decodes them.
        /// </summary>
        public static Single SwapSingle(byte[] _arr, int _off)
        {
            byte[] ar = new byte[4];
            ar[0] = _arr[_off + 3];
            ar[1] = _arr[_off + 2];
            ar[2] = _arr[_off + 1];
            ar[3] = _arr[_off + 0];

            Single d = BitConverter.ToSingle(ar, 0);
            return d;
        }

        /// <summary>
        /// Swaps bytes 0 and 3, then bytes 1 and 2, which fully reverses the float's four bytes.
        /// </summary>
        public static Single SwapSingle(Single _val)
        {
            byte tmp;
            byte[] arr;
            arr = BitConverter.GetBytes(_val);
            tmp = arr[0]; arr[0] = arr[3]; arr[3] = tmp;
            tmp = arr[1]; arr[1] = arr[2]; arr[2] = tmp;
            Single d = BitConverter.ToSingle(arr, 0);
            return d;
        }

        [CLSCompliant(false)]
        public static UInt32 SwapLongInt(UInt32 _val)
        {
            // w1 << 16 is computed as int and can be negative. unchecked lets that value convert
            // to UInt32 without an overflow exception in a checked build.
            unchecked
            {
                UInt16 w0, w1;
                UInt32 w = _val;
                // The byte-swapped high word becomes the low half, and the byte-swapped low word
                // becomes the high half. With HiWord returning the upper 16 bits and Swap
                // exchanging a word's bytes, 0x11223344 yields 0x44332211.
                w0 = LorlaRel.RTL.__Global.HiWord(w);
                w0 = LorlaRel.RTL.__Global.Swap(w0);
                w1 = (UInt16)w;
                w1 = LorlaRel.RTL.__Global.Swap(w1);
                UInt32 k = (UInt32)((w1 << 16) + w0);
                return k;
            }
        }

        [CLSCompliant(false)]
        public static UInt32 SwapShort2LongInt(UInt32 _val)
        {
            // Builds the same two swapped words as SwapLongInt and joins them with MakeLong, so
            // the word order of the result follows MakeLong's argument order.
            UInt16 w0 = LorlaRel.RTL.__Global.Swap(LorlaRel.RTL.__Global.HiWord(_val));
            UInt16 w1 = LorlaRel.RTL.__Global.Swap((UInt16)_val);
            UInt32 k = (UInt32)LorlaRel.RTL.__Global.MakeLong(w0, w1);
            return k;
        }

        /// <summary>
        /// Splits _str on commas and converts up to the first four tokens through ParamColor and
        /// ConvertColor, storing them in _iarr from index 0. It returns how many values were
        /// stored, so _iarr needs room for four entries.
        /// </summary>
        internal static int str2int_array(String _str, ref int[] _iarr)
        {
            int i;
            for (i = 0; i <= 3; i++)
            {
                _iarr[0] = 0;
            }

            DRAROVEL_Tokenizer tkz = new DRAROVEL_Tokenizer();
            int total;
            int count;
            try
            {
                tkz.ExecuteEx(_str, ',');
                // total is the last index to fill, capped at 3. For example, "1,2,3,4,5" gives
                // five tokens, total 3, four stored values and a return of 4. An empty token list
                // gives -1, the loop does not run and -1 is returned.
                total = LorlaRel.RTL.__Global.Min((tkz.Result.Count - 1), 3);
                count = total;
                for (i = 0; i <= total; i++)
                {
                    _iarr[i] = ConvertColor(ParamColor(tkz.Result[i], ConvertColor(0)));
                    count = i + 1;
                }

                return count;
            }
            finally
            {
                // The tokenizer is freed even when a conversion throws.
                Object obj1 = tkz; FreeObject(ref obj1); tkz = (DRAROVEL_Tokenizer)obj1;
            }
        }

        /// <summary>
        /// Scans for the first zero byte to decide how many bytes to decode as ASCII.
        /// </summary>
        internal static string cString(byte[] _ar)
        {
            int i, j = 0;
            for (i = 0; i <= ((_ar != null) ? _ar.Length : 0) - 1; i++)
            {
                if (_ar[i] == 0)
                {
                    j = i + 1;
                    break;
                }
            }

            String tmp;
            tmp = Encoding.ASCII.GetString(_ar, 0, j);
            return tmp;

        }

        /// <summary>
        /// Encoding.ASCII replaces characters outside the 7-bit range with '?'.
        /// </summary>
        internal static byte[] cBytes(String _txt)
        {
            byte[] ar = Encoding.ASCII.GetBytes(_txt);
            return ar;
        }
    }


    public static partial class __Global
    {

        /// <summary>
        /// Uses the viewer's own conversion when a viewer is attached. Otherwise, negative sizes
        /// count as pixels already and are returned as their magnitude (-5 gives 5), zero gives 0,
        /// and positive sizes are scaled by 96.
        /// </summary>
        internal static int twipsToPixels(DRAROVEL_LayerVector _layer, int _size)
        {
            double f;
            if (_layer.Viewer != null)
                return _layer.Viewer.TwipsToPixels(_size);
            else if (_size < 0)
                return -_size;
            else if (_size > 0)
            {
                f = 1.0 * _size * 96;
                // Up to 15, f stays at or below 1440 and the result is clamped to one pixel; for
                // example, 15 gives 1440 and returns 1. Above that, f is divided by MinsPerDay and
                // rounded.
                if (f > 1440)
                    return (int)LorlaRel.RTL.__Global.Round(f / MinsPerDay);
                else
                    return 1;
            }
            else return 0;
        }

        internal static T_BoundingRect IntExtent(int _xmin, int _ymin, int _xmax, int _ymax)
        {
            T_BoundingRect br;

            br.XMin = _xmin;
            br.YMin = _ymin;
            br.XMax = _xmax;
            br.YMax = _ymax;

            return br;
        }

        internal static DRAROVEL_StreamMode getStreamMode(Boolean _create)
        {
            DRAROVEL_StreamMode sm;
            if (_create)
                sm = DRAROVEL_StreamMode.gisStreamCreate;
            else
                sm = DRAROVEL_StreamMode.gisStreamRead;
            return sm;
        }

        /// <summary>
        /// Coordinates are widened to long before the subtraction and multiplication. A 100000 by
        /// 100000 rectangle therefore gives 1e10 without overflowing Int32.
        /// </summary>
        internal static double MITAB_AREA(T_BoundingRect _br)
        {
            long yMax, yMin, xMax, xMin;
            double r;
            xMin = _br.XMin;
            yMin = _br.YMin;
            xMax = _br.XMax;
            yMax = _br.YMax;
            r = (xMax - xMin) * (yMax - yMin);
            return r;
        }
    }

    //  TIFF TAGs

    public static partial class __Global
    {

        /// <summary>
        /// Read FileTIFF_Tag structure from stream.
        /// </summary>
        /// <param name="_stream">Source stream</param>
        /// <param name="_ft">Destination tag</param>
        /// <returns>Count of bytes read</returns>
        public static int ReadFT(DRAROVEL_BaseStream _stream,
                                ref DRAROVEL_FileTIFF_Tag _ft)
        {
            // Fields are read in file order as 2 + 2 + 4 + 4 bytes, so a complete classic
            // directory entry sums to 12. A smaller total signals a short read.
            int i;
            i = _stream.Read(ref _ft.Tag, 2) +
                _stream.Read(ref _ft.VarType, 2) +
                _stream.Read(ref _ft.Count, 4) +
                _stream.Read(ref _ft.Value, 4);
            return i;
        }

        /// <summary>
        /// Read FileTIFF_Tag64 structure from stream.
        /// </summary>
        /// <param name="_stream">Source stream</param>
        /// <param name="_ft">Destination tag</param>
        /// <returns>Count of bytes read</returns>
        [CLSCompliant(false)]
        public static int ReadFT64(DRAROVEL_BaseStream _stream,
                                  ref DRAROVEL_FileTIFF_Tag64 _ft)
        {
            // This 64-bit entry widens Count and Value to 8 bytes each, so a complete entry sums
            // to 20.
            int i;
            i = _stream.Read(ref _ft.Tag, 2) +
                _stream.Read(ref _ft.VarType, 2) +
                _stream.Read(ref _ft.Count, 8) +
                _stream.Read(ref _ft.Value, 8);
            return i;
        }

        public static int WriteFT(DRAROVEL_BaseStream _stream,
                                  ref DRAROVEL_FileTIFF_Tag _ft)
        {
            int i;

            // Writes the same 12-byte layout that ReadFT reads, in the same field order, and
            // returns the summed counts.
            i = _stream.Write(ref _ft.Tag, 2) +
                _stream.Write(ref _ft.VarType, 2) +
                _stream.Write(ref _ft.Count, 4) +
                _stream.Write(ref _ft.Value, 4);
            return i;
        }


        /// <summary>
        /// Read FileTIFF_TagGeo structure from stream.
        /// </summary>
        /// <param name="_stream">Source stream</param>
        /// <param name="_ftg">Destination geo tag</param>
        /// <returns>Count of bytes read</returns>
        public static int ReadFTG(DRAROVEL_BaseStream _stream,
                                  ref DRAROVEL_FileTIFF_TagGeo _ftg)
        {
            int i;
            // Geo tag record read in file order as 2 + 2 + 4 + 4 = 12 bytes.
            i = _stream.Read(ref _ftg.KeyID, 2) +
                _stream.Read(ref _ftg.TIFFTagLocation, 2) +
                _stream.Read(ref _ftg.Count, 4) +
                _stream.Read(ref _ftg.Value_Offset, 4);
            return i;
        }

        public static int WriteFTG(DRAROVEL_BaseStream _stream,
                                  ref DRAROVEL_FileTIFF_TagGeo _ftg)
        {
            int i;

            i = _stream.Write(ref _ftg.KeyID, 2) +
                _stream.Write(ref _ftg.TIFFTagLocation, 2) +
                _stream.Write(ref _ftg.Count, 4) +
                _stream.Write(ref _ftg.Value_Offset, 4);
            return i;
        }

        /// <summary>
        /// Read FileTIFF_GeoKey structure from stream.
        /// </summary>
        /// <param name="_stream">Source stream</param>
        /// <param name="_fgk">Destination geokey</param>
        /// <returns>Count of bytes read</returns>
        public static int ReadFGK(DRAROVEL_BaseStream _stream,
                                 ref DRAROVEL_FileTIFF_GeoKey _fgk)
        {
            int i;
            // GeoKey entry made of four 16-bit fields, 8 bytes in total.
            i = _stream.Read(ref _fgk.KeyID, 2) +
                _stream.Read(ref _fgk.KeyType, 2) +
                _stream.Read(ref _fgk.Count, 2) +
                _stream.Read(ref _fgk.Value_Index, 2);
            return i;
        }

        public static int WriteFGK(DRAROVEL_BaseStream _stream,
                                  ref DRAROVEL_FileTIFF_GeoKey _fgk)
        {
            int i;

            // Mirrors ReadFGK field for field, so the two must change together.
            i = _stream.Write(ref _fgk.KeyID, 2) +
                _stream.Write(ref _fgk.KeyType, 2) +
                _stream.Write(ref _fgk.Count, 2) +
                _stream.Write(ref _fgk.Value_Index, 2);
            return i;
        }
    }

#region get_b
    public static partial class __Global
    {

        internal static int get_b(IntPtr _src) //byte
        {
            // Reads one unsigned byte, so the result is in the range 0 to 255.
            return Marshal.ReadByte(_src);

        }

        internal static int get_b(System.IntPtr _src, int _off) //byte
        {
            return Marshal.ReadByte(_src + _off);

        }

        internal static int read_b(ref IntPtr _src) //byte
        {
            int tmp;
            tmp = Marshal.ReadByte(_src);
            // Advances the caller's pointer by one, so successive calls walk through a native
            // buffer.
            _src = new IntPtr(_src.ToInt64() + 1);
            return tmp;
        }
    }
#endregion

    public static partial class __Global
    {

        public static bool JSONObjectFindFirst(DRAROVEL_JSONObject _obj,
                                              ref DRAROVEL_JSONIter _iter)
        {
            // Starts a fresh iterator on the object and loads the first item's name and value. It
            // returns false when the object has no items.
            _iter.Iter = new DRAROVEL_JSONIterator(_obj.AsObject);
            _iter.Iter.First();

            DRAROVEL_JSONItem itm = _iter.Iter.GetIter();
            if (itm != null)
            {
                _iter.key = itm.Name;
                _iter.val = itm.Value;
                return true;
            }
            else
                return false;
        }

        public static bool JSONObjectFindFirst(String _key, DRAROVEL_JSONObject _obj,
                                                 ref DRAROVEL_JSONIter _iter
                                              )
        {
            _iter.Iter = new DRAROVEL_JSONIterator(_obj.AsObject);
            // Search positions the iterator. The result is true only when the current item's Name
            // equals _key exactly, but key and val are filled from the current item even when the
            // names differ.
            _iter.Iter.Search(_key);

            bool r;

            DRAROVEL_JSONItem itm = _iter.Iter.CurrentObj;
            if (itm != null)
            {
                r = (_iter.Iter.CurrentObj.Name == _key);

                _iter.key = _iter.Iter.CurrentObj.FName;
                _iter.val = _iter.Iter.CurrentObj.Value;

            }
            else
            {
                r = false;
            }

            return r;
        }

        /// <summary>
        /// Returns the value stored under _key, or null when no match is found. The iterator is
        /// closed in finally on both paths.
        /// </summary>
        public static DRAROVEL_JSONObject JSONObjectFind(String _key, DRAROVEL_JSONObject _root)
        {
            DRAROVEL_JSONIter it = new DRAROVEL_JSONIter();
            try
            {
                if (JSONObjectFindFirst(_key, _root, ref it))
                    return it.val;
                else
                    return null;
            }
            finally
            {
                JSONObjectFindClose(ref it);
            }
        }

        public static bool JSONObjectFindNext(ref DRAROVEL_JSONIter _iter)
        {
            // Advances and loads the next item. At the end it returns false and leaves key and val
            // from the previous item.
            _iter.Iter.Next();

            bool r;

            DRAROVEL_JSONItem itm = _iter.Iter.GetIter();
            if (itm != null)
            {
                _iter.key = itm.FName;
                _iter.val = itm.Value;
                r = true;
            }
            else
                r = false;

            return r;
        }

        /// <summary>
        /// Frees the iterator and drops the value reference. Every FindFirst creates an iterator,
        /// so this should follow each one whether it found something or not.
        /// </summary>
        public static void JSONObjectFindClose(ref DRAROVEL_JSONIter _iter)
        {
            DRAROVEL_JSONIterator j = _iter.Iter;
            Object o = j; FreeObject(ref o); j = (DRAROVEL_JSONIterator)o;
            _iter.val = null;
        }

        public static DRAROVEL_JSONType JSONObjectGetType(DRAROVEL_JSONObject _obj)
        {
            // A null object reports the JSON null type instead of throwing.
            return (_obj != null) ? _obj.FDataType : DRAROVEL_JSONType.gisGeoJSONTypeNull;
        }
    }



} // end of namespace

#pragma warning restore 1591
