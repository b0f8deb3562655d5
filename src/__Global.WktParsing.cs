/*
 * Reads the coordinate bodies of WKT-style text by moving one index, _pos, through _ewkt by ref,
 * so each reader starts where the previous one stopped. The lower readers return point lists or
 * lists of point lists. The shape readers copy those points into a DRAROVEL_Shape and release the
 * temporary lists with FreeObject. ParseLineString turns point triples into circular arcs sampled
 * at 32 points per quarter turn. Every loop follows one rule: read an item, then a ')' ends the
 * group and is consumed with any whitespace after it, while any other character is skipped as a
 * single separator.
 */
using System;
using System.Data.OleDb;
using System.Media;

using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Global GIS class
    /// </summary>
    public static partial class __Global
    {
        #region constants

            /// <summary>
            /// Half-PI
            /// </summary>
            public const double      HALFPI              = 1.5707963267948966;

            /// <summary>
            /// Two PI
            /// </summary>
            public const double      TWOPI               = 6.283185307179586;

        #endregion constants


                #region WKTSupport

        /// <summary>
        /// Reads a run of coordinate tuples into a new list, starting at _pos and leaving _pos past
        /// the closing ')' and any whitespace after it. Each tuple gives x and y, and optionally z
        /// and then m; a value that is not read stays 0, so a tuple of three numbers yields m = 0.
        /// </summary>
        static DRAROVEL_Point3DList ParseMultiPoint(ref int _pos, int _len, string _ewkt)
        {
            Double x, y, z, m;
            DRAROVEL_Point3DList result;

            {
                result = new DRAROVEL_Point3DList();

                SkipWhitespace( _ewkt, ref _pos, _len);
                while(_pos < _len)
                {
                    x = ParseDouble(ref _pos, _len, _ewkt);
                    y = ParseDouble(ref _pos, _len, _ewkt);
                    z = 0;
                    m = 0;
                    // set of ')' and ','
                    if(!CharInSet(_ewkt[_pos], new LorlaRel.RTL.Set<Char>( new Byte[] {0, 0, 0, 0, 0, 18})))
                        z = ParseDouble(ref _pos, _len, _ewkt);

                    // The same set test runs again after z, so a fourth number is read as m only
                    // when a third number was read first.
                    if(!CharInSet(_ewkt[_pos], new LorlaRel.RTL.Set<Char>( new Byte[] {0, 0, 0, 0, 0, 18})))
                        m = ParseDouble(ref _pos, _len, _ewkt);

                    result.Add( GisPoint3D( x, y, z, m ));

                    // A ')' ends the run. Any other character is treated as a separator and
                    // exactly one character is skipped before the next tuple. The loop also ends
                    // if _pos reaches _len.
                    if(_ewkt[_pos] == ')')
                    {
                        {
                            _pos = _pos + 1;
                            SkipWhitespace( ref _pos, _len, _ewkt);
                            break;
                        }
                    }
                    else
                    {
                        _pos = _pos + 1;
                        SkipWhitespace( ref _pos, _len, _ewkt);
                        continue;    // Retry
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Samples the circular arc from _p1 through _p2 to _p3 around _center as a polyline. A
        /// signed sweep, total, is found from the polar angles of the three points: positive runs
        /// counterclockwise and negative runs clockwise. _perQuad sets how many samples fall in
        /// each quarter turn. A negative _radius returns only _p1 and _p2.
        /// </summary>
        static DRAROVEL_Point3DList ArcFromThreePoints(
             DRAROVEL_Point3D _p1,
             DRAROVEL_Point3D _p2,
             DRAROVEL_Point3D _p3,
             DRAROVEL_Point3D _center,
             Double _radius,
             int _perQuad)
        {
            Double start, cur, step, total, anchor;
            int steps;
            DRAROVEL_Point3DList result;
            result = new DRAROVEL_Point3DList();

            if(_radius < 0)
            {
                {
                    result.Add( _p1);
                    result.Add( _p2);
                    return result;
                }
            }

            start = ArcTan2(_p1.Y - _center.Y, _p1.X - _center.X);
            cur = ArcTan2(_p2.Y - _center.Y, _p2.X - _center.X);
            anchor = ArcTan2(_p3.Y - _center.Y, _p3.X - _center.X);

            // When the first and last points coincide within 1e-8 in both x and y, the arc is
            // treated as a closed circle with a full 2π sweep.
            if( Abs(_p1.X - _p3.X) < 0.00000001 && Abs(_p1.Y - _p3.Y) < 0.00000001)
                total = TWOPI;
            else
                if( (start > cur) && (cur > anchor) )
                    total = anchor - start;
                else
                    if( (start < cur) && (cur < anchor) )
                        total = anchor - start;
                    else
                        if( ( ( start < cur ) && ( start>anchor ) ) ||
                             (cur < anchor) && (start > anchor) )
                            total = anchor - start + TWOPI;
                        else
                            if( ( ( start > cur ) && ( start<anchor ) ) ||
                                 (cur > anchor) && (start < anchor) )
                                total = anchor - start - TWOPI;
                            else
                                total = 0;

            // Example: a half circle (total π) with _perQuad 32 gives steps = 64 - 1 = 63 and step
            // = π/64. That produces 63 interior points at start + kπ/64 for k = 1..63, and then
            // _p3 at start + π. A zero sweep gives steps = -1, so only _p1 and _p3 are returned.
            steps = Floor(Abs(total * _perQuad / HALFPI)) - 1;    // "-1" because we added "p1" already
            // For _perQuad of 4 or more, the step size and the step count use the same divisor.
            // Below 4, the step size uses 4 while the count still uses _perQuad.
            step = HALFPI / Max(4, _perQuad);
            if( total < 0)
                step *= -1;

            var angle = start;
            result.Add( _p1);
            for( int i = 0 ; i <= steps - 1; i++ )
            {
                // The angle is folded by 2π once it passes ±π. Cos and Sin repeat every 2π, so
                // folding does not move the sampled point.
                angle = angle + step;
                if( (step > 0) && (angle > Math.PI) )
                    angle -= TWOPI;
                if( (step < 0) && (angle < -Math.PI) )
                    angle -= TWOPI;
                // Interpolated points are built from the center and radius in x and y only, and
                // their z is 0 whatever z the endpoints carry.
                result.Add( GisPoint3D( _center.X + _radius * Cos(angle),
                                        _center.Y + _radius * Sin(angle),
                                        0)
                          );
            }
            // The exact _p3 is appended instead of a computed point, so the arc ends on the input
            // endpoint without rounding drift.
            result.Add( _p3);

            return result;
        }

        /// <summary>
        /// Builds an arc through three points at 32 samples per quarter turn. When
        /// GisArcFrom3Points3D reports failure, the result is the straight chord from _p1 to _p3,
        /// and _p2 is dropped.
        /// </summary>
        static DRAROVEL_Point3DList ArcFromThree(DRAROVEL_Point3D _p1,
             DRAROVEL_Point3D _p2,
             DRAROVEL_Point3D _p3)
        {
            DRAROVEL_Point3D center = new DRAROVEL_Point3D();;
            Double radius = 0, start = 0, cur = 0;
            DRAROVEL_Point3DList result;

            if (GisArcFrom3Points3D(_p1, _p2, _p3, ref center, ref radius, ref start, ref cur))
                result = ArcFromThreePoints(_p1, _p2, _p3, center, radius, 32);
            else
            {
                result = new DRAROVEL_Point3DList();
                result.Add(_p1);
                result.Add(_p3);
            }
            return result;
        }

        /// <summary>
        /// Reads a flat point run and rebuilds it as chained arcs over points 0-1-2, then 2-3-4,
        /// and so on, each sampled by ArcFromThree. Each arc begins with the previous arc's last
        /// point, so every joint appears twice. Fewer than three points give an empty list, and a
        /// trailing point that does not complete a triple adds nothing; with 4 points only the arc
        /// 0-1-2 is produced.
        /// </summary>
        static DRAROVEL_Point3DList ParseLineString(ref int _pos, int _len, string _ewkt)
        {
            DRAROVEL_Point3DList rpd, arc;
            int i, j;
            DRAROVEL_Point3DList result = new DRAROVEL_Point3DList();

            rpd = ParseMultiPoint(ref _pos, _len, _ewkt);
            try
            {
                for(i =0; i <= rpd.Count-3;i+=2  )
                {
                    arc = ArcFromThree( rpd[i+0], rpd[i+1], rpd[i+2] );
                    try
                    {
                        for(j =0;j <= arc.Count-1; j++)
                            result.Add(arc[j]);
                    }
                    finally
                    {
                        // The temporary arc list is released in finally, so it is freed even if
                        // copying its points throws.
                        object arcObj = arc;
                        FreeObject(ref arcObj);
                    }
                }
            }
            finally
            {
                object rpdObj = rpd;
                FreeObject(ref rpdObj);
            }

            return result;
        }

        /// <summary>
        /// Fills an existing shape unless the text was marked empty. The run is read through
        /// ParseLineString, so the points pass through arc interpolation before they are added to
        /// the shape's current part.
        /// </summary>
        static void ParseMultiPoint(DRAROVEL_Shape _shp, Boolean bempty, ref int _pos, int _len, string _ewkt)
        {
            DRAROVEL_Point3DList mp;
            if(bempty)
                return;

            mp = ParseLineString(ref _pos, _len, _ewkt);
            try
            {
                for(int i =0;i <= mp.Count-1; i++ )
                    _shp.AddPoint3D(mp[i]);
            }
            finally
            {
                object mpObj = mp;
                FreeObject(ref mpObj);
            }
        }

        /// <summary>
        /// Reads a list of point runs up to the closing ')'. A group that starts with '(' is read
        /// as plain points. Otherwise DecodeText reads a tag and updates sname and bempty; only a
        /// LINESTRING tag leads to an arc-interpolated run, and any other tag adds nothing to the
        /// list.
        /// </summary>
        static DRAROVEL_ObjectList ParseMultiLineString(ref int _pos, int _len, string _ewkt, ref string sname, ref Boolean bempty)
        {
            DRAROVEL_Point3DList ls;
            DRAROVEL_ObjectList result = new DRAROVEL_ObjectList();

            {
                SkipWhitespace( _ewkt, ref _pos, _len);
                while(_pos < _len)
                {
                    if(_ewkt[_pos] == '(')
                    {
                        ls = ParseMultiPoint(ref _pos, _len, _ewkt);
                        result.Add(ls);
                    }
                    else
                    {
                        DecodeText(ref bempty, ref sname, ref _pos, _ewkt, _len);
                        if(sname == _rtl.String(@"LINESTRING"))
                        {
                            ls = ParseLineString(ref _pos, _len, _ewkt);
                            result.Add(ls);
                        }
                    }
                    // The closing rule is the same as in ParseMultiPoint: ')' ends the list, and
                    // any other character is skipped as one separator.
                    if(_ewkt[_pos] == ')')
                    {
                        {
                            _pos = _pos + 1;
                            SkipWhitespace( ref _pos, _len, _ewkt);
                            break;
                        }
                    }
                    else
                    {
                        _pos = _pos + 1;
                        SkipWhitespace( ref _pos, _len, _ewkt);
                        continue;    // Retry
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies every run from ParseMultiLineString, in order, into the shape's current part
        /// without starting new parts, so separate line strings end up joined into one sequence.
        /// sname and bempty can be changed by DecodeText during the read.
        /// </summary>
        static void ParseMultiLineString(DRAROVEL_Shape _shp, ref Boolean bempty, ref int _pos, int _len, string _ewkt, ref string sname)
        {
            if(bempty)
                return;

            DRAROVEL_ObjectList mls = ParseMultiLineString(ref _pos, _len, _ewkt, ref  sname, ref  bempty);
            try
            {
                for(int i =0;i <= mls.Count-1; i++ )
                    for(int j =0;j <= (mls[i] as DRAROVEL_Point3DList).Count-1; j++ )
                        _shp.AddPoint3D((mls[i] as DRAROVEL_Point3DList)[j]);
            }
            finally
            {
                object mlsObj = mls;
                FreeObject(ref mlsObj);
            }
        }

        /// <summary>
        /// Adds one new part to the shape for each bare '(' group or tagged member. LINESTRING
        /// members are arc-interpolated, and a MULTILINESTRING member becomes a single part holding
        /// all of its runs. A nested POLYGON recurses into this method, which adds its own parts.
        /// Reading stops at the matching ')'.
        /// </summary>
        static void ParseMultiPolygon(DRAROVEL_Shape _shp, ref Boolean bempty, ref int _pos, int _len, string _ewkt, ref string sname)
        {
            DRAROVEL_Point3DList rpl;
            DRAROVEL_ObjectList childPointList;

            if(bempty)
                return;

            SkipWhitespace( _ewkt, ref _pos, _len);
            while(_pos < _len)
            {
                if(_ewkt[_pos] == '(')
                {
                    rpl = ParseMultiPoint(ref _pos, _len, _ewkt);
                    try
                    {
                        _shp.AddPart();
                        for(int i = 0; i <= rpl.Count -1;i++)
                            _shp.AddPoint3D(rpl[i]);
                    }
                    finally
                    {
                        object rplObj = rpl;
                        FreeObject(ref rplObj);
                    }
                }
                else
                {
                    DecodeText(ref bempty, ref sname, ref _pos, _ewkt, _len);
                    if(sname == _rtl.String(@"LINESTRING"))
                    {
                        rpl = ParseLineString(ref _pos, _len, _ewkt);
                        try
                        {
                            _shp.AddPart();
                            for(int i = 0; i <= rpl.Count -1;i++)
                                _shp.AddPoint3D(rpl[i]);
                        }
                        finally
                        {
                            object rplObj = rpl;
                            FreeObject(ref rplObj);
                        }
                    }
                    else
                        if(sname == _rtl.String(@"MULTILINESTRING"))
                        {
                            childPointList = ParseMultiLineString(ref _pos, _len, _ewkt, ref  sname, ref  bempty);
                            try
                            {
                                _shp.AddPart();
                                for(int c = 0;c <= childPointList.Count-1; c++)
                                    for(int i =0;i <= (childPointList[c] as DRAROVEL_Point3DList).Count-1;i++)
                                        _shp.AddPoint3D((childPointList[c] as DRAROVEL_Point3DList)[i]);
                            }
                            finally
                            {
                                object childObj = childPointList;
                                FreeObject(ref childObj);
                            }
                        }
                        else
                            if(sname == _rtl.String(@"POLYGON"))
                            {
                                // The recursive call has already consumed its own closing ')' and
                                // any whitespace, so this increment skips one more character
                                // before the ')' test below. If DecodeText marked the member
                                // empty, the recursive call returns at once.
                                ParseMultiPolygon(_shp, ref  bempty, ref  _pos, _len, _ewkt, ref  sname);
                                _pos = _pos + 1;
                            }
                }
                if(_ewkt[_pos] == ')')
                {
                    {
                        _pos = _pos + 1;
                        SkipWhitespace( ref _pos, _len, _ewkt);
                        break;
                    }
                }
                else
                {
                    _pos = _pos + 1;
                    SkipWhitespace( ref _pos, _len, _ewkt);
                    continue;    // Retry
                }
            }
        }

        /// <summary>
        /// Reads one coordinate into the current part. A 2D shape is recreated to the dimension
        /// found in the first tuple with more than two numbers, from how many numbers come before
        /// ')' or ','. Other dimensions read a fixed count of numbers.
        /// </summary>
        static void ParseHeader(ref DRAROVEL_Shape _shp, string _ewkt, ref int _pos, int _len)
        {
            // x and y are always read first; the shape's current dimension decides how many more
            // numbers are read.
            Double x = ParseDouble(ref _pos, _len, _ewkt);
            Double y = ParseDouble(ref _pos, _len, _ewkt);
            Double z, m;

            switch(_shp.Dimension)
            {
                case DRAROVEL_DimensionType.gisDimensionType2D:
                {
                    z = 0;
                    m = 0;
                    DRAROVEL_DimensionType dt = DRAROVEL_DimensionType.gisDimensionType2D;
                    if(_ewkt[_pos] != ')' && _ewkt[_pos] != ',')
                    {
                        z = ParseDouble(ref _pos, _len, _ewkt);
                        dt = DRAROVEL_DimensionType.gisDimensionTypeZ;
                        if(_ewkt[_pos] != ')' && _ewkt[_pos] != ',')
                        {
                            m = ParseDouble(ref _pos, _len, _ewkt);
                            dt = DRAROVEL_DimensionType.gisDimensionTypeZM;
                        }
                    }

                    // Only a tuple with more than two numbers recreates the shape; Recreate may
                    // leave it with no parts, so one is added before the point.
                    if(dt != DRAROVEL_DimensionType.gisDimensionType2D)
                    {
                        _shp.Recreate(null, null,  false, -1, null, dt);
                        if(_shp.GetNumParts() <= 0)
                            _shp.AddPart();
                    }

                    switch(dt)
                    {
                        case DRAROVEL_DimensionType.gisDimensionType2D:
                            // After a recreation the shape reports its new Dimension, so later
                            // calls take the fixed-count branches below. For example, once a shape
                            // is Z, every later tuple is read as exactly three numbers.
                            _shp.AddPointUnconditional(GisPoint(x, y));                    break;
                        case DRAROVEL_DimensionType.gisDimensionTypeZ:
                            _shp.AddPointUnconditional3D(GisPoint3D(x, y, z));             break;
                        case DRAROVEL_DimensionType.gisDimensionTypeZM:
                            _shp.AddPointUnconditional3D(GisPoint3D(x, y, z, m));          break;
                    }
                    break;
                }
                case DRAROVEL_DimensionType.gisDimensionTypeZ:
                {
                    z = ParseDouble(ref _pos, _len, _ewkt);
                    _shp.AddPointUnconditional3D(GisPoint3D(x, y, z));
                    break;
                }
                // In an M shape the third number is read as m, and z is stored as 0.
                case DRAROVEL_DimensionType.gisDimensionTypeM:
                {
                    m = ParseDouble(ref _pos, _len, _ewkt);
                    _shp.AddPointUnconditional3D(GisPoint3D(x, y, 0, m));
                    break;
                }
                case DRAROVEL_DimensionType.gisDimensionTypeZM:
                {
                    z = ParseDouble(ref _pos, _len, _ewkt);
                    m = ParseDouble(ref _pos, _len, _ewkt);
                    _shp.AddPointUnconditional3D(GisPoint3D(x, y, z, m));
                    break;
                }
            }
        }

        /// <summary>
        /// Reads a tuple list into the shape through ParseHeader, which may change the shape's
        /// dimension. One new part is opened before the first tuple, and only when text remains.
        /// Tuples are separated by one skipped character, and the list ends at ')'.
        /// </summary>
        static void ParsePointText(ref DRAROVEL_Shape _shp, Boolean bempty, ref int _pos, int _len, string _ewkt)
        {
            if(bempty)
                return;

            Boolean flag = true;
            SkipWhitespace( _ewkt, ref _pos, _len);
            while(_pos < _len)
            {
                if( flag )
                {
                    _shp.AddPart();
                    flag = false;
                }

                ParseHeader(ref _shp, _ewkt, ref _pos, _len);

                if(_ewkt[_pos] == ')')
                {
                    {
                        _pos = _pos + 1;
                        SkipWhitespace( ref _pos, _len, _ewkt);
                        break;
                    }
                }
                else
                {
                    _pos = _pos + 1;
                    SkipWhitespace( ref _pos, _len, _ewkt);
                    continue;    // Retry
                }
            }
        }

        /// <summary>
        /// Works one nesting level up. Each group is read by ParsePointText, which opens its own
        /// part, so every group inside the outer parentheses becomes a separate part of the shape.
        /// </summary>
        static void ParseLineText(ref DRAROVEL_Shape _shp, Boolean bempty, ref int _pos, int _len, string _ewkt)
        {
            if(bempty)
                return;

            SkipWhitespace( _ewkt, ref _pos, _len);
            while(_pos < _len)
            {
                ParsePointText(ref _shp, bempty, ref _pos, _len, _ewkt);
                if(_ewkt[_pos] == ')')
                {
                    {
                        _pos = _pos + 1;
                        SkipWhitespace( ref _pos, _len, _ewkt);
                        break;
                    }
                }
                else
                {
                    _pos = _pos + 1;
                    SkipWhitespace( ref _pos, _len, _ewkt);
                    continue;    // Retry
                }
            }
        }

        /// <summary>
        /// Works one level above ParseLineText. Each inner group is handed to it, so the groups'
        /// runs become shape parts in the order they appear.
        /// </summary>
        static void ParseMultiLineText(ref DRAROVEL_Shape _shp, Boolean bempty, ref int _pos, int _len, string _ewkt)
        {
            if( bempty )
                return;

            SkipWhitespace( _ewkt, ref _pos, _len);
            while(_pos < _len)
            {
                ParseLineText(ref _shp, bempty, ref _pos, _len, _ewkt);
                if(_ewkt[_pos] == ')')
                {
                    {
                        _pos = _pos + 1;
                        SkipWhitespace( ref _pos, _len, _ewkt);
                        break;
                    }
                }
                else
                {
                    _pos = _pos + 1;
                    SkipWhitespace( ref _pos, _len, _ewkt);
                    continue;    // Retry
                }
            }
        }

        #endregion WKTSupport

    }
} // LorlaRel.NDK
//==================================================================================================
