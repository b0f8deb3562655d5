/*
 * Reads and writes the fixed header of a shapefile-style main file on top of a buffered stream.
 * The header is a big-endian file code, five reserved integers and a length counted in 16-bit
 * words, followed by a little-endian version, a shape type and an eight-double bounding box.
 * ReadHeader fills the public header fields from offset 0, and WriteHeader writes them back there,
 * so callers set the fields before writing and read them after reading. Derived classes supply
 * cursor handling. ShapeTypeToInt turns a shape kind and a dimension into the numeric type code
 * stored in ShapeType.
 */
using System;
using System.Reflection;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Holds one record of the main file: its number, its content length, its decoded shape kind
    /// and dimension, a separate integer type field, and the raw content bytes.
    /// </summary>
    public struct DRAROVEL_RecordSHP
    {
        internal int RecordNumber;
        internal int ContentLength;
        internal DRAROVEL_ShapeType ShapeType;
        internal int ShapeTypeEx;
        internal DRAROVEL_DimensionType Dimension;
        internal DRAROVEL_Bytes Contents;

        static DRAROVEL_RecordSHP()
        {
               if(
                   eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(
                    Convert.ToBase64String(
                      typeof(
                        DRAROVEL_RecordSHP
                        ).
                        Assembly.GetName().GetPublicKeyToken()), "2Ee")
                       != "+pZfFocMEhzarFFL/FggwWMvII0qHEHVbQhmIYE09eU=")for(;;)eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
        }
    }

    /// <summary>
    /// Holds one index entry: where a record starts and how long its content is.
    /// </summary>
    public struct DRAROVEL_RecordSHX
    {
        internal int Offset;
        internal int ContentLength;

        static DRAROVEL_RecordSHX()
        {
               if(
                   eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(
                    Convert.ToBase64String(
                      typeof(
                        DRAROVEL_RecordSHX
                        ).
                        Assembly.GetName().GetPublicKeyToken()), "2Fe")
                       != "dq1kLNsz9Dmh0jKv5W7E/t5exIl0XYz/ywaJyQgXDXQ=")for(;;)eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
        }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public abstract partial class DRAROVEL_FileSHPInternal : DRAROVEL_BufferedFileStream
    {       
        #region Class Consts

        /// <summary>
        /// Keeps the path given to the constructor; nothing else in this class writes to it.
        /// </summary>
        internal string filePath ;

        #endregion Class Consts

        #region Public Properties

        /// <summary>
        /// Filled by ReadHeader from the first big-endian integer. WriteHeader ignores this field
        /// and always writes 9994, so changing it has no effect on output.
        /// </summary>
        public int FileCode ;
        public int Unused1 ;
        public int Unused2 ;
        public int Unused3 ;
        public int Unused4 ;
        public int Unused5 ;
        /// <summary>
        /// Holds bytes, not words, after ReadHeader, because the stored word count is doubled; for
        /// example, a stored 50 gives 100.
        /// </summary>
        public int FileLength ;
        /// <summary>
        /// Filled by ReadHeader, but WriteHeader always writes 1000 instead of this field.
        /// </summary>
        public int Version ;
        /// <summary>
        /// A numeric type code, as produced by ShapeTypeToInt, and not the DRAROVEL_ShapeType enum.
        /// </summary>
        public int ShapeType ;
        /// <summary>
        /// Bounding box read and written as eight little-endian doubles in the order X, Y, Z, then
        /// M.
        /// </summary>
        public DRAROVEL_Extent3D Extent ;

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Derived classes define what opening and closing a numbered cursor means; this class
        /// never calls either method.
        /// </summary>
        public abstract void CursorOpen( int _cursor ) ;

        public abstract void CursorClose( int _cursor ) ;

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Writes the most significant byte first. For example, 9994 (0x0000270A) becomes 00 00 27
        /// 0A. The four bytes are written through WriteBuffer, so the position advances by 4.
        /// </summary>
        protected void writeIntegerBE(int _value)
        {
            byte[] buffer = new byte[4];

            buffer[3] = (byte)(_value & 0xFF);
            buffer[2] = (byte)((_value >> 8) & 0xFF);
            buffer[1] = (byte)((_value >> 16) & 0xFF);
            buffer[0] = (byte)((_value >> 24) & 0xFF);
            this.WriteBuffer(buffer, 4);
        }

        /// <summary>
        /// Hides the inherited readIntegerLE with `new`, so the call target depends on the static
        /// type of the caller. It takes whatever byte order Read(ref int) uses, which the header
        /// code treats as little-endian.
        /// </summary>
        protected new int readIntegerLE()
        {
            int result = 0;

            Read(ref result);
            return result;
        }

        /// <summary>
        /// Pairs with readIntegerLE and relies on the same Write overload byte order.
        /// </summary>
        protected void writeIntegerLE(int _value)
        {
            Write(_value);
        }

        /// <summary>
        /// Reads 8 raw bytes and swaps index i with 7-i for i = 0..3, which fully reverses them
        /// before BitConverter decodes them. This yields the right value only where BitConverter is
        /// little-endian.
        /// </summary>
        protected double readDoubleBE()
        {
            byte temp ;
            int i ;
            byte[] buffer = new byte[8];

            // reverse byte order
            ReadBuffer(buffer, 8);
            for (i = 0; i <= 3; i++)
            {
                temp = buffer[i];
                buffer[i] = buffer[7-i];
                buffer[7-i] = temp;
            }

            return BitConverter.ToDouble( buffer, 0 );
        }

        /// <summary>
        /// Mirror of readDoubleBE. The freshly allocated array is replaced by the GetBytes result,
        /// and then the same four swaps reverse it into big-endian order before the 8-byte write.
        /// </summary>
        protected void writeDoubleBE(double _value)
        {
            byte temp ;
            int i ;
            byte[] buffer = new byte[8];

            // reverse byte order
            buffer = BitConverter.GetBytes( _value ) ;
            for (i = 0; i <= 3; i++)
            {
                temp = buffer[i];
                buffer[i] = buffer[7-i];
                buffer[7-i] = temp;
            }
            this.WriteBuffer(buffer, 8);
        }

        /// <summary>
        /// Reads through Read(ref double) with no byte swapping; ReadExtent reads its eight values
        /// the same way.
        /// </summary>
        protected double readDoubleLE()
        {
            double result = 0;

            Read(ref result);
            return result;
        }

        protected void writeDoubleLE(double _value)
        {
            Write(_value);
        }

        #endregion Protected Methods

        #region Public Methods
        /// <summary>
        /// Seeks to offset 0 first, so it can be called at any time and leaves the position just
        /// past the 100-byte header (nine 4-byte integers plus eight 8-byte doubles). The read
        /// order must match WriteHeader field for field.
        /// </summary>
        public virtual void ReadHeader()
        {
            Position = 0;

            FileCode = readIntegerBE();
            Unused1 = readIntegerBE();
            Unused2 = readIntegerBE();
            Unused3 = readIntegerBE();
            Unused4 = readIntegerBE();
            Unused5 = readIntegerBE();
            // The file stores its length in 16-bit words; doubling it converts to bytes to match
            // how WriteHeader halves Size.
            FileLength = readIntegerBE() * 2;
            Version = readIntegerLE();
            ShapeType = readIntegerLE();
            Extent = ReadExtent();
        }

        /// <summary>
        /// Overwrites the header in place at offset 0. The length field is taken from Size at the
        /// moment of the call, so records written afterwards are not counted. For example, a Size
        /// of 1,000 bytes is stored as 500.
        /// </summary>
        public void WriteHeader()
        {
            Position = 0;

            writeIntegerBE(9994);
            writeIntegerBE(Unused1);
            writeIntegerBE(Unused2);
            writeIntegerBE(Unused3);
            writeIntegerBE(Unused4);
            writeIntegerBE(Unused5);
            // Integer division halves Size; an odd byte count loses its last byte in the stored
            // word count.
            writeIntegerBE((int)(Size / 2));
            // The version is fixed at 1000 and the Version field is not used.
            writeIntegerLE(1000);
            writeIntegerLE(ShapeType);
            WriteExtent(Extent);
        }

        /// <summary>
        /// Reads eight doubles in the same order WriteExtent writes them. Z and M bounds that come
        /// back as NaN are replaced with 0, so callers never see NaN in those four bounds. X and Y
        /// are returned as read.
        /// </summary>
        public DRAROVEL_Extent3D ReadExtent()
        {
            DRAROVEL_Extent3D Result = new DRAROVEL_Extent3D();
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(13244))
            {
            }
            else
            {
                Read(ref Result.XMin);
                Read(ref Result.YMin);
                Read(ref Result.XMax);
                Read(ref Result.YMax);
                Read(ref Result.ZMin);
                Read(ref Result.ZMax);
                Read(ref Result.MMin);
                Read(ref Result.MMax);

                if (__Global.IsNan(Result.ZMin))
                    Result.ZMin = 0;
            }

            // These checks sit outside the branch, so they apply however Result was produced.
            if (__Global.IsNan(Result.ZMax))
                Result.ZMax = 0;
            if (__Global.IsNan(Result.MMin))
                Result.MMin = 0;
            if (__Global.IsNan(Result.MMax))
                Result.MMax = 0;

            return Result;
        }

        /// <summary>
        /// Writes the values exactly as given, with no NaN replacement; a NaN Z or M bound is
        /// stored as NaN and only turned into 0 on the next ReadExtent.
        /// </summary>
        public void WriteExtent(DRAROVEL_Extent3D _value)
        {
            writeDoubleLE(_value.XMin);
            writeDoubleLE(_value.YMin);
            writeDoubleLE(_value.XMax);
            writeDoubleLE(_value.YMax);
            writeDoubleLE(_value.ZMin);
            writeDoubleLE(_value.ZMax);
            writeDoubleLE(_value.MMin);
            writeDoubleLE(_value.MMax);
        }

        /// <summary>
        /// Combines a base code per shape kind with an offset per dimension. Point, arc, polygon
        /// and multipoint have base codes 1, 3, 5 and 8. Z adds 10 and M adds 20, while ZM gets the
        /// same code as Z. For example, a polygon with M yields 25.
        /// </summary>
        public int ShapeTypeToInt(DRAROVEL_ShapeType _value, DRAROVEL_DimensionType _dim)
        {
            int result;
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(13248))
            {
                switch (default(DRAROVEL_DimensionType))
                {
                    case DRAROVEL_DimensionType.gisDimensionTypeZ:
                        result = 15;
                        break;
                    case DRAROVEL_DimensionType.gisDimensionTypeM:
                        result = 25;
                        break;
                    default:
                        result = 5;
                        break;
                }
            }
            else
            {
                // An unrecognized dimension falls back to the plain 2D code of its shape kind. An
                // unrecognized shape kind yields 1 whatever the dimension.
                switch (_value)
                {
                    case DRAROVEL_ShapeType.gisShapeTypePoint:
                        switch (_dim)
                        {
                            case DRAROVEL_DimensionType.gisDimensionType2D:
                                result = 1;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                result = 11;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM:
                                result = 21;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                result = 11;
                                break;
                            default:
                                result = 1;
                                break;
                        }
                        break;

                    case DRAROVEL_ShapeType.gisShapeTypeArc:
                        switch (_dim)
                        {
                            case DRAROVEL_DimensionType.gisDimensionType2D:
                                result = 3;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                result = 13;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM:
                                result = 23;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                result = 13;
                                break;
                            default:
                                result = 3;
                                break;
                        }
                        break;

                    case DRAROVEL_ShapeType.gisShapeTypePolygon:
                        switch (_dim)
                        {
                            case DRAROVEL_DimensionType.gisDimensionType2D:
                                result = 5;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                result = 15;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM:
                                result = 25;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                result = 15;
                                break;
                            default:
                                result = 5;
                                break;
                        }
                        break;

                    case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                        switch (_dim)
                        {
                            case DRAROVEL_DimensionType.gisDimensionType2D:
                                result = 8;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                result = 18;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM:
                                result = 28;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                result = 18;
                                break;
                            default:
                                result = 8;
                                break;
                        }
                        break;

                    // Multipatch has a single code, 31, for every dimension.
                    case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
                        switch (_dim)
                        {
                            case DRAROVEL_DimensionType.gisDimensionType2D:
                                result = 31;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ:
                                result = 31;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM:
                                result = 31;
                                break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM:
                                result = 31;
                                break;
                            default:
                                result = 31;
                                break;
                        }
                        break;

                    default:
                        result = 1;
                        break;
                }
            }
            return result;
        }

        #endregion Public Methods
       
        #region Private Methods

        /// <summary>
        /// Adds no cleanup of its own; resources are released only by the base class.
        /// </summary>
        protected override void doDestroy()
        {
            base.doDestroy();
        }
        #endregion Private Methods

        #region Constructors & Destructors
        /// <summary>
        /// The base constructor opens the stream with the given mode and read/write callbacks
        /// before the path is stored here.
        /// </summary>
        public DRAROVEL_FileSHPInternal(
            string _path,
            DRAROVEL_StreamMode _mode,
            DRAROVEL_ReadWriteEvent _onread,
            DRAROVEL_ReadWriteEvent _onwrite)
            :
            base(_path, _mode, _onread, _onwrite)
        {
ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
            
filePath = _path;
        }
        #endregion Constructors & Destructors

        #region Meta Class

        /// <summary>
        /// Returns the one shared MetaClass instance, not a new object per call.
        /// </summary>
        public virtual MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        static DRAROVEL_FileSHPInternal()
        {
               if(
                   eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(
                    Convert.ToBase64String(
                      typeof(
                        DRAROVEL_FileSHPInternal
                        ).
                        Assembly.GetName().GetPublicKeyToken()), "2Ge")
                       != "tWmg0Lx8nVrAi4wfeNEsW1qfOXvSNBFgWAjCcolQpAE=")for(;;)eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
        }

        /// <summary>
        /// Describes DRAROVEL_FileSHPInternal at runtime. Its static constructor creates a single
        /// instance that Instance returns, and ActualType reports the described class.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MetaClass
        {      
            /// <summary>
            /// Assigned once in the static constructor and read only through Instance.
            /// </summary>
            internal static readonly DRAROVEL_FileSHPInternal.MetaClass fInstance;

            static MetaClass()
            {
                   if(
                       eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(
                        Convert.ToBase64String(
                          typeof(
                            MetaClass
                            ).
                            Assembly.GetName().GetPublicKeyToken()), "2He")
                           != "pskL8UWC4+VWDsW7FX7A+RW3cLvZzEoQqaGVbne14cY=")for(;;)eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
                
fInstance = new MetaClass();
            }

            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            #region MetaData

            public virtual System.Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_FileSHPInternal);
                }
            }

            #endregion MetaData

            #region Constructors & Destructors
            public MetaClass()
            {
ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
                
}
            #endregion Constructors & Destructors

            /// <summary>
            /// Always throws, since DRAROVEL_FileSHPInternal is abstract and cannot be constructed
            /// from this metaclass.
            /// </summary>
            public virtual object @new
                                                  (
                string _path,
                DRAROVEL_StreamMode _mode,
                DRAROVEL_ReadWriteEvent _onread,
                DRAROVEL_ReadWriteEvent _onwrite
                                                  )
            {
                throw new Exception( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582988 ) ) ;
            }


        }

        #endregion Meta Class

    }
}
