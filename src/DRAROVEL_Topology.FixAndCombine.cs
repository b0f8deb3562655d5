namespace LorlaRel.NDK
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	#if !MONO
		using System.Data.SqlClient;
	#endif
	using LorlaRel.RTL;
	#if CLR4OR5
		using System.Xml.Serialization;
		using System.Xaml;
	#endif

		/// <summary>
		///   Topology editing.
		/// </summary>
		public partial class DRAROVEL_Topology
			: DRAROVEL_ObjectDisposable
		{
				/// <summary>
				///   Create in memory new shape, being a result of Fix operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shp">
				///   source shape
				/// </param>
				/// <param name="_returnnewobj">
				///   if true then return new object
				/// </param>
				/// <param name="_wasfixed">
				///   return true, if shape were fixed, otherwise false
				/// </param>
				/// <returns>
				///   New (if _returnnewobj = true) or changed (if _returnnewobj =
				///   false) instance.
				/// </returns>
				/// <exception cref="LorlaRel.NDK.EGIS_Exception">
				///   if _returnnewobj = false and shape is mapped
				/// </exception>
				public DRAROVEL_Shape FixShapeEx(
					DRAROVEL_Shape _shp         ,
					bool _returnnewobj      ,
					ref bool _wasfixed
				)
				{
					DRAROVEL_Shape     p1     ;
					DRAROVEL_Shape     p2     ;
					T_Contour      con    ;
					int            i      ;
					int            oldsize;
					int            offset ;
					DRAROVEL_Shape     rr     ;
					DRAROVEL_Lock      level  ;
					object         obj    ;

					level = _shp.LockLevel;
					_shp.Lock(DRAROVEL_Lock.gisLockProjection);
					try
					{
						rr = null;
						p1 = this.pshape1;
						p2 = this.pshape2;
						this.pshape1 = _shp;
						this.pshape2 = null;

						this.computeTolerance();

						if( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon )
						{
							con = new T_Contour( false, _shp, this, false, true);
							offset = 1;
						}
						else if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
						{
							con = new T_Contour(true  , _shp, this, false, true);
							offset = 0;
						}
						else
						{
							if ( _returnnewobj )
							{
								rr = _shp.CreateCopy();
							}
							else
								rr = _shp;
							return rr;
						}
						

						oldsize = 0;
						if ( !con.isChanged )
						{
							for ( i = 0 ;  i < con.listOfParts.Count ; i++ )
							{
								if ( (( T_ContourPart )( con.listOfParts[ i ] )).PartChanged )
								{
									con.isChanged = true;
									break;
								}
								oldsize += ((T_ContourPart)(con.listOfParts[i])).VerticesList.Count + offset;
							}
						}
						if ( !con.isChanged )
						{
							if ( ( oldsize != _shp.GetNumPoints() ) ||
							   ( con.FPartsCount != _shp.GetNumParts()) )
							{
								con.isChanged = true;
							}
						}

						_wasfixed = con.isChanged;
						if ( _returnnewobj )
						{
							if (_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon)
							{
								rr = new DRAROVEL_ShapePolygon(null, null, false, 0, _shp.Layer, _shp.Dimension) ;
							}
							else
							{
								rr = new DRAROVEL_ShapeArc(null, null, false, 0, _shp.Layer, _shp.Dimension) ;
							}
							if (_shp.LockLevel >= DRAROVEL_Lock.gisLockShape)
							{
							  rr.Lock(_shp.LockLevel);
							}
							else
							{
							  rr.Lock(DRAROVEL_Lock.gisLockExtent);
							}
							con.Write2Shape(ref rr);
							rr.Unlock();
						}
						else
						{
							rr = _shp;
							if (_shp.IsMapped)
								throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_NOEDITABLE ), "", 0);
							if (_shp.LockLevel < DRAROVEL_Lock.gisLockShape)
							{
							  this.pshape1.Lock(DRAROVEL_Lock.gisLockExtent);
							}
							con.Write2Shape(ref this.pshape1);
							this.pshape1.Unlock();
						}

						this.pshape1 = p1;
						this.pshape2 = p2;

						obj = con;
						__Global.FreeObject( ref obj );
					}
					finally
					{
						_shp.Unlock();
						if (level != DRAROVEL_Lock.gisLockNone)
							_shp.Lock(level);
					}
				
					return rr;
				}

				/// <summary>
				///   Create in memory new shape, being a result of Fix operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shp">
				///   source shape
				/// </param>
				/// <param name="_returnnewobj">
				///   if true then return new object
				/// </param>
				/// <param name="_forceFix">
				///   force fix shape
				/// </param>
				/// <param name="_wasfixed">
				///   return true, if shape were fixed, otherwise false
				/// </param>
				/// <returns>
				///   New (if _returnnewobj = true) or changed (if _returnnewobj =
				///   false) instance.
				/// </returns>
				/// <exception cref="LorlaRel.NDK.EGIS_Exception">
				///   if _returnnewobj = false and shape is mapped
				/// </exception>
				public DRAROVEL_Shape FixShapeEx(
					DRAROVEL_Shape _shp         ,
					bool _returnnewobj      ,
					bool _forceFix          ,
					ref bool _wasfixed
				)
				{
					DRAROVEL_Shape rr;

					forceFix = _forceFix;
					rr       = FixShapeEx(_shp, _returnnewobj, ref _wasfixed);
					forceFix = false;

					return rr;
				}

				/// <summary>
				///   Create in memory copy of a given shape without spikes.
				///   Lock level and Order are not changed.
				/// </summary>
				/// <param name="_shp">
				///   The original shape.
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape ClearShape( DRAROVEL_Shape _shp )
				{
					return ClearShape( _shp, false );
				}

				/// <summary>
				///   Create in memory copy of a given shape without spikes.
				///   Lock level and Order are not changed.
				/// </summary>
				/// <param name="_shp">
				///   The original shape.
				/// </param>
				/// <param name="_returnnewobj">
				///   True - will return a copy of a given shape without spikes.
				///   False - will remove spikes from the given shape and return it.
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape ClearShape( DRAROVEL_Shape _shp, bool _returnnewobj)
				{
					if ((_shp.ShapeType != DRAROVEL_ShapeType.gisShapeTypeArc) && (_shp.ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon))
						return null;

					DRAROVEL_Shape clearShape = _shp.CreateCopy();
					DRAROVEL_Shape destShape;
					object obj;
					if (_returnnewobj)
					{
							if (_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon)
							{
								destShape = new DRAROVEL_ShapePolygon(null, null, false, 0, _shp.Layer, _shp.Dimension) ;
							}
							else
							{
								destShape = new DRAROVEL_ShapeArc(null, null, false, 0, _shp.Layer, _shp.Dimension) ;
							}
					}
					else
					{
						destShape = _shp;
						_shp.Reset();
					}
					byte addPart       ;
					double tolerance   ;
					tolerance = FTolerance * 0.7071067811865476;

					{
						int partOffset ;
						for ( var _id_part = 0 ; _id_part < clearShape.GetNumParts() ; ++_id_part )
						{
							partOffset = clearShape.GetPartSize( _id_part );
							addPart = 0;
							if ( partOffset > 1 )
							{
								DRAROVEL_Point pointA  ;
								DRAROVEL_Point pointB  ;
								pointA = clearShape.GetPoint( _id_part, 0 );
								pointB = clearShape.GetPoint( _id_part, 1 );
								{
									bool lastPointDeleted ; int _id_pointC = 1;
									if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon )
									{
										DRAROVEL_Point pointC ;
										pointC = clearShape.GetPoint( _id_part, partOffset - 2 );
										lastPointDeleted = false;
										for ( ; ; )
										{
											if ( __Global.GisLine2Point( pointC, pointB, pointA ) > tolerance )
												break;
											if ( _id_pointC >= partOffset - 2 )
											{
												lastPointDeleted = true;
												break;
											}
											++_id_pointC;
											pointA = pointB;
											pointB = clearShape.GetPoint( _id_part, _id_pointC );
										}
									}
									else
										lastPointDeleted = false;
									if ( !lastPointDeleted )
									{
										DRAROVEL_Point pointD ;
										DRAROVEL_Point pointE ;
										pointE = clearShape.GetPoint( _id_part, partOffset - 1 );
										for ( int _id_pointD = _id_pointC ; _id_pointD <= partOffset - 2 ; ++_id_pointD )
										{
											pointD = pointB;
											pointB = clearShape.GetPoint( _id_part, _id_pointD + 1 );
											if ( __Global.GisLine2Point( pointA, pointB, pointD ) > tolerance )
											{
												if (   ( __Global.GisPoint2Point( pointA, pointD ) > FTolerance        ) &&
												     ( __Global.GisPoint2Point( pointE, pointD ) > FTolerance        )
												   )
												{
													if ( addPart == 0)
													{
														destShape.AddPart();
														destShape.AddPoint( pointA );
														addPart++;
													}
													pointA = pointD;
													destShape.AddPoint( pointA );
												}
											}
										}
										if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
										{
											if ( addPart == 0)
											{
												destShape.AddPart();
												destShape.AddPoint( pointA );
												addPart++;
											}
											destShape.AddPoint( pointE );
										}
									}
								}
							}
						};
					};

					obj = clearShape;
					__Global.FreeObject(ref obj);
					if (destShape.GetNumPoints() == 0)
					{
						if (_returnnewobj)
						{
							obj = destShape;
							__Global.FreeObject(ref obj);
						}
						throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_TOPOLOGY_EMPTYAFTERFIX), "", 0);
					}
					return destShape;
				}

				/// <summary>
				///   Create in memory copy of a given shape without loops.
				///   Lock level and Order are not changed.
				/// </summary>
				/// <param name="_shp">
				///   The original shape.
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape FindAndDeleteLoops( DRAROVEL_Shape _shp )
				{
					return FindAndDeleteLoops( _shp, false );
				}

				/// <summary>
				///   Create in memory copy of a given shape without loops.
				///   Lock level and Order are not changed.
				/// </summary>
				/// <param name="_shp">
				///   The original shape.
				/// </param>
				/// <param name="_returnnewobj">
				///   True - will return a copy of a given shape without loops.
				///   False - will remove loops from the given shape and return it.
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape FindAndDeleteLoops( DRAROVEL_Shape _shp, bool _returnnewobj)
				{
					DRAROVEL_Point[] vertList     ;
					int          partOffset   ;
					bool         addPart      ;
					DRAROVEL_Point   cross        = new DRAROVEL_Point();
					DRAROVEL_Line    cutLine      = new DRAROVEL_Line();
					DRAROVEL_Line    lineToCheck  = new DRAROVEL_Line();
					DRAROVEL_Shape   clearShape   = null;
					DRAROVEL_Shape   destShape    ;
					Int32        offset       ;
					object       obj          ;

					vertList  = null;

					if ((_shp.ShapeType != DRAROVEL_ShapeType.gisShapeTypeArc) &&
					  (_shp.ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon)
					   )
						throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_WRONGSHAPE), "", 0);

					if (_returnnewobj)
					{
						if (_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon)
						{
							destShape = new DRAROVEL_ShapePolygon(null, null, false, 0, _shp.Layer, _shp.Dimension) ;
							offset    = 2;
						}
						else
						{
							destShape = new DRAROVEL_ShapeArc(null, null, false, 0, _shp.Layer, _shp.Dimension) ;
							offset    = 1;
						}
						clearShape = _shp;
					}
					else
					{
						destShape = _shp ;
						clearShape = _shp.CreateCopy();
						_shp.Reset();
						if (_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon)
							offset = 2;
						else
							offset = 1;
					}

					addPart = false;
					for ( var cur_part = 0 ; cur_part < clearShape.GetNumParts() ; ++cur_part )
					{
						partOffset = clearShape.GetPartSize( cur_part );
						RTL.__Global.SetLength( ref vertList, partOffset );
						for ( int vert = 0 ; vert < partOffset ; ++vert )
						{
							vertList[ vert ] = clearShape.GetPoint( cur_part, vert );
						}
						for ( int baseSeg = 0 ; baseSeg <= partOffset - offset ; ++baseSeg )
						{
							for ( int seg = baseSeg + 2 ; seg <= partOffset - offset ; ++seg )
							{
								if ( __Global.GisPoint2Point( vertList[ baseSeg ], vertList[ seg ] ) <= FTolerance )
								{
									//spike detected - delete vertices
									AddPointsForLineA( baseSeg, seg + 1, false, cross, vertList, ref partOffset );
									seg = baseSeg + 1;
								}
							}
						}

						for ( int baseSeg = 0 ; baseSeg <= partOffset - 2 ; ++baseSeg )
						{
							cutLine.A = vertList[ baseSeg     ];
							cutLine.B = vertList[ baseSeg + 1 ];
							for ( int seg = baseSeg + 2 ; seg <= partOffset - 2 ; ++seg )
							{
								lineToCheck.A = vertList[seg];
								lineToCheck.B = vertList[seg + 1];
								if ( ( cutLine.A.X == lineToCheck.B.X ) && ( cutLine.A.Y == lineToCheck.B.Y ) )
									break;
								if ( __Global.GisGetLinesCrossing( cutLine, lineToCheck, ref cross ) )
								{
									//self-intersection detected
									AddPointsForLineA( baseSeg, seg + 1, true, cross, vertList, ref partOffset );
									seg = baseSeg + 1;
									cutLine.B = cross;
								}
							}
						}
						if ( ( ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) && ( ( partOffset - offset ) > 1 ) ) ||
							 ( ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc    ) && ( ( partOffset - offset ) > 0 ) )
						   )
						{
							destShape.AddPart();
							for ( int vert = 0 ; vert <= partOffset - offset ; ++vert )
							{
								destShape.AddPoint(vertList[ vert ]);
							}
							addPart = true;
						}
					};

					vertList = null;
					if (!_returnnewobj)
					{
						obj = clearShape;
						__Global.FreeObject(ref obj);
					}

					if (!addPart)
					{
						if (_returnnewobj)
						{
							obj = destShape;
							__Global.FreeObject(ref obj);
						}
						throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_TOPOLOGY_EMPTYAFTERFIX), "", 0);
					}
					return destShape;
				}

				/// <summary>
				///   Create in memory new shape, being a result of combined operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shpA">
				///   Shape to be modified
				/// </param>
				/// <param name="_shpB">
				///   Modifier shape.
				/// </param>
				/// <param name="_operation">
				///   Operation type
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape Combine( DRAROVEL_Shape               _shpA      ,
										   DRAROVEL_Shape               _shpB      ,
										   DRAROVEL_TopologyCombineType _operation
				)
				{
					return Combine( _shpA, _shpB, _operation, false);
				}



				/// <summary>
				///   Create in memory new shape, being a result of combined operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shpA">
				///   Shape to be modified
				/// </param>
				/// <param name="_shpB">
				///   Modifier shape.
				/// </param>
				/// <param name="_operation">
				///   Operation type
				/// </param>
				/// <param name="_fixshape">
				///   if true, shape will be fixed before topology operation,
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape Combine( DRAROVEL_Shape               _shpA      ,
										   DRAROVEL_Shape               _shpB      ,
										   DRAROVEL_TopologyCombineType _operation , 
										   bool                     _fixshape
				)
				{
					DRAROVEL_Lock levelA = default(DRAROVEL_Lock);
					DRAROVEL_Lock levelB = default(DRAROVEL_Lock);
					DRAROVEL_Shape res   ;

					res = null;

					if (_shpA == null)
					{
						if ((_shpB != null) &&
							((_operation == DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion) ||
							 (_operation == DRAROVEL_TopologyCombineType.gisTopologyCombineTypeSymdifference))
						   )
							res = _shpB.CreateCopy();
						return res;
					}
					if (_shpB == null)
					{
						if (_operation != DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection )
							res = _shpA.CreateCopy();
						return res;
					}

					//set lock lever to projection, so shapes can be processed independently from their viewer
					if ((_shpA.Layer != null) && (_shpB.Layer != null) && ((_shpA.Layer == _shpB.Layer) ||
						(_shpA.Layer.CS.EPSG == _shpB.Layer.CS.EPSG)))
					{
						lockedProjection = true;
						levelA = _shpA.LockLevel;
						levelB = _shpB.LockLevel;
						_shpA.Lock(DRAROVEL_Lock.gisLockProjection);
						_shpB.Lock(DRAROVEL_Lock.gisLockProjection);
					}

					switch (_shpA.ShapeType)
					{
						case DRAROVEL_ShapeType.gisShapeTypePolygon:
							if (_fixshape)
								FixShape(_shpA);
							switch (_shpB.ShapeType)
							{
								case DRAROVEL_ShapeType.gisShapeTypePolygon:
									if (_fixshape)
										FixShape(_shpB);
									res = combinePolygons((DRAROVEL_ShapePolygon)(_shpA),      (DRAROVEL_ShapePolygon)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypeArc:
									if (_operation == DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection)
										res = combineArcPolygon((DRAROVEL_ShapeArc)(_shpB), (DRAROVEL_ShapePolygon)(_shpA), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
									res = combinePointPolygon(_shpB as DRAROVEL_ShapePoint, (DRAROVEL_ShapePolygon)(_shpA), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypePoint:
									res = combinePointPolygon((DRAROVEL_ShapePoint)(_shpB), (DRAROVEL_ShapePolygon)(_shpA), _operation);
									break;
								default:
									if (lockedProjection)
										Unlock(_shpA, levelA, _shpB, levelB);
									return res;
							}
							break;
						case DRAROVEL_ShapeType.gisShapeTypeArc:
							switch (_shpB.ShapeType)
							{
								case DRAROVEL_ShapeType.gisShapeTypePolygon:
									if (_fixshape)
										FixShape(_shpB);
									res = combineArcPolygon((DRAROVEL_ShapeArc)(_shpA), (DRAROVEL_ShapePolygon)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypeArc:
									res = combineArcs((DRAROVEL_ShapeArc)(_shpA), (DRAROVEL_ShapeArc)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
									res = combinePointArc(_shpB as DRAROVEL_ShapePoint, (DRAROVEL_ShapeArc)(_shpA), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypePoint:
									res = combinePointArc((DRAROVEL_ShapePoint)(_shpB), (DRAROVEL_ShapeArc)(_shpA), _operation);
									break;
								default:
									if (lockedProjection)
										Unlock(_shpA, levelA, _shpB, levelB);
									return res;
							}
							break;
						case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
							switch (_shpB.ShapeType)
							{
								case DRAROVEL_ShapeType.gisShapeTypePolygon:
									if (_fixshape)
										FixShape(_shpB);
									res = combinePointPolygon(_shpA as DRAROVEL_ShapePoint, (DRAROVEL_ShapePolygon)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypeArc:
									res = combinePointArc(_shpA as DRAROVEL_ShapePoint, (DRAROVEL_ShapeArc)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
									res = combineMultiPoints((DRAROVEL_ShapeMultiPoint)(_shpA), (DRAROVEL_ShapeMultiPoint)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypePoint:
									if (_operation == DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference)
										res = differenceMPointPoint((DRAROVEL_ShapeMultiPoint)(_shpA), (DRAROVEL_ShapePoint)(_shpB));
									else
										res = combinePointMPoint((DRAROVEL_ShapePoint)(_shpB), (DRAROVEL_ShapeMultiPoint)(_shpA), _operation);
									break;
								default:
									if (lockedProjection)
										Unlock(_shpA, levelA, _shpB, levelB);
									return res;
							}
							break;
						case DRAROVEL_ShapeType.gisShapeTypePoint:
							switch (_shpB.ShapeType)
							{
								case DRAROVEL_ShapeType.gisShapeTypePolygon:
									if (_fixshape)
										FixShape(_shpB);
									res = combinePointPolygon((DRAROVEL_ShapePoint)(_shpA), (DRAROVEL_ShapePolygon)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypeArc:
									res = combinePointArc((DRAROVEL_ShapePoint)(_shpA), (DRAROVEL_ShapeArc)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
									res = combinePointMPoint((DRAROVEL_ShapePoint)(_shpA), (DRAROVEL_ShapeMultiPoint)(_shpB), _operation);
									break;
								case DRAROVEL_ShapeType.gisShapeTypePoint:
									res = combinePoints((DRAROVEL_ShapePoint)(_shpA), (DRAROVEL_ShapePoint)(_shpB), _operation);
									break;
								default:
									if (lockedProjection)
										Unlock(_shpA, levelA, _shpB, levelB);
									return res;
							}
							break;
						default:
							if (lockedProjection)
								Unlock(_shpA, levelA, _shpB, levelB);
							return res;
					}

					if (lockedProjection)
						Unlock(_shpA, levelA, _shpB, levelB);
					return res;
				}

				/// <summary>
				///   Create in memory new shape, being a result as union operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shpA">
				///   Shape to be modified
				/// </param>
				/// <param name="_shpB">
				///   Modifier shape.
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape Union( DRAROVEL_Shape _shpA, DRAROVEL_Shape _shpB )
				{
					return Union(_shpA, _shpB, false);
				}



				/// <summary>
				///   Create in memory new shape, being a result as union operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shpA">
				///   Shape to be modified
				/// </param>
				/// <param name="_shpB">
				///   Modifier shape.
				/// </param>
				/// <param name="_fixshape">
				///   if true, shape will be fixed before union,
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape Union( DRAROVEL_Shape _shpA, DRAROVEL_Shape _shpB, bool _fixshape )
				{
					return Combine( _shpA, _shpB, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion, _fixshape);
				}

				/// <summary>
				///   Create a new shape as a union of all shapes on the list,
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				/// </summary>
				/// <param name="_shpList">
				///   Source list compose of shapes.
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape UnionOnList( System.Collections.IList/* of DRAROVEL_Shape*/ _shpList)
				{
					return UnionOnList( _shpList, false);
				}

				/// <summary>
				///   Create a new shape as a union of all shapes on the list,
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				/// </summary>
				/// <param name="_shpList">
				///   Source list compose of shapes.
				/// </param>
				/// <param name="_fixshape">
				///   if true, shape will be fixed before union,
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape UnionOnList( System.Collections.IList/* of DRAROVEL_Shape*/ _shpList, bool _fixshape)
				{
					T_Contour     clipper     ;
					T_Contour     subject     ;
					T_Contour     merged      ;
					T_Contour     odd         ;
					DRAROVEL_Shape    Ashape      ;
					DRAROVEL_Shape    Bshape      ;
					DRAROVEL_Shape    oddShape    ;
					DRAROVEL_Shape    res         = null;
					DRAROVEL_List     ConList     = null;
					DRAROVEL_List     ConList2    = null;
					DRAROVEL_List     ConList3    = null;
					DRAROVEL_Shape    shape       ;
					DRAROVEL_Shape    shape_cpy   ;
					bool          isBusyEvent ;
					int           Offset      ;
					int           I           ;
					int           shapesCount ;
					int           busyDiv     ;
					int           busyc       ;
					int           startProgress;
					int           stepRange   ;
					int           savedStep   ;
					DRAROVEL_List     shapeOnLines;
					DRAROVEL_BusyEventArgs args   ;
					object        obj         ;

					if ( _shpList.Count > 0 )
					{
						isBusyEvent   = false;
						busyDiv       = (int)RTL.__Global.Trunc( RTL.__Global.Log2( _shpList.Count ) );
						busyc         = 0;
						startProgress = inProgress;
						savedStep     = busyStep;
						if ( busyStep == 0 )
						{
							fullProgress = _shpList.Count;
							stepRange    = fullProgress;
							inProgress   = 0;
						}
						else
						{
							busyStep  = 0;
							stepRange = savedStep;
						}
						if ( FOnBusy != null )
						{
							isBusyEvent = true;
							busyStep    = 0;
							FOnBusy( this, new DRAROVEL_BusyEventArgs(inProgress, fullProgress, doBreak));
							doBreak     = false;
							ConList     = null;
							ConList2    = null;
							ConList3    = null;
						}

						if ((_shpList[0] as DRAROVEL_Shape).ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon) {
								DRAROVEL_List filterdList;


								filterdList = new DRAROVEL_List();
								for (var i = 0 ; i < _shpList.Count; i++)
								{
									if ((_shpList[i] as DRAROVEL_ShapePolygon).Area() != 0) {
										filterdList.Add(_shpList[i]);
									}
								}
								if (filterdList.Count == 0) {
									obj = filterdList;
									__Global.FreeObject(ref obj);
									return res;
								}
								busyUsed  = isBusyEvent;
								this.pshape2 = null;

								SortList(_shpList);
								this.computeTolerance();
								ConList = new DRAROVEL_List();
								if (filterdList.Count >= 8)
									ConList2 = new DRAROVEL_List();
								else
									ConList2 = null;

								Offset = filterdList.Count / 2;
								for (var shnr = 0 ; shnr < Offset ; ++shnr)
								{
									clipper = new T_Contour(false , (filterdList[2 * shnr]  ) as DRAROVEL_Shape, this, false, _fixshape);
									subject = new T_Contour(false, ( filterdList[2 * shnr + 1] ) as DRAROVEL_Shape, this, false, _fixshape);

									merged = combineCPolygons(clipper, subject, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion) as T_Contour;


									obj = subject;
									__Global.FreeObject(ref obj);
									obj = clipper;
									__Global.FreeObject(ref obj);


									if (busyUsed) {
										if (doBreak) {
											freeLists(ref ConList, ref ConList2, ref ConList3);
											return res;
										}
										busyc++;
										this.inProgress = startProgress + busyc / busyDiv;
									}
									if (merged != null)
									{
										ConList.Add(merged);
										if ((ConList2 != null) && (ConList.Count == 2))
										{
											clipper = ConList[0] as T_Contour;
											subject = ConList[1] as T_Contour;

											merged = combineCPolygons(clipper, subject, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion) as T_Contour;
											obj = subject;
											__Global.FreeObject(ref obj);
											obj = clipper;
											__Global.FreeObject(ref obj);
											ConList.Clear();
											if (busyUsed)
											{
												if (doBreak)
												{
													freeLists(ref ConList, ref ConList2, ref ConList3);
													return res;
												}
												busyc++;
												this.inProgress = startProgress + busyc / busyDiv;
											}
											if (merged != null)
												ConList2.Add(merged);
										}
									}
								}
								if ((ConList2 != null) && (ConList2.Count > 0))
								{
									if (ConList.Count == 1)
										ConList2.Add(ConList[0] as T_Contour);
									ConList.Clear();
									obj = ConList;
									__Global.FreeObject(ref obj);
									ConList = ConList2;
									ConList2 = null;
								}

								if ((filterdList.Count % 2) == 1) {
									clipper = new T_Contour(false , (filterdList[filterdList.Count-1]  ) as DRAROVEL_Shape, this, false, _fixshape);
									if (clipper != null) {
										ConList.Add(clipper);
									}
								}

							   {
								  ConList3 = new DRAROVEL_List();
								   while (true) {

									if (((ConList.Count & 1) == 1) ) {
										odd = ConList[ConList.Count - 1] as T_Contour;
									}
									else {
										odd = null;
									}

									Offset = ConList.Count / 2;
									I = 0;
									if (ConList.Count > 0) {
										busyDiv = (int)RTL.__Global.Trunc( RTL.__Global.Log2( ConList.Count ) );
									}
									shapesCount = this.inProgress;
									for (var shnr = 0 ; shnr < Offset; ++shnr) {

										clipper = ( ConList[I]  ) as T_Contour;
										ConList[I] = null;
										I++;
										subject = ( ConList[I]  ) as T_Contour;
										ConList[I] = null;
										I++;
										merged = combineCPolygons(clipper, subject, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion) as T_Contour;

										obj = subject;
										__Global.FreeObject( ref obj );
										obj = clipper;
										__Global.FreeObject( ref obj );

										if (merged != null)
										{
											ConList3.Add(merged);
										}
										if (busyUsed)
										{
											if (doBreak)
											{
												freeLists(ref ConList, ref ConList2, ref ConList3);
												return res;
											}
											busyc++;
											inProgress = startProgress + busyc / busyDiv + shnr / 2;
											if (inProgress < shapesCount)
												inProgress = shapesCount;
											if ((Offset == 2) && (shnr == 1))
											{
												busyStep = startProgress + stepRange - inProgress;
											}
										}
									}
									if (odd != null) {
										ConList3.Add(odd);
									}
									ConList.Clear();
									if (ConList3.Count <= 1) break;
									shapeOnLines = ConList;
									ConList = ConList3;
									ConList3 = shapeOnLines;
								}
								obj = ConList;
								__Global.FreeObject(ref obj);

								if (busyUsed)
								{
									if (savedStep == 0)
									{
										FOnBusy(this, new DRAROVEL_BusyEventArgs(-1,-1,doBreak));
										busyUsed = false;
									}
									else
										inProgress = startProgress + savedStep;
								}
								if (ConList3.Count == 1) {

									res = (filterdList[0] as DRAROVEL_Shape).CreateCopy();
									odd = ConList3[0] as T_Contour;
									if ((filterdList[0] as DRAROVEL_Shape).LockLevel >= DRAROVEL_Lock.gisLockShape )
									{
										 res.Lock((filterdList[0] as DRAROVEL_Shape).LockLevel);
									}
									else {
										 res.Lock(DRAROVEL_Lock.gisLockExtent);
									}
									if (odd.isClosed)
									{
										odd.setHolesEx(this);
									}
									odd.Write2Shape(ref res);
									res.Unlock();
									res.IsFixed = true;
									obj = odd;
									__Global.FreeObject(ref obj);
									odd = null;
								}
								obj = ConList3;
								__Global.FreeObject(ref obj);
								ConList3 = null;
								obj = filterdList;
								__Global.FreeObject(ref obj);
								filterdList = null;
							   }
							} else {
								ConList = new DRAROVEL_List();
								busyUsed = false;

								for (var i = 0 ; i < _shpList.Count; i++)
								{
									shape = _shpList[i] as DRAROVEL_Shape;
									shape_cpy = shape.CreateCopy();
									if (shape_cpy != null)
										ConList.Add(shape_cpy);
								}

								ConList3 = new DRAROVEL_List();
								while (true)
								{
									if ((ConList.Count & 1) == 1)
										oddShape = ConList[ConList.Count - 1] as DRAROVEL_Shape;
									else
										oddShape = null;
									Offset = ConList.Count / 2;
									I = 0;
									for (var shnr = 0 ; shnr < Offset ; ++shnr)
									{
										Ashape = ConList[I] as DRAROVEL_Shape;
										I++;
										Bshape = ConList[I] as DRAROVEL_Shape;
										I++;
										Ashape = Combine(Ashape,
															Bshape,
															DRAROVEL_TopologyCombineType.gisTopologyCombineTypeUnion);
										if (Ashape != null)
											ConList3.Add(Ashape);
										if (isBusyEvent)
										{
											args = new DRAROVEL_BusyEventArgs(inProgress, fullProgress, doBreak);
											try {
												FOnBusy(this, args);
											} finally {
												doBreak = args.Abort;
												obj = args;
												__Global.FreeObject(ref obj);
												args = null;
											}
											if (doBreak)
											{
												freeLists(ref ConList, ref ConList2, ref ConList3);
												return res;
											}
											inProgress++;
										}
									}
									if (oddShape != null)
										ConList3.Add(oddShape);
									RemoveAll(ConList);

									if (ConList3.Count <= 1)
										break;
									else
									{
										shapeOnLines = ConList;
										ConList = ConList3;
										ConList3 = shapeOnLines;
									}
								}
								obj = ConList;
								__Global.FreeObject(ref obj);
								if (isBusyEvent)
									FOnBusy(this, new DRAROVEL_BusyEventArgs(-1,-1,doBreak));
								if (ConList3.Count == 1)
									res = ConList3[0] as DRAROVEL_Shape;
								obj = ConList3;
								__Global.FreeObject(ref obj);
							}

					}
					return res;
				}
				/// <summary>
				///   Create in memory new shape, being a result as intersection operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   / Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shpA">
				///   Shape to be modified
				/// </param>
				/// <param name="_shpB">
				///   Modifier shape.
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape Intersection(DRAROVEL_Shape _shpA, DRAROVEL_Shape _shpB)
				{
					return Intersection( _shpA, _shpB, false);
				}

				/// <summary>
				///   Create in memory new shape, being a result as intersection operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   / Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shpA">
				///   Shape to be modified
				/// </param>
				/// <param name="_shpB">
				///   Modifier shape.
				/// </param>
				/// <param name="_fixshape">
				///   if true, shape will be fixed before intersection,
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape Intersection(DRAROVEL_Shape _shpA, DRAROVEL_Shape _shpB, bool _fixshape)
				{
					return Combine(_shpA, _shpB, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection, _fixshape);
				}

				/// <summary>
				///   Create in memory new shape, being a result as difference operation.
				///   Shape lock level will be leveraged to minimum DRAROVEL_Lock.Extent.
				///   /// Resulting shape will be set to DRAROVEL_Order.[Invalid] order.
				/// </summary>
				/// <param name="_shpA">
				///   Shape to be modified
				/// </param>
				/// <param name="_shpB">
				///   Modifier shape.
				/// </param>
				/// <returns>
				///   New instance.
				/// </returns>
				public DRAROVEL_Shape Difference(DRAROVEL_Shape _shpA, DRAROVEL_Shape _shpB)
				{
					return Difference(_shpA, _shpB, false);
				}
		}

}
