namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///   Data handed to the contour writer of __Global.GisGenerateContour.
    /// </summary>
    public class DRAROVEL_ContourWriterInfo
    {
        /// <summary>Layer which receives the contours.</summary>
        public DRAROVEL_LayerAbstract VLayer;
        /// <summary>Field which receives the level of a contour ("" for none).</summary>
        public string ElevField;
        /// <summary>Smooth each contour.</summary>
        public bool Smooth;
        /// <summary>
        ///   Affine transformation from cell to map coordinates: X = g0 + g1*col + g2*row,
        ///   Y = g3 + g4*col + g5*row.
        /// </summary>
        public double[] GeoTransform;
    }

    /// <summary>
    ///   Receives one finished contour: its level and its points in cell coordinates (column,
    ///   row; the centre of cell (0,0) is (0,0)). Returns true on an error, which stops the
    ///   generator; false to go on.
    /// </summary>
    public delegate bool DRAROVEL_ContourWriter( double _level, int _points, float[] _adfX,
                                                 float[] _adfY, DRAROVEL_ContourWriterInfo _info );

    /// <summary>
    ///   Builds contour lines from a grid fed line by line (top to bottom), by following the
    ///   level crossings over the squares between the centres of four neighbouring cells. A
    ///   contour is handed to the writer as soon as no newer line can extend it; at the end every
    ///   open contour is handed over. The high side of a contour lies on its right.
    /// </summary>
    public class DRAROVEL_ContourGenerator
    {
        #region nested types

        /// <summary>One contour being built.</summary>
        private class T_item
        {
            public double Level;
            public List<double> X = new List<double>();
            public List<double> Y = new List<double>();
            public bool LeftIsHigh;
            public bool RecentlyAccessed;
            public double TailX;

            public T_item( double _level ) { Level = _level; }

            private int count { get { return X.Count; } }

            /// <summary>
            ///   Adds a segment when it starts or ends at the tail of the contour.
            /// </summary>
            public bool AddSegment( double _xs, double _ys, double _xe, double _ye, bool _leftHigh )
            {
                if ( count == 0 )
                {
                    X.Add( _xs ); Y.Add( _ys );
                    X.Add( _xe ); Y.Add( _ye );
                    RecentlyAccessed = true;
                    TailX = _xe;
                    // Direction of the first segment decides which side is the high one.
                    LeftIsHigh = ( _ye - _ys > _xe - _xs ) ? _leftHigh : !_leftHigh;
                    return true;
                }
                int n = count - 1;
                if ( near( X[n], _xs ) && near( Y[n], _ys ) )
                {
                    X.Add( _xe ); Y.Add( _ye );
                    TailX = _xe;
                }
                else if ( near( X[n], _xe ) && near( Y[n], _ye ) )
                {
                    X.Add( _xs ); Y.Add( _ys );
                    TailX = _xs;
                }
                else
                    return false;
                RecentlyAccessed = true;
                return true;
            }

            /// <summary>
            ///   Joins _other to this contour when one of its ends meets one of this one's.
            /// </summary>
            public bool Merge( T_item _other )
            {
                if ( _other.Level != Level )
                    return false;
                int n = count - 1;
                int m = _other.count - 1;
                if ( near( X[n], _other.X[0] ) && near( Y[n], _other.Y[0] ) )
                {
                    // tail to head: append the other without its first point
                    X.AddRange( _other.X.GetRange( 1, m ) );
                    Y.AddRange( _other.Y.GetRange( 1, m ) );
                }
                else if ( near( X[0], _other.X[m] ) && near( Y[0], _other.Y[m] ) )
                {
                    // head to tail: put the other before this one
                    X.InsertRange( 0, _other.X.GetRange( 0, m ) );
                    Y.InsertRange( 0, _other.Y.GetRange( 0, m ) );
                }
                else if ( near( X[n], _other.X[m] ) && near( Y[n], _other.Y[m] ) )
                {
                    // tail to tail: append the other reversed
                    for ( int i = m - 1; i >= 0; i-- )
                    {
                        X.Add( _other.X[i] );
                        Y.Add( _other.Y[i] );
                    }
                }
                else if ( near( X[0], _other.X[0] ) && near( Y[0], _other.Y[0] ) )
                {
                    // head to head: put the other reversed before this one
                    for ( int i = 1; i <= m; i++ )
                    {
                        X.Insert( 0, _other.X[i] );
                        Y.Insert( 0, _other.Y[i] );
                    }
                }
                else
                    return false;
                RecentlyAccessed = true;
                TailX = X[count - 1];
                return true;
            }

            /// <summary>
            ///   Turns the contour so that its high side lies on its right.
            /// </summary>
            public void PrepareEjection()
            {
                if ( LeftIsHigh )
                {
                    X.Reverse();
                    Y.Reverse();
                }
            }
        }

        /// <summary>Open contours of one level, sorted by the X of their tails.</summary>
        private class T_level
        {
            public double Level;
            public List<T_item> Items = new List<T_item>();

            public T_level( double _level ) { Level = _level; }

            /// <summary>Contour whose tail is at (_x, _y), or -1.</summary>
            public int FindContour( double _x, double _y )
            {
                int lo = 0;
                int hi = Items.Count - 1;
                while ( hi >= lo )
                {
                    int mid = ( lo + hi ) / 2;
                    double mx = Items[mid].TailX;
                    if ( mx < _x && !near( mx, _x ) )
                        lo = mid + 1;
                    else if ( mx > _x && !near( mx, _x ) )
                        hi = mid - 1;
                    else
                    {
                        while ( ( mid > 0 ) && near( Items[mid - 1].TailX, _x ) )
                            mid--;
                        while ( ( mid < Items.Count ) && near( Items[mid].TailX, _x ) )
                        {
                            T_item it = Items[mid];
                            if ( near( it.Y[it.Y.Count - 1], _y ) )
                                return mid;
                            mid++;
                        }
                        return -1;
                    }
                }
                return -1;
            }

            /// <summary>Puts a new contour at its place in the order of tails.</summary>
            public void InsertContour( T_item _item )
            {
                int i = 0;
                while ( ( i < Items.Count ) && ( Items[i].TailX < _item.TailX ) )
                    i++;
                Items.Insert( i, _item );
            }

            /// <summary>Moves a contour whose tail changed back to its place in the order.</summary>
            public void AdjustContour( int _i )
            {
                while ( ( _i > 0 ) && ( Items[_i].TailX < Items[_i - 1].TailX ) )
                {
                    swap( _i, _i - 1 );
                    _i--;
                }
                while ( ( _i < Items.Count - 1 ) && ( Items[_i].TailX > Items[_i + 1].TailX ) )
                {
                    swap( _i, _i + 1 );
                    _i++;
                }
            }

            private void swap( int _a, int _b )
            {
                T_item t = Items[_a];
                Items[_a] = Items[_b];
                Items[_b] = t;
            }
        }

        #endregion

        /// <summary>Distance under which two ends are the same point.</summary>
        private const double JOIN_DIST = 0.0001;
        /// <summary>Shift (in intervals) of a value lying exactly on a level.</summary>
        private const double FUDGE_EXACT = 0.001;

        private readonly int width;
        private readonly int height;
        private readonly DRAROVEL_ContourWriter writer;
        private readonly DRAROVEL_ContourWriterInfo writerInfo;
        private int      line = -1;
        private double[] lastLine;
        private double[] thisLine;
        private readonly List<T_level> levels = new List<T_level>();
        private bool     noDataActive;
        private double   noDataValue = -1000000.0;
        private bool     fixedLevels;
        private double   contourInterval = 10.0;
        private double   contourBase;

        /// <summary>
        ///   Generator for a grid of _width x _height cells.
        /// </summary>
        /// <param name="_width">cells in a line</param>
        /// <param name="_height">number of lines</param>
        /// <param name="_writer">receives each finished contour</param>
        /// <param name="_info">handed to _writer</param>
        public DRAROVEL_ContourGenerator( int _width, int _height, DRAROVEL_ContourWriter _writer,
                                          DRAROVEL_ContourWriterInfo _info )
        {
            width      = _width;
            height     = _height;
            writer     = _writer;
            writerInfo = _info;
            lastLine   = new double[Math.Max( _width, 1 )];
            thisLine   = new double[Math.Max( _width, 1 )];
        }

        /// <summary>Cells of value _value hold no data: no contour crosses them.</summary>
        public void SetNoData( double _value )
        {
            noDataActive = true;
            noDataValue  = _value;
        }

        /// <summary>Contours at _base + k * _interval for every integer k.</summary>
        public void SetContourLevels( double _interval, double _base )
        {
            contourInterval = _interval;
            contourBase     = _base;
        }

        /// <summary>Contours at the first _count levels of _levels only.</summary>
        public void SetFixedLevels( int _count, double[] _levels )
        {
            fixedLevels = true;
            for ( int i = 0; i < _count; i++ )
                findLevel( _levels[i] );
        }

        /// <summary>
        ///   Feeds the next line of the grid (at least width values; null repeats the previous
        ///   line). After the last line every open contour is handed to the writer.
        /// </summary>
        /// <returns>false when the writer reported an error</returns>
        public bool FeedLine( float[] _line )
        {
            double[] t = lastLine;
            lastLine = thisLine;
            thisLine = t;
            for ( int i = 0; i < width; i++ )
                thisLine[i] = _line != null ? _line[i] : lastLine[i];

            // A value lying exactly on a level is moved slightly up, so that a level never
            // passes through a cell centre.
            if ( _line != null )
                for ( int i = 0; i < width; i++ )
                {
                    double v = thisLine[i];
                    if ( noDataActive && ( v == noDataValue ) )
                        continue;
                    if ( fixedLevels )
                    {
                        foreach ( T_level l in levels )
                            if ( v == l.Level )
                            {
                                thisLine[i] = v + FUDGE_EXACT;
                                break;
                            }
                    }
                    else if ( contourInterval != 0 )
                    {
                        double k = ( v - contourBase ) / contourInterval;
                        if ( k == Math.Floor( k ) )
                            thisLine[i] = v + contourInterval * FUDGE_EXACT;
                    }
                }

            if ( line == -1 )
            {
                Array.Copy( thisLine, lastLine, width );
                line = 0;
            }

            foreach ( T_level l in levels )
                foreach ( T_item it in l.Items )
                    it.RecentlyAccessed = false;

            for ( int i = 0; i < width + 1; i++ )
                processPixel( i );

            if ( !ejectContours( _line != null ) )
                return false;

            line++;
            if ( line == height )
                return FeedLine( null );
            return true;
        }

        #region private

        private static bool near( double _a, double _b )
        {
            return Math.Abs( _a - _b ) < JOIN_DIST;
        }

        private bool isNoData( double _v )
        {
            return noDataActive && ( _v == noDataValue );
        }

        /// <summary>
        ///   Square around the corner shared by cells (_pixel-1 .. _pixel) of the last and of the
        ///   current line; the edges of the grid and cells without data are split into four
        ///   quarters around the mean of the valid corners.
        /// </summary>
        private void processPixel( int _pixel )
        {
            double upLeft  = lastLine[Math.Max( 0, _pixel - 1 )];
            double upRight = lastLine[Math.Min( width - 1, _pixel )];
            double loLeft  = thisLine[Math.Max( 0, _pixel - 1 )];
            double loRight = thisLine[Math.Min( width - 1, _pixel )];

            bool subdivide = isNoData( upLeft ) || isNoData( loLeft ) ||
                             isNoData( loRight ) || isNoData( upRight );

            if ( ( _pixel > 0 ) && ( _pixel < width ) && ( line > 0 ) && ( line < height ) && !subdivide )
            {
                processRect( upLeft, _pixel - 0.5, line - 0.5,
                             loLeft, _pixel - 0.5, line + 0.5,
                             loRight, _pixel + 0.5, line + 0.5,
                             upRight, _pixel + 0.5, line - 0.5 );
                return;
            }

            int    good = 0;
            double sum  = 0;
            if ( !isNoData( upLeft ) )  { sum += upLeft;  good++; }
            if ( !isNoData( loLeft ) )  { sum += loLeft;  good++; }
            if ( !isNoData( loRight ) ) { sum += loRight; good++; }
            if ( !isNoData( upRight ) ) { sum += upRight; good++; }
            if ( good == 0 )
                return;

            double center = sum / good;
            double top, left, right, bottom;
            if ( !isNoData( upLeft ) )
            {
                top  = !isNoData( upRight ) ? ( upLeft + upRight ) / 2 : upLeft;
                left = !isNoData( loLeft )  ? ( upLeft + loLeft ) / 2  : upLeft;
            }
            else
            {
                top  = upRight;
                left = loLeft;
            }
            if ( !isNoData( loRight ) )
            {
                right  = !isNoData( upRight ) ? ( loRight + upRight ) / 2 : loRight;
                bottom = !isNoData( loLeft )  ? ( loRight + loLeft ) / 2  : loRight;
            }
            else
            {
                bottom = loLeft;
                right  = upRight;
            }

            if ( !isNoData( upLeft ) && ( _pixel > 0 ) && ( line > 0 ) )
                processRect( upLeft, _pixel - 0.5, line - 0.5,
                             left, _pixel - 0.5, line,
                             center, _pixel, line,
                             top, _pixel, line - 0.5 );
            if ( !isNoData( loLeft ) && ( _pixel > 0 ) && ( line < height ) )
                processRect( left, _pixel - 0.5, line,
                             loLeft, _pixel - 0.5, line + 0.5,
                             bottom, _pixel, line + 0.5,
                             center, _pixel, line );
            if ( !isNoData( loRight ) && ( _pixel < width ) && ( line < height ) )
                processRect( center, _pixel, line,
                             bottom, _pixel, line + 0.5,
                             loRight, _pixel + 0.5, line + 0.5,
                             right, _pixel + 0.5, line );
            if ( !isNoData( upRight ) && ( _pixel < width ) && ( line > 0 ) )
                processRect( top, _pixel, line - 0.5,
                             center, _pixel, line,
                             right, _pixel + 0.5, line,
                             upRight, _pixel + 0.5, line - 0.5 );
        }

        /// <summary>
        ///   Adds the segments of every level that crosses the square with the given corners
        ///   (values and positions, counter-clockwise from the upper left).
        /// </summary>
        private void processRect( double _ul, double _ulx, double _uly,
                                  double _ll, double _llx, double _lly,
                                  double _lr, double _lrx, double _lry,
                                  double _ur, double _urx, double _ury )
        {
            double min = Math.Min( Math.Min( _ul, _ur ), Math.Min( _ll, _lr ) );
            double max = Math.Max( Math.Max( _ul, _ur ), Math.Max( _ll, _lr ) );
            int start, end;

            if ( fixedLevels )
            {
                start = 0;
                while ( ( start < levels.Count ) && ( levels[start].Level < min ) )
                    start++;
                if ( start >= levels.Count )
                    return;
                end = start - 1;
                while ( ( end < levels.Count - 1 ) && ( levels[end + 1].Level <= max ) )
                    end++;
            }
            else
            {
                if ( contourInterval <= 0 )
                    return;
                start = (int)Math.Ceiling( ( min - contourBase ) / contourInterval );
                end   = (int)Math.Floor( ( max - contourBase ) / contourInterval );
            }

            double[] x = new double[4];
            double[] y = new double[4];
            for ( int lv = start; lv <= end; lv++ )
            {
                double level = fixedLevels ? levels[lv].Level : lv * contourInterval + contourBase;
                int n = 0;
                intersect( _ul, _ulx, _uly, _ll, _llx, _lly, _lr, level, ref n, x, y );
                int n1 = n;
                intersect( _ll, _llx, _lly, _lr, _lrx, _lry, _ur, level, ref n, x, y );
                int n2 = n;
                intersect( _lr, _lrx, _lry, _ur, _urx, _ury, _ul, level, ref n, x, y );
                int n3 = n;
                intersect( _ur, _urx, _ury, _ul, _ulx, _uly, _ll, level, ref n, x, y );

                if ( n >= 2 )
                {
                    if ( ( n1 == 1 ) && ( n2 == 2 ) )        // left + bottom
                        addSegment( level, x[0], y[0], x[1], y[1], _ur > _ll );
                    else if ( ( n1 == 1 ) && ( n3 == 2 ) )   // left + right
                        addSegment( level, x[0], y[0], x[1], y[1], _ul > _lr );
                    else if ( ( n1 == 1 ) && ( n == 2 ) )    // left + top
                    {
                        // no vertical contour on the left edge: the right edge of the square
                        // before gave it
                        if ( !( ( _ul == level ) && ( _ll == level ) ) )
                            addSegment( level, x[0], y[0], x[1], y[1], _ul > _lr );
                    }
                    else if ( ( n2 == 1 ) && ( n3 == 2 ) )   // bottom + right
                        addSegment( level, x[0], y[0], x[1], y[1], _ul > _lr );
                    else if ( ( n2 == 1 ) && ( n == 2 ) )    // bottom + top
                        addSegment( level, x[0], y[0], x[1], y[1], _ll > _ur );
                    else if ( ( n3 == 1 ) && ( n == 2 ) )    // right + top
                    {
                        // no horizontal contour on the top edge: the bottom edge of the square
                        // above gave it
                        if ( !( ( _ul == level ) && ( _ur == level ) ) )
                            addSegment( level, x[0], y[0], x[1], y[1], _ll > _ur );
                    }
                }
                if ( n == 4 )
                    addSegment( level, x[2], y[2], x[3], y[3], _ur > _lr );
            }
        }

        /// <summary>
        ///   Point where _level crosses the edge from (_x1, _y1) of value _v1 to (_x2, _y2) of
        ///   value _v2 (linear interpolation); _next is the value of the corner after the edge.
        /// </summary>
        private static void intersect( double _v1, double _x1, double _y1,
                                       double _v2, double _x2, double _y2,
                                       double _next, double _level, ref int _n,
                                       double[] _x, double[] _y )
        {
            if ( ( _v1 < _level ) && ( _v2 >= _level ) )
            {
                double r = ( _level - _v1 ) / ( _v2 - _v1 );
                _x[_n] = _x1 * ( 1 - r ) + _x2 * r;
                _y[_n] = _y1 * ( 1 - r ) + _y2 * r;
                _n++;
            }
            else if ( ( _v1 > _level ) && ( _v2 <= _level ) )
            {
                double r = ( _level - _v2 ) / ( _v1 - _v2 );
                _x[_n] = _x2 * ( 1 - r ) + _x1 * r;
                _y[_n] = _y2 * ( 1 - r ) + _y1 * r;
                _n++;
            }
            else if ( ( _v1 == _level ) && ( _v2 == _level ) && ( _next != _level ) )
            {
                _x[_n] = _x2;
                _y[_n] = _y2;
                _n++;
            }
        }

        /// <summary>
        ///   Adds a segment to the open contour of the level whose tail it touches, or starts a
        ///   new contour.
        /// </summary>
        private void addSegment( double _level, double _x1, double _y1, double _x2, double _y2,
                                 bool _leftHigh )
        {
            T_level lvl = findLevel( _level );
            int i = _y1 < _y2 ? lvl.FindContour( _x1, _y1 ) : lvl.FindContour( _x2, _y2 );
            if ( ( i >= 0 ) && lvl.Items[i].AddSegment( _x1, _y1, _x2, _y2, _leftHigh ) )
            {
                lvl.AdjustContour( i );
                return;
            }
            T_item it = new T_item( _level );
            it.AddSegment( _x1, _y1, _x2, _y2, _leftHigh );
            lvl.InsertContour( it );
        }

        /// <summary>Level _level, created in the sorted list when it is new.</summary>
        private T_level findLevel( double _level )
        {
            int lo = 0;
            int hi = levels.Count - 1;
            while ( hi >= lo )
            {
                int mid = ( lo + hi ) / 2;
                double m = levels[mid].Level;
                if ( m < _level )
                    lo = mid + 1;
                else if ( m > _level )
                    hi = mid - 1;
                else
                    return levels[mid];
            }
            T_level l = new T_level( _level );
            levels.Insert( hi + 1, l );
            return l;
        }

        /// <summary>
        ///   Hands over the contours that the last line did not extend (all with
        ///   _onlyUnused false), after joining each to another open contour it meets.
        /// </summary>
        /// <returns>false when the writer reported an error</returns>
        private bool ejectContours( bool _onlyUnused )
        {
            foreach ( T_level lvl in levels )
            {
                int c = 0;
                while ( c < lvl.Items.Count )
                {
                    T_item it = lvl.Items[c];
                    if ( _onlyUnused && it.RecentlyAccessed )
                    {
                        c++;
                        continue;
                    }
                    lvl.Items.RemoveAt( c );

                    int c2;
                    for ( c2 = 0; c2 < lvl.Items.Count; c2++ )
                        if ( lvl.Items[c2].Merge( it ) )
                        {
                            lvl.AdjustContour( c2 );
                            break;
                        }
                    if ( ( c2 == lvl.Items.Count ) && ( writer != null ) )
                    {
                        it.PrepareEjection();
                        float[] fx = new float[it.X.Count];
                        float[] fy = new float[it.Y.Count];
                        for ( int i = 0; i < fx.Length; i++ )
                        {
                            fx[i] = (float)it.X[i];
                            fy[i] = (float)it.Y[i];
                        }
                        if ( writer( it.Level, fx.Length, fx, fy, writerInfo ) )
                            return false;
                    }
                    // A merged contour may have moved before position c: start the level again
                    // only when a merge happened, as the order of the rest is kept.
                    if ( c2 < lvl.Items.Count )
                        c = 0;
                }
            }
            return true;
        }

        #endregion
    }
}
