/*
 * Reads the elements of a version 7 design file into layer shapes, and hands every other version
 * to the base vector layer. cursorNext pulls the next element from the file stream, hands back
 * finished complex shapes, and turns to the base cursor once the file yields nothing. cursorEof
 * and cursorShape both read that same per-cursor currShape slot. RecalcExtent and GetShape
 * reposition the shared fileStream and endOfFile state, so they disturb any scan already in
 * progress. The private helpers build geometry: arcs are sampled along an ellipse, curves are
 * smoothed with a cubic B-spline over padded control points, and the parts of a complex element
 * are unioned into one shape.
 */
namespace LorlaRel.NDK
{
    /// <summary>
    /// Support for MicroStation files.
    /// </summary>
    public partial class DRAROVEL_LayerDGN : LorlaRel.NDK.DRAROVEL_LayerVector
    {
        /// <inheritdoc/>
        protected internal override void cursorNext(int _cursor)
        {
            DRAROVEL_LayerDGN self = this;
            // All the work below runs only when this check returns true; otherwise the call leaves
            // the cursor as it was.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11084))
            {
                // Version 7 files are decoded element by element here; any other version uses the
                // base cursor unchanged.
                if (isVersion7)
                {
                    // Counts loop passes so that the hourglass is polled on every 1000th pass (the
                    // 1000th, 2000th and so on) rather than on each element.
                    int refreshCounter = 0;
                    while (true)
                    {
                        refreshCounter++;
                        // When HourglassShake returns true the scan is abandoned: currShape is
                        // cleared and the loop ends at the break below, so cursorEof then reports
                        // end of data.
                        if (((refreshCounter % 1000) == 0) && self.HourglassShake())
                        {
                            cursorDgn[_cursor].currShape = null;
                        }
                        else
                        {
                            // A pending multi-shape or multi-line whose parts are complete is
                            // handed out before any new element is read; FColParts picks which
                            // one, 14 for the multi-shape and 12 for the multi-line.
                            if (((cursorDgn[_cursor].currMultiShape != null) || (cursorDgn[_cursor].currMultiLine != null)) && FComplexFinished)
                            {
                                if (FColParts == 14)
                                {
                                    cursorDgn[_cursor].currShape = self.getEdited(cursorDgn[_cursor].currMultiShape);
                                }
                                else
                                {
                                    if (FColParts == 12)
                                    {
                                        cursorDgn[_cursor].currShape = self.getEdited(cursorDgn[_cursor].currMultiLine);
                                    }
                                }
                                // Cleared so that the same complex result is handed out only once.
                                FComplexFinished = false;
                            }
                            else
                            {
                                // currShape is reset before decoding, so a null afterwards means
                                // the file produced no shape on this pass.
                                cursorDgn[_cursor].currShape = null;
                                // Once endOfFile is set no decoding is tried; until then, a false
                                // result from lDecodeElem25 restarts the loop on the following
                                // element.
                                if (!endOfFile && !self.lDecodeElem25(_cursor))
                                {
                                    continue;
                                }
                            }
                            // With nothing from the file, the base class's own cursor is
                            // consulted, so its shapes follow the file's elements in the same
                            // scan.
                            if (cursorDgn[_cursor].currShape == null)
                            {
                                if (!base.cursorEofInternal(_cursor))
                                {
                                    cursorDgn[_cursor].currShape = base.cursorShapeInternal(_cursor);
                                    // The base cursor is advanced right after its shape is taken,
                                    // so the next pass gets the following one.
                                    base.cursorNextInternal(_cursor);
                                }
                                // if the current shape is null, then return with eof
                                if (cursorDgn[_cursor].currShape == null)
                                {
                                    return;
                                }
                            }
                            // if shape must be deleted and show deleted option is off, 
                            // go to the next shape
                            if (cursorState[_cursor].curSkipDeleted && cursorDgn[_cursor].currShape.IsDeleted)
                            {
                                continue;
                            }
                            // Shapes outside the cursor's scope are skipped the same way, so each
                            // non-null shape returned has passed both the deleted check and the
                            // scope check.
                            if (!isInScope(cursorDgn[_cursor].currShape, _cursor))
                            {
                                continue;
                            }
                            return;
                        }
                        // Reached only after the hourglass cancel above; every other path returns
                        // or continues.
                        break;
                    }
                }
                else
                {
                    base.cursorNext(_cursor);
                }
            }
        }

        /// <inheritdoc/>
        protected internal override bool cursorEof(int _cursor)
        {
            bool retObj;
            // For version 7 files, end of data is simply an empty currShape slot, which cursorNext
            // leaves null when the file and the base cursor are both used up or the scan is
            // cancelled.
            if (isVersion7)
            {
                retObj = cursorDgn[_cursor].currShape == null;
            }
            else
            {
                retObj = base.cursorEof(_cursor);
            }
            return retObj;
        }

