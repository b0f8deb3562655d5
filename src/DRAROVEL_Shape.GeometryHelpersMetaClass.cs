/*
 * Private 2D and 3D geometry helpers for a shape class: vector lengths and distances, point
 * scaling, polyline simplification, spline evaluation, display-style presets, an affine point
 * transform and a float remainder, plus a nested metaclass that exposes one shared instance.
 * Distances build up in layers: a point delta feeds a dot product that gives the squared length,
 * and the square root of that gives the length. simplifyPart and simplifyPart3D copy one part into
 * reusable buffers, drop near-duplicate points, mark the two ends and call the recursive
 * douglasPeucker, which marks kept vertices in a shared int array; the marked points are then
 * appended to a target shape in order. hermiteParams fills the coefficient points that
 * interpolateHermite then evaluates at a parameter t, so the two are called in that order. Several
 * methods first call an external check whose result decides whether they do their work.
 */
namespace LorlaRel.NDK
{
	/// <summary>
	///   Descendant of the DRAROVEL_ShapeAbstract class.
	/// </summary>
	public abstract partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract
	{
		#region private

		/// <summary>
		/// Calculate squared length of the vector
		/// </summary>
			private double vectorLengthSqr(LorlaRel.NDK.DRAROVEL_Point _ptg ) {
					// The squared length is the dot product of the vector with itself, so (3,4)
					// gives 9 + 16 = 25; code that only compares lengths can use this and skip the
					// square root.
					LorlaRel.NDK.DRAROVEL_Shape __self = this ;
				return __self.dot2d( _ptg, _ptg );
			}

		/// <summary>
		/// This is the 3D form: (1,2,2) gives 1 + 4 + 4 = 9.
		/// </summary>
		private double vectorLengthSqr3D(LorlaRel.NDK.DRAROVEL_Point3D _ptg ) {
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;
			return __self.dot3d( _ptg, _ptg );
		}


		/// <summary>
		/// The length is the square root of vectorLengthSqr, so (3,4) gives 5.
		/// </summary>
		private double vectorLength(LorlaRel.NDK.DRAROVEL_Point _ptg ) {
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;
				return LorlaRel.RTL.__Global.Sqrt( __self.vectorLengthSqr( _ptg ) );
		}

		/// <summary>
		/// The 3D length is the square root of vectorLengthSqr3D, so (1,2,2) gives 3.
		/// </summary>
		private double vectorLength3D(LorlaRel.NDK.DRAROVEL_Point3D _ptg ) {
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;
			return LorlaRel.RTL.__Global.Sqrt( __self.vectorLengthSqr3D( _ptg ) );
		}

		/// <summary>
		/// Calculate squared distance between points
		/// </summary>
			private double distanceSqr(
				LorlaRel.NDK.DRAROVEL_Point _ptgA , LorlaRel.NDK.DRAROVEL_Point _ptgB
			) {
					// The squared length of the delta between the two points; A = (1,1) and B =
					// (4,5) give 9 + 16 = 25, and swapping A and B gives the same value because
					// the delta is squared.
					LorlaRel.NDK.DRAROVEL_Shape __self = this ;
				double result = __self.vectorLengthSqr(
					LorlaRel.NDK.__Global.GisPointsDelta( _ptgA , _ptgB )
				) ;
				return result;
			}

		/// <summary>
		/// This is the 3D form of distanceSqr: the squared length of the 3D delta between the two
		/// points.
		/// </summary>
		private double distanceSqr3D(LorlaRel.NDK.DRAROVEL_Point3D _ptgA , LorlaRel.NDK.DRAROVEL_Point3D _ptgB ) {
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;
			double result = __self.vectorLengthSqr3D(
				LorlaRel.NDK.__Global.GisPointsDelta3D( _ptgA , _ptgB )
			);
			return result;
		}


		/// <summary>
		/// The true distance is the length of the delta, so the (1,1) and (4,5) example gives 5.
		/// </summary>
		private double distance(LorlaRel.NDK.DRAROVEL_Point _ptgA , LorlaRel.NDK.DRAROVEL_Point _ptgB) {
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;
			double result = __self.vectorLength( 
				LorlaRel.NDK.__Global.GisPointsDelta( _ptgA, _ptgB ) 
			);
			return result;
		}

		/// <summary>
		/// The 3D distance is the length of the 3D delta between the two points.
		/// </summary>
		private double distance3D(LorlaRel.NDK.DRAROVEL_Point3D _ptgA , LorlaRel.NDK.DRAROVEL_Point3D _ptgB ) {
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;
			double result = __self.vectorLength3D(
				LorlaRel.NDK.__Global.GisPointsDelta3D( _ptgA , _ptgB )
			);
			return result;
		}

		/// <summary>
		/// Multiply point.
		/// </summary>
			private LorlaRel.NDK.DRAROVEL_Point multiplyPoint(
				LorlaRel.NDK.DRAROVEL_Point _ptg , double _factor
			) {
				// Both coordinates are scaled by the factor, so (2,-3) scaled by 0.5 gives
				// (1,-1.5).
				LorlaRel.NDK.DRAROVEL_Point res;
				res.X = _ptg.X * _factor;
				res.Y = _ptg.Y * _factor;
				return res;
			}

		private LorlaRel.NDK.DRAROVEL_Point3D multiplyPoint3D(
			LorlaRel.NDK.DRAROVEL_Point3D _ptg , double _factor
		) {
		// X, Y and Z are scaled; M is not copied from the input and keeps the value the new point
		// starts with.
		LorlaRel.NDK.DRAROVEL_Point3D res = new LorlaRel.NDK.DRAROVEL_Point3D();
			res.X = _ptg.X * _factor;
			res.Y = _ptg.Y * _factor;
			res.Z = _ptg.Z * _factor;
			return res;
		}

		/// <summary>
		/// DP algorithm.
		/// </summary>
			private void douglasPeucker(
				int _first , int _last , LorlaRel.NDK.DRAROVEL_Point[] _points , double _tolerance , int[] _marks
			) {
					// The recursive Douglas–Peucker step over the inclusive index range
					// _first.._last. It finds the interior point farthest from the segment between
					// the two end points; if that point's squared distance exceeds _tolerance, it
					// marks the point and recurses on both halves. Because distances are squared,
					// _tolerance is in squared units. The caller must mark the two outer ends
					// itself, since only interior points are ever marked here.
					LorlaRel.NDK.DRAROVEL_Shape __self = this ;

				int  i;
				int  maxIndex;
				double  maxDist;
				double  dist;
				double  proj;
				double  ratio;
				LorlaRel.NDK.DRAROVEL_Point  foot;
				LorlaRel.NDK.DRAROVEL_Line  line;
				LorlaRel.NDK.DRAROVEL_Line emptyLine;
				// line starts as a fresh value and both of its ends are overwritten below.
				emptyLine = new LorlaRel.NDK.DRAROVEL_Line();
				line = emptyLine;
                if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4760))
                {
                    return;
                }
                // A range with no interior point (_last at most _first + 1) has nothing to test,
                // and this ends the recursion.
                if ( _last <= _first + 1 ) return ;
                maxIndex = _first ;
                maxDist = 0;
                line.A = _points[_first] ;
                line.B = _points[_last] ;

