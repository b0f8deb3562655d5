using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Type of the value of a subfield, derived from its format control.
	/// </summary>
	public enum DRAROVEL_DDFDataType
	{
		/// <summary>Integer ('I', 'S' or a binary integer).</summary>
		DDFInt,
		/// <summary>Floating point ('R' or a binary real).</summary>
		DDFFloat,
		/// <summary>Character data ('A', 'C').</summary>
		DDFString,
		/// <summary>Binary bit string longer than 4 bytes ('B(n)').</summary>
		DDFBinaryString
	}

	/// <summary>
	///   Binary form of a 'b' subfield: the digit after the 'b' of the format control
	///   (ISO 8211: 1 unsigned integer, 2 signed integer, 3 fixed point real, 4 floating
	///   point real, 5 floating point complex). Forms that are not read give 0.
	/// </summary>
	public enum DRAROVEL_DDFBinaryFormat
	{
		/// <summary>Not a binary subfield.</summary>
		NotBinary  = 0,
		/// <summary>Unsigned integer.</summary>
		UInt       = 1,
		/// <summary>Signed integer.</summary>
		SInt       = 2,
		/// <summary>Fixed point real (not read).</summary>
		NotBinary2 = 3,
		/// <summary>IEEE floating point real.</summary>
		FloatReal  = 4,
		/// <summary>Floating point complex (not read).</summary>
		NotBinary3 = 5,
		/// <summary>Any other form (not read).</summary>
		NotBinary4 = 6
	}

	/// <summary>
	///   ISO 8211 (DDF) file: the data descriptive record with the field definitions, and the
	///   data records read one after the other.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_DDFModule : DRAROVEL_Object
	{
		/// <summary>Size of the leader of every record.</summary>
		internal const int DDF_LEADER_SIZE = 24 ;
		/// <summary>Terminator of a subfield (unit).</summary>
		internal const byte DDF_UNIT_TERMINATOR = 31 ;
		/// <summary>Terminator of a field.</summary>
		internal const byte DDF_FIELD_TERMINATOR = 30 ;

		private Stream FStream ;
		private int FFieldControlLength ;
		private long FFirstRecordOffset ;
		private readonly List<DRAROVEL_DDFFieldDefn> FFieldDefns = new List<DRAROVEL_DDFFieldDefn>() ;
		private DRAROVEL_DDFRecord FRecord ;

		/// <summary>
		///   Create a module; Open reads a file into it.
		/// </summary>
		public DRAROVEL_DDFModule() : base()
		{
		}

		/// <summary>
		///   The open file, or null when no file is open.
		/// </summary>
		public Stream FP
		{
			get { return FStream ; }
		}

		/// <summary>
		///   Length of the field controls that start every field description.
		/// </summary>
		public int FieldControlLength
		{
			get { return FFieldControlLength ; }
		}

		/// <summary>
		///   Number of field definitions.
		/// </summary>
		public int FieldCount
		{
			get { return FFieldDefns.Count ; }
		}

		/// <summary>
		///   Field definition by index.
		/// </summary>
		public DRAROVEL_DDFFieldDefn GetField( int _index )
		{
			if ( ( _index < 0 ) || ( _index >= FFieldDefns.Count ) )
				return null ;
			return FFieldDefns[ _index ] ;
		}

		/// <summary>
		///   Open a file and read its data descriptive record.
		/// </summary>
		/// <param name="_path">file to open</param>
		/// <returns>true if the file is an ISO 8211 file</returns>
		public bool Open( string _path )
		{
			Close() ;

			if ( !__Global.SafeFileExists( _path ) )
				return false ;

			Stream fs ;
			try
			{
				fs = new FileStream( _path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) ;
			}
			catch ( IOException )
			{
				return false ;
			}
			catch ( UnauthorizedAccessException )
			{
				return false ;
			}

			byte[] leader = new byte[ DDF_LEADER_SIZE ] ;
			if ( readFully( fs, leader, 0, DDF_LEADER_SIZE ) != DDF_LEADER_SIZE )
			{
				fs.Dispose() ;
				return false ;
			}

			// A leader of a data descriptive record: all the lengths are digits, the leader
			// identifier is 'L' and the interchange level one of '1', '2', '3' or blank.
			bool valid = true ;
			for ( int i = 0 ; i < DDF_LEADER_SIZE ; i++ )
			{
				if ( ( leader[i] < 32 ) || ( leader[i] > 126 ) )
					valid = false ;
			}
			if ( ( leader[5] != '1' ) && ( leader[5] != '2' ) && ( leader[5] != '3' ) && ( leader[5] != ' ' ) )
				valid = false ;
			if ( leader[6] != 'L' )
				valid = false ;
			if ( ( leader[8] != '1' ) && ( leader[8] != ' ' ) )
				valid = false ;

			int recLength          = DDFScanInt( leader, 0, 5 ) ;
			int fieldControlLength = DDFScanInt( leader, 10, 2 ) ;
			int fieldAreaStart     = DDFScanInt( leader, 12, 5 ) ;
			int sizeFieldLength    = DDFScanInt( leader, 20, 1 ) ;
			int sizeFieldPos       = DDFScanInt( leader, 21, 1 ) ;
			int sizeFieldTag       = DDFScanInt( leader, 23, 1 ) ;

			if ( ( recLength < 12 ) || ( fieldControlLength == 0 ) || ( fieldAreaStart < DDF_LEADER_SIZE ) ||
			     ( sizeFieldLength == 0 ) || ( sizeFieldPos == 0 ) || ( sizeFieldTag == 0 ) ||
			     ( fieldAreaStart > recLength ) )
				valid = false ;

			if ( !valid )
			{
				fs.Dispose() ;
				return false ;
			}

			byte[] record = new byte[ recLength ] ;
			Array.Copy( leader, record, DDF_LEADER_SIZE ) ;
			if ( readFully( fs, record, DDF_LEADER_SIZE, recLength - DDF_LEADER_SIZE ) != recLength - DDF_LEADER_SIZE )
			{
				fs.Dispose() ;
				return false ;
			}

			FStream = fs ;
			FFieldControlLength = fieldControlLength ;

			// The directory: one entry (tag, length, position) for each field definition, up
			// to the field terminator.
			int entryWidth = sizeFieldLength + sizeFieldPos + sizeFieldTag ;
			int entryCount = 0 ;
			for ( int i = DDF_LEADER_SIZE ; i + entryWidth <= recLength ; i += entryWidth )
			{
				if ( record[i] == DDF_FIELD_TERMINATOR )
					break ;
				entryCount++ ;
			}

			for ( int i = 0 ; i < entryCount ; i++ )
			{
				int entryOffset = DDF_LEADER_SIZE + i * entryWidth ;
				string tag = latin1( record, entryOffset, sizeFieldTag ) ;
				int fieldLength = DDFScanInt( record, entryOffset + sizeFieldTag, sizeFieldLength ) ;
				int fieldPos    = DDFScanInt( record, entryOffset + sizeFieldTag + sizeFieldLength, sizeFieldPos ) ;

				if ( ( fieldAreaStart + fieldPos < 0 ) || ( fieldAreaStart + fieldPos + fieldLength > recLength ) )
				{
					Close() ;
					return false ;
				}

				var defn = new DRAROVEL_DDFFieldDefn() ;
				if ( defn.Initialize( this, tag, fieldLength, record, fieldAreaStart + fieldPos ) )
					FFieldDefns.Add( defn ) ;
			}

			FFirstRecordOffset = FStream.Position ;
			return true ;
		}

		/// <summary>
		///   Close the file and forget the field definitions.
		/// </summary>
		public void Close()
		{
			if ( FStream != null )
			{
				FStream.Dispose() ;
				FStream = null ;
			}
			FRecord = null ;
			FFieldDefns.Clear() ;
		}

		/// <summary>
		///   Read the next data record. The record object is owned by the module and refilled
		///   by the next call: Clone it to keep it.
		/// </summary>
		/// <returns>the record, or null at the end of the file</returns>
		public DRAROVEL_DDFRecord ReadRecord()
		{
			if ( FStream == null )
				return null ;

			if ( FRecord == null )
				FRecord = new DRAROVEL_DDFRecord( this ) ;

			if ( FRecord.Read() )
				return FRecord ;

			return null ;
		}

		/// <summary>
		///   Go back to the first data record.
		/// </summary>
		public void Rewind()
		{
			Rewind( -1 ) ;
		}

		/// <summary>
		///   Go to a record offset; -1 is the first data record.
		/// </summary>
		public void Rewind( long _offset )
		{
			if ( FStream == null )
				return ;

			if ( _offset == -1 )
				_offset = FFirstRecordOffset ;

			FStream.Position = _offset ;

			if ( ( _offset == FFirstRecordOffset ) && ( FRecord != null ) )
				FRecord.Clear() ;
		}

		/// <summary>
		///   Field definition of a field tag (compared without case).
		/// </summary>
		public DRAROVEL_DDFFieldDefn FindFieldDefn( string _name )
		{
			foreach ( var defn in FFieldDefns )
			{
				if ( string.Equals( defn.Name, _name, StringComparison.OrdinalIgnoreCase ) )
					return defn ;
			}
			return null ;
		}

		/// <summary>
		///   Text of a subfield value: the characters from _start up to _maxChars of them, a
		///   unit or field terminator, or a zero byte, one character for each byte.
		/// </summary>
		public string DDFScanString( byte[] _data, int _start, int _maxChars )
		{
			if ( _data == null )
				return "" ;

			int end = _start ;
			while ( ( end < _data.Length ) && ( end - _start < _maxChars ) &&
			        ( _data[end] != 0 ) && ( _data[end] != DDF_UNIT_TERMINATOR ) &&
			        ( _data[end] != DDF_FIELD_TERMINATOR ) )
				end++ ;

			return latin1( _data, _start, end - _start ) ;
		}

		/// <summary>
		///   Integer written in _width characters from _offset (leading blanks, a sign and
		///   digits; whatever follows ends it), as atoi reads it.
		/// </summary>
		internal static int DDFScanInt( byte[] _data, int _offset, int _width )
		{
			int i = _offset ;
			int end = LorlaRel.RTL.__Global.Min( _offset + _width, _data.Length ) ;
			while ( ( i < end ) && ( _data[i] == ' ' ) )
				i++ ;

			bool neg = false ;
			if ( ( i < end ) && ( ( _data[i] == '-' ) || ( _data[i] == '+' ) ) )
			{
				neg = _data[i] == '-' ;
				i++ ;
			}

			long v = 0 ;
			while ( ( i < end ) && ( _data[i] >= '0' ) && ( _data[i] <= '9' ) )
			{
				v = v * 10 + ( _data[i] - '0' ) ;
				if ( v > int.MaxValue )
					break ;
				i++ ;
			}

			return (int)( neg ? -v : v ) ;
		}

		/// <summary>
		///   Text from _offset up to one of the two delimiters (at most _maxChars - 1
		///   characters); _consumed counts the delimiter too.
		/// </summary>
		internal static string DDFFetchVariable( byte[] _data, int _offset, int _maxChars,
		                                         byte _delim1, byte _delim2, out int _consumed )
		{
			int i = 0 ;
			while ( ( i < _maxChars - 1 ) && ( _offset + i < _data.Length ) &&
			        ( _data[_offset + i] != _delim1 ) && ( _data[_offset + i] != _delim2 ) )
				i++ ;

			_consumed = i ;
			if ( ( i < _maxChars ) && ( _offset + i < _data.Length ) &&
			     ( ( _data[_offset + i] == _delim1 ) || ( _data[_offset + i] == _delim2 ) ) )
				_consumed++ ;

			return latin1( _data, _offset, i ) ;
		}

		/// <summary>
		///   Characters of bytes, one for each byte (ISO 8859-1).
		/// </summary>
		internal static string latin1( byte[] _data, int _offset, int _count )
		{
			if ( ( _data == null ) || ( _count <= 0 ) || ( _offset < 0 ) || ( _offset >= _data.Length ) )
				return "" ;
			if ( _offset + _count > _data.Length )
				_count = _data.Length - _offset ;

			var chars = new char[ _count ] ;
			for ( int i = 0 ; i < _count ; i++ )
				chars[i] = (char)_data[_offset + i] ;
			return new string( chars ) ;
		}

		/// <summary>
		///   Read _count bytes unless the stream ends first; the number of bytes read.
		/// </summary>
		internal static int readFully( Stream _stream, byte[] _buffer, int _offset, int _count )
		{
			int total = 0 ;
			while ( total < _count )
			{
				int n = _stream.Read( _buffer, _offset + total, _count - total ) ;
				if ( n <= 0 )
					break ;
				total += n ;
			}
			return total ;
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			Close() ;
			base.doDestroy() ;
		}
	}
}