        /// <inheritdoc/>
        protected internal override LorlaRel.NDK.DRAROVEL_Shape cursorShape(int _cursor)
        {
            LorlaRel.NDK.DRAROVEL_Shape retObj;
            // The slot is used only when it holds a shape; otherwise the base cursor answers, even
            // for version 7.
            if (isVersion7 && (cursorDgn[_cursor].currShape != null))
            {
                retObj = cursorDgn[_cursor].currShape;
            }
            else
            {
                retObj = base.cursorShape(_cursor);
            }
            return retObj;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // The field goes through an object temp because a ref argument must match the
            // parameter type exactly, and the result is written back to the field. The stream is
            // released before base.doDestroy runs.
            object tmp = fileStream;
            __Global.FreeObject(ref tmp);
            fileStream = (DRAROVEL_BufferedFileStream)tmp;
            base.doDestroy();
        }

        /// <inheritdoc/>
        public override void RecalcExtent()
        {
            DRAROVEL_LayerDGN self = this;
            // When this check returns true, the extent is left as it is.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11092))
            {
                return;
            }
            // A layer holding items in memory computes its extent the base way and never scans the
            // file.
            if (self.Items.Count > 0)
            {
                base.RecalcExtent();
                return;
            }
            if (isVersion7)
            {
                // Rewinds the shared stream and clears endOfFile, so any cursor scan in progress
                // loses its place.
                fileStream.Position = 0;
                endOfFile = false;
                // Starts from GisNoWorld so that qualifying elements set the bounds; if none
                // qualifies, Extent ends up as that value.
                LorlaRel.NDK.DRAROVEL_Extent Ext = __Global.GisNoWorld();
                {
                    // calc extend (scan all records)
                    while (true)
                    {
                        // The scan stops at end of file or when readHeader returns false.
                        if (!(!endOfFile && self.readHeader())) break;
                        if (!elementDeleted)
                        {
                            System.UInt16 i = elementType;
                            // Only these element types add to the extent: 2 to 4, 6, 11, 15, 16,
                            // 17 and 21. Deleted elements never do.
                            if (((i >= 2) & (i <= 4)) || (i == 6) || (i == 11) || (i == 15) || (i == 16) || (i == 17) || (i == 21))
                            {
                                self.addExtents(ref Ext);
                            }
                            else
                            {
                                // Type 9 carries unit settings at fixed byte offsets instead of
                                // geometry.
                                if (elementType == 9)
                                {
                                    self.validateVectorWithMask();
                                    elementOffset = 1108;
                                    FSubPerMaster = self.ReadElementInt32();
                                    elementOffset = 1112;
                                    FUorPerSub = self.ReadElementInt32();
                                    // Both factors must be nonzero; otherwise the unit names, the
                                    // origin and the scale keep their earlier values, and the
                                    // division below is never by zero.
                                    if ((FSubPerMaster != 0) && (FUorPerSub != 0))
                                    {
                                        elementOffset = 1116;
                                        FMasterUnitName = self.getStringValue(2);
                                        FSubUnitName = self.getStringValue(2);
                                        elementOffset = 1236;
                                        globalOrigin.X = self.getDoubleValue();
                                        globalOrigin.Y = self.getDoubleValue();
                                        // Scale from stored units to master units. For example, 10
                                        // sub units per master and 1000 units per sub unit give 1
                                        // / 10000 = 0.0001.
                                        coordinateScale = 1d / (FUorPerSub * FSubPerMaster);
                                    }
                                }
                            }
                        }
                    }
                }
                // Extent is assigned only for version 7 files; for other versions with no items it
                // stays unchanged.
                self.Extent = Ext;
            }
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_Shape GetShape(int _uid, int _cursor)
        {
            int pos = default(int);
            LorlaRel.NDK.DRAROVEL_Shape retObj;
            // The bookmark lookup below runs only when this check returns false.
            if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11096))
            {
                if (!isVersion7)
                {
                    retObj = base.GetShape(_uid, _cursor);
                    return retObj;
                }
                // For version 7 the result starts as null, so each early exit below that finds
                // nothing returns null.
                retObj = null;
                // Zero or negative uids give null at once.
                if (_uid <= 0)
                {
                    return retObj;
                }
                // The base layer is asked first, so a shape it already holds wins over reading the
                // file.
                retObj = base.GetShape(_uid, _cursor);
                if (retObj != null)
                {
                    return retObj;
                }
                // A match on the cursor's current shape avoids any file access.
                if ((cursorDgn[_cursor].currShape != null) && (_uid == cursorDgn[_cursor].currShape.Uid))
                {
                    retObj = cursorDgn[_cursor].currShape;
                    return retObj;
                }
                // Each bookmark covers a block of 512 uids. For example, uid 1300 gives bookmark 2
                // through integer division.
                pos = _uid / 512;
                long bookmarkIndex = pos;
                int[] bookmarkPositions = cursorDgn[_cursor].arBookmarkPos;
                int bookmarkCount;
                if (bookmarkPositions != null)
                {
                    bookmarkCount = bookmarkPositions.Length;
                }
                else
                {
                    bookmarkCount = 0;
                }
                // A bookmark index past the end is clamped to the last bookmark. With 3 bookmarks,
                // uid 2000 gives 3, which is clamped to 2, and the scan goes forward from there.
                if (bookmarkIndex > (bookmarkCount - 1))
                {
                    int[] lastBookmarkPositions = cursorDgn[_cursor].arBookmarkPos;
                    int lastBookmarkCount;
                    if (lastBookmarkPositions != null)
                    {
                        lastBookmarkCount = lastBookmarkPositions.Length;
                    }
                    else
                    {
                        lastBookmarkCount = 0;
                    }
                    pos = lastBookmarkCount - 1;
                }
                elementCount = 0;
                // Seeks the shared stream, so the cursor's earlier position is lost and the caller
                // cannot go on iterating this cursor after the call.
                fileStream.Position = cursorDgn[_cursor].arBookmarkPos[pos];
            }
            // The uid counter restarts from the value recorded with the bookmark, so numbering
            // resumes where that bookmark was taken.
            currentShapeUid = cursorDgn[_cursor].arBookmarkUid[pos];
            // Complex-element state, end of file and currShape are all reset, and the base cursor
            // is reinitialised over the whole world with no filters, so the forward scan starts
            // clean.
            inComplexElement = false;
            endOfFile = false;
            cursorDgn[_cursor].currShape = null;
            base.cursorFirstInternal(_cursor, false, __Global.GisWholeWorld(), "", null, "", true);
            cursorNext(_cursor);
            // Scans forward from the bookmark until the uid matches, and returns null if the data
            // ends first.
            while (true)
            {
                if (cursorEof(_cursor))
                {
                    break;
                }
                if (cursorShape(_cursor).Uid == _uid)
                {
                    retObj = cursorShape(_cursor);
                    return retObj;
                }
                cursorNext(_cursor);
            }
            return null;
        }