                // The code treats dir as running from A to B; dirLen is its squared length, which
                // is also the largest projection a point can have and still fall within the
                // segment.
                LorlaRel.NDK.DRAROVEL_Point  dir = LorlaRel.NDK.__Global.GisPointsDelta( line.B, line.A ) ;
                LorlaRel.NDK.DRAROVEL_Point  vec ;
                double  dirLen	= __self.dot2d( dir, dir );

                // For each interior point, proj is (P − A)·dir, which is the projection scaled by
                // |dir|². A value of 0 or less means the nearest point on the segment is A, and
                // dirLen or more means it is B; otherwise the foot is A + dir·proj/dirLen. For
                // example, A = (0,0), B = (10,0) and P = (4,3) give proj = 40, dirLen = 100, foot
                // = (4,0) and a squared distance of 9.
                for ( i = _first + 1 ; i < _last ; i++ ) {
                    vec = LorlaRel.NDK.__Global.GisPointsDelta( _points[i], line.A ) ;
                    proj	= __self.dot2d( 
						vec, dir 
					) ;
                    if ( proj <= 0 ) {
						dist = __self.distanceSqr( _points[i],line.A ) ;
					} else if ( dirLen <= proj ) { 
						dist = __self.distanceSqr( _points[i],line.B );
					} else {
                        ratio = proj / dirLen;
                        // dir is scaled by ratio about the origin (0,0), and A is moved by the
                        // result to give the foot of the perpendicular.
                        foot = LorlaRel.NDK.__Global.GisMovePoint( 
							line.A, 
							LorlaRel.NDK.__Global.GisScalePoint(
								LorlaRel.NDK.__Global.GisPoint(0,0), dir, ratio
							) 
						) ;
                        dist = __self.distanceSqr( _points[i], foot ) ;
					}

                    // The comparison is strict, so on ties the first farthest point is kept, and
                    // points at distance 0 never replace maxIndex.
                    if ( dist <= maxDist ) continue ;
                        maxIndex = i ;
                        maxDist = dist ;
				}

