#pragma warning disable 1591
namespace LorlaRel.NDK
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;

	/// <summary>
	///   Reference to a record of a module: module name and record id (e.g. "LE01", 17).
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTSModId : DRAROVEL_Object
	{
		/// <summary>Module name.</summary>
		public string szModule = "" ;
		/// <summary>Record id, -1 when not set.</summary>
		public int nRecord = -1 ;
		/// <summary>Object representation code (OBRP), if given.</summary>
		public string szOBRP = "" ;

		/// <summary>
		///   Set the reference from a field of a record (MODN and RCID subfields, or a
		///   4-character module name followed by the record id).
		/// </summary>
		/// <returns>true when a module name was found</returns>
		public bool SetIt( DRAROVEL_DDFField _field, DRAROVEL_DDFRecord _record )
		{
			DRAROVEL_DDFFieldDefn defn = _field.FieldDefn ;
			byte[] data = _record.Data ;

			if ( ( defn.SubfieldCount >= 2 ) && ( defn.GetSubfield( 0 ).Width == 4 ) )
			{
				szModule = DRAROVEL_DDFModule.latin1( data, _field.Data, 4 ) ;
				nRecord = DRAROVEL_DDFModule.DDFScanInt( data, _field.Data + 4,
				                                         LorlaRel.RTL.__Global.Max( 0, _field.DataSize - 4 ) ) ;
			}
			else
			{
				DRAROVEL_DDFSubfieldDefn sf = defn.FindSubfieldDefn( "MODN" ) ;
				int maxBytes = 0 ;
				int consumed = 0 ;
				if ( sf != null )
				{
					int p = _field.GetSubfieldData( sf, ref maxBytes, 0 ) ;
					if ( p >= 0 )
					{
						byte[] v = sf.GetStringData( LorlaRel.RTL.__Global.Copy( data, p, maxBytes ), maxBytes, ref consumed ) ;
						szModule = _record.Module.DDFScanString( v, 0, v.Length ) ;
					}
				}

				sf = defn.FindSubfieldDefn( "RCID" ) ;
				if ( sf != null )
				{
					int p = _field.GetSubfieldData( sf, ref maxBytes, 0 ) ;
					if ( p >= 0 )
						nRecord = sf.GetIntData( LorlaRel.RTL.__Global.Copy( data, p, maxBytes ), maxBytes, ref consumed ) ;
				}
			}

			if ( defn.SubfieldCount == 3 )
			{
				DRAROVEL_DDFSubfieldDefn sf = defn.FindSubfieldDefn( "OBRP" ) ;
				if ( sf != null )
				{
					int maxBytes = 0 ;
					int consumed = 0 ;
					int p = _field.GetSubfieldData( sf, ref maxBytes, 0 ) ;
					if ( p >= 0 )
					{
						byte[] v = sf.GetStringData( LorlaRel.RTL.__Global.Copy( data, p, maxBytes ), maxBytes, ref consumed ) ;
						szOBRP = _record.Module.DDFScanString( v, 0, v.Length ) ;
					}
				}
			}

			szModule = szModule.Trim() ;
			return szModule.Length > 0 ;
		}
	}

	/// <summary>
	///   Feature of an SDTS layer: its own id and the attribute records it refers to.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public abstract class DRAROVEL_SDTSFeature : DRAROVEL_Object
	{
		/// <summary>Id of the feature.</summary>
		public DRAROVEL_SDTSModId oModId = new DRAROVEL_SDTSModId() ;
		/// <summary>Number of attribute references.</summary>
		public int nAttributes ;
		/// <summary>Attribute references (ATID).</summary>
		public DRAROVEL_SDTSModId[] paoATID = new DRAROVEL_SDTSModId[0] ;

		/// <summary>
		///   Add the attribute references of an ATID field.
		/// </summary>
		public void ApplyATID( DRAROVEL_DDFField _field, DRAROVEL_DDFRecord _record )
		{
			DRAROVEL_DDFSubfieldDefn modn = _field.FieldDefn.FindSubfieldDefn( "MODN" ) ;
			if ( modn == null )
				return ;

			bool usualFormat = modn.Width == 4 ;
			int repeat = _field.GetRepeatCount( _record ) ;
			byte[] data = _record.Data ;

			for ( int i = 0 ; i < repeat ; i++ )
			{
				var id = new DRAROVEL_SDTSModId() ;

				if ( usualFormat )
				{
					int maxBytes = 0 ;
					int p = _field.GetSubfieldData( modn, ref maxBytes, i ) ;
					if ( p < 0 )
						continue ;
					id.szModule = DRAROVEL_DDFModule.latin1( data, p, 4 ).Trim() ;
					id.nRecord = DRAROVEL_DDFModule.DDFScanInt( data, p + 4, LorlaRel.RTL.__Global.Max( 0, maxBytes - 4 ) ) ;
				}
				else
				{
					id.SetIt( _field, _record ) ;
				}

				if ( id.nRecord == -1 )
					continue ;

				LorlaRel.RTL.__Global.SetLength( ref paoATID, nAttributes + 1 ) ;
				paoATID[ nAttributes ] = id ;
				nAttributes++ ;
			}
		}
	}

	/// <summary>
	///   Reader of the features of a module; once indexed (FillIndex) it hands out the
	///   features it keeps, by record id.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public abstract class DRAROVEL_SDTSIndexedReader : DRAROVEL_Object
	{
		/// <summary>Module being read.</summary>
		protected DRAROVEL_DDFModule oDDFModule = new DRAROVEL_DDFModule() ;
		private DRAROVEL_SDTSFeature[] FFeatures = new DRAROVEL_SDTSFeature[0] ;
		private int FCurrent ;

		/// <summary>
		///   Create a reader.
		/// </summary>
		protected DRAROVEL_SDTSIndexedReader() : base()
		{
		}

		/// <summary>
		///   Module being read.
		/// </summary>
		public DRAROVEL_DDFModule DDFModule
		{
			get { return oDDFModule ; }
		}

		/// <summary>
		///   Read the next feature from the file, or null at its end.
		/// </summary>
		public abstract DRAROVEL_SDTSFeature GetNextRawFeature() ;

		/// <summary>
		///   Next feature: from the index when the reader is indexed, otherwise from the file.
		/// </summary>
		public DRAROVEL_SDTSFeature GetNextFeature()
		{
			if ( FFeatures.Length == 0 )
				return GetNextRawFeature() ;

			while ( FCurrent < FFeatures.Length )
			{
				DRAROVEL_SDTSFeature f = FFeatures[ FCurrent ] ;
				FCurrent++ ;
				if ( f != null )
					return f ;
			}
			return null ;
		}

		/// <summary>
		///   Back to the first feature.
		/// </summary>
		public void Rewind()
		{
			if ( FFeatures.Length != 0 )
				FCurrent = 0 ;
			else
				oDDFModule.Rewind() ;
		}

		/// <summary>
		///   True when the features are kept in the index.
		/// </summary>
		public bool IsIndexed()
		{
			return FFeatures.Length != 0 ;
		}

		/// <summary>
		///   Read all the features into the index (by record id).
		/// </summary>
		public void FillIndex()
		{
			if ( IsIndexed() )
				return ;

			Rewind() ;
			var list = new List<DRAROVEL_SDTSFeature>() ;
			DRAROVEL_SDTSFeature f = GetNextRawFeature() ;
			while ( f != null )
			{
				int id = f.oModId.nRecord ;
				if ( ( id < 0 ) || ( id > 100000000 ) )
				{
					object tmp = f ;
					__Global.FreeObject( ref tmp ) ;
				}
				else
				{
					while ( list.Count <= id )
						list.Add( null ) ;
					list[ id ] = f ;
				}
				f = GetNextRawFeature() ;
			}

			FFeatures = list.ToArray() ;
			FCurrent = 0 ;
		}

		/// <summary>
		///   Feature of a record id (the reader is indexed first); null when there is none.
		/// </summary>
		public DRAROVEL_SDTSFeature GetIndexedFeatureRef( int _record )
		{
			FillIndex() ;
			if ( ( _record < 0 ) || ( _record >= FFeatures.Length ) )
				return null ;
			return FFeatures[ _record ] ;
		}

		/// <summary>
		///   Names of the modules referred to by the MODN subfield of the field _field (ATID
		///   by default) in all the records.
		/// </summary>
		public DRAROVEL_Strings ScanModuleReferences( string _field = "ATID" )
		{
			var res = new DRAROVEL_Strings() ;

			DRAROVEL_DDFFieldDefn defn = oDDFModule.FindFieldDefn( _field ) ;
			if ( ( defn == null ) || ( defn.FindSubfieldDefn( "MODN" ) == null ) )
				return res ;

			oDDFModule.Rewind() ;
			DRAROVEL_DDFRecord rec = oDDFModule.ReadRecord() ;
			while ( rec != null )
			{
				for ( int i = 0 ; i < rec.FieldCount ; i++ )
				{
					DRAROVEL_DDFField field = rec.GetField( i ) ;
					if ( field.FieldDefn != defn )
						continue ;

					DRAROVEL_DDFSubfieldDefn modn = defn.FindSubfieldDefn( "MODN" ) ;
					int repeat = field.GetRepeatCount( rec ) ;
					for ( int j = 0 ; j < repeat ; j++ )
					{
						int maxBytes = 0 ;
						int consumed = 0 ;
						int p = field.GetSubfieldData( modn, ref maxBytes, j ) ;
						if ( p < 0 )
							continue ;
						byte[] v = modn.GetStringData( LorlaRel.RTL.__Global.Copy( rec.Data, p, maxBytes ), maxBytes, ref consumed ) ;
						string name = oDDFModule.DDFScanString( v, 0, v.Length ).Trim() ;
						if ( ( name.Length > 0 ) && ( res.IndexOf( name ) < 0 ) )
							res.Add( name ) ;
					}
				}
				rec = oDDFModule.ReadRecord() ;
			}
			oDDFModule.Rewind() ;

			return res ;
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			for ( int i = 0 ; i < FFeatures.Length ; i++ )
			{
				if ( FFeatures[i] != null )
				{
					object tmp = FFeatures[i] ;
					__Global.FreeObject( ref tmp ) ;
					FFeatures[i] = null ;
				}
			}
			object m = oDDFModule ;
			__Global.FreeObject( ref m ) ;
			oDDFModule = null ;
			base.doDestroy() ;
		}
	}

	/// <summary>
	///   SDTS feature with line geometry.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTSRawLine : DRAROVEL_SDTSFeature
	{
		/// <summary>Number of vertices.</summary>
		public int nVertices ;
		/// <summary>Vertices X.</summary>
		public double[] padfX = new double[0] ;
		/// <summary>Vertices Y.</summary>
		public double[] padfY = new double[0] ;
		/// <summary>Vertices Z.</summary>
		public double[] padfZ = new double[0] ;
		/// <summary>Polygon on the left.</summary>
		public DRAROVEL_SDTSModId oLeftPoly = new DRAROVEL_SDTSModId() ;
		/// <summary>Polygon on the right.</summary>
		public DRAROVEL_SDTSModId oRightPoly = new DRAROVEL_SDTSModId() ;
		/// <summary>Start node.</summary>
		public DRAROVEL_SDTSModId oStartNode = new DRAROVEL_SDTSModId() ;
		/// <summary>End node.</summary>
		public DRAROVEL_SDTSModId oEndNode = new DRAROVEL_SDTSModId() ;

		/// <summary>
		///   Read from a record.
		/// </summary>
		public bool Read( DRAROVEL_SDTS_IREF _poIREF, DRAROVEL_DDFRecord _record )
		{
			for ( int i = 0 ; i < _record.FieldCount ; i++ )
			{
				DRAROVEL_DDFField field = _record.GetField( i ) ;
				switch ( field.FieldDefn.Name )
				{
					case "LINE" : oModId.SetIt( field, _record ) ; break ;
					case "ATID" : ApplyATID( field, _record ) ; break ;
					case "PIDL" : oLeftPoly.SetIt( field, _record ) ; break ;
					case "PIDR" : oRightPoly.SetIt( field, _record ) ; break ;
					case "SNID" : oStartNode.SetIt( field, _record ) ; break ;
					case "ENID" : oEndNode.SetIt( field, _record ) ; break ;
					case "SADR" :
						nVertices = _poIREF.GetSADRCount( _record, field ) ;
						padfX = new double[ nVertices ] ;
						padfY = new double[ nVertices ] ;
						padfZ = new double[ nVertices ] ;
						_poIREF.GetSADR( _record, field, nVertices, padfX, padfY, padfZ ) ;
						break ;
				}
			}
			return true ;
		}
	}

	/// <summary>
	///   SDTS line data reader.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTSLineReader : DRAROVEL_SDTSIndexedReader
	{
		private DRAROVEL_SDTS_IREF poIREF ;

		/// <summary>
		///   Create a reader using the internal reference _iref.
		/// </summary>
		public DRAROVEL_SDTSLineReader( DRAROVEL_SDTS_IREF _iref ) : base()
		{
			poIREF = _iref ;
		}

		/// <summary>
		///   Open the module file.
		/// </summary>
		public bool Open( string _filename )
		{
			return oDDFModule.Open( _filename ) ;
		}

		/// <summary>
		///   Next line of the file, or null.
		/// </summary>
		public DRAROVEL_SDTSRawLine GetNextLine()
		{
			if ( oDDFModule.FP == null )
				return null ;

			DRAROVEL_DDFRecord record = oDDFModule.ReadRecord() ;
			if ( record == null )
				return null ;

			var line = new DRAROVEL_SDTSRawLine() ;
			if ( line.Read( poIREF, record ) )
				return line ;

			object tmp = line ;
			__Global.FreeObject( ref tmp ) ;
			return null ;
		}

		/// <inheritdoc/>
		public override DRAROVEL_SDTSFeature GetNextRawFeature()
		{
			return GetNextLine() ;
		}

		/// <summary>
		///   Attach every line as an edge to the polygons on its left and its right (lines
		///   with the same polygon on both sides are skipped).
		/// </summary>
		public void AttachToPolygons( DRAROVEL_SDTSTransfer _transfer )
		{
			// The lines are kept in the index: the polygons refer to them.
			FillIndex() ;
			Rewind() ;

			DRAROVEL_SDTSPolygonReader polyReader = null ;
			DRAROVEL_SDTSRawLine line = GetNextFeature() as DRAROVEL_SDTSRawLine ;
			while ( line != null )
			{
				if ( !( string.Equals( line.oLeftPoly.szModule, line.oRightPoly.szModule, StringComparison.OrdinalIgnoreCase ) &&
				        ( line.oLeftPoly.nRecord == line.oRightPoly.nRecord ) ) )
				{
					if ( polyReader == null )
					{
						int layer = -1 ;
						if ( line.oLeftPoly.nRecord != -1 )
							layer = _transfer.FindLayer( line.oLeftPoly.szModule ) ;
						else if ( line.oRightPoly.nRecord != -1 )
							layer = _transfer.FindLayer( line.oRightPoly.szModule ) ;

						if ( layer != -1 )
							polyReader = _transfer.GetLayerIndexedReader( layer ) as DRAROVEL_SDTSPolygonReader ;
					}

					if ( polyReader != null )
					{
						if ( line.oLeftPoly.nRecord != -1 )
						{
							var poly = polyReader.GetIndexedFeatureRef( line.oLeftPoly.nRecord ) as DRAROVEL_SDTSRawPolygon ;
							if ( poly != null )
								poly.AddEdge( line ) ;
						}
						if ( line.oRightPoly.nRecord != -1 )
						{
							var poly = polyReader.GetIndexedFeatureRef( line.oRightPoly.nRecord ) as DRAROVEL_SDTSRawPolygon ;
							if ( poly != null )
								poly.AddEdge( line ) ;
						}
					}
				}

				line = GetNextFeature() as DRAROVEL_SDTSRawLine ;
			}
		}
	}

	/// <summary>
	///   Attribute record: the whole record and its ATTP/ATTS field.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTSAttrRecord : DRAROVEL_SDTSFeature
	{
		/// <summary>Copy of the whole record.</summary>
		public DRAROVEL_DDFRecord poWholeRecord ;
		/// <summary>Attribute field (ATTP or ATTS) of poWholeRecord.</summary>
		public DRAROVEL_DDFField poATTR ;

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			object tmp = poWholeRecord ;
			__Global.FreeObject( ref tmp ) ;
			poWholeRecord = null ;
			poATTR = null ;
			base.doDestroy() ;
		}
	}

	/// <summary>
	///   Reader of a primary (ATTP) or secondary (ATTS) attribute module.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTSAttrReader : DRAROVEL_SDTSIndexedReader
	{
		private bool FSecondary ;

		/// <summary>
		///   Create a reader.
		/// </summary>
		public DRAROVEL_SDTSAttrReader() : base()
		{
		}

		/// <summary>
		///   True for a secondary attribute module.
		/// </summary>
		public bool IsSecondary
		{
			get { return FSecondary ; }
		}

		/// <summary>
		///   Open the module file; it must have an ATTP or ATTS field.
		/// </summary>
		public bool Open( string _filename )
		{
			if ( !oDDFModule.Open( _filename ) )
				return false ;

			if ( oDDFModule.FindFieldDefn( "ATTP" ) != null )
				FSecondary = false ;
			else if ( oDDFModule.FindFieldDefn( "ATTS" ) != null )
				FSecondary = true ;
			else
				return false ;

			return true ;
		}

		/// <summary>
		///   Next attribute record, or null.
		/// </summary>
		public DRAROVEL_SDTSAttrRecord GetNextAttrRecord()
		{
			DRAROVEL_DDFRecord raw = oDDFModule.ReadRecord() ;
			if ( raw == null )
				return null ;

			DRAROVEL_DDFField attr = raw.FindField( "ATTP", 0 ) ?? raw.FindField( "ATTS", 0 ) ;
			if ( attr == null )
				return null ;

			var res = new DRAROVEL_SDTSAttrRecord() ;
			res.poWholeRecord = raw.Clone() as DRAROVEL_DDFRecord ;
			res.poATTR = res.poWholeRecord.FindField( attr.FieldDefn.Name, 0 ) ;

			DRAROVEL_DDFField id = res.poWholeRecord.FindField( "ATPR", 0 ) ?? res.poWholeRecord.FindField( "ATSC", 0 ) ;
			if ( id != null )
				res.oModId.SetIt( id, res.poWholeRecord ) ;

			return res ;
		}

		/// <inheritdoc/>
		public override DRAROVEL_SDTSFeature GetNextRawFeature()
		{
			return GetNextAttrRecord() ;
		}
	}

	/// <summary>
	///   Reader of a raster (cell) module of the raster profile: size and placement from the
	///   layer definition (LDEF) and raster definition (RSDF) modules, value format from the
	///   data dictionary schema (DDSH), value domain from the data dictionary domain (DDOM),
	///   and the cell values one row at a time.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_SDTSRasterReader : DRAROVEL_Object
	{
		private DRAROVEL_SDTS_IREF FIREF ;
		private DRAROVEL_DDFModule FModule = new DRAROVEL_DDFModule() ;
		private int FXSize ;
		private int FYSize ;
		private int FXStart ;
		private int FYStart ;
		private double[] FTransform = new double[6] ;
		private string FFormat = "BI16" ;
		private double FMin ;
		private double FMax ;
		private double FFill = -32767 ;

		/// <summary>
		///   Create a reader using the internal reference _iref.
		/// </summary>
		public DRAROVEL_SDTSRasterReader( DRAROVEL_SDTS_IREF _iref ) : base()
		{
			FIREF = _iref ;
		}

		/// <summary>Number of columns.</summary>
		public int XSize { get { return FXSize ; } }
		/// <summary>Number of rows.</summary>
		public int YSize { get { return FYSize ; } }
		/// <summary>Lowest value (DDOM "MIN").</summary>
		public double Min { get { return FMin ; } }
		/// <summary>Highest value (DDOM "MAX").</summary>
		public double Max { get { return FMax ; } }
		/// <summary>Value of cells without data (DDOM fill value).</summary>
		public double Fill { get { return FFill ; } }

		/// <summary>
		///   Open the cell module _module of a catalog.
		/// </summary>
		internal bool Open( DRAROVEL_SDTS_CATD _catd, string _module )
		{
			// Layer definition: size and start of the cells of this module.
			string ldef = _catd.GetModuleFilePath( "LDEF" ) ;
			if ( ldef == null )
				return false ;

			int ldefId = -1 ;
			string intr = "CE" ;
			var m = new DRAROVEL_DDFModule() ;
			try
			{
				if ( !m.Open( ldef ) )
					return false ;

				DRAROVEL_DDFRecord rec = m.ReadRecord() ;
				while ( rec != null )
				{
					if ( string.Equals( rec.GetStringSubfield( "LDEF", 0, "CMNM", 0 ).Trim(), _module, StringComparison.OrdinalIgnoreCase ) )
						break ;
					rec = m.ReadRecord() ;
				}
				if ( rec == null )
					return false ;

				FXSize  = rec.GetIntSubfield( "LDEF", 0, "NCOL", 0 ) ;
				FYSize  = rec.GetIntSubfield( "LDEF", 0, "NROW", 0 ) ;
				FXStart = rec.GetIntSubfield( "LDEF", 0, "SOCI", 0 ) ;
				FYStart = rec.GetIntSubfield( "LDEF", 0, "SORI", 0 ) ;
				ldefId  = rec.GetIntSubfield( "LDEF", 0, "RCID", 0 ) ;
				string s = rec.GetStringSubfield( "LDEF", 0, "INTR", 0 ).Trim() ;
				if ( s.Length > 0 )
					intr = s ;
			}
			finally
			{
				m.Close() ;
			}

			// Raster definition: ground position of the first cell.
			string rsdf = _catd.GetModuleFilePath( "RSDF" ) ;
			if ( ( rsdf == null ) || !m.Open( rsdf ) )
				return false ;
			try
			{
				DRAROVEL_DDFRecord rec = m.ReadRecord() ;
				DRAROVEL_DDFRecord first = rec == null ? null : rec.Clone() as DRAROVEL_DDFRecord ;
				while ( ( rec != null ) && ( rec.GetIntSubfield( "LYID", 0, "RCID", 0 ) != ldefId ) )
					rec = m.ReadRecord() ;
				if ( rec == null )
					rec = first ;
				if ( ( rec == null ) || ( rec.FindField( "SADR", 0 ) == null ) )
					return false ;

				double[] x = new double[1], y = new double[1], z = new double[1] ;
				FIREF.GetSADR( rec, rec.FindField( "SADR", 0 ), 1, x, y, z ) ;

				FTransform[0] = x[0] ;
				FTransform[1] = FIREF.dfXRes ;
				FTransform[2] = 0 ;
				FTransform[3] = y[0] ;
				FTransform[4] = 0 ;
				FTransform[5] = -FIREF.dfYRes ;

				// Positions given at the cell centre move to the corner of the cell.
				if ( string.Equals( intr, "CE", StringComparison.OrdinalIgnoreCase ) )
				{
					FTransform[0] -= FTransform[1] * 0.5 ;
					FTransform[3] -= FTransform[5] * 0.5 ;
				}
			}
			finally
			{
				m.Close() ;
			}

			// Schema: format of the values ("BI16" or "BFP32").
			string ddsh = _catd.GetModuleFilePath( "DDSH" ) ;
			if ( ( ddsh != null ) && m.Open( ddsh ) )
			{
				try
				{
					DRAROVEL_DDFRecord rec = m.ReadRecord() ;
					while ( rec != null )
					{
						if ( string.Equals( rec.GetStringSubfield( "DDSH", 0, "NAME", 0 ).Trim(), _module, StringComparison.OrdinalIgnoreCase ) )
						{
							string fmt = rec.GetStringSubfield( "DDSH", 0, "FMT", 0 ).Trim() ;
							if ( fmt.Length > 0 )
								FFormat = fmt ;
							break ;
						}
						rec = m.ReadRecord() ;
					}
				}
				finally
				{
					m.Close() ;
				}
			}

			// Domain: lowest, highest and fill values.
			string ddom = _catd.GetModuleFilePath( "DDOM" ) ;
			if ( ( ddom != null ) && m.Open( ddom ) )
			{
				try
				{
					DRAROVEL_DDFRecord rec = m.ReadRecord() ;
					while ( rec != null )
					{
						if ( rec.FindField( "DDOM", 0 ) != null )
						{
							string rava = rec.GetStringSubfield( "DDOM", 0, "RAVA", 0 ).Trim() ;
							string dvdf = rec.GetStringSubfield( "DDOM", 0, "DVDF", 0 ) ;
							double dval = rec.GetFloatSubfield( "DDOM", 0, "DVAL", 0 ) ;

							if ( string.Equals( rava, "MIN", StringComparison.OrdinalIgnoreCase ) )
								FMin = dval ;
							else if ( string.Equals( rava, "MAX", StringComparison.OrdinalIgnoreCase ) )
								FMax = dval ;
							else if ( dvdf.IndexOf( "fill", StringComparison.OrdinalIgnoreCase ) >= 0 )
								FFill = dval ;
						}
						rec = m.ReadRecord() ;
					}
				}
				finally
				{
					m.Close() ;
				}
			}

			string cells = _catd.GetModuleFilePath( _module ) ;
			return ( cells != null ) && FModule.Open( cells ) ;
		}

		/// <summary>
		///   Bytes of one cell value: 2 for 16-bit integers, 4 for 32-bit floats.
		/// </summary>
		public int GetRasterType()
		{
			if ( string.Equals( FFormat, "BFP32", StringComparison.OrdinalIgnoreCase ) )
				return 4 ;
			return 2 ;
		}

		/// <summary>
		///   Size of a cell.
		/// </summary>
		public void GetScale( ref double _scaleX, ref double _scaleY )
		{
			_scaleX = FTransform[1] ;
			_scaleY = FTransform[5] ;
		}

		/// <summary>
		///   Ground extent of the raster.
		/// </summary>
		public void GetExtent( ref double _xmin, ref double _ymin, ref double _xmax, ref double _ymax )
		{
			double x1 = FTransform[0] ;
			double x2 = FTransform[0] + FXSize * FTransform[1] ;
			double y1 = FTransform[3] ;
			double y2 = FTransform[3] + FYSize * FTransform[5] ;
			_xmin = Math.Min( x1, x2 ) ;
			_xmax = Math.Max( x1, x2 ) ;
			_ymin = Math.Min( y1, y2 ) ;
			_ymax = Math.Max( y1, y2 ) ;
		}

		/// <summary>
		///   Values of the row _row (0 is the top), little endian, _data sized to the whole
		///   row. _col is the first column the caller needs; the whole row is given.
		/// </summary>
		/// <returns>false when the row is missing or damaged</returns>
		public bool GetBlock( int _col, int _row, ref byte[] _data )
		{
			int bytes = GetRasterType() ;
			DRAROVEL_DDFRecord rec = null ;

			// The rows are usually read in order; when the row lies behind, start again.
			for ( int attempt = 0 ; attempt < 2 ; attempt++ )
			{
				rec = FModule.ReadRecord() ;
				while ( ( rec != null ) && ( rec.GetIntSubfield( "CELL", 0, "ROWI", 0 ) != _row + FYStart ) )
					rec = FModule.ReadRecord() ;
				if ( rec != null )
					break ;
				FModule.Rewind() ;
			}
			if ( rec == null )
				return false ;

			DRAROVEL_DDFField cvls = rec.FindField( "CVLS", 0 ) ;
			if ( ( cvls == null ) || ( cvls.DataSize < bytes * FXSize ) )
				return false ;

			if ( ( _data == null ) || ( _data.Length < bytes * FXSize ) )
				_data = new byte[ bytes * FXSize ] ;

			// Stored big endian.
			byte[] src = rec.Data ;
			int p = cvls.Data ;
			for ( int i = 0 ; i < FXSize ; i++ )
			{
				for ( int b = 0 ; b < bytes ; b++ )
					_data[ i * bytes + b ] = src[ p + i * bytes + bytes - 1 - b ] ;
			}
			return true ;
		}

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			object tmp = FModule ;
			__Global.FreeObject( ref tmp ) ;
			FModule = null ;
			base.doDestroy() ;
		}
	}
}
