using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/*#
	 <summary>
		Class for Shortest Path network analysis.
	 </summary>
	#*/

	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public partial class DRAROVEL_ShortestPath : DRAROVEL_ObjectDisposable
	{
        private string FRoadName
            ;
        private string FRoadLength
            ;
        private DRAROVEL_LayerVector FLayer
            ;
        private string FStoragePath
            ;
        private DRAROVEL_ObjectList FItems
            ;
        private DRAROVEL_Extent FExtent
            ;
        private int FCompassBlocks
            ;
        private double FTotalCost
            ;
        private double[] FCostModifiers
            ;
        private double FHeuristicCostModifier
            ;
        private DRAROVEL_HeuristicMode FHeuristicMode
            ;
        private double FHeuristicThreshold
            ;
#pragma warning disable 1591

protected DRAROVEL_LinkEvent FOnPath;
protected DRAROVEL_LinkCostEvent FOnLinkCost;
protected DRAROVEL_LinkDynamicEvent FOnLinkDynamic;
protected DRAROVEL_LinkTypeEvent FOnLinkType;
protected DRAROVEL_LinkLevelEvent FOnLinkLevel;
protected DRAROVEL_NodeHeuristicCostEvent FOnNodeHeuristicCost;

		#pragma warning restore 1591 
        private DRAROVEL_Viewer FViewer
        ;
        private DRAROVEL_Network FNetwork
        ;
        private DRAROVEL_NetworkNode FStartNode
        ;
        private DRAROVEL_NetworkNode FStopNode
;
//--------------------------------------------------------------------------
		protected double get_CostModifier( int _idx )
		{
double result = 0
;
if( _idx < 0 )return result
;
if( _idx > 9 )return result
;
result = FCostModifiers[_idx]
;
		return result
;
		}

//--------------------------------------------------------------------------
		protected void set_CostModifier(int _idx, double _value )
		{

if( _idx < 0 )return ; 
if( _idx > 9 )return ; 
FCostModifiers[_idx] = _value ;
		}
		//--------------------------------------------------------------------------
		protected int getItemsCount(
		)
		{
			int result  ;
			result = FItems.Count;
			return result ;
		}
		//--------------------------------------------------------------------------
		protected DRAROVEL_ShortestPathLink getItems(
			int _idx
	)
		{
			DRAROVEL_ShortestPathLink result  ;
			result = FItems[_idx] as DRAROVEL_ShortestPathLink;
			return result ;
		}
		//--------------------------------------------------------------------------
		private void clearPath(
		)
		{			
			FItems.Clear();
		}
		//--------------------------------------------------------------------------
		private void df_FreeNetwork(
		)
		{
			object obj = FNetwork ;
			__Global.FreeObject( ref obj );
			FNetwork = obj as DRAROVEL_Network ;
		}
		//--------------------------------------------------------------------------
		private void pfCalculate(
		)
		{
			
			clearPath();
	  
			
			if ( ((FStartNode == null) || (FStopNode == null) ))
				return ;

			FExtent = __Global.GisNoWorld() ;
	  
			int
				i;
			int
				j;
			int
				idx_min;
			int
				last;
			double
				cost;
			double
				rev_cost;
			double
				min_cost;
			double
				link_cost;
			double
				total_cost;
			DRAROVEL_NetworkNode
				node = null;
			DRAROVEL_NetworkNode
				neighbour;
			DRAROVEL_NetworkLink
				link;
			DRAROVEL_List
				candidates;
			bool
				update;
			int
				start_id;
			int
				stop_id;
		
	
			
			start_id= (int)FStartNode.ObjectId;
			stop_id= (int)FStopNode.ObjectId;
			FNetwork.Clean();
			FStartNode=FNetwork.GetNode(  (uint)start_id );
			FStopNode=FNetwork.GetNode(  (uint)stop_id );
		
			DRAROVEL_CSCoordinateSystem cs = Layer.CS ;
			DRAROVEL_CSEllipsoid ellipsoid ;
			if ( cs is DRAROVEL_CSProjectedCoordinateSystem )
				ellipsoid = ( cs as DRAROVEL_CSProjectedCoordinateSystem ).Geocs.Datum.Ellipsoid ;
			else if ( cs is DRAROVEL_CSGeographicCoordinateSystem )
				ellipsoid = ( cs as DRAROVEL_CSGeographicCoordinateSystem ).Datum.Ellipsoid ;
			else
				ellipsoid = null ;
			
			candidates= new DRAROVEL_ObjectList(false) ;
			candidates.Add(FStartNode) ;
		
			
			
			FStartNode.CurrentCost = 0.0 ;
			FStartNode.CurrentState = DRAROVEL_NetworkCandidate.gisNetworkCandidateNew ;
			FStartNode.HeuristicCost =FStartNode.CurrentCost ;
	
		
			
			while (((candidates.Count > 0)))
			{
				
				if ((( FViewer != null) && FViewer.HourglassShake ()))
					break ;
					
				min_cost= 1.7e308 ;
				idx_min= 0 ;
				last  = (candidates.Count-1) ;
				for( i = 0; i <= last; i++ )
				{
					
				node = candidates[i] as DRAROVEL_NetworkNode ;
				if ((node.HeuristicCost<min_cost))
				{
					min_cost= node.HeuristicCost ;
					idx_min= i ;
				};
				
				} //for
				
				
				node = candidates[idx_min] as DRAROVEL_NetworkNode ;
				candidates.Remove(node) ;
				node.CurrentState = DRAROVEL_NetworkCandidate.gisNetworkCandidateAlready ;
				
				
				if ((node.ObjectId==FStopNode.ObjectId))
					break ;
		
				
				last  = (node.LinkCount-1) ;
				for( j = 0; j <= last; j++ )
				{
					
					link = node[j] ;
					if (( link.NodeA == node.ObjectId))
						neighbour=FNetwork.GetNode( link.NodeB ) ;
					else
						neighbour=FNetwork.GetNode( link.NodeA ) ;
		
					
					if ((neighbour.CurrentState!=DRAROVEL_NetworkCandidate.gisNetworkCandidateAlready))
					{
						cost= link.Cost ;
						rev_cost= link.ReverseCost ;
						if( FOnLinkDynamic != null )
						{
							DRAROVEL_LinkDynamicEventArgs __local_e = new
							DRAROVEL_LinkDynamicEventArgs( link.ShapeUid, cost, rev_cost );
							try
							{
								FOnLinkDynamic( this, __local_e );
							}
							finally 
							{
								cost = __local_e.Cost ;
								rev_cost = __local_e.RevCost ;
								object args_obj = __local_e ;
								__Global.FreeObject( ref args_obj ) ;
							}
						}
						
						if (( link.NodeB == neighbour.ObjectId))
							link_cost=cost ;
						else
							link_cost=rev_cost ;
		
						if ((link_cost<0))
							continue ;
		
						
						link_cost= link_cost * FCostModifiers[ (int)link.LinkType] ;
						
						
						total_cost= node.CurrentCost + link_cost ;
		
						
						if( neighbour.CurrentState == DRAROVEL_NetworkCandidate.gisNetworkCandidateNone ) 
						{
							neighbour.CurrentState = DRAROVEL_NetworkCandidate.gisNetworkCandidateNew ;
							candidates.Add(neighbour) ;
                            update
                            = true
                            ;
						}
						else
						{
							if ((total_cost<neighbour.CurrentCost))
								update
                                = true
                                ;
							else
								update
                                = false
                                ;
						}
		
						
						if( update
                        ) 
						{
							neighbour.CurrentLink = link.ObjectId ;
							neighbour.CurrentCost = total_cost ;
							neighbour.HeuristicCost = total_cost + CalculateHeuristic( neighbour,  FStopNode,  link_cost,  link,  ellipsoid,  cs) ;
						}
						
					} //if
					
		
		
				} //for
	
			} //while
	
		
			
			if (((node == null)  || (node.ObjectId!=FStopNode.ObjectId) ))
			{
				FStartNode=null ;
				FStopNode=null ;
			}
			
			candidates.Clear();
			object list_obj = candidates ;
			__Global.FreeObject( ref list_obj );
			
	
		}
		//--------------------------------------------------------------------------
		private void pfFillList(
		)
		{
			double
				lAngle
				;
			double
				lDiff
				;
			bool
				lForward
				;
			DRAROVEL_NetworkLink
				lLink = null
				;
			DRAROVEL_ShapeArc
				lShape = null
				;
			DRAROVEL_ShortestPathLink
				lItem
				;
			DRAROVEL_ShortestPathLink
				lPrevious = new DRAROVEL_ShortestPathLink()
				;
	
			
			DRAROVEL_NetworkNode
				lNode
				;

			try
			{
				if ((FStartNode==null) || (FStopNode==null) )
					return  ;
				
				
				
				FTotalCost=0 ;
				lNode=FStopNode ;
				
				

				lAngle= 1.7e308 ;
				lPrevious.FLayer = null ;

				
				while (true)
				{
					
					if ((lNode==FStartNode))
						break  ;
				
					if ((( FViewer != null) && FViewer.HourglassShake ()))
						break  ;
				
					lLink=FNetwork.GetLink(lNode.CurrentLink) ;
					if (lLink==null)
	                    return ;

				    lForward
	                = ( lLink.NodeA != lNode.ObjectId )
	                ;
				    if( lForward
	                ) 
						lNode=FNetwork.GetNode(  lLink.NodeA ) ;
					else
						lNode=FNetwork.GetNode(  lLink.NodeB ) ;
				
					if( lForward
	                ) 
						FTotalCost = TotalCost + lLink.Cost ;
					else
						FTotalCost = TotalCost + lLink.ReverseCost ;
					
					
					lShape=FNetwork.GetShape( lLink.ObjectId )  ;
				
					
					FExtent = __Global.GisMaxExtent( lShape.Extent, Extent ) ;
					
					if ((CompassBlocks > 0))
					{
						if ((lAngle < 100))
							lDiff= lAngle - lShape.GetAngle( lForward
	                        )  ;
						else
							lDiff= 0  ;
			
						if ((lDiff>
	                        Math.PI)
	                    )
							lDiff= lDiff - (2 * Math.PI) ;
			
						if ((lDiff<(-Math.PI)))
							lDiff= lDiff + (2 * Math.PI) ;
					}
					else
						lDiff= lShape.GetAngle( lForward
	                    )  ;
			
					
					lAngle= lShape.GetAngle( !lForward
	                ) -
	                    Math.PI ;
					
					if ((lPrevious.Layer==null))
					{
						lPrevious.FLayer = lShape.Layer ;
						lPrevious.FUid = lShape.Uid ;
						lPrevious.FName = __Global.VarToString( lShape.GetField( FRoadName ) )  ;
						lPrevious.FCourse = lShape.GetAngle( lForward
	                    )  ;
						lPrevious.FCompass = courseToCompass(lDiff)  ;
					}
					else
					{
						
						lItem = new DRAROVEL_ShortestPathLink() ;
			
						lItem.FLayer = lPrevious.Layer ;
						lItem.FUid = lPrevious.Uid ;
				        lItem.FName = lPrevious.Name
	                        ;
						lItem.FCourse = lPrevious.Course ;
						lItem.FCompass = courseToCompass(lDiff)  ;
						if( lForward )
							lItem.FCost = lLink.Cost ;
						else
							lItem.FCost = lLink.ReverseCost ;
				
						
						lPrevious.FLayer = lShape.Layer ;
						lPrevious.FUid = lShape.Uid ;
						lPrevious.FName = __Global.VarToString( lShape.GetField( FRoadName ) )  ;
						lPrevious.FCourse = lShape.GetAngle( lForward
	                    )  ;
						if ((lShape.TagInternal!=2))
						{
							if (( !__Global.IsStringEmpty(FRoadLength) ))
								lItem.FLength = __Global.VarToDouble( lShape.GetField( FRoadLength ) )  ;
							else
								lItem.FLength = 0 ;
						}
						else
							lItem.FLength = 0 ;
						
						FItems.Insert(  0, lItem )  ; 
						
						if( FOnPath != null ) FOnPath( this, new DRAROVEL_LinkEventArgs( lShape, ( lLink.NodeA != lNode.ObjectId ), (
						lNode.LinkCount > 2  ) ) );
					}
					
				} //while
				if ((lPrevious.Layer!=null))
				{
					
					lItem = new DRAROVEL_ShortestPathLink() ;
			
					lItem.FLayer = lPrevious.Layer ;
					lItem.FUid = lPrevious.Uid ;
					lItem.FName = lPrevious.Name
	                    ;
					lItem.FCourse = lPrevious.Course ;
					lItem.FCompass = 0 ;
					
					FItems.Insert(  0, lItem )  ;
				}
			
				
				 
				if (( __Global.GisIsNoWorld( Extent ) ))
					FExtent = Layer.Extent ; //current layer extent
			}
			finally
			{
				object obj = lPrevious ;
				__Global.FreeObject( ref obj ) ;
			}
		
		}
		
		//--------------------------------------------------------------------------
		private void network_OnLink(
			object sender, DRAROVEL_NetworkLinkEventArgs e
	  )
		{
			onLink( sender, e.Shape, e.Link ) ;
		}
		//--------------------------------------------------------------------------
		private void onLink(
			object sender, DRAROVEL_ShapeArc  lShape, DRAROVEL_NetworkLink lLink
	  )
		{
			DRAROVEL_ShapeArc 
				lLayerShape
				;
             if (
                 (lShape.Layer!=
                 FNetwork.Layer)) 
            { 
                 if(linkKind(lShape) == 3) 
                 { 
                     lLayerShape=lShape ; 
                 } 
                 else 
                 { 
                     lLayerShape = (
                     FNetwork.Layer.GetShape( __Global.VarToInt32( 
                         lShape.GetField( DYNAMIC_FIELD_UID )
                         )
                     ) ) as DRAROVEL_ShapeArc  ;	
                 } 
             } 
             else
             { 
				 lLayerShape=lShape ; 
             }
			
			
			double
				lCost = lLink.Cost ;
			double
				lRevCost = lLink.ReverseCost ;

			int
				lType = lLink.LinkType ;

			sbyte
				lLevelA = (sbyte)lLink.NodeA ;
			sbyte
				lLevelB = (sbyte)lLink.NodeB ;
		
			bool
				hasDone = false ;
			if( FOnLinkCost != null )
			{
				DRAROVEL_LinkCostEventArgs __local_e = new
				DRAROVEL_LinkCostEventArgs( lLayerShape, lCost, lRevCost
				);
				hasDone = true ;
				try
				{
					FOnLinkCost( sender, __local_e );
				}
				finally 
				{
					lCost = __local_e.Cost ;
					lRevCost = __local_e.RevCost ;
					object args_obj = __local_e ;
					__Global.FreeObject( ref args_obj ) ;
				}
			}
	
			
			adjustCost( lShape,
					lCost, lRevCost,
					ref lCost, ref lRevCost
					)
                ;

			if( FOnLinkType != null )
			{
							DRAROVEL_LinkTypeEventArgs __local_e = new
				DRAROVEL_LinkTypeEventArgs( lLayerShape, lType );
						try
						{
							FOnLinkType( sender, __local_e );
						}
						finally 
						{
							lType = __local_e.LinkType ;
							object args_obj = __local_e ;
							__Global.FreeObject( ref args_obj ) ;
						}
			}
		
			adjustType( lShape, lType,
					ref lType
					)
                ;

			if( FOnLinkLevel != null )
			{
							DRAROVEL_LinkLevelEventArgs __local_e = new
				DRAROVEL_LinkLevelEventArgs( lLayerShape, lLevelA, lLevelB
				);
						try
						{
							FOnLinkLevel( sender, __local_e );
						}
						finally 
						{
							lLevelA = __local_e.FromLevel ;
							lLevelB = __local_e.ToLevel ;
							object args_obj = __local_e ;
							__Global.FreeObject( ref args_obj ) ;
						}
			}
		
			adjustLevel( lShape, lLevelA, lLevelB,
					ref lLevelA, ref lLevelB
					)
                ;

			lLink.Cost = lCost ;
			lLink.ReverseCost  = lRevCost ;
			lLink.LinkType  = (byte)lType ;
			lLink.NodeA  = (uint)lLevelA ;
			lLink.NodeB  = (uint)lLevelB ;

		}
		//--------------------------------------------------------------------------

#pragma warning disable 1591

		protected override void doDestroy(
		)
		{
			clearPath();
			object obj = FItems ;
			__Global.FreeObject( ref obj );
			FItems = obj as DRAROVEL_ObjectList ;
			df_FreeNetwork();
			base.doDestroy() ;
		}

		#pragma warning restore 1591
		//--------------------------------------------------------------------------
		/*#
		 <summary>
		   Regenerate network from a vector layer.
		 </summary>
		 <param name="_layer">
			vector layer
		  </param>
		#*/
		public void Regenerate(
			 DRAROVEL_LayerVector _layer
		   )
		{
			df_FreeNetwork();
			FNetwork = new DRAROVEL_Network ( _layer, FStoragePath );

			
			
			FNetwork.Delete();
			
			df_FreeNetwork();
			
			
			LoadTheData( _layer ) ;
		}
		//--------------------------------------------------------------------------
		/*#
		 <summary>
		   Prepare shortest path analysis from a vector layer.
		 </summary>
		 <param name="_layer">
			vector layer
		  </param>
		#*/
		public void LoadTheData(
			DRAROVEL_LayerVector _layer
		)
		{
			
			int
				i ;
			bool
				doBreak ;
		
			df_FreeNetwork();
			FLayer = _layer;

			if ((Layer == null))
				return  ;
			
			df_FreeNetwork();
			FNetwork = new DRAROVEL_Network ( Layer, FStoragePath );
	
			
			FNetwork.OnLink += new DRAROVEL_NetworkLinkEvent(network_OnLink);
	
			
			if (( FViewer != null))
				FViewer.BusyPrepare( this, __Global._rsrc( ref __Global.GIS_RS_BUSY_ROUTE_BUILD ) );
		
			try
			{
	
			
				if (!FNetwork.Ready)
				{
					
					doBreak=false ;
					if (FViewer!=null)
						i=_layer.GetLastUid() ;
					else
						i=1 ;
					
					DRAROVEL_LayerVectorEnumerator l_enum = Layer.Loop( __Global.GisWholeWorld() ,
				"" ).GetEnumerator() ;
					try
					{
						while ( l_enum.MoveNext() )
						{
							DRAROVEL_Shape l_s = l_enum.GetCurrent() ;
							if ((FViewer!= null))
							{
								FViewer.BusyShake( this, l_s.Uid, i , ref doBreak) ;
								if (doBreak)
									break ;
							}
											
							if( l_s is DRAROVEL_ShapeArc ) 
								FNetwork.AddShape( 
						l_s as DRAROVEL_ShapeArc, FRoadLength)  ;
						}
					}
					finally
					{
						object obj = l_enum ;
						__Global.FreeObject( ref obj ) ;
					}
	
					
					FNetwork.Serialize(
				)  ;
				}
	
				
				FNetwork.Open(
			)  ;
	
				
				UpdateTheData();	
			}
			finally
			{
				
				if (( FViewer != null))
					FViewer.BusyRelease( this ) ;
			}

			FStartNode = null;
			FStopNode = null;
			
		}
		//--------------------------------------------------------------------------
		/// <summary>
		///   Call it when the viewer is refreshing.
		/// </summary>
		public void UpdateTheData()
		{	
			FNetwork.CleanDynamicLinks();
	
			
			if (( FViewer != null))
				FViewer.BusyPrepare( this, __Global._rsrc( ref __Global.GIS_RS_BUSY_ROUTE_UPDATE ) );
					
			try
			{
			
				DRAROVEL_LayerVector l_ttName = null ;
				if (( FViewer != null))
					l_ttName = FViewer.Get( "\\__SHORTEST__.SHP" ) as DRAROVEL_LayerVector ;
				
				
				if (l_ttName!=null)
				{
					DRAROVEL_LayerVectorEnumerator l_enum = l_ttName.Loop( __Global.GisWholeWorld() ,
				"" ).GetEnumerator() ;
					try
					{
						while ( l_enum.MoveNext() )
						{
							DRAROVEL_Shape l_lcur = l_enum.GetCurrent() ;
							if (( FViewer != null))
								if (FViewer.HourglassShake ())
									break;
			
					
							DRAROVEL_ShapeArc
							l_arc = l_lcur as DRAROVEL_ShapeArc
					;
				
							if (l_arc.TagInternal<=2)
							{
				
								FNetwork.AddShape(
							l_arc, FRoadLength )  ;
								l_arc.TagInternal = 999 ;
							}
						}
					}
					finally
					{
						object obj = l_enum ;
						__Global.FreeObject( ref obj ) ;
					}
				};
		
			
			FStartNode = null;
			FStopNode = null;
			}
			finally
			{
				
				if (( FViewer != null))
					FViewer.BusyRelease( this ) ;
			}
		}

		/*#
		 <summary>
			 Search for a start node closest to specific point within precision.
		  </summary>
		 <param name="_ptg">
			 coordinates of searched node
		 </param>
		 <param name="_prec">
			 search precision (in SRS units)
		 </param>
		#*/
		public void StartPos(
		    DRAROVEL_Point _ptg, double _prec
	  )
		{
			
			if ((Layer == null))
				return ;
	
			FStartNode = FNetwork.FindNode( _ptg, _prec )
                ;
	
			
			if (( FViewer != null))
				FViewer.BusyPrepare( this, __Global._rsrc( ref __Global.GIS_RS_BUSY_ROUTE_FIND ) );
		
			try
			{
			
				pfCalculate();
				pfFillList();
			}
			finally
			{
				
				if (( FViewer != null))
					FViewer.BusyRelease( this ) ;
			}
		}
		//--------------------------------------------------------------------------
		/*#
		 <summary>
			Search for a destination node closest to specific point within precision.
		  </summary>
		 <param name="_ptg">
			coordinates of searched node
		 </param>
		 <param name="_prec">
			search precision (in SRS units)
		 </param>
		#*/
		public void StopPos(
		    DRAROVEL_Point _ptg, double _prec
	  )
		{
			
			if ((Layer == null))
				return ;
	  
			FStopNode = FNetwork.FindNode( _ptg, _prec )
                ;
	
			
			if (( FViewer != null))
				FViewer.BusyPrepare( this, __Global._rsrc( ref __Global.GIS_RS_BUSY_ROUTE_FIND ) );
		
			try
			{
			
				pfCalculate();
				pfFillList();
			
			
				
				FNetwork.Clean();
			}
			finally
			{
				
				if (( FViewer != null))
					FViewer.BusyRelease( this ) ;
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		///  Find shortest way betweem two points.
		/// </summary>
		/// <param name="_from">
		///   start point
		/// </param>
		/// <param name="_to">
		///   finish point
		/// </param>
		/// <returns>
		///  True is ONE or MORE searched items found
		/// </returns>
		public bool Find(
			DRAROVEL_Point _from,
			DRAROVEL_Point _to
		)
		{
				
				bool
					result ;
				
		
				result = false  ;
				
				FStartNode = FNetwork.FindNode( _from, 0 )
                ;
				if ( FStartNode == null )
					return result ;
				
				FStopNode = FNetwork.FindNode( _to, 0 )
                ;
				if ( FStopNode == null )
					return result ;
		
				
				if (( FViewer != null))
					FViewer.BusyPrepare( this, __Global._rsrc( ref __Global.GIS_RS_BUSY_ROUTE_FIND ) );
		
				try
				{
			
					pfCalculate();
					pfFillList();
		
					result  =   ItemsCount > 0 ;
				}
				finally
				{
					
					if (( FViewer != null))
						FViewer.BusyRelease( this ) ;
				}

				return result ;
					
		}
		
		#region Properties
		
		/*#
			<summary>
			 path of network storage folder
			</summary>
		#*/
		public string StoragePath
		{
			get
			{
				return FStoragePath ;
			}
			set
			{
				FStoragePath = value ;
			}
		}
		//-------------------------------------------------------------------------
		/*#
			<summary>
			field name for shortest path roads
			</summary>
		#*/
		public string RoadName
		{
			get
			{
				return FRoadName  ;
			}
			set
			{
				FRoadName
                = value  ;
			}
		}
		/*#
			<summary>
			field name for the road length
			</summary>
		#*/
		//-------------------------------------------------------------------------
		public string RoadLength
		{
			get
			{

				return FRoadLength  ;
			}
			set
			{
				FRoadLength
                = value  ;
			}
		}
		//--------------------------------------------------------------------------
		/// <summary>
		///   Index set of route coefficients.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("CostModifiers")]
		public double this[int _idx]
		{
			get
			{
				return get_CostModifier( _idx );
			}
			set
			{
				set_CostModifier( _idx, value );
			}
		}

		/*#
			<summary>
			 heuristic modifier that is usually used to find the shortest path (e.g. costModified = modifier * cost )
			</summary>
		#*/
		//--------------------------------------------------------------------------
		public double HeuristicCostModifier
		{
			get
			{
				return FHeuristicCostModifier ;
			}
			set
			{
				FHeuristicCostModifier = value ;
			}
		}

		/*#
			<summary>
			 heuristic costMode
			</summary>
		#*/
		//--------------------------------------------------------------------------
		public DRAROVEL_HeuristicMode HeuristicMode
		{
			get
			{
				return FHeuristicMode ;
			}
			set
			{
				FHeuristicMode = value ;
			}
		}

		/*#
			<summary>
			 heuristic threshold
			</summary>
		#*/
		//--------------------------------------------------------------------------
		public double HeuristicThreshold
		{
			get
			{
				return FHeuristicThreshold
                 ;
			}
			set
			{
				FHeuristicThreshold
                 = value ;
			}
		}
		
		/*#
		  <summary>
			Vector layer on which the network exists.
		  </summary>
		#*/
		//--------------------------------------------------------------------------
		public DRAROVEL_LayerVector Layer
		{
			get
			{
				return FLayer ;
			}
		}
		/*#
			<summary>
			Network of the layer.     
			</summary>
		#*/
		//--------------------------------------------------------------------------
		public DRAROVEL_Network Network
		{
			get
			{
				return FNetwork ;
			}
		}
		/*#
			<summary>
			Shortest path items count     
			</summary>
		#*/
		//--------------------------------------------------------------------------
		public int ItemsCount
		{
			get
			{
				return getItemsCount() ;
			}
		}
		//--------------------------------------------------------------------------
		/*#
			<summary>
			Shortest path item given on index
			</summary>
		#*/
		[System.Runtime.CompilerServices.SpecialName]
		public DRAROVEL_ShortestPathLink get_Items( int _idx ) 
		{
			return getItems( _idx );
		}
		//--------------------------------------------------------------------------
		/*#
			<summary>
			Shortest path items extent in SRS coordinates
			</summary>
		#*/ 
		public DRAROVEL_Extent Extent
		{
			get
			{
				return FExtent ;
			}
		}

		/*#
			<summary>
			 number of compass blocks
			</summary>
		#*/
		//--------------------------------------------------------------------------
		public int CompassBlocks
		{
			get
			{
				return FCompassBlocks ;
			}
			set
			{
				FCompassBlocks
                = value ;
			}
		}

		/*#
			<summary>
			 Total cost of the path
			</summary>
		#*/
		//--------------------------------------------------------------------------
		public double TotalCost
		{
			get
			{
				return FTotalCost ;
			}
		}
		#endregion

		#region Events

		/// <summary>
		///   Event fired for each part of the route.
		/// </summary>
		public event DRAROVEL_LinkEvent Path{ add { FOnPath += value;} remove { FOnPath -= value;} }


		/*#
		 <summary>
			event to be invoked when calculating link cost
		  </summary>
		#*/

		//--------------------------------------------------------------------------
		public event DRAROVEL_LinkCostEvent LinkCost{ add { FOnLinkCost += value;} remove { FOnLinkCost -= value;} }

		/*#
		 <summary>
			event to be invoked when calculating (dynamic) link cost
		  </summary>
		#*/
		//--------------------------------------------------------------------------
		public event DRAROVEL_LinkDynamicEvent LinkDynamic{ add { FOnLinkDynamic += value;} remove { FOnLinkDynamic -= value;} }

		/*#
		 <summary>
			event to be invoked when calulating link type
		  </summary>
		#*/
		//--------------------------------------------------------------------------
		public event DRAROVEL_LinkTypeEvent LinkType{ add { FOnLinkType += value;} remove { FOnLinkType -= value;} }

		/*#
		 <summary>
			event to be invoked when calulating link level
		  </summary>
		#*/
		//--------------------------------------------------------------------------
		public event DRAROVEL_LinkLevelEvent LinkLevel{ add { FOnLinkLevel += value;} remove { FOnLinkLevel -= value;} }

		/*#
		 <summary>
			event to be invoked when the heuristic cost if computed
		  </summary>
		#*/
		//--------------------------------------------------------------------------
		public event DRAROVEL_NodeHeuristicCostEvent NodeHeuristicCost{ add { FOnNodeHeuristicCost += value;} remove { FOnNodeHeuristicCost -= value;} }
		#endregion

		#region Private Events
		//--------------------------------------------------------------------------
		private double CalculateHeuristic(DRAROVEL_NetworkNode
		    _node,DRAROVEL_NetworkNode _target, double _cost ,DRAROVEL_NetworkLink  _link,  DRAROVEL_CSEllipsoid _ellipsoid, DRAROVEL_CSCoordinateSystem _cs )
		{
			
			double
				dist = Vincenty(_node.Pos, _target.Pos, _ellipsoid, _cs)
				;
			if( dist > 0 ) {
				if( HeuristicMode == DRAROVEL_HeuristicMode.gisKeepStart ) {
					double
						mincost = Vincenty( FNetwork.GetNode(_link.NodeB).Pos, FNetwork.GetNode(_link.NodeA).Pos, _ellipsoid, _cs) ;
					dist = dist / mincost * _cost ;
					
					double
						dist_start = Vincenty(_node.Pos, FStartNode.Pos, _ellipsoid, _cs)
						;
					if( ( dist_start < HeuristicThreshold ) && ( dist_start > 0 ) )
						dist *= Math.Sqrt( dist_start / HeuristicThreshold ) ;			
				}
				dist *=LorlaRel.RTL.__Global.Abs(  HeuristicCostModifier ) ;
			}
			if( FOnNodeHeuristicCost != null )
			{
							DRAROVEL_NodeHeuristicCostEventArgs __local_e = new
				DRAROVEL_NodeHeuristicCostEventArgs( _node, _target, dist );
						try
						{
							FOnNodeHeuristicCost( this, __local_e );
						}
						finally 
						{
							dist = __local_e.Cost ;
							object args_obj = __local_e ;
							__Global.FreeObject( ref args_obj ) ;
						}
			}

			
			return dist ;
		}

		//--------------------------------------------------------------------------
		private double  Vincenty( DRAROVEL_Point _ptA, DRAROVEL_Point _ptB,  DRAROVEL_CSEllipsoid _ellipsoid, DRAROVEL_CSCoordinateSystem _cs )
		{
			
			double result = 0  ;
			
			if ((HeuristicCostModifier > 0)) {

			
				if( ( _ellipsoid != null ) ) {
				
				DRAROVEL_Point
				l_p1 = _cs.ToWGS(_ptA),
				l_p2 = _cs.ToWGS(_ptB) ;
				
				
				if(
				( l_p1.X < 1e30 ) && ( l_p1.Y < 1e30 ) &&
				( l_p2.X < 1e30 ) && ( l_p2.Y < 1e30 )
				)
					result = _ellipsoid.Distance ( l_p1, l_p2 )  ;
				}
				else
					result = __Global.GisLineLength( _ptA, _ptB )  ;
		
			}
			else if (HeuristicCostModifier < 0)
				result = __Global.GisLineLength( _ptA, _ptB )  ;
				
			return result ;
			
		}

		
		//--------------------------------------------------------------------------
		// Compute All compass block
		//--------------------------------------------------------------------------
		private int courseToCompass( double _course )
		{
			int
				i ;
			double
				angle ;
			double
				block ;
			int
				compass ;
			int
				last ;

			
			angle = __Global.RadToDeg( _course ) ;
			if( angle < 0 )
				angle = 360 + angle ;
				
			
			block  = 360.0 / LorlaRel.RTL.__Global.Abs(CompassBlocks * 2) ;
		
			
			compass  = 0;
			last  = LorlaRel.RTL.__Global.Abs(  CompassBlocks * 2  ) ;
			for( i = 0; i <= last; i++ )
			{
				if( angle < block * (i + 0.5) )
				{
					compass   = i ;
					break ;
				}
			} //for
	
			if( compass  > LorlaRel.RTL.__Global.Abs( CompassBlocks )  )
				compass   = compass  - LorlaRel.RTL.__Global.Abs( CompassBlocks * 2 ) ;
		
			
			return compass  ;
		}
		//--------------------------------------------------------------------------
		private int linkKind(DRAROVEL_Shape _shape
			)
		{
			int
				kind;
	  
	  		int
	result = 0  ;
			if( (_shape.Layer==Layer)) 
				return result ;
				
			kind = __Global.VarToInt32( _shape.GetField( DYNAMIC_FIELD_KIND )
			);
			
			switch( kind  ) 
			{
				case 1 : 
					result = 1 ; 
					break ;
				case 2 : 
					result = 2 ; 
					break ;
				case 3 : 
					result = 3 ; 
					break ;
			}

			return result  ;
			
		}
		//--------------------------------------------------------------------------
		private void adjustCost(DRAROVEL_Shape _shape
			, double  _cost, double  _revCost
			, ref double  _newCost, ref double  _newRevCost
			)
		{
			double
				factor;
	  
			switch( linkKind(_shape) )
			{
				case 0 : 
					_newCost = _cost ; 
					_newRevCost = _revCost ; 
					break ;
				case 1 :
					factor = __Global.VarToDouble( _shape.GetField( DYNAMIC_FIELD_FACTOR )
					);
					if (_cost>0)
						_newCost = _cost * __Global.Max( 0.0, factor) ;
					else
						_newCost = _cost ;
					if (_revCost>0)
						_newRevCost = _revCost * __Global.Max( 0.0, factor) ;
					else
						_newRevCost = _revCost ;
					break ;
				case 2 : 
					factor = __Global.VarToDouble( _shape.GetField( DYNAMIC_FIELD_FRACTION )
					);
					if (_cost>0)
						_newCost = _cost * __Global.Max( 0.0, 1-factor) ;
					else
						_newCost = _cost ;
					if (_revCost>0)
						_newRevCost = _revCost * __Global.Max( 0.0, 1-factor) ;
					else
						_newRevCost = _revCost ;
					break ;
				case 3 :
					_newCost = _cost ;
					_newRevCost = _revCost ;
					break ;
			}
		}

		//--------------------------------------------------------------------------
		private void adjustType(DRAROVEL_Shape _shape
			, int  _type
			, ref int  _newType
			)
		{
			switch( linkKind(_shape) )
			{
				case 0 : 
					_newType = _type ; 
					break ;
				case 1 :
					_newType = _type ;
					break ;
				case 2 :
					_newType = _type ;
					break ;
				case 3 :
					_newType = 9 ;
					break ;
			}
		}

		//--------------------------------------------------------------------------
		private void adjustLevel(DRAROVEL_Shape _shape
			, sbyte  _levelA, sbyte  _levelB
			, ref sbyte  _newLevelA, ref sbyte  _newLevelB
			)
		{
			switch( linkKind(_shape) )
			{
				case 0 : 
					_newLevelA = _levelA ; 
					_newLevelB = _levelB ; 
					break ;
				case 1 :
					_newLevelA = _levelA ;
					_newLevelB = _levelB ;
					break ;
				case 2 :
					_newLevelA = _levelB ;
					_newLevelB = _levelB ;
					break ;
				case 3 :
					_newLevelA = _levelB ;
					_newLevelB = _levelB ;
					break ;
			}
		}
		#endregion
	}
}
