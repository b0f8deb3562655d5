using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Base of the MAP file reader: opens the file and reads its header block (integer/coordinate
	/// conversion, bounds, projection, spatial index and drawing tool pointers); the drawing
	/// tools themselves are read by ReadAllToolDefs of the reader.
	/// </summary>
	internal abstract class DRAROVEL_FileTAB_MAPInternal : DRAROVEL_BufferedFileStream
	{
		private string fPath;

		#region header
		/// <summary>Version of the MAP file.</summary>
		public int Version;
		/// <summary>Quadrant of the coordinate origin (which axes run against the integers).</summary>
		public int CoordOriginQuadrant;
		/// <summary>Integers of a coordinate unit along x.</summary>
		public double XScale;
		/// <summary>Integers of a coordinate unit along y.</summary>
		public double YScale;
		/// <summary>Integer of the coordinate 0 along x.</summary>
		public double XDispl;
		/// <summary>Integer of the coordinate 0 along y.</summary>
		public double YDispl;
		/// <summary>Integer bounds of the data.</summary>
		public int XMin, YMin, XMax, YMax;
		/// <summary>Offset of the root block of the spatial index (0 for none).</summary>
		public int FirstIndexBlock;
		/// <summary>Offset of the first drawing tool block (0 for none).</summary>
		public int FirstToolBlock;
		/// <summary>Number of objects of each kind.</summary>
		public int PointObjects, LineObjects, RegionObjects, TextObjects;
		/// <summary>MapInfo projection type.</summary>
		public int ProjId;
		/// <summary>MapInfo ellipsoid number.</summary>
		public int EllipsoidId;
		/// <summary>MapInfo units number.</summary>
		public int UnitsId;
		/// <summary>MapInfo datum number (stored from version 500).</summary>
		public int DatumId;
		/// <summary>Projection parameters in the MapInfo order of ProjId.</summary>
		public double[] ProjParams = new double[6];
		/// <summary>Datum shift: dx, dy, dz, rx, ry, rz, scale, prime meridian.</summary>
		public double[] DatumParams = new double[8];
		#endregion

		#region drawing tools
		/// <summary>Pen definitions (index 1 of the objects is element 0).</summary>
		public DRAROVEL_TABPenDef[] TabPenDef;
		/// <summary>Brush definitions.</summary>
		public DRAROVEL_TABBrushDef[] TabBrushDef;
		/// <summary>Font definitions.</summary>
		public DRAROVEL_TABFontDef[] TabFontDef;
		/// <summary>Symbol definitions.</summary>
		public DRAROVEL_TABSymbolDef[] TabSymbolDef;
		#endregion

		/// <summary>
		///   Path of the file.
		/// </summary>
		public string Path
		{
			get
			{
				return fPath;
			}
		}

		/// <summary>
		///   MAP metadata.
		/// </summary>
		public class MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();
			/// <summary>
			///   Get metaclass instance.
			/// </summary>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			/// <summary>
			///   Actual object type.
			/// </summary>
			virtual public Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_FileTAB_MAPInternal);
				}
			}

			/// <summary>
			///   Create a new class instance.
			/// </summary>
			/// <param name="_path">
			///   file name to be opened
			/// </param>
			/// <param name="_write">
			///   if true file will be opened in write mode
			/// </param>
			virtual public Object @new(string _path, bool _write)
			{
				throw new Exception("Attempt to create abstract class");
			}
		}

		/// <summary>
		///   Get metaclass instance.
		/// </summary>
		public virtual MetaClass GetMetaClass()
		{
			return MetaClass.fInstance;
		}

		/// <summary>
		///   Open a MAP file.
		/// </summary>
		/// <param name="_path">
		///   file name to be opened
		/// </param>
		/// <param name="_write">
		///   if true the file will be created for writing
		/// </param>
		public DRAROVEL_FileTAB_MAPInternal(string _path, bool _write)
			: base(_path, _write ? DRAROVEL_StreamMode.gisStreamCreate : DRAROVEL_StreamMode.gisStreamRead)
		{
			fPath = _path;
			XScale = 1000.0;
			YScale = 1000.0;
			CoordOriginQuadrant = 1;
		}

		private int readInt(int _offset)
		{
			int v = 0;
			Position = _offset;
			if (Read(ref v) != 4)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, _offset);
			return v;
		}

		private short readShort(int _offset)
		{
			short v = 0;
			Position = _offset;
			if (Read(ref v) != 2)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, _offset);
			return v;
		}

		private byte readByte(int _offset)
		{
			byte v = 0;
			Position = _offset;
			if (Read(ref v) != 1)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, _offset);
			return v;
		}

		private double readDouble(int _offset)
		{
			double v = 0;
			Position = _offset;
			if (Read(ref v) != 8)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, _offset);
			return v;
		}

		/// <summary>
		///   Read the header block and then the drawing tools.
		/// </summary>
		public void ReadHeader()
		{
			int i;

			if (readInt(0x100) != T_BlockHeader.MagicCookie)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, 0x100);

			Version         = readShort(0x104);
			XMin            = readInt(0x110);
			YMin            = readInt(0x114);
			XMax            = readInt(0x118);
			YMax            = readInt(0x11C);
			FirstIndexBlock = readInt(0x130);
			FirstToolBlock  = readInt(0x138);
			PointObjects    = readInt(0x13C);
			LineObjects     = readInt(0x140);
			RegionObjects   = readInt(0x144);
			TextObjects     = readInt(0x148);

			int precision       = readByte(0x160);
			CoordOriginQuadrant = readByte(0x161);

			// The datum number is stored from version 500 on.
			DatumId     = Version >= 500 ? (ushort)readShort(0x16A) : 0;
			ProjId      = readByte(0x16D);
			EllipsoidId = readByte(0x16E);
			UnitsId     = readByte(0x16F);

			XScale = readDouble(0x170);
			YScale = readDouble(0x178);
			XDispl = readDouble(0x180);
			YDispl = readDouble(0x188);

			// Version 100 files keep no scale: the precision gives it.
			if (Version <= 100)
			{
				XScale = Math.Pow(10.0, precision);
				YScale = XScale;
				XDispl = 0;
				YDispl = 0;
			}

			for (i = 0; i < 6; i++)
				ProjParams[i] = readDouble(0x190 + i * 8);

			DatumParams[0] = readDouble(0x1C0);
			DatumParams[1] = readDouble(0x1C8);
			DatumParams[2] = readDouble(0x1D0);
			// rotations, scale and prime meridian; unused (and not always clean) up to version 200
			for (i = 0; i < 5; i++)
				DatumParams[3 + i] = Version <= 200 ? 0 : readDouble(0x1D8 + i * 8);

			if (XMax < XMin)
			{
				i = XMin; XMin = XMax; XMax = i;
			}
			if (YMax < YMin)
			{
				i = YMin; YMin = YMax; YMax = i;
			}

			TabPenDef = null;
			TabBrushDef = null;
			TabFontDef = null;
			TabSymbolDef = null;
			if ((FirstToolBlock > 0) && (FirstToolBlock + 8 < Size))
			{
				// the definitions start after the 8-byte header of the tool block
				Position = FirstToolBlock + 8;
				ReadAllToolDefs();
			}
		}

		/// <summary>
		///   Coordinate of a point of the integer space of the file.
		/// </summary>
		public DRAROVEL_Point Int2Coordsys(int _x, int _y)
		{
			DRAROVEL_Point pt = new DRAROVEL_Point();

			if ((CoordOriginQuadrant == 2) || (CoordOriginQuadrant == 3) || (CoordOriginQuadrant == 0))
				pt.X = -1.0 * (_x + XDispl) / XScale;
			else
				pt.X = (_x - XDispl) / XScale;

			if ((CoordOriginQuadrant == 3) || (CoordOriginQuadrant == 4) || (CoordOriginQuadrant == 0))
				pt.Y = -1.0 * (_y + YDispl) / YScale;
			else
				pt.Y = (_y - YDispl) / YScale;

			return pt;
		}

		/// <summary>
		///   Extent of the data given by the header.
		/// </summary>
		public DRAROVEL_Extent Extent
		{
			get
			{
				DRAROVEL_Point a = Int2Coordsys(XMin, YMin);
				DRAROVEL_Point b = Int2Coordsys(XMax, YMax);
				return __Global.GisExtent(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y),
				                          Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
			}
		}

		/// <summary>
		///   Read the drawing tool definitions, from the current position.
		/// </summary>
		public abstract void ReadAllToolDefs();
	}
}
