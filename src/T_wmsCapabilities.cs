/*
 * Reads the capabilities description of a WMS map service and builds GET request URLs for its maps
 * and feature info. GetCapabilities strips recognised WMS parameters from a user URL, keeping
 * their values as predefined settings, and loads the capabilities XML into xDoc. Parse then reads
 * xDoc into the service fields, a T_wmsLayer tree and flat lists of layers, formats and SRS codes.
 * ParsePredefined builds a flat layer set from the captured parameters instead of from XML. GetMap
 * and GetFeatureInfo combine the parsed GET address, sPredefinedParams and the caller's extent
 * into a query, and send it through fetchHttp, which adds the response size to the byte counter.
 */
#pragma warning disable 1591
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Compression;
using l = LorlaRel.RTL;

using LorlaRel.RTL;
using LorlaRel.NDK;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK {
using static LorlaRel.NDK.__Global;
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	internal class T_wmsCapabilities : DRAROVEL_ObjectDisposable
	{
	#region Private
		/// <summary>
		/// Capabilities document; GetCapabilities loads it and a later Parse(null) reads it.
		/// </summary>
		internal IXMLDocument xDoc ;
		/// <summary>
		/// Last GetMap query actually sent; GetMap compares against it to skip repeated identical
		/// requests.
		/// </summary>
		internal string oldGet;
		internal string sTitle;
		internal string sAbstract;
		internal string sFees ;
		internal string sAccess ;
		internal int iMaxWidth ;
		internal int iMaxHeight ;
		internal DRAROVEL_StringList oImageFormats ;
		internal DRAROVEL_StringList oFeaFormat ;
		internal string sVersion ;
		internal string sPath ;
		internal string sError ;
		internal DRAROVEL_Viewer oViewer ;
		internal Object oLayer ;
		/// <summary>
		/// The sPredefined* fields, ePredefinedBBox and oPredefinedLayers hold values taken out of
		/// the URL passed to GetCapabilities; ParsePredefined and the request builders read them.
		/// </summary>
		internal string sPredefinedVersion ;
		internal string sPredefinedFormat ;
		/// <summary>
		/// Leftover query parameters of the user URL, kept with a trailing '&amp;' so they can be
		/// prefixed to any request query.
		/// </summary>
		internal string sPredefinedParams ;
		internal string sPredefinedBBox ;
		internal DRAROVEL_Extent ePredefinedBBox ;
		internal string sPredefinedStyles ;
		internal DRAROVEL_StringList oPredefinedLayers ;
		internal string sPredefinedSRS ;
		internal string sLastUrl ;
		/// <summary>
		/// Name of the reference system parameter in requests: "SRS" by default, switched to "CRS"
		/// when the version string contains "1.3".
		/// </summary>
		internal string sSRSName ;
		internal string sUserName ;
		internal string sUserPass ;
		internal string sUserAgent ;
		internal int iTimeOut ;
		/// <summary>
		/// Running total of response stream sizes returned by fetchHttp; exposed as
		/// TransmittedBytes.
		/// </summary>
		internal long iBytes ;
		internal bool bInverseXY ;
		internal T_wmsLayer oLayers ;
		internal DRAROVEL_StringList oQueryableLayers ;
		/// <summary>
		/// Names of named layers in parse order, each carrying its tree level as the attached
		/// object; kept index-parallel with oAllLayersCaptions.
		/// </summary>
		internal DRAROVEL_StringList oAllLayers ;
		internal DRAROVEL_StringList oAllSRS ; 
		internal DRAROVEL_StringList oAllLayersCaptions ;
		internal DRAROVEL_StringList oGetMapMethods ;
		internal DRAROVEL_StringList oGetFeatureMethods ;
		/// <summary>
		/// Optional handler used by passwordCallBack to expand tokens in the user name and
		/// password.
		/// </summary>
		internal DRAROVEL_TemplateProducerEvent FOnPassword;
	#endregion Private

		/// <summary>
		/// Returns null for a null node, "" when no direct child named _key exists, otherwise that
		/// child's text.
		/// </summary>
		internal string getElementValue(
		   IXMLNode _node ,
		   string _key
		   )
		 {
			IXMLNode firstChild ;
			string Result = null;
			if ( _node == null ) return Result ;
			firstChild = _node.ChildNodes.FindNode( _key ) ;
			if ( firstChild != null ) {
				Result = firstChild.Text ;
			}
			else
				Result = "" ;
			return Result ;
		}

		/// <summary>
		/// Unlike getElementValue, returns Unassigned() both for a null node and a missing
		/// attribute, so callers pass the result through VarToString or VarToBoolean.
		/// </summary>
		internal object getAttributeValue(
		   IXMLNode _node ,
		   string _key
		   )
		 {
			IXMLNode firstChild ;
			object Result = Unassigned();
			if ( _node == null ) return Result ;
			firstChild = _node.AttributeNodes.FindNode( _key ) ;
			if ( firstChild != null ) {
				Result = firstChild.Text ;
			}
			return Result ;
		}

		/// <summary>
		/// Builds the request URL by appending _query to _path, or returns null when _path is
		/// empty.
		/// </summary>
		internal string formUrl(
		   string _query,
		   string _path
		   )
		 {
			int i ;
			string path;
			string query;
			string sep;

				string Result = null;
				if (IsStringEmpty(_path))
				{
				return Result;
				}
				path = _path ;
				query = _query ;
				// Parameters in the path that the query also sets are removed first, so the
				// query's values take precedence.
				this.deletePredefParamsFromQ(ref query, ref path) ;
				i = path.Length ;
				// Trailing '?' and then trailing '&' characters are trimmed so that exactly one
				// separator is added below.
				while ( path[i + StringFirst() - 1] == '?' ) {
					i-- ;
					SetLength(ref path, i);
				}
				i = path.Length ;
				while ( path[i + StringFirst() - 1] == '&' ) {
					i-- ;
					SetLength(ref path, i);
				}
				// Chooses "&" when Pos reports a '?' beyond StringFirst(), meaning the path
				// already has a query; otherwise the query starts with "?".
				if (Pos("?",path) > StringFirst())
					sep ="&";
				else
					sep ="?";
					Result = path + sep + query ;
			return Result ;
		}

		/// <summary>
		/// Joins the list items with "%20", percent-encoding each character of a name that is not
		/// in the character set as '%' plus its code in at least two lowercase hex digits; returns
		/// null for an empty list.
		/// </summary>
		internal string canonicalNames(DRAROVEL_Strings _lst)
		 {
			int i ;
			string name;
			int j ;
			int j_dot_last;

				string Result = null;
				for ( i = 0 ; i <= _lst.Count - 1 ; i++ ) 
				{
				name = _lst[i] ;
				if (!IsStringEmpty(Result))
					Result += "%20" ;
				j = StringFirst();
				j_dot_last = StringLast(name);
				for ( j = StringFirst() ; j <= j_dot_last ; j++ )
				{
				char c = name[j] ;
				if ( CharInSet(c, new Set<char>( new byte[] {0,0,0,0,0,96,255,3,254,255,255,135,254,255,255,71 } ) )) {
					Result += new String( c, 1 );
				} else {
					Result += Format( "%%%2.2x", new Object[] { (ushort)c } ) ;
				}
				}
				}
			return Result ;
		}

		/// <summary>
		/// Cuts a query longer than 1024 characters to 1024, then drops the last comma found in
		/// that prefix and everything after it, so a comma-separated list is cut between items; for
		/// example, with the last comma at position 1000, everything from 1000 on is removed.
		/// </summary>
		internal void truncateQuery(ref string _query )
		 {
			int i ;
			int lastComma;

				if ( _query != null && _query.Length > 1024 ) {
				SetLength(ref _query, 1024);
				lastComma = -1;
				for ( i = StringFirst() ; i <= StringLast(_query) ; ++i ) {
					if (_query[i]==',')
						lastComma = i;
				}
				if (lastComma > 0)
					SetLength(ref _query, lastComma - StringFirst());
				}
		}

	#region fetchHttp
		internal DRAROVEL_HttpResponse fetchHttp(
		   string _url ,
		   string _user ,
		   string _pass
		   )
		 {
			DRAROVEL_HttpResponse Result ;

				// Recorded before the fetch so LastUrl shows the attempted URL even when the
				// request fails.
				sLastUrl = _url ;
				// doBusy is passed as the progress callback so the viewer can cancel a slow
				// transfer; timeout and user agent come from the properties.
				Result = HttpFetch( _url, null, new DRAROVEL_BusyEvent(this.doBusy), true,
									 this.TimeOut,
									 this.UserAgent,
									 _user,
									 _pass
								   ) ;
				if ( Result.Stream != null) {
					iBytes += Result.Stream.Size();
				}
			return Result ;
		}
	#endregion fetchHttp

		/// <summary>
		/// Sets the cancel flag from the viewer's hourglass check; without a viewer the flag keeps
		/// its incoming value.
		/// </summary>
		internal void doBusy(
		   Object _sender,
		   DRAROVEL_BusyEventArgs _e
		   )
		 {
				if ( oViewer != null ) {
			_e.Abort = oViewer.HourglassShake();
				}
		}

		/// <summary>
		/// Recursively turns one Layer element and its nested Layer elements into T_wmsLayer nodes,
		/// also filling oAllLayers, oAllLayersCaptions and oAllSRS.
		/// </summary>
		protected void loadLayers(
           IXMLNode _xml_layer ,
		   T_wmsLayer _parent
		   )
		{
		   int i ;
		   int j ;
		   IXMLNodeList list;
		   IXMLNode node;
		   T_wmsBoundingBox bbox;
		   DRAROVEL_Tokenizer tkn;
		   string tks;

			   T_wmsLayer l = new T_wmsLayer() ;
		   // A top-level call assigns oLayers, so when Capability holds several Layer elements,
		   // the last one processed becomes the root.
		   if ( _parent == null )
			  oLayers = l ;
		   else
			  _parent.subLayers.Add( l ) ;

		   l.parent = _parent ;
		   if ( _parent == null )
				l.level = 0;
		   else
				l.level = _parent.level + 1;

		   l.isueryable = VarToBoolean( getAttributeValue( _xml_layer, "queryable" ) );
		   l.title = getElementValue( _xml_layer, "Title" );
		   l.name = getElementValue( _xml_layer, "Name" );
		   // The geographic extent comes from EX_GeographicBoundingBox child elements if present,
		   // else from LatLonBoundingBox attributes, else GisNoWorld().
		   node = _xml_layer.ChildNodes.FindNode("EX_GeographicBoundingBox");
		   if ( node != null ) {
				l.latLonBndBox.XMin = DotStrToFloat( getElementValue( node, "westBoundLongitude" ) ) ;
				l.latLonBndBox.XMax = DotStrToFloat( getElementValue( node, "eastBoundLongitude" ) ) ;
				l.latLonBndBox.YMin = DotStrToFloat( getElementValue( node, "southBoundLatitude" ) ) ;
				l.latLonBndBox.YMax = DotStrToFloat( getElementValue( node, "northBoundLatitude" ) ) ;
			}
			else {
				l.latLonBndBox = GisNoWorld() ;
				node = _xml_layer.ChildNodes.FindNode("LatLonBoundingBox");
				if ( node != null ) {
					l.latLonBndBox.XMin =  DotStrToFloat( VarToString( getAttributeValue( node, "minx" ) ) ) ;
					l.latLonBndBox.XMax =  DotStrToFloat( VarToString( getAttributeValue( node, "maxx" ) ) ) ;
					l.latLonBndBox.YMin =  DotStrToFloat( VarToString( getAttributeValue( node, "miny" ) ) ) ;
					l.latLonBndBox.YMax =  DotStrToFloat( VarToString( getAttributeValue( node, "maxy" ) ) ) ;
				}
				else
					l.latLonBndBox = GisNoWorld() ;
			}



		   list = _xml_layer.ChildNodes ;
		   if ( list != null )
		   for ( i = 0 ; i <= list.Count - 1; i++ ) {
			  if ( list[i].NodeName == "BoundingBox" ) {
				 bbox = new T_wmsBoundingBox() ;
				 bbox.boundingBox.XMin = DotStrToFloat( VarToString( getAttributeValue( list[i], "minx" ) ) ) ;
				 bbox.boundingBox.XMax = DotStrToFloat( VarToString( getAttributeValue( list[i], "maxx" ) ) ) ;
				 bbox.boundingBox.YMin = DotStrToFloat( VarToString( getAttributeValue( list[i], "miny" ) ) ) ;
				 bbox.boundingBox.YMax = DotStrToFloat( VarToString( getAttributeValue( list[i], "maxy" ) ) ) ;
				 // The reference system is read from SRS, or from CRS when SRS is empty; "CRS:84"
				 // is stored as "EPSG:4326", so GetMaxBndBox lookups with "EPSG:4326" also match
				 // CRS:84 boxes.
				 bbox.srs = VarToString( getAttributeValue( list[i], "SRS" ) );
				 if (IsStringEmpty(bbox.srs))
					bbox.srs = VarToString( getAttributeValue( list[i], "CRS" ) );
				 if (bbox.srs == "CRS:84")
					 bbox.srs = "EPSG:4326";

				 // Boxes that come out as GisNoWorld() are discarded rather than stored.
				 if (GisIsNoWorld(bbox.boundingBox))
					 freeObjectRef(ref bbox);
				 else
				 l.boundingBox.Add( bbox );
			  }
			  else if ( ( list[i].NodeName == "SRS" ) ||
						( list[i].NodeName == "CRS" )
					  ) {
				 tkn = new DRAROVEL_Tokenizer();
				 try 
				 {
				 // One element may list several codes separated by commas, spaces or semicolons;
				 // each code goes to the layer and to oAllSRS, which ignores duplicates.
				 tkn.Execute(list[i].Text, new char[]{',',' ',';'});
				 for ( j = 0 ; j <= tkn.Result.Count - 1 ; j++ )
				 {
					tks = tkn.Result[j];
					// Only the lowercase spelling is mapped here; other spellings are stored as
					// written.
					if (tks == "crs:84")
						tks = "epsg:4326";
					l.srs.Add(tks) ;
					oAllSRS.Add(tks);

				 }
				 }
				 finally {freeObjectRef(ref tkn);}
			  }
		   }

		   // The legend format and URL are taken from the Style/LegendURL path of the layer
		   // element.
		   l.legend.format =  getElementValue( _xml_layer.ChildNodes["Style"].ChildNodes["LegendURL"],  "Format") ;
		   node =  _xml_layer.ChildNodes["Style"].ChildNodes["LegendURL"].ChildNodes["OnlineResource"];
		   if ( node != null )
			  l.legend.url =  VarToString( getAttributeValue( node, "xlink:href" ) ) ;
		   // Only named layers enter the flat lists; the caption falls back to the name when the
		   // title is empty, keeping both lists the same length.
		   if (!IsStringEmpty(l.name))
		   {
			   oAllLayers.AddObject(l.name, l.level);
			   if (!IsStringEmpty(l.title))
				   oAllLayersCaptions.Add(l.title);
			   else
				   oAllLayersCaptions.Add(l.name);
		   }

		   // Child Layer elements are processed after the current layer is registered, so parents
		   // precede their children in oAllLayers.
		   list = _xml_layer.ChildNodes;
		   for ( i = 0 ; i <= list.Count - 1; i++ ) {
			  if ( list[i].NodeName == "Layer" )
				 this.loadLayers( list[i], l ) ;
		   }
		}

		/// <summary>
		/// Stores the GET and POST OnlineResource addresses of one request element in _list under
		/// the names "GET" and "POST"; a null element leaves _list unchanged.
		/// </summary>
		protected void loadOnlineResource(
		   IXMLNode _xmlList ,
		   DRAROVEL_Strings _list
		   )
		{
		   IXMLNode node ;
		   string href;

			   if (_xmlList == null)
				return;

			   node = _xmlList.ChildNodes[ "DCPType" ].ChildNodes[ "HTTP" ].ChildNodes[ "Get" ].ChildNodes[ "OnlineResource" ];
		   if ( node != null ) {
				href = VarToString(getAttributeValue( node, "xlink:href" ));
				_list.set_Values("GET", href);
			}
			node =  _xmlList.ChildNodes[ "DCPType" ].ChildNodes[ "HTTP" ].ChildNodes[ "Post" ].ChildNodes[ "OnlineResource" ];
			if ( node != null ) {
				href = VarToString( getAttributeValue( node, "xlink:href" ) );
				_list.set_Values("POST", href);
			}
		}
		/// <summary>
		/// Lets the owner substitute a token in a credential template, passing oLayer as sender;
		/// without a handler the token is returned unchanged.
		/// </summary>
		protected string passwordCallBack(
		   string _token
		   )
		{
			if (FOnPassword != null) 
				return FOnPassword(oLayer, new DRAROVEL_TemplateProducerEventArgs(_token));
			else
				return _token ;
		}

	#region Destroy
		/// <summary>
		/// Releases the lists and layer tree owned by this object; oViewer and oLayer are left
		/// alone, and base cleanup runs even if a release throws.
		/// </summary>
		protected override void doDestroy()
		{
		   try
		   {
				this.xDoc = null;
				freeObjectRef(ref oImageFormats);
				freeObjectRef(ref oFeaFormat);
				freeObjectRef(ref oLayers);
				freeObjectRef(ref oQueryableLayers);
				freeObjectRef(ref oAllLayers);
				freeObjectRef(ref oAllLayersCaptions);
				freeObjectRef(ref oGetMapMethods);
				freeObjectRef(ref oGetFeatureMethods);
				freeObjectRef(ref oPredefinedLayers);
				freeObjectRef(ref oAllSRS);
			}
			finally
			{
			  base.doDestroy();
		   }
		}

	#endregion Destroy

	#region Constructors

		/// <summary>
		/// Only some lists are created here; oImageFormats, oFeaFormat and the method lists are
		/// created by Parse or ParsePredefined.
		/// </summary>
		public T_wmsCapabilities( DRAROVEL_Viewer _vwr,
			                      Object _layer
			                    )
		{
			oViewer = _vwr;
			oLayer = _layer;
			xDoc = new DRAROVEL_XMLDocument_WMS( null ) ;
			oAllLayers = new DRAROVEL_StringList();
			oAllLayersCaptions = new DRAROVEL_StringList();
			oQueryableLayers = new DRAROVEL_StringList();
			oPredefinedLayers = new DRAROVEL_StringList();
			oAllSRS = new DRAROVEL_StringList();
			// Duplicate SRS codes are ignored, so loadLayers can add every code it meets.
			oAllSRS.Duplicates = TDuplicates.dupIgnore;
			sSRSName = "SRS";
			iBytes = 0;
			bInverseXY = false;
		}

	#endregion Constructors

	#region Public

	#region Parse
		/// <summary>
		///   Parse a WMS GetCapabilities document
		/// </summary>
		/// <param name="_xml">
		///   parsed stream
		/// </param>
		public void Parse( Stream _xml
						 )
		{
				// Passing null parses the document already loaded by GetCapabilities.
				IXMLNode n;
				IXMLNode node;
				IXMLNodeList list = null;
				int i;
				string tmp;

			if ( _xml != null )
				xDoc.LoadFromStream( _xml ) ;
			n = xDoc.DocumentElement ;
			// An empty or unloaded document leaves every field unchanged and sets no error.
			if ( n == null )
				return;

			node = n.ChildNodes.FindNode( "Service" );
			if ( node != null ) {
				sTitle = getElementValue( node, "Title" ) ;
				sAbstract = getElementValue( node, "Abstract" ) ;
				sFees = getElementValue( node, "Fees" ) ;
				sAccess = getElementValue( node, "AccessConstraints" ) ;
				// A missing MaxWidth or MaxHeight defaults to 1999, and larger values are capped,
				// for example 8000 becomes 4096.
				tmp = getElementValue( node, "MaxWidth" );
				if ( IsStringEmpty(tmp) )
					iMaxWidth = 1999;
				else
					iMaxWidth = Min(StrToInt( tmp ),4096) ;
				tmp = getElementValue( node, "MaxHeight" );
				if ( IsStringEmpty(tmp) )
					iMaxHeight = 1999;
				else
					iMaxHeight = Min(StrToInt( tmp ),4096) ;
				sError = "";
			}
			else {
				// Without a Service section, the text of an Exception child becomes the error, and
				// parsing stops before any layers are read.
				sError = getElementValue( n, "Exception" ) ;
				if ( IsStringEmpty(sError) ) 
					sError = "No Service section in GetCapabilities" ;
				return ;
			}
			sVersion = VarToString( getAttributeValue( n, "version" ) );
			if ( Pos( "1.3", sVersion ) > StringFirst()-1 )
				sSRSName = "CRS";

			node = n.ChildNodes[ "Capability" ].ChildNodes[ "Request" ].ChildNodes[ "GetMap" ];
			if ( node != null ) {
				list = node.ChildNodes;
			}

			// Formats are appended to an existing list, so formats added before this call are
			// kept.
			if ( oImageFormats == null )
				oImageFormats = new DRAROVEL_StringList();
			if ( list != null ) {
				for ( i = 0 ; i <= list.Count - 1 ; i++ ) {
					if ( list[i].NodeName == "Format") {
						oImageFormats.Add( list[i].Text);
					}
				}
			}
			list = null;
			node = xDoc.DocumentElement.ChildNodes[ "Capability" ].ChildNodes[ "Request" ].ChildNodes[ "GetFeatureInfo" ];
			if ( node != null ) {
				list = node.ChildNodes;
			}
			oFeaFormat = new DRAROVEL_StringList();
			if ( list != null ) {
				for ( i = 0 ; i <= list.Count - 1 ; i++ ) {
					if ( list[i].NodeName == "Format") {
						oFeaFormat.Add( list[i].Text);
					}
				}
			}

			// Each Layer directly under Capability starts a new tree through loadLayers.
			list = xDoc.DocumentElement.ChildNodes[ "Capability" ].ChildNodes ;
			for ( i = 0 ; i <= list.Count - 1 ; i++ ) {
				if ( list[i].NodeName == "Layer")
					this.loadLayers(list[i], null);
			}

			oGetMapMethods = new DRAROVEL_StringList() ;
			this.loadOnlineResource( xDoc.DocumentElement.ChildNodes[ "Capability" ].ChildNodes[ "Request" ].ChildNodes[ "GetMap" ],
									 oGetMapMethods
									);
			oGetFeatureMethods = new DRAROVEL_StringList() ;
			this.loadOnlineResource( xDoc.DocumentElement.ChildNodes[ "Capability" ].ChildNodes[ "Request" ].ChildNodes[ "GetFeatureInfo" ],
									 oGetFeatureMethods
									);
			}
	#endregion Parse

	#region Parse
		/// <summary>
		/// Builds the same outputs as Parse from the values GetCapabilities captured from the URL,
		/// for use without a capabilities document.
		/// </summary>
		public void ParsePredefined(
			)
		{
				sVersion = sPredefinedVersion;
				if ( Pos( "1.3", sVersion ) > StringFirst()-1 )
					sSRSName = "CRS";
				if ( oImageFormats == null )
					oImageFormats = new DRAROVEL_StringList();
				// Uses the predefined format, or "image/jpeg" when none was given.
				if (!IsStringEmpty(sPredefinedFormat))
					oImageFormats.Add(sPredefinedFormat);
				else
					oImageFormats.Add("image/jpeg");

				// Layer names come from the COMMENT parameter and also serve as captions.
				oAllLayers.Assign(oPredefinedLayers);
				oAllLayersCaptions.Assign(oPredefinedLayers);

				if (oGetMapMethods == null)
					oGetMapMethods = new DRAROVEL_StringList();

				if (oGetFeatureMethods == null)
					oGetFeatureMethods = new DRAROVEL_StringList();


				iMaxWidth = 1999;
				iMaxHeight = 1999;

				// Makes a flat tree: the first name becomes the root and the others become its
				// direct children, all with level 0, queryable, and the predefined box and SRS;
				// with no names, oLayers is left unchanged.
				for (int i = 0; i <= oAllLayers.Count - 1; i++)
				{
					T_wmsLayer l = new T_wmsLayer();
					l.level = 0;
					l.isueryable = true;
					l.title = oAllLayers[i];
					l.name = oAllLayers[i];
					l.latLonBndBox = this.ePredefinedBBox;
					l.srs.Add(this.sPredefinedSRS);
					if (i == 0)
						oLayers = l;
					else
						oLayers.subLayers.Add(l);
				}
		}
	#endregion Parse


	#region GetCapabilities
		/// <summary>
		///   Request GetCapabilities document from a URL
		/// </summary>
		/// <param name="_path">
		///   url path of GetCapabilities request
		/// </param>
		public void GetCapabilities(string _path  )
		{
				string layer;
				string comment;
				string query;
				int curLen;
				DRAROVEL_Tokenizer tkn;
				bool hasgetcap = false;
				bool hasgetmap = false;
				DRAROVEL_HttpResponse http;

			// Takes the recognised WMS parameters out of the URL one by one, stores the useful
			// values, fetches the capabilities document and loads it into xDoc.
			http = new DRAROVEL_HttpResponse();
			sPath = _path;
			layer = this.deletePredefParamFromPath( ref sPath, "LAYERS" );
			sPredefinedVersion = this.deletePredefParamFromPath( ref sPath, "VERSION" );
			sPredefinedFormat = this.deletePredefParamFromPath( ref sPath, "FORMAT" );
			this.deletePredefParamFromPath( ref sPath, "TRANSPARENT" );
			this.deletePredefParamFromPath( ref sPath, "WIDTH" );
			this.deletePredefParamFromPath( ref sPath, "HEIGHT" );
			sPredefinedBBox = this.deletePredefParamFromPath( ref sPath, "BBOX" );
			// BBOX is read as four comma-separated numbers in the order XMin, YMin, XMax, YMax;
			// fewer than four values or a parse error leaves it as GisNoWorld().
			ePredefinedBBox = GisNoWorld();
			if (!IsStringEmpty(sPredefinedBBox))
			{
				tkn = new DRAROVEL_Tokenizer();
				try
				{
					tkn.Execute(sPredefinedBBox, new char[]{','}, false);
					try
					{
						if (tkn.Result.Count > 3)
						{
							ePredefinedBBox.XMin = DotStrToFloat(tkn.Result[0]);
							ePredefinedBBox.YMin = DotStrToFloat(tkn.Result[1]);
							ePredefinedBBox.XMax = DotStrToFloat(tkn.Result[2]);
							ePredefinedBBox.YMax = DotStrToFloat(tkn.Result[3]);
						}
					}
					catch(System.Exception)
					{
						ePredefinedBBox = GisNoWorld();
					}
				}
				finally	{freeObjectRef(ref tkn);}
			}
			// SRS is preferred; CRS is read only if SRS is empty, and is removed from the path
			// only in that case.
			sPredefinedSRS =  this.deletePredefParamFromPath( ref sPath, "SRS" );
			if (IsStringEmpty(sPredefinedSRS))
				sPredefinedSRS =  this.deletePredefParamFromPath( ref sPath, "CRS" );
			this.deletePredefParamFromPath( ref sPath, "EXCEPTIONS" );
			sPredefinedStyles = this.deletePredefParamFromPath( ref sPath, "STYLES" );
			comment = this.deletePredefParamFromPath( ref sPath, "COMMENT" );
			// Credentials are taken out of the URL so they are not sent as query text; they are
			// expanded through passwordCallBack below.
			sUserName = this.deletePredefParamFromPath( ref sPath, "OWS_USER" );
			sUserPass = this.deletePredefParamFromPath( ref sPath, "OWS_PASS" );
			// For example, a remaining query of SERVICE=WMS becomes "SERVICE=WMS&", and sPath
			// keeps only the address without a query.
			sPredefinedParams = URLGetQuery(sPath);
			if (!IsStringEmpty(sPredefinedParams))
			{
				curLen = StringLast(sPredefinedParams);
				if (sPredefinedParams[curLen] != '&')
					sPredefinedParams += "&" ;
			}
			sPath = URLGetPath(sPath);
			this.sUserName = TemplateProducer( this.sUserName, null, new TTemplateProducerCallBack(this.passwordCallBack), false );
			this.sUserPass = TemplateProducer( this.sUserPass, null, new TTemplateProducerCallBack(this.passwordCallBack), false );

			tkn = new DRAROVEL_Tokenizer();
			try
			{
			// COMMENT holds the comma-separated layer names used by ParsePredefined.
			tkn.Execute(comment, new char[]{','},false);
			this.oPredefinedLayers.Assign(tkn.Result);
			}
			finally {freeObjectRef(ref tkn);}
			// The version defaults to "1.1.1" when the URL gives none.
			if (!IsStringEmpty(sPredefinedVersion))
				query = sPredefinedVersion;
			else
				query = "1.1.1";
			if (IsStringEmpty(layer))
			   layer = "GetCapabilities";
			// A LAYERS value other than "GetCapabilities", in any case, ends the call through
			// Abort().
			if (UpperCase(layer) != "GETCAPABILITIES")
			   Abort() ;		
			if ( !IsStringEmpty(query) )
				query = this.formUrl( Format(
					"%s&VERSION=%s&REQUEST=GetCapabilities",
					new object[] {this.sPredefinedParams, query,}
					), sPath );
			 else
				query = this.formUrl( Format(
					"%sREQUEST=GetCapabilities",
					new object[] {this.sPredefinedParams}
					), sPath );
			http.Stream = null;
			try 
			{
				// Checks the original URL: if it names GetMap, nothing is fetched; if it already
				// names GetCapabilities, it is fetched unchanged; otherwise the built query is
				// used.
				this.TestPath( _path, ref hasgetcap, ref hasgetmap );
				if (hasgetmap)
					return ;
				if (!hasgetcap)
					http = this.fetchHttp( query, this.sUserName,this.sUserPass );
				else
					http = this.fetchHttp( _path, this.sUserName, this.sUserPass );
				// Only a 200 response is loaded, so other statuses leave xDoc as it was.
				if (http.Status == 200)
				xDoc.LoadFromStream( http.Stream );

			}
			finally
			{
				// The response stream is freed on every path, so xDoc must be loaded from it
				// before this point.
				object stream = http.Stream;
				FreeObject(ref stream);
				http.Stream = stream as Stream;
			}
		}
	#endregion GetCapabilities


	#region GetMap
		/// <summary>
		///   Request GetMap from a URL 
		/// </summary>
		/// <param name="_path">
		///  url path of GetMap request
		/// </param>
		/// <param name="_version">
		///  version of WMS procotol
		/// </param>
		/// <param name="_extent">
		///  query extent
		/// </param>
		/// <param name="_format">
		///  image returned format
		/// </param>
		/// <param name="_srs">
		///  spatial reference system
		/// </param>
		/// <param name="_width">
		///  width of image
		/// </param>
		/// <param name="_height">
		///  height of image
		/// </param>
		/// <param name="_styles">
		///  styles - comma separated
		/// </param>
		/// <param name="_layers">
		/// layers - comma separated
		/// </param>
		/// <returns>
		/// DRAROVEL_HttpResponse object
		/// </returns>
		public DRAROVEL_HttpResponse GetMap(
			string _path,
			string _version,
			DRAROVEL_Extent _extent,
			string _format,
			string _srs,
			int _width,
			int _height,
			string _styles,
			string _layers
			)
		{
				string query;
				DRAROVEL_HttpResponse http = new DRAROVEL_HttpResponse();
				string path;
				DRAROVEL_Extent ext = new DRAROVEL_Extent();

		   // sVersion records the predefined version when one was given, else the caller's.
		   if (!IsStringEmpty(sPredefinedVersion))
				sVersion = sPredefinedVersion ;
			else
				sVersion = _version ;

			// Uses the GET address from the capabilities if present, but falls back to _path when
			// that is empty, or when both addresses already contain a query.
			path = oGetMapMethods.get_Values("GET");

			if (IsStringEmpty(path))
				path = _path;
			else if ((Pos( "?", path ) >= StringFirst()) &&
				     (Pos( "?", _path) >= StringFirst())
					 )
					path = _path;

			// The corners are given as Y,X when axis inversion is on, or for EPSG:4326 under WMS 1.3
			// (CRS:84 keeps longitude first).
			if (bInverseXY
				|| ((sSRSName == "CRS") && (_srs == "EPSG:4326")))
			{
			   // For example, an extent with XMin=10 and YMin=50 is sent as BBOX=50,10,...
			   ext.XMin = _extent.YMin;
			   ext.YMin = _extent.XMin;
			   ext.XMax = _extent.YMax;
			   ext.YMax = _extent.XMax;
				}
			else
				ext = _extent;
		   query = this.formUrl( Format(
			   "%sVERSION=%s&REQUEST=GetMap&BBOX=%s,%s,%s,%s&FORMAT=%s&WIDTH=%d&HEIGHT=%d&%s=%s&TRANSPARENT=TRUE&STYLES=%s&%sLAYERS=%s",
			   new object[] { this.sPredefinedParams,
							  _version,
							  DotFloatToStr( ext.XMin ),
							  DotFloatToStr( ext.YMin ),
							  DotFloatToStr( ext.XMax ),
							  DotFloatToStr( ext.YMax ),
							  _format,
							  _width,
							  _height,
							  this.sSRSName,
							  _srs,
							  _styles,
							  this.sPredefinedParams,
							  _layers
							}
			   ), path );

		   // Long queries are cut between list items before sending and before comparison with
		   // oldGet.
		   this.truncateQuery( ref query ) ;
		   // An identical repeated query is not fetched; the returned response then has a null
		   // Stream, and callers must treat that as nothing new.
		   if ( this.oldGet != query ) {
			  http = this.fetchHttp( query, this.sUserName, this.sUserPass );
			  this.oldGet = query ;
		   }
		   else
			  http.Stream = null ;
		   return http ;
		}

		/// <summary>
		/// Builds and always fetches a GetFeatureInfo query for pixel (_i, _j) of a map with the
		/// given extent and size; unlike GetMap, it does no axis swap and no repeat check.
		/// </summary>
		public DRAROVEL_HttpResponse GetFeatureInfo(
			string _path,
			string _version,
			DRAROVEL_Extent _extent,
			string _format,
			string _srs,
			int _width,
			int _height,
			string _layers,
			string _qlayers,
			string _info_fmt,
			int _fea_cnt,
			int _i,
			int _j
			)
		{
				string query;
				DRAROVEL_HttpResponse http;
				string path;

			if (!IsStringEmpty(sPredefinedVersion))
				sVersion = sPredefinedVersion ;
			else
				sVersion = _version ;

			// Address selection follows the same rule as in GetMap, using the GetFeatureInfo GET
			// address.
			path = oGetFeatureMethods.get_Values("GET");
			if (IsStringEmpty(path))
			   path = _path;
			else if (
				(Pos( "?", path ) >= StringFirst())&&
				(Pos( "?", _path) >= StringFirst()))
			   path = _path;

		   query = this.formUrl( Format(
				 "%sVERSION=%s&REQUEST=GetFeatureInfo&BBOX=%s,%s,%s,%s&FORMAT=%s&WIDTH=%d&HEIGHT=%d&%s=%s&INFO_FORMAT=%s&FEATURE_COUNT=%d&X=%d&Y=%d&QUERY_LAYERS=%s&LAYERS=%s",
		   new object[] { 
							this.sPredefinedParams, 
							_version,
							DotFloatToStr( _extent.XMin ),
							DotFloatToStr( _extent.YMin ),
							DotFloatToStr( _extent.XMax ),
							DotFloatToStr( _extent.YMax ),
							_format,
							_width,
							_height,
							sSRSName,
							_srs,
							_info_fmt,
							_fea_cnt, 
							_i,
							_j,
							_qlayers,
							_qlayers 
						}
		   ), path );

		   this.truncateQuery( ref query ) ;
		   http = this.fetchHttp( query, this.sUserName, this.sUserPass );
		   return http ;
		}

		public void TestPath(
		   string _path,
		   ref bool _has_getcap,
		   ref bool _has_getmap
		   )
		 {
			// Case-insensitive substring tests; a Pos result above StringFirst()-1 means found.
			_has_getcap = Pos( UpperCase("GetCapabilities"), UpperCase(_path) ) > StringFirst()-1 ;
			_has_getmap = Pos( UpperCase("GetMap"), UpperCase(_path) ) > StringFirst()-1 ;
		}

		/// <summary>
		/// Walks the tree depth first and records only leaf layers: _hier maps each parent title
		/// path to a ';'-joined name list with the newest name first, _list maps name to title, and
		/// _cat collects the names.
		/// </summary>
		public void Dump(
		   T_wmsLayer _layer,
		   DRAROVEL_Strings _list,
		   DRAROVEL_Strings _hier,
		   DRAROVEL_Strings _cat
		   )
		{
				int i;
		string path;

			   if ( _layer.subLayers.Count == 0 ) {
				path = this.GetLayerPath( _layer, _layer.name, _layer.title );
				_hier.set_Values( path, _layer.name + ";" + _hier.get_Values( path ) ) ;
					if (!IsStringEmpty(_layer.name))
					{
						_list.set_Values( _layer.name, _layer.title ) ;
						_cat.Add(_layer.name) ;
					}
			   }
			   for ( i = 0 ; i <= _layer.subLayers.Count-1 ; ++i ) {
						this.Dump( _layer.subLayers[i] as T_wmsLayer, _list, _hier, _cat );
			   }
		}

		public bool IsLayerQueryAble(
		   T_wmsLayer _layer,
		   string _name
		   )
		 {
			// A layer counts as queryable when it or any ancestor has the queryable flag; an
			// unknown name returns false.
			T_wmsLayer tempLayer = this.FindLayerByName( _layer, _name ) ;
			bool Result = false;
			if ( tempLayer == null)
				return Result ;
			if (tempLayer.parent == null)
				if (tempLayer.isueryable) {
					Result = true;
					return Result;
				}

			while(tempLayer != null)
			{
				if (tempLayer.isueryable) {
					Result = tempLayer.isueryable;
					break;
				}
					tempLayer = tempLayer.parent;
			}
			return Result;
		}

		/// <summary>
		/// Returns the titles of the layer's ancestors joined by "/", starting from the root,
		/// without the layer's own title, for example "World/Roads" for a leaf under Roads under
		/// World.
		/// </summary>
		public string GetLayerPath(
		   T_wmsLayer _layer,
		   string _name,
		   string _title
		   )
		{
				T_wmsLayer prevNode;
				string Result = "";

			prevNode = this.FindLayerByName(_layer, _name);
			while (prevNode != null)
			{
				prevNode = prevNode.parent;
				if (prevNode != null)
					Result = prevNode.title + "/" + Result;
			}

			// Removes the trailing "/" left by the loop.
			SetLength(ref Result, Result.Length - 1) ;
			return Result ;
		}

		/// <summary>
		/// Pre-order depth-first search that returns the first layer whose name matches exactly, or
		/// null.
		/// </summary>
		public T_wmsLayer FindLayerByName(
		   T_wmsLayer _layer,
		   string _name
		   )
		 {
				int i;
				T_wmsLayer layer;

				layer = null;
			if ( _layer == null)
				return layer;
			if ( _layer.name == _name ) {
				layer = _layer;
				return layer;
			}
			for (i = 0 ; i <= _layer.subLayers.Count - 1 ; ++i)
			{
				layer = this.FindLayerByName( _layer.subLayers[i] as T_wmsLayer, _name);
				if (layer != null)
					break;
			}
			return layer;
		}

		/// <summary>
		/// Union of the geographic boxes of the layer and all its descendants, computed with
		/// GisMaxExtent.
		/// </summary>
		public DRAROVEL_Extent GetMaxLatLonBndBox(
		   T_wmsLayer _layer
		   )
		 {
			int i ;
			DRAROVEL_Extent Result = GisNoWorld() ;
			if ( _layer == null)
				return Result ;
			Result = GisMaxExtent(Result, _layer.latLonBndBox ) ;
			for ( i = 0 ; i <= _layer.subLayers.Count-1 ; ++i ) {
					Result = GisMaxExtent(Result, this.GetMaxLatLonBndBox( _layer.subLayers[i] as T_wmsLayer ) );
			}
			return Result ;
		}

		/// <summary>
		/// Returns the layer's own box for _srs on an exact, case-sensitive match; only when none
		/// exists does it return the union of the children's results, which stays GisNoWorld() if
		/// nothing matches.
		/// </summary>
		public DRAROVEL_Extent GetMaxBndBox(
		   T_wmsLayer _layer ,
		   string _srs
		   )
		 {
				int i ;
				bool found;
				DRAROVEL_Extent Result;

			Result = GisNoWorld() ;
			found = false;

			if ( _layer == null)
				return Result ;

			for ( i = 0 ; i <= _layer.boundingBox.Count - 1 ; i++ ) {
				if ( _srs == ( _layer.boundingBox[i] as T_wmsBoundingBox ).srs ) {
					Result = ( _layer.boundingBox[i] as T_wmsBoundingBox ).boundingBox ;
					found = true;
					break ;
				}
			}
			if (!found)
			{
				for ( i = 0 ; i <= _layer.subLayers.Count-1 ; ++i )
				{
					Result = GisMaxExtent(Result, this.GetMaxBndBox( _layer.subLayers[i] as T_wmsLayer, _srs )) ;
				}

			}
			return Result ;
		}

		/// <summary>
		/// Follows the first child down to a leaf and returns its name, or "" when there is no
		/// tree.
		/// </summary>
		public string FindDefaultLayer()
		{
			T_wmsLayer l ;
			l = this.oLayers;
			while (l != null)
			{
				if ((l.subLayers != null) && (l.subLayers.Count > 0))
					l = l.subLayers[0] as T_wmsLayer ;
				else
					break;
			}
			if (l != null)
				return l.name ;
			else
				return "";
		}

	#endregion GetMap



	#endregion Public
		#region Properties

		public string LastUrl
		{
			get {
				return this.sLastUrl ;
			}
		}

		public DRAROVEL_StringList ImageFormats
		{
			get {
				return this.oImageFormats ;
			}
		}

		public DRAROVEL_StringList FeaFormat
		{
			get {
				return this.oFeaFormat ;
			}
		}

		public string Version
		{
			get {
				return this.sVersion ;
			}
		}

		public int MaxWidth
		{
			get {
				return this.iMaxWidth ;
			}
		}

		public int MaxHeight
		{
			get {
				return this.iMaxHeight ;
			}
		}

		public string Path
		{
			get {
				return this.sPath ;
			}
		}

		public string Error
		{
			get {
				return this.sError ;
			}
		}

		public string PredefinedVersion
		{
			get {
				return this.sPredefinedVersion ;
			}
		}

		public string PredefinedFormat
		{
			get {
				return this.sPredefinedFormat ;
			}
		}

		public string PredefinedStyles
		{
			get {
				return this.sPredefinedStyles ;
			}
		}

		public DRAROVEL_StringList PredefinedLayers
		{
			get {
				return this.oPredefinedLayers ;
			}
		}

		public string PredefinedSRS
		{
			get {
				return this.sPredefinedSRS ;
			}
		}

		public T_wmsLayer Layer
		{
			get {
				return this.oLayers ;
			}
		}

		public DRAROVEL_StringList QueryableLayers
		{
			get {
				return this.oQueryableLayers ;
			}
		}

		public DRAROVEL_StringList AllLayers
		{
			get {
				return this.oAllLayers ;
			}
		}

		public DRAROVEL_StringList AllLayersCaptions
		{
			get {
				return this.oAllLayersCaptions;
			}
		}

		public DRAROVEL_StringList AllSRS
		{
			get {
				return this.oAllSRS ;
			}
		}

		public string UserAgent
		{
			get {
				return sUserAgent;
			}
			set {
				sUserAgent = value;
			}
		}

		public int TimeOut
		{
			get {
				return iTimeOut;
			}
			set {
				iTimeOut = value;
			}
		}

		/// <summary>
		/// Sum of response stream sizes since construction; it is never reset here.
		/// </summary>
		public long TransmittedBytes
		{
			get {
				return iBytes;
			}
		}

		/// <summary>
		/// When true, GetMap swaps X and Y in the BBOX for every SRS, not only for EPSG:4326 under
		/// WMS 1.3.
		/// </summary>
		public bool InverseXY
		{
			get {
				return bInverseXY;
			}
			set {
				bInverseXY = value;
			}
		}

		#endregion Properties

		#region protected
			/// <summary>
			/// Returns the parameter's value and removes the parameter from _path in the same step.
			/// </summary>
			private string deletePredefParamFromPath(
			   ref string _path ,
			   string _key
			   )
			{
				string Result ;

				Result = URLGetParameterValue( _path, _key );
				_path = URLDeleteParameter( _path, _key );
				return Result ;
			}

			/// <summary>
			/// Removes from _path every parameter whose name also occurs in _query, then rebuilds
			/// both strings; for example, with VERSION in both, only the query's VERSION remains.
			/// An empty query or a path without a query leaves both unchanged.
			/// </summary>
			private void deletePredefParamsFromQ(
			   ref string _query,
			   ref string _path
			   )
			{
					int i ;
					string path;
					string query;
					DRAROVEL_StringList pathParams = null;
					DRAROVEL_StringList queryParams = null;

				if (IsStringEmpty(_query))
					return; 

				try 
				{
				query = URLGetQuery(_path);
				if (IsStringEmpty(query))
					return;
				path = URLGetPath(_path);
				pathParams = URLGetParameters("?" + query) ;
				queryParams = URLGetParameters("?" + _query) ;
				for ( i = 0 ; i <= queryParams.Count -1 ; i++ ) {
					int j = pathParams.IndexOfName( queryParams.get_Names(i) );
					if (j >= 0)
					pathParams.Delete( j );
				}
				_query = "";
				for ( i = 0 ; i <= queryParams.Count -1 ; i++ ) {
					if ( i == 0 )
						_query += queryParams[i] ;
					else
						_query += "&" + queryParams[i] ;
				}
				_path = path;
				for ( i = 0 ; i <= pathParams.Count -1 ; i++ ) {
					if ( i == 0 )
						_path += pathParams[i];
					else
						_path += "&" + pathParams[i] ;
				}
				}
				finally
				{
					freeObjectRef(ref pathParams);
					freeObjectRef(ref queryParams);
				}
			}

			/// <summary>
			/// Lets FreeObject, which takes an object reference, work on typed fields, and writes
			/// the result back into the typed reference.
			/// </summary>
			private void freeObjectRef<T>(
			   ref T _obj
			   ) where T : class
			{
				object obj = _obj ;
				FreeObject( ref obj ) ;
				_obj = obj as T ;
			}

 #endregion protected


	}
}
