/*
 * Helpers for one shape, in four groups: removing a point from the shape's raw buffers, looking up
 * the joined record that matches the shape, formatting and placing labels and markers, and working
 * out extents, angles and a view test. DeleteMultiPart and extendEmptyShape both write into
 * FParts, which holds four extent doubles at bytes 0 to 31 and per-part integers from byte 40 on.
 * The join finders share Layer.rJoin as a cursor that lasts across calls. Its Reset, Prev,
 * ForeignADO, RowNET and ForeignColNET fields decide whether a lookup rewinds the joined source or
 * keeps scanning forward, and findJoinRecordEx drives findJoinADORecord through them. The drawing
 * helpers turn a marker size into pixel offsets around a point, and the label helpers read
 * per-shape fields with fallbacks to layer settings.
 */
using System;
using System.Text;
using LorlaRel.RTL;
using ADODB;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract
    {
        /// <summary>
        /// Removes the point at absolute slot _partOffset + _pos by moving every later X/Y, Z and M
        /// entry one slot down, then lowers the start entries of the parts after _part. For
        /// example, with _partOffset = 4, _pos = 1 and 8 points, points 6 and 7 move into slots 5
        /// and 6, and slot 7 keeps its old contents. The point count stored in the shape is not
        /// lowered here, and the caller gets back the count from before the move.
        /// </summary>
        private unsafe void DeleteMultiPart(ref int _numPoints, int _partOffset, int _pos, int _lastPart, int _part)
        {
            DRAROVEL_Point ptg;
            int index;

             ptg = default(DRAROVEL_Point);

            // _numPoints is changed to the current point count, and the loops that follow use it as
            // their upper bound. Whatever the caller passed in is therefore ignored on entry.
            _numPoints = GetNumPoints();

            index = _partOffset + _pos + 1;
            int srcOffset, dstOffset;
            double zValue;
            double mValue;
            // When the removed point is already the last one there is nothing to shift, and the
            // loop is skipped.
            if (index <= (_numPoints - 1))
            {
                do
                {
                    // Each pass moves one point down by one slot, from slot index into slot
                    // index - 1, working from index _partOffset + _pos + 1 to the last point, the same way
                    // as the Z and M values below.
                    srcOffset = index * sizeof(DRAROVEL_Point);
                    dstOffset = srcOffset - sizeof(DRAROVEL_Point);

                    // X and Y are read from consecutive doubles inside one DRAROVEL_Point record,
                    // so srcOffset advances by one double between the two reads.
                    ptg.X = FPoints.ReadDouble(srcOffset);
                    srcOffset += sizeof(double);
                    ptg.Y = FPoints.ReadDouble(srcOffset);

                    FPoints.WriteDouble(dstOffset, ptg.X);
                    dstOffset += sizeof(double);
                    FPoints.WriteDouble(dstOffset, ptg.Y);

                    ++index;
                }
                while (index != (_numPoints - 1) + 1);
            }

            // Z values live in a separate buffer, FPointsZ, with one double per point. It is
            // shifted only when the dimension carries Z, so the same slot in the Z and X/Y buffers
            // keeps referring to the same point.
            if ((FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM) ||
               (FDimension == DRAROVEL_DimensionType.gisDimensionTypeZ))
            {
                index = _partOffset + _pos + 1;
                if (index <= (_numPoints - 1))
                {
                    do
                    {
                        // Each Z value is read from slot index and written one slot lower, at index
                        // - 1. The step is one double (8 bytes), not one point.
                        dstOffset = index * sizeof(double);
                        zValue = FPointsZ.ReadDouble(dstOffset);
                        dstOffset -= sizeof(double);
                        FPointsZ.WriteDouble(dstOffset, zValue);

                        ++index;
                    }
                    while (index != (_numPoints - 1) + 1);
                }
            }

            if ((FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM) ||
               (FDimension == DRAROVEL_DimensionType.gisDimensionTypeM))
            {
                index = _partOffset + _pos + 1;
                if (index <= (_numPoints - 1))
                {
                    do
                    {
                        // M values move the same way as Z, from slot index to slot index - 1. This
                        // only happens when the dimension is M or ZM.
                        dstOffset = index * sizeof(double);
                        mValue = FPointsM.ReadDouble(dstOffset);
                        dstOffset -= sizeof(double);
                        FPointsM.WriteDouble(dstOffset, mValue);

                        ++index;
                    }
                    while (index != (_numPoints - 1) + 1);
                }
            }

            // When _part is greater than or equal to _lastPart, no part entry is adjusted.
            index = _part + 1;
            if (index <= _lastPart)
            {
                do
                {
                    // The part entries start at byte offset 40 in FParts. Every part index from
                    // _part + 1 up to _lastPart has its stored value decremented by one. For example, with
                    // _part = 0 and _lastPart = 2, the ints at bytes 44 and 48 are each reduced by 1.
                    FParts.Dec(40 + index * sizeof(int));

                    ++index;
                }
                while (index != _lastPart + 1);
            }
        }

        /// <summary>
        /// Three-way compare where Empty and Null sort before any real value and count as equal to
        /// each other. Two real values go to VarCompareInt, so the result is negative, zero or
        /// positive. The join scans depend on this order to treat a missing key as smallest.
        /// </summary>
        int compareValues(Object _a, Object _b)
        {
            if (LorlaRel.RTL.__Global.VarIsEmpty(_a) || LorlaRel.RTL.__Global.VarIsNull(_a))
            {
                if (LorlaRel.RTL.__Global.VarIsEmpty(_b) || LorlaRel.RTL.__Global.VarIsNull(_b))
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (LorlaRel.RTL.__Global.VarIsEmpty(_b) || LorlaRel.RTL.__Global.VarIsNull(_b))
                {
                    if (LorlaRel.RTL.__Global.VarIsEmpty(_a) || LorlaRel.RTL.__Global.VarIsNull(_a))
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return LorlaRel.RTL.__Global.VarCompareInt(_a, _b);
                }
            }
        }

        /// <summary>
        /// Sets the .NET join source, a data reader or a DataTable, to a starting position for one
        /// lookup. It runs at most once per _iter counter: the first call increments _iter and
        /// returns true, and later calls with _iter &gt; 0 return false and do nothing. With
        /// _reconnect, it checks whether the current foreign value is still less than or equal to
        /// _value. If so, the cursor is kept, because a forward scan can continue from there.
        /// Otherwise the source is rewound and Prev is cleared.
        /// </summary>
        bool findJoinRecord( bool _reconnect,
                             ref int _iter,
                             ref System.Data.IDataReader _connection,
                             ref bool _reset,
                             ref object _out,
                             object _value,
                             ref System.Data.DataTable _table)
        {
            bool Result;
            DRAROVEL_LayerVector layer;
            int i, _c;

            Result = false;
            if (_iter > 0)
                return Result;

            _iter += 1;

            Result = true;
            layer = Layer;
            layer.rJoin.Reset = true; // must be in every find

            if (_reconnect)
            {
                // For a reader, the foreign key column is found by name in the schema table. The
                // first matching schema row is kept in ForeignRowNET and passed to
                // ConvertNETFieldCP as the column description.
                if (layer.JoinNET is System.Data.IDataReader)
                {
                    _connection = (System.Data.IDataReader)layer.JoinNET;
                    layer.rJoin.ForeignRowNET = null;

                    i = 0;
                    _c = (_connection).GetSchemaTable().Rows.Count;
                    if (i < _c)
                    {
                        do
                        {
                            if ((_connection).GetSchemaTable().Rows[i]["ColumnName"]
                             .ToString() == layer.JoinForeign)
                            {
                                layer.rJoin.ForeignRowNET = _connection.GetSchemaTable().Rows[i];
                                break;
                            }
                            ++i;
                        }
                        while (i != _c);
                    }
                    // The current foreign value is read only when the reader has no further result
                    // set. Then _reset is cleared, and if that value is at or below the wanted
                    // key, no rewind follows.
                    if (!_connection.NextResult())
                    {
                        _reset = false;
                        _out = __Global.ConvertNETFieldCP(_connection, layer.rJoin.ForeignRowNET, layer.JoinCodePage,
                                                          layer.OutCodePage);
                        if (compareValues(_out, _value) <= 0)
                            layer.rJoin.Reset = false;
                    }
                }
                else if (layer.JoinNET is System.Data.DataTable)
                {
                    _table = (System.Data.DataTable)layer.JoinNET;
                    layer.rJoin.ForeignColNET = _table.Columns[layer.JoinForeign];

                    // RowNET is the DataTable row cursor. When it equals Rows.Count the table is
                    // used up, so no value is read and the rewind below runs.
                    if (layer.rJoin.RowNET != _table.Rows.Count)
                    {
                        _reset = false;
                        _out = __Global.ConvertNETFieldCP(_table.Rows[layer.rJoin.RowNET], layer.rJoin.ForeignColNET, layer.JoinCodePage,
                                                          layer.OutCodePage);
                        if (compareValues(_out, _value) <= 0)
                            layer.rJoin.Reset = false;
                    }
                }
            }

            if (layer.rJoin.Reset)
            {
                // Rewinding a reader cannot go back; it calls Read() once to move onto the next
                // row, then finds the foreign column again. Unlike the loop above, this loop has
                // no break, so the last schema row whose name matches wins.
                if (layer.JoinNET is System.Data.IDataReader)
                {
                    _connection = (System.Data.IDataReader)layer.JoinNET;
                    _connection.Read();

                    i = 0;
                    _c = (_connection).GetSchemaTable().Rows.Count;
                    if (i < _c)
                    {
                        do
                        {
                            if ((_connection).GetSchemaTable().Rows[i]["ColumnName"]
                             .ToString() == layer.JoinForeign)
                                layer.rJoin.ForeignRowNET = _connection.GetSchemaTable().Rows[i];
                            ++i;
                        }
                        while (i != _c);
                    }
                }
                else if (layer.JoinNET is System.Data.DataTable)
                {
                    _table = (System.Data.DataTable)layer.JoinNET;

                    // For a DataTable, rewinding means setting the row cursor back to 0 and
                    // looking the foreign column up again by name.
                    layer.rJoin.RowNET = 0;
                    layer.rJoin.ForeignColNET = _table.Columns[layer.JoinForeign];
                }

                layer.rJoin.Reset = false;
                // Prev is set to Unassigned, which compareValues treats as smaller than any key.
                // The next findJoinRecordEx call therefore does not see its key as going
                // backwards.
                layer.rJoin.Prev = LorlaRel.RTL.__Global.Unassigned();
            }

            return Result;
        }

        /// <summary>
        /// ADO version of findJoinRecord, with the same once-per-_iter guard and the same
        /// keep-or-rewind rule. With _reconnect and a recordset not at EOF, a current foreign value
        /// at or below _value keeps the position. In every other case the recordset goes back to
        /// its first row with MoveFirst.
        /// </summary>
        bool findJoinADORecord( 
                                 bool _reconnect,
                                 ref int _iter,
                                 ref bool _reset,
                                 ref object _out,
                                 object _value)
        {
            bool Result;
            DRAROVEL_LayerVector layer;

            Result = false;
            if (_iter > 0)
                return Result;

            _iter += 1;

            Result = true;
            layer = Layer;
            layer.rJoin.Reset = true; // must be in every find

            if (_reconnect)
            {
                // The Field object is fetched again before the recordset is read, so ForeignADO
                // refers to this recordset's foreign column.
                layer.rJoin.ForeignADO = (Layer.JoinADO as _Recordset).Fields[layer.JoinForeign];

                if (!(Layer.JoinADO as _Recordset).EOF)
                {
                    _reset = false;
                    _out = __Global.ConvertADOFieldCP(layer.rJoin.ForeignADO, layer.JoinCodePage,
                                                      layer.OutCodePage);

                    if (compareValues(_out, _value) <= 0)
                        layer.rJoin.Reset = false;
                }
            }

            if (layer.rJoin.Reset)
            {
                (Layer.JoinADO as _Recordset).MoveFirst();
                layer.rJoin.ForeignADO = (Layer.JoinADO as _Recordset).Fields[layer.JoinForeign];

                layer.rJoin.Reset = false;
                layer.rJoin.Prev = LorlaRel.RTL.__Global.Unassigned();
            }

            return Result;
        }

        /// <summary>
        /// Positions the ADO join recordset on the row whose foreign key equals this shape's
        /// primary key and returns _active on a match. It returns false when there is no match or
        /// on an error. The forward scan only finds matches if the recordset is ordered ascending
        /// by the foreign key. For example, with keys 1, 3, 5 and a wanted key of 3, it reads 1,
        /// moves on, reads 3 and stops with _reset false and a match. With a wanted key of 4, it
        /// stops at 5 and returns false.
        /// </summary>
        bool findJoinRecordEx(
                              bool _active,
                              int _cursor,
                              ref object _value,
                              ref bool _reset,
                              ref object _out,
                              ref int _iter)
        {
            bool Result;
            DRAROVEL_LayerVector layer;

            Result = _active;

            layer = Layer;

            try
            {
                if (layer.rJoin.ForeignADO == null)
                    layer.rJoin.ForeignADO = (Layer.JoinADO as _Recordset).Fields[layer.JoinForeign];

                // A negative Primary marks the primary key field as not yet bound. It is bound
                // once for this cursor, and the stored index is reused on later calls.
                if (layer.rJoin.Primary < 0)
                    layer.rJoin.Primary = layer.bindField(layer.JoinPrimary, _cursor);
                _value = layer.getBindedField(this, layer.rJoin.Primary, _cursor);

                if (layer.rJoin.Reset)
                {
                    findJoinADORecord(true, ref _iter, ref _reset, ref _out, _value);
                }
                // When this key is smaller than the key from the previous call, the scan cannot go
                // backwards. The recordset is then rewound through findJoinADORecord without
                // _reconnect, so Reset stays set and MoveFirst runs. This only happens while _iter
                // is still 0.
                if (compareValues(layer.rJoin.Prev, _value) > 0)
                {
                    findJoinADORecord(false, ref _iter, ref _reset, ref _out, _value);
                }

                // Moves forward until the first foreign key that is at least the wanted key.
                // _reset is set after each MoveNext and cleared only when a row is then read. If
                // EOF is reached after a move, it stays true. If the recordset is already at EOF
                // on entry, _reset and _out keep the values the caller passed in.
                while (true)
                {
                    if ((Layer.JoinADO as _Recordset).EOF)
                        break;

                    _reset = false;
                    _out = __Global.ConvertADOFieldCP(layer.rJoin.ForeignADO, layer.JoinCodePage,
                                                      layer.OutCodePage);

                    if (compareValues(_out, _value) >= 0)
                        break;

                    (Layer.JoinADO as _Recordset).MoveNext();
                    _reset = true;
                }

                // The key is remembered before the match test, so the next call can tell whether
                // keys went backwards, whether or not this call matched.
                layer.rJoin.Prev = _value;

                // No match, either because the scan ended at EOF or because it stopped on a larger
                // key. LastUid is set to -1 and false is returned.
                if (_reset || (compareValues(_out, _value) != 0))
                {
                    Result = false;
                    layer.rJoin.LastUid = -1;
                    return Result;
                }
            }
            catch (Exception)
            {
                Result = false;
                layer.rJoin.Active = false;
            }
            return Result;
        }

        /// <summary>
        /// Appends the value of field _name to _s, formatted with _val. An empty format gives the
        /// plain string form. Otherwise the variant type picks the cast, and the format text gets
        /// the prefix "%'" before it goes to Format; dates go through DateTimeToString instead.
        /// Types without a case append nothing. Any exception, such as a failed cast, is swallowed,
        /// so a bad value never breaks building the label text.
        /// </summary>
        void setDynamicParam(StringBuilder _name, StringBuilder _val, StringBuilder _s)
        {
            object _value;
            string _format;
            string _tmp;
            long _tmpint;
            _value = GetField(_name.ToString());

            _format = _val.ToString();
            try
            {
                if (__Global.IsStringEmpty(_format))
                {
                    _s.Append(__Global.GetVariantAsString(_value));
                }
                else
                {
                    switch (__Global.GetVariantType(_value))
                    {
                        case DRAROVEL_VariantType.gisVariantTypeAnsiString:
                            _s.Append(LorlaRel.RTL.__Global.Format("%'" + _format,
                                                                   new Object[] { _value as string }));
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeString:
                            _s.Append(LorlaRel.RTL.__Global.Format("%'" + _format,
                                                                   new Object[] { _value as string }));
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeDate:
                            LorlaRel.RTL.__Global.DateTimeToString(out _tmp, _format, __Global.VarToDateTime(_value));
                            _s.Append(_tmp);
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeBool:
                            _s.Append(__Global.GetVariantAsString(_value));
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeUint:
                            _s.Append(LorlaRel.RTL.__Global.Format("%'" + _format,
                                                                   new Object[] { (uint)(_value) }));
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeDouble:
                            _s.Append(LorlaRel.RTL.__Global.Format("%'" + _format,
                                                                   new Object[] { (double)(_value) }));
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeInt:
                            _s.Append(LorlaRel.RTL.__Global.Format("%'" + _format,
                                                                   new Object[] { (int)(_value) }));
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeUint64:
                            // An unsigned 64-bit value is cast to long, so values above
                            // long.MaxValue wrap to negative numbers before formatting.
                            _tmpint = (long)__Global.VarToUInt64(_value);
                            _s.Append(LorlaRel.RTL.__Global.Format("%'" + _format,
                                                                   new Object[] { _tmpint }));
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeInt64:
                            _tmpint = __Global.VarToInt64(_value);
                            _s.Append(LorlaRel.RTL.__Global.Format("%'" + _format,
                                                                   new Object[] { _tmpint }));
                            break;
                        case DRAROVEL_VariantType.gisVariantTypeFloat:
                            // A float is widened to double before it is passed to Format.
                            _s.Append(LorlaRel.RTL.__Global.Format("%'" + _format,
                                                                   new Object[] { (double)(float)(_value) }));
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves _i forward by one and returns the character there. It returns '\0' once _i is past
        /// __Global.StringLast(_s), and _i is still incremented in that case, so a caller can loop
        /// on '\0' as the end marker.
        /// </summary>
        char getSmartParam(ref int _i, string _s)
        {
            _i += 1;
            if (_i <= __Global.StringLast(_s))
                return _s[_i];
            else
                return '\0';
        }

        /// <summary>
        /// Offset of _sz / _all pixels from _pt.X, using integer division. A negative divisor gives
        /// a negative offset, for example _all = -2 with _sz = 10 gives X - 5. A divisor of 0 means
        /// no offset.
        /// </summary>
        int viewer_x(Int32 _all, System.Drawing.Point _pt, Int32 _sz)
        {
            if (_all != 0)
            {
                return _pt.X + _sz / _all;
            }
            else
            {
                return _pt.X;
            }
        }

        int viewer_y(Int32 _all, System.Drawing.Point _pt, Int32 _sz)
        {
            if (_all != 0)
            {
                return _pt.Y + _sz / _all;
            }
            else
            {
                return _pt.Y;
            }
        }

        /// <summary>
        /// Like viewer_x and viewer_y, except that the Y offset is subtracted. With _sz = 16, (-8,
        /// -2) gives (X - 2, Y + 8), and (8, 2) gives (X + 2, Y - 8). The sign of _ally therefore
        /// points the other way from viewer_y.
        /// </summary>
        System.Drawing.Point viewer_xy(Int32 _allx, Int32 _ally, System.Drawing.Point _pt, Int32 _sz)
        {
            Int32 _x, _y;

            if (_allx != 0)
            {
                _x = _pt.X + _sz / _allx;
            }
            else
            {
                _x = _pt.X;
            }

            if (_ally != 0)
            {
                _y = _pt.Y - _sz / _ally;
            }
            else
            {
                _y = _pt.Y;
            }

            return LorlaRel.RTL.__Global.Point(_x, _y);
        }

        /// <summary>
        /// Draws the layer's marker style at _pt, with every vertex given as a fraction of
        /// _ptrsize. Divisors of ±2 reach half the size from the center, so square and circle span
        /// the full _ptrsize box. The ±8 divisors in the cross give arms one quarter as wide as the
        /// marker. Unknown styles draw nothing.
        /// </summary>
        void drawMarker(System.Drawing.Point _pt, Int32 _ptrsize)
        {
            LorlaRel.NDK.DRAROVEL_Viewer _v = Viewer;
            switch (Params.Marker.Style)
            {
                case DRAROVEL_MarkerStyle.gisMarkerStyleSquare:
                    // The bounding box runs from (X - sz/2, Y - sz/2) to (X + sz/2, Y + sz/2). For
                    // example, with sz = 10 around (100, 50) it is (95, 45) to (105, 55).
                    _v.Canvas.Rectangle(viewer_x(-2, _pt, _ptrsize), viewer_y(-2, _pt, _ptrsize),
                                        viewer_x(2, _pt, _ptrsize), viewer_y(2, _pt, _ptrsize));
                    break;
                case DRAROVEL_MarkerStyle.gisMarkerStyleCircle:
                    _v.Canvas.Ellipse(viewer_x(-2, _pt, _ptrsize), viewer_y(-2, _pt, _ptrsize),
                                      viewer_x(2, _pt, _ptrsize), viewer_y(2, _pt, _ptrsize));
                    break;
                case DRAROVEL_MarkerStyle.gisMarkerStyleCross:
                    _v.Canvas.Polygon(new System.Drawing.Point[] { viewer_xy(-8, -2, _pt, _ptrsize),
                                                                   viewer_xy(-8, -8, _pt, _ptrsize),
                                                                   viewer_xy(-2, -8, _pt, _ptrsize),
                                                                   viewer_xy(-2, 8, _pt, _ptrsize),
                                                                   viewer_xy(-8, 8, _pt, _ptrsize),
                                                                   viewer_xy(-8, 2, _pt, _ptrsize),
                                                                   viewer_xy(8, 2, _pt, _ptrsize),
                                                                   viewer_xy(8, 8, _pt, _ptrsize),
                                                                   viewer_xy(2, 8, _pt, _ptrsize),
                                                                   viewer_xy(2, -8, _pt, _ptrsize),
                                                                   viewer_xy(8, -8, _pt, _ptrsize),
                                                                   viewer_xy(8, -2, _pt, _ptrsize)
                    });
                    break;
                case DRAROVEL_MarkerStyle.gisMarkerStyleDiagCross:
                    _v.Canvas.Polygon(new System.Drawing.Point[] { viewer_xy(-4, -2, _pt, _ptrsize), 
                                                                   viewer_xy(-2, -4, _pt, _ptrsize), 
                                                                   viewer_xy(-4, 0, _pt, _ptrsize), 
                                                                   viewer_xy(-2, 4, _pt, _ptrsize), 
                                                                   viewer_xy(-4, 2, _pt, _ptrsize), 
                                                                   viewer_xy(0, 4, _pt, _ptrsize), 
                                                                   viewer_xy(4, 2, _pt, _ptrsize), 
                                                                   viewer_xy(2, 4, _pt, _ptrsize), 
                                                                   viewer_xy(4, 0, _pt, _ptrsize), 
                                                                   viewer_xy(2, -4, _pt, _ptrsize),
                                                                   viewer_xy(4, -2, _pt, _ptrsize),
                                                                   viewer_xy(0, -4, _pt, _ptrsize)
                    });
                    break;
                case DRAROVEL_MarkerStyle.gisMarkerStyleTriangleUp:
                    // Because viewer_xy flips the Y sign, (0, 2) lands at Y - sz/2 and (±2, -2) at
                    // Y + sz/2. This puts the apex at the smaller Y value.
                    _v.Canvas.Polygon(new System.Drawing.Point[] { viewer_xy(-2, -2, _pt, _ptrsize), 
                                                                   viewer_xy(0, 2, _pt, _ptrsize), 
                                                                   viewer_xy(2, -2, _pt, _ptrsize)
                    });
                    break;
                case DRAROVEL_MarkerStyle.gisMarkerStyleTriangleDown:
                    _v.Canvas.Polygon(new System.Drawing.Point[] { viewer_xy(0, -2, _pt, _ptrsize),  
                                                                   viewer_xy(-2, 2, _pt, _ptrsize),
                                                                   viewer_xy(2, 2, _pt, _ptrsize)
                    });
                    break;
                case DRAROVEL_MarkerStyle.gisMarkerStyleTriangleLeft:
                    _v.Canvas.Polygon(new System.Drawing.Point[] { viewer_xy(-2, 0, _pt, _ptrsize), 
                                                                   viewer_xy(2, 2, _pt, _ptrsize), 
                                                                   viewer_xy(2, -2, _pt, _ptrsize)
                    });
                    break;
                case DRAROVEL_MarkerStyle.gisMarkerStyleTriangleRight:
                    _v.Canvas.Polygon(new System.Drawing.Point[] { viewer_xy(-2, 2, _pt, _ptrsize), 
                                                                   viewer_xy(2, 0, _pt, _ptrsize),  
                                                                   viewer_xy(-2, -2, _pt, _ptrsize)
                    });
                    break;
            }
        }

        /// <summary>
        /// Builds the XY extent in _extent and in the first four doubles of FParts, plus the Z and
        /// M ranges, by scanning every point of every part. The first point of part 0 sets all the
        /// ranges. When its M is NaN, the M range starts at 0 and later non-NaN M values widen it.
        /// With no parts or no points, _extent is left as passed in.
        /// </summary>
        void extendEmptyShape(ref  DRAROVEL_Extent _extent)
        {
            int i;
            int n_prt;
            int n_pts;
            DRAROVEL_Point3D ptg;

            n_prt = GetNumParts();

            for (i = 0; i <= (n_prt - 1); ++i)
            {
                n_pts = 0;
                // last_pt is computed once per part, so a part of size 0 runs no iterations.
                for (int last_pt = GetPartSize(i) - 1; n_pts <= last_pt; ++n_pts)
                {
                    ptg = GetPoint3D(i, n_pts);

                    #region Extent
                    if (i == 0 && n_pts == 0)
                    {
                        _extent.XMin = ptg.X;
                        _extent.YMin = ptg.Y;
                        _extent.XMax = ptg.X;
                        _extent.YMax = ptg.Y;

                        // FParts bytes 0, 8, 16 and 24 hold XMin, YMin, XMax and YMax in that
                        // order. The later updates write to the same offsets.
                        FParts.WriteDouble(0, _extent.XMin);
                        FParts.WriteDouble(8, _extent.YMin);
                        FParts.WriteDouble(16, _extent.XMax);
                        FParts.WriteDouble(24, _extent.YMax);

                        FPointsZMin = ptg.Z;
                        FPointsZMax = ptg.Z;

                        if (!__Global.IsNan(ptg.M))
                        {
                            FPointsMMin = ptg.M;
                            FPointsMMax = ptg.M;
                        }
                        else
                        {
                            FPointsMMin = 0;
                            FPointsMMax = 0;
                        }
                    }

                    if (ptg.X < _extent.XMin)
                    {
                        _extent.XMin = ptg.X;
                        FParts.WriteDouble(0, _extent.XMin);
                    }
                    else if (ptg.X > _extent.XMax)
                    {
                        _extent.XMax = ptg.X;
                        FParts.WriteDouble(16, _extent.XMax);
                    }

                    if (ptg.Y < _extent.YMin)
                    {
                        _extent.YMin = ptg.Y;
                        FParts.WriteDouble(8, _extent.YMin);
                    }
                    else if (ptg.Y > _extent.YMax)
                    {
                        _extent.YMax = ptg.Y;
                        FParts.WriteDouble(24, _extent.YMax);
                    }

                    if (ptg.Z < FPointsZMin)
                    {
                        FPointsZMin = ptg.Z;
                    }
                    else if (ptg.Z > FPointsZMax)
                    {
                        FPointsZMax = ptg.Z;
                    }

                    // NaN M values are skipped, so points without a measure do not pull the M
                    // range.
                    if (!__Global.IsNan(ptg.M))
                    {
                        if (ptg.M < FPointsMMin)
                        {
                            FPointsMMin = ptg.M;
                        }
                        else if (ptg.M > FPointsMMax)
                        {
                            FPointsMMax = ptg.M;
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Adds or subtracts 2π until the angle is in (-π, π]. For example, 3π/2 becomes -π/2, and
        /// 5π needs two passes to reach π. The boundary -π itself maps to π.
        /// </summary>
        double normalizeAngle(double angle)
        {
            double Result;
            Result = angle;
            do
            {
                if (Result <= -Math.PI)
                {
                    Result += 2 * Math.PI;
                }
                if (Result > Math.PI)
                {
                    Result -= 2 * Math.PI;
                }
            }
            while (!(Result > -Math.PI && Result <= Math.PI));
            return Result;
        }

        /// <summary>
        /// Returns the direction of (_x, _y) measured from the +Y axis, with positive values toward
        /// +X, in (-π, π]. For example, (1, 1) gives π/4, (1, -1) gives π - π/4 = 3π/4, (-1, -1)
        /// gives -3π/4 and (-1, 1) gives -π/4.
        /// </summary>
        double calculateAngle(double _x, double _y)
        {
            double tmp;

            // On the X axis the angle is ±π/2 by the sign of _x. The origin (0, 0) also returns
            // π/2, which avoids dividing by zero.
            if (_y == 0)
            {
                if (_x >= 0)
                {
                    return Math.PI / 2;
                }
                else
                {
                    return -Math.PI / 2;
                }
            }
            else
            {
                tmp = LorlaRel.RTL.__Global.ArcTan(Math.Abs(_x / _y));
            }

            if (_y > 0)
            {
                if (_x > 0)
                {
                    return tmp;
                }
                else
                {
                    return normalizeAngle(-tmp);
                }
            }
            else
            {
                if (_x > 0)
                {
                    return normalizeAngle(Math.PI - tmp);
                }
                else
                {
                    return normalizeAngle(-Math.PI + tmp);
                }
            }
        }

        /// <summary>
        /// Sets the layer's labeling mode from the DRAROVEL_TYPELABELING metadata value by exact
        /// string match. Any other value, including one that is missing, gives the weighted mode,
        /// the same as "WEIGHT".
        /// </summary>
        void registerDynamicParams()
        {
            string v;

            v = __Global.GisMetadata().get_Values("DRAROVEL_TYPELABELING");
            if (v == "LIST")
            {
                Layer.labelingMode = DRAROVEL_LabelingMode.gisLabelingModeCascade;
            }
            else if (v == "COMPARE")
            {
                Layer.labelingMode = DRAROVEL_LabelingMode.gisLabelingModeComparative;
            }
            else if (v == "WEIGHT")
            {
                Layer.labelingMode = DRAROVEL_LabelingMode.gisLabelingModeWeighted;
            }
            else if (v == "MIXED")
            {
                Layer.labelingMode = DRAROVEL_LabelingMode.gisLabelingModeMixed;
            }
            else
            {
                Layer.labelingMode = DRAROVEL_LabelingMode.gisLabelingModeWeighted;
            }
        }

        /// <summary>
        /// A position field, when set, overrides the layer's fixed label position for each shape.
        /// Its value is parsed with UpRight as the default, and any exception while reading or
        /// parsing also gives UpRight.
        /// </summary>
        DRAROVEL_LabelPositions getLabelPosition(DRAROVEL_ParamsLabel _layerlabel)
        {
            if (!__Global.IsStringEmpty(_layerlabel.PositionEx.Field))
            {
                DRAROVEL_LabelPositions Result;
                try
                {
                    Result = __Global.ParamPosition(__Global.VarToString(GetFieldEx(_layerlabel.PositionEx.Field)),
                                                    DRAROVEL_LabelPositions.gisLabelPositionUpRight);
                    return Result;
                }
                catch (Exception)
                {
                    Result = DRAROVEL_LabelPositions.gisLabelPositionUpRight;
                    return Result;
                }
            }
            else
            {
                return _layerlabel.Position;
            }
        }

        /// <summary>
        /// True when the shape is small on screen compared with the smart size limit. The limit
        /// comes from a per-shape field when one is set (an unparsable value counts as 0) or from
        /// the label settings otherwise. A limit of 0 turns the test off. Points with an empty
        /// projected extent and all multipoints give false.
        /// </summary>
        bool isSmartSizeActive(DRAROVEL_ParamsLabel _layerlabel, DRAROVEL_Viewer _viewer)
        {
            int smrt_size;
            if (!__Global.IsStringEmpty(_layerlabel.SmartSizeField))
            {
                try
                {
                    smrt_size = LorlaRel.RTL.__Global.StrToInt(__Global.VarToString(GetField(_layerlabel.SmartSizeField)));
                }
                catch (Exception)
                {
                    smrt_size = 0;
                }
            }
            else
            {
                smrt_size = _layerlabel.SmartSize;
            }

            bool Result = false;
            if (smrt_size == 0)
                return Result;
            if (ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint &&
               __Global.GisIsEmptyExtent(ProjectedExtent))
                return Result;
            if (ShapeType != DRAROVEL_ShapeType.gisShapeTypeMultiPoint)
            {
                DRAROVEL_Extent ext1 = Extent;
                // Width plus height in map units, scaled to pixels by zoom and the layer factor,
                // is compared with the limit in pixels. For example, a 10 × 5 extent at zoom 2
                // with factor 1 gives 30. A limit that converts to 40 pixels makes this true.
                if (((ext1.XMax - ext1.XMin) + (ext1.YMax - ext1.YMin)) * _viewer.Zoom * Layer.findSmartSizeFactor
                    <=
                    _viewer.TwipsToPixels(smrt_size))
                {
                    Result = true;
                    return Result;
                }
            }
            return Result;
        }

// Compare strings
        bool compareStrings(string _a, string _b)
        {
            // Equality is whatever CompareText reports as 0, with the arguments passed in reverse
            // order. compareStringsEx has the same body.
            return LorlaRel.RTL.__Global.CompareText(_b, _a) == 0;
        }

// Compare strings
        bool compareStringsEx(string _a, string _b)
        {
            return LorlaRel.RTL.__Global.CompareText(_b, _a) == 0;
        }

        /// <summary>
        /// Reads a named column from the joined ADO recordset at its current row, converted from
        /// the join code page to the output code page. The row is the one left by the last join
        /// lookup.
        /// </summary>
        object GetADOField(string _name)
        {
            DRAROVEL_Shape self = this;

            object Result = __Global.ConvertADOFieldCP((self.Layer.JoinADO as _Recordset).Fields[_name],
                                                       self.Layer.JoinCodePage, self.Layer.OutCodePage);
            return Result;
        }

        /// <summary>
        /// Builds a temporary polygon from the four corners of _ext and asks the topology engine to
        /// relate it to this shape with the "ob" pattern. The result is returned unchanged. Both
        /// the topology object and the polygon are freed in finally blocks, so an exception from
        /// Relate still frees them before it propagates.
        /// </summary>
        bool testIfPolygonInView(DRAROVEL_Extent _ext)
        {
            DRAROVEL_Shape shp;
            DRAROVEL_Topology t;
            bool Result;
            object FreeObject;

            shp = new LorlaRel.NDK.DRAROVEL_ShapePolygon();

            try
            {
                shp.AddPart();

                shp.AddPoint(__Global.GisPoint(_ext.XMin, _ext.YMin));
                shp.AddPoint(__Global.GisPoint(_ext.XMin, _ext.YMax));
                shp.AddPoint(__Global.GisPoint(_ext.XMax, _ext.YMax));
                shp.AddPoint(__Global.GisPoint(_ext.XMax, _ext.YMin));

                t = new LorlaRel.NDK.DRAROVEL_Topology();
                try
                {
                    Result = t.Relate(shp, this, "ob");
                }
                finally
                {
                    FreeObject = t;
                    __Global.FreeObject(ref FreeObject);
                    t = (LorlaRel.NDK.DRAROVEL_Topology)(FreeObject);
                }
            }
            finally
            {
                FreeObject = shp;
                __Global.FreeObject(ref FreeObject);
                shp = (LorlaRel.NDK.DRAROVEL_Shape)(FreeObject);
            }

            return Result;
        }

        /// <summary>
        /// Plain dot product. For example, (1, 2) · (3, 4) = 3 + 8 = 11. dot3d adds the Z product
        /// in the same way.
        /// </summary>
        double dot2d(DRAROVEL_Point _a, DRAROVEL_Point _b)
        {
            return (_a.X * _b.X) + (_a.Y * _b.Y);
        }

        double dot3d(DRAROVEL_Point3D _a, DRAROVEL_Point3D _b)
        {
            return (_a.X * _b.X) + (_a.Y * _b.Y) + (_a.Z * _b.Z);
        }
    }

}
#pragma warning restore 1591