        /// <inheritdoc/>
        public override int GetLastUid()
        {
            DRAROVEL_LayerDGN self = this;
            LorlaRel.NDK.DRAROVEL_Shape shp;
            // Scope is saved here and put back in finally, so the scan leaves it as it was even if
            // something throws.
            string sctemp = self.Scope;
            try
            {
                // A lastUid below zero means not yet known; any other value is returned from the
                // cache without scanning.
                if (lastUid < 0)
                {
                    shp = null;
                    // The scan uses cursor 0, so it replaces any iteration a caller had on that
                    // cursor.
                    cursorFirst(0, false, __Global.GisWholeWorld(), "", (LorlaRel.NDK.DRAROVEL_Shape)null, "", true);
                    while (true)
                    {
                        if (cursorEof(0))
                        {
                            break;
                        }
                        shp = cursorShape(0);
                        cursorNext(0);
                    }
                    // lastUid becomes the uid of the last shape in scan order, or 0 for an empty
                    // layer.
                    if (shp != null)
                    {
                        lastUid = shp.Uid;
                    }
                    else
                    {
                        lastUid = 0;
                    }
                }
                return lastUid;
            }
            finally
            {
                self.Scope = sctemp;
            }
        }

        /// <inheritdoc/>
        public override int GetNewUid()
        {
            // Fills the cache if needed and then increments it: a last uid of 41 yields 42, and
            // the next call yields 43. Nothing is written to the file.
            GetLastUid();
            lastUid = lastUid + 1;
            return lastUid;
        }

        /// <summary>
        /// Allows to filter a layer by class.
        /// </summary>
        /// <param name="_use">
        /// if true then filter
        /// </param>
        /// <param name="_value">
        /// class number to filter
        /// </param>
        public void SetClassFilter(bool _use, byte _value)
        {
            // With _use true the single-value set is added to visibleLevels with +; otherwise it
            // is taken away with -. FUseLevelMask is not changed here; that is done through
            // UseClassFilter.
            if (_use)
            {
                visibleLevels = visibleLevels + (new LorlaRel.RTL.Set<byte>().ek(_value));
            }
            else
            {
                visibleLevels = visibleLevels - (new LorlaRel.RTL.Set<byte>().ek(_value));
            }
        }

