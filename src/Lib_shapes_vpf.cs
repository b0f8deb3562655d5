/*
 * Builds point, edge and face geometries for features from VPF-style primitive tables, and defines
 * small read-only row and column-pair holders. Each factory reads a primitive id from the
 * feature's own values and resolves the coverage directory. It opens the primitive table through
 * the feature class's file store and writes the geometry and shape type back into the same
 * SimpleFeature. The face factory starts at the face's primary edge and follows sibling edges
 * around the face. It appends each edge's coordinates in the needed direction, then closes the
 * ring.
 */
using System;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Text geometry factory.
	/// </summary>
	internal class TextGeometryFactory : VPFGeometryFactory
	{
		/// <inheritdoc/>
		internal override void CreateGeometry( VPFFeatureType _featureType, SimpleFeature _values )
		{
			// The node id comes from column 0 and the tile id from column 2. The edge and face
			// factories use columns 1 and 3, so these indexes follow each feature table's column
			// layout.
			int nodeTripletId = _values.GetValue( 0 ).AsInteger;
			String dirName = _featureType.FeatureClass.DirectoryName;
			String coveragePath = dirName;
			// When cct.pft is absent from the feature class directory, the coverage is treated as
			// tiled. The tile id from the feature's values is mapped to a subdirectory name
			// through the library tile map, trimmed, and appended to the path.
			if ( !LorlaRel.RTL.__Global.FileExists( __Global.GetPathDirSep( coveragePath ) + "cct.pft" ) )
			{
				String libraryTileId = _values.GetValue( 2 ).AsString;
				coveragePath = __Global.GetPathDirSep( coveragePath ) + LorlaRel.RTL.__Global.Trim( _featureType.FeatureClass.Coverage.VLibrary.get_TileMap( libraryTileId ) );
			}
			String filePath = __Global.GetPathDirSep( coveragePath ) + "nft.aft";
			VPFFile nodalFile = _featureType.FeatureClass.FileStore.GetFile( filePath );
			// The looked-up row is disposed once its shp_geo geometry has been handed to _values.
			using ( SimpleFeature feature = nodalFile.GetRowFromId( "tri_id", nodeTripletId ) )
			{
				DRAROVEL_Point3DList geom = feature.GetValue( "shp_geo" ).AsGeometry;
				_values.SetGeometry( geom );
			}

			_values.SetShapeType( DRAROVEL_ShapeType.gisShapeTypePoint );
		}
	}

	/// <summary>
	/// Edge geometry factory.
	/// </summary>
	internal class LineGeometryFactory : VPFGeometryFactory
	{
		/// <inheritdoc/>
		internal override void CreateGeometry( VPFFeatureType _featureType, SimpleFeature _values )
		{
			int lineTripletId = _values.GetValue( 1 ).AsInteger;
			String dirName = _featureType.FeatureClass.DirectoryName;
			String coveragePath = dirName;
			if ( !LorlaRel.RTL.__Global.FileExists( __Global.GetPathDirSep( coveragePath ) + "cct.pft" ) )
			{
				String libraryTileId = _values.GetValue( 3 ).AsString;
				coveragePath = __Global.GetPathDirSep( coveragePath ) + LorlaRel.RTL.__Global.Trim( _featureType.FeatureClass.Coverage.VLibrary.get_TileMap( libraryTileId ) );
			}
			String filePath = __Global.GetPathDirSep( coveragePath ) + "ebr.aft";
			VPFFile edgeFile = _featureType.FeatureClass.FileStore.GetFile( filePath );
			using ( SimpleFeature feature = edgeFile.GetRowFromId( "tri_id", lineTripletId ) )
			{
				DRAROVEL_Point3DList geom = feature.GetValue( "shp_geo" ).AsGeometry;
				_values.SetGeometry( geom );
			}

			_values.SetShapeType( DRAROVEL_ShapeType.gisShapeTypeArc );
		}
	}

	/// <summary>
	/// Face geometry factory.
	/// </summary>
	internal class AreaGeometryFactory : VPFGeometryFactory
	{
		/// <inheritdoc/>
		internal override void CreateGeometry( VPFFeatureType _featureType, SimpleFeature _values )
		{
			DRAROVEL_Point3D point = default( DRAROVEL_Point3D );
			DRAROVEL_Point3DList[] coord = null;
			// newPt holds the last point appended to the ring. It starts at the point that the
			// checks below treat as having no previous point.
			DRAROVEL_Point3D newPt = __Global.GisPoint3D( 0, 0, 0, 0 );
			// isForwardDirection persists across loop passes, so an edge that matches none of the
			// direction cases keeps the previous edge's direction.
			bool isForwardDirection = false;
			int faceId = _values.GetValue( 1 ).AsInteger;
			String dirName = _featureType.FeatureClass.DirectoryName;
			String coveragePath = dirName;
			if ( !LorlaRel.RTL.__Global.FileExists( __Global.GetPathDirSep( coveragePath ) + "cct.pft" ) )
			{
				String libraryTileId = _values.GetValue( 3 ).AsString;
				coveragePath = __Global.GetPathDirSep( coveragePath ) + LorlaRel.RTL.__Global.Trim( _featureType.FeatureClass.Coverage.VLibrary.get_TileMap( libraryTileId ) );
			}
			String edgeFilePath = __Global.GetPathDirSep( coveragePath ) + "ebr.aft";
			VPFFile edgeFile = _featureType.FeatureClass.FileStore.GetFile( edgeFilePath );
			String faceFilePath = __Global.GetPathDirSep( coveragePath ) + "fac.aft";
			VPFFile faceFile = _featureType.FeatureClass.FileStore.GetFile( faceFilePath );
			faceFile.Reset();
			String edgeIndexPath = __Global.GetPathDirSep( coveragePath ) + "fbr.aft";
			VPFFile edgeIndexFile = _featureType.FeatureClass.FileStore.GetFile( edgeIndexPath );
			edgeIndexFile.Reset();
			// The face file is positioned by faceId, and the row read there is used only if its
			// tri_id equals faceId.
			faceFile.SetPosition( faceId );
			using ( SimpleFeature feature = faceFile.ReadFeature() )
			{
				if ( feature != null )
				{
					// If no row is read or its tri_id differs, coord stays null and is passed as
					// is to SetGeometry.
					if ( feature.GetValue( "tri_id" ).AsInteger == faceId )
					{
						DRAROVEL_Point3DList startPoint = new DRAROVEL_Point3DList();
						int primEdgeTripletId = feature.GetValue( "fbr_tri_id" ).AsInteger;
						int link = 0;
						// The primary edge id from fbr_tri_id is looked up in fbr.aft. Its
						// table_base_addr gives the edge id where the walk starts, and link keeps
						// that id to detect when the ring has come round.
						using ( SimpleFeature lineIndexFeature = edgeIndexFile.GetRowFromId( "tri_id", primEdgeTripletId ) )
						{
							link = lineIndexFeature.GetValue( "table_base_addr" ).AsInteger;
						}

						int nextTriplet = link;
						int lastTriplet = -1;

						// A start id of zero or less skips the walk, leaving an empty ring.
						while ( nextTriplet > 0 )
						{
							using ( SimpleFeature chainFeature = edgeFile.GetRowFromId( "tri_id", nextTriplet ) )
							{
								// get next edge
								int startNodeTripletId = chainFeature.GetValue( "enode_tri_id" ).AsTripletId.GetId();
								int endNodeTripletId = chainFeature.GetValue( "rnode_tri_id" ).AsTripletId.GetId();
								int leftFaceTripletId = chainFeature.GetValue( "lface_tri_id" ).AsInteger;
								int rightFaceTripletId = chainFeature.GetValue( "rface_tri_id" ).AsInteger;

								int nextSibling = chainFeature.GetValue( "nsibling_tri_id" ).AsTripletId.GetId();
								int prevSibling = chainFeature.GetValue( "psibling_tri_id" ).AsTripletId.GetId();

								bool sameOrientation = true;

								// If this edge's enode and rnode ids both equal faceId, no
								// coordinates are added for it. Only its direction and one end
								// point are taken.
								if ( faceId == startNodeTripletId && faceId == endNodeTripletId )
								{
									sameOrientation = false;
									// lastTriplet holds the face id recorded from the previous
									// edge. If it equals this edge's lface id, the edge is taken
									// backward and its rface id becomes the new lastTriplet.
									if ( lastTriplet == leftFaceTripletId )
									{
										isForwardDirection = false;
										lastTriplet = rightFaceTripletId;
									}
									else if ( lastTriplet == rightFaceTripletId )
									{
										isForwardDirection = true;
										lastTriplet = leftFaceTripletId;
									}
									else if ( lastTriplet == -1 )
									{
										// On the first edge no previous id exists, so the lface
										// ids of the two sibling edges are compared with this
										// edge's rface id to choose the direction. If neither
										// matches, direction and lastTriplet are left unchanged.
										int prevLeftFaceTripletId;
										int nextLeftFaceTripletId;
										using ( SimpleFeature prevSiblingEdgeFeature = edgeFile.GetRowFromId( "tri_id", nextSibling ) )
										{
											prevLeftFaceTripletId = prevSiblingEdgeFeature.GetValue( "lface_tri_id" ).AsInteger;
										}

										using ( SimpleFeature nextSiblingEdgeFeature = edgeFile.GetRowFromId( "tri_id", prevSibling ) )
										{
											nextLeftFaceTripletId = nextSiblingEdgeFeature.GetValue( "lface_tri_id" ).AsInteger;
										}

										if ( prevLeftFaceTripletId == rightFaceTripletId )
										{
											isForwardDirection = true;
											lastTriplet = leftFaceTripletId;
										}
										else if ( nextLeftFaceTripletId == rightFaceTripletId )
										{
											isForwardDirection = false;
											lastTriplet = rightFaceTripletId;
										}
									}
								}
								else if ( faceId == endNodeTripletId )
								{
									isForwardDirection = false;
									lastTriplet = rightFaceTripletId;
								}
								else if ( faceId == startNodeTripletId )
								{
									isForwardDirection = true;
									lastTriplet = leftFaceTripletId;
								}

								DRAROVEL_Point3DList edgeGeom = chainFeature.GetValue( "shp_geo" ).AsGeometry;
								if ( sameOrientation )
								{
									if ( isForwardDirection )
									{
										// Forward edges are copied from last point to first, and
										// backward edges from first to last. A point equal to the
										// one just appended is skipped, so a vertex shared by
										// consecutive edges appears once. For example, backward
										// edges [A,B,C] then [C,D] give A,B,C,D.
										for ( int pointIndex = edgeGeom.Count - 1; pointIndex >= 0; pointIndex-- )
										{
											point = edgeGeom[pointIndex];
											if ( !__Global.GisIsSamePoint3D( newPt, __Global.GisPoint3D( 0, 0, 0, 0 ) ) && __Global.GisIsSamePoint3D( point, newPt ) )
											{
												newPt = point;
												continue;
											}

											startPoint.Add( point );
											newPt = point;
										}
									}
									else
									{
										var pointCount = edgeGeom.Count;
										for ( int pointIndex = 0; pointIndex < pointCount; pointIndex++ )
										{
											point = edgeGeom[pointIndex];
											if ( !__Global.GisIsSamePoint3D( newPt, __Global.GisPoint3D( 0, 0, 0, 0 ) ) && __Global.GisIsSamePoint3D( point, newPt ) )
											{
												newPt = point;
												continue;
											}

											startPoint.Add( point );
											newPt = point;
										}
									}
								}
								else
								{
									// For an edge that adds no coordinates, point is set to the
									// end chosen by direction. The ring-closing test after the
									// loop uses this value.
									if ( isForwardDirection )
									{
										point = edgeGeom[0];
									}
									else
									{
										point = edgeGeom[edgeGeom.Count - 1];
									}
								}

								int nextEdge;
								// The next edge is the nsibling id when going forward and the
								// psibling id when going backward.
								if ( isForwardDirection )
								{
									nextEdge = nextSibling;
								}
								else
								{
									nextEdge = prevSibling;
								}

								// Coming back to the start edge id ends the loop by setting
								// nextTriplet to 0.
								if ( nextEdge == link )
								{
									nextTriplet = 0;
								}
								else
								{
									nextTriplet = nextEdge;
								}
							}
						}

						// point holds the last point visited. If it differs from the ring's first
						// point, the first point is appended to close the ring, and an empty ring
						// stays empty.
						if ( startPoint.Count > 0 && !__Global.GisIsSamePoint3D( point, startPoint[0] ) )
						{
							//create closed ring
							startPoint.Add( startPoint[0] );
						}

						// coord is grown by one slot and the ring is stored at its end. coord is
						// null on entry here, so the result holds a single ring.
						int coordCount = ( coord != null ) ? ( ( System.Array )coord ).Length : 0;
						LorlaRel.RTL.__Global.SetLength( ref coord, coordCount + 1 );
						coord[coordCount] = startPoint;
					}
				}
			}

			_values.SetGeometry( coord );
			_values.SetShapeType( DRAROVEL_ShapeType.gisShapeTypePolygon );
		}
	}

	/// <summary>
	/// Holds two VPFColumn references together. The constructor only stores them.
	/// </summary>
	internal class ColumnPair
	{
		internal VPFColumn column1;
		internal VPFColumn column2;
		public ColumnPair( VPFColumn _c1, VPFColumn _c2 )
		{
			column1 = _c1;
			column2 = _c2;
		}
	}

	/// <summary>
	/// Row holding an offset and a size that are set at construction and exposed read-only.
	/// </summary>
	internal class VariableIndexRow : VPFRow
	{
		private int FOffset;
		private int FSize;
		public VariableIndexRow( int _offset, int _size )
		{
			FOffset = _offset;
			FSize = _size;
		}

		public int Offset
		{
			get
			{
				return FOffset;
			}
		}

		public int Size
		{
			get
			{
				return FSize;
			}
		}
	}

	/// <summary>
	/// Row pairing an id with an extent. Both are set at construction and exposed read-only.
	/// </summary>
	internal class MbrIndexRow : VPFRow
	{
		private int FId;
		private DRAROVEL_Extent FExtent;
		public MbrIndexRow( int _id, double _xmin, double _ymin, double _xmax, double _ymax )
		{
			FId = _id;
			// The coordinates are passed to GisExtent in the order xmin, ymin, xmax, ymax, exactly
			// as received.
			FExtent = __Global.GisExtent( _xmin, _ymin, _xmax, _ymax );
		}

		public int Id
		{
			get
			{
				return FId;
			}
		}

		public DRAROVEL_Extent Extent
		{
			get
			{
				return FExtent;
			}
		}
	}
}
