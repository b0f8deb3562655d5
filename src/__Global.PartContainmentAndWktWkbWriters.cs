/*
 * Converts multi-part shapes into well-known text (WKT and an SRID-prefixed variant) and into a
 * well-known binary byte array, and sizes polygon groupings for the binary form. An even-odd ray
 * test decides whether one part of a shape lies inside another. The counting routines use that
 * test to group parts: each part that tests outside the current group's first part starts a new
 * polygon, and each part that tests inside joins the group as a hole. The binary writer calls
 * countPointSizeWkb to size its buffer before writing anything, and that call also sets the
 * wkbtype and points values that the later write steps read.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Text;
	
	/// <summary>
	/// Global functions and procedures
	/// </summary>
	public static partial class __Global
	{
		/// <summary>
		/// Decides whether part _intPartNo lies inside part _extPartNo of the same polygon. For
		/// each inner point it casts a horizontal ray to the right and counts how many edges of the
		/// outer part it crosses; an odd count means inside. Returns false when either part has no
		/// points.
		/// </summary>
		private static bool IsImplode( int _extPartNo, int _intPartNo, DRAROVEL_ShapePolygon shp ) {
			int lastPoint, nOuter, neo, primaryPoints, secondaryPoints, qOuter, qeOuter;
			DRAROVEL_Point pOuter, mp;
			bool result;
			result = false;
			neo = 0;
			
			// An inner part with zero points gives GetPartSize - 1 = -1, so the method returns
			// false before it reads any point.
			if ( neo > ( shp.GetPartSize( _intPartNo ) - 1 ) ) return result;
			lastPoint = shp.GetPartSize( _intPartNo ) - 1;
			do {
				mp = shp.GetPoint( _intPartNo, neo );
				{
					DRAROVEL_Extent ext;
					ext = shp.Extent;
					// When the whole shape's extent is a single point and the tested point sits on
					// it, the ray test cannot work, so such a point counts as inside.
					if (( ext.XMax == ext.XMin ) && ( ext.YMax == ext.YMin ) && ( mp.X == ext.XMin ) && ( mp.Y == ext.YMin ) )
					{
						result = true;
						return result;
					}
				}
				primaryPoints = shp.GetPartSize( _extPartNo );
				
				// qeOuter starts at the last vertex, so the first edge tested is the closing edge
				// from the last vertex back to vertex 0.
				qeOuter = primaryPoints - 1;
				secondaryPoints = 0;qOuter = 0; nOuter = primaryPoints - 1;
				if ( qOuter > nOuter )
					return result;
				do {
					pOuter = shp.GetPoint( _extPartNo, qOuter );
					qOuter = qOuter + 1;
					DRAROVEL_Point ptInner = shp.GetPoint( _extPartNo, qeOuter );
					// qeOuter trails qOuter by one, so each pass tests the edge (previous vertex,
					// current vertex) and every edge of the ring is visited once.
					qeOuter = qOuter - 1;
					try{
					// The test is half-open: a point counts when it is at or above the lower end
					// and strictly below the upper end. A ray through a shared vertex is therefore
					// counted once, not twice. Both ends can never have equal Y here, so the
					// division below has a nonzero divisor.
					if( ( pOuter.Y <= mp.Y ) && ( mp.Y < ptInner.Y ) || ( ptInner.Y <= mp.Y ) && ( mp.Y < pOuter.Y ) ) {
						// The X where the edge meets the ray's Y is found by linear interpolation.
						// Example: outer square (0,0),(10,0),(10,10),(0,10) and mp=(5,5). Only the
						// edges (0,10)-(0,0) at x=0 and (10,0)-(10,10) at x=10 straddle y=5. Only
						// 5<10 counts, so the count is 1, which is odd, so the point is inside.
						if( mp.X < ( ( ptInner.X - pOuter.X ) * ( mp.Y - pOuter.Y ) / ( ptInner.Y - pOuter.Y ) + pOuter.X ) )
							secondaryPoints = secondaryPoints + 1;
					}
					} catch( Exception ) { }
				}
				while ( qOuter < ( nOuter + 1 ) );
				// result is only ever set to true. An even count on the first inner point
				// therefore breaks out with false, and an odd count there fixes the answer as true
				// for the remaining points.
				if ( secondaryPoints % 2 == 1 ) result = true;
				if ( ! result ) break;
				neo = neo + 1;
			} while ( neo < ( lastPoint + 1 ) );
			return result;
		}
		
		/// <summary>
		/// Same even-odd containment test as IsImplode, but on any DRAROVEL_Shape.
		/// </summary>
		private static bool IsInside( int _extPartNo, int _intPartNo, DRAROVEL_Shape _shp ) {
			// IsInside, IsCross and IsOutside have the same body as IsImplode. For the same part
			// numbers and shape, all three return the same value whatever their names suggest.
			int lastPoint, nOuter, neo, primaryPoints, secondaryPoints, qOuter, qeOuter;
			DRAROVEL_Point pOuter, mp;
			bool result;
			result = false;
			neo = 0;
			
			if ( neo > ( _shp.GetPartSize( _intPartNo ) - 1 ) ) return result;
			lastPoint = _shp.GetPartSize( _intPartNo ) - 1;
			do {
				mp = _shp.GetPoint( _intPartNo, neo );
				{
					DRAROVEL_Extent ext;
					ext = _shp.Extent;
					if (( ext.XMax == ext.XMin ) && ( ext.YMax == ext.YMin ) && ( mp.X == ext.XMin ) && ( mp.Y == ext.YMin ) )
					{
						result = true;
						return result;
					}
				}
				primaryPoints = _shp.GetPartSize( _extPartNo );
				
				qeOuter = primaryPoints - 1;
				secondaryPoints = 0;qOuter = 0; nOuter = primaryPoints - 1;
				if ( qOuter > nOuter )
					return result;
				do {
					pOuter = _shp.GetPoint( _extPartNo, qOuter );
					qOuter = qOuter + 1;
					DRAROVEL_Point ptInner = _shp.GetPoint( _extPartNo, qeOuter );
					qeOuter = qOuter - 1;
					try{
					if( ( pOuter.Y <= mp.Y ) && ( mp.Y < ptInner.Y ) || ( ptInner.Y <= mp.Y ) && ( mp.Y < pOuter.Y ) ) {
						if( mp.X < ( ( ptInner.X - pOuter.X ) * ( mp.Y - pOuter.Y ) / ( ptInner.Y - pOuter.Y ) + pOuter.X ) )
							secondaryPoints = secondaryPoints + 1;
					}
					} catch( Exception ) { }
				}
				while ( qOuter < ( nOuter + 1 ) );
				if ( secondaryPoints % 2 == 1 ) result = true;
				if ( ! result ) break;
				neo = neo + 1;
			} while ( neo < ( lastPoint + 1 ) );
			return result;
		}
		
		/// <summary>
		/// Same even-odd containment test as IsImplode, but on any DRAROVEL_Shape.
		/// </summary>
		private static bool IsCross( int _extPartNo, int _intPartNo, DRAROVEL_Shape _shp ) {
			int lastPoint, nOuter, neo, primaryPoints, secondaryPoints, qOuter, qeOuter;
			DRAROVEL_Point pOuter, mp;
			bool result;
			result = false;
			neo = 0;
			
			if ( neo > ( _shp.GetPartSize( _intPartNo ) - 1 ) ) return result;
			lastPoint = _shp.GetPartSize( _intPartNo ) - 1;
			do {
				mp = _shp.GetPoint( _intPartNo, neo );
				{
					DRAROVEL_Extent ext;
					ext = _shp.Extent;
					if (( ext.XMax == ext.XMin ) && ( ext.YMax == ext.YMin ) && ( mp.X == ext.XMin ) && ( mp.Y == ext.YMin ) )
					{
						result = true;
						return result;
					}
				}
				primaryPoints = _shp.GetPartSize( _extPartNo );
				
				qeOuter = primaryPoints - 1;
				secondaryPoints = 0;qOuter = 0; nOuter = primaryPoints - 1;
				if ( qOuter > nOuter )
					return result;
				do {
					pOuter = _shp.GetPoint( _extPartNo, qOuter );
					qOuter = qOuter + 1;
					DRAROVEL_Point ptInner = _shp.GetPoint( _extPartNo, qeOuter );
					qeOuter = qOuter - 1;
					try{
					if( ( pOuter.Y <= mp.Y ) && ( mp.Y < ptInner.Y ) || ( ptInner.Y <= mp.Y ) && ( mp.Y < pOuter.Y ) ) {
						if( mp.X < ( ( ptInner.X - pOuter.X ) * ( mp.Y - pOuter.Y ) / ( ptInner.Y - pOuter.Y ) + pOuter.X ) )
							secondaryPoints = secondaryPoints + 1;
					}
					} catch( Exception ) { }
				}
				while ( qOuter < ( nOuter + 1 ) );
				if ( secondaryPoints % 2 == 1 ) result = true;
				if ( ! result ) break;
				neo = neo + 1;
			} while ( neo < ( lastPoint + 1 ) );
			return result;
		}
		
		/// <summary>
		/// Same even-odd containment test as IsImplode, but on any DRAROVEL_Shape.
		/// </summary>
		private static bool IsOutside( int _extPartNo, int _intPartNo, DRAROVEL_Shape _shp ) {
			int lastPoint, nOuter, neo, primaryPoints, secondaryPoints, qOuter, qeOuter;
			DRAROVEL_Point pOuter, mp;
			bool result;
			result = false;
			neo = 0;
			
			if ( neo > ( _shp.GetPartSize( _intPartNo ) - 1 ) ) return result;
			lastPoint = _shp.GetPartSize( _intPartNo ) - 1;
			do {
				mp = _shp.GetPoint( _intPartNo, neo );
				{
					DRAROVEL_Extent ext;
					ext = _shp.Extent;
					if (( ext.XMax == ext.XMin ) && ( ext.YMax == ext.YMin ) && ( mp.X == ext.XMin ) && ( mp.Y == ext.YMin ) )
					{
						result = true;
						return result;
					}
				}
				primaryPoints = _shp.GetPartSize( _extPartNo );
				
				qeOuter = primaryPoints - 1;
				secondaryPoints = 0;qOuter = 0; nOuter = primaryPoints - 1;
				if ( qOuter > nOuter )
					return result;
				do {
					pOuter = _shp.GetPoint( _extPartNo, qOuter );
					qOuter = qOuter + 1;
					DRAROVEL_Point ptInner = _shp.GetPoint( _extPartNo, qeOuter );
					qeOuter = qOuter - 1;
					try{
					if( ( pOuter.Y <= mp.Y ) && ( mp.Y < ptInner.Y ) || ( ptInner.Y <= mp.Y ) && ( mp.Y < pOuter.Y ) ) {
						if( mp.X < ( ( ptInner.X - pOuter.X ) * ( mp.Y - pOuter.Y ) / ( ptInner.Y - pOuter.Y ) + pOuter.X ) )
							secondaryPoints = secondaryPoints + 1;
					}
					} catch( Exception ) { }
				}
				while ( qOuter < ( nOuter + 1 ) );
				if ( secondaryPoints % 2 == 1 ) result = true;
				if ( ! result ) break;
				neo = neo + 1;
			} while ( neo < ( lastPoint + 1 ) );
			return result;
		}
		
		/// <summary>
		/// Sizes one polygon that starts at part _partNo. The exterior costs 20 + 24 per point.
		/// Each following part that IsImplode places inside the exterior costs 24 + 24 per point.
		/// Counting stops at the first part that tests outside. If any holes were found, 20 more
		/// bytes are added to _intSize.
		/// </summary>
		private static void countPolygonSizeWkb( uint _partNo, ref uint _extSize, ref uint _intSize, ref uint _intCount, uint rings, DRAROVEL_ShapePolygon shp ) {
			// if part is beyond the last part of polygon
			if ( _partNo > ( uint)( rings - 1 ) ) return;
			
			// The outputs are reset only after the bounds check, so an out-of-range _partNo leaves
			// the caller's values untouched.
			_extSize = 0;
			_intSize = 0;
			_intCount = 0;
			for ( int kk = ( int )( _partNo ), stop1 = ( int )( rings - 1 ) ; kk <= stop1 ; kk++ ) {
				int points = shp.GetPartSize( kk );
				// Example: a 5-point exterior gives _extSize 20+120=140. Two following 4-point
				// holes give 120 each, and with the extra 20 bytes _intSize is 260 and _intCount
				// is 2.
				if ( kk == ( uint )( _partNo ) )
					_extSize = (uint)(_extSize + ( 20 + ( uint )( points ) * 24 ));
					// if shape is a hole
				else if ( IsImplode( ( int )( _partNo ), kk, shp ) ) {
					_intCount = _intCount + 1;
					_intSize = (uint)(_intSize + ( 24 + ( uint )( points ) * 24 ));
				}
				else break;
			}
			
			// if holes count more than 0 add size of holes
			if ( _intCount > 0 )
				_intSize = _intSize + 16 + 4;
		}
		
		/// <summary>
		/// Counts how many parts directly after _partNo test inside it, stopping at the first that
		/// does not. Part _partNo itself is never counted, and _intCount is left unchanged when
		/// _partNo is out of range.
		/// </summary>
		private static void countPolygonInsideWkb( uint _partNo, ref uint _intCount, uint rings, DRAROVEL_Shape _shp ) {
			// if part is beyond the last part of polygon
			if ( _partNo > ( uint )( rings - 1 ) ) return;
			
			_intCount = 0;
			for ( int kk = ( int )( _partNo ), stop2 = ( int )( rings - 1 ) ; kk <= stop2 ; kk++ ) {
				// if shape is a hole
				if ( kk != ( uint )( _partNo ) ) {
					if ( IsInside( ( int )( _partNo ), kk, _shp ) )
						_intCount = _intCount + 1;
					else break;
				}
			}
		}
		
		/// <summary>
		/// Works like countPolygonInsideWkb but runs IsCross, which gives the same result for the
		/// same arguments.
		/// </summary>
		private static void countPolygonCrossWkb( uint _partNo, ref uint _intCount, uint rings, DRAROVEL_Shape _shp ) {
			// if part is beyond the last part of polygon
			if ( _partNo > ( uint )( rings - 1 ) ) return;
			
			_intCount = 0;
			for ( int kk = ( int )( _partNo ), stop3 = ( int )( rings - 1 ) ; kk <= stop3 ; kk++ ) {
				// if shape is a hole
				if ( kk != ( uint )( _partNo ) ) {
					if ( IsCross( ( int )( _partNo ), kk, _shp ) )
						_intCount = _intCount + 1;
					else break;
				}
			}
		}
		
		/// <summary>
		/// Works like countPolygonInsideWkb but runs IsOutside, which gives the same result for the
		/// same arguments.
		/// </summary>
		private static void countPolygonOutsideWkb( uint _partNo, ref uint _intCount, uint rings, DRAROVEL_Shape _shp ) {
			// if part is beyond the last part of polygon
			if ( _partNo > ( uint )( rings - 1 ) ) return;
			
			_intCount = 0;
			for ( int kk = ( int )( _partNo ), stop4 = ( int )( rings - 1 ) ; kk <= stop4 ; kk++ ) {
				// if shape is a hole
				if ( kk != ( uint )( _partNo ) ) {
					if ( IsOutside( ( int )( _partNo ), kk, _shp ) )
						_intCount = _intCount + 1;
					else break;
				}
			}
		}
		
		/// <summary>
		/// Walks all parts in order and sizes the whole multipolygon. A part opens a new polygon
		/// unless it tests inside the first part of the current polygon (homeIndex), in which case
		/// it becomes a hole of that polygon. _size starts at 20 bytes.
		/// </summary>
		private static void countPolygonsSizeWkb( ref uint _size, ref uint _count, uint rings, DRAROVEL_ShapePolygon shp ) {
			// new polygon begins when parts(holes) have ended
			int points;
			bool nextStart, lastHole;
			int kk;
			uint homeIndex = 0;
			_count = 0;
			nextStart = true;
			// lastHole is true until the current polygon gets its first hole, so the 44-byte block
			// for a set of holes is added once per polygon, not once per hole.
			lastHole = true;
			// determine overall polygons size
			// and polygon count
			_size = 20;
			for ( kk = 0 ; kk <= ( rings - 1 ) ; kk++ ) {
				if ( nextStart ) {
					homeIndex = ( uint )kk;
					// start new polygon
					_count = _count + 1;
					// count points in new polygon, calculate new polygon size and overall size
					points = shp.GetPartSize( kk );
					// Example: part A has 5 points, part B has 4 points and lies in A, part C has
					// 4 points and lies outside A. A gives 20+144=164. B gives 164+44+120=328. C
					// starts polygon 2 and gives 328+120=448, so _count is 2.
					_size = _size + ( 24 + ( uint )( points ) * 24 );
					nextStart = false;
					lastHole = true;
				}
					// handle holes
				else if ( IsImplode( ( int )( homeIndex ), kk, shp ) ) {
					// only once for holes set
					if ( lastHole ) {
						// add holes size value
						_size = _size + 44;
					}
					// count points in hole, calculate hole size and and overall size
					points = shp.GetPartSize( kk );
					_size = _size + ( 24 + ( uint )( points ) * 24 );
					lastHole = false;
				}
				
				// This lookahead sets nextStart for part kk+1. When the next part is not inside
				// homeIndex, the next pass opens a new polygon. The last part needs no lookahead.
				if ( kk < rings - 1 ) {
					// if next is polygon or hole determines next shape
					nextStart = !IsImplode( ( int )( homeIndex ), ( kk + 1 ), shp );
				}
			}
		}
		
		/// <summary>
		/// Counts polygons with the same grouping rule as countPolygonsSizeWkb, with IsInside
		/// deciding membership. No sizes are computed here.
		/// </summary>
		private static void countPolygonsInsideWkb( ref uint _count, uint rings, DRAROVEL_Shape _shp ) {
			// new polygon begins when parts(holes) have ended
			bool nextStart;
			int kk;
			uint homeIndex = 0;
			_count = 0;
			nextStart = true;
			// determine polygon count
			for ( kk = 0 ; kk <= ( rings - 1 ) ; kk++ ) {
				if ( nextStart ) {
					homeIndex = ( uint )kk;
					// start new polygon
					_count = _count + 1;
					nextStart = false;
				}
					// handle holes
				else {
					// This IsInside result is not stored. The lookahead at the end of the previous
					// pass has already decided that this part belongs to the current polygon.
					IsInside( ( int )( homeIndex ), kk, _shp );
				}
				
				if ( kk < rings - 1 ) {
					// if next is polygon or hole determines next shape
					nextStart = !IsInside( ( int )( homeIndex ), ( kk + 1 ), _shp );
				}
			}
		}
		
		/// <summary>
		/// Sizes a multipolygon in the binary layout that parseShpToWkb writes. The header is 13
		/// bytes with an SRID and 9 without. Each new polygon adds that header size again plus its
		/// first ring's size from countPointSizeWkb. Each part that IsCross places inside adds only
		/// its ring size.
		/// </summary>
		private static void countPolygonsSizeWkb( ref uint _count, ref uint _size, int srid, uint rings, DRAROVEL_Shape _shp, ref uint points, ref uint wkbtype ) {
			// new polygon begins when parts(holes) have ended
			bool nextStart;
			int kk;
			uint homeIndex = 0;
			_count = 0;
			// determine overall polygons size
			// and polygon count
			if ( srid > 0 )
				_size = 13;
			else _size = 9;
			
			nextStart = true;
			for ( kk = 0 ; kk <= ( rings - 1 ) ; kk++ ) {
				if ( nextStart ) {
					homeIndex = ( uint )kk;
					// start new polygon
					_count = _count + 1;
					nextStart = false;
					
					// countPointSizeWkb also overwrites points and wkbtype. After the loop they
					// hold the values for the last part that was sized.
					if ( srid > 0 )
						_size = _size + 13 + countPointSizeWkb( kk, _shp, ref points, srid, ref wkbtype );
					else _size = _size + 9 + countPointSizeWkb( kk, _shp, ref points, srid, ref wkbtype );
				}
				else // handle holes
				if ( IsCross( ( int )( homeIndex ), kk, _shp ) ) {
					// A part that reaches this branch and still fails IsCross adds nothing to
					// _size.
					_size = _size + countPointSizeWkb( kk, _shp, ref points, srid, ref wkbtype );
				}
				
				if ( kk < rings - 1 ) {
					// if next is polygon or hole determines next shape
					nextStart = !IsCross( ( int )( homeIndex ), ( kk + 1 ), _shp );
				}
			}
		}
		
		/// <summary>
		/// Counts polygons with the same grouping rule as countPolygonsInsideWkb, with IsOutside in
		/// its place, and adds no sizes.
		/// </summary>
		private static void countPolygonsOutsideWkb( ref uint _count, uint rings, DRAROVEL_Shape _shp ) {
			// new polygon begins when parts(holes) have ended
			bool nextStart;
			int kk;
			uint homeIndex = 0;
			_count = 0;
			
			nextStart = true;
			for ( kk = 0 ; kk <= ( rings - 1 ) ; kk++ ) {
				if ( nextStart ) {
					homeIndex = ( uint )kk;
					// start new polygon
					_count = _count + 1;
					nextStart = false;
				}
					// handle holes
				else {
					IsOutside( ( int )( homeIndex ), kk, _shp );
				}
				
				if ( kk < rings - 1 ) {
					// if next is polygon or hole determines next shape
					nextStart = !IsOutside( ( int )( homeIndex ), ( kk + 1 ), _shp );
				}
			}
		}
		
		/// <summary>
		/// Appends one vertex of part _i, point _j, as space-separated coordinates whose count
		/// depends on the dimension: X Y, X Y M, X Y Z or X Y Z M. It adds no separators between
		/// vertices, so the caller must write the commas.
		/// </summary>
		private static void parseShpPointToWkt( int _i, int _j, DRAROVEL_Shape _shp, StringBuilder sb ) {
			DRAROVEL_Point point;
			DRAROVEL_Point3D Point3D;
			
			switch ( _shp.Dimension ) {
				case DRAROVEL_DimensionType.gisDimensionTypeUnknown:
				case DRAROVEL_DimensionType.gisDimensionTypeXY:
					point = _shp.GetPoint( _i, _j );
					// write point in wkt
					sb.Append( RTL.__Global.Format( "%s %s", new object[] {
					DotFloatToStr( point.X ), DotFloatToStr( point.Y )} ) );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZM:
					Point3D = _shp.GetPoint3D( _i, _j );
					// write point in wkt
					sb.Append( RTL.__Global.Format( "%s %s %s %s", new object[] {
					DotFloatToStr( Point3D.X ), DotFloatToStr( Point3D.Y ),DotFloatToStr( Point3D.Z ),DotFloatToStr( Point3D.M )} ) );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeM:
					Point3D = _shp.GetPoint3D( _i, _j );
					// write point in wkt
					sb.Append( RTL.__Global.Format( "%s %s %s", new object[] {
					DotFloatToStr( Point3D.X ), DotFloatToStr( Point3D.Y ), DotFloatToStr( Point3D.M )} ) );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZ:
					Point3D = _shp.GetPoint3D( _i, _j );
					// write point in wkt
					sb.Append( RTL.__Global.Format( "%s %s %s", new object[] {
					DotFloatToStr( Point3D.X ), DotFloatToStr( Point3D.Y ), DotFloatToStr( Point3D.Z )} ) );
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Writes one vertex as raw 8-byte doubles. wkbtype selects the fields: 3 writes X,Y; 1003
		/// writes X,Y,Z; 2003 writes X,Y,M; 3003 writes X,Y,Z,M. Any other code writes nothing, so
		/// the caller must pass one of these four plain codes.
		/// </summary>
		private static void parseShpPointToWkt( int _i, int _j, uint wkbtype, DRAROVEL_Shape _shp, ref byte[] vr, ref int vr_off ) {
			DRAROVEL_Point point;
			DRAROVEL_Point3D Point3D;
			switch ( wkbtype ) {
				case 3:
					// write point in wkb
					point = _shp.GetPoint( _i, _j );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( point.X ), 8 );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( point.Y ), 8 );
					break;
				case 1003:
					// write point in wkb
					Point3D = _shp.GetPoint3D( _i, _j );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.X ), 8 );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.Y ), 8 );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.Z ), 8 );
					break;
				case 2003:
					// write point in wkb
					Point3D = _shp.GetPoint3D( _i, _j );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.X ), 8 );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.Y ), 8 );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.M ), 8 );
					break;
				
				case 3003:
					// write point in wkb
					Point3D = _shp.GetPoint3D( _i, _j );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.X ), 8 );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.Y ), 8 );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.Z ), 8 );
					write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( Point3D.M ), 8 );
					break;
				
				default:
					break;
				
			}
		}
		
		/// <summary>
		/// Produces the same coordinate text as the StringBuilder overload of parseShpPointToWkt,
		/// for use in the SRID-prefixed text output.
		/// </summary>
		private static void parseShpPointToEwkt( int _i, int _j, DRAROVEL_Shape _shp, StringBuilder sb ) {
			DRAROVEL_Point point;
			DRAROVEL_Point3D Point3D;
			
			switch ( _shp.Dimension ) {
				case DRAROVEL_DimensionType.gisDimensionTypeUnknown:
				case DRAROVEL_DimensionType.gisDimensionTypeXY:
					point = _shp.GetPoint( _i, _j );
					// write point in wkt
					sb.Append( RTL.__Global.Format( "%s %s", new object[] {
					DotFloatToStr( point.X ), DotFloatToStr( point.Y )} ) );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZM:
					Point3D = _shp.GetPoint3D( _i, _j );
					// write point in wkt
					sb.Append( RTL.__Global.Format( "%s %s %s %s", new object[] {
					DotFloatToStr( Point3D.X ), DotFloatToStr( Point3D.Y ),DotFloatToStr( Point3D.Z ),DotFloatToStr( Point3D.M )} ) );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeM:
					Point3D = _shp.GetPoint3D( _i, _j );
					// write point in wkt
					sb.Append( RTL.__Global.Format( "%s %s %s", new object[] {
					DotFloatToStr( Point3D.X ), DotFloatToStr( Point3D.Y ), DotFloatToStr( Point3D.M )} ) );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZ:
					Point3D = _shp.GetPoint3D( _i, _j );
					// write point in wkt
					sb.Append( RTL.__Global.Format( "%s %s %s", new object[] {
					DotFloatToStr( Point3D.X ), DotFloatToStr( Point3D.Y ), DotFloatToStr( Point3D.Z )} ) );
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Fills the single placeholder in _name with a dimension suffix: Z for Z shapes, ZM for ZM
		/// shapes, and the empty string for XY, M and unknown shapes. An unlisted dimension value
		/// leaves the result null.
		/// </summary>
		private static string nameType( string _name, DRAROVEL_Shape _shp ) {
			string result = null;
			switch ( _shp.Dimension ) {
				case DRAROVEL_DimensionType.gisDimensionTypeUnknown:
				case DRAROVEL_DimensionType.gisDimensionTypeXY:
				case DRAROVEL_DimensionType.gisDimensionTypeM:
					result = RTL.__Global.Format( _name, new object[] {
					""} );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZ:
					result = RTL.__Global.Format( _name, new object[] {
					"Z"} );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZM:
					result = RTL.__Global.Format( _name, new object[] {
					"ZM"} );
					break;
				default:
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Appends every part as a parenthesised, comma-separated point list inside
		/// MULTIPOINT(...). For example, two parts of two points each give MULTIPOINT((1 2,3 4),(5
		/// 6,7 8)). An empty shape appends nothing at all.
		/// </summary>
		private static void parseShpToWkt( DRAROVEL_Shape _shp, StringBuilder sb ) {
			int kk, jj;
			if ( _shp.IsEmpty ) return;
			int parts = ( int )( _shp.GetNumParts() - 1 );
			
			sb.Append( "MULTIPOINT(" );
			for ( kk = 0 ; kk <= parts ; kk++ ) {
				if ( kk == 0 )
					sb.Append( "(" );
				else
					sb.Append( ",(" );
				
				sb.Append( "" + nameType( "", _shp ) );
				int points = ( int )( _shp.GetPartSize( kk ) - 1 );
				for ( jj = 0 ; jj <= points ; jj++ ) {
					parseShpPointToWkt( kk, jj, _shp, sb );
					if ( jj != points ) sb.Append( ',' );
				}
				sb.Append( ")" );
			}
			sb.Append( ")" );
		}
		
		/// <summary>
		/// Builds the binary form in two passes. The first pass sizes the whole buffer and learns
		/// wkbtype through countPointSizeWkb. The second allocates the buffer and writes the
		/// header, then, for each part, its point count followed by its points. rings, size, points
		/// and wkbtype are outputs the caller can read afterwards.
		/// </summary>
		private static void parseShpToWkb( DRAROVEL_Shape _shp, ref uint rings, int srid, ref uint size, ref Object _ewkb, ref byte[] vr, ref int vr_off, byte[] byteOrder, ref uint wkbtype, ref uint points ) {
			// count size of complete point
			rings = ( uint )( _shp.GetNumParts() );
			
			// The base size matches the header written below: 1 byte order, 4 type and 4 ring
			// count, plus 4 for the SRID when srid > 0.
			if ( srid > 0 )
				size = 13;
			else size = 9;
			if ( rings > 0 ) {
				for ( int kk = 0 ; kk <= ( rings - 1 ) ; kk++ ) {
					size = size + countPointSizeWkb( kk, _shp, ref points, srid, ref wkbtype );
				}
			}
			
			_ewkb = (object)RTL.__Global.VarArrayCreate( new int[] {
			0, ( int )( size - 1 )}, 5 );
			vr = _ewkb as byte[];
			vr_off = 0;
			// Byte order value 1 is the WKB marker for little-endian data. It is the first byte
			// written.
			byteOrder[0] = 1;
			write_wkb( ref vr, ref vr_off, byteOrder, 1 );
			
			if ( srid > 0 ) {
				// Sets 0x20000000, the EWKB flag that says an SRID field follows the type. Example
				// for a Z shape: countPointSizeWkb set 0x80000003, so 0xA0000003 is written.
				wkbtype = wkbtype | 536870912;
				write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( wkbtype ), 4 );
				write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( srid ), 4 );
				write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( rings ), 4 );
				// Masking with 0x1FFFFFFF clears the SRID flag and the top dimension bits, leaving
				// the base code 3. The switch below then rebuilds the plain code that the point
				// writer expects: 3 becomes 1003 for Z, 2003 for M and 3003 for ZM.
				wkbtype = wkbtype & 536870911;
			}
			else {
				write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( wkbtype ), 4 );
				write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( rings ), 4 );
			}
			
			// An empty shape stops here, with only the header written.
			if ( _shp.IsEmpty ) return;
			
			// Without an SRID, countPointSizeWkb already produced 1003, 2003 or 3003, so the
			// offset is added only on the SRID path.
			if ( srid > 0 ) {
				switch ( _shp.Dimension ) {
					case DRAROVEL_DimensionType.gisDimensionTypeZ:
						wkbtype = wkbtype + 1000;
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeM:
						wkbtype = wkbtype + 2000;
						break;
					case DRAROVEL_DimensionType.gisDimensionTypeZM:
						wkbtype = wkbtype + 3000;
						break;
					default:
						break;
				}
			}
			
			for ( int kk = 0 ; kk <= ( int )( rings - 1 ) ; kk++ ) {
				points = ( uint )_shp.GetPartSize( kk );
				write_wkb( ref vr, ref vr_off, BitConverter.GetBytes( points ), 4 );
				
				// Part 0 is written in stored order only when isClockwisePart reports false, and
				// reversed otherwise. Every later part gets the opposite choice, so the first ring
				// always ends up with the opposite winding from the rings after it.
				if ( kk == 0 ) {
					// check if part is clockwise
					if ( !isClockwisePart( _shp, kk ) ) {
						for ( int jj = 0 ; jj <= ( int )( points - 1 ) ; jj++ ) {
							parseShpPointToWkt( kk, jj, wkbtype, _shp, ref vr, ref vr_off );
						}
					}
					else {
						for ( int jj = ( int )( points - 1 ) ; jj >= 0 ; jj-- ) {
							parseShpPointToWkt( kk, jj, wkbtype, _shp, ref vr, ref vr_off );
						}
					}
				}
				else if ( isClockwisePart( _shp, kk ) ) {
					for ( int jj = 0 ; jj <= ( int )( points - 1 ) ; jj++ ) {
						parseShpPointToWkt( kk, jj, wkbtype, _shp, ref vr, ref vr_off );
					}
				}
				else {
					for ( int jj = ( int )( points - 1 ) ; jj >= 0 ; jj-- ) {
						parseShpPointToWkt( kk, jj, wkbtype, _shp, ref vr, ref vr_off );
					}
				}
			}
		}
		
		/// <summary>
		/// Writes the dimension-aware prefix chosen by nameType (and _ver), then every part as a
		/// parenthesised point list, with commas between parts and between points. Unlike
		/// parseShpToWkt it has no empty-shape check.
		/// </summary>
		private static void parseShpToEwkt( DRAROVEL_Shape _shp, StringBuilder sb, int _ver, ref string space ) {
			int kk, jj;
			int parts = ( int )( _shp.GetNumParts() - 1 );
			
			sb.Append( nameType( "%sMULTIPOINT%s", _ver, ref space, _shp ) );
			sb.Append( '(' );
			for ( kk = 0 ; kk <= parts ; kk++ ) {
				sb.Append( '(' );
				int points = ( int )( _shp.GetPartSize( kk ) - 1 );
				for ( jj = 0 ; jj <= points ; jj++ ) {
					parseShpPointToEwkt( kk, jj, _shp, sb );
					if ( jj != points ) sb.Append( ',' );
				}
				sb.Append( ')' );
				if ( kk != parts )
					sb.Append( ',' );
			}
			sb.Append( ')' );
		}
		
		/// <summary>
		/// Returns the byte size of one part in the binary form: 4 bytes for the point count plus
		/// the per-point size. Z and M both use sizeof(DRAROVEL_Point)+8, ZM uses
		/// sizeof(DRAROVEL_Point3D), and others use sizeof(DRAROVEL_Point). As side effects it
		/// stores the part's point count in points and sets wkbtype. With an SRID the type uses
		/// high-bit flags; without one it uses the 1000/2000/3000 codes. XY shapes always get 3.
		/// </summary>
		private static unsafe uint countPointSizeWkb( int _part, DRAROVEL_Shape _shp, ref uint points, int srid, ref uint wkbtype ) {
			uint result;
			
			points = ( uint )_shp.GetPartSize( _part );
			switch ( _shp.Dimension ) {
				case DRAROVEL_DimensionType.gisDimensionTypeZ:
					if ( srid > 0 ) {
						// set type of WKB geometry when srid is specified
						wkbtype = 0x80000003;
					}
					else {
						// set type of WKB geometry
						wkbtype = 1003;
					}
					// count size 4 bytes of previously counted points(float,float,float) => points * 24
					result = ( 4 + points * ( uint )( sizeof( DRAROVEL_Point ) + 8 ) );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeM:
					if ( srid > 0 ) {
						wkbtype = 0x40000003;
					}
					else {
						wkbtype = 2003;
					}
					// count size 4 bytes of previously counted points (X) = (8 bytes), (Y) = (8 bytes), (M) = (8 bytes)
					// points * 24
					result = ( 4 + points * ( uint )( sizeof( DRAROVEL_Point )  + 8 ) );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZM:
					if ( srid > 0 ) {
						wkbtype = 0xC0000003;
					}
					else {
						wkbtype = 3003;
					}
					// count size 4 bytes of previously counted points (X, Y, Z, M)
					result = ( 4 + points * ( uint )( sizeof( DRAROVEL_Point3D ) ) );
					break;
				default:
					wkbtype = 3;
					// count all part size, 1 part = 4 bytes
					// count size 4 bytes of previously counted points(float,float) => points * 16
					result = ( 4 + points * ( uint )( sizeof( DRAROVEL_Point ) ) );
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Sets space from _ver, then fills the two placeholders in _name with space and a
		/// dimension letter (Z, M or ZM). XY and unknown shapes get two empty strings, so they
		/// carry no prefix even when _ver is nonzero. An unlisted dimension value leaves the result
		/// null.
		/// </summary>
		private static string nameType( string _name, int _ver, ref string space, DRAROVEL_Shape _shp ) {
			string result = null;
			
			if ( _ver == 0 ) space = "";
			else space = "SRID=&;";
			
			switch ( _shp.Dimension ) {
				case DRAROVEL_DimensionType.gisDimensionTypeUnknown:
				case DRAROVEL_DimensionType.gisDimensionTypeXY:
					result = RTL.__Global.Format( _name, new object[] {
					"", ""} );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZ:
					result = RTL.__Global.Format( _name, new object[] {
					space, 'Z'} );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeM:
					result = RTL.__Global.Format( _name, new object[] {
					space, 'M'} );
					break;
				case DRAROVEL_DimensionType.gisDimensionTypeZM:
					result = RTL.__Global.Format( _name, new object[] {
					space, "ZM"} );
					break;
				default:
					break;
			}
			return result;
		}
	}
}
