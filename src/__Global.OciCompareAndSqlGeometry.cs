/*
 * Gathers several kinds of static helpers into one partial class. OCI interop helpers fetch the
 * first error record of a failed call and raise it as an EGIS_Exception. Other helpers move
 * strings and bytes between managed and unmanaged memory. Comparers that take two objects return
 * -1, 0 or 1 for sorting sites, triples, vertices, contour parts, string items and sub-layers, and
 * several accessors create shared objects on first use. Planar tests check points against extents
 * and polygons and intersect segments, while createShapeFromMsSql parses the SQL Server
 * serialization of spatial values into shapes and createSqlGeometry and createSqlGeography build
 * SQL Server spatial objects back from shapes; CPG files are read and written through the
 * cpgCodePages table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;
using LorlaRel.NDK;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        /// <summary>
        /// Message resource passed to _rsrc for every malformed-buffer exception thrown by
        /// createShapeFromMsSql: a buffer that is too short, an unknown version or a rejected first
        /// shape record.
        /// </summary>
        public static string GIS_RS_ERR_GEOMETRY;

        // OCIErrorGet goes through the OCI entry point loaded by DRAROVEL_DbOci (OCIErrorGetProc),
        // so the OCI client library is found by its name on every system.
        internal static int OCIErrorGet(
            System.IntPtr hndlp,        //dvoid *hndlp,
            uint recordno,              //ub4  recordno,               
            System.IntPtr sqlstate,     //text *sqlstate,
            ref int errcodep,           //sb4 *errcodep,
            System.IntPtr bufp,         //text *bufp,
            uint bufsiz,                //ub4  bufsiz,
            uint htype)                 //ub4  htype   
        {
            // The arguments map one to one onto the native call. The message of error record
            // recordno is written into bufp, at most bufsiz bytes, and its numeric code goes into
            // errcodep; the native status is returned unchanged.
            return ociProc<T_OCIErrorGet>(OCIErrorGetProc, "OCIErrorGet")(hndlp, recordno, sqlstate, ref errcodep, bufp, bufsiz, htype);
        }
        #region PtrToStringOCI
        // kernel32 exports no CopyMemory (it is a macro for RtlMoveMemory): the copy is done here.
        internal static unsafe void CopyMemory(System.IntPtr Dest, System.IntPtr Source, uint Count)
        {
            // Buffer.MemoryCopy takes the source first and the destination second, the reverse of
            // this method's parameters. The destination size is given as Count, so the caller must
            // make sure Dest really has Count writable bytes.
            Buffer.MemoryCopy((void*)Source, (void*)Dest, Count, Count);
        }

        /// <summary>
        /// Reads a null-terminated string from unmanaged memory, as UTF-16 when _unicode is set and
        /// as ANSI otherwise; a zero pointer gives null.
        /// </summary>
        internal static string PtrToStringOCI(IntPtr _p,
                              bool _unicode)
        {
            return _unicode ? Marshal.PtrToStringUni(_p) : Marshal.PtrToStringAnsi(_p);
        }

        /// <summary>
        /// Same read as the two-argument overload, then cut to at most _size characters; for
        /// example, a 10-character message with _size 4 keeps its first 4 characters. A null result
        /// stays null, since its length counts as 0.
        /// </summary>
        internal static string PtrToStringOCI(IntPtr _p,
                      int _size,
                      bool _unicode)
        {
            var result = _unicode ? Marshal.PtrToStringUni(_p) : Marshal.PtrToStringAnsi(_p);
            if ((result != null ? result.Length : 0) > _size)
                LorlaRel.RTL.__Global.SetLength(ref result, _size);
            return result;
        }

        /// <summary>
        /// Copies _size bytes from unmanaged memory into a new managed array. For zero or negative
        /// _size nothing is read and null, not an empty array, is returned.
        /// </summary>
        internal static byte[] PtrToBuf(IntPtr _p, int _size)
        {
            byte[] result = null;
            if (_size > 0)
            {
                LorlaRel.RTL.__Global.SetLength<byte>(ref result, _size);
                Marshal.Copy(_p, result, 0, _size);
            }

            return result;
        }
        #endregion

        #region MemoryHandling
        /// <summary>
        /// Copies a string into newly allocated unmanaged memory with a terminating null and
        /// reports its size in _size. The size counts characters without the terminator: "abc"
        /// gives 6 in Unicode mode and 3 in ANSI mode, and a null string gives 0 and IntPtr.Zero.
        /// The returned block must be released with FreeStringOCI or FreeString.
        /// </summary>
        internal static IntPtr StringToHGlobalOCI(string _s,
                                                  ref int _size,
                                                  bool _unicode)
        {
            IntPtr result;
            if (_unicode)
            {
                _size = (_s != null ? _s.Length : 0) * 2;
                result = Marshal.StringToHGlobalUni(_s);
            }
            else
            {
                _size = (_s != null ? _s.Length : 0);
                result = Marshal.StringToHGlobalAnsi(_s);
            }
            return result;
        }

        /// <summary>
        /// Releases a block from StringToHGlobalOCI or any other AllocHGlobal allocation;
        /// IntPtr.Zero is accepted and does nothing.
        /// </summary>
        internal static void FreeStringOCI(IntPtr _p)
        {
            Marshal.FreeHGlobal(_p);
        }

        /// <summary>
        /// Returns the address of element _offset of _buf without pinning the array. The caller has
        /// to keep the array pinned for as long as the address is used, or the garbage collector
        /// may move it.
        /// </summary>
        internal static IntPtr PtrToBufferOCI(byte[] _buf,
                                              int _offset)
        {
            IntPtr result = Marshal.UnsafeAddrOfPinnedArrayElement(_buf, _offset);
            return result;
        }

        /// <summary>
        /// Parameter order here is source then destination, while CopyMemory takes the destination
        /// first; the call below swaps them to match.
        /// </summary>
        internal static void CopyBufferOCI(IntPtr _source,
                                           IntPtr _dest,
                                           uint _count)
        {
            CopyMemory(_dest, _source, _count);
        }
        #endregion

        /// <summary>
        /// Same release as FreeStringOCI, for blocks allocated with AllocHGlobal or the
        /// StringToHGlobal methods.
        /// </summary>
        internal static void FreeString(IntPtr _p)
        {
            Marshal.FreeHGlobal(_p);
        }


        /// <summary>
        /// Turns an OCI status code into an exception. Status 0 returns quietly. Status -1
        /// (OCI_ERROR) and 1 (OCI_SUCCESS_WITH_INFO) both throw, using the message and code of the
        /// first record on the error handle. Any other status, such as -2 (OCI_INVALID_HANDLE),
        /// throws with the text "OCI" and the status itself as the code.
        /// </summary>
        internal static void checkError(int _res,
                    IntPtr _hError,
                    bool _unicode)
        {
            int errcode = 0;
            if (_res == 0) // ORA_SUCCESS = 0
                return;

            if (_res == -1 || _res == 1)
            {
                string errMsg = "";
                // Without an error handle no details can be fetched, so the exception carries an
                // empty message and code 0.
                if (_hError != IntPtr.Zero)
                {
                    // 1024 bytes is also the capacity handed to OCIErrorGet as bufsiz, so the
                    // message cannot run past the block.
                    IntPtr hBuf = Marshal.AllocHGlobal(1024);
                    try
                    {
                        // Two zero bytes make the buffer read as an empty string in both Unicode
                        // and ANSI mode if OCIErrorGet writes nothing.
                        Marshal.WriteInt16(hBuf, 0, (Int16)0);
                        // Record 1 is the first error record. Type 2 is OCI_HTYPE_ERROR, which
                        // tells OCI that _hError is an error handle. The status returned by this
                        // call is not checked.
                        OCIErrorGet(_hError, 1, IntPtr.Zero, ref errcode, hBuf, 1024, 2);
                        errMsg = PtrToStringOCI(hBuf, _unicode);
                    }
                    finally
                    {

                        // Freed in finally so the block is released even when reading the message
                        // throws; the exception below is built only after the block is freed.
                        Marshal.FreeHGlobal(hBuf);
                    }
                }

                throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_SERVER_ERROR),
                                         errMsg,
                                         errcode);
            }
            else
            {
                throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_SERVER_ERROR),
                                         "OCI",
                                         _res);

            }

        }
        /// <summary>
        /// Single shared labels registry, created on the first LabelsReg call and reused
        /// afterwards.
        /// </summary>
        internal static DRAROVEL_LabelsArea oLabelsReg;
        #region LabelsReg
        /// <summary>
        /// Global labels registry.
        /// </summary>
        /// <returns>
        /// Labels registry.
        /// </returns>
        internal static DRAROVEL_LabelsArea LabelsReg()
        {
            // Created on first use with a null argument to the constructor; later calls return the
            // same instance.
            if (oLabelsReg == null)
                oLabelsReg = new DRAROVEL_LabelsArea(null);

            DRAROVEL_LabelsArea result = oLabelsReg;
            return result;
        }
        #endregion LabelsReg
        #region D3DXVector3Init
        /// <summary>
        /// Fills the SharpDX vector one field at a time, giving the same value as new
        /// SharpDX.Vector3(_x, _y, _z).
        /// </summary>
        internal static SharpDX.Vector3 D3DXVector3Init(float _x, float _y, float _z)
        {
            SharpDX.Vector3 a;
            a.X = _x;
            a.Y = _y;
            a.Z = _z;
            return a;
        }
        #endregion
        #region PointsCompare
        /// <summary>
        /// Comparission of points.
        /// </summary>
        /// <param name="_p1"> point 1</param>
        /// <param name="_p2"> point 2</param>
        /// <returns>
        /// -1 - point 1 &lt; point 2,
        ///  0 - points are equal,
        ///  1 - point 1 &gt; point 2.
        /// </returns>
        internal static int PointsCompare(object _p1, object _p2)
        {
            int result;
            // Both arguments must be T_VoroSite items whose coord holds a DRAROVEL_Point3D, or the
            // casts throw InvalidCastException. Z is never looked at, so sites that differ only in
            // Z compare as equal.
            DRAROVEL_Point3D ptn1 = (DRAROVEL_Point3D)(((T_VoroSite)_p1).coord);
            DRAROVEL_Point3D ptn2 = (DRAROVEL_Point3D)(((T_VoroSite)_p2).coord);

            // Order is by Y first, with X used only to break ties: (5, 1) sorts before (0, 2)
            // because its Y is smaller, and (0, 2) sorts before (3, 2) by X.
            if (ptn1.Y < ptn2.Y)
                result = -1;
            else if (ptn1.Y > ptn2.Y)
                result = 1;
            else if (ptn1.X < ptn2.X)
                result = -1;
            else if (ptn1.X > ptn2.X)
                result = 1;
            else
                result = 0;
            return result;
        }
        #endregion PointsCompare

        #region TriplesCompare

        /// <summary>
        /// Comparission of triples.
        /// </summary>
        /// <param name="_t1"> triple 1</param>
        /// <param name="_t2"> triple 2</param>
        /// <returns>
        ///          -1 - triple 1 &lt; triple 2,
        ///           0 - triples are equal,
        ///           1 - triple 1 &gt; triple 2.   
        /// </returns>
        internal static int TriplesCompare(object _t1, object _t2)
        {
            int result;
            // Same ordering as PointsCompare, taken from the t member of T_Triple items: ascending
            // Y, then ascending X, with Z ignored.
            DRAROVEL_Point3D ptn1 = (DRAROVEL_Point3D)(((T_Triple)_t1).t);
            DRAROVEL_Point3D ptn2 = (DRAROVEL_Point3D)(((T_Triple)_t2).t);

            if (ptn1.Y < ptn2.Y)
                result = -1;
            else if (ptn1.Y > ptn2.Y)
                result = 1;
            else if (ptn1.X < ptn2.X)
                result = -1;
            else if (ptn1.X > ptn2.X)
                result = 1;
            else
                result = 0;
            return result;
        }

        #endregion TriplesCompare
        #region ForceShapeFixing
        /// <summary>
        /// Holds the mode last passed to GisTopologyForceShapeFixing; it is false until that method
        /// is called.
        /// </summary>
        internal static bool bForceShapeFixing;

        public static void GisTopologyForceShapeFixing(bool _mode)
        {
           bForceShapeFixing = _mode;
        }

        #endregion
        #region compareangles
        internal static int AnglesVerticesCompare(object _p1, object _p2)
        {
            int result;
            // Ascending order of EdgeAngle. Equal angles give 0, so their relative order is left
            // to the sort that uses this comparer.
            if (((T_CrossVertexDescriptor)_p1).EdgeAngle
                > ((T_CrossVertexDescriptor)_p2).EdgeAngle)
                result = 1;
            else if (((T_CrossVertexDescriptor)_p1).EdgeAngle
                < ((T_CrossVertexDescriptor)_p2).EdgeAngle)
                result = -1;
            else
                result = 0;
            return result;
        }
        #endregion compareangles
        #region partareacompare
        internal static int PartsAreasCompare(object _p1, object _p2)
        {
            int result;
            // Sorts parts by the absolute value of SignedArea2 in descending order, so the largest
            // part comes first whatever its orientation. For example, areas -50 and 20 give -1,
            // which places the -50 part ahead.
            if (Math.Abs(((T_ContourPart)_p1).SignedArea2)
                < Math.Abs(((T_ContourPart)_p2).SignedArea2))
                result = 1;
            else if (Math.Abs(((T_ContourPart)_p1).SignedArea2)
              > Math.Abs(((T_ContourPart)_p2).SignedArea2))
                result = -1;
            else
                result = 0;
            return result;
        }
        #endregion partareacompare

        #region partnumcompare
        internal static int PartsNumbersCompare(object _p1, object _p2)
        {
            int result;
            // Ascending order of PartNumber; equal numbers give 0.
            if (((T_ContourPart)_p1).PartNumber > ((T_ContourPart)_p2).PartNumber)
                result = 1;
            else if (((T_ContourPart)_p1).PartNumber
                < ((T_ContourPart)_p2).PartNumber)
                result = -1;
            else
                result = 0;
            return result;
        }
        #endregion partnumcompare

        /// <summary>
        /// Shared thread object returned by threadDrawViewer, created on the first request and
        /// reused afterwards.
        /// </summary>
        internal static DRAROVEL_ThreadClass othreadDraw;

        #region threadDrawViewer
        internal static DRAROVEL_ThreadClass threadDrawViewer()
        {
            if (othreadDraw == null)
                othreadDraw = new DRAROVEL_ThreadClass();

            DRAROVEL_ThreadClass result = othreadDraw;
            return result;
        }
        #endregion threadDrawViewer

        #region CompareIndexes
        /// <summary>
        /// Comparing stringsItem. If any of the strings is a number, items are compared as integers.
        /// </summary>
        /// <param name="_item1">Item1 to compare.</param>
        /// <param name="_item2">Item2 to compare.</param>
        /// <returns>
        /// -1 Item1 &lt;  Item2.
        ///  0 Item1 =  Item2.
        ///  1 Item1 &gt;  Item2.
        /// </returns>
        internal static int CompareIndexes(object _item1,
                                           object _item2)
        {
            int i1 = 0;
            int i2 = 0;
            // Both strings are always parsed. If either one is numeric, both are compared as
            // integers, so a non-numeric item falls back to 0. "abc" therefore sorts before "5",
            // and items with equal integer values are then ordered as text.
            bool ok1 = LorlaRel.RTL.__Global.TryStrToInt(((T_stringsItem)_item1).FString, out i1);
            bool ok2 = LorlaRel.RTL.__Global.TryStrToInt(((T_stringsItem)_item2).FString, out i2);
            if (ok1 || ok2)
            {
                // When the two values are equal, as with "07" and "7", neither branch returns, so
                // control falls through to the text comparison below instead of returning 0.
                if (i1 < i2)
                    return -1;
                else if (i1 > i2)
                    return 1;
            }
            // Items with equal integer values, or two non-numeric items, are compared as text,
            // without regard to case.
            return LorlaRel.RTL.__Global.CompareText(((T_stringsItem)_item1).FString, ((T_stringsItem)_item2).FString);
        }
        #endregion
        #region LOCAL_BMP
        /// <summary>
        /// Holds the bitmap most recently made by _create_bmp; each call replaces it with a new
        /// one.
        /// </summary>
        internal static System.Drawing.Bitmap LOCAL_BMP;

        internal static System.Drawing.Bitmap _create_bmp(int _width,
                                                          int _height)
            {
                // 32-bit ARGB gives the bitmap an alpha channel. Width and height must be
                // positive, or the Bitmap constructor throws ArgumentException.
                LOCAL_BMP = new System.Drawing.Bitmap(_width, _height, PixelFormat.Format32bppArgb);
                System.Drawing.Bitmap result = LOCAL_BMP;
                return result;
            }
        #endregion
        #region cp definitions
        /// <summary>
        /// Code page entry of a CPG file.
        /// </summary>
        internal class T_cpgCodePage
        {
            /// <summary>
            /// Code page identifier as stored in the file
            /// </summary>
            public string id;
            /// <summary>
            /// Code page number
            /// </summary>
            public int cp;
            /// <summary>
            /// Constructor of the object
            /// </summary>
            /// <param name="_id">Code page identifier.</param>
            /// <param name="_cp">Code page number.</param>
            public T_cpgCodePage(string _id, int _cp)
            {
                id = _id;
                cp = _cp;
            }
        };

        /// <summary>
        /// Lookup table used by read_CPG, which matches the id text, and by write_CPG, which
        /// matches the cp number; each id is the decimal form of its cp. Both lookups stop at the
        /// first match, so when a value appears twice the earlier entry is the one used.
        /// </summary>
        internal static T_cpgCodePage[] cpgCodePages =
{
            new T_cpgCodePage("37", 37),
            new T_cpgCodePage("437", 437),
            new T_cpgCodePage("500", 500),
            new T_cpgCodePage("708", 708),
            new T_cpgCodePage("737", 737),
            new T_cpgCodePage("775", 775),
            new T_cpgCodePage("850", 850),
            new T_cpgCodePage("852", 852),
            new T_cpgCodePage("855", 855),
            new T_cpgCodePage("857", 857),
            new T_cpgCodePage("858", 858),
            new T_cpgCodePage("860", 860),
            new T_cpgCodePage("861", 861),
            new T_cpgCodePage("862", 862),
            new T_cpgCodePage("863", 863),
            new T_cpgCodePage("864", 864),
            new T_cpgCodePage("865", 865),
            new T_cpgCodePage("866", 866),
            new T_cpgCodePage("869", 869),
            new T_cpgCodePage("870", 870),
            new T_cpgCodePage("874", 874),
            new T_cpgCodePage("875", 875),
            new T_cpgCodePage("932", 932),
            new T_cpgCodePage("936", 936),
            new T_cpgCodePage("950", 950),
            new T_cpgCodePage("1004", 1004),
            new T_cpgCodePage("1026", 1026),
            new T_cpgCodePage("1026", 1026),
            new T_cpgCodePage("1140", 1140),
            new T_cpgCodePage("1141", 1141),
            new T_cpgCodePage("1142", 1142),
            new T_cpgCodePage("1143", 1143),
            new T_cpgCodePage("1144", 1144),
            new T_cpgCodePage("1145", 1145),
            new T_cpgCodePage("1146", 1146),
            new T_cpgCodePage("1147", 1147),
            new T_cpgCodePage("1148", 1148),
            new T_cpgCodePage("1149", 1149),
            new T_cpgCodePage("1250", 1250),
            new T_cpgCodePage("1251", 1251),
            new T_cpgCodePage("1252", 1252),
            new T_cpgCodePage("1253", 1253),
            new T_cpgCodePage("1254", 1254),
            new T_cpgCodePage("1255", 1255),
            new T_cpgCodePage("1256", 1256),
            new T_cpgCodePage("1257", 1257),
            new T_cpgCodePage("1258", 1258),
            new T_cpgCodePage("1361", 1361),
            new T_cpgCodePage("10000", 10000),
            new T_cpgCodePage("10001", 10001),
            new T_cpgCodePage("10002", 10002),
            new T_cpgCodePage("10003", 10003),
            new T_cpgCodePage("10004", 10004),
            new T_cpgCodePage("10005", 10005),
            new T_cpgCodePage("10006", 10006),
            new T_cpgCodePage("10007", 10007),
            new T_cpgCodePage("10008", 10008),
            new T_cpgCodePage("10010", 10010),
            new T_cpgCodePage("10017", 10017),
            new T_cpgCodePage("10021", 10021),
            new T_cpgCodePage("10029", 10029),
            new T_cpgCodePage("10079", 10079),
            new T_cpgCodePage("10081", 10081),
            new T_cpgCodePage("10082", 10082),
            new T_cpgCodePage("12001", 12001),
            new T_cpgCodePage("20000", 20000),
            new T_cpgCodePage("20001", 20001),
            new T_cpgCodePage("20002", 20002),
            new T_cpgCodePage("20003", 20003),
            new T_cpgCodePage("20004", 20004),
            new T_cpgCodePage("20005", 20005),
            new T_cpgCodePage("20105", 20105),
            new T_cpgCodePage("20106", 20106),
            new T_cpgCodePage("20107", 20107),
            new T_cpgCodePage("20108", 20108),
            new T_cpgCodePage("20127", 20127),
            new T_cpgCodePage("20261", 20261),
            new T_cpgCodePage("20269", 20269),
            new T_cpgCodePage("20273", 20273),
            new T_cpgCodePage("20277", 20277),
            new T_cpgCodePage("20278", 20278),
            new T_cpgCodePage("20280", 20280),
            new T_cpgCodePage("20284", 20284),
            new T_cpgCodePage("20285", 20285),
            new T_cpgCodePage("20290", 20290),
            new T_cpgCodePage("20297", 20297),
            new T_cpgCodePage("20420", 20420),
            new T_cpgCodePage("20423", 20423),
            new T_cpgCodePage("20424", 20424),
            new T_cpgCodePage("20833", 20833),
            new T_cpgCodePage("20838", 20838),
            new T_cpgCodePage("20866", 20866),
            new T_cpgCodePage("20871", 20871),
            new T_cpgCodePage("20880", 20880),
            new T_cpgCodePage("20905", 20905),
            new T_cpgCodePage("21866", 21866),
            new T_cpgCodePage("20901", 20901),
            new T_cpgCodePage("20932", 20932),
            new T_cpgCodePage("20936", 20936),
            new T_cpgCodePage("20949", 20949),
            new T_cpgCodePage("21025", 21025),
            new T_cpgCodePage("21027", 21027),
            new T_cpgCodePage("21866", 21866),
            new T_cpgCodePage("22289", 22289),
            new T_cpgCodePage("29001", 29001),
            new T_cpgCodePage("37373", 37373),
            new T_cpgCodePage("38598", 38598),
            new T_cpgCodePage("50220", 50220),
            new T_cpgCodePage("50225", 50225),
            new T_cpgCodePage("50227", 50227),
            new T_cpgCodePage("50229", 50229),
            new T_cpgCodePage("50930", 50930),
            new T_cpgCodePage("50931", 50931),
            new T_cpgCodePage("50933", 50933),
            new T_cpgCodePage("50935", 50935),
            new T_cpgCodePage("50936", 50936),
            new T_cpgCodePage("50937", 50937),
            new T_cpgCodePage("50939", 50939),
            new T_cpgCodePage("51932", 51932),
            new T_cpgCodePage("51936", 51936),
            new T_cpgCodePage("51949", 51949),
            new T_cpgCodePage("52936", 52936),
            new T_cpgCodePage("54936", 54936),
            new T_cpgCodePage("57002", 57002),
            new T_cpgCodePage("57003", 57003),
            new T_cpgCodePage("57004", 57004),
            new T_cpgCodePage("57005", 57005),
            new T_cpgCodePage("57006", 57006),
            new T_cpgCodePage("57007", 57007),
            new T_cpgCodePage("57008", 57008),
            new T_cpgCodePage("57009", 57009),
            new T_cpgCodePage("57010", 57010),
            new T_cpgCodePage("57011", 57011),
            new T_cpgCodePage("65000", 65000),
            new T_cpgCodePage("65001", 65001)
};

        /// <summary>
        /// Returns the code page named by the first line of a CPG file. When the file is missing,
        /// empty or names an id that is not in cpgCodePages, _code_page is returned instead.
        /// Example: a first line of " 1251 " is trimmed to "1251" and gives 1251.
        /// </summary>
        internal static int read_CPG(string _path,
                                     int _code_page)
        {
            int result = _code_page;
            if (!(LorlaRel.RTL.__Global.FileExists(_path)))
                return result;
            string cpgs = null;
            var lst = new DRAROVEL_StringList();
            try
            {
                lst.LoadFromFile(_path);
                // An empty file yields an empty id, which no table entry matches, so the default
                // is kept.
                if (lst.Count >= 1)
                    cpgs = lst[0].Trim();
                else
                    cpgs = "";

                foreach (T_cpgCodePage item in cpgCodePages)
                {
                    // The match is on text, so a line such as "01251" does not match the id "1251"
                    // and leaves the default.
                    if (LorlaRel.RTL.__Global.CompareText(item.id, cpgs) == 0)
                    {
                        result = item.cp;
                        break;
                    }
                }
                return result;
            }
            finally
            {
                // The list is released in finally, also when LoadFromFile throws; the exception
                // still reaches the caller.
                object obj = lst;
                FreeObject(ref obj);
            }
        }

        /// <summary>
        /// Writes the id of _code_page as the only text of the file at _path. A code page with no
        /// entry in cpgCodePages writes nothing: no file is created and an existing file is left as
        /// it is.
        /// </summary>
        internal static void write_CPG(string _path,
                                        int _code_page)
        {
            string res = "";
            foreach (T_cpgCodePage item in cpgCodePages)
            {
                if (item.cp == _code_page)
                {
                    res = item.id;
                    break;
                }
            }
            if (res != "")
            {
                var lst = new DRAROVEL_StringList();
                try
                {
                    lst.Text = res;
                    lst.SaveToFile(_path);
                }
                finally
                {
                    object obj = lst;
                    FreeObject(ref obj);
                }
            }
        }
        #endregion
        #region TilesCompare

        /// <summary>
        /// Comparison of levels.
        /// </summary>
        /// <param name="_p1">Level 1.</param>
        /// <param name="_p2">Level 2.</param>
        /// <returns>
        /// 1 - level 1 &gt; level 2,
        /// 0 - levels are equal,
        /// -1 - level 1 &lt; level 2.
        /// </returns>
        internal static int TilesCompare(object _p1,
                                         object _p2)
        {
            // Ascending order of iLevel, so lower levels come first.
            int result;
            if (((T_subLayer)_p1).iLevel > ((T_subLayer)_p2).iLevel)
                result = 1;
            else if (((T_subLayer)_p1).iLevel
                < ((T_subLayer)_p2).iLevel)
                result = -1;
            else
                result = 0;
            return result;
        }
        #endregion TilesCompare

        #region GisIsPointInsideExtent
        /// <summary>
        /// Check if point is inside extent.
        /// </summary>
        /// <param name="_ptg">
        /// checked point
        /// </param>
        /// <param name="_extent">
        /// source extent
        /// </param>
        /// <returns>
        /// true if point is inside extent
        /// </returns>
        public static bool GisIsPointInsideExtent(DRAROVEL_Point _ptg,
                                                  DRAROVEL_Extent _extent)
        {
            // Bounds are inclusive on all four sides: with an extent of 0..10 on both axes, (10,
            // 0) is inside and (10.5, 0) is not.
            bool result;
            if (
                     _ptg.X >= _extent.XMin && _ptg.X <= _extent.XMax
                     && _ptg.Y >= _extent.YMin && _ptg.Y <= _extent.YMax
                 )
                result = true;
            else
                result = false;
            return result;
        }
        #endregion GisIsPointInsideExtent

        #region GisIsPointInsidePolygon
        /// <summary>
        /// Returns true if point is inside polygon.
        /// </summary>
        /// <param name="_ptg">
        /// point to test.
        /// </param>
        /// <param name="_shape">
        /// polygon to test.
        /// </param>
        /// <returns>
        /// true if point inside polygon; otherwise false.
        /// </returns>
        public static bool GisIsPointInsidePolygon(DRAROVEL_Point _ptg,
                                                   DRAROVEL_ShapePolygon _shape)
        {
            // Part -1 tells the three-argument overload to test every part.
            bool result = GisIsPointInsidePolygon(_ptg, _shape, -1);
            return result;
        }

        /// <summary>
        /// Returns true if point is inside polygon
        /// </summary>
        /// <param name="_ptg">
        /// point to test.
        /// </param>
        /// <param name="_shape">
        /// polygon to test.
        /// </param>
        /// <param name="_part">
        /// part number to test
        /// </param>
        /// <returns>
        /// true if point inside polygon; otherwise false.
        /// </returns>
        /// <exception cref="LorlaRel.RTL.EArgumentOutOfRangeException">
        /// part outside of shape parts range
        /// </exception>
        public static bool GisIsPointInsidePolygon(DRAROVEL_Point _ptg,
                                                   DRAROVEL_ShapePolygon _shape,
                                                   int _part)
        {
            int p, part_cnt, prt_size, j, icnt;
            DRAROVEL_Point prev_pt, cur_pt;
            int prt1, prt2;
            bool result = false;
            // A null shape or a shape of any other type gives false without further checks.
            if ((_shape == null) || (_shape.ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon))
                return result;
            var extent = _shape.Extent;
            // A shape whose extent has no width and no height covers a single location. The point
            // counts as inside only if it equals that location exactly.
            if (extent.XMax == extent.XMin && extent.YMax == extent.YMin)
            {
                if (extent.XMax == _ptg.X && extent.YMax == _ptg.Y)
                    result = true;
                return result;
            }
            part_cnt = _shape.GetNumParts();
            // A negative _part selects parts 0 to part_cnt - 1; any other value tests just that
            // one part.
            if (_part < 0)
            {
                prt1 = 0;
                prt2 = part_cnt - 1;
            }
            else
            {
                prt1 = _part;
                prt2 = _part;
            }
            if (prt2 > part_cnt - 1)
                prt2 = 1;
            // Each part toggles the result when its crossing count is odd. A point inside an outer
            // ring and also inside a hole ring therefore ends up outside, because the two toggles
            // cancel.
            for (p = prt1; p <= prt2; p++)
            {
                prt_size = _shape.GetPartSize(p);
                // Starting prev_pt at the last vertex makes the first edge the closing edge from
                // the last vertex back to the first, so rings need not repeat their first point.
                prev_pt = _shape.GetPoint(p, prt_size - 1);
                icnt = 0;
                for (j = 0; j <= prt_size - 1; j++)
                {
                    cur_pt = _shape.GetPoint(p, j);

                    // An edge counts only if it straddles the horizontal line through the point,
                    // with its lower end included and its upper end excluded. A vertex lying on
                    // that line is thus counted once, not twice. Horizontal edges never pass this
                    // test, so the division below never divides by zero.
                    if (((cur_pt.Y <= _ptg.Y) && (_ptg.Y < prev_pt.Y))
                        || ((prev_pt.Y <= _ptg.Y) && (_ptg.Y < cur_pt.Y))
                        )
                    {
                        // Counts the edge when its crossing with the horizontal line lies to the
                        // right of the point, which amounts to casting a ray towards +X. Example:
                        // for the square (0,0),(10,0),(10,10),(0,10) and the point (5,5), only the
                        // right edge crosses to the right, at X = 10 > 5, giving one crossing, so
                        // the point is inside.
                        if (_ptg.X < (((prev_pt.X - cur_pt.X)
                            * (_ptg.Y - cur_pt.Y)) / (prev_pt.Y - cur_pt.Y))
                            + cur_pt.X
                            )
                            icnt++;
                    }
                    // prev_pt takes the coordinates of the current vertex so that the next
                    // iteration tests the following edge.
                    prev_pt.X = cur_pt.X;
                    prev_pt.Y = cur_pt.Y;
                }
                if ((icnt % 2) == 1)
                    result = !result;
            }
            
            return result;
        }

        #endregion GisIsPointInsidePolygon

        #region LinesIntersection
        #region GisIsLinesCommonPoint
        /// <summary>
        /// Returns true if two lines has common point.
        /// </summary>
        /// <param name="_line1">
        /// <![CDATA[DRAROVEL_Line to test.]]>
        /// </param>
        /// <param name="_line2">
        /// <![CDATA[DRAROVEL_Line to test.]]>
        /// </param>
        /// <returns>
        /// Returns true if two lines has common point.
        /// </returns>
        public static bool GisIsLinesCommonPoint(DRAROVEL_Line _line1,
                                                 DRAROVEL_Line _line2)
        {
            double T1, T2;
            // T1 is the cross product of the two direction vectors. A value of 0 means the
            // segments are parallel, collinear or one of them has zero length, and false is
            // returned even for collinear segments that overlap.
            T1 = (_line1.B.X - _line1.A.X) * (_line2.B.Y - _line2.A.Y)
                    - (_line1.B.Y - _line1.A.Y) * (_line2.B.X - _line2.A.X);
            if (T1 == 0)
                return false;
            // T2 first holds the position of the crossing along _line1, 0 at A and 1 at B, and is
            // then reused for the position along _line2. Both must lie in 0..1 inclusive, so
            // segments that touch only at an end point also count.
            T2 = ((_line1.A.Y - _line2.A.Y) * (_line2.B.X - _line2.A.X)
                    - (_line1.A.X - _line2.A.X) * (_line2.B.Y - _line2.A.Y)) / T1;
            if ((T2 >= 0) && (T2 <= 1))
            {
                T2 = ((_line1.A.Y - _line2.A.Y) * (_line1.B.X - _line1.A.X)
                    - (_line1.A.X - _line2.A.X) * (_line1.B.Y - _line1.A.Y)) / T1;
                if ((T2 >= 0) && (T2 <= 1))
                    return true;
            }
            return false;
        }
        #endregion GisIsLinesCommonPoint

        #region GisGetLinesCrossing
        /// <summary>
        /// Returns true if two lines crosses.
        /// </summary>
        /// <param name="_line1">
        /// <![CDATA[DRAROVEL_Line to test.]]>
        /// </param>
        /// <param name="_line2">
        /// <![CDATA[DRAROVEL_Line to test.]]>
        /// </param>
        /// <param name="_ptg">
        /// crosspoint
        /// </param>
        /// <returns>
        /// Returns true if two lines crosses.
        /// </returns>
        public static bool GisGetLinesCrossing(DRAROVEL_Line _line1,
                                               DRAROVEL_Line _line2,
                                               ref DRAROVEL_Point _ptg)
        {
            double T;
            double S1, S2;

            // Same parametric solution as GisIsLinesCommonPoint: T is the cross product of the
            // directions, S1 the position along _line1 and S2 the position along _line2.
            T = (_line1.B.X - _line1.A.X) * (_line2.B.Y - _line2.A.Y)
                - (_line1.B.Y - _line1.A.Y) * (_line2.B.X - _line2.A.X);
            // Parallel or collinear segments return false and leave _ptg unchanged.
            if (T == 0)
                return false;
            S1 = ((_line1.A.Y - _line2.A.Y) * (_line2.B.X - _line2.A.X)
                    - (_line1.A.X - _line2.A.X) * (_line2.B.Y - _line2.A.Y)) / T;
            if ((S1 >= 0) && (S1 <= 1))
            {
                S2 = ((_line1.A.Y - _line2.A.Y) * (_line1.B.X - _line1.A.X)
                        - (_line1.A.X - _line2.A.X) * (_line1.B.Y - _line1.A.Y)) / T;
                if ((S2 >= 0) && (S2 <= 1))
                {
                    // The crossing point is found by moving S1 of the way along _line1. Example:
                    // (0,0)-(2,2) and (0,2)-(2,0) give T = -8 and S1 = S2 = 0.5, so _ptg becomes
                    // (1, 1).
                    _ptg.X = _line1.A.X + S1 * (_line1.B.X - _line1.A.X);
                    _ptg.Y = _line1.A.Y + S1 * (_line1.B.Y - _line1.A.Y);
                    return true;
                }
            }
            // When the crossing does not lie within both segments, _ptg keeps the value it had.
            return false;
        }
        #endregion
        #endregion LinesIntersection
        #region auto_round
        /// <summary>
        /// Picks a RoundTo digit from the size of _var, going from -5 for values in [0.1, 1) up to
        /// 0 for values of 10000 and above. Values below 0.1, including all negative values, are
        /// returned unchanged. Example: 12.3456789 lies in [10, 100) and is passed to RoundTo with
        /// -3.
        /// </summary>
        internal static double auto_round(double _var)
        {
            double result;
            if (_var < 0.1)
                result = _var;
            else if (_var < 1)
                result = LorlaRel.RTL.__Global.RoundTo(_var, -5);
            else if (_var < 10)
                result = LorlaRel.RTL.__Global.RoundTo(_var, -4);
            else if (_var < 100)
                result = LorlaRel.RTL.__Global.RoundTo(_var, -3);
            else if (_var < 1000)
                result = LorlaRel.RTL.__Global.RoundTo(_var, -2);
            else if (_var < 10000)
                result = LorlaRel.RTL.__Global.RoundTo(_var, -1);
            else
                result = LorlaRel.RTL.__Global.RoundTo(_var, 0);
            return result;
        }

        #endregion

        /// <summary>
        /// The destination gets a new field list filled from the source only if the source has one.
        /// Otherwise the destination's mappedFields is left as it was, not cleared.
        /// </summary>
        internal static void copy_Fields(DRAROVEL_Shape _src,
                                         DRAROVEL_Shape _dst)
        {
            if (_src.mappedFields != null)
            {
                _dst.mappedFields = new DRAROVEL_FieldList();
                _src.mappedFields.CopyTo(_dst.mappedFields);
            }
        }

        /// <summary>
        /// Same rule as copy_Fields for the parameter sections: a new vector assigned from the
        /// source, or no change when the source has none.
        /// </summary>
        internal static void copy_Params(DRAROVEL_Shape _src,
                                         DRAROVEL_Shape _dst)
        {
            if (_src.FParams != null)
            {
                _dst.FParams = new DRAROVEL_ParamsSectionVector();
                _dst.FParams.Assign(_src.FParams);
            }
        }

        /// <summary>
        /// First makes sure every container on _dest exists, then assigns only the sections that
        /// _source reports having and sets the matching flag. Sections the source lacks keep the
        /// destination's existing content and flag.
        /// </summary>
        internal static void copy_MultiPatch(DRAROVEL_ShapeMultiPatch _source,
                                              DRAROVEL_ShapeMultiPatch _dest)
        {
                if (_dest.FMaterials == null)
                    _dest.FMaterials = new DRAROVEL_Materials();
                if (_dest.FTextures == null)
                    _dest.FTextures = new DRAROVEL_Textures();
                if (_dest.FNormals == null)
                    _dest.FNormals = new DRAROVEL_Normals();
                if (_dest.FPartDescriptors == null)
                    _dest.FPartDescriptors = new DRAROVEL_PartDescriptors();
                if (_source.HasMaterials)
                {
                    _dest.FMaterials.Assign(_source.Materials);
                    _dest.FHasMaterials = true;
                }
                if (_source.HasTextures)
                {
                    _dest.FTextures.Assign(_source.Textures);
                    _dest.FHasTextures = true;
                }
                if (_source.HasNormals)
                {
                    _dest.FNormals.Assign(_source.Normals);
                    _dest.FHasNormals = true;
                }
                if (_source.HasPartDescriptors)
                {
                    _dest.FPartDescriptors.Assign(_source.PartDescriptors);
                    _dest.HasPartDescriptors = true;
                }
            }
        #region SQLgeometry creation
        /// <summary>
        /// Create a LorlaRel Shape from a MS SQL buffer.
        /// </summary>
        /// <param name="_buf">
        /// Pointer to the buffer.
        /// </param>
        /// <param name="_size">
        /// Size of buffer.
        /// </param>
        /// <returns>
        /// Shape object.
        /// </returns>
        public static DRAROVEL_Shape GisCreateShapeFromSqlGeometry(byte[] _buf,
                                                               int _size)
        {
            // Passes false as _reverse, which createShapeFromMsSql forwards to every point reader.
            DRAROVEL_Shape result = createShapeFromMsSql(_buf, _size, false);
            return result;
        }

        /// <summary>
        /// Create a LorlaRel Shape from a MS SQL buffer.
        /// </summary>
        /// <param name="_buf">
        /// Pointer to the buffer.
        /// </param>
        /// <param name="_size">
        /// Size of the buffer.
        /// </param>
        /// <returns>
        /// Shape object.
        /// </returns>
        public static DRAROVEL_Shape GisCreateShapeFromSqlGeography(byte[] _buf,
                                                                int _size)
        {
            // Same parsing as GisCreateShapeFromSqlGeometry, with _reverse set to true for
            // geography buffers.
            DRAROVEL_Shape result = createShapeFromMsSql(_buf, _size, true);
            return result;
        }

        /// <summary>
        /// Export shape to SqlGeometry buffer.
        /// </summary>
        /// <param name="_shp">
        /// Shape object.
        /// </param>
        public static void GisExportShapeToSqlGeometry(DRAROVEL_Shape _shp,
                                                       int _srid,
                                                       ref object _mso)
        {
            GisExportShapeToMSO(_shp, _srid, false, ref _mso);
        }

        /// <summary>
        /// Export shape to SqlGeography buffer.
        /// </summary>
        /// <param name="_shp">
        /// Shape object.
        /// </param>
        public static void GisExportShapeToSqlGeography(DRAROVEL_Shape _shp,
                                                        int _srid,
                                                        ref object _mso)
        {
            GisExportShapeToMSO(_shp, _srid, true, ref _mso);
        }

        /// <summary>
        /// Export shape to SqlGeometry buffer.
        /// </summary>
        /// <param name="_shp">Shape object</param>
        /// <param name="_srid">Spatial reference identifier of the result.</param>
        /// <param name="_reverse">
        /// True returns SqlGeography
        /// </param>
        /// <param name="_mso">Resulting object.</param>
        public static void GisExportShapeToMSO(DRAROVEL_Shape _shp, int _srid, bool _reverse, ref object _mso)
        {
            // No exception leaves this method. Any failure while building the object sets _mso to
            // the Null value of the requested type, so callers must test for Null rather than
            // catch.
            try
            {
                if (_reverse)
                {
                    try
                    {
                        _mso = createSqlGeography(_shp, _srid);
                    }
                    catch
                    {
                        _mso = Microsoft.SqlServer.Types.SqlGeography.Null;
                    }
                }
                else
                {
                    try
                    {
                        _mso = createSqlGeometry(_shp, _srid);
                    }
                    catch
                    {
                        _mso = Microsoft.SqlServer.Types.SqlGeometry.Null;
                    }
                }
            }
            catch
            {
                if (_reverse)
                {
                    _mso = Microsoft.SqlServer.Types.SqlGeography.Null;
                }
                else
                {
                    _mso = Microsoft.SqlServer.Types.SqlGeometry.Null;
                }
            }
        }
        #endregion
        #region build from sdo

        /// <summary>
        /// Build shape from SDO object.
        /// </summary>
        /// <param name="_shp">Shape object</param>
        /// <param name="_sdo">
        /// SdoGeometry object
        /// </param>
        public static void GisBuildShapeFromSdo(DRAROVEL_Shape _shp, DRAROVEL_SdoGeometry _sdo)
        {
            // addSdoGeometry may change curved through its ref argument; the value is not read
            // afterwards.
            bool curved = false;

            // A null geometry or a null shape returns with the shape unchanged.
            if (_sdo == null)
                return;

            if (_shp == null)
                return;

            // The direct point path runs only when the SDO object carries a point and the target
            // is a point shape. Every other combination goes through addSdoGeometry with the SDO's
            // GType.
            if (_sdo.HasPoint && (_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint))
            {
                // Edits are bracketed by Lock and Unlock in the internal lock mode, and a new part
                // is opened before its single 3D point is added.
                _shp.Lock(DRAROVEL_Lock.gisLockInternal);
                _shp.AddPart();
                _shp.AddPoint3D(_sdo.Point);
                _shp.Unlock();
            }
            else
            {
                addSdoGeometry(_sdo.GType, ref curved, _shp, _sdo);
            }
            
        }
        #endregion

        /// <summary>
        /// Parses the SQL Server CLR serialization of a geometry or geography. The header holds a
        /// 4-byte SRID, a version byte and a flags byte. Flag 0x08 marks a single point and 0x10 a
        /// single two-point segment, both stored without counts. Any other value has counted
        /// sections for points, Z values, M values, figures and shapes, plus segments in version 2.
        /// Null is returned when a count is zero or negative; a short buffer, unknown version,
        /// rejected first record or unknown type throws.
        /// </summary>
        internal static DRAROVEL_Shape createShapeFromMsSql(byte[] _buf, int _size, bool _reverse)
        {
            byte flags;
            byte version;
            byte gtype;
            int offst;
            int iM;
            int iNum;
            DRAROVEL_DimensionType dim;
            int pos = 0;
            int srs;
            int ptsz;
            int xsOff;
            int zsOff;
            int msOff;
            bool zFlag;
            bool mFlag;
            bool zmFlag;
            int nPoints;
            int nSegments = 0;

            DRAROVEL_Shape result = null;

            // 10 bytes cover the 6-byte header plus the first 4-byte count, the least that a
            // buffer with counts can hold.
            if (_size < 10)
                throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_GEOMETRY), "", 0);

            readSrid(0, _buf);
            version = readByte(4, _buf);

            // Only versions 1 and 2 are accepted; the segment section read further down exists
            // only in version 2.
            if ((version != 1) && (version != 2))
                throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_GEOMETRY), "", 0);

            flags = readByte(5, _buf);

            // Bit 0x01 says Z values are present and bit 0x02 says M values are. Together they set
            // the dimension type of the new shape and decide whether the 3D point readers are
            // used.
            zFlag = ((flags & 0x01) == 0x01);
            mFlag = ((flags & 0x02) == 0x02);
            zmFlag = zFlag || mFlag;
            // Each point stores X and Y as two 8-byte doubles, 16 bytes in all. Z and M values sit
            // in separate arrays of 8-byte values after all the points.
            ptsz = 16;

            if (zFlag && mFlag)
                dim = DRAROVEL_DimensionType.gisDimensionTypeZM;
            else if (zFlag)
                dim = DRAROVEL_DimensionType.gisDimensionTypeZ;
            else if (mFlag)
                dim = DRAROVEL_DimensionType.gisDimensionTypeM;
            else
                dim = DRAROVEL_DimensionType.gisDimensionType2D;

            if ((flags & 0x08) == 0x08)    // single point
            {
                // Single point layout: X and Y start at offset 6, zsOff is 22 and msOff is 30.
                xsOff = 6;      // first point offset
                zsOff = xsOff + ptsz;
                msOff = zsOff + 8;
                if (_size < 6 + ptsz - 1)
                    throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_GEOMETRY), "", 0);

                result = new DRAROVEL_ShapePoint(null, null, false, -1, null, dim);
                try
                {
                    // The shape is locked for internal editing while its part and point are added,
                    // and it is unlocked in finally even if reading a point throws.
                    result.Lock(DRAROVEL_Lock.gisLockInternal);
                    result.AddPart();
                    // With Z or M present, the 3D reader also takes zsOff and msOff; otherwise
                    // only X and Y are read.
                    if (zmFlag)
                        result.AddPoint3D(f_fSDE_GETPOINT(0, _reverse, zFlag, mFlag, xsOff, ptsz, _buf, zsOff, msOff));
                    else
                        result.AddPoint(f_SDE_GETPT(0, _reverse, xsOff, ptsz, _buf));
                }
                finally
                {
                    result.Unlock();
                }

            }
            else if ((flags & 0x10) == 0x10)    // single line
            {
                // Single segment layout: two points of 16 bytes each from offset 6, zsOff at 38
                // and msOff at 54, which leaves 16 bytes for the two Z values.
                xsOff = 6;
                zsOff = xsOff + 2 * ptsz;
                msOff = zsOff + 16;
                if (_size < 6 + 2 * ptsz - 1)
                    throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_GEOMETRY), "", 0);

                result = new DRAROVEL_ShapeArc(null, null, false, -1, null, dim);
                try
                {
                    result.Lock(DRAROVEL_Lock.gisLockInternal);
                    result.AddPart();
                    if (zmFlag)
                    {
                        result.AddPoint3D(f_fSDE_GETPOINT(0, _reverse, zFlag, mFlag, xsOff, ptsz, _buf, zsOff, msOff));
                        result.AddPoint3D(f_fSDE_GETPOINT(1, _reverse, zFlag, mFlag, xsOff, ptsz, _buf, zsOff, msOff));
                    }
                    else
                    {
                        result.AddPoint(f_SDE_GETPT(0, _reverse, xsOff, ptsz, _buf));
                        result.AddPoint(f_SDE_GETPT(1, _reverse, xsOff, ptsz, _buf));
                    }
                }
                finally
                {
                    result.Unlock();
                }
            }
            else
            {
                // srs is the point count. Example with 3 points and Z only: points take bytes
                // 10..57, Z values 58..81 and the figure count 82..85, so offst ends at 86.
                srs = (int)readInteger(6, _buf);
                if (srs <= 0)
                    return result;
                xsOff = 10;
                offst = xsOff;
                offst += ptsz * srs;
                zsOff = offst;
                if (zFlag)
                    offst += 8 * srs;
                msOff = offst;
                if (mFlag)
                    offst += 8 * srs;
                // offst now points just past the figure count, whose value is read from offst - 4.
                offst += 4;

                if (_size < offst)
                    throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_GEOMETRY), "", 0);

                iM = (int)readInteger(offst - 4, _buf);
                if (iM <= 0)
                    return result;

                // Each figure record takes 5 bytes and is followed by a 4-byte count. With one
                // figure and offst 86, iNum is 95 and that count is read at 91.
                iNum = offst + iM * 5 + 4;
                if (_size < iNum)
                    throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_GEOMETRY), "", 0);
                nPoints = (int)readInteger(iNum - 4, _buf);

                // Each record counted by nPoints takes 9 bytes, so the buffer must reach at least
                // the last byte of those records.
                if (_size < (iNum + (nPoints * 9 - 1)))
                    throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_GEOMETRY), "", 0);

                if (nPoints <= 0)
                    return result;

                if (version == 2)
                {
                    // pos is placed past the 9-byte records and a further 4-byte segment count.
                    // The count is read only when bytes remain after that position; otherwise
                    // nSegments is 0.
                    pos = iNum + nPoints * 9 + 4;

                    if (_size > pos)
                        nSegments = (int)readInteger(pos - 4, _buf);
                    else
                        nSegments = 0;
                }

                // Record 0 must yield -1 from f_fSDE_SHAPE_SUB_ELEMENT; any other value rejects
                // the buffer.
                if (f_fSDE_SHAPE_SUB_ELEMENT(0, iNum, _buf) != -1)
                    throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_GEOMETRY), "", 0);

                // The type byte of record 0 picks the builder. Types 1 to 10 all receive the same
                // offsets and Z and M flags, and types 7, 9 and 10 also receive nSegments and pos.
                gtype = f_fSDE_SHAPE_TYPE(0, iNum, _buf);

                switch (gtype)
                {

                    case 1:     // point

                        result = f_SdePointShapeCompile(0, iM, srs, dim, zmFlag, iNum, _buf, offst, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff);
                        break;

                    case 2:     // line

                        result = f_SdeShapeCompile(0, -1, dim, zmFlag, iNum, _buf, iM, srs, offst, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff);
                        break;

                    case 3:     // polygon

                        result = f_SdePolygonShapeCompile(0, dim, zmFlag, nPoints, iM, iNum, _buf, offst, srs, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff);
                        break;

                    case 4:     // multi-point

                        result = f_SdeMultiPointShapeCompile(0, dim, zmFlag, iNum, _buf, iM, srs, offst, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff);
                        break;

                    case 5:     // multi-line

                        result = f_SdeArcPolylineShapeCompile(0, dim, nPoints, zmFlag, iNum, _buf, iM, srs, offst, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff);
                        break;

                    case 6:     // multi-polygon

                        result = f_SdeMultiPolygonShapeCompile(0, dim, nPoints, zmFlag, iNum, _buf, iM, offst, srs, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff);
                        break;

                    case 7:     // collection

                        result = f_fSDE_FIGURE_COMPLEX(0, dim, nPoints, iNum, _buf, iM, srs, zmFlag, offst, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff, nSegments, pos);
                        break;

                    case 8:     // circular string

                        result = f_SdeArcShapeCompile(0, -1, dim, zmFlag, iNum, _buf, iM, srs, offst, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff);
                        break;

                    case 9:     // compound curve

                        result = f_fSDE_FIGURE_COLLECT(0, -1, dim, nSegments, zmFlag, iNum, _buf, iM, srs, offst, pos, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff);
                        break;

                    case 10:    // curved polygon

                        result = f_fSDE_FIGURE_SIMPLE_POLY(0, dim, nPoints, iM, iNum, _buf, offst, zmFlag, srs, _reverse, zFlag, mFlag, xsOff, ptsz, zsOff, msOff, nSegments, pos);
                        break;

                    case 11:    // triangle
                        result = f_fSDE_FIGURE_NULL(0);
                        break;

                    default:
                        // A type value outside 1..11 throws, with the type value as the error
                        // code.
                        throw new EGIS_Exception(_rsrc(ref GIS_RS_ERR_UNSUPPORTEDWKT), "", (int)gtype);
                }
            }
            return result;
        }
        #region SqlGeometry creation
        /// <summary>
        /// Builds the geometry through SqlGeometryBuilder, setting the SRID before
        /// f_fEncodeSdeShape feeds the shape to the builder. An invalid result is passed through
        /// MakeValid, so the value returned may be the repaired geometry rather than the shape as
        /// drawn.
        /// </summary>
        internal static Microsoft.SqlServer.Types.SqlGeometry createSqlGeometry(DRAROVEL_Shape _buffer, int _srid)
        {
            var gb = new Microsoft.SqlServer.Types.SqlGeometryBuilder();

            try
            {
                gb.SetSrid(_srid);
                f_fEncodeSdeShape(_buffer, gb);

                if (!(gb.ConstructedGeometry.STIsValid().Value))
                    return gb.ConstructedGeometry.MakeValid();
                else
                    return gb.ConstructedGeometry;
            }
            finally
            {
                // The builder is handed to FreeObject in finally, after ConstructedGeometry has
                // been read, and also when encoding throws.
                object obj = gb;
                FreeObject(ref obj);
            }
        }

        /// <summary>
        /// Converts by way of a geometry. The geometry is reduced with tolerance 1e-8, unioned with
        /// its own start point, made valid, written as WKB and read back as a geography with the
        /// same SRID. Any exception from these steps propagates, and GisExportShapeToMSO turns it
        /// into SqlGeography.Null.
        /// </summary>
        internal static Microsoft.SqlServer.Types.SqlGeography createSqlGeography(DRAROVEL_Shape _buffer,
                                                                                    int _srid)
        {
            Microsoft.SqlServer.Types.SqlGeometry sqlGeom;
            Microsoft.SqlServer.Types.SqlGeography result;
            sqlGeom = createSqlGeometry(_buffer, _srid);
            if (sqlGeom != null)
                result = Microsoft.SqlServer.Types.SqlGeography.STGeomFromWKB(sqlGeom.Reduce(0.00000001).STUnion(sqlGeom.STStartPoint()).MakeValid().STAsBinary(), _srid);
            else
                result = null;

            return result;

        }
        #endregion

        /// <summary>
        /// Reads 8 bytes from _off in reversed order and converts them with BitConverter, which
        /// uses the machine's byte order, so on a little-endian machine this decodes a big-endian
        /// double. _off + 7 must lie inside _arr.
        /// </summary>
        internal static double swapDouble(byte[] _arr, int _off)
        {
            byte[] arr;
            arr = new byte[8];
            arr[0] = _arr[_off + 7];
            arr[1] = _arr[_off + 6];
            arr[2] = _arr[_off + 5];
            arr[3] = _arr[_off + 4];
            arr[4] = _arr[_off + 3];
            arr[5] = _arr[_off + 2];
            arr[6] = _arr[_off + 1];
            arr[7] = _arr[_off + 0];
            double result = BitConverter.ToDouble(arr, 0);
            return result;
        }

        /// <summary>
        /// Same as swapDouble for a 4-byte integer: on a little-endian machine the bytes 00 00 00
        /// 01 give 1.
        /// </summary>
        internal static int swapInteger(byte[] _arr, int _off)
        {
            byte[] arr;
            arr = new byte[4];
            arr[0] = _arr[_off + 3];
            arr[1] = _arr[_off + 2];
            arr[2] = _arr[_off + 1];
            arr[3] = _arr[_off + 0];

            int result = BitConverter.ToInt32(arr, 0);
            return result;
        }

        /// <summary>
        /// Convert buffer to Nbits.
        /// </summary>
        /// <param name="FBlockBufferSize">Buffer size.</param>
        /// <param name="FCellBufferSize">Buffer cell size.</param>
        /// <param name="FBlockBuf">Buffer.</param>
        /// <param name="CellDepth">Depth of cell size.</param>
        internal static void unpackNBits(int FBlockBufferSize,
                                        int FCellBufferSize,
                                        ref byte[] FBlockBuf,
                                        int CellDepth)
        {
            int i;
            int _temp1;
            int iCount;
            iCount = FCellBufferSize - 1;

            // The packed block is copied in first, then the buffer is resized to one byte per cell
            // and unpacked in place. For any depth other than 1 or 4 the buffer is only resized,
            // with no unpacking.
            copyPackedBlock(FBlockBufferSize, FBlockBuf);
            LorlaRel.RTL.__Global.SetLength(ref FBlockBuf, FCellBufferSize);
            //unpacking
            if (CellDepth == 4)
            {
                // With 4 bits per cell, cells i and i+1 come from byte i/2, the low nibble first.
                // Each cell keeps its whole nibble value 0..15; for example, nibble 12 gives 12.
                for (i = (iCount - 1) & ~1; i >= 0; i -= 2)
                {
                    // Working downward, the pair i, i+1 reads byte i/2, which lies below every
                    // index already written, so no packed byte is overwritten before it is read.
                    _temp1 = i >> 1;
                    FBlockBuf[i + 1] = (byte)((((((int)FBlockBuf[_temp1] >> 4) & 15))));
                    FBlockBuf[i] = (byte)(((int)FBlockBuf[_temp1] & 15));
                }
            }
            else if (CellDepth == 1)
            {
                // The loop runs from the last cell down so each packed byte is read before any
                // cell overwrites it, since cell i reads byte i/8, which is never above i. Bits
                // are taken low bit first: a byte 0 of 0x05 sets cells 0 and 2 to 1 and cell 1 to
                // 0.
                for (i = iCount; i >= 0; i--)
                {
                    if (((int)FBlockBuf[i >> 3] & (1 << (i & 7))) != 0)
                        FBlockBuf[i] = 1;
                    else
                        FBlockBuf[i] = 0;
                }
            }
        }

            #region cs map
        /// <summary>
        /// Shared projection, datum and units maps, each created on the first call to its accessor
        /// below and reused afterwards.
        /// </summary>
        internal static DRAROVEL_CSMapinfoProjectionsMap cs_MapinfoProjectionsMap;
        internal static DRAROVEL_CSMapinfoDatumsMap cs_MapinfoDatumsMap;
        internal static DRAROVEL_CSMapinfoUnitsMap cs_MapinfoUnitsMap;

        public static DRAROVEL_CSMapinfoProjectionsMap CSMapinfoProjectionsMap()
        {
            if (cs_MapinfoProjectionsMap == null)
                cs_MapinfoProjectionsMap = new DRAROVEL_CSMapinfoProjectionsMap();

            DRAROVEL_CSMapinfoProjectionsMap result = cs_MapinfoProjectionsMap;
            return result;
        }

        public static DRAROVEL_CSMapinfoDatumsMap CSMapinfoDatumsMap()
        {
            if (cs_MapinfoDatumsMap == null)
                cs_MapinfoDatumsMap = new DRAROVEL_CSMapinfoDatumsMap();

            DRAROVEL_CSMapinfoDatumsMap result = cs_MapinfoDatumsMap;
            return result;
        }


        public static DRAROVEL_CSMapinfoUnitsMap CSMapinfoUnitsMap()
        {
            if (cs_MapinfoUnitsMap == null)
                cs_MapinfoUnitsMap = new DRAROVEL_CSMapinfoUnitsMap();

            DRAROVEL_CSMapinfoUnitsMap result = cs_MapinfoUnitsMap;
            return result;
        }
        #endregion
    }
}
