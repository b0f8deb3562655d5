/*
 * Builds the shapes of a DXF-reading vector layer and reads raw values from its stream. One of the
 * Add helpers creates `currentShape`, locks its projection, fills the handle, UID, layer and
 * elevation fields and applies colour, line style and weight. Callers then append geometry to that
 * same `currentShape` through the spline, hatch-edge and ellipse helpers, so a creation helper
 * must run first. `AddCircle` and `AddCircleOrArc` do nothing while a shape is still held. The
 * reading helpers share `dxfStream`, `lineNo`, `isEof` and `currentCode`, advancing the line
 * counter and end-of-file flag on every read.
 */
using System;

using LorlaRel.RTL;


namespace LorlaRel.NDK
{
  public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
  {
    /// <summary>
    /// For internal use only.
    /// </summary>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    { 
      // Returns the single shared meta class instance rather than creating one per call.
      return DRAROVEL_LayerDXF.MetaClass.fInstance;
    }
   
    #region Private

    //Spliners
    private void PreparePointsForSpliner(DRAROVEL_Point3D[] aT, int aN)
    {
      // The array holds two more slots than the input; input points go to indices 1..len, leaving
      // index 0 and len+1 for the extrapolated end points that `CalcSplinePoints` fills.
      DRAROVEL_Point3D[] t = null;
      LorlaRel.RTL.__Global.SetLength<DRAROVEL_Point3D>(ref t, (aT == null ? 0 : aT.Length) + 2);

      int len = aT == null ? 0 : aT.Length;
      for (int i = 0; i <= len - 1; i++)
        t[i + 1] = aT[i];

      int n = len;

      CalcSplinePoints(n, t);

      // Samples aN points at u = i/aN, so u runs from 0 up to (aN-1)/aN; for example aN=4 gives u
      // = 0, 0.25, 0.5, 0.75.
      for (int i = 0; i <= aN - 1; i++)
        currentShape.AddPoint3D(PutSplinePt((1.0 * i) / aN, len, n, t));

      t = null;
    }
    private void CalcSplinePoints(int aN, DRAROVEL_Point3D[] pt)
    {
      // Each phantom end point mirrors its neighbour through the end point, e.g. pt[1].X=0 and
      // pt[2].X=1 give pt[0].X=-1; with one point or none the ends are left as they are.
      if (aN > 1)
      {
        pt[0].X = 2 * pt[1].X - pt[2].X;
        pt[0].Y = 2 * pt[1].Y - pt[2].Y;
        pt[0].Z = 2 * pt[1].Z - pt[2].Z;

        pt[aN + 1].X = 2 * pt[aN].X - pt[aN - 1].X;
        pt[aN + 1].Y = 2 * pt[aN].Y - pt[aN - 1].Y;
        pt[aN + 1].Z = 2 * pt[aN].Z - pt[aN - 1].Z;
      }
    }
    /// <summary>
    /// Evaluates a uniform cubic B-spline at u using the padded array, summing up to four control
    /// points weighted by the basis function of their distance from n1.
    /// </summary>
    private DRAROVEL_Point3D PutSplinePt(double u, int aCount, int aN, DRAROVEL_Point3D[] pt)
    {
      DRAROVEL_Point3D result = default(DRAROVEL_Point3D);
      result.X = 0;
      result.Y = 0;
      result.Z = 0;

      // With fewer than two input points the result stays at the origin.
      if (aCount < 2) return result;

      int start;
      int last;
      // Worked example: aN=4, u=0.5 gives n1=2.5, start=1, last=4; distances 1.5, 0.5, 0.5, 1.5
      // give weights 1/48, 23/48, 23/48, 1/48, which sum to 1.
      float n1 = (float)(u * (aN - 1) + 1);
      start = (int)Math.Truncate(n1 - 1);
      if (start < 0) start = 0;
      last = start + 3;
      if (start > aCount + 1) start = aCount + 1;

      int i;
      double u1;
      double bs;
      for (i = start; i <= last; i++)
      {
        u1 = Math.Abs(i - n1);
        // Points two or more units away from n1 contribute nothing; the inner branch is the
        // central piece of the basis and the outer the tail.
        if (u1 < 2.0)
        {
          if (u1 < 1.0)
            bs = 2.0 / 3.0 - u1 * u1 + u1 * u1 * u1 / 2;
          else
            bs = (2 - u1) * (2 - u1) * (2 - u1) / 6;
          result.X = result.X + pt[i].X * bs;
          result.Y = result.Y + pt[i].Y * bs;
          result.Z = result.Z + pt[i].Z * bs;
        }
      }
      return result;
    }

