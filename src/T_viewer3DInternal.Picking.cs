/*
 * Runs pick-ray hit tests and selection highlighting for a Direct3D9 3D viewer. The mesh scanners
 * lock each mesh's vertex buffer, read its vertices and pass triangles to intersectTriangleEx.
 * intersectTriangleEx keeps the nearest hit in the shared ref parameters. The point and line
 * scanners test vector tile vertices against the ray origin vPickRayOrig with checkEdgeDistance,
 * keeping the closest result within far_dist. _pickLayer turns a hit buffer and vertex index back
 * into a layer, shape uid and part through the arBufSelInfo table. _updateEBoldParams and
 * _updateEBoldColors use that same table to find a shape's vertex range and recolor it.
 */
namespace LorlaRel.NDK
{
	using System;
	using SharpDX;
	using SharpDX.Direct3D9;
	using LorlaRel.D3D;
	using LorlaRel.RTL;
	internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
	{
		/// <summary>
		/// For each of the first mesh_count meshes, this locks the vertex buffer, copies its
		/// vertices into triangles.TriLst and tests each group of three vertices as one triangle of
		/// a list. It returns true if any test hit. ppData, ppv and out_numVerty keep the values of
		/// the last mesh.
		/// </summary>
		private bool _getColorVertexes( int mesh_count, SharpDX.Direct3D9.Mesh[]  meshs, T_triangleListBuffer triangles, ref int out_numVerty, ref SharpDX.DataStream ppData, ref NDK.T_colorVertex[]  ppv, ref float xf1, ref float yf1, ref float zf1, ref float xf2, ref float yf2, ref int side, ref int check_clipping, ref float min_dist_since, ref NDK.DRAROVEL_Point3D pt3D, float fr_x, SharpDX.Vector3 P, float max_dist_since, bool is_grid )
		{
			int i = 0;
			bool Result = false;

			// A zero or negative count returns false and leaves every ref argument untouched.
			if( mesh_count <= 0 )
				return Result;

			i = 0;
			// i runs from 0 to mesh_count - 1, so meshs needs at least mesh_count entries.
			while( !( i > mesh_count - 1 ) )
			{
				out_numVerty = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshs[ i ] );
				// Each lock is paired with the UnlockVertexBuffer call below before the next mesh
				// is locked.
				LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer( meshs[ i ], SharpDX.Direct3D9.LockFlags.NoSystemLock, out ppData );
				ppv = ppData.ReadRange< NDK.T_colorVertex> ( out_numVerty );

				// Array.Copy throws if TriLst is shorter than the mesh's vertex count, so the
				// buffer must be sized for the largest mesh.
				Array.Copy( ppv, triangles.TriLst, ppv.Length );

				int j = 0;
				// The do-while tests a triangle before it checks the count. With 6 vertices it
				// tests j = 0 and j = 3, then stops at j = 6.
				do
				{
					// Result is never reset by a later miss, so it means "at least one hit". The
					// mesh index i and the first vertex index j go along with each triangle.
					if( intersectTriangleEx( triangles.TriLst[ j ].P, triangles.TriLst[ j + 1 ].P, triangles.TriLst[ j + 2 ].P, i, j, ref xf1, ref yf1, ref zf1, ref xf2, ref yf2, ref side, ref check_clipping, ref min_dist_since, ref pt3D, fr_x, P, max_dist_since, is_grid ) )
						Result = true;
					j += 3;
				} while( j < out_numVerty );

				meshs[ i ].UnlockVertexBuffer();

				++i;
				
			}

			return Result;
		} // _getColorVertexes

		/// <summary>
		/// Same triangle-list scan as _getColorVertexes, but for textured vertices copied into a
		/// T_triangleListBuffer2.
		/// </summary>
		private bool _getColorTextureVertexes( int mesh_count, SharpDX.Direct3D9.Mesh[] meshs, T_triangleListBuffer2 triangles, ref int out_numVerty, ref SharpDX.DataStream ppData, ref NDK.T_textureVertex[] ppv, ref float xf1, ref float yf1, ref float zf1, ref float xf2, ref float yf2, ref int side, ref int check_clipping, ref float min_dist_since, ref NDK.DRAROVEL_Point3D pt3D, float fr_x, SharpDX.Vector3 P, float max_dist_since, bool is_grid )
		{
			int i = 0;
			bool Result = false;

			if( mesh_count <= 0 )
				return Result;

			i = 0;
			while( !( i > mesh_count - 1 ) )
			{
				out_numVerty = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshs[ i ] );
				LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer( meshs[ i ], SharpDX.Direct3D9.LockFlags.NoSystemLock, out ppData );
				ppv = ppData.ReadRange< NDK.T_textureVertex> ( out_numVerty );

				Array.Copy( ppv, triangles.TriLst, ppv.Length );

				int j = 0;
				do
				{
					if( intersectTriangleEx( triangles.TriLst[ j ].P, triangles.TriLst[ j + 1 ].P, triangles.TriLst[ j + 2 ].P, i, j, ref xf1, ref yf1, ref zf1, ref xf2, ref yf2, ref side, ref check_clipping, ref min_dist_since, ref pt3D, fr_x, P, max_dist_since, is_grid ) )
						Result = true;
					j += 3;
				} while( j < out_numVerty );

				meshs[ i ].UnlockVertexBuffer();

				++i;
			}

