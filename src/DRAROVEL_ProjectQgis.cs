using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Import of a QGIS project file (.qgs): the file based layers of the project are opened in
	/// the viewer, in the drawing order, visibility and names of the project, and the view is
	/// set to the project's map extent.
	/// </summary>
	public class DRAROVEL_ProjectQgis : DRAROVEL_Object
	{
		private DRAROVEL_Viewer m_viewer ;

		/// <summary>
		/// Create an importer for a viewer.
		/// </summary>
		/// <param name="_viewer">
		///   viewer that receives the layers
		/// </param>
		public DRAROVEL_ProjectQgis( DRAROVEL_Viewer _viewer )
		{
			if ( _viewer == null )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BAD_CALL ), "", 0 ) ;
			m_viewer = _viewer ;
		}

		/// <summary>
		/// Import the project: the viewer is closed, then gets the layers of the project.
		/// Layers that cannot be opened (database layers, missing files) are skipped and named
		/// in the exception raised at the end.
		/// </summary>
		/// <param name="_path">
		///   path of the .qgs file
		/// </param>
		public void Import( string _path )
		{
			XmlDocument doc = new XmlDocument() ;
			doc.Load( _path ) ;
			string dir = __Global.GetFileDir( _path ) ;
			string missing = "" ;

			// The layers by id, in the order of the project's layer list.
			Dictionary<string, XmlElement> layers = new Dictionary<string, XmlElement>() ;
			List<string> order = new List<string>() ;
			foreach ( XmlNode node in doc.SelectNodes( "//projectlayers/maplayer" ) ) {
				XmlElement ml = node as XmlElement ;
				string id = childText( ml, "id" ) ;
				if ( ( ml == null ) || ( id.Length == 0 ) || layers.ContainsKey( id ) )
					continue ;
				layers.Add( id, ml ) ;
				order.Add( id ) ;
			}

			// Drawing order and visibility come from the layer tree (QGIS 3) or the legend
			// (QGIS 2); the first one listed is drawn on top.
			Dictionary<string, bool> visible = new Dictionary<string, bool>() ;
			List<string> tree = new List<string>() ;
			foreach ( XmlNode node in doc.SelectNodes( "//layer-tree-group//layer-tree-layer" ) ) {
				string id = attr( node, "id" ) ;
				if ( !layers.ContainsKey( id ) || visible.ContainsKey( id ) )
					continue ;
				tree.Add( id ) ;
				visible.Add( id, attr( node, "checked" ) != "Qt::Unchecked" ) ;
			}
			if ( tree.Count == 0 ) {
				foreach ( XmlNode node in doc.SelectNodes( "//legend//legendlayerfile" ) ) {
					string id = attr( node, "layerid" ) ;
					if ( !layers.ContainsKey( id ) || visible.ContainsKey( id ) )
						continue ;
					tree.Add( id ) ;
					visible.Add( id, attr( node, "visible" ) != "0" ) ;
				}
			}
			// Layers the tree does not name keep the order of the layer list, under the others.
			foreach ( string id in order )
				if ( !visible.ContainsKey( id ) ) {
					tree.Add( id ) ;
					visible.Add( id, true ) ;
				}

			m_viewer.Close() ;
			m_viewer.Lock() ;
			try {
				// The viewer draws its first layer at the bottom.
				for ( int i = tree.Count - 1 ; i >= 0 ; i-- ) {
					XmlElement ml = layers[ tree[ i ] ] ;
					string name = childText( ml, "layername" ) ;
					string path = layerPath( childText( ml, "datasource" ), dir ) ;
					if ( name.Length == 0 )
						name = __Global.GetFileNameNoExt( path ) ;

					DRAROVEL_LayerAbstract layer = null ;
					try {
						layer = __Global.GisCreateLayer( name, path ) ;
						if ( layer == null ) {
							missing = missing + " : " + path ;
							continue ;
						}
						m_viewer.Add( layer ) ;
						layer.Caption = name ;
						layer.Active = visible[ tree[ i ] ] ;
					}
					catch ( Exception e ) {
						object obj = layer ;
						__Global.FreeObject( ref obj ) ;
						missing = missing + " : " + e.Message ;
					}
				}

				m_viewer.FullExtent() ;
				DRAROVEL_Extent ext ;
				if ( projectExtent( doc, out ext ) )
					m_viewer.VisibleExtent = ext ;
			}
			finally {
				m_viewer.Unlock() ;
			}

			if ( !__Global.IsStringEmpty( missing ) )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERMISSED ), missing, 0 ) ;
		}

		// The file of a data source: OGR options after '|' are cut off, and a relative path is
		// taken from the project's folder.
		private static string layerPath( string _source, string _dir )
		{
			string path = _source ;
			int i = path.IndexOf( '|' ) ;
			if ( i >= 0 )
				path = path.Substring( 0, i ) ;
			path = path.Trim() ;
			if ( path.StartsWith( "file://", StringComparison.OrdinalIgnoreCase ) )
				path = new Uri( path ).LocalPath ;
			return __Global.GetPathAbsolute( _dir, path ) ;
		}

		// The extent of the map canvas, if the project holds a valid one.
		private static bool projectExtent( XmlDocument _doc, out DRAROVEL_Extent _ext )
		{
			_ext = __Global.GisNoWorld() ;
			XmlNode node = _doc.SelectSingleNode( "//mapcanvas/extent" ) ;
			if ( node == null )
				return false ;
			double xmin, ymin, xmax, ymax ;
			if ( !number( node, "xmin", out xmin ) || !number( node, "ymin", out ymin ) ||
				 !number( node, "xmax", out xmax ) || !number( node, "ymax", out ymax ) )
				return false ;
			if ( ( xmax <= xmin ) || ( ymax <= ymin ) )
				return false ;
			_ext = __Global.GisExtent( xmin, ymin, xmax, ymax ) ;
			return true ;
		}

		private static bool number( XmlNode _node, string _name, out double _value )
		{
			XmlElement child = _node[ _name ] ;
			_value = 0 ;
			return ( child != null ) &&
				   double.TryParse( child.InnerText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out _value ) ;
		}

		private static string childText( XmlElement _element, string _name )
		{
			if ( _element == null )
				return "" ;
			XmlElement child = _element[ _name ] ;
			return child != null ? child.InnerText.Trim() : "" ;
		}

		private static string attr( XmlNode _node, string _name )
		{
			XmlAttribute a = _node.Attributes != null ? _node.Attributes[ _name ] : null ;
			return a != null ? a.Value : "" ;
		}
	}
}