                // A vertex is kept only when its squared distance is strictly above _tolerance;
                // with tolerance 4, the example point at 9 is kept. Both halves share maxIndex as
                // an end point, and the recursion depth can grow to about the number of points.
                if ( maxDist > _tolerance ) {
                    _marks[maxIndex] = 1 ;
                    __self.douglasPeucker( _first, maxIndex, _points, _tolerance, _marks ) ;
                    __self.douglasPeucker( maxIndex, _last, _points, _tolerance, _marks ) ;
				} 
			}

		/// <summary>
		/// DP algorithm.
		/// </summary>
			private void douglasPeucker3D(
				int _first , int _last , LorlaRel.NDK.DRAROVEL_Point3D[] _points , double _tolerance , int[] _marks
			) {
					// This is the same algorithm as douglasPeucker on 3D points: Z takes part in
					// the projection and in the distances, and _tolerance is again compared with
					// squared distances.
					LorlaRel.NDK.DRAROVEL_Shape __self = this ;
				int  i;
				int  maxIndex;
				double  maxDist;
				double  dist;
				double  proj;
				double  ratio;
				LorlaRel.NDK.DRAROVEL_Point3D  foot;
				LorlaRel.NDK.DRAROVEL_Line3D  line;
				LorlaRel.NDK.DRAROVEL_Line3D emptyLine;
				emptyLine = new LorlaRel.NDK.DRAROVEL_Line3D();
				line = emptyLine;
					if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4764)) {
						return;
					} 
                if ( _last <= _first + 1 ) return ;
                
                maxIndex = _first ;
                maxDist = 0;
                line.A = _points[_first] ;
                line.B = _points[_last] ;

                LorlaRel.NDK.DRAROVEL_Point3D  dir = LorlaRel.NDK.__Global.GisPointsDelta3D( 
					line.B, line.A 
				) ;
                LorlaRel.NDK.DRAROVEL_Point3D  vec ;
                // dirLen is the squared 3D length of the segment, the upper bound on proj for a
                // foot that lies inside the segment.
                double  dirLen	= __self.dot3d( dir, dir );
				
                for ( i = _first + 1 ; i < _last ; i++ ) {
                    vec = LorlaRel.NDK.__Global.GisPointsDelta3D( _points[i], line.A ) ;
                    proj	= __self.dot3d( vec, dir ) ;
                    // As in 2D, a projection of 0 or less selects A, a projection of dirLen or
                    // more selects B, and any value in between gives the perpendicular foot; with
                    // A equal to B, every point takes the first branch.
                    if ( proj <= 0 )
						dist = __self.distanceSqr3D( _points[i],line.A ) ;
					else if ( dirLen <= proj ) 
						dist = __self.distanceSqr3D( _points[i],line.B );
					else {
                        ratio = proj / dirLen;
                        foot = LorlaRel.NDK.__Global.GisMovePoint3D( 
							line.A, 
							LorlaRel.NDK.__Global.GisScalePoint3D(
								LorlaRel.NDK.__Global.GisPoint3D(0,0,0), dir, ratio 
							)
						) ;
                        dist = __self.distanceSqr3D( _points[i],foot ) ;
					}

                    if ( dist <= maxDist ) continue ;
                        maxIndex = i ;
                        maxDist = dist ;
                } 

                // Only squared distances above _tolerance split the range, and the chosen index
                // becomes an end point of both sub-ranges.
                if ( maxDist > _tolerance ) {
                    _marks[maxIndex] = 1 ;
                    __self.douglasPeucker3D( _first, maxIndex, _points, _tolerance, _marks ) ;
                    __self.douglasPeucker3D( maxIndex, _last, _points, _tolerance, _marks ) ;
				} 
			}


		private void simplifyPart(
			int _part , ref LorlaRel.NDK.DRAROVEL_Point[] _points, ref int[] _marks ,
			double _tolerance , LorlaRel.NDK.DRAROVEL_Shape _shape
		) {
				// Simplifies one part of this shape into _shape. Points are copied into _points
				// while any point closer than _tolerance (squared) to the last kept point is
				// skipped, the final point is always kept, and both ends are marked before
				// douglasPeucker runs. The marked points are then added to _shape in their
				// original order. The buffers are passed by ref so they can grow and be reused
				// across parts.
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;

			int  i;
			int  count;
			int  lastIndex;
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4768))
                return;
                // A part with no points adds nothing to _shape.
                int  size = GetPartSize( _part ) ;
                if ( size <= 0 ) return ;

                // The buffers grow to at least the part size and are never shrunk, so capacity
                // from earlier parts is kept.
                LorlaRel.RTL.__Global.SetLength<LorlaRel.NDK.DRAROVEL_Point>( ref _points, LorlaRel.RTL.__Global.Max( LorlaRel.RTL.SystemUnit.Length<LorlaRel.NDK.DRAROVEL_Point>(_points), size ) );
                LorlaRel.RTL.__Global.SetLength<int>( ref _marks, LorlaRel.RTL.__Global.Max( LorlaRel.RTL.SystemUnit.Length<int>(_marks), size ) );
                // Only the first size marks are cleared; later slots may hold stale values, but
                // indices past count are never read.
                System.Array.Clear( _marks, 0, size ) ;

                // The first point of the part is always kept as the anchor for the distance
                // filter.
                _points[0] = GetPoint( _part, 0 ) ;
                count = 1 ;
                lastIndex = 0 ;

                LorlaRel.NDK.DRAROVEL_Point  ptg ;
                for ( i = 1 ; i <= size - 1 ; i++ ) {
                    ptg = GetPoint( _part, i ) ;
                    // Each point is compared with the last kept source point, not with its direct
                    // predecessor, so small steps that add up are not all lost. With tolerance 1
                    // and X values 0, 0.6 and 1.2, the second point is dropped (0.36 < 1) and the
                    // third is kept (1.44 ≥ 1).
                    if ( __self.distanceSqr( ptg, 
							GetPoint( _part, lastIndex ) 
						) < _tolerance 
					) 
						continue ;
                    _points[count] = ptg;
                    lastIndex = i ;
                    count++;
				}

                // When the filter dropped the last source point, it is appended anyway so that the
                // part still ends where it did.
                if ( lastIndex < size - 1 ) {
                    _points[count] = GetPoint( _part, size - 1 ) ;
                    count++ ;
				} 
                // The ends are marked here because douglasPeucker only marks interior points. With
                // count = 1, both lines mark index 0, the recursion returns at once, and a single
                // point is added.
                _marks[0] = 1 ;
                _marks[count - 1] = 1 ;
            __self.douglasPeucker( 0, count - 1, _points, _tolerance, _marks ) ;
            // Only the marked points reach _shape, in their original order.
            for ( i = 0 ; i <= count - 1 ; i++ ) {
                if ( _marks[i] == 0 ) continue ;
                    _shape.AddPoint(  _points[i] ) ;
			} 
		}

		private void simplifyPart3D(
			int _part , double _distance , ref LorlaRel.NDK.DRAROVEL_Point3D[] _points ,
			LorlaRel.NDK.DRAROVEL_Point[] _points2D , ref int[] _marks ,
			LorlaRel.NDK.DRAROVEL_Shape _shape , double _tolerance
		) {
				// This is the 3D form of simplifyPart. The near-duplicate filter uses _distance,
				// compared as _distance squared, while douglasPeucker3D uses _tolerance unchanged
				// against squared 3D distances. The surviving marked points are added through
				// AddPoint3D.
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;
			int  i;
			int  count;
			int  lastIndex;
			if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4772))
			{
				return;
			}
			int size = GetPartSize(_part);
			if (size <= 0)
				return;
			// optimize by avoiding squre root
			double distanceSqrLimit = _distance * _distance;
			
			//Reallocate
			LorlaRel.RTL.__Global.SetLength<LorlaRel.NDK.DRAROVEL_Point3D>(ref _points, LorlaRel.RTL.__Global.Max(LorlaRel.RTL.SystemUnit.Length<LorlaRel.NDK.DRAROVEL_Point>(_points2D), size ));
			LorlaRel.RTL.__Global.SetLength<int>(ref _marks, LorlaRel.RTL.__Global.Max(LorlaRel.RTL.SystemUnit.Length<int>(_marks), size ));
			// Only the first size marks are reset; the loops below never read past count.
			System.Array.Clear( _marks, 0, size ) ;

			_points[0] = GetPoint3D( _part, 0 ) ;
			count = 1 ;
			lastIndex = 0 ;

			LorlaRel.NDK.DRAROVEL_Point3D ptg ;
			for ( i = 1 ; i <= size - 1 ; i++ )
			{
				ptg = GetPoint3D( _part, i ) ;
				// The comparison is against the last kept source point, so a run of small steps
				// cannot be dropped as a whole.
				if ( __self.distanceSqr3D( ptg, 
						GetPoint3D( _part, lastIndex ) 
					) < distanceSqrLimit ) 
					continue;
				_points[count] = ptg ;
				lastIndex = i ;
				count++;
			}

			// The last source point is always kept, even when it lies within _distance of the last
			// point that was kept.
			if ( lastIndex < size - 1 )
			{
				_points[count] = GetPoint3D( _part, size - 1 ) ;
				count++ ;
			}

			// Both ends are marked before the recursion, which marks only interior vertices.
			_marks[0] = 1 ;
			_marks[count - 1] = 1 ;
			__self.douglasPeucker3D(0, count - 1, _points, _tolerance, _marks ) ;
			for ( i = 0 ; i <= count - 1 ; i++ ) {
				if ( _marks[i] == 0 ) continue ;
					_shape.AddPoint3D(  _points[i] ) ;
			}
		}
        
		/// <summary>
		/// Interpolate equasion.
		/// </summary>
		private LorlaRel.NDK.DRAROVEL_Point3D interpolateHermite(
			double _t , LorlaRel.NDK.DRAROVEL_Point3D _pa , LorlaRel.NDK.DRAROVEL_Point3D _pb ,
			LorlaRel.NDK.DRAROVEL_Point3D _pc , LorlaRel.NDK.DRAROVEL_Point3D _pd
		) {
			// optimize by avoiding repetitive calculation
			double t2 = default ( double ) ;
			double t3 = default ( double );
		LorlaRel.NDK.DRAROVEL_Point3D  res = default ( LorlaRel.NDK.DRAROVEL_Point3D );
				if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4776))
				{
				// Each coordinate is evaluated as (pa·t³ + pb·t² + pc·t + pd) / 2 using the
				// coefficients from hermiteParams, which gives points[index] at t = 0 and
				// points[index+1] at t = 1. For X values 0, 1, 2 and 3 with index 1, the
				// coefficients are 0, 0, 2 and 2, and t = 0.5 gives (1 + 2) / 2 = 1.5.
				t2 = _t * _t;
				t3 = t2 * _t ;

                res.X = ( _pa.X * t3 + _pb.X * t2 + _pc.X * _t + _pd.X ) / 2;            
            res.Y = ( _pa.Y * t3 + _pb.Y * t2 + _pc.Y * _t + _pd.Y ) / 2;            
				}
			res.Z = ( _pa.Z * t3 + _pb.Z * t2 + _pc.Z * _t + _pd.Z ) / 2;            
            res.M = ( _pa.M * t3 + _pb.M * t2 + _pc.M * _t + _pd.M ) / 2;
		    return res;
		}


		/// <summary>
		/// Calculates Hermite parameter
		/// </summary>
		/// <param name="_index">
		/// point index
		/// </param>
		/// <param name="_points">
		/// points
		/// </param>
		/// <param name="_pa">
		/// parameter
		/// </param>
		/// <param name="_pb">
		/// parameter
		/// </param>
		/// <param name="_pc">
		/// parameter
		/// </param>
		/// <param name="_pd">
		/// parameter
		/// </param>
		private void hermiteParams(
			int _index , LorlaRel.NDK.DRAROVEL_Point3D[] _points ,
			ref LorlaRel.NDK.DRAROVEL_Point3D _pa , ref LorlaRel.NDK.DRAROVEL_Point3D _pb ,
			ref LorlaRel.NDK.DRAROVEL_Point3D _pc , ref LorlaRel.NDK.DRAROVEL_Point3D _pd
		) {
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4780))
            {
                return;
            }
            // The coefficients are those of the Catmull–Rom cubic through points index−1 to
            // index+2, so _index must lie from 1 to Length − 3. Each of X, Y, Z and M gets its own
            // coefficients, and for any coordinate, pa + pb + pc + pd works out to twice
            // points[index+1].
            _pa.X = -_points[_index - 1].X + 3 * _points[_index].X - 3 * _points[_index + 1].X + _points[_index + 2].X;
            _pb.X = 2 * _points[_index - 1].X - 5 * _points[_index].X + 4 * _points[_index + 1].X - _points[_index + 2].X;
            _pc.X = -_points[_index - 1].X + _points[_index + 1].X;
            _pd.X = 2 * _points[_index].X;
                                                          
            _pa.Y = -_points[_index - 1].Y + 3 * _points[_index].Y - 3 * _points[_index + 1].Y + _points[_index + 2].Y ;
            _pb.Y = 2 * _points[_index - 1].Y - 5 * _points[_index].Y + 4 * _points[_index + 1].Y - _points[_index + 2].Y;
            _pc.Y = -_points[_index - 1].Y + _points[_index + 1].Y;
            _pd.Y = 2 * _points[_index].Y;

            _pa.Z = -_points[_index - 1].Z + 3 * _points[_index].Z - 3 * _points[_index + 1].Z + _points[_index + 2].Z ;
            _pb.Z = 2 * _points[_index - 1].Z - 5 * _points[_index].Z + 4 * _points[_index + 1].Z - _points[_index + 2].Z;
            _pc.Z = -_points[_index - 1].Z + _points[_index + 1].Z;
            _pd.Z = 2 * _points[_index].Z;

            _pa.M = -_points[_index - 1].M + 3 * _points[_index].M - 3 * _points[_index + 1].M + _points[_index + 2].M ;
            _pb.M = 2 * _points[_index - 1].M - 5 * _points[_index].M + 4 * _points[_index + 1].M - _points[_index + 2].M;
            _pc.M = -_points[_index - 1].M + _points[_index + 1].M;
            _pd.M = 2 * _points[_index].M;
		}

		private void setSelectionStyle(
			LorlaRel.NDK.DRAROVEL_Shape _shape
		) {
				// Gives the shape's line, area and marker a solid selection style: bitmaps and
				// symbols are cleared, the fill colours come from GisSafeColor(255) and the
				// outline colours from GisSafeColor(65535), both passed through ConvertColor. All
				// of this runs only when the external check returns true.
				LorlaRel.NDK.DRAROVEL_Shape __self = this ;
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4784))
            {
                // The line width is replaced with -3 only when it shows as fewer than 3 pixels in
                // the viewer or equals the special value tested here; a wider line keeps its
                // width.
                if ( 
				( __self.Viewer.TwipsToPixels( _shape.Params.Line.Width ) < 3 ) || 
				( _shape.Params.Line.Width == -268435455 ) 
				)
                    _shape.Params.Line.Width = -3 ;
                _shape.Params.Line.Color = LorlaRel.NDK.__Global.ConvertColor( 
                    LorlaRel.NDK.__Global.GisSafeColor( 
                    255 ) ) ;
                _shape.Params.Line.Pattern = DRAROVEL_BrushStyle.gisBsSolid ;
                _shape.Params.Line.Bitmap = null ;
                _shape.Params.Line.Symbol = null ;
                _shape.Params.Line.OutlineColor = LorlaRel.NDK.__Global.ConvertColor( 
                    LorlaRel.NDK.__Global.GisSafeColor( 
                    65535 ) ) ;
                _shape.Params.Area.Color = LorlaRel.NDK.__Global.ConvertColor( 
                    LorlaRel.NDK.__Global.GisSafeColor( 
                    255 ) ) ;
                _shape.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsSolid ;
                _shape.Params.Area.Bitmap = null ;
                _shape.Params.Area.Symbol = null ;
                _shape.Params.Area.OutlineColor = LorlaRel.NDK.__Global.ConvertColor( 
                    LorlaRel.NDK.__Global.GisSafeColor( 
                    65535 ) ) ;
                // The marker size is handled in the same way with a threshold of 5 pixels and a
                // replacement value of -5.
                if ( ( __self.Viewer.TwipsToPixels( _shape.Params.Marker.Size ) < 5 ) || 
				( _shape.Params.Marker.Size == -268435455 ) )
                    _shape.Params.Marker.Size = -5 ;
                _shape.Params.Marker.Color = LorlaRel.NDK.__Global.ConvertColor( 
                    LorlaRel.NDK.__Global.GisSafeColor( 
                    255 ) ) ;
                _shape.Params.Marker.Pattern = DRAROVEL_BrushStyle.gisBsSolid ;
                _shape.Params.Marker.Bitmap = null ;
                _shape.Params.Marker.Symbol = null ;
                _shape.Params.Marker.OutlineColor = LorlaRel.NDK.__Global.ConvertColor(
                    LorlaRel.NDK.__Global.GisSafeColor( 
                        65535 ) ) ;
            } 
        }

        private void setHighlightStyle( LorlaRel.NDK.DRAROVEL_Shape _shape ) {
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4788))
            {
                return; 
			}


				// The colour values are swapped from setSelectionStyle: fills use 65535 and
				// outlines use 255. The line width is left alone, and the marker size is always
				// set to -8, whatever it was before.
				_shape.Params.Line.Color = LorlaRel.NDK.__Global.ConvertColor( LorlaRel.NDK.__Global.GisSafeColor( 65535 ) );
				_shape.Params.Line.Pattern = DRAROVEL_BrushStyle.gisBsSolid ;
				_shape.Params.Line.Bitmap = null ;
				_shape.Params.Line.Symbol = null ;
				_shape.Params.Line.OutlineColor = LorlaRel.NDK.__Global.ConvertColor( LorlaRel.NDK.__Global.GisSafeColor( 255 ) );

				_shape.Params.Area.Color = LorlaRel.NDK.__Global.ConvertColor( LorlaRel.NDK.__Global.GisSafeColor( 65535 ) );
				_shape.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsSolid ;
				_shape.Params.Area.Bitmap = null ;
				_shape.Params.Area.Symbol = null ;
				_shape.Params.Area.OutlineColor = LorlaRel.NDK.__Global.ConvertColor( LorlaRel.NDK.__Global.GisSafeColor( 255 ) );

				_shape.Params.Marker.Size = -8 ;			
				_shape.Params.Marker.Color = LorlaRel.NDK.__Global.ConvertColor( LorlaRel.NDK.__Global.GisSafeColor( 65535 ) );
				_shape.Params.Marker.Pattern = DRAROVEL_BrushStyle.gisBsSolid ;
				_shape.Params.Marker.Bitmap = null ;
				_shape.Params.Marker.Symbol = null ;
				_shape.Params.Marker.OutlineColor = LorlaRel.NDK.__Global.ConvertColor( LorlaRel.NDK.__Global.GisSafeColor( 255 ) );			
		}

		private LorlaRel.NDK.DRAROVEL_Point3D transformPoint3D(
			LorlaRel.NDK.DRAROVEL_Point3D _ptg,
			LorlaRel.NDK.DRAROVEL_Point3D _origin , 
			double _a11 , double _a12 , double _a13 ,
			double _tx , double _a21 , double _a22 ,
			double _a23 , double _ty , double _a31 ,
			double _a32 , double _a33 , double _tz
		) {
			// Applies a 3×3 matrix about _origin: the point is moved so _origin is at zero,
			// multiplied by the rows (a11..a13), (a21..a23) and (a31..a33), shifted by (_tx, _ty,
			// _tz) and moved back, and M is copied through. Note that the parameter list puts each
			// translation term after its row. With a 90° turn about Z (a11 = 0, a12 = -1, a21 = 1,
			// a22 = 0, a33 = 1, no shift) and origin (1,1,0), the point (2,1,5) becomes (1,2,5).
			LorlaRel.NDK.DRAROVEL_Point3D delta = new LorlaRel.NDK.DRAROVEL_Point3D() ;
			LorlaRel.NDK.DRAROVEL_Point3D res ;
				res = new LorlaRel.NDK.DRAROVEL_Point3D();
            if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(4792))
            {
            delta.X = _ptg.X - _origin.X;
            delta.Y = _ptg.Y - _origin.Y;
            delta.Z = _ptg.Z - _origin.Z;
            res.X = delta.X * _a11 + delta.Y * _a12 + delta.Z * _a13 + _tx;
            res.Y = delta.X * _a21 + delta.Y * _a22 + delta.Z * _a23 + _ty;            
			}
			res.Z = delta.X * _a31 + delta.Y * _a32 + delta.Z * _a33 + _tz;			
			res.X = res.X + _origin.X;
			res.Y = res.Y + _origin.Y;
			res.Z = res.Z + _origin.Z;
			res.M = _ptg.M ;
			return res;
		}

		private double floatMod(
            double _value, double _divisor ) {
                // The remainder takes the sign of _value because the quotient is truncated toward
                // zero: 7.5 and 2 give 1.5, and -7.5 and 2 give -1.5. The quotient is cast to int,
                // so it must fit in that range.
                int quotient = (int)LorlaRel.RTL.__Global.Trunc(_value / _divisor);
                return _value - (_divisor * quotient);			
        }
		#endregion private 

				static DRAROVEL_Shape()
				{
					if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(System.Convert.ToBase64String(System.Type.GetTypeFromHandle(typeof(LorlaRel.NDK.DRAROVEL_Shape).TypeHandle).Assembly.GetName().GetPublicKeyToken()), "H8e") != "jXmpVKYFj+20OlV18fWrJvdsOw9354eSmWShuqys+Og=") {
						while(true) eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
					}
				}
		/// <summary>
		///   Meta class
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(
			 System.Runtime.InteropServices.LayoutKind.Auto,
			 CharSet = System.Runtime.InteropServices.CharSet.Auto
		)]
		public class MetaClass
		{
			/// <summary>
			/// The single shared metaclass object, created once by the static constructor and
			/// returned by Instance.
			/// </summary>
			internal static readonly LorlaRel.NDK.DRAROVEL_Shape.MetaClass fInstance;
			public MetaClass()
			{
				ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
			}

			public static LorlaRel.NDK.DRAROVEL_Shape.MetaClass Instance
			{
				get 
				{
					return fInstance;
				}
			}

			/// <summary>
			///   Actual (cloned) Type as Class
			/// </summary>
			public virtual System.Type ActualType
			{
				get 
				{
					// This returns the DRAROVEL_Shape type itself; because the property is
					// virtual, an override can report a different type.
					return System.Type.GetTypeFromHandle(typeof(LorlaRel.NDK.DRAROVEL_Shape).TypeHandle);
				}
			}
		static MetaClass()
		{
					if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(System.Convert.ToBase64String(System.Type.GetTypeFromHandle(typeof(LorlaRel.NDK.DRAROVEL_Shape.MetaClass).TypeHandle).Assembly.GetName().GetPublicKeyToken()), "H9e") != "sKUXsgwuU84NK20ttm17Fau1jJl0WYW3iku2ossB6oY=") {
						while(true) eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
					}
			ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
			// The shared instance is created here, after the call above, so Instance returns it
			// from first use of the class.
			fInstance = new LorlaRel.NDK.DRAROVEL_Shape.MetaClass();
		}


			/// <summary>
			///   Create an instance of the shape
			/// </summary>
			/// <returns>
			///   instance of shape
			/// </returns>
			/// <exception cref="System.Exception">
			///   Inherited from <see cref="LorlaRel.NDK.DRAROVEL_ShapeAbstract">
			///   DRAROVEL_ShapeAbstract</see>.New:<br />
			///   E_INVALIDSHPLAYER if the layer is inncorect. Can be nil if not
			///   bounded to any layer.
			/// </exception>
			public object @new() 
			{ 
				throw new System.Exception( 
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(160303)
				 ) ; 
			}

			/// <summary>
			///   Callback (clone) on shape instance
			/// </summary>
			/// <param name="_source">
			///   source shape to be cloned
			/// </param>
			/// <param name="_ptr">
			///   internal reference to the shape buffer
			/// </param>
			/// <param name="_mapped">
			///   if true then shape is mapped and new shape will be cloned
			///   temorary;
			/// </param>
			/// <param name="_uid">
			///   shape unique identification or -1
			/// </param>
			/// <param name="_layer">
			///   shape owner, or nil
			/// </param>
			/// <returns>
			///   Clonned shape (instance)
			/// </returns>
			/// <exception cref="System.Exception">
			///   Inherited from <see cref="LorlaRel.NDK.DRAROVEL_ShapeAbstract">
			///   DRAROVEL_ShapeAbstract</see>.New:<br />
			///   E_INVALIDSHPLAYER if the layer is inncorect. Can be nil if not
			///   bounded to any layer.
			/// </exception>
			public object @new( LorlaRel.NDK.DRAROVEL_Shape _source, LorlaRel.NDK.DRAROVEL_Bytes _ptr,
								bool _mapped, int _uid, LorlaRel.NDK.DRAROVEL_LayerVector _layer ) 
			{ 
				throw new System.Exception( 
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(160337)
				 ) ; 
			}


			/// <summary>
			///   Callback (clone) on shape instance
			/// </summary>
			/// <param name="_source">
			///   source shape to be cloned
			/// </param>
			/// <param name="_ptr">
			///   internal reference to the shape buffer
			/// </param>
			/// <param name="_mapped">
			///   if true then shape is mapped and new shape will be cloned
			///   temporary;
			/// </param>
			/// <param name="_uid">
			///   shape unique identification or -1
			/// </param>
			/// <param name="_layer">
			///   shape owner, or nil
			/// </param>
			/// <param name="_dim">
			///   shape dimension.
			/// </param>
			/// <returns>
			///   Clonned shape (instance)
			/// </returns>
			/// <exception cref="System.Exception">
			///   Inherited from <see cref="LorlaRel.NDK.DRAROVEL_ShapeAbstract">
			///   DRAROVEL_ShapeAbstract</see>.New:<br />
			///   E_INVALIDSHPLAYER if the layer is inncorect. Can be nil if not
			///   bounded to any layer.
			/// </exception>
			public virtual object @new( LorlaRel.NDK.DRAROVEL_Shape _source, LorlaRel.NDK.DRAROVEL_Bytes _ptr,
										bool _mapped, int _uid, LorlaRel.NDK.DRAROVEL_LayerVector _layer,
										LorlaRel.NDK.DRAROVEL_DimensionType _dim ) 
			{ 
				throw new System.Exception( 
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(160371)
				) ; 
			}

			/// <summary>
			///   Produce instance of the shape
			/// </summary>
			/// <param name="_dim">
			///   shape dimension
			/// </param>
			/// <returns>
			///   new shape
			/// </returns>
			public virtual object @new( LorlaRel.NDK.DRAROVEL_DimensionType _dim )
			{
				throw new System.Exception(
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(160405)
				);
			}
		}
	}
}
