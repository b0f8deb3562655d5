using System;
using System.Text;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Event of DRAROVEL_LayerGML fired when a feature member has been read and its shape
    ///   added to the layer (only for the feature names listed in AfterAddingMemberFilter, or
    ///   for every feature when the filter is empty).
    /// </summary>
    /// <param name="_sender">layer being read</param>
    /// <param name="_shape">shape of the feature (the last one if the feature made several)</param>
    /// <param name="_member">element name of the feature</param>
    public delegate void TOnAfterAddingMember( DRAROVEL_LayerGML _sender, DRAROVEL_Shape _shape,
                                               string _member ) ;

    /// <summary>
    ///   SAX content handler reading a GML document into a DRAROVEL_LayerGML. The recognition of
    ///   the GML names is the layer's own (isFeature, isGeometry, isMultiGeometry,
    ///   prepareGeometry, unprepareGeometry, addPointsToShape): this handler tracks the element
    ///   nesting and hands each event to them. A feature is read as its properties (the text of
    ///   its simple child elements, kept as attributes) and its geometry; every element of the
    ///   GML namespace is passed to prepareGeometry, the text of a coordinate element to
    ///   addPointsToShape (or, for the old coord/X/Y/Z form, to the point list of the layer),
    ///   the radius of a circle to addCirclePointsToShape.
    /// </summary>
    internal class T_saxHandlerGML : T_SaxHandler
    {
        private const string GML_NAMESPACE = "http://www.opengis.net/gml" ;

        private readonly DRAROVEL_LayerGML FLayer ;
        private readonly StringBuilder FText = new StringBuilder() ;
        private int FDepth ;          // depth of the current element
        private int FFeatureDepth ;   // depth of the open feature; 0 if none
        private string FFeatureName ;
        private int FGeometryDepth ;  // depth of the outermost open geometry; 0 if none
        private int FMultiDepth ;     // depth of the open multi-geometry; 0 if none
        private int FCoordsDepth ;    // depth of the open coordinate element; 0 if none
        private DRAROVEL_Point3D FCoord ;
        private DRAROVEL_Shape FFeatureShape ;

        public T_saxHandlerGML( DRAROVEL_LayerGML _layer )
        {
            FLayer = _layer ;
        }

        private static string localName( string _localname, string _qname )
        {
            string n = __Global.IsStringEmpty( _localname ) ? _qname : _localname ;
            if ( n == null )
                return "" ;
            int p = n.IndexOf( ':' ) ;
            return p >= 0 ? n.Substring( p + 1 ) : n ;
        }

        private static bool isGmlElement( string _namespaceuri, string _qname )
        {
            if ( !__Global.IsStringEmpty( _namespaceuri ) &&
                 _namespaceuri.StartsWith( GML_NAMESPACE, StringComparison.OrdinalIgnoreCase ) )
                return true ;
            return ( _qname != null ) &&
                   _qname.StartsWith( "gml:", StringComparison.OrdinalIgnoreCase ) ;
        }

        /// <inheritdoc/>
        public override void StartElement( ref string _strnamespaceuri, ref string _strlocalname,
                                           ref string _strqname, IVBSAXAttributes _oattributes )
        {
            FDepth++ ;
            FText.Length = 0 ;

            string name = localName( _strlocalname, _strqname ) ;
            FLayer.lastElement = name ;
            FLayer.hasGeomPrefix = isGmlElement( _strnamespaceuri, _strqname ) ;

            if ( _oattributes != null )
            {
                string srs = _oattributes.GetValueFromQName( "srsName" ) ;
                if ( !__Global.IsStringEmpty( srs ) )
                    FLayer.srsName = srs ;
            }

            if ( FFeatureDepth == 0 )
            {
                if ( FLayer.isFeature( name, _strqname ) )
                {
                    FFeatureDepth = FDepth ;
                    FFeatureName = name ;
                    FFeatureShape = null ;
                    FLayer.addingObject = true ;
                    FLayer.oAtributes = null ;
                    FLayer.currShp = null ;
                    FLayer.elementNo++ ;
                }
                return ;
            }

            if ( !FLayer.hasGeomPrefix )
            {
                FLayer.fieldName = name ;
                return ;
            }

            if ( FLayer.isMultiGeometry( name ) )
            {
                if ( FMultiDepth == 0 )
                {
                    FMultiDepth = FDepth ;
                    FLayer.addingMultiGeo = true ;
                }
                return ;
            }

            if ( ( FGeometryDepth == 0 ) && FLayer.isGeometry( name ) )
                FGeometryDepth = FDepth ;

            if ( FGeometryDepth == 0 )
                return ;

            bool coords = FLayer.addingCoords ;
            FLayer.prepareGeometry( name ) ;
            if ( FLayer.currShp != null )
                FFeatureShape = FLayer.currShp ;
            if ( FLayer.addingCoords && !coords )
            {
                FCoordsDepth = FDepth ;
                FCoord = new DRAROVEL_Point3D() ;
            }
        }

        /// <inheritdoc/>
        public override void EndElement( ref string _strnamespaceuri, ref string _strlocalname,
                                         ref string _strqname )
        {
            string text = FText.ToString().Trim() ;
            FText.Length = 0 ;
            string name = localName( _strlocalname, _strqname ) ;

            try
            {
                if ( FFeatureDepth == 0 )
                    return ;

                if ( FDepth == FFeatureDepth )
                {
                    endFeature() ;
                    return ;
                }

                if ( FCoordsDepth > 0 )
                {
                    if ( FDepth == FCoordsDepth )
                    {
                        endCoords( text ) ;
                        return ;
                    }
                    // the X, Y, Z children of an old style coord element
                    if ( FLayer.usingCoord && !__Global.IsStringEmpty( text ) )
                    {
                        switch ( name.ToUpperInvariant() )
                        {
                            case "X" : FCoord.X = __Global.DotStrToFloat( text ) ; break ;
                            case "Y" : FCoord.Y = __Global.DotStrToFloat( text ) ; break ;
                            case "Z" : FCoord.Z = __Global.DotStrToFloat( text ) ; break ;
                        }
                    }
                    return ;
                }

                if ( FGeometryDepth > 0 )
                {
                    if ( FLayer.addingCircle &&
                         string.Equals( name, "radius", StringComparison.OrdinalIgnoreCase ) &&
                         ( FLayer.currShp != null ) && !FLayer.currShp.IsEmpty )
                        FLayer.addCirclePointsToShape( text ) ;

                    if ( FDepth == FGeometryDepth )
                    {
                        FGeometryDepth = 0 ;
                        FLayer.unprepareGeometry() ;
                    }
                    return ;
                }

                if ( ( FMultiDepth > 0 ) && ( FDepth == FMultiDepth ) )
                {
                    FMultiDepth = 0 ;
                    FLayer.addingMultiGeo = false ;
                    return ;
                }

                // a property of the feature
                if ( !__Global.IsStringEmpty( text ) )
                    FLayer.addAtrToArray( name, text ) ;
            }
            finally
            {
                FDepth-- ;
            }
        }

        /// <inheritdoc/>
        public override void Characters( ref string _strchars )
        {
            if ( FFeatureDepth > 0 )
                FText.Append( _strchars ) ;
        }

        private void endCoords( string _text )
        {
            FCoordsDepth = 0 ;
            FLayer.addingCoords = false ;

            if ( FLayer.currShp == null )
                return ;

            if ( FLayer.usingCoord )
            {
                // kept until the geometry ends (see unprepareGeometry)
                FLayer.ptgList.Add( FCoord ) ;
            }
            else if ( !__Global.IsStringEmpty( _text ) )
                FLayer.addPointsToShape( _text ) ;
        }

        private void endFeature()
        {
            DRAROVEL_Shape shp = FFeatureShape ;

            // properties that follow the geometry
            if ( ( shp != null ) && ( FLayer.oAtributes != null ) )
            {
                FLayer.currShp = shp ;
                foreach ( string[] a in FLayer.oAtributes )
                    FLayer.addAtributesToShape( a[0], a[1] ) ;
            }

            FLayer.addingObject = false ;
            FLayer.addingMultiGeo = false ;
            FLayer.oAtributes = null ;
            FLayer.currShp = null ;
            FFeatureDepth = 0 ;
            FGeometryDepth = 0 ;
            FMultiDepth = 0 ;
            FCoordsDepth = 0 ;

            if ( ( shp != null ) && ( FLayer.OnAfterAddingMember != null ) )
            {
                DRAROVEL_Strings filter = FLayer.AfterAddingMemberFilter ;
                if ( ( filter == null ) || ( filter.Count == 0 ) || ( filter.IndexOf( FFeatureName ) >= 0 ) )
                    FLayer.OnAfterAddingMember( FLayer, shp, FFeatureName ) ;
            }
            FFeatureShape = null ;
        }
    }
}
