using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Definition of one field of an ISO 8211 file (from the data descriptive record): its
	///   tag, name, subfields and their formats.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_DDFFieldDefn : DRAROVEL_Object
	{
		private DRAROVEL_DDFModule FModule ;
		private string FTag = "" ;
		private string FFieldName = "" ;
		private string FArrayDescr = "" ;
		private string FFormatControls = "" ;
		private bool FRepeating ;
		private int FFixedWidth ;
		private char FDataStructCode = '0' ;
		private readonly List<DRAROVEL_DDFSubfieldDefn> FSubfields = new List<DRAROVEL_DDFSubfieldDefn>() ;

		/// <summary>
		///   Create an empty definition; Initialize fills it.
		/// </summary>
		public DRAROVEL_DDFFieldDefn() : base()
		{
		}

		/// <summary>
		///   Field tag (e.g. "FRID").
		/// </summary>
		public string Name
		{
			get { return FTag ; }
		}

		/// <summary>
		///   Descriptive name of the field.
		/// </summary>
		public string Description
		{
			get { return FFieldName ; }
		}

		/// <summary>
		///   Number of subfields.
		/// </summary>
		public int SubfieldCount
		{
			get { return FSubfields.Count ; }
		}

		/// <summary>
		///   Width of one occurrence of the subfields when all of them have a fixed width,
		///   otherwise 0.
		/// </summary>
		public int FixedWidth
		{
			get { return FFixedWidth ; }
		}

		/// <summary>
		///   True when the subfields repeat within the field.
		/// </summary>
		public bool IsRepeating
		{
			get { return FRepeating ; }
			set { FRepeating = value ; }
		}

		/// <summary>
		///   Subfield definition by index.
		/// </summary>
		public DRAROVEL_DDFSubfieldDefn GetSubfield( int _index )
		{
			if ( ( _index < 0 ) || ( _index >= FSubfields.Count ) )
				return null ;
			return FSubfields[ _index ] ;
		}

		/// <summary>
		///   Subfield definition by name (compared without case).
		/// </summary>
		public DRAROVEL_DDFSubfieldDefn FindSubfieldDefn( string _name )
		{
			foreach ( var sf in FSubfields )
			{
				if ( string.Equals( sf.Name, _name, StringComparison.OrdinalIgnoreCase ) )
					return sf ;
			}
			return null ;
		}

		/// <summary>
		///   Read the description of a field from the data descriptive record.
		/// </summary>
		/// <param name="_module">module of the file</param>
		/// <param name="_tag">field tag</param>
		/// <param name="_size">size of the description</param>
		/// <param name="_data">data descriptive record</param>
		/// <param name="_offset">start of the description in _data</param>
		/// <returns>true if the description was read</returns>
		internal bool Initialize( DRAROVEL_DDFModule _module, string _tag, int _size, byte[] _data, int _offset )
		{
			FModule = _module ;
			FTag = _tag ;

			int fdcl = _module.FieldControlLength ;
			if ( _size < fdcl )
				return true ;

			FDataStructCode = (char)_data[_offset] ;

			int consumed ;
			int pos = fdcl ;
			FFieldName = DRAROVEL_DDFModule.DDFFetchVariable( _data, _offset + pos, _size - pos,
			               DRAROVEL_DDFModule.DDF_UNIT_TERMINATOR, DRAROVEL_DDFModule.DDF_FIELD_TERMINATOR, out consumed ) ;
			pos += consumed ;

			FArrayDescr = DRAROVEL_DDFModule.DDFFetchVariable( _data, _offset + pos, _size - pos,
			               DRAROVEL_DDFModule.DDF_UNIT_TERMINATOR, DRAROVEL_DDFModule.DDF_FIELD_TERMINATOR, out consumed ) ;
			pos += consumed ;

			FFormatControls = DRAROVEL_DDFModule.DDFFetchVariable( _data, _offset + pos, _size - pos,
			               DRAROVEL_DDFModule.DDF_UNIT_TERMINATOR, DRAROVEL_DDFModule.DDF_FIELD_TERMINATOR, out consumed ) ;

			// Elementary fields (data structure code '0' or blank) have no subfields.
			if ( ( FDataStructCode != '0' ) && ( FDataStructCode != ' ' ) )
			{
				buildSubfields() ;
				return applyFormats() ;
			}

			return true ;
		}

		/// <summary>
		///   Subfields from the array descriptor: names separated by '!', a leading '*' marks
		///   repeating subfields.
		/// </summary>
		private void buildSubfields()
		{
			string list = FArrayDescr ;

			if ( ( list.Length > 0 ) && ( list[0] == '*' ) )
			{
				FRepeating = true ;
				list = list.Substring( 1 ) ;
			}

			foreach ( string name in list.Split( '!' ) )
			{
				if ( name.Length == 0 )
					continue ;
				var sf = new DRAROVEL_DDFSubfieldDefn( FModule ) ;
				sf.SetName( name ) ;
				FSubfields.Add( sf ) ;
			}
		}

		/// <summary>
		///   Give every subfield its format from the format controls, e.g. "(A(4),I(6),2R)".
		/// </summary>
		private bool applyFormats()
		{
			if ( ( FFormatControls.Length < 2 ) || ( FFormatControls[0] != '(' ) ||
			     ( FFormatControls[FFormatControls.Length - 1] != ')' ) )
				return false ;

			string expanded = expandFormat( FFormatControls ) ;

			int item = 0 ;
			foreach ( string token in expanded.Split( ',' ) )
			{
				if ( token.Length == 0 )
					continue ;

				int p = 0 ;
				while ( ( p < token.Length ) && ( token[p] >= '0' ) && ( token[p] <= '9' ) )
					p++ ;

				// More formats than subfields: the extra ones have nothing to describe.
				if ( item >= FSubfields.Count )
					break ;

				FSubfields[item].SetFormat( token.Substring( p ) ) ;
				item++ ;
			}

			if ( item < FSubfields.Count )
				return false ;

			// Fixed width only when every subfield has a width.
			FFixedWidth = 0 ;
			foreach ( var sf in FSubfields )
			{
				if ( sf.Width == 0 )
				{
					FFixedWidth = 0 ;
					break ;
				}
				FFixedWidth += sf.Width ;
			}

			return true ;
		}

		/// <summary>
		///   Format controls with the extra brackets stripped and repeated items written out:
		///   "(A,3I(2))" gives "A,I(2),I(2),I(2)".
		/// </summary>
		private static string expandFormat( string _src )
		{
			var dest = new StringBuilder() ;
			int i = 0 ;
			int len = _src.Length ;

			while ( i < len )
			{
				bool itemStart = ( i == 0 ) || ( _src[i - 1] == ',' ) ;

				if ( itemStart && ( _src[i] == '(' ) )
				{
					string contents = extractSubstring( _src, i ) ;
					dest.Append( expandFormat( contents ) ) ;
					i += contents.Length + 2 ;
				}
				else if ( itemStart && ( _src[i] >= '0' ) && ( _src[i] <= '9' ) )
				{
					int start = i ;
					while ( ( i < len ) && ( _src[i] >= '0' ) && ( _src[i] <= '9' ) )
						i++ ;
					int repeat = int.Parse( _src.Substring( start, i - start ) ) ;

					string contents = extractSubstring( _src, i ) ;
					string expanded = expandFormat( contents ) ;
					for ( int r = 0 ; r < repeat ; r++ )
					{
						dest.Append( expanded ) ;
						if ( r < repeat - 1 )
							dest.Append( ',' ) ;
					}

					if ( ( i < len ) && ( _src[i] == '(' ) )
						i += contents.Length + 2 ;
					else
						i += contents.Length ;
				}
				else
				{
					dest.Append( _src[i] ) ;
					i++ ;
				}
			}

			return dest.ToString() ;
		}

		/// <summary>
		///   The item starting at _start up to the next comma outside brackets; without its
		///   brackets when it is a bracketed group.
		/// </summary>
		private static string extractSubstring( string _src, int _start )
		{
			int bracket = 0 ;
			int i = _start ;
			while ( ( i < _src.Length ) && ( ( bracket > 0 ) || ( _src[i] != ',' ) ) )
			{
				if ( _src[i] == '(' )
					bracket++ ;
				else if ( _src[i] == ')' )
					bracket-- ;
				i++ ;
			}

			if ( ( _start < _src.Length ) && ( _src[_start] == '(' ) )
				return _src.Substring( _start + 1, LorlaRel.RTL.__Global.Max( 0, i - _start - 2 ) ) ;

			return _src.Substring( _start, i - _start ) ;
		}
	}

	/// <summary>
	///   One field of a data record: its definition and where its data lies in the record.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_DDFField
	{
		private DRAROVEL_DDFFieldDefn FDefn ;
		private DRAROVEL_DDFRecord FRecord ;
		private int FOffset ;
		private int FSize ;

		internal DRAROVEL_DDFField( DRAROVEL_DDFFieldDefn _defn, DRAROVEL_DDFRecord _record, int _offset, int _size )
		{
			FDefn = _defn ;
			FRecord = _record ;
			FOffset = _offset ;
			FSize = _size ;
		}

		/// <summary>
		///   Definition of the field.
		/// </summary>
		public DRAROVEL_DDFFieldDefn FieldDefn
		{
			get { return FDefn ; }
		}

		/// <summary>
		///   Offset of the field data in the data of its record (DRAROVEL_DDFRecord.Data).
		/// </summary>
		public int Data
		{
			get { return FOffset ; }
		}

		/// <summary>
		///   Number of bytes of the field data (with its field terminator).
		/// </summary>
		public int DataSize
		{
			get { return FSize ; }
		}

		/// <summary>
		///   The field data of the record _record (the bytes of this field only).
		/// </summary>
		private byte[] fieldData( DRAROVEL_DDFRecord _record )
		{
			DRAROVEL_DDFRecord rec = _record ?? FRecord ;
			return LorlaRel.RTL.__Global.Copy( rec.Data, FOffset, FSize ) ;
		}

		/// <summary>
		///   How many times the subfields occur in the field of the record _record.
		/// </summary>
		public int GetRepeatCount( DRAROVEL_DDFRecord _record )
		{
			if ( !FDefn.IsRepeating )
				return 1 ;

			if ( FDefn.FixedWidth > 0 )
				return FSize / FDefn.FixedWidth ;

			byte[] data = fieldData( _record ) ;
			int size = data.Length ;
			int offset = 0 ;
			int repeat = 1 ;

			while ( true )
			{
				for ( int i = 0 ; i < FDefn.SubfieldCount ; i++ )
				{
					DRAROVEL_DDFSubfieldDefn sf = FDefn.GetSubfield( i ) ;
					int consumed = 0 ;
					if ( sf.Width > size - offset )
						consumed = sf.Width ;
					else
						sf.getDataLength( LorlaRel.RTL.__Global.Copy( data, offset, size - offset ), size - offset, ref consumed ) ;

					offset += consumed ;
					if ( offset > size )
						return repeat - 1 ;
				}

				if ( offset > size - 2 )
					return repeat ;

				repeat++ ;
			}
		}

		/// <summary>
		///   Where the value of a subfield (its _index-th occurrence) starts.
		/// </summary>
		/// <param name="_sf">subfield definition of this field</param>
		/// <param name="_maxBytes">bytes of the field left from that start</param>
		/// <param name="_index">occurrence of the subfield</param>
		/// <returns>offset in the data of the record, or -1 when there is no such value</returns>
		public int GetSubfieldData( DRAROVEL_DDFSubfieldDefn _sf, ref int _maxBytes, int _index )
		{
			if ( _sf == null )
				return -1 ;

			byte[] data = fieldData( null ) ;
			int size = data.Length ;
			int offset = 0 ;

			if ( ( _index > 0 ) && ( FDefn.FixedWidth > 0 ) )
			{
				offset = FDefn.FixedWidth * _index ;
				_index = 0 ;
			}

			while ( _index >= 0 )
			{
				for ( int i = 0 ; i < FDefn.SubfieldCount ; i++ )
				{
					DRAROVEL_DDFSubfieldDefn sf = FDefn.GetSubfield( i ) ;
					if ( ( sf == _sf ) && ( _index == 0 ) )
					{
						_maxBytes = size - offset ;
						return FOffset + offset ;
					}

					int consumed = 0 ;
					if ( offset < size )
						sf.getDataLength( LorlaRel.RTL.__Global.Copy( data, offset, size - offset ), size - offset, ref consumed ) ;
					else
						consumed = LorlaRel.RTL.__Global.Max( 1, sf.Width ) ;
					offset += consumed ;
				}
				_index-- ;
			}

			return -1 ;
		}
	}
}
