#pragma warning disable 1591
namespace LorlaRel.NDK
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;

	/// <summary>
	///   Kind of a module of an SDTS transfer (from the TYPE of its catalog entry).
	/// </summary>
	public enum DRAROVEL_SDTSLayerType
	{
		/// <summary>Module that holds no layer.</summary>
		LT_UNKNOWN,
		/// <summary>Point-node module.</summary>
		LT_POINT,
		/// <summary>Line module.</summary>
		LT_LINE,
		/// <summary>Polygon module.</summary>
		LT_POLY,
		/// <summary>Attribute module (primary or secondary).</summary>
		LT_ATTR,
		/// <summary>
		///   Raster cell module; its value domain (minimum, maximum, fill value) is given by
		///   the data dictionary / domain module (DDOM).
		/// </summary>
		LT_DDOM
	}

	/// <summary>
	///   Catalog / directory (CATD) of an SDTS transfer: module names, types and files.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class DRAROVEL_SDTS_CATD : DRAROVEL_Object
	{
		internal class T_entry
		{
			public string Module ;
			public string Type ;
			public string File ;
			public string FullPath ;
		}

		private readonly List<T_entry> FEntries = new List<T_entry>() ;

		/// <summary>
		///   Number of entries.
		/// </summary>
		public int EntryCount
		{
			get { return FEntries.Count ; }
		}

		/// <summary>
		///   Read the catalog file.
		/// </summary>
		public bool Read( string _path )
		{
			var module = new DRAROVEL_DDFModule() ;
			try
			{
				if ( !module.Open( _path ) )
					return false ;

				string dir = System.IO.Path.GetDirectoryName( System.IO.Path.GetFullPath( _path ) ) ;

				DRAROVEL_DDFRecord rec = module.ReadRecord() ;
				while ( rec != null )
				{
					if ( rec.FindField( "CATD", 0 ) != null )
					{
						var e = new T_entry() ;
						e.Module   = rec.GetStringSubfield( "CATD", 0, "NAME", 0 ).Trim() ;
						e.File     = rec.GetStringSubfield( "CATD", 0, "FILE", 0 ).Trim() ;
						e.Type     = rec.GetStringSubfield( "CATD", 0, "TYPE", 0 ).Trim() ;
						e.FullPath = DRAROVEL_SDTSTransfer.FindFile( dir, e.File ) ;
						FEntries.Add( e ) ;
					}
					rec = module.ReadRecord() ;
				}
			}
			finally
			{
				object tmp = module ;
				__Global.FreeObject( ref tmp ) ;
			}

			return FEntries.Count > 0 ;
		}

		/// <summary>
		///   Module name of an entry.
		/// </summary>
		public string GetEntryModule( int _index )
		{
			return FEntries[ _index ].Module ;
		}

		/// <summary>
		///   File of an entry.
		/// </summary>
		public string GetEntryFilePath( int _index )
		{
			return FEntries[ _index ].FullPath ;
		}

		/// <summary>
		///   File of the module _module, or null when the catalog does not list it.
		/// </summary>
		public string GetModuleFilePath( string _module )
		{
			foreach ( var e in FEntries )
			{
				if ( string.Equals( e.Module, _module, StringComparison.OrdinalIgnoreCase ) )
					return e.FullPath ;
			}
			return null ;
		}

		/// <summary>
		///   Layer type of an entry from its TYPE text.
		/// </summary>
		public DRAROVEL_SDTSLayerType GetEntryType( int _index )
		{
			string t = FEntries[ _index ].Type ;

			if ( t.StartsWith( "Attribute Primary", StringComparison.OrdinalIgnoreCase ) ||
			     t.StartsWith( "Attribute Secondary", StringComparison.OrdinalIgnoreCase ) )
				return DRAROVEL_SDTSLayerType.LT_ATTR ;
			if ( string.Equals( t, "Line", StringComparison.OrdinalIgnoreCase ) ||
			     t.StartsWith( "Line ", StringComparison.OrdinalIgnoreCase ) )
				return DRAROVEL_SDTSLayerType.LT_LINE ;
			if ( t.StartsWith( "Point-Node", StringComparison.OrdinalIgnoreCase ) )
				return DRAROVEL_SDTSLayerType.LT_POINT ;
			if ( t.StartsWith( "Polygon", StringComparison.OrdinalIgnoreCase ) )
				return DRAROVEL_SDTSLayerType.LT_POLY ;
			if ( t.StartsWith( "Cell", StringComparison.OrdinalIgnoreCase ) )
				return DRAROVEL_SDTSLayerType.LT_DDOM ;

			return DRAROVEL_SDTSLayerType.LT_UNKNOWN ;
		}
	}

	/// <summary>
	///   Internal spatial reference (IREF) of an SDTS transfer: how coordinates are stored
	///   and scaled.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTS_IREF : DRAROVEL_Object
	{
		/// <summary>Name of the X axis.</summary>
		public string sXAxisName = "" ;
		/// <summary>Name of the Y axis.</summary>
		public string sYAxisName = "" ;
		/// <summary>Format of the stored coordinates (e.g. "BI32").</summary>
		public string sCoordinateFormat = "" ;
		/// <summary>Scale of the stored X values.</summary>
		public double dfXScale = 1.0 ;
		/// <summary>Scale of the stored Y values.</summary>
		public double dfYScale = 1.0 ;
		/// <summary>Origin of the X values.</summary>
		public double dfXOffset ;
		/// <summary>Origin of the Y values.</summary>
		public double dfYOffset ;
		/// <summary>Horizontal resolution along X.</summary>
		public double dfXRes = 1.0 ;
		/// <summary>Horizontal resolution along Y.</summary>
		public double dfYRes = 1.0 ;
		/// <summary>Coordinates are pairs of big endian 32-bit integers.</summary>
		public bool bDefaultSADRFormat ;

		/// <summary>
		///   Read the IREF module.
		/// </summary>
		public bool Read( string _path )
		{
			var module = new DRAROVEL_DDFModule() ;
			try
			{
				if ( !module.Open( _path ) )
					return false ;

				DRAROVEL_DDFRecord rec = module.ReadRecord() ;
				if ( ( rec == null ) || ( rec.FindField( "IREF", 0 ) == null ) )
					return false ;

				sXAxisName        = rec.GetStringSubfield( "IREF", 0, "XLBL", 0 ) ;
				sYAxisName        = rec.GetStringSubfield( "IREF", 0, "YLBL", 0 ) ;
				sCoordinateFormat = rec.GetStringSubfield( "IREF", 0, "HFMT", 0 ).Trim() ;
				dfXScale  = rec.GetFloatSubfield( "IREF", 0, "SFAX", 0 ) ;
				dfYScale  = rec.GetFloatSubfield( "IREF", 0, "SFAY", 0 ) ;
				dfXOffset = rec.GetFloatSubfield( "IREF", 0, "XORG", 0 ) ;
				dfYOffset = rec.GetFloatSubfield( "IREF", 0, "YORG", 0 ) ;
				dfXRes    = rec.GetFloatSubfield( "IREF", 0, "XHRS", 0 ) ;
				dfYRes    = rec.GetFloatSubfield( "IREF", 0, "YHRS", 0 ) ;

				bDefaultSADRFormat = string.Equals( sCoordinateFormat, "BI32", StringComparison.OrdinalIgnoreCase ) ;
				return true ;
			}
			finally
			{
				object tmp = module ;
				__Global.FreeObject( ref tmp ) ;
			}
		}

		/// <summary>
		///   Number of coordinates in a SADR field.
		/// </summary>
		public int GetSADRCount( DRAROVEL_DDFRecord _record, DRAROVEL_DDFField _field )
		{
			if ( bDefaultSADRFormat )
				return _field.DataSize / 8 ;

			return _field.GetRepeatCount( _record ) ;
		}

		/// <summary>
		///   Read _count coordinates of a SADR field, scaled and shifted to ground
		///   coordinates.
		/// </summary>
		public void GetSADR( DRAROVEL_DDFRecord _record, DRAROVEL_DDFField _field, int _count,
		                     double[] _x, double[] _y, double[] _z )
		{
			byte[] data = _record.Data ;
			DRAROVEL_DDFFieldDefn defn = _field.FieldDefn ;

			if ( bDefaultSADRFormat && ( defn.SubfieldCount == 2 ) && ( _field.DataSize >= _count * 8 ) )
			{
				// Pairs of big endian signed 32-bit integers.
				int p = _field.Data ;
				for ( int i = 0 ; i < _count ; i++ )
				{
					int ix = ( data[p] << 24 ) | ( data[p + 1] << 16 ) | ( data[p + 2] << 8 ) | data[p + 3] ;
					int iy = ( data[p + 4] << 24 ) | ( data[p + 5] << 16 ) | ( data[p + 6] << 8 ) | data[p + 7] ;
					_x[i] = dfXOffset + ix * dfXScale ;
					_y[i] = dfYOffset + iy * dfYScale ;
					_z[i] = 0 ;
					p += 8 ;
				}
				return ;
			}

			int offset = _field.Data ;
			int remaining = _field.DataSize ;
			double[] xyz = new double[3] ;

			for ( int i = 0 ; i < _count ; i++ )
			{
				xyz[0] = 0 ;
				xyz[1] = 0 ;
				xyz[2] = 0 ;

				for ( int e = 0 ; ( e < defn.SubfieldCount ) && ( e < 3 ) ; e++ )
				{
					DRAROVEL_DDFSubfieldDefn sf = defn.GetSubfield( e ) ;
					byte[] value = LorlaRel.RTL.__Global.Copy( data, offset, remaining ) ;
					int consumed = 0 ;

					switch ( sf.DataType )
					{
						case DRAROVEL_DDFDataType.DDFInt :
							xyz[e] = sf.GetIntData( value, remaining, ref consumed ) ;
							break ;
						case DRAROVEL_DDFDataType.DDFFloat :
							xyz[e] = sf.GetFloatData( value, remaining, ref consumed ) ;
							break ;
						case DRAROVEL_DDFDataType.DDFBinaryString :
							// "B(32)": big endian signed integer; other widths are not read.
							consumed = sf.Width ;
							if ( ( sf.Width == 4 ) && ( value.Length >= 4 ) )
								xyz[e] = ( value[0] << 24 ) | ( value[1] << 16 ) | ( value[2] << 8 ) | value[3] ;
							break ;
						default :
							sf.GetStringData( value, remaining, ref consumed ) ;
							break ;
					}

					offset += consumed ;
					remaining -= consumed ;
				}

				_x[i] = dfXOffset + xyz[0] * dfXScale ;
				_y[i] = dfYOffset + xyz[1] * dfYScale ;
				_z[i] = xyz[2] ;
			}
		}
	}

	/// <summary>
	///   External spatial reference (XREF) of an SDTS transfer.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTS_XREF : DRAROVEL_Object
	{
		/// <summary>Reference system name ("UTM", "GEO", ...).</summary>
		public string sSystemName = "" ;
		/// <summary>Horizontal datum ("NAD27", "NAD83", "WGS72", "WGS84").</summary>
		public string sDatum = "" ;
		/// <summary>UTM zone.</summary>
		public int nZone ;

		/// <summary>
		///   Read the XREF module.
		/// </summary>
		public bool Read( string _path )
		{
			var module = new DRAROVEL_DDFModule() ;
			try
			{
				if ( !module.Open( _path ) )
					return false ;

				DRAROVEL_DDFRecord rec = module.ReadRecord() ;
				if ( ( rec == null ) || ( rec.FindField( "XREF", 0 ) == null ) )
					return false ;

				sSystemName = rec.GetStringSubfield( "XREF", 0, "RSNM", 0 ).Trim() ;
				sDatum      = rec.GetStringSubfield( "XREF", 0, "HDAT", 0 ).Trim() ;
				nZone       = rec.GetIntSubfield( "XREF", 0, "ZONE", 0 ) ;
				return true ;
			}
			finally
			{
				object tmp = module ;
				__Global.FreeObject( ref tmp ) ;
			}
		}
	}

	/// <summary>
	///   An SDTS transfer: the catalog of its modules, its spatial references and a reader for
	///   each layer.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTSTransfer : DRAROVEL_Object
	{
		private DRAROVEL_SDTS_CATD FCATD = new DRAROVEL_SDTS_CATD() ;
		private DRAROVEL_SDTS_IREF FIREF = new DRAROVEL_SDTS_IREF() ;
		private DRAROVEL_SDTS_XREF FXREF = new DRAROVEL_SDTS_XREF() ;
		private readonly List<int> FLayerEntries = new List<int>() ;
		private DRAROVEL_SDTSIndexedReader[] FReaders = new DRAROVEL_SDTSIndexedReader[0] ;

		/// <summary>
		///   Create a transfer; Open reads one.
		/// </summary>
		public DRAROVEL_SDTSTransfer() : base()
		{
		}

		/// <summary>
		///   Internal spatial reference.
		/// </summary>
		public DRAROVEL_SDTS_IREF IREF
		{
			get { return FIREF ; }
		}

		/// <summary>
		///   External spatial reference.
		/// </summary>
		public DRAROVEL_SDTS_XREF XREF
		{
			get { return FXREF ; }
		}

		/// <summary>
		///   Number of layers (catalog entries of a known type).
		/// </summary>
		public int LayerCount
		{
			get { return FLayerEntries.Count ; }
		}

		/// <summary>
		///   Open a transfer from its catalog file (the CATD module, e.g. "...CATD.DDF").
		/// </summary>
		/// <returns>true when the catalog and the internal reference were read</returns>
		public bool Open( string _path )
		{
			if ( !FCATD.Read( _path ) )
				return false ;

			string iref = FCATD.GetModuleFilePath( "IREF" ) ;
			if ( ( iref == null ) || !FIREF.Read( iref ) )
				return false ;

			// A transfer without an external reference is still read (unknown system).
			string xref = FCATD.GetModuleFilePath( "XREF" ) ;
			if ( xref != null )
				FXREF.Read( xref ) ;

			FLayerEntries.Clear() ;
			for ( int i = 0 ; i < FCATD.EntryCount ; i++ )
			{
				if ( FCATD.GetEntryType( i ) != DRAROVEL_SDTSLayerType.LT_UNKNOWN )
					FLayerEntries.Add( i ) ;
			}
			FReaders = new DRAROVEL_SDTSIndexedReader[ FLayerEntries.Count ] ;

			return true ;
		}

		/// <summary>
		///   Type of a layer.
		/// </summary>
		public DRAROVEL_SDTSLayerType GetLayerType( int _layer )
		{
			if ( ( _layer < 0 ) || ( _layer >= FLayerEntries.Count ) )
				return DRAROVEL_SDTSLayerType.LT_UNKNOWN ;
			return FCATD.GetEntryType( FLayerEntries[ _layer ] ) ;
		}

		/// <summary>
		///   Module name of a layer.
		/// </summary>
		public string GetLayerModule( int _layer )
		{
			return FCATD.GetEntryModule( FLayerEntries[ _layer ] ) ;
		}

		/// <summary>
		///   Layer of a module name, or -1.
		/// </summary>
		public int FindLayer( string _module )
		{
			for ( int i = 0 ; i < FLayerEntries.Count ; i++ )
			{
				if ( string.Equals( FCATD.GetEntryModule( FLayerEntries[i] ), ( _module ?? "" ).Trim(),
				                    StringComparison.OrdinalIgnoreCase ) )
					return i ;
			}
			return -1 ;
		}

		/// <summary>
		///   Reader of a vector or attribute layer; the same reader is given on every call
		///   (it keeps its index), null for other layers or unreadable files.
		/// </summary>
		public DRAROVEL_SDTSIndexedReader GetLayerIndexedReader( int _layer )
		{
			if ( ( _layer < 0 ) || ( _layer >= FLayerEntries.Count ) )
				return null ;

			if ( FReaders[ _layer ] != null )
				return FReaders[ _layer ] ;

			string path = FCATD.GetEntryFilePath( FLayerEntries[ _layer ] ) ;
			DRAROVEL_SDTSIndexedReader reader = null ;
			bool ok = false ;

			switch ( GetLayerType( _layer ) )
			{
				case DRAROVEL_SDTSLayerType.LT_POINT :
					{
						var r = new DRAROVEL_SDTSPointReader( FIREF ) ;
						ok = r.Open( path ) ;
						reader = r ;
						break ;
					}
				case DRAROVEL_SDTSLayerType.LT_LINE :
					{
						var r = new DRAROVEL_SDTSLineReader( FIREF ) ;
						ok = r.Open( path ) ;
						reader = r ;
						break ;
					}
				case DRAROVEL_SDTSLayerType.LT_POLY :
					{
						var r = new DRAROVEL_SDTSPolygonReader() ;
						ok = r.Open( path ) ;
						reader = r ;
						break ;
					}
				case DRAROVEL_SDTSLayerType.LT_ATTR :
					{
						var r = new DRAROVEL_SDTSAttrReader() ;
						ok = r.Open( path ) ;
						reader = r ;
						break ;
					}
			}

			if ( !ok )
			{
				if ( reader != null )
				{
					object tmp = reader ;
					__Global.FreeObject( ref tmp ) ;
				}
				return null ;
			}

			FReaders[ _layer ] = reader ;
			return reader ;
		}

		/// <summary>
		///   Reader of a raster layer, owned by the caller; null for other layers.
		/// </summary>
		public DRAROVEL_SDTSRasterReader GetLayerRasterReader( int _layer )
		{
			if ( GetLayerType( _layer ) != DRAROVEL_SDTSLayerType.LT_DDOM )
				return null ;

			var reader = new DRAROVEL_SDTSRasterReader( FIREF ) ;
			if ( !reader.Open( FCATD, GetLayerModule( _layer ) ) )
			{
				object tmp = reader ;
				__Global.FreeObject( ref tmp ) ;
				return null ;
			}
			return reader ;
		}

		/// <summary>
		///   The file _name of the directory _dir; as written, in upper or in lower case,
		///   whichever exists (catalogs often name files in another case than the disk).
		/// </summary>
		internal static string FindFile( string _dir, string _name )
		{
			string p = System.IO.Path.Combine( _dir, _name ) ;
			if ( File.Exists( p ) )
				return p ;
			string up = System.IO.Path.Combine( _dir, _name.ToUpperInvariant() ) ;
			if ( File.Exists( up ) )
				return up ;
			string low = System.IO.Path.Combine( _dir, _name.ToLowerInvariant() ) ;
			if ( File.Exists( low ) )
				return low ;
			return p ;
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			for ( int i = 0 ; i < FReaders.Length ; i++ )
			{
				if ( FReaders[i] != null )
				{
					object tmp = FReaders[i] ;
					__Global.FreeObject( ref tmp ) ;
					FReaders[i] = null ;
				}
			}
			object o = FCATD ; __Global.FreeObject( ref o ) ; FCATD = null ;
			o = FIREF ; __Global.FreeObject( ref o ) ; FIREF = null ;
			o = FXREF ; __Global.FreeObject( ref o ) ; FXREF = null ;
			base.doDestroy() ;
		}
	}
}
