using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Storage (directory) of an OLE compound file: its entry and its children.
	/// </summary>
	public class T_Storage
	{
		/// <summary>Name of the storage.</summary>
		public string Name ;
		/// <summary>Index of its directory entry.</summary>
		internal int Entry ;
		/// <summary>Entries of the children (streams and storages), in directory order.</summary>
		internal List<int> Children = new List<int>() ;

		internal T_Storage( string _name, int _entry )
		{
			Name = _name ;
			Entry = _entry ;
		}
	}

	/// <summary>
	///   Reader of a MicroStation version 8 design file: an OLE compound file (structured
	///   storage) whose streams hold the zlib compressed elements. The non-model storage
	///   holds the file-wide tables (colours, levels, settings); every model has a storage
	///   ("#" and its id) with its header stream ("Dgn~Mh") and its element streams.
	/// </summary>
	public class T_StorageFile : DRAROVEL_Object
	{
		private const ulong CFB_SIGNATURE = 0xE11AB1A1E011CFD0 ;
		private const uint ENDOFCHAIN = 0xFFFFFFFE ;
		private const uint NOSTREAM = 0xFFFFFFFF ;
		private const byte STGTY_STORAGE = 1 ;
		private const byte STGTY_STREAM = 2 ;
		private const byte STGTY_ROOT = 5 ;

		/// <summary>Prefix of the non-model storage.</summary>
		private const string NONMODEL_PREFIX = "Dgn~N" ;
		/// <summary>Prefix of a model storage.</summary>
		private const string MODEL_PREFIX = "#" ;
		/// <summary>Header stream of a model.</summary>
		private const string MODEL_HEADER = "Dgn~Mh" ;

		private struct T_entry
		{
			public string Name ;
			public byte Type ;
			public uint Left ;
			public uint Right ;
			public uint Child ;
			public uint Start ;
			public long Size ;
		}

		private Stream FStream ;
		private int FSectorSize ;
		private int FMiniSectorSize ;
		private uint FMiniCutoff ;
		private uint[] FFat = new uint[0] ;
		private uint[] FMiniFat = new uint[0] ;
		private T_entry[] FEntries = new T_entry[0] ;
		private byte[] FMiniStream = new byte[0] ;

		/// <summary>Root storage.</summary>
		public T_Storage FRoot ;
		/// <summary>Non-model storage (file-wide tables).</summary>
		public T_Storage FNStg ;
		/// <summary>Storage of the default (first) model.</summary>
		public T_Storage FGStg ;

		/// <summary>
		///   Create a reader; OpenStorageFile reads a file.
		/// </summary>
		public T_StorageFile() : base()
		{
		}

		#region compound file

		/// <summary>
		///   Open a compound file: header, allocation tables and directory.
		/// </summary>
		public void OpenStorageFile( string _path )
		{
			FStream = new FileStream( _path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite ) ;

			byte[] hdr = new byte[512] ;
			if ( ( DRAROVEL_DDFModule.readFully( FStream, hdr, 0, 512 ) != 512 ) ||
			     ( BitConverter.ToUInt64( hdr, 0 ) != CFB_SIGNATURE ) )
				throw new InvalidDataException( "Not an OLE compound file: " + _path ) ;

			int sectorShift = BitConverter.ToUInt16( hdr, 0x1E ) ;
			int miniShift = BitConverter.ToUInt16( hdr, 0x20 ) ;
			if ( ( sectorShift < 7 ) || ( sectorShift > 16 ) || ( miniShift < 2 ) || ( miniShift > sectorShift ) )
				throw new InvalidDataException( "Damaged OLE compound file: " + _path ) ;

			FSectorSize = 1 << sectorShift ;
			FMiniSectorSize = 1 << miniShift ;
			uint fatSectors = BitConverter.ToUInt32( hdr, 0x2C ) ;
			uint firstDir = BitConverter.ToUInt32( hdr, 0x30 ) ;
			FMiniCutoff = BitConverter.ToUInt32( hdr, 0x38 ) ;
			uint firstMiniFat = BitConverter.ToUInt32( hdr, 0x3C ) ;
			uint firstDifat = BitConverter.ToUInt32( hdr, 0x44 ) ;
			uint difatSectors = BitConverter.ToUInt32( hdr, 0x48 ) ;

			// Sectors of the FAT: 109 in the header, the others in the DIFAT chain.
			var fatList = new List<uint>() ;
			for ( int i = 0 ; ( i < 109 ) && ( fatList.Count < fatSectors ) ; i++ )
				fatList.Add( BitConverter.ToUInt32( hdr, 0x4C + i * 4 ) ) ;

			uint difat = firstDifat ;
			int perDifat = FSectorSize / 4 - 1 ;
			for ( uint d = 0 ; ( d < difatSectors ) && ( difat < ENDOFCHAIN ) && ( fatList.Count < fatSectors ) ; d++ )
			{
				byte[] sec = readSector( difat ) ;
				for ( int i = 0 ; ( i < perDifat ) && ( fatList.Count < fatSectors ) ; i++ )
					fatList.Add( BitConverter.ToUInt32( sec, i * 4 ) ) ;
				difat = BitConverter.ToUInt32( sec, perDifat * 4 ) ;
			}

			int perSector = FSectorSize / 4 ;
			FFat = new uint[ fatList.Count * perSector ] ;
			for ( int s = 0 ; s < fatList.Count ; s++ )
			{
				byte[] sec = readSector( fatList[s] ) ;
				for ( int i = 0 ; i < perSector ; i++ )
					FFat[ s * perSector + i ] = BitConverter.ToUInt32( sec, i * 4 ) ;
			}

			// Directory: 128-byte entries.
			byte[] dir = readChain( firstDir, -1 ) ;
			int count = dir.Length / 128 ;
			FEntries = new T_entry[ count ] ;
			for ( int i = 0 ; i < count ; i++ )
			{
				int o = i * 128 ;
				int nameLen = BitConverter.ToUInt16( dir, o + 0x40 ) ;
				nameLen = LorlaRel.RTL.__Global.Max( 0, LorlaRel.RTL.__Global.Min( 64, nameLen ) - 2 ) ;
				FEntries[i].Name  = Encoding.Unicode.GetString( dir, o, nameLen ) ;
				FEntries[i].Type  = dir[ o + 0x42 ] ;
				FEntries[i].Left  = BitConverter.ToUInt32( dir, o + 0x44 ) ;
				FEntries[i].Right = BitConverter.ToUInt32( dir, o + 0x48 ) ;
				FEntries[i].Child = BitConverter.ToUInt32( dir, o + 0x4C ) ;
				FEntries[i].Start = BitConverter.ToUInt32( dir, o + 0x74 ) ;
				// Version 3 files keep only the low 32 bits of the size.
				FEntries[i].Size  = sectorShift == 9 ? BitConverter.ToUInt32( dir, o + 0x78 ) : BitConverter.ToInt64( dir, o + 0x78 ) ;
			}

			if ( ( count == 0 ) || ( FEntries[0].Type != STGTY_ROOT ) )
				throw new InvalidDataException( "Damaged OLE compound file: " + _path ) ;

			// The mini stream (data of the small streams) is the stream of the root entry.
			FMiniStream = readChain( FEntries[0].Start, FEntries[0].Size ) ;
			byte[] miniFat = firstMiniFat < ENDOFCHAIN ? readChain( firstMiniFat, -1 ) : new byte[0] ;
			FMiniFat = new uint[ miniFat.Length / 4 ] ;
			for ( int i = 0 ; i < FMiniFat.Length ; i++ )
				FMiniFat[i] = BitConverter.ToUInt32( miniFat, i * 4 ) ;

			FRoot = makeStorage( 0 ) ;
			FNStg = findStorage( FRoot, NONMODEL_PREFIX, false ) ?? FRoot ;
			FGStg = findStorage( FRoot, MODEL_PREFIX, true ) ?? FRoot ;
		}

		private byte[] readSector( uint _sector )
		{
			byte[] buf = new byte[ FSectorSize ] ;
			FStream.Position = ( (long)_sector + 1 ) * FSectorSize ;
			DRAROVEL_DDFModule.readFully( FStream, buf, 0, FSectorSize ) ;
			return buf ;
		}

		/// <summary>
		///   Bytes of a chain of sectors (all of them when _size is -1).
		/// </summary>
		private byte[] readChain( uint _start, long _size )
		{
			var ms = new MemoryStream() ;
			uint s = _start ;
			int guard = 0 ;
			while ( ( s < ENDOFCHAIN ) && ( s < FFat.Length ) && ( guard++ <= FFat.Length ) )
			{
				byte[] sec = readSector( s ) ;
				ms.Write( sec, 0, sec.Length ) ;
				if ( ( _size >= 0 ) && ( ms.Length >= _size ) )
					break ;
				s = FFat[ s ] ;
			}
			byte[] res = ms.ToArray() ;
			if ( ( _size >= 0 ) && ( res.Length > _size ) )
				Array.Resize( ref res, (int)_size ) ;
			return res ;
		}

		/// <summary>
		///   Bytes of a chain of mini sectors.
		/// </summary>
		private byte[] readMiniChain( uint _start, long _size )
		{
			var ms = new MemoryStream() ;
			uint s = _start ;
			int guard = 0 ;
			while ( ( s < ENDOFCHAIN ) && ( s < FMiniFat.Length ) && ( ms.Length < _size ) && ( guard++ <= FMiniFat.Length ) )
			{
				long o = (long)s * FMiniSectorSize ;
				int n = (int)Math.Min( FMiniSectorSize, Math.Max( 0, FMiniStream.Length - o ) ) ;
				ms.Write( FMiniStream, (int)o, n ) ;
				s = FMiniFat[ s ] ;
			}
			byte[] res = ms.ToArray() ;
			if ( res.Length > _size )
				Array.Resize( ref res, (int)_size ) ;
			return res ;
		}

		/// <summary>
		///   Storage of a directory entry with its children (the red-black tree of the
		///   siblings read in order).
		/// </summary>
		private T_Storage makeStorage( int _entry )
		{
			var stg = new T_Storage( FEntries[ _entry ].Name, _entry ) ;
			var visited = new HashSet<uint>() ;
			collect( FEntries[ _entry ].Child, stg.Children, visited ) ;
			return stg ;
		}

		private void collect( uint _entry, List<int> _list, HashSet<uint> _visited )
		{
			if ( ( _entry == NOSTREAM ) || ( _entry >= FEntries.Length ) || !_visited.Add( _entry ) )
				return ;
			collect( FEntries[ _entry ].Left, _list, _visited ) ;
			_list.Add( (int)_entry ) ;
			collect( FEntries[ _entry ].Right, _list, _visited ) ;
		}

		/// <summary>
		///   First storage (depth first) whose name starts with _prefix; _deep searches the
		///   sub-storages too.
		/// </summary>
		private T_Storage findStorage( T_Storage _parent, string _prefix, bool _deep )
		{
			foreach ( int e in _parent.Children )
			{
				if ( ( FEntries[e].Type == STGTY_STORAGE ) && FEntries[e].Name.StartsWith( _prefix, StringComparison.Ordinal ) )
					return makeStorage( e ) ;
			}
			if ( _deep )
			{
				foreach ( int e in _parent.Children )
				{
					if ( FEntries[e].Type != STGTY_STORAGE )
						continue ;
					T_Storage res = findStorage( makeStorage( e ), _prefix, true ) ;
					if ( res != null )
						return res ;
				}
			}
			return null ;
		}

		/// <summary>
		///   Names of the streams of a storage, except _skip.
		/// </summary>
		private DRAROVEL_Strings streamNames( T_Storage _storage, string _skip )
		{
			var res = new DRAROVEL_Strings() ;
			foreach ( int e in _storage.Children )
			{
				if ( FEntries[e].Type != STGTY_STREAM )
					continue ;
				// Property sets ("\x05SummaryInformation") are not design data.
				if ( ( FEntries[e].Name.Length > 0 ) && ( FEntries[e].Name[0] < ' ' ) )
					continue ;
				if ( ( _skip != null ) && ( FEntries[e].Name == _skip ) )
					continue ;
				res.Add( FEntries[e].Name ) ;
			}
			return res ;
		}

		/// <summary>
		///   Contents of the stream _name of a storage (an empty stream when there is none).
		/// </summary>
		public Stream OpenStream( string _name, T_Storage _storage )
		{
			foreach ( int e in _storage.Children )
			{
				if ( ( FEntries[e].Type == STGTY_STREAM ) && ( FEntries[e].Name == _name ) )
				{
					byte[] data = FEntries[e].Size < FMiniCutoff
						? readMiniChain( FEntries[e].Start, FEntries[e].Size )
						: readChain( FEntries[e].Start, FEntries[e].Size ) ;
					return new MemoryStream( data, false ) ;
				}
			}
			return new MemoryStream( new byte[0], false ) ;
		}

		#endregion

		#region design file

		/// <summary>
		///   Streams of the non-model storage (colour tables, levels, settings).
		/// </summary>
		public DRAROVEL_Strings ReadNonModelHeader()
		{
			return streamNames( FNStg, null ) ;
		}

		/// <summary>
		///   Element streams of the default model (its header stream excluded).
		/// </summary>
		public DRAROVEL_Strings ReadModelRootStorage()
		{
			return streamNames( FGStg, MODEL_HEADER ) ;
		}

		/// <summary>
		///   Header stream of the default model.
		/// </summary>
		public Stream ReadRootModelHeader()
		{
			return OpenStream( MODEL_HEADER, FGStg ) ;
		}

		/// <summary>
		///   Elements of a stream: zlib data from its start (or after the 16 bytes of a stream
		///   header) inflated, other data copied; the result is positioned at its start.
		/// </summary>
		public Stream DecompressStream( Stream _source )
		{
			var res = new DRAROVEL_MemoryStream() ;
			byte[] data = new byte[ _source.Length ] ;
			_source.Position = 0 ;
			DRAROVEL_DDFModule.readFully( _source, data, 0, data.Length ) ;

			int start = -1 ;
			if ( isZlib( data, 0 ) )
				start = 0 ;
			else if ( isZlib( data, 16 ) )
				start = 16 ;

			if ( start < 0 )
				res.Write( data, 0, data.Length ) ;
			else
			{
				using ( var src = new MemoryStream( data, start, data.Length - start, false ) )
				using ( var z = new TZDecompressionStream( src ) )
				{
					byte[] buf = new byte[ 0x10000 ] ;
					try
					{
						int n ;
						while ( ( n = z.Read( buf, 0, buf.Length ) ) > 0 )
							res.Write( buf, 0, n ) ;
					}
					catch ( InvalidDataException )
					{
						// Bytes after the end of the compressed data (a reused buffer) end it.
					}
				}
			}

			res.Position = 0 ;
			return res ;
		}

		private static bool isZlib( byte[] _data, int _offset )
		{
			if ( _data.Length < _offset + 2 )
				return false ;
			int cmf = _data[_offset] ;
			int flg = _data[_offset + 1] ;
			return ( ( cmf & 0x0F ) == 8 ) && ( ( cmf >> 4 ) <= 7 ) && ( ( cmf * 256 + flg ) % 31 == 0 ) && ( ( flg & 0x20 ) == 0 ) ;
		}

		#endregion

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			if ( FStream != null )
			{
				FStream.Dispose() ;
				FStream = null ;
			}
			base.doDestroy() ;
		}
	}
}
