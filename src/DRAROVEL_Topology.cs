/*
 * Holds the working state of a shape-combining topology engine and the low-level helpers it
 * shares. The state covers a tolerance with the grid steps derived from it, slots for two operand
 * shapes and their contours, progress and break flags, and descriptor lists. setTolerance must run
 * before makeDPoly, makeDArc and getVdescriptors, because they read FTolerance and gridStep09.
 * addShape copies parts point by point into another shape, optionally in reverse.
 * firstInteriorNotUsed and secondInteriorNotUsed test a DE-9IM pattern string and mask the cells
 * they check.
 */
using System;
using System.Text;

using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Topology class manages a shape editor topological environment.            
    /// </summary>
    public partial class DRAROVEL_Topology : DRAROVEL_ObjectDisposable
    { // DRAROVEL_Topology
        /// <summary>
        ///  Connected with Busy property that is raised when any time consuming
        ///  process is performed.
        /// </summary>
        protected DRAROVEL_BusyEvent FOnBusy;

        /// <summary>
        /// Never negative, because setTolerance stores zero for any non-positive input; makeDPoly
        /// and makeDArc size their shapes from it.
        /// </summary>
        internal double   FTolerance ;
        /// <summary>
        /// Indicates whether the combine operation needs to fix shape geometry.
        /// </summary>
        internal bool FForceShapeFixing ;
        internal Object   contour1     ;
        internal Object   contour2     ;
        internal DRAROVEL_Shape pshape1    ;
        internal DRAROVEL_Shape pshape2    ;
        internal DRAROVEL_Shape pshapePrepared;
        internal String   smatrixPrepared;
        internal String   smatrixPreparedInv;
        internal Object   pcontourPrepared;
        internal Object   commonContour;
        internal DRAROVEL_TopologyCombineType combineType;
        internal DRAROVEL_List vdescriptors;
        /// <summary>
        /// A list of groups. Each group is itself a list whose element 0 is a
        /// T_CrossVertexDescriptor; getVdescriptors searches and extends it.
        /// </summary>
        internal DRAROVEL_List listOfVdescriptors;

        internal DRAROVEL_List listOfEdges = null;

        internal double interTolerance  = 0;
        /// <summary>
        /// Both grid steps are rewritten on every setTolerance call and stay zero until then.
        /// </summary>
        internal double gridStep        = 0;
        internal double gridStep09      = 0;
        internal int    crossingsNo     = 0;
        internal int    fullProgress    = 0;
        internal int    inProgress      = 0;
        internal int    busyStep        = 0;
        internal bool   busyUsed        = false;
        internal bool   doBreak         = false;
        internal bool   lockedProjection;

        /// <summary>
        /// Indicates whether the combine operation needs to fix a base shape geometry.
        /// </summary>
        internal bool forceFix;

        /// <summary>
        /// Indicates whether there was any border intersection.
        /// </summary>
        internal bool checkCombine;

        protected void setTolerance( double _tolerance )
        {
            // A NaN input also fails this test, so it stores zero.
            if ( _tolerance > 0 )
                FTolerance = _tolerance;
            else
                FTolerance = 0;

            // This equals tolerance times sqrt(2)/4. For a tolerance of 2, gridStep is about
            // 0.7071 and gridStep09 about 0.6364.
            gridStep = FTolerance / 2 * Math.Sqrt(2) / 2 ;
            gridStep09 = gridStep * 0.9;
        }

        internal void addShape( DRAROVEL_Shape _dest, DRAROVEL_Shape _source)
        {
          addShape( _dest, _source, false );
        }

        internal void addShape(
                DRAROVEL_Shape _dest,
                DRAROVEL_Shape _source,
                bool       _reverse
        )
        {
          // A point destination is returned unchanged, and so is any destination when the source
          // is empty; neither path locks the shape.
          if ( _dest is DRAROVEL_ShapePoint ) return;
          if ( _source.IsEmpty ) return ;

          // The projection stays locked for the whole bulk copy and is released by the Unlock at
          // the end.
          _dest.Lock( DRAROVEL_Lock.gisLockProjection ) ;

          int i, j;
          // Each source part is appended as a new part after any parts the destination already
          // has.
          for ( i = 0; i < _source.GetNumParts(); i++ )
          {
            _dest.AddPart() ;
            if ( _reverse )
              for ( j = _source.GetPartSize( i ) - 1; j >= 0; j-- )
                _dest.AddPoint( _source.GetPoint( i, j ) ) ;
            else
              for ( j = 0; j < _source.GetPartSize( i ); j++ )
                _dest.AddPoint( _source.GetPoint( i, j ) ) ;
          }

          _dest.Unlock();
        }

        /// <summary>
        /// Part 0 of _s must have at least two points. DRAROVEL_Point is a struct (r and s are
        /// filled field by field), so changing p and q does not touch _s.
        /// </summary>
        internal DRAROVEL_ShapePolygon makeDPoly( DRAROVEL_Shape _s )
        {
            DRAROVEL_Point p,q,r,s;

            p = _s.GetPoint(0, 0);
            q = _s.GetPoint(0, 1);
            // When the first two points are within 1.5 tolerances, the base edge is rebuilt.
            // Example: tolerance 2, p=(10,10), q=(10.5,10), distance 0.5 <= 3, so p=(8.5,8.5) and
            // q=(7,10).
            if(__Global.GisPoint2Point(p, q) <= 1.5 * FTolerance) {
            p.X = p.X - FTolerance * 0.75;
            p.Y = p.Y - FTolerance * 0.75;
            q.X = p.X - FTolerance * 0.75;
            q.Y = p.Y + FTolerance * 0.75;
            }
            // r and s lie 1.5 tolerances to the right of q and p. This makes a parallelogram with
            // a horizontal width of 1.5 tolerances; in the example above, r=(10,10) and
            // s=(11.5,8.5).
            r.X = q.X + FTolerance * 1.5;
            r.Y = q.Y;
            s.X = p.X + FTolerance * 1.5;
            s.Y = p.Y;

            DRAROVEL_ShapePolygon sr = new DRAROVEL_ShapePolygon();
            sr.AddPart();
            sr.AddPoint( p );
            sr.AddPoint( q );
            sr.AddPoint( r );
            sr.AddPoint( s );

            return sr;
        }

        internal DRAROVEL_ShapeArc makeDArc( DRAROVEL_Shape _s )
        {
            DRAROVEL_Point p, q;

            // Only the first point of _s is used. With a tolerance of 2, p=(0,0) gives q=(3,3), a
            // segment about 4.24 long.
            p = _s.GetPoint(0, 0);

            q.X = p.X + FTolerance * 1.5;
            q.Y = p.Y + FTolerance * 1.5;

            DRAROVEL_ShapeArc sr = new DRAROVEL_ShapeArc();
            sr.AddPart();
            sr.AddPoint( p );
            sr.AddPoint( q );

            return sr;
        }

        /// <summary>
        /// Checks the first row of the DE-9IM matrix, the first interior against the other shape's
        /// interior, boundary and exterior. It returns true when every checked cell is '*', 'F' or
        /// 'f'.
        /// </summary>
        internal bool firstInteriorNotUsed( ref string _de9im )
        {
            bool result = true;

            int l = _de9im.Length;
            StringBuilder sb = new StringBuilder(_de9im);
            try {
                int index = LorlaRel.NDK.__Global.StringFirst();
                // The first cell is read without a length check, so the string must not be empty.
                if ((_de9im[index] != '*') && (_de9im[index] != 'F') && (_de9im[index] != 'f')) {
                    result = false;
                }
                else  {
                    sb[index - LorlaRel.NDK.__Global.StringFirst()] = '*';
                    // Checking stops at the first cell that fails, but cells passed before it are
                    // already masked. Example: "FF2..." becomes "**2..." and the method returns
                    // false.
                    if (l > 1) {
                        index = LorlaRel.NDK.__Global.StringFirst() + 1;
                        if ((_de9im[index] != '*') && (_de9im[index] != 'F') && (_de9im[index] != 'f')) {
                            result = false;
                        }
                        else  {
                            sb[index - LorlaRel.NDK.__Global.StringFirst()] = '*';
                            if (l > 2) {
                                index = LorlaRel.NDK.__Global.StringFirst() + 2;
                                if ((_de9im[index] != '*') && (_de9im[index] != 'F') && (_de9im[index] != 'f')) {
                                    result = false;
                                }
                                else  {
                                    sb[index - LorlaRel.NDK.__Global.StringFirst()] = '*';
                                }
                            }
                        }
                    }
                }
                // _de9im is written back on both outcomes, so callers see the partly masked
                // pattern even when the result is false.
                _de9im = sb.ToString();
            } finally {
                {
                    Object __tmp_disposeObject0 = sb;
                    LorlaRel.NDK.__Global.FreeObject( ref __tmp_disposeObject0 ) ;
                    sb = (System.Text.StringBuilder)__tmp_disposeObject0;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the first column of the DE-9IM matrix, cells 0, 3 and 6, which pair the second
        /// interior with the first shape's interior, boundary and exterior.
        /// </summary>
        internal bool secondInteriorNotUsed( ref string _de9im )
        {
            bool result = true;

            int l = _de9im.Length;
            StringBuilder sb = new StringBuilder(_de9im);
            try {
                int index = LorlaRel.NDK.__Global.StringFirst();
                if ((_de9im[index] != '*') && (_de9im[index] != 'F') && (_de9im[index] != 'f'))
                    result = false;
                else  {
                    sb[index - LorlaRel.NDK.__Global.StringFirst()] = '*';
                    // Cells beyond the string length are skipped, as in firstInteriorNotUsed.
                    // Example: "FF*FFF212" becomes "*F**FF212", and the check fails at cell 6.
                    if (l > 3) {
                        index = LorlaRel.NDK.__Global.StringFirst() + 3;
                        if ((_de9im[index] != '*') && (_de9im[index] != 'F') && (_de9im[index] != 'f'))
                            result = false;
                        else  {
                            sb[index - LorlaRel.NDK.__Global.StringFirst()] = '*';
                            if (l > 6) {
                                index = LorlaRel.NDK.__Global.StringFirst() + 6;
                                if ((_de9im[index] != '*') && (_de9im[index] != 'F') && (_de9im[index] != 'f'))
                                    result = false;
                                else  {
                                    sb[index - LorlaRel.NDK.__Global.StringFirst()] = '*';
                                }
                            }
                        }
                    }
                }
                _de9im = sb.ToString();
            } finally {
                {
                    Object __tmp_disposeObject1 = sb;
                    LorlaRel.NDK.__Global.FreeObject( ref __tmp_disposeObject1 ) ;
                    sb = (System.Text.StringBuilder)__tmp_disposeObject1;
                }
            }

            return result;
        }

        /// <summary>
        /// _vertex must be a T_Vertex; groups are matched by comparing its WorkPoint2 with the
        /// vertex of each group's first descriptor.
        /// </summary>
        internal DRAROVEL_List getVdescriptors( Object _vertex )
        {
            int i;
            DRAROVEL_List l;
            T_Vertex v;
            DRAROVEL_List result = null;
            if ( listOfVdescriptors.Count > 0 ) {
                for ( i = 0; i < listOfVdescriptors.Count; i++ ) {
                    l = listOfVdescriptors[i] as DRAROVEL_List;

                    T_CrossVertexDescriptor cv = l[ 0 ] as T_CrossVertexDescriptor ;
                    v = cv.CorrespondingVertex;

                    // The comparison is strict, so when the tolerance is zero (gridStep09 = 0) no
                    // group ever matches and each call creates a new one.
                    if (__Global.GisPoint2Point(v.WorkPoint2, (_vertex as T_Vertex).WorkPoint2) < gridStep09) {
                        result = l;
                        break;
                    }
                }
            }

            // With no match, an empty group is appended to listOfVdescriptors and returned for the
            // caller to fill.
            if ( result == null )
            {
                result = new DRAROVEL_List();
                listOfVdescriptors.Add( result );
            }

            return result;
        }

    } // DRAROVEL_Topology
} // namespace
