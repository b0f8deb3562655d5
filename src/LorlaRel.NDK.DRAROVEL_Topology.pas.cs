/*
 * Private geometry helpers of DRAROVEL_Topology. makeTemplateDeg fills a table of points on a
 * circle about the origin. makeTemplateMultipart and beginAndEndCross read that table to add
 * outlines around a point or a segment to a polygon, and beginAndEndCrossMultipart adds only the
 * four strip corners. The prepareContours overloads fill the shared fields contour1 and contour2
 * from two shapes, reusing the cached pcontourPrepared when a shape is pshapePrepared; the
 * part-end counters and searches then read those fields and compare points with gridStep09.
 * makeShape turns a T_ExPoint list into a multipart arc, and freeLists releases working lists and
 * raises FOnBusy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Used for preprocessing a geometry before executing operations like intersection, etc.
    ///   Instead using Topology directly use <see cref="LorlaRel.NDK.DRAROVEL_Utils.OperationPrepare"/>, <see cref="LorlaRel.NDK.DRAROVEL_Utils.OperationClear"/>.
    ///   For advanced use only - use it with a single thread.
    /// </summary>
    public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///  Free memory.
        /// </summary>
        /// <param name="_list2">
        ///    list</param>
        private void freeLists( ref DRAROVEL_List _list1, ref DRAROVEL_List _list2, ref DRAROVEL_List _list3 )
        {
            // For each non-null list, releases every stored object from the last index down to the
            // first, then the list itself. The lists come by ref, so the caller's variables
            // receive whatever FreeObject leaves in them. Null lists are skipped, so any mix of
            // present and absent lists may be passed.
            object obj;
            int pt;
            object toFree;

            if( _list1 != null ) {
                for( pt = _list1.Count - 1; pt >=  0; pt-- ) {
                    obj = _list1[ pt ];
                    toFree = obj;
                    __Global.FreeObject( ref toFree ); obj = toFree;
                }
                toFree = _list1;
                __Global.FreeObject( ref toFree ); _list1 = toFree as DRAROVEL_List;
            }

            if( _list2 != null ) {
                for( pt = _list2.Count - 1; pt >=  0; pt-- ) {
                    obj = _list2[ pt ];
                    toFree = obj;
                    __Global.FreeObject( ref toFree ); obj = toFree;
                }
                toFree = _list2;
                __Global.FreeObject( ref toFree ); _list2 = toFree as DRAROVEL_List;
            }

            if( _list3 != null ) {
                for( pt = _list3.Count - 1; pt >=  0; pt-- ) {
                   obj = _list3[ pt ];
                   toFree = obj;
                   __Global.FreeObject( ref toFree ); obj = toFree;
                }
                toFree = _list3;
                __Global.FreeObject( ref toFree ); _list3 = toFree as DRAROVEL_List;
            }
            // Runs once after all three lists, whether or not any list was present: it clears the
            // busy flag and raises FOnBusy with -1, -1 and the current doBreak value.
            busyUsed = false;
            FOnBusy( this, new DRAROVEL_BusyEventArgs( -1, -1, doBreak ) );
        }

        /// <summary>
        ///   Calculate angle between two points.
        /// </summary>
        /// <returns>
        ///   angle between vector p1p2 and X axis
        /// </returns>
        private double calculateAngle( DRAROVEL_Point p1, DRAROVEL_Point p2 )
        {
            // The result lies in [0, 2π) and is measured from the positive X direction as Atan2
            // measures it. Example: p1 = (0, 0) and p2 = (0, -1) take the vertical branch and give
            // -π/2, which is shifted to 3π/2. Identical points give 0.
            double result;

            if( p1.X == p2.X ) {
                if( p1.Y < p2.Y ) {
                    result = 0.5 * Math.PI;
                }
                else if( p1.Y > p2.Y ) {
                    result = -0.5 * Math.PI;
                }
                else {
                    result = 0.0;
                }
            }
            else {
                result = Math.Atan2(  p2.Y - p1.Y, p2.X - p1.X );
            }

            // Atan2 and the vertical branch give values in (-π, π]. Adding 2π to the negative half
            // puts every result in one range.
            if( result < 0 ) {
                result += 2 * Math.PI;
            }

            return result;
        }

        /// <summary>
        /// Fills _dValues with points on a circle of radius _distanceToConter about the origin,
        /// starting at (0, -radius). It writes a quarter arc, then that arc's mirror across the X
        /// axis, then the mirror of that half across the Y axis. With _totalSteps equal to 2*_steps
        /// the table holds 4*_steps points spaced π/(2*_steps) apart, so _dValues needs at least
        /// 2*_totalSteps entries. The ref outputs keep the values from the last quarter-arc step,
        /// with _angle left at π/2.
        /// </summary>
        private void makeTemplateDeg( double _distanceToConter, DRAROVEL_Point[ ] _dValues,
                                      ref double _angle, int _steps,
                                      ref double _stepAngle, ref double _sin, ref double _cos,
                                      int _totalSteps )
        {
            DRAROVEL_Point startPoint = new DRAROVEL_Point();
            int pt;

            startPoint.X = 0;
            startPoint.Y = -_distanceToConter;
            _dValues[ 0 ] = startPoint;

            _angle =  Math.PI * 0.5;
            // Each step rotates (0, -r) counterclockwise by pt/_steps of π/2. With _steps = 2 and
            // r = 1, index 1 gets (0.707, -0.707) and index 2 gets (1, 0).
            for( pt = 1; pt <=  _steps; pt++ ) {
                _stepAngle = ( _angle * pt ) / _steps;
                _sin = Math.Sin(  _stepAngle );
                _cos = Math.Cos(  _stepAngle );

                _dValues[ pt ].X = ( startPoint.X ) * ( _cos ) - ( startPoint.Y ) * ( _sin );
                _dValues[ pt ].Y = ( startPoint.X ) * ( _sin ) + ( startPoint.Y ) * ( _cos );
            }

            // Reflects indices _steps-1 down to 0 across the X axis into indices _steps+1 to
            // 2*_steps. In the example, index 3 gets (0.707, 0.707) and index 4 gets (0, 1).
            for( pt = 1; pt <=  _steps; pt++ ) {
                _dValues[ _steps + pt ].X = _dValues[ _steps - pt ].X;
                _dValues[ _steps + pt ].Y = -_dValues[ _steps - pt ].Y;
            }
            // Reflects across the Y axis around index _totalSteps, so the entries up to
            // _totalSteps must already be filled by the loops above. With _totalSteps = 4 the
            // example gets (-0.707, 0.707), (-1, 0) and (-0.707, -0.707) at indices 5 to 7, ending
            // one step before index 0.
            for( pt = 1; pt <=  _totalSteps - 1; pt++ ) {
                _dValues[ _totalSteps + pt ].X = -_dValues[ _totalSteps - pt ].X;
                _dValues[ _totalSteps + pt ].Y = _dValues[ _totalSteps - pt ].Y;
            }
        }

        /// <summary>
        ///  Make predefined polygon
        /// </summary>
        private void makeTemplateMultipart( DRAROVEL_ShapePolygon _poly, int _steps,
                                            DRAROVEL_Point[] _d , DRAROVEL_Point _off )
        {
            // Appends the first 2*_steps entries of _d, last index first, each shifted by _off,
            // then marks the polygon fixed. With a table laid out by makeTemplateDeg, the points
            // are therefore added in the reverse of the table's order around the circle.
            DRAROVEL_Point p = new DRAROVEL_Point();
            int pt;

            for( pt = 2 * _steps -1; pt >=  0; pt-- ) {
                p.X = _d[ pt ].X + _off.X;
                p.Y = _d[ pt ].Y + _off.Y;
                _poly.AddPoint( p );
            }
            _poly.IsFixed = true;
        }

        /// <summary>
        /// Builds a closed outline around the segment from its direction angle θ, taken from
        /// _endLine towards _startLine. A run of _dValues points around _startLine caps that end,
        /// and exact perpendicular offsets of length _distanceToCenter give the four side corners.
        /// Two table points around _endLine sit between the end corners. A zero-length segment
        /// returns false and adds nothing. _dValues must hold 2*_numOfSteps points and
        /// _dTransValues at least point_count + 5.
        /// </summary>
        private bool beginAndEndCross( DRAROVEL_Point _startLine, DRAROVEL_Point _endLine,
                                       ref double _rotAngle, ref double _sinAngle, ref double _cosAngle,
                                       int _numOfSteps, DRAROVEL_Point[ ] _dValues, DRAROVEL_Point[ ] _dTransValues,
                                       double _distanceToCenter, DRAROVEL_ShapePolygon _polygon )
        {
            int pt;
            int point_cum;
            int point_count;
            int point_rem;
            int point_rem2;
            DRAROVEL_Point p1 = new DRAROVEL_Point();
            DRAROVEL_Point p2 = new DRAROVEL_Point();

            double dx;
            double dy;

            // dx and dy point from _endLine to _startLine, and π/2 - Atan2(dx, dy) is that
            // vector's direction angle. Example: start (1, 1) and end (0, 0) give π/2 - π/4 = π/4.
            dx = _startLine.X - _endLine.X;
            dy = _startLine.Y - _endLine.Y;
            if( dx  ==  0.0 ) {
                if( dy > 0 ) {
                    _rotAngle = Math.PI * 0.5;
                }
                else if( dy < 0 ) {
                    // A vertical segment skips Atan2. Pointing downward gives 3π/2 directly, which
                    // is already inside [0, 2π).
                    _rotAngle = Math.PI * 1.5;
                }
                else {
                    return false;
                }
            }
            else {
                _rotAngle = Math.PI * 0.5 - Math.Atan2(  dx, dy );
            }

            if( _rotAngle < 0 ) {
                _rotAngle = _rotAngle + ( 2 * Math.PI );
            }

            _sinAngle = Math.Sin(  _rotAngle );
            _cosAngle = Math.Cos(  _rotAngle );

            // Table entry k lies at angle kπ/_numOfSteps - π/2 when makeTemplateDeg built it with
            // _totalSteps = _numOfSteps. point_cum is therefore the entry at or just below θ -
            // π/2, and an angle that falls between entries needs one more cap point. Example with
            // _numOfSteps = 4: θ = π/4 gives exactly 1, so point_cum = 1 and point_count = 4. θ =
            // 0.3 gives 0.38, so point_cum = 0 and point_count = 5.
            point_cum = (int)Math.Truncate( _rotAngle * ( _numOfSteps / Math.PI ) );
            if( ( _rotAngle * ( _numOfSteps / Math.PI ) ) != point_cum ) {
                point_count = _numOfSteps + 1;
            }
            else {
                point_count = _numOfSteps;
            }

            // Both indices are reduced modulo 2*_numOfSteps to stay inside the table. In the θ =
            // π/4 example, point_rem = 1 and point_rem2 = 5, the entries at θ - π/2 and θ + π/2.
            point_rem = point_cum;
            while( true ) {
                if( point_rem < 2 * _numOfSteps ) {
                    break;
                }
                point_rem -= 2 * _numOfSteps;
            }
            point_rem2 = point_cum + point_count;
            while( true ) {
                if( point_rem2 < 2 * _numOfSteps ) {
                    break;
                }
                point_rem2 -= 2 * _numOfSteps;
            }

            // p1 and p2 are those two table points moved to _endLine. They are placed between the
            // end-side corners further down.
            p1.X = _dValues[ point_rem ].X + _endLine.X;
            p1.Y = _dValues[ point_rem ].Y + _endLine.Y;
            p2.X = _dValues[ point_rem2 ].X + _endLine.X;
            p2.Y = _dValues[ point_rem2 ].Y + _endLine.Y;

            // Cap points fill _dTransValues[1 .. point_count - 1] from the entries after
            // point_cum, wrapping to 0 past the table end. For θ = π/4 these are entries 2, 3 and
            // 4, at angles 0, π/4 and π/2 about _startLine.
            point_cum++;
            for( pt = 1; pt <=  point_count - 1; pt++ ) {
                if( point_cum >= ( 2 * _numOfSteps ) ) {
                    point_cum = 0;
                }
                _dTransValues[ pt ].X = _dValues[ point_cum ].X + _startLine.X;
                _dTransValues[ pt ].Y = _dValues[ point_cum ].Y + _startLine.Y;
                point_cum++;
            }

            // Exact perpendicular offsets at θ - π/2 (index 0) and θ + π/2 (index point_count),
            // still relative to the origin at this point.
            _dTransValues[ 0 ].X = _distanceToCenter * _sinAngle;
            _dTransValues[ 0 ].Y = -_distanceToCenter * _cosAngle;

            _dTransValues[ point_count ].X = -_distanceToCenter * _sinAngle;
            _dTransValues[ point_count ].Y = _distanceToCenter * _cosAngle;

            // The end-side corners are derived from the raw offsets. These lines must therefore
            // run before indices 0 and point_count are shifted to _startLine below.
            _dTransValues[ point_count + 1 ].X = _dTransValues[ point_count ].X + _endLine.X;
            _dTransValues[ point_count + 1 ].Y = _dTransValues[ point_count ].Y + _endLine.Y;

            _dTransValues[ point_count + 2 ] = p2;
            _dTransValues[ point_count + 3 ] = p1;

            _dTransValues[ point_count + 2 + 2 ].X = _dTransValues[ 0 ].X + _endLine.X;
            _dTransValues[ point_count + 2 + 2 ].Y = _dTransValues[ 0 ].Y + _endLine.Y;

            _dTransValues[ 0 ].X = _dTransValues[ 0 ].X + _startLine.X;
            _dTransValues[ 0 ].Y = _dTransValues[ 0 ].Y + _startLine.Y;

            _dTransValues[ point_count ].X = _dTransValues[ point_count ].X + _startLine.X;
            _dTransValues[ point_count ].Y = _dTransValues[ point_count ].Y + _startLine.Y;

            // Adding from the last index down reverses the order in which the outline was laid out
            // in _dTransValues.
            for( pt = point_count + 2 + 2; pt >=  0; pt-- ) {
                _polygon.AddPoint( _dTransValues[ pt ] );
            }
            _polygon.IsFixed = true;

            return true;
        }

        /// <summary>
        /// Uses the same direction angle as beginAndEndCross but builds no cap. It adds only the
        /// four corners of the strip lying _distanceToCenter to each side of the segment, end
        /// corners first, so _dTransValues needs four entries. When the endpoints coincide it
        /// returns false and adds nothing.
        /// </summary>
        private bool beginAndEndCrossMultipart( DRAROVEL_Point _startLine, DRAROVEL_Point _endLine,
                                                ref double _rotAngle, ref double _sinAngle, ref double _cosAngle,
                                                double _distanceToCenter, DRAROVEL_Point[ ] _dTransValues ,
                                                DRAROVEL_ShapePolygon _polygon )
		{
            int p;
            double dx;
            double dy;

            dx = _startLine.X - _endLine.X;
            dy = _startLine.Y - _endLine.Y;
            if( dx == 0.0 ) {
                if( dy > 0 ) {
                    _rotAngle = Math.PI * 0.5;
                }
                else if( dy < 0 ) {
                    _rotAngle = Math.PI * 1.5;
                }
                else {
                    return false;
                }
            }
            else {
                _rotAngle = Math.PI * 0.5 - Math.Atan2( dx, dy );
            }

            if( _rotAngle < 0 ) {
                _rotAngle = _rotAngle + ( 2*Math.PI );
            }

            _sinAngle = Math.Sin( _rotAngle );
            _cosAngle = Math.Cos( _rotAngle );

            // These are the offsets at θ - π/2 and θ + π/2. Example: θ = π/2 (start straight above
            // end) and a distance of 1 give (1, 0) and (-1, 0).
            _dTransValues[ 0 ].X = _distanceToCenter * _sinAngle;
            _dTransValues[ 0 ].Y = -_distanceToCenter * _cosAngle;
            _dTransValues[ 1 ].X = -_distanceToCenter * _sinAngle;
            _dTransValues[ 1 ].Y = _distanceToCenter * _cosAngle;

            // The end corners use the offsets before the start shift, so this order must be kept.
            _dTransValues[ 2 ].X = _dTransValues[ 1 ].X + _endLine.X;
            _dTransValues[ 2 ].Y = _dTransValues[ 1 ].Y + _endLine.Y;
            _dTransValues[ 3 ].X = _dTransValues[ 0 ].X + _endLine.X;
            _dTransValues[ 3 ].Y = _dTransValues[ 0 ].Y + _endLine.Y;
            _dTransValues[ 0 ].X = _dTransValues[ 0 ].X + _startLine.X;
            _dTransValues[ 0 ].Y = _dTransValues[ 0 ].Y + _startLine.Y;
            _dTransValues[ 1 ].X = _dTransValues[ 1 ].X + _startLine.X;
            _dTransValues[ 1 ].Y = _dTransValues[ 1 ].Y + _startLine.Y;

            for( p = 3; p >=  0; p-- ) {
                _polygon.AddPoint( _dTransValues[ p ] );
            }
            _polygon.IsFixed = true;

            return true;
        }

        /// <summary>
        ///   Convert result into the shape array.
        /// </summary>
        private DRAROVEL_ShapeArc makeShape(
           DRAROVEL_ShapeArc _line, DRAROVEL_List _results )
        {
            // Builds a new arc from a copy of _line whose geometry is reset, taking the points of
            // _results (each a T_ExPoint) in order. Flags on the first and last entries are
            // ignored. A middle point flagged IsPartStart opens a new part before it. A point
            // flagged IsCross ends the current part and starts the next part with the same point.
            // Example: A, B (cross), C gives parts [A, B] and [B, C]. _results needs at least one
            // entry; with exactly one, that point is added twice.
            int i;
            DRAROVEL_ShapeArc shp ;

            shp = _line.CreateCopy() as DRAROVEL_ShapeArc;
            shp.Reset(  );
            shp.AddPart( );
            shp.AddPoint( ( _results[ 0 ] as T_ExPoint ).Point );
            for( i = 1; i <= _results.Count - 2; i++ ) {
                if( ( _results[ i ] as T_ExPoint ).IsPartStart ) {
                    shp.AddPart( );
                }
                shp.AddPoint(
                      ( _results[ i ] as T_ExPoint ).Point );
                if( ( _results[ i ] as T_ExPoint ).IsCross ) {
                    shp.AddPart( );
                    shp.AddPoint(
                         ( _results[ i ] as T_ExPoint ).Point );
                }
            }
            shp.AddPoint( ( _results[ _results.Count - 1 ] as T_ExPoint ).Point );

            return shp;
        }

        /// <summary>
        ///   For internal use only
        /// </summary>
        private bool prepareContours( DRAROVEL_ShapePolygon _shape1, DRAROVEL_ShapePolygon _shape2, ref bool _geomChanged,
                                      ref string _err, ref DRAROVEL_ShapePolygon _resultPolygon )
		{
            // Fills contour1 and contour2 for two polygons. A shape equal to pshapePrepared reuses
            // the cached pcontourPrepared after Reinitialize; otherwise a fresh T_Contour is
            // built, and for the prepared shape it becomes the new persistent cache. An empty new
            // contour is rebuilt from makeDPoly of the shape, but only once firstInteriorNotUsed
            // or secondInteriorNotUsed, which receive _err, return true. On any exception,
            // non-persistent contours are freed and false is returned.
            DRAROVEL_Topology self = this;
            bool prepareContoursRet = true;

            try {
                // On the reuse path the cached contour is reinitialized and taken as is. An empty
                // cached contour is passed to __Global.Abort.
                if( ( _shape1 == pshapePrepared ) &&
                    ( pcontourPrepared != null ) ) {
                    ( pcontourPrepared as T_Contour ).Reinitialize( );
                    contour1 = pcontourPrepared;
                    if( ( pcontourPrepared as T_Contour ).Count == 0 ) {
                        LorlaRel.RTL.__Global.Abort(  );
                    }
                }
                else {
                    // Tolerance is recomputed only when neither shape will reuse the cache, so a
                    // run that reuses the cache keeps the current tolerance.
                    if( ( _shape2 != pshapePrepared ) || ( pcontourPrepared == null ) ) {
                        self.computeTolerance(  );
                    }

                    // The prepared shape with no cached contour is built with the last T_Contour
                    // argument true, then marked persistent and cached.
                    if( _shape1 == pshapePrepared ) {
                        contour1 = new T_Contour( false, _shape1, this, true );
                        ( contour1 as T_Contour ).Persistent = true;
                        pcontourPrepared = contour1;
                    }
                    else {
                        contour1 = new T_Contour( false, _shape1, this, false );
                    }
                    // _geomChanged records whether the emptied contour was the persistent cache.
                    // If the fallback fails, the cache is then dropped; if it succeeds, the
                    // rebuilt contour takes the cache's place.
                    if( ( contour1 as T_Contour ).Count == 0 ) {
                        _geomChanged = ( contour1 as T_Contour ).Persistent;
                        object freeContour1 = contour1;
                        __Global.FreeObject( ref freeContour1 ); contour1 = freeContour1;
                        prepareContoursRet = self.firstInteriorNotUsed( ref  _err );
                        if( !prepareContoursRet ) {
                            if( _geomChanged ) {
                                pshapePrepared = null;
                                pcontourPrepared = null;
                            }
                            return prepareContoursRet;
                        }

                        // The contour is built from the temporary polygon before that polygon is
                        // freed. _resultPolygon then holds whatever FreeObject leaves.
                        _resultPolygon = self.makeDPoly( _shape1 );
                        contour1 = new T_Contour( false, _resultPolygon, this, false );
                        object freeShape1 = _resultPolygon;
                        __Global.FreeObject( ref freeShape1 ); _resultPolygon = freeShape1 as DRAROVEL_ShapePolygon;
                        if( _geomChanged ) {
                            pcontourPrepared = contour1;
                            ( contour1 as T_Contour ).Persistent = _geomChanged;
                        }
                    }
                }

                // The second shape follows the same rules. If both shapes are the prepared one,
                // contour2 ends up as the same cached object as contour1.
                if( ( _shape2 == pshapePrepared ) &&
                    ( pcontourPrepared != null ) ) {
                    ( pcontourPrepared as T_Contour ).Reinitialize( );
                    contour2 = pcontourPrepared;
                    if( ( pcontourPrepared as T_Contour ).Count == 0 ) {
                       LorlaRel.RTL.__Global.Abort(  );
                    }
                }
                else {
                    if( _shape2 == pshapePrepared ) {
                        contour2 = new T_Contour( false, _shape2, this, true );
                        ( contour2 as T_Contour ).Persistent = true;
                        pcontourPrepared = contour2;
                    }
                    else {
                        contour2 = new T_Contour( false, _shape2, this, false );
                    }
                    if( ( contour2 as T_Contour ).Count == 0 ) {
                        _geomChanged = ( contour2 as T_Contour ).Persistent;
                        object freeContour2 = contour2;
                        __Global.FreeObject( ref freeContour2 ); contour2 = freeContour2;
                        prepareContoursRet = self.secondInteriorNotUsed( ref  _err );
                        if( !prepareContoursRet ) {
                            if( _geomChanged ) {
                                pshapePrepared = null;
                                pcontourPrepared = null;
                            }
                            return prepareContoursRet;
                        }

                        _resultPolygon = self.makeDPoly( _shape2 );
                        contour2 = new T_Contour( false, _resultPolygon, this, false );
                        object freeShape2 = _resultPolygon;
                        __Global.FreeObject( ref freeShape2 ); _resultPolygon = freeShape2 as DRAROVEL_ShapePolygon;
                        if( _geomChanged ) {
                            pcontourPrepared = contour2;
                            ( contour2 as T_Contour ).Persistent = _geomChanged;
                        }
                    }
                }

                // Cross vertices are fixed across both contours before either DefineEdgesSite
                // call.
                self.fixCrossVertices(  );
                ( contour1 as T_Contour ).DefineEdgesSite( contour2 );
                ( contour2 as T_Contour ).DefineEdgesSite( contour1 );
            }
            catch( System.Exception ) {
                // Only non-persistent contours are freed here. A persistent one stays as
                // pcontourPrepared for later calls.
                if( ( contour1 != null ) &&
                    ( !( contour1 as T_Contour ).Persistent ) ) {
                    object freeContour1 = contour1;
                    __Global.FreeObject( ref freeContour1 ); contour1 = freeContour1;
                }
                if( ( contour2 != null ) &&
                    ( !( contour2 as T_Contour ).Persistent ) ) {
                    object freeContour2 = contour2;
                    __Global.FreeObject( ref freeContour2 ); contour2 = freeContour2;
                }
                prepareContoursRet = false;
            }

            return prepareContoursRet;
        }

        /// <summary>
        ///   For internal use only
        /// </summary>
        private bool prepareContours( DRAROVEL_ShapeArc _shape1, DRAROVEL_ShapePolygon _shape2,
                                      ref bool _geomChanged, ref string _err, ref DRAROVEL_ShapeArc _resultArc,
                                      ref DRAROVEL_ShapePolygon _resultPolygon, ref int _ownLevel_,
                                      ref bool _isCleared )
        {
            // Follows the same flow as the polygon-polygon overload, but contour1 is built as an
            // arc (first T_Contour argument true) and an empty arc is replaced by makeDArc. After
            // cross vertices are fixed, only contour1 gets DefineEdgesSite, with contour2 as
            // argument. computeOwnership then fills _ownLevel_ and _isCleared from contour1's part
            // ends.
            DRAROVEL_Topology self = this;
            bool prepareContoursRet = true;

            try {
                if( ( _shape1 == pshapePrepared ) &&
                    ( pcontourPrepared != null ) ) {
                    ( pcontourPrepared as T_Contour ).Reinitialize(  );
                    contour1 = pcontourPrepared;
                    if( ( pcontourPrepared as T_Contour ).Count == 0 ) {
                        LorlaRel.RTL.__Global.Abort(  );
                    }
                }
                else {
                    if( ( _shape2 != pshapePrepared ) || ( pcontourPrepared == null ) ) {
                        self.computeTolerance(  );
                    }

                    if( _shape1 == pshapePrepared ) {
                        contour1 = new T_Contour( true, _shape1, this, true );
                        ( contour1 as T_Contour ).Persistent = true;
                        pcontourPrepared = contour1;
                    }
                    else {
                        contour1 = new T_Contour( true, _shape1, this, false );
                    }
                    if( ( contour1 as T_Contour ).Count == 0 ) {
                        _geomChanged = ( contour1 as T_Contour ).Persistent;
                        object freeContour1 = contour1;
                        __Global.FreeObject( ref freeContour1 ); contour1 = freeContour1;
                        prepareContoursRet = self.firstInteriorNotUsed( ref  _err );
                        if( !prepareContoursRet ) {
                            if( _geomChanged ) {
                                pshapePrepared = null;
                                pcontourPrepared = null;
                            }
                            return prepareContoursRet;
                        }

                        _resultArc = self.makeDArc( _shape1 );
                        contour1 = new T_Contour( true, _resultArc, this, false );
                        object freeShape1 = _resultArc;
                        __Global.FreeObject( ref freeShape1 ); _resultArc = freeShape1 as DRAROVEL_ShapeArc;
                        if( _geomChanged ) {
                            pcontourPrepared = contour1;
                            ( contour1 as T_Contour ).Persistent = _geomChanged;
                        }
                    }
                }

                if( ( _shape2 == pshapePrepared ) &&
                    ( pcontourPrepared != null ) ) {
                    ( pcontourPrepared as T_Contour ).Reinitialize(  );
                    contour2 = pcontourPrepared;
                    if( ( pcontourPrepared as T_Contour ).Count == 0 ) {
                        LorlaRel.RTL.__Global.Abort(  );
                    }
                }
                else {
                    if( _shape2 == pshapePrepared ) {
                        contour2 = new T_Contour( false, _shape2, this, true );
                        ( contour2 as T_Contour ).Persistent = true;
                        pcontourPrepared = contour2;
                    }
                    else {
                        contour2 = new T_Contour( false, _shape2, this, false );
                    }
                    if( ( contour2 as T_Contour ).Count == 0 ) {
                        _geomChanged = ( contour2 as T_Contour ).Persistent;
                        object freeContour2 = contour2;
                        __Global.FreeObject( ref freeContour2 ); contour2 = freeContour2;
                        prepareContoursRet = self.secondInteriorNotUsed( ref  _err );
                        if( !prepareContoursRet ) {
                            if( _geomChanged ) {
                                pshapePrepared = null;
                                pcontourPrepared = null;
                            }
                            return prepareContoursRet;
                        }

                        _resultPolygon = self.makeDPoly( _shape2 );
                        contour2 = new T_Contour( false, _resultPolygon, this, false );
                        object freeShape2 = _resultPolygon;
                        __Global.FreeObject( ref freeShape2 ); _resultPolygon = freeShape2 as DRAROVEL_ShapePolygon;
                        if( _geomChanged ) {
                            pcontourPrepared = contour2;
                            ( contour2 as T_Contour ).Persistent = _geomChanged;
                        }
                    }
                }
                // computeOwnership reads contour1, so it must follow the contour setup above.
                self.fixCrossVertices(  );
                ( contour1 as T_Contour ).DefineEdgesSite( contour2 );
                self.computeOwnership(
                   ref  _ownLevel_, ref  _isCleared );
            }
            catch( System.Exception ) {
                if( ( contour1 != null ) &&
                    ( !( contour1 as T_Contour ).Persistent ) ) {
                    object freeContour1 = contour1;
                    __Global.FreeObject( ref freeContour1 ); contour1 = freeContour1;
                }
                if( ( contour2 != null ) &&
                    ( !( contour2 as T_Contour ).Persistent ) ) {
                    object freeContour2 = contour2;
                    __Global.FreeObject( ref freeContour2 ); contour2 = freeContour2;
                }
                prepareContoursRet = false;
            }

            return prepareContoursRet;
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        private bool prepareContours( DRAROVEL_ShapeArc _shape1, DRAROVEL_ShapeArc _shape2,
                                      ref bool _geomChanged, ref string _err,
                                      ref DRAROVEL_ShapeArc _resultArc,
                                      ref int _numC1, ref int _numC2 )
        {
            // In this arc-arc form, both contours are built as arcs and empty ones are rebuilt
            // with makeDArc. After cross vertices are fixed, each contour gets DefineEdgesSite
            // with null. computeOutcomes then counts part ends into _numC1 and _numC2.
            DRAROVEL_Topology self = this;
            bool prepareContoursRet = true;

            try {
                if( ( _shape1 == pshapePrepared ) &&
                    ( pcontourPrepared != null ) ) {
                    ( pcontourPrepared as T_Contour ).Reinitialize(  );
                    contour1 = pcontourPrepared;
                    if( ( pcontourPrepared as T_Contour ).Count == 0 ) {
                        LorlaRel.RTL.__Global.Abort(  );
                    }
                }
                else {
                    if( ( _shape2 != pshapePrepared ) || ( pcontourPrepared == null ) ) {
                        self.computeTolerance(  );
                    }

                    if( _shape1 == pshapePrepared ) {
                        contour1 = new T_Contour( true, _shape1, this, true );
                        ( contour1 as T_Contour ).Persistent = true;
                        pcontourPrepared = contour1;
                    }
                    else {
                        contour1 = new T_Contour( true, _shape1, this, false );
                    }
                    if( ( contour1 as T_Contour ).Count == 0 ) {
                        _geomChanged = ( contour1 as T_Contour ).Persistent;
                        object freeContour1 = contour1;
                        __Global.FreeObject( ref freeContour1 ); contour1 = freeContour1;
                        prepareContoursRet = self.firstInteriorNotUsed( ref  _err );
                        if( !prepareContoursRet ) {
                            if( _geomChanged ) {
                                pshapePrepared = null;
                                pcontourPrepared = null;
                            }
                            return prepareContoursRet;
                        }

                        _resultArc = self.makeDArc( _shape1 );
                        contour1 = new T_Contour( true, _resultArc, this, false );
                        object freeShape1 = _resultArc;
                        __Global.FreeObject( ref freeShape1 ); _resultArc = freeShape1 as DRAROVEL_ShapeArc;
                        if( _geomChanged ) {
                            pcontourPrepared = contour1;
                            ( contour1 as T_Contour ).Persistent = _geomChanged;
                        }
                    }
                }

                if( ( _shape2 == pshapePrepared ) &&
                    ( pcontourPrepared != null ) ) {
                    ( pcontourPrepared as T_Contour ).Reinitialize(  );
                    contour2 = pcontourPrepared;
                    if( ( pcontourPrepared as T_Contour ).Count == 0 ) {
                        LorlaRel.RTL.__Global.Abort(  );
                    }
                }
                else {
                    if( _shape2 == pshapePrepared ) {
                        contour2 = new T_Contour( true, _shape2, this, true );
                        ( contour2 as T_Contour ).Persistent = true;
                        pcontourPrepared = contour2;
                    }
                    else {
                        contour2 = new T_Contour( true, _shape2, this, false );
                    }
                    if( ( contour2 as T_Contour ).Count == 0 ) {
                        _geomChanged = ( contour2 as T_Contour ).Persistent;
                        object freeContour2 = contour2;
                        __Global.FreeObject( ref freeContour2 ); contour2 = freeContour2;
                        prepareContoursRet = self.secondInteriorNotUsed( ref  _err );
                        if( !prepareContoursRet ) {
                            if( _geomChanged ) {
                                pshapePrepared = null;
                                pcontourPrepared = null;
                            }
                            return prepareContoursRet;
                        }

                        _resultArc = self.makeDArc( _shape2 );
                        contour2 = new T_Contour( true, _resultArc, this, false );
                        object freeShape2 = _resultArc;
                        __Global.FreeObject( ref freeShape2 ); _resultArc = freeShape2 as DRAROVEL_ShapeArc;
                        if( _geomChanged ) {
                            pcontourPrepared = contour2;
                            ( contour2 as T_Contour ).Persistent = _geomChanged;
                        }
                    }
                }
                self.fixCrossVertices(  );
                ( contour1 as T_Contour ).DefineEdgesSite( null );
                ( contour2 as T_Contour ).DefineEdgesSite( null );
                self.computeOutcomes(
                   ref  _numC1, ref  _numC2 );
            }
            catch( System.Exception ) {
                if( ( contour1 != null ) &&
                    ( !( contour1 as T_Contour ).Persistent ) ) {
                    object freeContour1 = contour1;
                    __Global.FreeObject( ref freeContour1 ); contour1 = freeContour1;
                }
                if( ( contour2 != null ) &&
                    ( !( contour2 as T_Contour ).Persistent ) ) {
                    object freeContour2 = contour2;
                    __Global.FreeObject( ref freeContour2 ); contour2 = freeContour2;
                }
                prepareContoursRet = false;
            }

            return prepareContoursRet;
        }

        /// <summary>
        /// Returns true when the first and last vertices of part _ncontour of contour1 are within
        /// gridStep09 of each other by GisPoint2Point. _ncontour must be a valid part index, and
        /// the part must have at least one vertex.
        /// </summary>
        private bool checkBegin( int _ncontour )
        {
            T_Vertex pV0;
            T_Vertex pV1;
            T_ContourPart part = ( contour1
                                    as T_Contour ).listOfParts[ _ncontour ] as T_ContourPart;
            pV0 = part.VerticesList[ 0 ] as T_Vertex;
            pV1 = part.VerticesList[ part.VerticesList.Count - 1 ] as T_Vertex;

            if( ( __Global.GisPoint2Point(pV0.WorkPoint2, pV1.WorkPoint2) ) <= ( gridStep09 ) ) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Counts the parts of contour1 that have exactly one end on a cross vertex. _isCleared
        /// marks a crossing start; a crossing end then either cancels that mark or, with no mark,
        /// counts. A crossing start still marked after the end test counts. Example: parts crossing
        /// at (start and end), (start only) and (neither) give 0 + 1 + 0 = 1. _isCleared is false
        /// on every return.
        /// </summary>
        private void computeOwnership( ref int _crossVertexNum, ref bool _isCleared )
        {
            _crossVertexNum = 0;
            _isCleared = false;

            T_Vertex V;
            T_ContourPart part;

            {int lastPart = (   contour1 as T_Contour ).PartsCount - 1;
            for( int pt = 0; pt <= lastPart; pt++ ) {
                part = ( contour1 as T_Contour ).listOfParts[ pt ] as T_ContourPart;

                V = part.VerticesList[ 0 ] as T_Vertex;
                if( V.IsCrossVertex ) {
                    _isCleared = true;
                }
                V = part.VerticesList[ part.VerticesList.Count - 1 ] as T_Vertex;
                if( V.IsCrossVertex ) {
                    if( _isCleared ) {
                        _isCleared = false;
                    }
                    else {
                        ++_crossVertexNum;
                    }
                }

                if( _isCleared ) {
                    ++_crossVertexNum;
                    _isCleared = false;
                }
            }}
        }

        /// <summary>
        ///   Return real level of cross points.
        /// </summary>
        private void computeOutcomes( ref int _cross1, ref int _cross2 )
        {
            // For each part of each contour whose first vertex passes makeOwnerSet, adds one for
            // the first vertex and one for the last vertex, each only when that vertex is not a
            // cross vertex. The last vertex is reached only through the first vertex's test.
            // Example: a part with a crossing start and a plain end adds 1.
            T_Vertex V;
            T_ContourPart part;

            _cross1 = 0;
            {int lastPart1 = (contour1
                    as T_Contour ).PartsCount - 1;
            for( int pt = 0; pt <= lastPart1; pt++ ) {
                part = ( contour1 as T_Contour ).listOfParts[ pt ] as T_ContourPart;

                V = part.VerticesList[ 0 ] as T_Vertex;
                if( makeOwnerSet( V ) ) {
                    if( !V.IsCrossVertex ) {
                        ++_cross1;
                    }
                    V = part.VerticesList[ part.VerticesList.Count - 1 ] as T_Vertex;
                    if( !V.IsCrossVertex ) {
                        ++_cross1;
                    }
                }
            }}

            _cross2 = 0;
            {int lastPart2 = (contour2
                    as T_Contour ).PartsCount - 1;
            for( int pt = 0; pt <= lastPart2; pt++ ) {
                part = ( contour2 as T_Contour ).listOfParts[ pt ] as T_ContourPart;

                V = part.VerticesList[ 0 ] as T_Vertex;
                if( makeOwnerSet( V ) ) {
                    if( !V.IsCrossVertex ) {
                        ++_cross2;
                    }
                    V = part.VerticesList[ part.VerticesList.Count - 1 ] as T_Vertex;
                    if( !V.IsCrossVertex ) {
                        ++_cross2;
                    }
                }
            }}
        }

        /// <summary>
        /// Returns true only for a vertex at an end of its chain, one whose PrevVertex or
        /// NextVertex is itself, when the opposite end lies farther than gridStep09 by
        /// GisPoint2Point. The opposite end is found by walking the links until a vertex points to
        /// itself, so the walk stops only at such a self-linked end. Interior vertices and chains
        /// that close within gridStep09 give false. A lone vertex linked to itself both ways is
        /// compared with itself and gives false.
        /// </summary>
        private bool makeOwnerSet( T_Vertex _v )
        {
            T_Vertex V2;

            if( _v.PrevVertex == _v ) {
                V2 = _v.NextVertex;
                while( true ) {
                    if( V2 == V2.NextVertex ) {
                        break;
                    }
                    V2 = V2.NextVertex;
                }

                if( ( __Global.GisPoint2Point(_v.WorkPoint2, V2.WorkPoint2) ) <= ( gridStep09 ) ) {
                    return false;
                    }
                else {
                    return true;
                }
            }
            else if( _v.NextVertex == _v ) {
               V2 = _v.PrevVertex;
                while( true ) {
                    if( V2 == V2.PrevVertex ) {
                        break;
                    }
                    V2 = V2.PrevVertex;
                }

                if( ( __Global.GisPoint2Point(_v.WorkPoint2, V2.WorkPoint2) ) <= ( gridStep09 ) ) {
                    return false;
                }
                else {
                    return true;
                }
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Scans contour1 part by part for a cross vertex for which makeOwnerSet is false. From it,
        /// the search follows CommonVertex links to a vertex with a different Owner, and returns
        /// true when that vertex also fails makeOwnerSet. On true, _part, _vs and _ve describe the
        /// match; on false, they hold whatever was last assigned.
        /// </summary>
        private bool findCrossEndSegment(
                    ref T_ContourPart _part,
                    ref T_Vertex _vs,
                    ref T_Vertex _ve )
        {
            int k;
            bool findCrossEndSegmentRet;

            findCrossEndSegmentRet = false;
            {int lastPart = (contour1
                    as T_Contour ).PartsCount - 1;
            for( int pt = 0; pt <= lastPart; pt++ ) {
                _part = ( contour1 as T_Contour ).listOfParts[ pt ] as T_ContourPart;
                {int lastVertex = _part.VerticesList.Count - 1;
                for( k = 0; k <= lastVertex; k++ ) {
                    _vs = _part.VerticesList[ k ] as T_Vertex;
                    if( _vs.IsCrossVertex ) {
                        if( makeOwnerSet( _vs ) ) {
                            continue;
                        }
                        _ve = _vs.CommonVertex;
                        // Up to four CommonVertex hops are taken in all. If every vertex reached
                        // shares the owner of _vs, _ve ends on the fourth hop without its owner
                        // being checked.
                        for( int i = 0; i <= 2; i++ ) {
                            if( _ve.Owner != _vs.Owner ) {
                                break;
                            }
                            _ve = _ve.CommonVertex;
                        }

                        if( !( makeOwnerSet( _ve ) ) ) {
                            findCrossEndSegmentRet = true;
                            return findCrossEndSegmentRet;
                        }
                    }
                }}
            }}
            return findCrossEndSegmentRet;
        }

        /// <summary>
        /// Searches the parts of _contour1 for a crossing part end whose partner under another
        /// owner fails makeOwnerSet. The partner is found by following CommonVertex links as in
        /// findCrossEndSegment. On the first match it returns true, with _p1, _v1 and _v2 set.
        /// </summary>
        private bool findSecondCrossAndEndSegment( object _contour1,
               object _contour2, ref T_ContourPart _p1,
               ref T_Vertex _v1, ref T_Vertex _v2 )
        {
            bool findSecondCrossAndEndSegmentRet;

            findSecondCrossAndEndSegmentRet = false;
            {int lastPart = (    _contour1 as T_Contour ).PartsCount - 1;
            for( int pt = 0; pt <= lastPart; pt++ ) {
                _p1 = ( _contour1 as T_Contour ).listOfParts[ pt ] as T_ContourPart;

                _v1 = _p1.VerticesList[ 0 ] as T_Vertex;
                // A crossing start vertex is considered only when makeOwnerSet holds for it, that
                // is, when it begins a chain whose far end lies beyond gridStep09.
                if( _v1.IsCrossVertex ) {
                    if( !makeOwnerSet( _v1 ) ) {
                        continue;
                    }

                    _v2 = _v1.CommonVertex;
                    for( int i = 0; i <= 2; i++ ) {
                        if( _v2.Owner != _v1.Owner ) {
                            break;
                        }
                        _v2 = _v2.CommonVertex;
                    }

                    if( !( makeOwnerSet( _v2 ) ) ) {
                        findSecondCrossAndEndSegmentRet = true;
                        return findSecondCrossAndEndSegmentRet;
                    }
                }

                // Unlike the start vertex, the end vertex is considered whenever it is a cross
                // vertex, without a makeOwnerSet test of its own.
                _v1 = _p1.VerticesList[ _p1.VerticesList.Count - 1 ] as T_Vertex;
                if( _v1.IsCrossVertex ) {
                    _v2 = _v1.CommonVertex;
                    for( int i = 0; i <= 2; i++ ) {
                        if( _v2.Owner != _v1.Owner ) {
                            break;
                        }
                        _v2 = _v2.CommonVertex;
                    }

                    if( !( makeOwnerSet( _v2 ) ) ) {
                        findSecondCrossAndEndSegmentRet = true;
                        return findSecondCrossAndEndSegmentRet;
                    }
                }
            }}
            return findSecondCrossAndEndSegmentRet;
        }
    }
}