        /// <summary>
        /// <para>
        /// If true then layer be filtered by class.
        /// </para>
        /// <para>
        /// Flag.
        /// </para>
        /// </summary>
        public bool UseClassFilter
        {
            get
            {
                // Backed by FUseLevelMask; SetClassFilter chooses the values, and this flag is set
                // separately.
                return FUseLevelMask;
            }
            set
            {
                FUseLevelMask = value;
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            // Returns the one fInstance rather than building a new MetaClass on each call.
            return DRAROVEL_LayerDGN.MetaClass.fInstance;
        }

        private int lineWidthToTwips(int _width)
        {
            DRAROVEL_LayerDGN self = this;
            int Result;
            // Nonnegative widths go through the viewer as width + 1 pixels. Without a viewer, 15
            // twips per pixel (1440 / 96) are applied to the width itself, so 2 gives 30. Negative
            // widths and any zero result become 1 twip, so the result is never zero.
            if (_width >= 0)
            {
                if (self.Viewer != null)
                {
                    Result = self.Viewer.PixelsToTwips(_width + 1);
                }
                else
                {
                    Result = (int)LorlaRel.RTL.__Global.Round(_width * 1440.0 / 96.0);
                }
            }
            else
            {
                Result = 1;
            }
            if (Result == 0)
            {
                Result = 1;
            }
            return Result;
        }

        private DRAROVEL_PenStyle lineStyleToPenStyle(int _style)
        {
            DRAROVEL_PenStyle Result;
            int style = _style;
            // Several codes share a pen: 2, 3 and 5 are dashes, 4 and 7 are dash-dot, 6 is
            // dash-dot-dot and 1 is dots. Code 0 and any unlisted code draw solid.
            switch (style)
            {
                case 0:
                    {
                        Result = DRAROVEL_PenStyle.gisPsSolid;
                        break;
                    }

                case 1:
                    {
                        Result = DRAROVEL_PenStyle.gisPsDot;
                        break;
                    }

                case 2:
                    {
                        Result = DRAROVEL_PenStyle.gisPsDash;
                        break;
                    }

                case 3:
                    {
                        Result = DRAROVEL_PenStyle.gisPsDash;
                        break;
                    }

                case 4:
                    {
                        Result = DRAROVEL_PenStyle.gisPsDashDot;
                        break;
                    }

                case 5:
                    {
                        Result = DRAROVEL_PenStyle.gisPsDash;
                        break;
                    }

                case 6:
                    {
                        Result = DRAROVEL_PenStyle.gisPsDashDotDot;
                        break;
                    }

                case 7:
                    {
                        Result = DRAROVEL_PenStyle.gisPsDashDot;
                        break;
                    }

                default:
                    {
                        Result = DRAROVEL_PenStyle.gisPsSolid;
                        break;
                    }
            }
            return Result;
        }

        private DRAROVEL_LabelPositions justificationToLabelPosition(int _justification)
        {
            DRAROVEL_LabelPositions Result;
            int justification = _justification;
            // Codes come in groups of three by column: 0 to 2 left, 6 to 8 centre, 12 to 14 right,
            // each ordered up, middle, down, so 13 is middle right. Any other code, such as 3,
            // falls back to middle centre.
            switch (justification)
            {
                case 0:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionUpLeft;
                        break;
                    }

                case 1:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft;
                        break;
                    }

                case 2:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionDownLeft;
                        break;
                    }