    private void AddHatch(string aLayer, string aComment,
                                   double aElevation, int lineType,
                                   string aDescText, string aTextStyle)
    {
      // Opens the first part at once, so the boundary points that `AddPointInHatch` adds land in a
      // part of this polygon.
      currentShape = (DRAROVEL_Shape)CreateShape(DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ);
      currentShape.Lock(DRAROVEL_Lock.gisLockProjection);

      currentShape.AddPart();
      currentShape.SetField(FLD_HANDLE  , aLayer);
      currentShape.SetField(FLD_UID    , UID_STR);
      currentShape.SetField(FLD_LAYER, aComment);
      currentShape.SetField(FLD_ELEV   , (object)aElevation);

      // A nonzero line type sets the colour by number with an empty name; otherwise the colour is
      // looked up from aComment.
      if (lineType != 0)
        ApplyColor("", lineType);
      else
        ApplyColor(aComment, 0);

      // Line style and weight are applied only for non-empty strings, so empty input keeps the
      // shape defaults.
      if (!__Global.IsStringEmpty(aDescText))
        ApplyLineStyle(aDescText);

      if (!__Global.IsStringEmpty(aTextStyle))
        UpdateLineWeight(aTextStyle);
    }
    private void AddShape(DRAROVEL_ShapeType aType, string aLayer, string aComment,
                                   double aElevation, int lineType,
                                   string aDescText, string aTextStyle)
    {
      // Unlike `AddHatch`, no part is opened here.
      currentShape = (DRAROVEL_Shape)CreateShape(aType, DRAROVEL_DimensionType.gisDimensionTypeZ);
      currentShape.Lock(DRAROVEL_Lock.gisLockProjection);

      currentShape.SetField(FLD_HANDLE  , aLayer);
      currentShape.SetField(FLD_UID    , UID_STR);
      currentShape.SetField(FLD_LAYER, aComment);
      currentShape.SetField(FLD_ELEV   , (object)aElevation);

      if (lineType != 0)
        ApplyColor("", lineType);
      else
        ApplyColor(aComment, 0);

      if (!__Global.IsStringEmpty(aDescText))
        ApplyLineStyle(aDescText);

      if (!__Global.IsStringEmpty(aTextStyle))
        UpdateLineWeight(aTextStyle);
    }