			return Result;
		} // _getColorTextureVertexes

		/// <summary>
		/// This overload has no triangle buffer. It reads vertices straight from ppv and moves j by
		/// one, so every run of three consecutive vertices is tested. With 5 vertices it tests
		/// (0,1,2), (1,2,3) and (2,3,4).
		/// </summary>
		private bool _getColorTextureVertexes( int mesh_count, SharpDX.Direct3D9.Mesh[] meshs, ref int out_numVerty, ref SharpDX.DataStream ppData, ref NDK.T_textureVertex[] ppv, ref float xf1, ref float yf1, ref float zf1, ref float xf2, ref float yf2, ref int side, ref int check_clipping, ref float min_dist_since, ref NDK.DRAROVEL_Point3D pt3D, float fr_x, SharpDX.Vector3 P, float max_dist_since, bool is_grid )
		{
			int i = 0;
			bool Result = false;

			if( mesh_count <= 0 )
				return Result;

			i = 0;
			while( !( i > mesh_count - 1 ) )
			{
				out_numVerty = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshs[ i ] );
				LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer( meshs[ i ], SharpDX.Direct3D9.LockFlags.NoSystemLock, out ppData );
				ppv = ppData.ReadRange< NDK.T_textureVertex> ( out_numVerty );
				int j = 0;
				do
				{
					SharpDX.Vector3 P0 = ppv[ j ].P;
					SharpDX.Vector3 P1 = ppv[ j + 1 ].P;
					SharpDX.Vector3 P2 = ppv[ j + 2 ].P;

					if( intersectTriangleEx( P0, P1, P2, i, j, ref xf1, ref yf1, ref zf1, ref xf2, ref yf2, ref side, ref check_clipping, ref min_dist_since, ref pt3D, fr_x, P, max_dist_since, is_grid ) )
						Result = true;
					++j;
				} while( j <= out_numVerty - 3 );
				meshDemTiles[i].UnlockVertexBuffer();

				++i;
			}

			return Result;
		} // _getColorTextureVertexes

		/// <summary>
		/// Same triangle-list scan as _getColorVertexes, for textured vertices copied into a
		/// T_triangleListBuffer1.
		/// </summary>
		private bool _getColorTextureVertexes1( int mesh_count, SharpDX.Direct3D9.Mesh[] meshs, T_triangleListBuffer1 triangles, ref int out_numVerty, ref SharpDX.DataStream ppData, ref NDK.T_textureVertex[] ppv, ref float xf1, ref float yf1, ref float zf1, ref float xf2, ref float yf2, ref int side, ref int check_clipping, ref float min_dist_since, ref NDK.DRAROVEL_Point3D pt3D, float fr_x, SharpDX.Vector3 P, float max_dist_since, bool is_grid )
		{
			int i = 0;
			bool Result = false;

			if( mesh_count <= 0 )
				return Result;

			i = 0;
			while( !( i > mesh_count - 1 ) )
			{
				out_numVerty = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshs[ i ] );
				LorlaRel.D3D.ID3DXMeshExtender.LockVertexBuffer( meshs[ i ], SharpDX.Direct3D9.LockFlags.NoSystemLock, out ppData );
				ppv = ppData.ReadRange< NDK.T_textureVertex> ( out_numVerty );

				Array.Copy( ppv, triangles.TriLst, ppv.Length );

				int j = 0;
				do
				{
					if( intersectTriangleEx( triangles.TriLst[ j ].P, triangles.TriLst[ j + 1 ].P, triangles.TriLst[ j + 2 ].P, i, j, ref xf1, ref yf1, ref zf1, ref xf2, ref yf2, ref side, ref check_clipping, ref min_dist_since, ref pt3D, fr_x, P, max_dist_since, is_grid ) )
						Result = true;
					j += 3;
				} while( j < out_numVerty );

				meshs[ i ].UnlockVertexBuffer();

				++i;
			}

			return Result;
		} // _getColorTextureVertexes1

		/// <summary>
		/// For each tile buffer i, this scans arBufSelInfo for entries with BufferType 11 and
		/// BufferIndex i. In each matching buffer it walks the vertices in pairs (k, k+1) and tests
		/// both ends against the ray. A candidate wins when checkEdgeDistance succeeds and dist
		/// &lt;= far_dist. far_dist then shrinks, so ties go to the later vertex. idxParam gets the
		/// pair's first index k even when the second end matched.
		/// </summary>
		private bool _getPoints( int info_count, T_vectTileInfo[] vtList, SharpDX.Vector3 P, ref float dist, ref float far_dist, ref int idxParam, ref int buf_type, ref DRAROVEL_Point3D queryresult_intersection, float max_dist_since, bool is_grid )
		{
			int count = 0;
			SharpDX.Vector3 p1;
			SharpDX.Vector3 s1;
			int i, j;
			int useBufferNo;
			bool Result = false;

			if( info_count <= 0 )
				return Result;

			i = 0;
			useBufferNo = info_count - 1;
			while( !( i > useBufferNo ) )
			{
				j = 0;
				// Every buffer index is checked against all bufSelInfoCounter entries. A buffer
				// named by two matching entries is scanned twice.
				while( !( j > bufSelInfoCounter - 1 ) )
				{
					if( ( arBufSelInfo[ j ].BufferType == 11 ) && ( arBufSelInfo[ j ].BufferIndex == i ) )
					{
						count = vtList[ i ].Count;
						int k = 0;
						// Count 4 tests pairs at k = 0 and k = 2, then stops at 4.
						do
						{
							p1 = new SharpDX.Vector3( vtList[ i ].Buffer[ k ].P.X, vtList[ i ].Buffer[ k ].P.Y, vtList[ i ].Buffer[ k ].P.Z );
							s1 = new SharpDX.Vector3( vtList[ i ].Buffer[ k + 1 ].P.X, vtList[ i ].Buffer[ k + 1 ].P.Y, vtList[ i ].Buffer[ k + 1 ].P.Z );

							if( ( checkEdgeDistance( vPickRayOrig, P, p1, ref dist, max_dist_since, is_grid ) ) && ( dist <= far_dist ) )
							{
								far_dist = dist;
								idxParam = k;
								buf_type = i;
								queryresult_intersection.X = p1.X;
								queryresult_intersection.Y = p1.Y;
								queryresult_intersection.Z = p1.Z;
								// M holds the winning distance, so the caller gets the point and
								// its distance together.
								queryresult_intersection.M = far_dist;
								Result = true;
							}
							if( ( checkEdgeDistance( vPickRayOrig, P, s1, ref dist, max_dist_since, is_grid ) ) && ( dist <= far_dist ) )
							{
								far_dist = dist;
								idxParam = k;
								buf_type = i;
								queryresult_intersection.X = s1.X;
								queryresult_intersection.Y = s1.Y;
								queryresult_intersection.Z = s1.Z;
								queryresult_intersection.M = far_dist;
								Result = true;
							}
							k = 2 + k;
						} while( k < count );
					}

					++j;
					
				}

				++i;
				
			}

			return Result;
		} // _getPoints

		/// <summary>
		/// Same search as _getPoints, but for buffers of BufferType 12, testing every vertex one at
		/// a time (k steps by one).
		/// </summary>
		private bool _getLines( int info_count, T_vectTileInfo[] vtList, SharpDX.Vector3 P, ref float dist, ref float far_dist, ref int idxParam, ref int buf_type, ref DRAROVEL_Point3D queryresult_intersection, float max_dist_since, bool is_grid )
		{
			int count = 0;
			SharpDX.Vector3 p1;
			int i, j;
			int useBufferNo;
			bool Result = false;

			if( info_count <= 0 )
				return Result;

			i = 0;
			useBufferNo = info_count - 1;
			while( !( i > useBufferNo ) )
			{
				j = 0;
				while( !( j > bufSelInfoCounter - 1 ) )
				{
					if( ( arBufSelInfo[ j ].BufferType == 12 ) && ( arBufSelInfo[ j ].BufferIndex == i ) )
					{
						count = vtList[ i ].Count;
						int k = 0;
						do
						{
							p1 = new SharpDX.Vector3( vtList[ i ].Buffer[ k ].P.X, vtList[ i ].Buffer[ k ].P.Y, vtList[ i ].Buffer[ k ].P.Z );
							if( ( checkEdgeDistance( vPickRayOrig, P, p1, ref dist, max_dist_since, is_grid ) ) && ( dist <= far_dist ) )
							{
								far_dist = dist;
								idxParam = k;
								buf_type = i;
								queryresult_intersection.X = p1.X;
								queryresult_intersection.Y = p1.Y;
								queryresult_intersection.Z = p1.Z;
								queryresult_intersection.M = far_dist;
								Result = true;
							}
							k++;
						} while( k < count );
					}

					++j;
				}

				++i;
				
			}

			return Result;
		} // _getLines

		/// <summary>
		/// Maps a hit back to its source. It looks for the first arBufSelInfo entry with BufferType
		/// bt and BufferIndex info_count, and treats buf_val as a vertex index inside that buffer.
		/// ShpInfo Offsets mark where each shape starts. The first Offset &gt;= buf_val decides the
		/// owner: an equal Offset means that entry, a larger one means the entry before it. For
		/// offsets 0, 30, 60 and buf_val 45, j stops at 2, so the shape at 30 is chosen. bt 0
		/// returns false. For a non-vector layer only pLayer is set.
		/// </summary>
		private bool _pickLayer( int bt, ref int uid, int info_count, ref DRAROVEL_LayerAbstract pLayer, ref DRAROVEL_Shape shp, ref int part, int buf_val )
		{
			int idx = 0;
			int l;
			bool Result = false;
			if( bt == 0 )
				return Result;

			// uid is cleared only after the bt check, so bt 0 leaves it as the caller passed it.
			uid = 0;
			int i = 0;
			int useBufferNo = bufSelInfoCounter - 1;
			while(  i <= useBufferNo  )
			{
				if( ( arBufSelInfo[ i ].BufferType == bt ) && ( arBufSelInfo[ i ].BufferIndex == info_count ) )
				{
					l = arBufSelInfo[ i ].ShpInfo.Length - 1;
					// l == 0 means exactly one ShpInfo entry, so that shape owns every vertex and
					// no offset is compared.
					if( l == 0 )
					{
						pLayer = arBufSelInfo[ i ].Layer;

						if( pLayer is DRAROVEL_LayerVector )
						{
							uid = arBufSelInfo[ i ].ShpInfo[ l ].Uid;
							shp = ( pLayer as DRAROVEL_LayerVector ).GetShape( uid );
						}

						Result = true;
						if( shp != null )
							part = arBufSelInfo[ i ].ShpInfo[ l ].Part;
						return Result;
					}
					int j = 0;
					int useBufferNo1 = l;
					while( !( j > useBufferNo1 ) )
					{
						if( arBufSelInfo[ i ].ShpInfo[ j ].Offset >= buf_val )
						{
							pLayer = arBufSelInfo[ i ].Layer;

							if( pLayer is DRAROVEL_LayerVector )
							{
								if( arBufSelInfo[ i ].ShpInfo[ j ].Offset > buf_val )
								{
									// A hit before the first offset falls back to entry 0 instead
									// of index -1.
									if( j == 0 )
										idx = 0;
									else
										idx = j - 1;

									uid = arBufSelInfo[ i ].ShpInfo[ idx ].Uid;
									shp = ( pLayer as DRAROVEL_LayerVector ).GetShape( uid );
									if( shp != null )
										part = arBufSelInfo[ i ].ShpInfo[ idx ].Part;
								}
								else
								{
									uid = arBufSelInfo[ i ].ShpInfo[ j ].Uid;
									shp = ( pLayer as DRAROVEL_LayerVector ).GetShape( uid );
									if( shp != null )
										part = arBufSelInfo[ i ].ShpInfo[ j ].Part;
								}
							}

							Result = true;
							return Result;
						}
						++j;
					}
					// The loop above returned at any Offset >= buf_val, so here every offset is
					// below buf_val and this test holds. The last shape owns the tail of the
					// buffer.
					if( buf_val >= arBufSelInfo[ i ].ShpInfo[ l ].Offset )
					{
						pLayer = arBufSelInfo[ i ].Layer;

						if( pLayer is DRAROVEL_LayerVector )
						{
							uid = arBufSelInfo[ i ].ShpInfo[ l ].Uid;
							shp = ( pLayer as DRAROVEL_LayerVector ).GetShape( uid );
							if( shp != null )
								part = arBufSelInfo[ i ].ShpInfo[ l ].Part;
						}
						Result = true;
						return Result;
					}
				}
				++i;

			}
			return Result;
		} // _pickLayer

		/// <summary>
		/// Returns false at once unless layer is null and bt &lt;= 0. Otherwise it tests the ray
		/// against a flat square at height hh, made of two triangles. Each half-side is ten times
		/// the normalized X extent plus 100: a width of 2 gives zz = 20 and corners at ±120.
		/// </summary>
		private bool _pickPositionLayer( DRAROVEL_LayerAbstract layer, int bt, ref float px, ref float py, ref float pz, ref float far_dist, ref int uid, ref int part, ref float far_dist_exval, ref DRAROVEL_Point3D queryresult_intersection )
		{
			SharpDX.Vector3 p;
			SharpDX.Vector3 p1;
			SharpDX.Vector3 s2;
			double zz;
			float hh;
			bool Result = false;
			if( layer != null )
				return Result;
			if( bt > 0 )
				return Result;

			zz = ( normExt.XMax - normExt.XMin ) * 10;
			// hh is the extent's lowest Z above zLevelMin, put into scene units with zScaleFactor
			// and zUnit.
			hh = (float)( zScaleFactor * ( rangeExtent.ZMin - zLevelMin ) / zUnit );
		     p =  new SharpDX.Vector3( (float)( -zz - 100 ), (float)( -zz - 100 ), hh );
			p1 = new SharpDX.Vector3( (float)( +zz + 100 ), (float)( -zz - 100 ), hh );
			s2 = new SharpDX.Vector3( (float)( -zz - 100 ), (float)(  zz + 100 ), hh );
			// The first triangle covers the (-,-), (+,-), (-,+) half, with -1 in both index slots.
			// A hit returns here, so the second half is tested only after a miss.
			if( intersectTriangleEx( p, p1, s2, -1, -1, ref px, ref py, ref pz, ref far_dist, ref uid, ref part, ref far_dist_exval, ref queryresult_intersection ) )
			{
				Result = true;
				return Result;
			}
		     // The second triangle shares the (+,-) to (-,+) diagonal and fills in the (+,+)
		     // corner.
		     p  =  new SharpDX.Vector3( (float)( zz + 100 ), (float)( -zz - 100 ), hh );
			s2 =  new SharpDX.Vector3( (float)( -zz - 100 ), (float)( zz + 100 ), hh );
			p1 =  new SharpDX.Vector3( (float)( zz + 100 ), (float)( zz + 100 ), hh );
			if( intersectTriangleEx( p, s2, p1, -1, -1, ref px, ref py, ref pz, ref far_dist, ref uid, ref part, ref far_dist_exval, ref queryresult_intersection ) )
				Result = true;

			return Result;
		} // _pickPositionLayer

		/// <summary>
		/// Copies the four source selection values into the ref destinations; nothing else changes.
		/// </summary>
		private void _prepareSelForBuffer( int srcUid, ref int dstUid, int srcPart, ref int dstPart, float srcDist, ref float dstDist, int srcBufType, ref int dstBufType )
		{
			dstUid = srcUid;
			dstPart = srcPart;
			dstDist = srcDist;
			dstBufType = srcBufType;
		} // _prepareSelForBuffer

		private void _prepareSelForBuffer1( int srcUid, ref int dstUid, int srcPart, ref int dstPart, float srcDist, ref float dstDist, int srcBufType, ref int dstBufType )
		{
			dstUid = srcUid;
			dstPart = srcPart;
			dstDist = srcDist;
			dstBufType = srcBufType;
		} // _prepareSelForBuffer1

		/// <summary>
		/// With a null layer, bt takes thr and py takes px. Otherwise _pickLayer resolves buffer
		/// type thr, passing uid as the buffer index and part_in as the vertex offset. If it
		/// resolves to this same layer, py takes px. If not, uid, part_in, px and bt are
		/// overwritten from idx, part, far_dist and check_uid.
		/// </summary>
		private void _pickPoint( int thr, DRAROVEL_LayerAbstract layer, ref int bt, ref float px, ref float py, ref DRAROVEL_LayerAbstract @out, int idx, ref int uid, int part, ref int part_in, float far_dist, int check_uid, ref int out_uid, ref DRAROVEL_Shape shp, ref int part_out )
		{

			if( layer == null )
			{
				bt = thr;
				py = px;
				return;
			}

			bt = thr;
			if ( _pickLayer( bt, ref out_uid, uid, ref @out, ref shp, ref part_out, part_in ) && ( @out == layer ) )
			{
				py = px;
				return;
			}

			uid = idx;
			part_in = part;
			px = far_dist;
			bt = check_uid;
		} // _pickPoint

		/// <summary>
		/// Turns scene coordinates back into map units. X maps [-baseSize, baseSize] linearly onto
		/// gridsExt. With baseSize 1, gridsExt X from 100 to 300 and p.X 0: (1 + 0) × 200 / 2 / 1 +
		/// 100 = 200, the midpoint.
		/// </summary>
		private DRAROVEL_Point3D _convPointTo_XYZ_withModification( DRAROVEL_Point3D p )
		{
			DRAROVEL_Point3D Result = new NDK.DRAROVEL_Point3D();

			Result.X = baseSize + p.X;
			Result.X = ( gridsExt.XMin + Result.X * ( gridsExt.XMax - gridsExt.XMin ) / 2 / baseSize );
			// When roughExtent has height, Y maps from roughExtent onto vectExtent reversed:
			// roughExtent.YMin lands on vectExtent.YMax.
			if( roughExtent.YMax - roughExtent.YMin != 0 )
				Result.Y = ( vectExtent.YMax - ( vectExtent.YMax - vectExtent.YMin ) * ( p.Y - roughExtent.YMin ) / ( roughExtent.YMax - roughExtent.YMin ) );
			else
			{
				// Without that height, Y uses the same linear map as X, with half-height baseSize
				// × grdRatio.
				Result.Y = ( baseSize * grdRatio + p.Y );
				Result.Y = ( gridsExt.YMin + Result.Y * ( gridsExt.YMax - gridsExt.YMin ) / 2 / ( baseSize * grdRatio ) );
			}

			// Z reverses the zUnit/zScaleFactor scaling and adds zLevel back. M is scaled by the
			// horizontal factor, and by gisCSzUnit when CheckCSWGS is true.
			Result.Z = ( p.Z * zUnit / zScaleFactor + zLevel );
			Result.M = p.M * ( gridsExt.XMax - gridsExt.XMin ) / 2 / baseSize;
			if( CheckCSWGS() )
				Result.M = Result.M * gisCSzUnit;

			return Result;
		} // _convPointTo_XYZ_withModification

		/// <summary>
		/// Moves the camera to look at the double-clicked point ptg: it rebuilds basicEyeAt,
		/// basicEyeTo and dRadius, resets the reference point and redraws.
		/// </summary>
		private void _doubleClickProc( DRAROVEL_Point3D ptg )
		{
			double linear_distance;
			DRAROVEL_Point3D a;
			DRAROVEL_Point pr, pr2;
			DRAROVEL_Point3D vEyeT, vEyeT2;
			double dx, dy, pz;

			vEyeT2 = new NDK.DRAROVEL_Point3D();

			// Any pending cspinX is folded into spinX first, so every later angle test sees the
			// full tilt.
			spinX += cspinX;
			cspinX = 0;

			int t;
			// t is 1 for an odd width. For width 801, Trunc(400.5) is 400, so pixels 401 and 400
			// are unprojected and half their map gap is added, giving the true center 400.5. An
			// even width unprojects the same pixel twice.
			if((double)windowWidth / 2 != LorlaRel.RTL.__Global.Trunc( (double)windowWidth / 2) )
				t = 1;
			else
				t = 0;
			int tt;
			if((double)windowHeight / 2 != LorlaRel.RTL.__Global.Trunc( (double)windowHeight / 2) )
				tt = 1;
			else
				tt = 0;
			pr2 = screenToMap3D( LorlaRel.RTL.__Global.Point( (int)( LorlaRel.RTL.__Global.Trunc((double)windowWidth/2) + t ),
                (int)( LorlaRel.RTL.__Global.Trunc((double)windowHeight/2) + tt ) ) );
		   		  
			pr = screenToMap3D(  LorlaRel.RTL.__Global.Point( (int)LorlaRel.RTL.__Global.Trunc( (double)windowWidth / 2 ),
				 (int)LorlaRel.RTL.__Global.Trunc(  (double)windowHeight / 2 ) ) );

			dx = ( pr2.X - pr.X ) / 2;
			dy = ( pr2.Y - pr.Y ) / 2;
			pz = zScaleFactor * zLevel / zUnit;

			pr.X = pr.X + dx;
			pr.Y = pr.Y + dy;
  
			// Unless the view looks straight down (spinX 90), the computed midpoint is replaced by
			// getGroundCenterPoint.
			if( spinX != 90 )
				pr = getGroundCenterPoint();

			a = ptg;
			a.X = ( ptg.X - pr.X );
			a.Y = ( ptg.Y - pr.Y );
			a.Z = ( ptg.Z );

			this.eyeX = (float)ptg.X;
			this.eyeY = (float)( -ptg.Y );


			// vEyeT2 points from the clicked point back to the center. In top-down view zEyeTo is
			// added to its height.
			vEyeT2.X = -a.X;
			vEyeT2.Y = -a.Y;
			if( spinX != 90 )
				vEyeT2.Z = -a.Z;
			else
				vEyeT2.Z = -a.Z + zEyeTo;

			DRAROVEL_Point3D a1 = a;
			a1.Z = 0;

			double zxz, zyz, zz;
			zxz = LorlaRel.RTL.__Global.DegToRad( spinX );
			zyz = LorlaRel.RTL.__Global.DegToRad( spinY );
			zz = LorlaRel.RTL.__Global.DegToRad( spinZ );
			// The offset is turned by the spin angles, in radians, around a1 (the offset with Z
			// zeroed), then moved back by adding pr.
			vEyeT = _rotatePoint( vEyeT2, zxz, zyz, zz, a1 );

			vEyeT.X = vEyeT.X + pr.X;
			vEyeT.Y = vEyeT.Y + pr.Y;
			basicEyeAt.X = (float)vEyeT.X;
			// basicEyeAt.Y stays 0.01 above basicEyeTo.Y, which is set from the same vEyeT.Y.
			basicEyeAt.Y = (float)( vEyeT.Y + 0.01 );

			// The eye height comes from the distance between the pick-ray origin and the ground
			// center at z 0.
			linear_distance = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( vPickRayOrig.X - pr.X ) + LorlaRel.RTL.__Global.Sqr( vPickRayOrig.Y - pr.Y ) + LorlaRel.RTL.__Global.Sqr( vPickRayOrig.Z - 0 ) );
			basicEyeAt.Z = (float)LorlaRel.RTL.__Global.Abs( linear_distance + vEyeT.Z );
			// In top-down view, or when the ray origin lies on the ground side the tilt implies,
			// the smaller of |d + z| and |d - z| is used.
			if( ( spinX == 90 ) || ( ( spinX <= 90 ) && ( vPickRayOrig.Z <= 0 ) ) || ( ( spinX > 90 ) && ( vPickRayOrig.Z >= 0 ) ) )
				basicEyeAt.Z = (float)LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Abs( linear_distance + vEyeT.Z ), LorlaRel.RTL.__Global.Abs( linear_distance - vEyeT.Z ) );

			basicEyeTo.X = (float)vEyeT.X;
			basicEyeTo.Y = (float)vEyeT.Y;
			basicEyeTo.Z = (float)( -ptg.Z );

			// dRadius is the eye-to-target distance after the move.
			dRadius = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( basicEyeAt.X - basicEyeTo.X ) +
										  LorlaRel.RTL.__Global.Sqr( basicEyeAt.Y - basicEyeTo.Y ) +
										  LorlaRel.RTL.__Global.Sqr( basicEyeAt.Z - basicEyeTo.Z ) );

			referencePointMode = LorlaRel.NDK.DRAROVEL_Viewer3DReferenceMode.gis3DReferenceZero;

			// pz turns zLevel into scene units, so the offset is the clicked height in map units.
			// The mode and offset are applied before Draw.
			SetReferencePointOffset( ( ptg.Z + pz ) * zUnit / zScaleFactor );
			SetReferencePoint( referencePointMode, referencePointOffset );


			Draw();
		} // _doubleClickProc

		/// <summary>
		/// Chooses the ARGB color written to colors. A null shape changes nothing. inv uses cl.
		/// Types 3, 4, 8 and 10 give opaque white. Any other type takes the shape's fill color by
		/// shape kind, or its outline color for type 1.
		/// </summary>
		private void _updateEBoldShape( DRAROVEL_Shape shape, bool inv, System.Drawing.Color cl, ref int colors, int type )
		{
			int clr;

			if( shape == null )
				return;
			if( inv )
			{
				clr = cl.ToArgb();
				colors = clr;
				return;
			}

			if( ( type == 3 ) || ( type == 4 ) || ( type == 8 ) || ( type == 10 ) )
			{
				colors = LorlaRel.D3D.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 );
				return;
			}

			switch( shape.ShapeType )
			{
				case DRAROVEL_ShapeType.gisShapeTypePoint:
				case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
						clr = shape.Params.Marker.Color.ToArgb();
					break;
				case DRAROVEL_ShapeType.gisShapeTypeArc:
						clr = shape.Params.Line.Color.ToArgb();
					break;
				default:
						clr = shape.Params.Area.Color.ToArgb();
					break;
			}

			// Type 3 already returned white above, so only type 1 reaches the outline colors.
			if( ( type == 1 ) || ( type == 3 ) )
			{
				switch( shape.ShapeType )
				{
					case DRAROVEL_ShapeType.gisShapeTypePoint:
					case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
							clr = shape.Params.Marker.OutlineColor.ToArgb();
						break;
					case DRAROVEL_ShapeType.gisShapeTypeArc:
							clr = shape.Params.Line.OutlineColor.ToArgb();
						break;
					default:
							clr = shape.Params.Area.OutlineColor.ToArgb();
						break;
				}
			}
			colors = clr;
		} // _updateEBoldShape

		/// <summary>
		/// Finds a shape's vertex range in arBufSelInfo[idx_buf]. The first entry matching uid (and
		/// part, unless part is -1) gives the start, effectiveParams. The offset of the next entry
		/// for another shape gives op, the exclusive end. For entries (5, 0), (7, 12), (7, 20), (9,
		/// 36) and uid 7, the range is 12 to 36. With no match it returns false, effectiveParams is
		/// -1 and op is untouched.
		/// </summary>
		private bool _updateEBoldParams( ref int effectiveParams, ref int op, SharpDX.Direct3D9.Mesh[] vbuffers, int idx_buf, int part, int uid, int idx_vbuf, DRAROVEL_Shape shape, bool inv, System.Drawing.Color cl, ref int colorOffset, int offset )
		{
			bool Result = false;

			Result = false;
			effectiveParams = -1;
			int j;
			for( j = 0 ; j <= arBufSelInfo[ idx_buf ].ShpInfo.Length - 1; ++j )
			{
				if( part == -1 )
				{
					if( arBufSelInfo[ idx_buf ].ShpInfo[ j ].Uid == uid )
					{
						effectiveParams = arBufSelInfo[ idx_buf ].ShpInfo[ j ].Offset;
						break;
					}
				}
				else if( ( arBufSelInfo[ idx_buf ].ShpInfo[ j ].Uid == uid ) && ( arBufSelInfo[ idx_buf ].ShpInfo[ j ].Part == part ) )
				{
					effectiveParams = arBufSelInfo[ idx_buf ].ShpInfo[ j ].Offset;
					break;
				}
			}
			if( effectiveParams == -1 )
				return Result;

			// The break above left j on the first matching entry, so this loop moves past all of
			// the shape's consecutive entries.
			while( true )
			{
				if( part == -1 )
				{
					if( arBufSelInfo[ idx_buf ].ShpInfo[ j ].Uid != uid )
						break;
				}
				else if( ( arBufSelInfo[ idx_buf ].ShpInfo[ j ].Uid != uid ) || ( arBufSelInfo[ idx_buf ].ShpInfo[ j ].Part != part ) )
					break;
				if( j < arBufSelInfo[ idx_buf ].ShpInfo.Length - 1 )
					j = 1 + j;
				else
					break;
			}
			// If the shape's entries run to the end of the list, j stays on the last one and op is
			// still that shape's own offset, fixed just below.
			op = arBufSelInfo[ idx_buf ].ShpInfo[ j ].Offset;

			if( vbuffers != null )
			{
				// When the shape reaches the last entry in the buffer, the range ends at the buffer's
				// vertex count, because there is no following offset.
				if( ( arBufSelInfo[ idx_buf ].ShpInfo[ j ].Uid == uid ) && ( ( part == -1 ) || ( arBufSelInfo[ idx_buf ].ShpInfo[ j ].Part == part ) ) )
					op = LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( vbuffers[ idx_vbuf ] );
			}
			_updateEBoldShape( shape, inv, cl, ref colorOffset, offset );
			Result = true;

			return Result;
		} // _updateEBoldParams

		/// <summary>
		/// Recolors every vertex of one shape in a vector tile buffer. A null shape or no matching
		/// entry leaves it unchanged.
		/// </summary>
		private void _updateEBoldColors( ref T_vectTileInfo[] buffers, DRAROVEL_Shape shape, int idx_buf, int idx_vbuf, ref int color, int part, int uid, bool invShape, System.Drawing.Color clr, int offset )
		{
			int inc = 0;
			int numVerty = 0;

			if( shape == null )
				return;

			// vbuffers is null here, so the end-of-list case is settled below from the tile
			// buffer's Count.
			if( !_updateEBoldParams( ref inc, ref numVerty, null, idx_buf, part, uid, idx_vbuf, shape, invShape, clr, ref color, offset ) )
				return;

			// The end equals the last entry's offset and that entry belongs to this shape, so the
			// shape runs to the end of the buffer.
			if( ( numVerty == arBufSelInfo[ idx_buf ].ShpInfo[ arBufSelInfo[ idx_buf ].ShpInfo.Length - 1 ].Offset ) && ( arBufSelInfo[ idx_buf ].ShpInfo[ arBufSelInfo[ idx_buf ].ShpInfo.Length - 1 ].Uid == uid ) && ( ( part == -1 ) || ( arBufSelInfo[ idx_buf ].ShpInfo[ arBufSelInfo[ idx_buf ].ShpInfo.Length - 1 ].Part == part ) ) )
				numVerty = buffers[ idx_vbuf ].Count;

			// Writes color, cast to uint, into each vertex from inc to numVerty - 1.
			for( int i = inc ; i <= numVerty - 1; ++i )
			{
				buffers[ idx_vbuf ].Buffer[ i ].Color = (uint)color;
			}
		} // _updateEBoldColors
	} // end of T_viewer3DInternal
} // end of namespace LorlaRel.NDK
