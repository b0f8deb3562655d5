using System;
using System.Text;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Kinds of GPX objects that DRAROVEL_LayerGPX writes (flags).
    /// </summary>
    [Flags]
    public enum DRAROVEL_LayerGPXDataType
    {
        /// <summary>Waypoints (wpt): with this flag every vertex is also written as a wpt.</summary>
        Waypoint = 1,

        /// <summary>Routes (rte): lines are written as routes.</summary>
        Route = 2,

        /// <summary>Tracks (trk): lines are written as tracks.</summary>
        Track = 4
    }

    /// <summary>
    ///   SAX content handler reading a GPX document into a DRAROVEL_LayerGPX: a top level wpt
    ///   becomes a point, a rte or trk a line (each trkseg a part of it); the lat/lon
    ///   attributes give the coordinates, the text of the child elements of an object becomes
    ///   its attributes. The attributes of a vertex (ele, time, name ... of a rtept/trkpt) are
    ///   kept on a "center" point of the line (see DRAROVEL_LayerGPX.addPointInternal).
    /// </summary>
    internal class T_saxHandlerGPX : T_SaxHandler
    {
        private readonly DRAROVEL_LayerGPX FLayer ;
        private readonly StringBuilder FText = new StringBuilder() ;
        private int FDepth ;          // depth of the current element
        private int FObjectDepth ;    // depth of the open wpt/rte/trk; 0 if none
        private int FVertexDepth ;    // depth of the open vertex of a line; 0 if none
        private int FMetadataDepth ;  // depth of the open metadata element; 0 if none
        private bool FIsLine ;
        private DRAROVEL_Point FVertex ;

        public T_saxHandlerGPX( DRAROVEL_LayerGPX _layer )
        {
            FLayer = _layer ;
        }

        /// <summary>
        ///   Text escaped for an XML element or attribute value.
        /// </summary>
        public string EscapeText( string _value )
        {
            if ( string.IsNullOrEmpty( _value ) )
                return "" ;

            StringBuilder sb = new StringBuilder( _value.Length ) ;
            foreach ( char ch in _value )
            {
                switch ( ch )
                {
                    case '&'  : sb.Append( "&amp;"  ) ; break ;
                    case '<'  : sb.Append( "&lt;"   ) ; break ;
                    case '>'  : sb.Append( "&gt;"   ) ; break ;
                    case '"'  : sb.Append( "&quot;" ) ; break ;
                    case '\'' : sb.Append( "&apos;" ) ; break ;
                    default   : sb.Append( ch ) ; break ;
                }
            }
            return sb.ToString() ;
        }

        private static bool getCoord( IVBSAXAttributes _attributes, out DRAROVEL_Point _ptg )
        {
            _ptg = default( DRAROVEL_Point ) ;
            if ( _attributes == null )
                return false ;

            string lat = null ;
            string lon = null ;
            for ( int i = 0 ; i < _attributes.Length() ; i++ )
            {
                string n = _attributes.GetLocalName( i ) ;
                if ( string.Equals( n, "lat", StringComparison.OrdinalIgnoreCase ) )
                    lat = _attributes.GetValue( i ) ;
                else if ( string.Equals( n, "lon", StringComparison.OrdinalIgnoreCase ) )
                    lon = _attributes.GetValue( i ) ;
            }
            if ( __Global.IsStringEmpty( lat ) || __Global.IsStringEmpty( lon ) )
                return false ;

            _ptg = __Global.GisPoint( __Global.DotStrToFloat( lon.Trim() ),
                                      __Global.DotStrToFloat( lat.Trim() ) ) ;
            return true ;
        }

        private static string localName( string _localname, string _qname )
        {
            string n = __Global.IsStringEmpty( _localname ) ? _qname : _localname ;
            if ( n == null )
                return "" ;
            int p = n.IndexOf( ':' ) ;
            if ( p >= 0 )
                n = n.Substring( p + 1 ) ;
            return n.ToLowerInvariant() ;
        }

        private static string fieldNameOf( string _localname, string _qname )
        {
            // attribute names keep the prefix of an extension element (e.g. "ext:hauptmenu"),
            // as the layer writes them back
            string n = __Global.IsStringEmpty( _qname ) ? _localname : _qname ;
            return ( n ?? "" ).ToLowerInvariant() ;
        }

        /// <inheritdoc/>
        public override void StartElement( ref string _strnamespaceuri, ref string _strlocalname,
                                           ref string _strqname, IVBSAXAttributes _oattributes )
        {
            FDepth++ ;
            FText.Length = 0 ;

            if ( FMetadataDepth > 0 )
                return ;

            string name = localName( _strlocalname, _strqname ) ;
            DRAROVEL_Point ptg ;

            if ( FObjectDepth == 0 )
            {
                switch ( name )
                {
                    case "metadata" :
                        FMetadataDepth = FDepth ;
                        FLayer.addingMetadata = true ;
                        break ;
                    case "wpt" :
                    case "rtept" :
                    case "trkpt" :
                        if ( !getCoord( _oattributes, out ptg ) )
                            break ;
                        FLayer.addPoint( name ) ;
                        FLayer.currShp.AddPoint( ptg ) ;
                        FLayer.elementNo++ ;
                        FObjectDepth = FDepth ;
                        FIsLine = false ;
                        FLayer.addingObject = true ;
                        FLayer.oAtributes = null ;
                        break ;
                    case "rte" :
                    case "trk" :
                        FLayer.addLine( name ) ;
                        FLayer.currShpPart = 0 ;
                        FLayer.hadSegment = false ;
                        FObjectDepth = FDepth ;
                        FIsLine = true ;
                        FLayer.addingObject = true ;
                        FLayer.oAtributes = null ;
                        break ;
                }
                return ;
            }

            if ( !FIsLine )
                return ;

            if ( FVertexDepth > 0 )
                return ;

            if ( name == "trkseg" )
            {
                // the first segment fills the part opened by addLine
                if ( FLayer.hadSegment && ( FLayer.currShp.GetPartSize( FLayer.currShpPart ) > 0 ) )
                    FLayer.addShapePart() ;
                FLayer.hadSegment = true ;
                return ;
            }

            if ( getCoord( _oattributes, out ptg ) )
            {
                // any element with lat/lon inside a line is one of its vertices (rtept, trkpt,
                // or wpt inside the rtept wrapper the layer writes)
                FLayer.currShp.AddPoint( ptg ) ;
                FLayer.elementNo++ ;
                FVertex = ptg ;
                FVertexDepth = FDepth ;
                FLayer.addingPtgInt = true ;
                FLayer.oPtgAttr = null ;
            }
        }

        /// <inheritdoc/>
        public override void EndElement( ref string _strnamespaceuri, ref string _strlocalname,
                                         ref string _strqname )
        {
            string text = FText.ToString() ;
            FText.Length = 0 ;

            try
            {
                if ( FMetadataDepth > 0 )
                {
                    if ( FDepth == FMetadataDepth )
                    {
                        FMetadataDepth = 0 ;
                        FLayer.addingMetadata = false ;
                    }
                    return ;
                }

                if ( FObjectDepth == 0 )
                    return ;

                if ( FDepth == FObjectDepth )
                {
                    endObject() ;
                    return ;
                }

                if ( FVertexDepth > 0 && FDepth == FVertexDepth )
                {
                    endVertex() ;
                    return ;
                }

                // a child element holding text: an attribute of the object or of the vertex
                if ( !__Global.IsStringEmpty( text.Trim() ) )
                    FLayer.addAtrToArray( fieldNameOf( _strlocalname, _strqname ), text.Trim() ) ;
            }
            finally
            {
                FDepth-- ;
            }
        }

        /// <inheritdoc/>
        public override void Characters( ref string _strchars )
        {
            if ( FObjectDepth > 0 )
                FText.Append( _strchars ) ;
        }

        private void endVertex()
        {
            FVertexDepth = 0 ;
            FLayer.addingPtgInt = false ;

            if ( ( FLayer.oPtgAttr != null ) && ( FLayer.oPtgAttr.Length > 0 ) )
            {
                ensureNumberField( "uid" ) ;
                ensureNumberField( "uidpart" ) ;
                FLayer.addPointInternal( FVertex ) ;
                foreach ( string[] a in FLayer.oPtgAttr )
                    FLayer.addAtrToShp( a[0], a[1], FLayer.currPShp ) ;
                FLayer.currPShp = null ;
            }
            FLayer.oPtgAttr = null ;
            FVertex = default( DRAROVEL_Point ) ;
        }

        private void endObject()
        {
            DRAROVEL_Shape shp = FLayer.currShp ;
            FObjectDepth = 0 ;
            FVertexDepth = 0 ;
            FLayer.addingObject = false ;
            FLayer.addingPtgInt = false ;

            if ( shp != null )
            {
                shp.Unlock() ;
                if ( FLayer.oAtributes != null )
                    foreach ( string[] a in FLayer.oAtributes )
                        FLayer.addAtrToShp( a[0], a[1], shp ) ;
            }
            FLayer.oAtributes = null ;
            FLayer.currShp = null ;
            FLayer.layerInfo = FLayer.elementNo.ToString() ;
        }

        private void ensureNumberField( string _name )
        {
            if ( FLayer.FindField( _name ) == -1 )
                FLayer.AddFieldInternal( _name, DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 ) ;
        }
    }
}