    private void AddCircle(DRAROVEL_Point3D aPoint, int aThick, string aLayer, string aComment,
                                   double aElevation, int lineType,
                                   string aDescText, string aTextStyle)
    {
      // Does nothing while another shape is in progress, so the caller must clear `currentShape`
      // between entities.
      if (currentShape != null) return;

      // The OCS matrix is prepared from aPoint before any points are added.
      prepareOcsMatrix(aPoint);

      // Bit 0 of aThick chooses a polygon with a clear brush, e.g. 3; otherwise, e.g. 2, an arc.
      if ((aThick & 1) == 1)   //filled
      {
        currentShape = (DRAROVEL_Shape)CreateShape(DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ);
        currentShape.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear;
      }
      else                     //drawed
      {
        currentShape = (DRAROVEL_Shape)CreateShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
      }

      currentShape.Lock(DRAROVEL_Lock.gisLockProjection);

      currentShape.SetField(FLD_HANDLE  , aLayer);
      currentShape.SetField(FLD_UID    , UID_STR);
      currentShape.SetField(FLD_LAYER, aComment);
      currentShape.SetField(FLD_ELEV   , (object)aElevation);

      if (lineType != 0)
        ApplyColor("", lineType);
      else
        ApplyColor(aComment, 0);

      if (!__Global.IsStringEmpty(aDescText))
        ApplyLineStyle(aDescText);

      if (!__Global.IsStringEmpty(aTextStyle))
        UpdateLineWeight(aTextStyle);
    }
    private void AddCircleOrArc(int func, string aLayer, string aComment,
                                   double aElevation, int lineType,
                                   string aDescText, string aTextStyle)
    {
      if (currentShape != null) return;

      // Both bit 7 and bit 0 must be set for a polygon: func=129 is filled, while 1 or 128 gives
      // an arc.
      if (((func & 128) != 0) && ((func & 1) != 0)) //filled
      {
        currentShape = (DRAROVEL_Shape)CreateShape(DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ);
        currentShape.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear;
      }
      else                                          //drawed
      {
        currentShape = (DRAROVEL_Shape)CreateShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
      }
      currentShape.Lock(DRAROVEL_Lock.gisLockProjection);

      currentShape.AddPart();
      currentShape.SetField(FLD_HANDLE  , aLayer);
      currentShape.SetField(FLD_UID    , UID_STR);
      currentShape.SetField(FLD_LAYER, aComment);
      currentShape.SetField(FLD_ELEV   , (object)aElevation);

      if (lineType != 0)
        ApplyColor("", lineType);
      else
        ApplyColor(aComment, 0);

      if (!__Global.IsStringEmpty(aDescText))
        ApplyLineStyle(aDescText);

      if (!__Global.IsStringEmpty(aTextStyle))
        UpdateLineWeight(aTextStyle);
    }

