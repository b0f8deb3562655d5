/*
 * Reads the layer and line type tables of a DXF stream into name-keyed lists, turns arc geometry
 * into point pairs on the current shape, and styles that shape from those lists. readGroup is the
 * only reader: it fills currentCode and currentValue, and isGroup tests them. ReadTables fills
 * layerColors, layerList, layerLineTypes, layerLineWeights and lineTypes, so it must run before
 * ApplyColor, which goes on to ApplyLineStyle and then ApplyLineWidth. AddBulgeArc and
 * AddEllipticArc split arcs into straight segments and add each segment as two points through
 * transformPoint.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using LorlaRel.NDK;
using LorlaRel.RTL;
namespace LorlaRel.NDK
{
    using StringTable = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS;

    public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
    {
        // collect layer and line type settings
        private void ReadTables()
        {
            if (StringTable.eIyZVkxnm(10512)) return;
            // These locals are shared by the layer branch and the line type branch. vLevel holds a
            // colour in the first and an element count in the second, so a value left over from
            // one branch can still be present when the other runs.
            string l1, lX = null;
            DRAROVEL_Tokenizer oTkz;
            int vCoords;
            int vLevel;
            int l_idx = 0;
            int iCoords;
            double[] lCoords = null;
            int iSection;
            string lName;
            int iFlags;
            // Each pass checks for a layer entry, then for a line type entry, and only then moves
            // on one group. A group that ended an inner loop is therefore tested again by the next
            // pass rather than skipped.
            for (; !isEof &&
                isGroup(0, StringTable.eRBOVaylL(483826)
                ) == false; )
            {
                if (isGroup(0, StringTable.eRBOVaylL(483844)
                    ))
                {
                    // These defaults are set once when the branch is entered. Inside the inner
                    // loop a value is replaced only when its group is read with a non-empty value.
                    l1 = ""; vLevel = 0; iSection = 1; vCoords = 0; iFlags = 0;
                    bool isOff = false;
                    readGroup();
                    for (; !isEof && !isGroup(0, StringTable.eRBOVaylL(483858)
                        ); )
                    {
                        // Code 2 must come before the other groups of an entry, because every list
                        // below is keyed by the name it sets in l1.
                        if (isGroup(2, ""))
                        {
                            l1 = currentValue;
                            isOff = false;
                        } 

                        if (isGroup(62, ""))
                        {
                            if (!__Global.IsStringEmpty(LorlaRel.RTL.__Global.Trim(currentValue)))
                            {
                                // An empty or blank value keeps the previous vLevel, and that
                                // value is then stored under the current layer name.
                                vLevel = LorlaRel.RTL.__Global.StrToInt(currentValue);
                            }
                            layerColors.AddObject(l1, vLevel);
                            // This only affects the code 70 test below and holds until the next
                            // layer name (code 2), so code 62 has to be read before code 70 of the
                            // same entry for "off" to take effect.
                            if (vLevel < 0) isOff = true;
                        } 

                        if (isGroup(70, ""))
                        {
                            if (!__Global.IsStringEmpty(LorlaRel.RTL.__Global.Trim(currentValue)))
                            {
                                // The flag is compared as a whole number, so only exactly 1 or 65
                                // (or a negative colour read earlier) stores 0. Any other value,
                                // such as 3, stores 1.
                                if (LorlaRel.RTL.__Global.StrToInt(currentValue) == 65 ||
                                    LorlaRel.RTL.__Global.StrToInt(currentValue) == 1 || isOff)
                                {
                                    iSection = 0;
                                }
                                else
                                {
                                    iSection = 1;
                                }
                            }
                            layerList.AddObject(l1, iSection);
                        } 

                        // The line type name is turned into a style code through lineTypes, so it
                        // resolves only if that line type's entry came earlier in the stream. If
                        // it isn't found, vCoords keeps its last value.
                        if (isGroup(6, "") && !__Global.IsStringEmpty(LorlaRel.RTL.__Global.Trim(currentValue)))
                        {
                            lName = currentValue;
                            if (lineTypes.Find(lName, ref l_idx))
                            {
                                vCoords = (int)lineTypes.get_Objects(l_idx);
                            }
                            layerLineTypes.AddObject(l1, vCoords);
                        } 

                        // The raw weight is stored here and is converted to a width later in
                        // ApplyLineWidth.
                        if (isGroup(370, ""))
                        {
                            if (!__Global.IsStringEmpty(LorlaRel.RTL.__Global.Trim(currentValue)))
                            {
                                iFlags = LorlaRel.RTL.__Global.StrToInt(currentValue);
                            }
                            layerLineWeights.AddObject(l1, iFlags);
                        } 

                        readGroup();
                    }
                } 

                if (isGroup(0, StringTable.eRBOVaylL(483874)
                    ))
                {
                    l1 = "";
                    readGroup();
                    for (; !isEof && !isGroup(0, StringTable.eRBOVaylL(483888)
                        ); )
                    {
                        if (isGroup(2, ""))
                        {
                            l1 = currentValue;
                        }
                        if (isGroup(3, ""))
                        {
                            lX = currentValue;
                        }
                        // Code 73 gives the number of pattern elements, and each of the next
                        // vLevel groups is read as one element. Reading stops early at a code 0
                        // marker.
                        if (isGroup(73, ""))
                        {
                            vLevel = LorlaRel.RTL.__Global.StrToInt(currentValue);
                            lCoords = new double[0];

                            for (l_idx = 0; l_idx <= vLevel - 1; l_idx++)
                            {
                                readGroup();
                                if (isGroup(0, StringTable.eRBOVaylL(483902)
                                    ))
                                {
                                    break;
                                }
                                // A code 340 group sits in front of some elements, so one more
                                // group is read to reach the numeric value.
                                if (isGroup(340, ""))
                                {
                                    readGroup();
                                }
                                // The buffer grows in steps that are capped at vLevel. For vLevel
                                // 10 the length goes 4 at index 0, 8 at index 4, then min(10, 16)
                                // = 10 at index 8.
                                if (lCoords.Length <= l_idx)
                                {
                                    Array.Resize(ref lCoords, Math.Min(vLevel, Math.Max(4, l_idx * 2)));
                                }
                                lCoords[l_idx] = __Global.DotStrToFloat(currentValue);
                            }
                            iCoords = 0;
                            if (!__Global.IsStringEmpty(l1) && vLevel > 0)
                            {
                                oTkz = new DRAROVEL_Tokenizer();

                                // lineTypeDescription returns the description unchanged, so the
                                // tokens come straight from the code 3 text.
                                lX = lineTypeDescription(lX, lCoords);

                                oTkz.Execute(lX, new char[] { ' ' });
                                if (oTkz.Result.Count > 0)
                                {
                                    // The tests below run in sequence and each can overwrite
                                    // iCoords, so the last test that matches decides the result.
                                    if ((oTkz.Result[0] == StringTable.eRBOVaylL(483916)
                                        ) ||
                                    (oTkz.Result[0] == StringTable.eRBOVaylL(483928)
                                    ))
                                    {
                                        if (oTkz.Result.Count > 1)
                                        {
                                            if (oTkz.Result[1] == StringTable.eRBOVaylL(483944)
                                                )
                                            {
                                                iCoords = 2;
                                            }
                                            else
                                            {
                                                iCoords = 1;
                                            }
                                        }
                                    }
                                    if (LorlaRel.RTL.__Global.Copy(oTkz.Result[0], 1, 1)
                                        == StringTable.eRBOVaylL(483954)
                                        )
                                    {
                                        iCoords = 2;
                                    }
                                    if ((oTkz.Result[0] == StringTable.eRBOVaylL(483960)
                                        ) ||
                                        (LorlaRel.RTL.__Global.Copy(oTkz.Result[0], 1, 1)
                                        == StringTable.eRBOVaylL(483976))
                                        )
                                    {
                                        iCoords = 4;
                                    }
                                    if (oTkz.Result[0] == StringTable.eRBOVaylL(483982)
                                     && oTkz.Result.Count > 1)
                                    {
                                        if ((oTkz.Result[1] == StringTable.eRBOVaylL(483992)
                                            ) ||
                                            (oTkz.Result[1] == StringTable.eRBOVaylL(484014)
                                            ))
                                        {
                                            if (oTkz.Result.Count > 2)
                                            {
                                                if (oTkz.Result[2] == StringTable.eRBOVaylL(484026)
                                                    )
                                                {
                                                    iCoords = 2;
                                                }
                                                else if (oTkz.Result[2] == StringTable.eRBOVaylL(484036)
                                                    )
                                                {
                                                    iCoords = 3;
                                                }
                                                else
                                                {
                                                    iCoords = 1;
                                                }
                                            }
                                        }
                                    }
                                    // Values 1 to 4 are the codes ApplyLineStyle turns into dash,
                                    // dash-dot, dash-dot-dot and dot. 0 and any other value become
                                    // solid.
                                    lineTypes.AddObject(l1, iCoords);
                                }
                                { object _temp_oTkz = oTkz; __Global.FreeObject(ref _temp_oTkz); oTkz = (DRAROVEL_Tokenizer)_temp_oTkz; }
                                // The break ends the entry after code 73, and groups after it are
                                // passed over one by one by the outer loop until the next entry
                                // marker appears.
                                break;
                            }
                            lineTypes.AddObject(l1, iCoords);
                            break;
                        }
                        readGroup();
                    }
                } 

                // When the current group is this code 0 marker, it is not consumed, so the loop
                // condition and the branch tests see it on the next pass.
                if (!isGroup(0, StringTable.eRBOVaylL(484060)
                    ))
                {
                    readGroup();
                } 
            } 

            if (lCoords != null)
            {
                lCoords = null;
            }
        }

        private void AddBulgeArc(DRAROVEL_Point3D pt1, DRAROVEL_Point3D pt2)
        {
            if (!StringTable.eIyZVkxnm(10516)) return;
            DRAROVEL_Point3D pp = default(DRAROVEL_Point3D);
            double r = 0d, sa = 0d, ea = 0d, r2 = 0d, h2 = 0d;
            // CalculateBulge supplies the centre, both radii, the start and end angles and h2.
            // When it returns false, the two points are joined by a plain segment.
            if (T_Polyline.CalculateBulge(currentShape, pt1, pt2,
                ref pp, ref r, ref r2, ref sa, ref ea, ref h2))
            {
                double raznica = LorlaRel.RTL.__Global.Abs(ea - sa);
                double mixi = r / 2;
                // The step is π/r. For r = 4 it is about 0.785 rad, so a sweep of 0.5 rad becomes
                // a single chord. If r is 0 the step is infinite, and every such arc becomes a
                // chord.
                double stepArc = Math.PI / 2 / mixi;
                if (raznica + 1e-15 < stepArc)
                {
                    currentShape.AddPoint3D(transformPoint(pt1));
                    currentShape.AddPoint3D(transformPoint(pt2));
                    return;
                }
                // Larger sweeps are handed to DrawPoint3DInEllipse with 90 as its last argument.
                DrawPoint3DInEllipse(pp, r, r2, sa, ea, h2, 90);
            }
            else // just line
            {
                currentShape.AddPoint3D(transformPoint(pt1));
                currentShape.AddPoint3D(transformPoint(pt2));
            }
        }

        private void AddEllipticArc(DRAROVEL_Point3D ptc, double a, double b, double startAng, double endAng)
        {
            if (StringTable.eIyZVkxnm(10520)) return;
            // endAng is used as the sweep, not as an absolute angle: the arc ends at startAng +
            // endAng, and its sign sets the direction of incra.
            double ang = endAng;
            double mixi = a / 2;
            // The floor of 6 caps the step at π/12 (15°), so small ellipses are still split
            // finely.
            if (mixi < 6.0)
            {
                mixi = 6.0;
            }
            double absAng, incra;
            if (ang < 0)
            {
                absAng = -ang;
                incra = -Math.PI / 2 / mixi;
            }
            else
            {
                absAng = ang;
                incra = Math.PI / 2 / mixi;
            }
            double stepArc = Math.PI / 2 / mixi;

            double arcA = ModAngle(endAng + 4 * Math.PI, 2 * Math.PI);

            // A sweep that is an exact multiple of 2π becomes 0 after the modulo. When the sweep
            // is not zero, this is treated as a full turn.
            if (arcA == 0d && endAng != 0d)
            {
                arcA = 2 * Math.PI;
            }

            // The segment count is the smaller of 90 per full turn and whole steps in the sweep.
            // For a sweep of π with a = 10 (step π/12) this gives min(45, 12) = 12.
            int liczbaOdc = (int)LorlaRel.RTL.__Global.Min(LorlaRel.RTL.__Global.Round(LorlaRel.RTL.__Global.Abs(arcA) / (2 * Math.PI) * 90), LorlaRel.RTL.__Global.Round(LorlaRel.RTL.__Global.Floor((absAng + 1e-15) / stepArc)));
            // A count that rounds to 0 or below becomes 6, and the count never exceeds 256.
            if (liczbaOdc <= 0) liczbaOdc = 6;
            if (liczbaOdc > 256) liczbaOdc = 256;

            // A sweep shorter than one step is drawn as a single chord from the start point to the
            // end point.
            if (absAng + 1e-15 < stepArc)
            { // make line
                DRAROVEL_Point3D ptA = __Global.GisPoint3D(a * LorlaRel.RTL.__Global.Cos(startAng) + ptc.X, b * LorlaRel.RTL.__Global.Sin(startAng) + ptc.Y, ptc.Z);
                DRAROVEL_Point3D ptB = __Global.GisPoint3D(a * LorlaRel.RTL.__Global.Cos(startAng + ang) + ptc.X, b * LorlaRel.RTL.__Global.Sin(startAng + ang) + ptc.Y, ptc.Z);
                currentShape.AddPoint3D(transformPoint(ptA));
                currentShape.AddPoint3D(transformPoint(ptB));
                return;
            }

            double extraArc = absAng + 1e-15 - stepArc * liczbaOdc; //added extra arc if necessary
            // For the sweep π example the remaining arc is about 0, so start is startAng − π/24.
            // The first pair then runs from startAng to startAng + π/24, 11 full steps follow, and
            // the last pair runs from startAng + 23π/24 to startAng + π, making 13 pairs in all.
            double start = startAng + (extraArc - incra) / 2;
            double fin = start;

            DRAROVEL_Point3D ptNew = __Global.GisPoint3D(a * LorlaRel.RTL.__Global.Cos(startAng) + ptc.X, b * LorlaRel.RTL.__Global.Sin(startAng) + ptc.Y, ptc.Z);
            DRAROVEL_Point3D ptEnd = __Global.GisPoint3D(a * LorlaRel.RTL.__Global.Cos(fin + incra) + ptc.X, b * LorlaRel.RTL.__Global.Sin(fin + incra) + ptc.Y, ptc.Z);

            currentShape.AddPoint3D(transformPoint(ptNew));
            currentShape.AddPoint3D(transformPoint(ptEnd));

            fin = fin + incra;

            // Each segment adds both of its end points, so shared joints appear twice in the
            // shape.
            for (int i = 1; i < liczbaOdc; i++)
            {
                ptNew = __Global.GisPoint3D(a * LorlaRel.RTL.__Global.Cos(fin) + ptc.X, b * LorlaRel.RTL.__Global.Sin(fin) + ptc.Y, ptc.Z);
                ptEnd = __Global.GisPoint3D(a * LorlaRel.RTL.__Global.Cos(fin + incra) + ptc.X, b * LorlaRel.RTL.__Global.Sin(fin + incra) + ptc.Y, ptc.Z);

                currentShape.AddPoint3D(transformPoint(ptNew));
                currentShape.AddPoint3D(transformPoint(ptEnd));

                fin = fin + incra;
            }

            // The closing segment ends exactly at startAng + ang, so rounding in the stepped
            // angles does not move the end point.
            ptNew = __Global.GisPoint3D(a * LorlaRel.RTL.__Global.Cos(fin) + ptc.X, b * LorlaRel.RTL.__Global.Sin(fin) + ptc.Y, ptc.Z);
            ptEnd = __Global.GisPoint3D(a * LorlaRel.RTL.__Global.Cos(startAng + ang) + ptc.X, b * LorlaRel.RTL.__Global.Sin(startAng + ang) + ptc.Y, ptc.Z);

            currentShape.AddPoint3D(transformPoint(ptNew));
            currentShape.AddPoint3D(transformPoint(ptEnd));
        }

        private void ApplyColor(string nameMode, int color)
        {
            if (StringTable.eIyZVkxnm(10524)) return;
            int idx = 0;
            int clFile;

            // A layer colour, when found, takes precedence over the color argument. Abs turns a
            // negative colour, stored for a layer that is off, back into its palette index.
            if (layerColors.Find(nameMode, ref idx))
            {
                clFile = LorlaRel.RTL.__Global.Abs((int)layerColors.get_Objects(idx));
            }
            else
                clFile = color;

            byte r1, g1, b1, r2, g2, b2;
            int cl, bkclr;

            if (clFile >= 0 && clFile <= 255)
            {
                r1 = (byte)__Global.GIS_DXF_COLOR[clFile][0];
                g1 = (byte)__Global.GIS_DXF_COLOR[clFile][1];
                b1 = (byte)__Global.GIS_DXF_COLOR[clFile][2];

                cl = (int)LorlaRel.RTL.__Global.RGB(r1, g1, b1);
                if (Viewer != null)
                {
                    bkclr = System.Drawing.ColorTranslator.ToWin32(Viewer.BackColor);
                }
                else
                {
                    bkclr = 0xFFFFFF;
                }

                r2 = LorlaRel.RTL.__Global.GetRValue((uint)bkclr);
                g2 = LorlaRel.RTL.__Global.GetGValue((uint)bkclr);
                b2 = LorlaRel.RTL.__Global.GetBValue((uint)bkclr);
                // When every channel is within 16 of the background, each channel is XORed with
                // the background's. For example, white (255, 255, 255) on the default white
                // background becomes (0, 0, 0), which is black.
                if (LorlaRel.RTL.__Global.Abs(r2 - r1) < 16 && LorlaRel.RTL.__Global.Abs(g2 - g1) < 16 && LorlaRel.RTL.__Global.Abs(b2 - b1) < 16)
                {
                    cl = (int)LorlaRel.RTL.__Global.RGB((byte)(r1 ^ r2), (byte)(g1 ^ g2), (byte)(b1 ^ b2));
                }

                if (currentShape is DRAROVEL_ShapeArc)
                    currentShape.Params.Line.Color = __Global.ConvertColor(cl);
                else if (currentShape is DRAROVEL_ShapePolygon)
                {
                    // A result of 0 fills the polygon with the viewer background and keeps only
                    // the outline at colour 0. Without a viewer, the fill is left as it was.
                    if (cl != 0)
                    {
                        currentShape.Params.Area.OutlineColor = __Global.ConvertColor(cl);
                        currentShape.Params.Area.Color = __Global.ConvertColor(cl);
                    }
                    else
                    {
                        currentShape.Params.Area.OutlineColor = __Global.ConvertColor(cl);
                        if (Viewer != null)
                            currentShape.Params.Area.Color = Viewer.BackColor;
                    }
                }
                else
                {
                    currentShape.Params.Marker.Color = __Global.ConvertColor(cl);

                    currentShape.Params.Labels.Color = __Global.ConvertColor(cl);
                    currentShape.Params.Labels.FontColor = __Global.ConvertColor(__Global.GisSafeColor(cl));
                }

                // This solid style is the default here. ApplyLineStyle, called below, may replace
                // it for arcs and polygon outlines.
                currentShape.Params.Line.Style = DRAROVEL_PenStyle.gisPsSolid;

                // The palette index, not the RGB value, is stored in the shape's field.
                currentShape.SetField(StringTable.eRBOVaylL(484074)
                    , clFile);
            }
            ApplyLineStyle(nameMode);
        }

        private void ApplyLineStyle(string nameMode)
        {
            if (!StringTable.eIyZVkxnm(10528)) return;
            int idx = 0;
            int mMde;

            // The name is first looked up as a line type and then as a layer, whose stored code
            // came from its code 6 group. A name found in neither is drawn solid.
            if (lineTypes.Find(nameMode, ref idx))
            {
                mMde = (int)lineTypes.get_Objects(idx);
            }
            else if (layerLineTypes.Find(nameMode, ref idx))
            {
                mMde = (int)layerLineTypes.get_Objects(idx);
            }
            else
            {
                mMde = 0;
            }

            DRAROVEL_PenStyle lineStyle;
            switch (mMde)
            {
                case 0: lineStyle = DRAROVEL_PenStyle.gisPsSolid;
                    break;
                case 1:
                    lineStyle = DRAROVEL_PenStyle.gisPsDash;
                    break;
                case 2:
                    lineStyle = DRAROVEL_PenStyle.gisPsDashDot;
                    break;
                case 3:
                    lineStyle = DRAROVEL_PenStyle.gisPsDashDotDot;
                    break;
                case 4:
                    lineStyle = DRAROVEL_PenStyle.gisPsDot;
                    break;
                default:
                    lineStyle = DRAROVEL_PenStyle.gisPsSolid;
                    break;
            }

            // Only arcs and polygons receive the style. Other shapes are not changed here, but the
            // width is still applied to them below.
            if (currentShape is DRAROVEL_ShapeArc)
                currentShape.Params.Line.Style = lineStyle;
            else if (currentShape is DRAROVEL_ShapePolygon)
                currentShape.Params.Area.OutlineStyle = lineStyle;
            ApplyLineWidth(nameMode);
        }

        /// <summary>
        /// The width comes from the layer's line weight (group 370, hundredths of a millimetre),
        /// set in twips as UpdateLineWeight does. A negative weight (by layer, by block, default)
        /// or a width of 0, meaning unset, becomes 1, so a shape is never drawn with zero width.
        /// </summary>
        private void ApplyLineWidth(string nameMode)
        {
            if (StringTable.eIyZVkxnm(10532)) return;
            int idx = 0;
            int width = 1;
            if (layerLineWeights.Find(nameMode, ref idx) && (int)layerLineWeights.get_Objects(idx) > 0)
            {
                // Weights are hundredths of a millimetre, converted at 1440 per 2540. For example,
                // 50 gives 28.35, which rounds to 28, and 1 gives 0.567, which rounds to 1.
                width = (int)Math.Round((int)layerLineWeights.get_Objects(idx) * 1440.0 / 2540.0);
            }

            if (width == 0) width = 1;
            if (currentShape is DRAROVEL_ShapeArc)
                currentShape.Params.Line.Width = width;
            else if (currentShape is DRAROVEL_ShapePolygon)
                currentShape.Params.Area.OutlineWidth = width;
            currentShape.SetField(StringTable.eRBOVaylL(484096)
                , width);
        }

        private string lineTypeDescription(
                string vValue, double[] vCoords)
        {
            // The description is returned as given, and vCoords is not read.
            return vValue;
        }

        private void readGroup()
        {
            if (!StringTable.eIyZVkxnm(10536)) return;
            bool abort;

            int dataSize = 0;

            // In binary mode the code decides how the value is read. Codes 79, 10–59 and 210–230
            // are read as doubles and the others listed as strings, and both go through
            // ParseGroupValue and DotFloatToStr. Every other code is kept as the raw string.
            if (isBinary)
            {
                currentCode =
                    __Global.VarToInt32(ReadBinaryCode());
                if ((currentCode == 79) ||
                    ((currentCode >= 10) &
                            (currentCode <= 59)) ||
                    (currentCode >= 210 &
                            currentCode <= 230))
                {
                    currentValue =
                        __Global.DotFloatToStr(
                            ParseGroupValue(ReadBinaryDouble(ref dataSize)
                            , dataSize));
                }
                else if ((currentCode == 90) ||
                         ((currentCode >= 60) &
                          (currentCode <= 74)) ||
                         ((currentCode > 230) &&
                          (currentCode < 370)))
                {
                    currentValue =
                        __Global.DotFloatToStr(
                            ParseGroupValue(ReadBinaryString(ref dataSize)
                            , dataSize));
                }
                else
                {
                    currentValue =
                        ReadBinaryString(ref dataSize);
                }
            }
            else
            {
                // Text mode reads the code line and then the value line. If the end is reached
                // between them, currentValue keeps the value of the previous group.
                if ( !isEof)
                {
                    currentCode =
                        ReadTextInt();
                }
                if ( !isEof)
                {
                    currentValue =
                        ReadTextLine();
                }
            }

            // Max keeps both progress figures from ever going backwards.
            progressLines =
                LorlaRel.RTL.__Global.Max(progressLines,
                    lineNo);
            progressPosition =
                (int)LorlaRel.RTL.__Global.Max((long)progressPosition,
                    dxfStream.Position);

            // The viewer is told about progress each time progressLines is a multiple of 5000.
            if ((progressLines % 5000) == 0 &&
                Viewer != null)
            {
                abort = false;
                Viewer.BusyShake(this,
                    progressPosition,
                    (int)dxfStream.Size, ref abort);
            }
        }

        /// <summary>
        /// Matches on the code alone, whatever the current value is.
        /// </summary>
        private bool isGroup(int _code)
        {
            return this.isGroup(_code, "");
        }

        /// <summary>
        /// True when the current group code equals _code. A non-empty _value also requires the current value
        /// to equal _value exactly. An empty _value matches any value.
        /// </summary>
        private bool isGroup(int _code, string _value)
        {
            // String == in C# is an ordinal, case-sensitive comparison, so a value differing only
            // in letter case or spacing does not match.
            bool result =
                currentCode == _code;
            if (result && !__Global.IsStringEmpty(_value))
            {
                result = result && (currentValue == _value);
                }
            return result;
        }
    } //  end class
} //  end namespace
