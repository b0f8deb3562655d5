/*
 * Reads a Web Feature Service (WFS) for a map viewer. Load takes a service URL and moves the
 * parameters it recognises (version, bbox, typename, credentials, limits, axis order) into fields
 * through parsePredefined. If the URL is not already a GetFeature request, Load then fetches and
 * parses the GetCapabilities document; otherwise it builds the feature list straight from the
 * typename entries. Either way featuresList ends up holding DRAROVEL_WFSFeature entries, which the
 * public getters search by name. GetLayerData and GetLayerDataUrl assemble a GetFeature URL
 * through readFeatureData and formUrl, and GetLayerData also downloads the response and caches its
 * stream on the feature. Extents are stored in WGS84 and converted to a requested EPSG system on
 * demand, so Load has to run before any getter sees data.
 */
namespace LorlaRel.NDK {
 using System;
 using System.Collections.Generic;

 using System.IO;
 using System.IO.Compression;
 using System.Xml.XPath;
 using System.Xml.Schema;
 using System.Security;
 using System.ComponentModel;
 using System.Xml.Serialization;
 using System.Runtime.InteropServices;
 using System.Windows;
 using System.Windows.Controls;
 using System.Windows.Controls.Primitives;
 using System.Windows.Documents;
 using System.Windows.Media.Effects;
 using System.Windows.Shapes;
 using System.Windows.Media.Animation;
 using System.Windows.Ink;
 using System.Windows.Forms;
 using System.Data.Common;
 using System.ComponentModel.Design;
 using Microsoft.Win32;
 using System.Runtime.CompilerServices;
 using System.Linq;
 using System.Data.OleDb;
 using ADODB;
 /// <summary>
 /// WFS client.
 /// </summary>
 [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
 internal class DRAROVEL_FileWFS : DRAROVEL_ObjectDisposable
 {
        /// <summary>
        /// Capabilities document: readCapabilities fills it from the HTTP body, and parse walks it
        /// only when the document reports Active.
        /// </summary>
        private LorlaRel.RTL.IXMLDocument xmlDoc;
        /// <summary>
        /// Layer object passed as the sender to onPassword when credential tokens are resolved.
        /// </summary>
        private Object oLayer;
        /// <summary>
        /// Viewer that doBusy asks whether a long download should be aborted; may be null.
        /// </summary>
        private Object oViewer;
        /// <summary>
        /// Holds the DRAROVEL_WFSFeature entries; every lookup by name returns the first entry
        /// whose Name matches.
        /// </summary>
        private DRAROVEL_ObjectList featuresList;
        /// <summary>
        /// Service URL as given to Load, minus every parameter parsePredefined extracts; this
        /// stripped form is the base for both capabilities and GetFeature requests.
        /// </summary>
        private string fPath;
        /// <summary>
        /// Error text gathered during one capabilities read; it is copied into fError at the end of
        /// readCapabilities.
        /// </summary>
        private string lastError;
        private string fVersion;
        private DRAROVEL_StringList serviceInfo;
        private DRAROVEL_StringList dataFormats;
        /// <summary>
        /// Value exposed by the Error property; only readCapabilities writes it, so a Load that
        /// takes the predefined route leaves the earlier value in place.
        /// </summary>
        private string fError;
        /// <summary>
        /// VERSION taken from the URL; when set it overrides both the version in the capabilities
        /// request and the version sent with GetFeature.
        /// </summary>
        private string predefinedVersion;
        /// <summary>
        /// Layer names from the typename parameter, split on ';'.
        /// </summary>
        private DRAROVEL_StringList predefinedLayers;
        private string predefinedBox;
        private string predefinedFeatureId;
        private string predefinedFilter;
        private string predefinedSRS;
        /// <summary>
        /// Limit taken from maxfeatures, or from maxcount when maxfeatures is absent;
        /// readFeatureData sends it under a parameter name chosen by the version.
        /// </summary>
        private string maxFeatures;
        private string startIndex;
        private string userName;
        private string userPass;
        /// <summary>
        /// When true, getBBOXFilter writes Y before X.
        /// </summary>
        private bool inverseXY;
        /// <summary>
        /// Axis-order flag copied onto each feature and passed to parseWGS84BBox, where only the
        /// value "XY" changes how the corners are read.
        /// </summary>
        private string extentOrder;
        /// <summary>
        /// Optional handler asked to resolve template tokens in the user name and password.
        /// </summary>
        private DRAROVEL_TemplateProducerEvent onPassword;
        /// <summary>
        /// Key/value list checked by parsePredefined for "XY" and "Order" entries before it falls
        /// back to URL parameters.
        /// </summary>
        private DRAROVEL_StringList metadata;

            /// <summary>
            /// Get attribute value.
            /// </summary>
            /// <param name="_node">
            /// node
            /// </param>
            /// <param name="_key">
            /// tag name
            /// </param>
            ///  <returns>
            /// string
            /// </returns>
            protected string getElementValue (
                                   LorlaRel.RTL.IXMLNode _node,
                                   String _key
            ) {
              // Finds the child matching _key and returns its text. Returns null when _node itself
              // is null, but an empty string when only the child is missing, so parse adds ""
              // rather than null to serviceInfo.
              LorlaRel.RTL.IXMLNode node ;
              String result = default( String ) ;
              if ( _node == null ) return result ;
              node = _node.ChildNodes.FindNode( _key ) ;
              if ( node != null ) {
                result = node.Text ;
              }
              else
                result = "" ;
              return result ;
            }

            /// <summary>
            /// Get attribute value.
            /// </summary>
            /// <param name="_node">
            /// node
            /// </param>
            /// <param name="_key">
            /// tag name
            /// </param>
            /// <param name="_attr">
            /// attribute name
            /// </param>
            ///  <returns>
            /// string
            /// </returns>
            protected string getElementAttribute (
                                   LorlaRel.RTL.IXMLNode _node,
                                   String _key,
                                   String _attr
            ) {
              // Same lookup as getElementValue, but reads attribute _attr of the found child
              // through getAttributeValue; VarToString turns the unassigned value of a missing
              // attribute into a string. Null for a null _node, empty string for a missing child.
              LorlaRel.RTL.IXMLNode node ;
              String result = default( String ) ;
              if ( _node == null ) return result ;
              node = _node.ChildNodes.FindNode( _key ) ;
              if ( node != null ) {
                result = __Global.VarToString(getAttributeValue( node,_attr )) ;
              }
              else
                result = "" ;
              return result ;
            }

            /// <summary>
            /// Get attribute value.
            /// </summary>
            /// <param name="_node">
            /// node
            /// </param>
            /// <param name="_key">
            /// tag name
            /// </param>
            /// <returns>
            /// Object
            /// </returns>
            protected Object getAttributeValue(
                                   LorlaRel.RTL.IXMLNode _node,
                                   String _key
            ) {
            // Looks _key up among the node's attributes rather than its children. Returns the
            // Unassigned variant, not null or "", when the node or the attribute is absent, so
            // callers convert the result with VarToString.
            LorlaRel.RTL.IXMLNode node ;
            Object result = LorlaRel.RTL.__Global.Unassigned();
            if (_node == null) return result ;
            node = _node.AttributeNodes.FindNode(_key) ;
            if (node != null)
              result = node.Text ;
              return result ;
            }
            /// <summary>
            /// Fetch file using HTTP protocol.
            /// </summary>
            ///<param name="_url">
            /// URL to be fetched.
            ///</param>
            ///<param name="_user">
            /// username for __Global.HttpFetch
            ///</param>
            ///<param name="_pass">
            /// password for __Global.HttpFetch
            ///</param>
            /// <returns>
            /// DRAROVEL_HttpResponse object
            /// </returns>
            protected DRAROVEL_HttpResponse fetchHttp(
                                        string _url,
                                        string _user,
                                        string _pass
                                        ) {
            // Every request in this class goes through here, with the credentials parsed from the
            // URL and with doBusy as the busy callback so the viewer can abort a slow download.
            // The caller owns the returned stream: readCapabilities frees it, while
            // readFeatureData keeps it on the feature.
            DRAROVEL_HttpResponse res;

            res = __Global.HttpFetch(_url, null, new DRAROVEL_BusyEvent (doBusy), true, 40000, __Global.GetDefaultUserAgent("6bb25159f856423efc99c9f0f78301952a5f2971c078f248e0de5ef51803ed40"), _user, _pass)  ;
            return res ;
            }

            /// <summary>
            /// Make correct URL.
            /// </summary>
            /// <param name="_query">
            /// query string to be attached
            /// </param>
            /// <param name="_path">
            /// path to conver
            /// </param>
            /// <returns>
            /// string
            /// </returns>
            protected string formUrl(string _query, string _path) {
                // Returns null for an empty path. mergeQuery first drops any parameter in _path
                // whose name also appears in _query, so the new query wins over a duplicate in the
                // service URL.
                int cnt    ;
                string url ;
                string query ;
                string result = default( string ) ;

                if ( __Global.IsStringEmpty(_path) ) return result ;

                url = _path ;
                query = _query ;
                mergeQuery(ref query, ref  url);

                cnt = url.Length  ;
                while ( url[cnt + __Global.StringFirst() - 1] == '?' ) {
                    cnt -= 1 ;
                   LorlaRel.RTL.__Global.SetLength(ref url, cnt ) ;
                }

                cnt = url.Length  ;
                while ( url[cnt + __Global.StringFirst() - 1] == '&' ) {
                    cnt-- ;
                   LorlaRel.RTL.__Global.SetLength(ref url, cnt ) ;
                }

                // A '?' found past the first character means the URL already carries a query, so
                // the new query is appended with '&'; otherwise '?' starts it.
                if ( LorlaRel.RTL.__Global.Pos( "?", url ) > __Global.StringFirst() )
                  result = url + "&" + query ;
                else
                  result = url + "?" + query ;
                return result ;
            }

            /// <summary>
            /// Read WFS capabilities.
            /// </summary>
            /// <param name="_path">
            /// Path to wfs
            /// </param>
            protected void readCapabilities(String _path) {
                String url ;
                String path ;
                Boolean hasGetCap = false ;
                Boolean hasGetFea = false ;
                DRAROVEL_HttpResponse res = new DRAROVEL_HttpResponse();
                DRAROVEL_StringList sl ;
                Object obj ;

                // VERSION is added only when the URL carried a version parameter. The base is
                // fPath, already stripped of parameters, not _path.
                url = "" ;
                if ( !__Global.IsStringEmpty( predefinedVersion ) )
                  path = predefinedVersion ;
                else
                  path = "" ;
                if ( !__Global.IsStringEmpty(path) )
                  url = formUrl( LorlaRel.RTL.__Global.Format( "REQUEST=GetCapabilities&VERSION={0}",
                    new Object[] { path } ),
                    fPath
                  )  ;
                else
                  url = formUrl( "REQUEST=GetCapabilities", fPath ) ;
                lastError = "" ;
          res.Stream = null;
          try {
                // If the caller's URL is itself a GetCapabilities request, it is fetched unchanged
                // with all its original parameters, instead of the rebuilt url.
                testPath( _path, ref hasGetCap, ref hasGetFea ) ;
                if (!hasGetCap)
                  res = fetchHttp( url, userName,
                                  userPass )  ;
                else
                  res = fetchHttp( _path, userName,
                                userPass )  ;

                // Only status 200 loads the document. Any other status reads the response body as
                // text into lastError through the server-error resource string, and parse still
                // runs only if the document is Active.
                if ( res.Status == 200 )
                  xmlDoc.LoadFromStream( res.Stream ) ;
                else {
                  sl = new DRAROVEL_StringList(  ) ;unchecked{try{
                    sl.LoadFromStream( res.Stream ) ;
                    lastError = LorlaRel.RTL.__Global.Format(
                      __Global._rsrc( ref __Global.GIS_RS_ERR_SERVER_ERROR ), new Object[] { sl.Text }
                    )  ;
                  }finally{
                    obj = sl ;
                    __Global.FreeObject( ref obj ) ;
                    sl = (DRAROVEL_StringList)obj ;}}
                }
          }finally{
            // The response stream is released whether loading succeeded or threw.
            obj = res.Stream ;
            __Global.FreeObject( ref obj ) ;
            res.Stream = (System.IO.Stream)obj ;}
                // parse may overwrite lastError with an exception text, so fError is assigned
                // after it.
                if ( xmlDoc.Active )
                  parse(  ) ;
                fError = lastError ;
            }

            /// <summary>
            /// Parse predefined layers list.
            /// </summary>
            /// <param name="_path">
            /// Path to wfs
            /// </param>
            protected void parsePredefined(String _path) {
                String res;
                DRAROVEL_Tokenizer tkn;
                Object obj;

                // Each extractParameter call both returns a value and removes that parameter from
                // fPath, so afterwards fPath holds only the parameters this class does not
                // recognise. The service and request values are discarded because the requests are
                // rebuilt later.
                extractParameter(ref fPath, "service=") ;
                extractParameter(ref fPath, "request=") ;
                predefinedVersion = extractParameter(ref fPath, "version=") ;
                predefinedBox = extractParameter(ref fPath, "bbox=") ;
                predefinedFeatureId = extractParameter(ref fPath, "featureid=") ;
                res = extractParameter(ref fPath, "typename=") ;

                userName =
                  extractParameter(ref fPath, "username=") ;
                userPass =
                  extractParameter(ref fPath, "password=") ;

                predefinedFilter =
                  extractParameter(ref fPath, "filter=") ;
                predefinedSRS =
                  extractParameter(ref fPath, "srs=") ;

                maxFeatures =
                  extractParameter(ref fPath, "maxfeatures=") ;
                // maxcount is read only when maxfeatures is absent; if both are present, maxcount
                // stays in fPath.
                if ( __Global.IsStringEmpty( maxFeatures ) )
                  maxFeatures =
                    extractParameter(ref fPath, "maxcount=") ;

                startIndex =
                  extractParameter(ref fPath, "startindex=") ;

                // Load clears metadata just before calling this method, so on that path the axis
                // settings come from the insvrdrdr and order URL parameters. inverseXY becomes
                // true only for the exact text "true", or "XY" from metadata.
                if ( metadata.Count > 0 ) {
                  inverseXY =
                    metadata.get_Values("XY") == "XY" ;
                  extentOrder = metadata.get_Values("Order")  ;
                }
                else {
                  inverseXY =
                    extractParameter(ref fPath, "insvrdrdr") == "true" ;
                  extentOrder =
                    extractParameter(ref fPath, "order")  ;
                }

                // Credentials may contain template tokens; TemplateProducer resolves each one
                // through passwordCallBack, which defers to onPassword when it is set.
                userName =
                  __Global.TemplateProducer( userName, null, new TTemplateProducerCallBack( passwordCallBack ), false ) ;
                userPass =
                  __Global.TemplateProducer( userPass, null, new TTemplateProducerCallBack( passwordCallBack ), false )  ;
                // typename=roads;rivers gives the two layer names roads and rivers. The tokenizer
                // is freed even if Execute throws.
                tkn = new DRAROVEL_Tokenizer(  ) ;unchecked{try{
                  tkn.Execute( res , new char[]{';'}, false ) ;
                  predefinedLayers.Assign( tkn.Result ) ;
                }finally{
                  obj = tkn ;
                  __Global.FreeObject( ref obj ) ;
                  tkn = (DRAROVEL_Tokenizer)obj ;}}
            }

            /// <summary>
            /// Read layers properties.
            /// </summary>
            /// <param name="_path">
            /// Path to wfs
            /// </param>
            protected void readPredefined(String _path) {
                    // Builds features without any network request. Each typename entry becomes a
                    // feature whose name, title and description are all that entry. The version
                    // defaults to 1.1.0 when none was given.
                    fVersion = predefinedVersion ;
                    if ( __Global.IsStringEmpty( fVersion ) )
                      fVersion = "1.1.0" ;
                    for ( int i = 0, iTmp0 = predefinedLayers.Count ; i < iTmp0 ; ++i ) {
                        DRAROVEL_WFSFeature feature = new DRAROVEL_WFSFeature();

                        feature.Name = predefinedLayers[i];
                        feature.Title = predefinedLayers[i];
                        feature.Description = predefinedLayers[i] ;
                        feature.DefaultSRS = predefinedSRS;
                        feature.ExtentOrder = extentOrder ;
                        // Every layer gets the same box: the bbox parameter converted from
                        // predefinedSRS to WGS84. A missing or malformed bbox, or an SRS the
                        // factory cannot build, yields GisNoWorld.
                        feature.WGS84BBox = getCSExtentToWGS84( getPredefinedBox(  ), predefinedSRS ) ;
                        featuresList.Add( feature ) ;
                    }
            }

            /// <summary>
            /// Parse fetched XML file.
            /// </summary>
            protected void parse() {
                unchecked {
                LorlaRel.RTL.IXMLNode node;
                LorlaRel.RTL.IXMLNodeList nl;
                LorlaRel.RTL.IXMLNodeList fea_nodes;
                DRAROVEL_WFSFeature feature;
                Int32 i, j, f_node;

                // Returns without touching any list when the document has no root element.
                node = xmlDoc.DocumentElement ;
                if ( node == null ) return ;
                // The root's version attribute becomes Version, which readFeatureData sends when
                // the URL fixed no version.
                fVersion = __Global.VarToString( getAttributeValue( node, "version" ) ) ;

                // ServiceIdentification adds four entries to serviceInfo (title, type, type
                // version, ID), each "" when missing. Capability adds data formats. Any other root
                // child is ignored here.
                for ( i = 0; i < node.ChildNodes.Count; i++ ) {

                  if ( node.ChildNodes[i].LocalName == "ServiceIdentification" ) {
                    serviceInfo.Add( getElementValue(node.ChildNodes[i],
                                                            "ows:Title" ))  ;
                    serviceInfo.Add( getElementValue(node.ChildNodes[i],
                                                            "ows:ServiceType" )) ;
                    serviceInfo.Add( getElementValue(node.ChildNodes[i],
                                                            "ows:ServiceTypeVersion" ))  ;
                    serviceInfo.Add( getElementValue(node.ChildNodes[i],
                                                            "ows:ID" )) ;
                  }
                  else
                  if ( node.ChildNodes[i].LocalName == "Capability" ) {
                    fea_nodes = null;
                    nl = node.ChildNodes[i].ChildNodes;
                    for ( j = 0; j < nl.Count; j++ ) {

                      // Looks for the GetFeature request and, inside it, the HTTP DCPType; the
                      // children of its Post element become the data formats. A later matching
                      // request replaces fea_nodes found in an earlier one.
                      if (
                          nl[j].LocalName == "Request"
                          &&
                          __Global.VarToString(nl[j]["name"]) == "GetFeature"
                      ) {
                        for ( f_node = 0; f_node < nl[j].ChildNodes.Count; f_node++ ) {
                          if (
                              nl[j].ChildNodes[f_node].LocalName == "DCPType"
                              &&
                              __Global.VarToString(nl[j].ChildNodes[f_node]["name"]) == "HTTP"
                          ) {
                            fea_nodes = nl[j].ChildNodes[f_node].ChildNodes["Post"].ChildNodes ;
                            break ;
                          }
                        }
                      }
                    }
                    if ( fea_nodes != null ) {
                      for ( f_node = 0; f_node < fea_nodes.Count; f_node++ ) {
                        dataFormats.Add( fea_nodes[f_node].Text ) ;
                      }
                    }
                  }
                }

                // Feature types are looked up under the root. If they are absent, lastError gets
                // the ows:ExceptionText of an ows:ExceptionReport, or the whole root XML when
                // there is no report, and no features are added.
                node = node.ChildNodes.FindNode( "ows:FeatureTypeList" ) ;
                if ( node != null )
                  nl = node.ChildNodes ;
                else {
                  node = xmlDoc.DocumentElement.ChildNodes.FindNode("ows:ExceptionReport");
                  if ( node != null )
                    lastError =  getElementValue(node,
                                                             "ows:ExceptionText" ) ;
                  else
                    lastError = xmlDoc.DocumentElement.XML;
                  return;
                }

                for ( i = 0; i < nl.Count; i++ ) {

                  if (nl[i].LocalName == "FeatureType" ) {
                    feature = new DRAROVEL_WFSFeature(  ) ;
                    feature.Name = getElementValue(nl[i], "Name") ;
                    feature.Title = getElementValue(nl[i], "Title") ;
                    feature.Description = getElementValue(nl[i], "Abstract") ;
                    // The SRS falls back from DefaultSRS to DefaultCRS to an ows:OtherSRS child,
                    // taking the first non-empty one.
                    feature.DefaultSRS = getElementValue( nl[i], "DefaultSRS" );
                    if ( __Global.IsStringEmpty( feature.DefaultSRS ) )
                      feature.DefaultSRS = getElementValue( nl[i], "DefaultCRS" )  ;
                    if ( __Global.IsStringEmpty( feature.DefaultSRS ) )
                      feature.DefaultSRS = getElementValue( nl[i], "ows:OtherSRS" );
                    feature.MetadataUrl = getElementAttribute( nl[i], "MetadataURL", "xlink:href") ;
                    feature.ExtentOrder = extentOrder ;
                    // The bounding box and the full SRS list are filled in on the new feature
                    // before it is added to the list.
                    parseWGS84BBox(nl[i], ref feature.WGS84BBox, extentOrder ) ;
                    parseOtherSRS( nl[i], feature.OtherSRS ) ;
                    featuresList.Add( feature ) ;
                  }
                }
          }
            }

            /// <summary>
            /// Make correct URL, query and send it.
            /// </summary>
            /// <param name="_feature">
            /// feature to be read
            /// </param>
            protected void readFeatureData(DRAROVEL_WFSFeature _feature) {
                    // Default overload: no extra bbox filter, and the response is downloaded.
                    readFeatureData( _feature, "", true ) ;
            }

            /// <summary>
            /// Make correct URL, query and send it.
            /// </summary>
            /// <param name="_feature">
            /// feature to be read
            /// </param>
            /// <param name="_filter">
            /// cql filter
            /// </param>
            /// <param name="_readData">
            /// load also data
            /// </param>
            protected void readFeatureData(
                                 DRAROVEL_WFSFeature _feature,
                                 String _filter,
                                 Boolean _readData
            ) {
            String url ;
            String srs ;
            DRAROVEL_HttpResponse res;
            unchecked {
                // The version sent is the one from the URL if present, else the one set by parse
                // or readPredefined.
                if ( !__Global.IsStringEmpty( predefinedVersion ) )
                  srs = predefinedVersion ;
                else
                  srs = Version ;
                url = formUrl( LorlaRel.RTL.__Global.Format( "REQUEST=GetFeature&VERSION={0}&TYPENAME=" +
                              _feature.Name, new Object[] { srs } ), fPath ) ;
                // At most one restriction is sent, in this order of priority: bbox from the URL,
                // then featureid, then _filter. _filter goes out as a bbox parameter, so callers
                // pass a getBBOXFilter string.
                if ( !__Global.IsStringEmpty( predefinedBox ) )
                  url += LorlaRel.RTL.__Global.Format( "&bbox={0}", new Object[] {predefinedBox}) ;
                else
                if ( !__Global.IsStringEmpty( predefinedFeatureId ) )
                  url += LorlaRel.RTL.__Global.Format( "&featureid={0}", new Object[] {predefinedFeatureId}) ;
                else
                if ( !__Global.IsStringEmpty( _filter ) )
                  url += LorlaRel.RTL.__Global.Format( "&bbox={0}", new Object[] {_filter}) ;

                // The name of the limit parameter depends on the version: 1.1.0 gets maxFeatures,
                // and any other version gets maxCount. So maxfeatures=100 with version 2.0.0
                // becomes &maxCount=100.
                if ( !__Global.IsStringEmpty( maxFeatures ) ) {
                    if ( srs == "1.1.0" )
                      url += LorlaRel.RTL.__Global.Format( "&maxFeatures={0}", new Object[] {maxFeatures }) ;
                    else
                      url += LorlaRel.RTL.__Global.Format( "&maxCount={0}", new Object[] {maxFeatures });
                }

                if ( !__Global.IsStringEmpty( predefinedFilter ) )
                  url += LorlaRel.RTL.__Global.Format( "&filter={0}", new Object[] {predefinedFilter}) ;

                if ( !__Global.IsStringEmpty( predefinedSRS ) )
                  url += LorlaRel.RTL.__Global.Format( "&srs={0}", new Object[] {predefinedSRS}) ;

                if ( !__Global.IsStringEmpty( startIndex ) )
                  url += LorlaRel.RTL.__Global.Format( "&startIndex={0}", new Object[] {startIndex}) ;

                // The URL doubles as a cache key. Data is fetched again only when the URL differs
                // from LastUrl or no stream is held; otherwise the held stream is rewound so the
                // caller reads it from the start. With _readData false, only LastUrl is updated.
                if ( _readData ) {

                  if ( _feature.LastUrl != url || _feature.Data == null ) {
                    {
                      Object data = _feature.Data ;
                      // The old stream is released before fetching. On a non-200 status no new
                      // stream is stored, and LastUrl keeps its earlier value.
                      __Global.FreeObject( ref data ) ;
                      _feature.Data = (System.IO.Stream)data ;}
                    res = fetchHttp( url, userName,
                                   userPass );
                    if ( res.Status == 200 ) {
                      _feature.Data = res.Stream ;
                      _feature.LastUrl = url ;
                    }
                  }
                  else
                    _feature.Data.Position = 0 ;
                }
                else
                  _feature.LastUrl = url ;
            }
            }

            /// <summary>
            /// Produces the comma list xmin,ymin,xmax,ymax with dot decimal separators, and swaps
            /// each pair when inverseXY is set. For X 10..20 and Y 50..60 the order is 10,50,20,60,
            /// or 50,10,60,20 when inverted.
            /// </summary>
            protected string getBBOXFilter(DRAROVEL_Extent _extent) {
                string result = default( string ) ;
                if ( !inverseXY )
                     result = LorlaRel.RTL.__Global.Format( "{0},{1},{2},{3}",
                                            new Object[] {
                                               __Global.DotFloatToStr( _extent.XMin ),
                                               __Global.DotFloatToStr( _extent.YMin ),
                                               __Global.DotFloatToStr( _extent.XMax ),
                                               __Global.DotFloatToStr( _extent.YMax )
                                              }
                     ) ;
                else
                     result = LorlaRel.RTL.__Global.Format( "{0},{1},{2},{3}",
                                            new Object[] {
                                               __Global.DotFloatToStr( _extent.YMin ),
                                               __Global.DotFloatToStr( _extent.XMin ),
                                               __Global.DotFloatToStr( _extent.YMax ),
                                               __Global.DotFloatToStr( _extent.XMax )
                                              }
                     ) ;
                return result ;
            }

            /// <summary>
            /// Case-insensitive check for GetCapabilities and GetFeature requests in _path, with
            /// ToUpper applied to both sides. A match must lie past __Global.StringFirst(), so text
            /// at the very start is not counted. _path must not be null.
            /// </summary>
            protected void testPath( string _path, ref Boolean _hasGetCap,
                                                   ref Boolean _hasGetFea) {
                _hasGetCap = LorlaRel.RTL.__Global.Pos( "REQUEST=GetCapabilities".ToUpper(), _path.ToUpper() ) > __Global.StringFirst() ;
                _hasGetFea = LorlaRel.RTL.__Global.Pos( "REQUEST=GetFeature".ToUpper(), _path.ToUpper() ) > __Global.StringFirst() ;
            }

            /// <summary>
            /// Parses the bbox parameter, which must hold exactly four comma-separated numbers;
            /// they are passed to GisExtent in the order written. 1,2,3,4 qualifies, while 1,2,3 or
            /// an empty value returns GisNoWorld. Any exception during parsing is swallowed and
            /// also yields GisNoWorld.
            /// </summary>
            protected DRAROVEL_Extent getPredefinedBox() {
                DRAROVEL_Tokenizer tkn;
                DRAROVEL_Extent result = __Global.GisNoWorld() ;
                unchecked {
                try {
                  if ( !__Global.IsStringEmpty( predefinedBox ) ) {
                    tkn = new DRAROVEL_Tokenizer(  ) ;
                    try {
                      tkn.Execute( predefinedBox, new char[]{','}, false )  ;
                      if ( tkn.Result.Count == 4 )
                        result = __Global.GisExtent( __Global.DotStrToFloat( tkn.Result[0] ),
                                           __Global.DotStrToFloat( tkn.Result[1] ),
                                           __Global.DotStrToFloat( tkn.Result[2] ),
                                           __Global.DotStrToFloat( tkn.Result[3] ) ) ;
                    }finally{
                      Object obj = tkn ;
                      __Global.FreeObject( ref obj ) ;
                      tkn = (DRAROVEL_Tokenizer)obj ;}
                  }
                }catch(Exception ){
                }
              return result ;
            }
            }

            /// <summary>
            /// Converts a WGS84 extent into the system of _epsg: the system built from _epsg (held
            /// in source) takes in the extent from EPSG 4326. An EPSG code the factory rejects, an
            /// unknown system, or a nonzero Error after conversion all give GisNoWorld.
            /// </summary>
            protected DRAROVEL_Extent getCSExtentFromWGS84(DRAROVEL_Extent _extent, Int32 _epsg) {
                DRAROVEL_CSCoordinateSystem source = default( DRAROVEL_CSCoordinateSystem );
                DRAROVEL_CSCoordinateSystem destination;
                DRAROVEL_Extent result = __Global.GisNoWorld() ;

                try {
                    source = DRAROVEL_CSFactory.ByEPSG( _epsg );
                } catch (Exception ) {
                    source = __Global.CSUnknownCoordinateSystem() ;
                }
                destination = DRAROVEL_CSFactory.ByEPSG( 4326 );

                if( ! ( source is DRAROVEL_CSUnknownCoordinateSystem ) ) {
                    result = source.ExtentFromCS( destination, _extent );
                    if  ( source.Error != 0  )
                      result = __Global.GisNoWorld() ;
                }
                return result;
            }

            /// <summary>
            /// Reverse of getCSExtentFromWGS84. The system is built from the text _srs through
            /// ByWKT, and the EPSG 4326 system takes in the extent. A failed build, an unknown
            /// system or a conversion error gives GisNoWorld.
            /// </summary>
            protected DRAROVEL_Extent getCSExtentToWGS84(DRAROVEL_Extent _extent, String _srs) {
                DRAROVEL_CSCoordinateSystem source;
                DRAROVEL_CSCoordinateSystem destination;

                DRAROVEL_Extent result = __Global.GisNoWorld() ;
                unchecked {
                try {
                    source = DRAROVEL_CSFactory.ByWKT( _srs );
                } catch (Exception ) {
                    source = __Global.CSUnknownCoordinateSystem();
                }
                destination = DRAROVEL_CSFactory.ByEPSG( 4326 );
                if( ! ( source is DRAROVEL_CSUnknownCoordinateSystem ) ) {
                    result = destination.ExtentFromCS( source, _extent );
                    if  ( destination.Error != 0  )
                      result = __Global.GisNoWorld() ;
                }
                return result;
            }
            }

            protected Int32 getFeaturesCount(){
                return featuresList.Count;
            }

            /// <summary>
            /// An ordinal key is treated as an index and checked against the list bounds. Anything
            /// else is compared as a string with each feature's Name, and the first match wins.
            /// Returns null when nothing matches.
            /// </summary>
            protected DRAROVEL_WFSFeature getFeature(Object _IndexOrName) {
                Int32 i;
                DRAROVEL_WFSFeature result;

                result = null;
                if ( LorlaRel.RTL.__Global.VarIsOrdinal( _IndexOrName ) ) {
                  i = __Global.VarToInt32( _IndexOrName ) ;
                  if (  i >= 0 && i < featuresList.Count)
                    result = featuresList[i] as DRAROVEL_WFSFeature ;
                }
                else {
                  unchecked {
                  for ( i = 0; i <featuresList.Count; i++ )
                    if ((featuresList[i] as DRAROVEL_WFSFeature).Name == __Global.VarToString( _IndexOrName ) ) {
                      result = featuresList[i] as DRAROVEL_WFSFeature ;
                      break ;
                    }
                }
                }
                return result ;
            }

            /// <summary>
            /// Finds ows:WGS84BoundingBox by qualified NodeName, splits each corner on spaces, and
            /// ignores corners with fewer than two numbers. By default LowerCorner gives XMin,YMin
            /// and UpperCorner gives XMax,YMax. With _order "XY", LowerCorner fills XMin,XMax and
            /// UpperCorner fills YMin,YMax, so corners "-10 40" and "5 60" give X -10..40 and Y
            /// 5..60.
            /// </summary>
            protected void parseWGS84BBox(
                               LorlaRel.RTL.IXMLNode _node,
                               ref DRAROVEL_Extent _extent,
                               String _order
            ) {
            unchecked {
                Int32 i;
                LorlaRel.RTL.IXMLNode node;
                DRAROVEL_Tokenizer tkn;

                node = null ;
                for ( i = 0; i < _node.ChildNodes.Count; i++ ) {
                  if ( _node.ChildNodes[i].NodeName == "ows:WGS84BoundingBox" ) {
                    node = _node.ChildNodes[i] ;
                    break ;
                  }
                }
                if ( node != null ) {
                  tkn = new DRAROVEL_Tokenizer(  ) ; unchecked{try{
                  for ( i = 0; i < node.ChildNodes.Count; i++ ) {
                    if ( node.ChildNodes[i].NodeName == "ows:LowerCorner" ) {
                      tkn.ExecuteEx( node.ChildNodes[i].Text, ' ' ) ;
                      if ( tkn.Result.Count  > 1 ) {
                        if ( _order == "XY" ) {
                          _extent.XMin = __Global.DotStrToFloat( tkn.Result[0] ) ;
                          _extent.XMax = __Global.DotStrToFloat( tkn.Result[1] ) ;
                        }
                        else {
                          _extent.XMin = __Global.DotStrToFloat( tkn.Result[0] ) ;
                          _extent.YMin = __Global.DotStrToFloat( tkn.Result[1] ) ;
                        }
                      }
                    }
                    else
                    if ( node.ChildNodes[i].NodeName == "ows:UpperCorner" ) {
                      tkn.ExecuteEx( node.ChildNodes[i].Text, ' ' ) ;
                      if ( tkn.Result.Count  > 1 ) {
                        if ( _order == "XY" ) {
                          _extent.YMin = __Global.DotStrToFloat( tkn.Result[0] ) ;
                          _extent.YMax = __Global.DotStrToFloat( tkn.Result[1] ) ;
                        }
                        else {
                          _extent.XMax = __Global.DotStrToFloat( tkn.Result[0] ) ;
                          _extent.YMax = __Global.DotStrToFloat( tkn.Result[1] ) ;
                        }
                      }
                    }
                  }
                  }finally{
                    Object obj = tkn ;
                    __Global.FreeObject( ref obj ) ;
                    tkn = (DRAROVEL_Tokenizer)obj ;}}
                }
                else {
                  // Used when there is no WGS84 element: a LatLongBoundingBox child supplies
                  // minx/miny/maxx/maxy attributes. If neither element exists, _extent is left as
                  // it was.
                  node = _node.ChildNodes.FindNode( "LatLongBoundingBox" ) ;
                  if ( node != null ) {
                    _extent.XMin = __Global.DotStrToFloat(__Global.VarToString(readAttribute( node, "minx" ))) ;
                    _extent.YMin = __Global.DotStrToFloat(__Global.VarToString(readAttribute( node, "miny" ))) ;
                    _extent.XMax = __Global.DotStrToFloat(__Global.VarToString(readAttribute( node, "maxx" ))) ;
                    _extent.YMax = __Global.DotStrToFloat(__Global.VarToString(readAttribute( node, "maxy" ))) ;
                  }
                }
            }
            }

            /// <summary>
            /// Appends, in document order, the text of every DefaultCRS and OtherSRS child. They
            /// are matched by LocalName, so any prefix is accepted; DefaultSRS elements are not
            /// added.
            /// </summary>
            protected void parseOtherSRS(
                               LorlaRel.RTL.IXMLNode _node,
                               DRAROVEL_Strings _list
            ) {
            unchecked {
                Int32 i;

                for ( i = 0; i < _node.ChildNodes.Count; i++ ) {
                  if ( _node.ChildNodes[i].LocalName == "DefaultCRS" ) {
                    _list.Add( _node.ChildNodes[i].Text ) ;
                  }
                  else
                   if ( _node.ChildNodes[i].LocalName == "OtherSRS" ) {
                     _list.Add( _node.ChildNodes[i].Text ) ;
                   }
                }
            }
            }

        /// <summary>
        /// Releases the lists created in the constructor and drops the XML document reference
        /// before the base cleanup runs.
        /// </summary>
        protected override void doDestroy(  ) {
            unchecked {
                Object obj ;
                obj = featuresList ;
                __Global.FreeObject( ref obj ) ;
                featuresList = (DRAROVEL_ObjectList)obj ;
                obj = predefinedLayers ;
                __Global.FreeObject( ref obj ) ;
                predefinedLayers = (DRAROVEL_StringList)obj ;
                obj = metadata ;
                __Global.FreeObject( ref obj ) ;
                metadata = (DRAROVEL_StringList)obj ;
                obj = dataFormats ;
                __Global.FreeObject( ref obj ) ;
                dataFormats = (DRAROVEL_StringList)obj ;
                obj = serviceInfo ;
                __Global.FreeObject( ref obj ) ;
                serviceInfo = (DRAROVEL_StringList)obj ;
                xmlDoc = null;
            base.doDestroy();
            }
        }

        /// <summary>
        /// TemplateProducer calls this for each token in the user name or password. With no
        /// onPassword handler the token text itself is returned; otherwise the handler's answer is
        /// returned, with oLayer as the sender.
        /// </summary>
        protected string passwordCallBack( string _token ) {
            string result;
            if ( onPassword != null )
              result = onPassword(
                oLayer, new DRAROVEL_TemplateProducerEventArgs( _token )
              )  ;
            else
              result = _token ;
            return result ;
        }

        /// <summary>
        /// Busy callback for HTTP fetches: sets Abort to HourglassShake's result so the viewer can
        /// cancel. With no viewer, Abort is not touched.
        /// </summary>
        protected void doBusy(Object _sender, DRAROVEL_BusyEventArgs _e ) {
            if ( oViewer != null)
                                _e.Abort =
                                     (oViewer as DRAROVEL_Viewer).HourglassShake();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_vwr">
        /// Viewer handle
        /// </param>
        /// <param name="_layer">
        /// Layer handle
        /// </param>
        public DRAROVEL_FileWFS(
                              DRAROVEL_Viewer _vwr,
                              object      _layer
                          ) {
            // The lists must exist before Load, which clears them; the viewer and layer are only
            // stored.
            xmlDoc = new DRAROVEL_XMLDocument( null ) ;
            featuresList = new DRAROVEL_ObjectList(  ) ;
            metadata = new DRAROVEL_StringList(  ) ;
            dataFormats = new DRAROVEL_StringList(  ) ;
            serviceInfo = new DRAROVEL_StringList(  ) ;
            oLayer =_layer ;
            oViewer =_vwr ;
            inverseXY = false ;
            predefinedLayers = new DRAROVEL_StringList(  ) ;
        }

        /// <summary>
        /// Load and parse WFS.
        /// </summary>
        /// <param name="_path">
        /// Path to wfs
        /// </param>
        public void Load(String _path) {
            Boolean hasGetCap = false;
            Boolean hasGetFea = false;
            unchecked {
            // The order of steps matters. Clearing the lists keeps repeated loads from piling up
            // entries. parsePredefined strips fPath and fills the predefined fields that
            // readCapabilities and readPredefined read. testPath checks the untouched _path, so a
            // URL holding REQUEST=GetFeature is served from its typename list without fetching
            // capabilities.
            fPath = _path ;
            featuresList.Clear(  ) ;
            metadata.Clear(  ) ;
            serviceInfo.Clear(  ) ;
            dataFormats.Clear(  ) ;
            parsePredefined( fPath ) ;
            testPath( _path, ref hasGetCap, ref hasGetFea );
            if ( !hasGetFea )
              readCapabilities( _path ) ;
            else
              readPredefined( _path ) ;
            }
        }

        /// <summary>
        /// Return layer data.
        /// </summary>
        /// <param name="_name">
        /// name of the layer
        /// </param>
        /// <param name="_extent">
        /// required extent
        /// </param>
        /// <param name="_epsg">
        /// used EPSG
        /// </param>
        /// <returns>
        /// Stream
        /// </returns>
        public System.IO.Stream GetLayerData( String _name, DRAROVEL_Extent _extent, Int32 _epsg) {
            // Finds the first feature named _name and builds its GetFeature URL with the extent as
            // a bbox filter, which is ignored when the URL fixed a bbox or featureid. Returns the
            // feature's stream, which stays owned by the feature and is reused while the URL
            // repeats. Returns null for an unknown name.
            unchecked {
            System.IO.Stream result = null ;
            Int32 i;
            for ( i = 0; i < featuresList.Count; i++ ) {
              if (((featuresList[i] as DRAROVEL_WFSFeature).Name == _name)
              ) {
                readFeatureData( featuresList[i] as DRAROVEL_WFSFeature,
                                 getBBOXFilter( _extent ), true );
                result = (featuresList[i] as DRAROVEL_WFSFeature).Data ;
                break ;
              }
            }
            return result ;
            }
        }

        /// <summary>
        /// Return url to get layer.
        /// </summary>
        /// <param name="_name">
        /// name of the layer
        /// </param>
        /// <param name="_extent">
        /// required extent
        /// </param>
        /// <param name="_epsg">
        /// used EPSG
        /// </param>
        /// <returns>
        /// string
        /// </returns>
        public String GetLayerDataUrl( String _name, DRAROVEL_Extent _extent, Int32 _epsg) {
            // Builds the same URL as GetLayerData without downloading anything, and records it as
            // LastUrl. Returns "" for an unknown name.
            unchecked {
            String result = "";
            Int32 i;
            for ( i = 0; i < featuresList.Count; i++ ) {
              if (((featuresList[i] as DRAROVEL_WFSFeature).Name == _name)
              ) {
                readFeatureData( featuresList[i] as DRAROVEL_WFSFeature,
                                 getBBOXFilter( _extent ), false
                );
                result = (featuresList[i] as DRAROVEL_WFSFeature).LastUrl ;
                break ;
              }
            }
            return result ;
            }
        }

        /// <summary>
        /// Takes string and verifies if it matches layers crs or other srs code.
        /// </summary>
        /// <param name="_srs">
        /// srs to verify
        /// </param>
        /// <returns>
        /// boolean
        /// </returns>
        public Boolean VerifySRS( String _srs) {
            // Substring test: _srs matches if it occurs anywhere in a feature's DefaultSRS or in
            // any OtherSRS entry, so 4326 matches EPSG:4326. The loop stops at the first
            // DefaultSRS hit. An OtherSRS hit sets the result, and no later iteration clears it.
            unchecked {
            Int32 i;
            Int32 j;
            Boolean result = default( Boolean );
            result = false;
            for ( i = 0; i < featuresList.Count; i++ ) {
              if ( LorlaRel.RTL.__Global.Pos( _srs, (featuresList[i] as DRAROVEL_WFSFeature).DefaultSRS ) >= __Global.StringFirst() ) {
                result = true ;
                break ;
              }

              for ( j = 0; j < (featuresList[i] as DRAROVEL_WFSFeature).OtherSRS.Count; j++ ) {
                if ( LorlaRel.RTL.__Global.Pos( _srs, (featuresList[i] as DRAROVEL_WFSFeature).OtherSRS[j] ) >= __Global.StringFirst() ) {
                  result = true ;
                }
              }
            }
            return result ;
            }
        }

        /// <summary>
        /// Compute extent-union of all layers.
        /// </summary>
        /// <param name="_epsg">
        /// required epsg
        /// </param>
        /// <returns>
        /// Extent
        /// </returns>
        public DRAROVEL_Extent GetCommonExtent( Int32 _epsg) {
            // Unions every feature's WGS84 box, starting from GisNoWorld, then converts the result
            // once to _epsg. With no features, the conversion receives GisNoWorld itself.
            unchecked {
            Int32 i;
            DRAROVEL_Extent result = __Global.GisNoWorld() ;
            for ( i = 0; i < featuresList.Count; i++ ) {
              result = __Global.GisMaxExtent( (featuresList[i] as DRAROVEL_WFSFeature).WGS84BBox, result ) ;
            }
            return getCSExtentFromWGS84( result, _epsg ) ;
            }
        }

        /// <summary>
        /// Get feature which isn't empty.
        /// </summary>
        /// <returns>
        /// srs of feature
        /// </returns>
        public String GetCommonSRS(){
            // Returns the first non-empty DefaultSRS in list order. If all are empty, the last
            // examined (empty) value is returned; for an empty list the result is "".
            unchecked {
            Int32 i;
            String srs;
            srs = "" ;
            for ( i = 0; i < featuresList.Count; i++ ) {
              srs = (featuresList[i] as DRAROVEL_WFSFeature).DefaultSRS ;
              if ( !__Global.IsStringEmpty( srs ) )
                break ;
            }
            return srs ;
            }
        }

        /// <summary>
        /// Get extent of feature.
        /// </summary>
        /// <param name="_name">
        /// name of layer
        /// </param>
        /// <param name="_epsg">
        /// required epsg
        /// </param>
        /// <returns>
        /// Extent
        /// </returns>
        public DRAROVEL_Extent GetLayerExtent(String _name, Int32 _epsg) {
            // Takes the first feature named _name and converts its WGS84 box to _epsg. Returns
            // GisNoWorld if the name is unknown or the conversion fails.
            unchecked {
            Int32 i;
            DRAROVEL_Extent t;
            DRAROVEL_Extent result = __Global.GisNoWorld() ;
            for ( i = 0; i < featuresList.Count; i++ ) {
              if ((featuresList[i] as DRAROVEL_WFSFeature).Name == _name) {
                t = (featuresList[i] as DRAROVEL_WFSFeature).WGS84BBox ;
                result = getCSExtentFromWGS84( t, _epsg ) ;
                break ;
              }
            }
            return result ;
            }
        }

        /// <summary>
        /// Gets layers data.
        /// </summary>
        /// <param name="_name">
        /// name of layer
        /// </param>
        /// <returns>
        /// Layer
        /// </returns>
        public DRAROVEL_WFSFeature GetFeatureData(string _name) {
            // Looks the feature up by name and downloads it with no extent filter; the stream is
            // left on the returned feature's Data. Returns null for an unknown name.
            DRAROVEL_WFSFeature result = getFeature( _name );
            if ( result != null )
              readFeatureData( result );
            return result ;
        }

        public string MakeUrl( string _query, string _path ) {
            // Public access to formUrl, with the same merge and trimming rules.
            return formUrl( _query, _path );
        }

        /// <summary>
        /// Number of features.
        /// </summary>
        public Int32 FeaturesCount {
            get {
            return getFeaturesCount();
            }
        }
        /// <summary>
        /// Returns Feature by its name or directly.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Feature")]
        public DRAROVEL_WFSFeature this[object _IndexOrName]
        {
            get {
            // Accepts either an index or a name; see getFeature for how each is matched.
            return getFeature( _IndexOrName );
            }
        }

        /// <summary>
        /// Returns information about service.
        /// </summary>
        public DRAROVEL_StringList ServiceInfo
        {
          get {
          return serviceInfo ;
          }
        }
        /// <summary>
        /// Returns formats of data.
        /// </summary>
        public DRAROVEL_StringList DataFormats
        {
          get {
          return dataFormats ;
          }
        }
        /// <summary>
        /// Path or url to wfs service.
        /// </summary>
        public string Path
        {
          get {
          return fPath ;
          }
        }
        /// <summary>
        /// Returns WFS error on fetching plugin.
        /// </summary>
        public string Error
        {
          get {
          return fError ;
          }
        }
        /// <summary>
        /// Returns prefedined layer.
        /// </summary>
        public DRAROVEL_StringList PredefinedLayers
        {
          get {
          return predefinedLayers ;
          }
        }
        /// <summary>
        /// Returns prefedined extent.
        /// </summary>
        public DRAROVEL_Extent PredefinedBox
        {
          get {
            // Parsed again from the bbox parameter on every read.
            return getPredefinedBox() ;
        }
        }
        /// <summary>
        /// Returns prefedined srs eg. "EPSG:4326"
        /// </summary>
        public string PredefinedSRS
        {
          get {
          return predefinedSRS ;
          }
        }
        /// <summary>
        /// Returns version of WFS.
        /// </summary>
        public string Version
        {
          get {
          // Set from the capabilities root's version attribute or, on the predefined route, from
          // the URL, with 1.1.0 as the default.
          return fVersion ;
          }
        }
        /// <summary>
        /// XY order of extent of layers.
        /// true = XY;
        /// false = YX.
        /// </summary>
        public Boolean InverseXY
        {
          get {
          // When true, getBBOXFilter writes each Y coordinate before its X.
          return inverseXY ;
          }
        }
        /// <summary>
        /// Additional event for fetching services
        /// with password protection.
        /// Envokes on each stage if password cannot
        /// be read.
        /// </summary>
        public DRAROVEL_TemplateProducerEvent OnPassword
        {
          get {
          return onPassword ;
          }
          set {
          onPassword = value;
          }
        }
        /// <summary>
        /// List of additional information concerning WFS service
        /// </summary>
        public DRAROVEL_StringList Metadata
        {
          get {
          return metadata ;
          }
        }

        /// <summary>
        /// Same attribute lookup as getAttributeValue; used for the LatLongBoundingBox corner
        /// attributes.
        /// </summary>
        private Object readAttribute(LorlaRel.RTL.IXMLNode _node, String _key) {
            LorlaRel.RTL.IXMLNode node;
            Object result = LorlaRel.RTL.__Global.Unassigned();
            if (_node == null) return result;
            node = _node.AttributeNodes.FindNode(_key);
            if (node != null)
              result = node.Text;
            return result;
        }

        /// <summary>
        /// Removes from _url's query every parameter whose name also occurs in _query, so that
        /// formUrl's new values replace the old ones. Nothing changes when _query is empty or _url
        /// has no query. Otherwise both strings are rebuilt: _query from its own parameters joined
        /// by '&amp;', and _url from URLGetPath followed by the surviving old parameters joined by
        /// '&amp;'.
        /// </summary>
        private void mergeQuery(ref string _query, ref string _url) {
            unchecked {
                if (__Global.IsStringEmpty(_query)) return;

                DRAROVEL_StringList oldQuery = null;
                DRAROVEL_StringList newQuery = null;
                try {
                    String path;
                    String p = __Global.URLGetQuery( _url );
                    if ( __Global.IsStringEmpty(p) ) return ;
                    path = __Global.URLGetPath(_url) ;

                    oldQuery = __Global.URLGetParameters( "?" + p );
                    newQuery = __Global.URLGetParameters( "?" + _query );

                    for ( int i = 0, iTmp1 = newQuery.Count; i < iTmp1; ++i )
                         unchecked {
                             int idx;
                             idx = oldQuery.IndexOfName( newQuery.get_Names( i ) );
                             if ( idx >= 0 )
                               oldQuery.Delete( idx );
                         }
                    _query = "";
                    for ( int i = 0, iTmp2 = newQuery.Count ; i < iTmp2 ; ++i ) {
                      if ( i == 0 )
                        _query = _query + newQuery[i];
                      else
                        _query = _query + "&" + newQuery[i];
                    }
                    _url = path;
                    for ( int i = 0, iTmp3 = oldQuery.Count ; i < iTmp3 ; ++i ) {
                      if ( i == 0 )
                        _url = _url + oldQuery[i];
                      else
                        _url = _url + "&"  + oldQuery[i];

                    }
                } finally {
                    {
                        Object obj = oldQuery;
                        __Global.FreeObject (ref obj);
                        oldQuery = (DRAROVEL_StringList)obj ;
                    }
                    {
                        Object obj = newQuery;
                        __Global.FreeObject (ref obj);
                        newQuery = (DRAROVEL_StringList)obj ;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the parameter's value and removes the parameter from _url in place. The name is
        /// passed as given, including its trailing '=', to URLGetParameterValue and
        /// URLDeleteParameter.
        /// </summary>
        private string extractParameter(ref string _url, string _name) {
            string result = __Global.URLGetParameterValue(_url, _name);
            _url = __Global.URLDeleteParameter(_url, _name);
            return result;
        }
}
}
