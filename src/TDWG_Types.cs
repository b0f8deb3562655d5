using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Two dimensional point (2RD, 2BD, 2DD fields of a DWG object).
	/// </summary>
	internal struct TDWG_2D
	{
		internal double x ;
		internal double y ;
	}

	/// <summary>
	///   Three dimensional point or vector (3BD, 3RD, BE fields of a DWG object).
	/// </summary>
	internal struct TDWG_3D
	{
		internal double x ;
		internal double y ;
		internal double z ;
	}

	/// <summary>
	///   Three dimensional point with a fourth coordinate: the weight of a spline control point
	///   or the bulge of a polyline vertex.
	/// </summary>
	internal struct TDWG_4D
	{
		internal double x ;
		internal double y ;
		internal double z ;
		internal double w ;
	}

	/// <summary>
	///   Handle as stored in a DWG stream (H): a 4 bit code, a 4 bit byte count and up to four
	///   value bytes (most significant first).
	/// </summary>
	internal struct TDWG_Handle
	{
		/// <summary>Reference code (2..5 owner/pointer types, 6/8/10/12 relative offsets).</summary>
		internal byte code ;
		/// <summary>Number of value bytes.</summary>
		internal byte count ;
		/// <summary>Handle value (0 if it does not fit in 32 bits).</summary>
		internal uint value ;
	}

	/// <summary>
	///   Colour method byte and true colour components (the RGB long of an R2004+ colour:
	///   0xMMRRGGBB).
	/// </summary>
	internal struct TDWG_ColorRGBM
	{
		internal byte r ;
		internal byte g ;
		internal byte b ;
		/// <summary>
		///   Colour method: 0xC0 by layer, 0xC1 by block, 0xC2 true colour, 0xC3 colour index,
		///   0xC8 colour taken from a DBCOLOR object.
		/// </summary>
		internal byte m ;
	}

	/// <summary>
	///   DWG colour (CMC, ENC).
	/// </summary>
	internal struct TDWG_Color
	{
		/// <summary>AutoCAD colour index: 0 by block, 1..255 palette, 256 by layer.</summary>
		internal int index ;
		/// <summary>Colour flags (R2004+): 0x80 true colour follows, 0x40 DBCOLOR reference, 0x20 transparency.</summary>
		internal uint flags ;
		/// <summary>Colour method and true colour.</summary>
		internal TDWG_ColorRGBM rgbm ;
	}

	/// <summary>
	///   Bit stream of a DWG file or of a decompressed section: the bytes and the read position
	///   (byte offset plus bit within that byte, counted from the most significant bit).
	/// </summary>
	internal class TDWG_Bits
	{
		/// <summary>Data bytes.</summary>
		internal byte[] chain ;
		/// <summary>Number of valid bytes in chain.</summary>
		internal uint count ;
		/// <summary>Byte position of the next read.</summary>
		internal uint offset ;
		/// <summary>Bit position (0..7) within the byte at offset.</summary>
		internal byte bits ;
		/// <summary>Drawing version (1012 R13, 1014 R14, 1015 R2000, 1018 R2004 ...).</summary>
		internal uint version ;
	}

	/// <summary>
	///   Page of a DWG file: a section locator record (R13-R2000) or a page of the R2004 page
	///   map.
	/// </summary>
	internal struct TDWG_Section
	{
		/// <summary>Record number (R13-R2000) or page number (R2004, negative for a gap).</summary>
		internal int number ;
		/// <summary>File offset of the page.</summary>
		internal uint address ;
		/// <summary>Size of the page in bytes.</summary>
		internal uint size ;
	}

	/// <summary>
	///   Description of a R2004 data section (an entry of the section info map) with its pages.
	/// </summary>
	internal struct TDWG_SectionInfo
	{
		/// <summary>Section type, one of the TDWG_Reader.SECTION_* values (from the name).</summary>
		internal uint type_ ;
		/// <summary>Section id as stored in the file.</summary>
		internal uint id ;
		/// <summary>Section name (e.g. AcDb:AcDbObjects).</summary>
		internal string name ;
		/// <summary>Decompressed size of the whole section.</summary>
		internal ulong size ;
		/// <summary>Number of pages.</summary>
		internal uint numSections ;
		/// <summary>Decompressed size of a page.</summary>
		internal uint maxDecompSize ;
		/// <summary>1 not compressed, 2 compressed.</summary>
		internal uint compressed ;
		/// <summary>0 not encrypted, 1 encrypted, 2 unknown.</summary>
		internal uint encrypted ;
		/// <summary>Pages: page number, file address and compressed data size.</summary>
		internal TDWG_Section[] sections ;
	}

	/// <summary>
	///   Entry of the classes section: a class of objects whose type number is 500 or more.
	/// </summary>
	internal struct TDWG_Classes
	{
		/// <summary>Class number (the object type that refers to it).</summary>
		internal uint classNum ;
		/// <summary>Proxy capabilities flags.</summary>
		internal uint version ;
		internal string appName ;
		internal string cppClassName ;
		/// <summary>DXF name of the class (e.g. LWPOLYLINE, LAYOUT).</summary>
		internal string dxfName ;
		internal byte wasZombie ;
		/// <summary>0x1F2 for entities, 0x1F3 for other objects.</summary>
		internal uint itemClassId ;
	}

	/// <summary>
	///   Kind of a DWG object: a drawable entity or a non graphical object.
	/// </summary>
	internal enum TDWG_ObjectSuperType
	{
		DWG_SUPERTYPE_OBJECT = 0,
		DWG_SUPERTYPE_ENTITY = 1
	}

	/// <summary>
	///   DWG object types (the fixed type numbers of the format; objects of class defined types
	///   are given the value of their class).
	/// </summary>
	internal enum TDWG_ObjectsType
	{
		DWG_OBJECT_UNUSED             = 0x00,
		DWG_OBJECT_TEXT               = 0x01,
		DWG_OBJECT_ATTRIB             = 0x02,
		DWG_OBJECT_ATTDEF             = 0x03,
		DWG_OBJECT_BLOCK              = 0x04,
		DWG_OBJECT_ENDBLK             = 0x05,
		DWG_OBJECT_SEQEND             = 0x06,
		DWG_OBJECT_INSERT             = 0x07,
		DWG_OBJECT_MINSERT            = 0x08,
		DWG_OBJECT_VERTEX_2D          = 0x0A,
		DWG_OBJECT_VERTEX_3D          = 0x0B,
		DWG_OBJECT_VERTEX_MESH        = 0x0C,
		DWG_OBJECT_VERTEX_PFACE       = 0x0D,
		DWG_OBJECT_VERTEX_PFACE_FACE  = 0x0E,
		DWG_OBJECT_POLYLINE_2D        = 0x0F,
		DWG_OBJECT_POLYLINE_3D        = 0x10,
		DWG_OBJECT_ARC                = 0x11,
		DWG_OBJECT_CIRCLE             = 0x12,
		DWG_OBJECT_LINE               = 0x13,
		DWG_OBJECT_DIMENSION_ORDINATE = 0x14,
		DWG_OBJECT_DIMENSION_LINEAR   = 0x15,
		DWG_OBJECT_DIMENSION_ALIGNED  = 0x16,
		DWG_OBJECT_DIMENSION_ANG3PT   = 0x17,
		DWG_OBJECT_DIMENSION_ANG2LN   = 0x18,
		DWG_OBJECT_DIMENSION_RADIUS   = 0x19,
		DWG_OBJECT_DIMENSION_DIAMETER = 0x1A,
		DWG_OBJECT_POINT              = 0x1B,
		DWG_OBJECT_3DFACE             = 0x1C,
		DWG_OBJECT_POLYLINE_PFACE     = 0x1D,
		DWG_OBJECT_POLYLINE_MESH      = 0x1E,
		DWG_OBJECT_SOLID              = 0x1F,
		DWG_OBJECT_TRACE              = 0x20,
		DWG_OBJECT_ELLIPSE            = 0x23,
		DWG_OBJECT_SPLINE             = 0x24,
		DWG_OBJECT_RAY                = 0x28,
		DWG_OBJECT_XLINE              = 0x29,
		DWG_OBJECT_DICTIONARY         = 0x2A,
		DWG_OBJECT_MTEXT              = 0x2C,
		DWG_OBJECT_LEADER             = 0x2D,
		DWG_OBJECT_BLOCK_CONTROL      = 0x30,
		DWG_OBJECT_BLOCK_HEADER       = 0x31,
		DWG_OBJECT_LAYER_CONTROL      = 0x32,
		DWG_OBJECT_LAYER              = 0x33,
		DWG_OBJECT_STYLE_CONTROL      = 0x34,
		DWG_OBJECT_STYLE              = 0x35,
		DWG_OBJECT_LTYPE_CONTROL      = 0x38,
		DWG_OBJECT_LTYPE              = 0x39,
		DWG_OBJECT_VIEW_CONTROL       = 0x3C,
		DWG_OBJECT_UCS_CONTROL        = 0x3E,
		DWG_OBJECT_VPORT_CONTROL      = 0x40,
		DWG_OBJECT_VPORT              = 0x41,
		DWG_OBJECT_APPID_CONTROL      = 0x42,
		DWG_OBJECT_DIMSTYLE_CONTROL   = 0x44,
		DWG_OBJECT_VP_ENT_HDR_CONTROL = 0x46,
		DWG_OBJECT_MLINESTYLE         = 0x49,
		DWG_OBJECT_LWPLINE            = 0x4D,
		DWG_OBJECT_HATCH              = 0x4E,
		DWG_OBJECT_LAYOUT             = 0x52,
		/// <summary>DBCOLOR has no fixed type number; it is known only by its class.</summary>
		DWG_OBJECT_DBCOLOR            = 0x10000
	}

	/// <summary>
	///   Flags of a 2D polyline vertex (the RC flags of TDWG_Vertex2D).
	/// </summary>
	internal static class TDWG_2DVertexFlag
	{
		/// <summary>Vertex created by spline fitting.</summary>
		internal const sbyte VERTFLAG_SPLINE_VERTEX = 8 ;
	}
}
