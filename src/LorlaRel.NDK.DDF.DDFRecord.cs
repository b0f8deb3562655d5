using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   One data record of an ISO 8211 file: its bytes (without the leader) and its fields.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_DDFRecord : DRAROVEL_Object
	{
		private DRAROVEL_DDFModule FModule ;
		private byte[] FData ;
		private readonly List<DRAROVEL_DDFField> FFields = new List<DRAROVEL_DDFField>() ;
		// With a leader identifier 'R' the following records reuse this leader and
		// directory: only their field area is stored in the file.
		private bool FReuseHeader ;
		private int FFieldAreaOffset ;

		/// <summary>
		///   Create a record of a module.
		/// </summary>
		public DRAROVEL_DDFRecord( DRAROVEL_DDFModule _module ) : base()
		{
			FModule = _module ;
		}

		/// <summary>
		///   Bytes of the record after its leader: directory and field area.
		/// </summary>
		public byte[] Data
		{
			get { return FData ; }
		}

		/// <summary>
		///   Number of fields.
		/// </summary>
		public int FieldCount
		{
			get { return FFields.Count ; }
		}

		/// <summary>
		///   Module the record comes from.
		/// </summary>
		public DRAROVEL_DDFModule Module
		{
			get { return FModule ; }
		}

		/// <summary>
		///   Field by index.
		/// </summary>
		public DRAROVEL_DDFField GetField( int _index )
		{
			if ( ( _index < 0 ) || ( _index >= FFields.Count ) )
				return null ;
			return FFields[ _index ] ;
		}

		/// <summary>
		///   The _index-th field with the tag _name (compared without case).
		/// </summary>
		public DRAROVEL_DDFField FindField( string _name, int _index )
		{
			foreach ( var field in FFields )
			{
				if ( string.Equals( field.FieldDefn.Name, _name, StringComparison.OrdinalIgnoreCase ) )
				{
					if ( _index == 0 )
						return field ;
					_index-- ;
				}
			}
			return null ;
		}

		/// <summary>
		///   Forget the data, so that the next Read reads a full record (leader included).
		/// </summary>
		internal void Clear()
		{
			FReuseHeader = false ;
			FData = null ;
			FFields.Clear() ;
		}

		/// <summary>
		///   Read the next record of the module's file.
		/// </summary>
		/// <returns>false at the end of the file or on a damaged record</returns>
		internal bool Read()
		{
			if ( !FReuseHeader )
				return readHeader() ;

			// Same directory: only the field area follows.
			int n = FData.Length - FFieldAreaOffset ;
			if ( DRAROVEL_DDFModule.readFully( FModule.FP, FData, FFieldAreaOffset, n ) != n )
			{
				Clear() ;
				return false ;
			}
			return true ;
		}

		private bool readHeader()
		{
			FFields.Clear() ;
			FData = null ;

			byte[] leader = new byte[ DRAROVEL_DDFModule.DDF_LEADER_SIZE ] ;
			if ( DRAROVEL_DDFModule.readFully( FModule.FP, leader, 0, leader.Length ) != leader.Length )
				return false ;

			int recLength       = DRAROVEL_DDFModule.DDFScanInt( leader, 0, 5 ) ;
			int fieldAreaStart  = DRAROVEL_DDFModule.DDFScanInt( leader, 12, 5 ) ;
			int sizeFieldLength = DRAROVEL_DDFModule.DDFScanInt( leader, 20, 1 ) ;
			int sizeFieldPos    = DRAROVEL_DDFModule.DDFScanInt( leader, 21, 1 ) ;
			int sizeFieldTag    = DRAROVEL_DDFModule.DDFScanInt( leader, 23, 1 ) ;

			if ( ( leader[6] != 'D' ) && ( leader[6] != 'R' ) && ( leader[6] != ' ' ) )
				return false ;
			if ( ( recLength < DRAROVEL_DDFModule.DDF_LEADER_SIZE ) || ( fieldAreaStart < DRAROVEL_DDFModule.DDF_LEADER_SIZE ) ||
			     ( fieldAreaStart > recLength ) || ( sizeFieldLength == 0 ) || ( sizeFieldPos == 0 ) || ( sizeFieldTag == 0 ) )
				return false ;

			int dataSize = recLength - DRAROVEL_DDFModule.DDF_LEADER_SIZE ;
			byte[] data = new byte[ dataSize ] ;
			if ( DRAROVEL_DDFModule.readFully( FModule.FP, data, 0, dataSize ) != dataSize )
				return false ;

			int entryWidth = sizeFieldLength + sizeFieldPos + sizeFieldTag ;
			int entryCount = 0 ;
			for ( int i = 0 ; i + entryWidth <= dataSize ; i += entryWidth )
			{
				if ( data[i] == DRAROVEL_DDFModule.DDF_FIELD_TERMINATOR )
					break ;
				entryCount++ ;
			}

			int areaOffset = fieldAreaStart - DRAROVEL_DDFModule.DDF_LEADER_SIZE ;
			for ( int i = 0 ; i < entryCount ; i++ )
			{
				int entryOffset = i * entryWidth ;
				string tag = DRAROVEL_DDFModule.latin1( data, entryOffset, sizeFieldTag ) ;
				int fieldLength = DRAROVEL_DDFModule.DDFScanInt( data, entryOffset + sizeFieldTag, sizeFieldLength ) ;
				int fieldPos    = DRAROVEL_DDFModule.DDFScanInt( data, entryOffset + sizeFieldTag + sizeFieldLength, sizeFieldPos ) ;

				DRAROVEL_DDFFieldDefn defn = FModule.FindFieldDefn( tag ) ;
				if ( defn == null )
					return false ;

				int start = areaOffset + fieldPos ;
				if ( ( start < 0 ) || ( start + fieldLength > dataSize ) )
					return false ;

				FFields.Add( new DRAROVEL_DDFField( defn, this, start, fieldLength ) ) ;
			}

			FData = data ;
			FFieldAreaOffset = areaOffset ;
			FReuseHeader = leader[6] == 'R' ;
			return true ;
		}

		/// <summary>
		///   Independent copy of the record (the module refills its own record on every read).
		/// </summary>
		public object Clone()
		{
			var res = new DRAROVEL_DDFRecord( FModule ) ;
			res.FData = FData == null ? null : (byte[])FData.Clone() ;
			res.FFieldAreaOffset = FFieldAreaOffset ;
			foreach ( var field in FFields )
				res.FFields.Add( new DRAROVEL_DDFField( field.FieldDefn, res, field.Data, field.DataSize ) ) ;
			return res ;
		}

		/// <summary>
		///   Where a subfield value starts (offset in Data) and the subfield definition; -1
		///   when the field, the subfield or the occurrence does not exist.
		/// </summary>
		private int findSubfield( string _field, int _fieldIndex, string _subfield, int _subfieldIndex,
		                          out DRAROVEL_DDFSubfieldDefn _sf, out int _maxBytes )
		{
			_sf = null ;
			_maxBytes = 0 ;

			DRAROVEL_DDFField field = FindField( _field, _fieldIndex ) ;
			if ( field == null )
				return -1 ;

			_sf = field.FieldDefn.FindSubfieldDefn( _subfield ) ;
			if ( _sf == null )
				return -1 ;

			return field.GetSubfieldData( _sf, ref _maxBytes, _subfieldIndex ) ;
		}

		/// <summary>
		///   Integer value of a subfield; 0 when it does not exist.
		/// </summary>
		public int GetIntSubfield( string _field, int _fieldIndex, string _subfield, int _subfieldIndex )
		{
			DRAROVEL_DDFSubfieldDefn sf ;
			int maxBytes ;
			int offset = findSubfield( _field, _fieldIndex, _subfield, _subfieldIndex, out sf, out maxBytes ) ;
			if ( offset < 0 )
				return 0 ;

			int consumed = 0 ;
			return sf.GetIntData( LorlaRel.RTL.__Global.Copy( FData, offset, maxBytes ), maxBytes, ref consumed ) ;
		}

		/// <summary>
		///   Floating point value of a subfield; 0 when it does not exist.
		/// </summary>
		public double GetFloatSubfield( string _field, int _fieldIndex, string _subfield, int _subfieldIndex )
		{
			DRAROVEL_DDFSubfieldDefn sf ;
			int maxBytes ;
			int offset = findSubfield( _field, _fieldIndex, _subfield, _subfieldIndex, out sf, out maxBytes ) ;
			if ( offset < 0 )
				return 0 ;

			int consumed = 0 ;
			return sf.GetFloatData( LorlaRel.RTL.__Global.Copy( FData, offset, maxBytes ), maxBytes, ref consumed ) ;
		}

		/// <summary>
		///   Text value of a subfield; "" when it does not exist.
		/// </summary>
		public string GetStringSubfield( string _field, int _fieldIndex, string _subfield, int _subfieldIndex )
		{
			DRAROVEL_DDFSubfieldDefn sf ;
			int maxBytes ;
			int offset = findSubfield( _field, _fieldIndex, _subfield, _subfieldIndex, out sf, out maxBytes ) ;
			if ( offset < 0 )
				return "" ;

			int consumed = 0 ;
			byte[] value = sf.GetStringData( LorlaRel.RTL.__Global.Copy( FData, offset, maxBytes ), maxBytes, ref consumed ) ;
			return FModule.DDFScanString( value, 0, value.Length ) ;
		}
	}
}
