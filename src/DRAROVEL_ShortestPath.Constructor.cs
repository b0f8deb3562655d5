using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	public partial class DRAROVEL_ShortestPath : DRAROVEL_ObjectDisposable
	{
		// Fields of the dynamic roads: the shapes that DRAROVEL_Geocoding.AddPoint writes into its
		// LayerGeocoded (named "\__SHORTEST__.SHP", see UpdateTheData): the Uid of the road they
		// stand for, their kind ("side": 1 the piece before the split point, whose cost is the
		// cost of the road times "dist"; 2 the piece after it, cost times 1 - "dist"; 3 the new
		// connector to the point) and the relative position "dist" of the split point.
		private const string DYNAMIC_FIELD_UID      = "UID" ;
		private const string DYNAMIC_FIELD_KIND     = "side" ;
		private const string DYNAMIC_FIELD_FACTOR   = "dist" ;
		private const string DYNAMIC_FIELD_FRACTION = "dist" ;

		/// <summary>
		///   Create an instance working for a viewer (busy events, dynamic roads); _viewer may be
		///   null. Every cost modifier is 1, no heuristic is used (HeuristicCostModifier 0:
		///   plain Dijkstra search) and the course of the roads is given in 4 compass blocks.
		/// </summary>
		/// <param name="_viewer">viewer or null</param>
		public DRAROVEL_ShortestPath( DRAROVEL_Viewer _viewer )
		{
			FViewer = _viewer ;
			FItems = new DRAROVEL_ObjectList( true ) ;
			FCostModifiers = new double[ 10 ] ;
			for ( int i = 0 ; i < FCostModifiers.Length ; i++ )
				FCostModifiers[ i ] = 1 ;
			FCompassBlocks = 4 ;
			FHeuristicCostModifier = 0 ;
			FHeuristicMode = DRAROVEL_HeuristicMode.gisStandard ;
			FHeuristicThreshold = 0 ;
			FRoadName = "" ;
			FRoadLength = "" ;
			FStoragePath = "" ;
			FExtent = __Global.GisNoWorld() ;
		}
	}
}