    private void AddPointInHatch(bool newPart,bool spline,
                            DRAROVEL_Point3D[] ptsn,
                            int ptsCount,
                            DRAROVEL_Point3D[] pts,
                            double angleS, double angleE, DRAROVEL_Point3D center,
                            double r, ref DRAROVEL_Point3D _srcCenter, DRAROVEL_Point3D diffCenter)
    {
      double af;

      if( newPart )
        currentShape.AddPart();

      // In spline mode a point with nonzero M starts a bulge arc to the next point; the last point
      // is always added plainly because it has no successor.
      if (spline)
      {
        if ((ptsn != null) && (ptsn.Length > 0))
        {
          for (int i = 0; i < (ptsn == null ? 0 : ptsn.Length); i++)
          {
            if (ptsn[i].M == 0.0)
              currentShape.AddPoint3D(transformPoint(ptsn[i]));
            else
            if (i < (ptsn == null ? 0 : ptsn.Length) - 1)
              AddBulgeArc(ptsn[i], ptsn[i + 1]);
            else
              currentShape.AddPoint3D(transformPoint(ptsn[i]));
          }
        }
      }
      else
      {
        // A single-count edge interleaves ptsn[i] with pts[i], so pts must be at least as long as
        // ptsn.
        if (ptsCount == 1)
        {
          if ((ptsn != null) && (ptsn.Length > 0))
          {
            for (int i = 0; i < (ptsn == null ? 0 : ptsn.Length); i++)
            {
              currentShape.AddPoint3D(transformPoint(ptsn[i]));
              currentShape.AddPoint3D(transformPoint(pts[i]));
            }
          }
        }
        else
        {
          if (ptsCount == 2)            //arc                  
          {
            // Angles here are in degrees and wrap past 360: angleS=350, angleE=10 gives a sweep of
            // 20 before conversion to radians.
            if (angleS > angleE)
              af = angleE - angleS + 360.0;
            else
              af = angleE - angleS;

            AddEllipticArc(center, r, r, LorlaRel.RTL.__Global.DegToRad(angleS), LorlaRel.RTL.__Global.DegToRad(af));
          }
          else
          if (ptsCount == 3)            //circle
          {

            // Moves the caller's _srcCenter by diffCenter through the ref argument. The distance
            // from diffCenter becomes one radius and r scales it into the other. Example:
            // diffCenter (10,0), _srcCenter (5,0) becomes (15,0), so dd=5 and r=0.5 gives rr=2.5.
            _srcCenter.X += diffCenter.X;
            _srcCenter.Y += diffCenter.Y;

            double dd = __Global.GisPoint2Point(__Global.GisPoint(diffCenter.X, diffCenter.Y),
                                       __Global.GisPoint(_srcCenter.X, _srcCenter.Y));

            double rr = dd * r;

            // This branch works in radians, so the wrap adds 2π instead of 360. Any other ptsCount
            // adds no points.
            if (angleS > angleE)
              af = angleE - angleS + 2.0 * Math.PI;
            else
              af = angleE - angleS;

            AddEllipticArc(diffCenter, dd, rr, angleS, af);
          }
        }
      }
    }
    /// <summary>
    /// Maps horizontal codes 2 to left, 0, 3 and 5 to right, 1 and 4 to centre, and vertical codes
    /// 0 and 2 to middle, 1 to up and 3 to down. Any unlisted code in either argument leaves the
    /// up-left default.
    /// </summary>
    private DRAROVEL_LabelPositions GetLabelPosition(int aHAlign, int aVAlign)
    {
      DRAROVEL_LabelPositions result = DRAROVEL_LabelPositions.gisLabelPositionUpLeft;

      switch (aHAlign)
      {
        case 2:
          switch (aVAlign)
          {
            case 0:
            case 2:
              result = DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft;
              break;
            case 1:
              result = DRAROVEL_LabelPositions.gisLabelPositionUpLeft;
              break;
            case 3:
              result = DRAROVEL_LabelPositions.gisLabelPositionDownLeft;
              break;
          }
          break;
        case 0:
        case 3:
        case 5:
          switch (aVAlign)
          {
            case 0:
            case 2:
              result = DRAROVEL_LabelPositions.gisLabelPositionMiddleRight;
              break;
            case 1:
              result = DRAROVEL_LabelPositions.gisLabelPositionUpRight;
              break;
            case 3:
              result = DRAROVEL_LabelPositions.gisLabelPositionDownRight;
              break;
          }
          break;
        case 1:
        case 4:
          switch (aVAlign)
          {
            case 0:
            case 2:
              result = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
              break;
            case 1:
              result = DRAROVEL_LabelPositions.gisLabelPositionUpCenter;
              break;
            case 3:
              result = DRAROVEL_LabelPositions.gisLabelPositionDownCenter;
              break;
          }
          break;
      }

      return result;
    }
    private void DrawPoint3DInEllipse(DRAROVEL_Point3D center, double dx, double dy, double a, double b,
                                      double rotation, int segments)
    {
      double real_b;
      DRAROVEL_Point3D p = default(DRAROVEL_Point3D);

      double sin_a = Math.Sin(- rotation);
      double cos_a = Math.Cos(- rotation);

      // Adding ±4π before the truncating modulo keeps the sweep's sign and brings it into (-2π,
      // 2π).
      if(b - a > 0.0)
        real_b = ModAngle(b - a + 4.0 * Math.PI, 2.0 * Math.PI);
      else
        real_b = ModAngle(b - a - 4.0 * Math.PI, 2.0 * Math.PI);

      int i;

      // A nonzero sweep that reduces to zero was a whole number of turns, so it is drawn as a full
      // ellipse.
      if (real_b == 0.0 && b != a)
        real_b = 2.0 * Math.PI;

      // Example: a=0, b=π/2, segments=36 gives sweep π/2, count=9, step=π/18 and 10 points. At
      // least 4 steps are always used, and the inclusive loop adds both end points.
      int count = (int)Math.Round(Math.Abs(real_b) / (2.0 * Math.PI) * segments);
      double step = real_b / Math.Max(4, count);
      double t = a;

      int to = Math.Max(4, count);
      for (i = 0; i <= to; i++)
      {
        // Each point is rotated by the negated rotation, offset by center and given center.Z
        // before `transformPoint` runs.
        p.Y = - dy * Math.Sin(t) * cos_a + dx * Math.Cos(t) * sin_a + center.Y;
        p.X = dx * Math.Cos(t) * cos_a + dy * Math.Sin(t) * sin_a + center.X;
        p.Z = center.Z;

        currentShape.AddPoint3D(transformPoint(p));

        t = t + step;
      }
    }
    /// <summary>
    /// Remainder with truncation toward zero, so the sign of a is kept: 7 mod 2π is about 0.717 and
    /// -7 gives about -0.717.
    /// </summary>
    private double ModAngle(double a, double b)
    {
      int t = (int)Math.Truncate(a / b);
      return a - b * t;
    }
    /// <summary>
    /// Same truncating remainder as `ModAngle`.
    /// </summary>
    private double ModValue(double aT, double _param)
    {
      int t = (int)Math.Truncate(aT / _param);
      return aT - _param * t;
    }


