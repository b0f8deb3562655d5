namespace LorlaRel.NDK {
  using System ;
  using LorlaRel.RTL;

  public partial class
    DRAROVEL_Geocoding : DRAROVEL_ObjectDisposable {

    /// <summary>
    ///   Create DRAROVEL_Geocoding instance.
    /// </summary>
    /// <param name="_layer">
    ///   layer of the streets (arcs) or of the addressed points that is searched
    /// </param>
    /// <param name="_type">
    ///   type of the searched shapes: gisShapeTypeArc (streets with house number ranges) or
    ///   gisShapeTypePoint (addressed points)
    /// </param>
    /// <remarks>
    ///   The results are drawn into LayerGeocoded, a layer in memory with the structure and the
    ///   coordinate system of _layer and the fields UID, side and dist: the pieces of a street
    ///   split at a found address (side 1 before, 2 after the point, dist its relative
    ///   position) and the connectors to the points (side 3). It is named
    ///   "\__SHORTEST__.SHP", the name under which DRAROVEL_ShortestPath takes these pieces as
    ///   dynamic roads when the layer is added to the viewer.
    /// </remarks>
    public DRAROVEL_Geocoding(
      DRAROVEL_LayerVector _layer,
      DRAROVEL_ShapeType   _type
    ) {
      FLayer     = _layer ;
      FShapeType = _type ;

      FFormulas   = "" ;
      FRoadName   = "" ;
      FLFrom      = "" ;
      FLTo        = "" ;
      FRFrom      = "" ;
      FRTo        = "" ;
      FCityName   = "" ;
      FStreetName = "" ;
      FHouseNumber= "" ;
      FUniqueName = "" ;
      FFormat     = "object.Name" ;
      FReverseRestrictQuery = "" ;
      FOffset     = 0 ;

      FUids       = new DRAROVEL_ObjectList( true ) ;
      FUidsEx     = new DRAROVEL_ObjectList( true ) ;
      FPoints     = new DRAROVEL_ObjectList( true ) ;
      FQueries    = new DRAROVEL_StringList() ;
      FQueriesEx  = new DRAROVEL_StringList() ;
      FFields     = new DRAROVEL_ObjectList( true ) ;
      FUniqueFields = new DRAROVEL_StringList() ;
      FAddedShapes = new DRAROVEL_StringList() ;
      FAddedShapes.Sorted = true ;
      FMatching   = new DRAROVEL_AddressMatching() ;

      FLayerGeocoded = new DRAROVEL_LayerVector() ;
      FLayerGeocoded.Name = "\\__SHORTEST__.SHP" ;
      if( _layer != null ) {
        FLayerGeocoded.CS = _layer.CS ;
        FLayerGeocoded.ImportStructure( _layer ) ;
      }
      if( FLayerGeocoded.FindField( "UID" ) < 0 )
        FLayerGeocoded.AddField( "UID", DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 ) ;
      if( FLayerGeocoded.FindField( "side" ) < 0 )
        FLayerGeocoded.AddField( "side", DRAROVEL_FieldType.gisFieldTypeNumber, 2, 0 ) ;
      if( FLayerGeocoded.FindField( "dist" ) < 0 )
        FLayerGeocoded.AddField( "dist", DRAROVEL_FieldType.gisFieldTypeFloat, 0, 0 ) ;
    }
  }
}
