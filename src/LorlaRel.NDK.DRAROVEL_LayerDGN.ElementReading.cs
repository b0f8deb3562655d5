using System;
using System.Collections;
using System.Drawing;
using System.IO;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	#pragma warning disable 1591

	/// <summary>
	///   Parts of a vector renderer symbol that a layer class lets the user change.
	/// </summary>
	[Flags]
	public enum DRAROVEL_RendererVectorPartSymbol
	{
		None               = 0,
		Line               = 0x000001,
		OldStyleLine       = 0x000002,
		SizeLine           = 0x000004,
		Color              = 0x000008,
		OldStyle           = 0x000010,
		SizeArea           = 0x000020,
		Marker             = 0x000040,
		OldStyleMarker     = 0x000080,
		SizeMarker         = 0x000100,
		Font               = 0x000200,
		SizeOfFont         = 0x000400,
		OutlineColor       = 0x000800,
		OutlineWidth       = 0x001000,
		OutlineStyle       = 0x002000,
		AreaColor          = 0x004000,
		Pattern            = 0x008000,
		OldStylePattern    = 0x010000,
		Value              = 0x020000,
		OutlineVisible     = 0x040000,
		SizeOfOutline      = 0x080000,
		AllowScaledSymbols = 0x100000,
		SizeOfOthers       = 0x200000
	}

	/// <summary>
	///   Symbology a vector layer class needs: none of its own, or the style of every shape
	///   given by the file (as the feature styles of FDO).
	/// </summary>
	public enum DRAROVEL_LayerVectorSymbologyType
	{
		None,
		FdoStyle
	}

	public partial class DRAROVEL_LayerDGN : DRAROVEL_LayerVector
	{
		#region field names

		/// <summary>Field of the level of an element.</summary>
		private const string FLD_LEVEL = "Level" ;
		/// <summary>Field of the colour index of an element.</summary>
		private const string FLD_COLOR = "Color" ;
		/// <summary>Field of the graphic group of an element (1-based).</summary>
		private const string FLD_GROUP = "GraphicGroup" ;
		/// <summary>Field of the line style of an element.</summary>
		private const string FLD_STYLE = "Style" ;
		/// <summary>Field of the rotation of a text.</summary>
		private const string FLD_ROTATION = "Rotation" ;
		/// <summary>Field of the text of a text element.</summary>
		private const string FLD_TEXT = Config.DGN_MSTN_LabelIdentifier ;
		/// <summary>Field of the graphic group of the complex element a shape was built from.</summary>
		private const string FLD_COMPLEX_TAG = "ComplexTag" ;
		/// <summary>Name of the field of linkage n: prefix and number.</summary>
		private const string FLD_LINK_FORMAT = "%s%d" ;
		/// <summary>Prefix of the fields of the linkage types.</summary>
		private const string FLD_LINK_ID = "LinkType" ;
		/// <summary>Prefix of the fields of the linkage values (MSLINK).</summary>
		private const string FLD_LINK_VALUE = "LinkValue" ;

		#endregion

		#region reader state

		// Uid of the last shape of the file; -1 until GetLastUid computed it.
		private int lastUid ;
		// Number of elements read (version 8).
		private int elementNumber ;
		// Only the header elements (colour table, levels, settings) are read (version 8).
		private bool headerOnly ;
		// A cell library (*.cel): its elements carry no usable range.
		private bool isCellLibrary ;
		// Units of the design (version 7 settings element).
		private string FMasterUnitName = "" ;
		private string FSubUnitName = "" ;
		private int FSubPerMaster ;
		private int FUorPerSub ;
		// Units of the design (version 8 header).
		private double v8SubPerMaster ;
		private double v8UorPerSub ;
		// Parts of the complex element being read (version 8).
		private ArrayList elementList ;
		private DRAROVEL_ShapeType complexShapeType ;
		private Color complexColor ;
		private Color complexLabelColor ;
		private int complexLength ;
		private int cellLength ;
		// Complex element being read (version 7): 12 chain, 14 shape; finished when all its
		// parts are read. Its parts are collected into one shape (FColFlat).
		private int FColParts ;
		private bool FComplexFinished ;
		private bool FColFlat = true ;
		private bool FShapeCannotBeMultipart ;
		private int FAuxShapeCounter ;
		private int FComplexSize ;
		// Class filter (see SetClassFilter).
		private bool FUseLevelMask ;
		private int fldLevelIndex ;
		// Element header and symbology (version 8).
		private uint elementHeaderWord ;
		private uint elementWords ;
		private long elementStart ;
		private bool hasSymbology ;
		private uint symbologyWord1 ;
		private uint symbologyWord2 ;
		private bool elementIs3D ;
		private bool elementHidden ;
		private bool elementPropertyBit15 ;
		private int elementFill ;
		private double rotation ;
		// Display header of the element (version 7).
		private int fldColor ;
		private int fldWeight ;
		private int fldStyle ;
		private int fldGroup ;
		// The point of a cell header stands for the next text.
		private bool checkRedundantData ;
		// Bookmark of the cell being read (file position and uid), for the shapes inside it.
		private int FCellPos ;
		private int FCellOffset ;
		private DRAROVEL_Point3D FLastPoint ;
		// Attribute linkages of the element and of the complex element it belongs to.
		private int FLinkageCount ;
		private int[] FLinkageIds = new int[0] ;
		private int[] FLinkageValues = new int[0] ;
		private int FComplexLinkageCount ;
		private int[] FComplexLinkageIds = new int[0] ;
		private int[] FComplexLinkageValues = new int[0] ;
		private int FComplexTag ;

		#endregion

		/// <summary>
		///   Create an instance.
		/// </summary>
		public DRAROVEL_LayerDGN() : base()
		{
			cursorDgn       = new T_cursorDgn[0] ;
			quaternion      = new double[4] ;
			colorTable      = new byte[768] ;
			visibleLevels   = new LorlaRel.RTL.Set<byte>() ;
			elementList     = new ArrayList() ;
			coordinateScale = 1 ;
			lastUid         = -1 ;
		}

		#region element data (version 7)

		/// <summary>
		///   Next 32-bit integer of the element; stored as two 16-bit words, the high one
		///   first, each low byte first.
		/// </summary>
		private int ReadElementInt32()
		{
			uint b0 = ReadElementByte() ;
			uint b1 = ReadElementByte() ;
			uint b2 = ReadElementByte() ;
			uint b3 = ReadElementByte() ;
			return unchecked( (int)( b2 | ( b3 << 8 ) | ( b0 << 16 ) | ( b1 << 24 ) ) ) ;
		}

		/// <summary>
		///   Next 16-bit word of the element (low byte first).
		/// </summary>
		private int getWordValue()
		{
			int lo = ReadElementByte() ;
			int hi = ReadElementByte() ;
			return lo | ( hi << 8 ) ;
		}

		/// <summary>
		///   Next floating point value: a VAX D-float of the element in version 7 files, an
		///   IEEE double of the element stream in version 8 files.
		/// </summary>
		private double getDoubleValue()
		{
			if ( !isVersion7 )
			{
				double v = 0 ;
				elementStream.ReadBuffer( ref v, 8 ) ;
				return v ;
			}

			byte[] src = new byte[8] ;
			for ( int i = 0 ; i < 8 ; i++ )
				src[i] = ReadElementByte() ;

			// Words swapped as for the integers.
			uint hi = (uint)( src[2] | ( src[3] << 8 ) | ( src[0] << 16 ) | ( src[1] << 24 ) ) ;
			uint lo = (uint)( src[6] | ( src[7] << 8 ) | ( src[4] << 16 ) | ( src[5] << 24 ) ) ;

			uint sign = hi & 0x80000000 ;
			uint exponent = ( hi >> 23 ) & 0xFF ;
			// VAX: exponent bias 128 and the hidden bit before the point; IEEE: bias 1023.
			if ( exponent != 0 )
				exponent = exponent - 129 + 1023 ;

			uint rndbits = lo & 0x7 ;
			lo = lo >> 3 ;
			lo = ( lo & 0x1FFFFFFF ) | ( hi << 29 ) ;
			if ( rndbits != 0 )
				lo = lo | 1 ;

			hi = ( hi >> 3 ) & 0x000FFFFF ;
			hi = hi | ( exponent << 20 ) | sign ;

			return BitConverter.Int64BitsToDouble( (long)( ( (ulong)hi << 32 ) | lo ) ) ;
		}

		/// <summary>
		///   Next _count characters of the element (one byte each; zero bytes end the text).
		/// </summary>
		private string getStringValue( int _count )
		{
			var chars = new char[ _count ] ;
			int n = 0 ;
			bool ended = false ;
			for ( int i = 0 ; i < _count ; i++ )
			{
				byte b = ReadElementByte() ;
				if ( b == 0 )
					ended = true ;
				if ( !ended )
					chars[ n++ ] = (char)b ;
			}
			return new string( chars, 0, n ) ;
		}

		/// <summary>
		///   Read the next element of a version 7 file and its display header (graphic group,
		///   properties, symbology, attribute linkages); the element data is then read from
		///   its body (offset 32 of the data).
		/// </summary>
		/// <returns>false at the end of the file</returns>
		private bool readHeader()
		{
			if ( !ReadElementHeader() )
				return false ;

			fldGroup = 0 ;
			fldStyle = 0 ;
			fldWeight = 0 ;
			fldColor = 0 ;
			elementProperties = 0 ;
			elementClass = 0 ;
			elementFill = 0 ;
			FLinkageCount = 0 ;
			elementWords = elementSize / 2 ;

			// The display header: graphic group, attribute index, properties, symbology.
			// The design file header (type 9) and cell libraries (type 1) have none.
			if ( ( elementSize >= 32 ) && ( elementType != 1 ) && ( elementType != 9 ) )
			{
				fldGroup = elementData[24] | ( elementData[25] << 8 ) ;
				elementProperties = (uint)( elementData[28] | ( elementData[29] << 8 ) ) ;
				fldStyle  = elementData[30] & 0x07 ;
				fldWeight = ( elementData[30] & 0xF8 ) >> 3 ;
				fldColor  = elementData[31] ;
				elementClass = elementProperties & 0x0F ;

				// Attribute data present.
				if ( ( elementProperties & 0x0800 ) != 0 )
				{
					int attIndex = elementData[26] | ( elementData[27] << 8 ) ;
					readLinkages( attIndex * 2 + 28 ) ;
				}
			}

			// The linkages of a complex header stand for all its parts.
			if ( ( elementType == 12 ) || ( elementType == 14 ) )
			{
				FComplexLinkageCount  = FLinkageCount ;
				FComplexLinkageIds    = (int[])FLinkageIds.Clone() ;
				FComplexLinkageValues = (int[])FLinkageValues.Clone() ;
				FComplexTag           = fldGroup ;
			}

			elementOffset = 32 ;
			return true ;
		}

		/// <summary>
		///   Attribute linkages of the element from _offset of its data: type and database
		///   link (MSLINK) of each; the shape fill linkage (0x41) gives the fill colour.
		/// </summary>
		private void readLinkages( int _offset )
		{
			int n = elementData == null ? 0 : elementData.Length ;
			int p = _offset ;

			while ( ( p >= 0 ) && ( p + 4 <= n ) )
			{
				byte a = elementData[p] ;
				byte b = elementData[p + 1] ;
				bool dmrs = ( a == 0 ) && ( ( b == 0 ) || ( b == 0x80 ) ) ;
				int size ;

				if ( dmrs )
					size = 8 ;
				else if ( ( b & 0x10 ) != 0 )
					size = a * 2 + 2 ;
				else
					break ;

				if ( ( size <= 4 ) || ( p + size > n ) )
					break ;

				int type ;
				int mslink = 0 ;
				if ( dmrs )
				{
					// Zero filled space after the last linkage.
					if ( ( elementData[p + 2] | elementData[p + 3] | elementData[p + 4] |
					       elementData[p + 5] | elementData[p + 6] | elementData[p + 7] ) == 0 )
						break ;
					type = 0 ;
					mslink = elementData[p + 4] | ( elementData[p + 5] << 8 ) | ( elementData[p + 6] << 16 ) ;
				}
				else
					type = elementData[p + 2] | ( elementData[p + 3] << 8 ) ;

				if ( ( size == 16 ) && ( type != 0x41 ) )
					mslink = elementData[p + 8] | ( elementData[p + 9] << 8 ) |
					         ( elementData[p + 10] << 16 ) | ( elementData[p + 11] << 24 ) ;

				if ( ( type == 0x41 ) && ( size > 8 ) )
					elementFill = elementData[p + 8] + 1 ;

				LorlaRel.RTL.__Global.SetLength( ref FLinkageIds, FLinkageCount + 1 ) ;
				LorlaRel.RTL.__Global.SetLength( ref FLinkageValues, FLinkageCount + 1 ) ;
				FLinkageIds[ FLinkageCount ] = type ;
				FLinkageValues[ FLinkageCount ] = mslink ;
				FLinkageCount++ ;

				p += size ;
			}

			// Every linkage gets its pair of fields.
			for ( int i = 0 ; i < FLinkageCount ; i++ )
			{
				string id = LorlaRel.RTL.__Global.Format( FLD_LINK_FORMAT, new object[] { FLD_LINK_ID, i } ) ;
				if ( FindField( id ) < 0 )
					AddFieldInternal( id, DRAROVEL_FieldType.gisFieldTypeNumber, 6, 0 ) ;
				string val = LorlaRel.RTL.__Global.Format( FLD_LINK_FORMAT, new object[] { FLD_LINK_VALUE, i } ) ;
				if ( FindField( val ) < 0 )
					AddFieldInternal( val, DRAROVEL_FieldType.gisFieldTypeNumber, 11, 0 ) ;
			}
		}

		/// <summary>
		///   Index that the class filter tests: the class of the element (low 4 bits of its
		///   properties).
		/// </summary>
		private void validateVectorWithMask()
		{
			fldLevelIndex = (int)( elementProperties & 0x0F ) ;
		}

		#endregion

		#region element data (version 8)

		/// <summary>
		///   Read the header of the next element of the element stream (version 8): the
		///   length counts the 16-bit words after the first 4 bytes, and the first word keeps
		///   the complex and deleted flags of the version 7 header.
		/// </summary>
		private void readElementHeader()
		{
			doCheckEls() ;
			elementWords   = elementSize ;
			elementSize    = elementSize * 2 ;
			elementComplex = ( elementHeaderWord & 0x0080 ) != 0 ;
			elementDeleted = ( elementHeaderWord & 0x8000 ) != 0 ;
		}

		/// <summary>
		///   Go to the element after the current one and count it.
		/// </summary>
		private void finishElement()
		{
			elementStream.Position = elementStart + 2 * elementWords + 4 ;
			elementNumber++ ;
		}

		#endregion

		/// <summary>
		///   Add the fields that the element readers fill.
		/// </summary>
		private void addElementFields()
		{
			string[] numbers = { FLD_LEVEL, FLD_COLOR, FLD_GROUP, FLD_STYLE, FLD_COMPLEX_TAG,
			                     "SectionId", "LevelId", "DGNNumber" } ;
			foreach ( string name in numbers )
			{
				if ( FindField( name ) < 0 )
					AddFieldInternal( name, DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 ) ;
			}

			if ( FindField( FLD_ROTATION ) < 0 )
				AddFieldInternal( FLD_ROTATION, DRAROVEL_FieldType.gisFieldTypeFloat, 12, 6 ) ;

			if ( FindField( FLD_TEXT ) < 0 )
				AddFieldInternal( FLD_TEXT, DRAROVEL_FieldType.gisFieldTypeString, 255, 0 ) ;

			if ( FindField( "DGNType" ) < 0 )
				AddFieldInternal( "DGNType", DRAROVEL_FieldType.gisFieldTypeString, 255, 0 ) ;
		}

		public partial class MetaClass
		{
			private int FUID ;
			private bool FIsSpatial ;
			private DRAROVEL_LayerVectorSymbologyType FRequiredSymbology ;
			private string FSupportedExtensions = "" ;

			/// <summary>
			///   Parts of the renderer symbols that can be changed for this class.
			/// </summary>
			protected DRAROVEL_RendererVectorPartSymbol avail_vect_partsty ;

			/// <summary>
			///   Reset the class information.
			/// </summary>
			protected void InitializeMeta()
			{
				FUID = 0 ;
				FIsSpatial = false ;
				FRequiredSymbology = DRAROVEL_LayerVectorSymbologyType.None ;
				FSupportedExtensions = "" ;
				avail_vect_partsty = DRAROVEL_RendererVectorPartSymbol.None ;
			}

			/// <summary>
			///   Set the unique id of the class.
			/// </summary>
			protected void SetUID( int _uid )
			{
				FUID = _uid ;
			}

			/// <summary>
			///   Publish the file extensions of the class (AvailableExtensions).
			/// </summary>
			protected void ShowSupportedExtensions()
			{
				FSupportedExtensions = DRAROVEL_Utils.GIS_EXTENSION_DGN ;
			}

			/// <summary>Unique id of the class.</summary>
			public int UID { get { return FUID ; } }

			/// <summary>The layers have coordinates.</summary>
			public bool IsSpatial
			{
				get { return FIsSpatial ; }
				protected set { FIsSpatial = value ; }
			}

			/// <summary>Symbology the layers need.</summary>
			public DRAROVEL_LayerVectorSymbologyType RequiredSymbology
			{
				get { return FRequiredSymbology ; }
				protected set { FRequiredSymbology = value ; }
			}

			/// <summary>Parts of the renderer symbols that can be changed.</summary>
			public DRAROVEL_RendererVectorPartSymbol AvailablePartSymbols
			{
				get { return avail_vect_partsty ; }
			}

			/// <summary>File extensions of the layers.</summary>
			public string AvailableExtensions
			{
				get { return FSupportedExtensions ; }
			}

			/// <inheritdoc/>
			public override object @new()
			{
				return new DRAROVEL_LayerDGN() ;
			}
		}
	}
}
