namespace LorlaRel.NDK
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;
	#pragma warning disable 1591

	/// <summary>
	///   Texts of the VPF table reader: the separators of the table header (MIL-STD-2407) and
	///   its messages.
	/// </summary>
	internal static class VPFFile_rsrc
	{
		/// <summary>Damaged header or row; %s is where it was found.</summary>
		public const string GIS_RS_VF_SERIALIZE = "VPF table damaged (%s)" ;
		/// <summary>Terminator of the table description.</summary>
		public const string GIS_RS_VF_DESC      = ";" ;
		/// <summary>Terminator of the narrative table name.</summary>
		public const string GIS_RS_VF_FEATURE   = ";" ;
		/// <summary>Terminator of a column name.</summary>
		public const string GIS_RS_VF_COLNAME   = "=" ;
		/// <summary>Missing separator in a column definition.</summary>
		public const string GIS_RS_VF_NOSEPAR   = "VPF table damaged (missing separator in a column definition)" ;
		/// <summary>Terminator of the element count of a column.</summary>
		public const string GIS_RS_VF_COLSIZE   = "," ;
		/// <summary>Element count of a variable length column.</summary>
		public const string GIS_RS_VF_VARSIZE   = "*" ;
		/// <summary>Element count given to variable length columns; a text equal to it reads as empty.</summary>
		public const string GIS_RS_VF_UNDEF     = "-1" ;
		/// <summary>Terminators of the column description.</summary>
		public const string GIS_RS_VF_COLDESC   = ",:" ;
		/// <summary>Terminators of the value description table name.</summary>
		public const string GIS_RS_VF_REFTABLE  = ",:" ;
		/// <summary>Terminators of the thematic index name.</summary>
		public const string GIS_RS_VF_PRIKEY    = ",:" ;
		/// <summary>Terminators of the narrative table name.</summary>
		public const string GIS_RS_VF_NULLVAL   = ",:" ;
		/// <summary>Table whose variable length index does not follow the last-letter rule.</summary>
		public const string GIS_RS_VF_VDT       = "fcs" ;
		/// <summary>Variable length index of that table.</summary>
		public const string GIS_RS_VF_VDX       = "fcz" ;
		/// <summary>Last letter of a variable length index (it replaces the last letter of the table).</summary>
		public const string GIS_RS_VF_VIDX      = "x" ;
		/// <summary>Start of the column list of GetInfo.</summary>
		public const string GIS_RS_VF_COL       = ": " ;
		/// <summary>Separator of the columns of GetInfo.</summary>
		public const string GIS_RS_VF_NEXTCOL   = ", " ;
		/// <summary>End of GetInfo.</summary>
		public const string GIS_RS_VF_VERSEP    = "\r\n" ;

		/// <summary>
		///   Message _fmt with its %s replaced by the arguments.
		/// </summary>
		public static string __fmt( string _fmt, string[] _args )
		{
			return LorlaRel.RTL.__Global.Format( _fmt, _args ) ;
		}
	}

	/// <summary>
	///   Row of an index file.
	/// </summary>
	internal class VPFRow : DRAROVEL_Object
	{
	}

	/// <summary>
	///   Reader of a VPF index file: a header, then rows of a fixed size.
	/// </summary>
	internal abstract class VPFInputStream : DRAROVEL_Object
	{
		/// <summary>The file.</summary>
		protected Stream FStream ;
		/// <summary>'L' little endian, otherwise big endian.</summary>
		protected char FByteOrder ;
		/// <summary>Number of rows (from the header).</summary>
		protected int FRecordsCount ;

		/// <summary>
		///   Open an index file.
		/// </summary>
		protected VPFInputStream( string _path, char _byteOrder )
		{
			FByteOrder = _byteOrder ;
			FStream = new FileStream( _path, FileMode.Open, FileAccess.Read, FileShare.Read ) ;
			readHeader() ;
		}

		/// <summary>Number of rows.</summary>
		public int RecordsCount { get { return FRecordsCount ; } }

		/// <summary>Bytes of the header.</summary>
		protected abstract int getHeaderLength() ;

		/// <summary>Bytes of a row.</summary>
		protected abstract int getRecordSize() ;

		/// <summary>Read the header.</summary>
		protected abstract void readHeader() ;

		/// <summary>Read the row at the current position.</summary>
		protected abstract VPFRow readRow() ;

		/// <summary>
		///   Row _index (1-based).
		/// </summary>
		public VPFRow ReadRow( int _index )
		{
			FStream.Position = getHeaderLength() + (long)( _index - 1 ) * getRecordSize() ;
			return readRow() ;
		}

		/// <summary>
		///   32-bit integer in the byte order of the file.
		/// </summary>
		protected int readInteger()
		{
			byte[] b = new byte[4] ;
			if ( DRAROVEL_DDFModule.readFully( FStream, b, 0, 4 ) != 4 )
				throw new EGIS_Exception( VPFFile_rsrc.__fmt( VPFFile_rsrc.GIS_RS_VF_SERIALIZE, new string[] { "index" } ), "", 0 ) ;
			if ( FByteOrder == 'L' )
				b = DataUtils.toBigEndian( b ) ;
			return DataUtils.decodeInt( b ) ;
		}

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

	/// <summary>
	///   Variable length index of a table: the number of rows and the size of the table
	///   header, then the offset and size of every row.
	/// </summary>
	internal class VariableIndexInputStream : VPFInputStream
	{
		/// <summary>
		///   Open the index _path of a table with the byte order _byteOrder.
		/// </summary>
		public VariableIndexInputStream( string _path, char _byteOrder ) : base( _path, _byteOrder )
		{
		}

		/// <inheritdoc/>
		protected override int getHeaderLength() { return 8 ; }

		/// <inheritdoc/>
		protected override int getRecordSize() { return 8 ; }

		/// <inheritdoc/>
		protected override void readHeader()
		{
			FStream.Position = 0 ;
			FRecordsCount = readInteger() ;
			readInteger() ;
		}

		/// <inheritdoc/>
		protected override VPFRow readRow()
		{
			int offset = readInteger() ;
			int size = readInteger() ;
			return new VariableIndexRow( offset, size ) ;
		}
	}

	/// <summary>
	///   One row of a VPF table (or a feature built from joined rows): named values and, once a
	///   geometry factory has run, the geometry and the shape type.
	/// </summary>
	internal class SimpleFeature : DRAROVEL_Object
	{
		private readonly List<FieldValue> FValues = new List<FieldValue>() ;
		private DRAROVEL_Point3DList[] FGeometry ;
		private DRAROVEL_ShapeType FShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown ;

		/// <summary>Number of values.</summary>
		public int Count { get { return FValues.Count ; } }

		/// <summary>Geometry: a list of points for each part.</summary>
		public DRAROVEL_Point3DList[] Geometry { get { return FGeometry ; } }

		/// <summary>Shape type of the geometry.</summary>
		public DRAROVEL_ShapeType ShapeType { get { return FShapeType ; } }

		/// <summary>
		///   Add a value (a null value is ignored).
		/// </summary>
		public void AddValue( FieldValue _value )
		{
			if ( _value != null )
				FValues.Add( _value ) ;
		}

		/// <summary>
		///   Value by index, null when out of range.
		/// </summary>
		public FieldValue GetValue( int _index )
		{
			if ( ( _index < 0 ) || ( _index >= FValues.Count ) )
				return null ;
			return FValues[ _index ] ;
		}

		/// <summary>
		///   Value by column name (compared without case), null when there is none.
		/// </summary>
		public FieldValue GetValue( string _name )
		{
			foreach ( var v in FValues )
			{
				if ( string.Equals( v.Name, _name, StringComparison.OrdinalIgnoreCase ) )
					return v ;
			}
			return null ;
		}

		/// <summary>
		///   Free all the values and the geometry.
		/// </summary>
		public void ClearValues()
		{
			foreach ( var v in FValues )
			{
				object tmp = v ;
				__Global.FreeObject( ref tmp ) ;
			}
			FValues.Clear() ;
			freeGeometry() ;
			FShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown ;
		}

		/// <summary>
		///   Add copies of the values of another feature.
		/// </summary>
		public void CopyValues( SimpleFeature _source )
		{
			if ( _source == null )
				return ;
			foreach ( var v in _source.FValues )
				FValues.Add( v.Clone() ) ;
		}

		/// <summary>
		///   Geometry of one part (a copy of the list is kept).
		/// </summary>
		public void SetGeometry( DRAROVEL_Point3DList _geometry )
		{
			SetGeometry( _geometry == null ? null : new DRAROVEL_Point3DList[] { _geometry } ) ;
		}

		/// <summary>
		///   Geometry of several parts (copies of the lists are kept).
		/// </summary>
		public void SetGeometry( DRAROVEL_Point3DList[] _geometry )
		{
			freeGeometry() ;
			if ( _geometry == null )
				return ;

			FGeometry = new DRAROVEL_Point3DList[ _geometry.Length ] ;
			for ( int i = 0 ; i < _geometry.Length ; i++ )
			{
				var part = new DRAROVEL_Point3DList() ;
				if ( _geometry[i] != null )
				{
					for ( int j = 0 ; j < _geometry[i].Count ; j++ )
						part.Add( _geometry[i][j] ) ;
				}
				FGeometry[i] = part ;
			}
		}

		/// <summary>
		///   Shape type of the geometry.
		/// </summary>
		public void SetShapeType( DRAROVEL_ShapeType _type )
		{
			FShapeType = _type ;
		}

		/// <summary>
		///   Hand the feature to the reader _parent: a new shape of its shape type with the
		///   parts of the geometry, then every plain value as an attribute.
		/// </summary>
		public void BuildShape( DRAROVEL_FileVPF _parent )
		{
			if ( _parent.FOnNewShape != null )
				_parent.FOnNewShape( FShapeType, DRAROVEL_DimensionType.gisDimensionType2D ) ;

			if ( FGeometry != null )
			{
				foreach ( var part in FGeometry )
				{
					if ( _parent.FOnAddPart != null )
						_parent.FOnAddPart() ;
					if ( _parent.FOnAddCoord != null )
					{
						for ( int i = 0 ; i < part.Count ; i++ )
							_parent.FOnAddCoord( part[i] ) ;
					}
				}
			}

			if ( _parent.FOnEndShape != null )
				_parent.FOnEndShape() ;

			if ( _parent.FOnAddAttr != null )
			{
				foreach ( var v in FValues )
				{
					if ( v.IsGeometry || v.IsTripletId )
						continue ;

					char t ;
					switch ( v.FieldType )
					{
						case DRAROVEL_FieldType.gisFieldTypeNumber : t = 'I' ; break ;
						case DRAROVEL_FieldType.gisFieldTypeFloat  : t = 'F' ; break ;
						default : t = 'A' ; break ;
					}
					_parent.FOnAddAttr( v.Name, LorlaRel.RTL.__Global.Trim( v.AsString ), t ) ;
				}
			}
		}

		private void freeGeometry()
		{
			if ( FGeometry != null )
			{
				foreach ( var part in FGeometry )
				{
					object tmp = part ;
					__Global.FreeObject( ref tmp ) ;
				}
			}
			FGeometry = null ;
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			ClearValues() ;
			base.doDestroy() ;
		}
	}

	/// <summary>
	///   Builds the geometry of a feature from the primitive tables of its coverage.
	/// </summary>
	internal abstract class VPFGeometryFactory
	{
		/// <summary>
		///   Set the geometry and shape type of _values, a feature of _featureType.
		/// </summary>
		internal abstract void CreateGeometry( VPFFeatureType _featureType, SimpleFeature _values ) ;
	}

	/// <summary>
	///   Feature class of a coverage: its tables (the feature table first), the joins between
	///   them (from the feature class schema table) and its geometry factory.
	/// </summary>
	internal class VPFFeatureClass : DRAROVEL_Object
	{
		private VPFCoverage FCoverage ;
		private string FTypeName ;
		private string FDirectoryName ;
		private DRAROVEL_ObjectList FFileList = new DRAROVEL_ObjectList() ;
		private DRAROVEL_ObjectList FJoinList = new DRAROVEL_ObjectList( true ) ;
		private VPFGeometryFactory FGeometryFactory ;
		private DRAROVEL_ShapeType FShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown ;
		private string FTableName = "" ;

		/// <summary>
		///   Feature class _name of the coverage _coverage in the directory _dir.
		/// </summary>
		public VPFFeatureClass( VPFCoverage _coverage, string _name, string _dir )
		{
			FCoverage = _coverage ;
			FTypeName = _name ;
			FDirectoryName = _dir ;

			string fcs = __Global.GetPathDirSep( _dir ) + __Global.FEATURE_CLASSES_FILE ;
			VPFFile fcsFile = FileStore.GetFile( fcs ) ;
			if ( fcsFile == null )
				return ;

			DRAROVEL_ObjectList rows = fcsFile.ReadAllRows() ;
			try
			{
				for ( int i = 0 ; i < rows.Count ; i++ )
				{
					var row = rows[i] as SimpleFeature ;
					if ( LorlaRel.RTL.__Global.Trim( row.GetValue( __Global.FCLASS_NAME_FIELD ).AsString ) != _name )
						continue ;

					string table1 = LorlaRel.RTL.__Global.Trim( valueText( row, "table1" ) ) ;
					string key1   = LorlaRel.RTL.__Global.Trim( valueText( row, "table1_key" ) ) ;
					string table2 = LorlaRel.RTL.__Global.Trim( valueText( row, "table2" ) ) ;
					string key2   = LorlaRel.RTL.__Global.Trim( valueText( row, "table2_key" ) ) ;

					VPFFile f1 = addFile( table1 ) ;
					VPFFile f2 = addFile( table2 ) ;
					if ( ( f1 != null ) && ( f2 != null ) )
						FJoinList.Add( new ColumnPair( f1.GetColumn( key1 ), f2.GetColumn( key2 ) ) ) ;

					if ( FTableName.Length == 0 )
						FTableName = table1 ;
				}
			}
			finally
			{
				object tmp = rows ;
				__Global.FreeObject( ref tmp ) ;
			}

			// The kind of the feature table (its extension) gives the geometry.
			string ext = LorlaRel.RTL.__Global.LowerCase( System.IO.Path.GetExtension( FTableName ) ) ;
			switch ( ext )
			{
				case ".pft" :
				case ".tft" :
					FGeometryFactory = new TextGeometryFactory() ;
					FShapeType = DRAROVEL_ShapeType.gisShapeTypePoint ;
					break ;
				case ".lft" :
					FGeometryFactory = new LineGeometryFactory() ;
					FShapeType = DRAROVEL_ShapeType.gisShapeTypeArc ;
					break ;
				case ".aft" :
					FGeometryFactory = new AreaGeometryFactory() ;
					FShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon ;
					break ;
			}
		}

		private static string valueText( SimpleFeature _row, string _name )
		{
			FieldValue v = _row.GetValue( _name ) ;
			return v == null ? "" : v.AsString ;
		}

		private VPFFile addFile( string _table )
		{
			if ( __Global.IsStringEmpty( _table ) )
				return null ;
			VPFFile f = FileStore.GetFile( __Global.GetPathDirSep( FDirectoryName ) + _table ) ;
			if ( ( f != null ) && ( FFileList.IndexOf( f ) < 0 ) )
				FFileList.Add( f ) ;
			return f ;
		}

		/// <summary>Coverage of the class.</summary>
		public VPFCoverage Coverage { get { return FCoverage ; } }

		/// <summary>Name of the class.</summary>
		public string TypeName { get { return FTypeName ; } }

		/// <summary>Directory of the coverage.</summary>
		public string DirectoryName { get { return FDirectoryName ; } }

		/// <summary>Feature table of the class.</summary>
		public string TableName { get { return FTableName ; } }

		/// <summary>Tables of the class (VPFFile, owned by the file store); the feature table first.</summary>
		public DRAROVEL_ObjectList FileList { get { return FFileList ; } }

		/// <summary>Joins between the tables (ColumnPair).</summary>
		public DRAROVEL_ObjectList JoinList { get { return FJoinList ; } }

		/// <summary>Geometry factory of the class.</summary>
		public VPFGeometryFactory GeometryFactory { get { return FGeometryFactory ; } }

		/// <summary>Shape type of the features.</summary>
		public DRAROVEL_ShapeType ShapeType { get { return FShapeType ; } }

		/// <summary>File store of the library (opened tables).</summary>
		public VPFFileStore FileStore { get { return FCoverage.VLibrary.FileStore ; } }

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			object tmp = FJoinList ;
			__Global.FreeObject( ref tmp ) ;
			FJoinList = null ;
			// The files belong to the file store.
			FFileList.Clear() ;
			base.doDestroy() ;
		}
	}

	/// <summary>
	///   Library of a VPF database: its coverages (coverage attribute table "cat") and its tile
	///   directories (tile reference "tileref/tileref.aft").
	/// </summary>
	internal class VPFLibrary : DRAROVEL_Object
	{
		private string FName ;
		private string FPath ;
		private DRAROVEL_ObjectList FCoverages = new DRAROVEL_ObjectList( true ) ;
		private readonly Dictionary<string, string> FTileMap = new Dictionary<string, string>() ;
		private VPFFileStore FFileStore = new VPFFileStore() ;

		/// <summary>
		///   Library in the directory _path.
		/// </summary>
		public VPFLibrary( string _path )
		{
			FPath = _path.TrimEnd( System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar ) ;
			FName = LorlaRel.RTL.__Global.ExtractFileName( FPath ) ;

			readTileMap() ;

			string cat = findTable( FPath, "cat" ) ;
			if ( cat == null )
				return ;

			VPFFile catFile = new VPFFile( cat ) ;
			try
			{
				DRAROVEL_ObjectList rows = catFile.ReadAllRows() ;
				try
				{
					for ( int i = 0 ; i < rows.Count ; i++ )
						FCoverages.Add( new VPFCoverage( this, rows[i] as SimpleFeature, FPath ) ) ;
				}
				finally
				{
					object tmp = rows ;
					__Global.FreeObject( ref tmp ) ;
				}
			}
			finally
			{
				object tmp = catFile ;
				__Global.FreeObject( ref tmp ) ;
			}
		}

		private void readTileMap()
		{
			string dir = __Global.GetPathDirSep( FPath ) + "tileref" ;
			string aft = findTable( dir, "tileref.aft" ) ;
			if ( aft == null )
				return ;

			VPFFile f = new VPFFile( aft ) ;
			try
			{
				DRAROVEL_ObjectList rows = f.ReadAllRows() ;
				try
				{
					for ( int i = 0 ; i < rows.Count ; i++ )
					{
						var row = rows[i] as SimpleFeature ;
						FieldValue id = row.GetValue( "id" ) ;
						FieldValue name = row.GetValue( "tile_name" ) ;
						if ( ( id == null ) || ( name == null ) )
							continue ;
						// Tile names are written with backslashes ("E\\N\\A").
						FTileMap[ LorlaRel.RTL.__Global.Trim( id.AsString ) ] =
							LorlaRel.RTL.__Global.Trim( name.AsString ).Replace( '\\', System.IO.Path.DirectorySeparatorChar ) ;
					}
				}
				finally
				{
					object tmp = rows ;
					__Global.FreeObject( ref tmp ) ;
				}
			}
			finally
			{
				object tmp = f ;
				__Global.FreeObject( ref tmp ) ;
			}
		}

		/// <summary>
		///   The table _name of the directory _dir as written, in lower or in upper case;
		///   null when there is none.
		/// </summary>
		internal static string findTable( string _dir, string _name )
		{
			string p = __Global.GetPathDirSep( _dir ) + _name ;
			if ( File.Exists( p ) )
				return p ;
			p = __Global.GetPathDirSep( _dir ) + _name.ToLowerInvariant() ;
			if ( File.Exists( p ) )
				return p ;
			p = __Global.GetPathDirSep( _dir ) + _name.ToUpperInvariant() ;
			if ( File.Exists( p ) )
				return p ;
			return null ;
		}

		/// <summary>Name of the library (its directory name).</summary>
		public string Name { get { return FName ; } }

		/// <summary>Number of coverages.</summary>
		public int CoverageCount { get { return FCoverages.Count ; } }

		/// <summary>Coverage by index.</summary>
		public VPFCoverage get_Coverage( int _index )
		{
			return FCoverages[ _index ] as VPFCoverage ;
		}

		/// <summary>Tables opened for this library.</summary>
		public VPFFileStore FileStore { get { return FFileStore ; } }

		/// <summary>
		///   Directory (relative to the coverage) of the tile _tileId; "" when unknown.
		/// </summary>
		public string get_TileMap( string _tileId )
		{
			string res ;
			if ( FTileMap.TryGetValue( LorlaRel.RTL.__Global.Trim( _tileId ?? "" ), out res ) )
				return res ;
			return "" ;
		}

		/// <summary>
		///   Number of feature types of all the coverages.
		/// </summary>
		public int FeatureTypeCount
		{
			get
			{
				int n = 0 ;
				for ( int i = 0 ; i < FCoverages.Count ; i++ )
					n += ( FCoverages[i] as VPFCoverage ).FeatureTypeCount ;
				return n ;
			}
		}

		/// <summary>
		///   Read all the coverages.
		/// </summary>
		public void ReadAll( DRAROVEL_FileVPF _parent, ref bool _abort )
		{
			for ( int i = 0 ; i < FCoverages.Count ; i++ )
			{
				( FCoverages[i] as VPFCoverage ).ReadAll( _parent, ref _abort ) ;
				if ( _abort )
					break ;
			}
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			object tmp = FCoverages ;
			__Global.FreeObject( ref tmp ) ;
			FCoverages = null ;
			tmp = FFileStore ;
			__Global.FreeObject( ref tmp ) ;
			FFileStore = null ;
			base.doDestroy() ;
		}
	}

	/// <summary>Select the layer (name, caption, shape type) of the following VPF shapes.</summary>
	internal delegate void T_ExecSetLayerVPF( string _name, string _caption, DRAROVEL_ShapeType _type ) ;

	/// <summary>
	///   Reader of a VPF (Vector Product Format) database or library: the features of all its
	///   coverages are handed out, one layer for each feature type, through the events.
	/// </summary>
	internal class DRAROVEL_FileVPF : DRAROVEL_ObjectDisposable
	{
		private string FPath ;
		private DRAROVEL_ObjectList FLibraries = new DRAROVEL_ObjectList( true ) ;

		internal T_ExecNewShape FOnNewShape ;
		internal T_ExecEndShape FOnEndShape ;
		internal T_ExecAddPart FOnAddPart ;
		internal T_ExecAddCoord FOnAddCoord ;
		internal T_ExecAddAttr FOnAddAttr ;
		private T_ExecSetLayerVPF FSetLayer ;
		private DRAROVEL_BusyEvent FBusy ;

		/// <summary>
		///   Reader of the database of the library attribute table _path ("lat"), or of the
		///   library of the coverage attribute table _path ("cat"), or of the library or
		///   database directory _path.
		/// </summary>
		public DRAROVEL_FileVPF( string _path )
		{
			FPath = _path ;
			Feature = "" ;
		}

		/// <summary>Feature table to read (e.g. "roadl.lft"); empty reads all.</summary>
		public string Feature { get ; set ; }

		/// <summary>Progress position (feature types read).</summary>
		public int BusyPos { get ; set ; }

		/// <summary>Progress end (feature types to read).</summary>
		public int BusyCount { get ; set ; }

		/// <summary>
		///   Open the libraries.
		/// </summary>
		private void openLibraries()
		{
			FLibraries.Clear() ;

			string dir = FPath ;
			string file = "" ;
			if ( File.Exists( FPath ) )
			{
				dir  = LorlaRel.RTL.__Global.ExtractFileDir( FPath ) ;
				file = LorlaRel.RTL.__Global.LowerCase( LorlaRel.RTL.__Global.ExtractFileName( FPath ) ) ;
			}

			string lat = file == "lat" ? FPath : ( file == "" ? VPFLibrary.findTable( dir, "lat" ) : null ) ;
			if ( lat != null )
			{
				// A database: one library for each row of the library attribute table.
				VPFFile latFile = new VPFFile( lat ) ;
				try
				{
					DRAROVEL_ObjectList rows = latFile.ReadAllRows() ;
					try
					{
						for ( int i = 0 ; i < rows.Count ; i++ )
						{
							FieldValue name = ( rows[i] as SimpleFeature ).GetValue( "library_name" ) ;
							if ( name == null )
								continue ;
							string libDir = __Global.GetPathDirSep( dir ) + LorlaRel.RTL.__Global.Trim( name.AsString ) ;
							if ( !Directory.Exists( libDir ) )
								libDir = __Global.GetPathDirSep( dir ) + LorlaRel.RTL.__Global.LowerCase( LorlaRel.RTL.__Global.Trim( name.AsString ) ) ;
							if ( Directory.Exists( libDir ) )
								FLibraries.Add( new VPFLibrary( libDir ) ) ;
						}
					}
					finally
					{
						object tmp = rows ;
						__Global.FreeObject( ref tmp ) ;
					}
				}
				finally
				{
					object tmp = latFile ;
					__Global.FreeObject( ref tmp ) ;
				}
			}
			else
			{
				// A library.
				FLibraries.Add( new VPFLibrary( dir ) ) ;
			}
		}

		/// <summary>
		///   Read the features.
		/// </summary>
		public void ParseVPF()
		{
			openLibraries() ;

			BusyPos = 0 ;
			BusyCount = 0 ;
			for ( int i = 0 ; i < FLibraries.Count ; i++ )
				BusyCount += ( FLibraries[i] as VPFLibrary ).FeatureTypeCount ;

			bool abort = false ;
			try
			{
				for ( int i = 0 ; i < FLibraries.Count ; i++ )
				{
					( FLibraries[i] as VPFLibrary ).ReadAll( this, ref abort ) ;
					if ( abort )
						break ;
				}
			}
			finally
			{
				FOnBusy( this, new DRAROVEL_BusyEventArgs( -1, -1 ) ) ;
			}
		}

		/// <summary>
		///   Raise OnBusy.
		/// </summary>
		internal void FOnBusy( object _sender, DRAROVEL_BusyEventArgs _e )
		{
			if ( FBusy != null )
				FBusy( _sender, _e ) ;
		}

		/// <summary>
		///   Raise OnSetLayer.
		/// </summary>
		internal void FOnSetLayer( string _name, string _caption, DRAROVEL_ShapeType _type )
		{
			if ( FSetLayer != null )
				FSetLayer( _name, _caption, _type ) ;
		}

		public event DRAROVEL_BusyEvent OnBusy
		{
			add { FBusy = (DRAROVEL_BusyEvent)Delegate.Combine( FBusy, value ) ; }
			remove { FBusy = (DRAROVEL_BusyEvent)Delegate.Remove( FBusy, value ) ; }
		}

		public event T_ExecSetLayerVPF OnSetLayer
		{
			add { FSetLayer = (T_ExecSetLayerVPF)Delegate.Combine( FSetLayer, value ) ; }
			remove { FSetLayer = (T_ExecSetLayerVPF)Delegate.Remove( FSetLayer, value ) ; }
		}

		public event T_ExecNewShape OnNewShape
		{
			add { FOnNewShape = (T_ExecNewShape)Delegate.Combine( FOnNewShape, value ) ; }
			remove { FOnNewShape = (T_ExecNewShape)Delegate.Remove( FOnNewShape, value ) ; }
		}

		public event T_ExecEndShape OnEndShape
		{
			add { FOnEndShape = (T_ExecEndShape)Delegate.Combine( FOnEndShape, value ) ; }
			remove { FOnEndShape = (T_ExecEndShape)Delegate.Remove( FOnEndShape, value ) ; }
		}

		public event T_ExecAddPart OnAddPart
		{
			add { FOnAddPart = (T_ExecAddPart)Delegate.Combine( FOnAddPart, value ) ; }
			remove { FOnAddPart = (T_ExecAddPart)Delegate.Remove( FOnAddPart, value ) ; }
		}

		public event T_ExecAddCoord OnAddCoord
		{
			add { FOnAddCoord = (T_ExecAddCoord)Delegate.Combine( FOnAddCoord, value ) ; }
			remove { FOnAddCoord = (T_ExecAddCoord)Delegate.Remove( FOnAddCoord, value ) ; }
		}

		public event T_ExecAddAttr OnAddAttr
		{
			add { FOnAddAttr = (T_ExecAddAttr)Delegate.Combine( FOnAddAttr, value ) ; }
			remove { FOnAddAttr = (T_ExecAddAttr)Delegate.Remove( FOnAddAttr, value ) ; }
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			object tmp = FLibraries ;
			__Global.FreeObject( ref tmp ) ;
			FLibraries = null ;
			base.doDestroy() ;
		}
	}
}