    //Read from file - begin
    private string ReadTextLine()
    {
      // Trailing characters are trimmed and `isEof` turns true right after the last line is read,
      // before any further read.
      string result = LorlaRel.RTL.__Global.TrimRight(dxfStream.ReadLine());
  
      lineNo++;
  
      isEof = dxfStream.Position >= dxfStream.Size;
      return result;
    }
    private int ReadTextInt()
    {
      try
      {
        return LorlaRel.RTL.__Global.StrToInt(ReadTextLine());
      }
      catch
      {
        // Any parse failure reads as 0, which callers cannot tell apart from a real 0.
        return 0;
      }
    }
    private double ParseGroupValue(string aS, int aId)
    {

      double value = 0;

      // Empty text or a type id above 8 yields 0. Ids below 5 parse as integers and 5 to 8 as
      // floats, e.g. id 3 with "12" gives 12.0.
      if ( __Global.IsStringEmpty(aS) || aId > 8)
        return value;

      if (aId < 5)      //Integer
        value = LorlaRel.RTL.__Global.StrToInt(aS);
      else
        value = LorlaRel.RTL.__Global.StrToFloat(aS);

      return value;
    }
    private string ReadBinaryString(ref int a)
    {
      int ind = 0, i = 0;
      byte[] b = null;
      byte value;
      // Starts with a 256-byte buffer and doubles it whenever the string grows past it.
      LorlaRel.RTL.__Global.SetLength<byte>(ref b, 256);
      ind = 0;
      i = 0;
      b[0] = 0;
      //Read to 0
      do {
        value = (byte)dxfStream.ReadByte();
        ind++;
        if (value != 0)
        {
          if (i >= b.Length)
            Array.Resize<byte>(ref b, b.Length * 2);
          b[i] = value;
          i++;
        }
        if (dxfStream.Position >= dxfStream.Size)
          break;
      }
      while (!((value == 0) && ((ind > 1) || (i > 1))));

      // Only the i non-zero bytes are converted from `CodePage` to `OutCodePage`.
      string result = __Global.ConvertAnsiString(b, i, CodePage, OutCodePage);
      // For group code 1 an empty string is discarded and the next string is read instead.
      if ((currentCode == 1) && (__Global.IsStringEmpty(result)))
        result = ReadBinaryString(ref a);
      // a receives this call's byte count, and each call advances `lineNo` once.
      a = i;
      lineNo++;
      isEof = dxfStream.Position >= dxfStream.Size;
      return result;
    }
    //read from file - end

    #endregion //Private

    #region Public
    /// <summary>
    ///   Layer visibility (on / backgroung color / off)
    /// </summary>
    /// <param name="_name">
    ///   name og the layer
    /// </param>
    [System.Runtime.CompilerServices.IndexerName("LayerVisibility")]
    new public bool this[string _name] { get { return this.getLayerActive(_name);} set { this.setLayerActive (_name,value);} }

    /// <summary>
    ///   Layers field. Suitable for custom imports (ex. DXF).
    /// </summary>

    new public DRAROVEL_StringList Layers { get { return this.layerList; }}   

    /// <summary>
    ///   Should full layer extent be forced?
    /// </summary>
    public bool ForceExtent { get { return forceExtent; } set { forceExtent = value; } }

    #endregion

  }
}
