/*
 * Rescales, builds, frees and draws the Direct3D 9 geometry of a 3D viewer: vector tiles in four
 * mesh groups (CW, CR, TW, TR), line tiles, labels, and the DEM, wall and TIN meshes.
 * scaleVectorHeights changes heights in place. It locks each vertex buffer, rewrites Z and writes
 * the vertices back, using vTLBufCW/vTLBufTW as scratch copies and arVectPolyRoofC/T as the stored
 * per-vertex heights. The add* helpers split strips, lists and alternate sequences into triangles
 * or segments and pass each one to add3DS_3orT_colorVertex, addTex3DS_3vertex or
 * ogl_polyline_vertices. releaseMeshes frees every mesh array, empties the per-tile and
 * transparency arrays and resets the counters and current-texture state, so the draw methods then
 * find no tiles. drawDemMeshes and drawTinMeshes call DrawSubset(0) per tile, choosing textures
 * per group and alpha blending per tile.
 */
using System;
using System.IO;
using LorlaRel.RTL;
using LorlaRel.NDK;
using SharpDX;
using SharpDX.Direct3D9;
using LorlaRel.D3D;

namespace LorlaRel.NDK
{
	internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
	{
		/// <summary>
		/// For internal use only.
		/// </summary>
		private void scaleVectorHeights( double _scale )
		{
			// Multiplies the current heights by _scale, so repeated calls compound: scaling by 2
			// and then by 2 again leaves heights four times the original. Scaling by 1/2
			// afterwards undoes a scale of 2. CW and TW meshes scale from each wall's own bottom
			// vertex. CR and TR meshes use the heights stored in arVectPolyRoofC/T. Line tiles and
			// labels are edited in managed arrays and not in GPU buffers.
			int j ;
			int k ;
			int start ;
			int pos ;
			int vertCount ;
			int sameCount ;
			bool first ;
			float bottomA ;
			float topA ;
			float bottomB ;
			float topB ;
			float delta ;
			DataStream texStream ;
			T_textureVertex[ ] texVerts ;
			DataStream colorStream ;
			T_colorVertex[ ] colorVerts ;
			int last ;
			int lastVert ;
			int next ;
			int labelCount ;

			if ( meshVectTilesCounterCW > 0 )
			{
				j = 0 ;
				 // Each do-while with last++ visits indices 0 to counter-1 exactly once. The outer
				 // counter > 0 test is what keeps the do body from running on an empty array.
				 last = meshVectTilesCounterCW - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						vertCount = meshVectTilesCW[j].GetNumVertices( ) ;
						meshVectTilesCW[j].LockVertexBuffer
							( LockFlags.NoSystemLock, out colorStream ) ;
						// The vertices are copied into vTLBufCW.TriLst so that reads in the loop
						// below see the original heights. That scratch array must hold at least
						// vertCount entries, or Array.Copy throws.
						colorVerts = colorStream.ReadRange< T_colorVertex >( vertCount ) ;
						System.Array.Copy( colorVerts,
							vTLBufCW.TriLst, colorVerts.Length ) ;
						// Vertices come in groups of six, two triangles per quad, so vertCount
						// must be a multiple of six or k+5 runs past the array. Vertices k and k+1
						// are the bottom and top of one edge, and k+4 and k+5 are the bottom and
						// top of the other edge.
						for( k = 0 ; k <= vertCount - 1 ; k += 6 )
						{
							bottomA = vTLBufCW.TriLst[ k ].P.Z ;
							topA = vTLBufCW.TriLst[ k + 1 ].P.Z ;

							bottomB = vTLBufCW.TriLst[ k + 4 ].P.Z ;
							topB = vTLBufCW.TriLst[ k + 5 ].P.Z ;

							// Example: bottomA = 10, topA = 30, _scale = 2 gives delta = 40, so
							// the new top is 50. The bottom never moves.
							delta = ( float )( ( topA - bottomA ) * _scale ) ;
							vTLBufCW.TriLst[ k ].P.Z = bottomA ;
							vTLBufCW.TriLst[ k + 1 ].P.Z = vTLBufCW.TriLst[ k ].P.Z + delta ;
							// Vertices k+3 and k+2 are the copies of the A top and the B bottom in
							// the second triangle. They are set to match so the two triangles stay
							// joined after the edges stretch.
							vTLBufCW.TriLst[ k + 3 ].P.Z = vTLBufCW.TriLst[ k + 1 ].P.Z ;

							delta = ( float )( ( topB - bottomB ) * _scale ) ;
							vTLBufCW.TriLst[ k + 4 ].P.Z = bottomB ;
							vTLBufCW.TriLst[ k + 5 ].P.Z = vTLBufCW.TriLst[ k + 4 ].P.Z + delta ;
							vTLBufCW.TriLst[ k + 2 ].P.Z = vTLBufCW.TriLst[ k + 4 ].P.Z ;
						}
						 lastVert = vertCount - 1 ;
						// Only Z is copied back into colorVerts, so each vertex keeps its read X,
						// Y and its other fields.
						for( k = 0 ; k <= lastVert ; k ++ )
							colorVerts[ k ].P.Z = vTLBufCW.TriLst[ k ].P.Z ;

						// ReadRange advanced the stream, so it is rewound before writing. Without
						// this the write would land after the data that was read.
						colorStream.Seek( 0, SeekOrigin.Begin ) ;
						colorStream.WriteRange< T_colorVertex >( colorVerts ) ;

						meshVectTilesCW[ j ].UnlockVertexBuffer( ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
			}

			if ( meshVectTilesCounterCR > 0 )
			{
				j = 0 ;
				 last = meshVectTilesCounterCR - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						vertCount = meshVectTilesCR[j].GetNumVertices( ) ;
						meshVectTilesCR[j].LockVertexBuffer
							( LockFlags.NoSystemLock, out colorStream ) ;
						// These meshes have no scratch copy. Each vertex instead uses its own
						// stored height in arVectPolyRoofC[j][k], so that array must have a row
						// per mesh and an entry per vertex.
						colorVerts = colorStream.ReadRange< T_colorVertex >( vertCount ) ;

						 lastVert = vertCount - 1 ;
						for( k = 0 ; k <= lastVert ; k ++ )
						{
							// The stored height is removed and its scaled value is added back.
							// Example: Z = 25 and stored = 15 give base 10. With _scale = 2, Z
							// becomes 40 and the stored height becomes 30, so a later call with
							// 0.5 brings Z back to 25.
							colorVerts[ k ].P.Z = ( float )( colorVerts[ k ].P.Z - arVectPolyRoofC[j] [ k ] +
								arVectPolyRoofC[j] [ k ] * _scale ) ;
							arVectPolyRoofC[j] [ k ] =  ( float )( arVectPolyRoofC[j] [ k ] * _scale ) ;
						}
						colorStream.Seek( 0, SeekOrigin.Begin ) ;
						colorStream.WriteRange< T_colorVertex >( colorVerts ) ;

						meshVectTilesCR[ j ].UnlockVertexBuffer( ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
			}

			// Same six-vertex edge scaling as the CW block, for textured vertices, with vTLBufTW
			// as scratch.
			if ( meshVectTilesCounterTW > 0 )
			{
				j = 0 ;
				 last = meshVectTilesCounterTW - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						vertCount = meshVectTilesTW[j].GetNumVertices( ) ;
						meshVectTilesTW[j].LockVertexBuffer
							( LockFlags.NoSystemLock, out texStream ) ;
						texVerts = texStream.ReadRange< T_textureVertex >( vertCount ) ;
						System.Array.Copy( texVerts,
							vTLBufTW.TriLst, texVerts.Length ) ;

						for( k = 0 ; k <= vertCount - 1 ; k += 6 )
						{
							bottomA = vTLBufTW.TriLst[ k ].P.Z ;
							topA = vTLBufTW.TriLst[ k + 1 ].P.Z ;

							bottomB = vTLBufTW.TriLst[ k + 4 ].P.Z ;
							topB = vTLBufTW.TriLst[ k + 5 ].P.Z ;

							delta = ( float )( ( topA - bottomA ) * _scale ) ;
							vTLBufTW.TriLst[ k ].P.Z = bottomA ;
							vTLBufTW.TriLst[ k + 1 ].P.Z = vTLBufTW.TriLst[ k ].P.Z + delta ;
							vTLBufTW.TriLst[ k + 3 ].P.Z = vTLBufTW.TriLst[ k + 1 ].P.Z ;

							delta = ( float )( ( topB - bottomB ) * _scale ) ;
							vTLBufTW.TriLst[ k + 4 ].P.Z = bottomB ;
							vTLBufTW.TriLst[ k + 5 ].P.Z = vTLBufTW.TriLst[ k + 4 ].P.Z + delta ;
							vTLBufTW.TriLst[ k + 2 ].P.Z = vTLBufTW.TriLst[ k + 4 ].P.Z ;
						}

						 lastVert = vertCount - 1 ;
						for( k = 0 ; k <= lastVert ; k ++ )
							texVerts[ k ].P.Z = vTLBufTW.TriLst[ k ].P.Z ;

						texStream.Seek( 0, SeekOrigin.Begin ) ;
						texStream.WriteRange< T_textureVertex >( texVerts ) ;

						meshVectTilesTW[ j ].UnlockVertexBuffer( ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
			}

			// Same stored-height scaling as the CR block, for textured vertices, with
			// arVectPolyRoofT.
			if ( meshVectTilesCounterTR > 0 )
			{
				j = 0 ;
				 last = meshVectTilesCounterTR - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						vertCount = meshVectTilesTR[j].GetNumVertices( ) ;
						meshVectTilesTR[j].LockVertexBuffer
							( LockFlags.NoSystemLock, out texStream ) ;
						texVerts = texStream.ReadRange< T_textureVertex >( vertCount ) ;

						 lastVert = vertCount - 1 ;
						for( k = 0 ; k <= lastVert ; k ++ )
						{
							texVerts[ k ].P.Z = ( float )( texVerts[ k ].P.Z - arVectPolyRoofT[j] [ k ] +
								arVectPolyRoofT[j] [ k ] * _scale ) ;
							arVectPolyRoofT[j] [ k ] =  ( float )( arVectPolyRoofT[j] [ k ] * _scale ) ;
						}
						texStream.Seek( 0, SeekOrigin.Begin ) ;
						texStream.WriteRange< T_textureVertex >( texVerts ) ;

						meshVectTilesTR[ j ].UnlockVertexBuffer( ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
			}

			// Each line tile is walked as runs of vertical segments: pairs with equal X and Y,
			// where the second vertex is the top. Each run is followed by the segments that join
			// the tops. Only the Z of the tops and of the joining vertices changes.
			if ( meshLineTilesCounter > 0 )
			{
				j = 0 ;
				 last = meshLineTilesCounter - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						vertCount = meshLineTiles[j].Count ;

						pos = 0 ;
						start = 0 ;
						do
						{
							// Counts the vertices, two per pair, of the consecutive vertical pairs
							// starting at pos. It stops at the first pair whose ends differ in X
							// or Y, or at the end of the buffer.
							sameCount = 0 ;
							do
							{
								if ( ( meshLineTiles[j].Buffer[pos].P.X
									== meshLineTiles[j].Buffer[pos+1].P.X ) &&
									( meshLineTiles[j].Buffer[pos].P.Y
									== meshLineTiles[j].Buffer[pos+1].P.Y ) )
									sameCount += 2 ;
								else
									break ;
								pos += 2 ;
							} while(  pos < vertCount ) ;

							// If no vertical pair starts here, next is set past the end. The rest
							// of this tile is then left unscaled.
							if ( sameCount == 0 )
								 next = vertCount ;
							else
							{
								// sameCount cannot exceed vertCount - start, so this branch is
								// only reached when start is 0 and the whole tile is vertical
								// pairs with nothing joining their tops.
								if ( sameCount == vertCount )
								{
									
									 for( k = 0 ; k <= sameCount - 1 ; k += 2 )
										{
											delta = ( float )( ( meshLineTiles[j].Buffer[k+1].P.Z
												- meshLineTiles[j].Buffer[k].P.Z ) * _scale ) ;
											meshLineTiles[j].Buffer[k+1].P.Z = meshLineTiles[j].Buffer[k].P.Z + delta ;
										}
									 // After the loop k equals sameCount, which is vertCount, so
									 // the break below ends this tile.
									 next = k ;
								}
								else
								{
									first = true ;
									 // Example with three vertical pairs at start 0 (sameCount 6,
									 // vertices 0–5): the joining segments are 6–7, 8–9 and 10–11.
									 // The first top goes to 6 and 11, the second to 7 and 8, and
									 // the third to 9 and 10. These form a closed loop through the
									 // three tops.
									 for( k = start ; k <= start + sameCount - 1 ; k += 2 )
										{
											delta = ( float )( ( meshLineTiles[j].Buffer[k+1].P.Z
												- meshLineTiles[j].Buffer[k].P.Z ) * _scale ) ;
											meshLineTiles[j].Buffer[k+1].P.Z = meshLineTiles[j].Buffer[k].P.Z + delta ;
											if ( first )
											{
												meshLineTiles[j].Buffer[k+sameCount].P.Z = meshLineTiles[j].Buffer[k+1].P.Z ;
												meshLineTiles[j].Buffer[k+2*sameCount-1].P.Z =
													meshLineTiles[j].Buffer[k+1].P.Z ;
												first = false ;
											}
											else
											{
												meshLineTiles[j].Buffer[k-1+sameCount].P.Z = meshLineTiles[j].Buffer[k+1].P.Z ;
												meshLineTiles[j].Buffer[k+sameCount].P.Z = meshLineTiles[j].Buffer[k+1].P.Z ;
											}
										}
									 // Skips the run and its equal-length block of joining
									 // vertices, and continues with the next run.
									 next = start + 2 * sameCount ;
								}
							}
							if ( next >= vertCount )
								break ;

							start = next ;
							pos = start ;
						} while(  true ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
			}

			// Labels use the same bottom-relative rule as the walls. LabelZ moves to LabelB +
			// (LabelZ - LabelB) * _scale, so LabelB stays fixed.
			if ( labelInfo != null )
				labelCount = labelInfo.Length ;
			else
				labelCount = 0 ;
			if ( labelCount - 1 >= 0 )
			{
				j = 0 ;
				if ( labelInfo != null )
					 last = labelInfo.Length ;
				else
					 last = 0 ;
				last = last - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						delta = ( float )( ( labelInfo[j].LabelZ -
							labelInfo[j].LabelB ) * _scale ) ;
						labelInfo[j].LabelZ = labelInfo[j].LabelB + delta ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void addColorTriangleStrip(
			bool _reversed,
			T_colorVertex[] _vertices,
			int _count
		)
		{
			// Emits _count overlapping triangles (i, i+1, i+2), so _vertices needs at least _count
			// + 2 entries. The ref conditional passes the vTLBufCR or vTLBufCW field itself, so
			// the callee updates that buffer and not a copy.
			T_colorVertex v1 ;
			T_colorVertex v2 ;
			T_colorVertex v3 ;
			int i ;

			for( i = 0 ; i <= _count - 1 ; i ++ )
			{
				v1 = _vertices[i] ;
				v2 = _vertices[i+1] ;
				v3 = _vertices[i+2] ;
				add3DS_3orT_colorVertex( _reversed,
					ref ( _reversed ? ref vTLBufCR : ref vTLBufCW),
					v1, v2, v3 ) ;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void addColorTriangleList(
			bool _reversed,
			T_colorVertex[] _vertices,
			int _count
		)
		{
			// Emits _count separate triangles from consecutive groups of three, so _vertices needs
			// 3 * _count entries. The reversed flag selects vTLBufCR, otherwise vTLBufCW.
			T_colorVertex v1 ;
			T_colorVertex v2 ;
			T_colorVertex v3 ;
			int i ;
			int idx ;

			idx = 0 ;
			for( i = 0 ; i <= _count - 1 ; i ++ )
			{
				v1 = _vertices[idx] ;
				v2 = _vertices[idx+1] ;
				v3 = _vertices[idx+2] ;
				add3DS_3orT_colorVertex( _reversed,
					ref ( _reversed ? ref vTLBufCR : ref vTLBufCW),
					v1, v2, v3 ) ;
				idx += 3 ;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void addTextureTriangleStrip(
			bool _reversed, 
			T_textureVertex[] _vertices, 
			int _count
		)
		{
			// Textured form of the strip split: triangles (i, i+1, i+2) go to vTLBufTR when
			// reversed, otherwise to vTLBufTW.
			T_textureVertex v1 ;
			T_textureVertex v2 ;
			T_textureVertex v3 ;
			int i ;

			for( i = 0 ; i <= _count - 1 ; i ++ )
			{
				v1 = _vertices[i] ;
				v2 = _vertices[i+1] ;
				v3 = _vertices[i+2] ;
				addTex3DS_3vertex( _reversed,
					ref ( _reversed ? ref vTLBufTR : ref vTLBufTW),
					v1, v2, v3 ) ;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void addTextureTriangleList(
			bool _reversed,
			T_textureVertex[] _vertices,
			int _count
		)
		{
			// Textured form of the list split, three vertices per triangle, going to vTLBufTR or
			// vTLBufTW.
			T_textureVertex v1 ;
			T_textureVertex v2 ;
			T_textureVertex v3 ;
			int i ;
			int idx ;

			idx = 0 ;
			for( i = 0 ; i <= _count - 1 ; i ++ )
			{
				v1 = _vertices[idx] ;
				v2 = _vertices[idx+1] ;
				v3 = _vertices[idx+2] ;
				addTex3DS_3vertex( _reversed,
					ref ( _reversed ? ref vTLBufTR : ref vTLBufTW),
					v1, v2, v3 ) ;
				idx += 3 ;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void addLineList(
			T_colorVertex[] _vertices,
			int _count
		)
		{
			// Emits _count independent segments from pairs (2i, 2i+1), so _vertices needs 2 *
			// _count entries.
			int i ;
			int idx ;
			T_colorVertex v1 ;
			T_colorVertex v2 ;

			for( i = 0 ; i <= _count - 1 ; i ++ )
			{
				 idx  = i * 2 ;
				v1 = _vertices[idx] ;
				v2 = _vertices[idx+1] ;
				ogl_polyline_vertices( v1, v2 ) ;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void addLineStrip(
			T_colorVertex[] _vertices,
			int _count
		)
		{
			// Emits _count connected segments (i, i+1), so _vertices needs _count + 1 entries.
			int i ;
			T_colorVertex v1 ;
			T_colorVertex v2 ;

			for( i = 0 ; i <= _count - 1 ; i ++ )
			{
				v1 = _vertices[i] ;
				v2 = _vertices[i+1] ;
				ogl_polyline_vertices( v1, v2 ) ;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void addAlternateLines(
			T_colorVertex[] _vertices,
			int _count
		)
		{
			// Joins every second vertex: 0–2, 2–4, and so on. Example: _count = 6 gives 0–2 and
			// 2–4, while _count = 7 also gives 4–6. Because this is a do-while, the 0–2 segment is
			// always drawn, so _vertices needs at least three entries.
			int i ;
			T_colorVertex v1 ;
			T_colorVertex v2 ;

			i = 0 ;
			do
			{
				v1 = _vertices[i] ;
				v2 = _vertices[i+2] ;
				ogl_polyline_vertices( v1, v2 ) ;
				i += 2 ;
			} while( !( i + 2 > _count - 1 ) ) ;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void releaseMeshes(
		)
		{
			// Each mesh group is released, then its array is emptied and its counter zeroed. The
			// size computations near the end rely on those counters already being 0.
			int last ;
			int j ;
			object obj ;

			// double meshes
			if ( meshDemTilesCounter > 0 )
			{
				j = 0 ;
				 last = meshDemTilesCounter - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						// The element goes through an object variable because ReleaseInterface
						// takes a ref object. The result is cast back and stored, so the array
						// slot holds whatever the call left.
						obj = meshDemTiles[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshDemTiles[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshDemTiles,
					 0 ) ;
				meshDemTilesCounter = 0 ;
			}

			// double meshes
			if ( meshWallTilesCounter > 0 )
			{
				j = 0 ;
				 last = meshWallTilesCounter - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshWallTiles[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshWallTiles[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshWallTiles,
					 0 ) ;
				meshWallTilesCounter = 0 ;
			}

			// simple meshes color

			if ( meshTinTilesCounterC > 0 )
			{
				j = 0 ;
				 last = meshTinTilesCounterC - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshTinTilesC[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshTinTilesC[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshTinTilesC,
					 0 ) ;
				meshTinTilesCounterC = 0 ;
			}

			// simple meshes texture
			if ( meshTinTilesCounterT > 0 )
			{
				j = 0 ;
				 last = meshTinTilesCounterT - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshTinTilesT[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshTinTilesT[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshTinTilesT,
					 0 ) ;
				meshTinTilesCounterT = 0 ;
			}

			// color patched  meshes
			if ( meshMPatchTilesCounterC > 0 )
			{
				j = 0 ;
				 last = meshMPatchTilesCounterC - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshMPatchTilesC[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshMPatchTilesC[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshMPatchTilesC,
					 0 ) ;
				meshMPatchTilesCounterC = 0 ;
			}

			// texture patched  meshes
			if ( meshMPatchTilesCounterT > 0 )
			{
				j = 0 ;
				 last = meshMPatchTilesCounterT - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshMPatchTilesT[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshMPatchTilesT[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshMPatchTilesT,
					 0 ) ;
				meshMPatchTilesCounterT = 0 ;
			}

			// color reverse walls
			if ( meshVectTilesCounterCR > 0 )
			{
				j = 0 ;
				 last = meshVectTilesCounterCR - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshVectTilesCR[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshVectTilesCR[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshVectTilesCR,
					 0 ) ;
				meshVectTilesCounterCR = 0 ;
			}

			// color traditional walls

			if ( meshVectTilesCounterCW > 0 )
			{
				j = 0 ;
				 last = meshVectTilesCounterCW - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshVectTilesCW[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshVectTilesCW[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshVectTilesCW,
					 0 ) ;
				meshVectTilesCounterCW = 0 ;
			}

			// texture reverse walls

			if ( meshVectTilesCounterTR > 0 )
			{
				j = 0 ;
				 last = meshVectTilesCounterTR - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshVectTilesTR[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshVectTilesTR[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshVectTilesTR,
					 0 ) ;
				meshVectTilesCounterTR = 0 ;
			}

			// texture traditional walls
			if ( meshVectTilesCounterTW > 0 )
			{
				j = 0 ;
				 last = meshVectTilesCounterTW - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						obj = meshVectTilesTW[ j ] ;
						LorlaRel.RTL.__Global.ReleaseInterface( ref obj ) ;
						meshVectTilesTW[ j ] = ( Mesh )( obj ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}
				LorlaRel.RTL.__Global.SetLength( ref meshVectTilesTW,
					 0 ) ;
				meshVectTilesCounterTW = 0 ;
			}

			// lines
			if ( meshLineTilesCounter > 0 )
			{
				j = 0 ;
				 last = meshLineTilesCounter - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						// Line and point tiles hold managed buffers with no interface to release.
						// Each buffer is emptied before the outer array is.
						LorlaRel.RTL.__Global.SetLength( ref
							meshLineTiles[ j ].Buffer, 0 ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}

				LorlaRel.RTL.__Global.SetLength( ref meshLineTiles,
					 0 ) ;
				meshLineTilesCounter = 0 ;
			}

			// points
			if ( meshPointTilesCounter > 0 )
			{
				j = 0 ;
				 last = meshPointTilesCounter - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						LorlaRel.RTL.__Global.SetLength( ref
							meshPointTiles[ j ].Buffer, 0 ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}

				LorlaRel.RTL.__Global.SetLength( ref meshPointTiles,
					 0 ) ;
				meshPointTilesCounter = 0 ;
			}

			if ( bufSelInfoCounter > 0 )
			{
				j = 0 ;
				 last = bufSelInfoCounter - 1 ;
				if ( j <= last )
				{
					 last++ ;
					do
					{
						LorlaRel.RTL.__Global.SetLength( ref
							arBufSelInfo[ j ].ShpInfo, 0 ) ;
						j ++ ;
					} while( !( j == last ) ) ;
				}

				LorlaRel.RTL.__Global.SetLength( ref arBufSelInfo,
					 0 ) ;
				bufSelInfoCounter = 0 ;
			}

			if ( vectorTilesInfoCounter > 0 )
			{
				LorlaRel.RTL.__Global.SetLength( ref arVectorTilesInfo,
					 0 ) ;
				vectorTilesInfoCounter = 0 ;
			}

			// The per-tile transparency arrays are emptied together with the meshes they index.
			// drawTinMeshes reads TCT and TTT by tile number.
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.TCT,
				 0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.TTT,
				 0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.MPC,
				 0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.MPT,
				 0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.PCTR,
				0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.PCTW,
				0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.PTTR,
				0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.PTTW,
				0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.LT,
				0 ) ;
			LorlaRel.RTL.__Global.SetLength( ref transpInfo.PT,
				0 ) ;

			shpNo = 0 ;

			// The vertex list is resized to curVLSize and not to 0, and its recorded size is set
			// to match.
			LorlaRel.RTL.__Global.SetLength( ref  curVLlist, curVLSize ) ;
			 curVLListSize = curVLSize ;
			 curMeshTexR = null ;
			 curMeshTexW = null ;
			 curMeshSubset = -1 ;
			 lastMeshSubsetR = -1 ;
			 lastMeshSubsetW = -1 ;
			// The tile counters were zeroed above, so these info arrays are sized from 0 + 1 and
			// 0.
			LorlaRel.RTL.__Global.SetLength( ref meshTileInfoR,
				meshVectTilesCounterTR + 1,
				0
			) ;
			LorlaRel.RTL.__Global.SetLength( ref meshTileInfoW,
				meshVectTilesCounterTW + 1,
				0
			) ;
			LorlaRel.RTL.__Global.SetLength( ref mpatchTileInfo,
				meshMPatchTilesCounterT + 1,
				0
			) ;
			 mpatchSubsetCounter = -1 ;
			 arVectPolyRoofCounterC = 0 ;
			// The stored height arrays for CR and TR meshes are reset to a single row of fixed
			// length, with their counters at 0.
			LorlaRel.RTL.__Global.SetLength( ref arVectPolyRoofC,
				1
			) ;
			LorlaRel.RTL.__Global.SetLength( ref arVectPolyRoofC [ 0 ],
				58248
			) ;
			 arVectPolyRoofCounterT = 0 ;
			LorlaRel.RTL.__Global.SetLength( ref arVectPolyRoofT,
				1
			) ;
			LorlaRel.RTL.__Global.SetLength( ref arVectPolyRoofT [ 0 ],
				58248
			) ;

			clearTileBuffers( ) ;

			// Cleared last, after all the mesh state above has been reset.
			demMeshExists = false ;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private void drawDemMeshes(
		)
		{
			// Draws the DEM tiles in two texture groups split at meshDemDetailIndex, then draws
			// the wall tiles. Example: 10 tiles and index 4 draw tiles 0–3 with pdataTEX_r and
			// tiles 4–9 with pdataTEX_d. When imageTexture is false, both groups use pdataTEX_w.
			int i, k, m ;

			// Nothing is drawn and no texture is changed when no terrain or wall tiles exist.
			if( meshDemTilesCounter == 0 && meshWallTilesCounter == 0 ) return ;

			if ( meshDemTilesCounter > 0 )
			{
				if ( imageTexture )
					pD3DDevice.SetTexture( 0, pdataTEX_r ) ;
				else
					pD3DDevice.SetTexture( 0, pdataTEX_w ) ;

				// If meshDemDetailIndex is 0, m is -1 and the first group draws nothing.
				i = meshDemDetailIndex - 1 ;
				k = 0 ;
				m = i ;
				if ( k <= m )
				{
					 m++ ;
					do
					{
						meshDemTiles[k].DrawSubset( 0 ) ;
						k ++ ;
					} while( !( k == m ) ) ;
				}
			}

			// This group runs only when some tiles lie at or past the split index.
			if ( meshDemDetailIndex < meshDemTilesCounter )
			{
				if ( imageTexture )
					pD3DDevice.SetTexture( 0, pdataTEX_d ) ;
				else
					pD3DDevice.SetTexture( 0, pdataTEX_w ) ;

				i = meshDemTilesCounter - 1 ;
				k = meshDemDetailIndex ;
				m = i ;
				if ( k <= m )
				{
					 m++ ;
					do
					{
						meshDemTiles[k].DrawSubset( 0 ) ;
						k ++ ;
					} while( !( k == m ) ) ;
				}
			}

			if ( meshWallTilesCounter > 0 )
			{
				// The wall texture is bound only when it exists, otherwise the previously bound
				// texture stays in use.
				if ( pdataTEX_w != null )
					pD3DDevice.SetTexture( 0, pdataTEX_w ) ;

				i = meshWallTilesCounter - 1 ;
				k = 0 ;
				m = i ;
				if ( k <= m )
				{
					 m++ ;
					do
					{
						meshWallTiles[k].DrawSubset( 0 ) ;
						k ++ ;
					} while( !( k == m ) ) ;
				}

				// After the walls, the texture selected by curTEX is bound again: 1 picks
				// pdataTEX_r and 2 picks pdataTEX_d. Any other value leaves the wall texture
				// bound.
				switch( curTEX )
				{
					case 1 :
						pD3DDevice.SetTexture( 0, pdataTEX_r ) ;
						break ;
					case 2 :
						pD3DDevice.SetTexture( 0, pdataTEX_d ) ;
						break ;
					default:
						break ;
				}
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		private unsafe void drawTinMeshes(
		)
		{
			// Draws the color TIN tiles and then the textured ones. TCT and TTT must have an entry
			// for each tile of their group.
			int i, last ;

			if ( meshTinTilesCounterC > 0 )
			{
				i = 0 ;
				 last = meshTinTilesCounterC - 1 ;
				if ( i <= last )
				{
					 last++ ;
					do
					{
						// Alpha blending is a device render state that persists, so it is set for
						// every tile. A value of 255 turns blending off, and any other value goes
						// through SetDiffuseAlphaBlend. The last tile's state remains after the
						// method returns.
						if ( transpInfo.TCT[ i ] != 255 )
							SetDiffuseAlphaBlend(
								) ;
						else
							pD3DDevice.SetRenderState(
								RenderState.AlphaBlendEnable,
								0 ) ;
						meshTinTilesC[i].DrawSubset( 0 ) ;
						i ++ ;
					} while( !( i == last ) ) ;
				}
			}

			if ( meshTinTilesCounterT > 0 )
			{
				// The stride comes from sizeof(T_textureVertex), which is why the method is
				// unsafe. The FVF declares position, normal, diffuse and one texture coordinate
				// set.
				pD3DDevice.SetStreamSource( 0, pdataVB,
					0, sizeof( T_textureVertex ) ) ;
				pD3DDevice.SetFVF( VertexFormat.Position | VertexFormat.Normal |
					VertexFormat.Diffuse | VertexFormat.Texture1 ) ;
				if ( pdataTEX_t != null )
					pD3DDevice.SetTexture( 0, pdataTEX_t ) ;

				i = 0 ;
				 last = meshTinTilesCounterT - 1 ;
				if ( i <= last )
				{
					 last++ ;
					do
					{
						if ( transpInfo.TTT[ i ] != 255 )
							SetDiffuseAlphaBlend(
								) ;
						else
							pD3DDevice.SetRenderState(
								RenderState.AlphaBlendEnable,
								0 ) ;
						meshTinTilesT[i].DrawSubset( 0 ) ;
						i ++ ;
					} while( !( i == last ) ) ;
				}
			}
		}
	}
}
