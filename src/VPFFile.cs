/*
 * Reads a binary table file: a header giving its own length and byte order, a description, a
 * feature name and a list of column definitions, followed by rows whose fields are decoded by each
 * column's type character. The constructor opens a buffered read stream and parses the header
 * through doFile, which fills d_cols and d_dshoffset and sets the byte-order flag that read
 * applies to every multi-byte number. Row access works in two modes, chosen by getRowLength:
 * fixed-width rows are found by arithmetic from the header length, and if any column has negative
 * size, row offsets come from a separate index stream opened at construction. ReadFeature decodes
 * at whatever the current stream position is, so SetPosition (or Reset, ReadAllRows, GetRowFromId,
 * which call it) must place the stream at a row start first.
 */
namespace LorlaRel.NDK
{
    using LorlaRel.RTL;
    using System;
	using System.Text;
	using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class VPFFile : DRAROVEL_ObjectDisposable
    {
        #region "Nested types"

        #endregion "Nested types"

        #region "Private declarations"

        /// <summary>
        /// Byte-order marker read from the header; only 'L' matters, making read pass each
        /// multi-byte value through DataUtils.toBigEndian before decoding.
        /// </summary>
        private char d_INTEL;
        /// <summary>
        /// Column definitions in file order; ReadFeature decodes fields in this same order, and
        /// GetRowFromId takes the first entry as the id column.
        /// </summary>
        private DRAROVEL_ObjectList d_cols;
        private string d_desc;
        /// <summary>
        /// Header length decoded from the first four bytes; fixed-width rows start four bytes past
        /// this value.
        /// </summary>
        private int d_dshoffset;
        private DRAROVEL_Stream d_file;
        private string d_feature;
        private string d_path;
        /// <summary>
        /// Created only when getRowLength is negative, and then required by SetPosition to find row
        /// offsets.
        /// </summary>
        private VPFInputStream d_varIndex;
        /// <summary>
        /// Parses the whole header and leaves the stream just past the terminating ';' of the
        /// column list. The byte after the four length bytes is either the order marker followed by
        /// ';', or ';' alone, in which case 'L' is assumed.
        /// </summary>
        private void doFile() {
            byte[] buf = null;
            LorlaRel.RTL.__Global.SetLength(ref buf, 4);

            d_file.ReadBytesCnt(ref buf, 4);
            d_INTEL = readByte();
            char check = d_INTEL;

            if (d_INTEL == ';')
                d_INTEL = 'L';
            else
                check = readByte();

            // The length bytes are read before the marker, so they are converted here rather than
            // through read.
            if (d_INTEL == 'L')
                buf = DataUtils.toBigEndian(buf);

            d_dshoffset = DataUtils.decodeInt(buf);

            // When the first byte was ';', check already holds ';' and this passes.
            if (check != ';')
                throw new EGIS_Exception(
                    VPFFile_rsrc.__fmt(VPFFile_rsrc.GIS_RS_VF_SERIALIZE,
                        new string[] { "0, no data header" }),
                    "", 0
                );

            d_desc = readName(VPFFile_rsrc.GIS_RS_VF_DESC);
            d_feature = readName(VPFFile_rsrc.GIS_RS_VF_FEATURE);

            VPFColumn colum = readColumn();

            // Each column must be followed by ':'; readColumn returns null when it meets the ';'
            // that ends the list, which stops the loop.
            while (colum != null) {
                d_cols.Add(colum);

                check = readByte();

                if (check != ':') {
                    throw new EGIS_Exception(
                       VPFFile_rsrc.__fmt(VPFFile_rsrc.GIS_RS_VF_SERIALIZE,
                           new string[] { "1" }
                       ), "", 0
                   );
                }
                colum = readColumn();
            }
            // Any negative column size makes rows variable-width, so an index beside the data file
            // is opened.
            if (getRowLength() < 0) {
                d_varIndex = new VariableIndexInputStream(
                    indexPath(),
                    d_INTEL
                );
            }
        }
        /// <summary>
        /// Convert.ToChar throws unless exactly one character came back from the stream.
        /// </summary>
        private char readByte() {
            string data = "";
            d_file.ReadString(ref data, 1);
            return Convert.ToChar(data);
        }

        private double readDouble() {
            return DataUtils.decodeDouble(read(8));
        }
        /// <summary>
        /// NaN values and any decoding failure both come back as 0.
        /// </summary>
        private double readFloat() {
            double result;
            try {
                result = DataUtils.decodeFloat(read(4));
                if (__Global.IsNan(result)) {
                    result = 0;
                }
            } catch (System.Exception) {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// The ';' that ends the column list is consumed here, so doFile continues right after the
        /// header.
        /// </summary>
        private VPFColumn readColumn() {
            char val = readByte();
            if (val == ';') {
                return null;
            }

            // The first character was already read to test for ';', so it is put back in front of
            // the rest of the name.
            string name = (new String(val, 1)) + readName(VPFFile_rsrc.GIS_RS_VF_COLNAME);
            char type = readByte();
            val = readByte();
            if (val != ',') {
                throw new EGIS_Exception(
                    VPFFile_rsrc.GIS_RS_VF_NOSEPAR,
                    "", 0
                );
            }
            // A size equal to GIS_RS_VF_VARSIZE is replaced by GIS_RS_VF_UNDEF before being
            // converted to an integer.
            string size = LorlaRel.RTL.__Global.Trim(readName(VPFFile_rsrc.GIS_RS_VF_COLSIZE));
            if (size == VPFFile_rsrc.GIS_RS_VF_VARSIZE)
                size = VPFFile_rsrc.GIS_RS_VF_UNDEF;
            int elementsNumber = LorlaRel.RTL.__Global.StrToInt(size);
            char index = readByte();
            val = readByte();
            if (val != ',') {
                throw new EGIS_Exception(
                    VPFFile_rsrc.GIS_RS_VF_NOSEPAR,
                    "", 0
                );
            }
            string descr = readName(VPFFile_rsrc.GIS_RS_VF_COLDESC);
            string refTab = readName(VPFFile_rsrc.GIS_RS_VF_REFTABLE);
            string key = readName(VPFFile_rsrc.GIS_RS_VF_PRIKEY);
            string nullval = readName(VPFFile_rsrc.GIS_RS_VF_NULLVAL);

            return new VPFColumn(name, type, elementsNumber, index, descr, refTab, key, nullval);
        }

        private int readInt() {
            return DataUtils.decodeInt(read(4));
        }
        /// <summary>
        /// Reads characters up to and including the first one found in separators, which is
        /// consumed and not returned. A collected value equal to GIS_RS_VF_UNDEF is returned as "".
        /// </summary>
        private string readName(string separators) {
            StringBuilder result = new StringBuilder();

            try {
                char p = readByte();
                if (LorlaRel.RTL.__Global.Pos(new string(p, 1), separators) >= __Global.StringFirst()) {
                    // Only when the field is empty and ends on ':', the ':' is pushed back so that
                    // doFile's loop can still read it as the column terminator.
                    if (p == ':')
                        gotoBack(1);

                    return "";
                } else {
                    while (true)
                    {
                        if (LorlaRel.RTL.__Global.Pos(new string(p, 1), separators) >= __Global.StringFirst())
                            break;

                        result.Append(p);
                        p = readByte();
                    }
                    if (result.ToString() == VPFFile_rsrc.GIS_RS_VF_UNDEF) {
                        return "";
                    } else {
                        return result.ToString();
                    }
                }
            } finally {
                // The builder is freed after ToString has already produced the returned string.
                Object __ = (object)result;
                __Global.FreeObject(ref __);
                result = (StringBuilder)__;
            }
        }

        /// <summary>
        /// Reads size bytes at the current position and applies byte-order conversion when d_INTEL
        /// is 'L'; readShort, readInt and readDouble all go through here.
        /// </summary>
        private byte[] read(int size) {
            byte[] buf = null;
            LorlaRel.RTL.__Global.SetLength(ref buf, size);

            d_file.ReadBytesCnt(ref buf, size);
            if (d_INTEL == 'L')
              buf = DataUtils.toBigEndian(buf);
            return buf;
        }

        private ushort readShort() {
            return DataUtils.decodeShort(read(2));
        }
        /// <summary>
        /// The leading byte determines, through TripletId.calculateDataSize, how many more bytes
        /// follow; it is kept at index 0 and the rest are read into the buffer from index 1. These
        /// bytes bypass read, so no byte-order conversion applies.
        /// </summary>
        private TripletId readTriplet() {
            byte val = 0;
            d_file.Read(ref val, 1);
            int size = TripletId.calculateDataSize(val);
            byte[] b = null;
            LorlaRel.RTL.__Global.SetLength(ref b, size + 1);

            b[0] = val;
            if (size > 0)
                d_file.ReadBytesCnt(ref b, size, 1);

            return new TripletId(b);
        }
        /// <summary>
        /// Decodes one field of the given type at the current position; the loop body runs once. An
        /// unrecognised type character reads nothing and returns null.
        /// </summary>
        private FieldValue readValue(string name, char type, int dim) {
            FieldValue val;
            do {
                val = null;

                byte[] b = null;
                switch (type) {
                    case 'T':
                    case 'L':
                    case 'N':
                    case 'M':
                    case 'D':
                        {
                            // dim counts elements, so for example dim 3 with an element size of 2
                            // reads 6 bytes; a size of 0 yields a null-valued field without
                            // reading.
                            int size = dim * DataUtils.getDataTypeSize(type);
                            LorlaRel.RTL.__Global.SetLength(ref b, size);

                            if (size > 0)
                            {
                                d_file.ReadBytesCnt(ref b, size);
                                val = new FieldValue(name, __Global.VarToString(DataUtils.decodeData(b, type)), DRAROVEL_FieldType.gisFieldTypeString);
                            }
                            else
                                val = new FieldValue(name, LorlaRel.RTL.__Global.NullVar(), DRAROVEL_FieldType.gisFieldTypeString);
                        }
                        break;
                    case 'F':
                        val = new FieldValue(name, readFloat(), DRAROVEL_FieldType.gisFieldTypeFloat);
                        break;
                    case 'R':
                        val = new FieldValue(name, readDouble(), DRAROVEL_FieldType.gisFieldTypeFloat);
                        break;
                    case 'S':
                        val = new FieldValue(name, readShort(), DRAROVEL_FieldType.gisFieldTypeNumber);
                        break;
                    case 'I':
                        val = new FieldValue(name, readInt(), DRAROVEL_FieldType.gisFieldTypeNumber);
                        break;
                    // X consumes no bytes.
                    case 'X':
                        val = new FieldValue(name, LorlaRel.RTL.__Global.NullVar(), DRAROVEL_FieldType.gisFieldTypeString);
                        break;
                    case 'K':
                        val = new FieldValue(name, this.readTriplet());
                        break;
                    // C and Z read float coordinates, B and Y read doubles; C and B give 2D points
                    // with z set to 0, Z and Y give 3D points.
                    case 'C':
                        val = new FieldValue(name, readText(dim, 2, false));
                        break;
                    case 'B':
                        val = new FieldValue(name, readText(dim, 2, true));
                        break;
                    case 'Z':
                        val = new FieldValue(name, readText(dim, 3, false));
                        break;
                    case 'Y':
                        val = new FieldValue(name, readText(dim, 3, true));
                        break;
                }
            } while (false);
            return val;
        }
        /// <summary>
        /// The element count is a four-byte integer prefix. It is rejected when negative or larger
        /// than the number of bytes left, e.g. a count of 5 at position 90 of a 100-byte file is
        /// accepted.
        /// </summary>
        private FieldValue readVariableSizeValue(string name, char type) {
            int size = readInt();
            if (size < 0 || size > d_file.Size() - d_file.Position) {
                throw new EGIS_Exception(
                    VPFFile_rsrc.__fmt(VPFFile_rsrc.GIS_RS_VF_SERIALIZE,
                        new string[] { "2" }
                    ), "", 0
                );
            }
            return readValue(name, type, size);
        }
        /// <summary>
        /// Builds a list of size points, empty when size is 0. C# evaluates arguments left to
        /// right, so coordinates are consumed in x, y, z order.
        /// </summary>
        private Object readText(int size, int coords, bool first) {
            DRAROVEL_Point3DList points = new DRAROVEL_Point3DList();

            DRAROVEL_Point3D point3d = default(DRAROVEL_Point3D);
            for (int i = 0; i < size; i++)
            {
                switch (coords)
                {
                    case 2:
                        if (first)
                            point3d = __Global.GisPoint3D(readDouble(), readDouble(), 0);
                        else
                            point3d = __Global.GisPoint3D(readFloat(), readFloat(), 0);
                        break;
                    case 3:
                        if (first)
                            point3d = __Global.GisPoint3D(readDouble(), readDouble(), readDouble());
                        else
                            point3d = __Global.GisPoint3D(readFloat(), readFloat(), readFloat());
                        break;
                }
                points.Add(point3d);
            }
            return points;
        }
        /// <summary>
        /// Sums the fixed column sizes; any negative size makes the whole result -1, e.g. sizes 4,
        /// 8, 2 give 14 while 4, -2 give -1.
        /// </summary>
        private int getRowLength() {
            int size = 0;

            for (int i = 0; i < d_cols.Count; i++)
            {
                VPFColumn col = d_cols[i] as VPFColumn;
                int v = col.ColumnSize;
                if (v > -1)
                    size += v;
                else
                {
                    size = -1;
                    break;
                }
            }

            return size;
        }
        private string indexPath() {
            string path;

            string result = "";

            path = LorlaRel.RTL.__Global.ExtractFileName(d_path);
            // A data file named like GIS_RS_VF_VDT uses the fixed index name GIS_RS_VF_VDX in the
            // same directory.
            if (LorlaRel.RTL.__Global.LowerCase(path) == (VPFFile_rsrc.GIS_RS_VF_VDT).ToLower()) {
                result = __Global.GetPathDirSep(LorlaRel.RTL.__Global.ExtractFileDir(d_path))
                    + VPFFile_rsrc.GIS_RS_VF_VDX;
            } else {
                // Otherwise the last character of the file name is dropped and GIS_RS_VF_VIDX
                // appended.
                result = __Global.GetPathDirSep(LorlaRel.RTL.__Global.ExtractFileDir(d_path))
                    + LorlaRel.RTL.__Global.Copy(path, __Global.StringFirst(), (path != null ? path.Length : 0) - 1)
                    + VPFFile_rsrc.GIS_RS_VF_VIDX;
            }
            return result;
        }
        /// <summary>
        /// Moves the read position back by offset bytes.
        /// </summary>
        private void gotoBack(int offset) {
            d_file.Position = d_file.Position - offset;
        }

        #endregion "Private declarations"

        #region "Private declarations managment"

        /// <summary>
        /// Releases the stream, the column list and the index if it was created, before the base
        /// cleanup.
        /// </summary>
        protected override void doDestroy()
        {
            if (d_file != null) { Object __obj = (Object)(d_file      ); __Global.FreeObject(ref __obj); d_file       = (DRAROVEL_Stream      )__obj; }
            if (d_cols != null) { Object __obj = (Object)(d_cols      ); __Global.FreeObject(ref __obj); d_cols       = (DRAROVEL_ObjectList  )__obj; }
            if (d_varIndex != null) { Object __obj = (Object)(d_varIndex   ); __Global.FreeObject(ref __obj); d_varIndex    = (VPFInputStream   )__obj; }

            base.doDestroy();
        }

        #endregion "Private declarations managment"

        #region "Constructor"

        /// <summary>
        /// Opens the file for reading and parses its header immediately, so header errors surface
        /// as exceptions from this constructor.
        /// </summary>
        public VPFFile(
            string _path
        ) {
            d_cols = new DRAROVEL_ObjectList();
            d_dshoffset = 0;
            d_path = _path;
            d_file = new DRAROVEL_BufferedFileStream(
                d_path,
                DRAROVEL_StreamMode.gisStreamRead
            );
            doFile();
        }

        #endregion "Constructor"

        /// <summary>
        /// For fixed-width rows, true only if a whole row remains, e.g. size 100, position 86, row
        /// length 14 gives true, position 87 false. For variable-width rows one remaining byte is
        /// enough.
        /// </summary>
        public bool HasNext() {
            int length = getRowLength();
            if (length > 0) {
                return d_file.Size() >= (d_file.Position + length);
            } else {
                return d_file.Size() >= (d_file.Position + 1);
            }
        }

        /// <summary>
        /// Always returns a new feature, never null, so callers use HasNext to stop.
        /// </summary>
        public SimpleFeature ReadFeature() {
            SimpleFeature sf = new SimpleFeature();
            for (int i = 0; i < d_cols.Count; i++) {
                VPFColumn col = d_cols[i] as VPFColumn;
                int size = col.ColumnSize;
                // Columns of positive size or -2 are read with their declared element count, -1
                // columns read a count prefix first, and any other size is skipped without
                // reading.
                if (size > 0 || size == -2) {
                    sf.AddValue(readValue(col.Name, col.TypeChar, col.ElementsNumber));
                } else if (size == -1) {
                    sf.AddValue(readVariableSizeValue(col.Name, col.TypeChar));
                }
            }
            return sf;
        }

        /// <summary>
        /// Rows are numbered from 1. The first row is read without a HasNext check, and every later
        /// row only when HasNext allows.
        /// </summary>
        public DRAROVEL_ObjectList ReadAllRows() {
            SetPosition(1);
            DRAROVEL_ObjectList features = new DRAROVEL_ObjectList(true);
            SimpleFeature feature = ReadFeature();
            while (feature != null) {
                features.Add(feature);
                if (HasNext()) {
                    feature = ReadFeature();
                } else {
                    feature = null;
                }
            }
            return features;
        }

        public SimpleFeature GetRowFromId(
            string _idName,
            int _id
        ) {
            SimpleFeature result = null;

            // Fast path: when the requested name is the first column, row number _id is tried
            // directly and kept only if its id value matches.
            string idName = (d_cols[0] as VPFColumn).Name;
            if (_idName == idName) {
                SetPosition(_id);
                result = ReadFeature();
                FieldValue val = result.GetValue(_idName);
                if (val == null || val.AsInteger != _id) {
                    result = null;
                }
            }
            // Otherwise, or when the fast path misses, all rows are scanned from row 1;
            // non-matching features are freed, and null is returned if none matches.
            if (result == null) {
                SetPosition(1);
                SimpleFeature feature = ReadFeature();
                while (feature != null) {
                    if (feature.GetValue(_idName).AsInteger == _id) {
                        result = feature;
                        break;
                    }
                    Object __ = (Object)(feature);
                    __Global.FreeObject(ref __);
                    feature = (SimpleFeature)__;
                    if (HasNext()) {
                        feature = ReadFeature();
                    } else {
                        feature = null;
                    }
                }
            }

            return result;
        }

        public void Reset() {
            SetPosition(1);
        }

        /// <summary>
        /// Does nothing; resources are released in doDestroy.
        /// </summary>
        public void Close() {
        }

        /// <summary>
        /// Case-sensitive exact name match; the first match wins, and null is returned when none
        /// matches.
        /// </summary>
        public VPFColumn GetColumn(
            string _name
        ) {
            VPFColumn result = null;
            for (int i = 0; i < d_cols.Count; i++) {
                VPFColumn col = d_cols[i] as VPFColumn;
                if (col.Name == _name) {
                    result = col;
                    break;
                }

            }
            return result;
        }

        /// <summary>
        /// An index outside 0 to Count - 1 gives null.
        /// </summary>
        public VPFColumn GetColumn(
            int _index
        ) {
            VPFColumn result;
            if (_index >= 0 && _index < d_cols.Count) {
                result = d_cols[_index] as VPFColumn;
            } else {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Positions the stream at the start of 1-based row _pos.
        /// </summary>
        public void SetPosition(
            long _pos
        ) {
            if (getRowLength() < 0) {
                // Variable-width rows take their byte offset from the index entry for that row.
                VariableIndexRow vir = d_varIndex.ReadRow((int)_pos) as VariableIndexRow;
                d_file.Position = vir.Offset;
                Object __ = (Object)(vir);
                __Global.FreeObject(ref __);
                vir = (VariableIndexRow)__;
            } else {
                // The 4 skips the leading length bytes, e.g. d_dshoffset 200, row length 14, row 3
                // gives 200 + 4 + 2 * 14 = 232.
                d_file.Position = d_dshoffset + 4 + (_pos - 1) * getRowLength();
            }
        }

        /// <summary>
        /// Joins the file name, GIS_RS_VF_COL, each column's GetInfo separated by
        /// GIS_RS_VF_NEXTCOL, and a closing GIS_RS_VF_VERSEP.
        /// </summary>
        public string GetInfo() {
            int i;
            string result;

            result = __Global.GetFileName(d_path) + VPFFile_rsrc.GIS_RS_VF_COL;
            for (i = 0; i < d_cols.Count; i++) {
                result += (d_cols[i] as VPFColumn).GetInfo();
                if (i < d_cols.Count - 1)
                            result += VPFFile_rsrc.GIS_RS_VF_NEXTCOL;
                }
            result += VPFFile_rsrc.GIS_RS_VF_VERSEP;

            return result;
        }
        #region "DRAROVEL_Disposable"
        #endregion "DRAROVEL_Disposable"
    }
}
