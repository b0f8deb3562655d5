using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
	/// <summary>
	///   DWG reader: raw reads, file layout (R13-R2000 section locators, R2004 encrypted header,
	///   page map, section map and compressed sections), classes, object map and objects.
	/// </summary>
	internal partial class TDWG_Reader
	{
		#region section types

		/// <summary>Section AcDb:Header (header variables).</summary>
		internal const uint SECTION_HEADER  = 1 ;

		/// <summary>Section AcDb:Classes.</summary>
		internal const uint SECTION_CLASSES = 2 ;

		/// <summary>Section AcDb:Handles (object map).</summary>
		internal const uint SECTION_HANDLES = 3 ;

		/// <summary>Section AcDb:AcDbObjects.</summary>
		internal const uint SECTION_OBJECTS = 4 ;

		#endregion

		#region raw reads

		/// <summary>
		///   Read next 2 bits (BB) in chars stream.
		/// </summary>
		/// <returns>value 0..3</returns>
		internal byte readBB()
		{
			byte lb ;
			byte Result ;

			lb = dwgData.chain[ (int) dwgData.offset ] ;
			if( dwgData.bits < 7 )
				Result = (byte) ( ( lb & ( 0xC0 >> dwgData.bits ) ) >> ( 6 - dwgData.bits ) ) ;
			else
			{
				Result = (byte) ( ( lb & 0x01 ) << 1 ) ;
				if( dwgData.offset < ( dwgData.count - 1 ) )
					Result |= (byte) ( ( dwgData.chain[ (int) dwgData.offset + 1 ] & 0x80 ) >> 7 ) ;
			}

			refSkip( 2 ) ;

			return Result ;
		}

		/// <summary>
		///   Read next raw short (RS, little endian) in chars stream.
		/// </summary>
		/// <returns>value</returns>
		internal uint readRS()
		{
			uint lo, hi ;

			lo = (byte) readRC() ;
			hi = (byte) readRC() ;

			return lo | ( hi << 8 ) ;
		}

		/// <summary>
		///   Read next raw long (RL, little endian) in chars stream.
		/// </summary>
		/// <returns>value</returns>
		internal uint readRL()
		{
			uint lo, hi ;

			lo = readRS() ;
			hi = readRS() ;

			return lo | ( hi << 16 ) ;
		}

		/// <summary>
		///   Read next unsigned modular char (as readMC, but the last byte carries no sign bit):
		///   the handle increments of the object map.
		/// </summary>
		/// <returns>value</returns>
		private uint readUMC()
		{
			uint res ;
			int  n ;
			byte lb ;

			res = 0 ;
			n   = 0 ;
			do
			{
				lb   = (byte) readRC() ;
				res |= (uint) ( lb & 0x7F ) << n ;
				n   += 7 ;
			}
			while( ( ( lb & 0x80 ) != 0 ) && ( n < 35 ) ) ;

			return res ;
		}

		/// <summary>
		///   Read a colour (CMC): R13-R2000 the colour index; R2004+ also the RGB long
		///   (method byte 0xC0 by layer, 0xC1 by block, 0xC2 true colour, 0xC3 index) and the
		///   colour and book names.
		/// </summary>
		/// <param name="_color">colour read</param>
		internal void readCMC( ref TDWG_Color _color )
		{
			uint   rgb ;
			byte   flag ;
			string name = "" ;

			_color.index = unchecked( (short) readBS() ) ;
			_color.flags = 0 ;
			_color.rgbm  = default( TDWG_ColorRGBM ) ;

			if( pre( 1018 ) )
			{
				// a negative index is the colour of a layer that is off
				if( _color.index < 0 )
					_color.index = - _color.index ;
				_color.rgbm.m = 0xC3 ;
				return ;
			}

			rgb  = readBL() ;
			flag = (byte) readRC() ;
			setRGBM( ref _color, rgb ) ;
			if( ( flag & 1 ) != 0 )
				fldTV( ref name ) ; // colour name
			if( ( flag & 2 ) != 0 )
				fldTV( ref name ) ; // book name
		}

		/// <summary>
		///   Read an entity colour (ENC, R2004+): a short with the index in its low 9 bits and
		///   flags in its high byte (0x80 RGB long follows, 0x40 colour of a DBCOLOR object whose
		///   handle is in the handle stream, 0x20 transparency long follows).
		/// </summary>
		/// <param name="_color">colour read</param>
		internal void readENC( ref TDWG_Color _color )
		{
			uint bs ;

			bs = readBS() ;
			_color.index  = (int) ( bs & 0x1FF ) ;
			_color.flags  = ( bs >> 8 ) & 0xFF ;
			_color.rgbm   = default( TDWG_ColorRGBM ) ;
			_color.rgbm.m = 0xC3 ;

			if( ( _color.flags & 0x80 ) != 0 )
				setRGBM( ref _color, readBL() ) ;
			if( ( _color.flags & 0x40 ) != 0 )
				_color.rgbm.m = 0xC8 ;
			if( ( _color.flags & 0x20 ) != 0 )
				readBL() ; // transparency
		}

		/// <summary>
		///   Split an RGB long (0xMMRRGGBB) into the colour; an index colour, by layer or by
		///   block gives the matching index.
		/// </summary>
		private void setRGBM( ref TDWG_Color _color, uint _rgb )
		{
			_color.rgbm.m = (byte) ( _rgb >> 24 ) ;
			_color.rgbm.r = (byte) ( _rgb >> 16 ) ;
			_color.rgbm.g = (byte) ( _rgb >> 8 ) ;
			_color.rgbm.b = (byte) _rgb ;

			switch( _color.rgbm.m )
			{
				case 0xC0 : _color.index = 256 ; break ;
				case 0xC1 : _color.index = 0 ; break ;
				case 0xC3 : _color.index = (int) ( _rgb & 0xFF ) ; break ;
			}
		}

		/// <summary>
		///   Check that a count read from the stream can be real: _count items of at least
		///   _bits bits each must fit in the rest of the stream.
		/// </summary>
		/// <param name="_count">number of items</param>
		/// <param name="_bits">smallest size of an item in bits</param>
		internal void checkCount( uint _count, uint _bits )
		{
			ulong left ;

			left = ( (ulong) dwgData.count - dwgData.offset ) * 8 ;
			if( (ulong) _count * _bits > left )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ),
				                          fileName, (int) dwgData.offset ) ;
		}

		/// <summary>
		///   Little endian long of a byte buffer.
		/// </summary>
		private static uint getRL( byte[] _buf, int _pos )
		{
			return BitConverter.ToUInt32( _buf, _pos ) ;
		}

		#endregion

		#region R13-R2000

		/// <summary>
		///   Decode a R13, R14 or R2000 file: the section locator records of the file header give
		///   the header variables, the classes and the object map.
		/// </summary>
		internal void decodeVersionR13R15()
		{
			uint i, n ;
			int  hdrIdx, clsIdx, mapIdx ;

			dwgData.offset = 0x13 ;
			dwgData.bits   = 0 ;
			dwgCodePage = readRS() ;
			n           = readRL() ;
			checkCount( n, 9 * 8 ) ;

			dwgSections = new TDWG_Section[ n ] ;
			hdrIdx = -1 ;
			clsIdx = -1 ;
			mapIdx = -1 ;
			for( i = 0 ; i < n ; i++ )
			{
				dwgSections[i].number  = (byte) readRC() ;
				dwgSections[i].address = readRL() ;
				dwgSections[i].size    = readRL() ;
				switch( dwgSections[i].number )
				{
					case 0 : hdrIdx = (int) i ; break ;
					case 1 : clsIdx = (int) i ; break ;
					case 2 : mapIdx = (int) i ; break ;
				}
			}

			if( ( hdrIdx < 0 ) || ( mapIdx < 0 ) )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;

			// header variables: sentinel (16 bytes), RL size, data
			dwgData.offset = dwgSections[ hdrIdx ].address + 20 ;
			dwgData.bits   = 0 ;
			decodeHeaderVariables() ;

			// classes: sentinel (16 bytes), RL size of the class data, data
			if( clsIdx >= 0 )
			{
				dwgData.offset = dwgSections[ clsIdx ].address + 16 ;
				dwgData.bits   = 0 ;
				n = readRL() ;
				readClasses( dwgData.offset + n ) ;
			}

			// object map, then the objects at the absolute file offsets it gives
			readObjects( readObjectsMap( dwgSections[ mapIdx ].address ) ) ;
		}

		#endregion

		#region R2004

		/// <summary>
		///   Decode a R2004 file: the encrypted file header gives the page map and the section
		///   map; header variables, classes, object map and objects stand in compressed sections.
		/// </summary>
		internal void decodeVersionR2004()
		{
			T_HeaderData2004 hdr ;
			byte[]           data ;
			int              seed, i ;
			uint             address ;
			TDWG_Bits        file ;
			TDWG_Bits        sec ;
			List<KeyValuePair<uint,uint>> map ;

			if( dwgData.count < 0x100 )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;

			dwgData.offset = 0x13 ;
			dwgData.bits   = 0 ;
			dwgCodePage = readRS() ;

			// file header at 0x80, 0x6C bytes xor-ed with the bytes of a linear congruential
			// generator seeded with 1 (the format's fixed scrambling)
			hdr = default( T_HeaderData2004 ) ;
			hdr.encriptedData = new byte[ 0x6C ] ;
			seed = 1 ;
			for( i = 0 ; i < 0x6C ; i++ )
			{
				seed = unchecked( seed * 0x343FD + 0x269EC3 ) ;
				hdr.encriptedData[i] = (byte) ( dwgData.chain[ 0x80 + i ] ^ (byte) ( seed >> 16 ) ) ;
			}
			hdr.FillFields() ;

			// page map: pairs of page number and size; pages follow each other from 0x100
			data = readSystemSection( hdr.fields.section_map_address + 0x100, 0x41630E3B ) ;
			readPageMap( data ) ;

			// section map
			address = 0 ;
			for( i = 0 ; i < dwgSections.Length ; i++ )
			{
				if( dwgSections[i].number == (int) hdr.fields.section_info_id )
				{
					address = dwgSections[i].address ;
					break ;
				}
			}
			if( address == 0 )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;
			readSectionMap( readSystemSection( address, 0x4163003B ) ) ;

			file = dwgData ;
			sec  = null ;
			try
			{
				// header variables: sentinel (16 bytes), RL size, data
				dwgData.bits = 0 ;
				if( readCompressedSection( ref sec, SECTION_HEADER ) != 0 )
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;
				dwgData = sec ;
				dwgData.offset = 20 ;
				decodeHeaderVariables() ;
				dwgData = file ;

				// classes: sentinel (16 bytes), RL size, data
				dwgData.bits = 0 ;
				if( readCompressedSection( ref sec, SECTION_CLASSES ) == 0 )
				{
					dwgData = sec ;
					dwgData.offset = 16 ;
					readClasses( 20 + readRL() ) ;
					dwgData = file ;
				}

				// object map
				dwgData.bits = 0 ;
				if( readCompressedSection( ref sec, SECTION_HANDLES ) != 0 )
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;
				dwgData = sec ;
				map = readObjectsMap( 0 ) ;
				dwgData = file ;

				// objects, at offsets within the objects section
				dwgData.bits = 0 ;
				if( readCompressedSection( ref sec, SECTION_OBJECTS ) != 0 )
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;
				dwgData = sec ;
				readObjects( map ) ;
			}
			finally
			{
				dwgData = file ;
			}
		}

		/// <summary>
		///   Read a system section of a R2004 file (page map or section map): a 20 byte header
		///   (page type, decompressed size, compressed size, compression type, checksum) followed
		///   by the data, compressed if the compression type is 2.
		/// </summary>
		/// <param name="_address">file offset</param>
		/// <param name="_type">expected page type</param>
		/// <returns>decompressed data</returns>
		private byte[] readSystemSection( uint _address, uint _type )
		{
			uint   type_, decompSize, compSize, compType ;
			byte[] buf ;
			int    i ;

			if( (ulong) _address + 20 > dwgData.count )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, (int) _address ) ;

			dwgData.offset = _address ;
			dwgData.bits   = 0 ;
			type_      = readRL() ;
			decompSize = readRL() ;
			compSize   = readRL() ;
			compType   = readRL() ;
			readRL() ; // checksum

			if( ( type_ != _type ) || ( (ulong) dwgData.offset + compSize > dwgData.count ) ||
			    ( decompSize > 0x4000000 ) )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, (int) _address ) ;

			buf = new byte[ decompSize ] ;
			if( compType == 2 )
				decompressR2004Section( ref buf, 0, compSize ) ;
			else
				for( i = 0 ; i < (int) Math.Min( decompSize, compSize ) ; i++ )
					buf[i] = (byte) readRC() ;

			return buf ;
		}

		/// <summary>
		///   Fill dwgSections from the page map: (page number, size) pairs, the pages laid one
		///   after the other from 0x100; a negative number is a gap followed by four more longs.
		/// </summary>
		/// <param name="_data">decompressed page map</param>
		private void readPageMap( byte[] _data )
		{
			List<TDWG_Section> lst ;
			TDWG_Section       sec ;
			uint               address ;
			int                pos ;

			lst     = new List<TDWG_Section>() ;
			address = 0x100 ;
			pos     = 0 ;
			while( pos + 8 <= _data.Length )
			{
				sec = new TDWG_Section() ;
				sec.number  = (int) getRL( _data, pos ) ;
				sec.size    = getRL( _data, pos + 4 ) ;
				sec.address = address ;
				pos += 8 ;
				if( sec.number < 0 )
					pos += 16 ; // parent, left, right, 0
				lst.Add( sec ) ;
				address += sec.size ;
			}

			dwgSections = lst.ToArray() ;
		}

		/// <summary>
		///   Fill dwgSectionInfo from the section map: a header of five longs, then for each
		///   section its size (RLL), page count, page size, compression, id, encryption and name
		///   (64 bytes), followed by its pages (page number, data size, start offset RLL).
		/// </summary>
		/// <param name="_data">decompressed section map</param>
		private void readSectionMap( byte[] _data )
		{
			uint               num, i, j ;
			int                pos, k, len ;
			TDWG_SectionInfo   info ;
			TDWG_SectionInfo[] res ;

			if( _data.Length < 20 )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;

			num = getRL( _data, 0 ) ;
			pos = 20 ;
			if( (ulong) num * 96 > (ulong) _data.Length )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;

			res = new TDWG_SectionInfo[ num ] ;
			for( i = 0 ; i < num ; i++ )
			{
				if( pos + 96 > _data.Length )
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;

				info = new TDWG_SectionInfo() ;
				info.size          = BitConverter.ToUInt64( _data, pos ) ;
				info.numSections   = getRL( _data, pos + 8 ) ;
				info.maxDecompSize = getRL( _data, pos + 12 ) ;
				info.compressed    = getRL( _data, pos + 20 ) ;
				info.id            = getRL( _data, pos + 24 ) ;
				info.encrypted     = getRL( _data, pos + 28 ) ;
				len = 0 ;
				while( ( len < 64 ) && ( _data[ pos + 32 + len ] != 0 ) )
					len++ ;
				info.name  = System.Text.Encoding.ASCII.GetString( _data, pos + 32, len ) ;
				info.type_ = sectionType( info.name ) ;
				pos += 96 ;

				if( (ulong) pos + (ulong) info.numSections * 16 > (ulong) _data.Length )
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, 0 ) ;

				info.sections = new TDWG_Section[ info.numSections ] ;
				for( j = 0 ; j < info.numSections ; j++ )
				{
					info.sections[j].number = (int) getRL( _data, pos ) ;
					info.sections[j].size   = getRL( _data, pos + 4 ) ;
					pos += 16 ;
					for( k = 0 ; k < dwgSections.Length ; k++ )
					{
						if( dwgSections[k].number == info.sections[j].number )
						{
							info.sections[j].address = dwgSections[k].address ;
							break ;
						}
					}
				}

				res[i] = info ;
			}

			dwgSectionInfo = res ;
		}

		/// <summary>
		///   Section type of a R2004 section name.
		/// </summary>
		private static uint sectionType( string _name )
		{
			switch( _name )
			{
				case "AcDb:Header"     : return SECTION_HEADER ;
				case "AcDb:Classes"    : return SECTION_CLASSES ;
				case "AcDb:Handles"    : return SECTION_HANDLES ;
				case "AcDb:AcDbObjects": return SECTION_OBJECTS ;
				default                : return 0 ;
			}
		}

		/// <summary>
		///   Decompress a R2004 page (an LZ77 variant: literal runs and back references coded
		///   by opcodes) read at the current stream position into _buf from _offset.
		/// </summary>
		/// <param name="_buf">destination buffer</param>
		/// <param name="_offset">destination offset</param>
		/// <param name="_compSize">size of the compressed data</param>
		internal void decompressR2004Section( ref byte[] _buf, uint _offset, uint _compSize )
		{
			uint start ;
			int  dst, src, i ;
			int  litLength, compBytes, compOffset ;
			byte opcode1, opcode2 ;

			start   = dwgData.offset ;
			dst     = (int) _offset ;
			opcode1 = 0 ;

			litLength = readLiteralLength( ref opcode1 ) ;
			for( i = 0 ; i < litLength ; i++ )
				_buf[ dst++ ] = (byte) readRC() ;

			opcode1 = 0 ;
			while( dwgData.offset - start < _compSize )
			{
				if( opcode1 == 0 )
					opcode1 = (byte) readRC() ;

				if( opcode1 >= 0x40 )
				{
					compBytes  = ( ( opcode1 & 0xF0 ) >> 4 ) - 1 ;
					opcode2    = (byte) readRC() ;
					compOffset = ( opcode2 << 2 ) | ( ( opcode1 & 0x0C ) >> 2 ) ;
					if( ( opcode1 & 0x03 ) != 0 )
					{
						litLength = opcode1 & 0x03 ;
						opcode1   = 0 ;
					}
					else
						litLength = readLiteralLength( ref opcode1 ) ;
				}
				else if( ( opcode1 >= 0x21 ) && ( opcode1 <= 0x3F ) )
				{
					compBytes  = opcode1 - 0x1E ;
					compOffset = readTwoByteOffset( ref litLength ) ;
					if( litLength != 0 )
						opcode1 = 0 ;
					else
						litLength = readLiteralLength( ref opcode1 ) ;
				}
				else if( opcode1 == 0x20 )
				{
					compBytes  = readLongCompressionOffset() + 0x21 ;
					compOffset = readTwoByteOffset( ref litLength ) ;
					if( litLength != 0 )
						opcode1 = 0 ;
					else
						litLength = readLiteralLength( ref opcode1 ) ;
				}
				else if( ( opcode1 >= 0x12 ) && ( opcode1 <= 0x1F ) )
				{
					compBytes  = ( opcode1 & 0x0F ) + 2 ;
					compOffset = readTwoByteOffset( ref litLength ) + 0x3FFF ;
					if( litLength != 0 )
						opcode1 = 0 ;
					else
						litLength = readLiteralLength( ref opcode1 ) ;
				}
				else if( opcode1 == 0x10 )
				{
					compBytes  = readLongCompressionOffset() + 9 ;
					compOffset = readTwoByteOffset( ref litLength ) + 0x3FFF ;
					if( litLength != 0 )
						opcode1 = 0 ;
					else
						litLength = readLiteralLength( ref opcode1 ) ;
				}
				else if( opcode1 == 0x11 )
					break ; // end of the compressed data
				else
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, (int) dwgData.offset ) ;

				// back reference
				src = dst - compOffset - 1 ;
				if( ( src < 0 ) || ( dst + compBytes > _buf.Length ) || ( dst + compBytes + litLength > _buf.Length ) )
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), fileName, (int) dwgData.offset ) ;
				for( i = 0 ; i < compBytes ; i++ )
					_buf[ dst++ ] = _buf[ src++ ] ;

				// literal run
				for( i = 0 ; i < litLength ; i++ )
					_buf[ dst++ ] = (byte) readRC() ;
			}
		}

		/// <summary>
		///   Read a two byte offset of the compressed stream; the low two bits of the first byte
		///   are the length of the literal run that follows.
		/// </summary>
		private int readTwoByteOffset( ref int _litLength )
		{
			byte b1, b2 ;

			b1 = (byte) readRC() ;
			b2 = (byte) readRC() ;
			_litLength = b1 & 0x03 ;

			return ( b1 >> 2 ) | ( b2 << 6 ) ;
		}

		#endregion

		#region classes, object map, objects

		/// <summary>
		///   Read the classes (the stream stands after the RL size of the class data).
		/// </summary>
		/// <param name="_end">offset of the end of the class data</param>
		private void readClasses( uint _end )
		{
			List<TDWG_Classes> lst ;
			TDWG_Classes       cls ;
			int                max ;

			lst = new List<TDWG_Classes>() ;
			max = int.MaxValue ;
			if( since( 1018 ) )
			{
				max = (int) readBS() - 499 ; // highest class number
				readRC() ;
				readRC() ;
				readB() ;
			}

			while( ( dwgData.offset + 1 < _end ) && ( dwgData.offset < dwgData.count ) &&
			       ( lst.Count < max ) )
			{
				cls = new TDWG_Classes() ;
				cls.classNum     = readBS() ;
				cls.version      = readBS() ;
				cls.appName      = readTV() ;
				cls.cppClassName = readTV() ;
				cls.dxfName      = readTV() ;
				cls.wasZombie    = readB() ;
				cls.itemClassId  = readBS() ;
				if( since( 1018 ) )
				{
					readBL() ; // number of objects
					readBL() ; // dwg version
					readBL() ; // maintenance version
					readBL() ;
					readBL() ;
				}
				lst.Add( cls ) ;
			}

			dwgClasses = lst.ToArray() ;
		}

		/// <summary>
		///   Read the object map: sections of at most 2032 bytes, each a big endian size (which
		///   counts its own two bytes; 2 ends the map), (handle increment, offset increment)
		///   modular char pairs counted from 0 in every section, and a CRC.
		/// </summary>
		/// <param name="_start">offset of the map in the stream</param>
		/// <returns>(handle, object offset) pairs</returns>
		private List<KeyValuePair<uint,uint>> readObjectsMap( uint _start )
		{
			List<KeyValuePair<uint,uint>> res ;
			uint secStart, secSize, handle ;
			long loc ;

			res = new List<KeyValuePair<uint,uint>>() ;
			dwgData.offset = _start ;
			dwgData.bits   = 0 ;
			while( dwgData.offset + 2 <= dwgData.count )
			{
				secStart = dwgData.offset ;
				secSize  = ( (uint) dwgData.chain[ secStart ] << 8 ) | dwgData.chain[ secStart + 1 ] ;
				dwgData.offset += 2 ;
				if( secSize <= 2 )
					break ;

				handle = 0 ;
				loc    = 0 ;
				while( ( dwgData.offset < secStart + secSize ) && ( dwgData.offset < dwgData.count ) )
				{
					handle += readUMC() ;
					loc    += readMC() ;
					if( ( loc >= 0 ) && ( loc < dwgData.count ) )
						res.Add( new KeyValuePair<uint,uint>( handle, (uint) loc ) ) ;
				}

				dwgData.offset = secStart + secSize + 2 ; // CRC
				dwgData.bits   = 0 ;
			}

			return res ;
		}

		/// <summary>
		///   Read every object of the map whose type the reader knows, then sort them by handle,
		///   resolve the references and collect the block headers and layouts. An object whose
		///   data does not decode is left out.
		/// </summary>
		/// <param name="_map">(handle, object offset) pairs</param>
		private void readObjects( List<KeyValuePair<uint,uint>> _map )
		{
			int                   i ;
			uint                  type_ ;
			TDWG_ObjectsType      otype ;
			TDWG_ObjectSuperType  stype ;
			TDWG_Object.MetaClass meta ;
			TDWG_Object           obj ;

			for( i = 0 ; i < _map.Count ; i++ )
			{
				dwgData.offset = _map[i].Value ;
				dwgData.bits   = 0 ;
				obj = null ;
				try
				{
					readMS() ;
					type_ = readBS() ;
					if( !objectType( type_, out otype, out stype ) )
						continue ;
					meta = metaClassOf( otype ) ;
					if( meta == null )
						continue ;

					obj = (TDWG_Object) meta.@new( stype ) ;
					obj.rdr     = this ;
					obj.typeId  = otype ;
					obj.address = _map[i].Value ;

					dwgObj = obj ;
					obj.ReadObject() ;
					dwgObjects.Add( obj ) ;
				}
				catch( IndexOutOfRangeException )
				{
					// truncated object: left out
				}
				catch( ArgumentException )
				{
					// impossible count or size: left out
				}
				catch( OverflowException )
				{
					// impossible value: left out
				}
				catch( EGIS_Exception )
				{
					// count beyond the data: left out
				}
				finally
				{
					dwgObj = null ;
				}
			}

			dwgObjects.Sort( new LorlaRel.RTL.TListSortCompare( compareByHandle ) ) ;
			for( i = 0 ; i < dwgObjects.Count ; i++ )
			{
				obj = dwgObjects[i] as TDWG_Object ;
				obj.index = (uint) i ;
				if( obj is TDWG_BlockHeader )
					dwgBlocks.Add( obj ) ;
				else if( obj is TDWG_Layout )
					dwgLayouts.Add( obj ) ;
			}

			resolveObjectRef() ;
		}

		/// <summary>
		///   Order of objects by handle.
		/// </summary>
		private static int compareByHandle( object _item1, object _item2 )
		{
			return ( _item1 as TDWG_Object ).handle.value.CompareTo( ( _item2 as TDWG_Object ).handle.value ) ;
		}

		/// <summary>
		///   Object type and kind of a type number: a fixed type, or (500 and more) a class whose
		///   DXF name the reader knows.
		/// </summary>
		/// <param name="_type">type number</param>
		/// <param name="_otype">object type</param>
		/// <param name="_stype">entity or object</param>
		/// <returns>false for a type the reader does not read</returns>
		private bool objectType( uint _type, out TDWG_ObjectsType _otype, out TDWG_ObjectSuperType _stype )
		{
			int    idx, i ;
			string dxf ;

			_otype = TDWG_ObjectsType.DWG_OBJECT_UNUSED ;
			_stype = TDWG_ObjectSuperType.DWG_SUPERTYPE_OBJECT ;

			if( _type >= 500 )
			{
				if( dwgClasses == null )
					return false ;
				dxf = null ;
				idx = (int) _type - 500 ;
				for( i = 0 ; i < dwgClasses.Length ; i++ )
				{
					if( dwgClasses[i].classNum == _type )
					{
						dxf = dwgClasses[i].dxfName ;
						break ;
					}
				}
				if( ( dxf == null ) && ( idx < dwgClasses.Length ) )
					dxf = dwgClasses[ idx ].dxfName ;
				switch( dxf )
				{
					case "LWPOLYLINE" : _otype = TDWG_ObjectsType.DWG_OBJECT_LWPLINE ; break ;
					case "HATCH"      : _otype = TDWG_ObjectsType.DWG_OBJECT_HATCH ; break ;
					case "LAYOUT"     : _otype = TDWG_ObjectsType.DWG_OBJECT_LAYOUT ; break ;
					case "DBCOLOR"    : _otype = TDWG_ObjectsType.DWG_OBJECT_DBCOLOR ; break ;
					default           : return false ;
				}
			}
			else
			{
				if( !Enum.IsDefined( typeof( TDWG_ObjectsType ), (int) _type ) )
					return false ;
				_otype = (TDWG_ObjectsType) _type ;
			}

			if( ( ( _otype >= TDWG_ObjectsType.DWG_OBJECT_TEXT ) && ( _otype <= TDWG_ObjectsType.DWG_OBJECT_XLINE ) ) ||
			    ( _otype == TDWG_ObjectsType.DWG_OBJECT_MTEXT ) || ( _otype == TDWG_ObjectsType.DWG_OBJECT_LEADER ) ||
			    ( _otype == TDWG_ObjectsType.DWG_OBJECT_LWPLINE ) || ( _otype == TDWG_ObjectsType.DWG_OBJECT_HATCH ) )
				_stype = TDWG_ObjectSuperType.DWG_SUPERTYPE_ENTITY ;

			return true ;
		}

		/// <summary>
		///   Metaclass (factory) of the class that reads an object type.
		/// </summary>
		/// <param name="_type">object type</param>
		/// <returns>metaclass or null</returns>
		private static TDWG_Object.MetaClass metaClassOf( TDWG_ObjectsType _type )
		{
			switch( _type )
			{
				case TDWG_ObjectsType.DWG_OBJECT_TEXT               : return TDWG_Text.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_ATTRIB             : return TDWG_Attrib.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_ATTDEF             : return TDWG_Attdef.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_BLOCK              : return TDWG_Block.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_ENDBLK             : return TDWG_EndBlk.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_SEQEND             : return TDWG_Seqend.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_INSERT             : return TDWG_Insert.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_MINSERT            : return TDWG_MInsert.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VERTEX_2D          : return TDWG_Vertex2D.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VERTEX_3D          : return TDWG_Vertex3D.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VERTEX_MESH        : return TDWG_VertexMesh.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VERTEX_PFACE       : return TDWG_VertexPFace.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VERTEX_PFACE_FACE  : return TDWG_VertexPFaceFace.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_POLYLINE_2D        : return TDWG_Polyline2D.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_POLYLINE_3D        : return TDWG_Polyline3D.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_ARC                : return TDWG_Arc.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_CIRCLE             : return TDWG_Circle.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_LINE               : return TDWG_Line.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DIMENSION_ORDINATE : return TDWG_DimensionOrdinate.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DIMENSION_LINEAR   : return TDWG_DimensionLinear.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DIMENSION_ALIGNED  : return TDWG_DimensionAligned.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DIMENSION_ANG3PT   : return TDWG_DimensionAng3pt.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DIMENSION_ANG2LN   : return TDWG_DimensionAng2ln.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DIMENSION_RADIUS   : return TDWG_DimensionRadius.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DIMENSION_DIAMETER : return TDWG_DimensionDiameter.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_POINT              : return TDWG_Point.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_3DFACE             : return TDWG_3DFace.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_POLYLINE_PFACE     : return TDWG_PolylinePFace.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_POLYLINE_MESH      : return TDWG_PolylineMesh.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_SOLID              :
				case TDWG_ObjectsType.DWG_OBJECT_TRACE              : return TDWG_Solid.MetaClass.Instance ; // same layout
				case TDWG_ObjectsType.DWG_OBJECT_ELLIPSE            : return TDWG_Ellipse.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_SPLINE             : return TDWG_Spline.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_RAY                : return TDWG_Ray.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_XLINE              : return TDWG_XLine.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DICTIONARY         : return TDWG_Dictionary.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_MTEXT              : return TDWG_MText.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_LEADER             : return TDWG_Leader.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_BLOCK_CONTROL      : return TDWG_BlockControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_BLOCK_HEADER       : return TDWG_BlockHeader.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_LAYER_CONTROL      : return TDWG_LayerControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_LAYER              : return TDWG_Layer.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_STYLE_CONTROL      : return TDWG_ShapeFileControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_STYLE              : return TDWG_ShapeFile.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_LTYPE_CONTROL      : return TDWG_LineTypeControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_LTYPE              : return TDWG_LineType.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VIEW_CONTROL       : return TDWG_ViewControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_UCS_CONTROL        : return TDWG_UCSControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VPORT_CONTROL      : return TDWG_VPortControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VPORT              : return TDWG_VPort.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_APPID_CONTROL      : return TDWG_APPIdControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DIMSTYLE_CONTROL   : return TDWG_DimStyleControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_VP_ENT_HDR_CONTROL : return TDWG_ViewportEntityControl.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_MLINESTYLE         : return TDWG_MLineStyle.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_LWPLINE            : return TDWG_LwPLine.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_HATCH              : return TDWG_Hatch.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_LAYOUT             : return TDWG_Layout.MetaClass.Instance ;
				case TDWG_ObjectsType.DWG_OBJECT_DBCOLOR            : return TDWG_DbColor.MetaClass.Instance ;
				default                                             : return null ;
			}
		}

		#endregion
	}
}
