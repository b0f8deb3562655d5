using System;
using System.IO;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Bounding box of a WMS layer in one spatial reference system.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class T_wmsBoundingBox : DRAROVEL_ObjectDisposable
	{
		/// <summary>Extent as the server gives it.</summary>
		internal DRAROVEL_Extent boundingBox ;
		/// <summary>Code of the system ("EPSG:2180").</summary>
		internal string srs ;

		public T_wmsBoundingBox()
		{
			boundingBox = __Global.GisNoWorld() ;
			srs = "" ;
		}
	}

	/// <summary>
	///   Legend picture of a WMS layer (of its first style).
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class T_wmsLegend
	{
		/// <summary>MIME type of the picture.</summary>
		internal string format = "" ;
		/// <summary>Address of the picture.</summary>
		internal string url = "" ;
	}

	/// <summary>
	///   Layer of a WMS capabilities document: a node of the layer tree.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class T_wmsLayer : DRAROVEL_ObjectDisposable
	{
		/// <summary>Parent layer (null for the root).</summary>
		internal T_wmsLayer parent ;
		/// <summary>Depth in the tree (0 for the root).</summary>
		internal int level ;
		/// <summary>The layer answers GetFeatureInfo.</summary>
		internal bool isueryable ;
		/// <summary>Title shown to the user.</summary>
		internal string title ;
		/// <summary>Name used in requests ("" for a group that cannot be requested).</summary>
		internal string name ;
		/// <summary>Geographic extent (longitude/latitude).</summary>
		internal DRAROVEL_Extent latLonBndBox ;
		/// <summary>Extents in the systems of the layer (T_wmsBoundingBox items, owned).</summary>
		internal DRAROVEL_ObjectList boundingBox ;
		/// <summary>Codes of the systems of the layer.</summary>
		internal DRAROVEL_StringList srs ;
		/// <summary>Legend picture.</summary>
		internal T_wmsLegend legend ;
		/// <summary>Child layers (T_wmsLayer items, owned).</summary>
		internal DRAROVEL_ObjectList subLayers ;

		public T_wmsLayer()
		{
			title = "" ;
			name = "" ;
			latLonBndBox = __Global.GisNoWorld() ;
			boundingBox = new DRAROVEL_ObjectList( true ) ;
			srs = new DRAROVEL_StringList() ;
			legend = new T_wmsLegend() ;
			subLayers = new DRAROVEL_ObjectList( true ) ;
		}

		protected override void doDestroy()
		{
			object o = subLayers ;
			__Global.FreeObject( ref o ) ;
			subLayers = null ;
			o = boundingBox ;
			__Global.FreeObject( ref o ) ;
			boundingBox = null ;
			o = srs ;
			__Global.FreeObject( ref o ) ;
			srs = null ;
			base.doDestroy() ;
		}
	}

	/// <summary>
	///   XML document of a WMS capabilities answer.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class DRAROVEL_XMLDocument_WMS : DRAROVEL_XMLDocument
	{
		/// <summary>
		///   Create a document and load it from _file (null or "" for an empty document that is
		///   loaded later from a stream).
		/// </summary>
		public DRAROVEL_XMLDocument_WMS( String _file )
			: base( _file )
		{
		}
	}

	/// <summary>
	///   WMS client of DRAROVEL_LayerWMS: reads the capabilities of a service and asks it for
	///   maps and feature information.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class DRAROVEL_FileWMS : DRAROVEL_ObjectDisposable
	{
		private T_wmsCapabilities caps ;

		/// <summary>
		///   Create a client.
		/// </summary>
		/// <param name="_viewer">viewer whose hourglass can stop a transfer (may be null)</param>
		/// <param name="_layer">layer that owns the client (sender of OnPassword)</param>
		public DRAROVEL_FileWMS( DRAROVEL_Viewer _viewer, Object _layer )
		{
			caps = new T_wmsCapabilities( _viewer, _layer ) ;
		}

		protected override void doDestroy()
		{
			object o = caps ;
			__Global.FreeObject( ref o ) ;
			caps = null ;
			base.doDestroy() ;
		}

		#region private

		// Version of the protocol used in the requests.
		private string version()
		{
			if ( !__Global.IsStringEmpty( caps.PredefinedVersion ) )
				return caps.PredefinedVersion ;
			if ( !__Global.IsStringEmpty( caps.Version ) )
				return caps.Version ;
			return "1.1.1" ;
		}

		// The server's names joined for a LAYERS parameter: each name escaped, comma separated.
		private string layerNames( DRAROVEL_Strings _layers )
		{
			string res = "" ;
			DRAROVEL_StringList one = new DRAROVEL_StringList() ;
			try
			{
				for ( int i = 0 ; i < _layers.Count ; i++ )
				{
					one.Clear() ;
					one.Add( _layers[i] ) ;
					if ( i > 0 )
						res += "," ;
					res += caps.canonicalNames( one ) ;
				}
			}
			finally
			{
				object o = one ;
				__Global.FreeObject( ref o ) ;
			}
			return res ;
		}

		// True if _a and _b name the same system (EPSG:4326 and CRS:84 count as the same).
		private static bool sameSRS( string _a, string _b )
		{
			string a = ( _a ?? "" ).Trim().ToUpperInvariant() ;
			string b = ( _b ?? "" ).Trim().ToUpperInvariant() ;
			if ( a == "CRS:84" ) a = "EPSG:4326" ;
			if ( b == "CRS:84" ) b = "EPSG:4326" ;
			return a == b ;
		}

		#endregion

		#region public

		/// <summary>
		///   Reads the capabilities of the service _path (a service URL, a GetCapabilities URL
		///   or a GetMap URL whose parameters are taken as predefined values). When _xml is
		///   given, it is the capabilities document and nothing is fetched. A service that gives
		///   no document is described by the predefined values of the URL.
		/// </summary>
		public void Load( string _path, Stream _xml )
		{
			if ( _xml != null )
			{
				caps.sPath = _path ;
				caps.Parse( _xml ) ;
				return ;
			}
			caps.GetCapabilities( _path ) ;
			if ( caps.xDoc.DocumentElement != null )
				caps.Parse( null ) ;
			else
				caps.ParsePredefined() ;
		}

		/// <summary>
		///   True if the service can give maps in the system _srs ("EPSG:2180").
		/// </summary>
		public bool VerifySRS( string _srs )
		{
			if ( sameSRS( _srs, caps.PredefinedSRS ) )
				return true ;
			for ( int i = 0 ; i < caps.AllSRS.Count ; i++ )
				if ( sameSRS( caps.AllSRS[i], _srs ) )
					return true ;
			return false ;
		}

		/// <summary>
		///   Extent of all layers in the system _srs: the bounding boxes given for that system,
		///   for EPSG:4326 also the geographic boxes; no-world when the service gives none.
		/// </summary>
		public DRAROVEL_Extent GetExtent( string _srs )
		{
			DRAROVEL_Extent res = __Global.GisNoWorld() ;

			if ( !__Global.GisIsNoWorld( caps.ePredefinedBBox ) && sameSRS( _srs, caps.PredefinedSRS ) )
				return caps.ePredefinedBBox ;

			if ( caps.Layer == null )
				return res ;

			res = caps.GetMaxBndBox( caps.Layer, _srs ) ;
			if ( __Global.GisIsNoWorld( res ) && sameSRS( _srs, "CRS:84" ) )
				res = caps.GetMaxBndBox( caps.Layer, "CRS:84" ) ;
			if ( !__Global.GisIsNoWorld( res ) && caps.InverseXY )
			{
				// the service gives its boxes in the axis order of the system (Y first)
				DRAROVEL_Extent e = res ;
				res.XMin = e.YMin ;
				res.YMin = e.XMin ;
				res.XMax = e.YMax ;
				res.YMax = e.XMax ;
			}
			if ( __Global.GisIsNoWorld( res ) && sameSRS( _srs, "EPSG:4326" ) )
				res = caps.GetMaxLatLonBndBox( caps.Layer ) ;
			return res ;
		}

		/// <summary>
		///   Asks for a map.
		/// </summary>
		/// <param name="_extent">extent of the map in the system _srs</param>
		/// <param name="_format">MIME type of the picture</param>
		/// <param name="_srs">system ("" for the default one, SRS)</param>
		/// <param name="_width">width in pixels</param>
		/// <param name="_height">height in pixels</param>
		/// <param name="_layers">names of the layers, bottom first</param>
		/// <returns>answer; its Stream is null when the request equals the previous one</returns>
		public DRAROVEL_HttpResponse GetMap( DRAROVEL_Extent _extent, string _format, string _srs,
											 int _width, int _height, DRAROVEL_Strings _layers )
		{
			string srs = __Global.IsStringEmpty( _srs ) ? SRS : _srs ;
			string styles = caps.PredefinedStyles ?? "" ;
			return caps.GetMap( caps.Path, version(), _extent, _format, srs, _width, _height,
								styles, layerNames( _layers ) ) ;
		}

		/// <summary>
		///   Asks for information on the features at a pixel of a map.
		/// </summary>
		/// <param name="_extent">extent of the map in the system _srs</param>
		/// <param name="_format">MIME type of the map picture</param>
		/// <param name="_srs">system ("" for the default one, SRS)</param>
		/// <param name="_width">width of the map in pixels</param>
		/// <param name="_height">height of the map in pixels</param>
		/// <param name="_layers">names of the layers queried</param>
		/// <param name="_infoFormat">MIME type of the answer ("" for the first one the service
		///   offers, text/plain when it offers it)</param>
		/// <param name="_featureCount">largest number of features in the answer</param>
		/// <param name="_x">column of the pixel</param>
		/// <param name="_y">row of the pixel</param>
		public DRAROVEL_HttpResponse GetFeatureInfo( DRAROVEL_Extent _extent, string _format,
													 string _srs, int _width, int _height,
													 DRAROVEL_Strings _layers, string _infoFormat,
													 int _featureCount, int _x, int _y )
		{
			string srs = __Global.IsStringEmpty( _srs ) ? SRS : _srs ;
			string info = _infoFormat ;
			if ( __Global.IsStringEmpty( info ) )
			{
				info = "text/plain" ;
				if ( ( caps.FeaFormat != null ) && ( caps.FeaFormat.Count > 0 ) &&
					 ( caps.FeaFormat.IndexOf( "text/plain" ) < 0 ) )
					info = caps.FeaFormat[0] ;
			}
			string names = layerNames( _layers ) ;
			return caps.GetFeatureInfo( caps.Path, version(), _extent, _format, srs, _width, _height,
										names, names, info, _featureCount, _x, _y ) ;
		}

		#endregion

		#region properties

		/// <summary>Password event: answers template tokens of the user name and password.</summary>
		public DRAROVEL_TemplateProducerEvent OnPassword
		{
			get { return caps.FOnPassword ; }
			set { caps.FOnPassword = value ; }
		}

		/// <summary>User-Agent header of the requests.</summary>
		public string UserAgent
		{
			get { return caps.UserAgent ; }
			set { caps.UserAgent = value ; }
		}

		/// <summary>Timeout of a request in milliseconds.</summary>
		public int TimeOut
		{
			get { return caps.TimeOut ; }
			set { caps.TimeOut = value ; }
		}

		/// <summary>Coordinates are given Y first (axis order of the system).</summary>
		public bool InverseXY
		{
			get { return caps.InverseXY ; }
			set { caps.InverseXY = value ; }
		}

		/// <summary>Address of the last request.</summary>
		public string LastUrl
		{
			get { return caps.LastUrl ; }
		}

		/// <summary>Bytes received so far.</summary>
		public long TransmittedBytes
		{
			get { return caps.TransmittedBytes ; }
		}

		/// <summary>Error text of the service ("" when none).</summary>
		public string Error
		{
			get { return caps.Error ?? "" ; }
		}

		/// <summary>MIME types of the maps the service gives.</summary>
		public DRAROVEL_StringList ImageFormats
		{
			get { return caps.ImageFormats ; }
		}

		/// <summary>Format given in the URL ("" when none).</summary>
		public string PredefinedFormat
		{
			get { return caps.PredefinedFormat ?? "" ; }
		}

		/// <summary>Layers given in the URL.</summary>
		public DRAROVEL_StringList PredefinedLayers
		{
			get { return caps.PredefinedLayers ; }
		}

		/// <summary>Names of all layers that can be requested.</summary>
		public DRAROVEL_StringList AllLayers
		{
			get { return caps.AllLayers ; }
		}

		/// <summary>Captions of AllLayers (the title, or the name when there is none).</summary>
		public DRAROVEL_StringList AllLayersCaptions
		{
			get { return caps.AllLayersCaptions ; }
		}

		/// <summary>Codes of all systems the layers name.</summary>
		public DRAROVEL_StringList AllSRS
		{
			get { return caps.AllSRS ; }
		}

		/// <summary>Layer shown when no layer is chosen: the first leaf of the tree.</summary>
		public string DefaultLayer
		{
			get { return caps.FindDefaultLayer() ; }
		}

		/// <summary>
		///   Default system: the one of the URL, else the first one of the root layer, else the
		///   first one of any layer, else EPSG:4326.
		/// </summary>
		public string SRS
		{
			get
			{
				if ( !__Global.IsStringEmpty( caps.PredefinedSRS ) )
					return caps.PredefinedSRS ;
				if ( ( caps.Layer != null ) && ( caps.Layer.srs.Count > 0 ) )
					return caps.Layer.srs[0] ;
				if ( caps.AllSRS.Count > 0 )
					return caps.AllSRS[0] ;
				return "EPSG:4326" ;
			}
		}

		/// <summary>Largest width of a map in pixels.</summary>
		public int MaxWidth
		{
			get { return caps.MaxWidth ; }
		}

		/// <summary>Largest height of a map in pixels.</summary>
		public int MaxHeight
		{
			get { return caps.MaxHeight ; }
		}

		#endregion
	}
}