                case 6:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionUpCenter;
                        break;
                    }

                case 7:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
                        break;
                    }

                case 8:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionDownCenter;
                        break;
                    }

                case 12:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionUpRight;
                        break;
                    }

                case 13:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionMiddleRight;
                        break;
                    }

                case 14:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionDownRight;
                        break;
                    }

                default:
                    {
                        Result = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
                        break;
                    }
            }
            return Result;
        }

        private void addPoint(LorlaRel.NDK.DRAROVEL_Point3D _ptg)
        {
            // Points whose X or Y has a magnitude of 1e20 or more are dropped without notice. A
            // point that passes always goes to cursor 0's current shape, whichever cursor is being
            // read.
            if ((LorlaRel.RTL.__Global.Abs(_ptg.X) < 1e20) && (LorlaRel.RTL.__Global.Abs(_ptg.Y) < 1e20))
            {
                cursorDgn[0].currShape.AddPoint3D(_ptg);
            }
        }

        private void addArcPoints(LorlaRel.NDK.DRAROVEL_Point3D _center, LorlaRel.NDK.DRAROVEL_Point3D _axes, double _rotation, double _startAngle, double _endAngle)
        {
            DRAROVEL_LayerDGN self = this;
            // How many segments to create?
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11100))
            {
                return;
            }
            int i = default(int);
            double SegAngle;
            double dang = _endAngle - _startAngle;
            SegAngle = LorlaRel.RTL.__Global.Abs(dang);
            int Seg;
            // Wider sweeps get more segments: under π/4 gives 11, under π/2 gives 22, under π
            // gives 45, and anything else 89. The loop emits Seg + 1 points with both ends
            // included, so a 1 radian arc gives 22 steps of 1/22 rad and 23 points.
            if (SegAngle < (System.Math.PI / 4))
            {
                {
                    Seg = 11;
                }
            }
            else
            {
                if (SegAngle < (System.Math.PI / 2))
                {
                    {
                        Seg = 22;
                    }
                }
                else
                {
                    if (SegAngle < System.Math.PI)
                    {
                        {
                            Seg = 45;
                        }
                    }
                    else
                    {
                        Seg = 89;
                    }
                }
            }
            double StepAngle = dang / Seg;
            double Ang = _startAngle + System.Math.PI / 2;
            double radius, xp, yp;
            double SinRot = LorlaRel.RTL.__Global.Sin(_rotation);
            double CosRot = LorlaRel.RTL.__Global.Cos(_rotation);
            double x, y, radiusDenominator;
            double axisXSqr = _axes.X * _axes.X;
            double axisYSqr = _axes.Y * _axes.Y;
            double xyArc = axisYSqr * axisXSqr;
            double dy = axisYSqr - axisXSqr;
            if ((0) <= (Seg))
            {
                Seg++;
                do
                {
                    x = LorlaRel.RTL.__Global.Cos(Ang);
                    y = LorlaRel.RTL.__Global.Sin(Ang);
                    // This is the polar radius of the ellipse at this angle, r = sqrt(ax²·ay² /
                    // (ax²·cos² + ay²·sin²)), since axisXSqr + dy·sin² expands to that
                    // denominator. With equal axes R it reduces to R, a circle. A zero
                    // denominator, when both axes are zero, gives radius 0, so every point lands
                    // on the centre.
                    radiusDenominator = axisXSqr + dy * y * y;
                    if (radiusDenominator != 0)
                    {
                        radius = LorlaRel.RTL.__Global.Sqrt(xyArc / radiusDenominator);
                    }
                    else
                    {
                        radius = 0;
                    }
                    yp = radius * (x * CosRot + -y * SinRot);
                    xp = radius * (x * SinRot + y * CosRot);
                    // Z is taken from the centre for every point, so the arc is flat at the
                    // centre's height.
                    self.addPoint(__Global.GisPoint3D(_center.X + xp, _center.Y - yp, _center.Z));
                    Ang += StepAngle;
                    i++;
                }
                while (!(i == Seg));
            }
        }

        private void addArcPointsToCursor(LorlaRel.NDK.DRAROVEL_Point3D _center, LorlaRel.NDK.DRAROVEL_Point3D _axes, double _rotation, double _startAngle, double _endAngle, int _cursor)
        {
            // Samples the same way as addArcPoints with a coarser split of 2, 4, 8 or 15 segments,
            // giving 3 to 16 points. Points go straight to the given cursor's current shape with
            // no 1e20 filter, and nothing is added unless this check returns true.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11104))
            {
                // How many segments to create?
                int i = default(int);
                double SegAngle;
                double dang = _endAngle - _startAngle;
                SegAngle = LorlaRel.RTL.__Global.Abs(dang);
                int Seg;
                if (SegAngle < (System.Math.PI / 4))
                {
                    {
                        Seg = 2;
                    }
                }
                else
                {
                    if (SegAngle < (System.Math.PI / 2))
                    {
                        {
                            Seg = 4;
                        }
                    }
                    else
                    {
                        if (SegAngle < System.Math.PI)
                        {
                            {
                                Seg = 8;
                            }
                        }
                        else
                        {
                            Seg = 15;
                        }
                    }
                }
                double StepAngle = dang / Seg;
                double Ang = _startAngle + System.Math.PI / 2;
                double radius, xp, yp;
                double SinRot = LorlaRel.RTL.__Global.Sin(_rotation);
                double CosRot = LorlaRel.RTL.__Global.Cos(_rotation);
                double x, y, radiusDenominator;
                double axisXSqr = _axes.X * _axes.X;
                double axisYSqr = _axes.Y * _axes.Y;
                double xyArc = axisYSqr * axisXSqr;
                double dy = axisYSqr - axisXSqr;
                if ((0) <= (Seg))
                {
                    Seg++;
                    do
                    {
                        x = LorlaRel.RTL.__Global.Cos(Ang);
                        y = LorlaRel.RTL.__Global.Sin(Ang);
                        radiusDenominator = axisXSqr + dy * y * y;
                        if (radiusDenominator != 0)
                        {
                            radius = LorlaRel.RTL.__Global.Sqrt(xyArc / radiusDenominator);
                        }
                        else
                        {
                            radius = 0;
                        }
                        yp = radius * (x * CosRot + -y * SinRot);
                        xp = radius * (x * SinRot + y * CosRot);
                        cursorDgn[_cursor].currShape.AddPoint3D(__Global.GisPoint3D(_center.X + xp, _center.Y - yp, _center.Z));
                        Ang += StepAngle;
                        i++;
                    }
                    while (!(i == Seg));
                }
            }
        }

        private void addCurvePoints(LorlaRel.NDK.DRAROVEL_Point3D[] _points, int _steps)
        {
            DRAROVEL_LayerDGN self = this;
            // Draw Curve
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11108))
            {
                // Points gets two more slots than the input: input point k goes to slot k + 1,
                // which leaves slots 0 and count + 1 for the phantom end points. A null input
                // counts as zero points.
                LorlaRel.NDK.DRAROVEL_Point3D[] Points = null;
                LorlaRel.NDK.DRAROVEL_Point3D[] arrayForSize = _points;
                int inputCount;
                if (_points != null)
                {
                    inputCount = arrayForSize.Length;
                }
                else
                {
                    inputCount = 0;
                }
                LorlaRel.RTL.__Global.SetLength<LorlaRel.NDK.DRAROVEL_Point3D>(ref Points, inputCount + 2);
                LorlaRel.NDK.DRAROVEL_Point3D[] arrayForCount = _points;
                int inputLength;
                if (_points != null)
                {
                    inputLength = arrayForCount.Length;
                }
                else
                {
                    inputLength = 0;
                }
                int PointCount = inputLength;
                int NumElems;
                {
                    int i = 0, ii = 0;
                    int stop = PointCount - 1;
                    if ((0) <= (stop))
                    {
                        stop++;
                        do
                        {
                            Points[i + 1] = _points[ii];
                            i++;
                            ii++;
                        }
                        while (!(ii == stop));
                    }
                }
                NumElems = PointCount;
                // The phantom ends must be set before sampling, since curvePointAt reads slot 0
                // near the start and slot count + 1 near the end.
                self.extendCurveEnds(NumElems, Points);
                {
                    // Samples _steps + 1 points at parameters 0, 1/_steps, ..., 1; _steps 4 gives
                    // 0, 0.25, 0.5, 0.75 and 1. Each point passes through the 1e20 filter in
                    // addPoint and lands on cursor 0.
                    int i = 0;
                    int stop = _steps;
                    if ((0) <= (stop))
                    {
                        stop++;
                        do
                        {
                            self.addPoint(self.curvePointAt((1.0 * i) / _steps, PointCount, NumElems, Points));
                            i++;
                        }
                        while (!(i == stop));
                    }
                }
            }
        }

        private void addCurvePointsToCursor(LorlaRel.NDK.DRAROVEL_Point3D[] _points, int _steps, int _cursor)
        {
            DRAROVEL_LayerDGN self = this;
            // Draw Curve
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11112))
            {
                // Uses the same padding, phantom ends and sampling as addCurvePoints, except that
                // samples go straight to the given cursor's shape without the 1e20 filter.
                LorlaRel.NDK.DRAROVEL_Point3D[] Points = null;
                LorlaRel.NDK.DRAROVEL_Point3D[] arrayForSize = _points;
                int inputCount;
                if (_points != null)
                {
                    inputCount = arrayForSize.Length;
                }
                else
                {
                    inputCount = 0;
                }
                LorlaRel.RTL.__Global.SetLength<LorlaRel.NDK.DRAROVEL_Point3D>(ref Points, inputCount + 2);
                LorlaRel.NDK.DRAROVEL_Point3D[] arrayForCount = _points;
                int inputLength;
                if (_points != null)
                {
                    inputLength = arrayForCount.Length;
                }
                else
                {
                    inputLength = 0;
                }
                int PointCount = inputLength;
                int NumElems;
                {
                    int i = 0, ii = 0;
                    int stop = PointCount - 1;
                    if ((0) <= (stop))
                    {
                        stop++;
                        do
                        {
                            Points[i + 1] = _points[ii];
                            i++;
                            ii++;
                        }
                        while (!(ii == stop));
                    }
                }
                NumElems = PointCount;
                self.extendCurveEndsForCursor(NumElems, Points);
                {
                    int i = 0;
                    int stop = _steps;
                    if ((0) <= (stop))
                    {
                        stop++;
                        do
                        {
                            cursorDgn[_cursor].currShape.AddPoint3D(self.curvePointAtForCursor((1.0 * i) / _steps, PointCount, NumElems, Points));
                            i++;
                        }
                        while (!(i == stop));
                    }
                }
            }
        }

        private void extendCurveEnds(int _count, LorlaRel.NDK.DRAROVEL_Point3D[] _points)
        {
            // Add 2 fake points at each end of the curve
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11116))
            {
                return;
            }
            // Each phantom is the reflection of the second point through the first, P0 = 2·P1 −
            // P2; P1 (0,0) and P2 (1,2) give P0 (−1,−2), and the far end is mirrored the same way.
            // With fewer than two points, or when the check above returns true, nothing is
            // written.
            if (_count > 1)
            {
                {
                    _points[0].X = 2 * _points[1].X - _points[2].X;
                    _points[0].Y = 2 * _points[1].Y - _points[2].Y;
                    _points[0].Z = 2 * _points[1].Z - _points[2].Z;
                    _points[_count + 1].X = 2 * _points[_count].X - _points[_count - 1].X;
                    _points[_count + 1].Y = 2 * _points[_count].Y - _points[_count - 1].Y;
                    _points[_count + 1].Z = 2 * _points[_count].Z - _points[_count - 1].Z;
                }
            }
        }

        private void extendCurveEndsForCursor(int _count, LorlaRel.NDK.DRAROVEL_Point3D[] _points)
        {
            // Add 2 fake points at each end of the curve
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11120))
            {
                return;
            }
            // Computes the same phantom ends as extendCurveEnds; addCurvePointsToCursor calls this
            // one.
            if (_count > 1)
            {
                {
                    _points[0].X = 2 * _points[1].X - _points[2].X;
                    _points[0].Y = 2 * _points[1].Y - _points[2].Y;
                    _points[0].Z = 2 * _points[1].Z - _points[2].Z;
                    _points[_count + 1].X = 2 * _points[_count].X - _points[_count - 1].X;
                    _points[_count + 1].Y = 2 * _points[_count].Y - _points[_count - 1].Y;
                    _points[_count + 1].Z = 2 * _points[_count].Z - _points[_count - 1].Z;
                }
            }
        }

        private LorlaRel.NDK.DRAROVEL_Point3D curvePointAt(double _t, int _pointCount, int _numElems, LorlaRel.NDK.DRAROVEL_Point3D[] _points)
        {
            int i = default(int), firstKnot, lastKnot;
            double arg, coef;
            float t = default(float);
            LorlaRel.NDK.DRAROVEL_Point3D rv = default(LorlaRel.NDK.DRAROVEL_Point3D);
            int loopEnd = default(int);
            // Cubic-Bezier curve represents a third-degree polynomial
            if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11124))
            {
                rv.X = 0;
                rv.Y = 0;
                rv.Z = 0;
                // Fewer than two control points give the origin (0,0,0).
                if (_pointCount < 2)
                {
                    return rv;
                }
                // Maps _t in 0..1 onto knot positions 1..numElems. For example, 4 points and _t
                // 0.5 give t 2.5, firstKnot 1 and a window of slots 1 to 4. t is a float, so knot
                // positions carry single precision.
                t = (float)(((_numElems - 1) * _t) + 1);
                firstKnot = (int)LorlaRel.RTL.__Global.Trunc(t - 1);
                if (firstKnot < 0)
                {
                    firstKnot = 0;
                }
                // A cubic B-spline point is influenced by at most four neighbouring control
                // points, so the window spans firstKnot..firstKnot+3.
                lastKnot = firstKnot + 3;
                if (firstKnot > (_pointCount + 1))
                {
                    firstKnot = _pointCount + 1;
                }
                i = firstKnot;
                loopEnd = lastKnot;
            }
            if ((i) <= (loopEnd))
            {
                loopEnd++;
                do
                {
                    // Uniform cubic B-spline weights by distance d from t: 2/3 − d² + d³/2 below
                    // 1, (2 − d)³/6 from 1 up to 2, and nothing beyond. For t 2.5 the four weights
                    // are about 0.0208, 0.4792, 0.4792 and 0.0208, summing to 1. At _t 0 the
                    // weights 1/6, 2/3 and 1/6 on slots 0 to 2, combined with the reflected
                    // phantom, give exactly the first input point, and _t 1 likewise gives the
                    // last.
                    arg = LorlaRel.RTL.__Global.Abs((double)(i - t));
                    if (arg < 2)
                    {
                        if (arg < 1)
                        {
                            coef = (2.0 / 3.0) - (arg * arg) + 0.5 * (arg * arg * arg);
                        }
                        else
                        {
                            coef = (2 - arg) * (2 - arg) * (2 - arg) / 6.0;
                        }
                        rv.X = rv.X + _points[i].X * coef;
                        rv.Y = rv.Y + _points[i].Y * coef;
                        rv.Z = rv.Z + _points[i].Z * coef;
                    }
                    i++;
                }
                while (!(i == loopEnd));
            }
            return rv;
        }

        private LorlaRel.NDK.DRAROVEL_Point3D curvePointAtForCursor(double _t, int _pointCount, int _numElems, LorlaRel.NDK.DRAROVEL_Point3D[] _points)
        {
            int i = default(int), firstKnot, lastKnot;
            double arg, coef;
            float t = default(float);
            LorlaRel.NDK.DRAROVEL_Point3D rv = default(LorlaRel.NDK.DRAROVEL_Point3D);
            int loopEnd = default(int);
            // Cubic-Bezier curve represents a third-degree polynomial
            if (!eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11128))
            {
                rv.X = 0;
                rv.Y = 0;
                rv.Z = 0;
                if (_pointCount < 2)
                {
                    return rv;
                }
                t = (float)(((_numElems - 1) * _t) + 1);
                firstKnot = (int)LorlaRel.RTL.__Global.Trunc(t - 1);
                if (firstKnot < 0)
                {
                    firstKnot = 0;
                }
                lastKnot = firstKnot + 3;
                if (firstKnot > (_pointCount + 1))
                {
                    firstKnot = _pointCount + 1;
                }
                i = firstKnot;
                loopEnd = lastKnot;
            }
            if ((i) <= (loopEnd))
            {
                loopEnd++;
                do
                {
                    arg = LorlaRel.RTL.__Global.Abs((double)(i - t));
                    if (arg < 2)
                    {
                        if (arg < 1)
                        {
                            coef = (2.0 / 3.0) - (arg * arg) + 0.5 * (arg * arg * arg);
                        }
                        else
                        {
                            coef = (2 - arg) * (2 - arg) * (2 - arg) / 6.0;
                        }
                        rv.X = rv.X + _points[i].X * coef;
                        rv.Y = rv.Y + _points[i].Y * coef;
                        rv.Z = rv.Z + _points[i].Z * coef;
                    }
                    i++;
                }
                while (!(i == loopEnd));
            }
            return rv;
        }

        private void mergeComplexShape(LorlaRel.NDK.DRAROVEL_Topology _topology, ref LorlaRel.NDK.DRAROVEL_Shape _union, ref LorlaRel.NDK.DRAROVEL_Shape _added)
        {
            DRAROVEL_LayerDGN self = this;
            // Re-create full shapes
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(11132))
            {
                try
                {
                    // Counts down the parts of a complex element. Each call while complexRemaining
                    // is positive adds cursor 0's current shape to elementList, and the call that
                    // brings the count to zero unions the whole list; with 3 remaining, the third
                    // call produces the merged shape. A count already at zero does nothing, and
                    // the whole merge runs only when the check above returns true.
                    if (complexRemaining > 0)
                    {
                        complexRemaining--;
                        if (cursorDgn[0].currShape != null)
                        {
                            elementList.Add(cursorDgn[0].currShape);
                        }
                        if (complexRemaining == 0)
                        {
                            // The topology union of every collected part is the merged shape; a
                            // null union adds nothing and leaves _added as the caller passed it.
                            _union = _topology.UnionOnList(elementList);
                            if (_union != null)
                            {
                                LorlaRel.NDK.DRAROVEL_Shape newShape;
                                object tmp;
                                // Polygon results are added as an AsPolygon copy, and that copy is
                                // freed right after AddShape; other types add the union itself.
                                if (complexShapeType == LorlaRel.NDK.DRAROVEL_ShapeType.gisShapeTypePolygon)
                                {
                                    newShape = _union.AsPolygon();
                                    _added = self.AddShape(newShape);
                                    tmp = newShape;
                                    __Global.FreeObject(ref tmp);
                                    newShape = (LorlaRel.NDK.DRAROVEL_Shape)tmp;
                                }
                                else
                                {
                                    _added = self.AddShape(_union);
                                }
                                if (cursorDgn[0].currShape != null)
                                {
                                    // Params are copied from the last part read, and the complex
                                    // colours below then override them.
                                    _added.Params.Assign(cursorDgn[0].currShape.Params);
                                }
                                // A non-black complexColor fills solid when complexShapeType's
                                // value is 32 and colours the line otherwise; black instead clears
                                // the fill and uses complexLabelColor as the outline.
                                if (complexColor != System.Drawing.Color.Black)
                                {
                                    if ((int)complexShapeType == 32)
                                    {
                                        _added.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsSolid;
                                        _added.Params.Area.Color = complexColor;
                                    }
                                    else
                                    {
                                        _added.Params.Line.Color = complexColor;
                                    }
                                }
                                else
                                {
                                    _added.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear;
                                    _added.Params.Area.OutlineColor = complexLabelColor;
                                }
                                // The union is released through an object temp once its shape has
                                // been added, as in doDestroy.
                                tmp = _union;
                                __Global.FreeObject(ref tmp);
                                _union = (LorlaRel.NDK.DRAROVEL_Shape)tmp;
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
