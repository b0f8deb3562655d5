/*
 * Reads a hatch entity from a DWG object stream and turns its boundary paths into a polygon shape.
 * ReadObject pulls fields through the inherited rdr in a fixed order between readObjectHeader and
 * readObjectTail: optional gradient data, elevation and extrusion, boundary paths, the pattern
 * definition, the pixel size and the seed points. BuildShape then walks the paths that ReadObject
 * stored. It opens one shape part per path and adds line-segment endpoints and polyline vertices,
 * each combined with the elevation and passed through transformPtg. The nested MetaClass is a
 * singleton factory that reports the hatch type and creates instances for a given super type.
 */
namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;
    using System.Runtime.InteropServices;

/// <summary>
/// Every field below is filled only by ReadObject, so before it runs BuildShape sees default values
/// such as a zero path count and null arrays.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TDWG_Hatch : TDWG_Object
{
        /// <summary>
        /// The gradient fields, through gradientName, are read only when rdr.since(1018u) holds;
        /// otherwise they keep their defaults.
        /// </summary>
        private uint isGradientFill;
        private uint gradientReserved;
        private double gradientAngle;
        private double gradientShift;
        private uint singleColorGradient;
        private double gradientTint;
        private uint numGradientColors;
        /// <summary>
        /// Sized to numGradientColors and left null when that count is zero.
        /// </summary>
        private TDWG_HatchColor[] gradientColors;
        private string gradientName;
        /// <summary>
        /// Passed with every 2D point to DWG3D in BuildShape.
        /// </summary>
        private double elevation;
        /// <summary>
        /// Read as three doubles and given to setTransform before BuildShape adds any point.
        /// </summary>
        private TDWG_3D extrusion;
        private string patternName;
        /// <summary>
        /// Zero means a pattern definition follows, so ReadObject reads the pattern angle, scale
        /// and definition lines only in that case.
        /// </summary>
        private byte solidFill;
        private byte associative;
        private uint numPaths;
        /// <summary>
        /// Holds one entry per boundary path; which members of an entry are filled depends on that
        /// entry's flag bit 2.
        /// </summary>
        private TDWG_HatchPath[] paths;
        private uint hatchStyle;
        private uint patternType;
        /// <summary>
        /// Holds the header angle until the definition-line loop rereads it, so after reading it
        /// carries the last definition line's angle.
        /// </summary>
        private double patternAngle;
        private double patternScale;
        private byte patternDouble;
        private uint numDefLines;
        /// <summary>
        /// Shared by the definition lines and the seed points, so after ReadObject it holds the
        /// last seed point read, or the last line's base point if there are no seeds.
        /// </summary>
        private TDWG_2D linePoint;
        private TDWG_2D lineOffset;
        private uint numDashes;
        /// <summary>
        /// Each dash read overwrites this value, so only the last dash length remains.
        /// </summary>
        private double dashLength;
        /// <summary>
        /// Read at most once, by the flag bit 4 scan in ReadObject.
        /// </summary>
        private double pixelSize;
        private uint numSeedPoints;
        /// <summary>
        /// Consumes the fields in exactly the stream order shown, so skipping or reordering any
        /// read would shift every later field. Each counted loop sets end = count - 1, then end +
        /// 1, and uses a do/while, which runs count times: for a count of 3, end becomes 2 and then
        /// 3, and the body runs for 0, 1 and 2.
        /// </summary>
        public override void ReadObject()
        {
            // The header is read before any hatch field, matching the order the later reads depend
            // on.
            readObjectHeader();
            int i, j, k, iEnd;
            // Gradient data is present only when the reader's since check for 1018u passes;
            // otherwise reading goes straight to the elevation.
            if (rdr.since(1018u))
            {
                rdr.fldBL(ref this.isGradientFill);
                rdr.fldBL(ref this.gradientReserved);
                rdr.fldBD(ref this.gradientAngle);
                rdr.fldBD(ref this.gradientShift);
                rdr.fldBL(ref this.singleColorGradient);
                rdr.fldBD(ref this.gradientTint);
                rdr.fldBL(ref this.numGradientColors);
                // The count check skips resizing for an empty list; without it numGradientColors -
                // 1u would wrap around before the int cast.
                if (this.numGradientColors > 0u)
                {
                    LorlaRel.RTL.__Global.SetLength(ref this.gradientColors, (int)this.numGradientColors);
                    i = 0;
                    iEnd = (int)(this.numGradientColors - 1u);
                    if (i <= iEnd)
                    {
                        iEnd++;
                        do
                        {
                            // Each gradient color is read as a double, a short, a long color value
                            // and a byte, in that order.
                            rdr.fldBD(ref this.gradientColors[i].unknown_double);
                            rdr.fldBS(ref this.gradientColors[i].unknown_short);
                            rdr.fldBL(ref this.gradientColors[i].rgb_color);
                            rdr.fldRC(ref this.gradientColors[i].ignored_color_byte);
                            i++;
                        }
                        while (i != iEnd);
                    }
                }

                rdr.fldTV(ref this.gradientName);
            }

            rdr.fldBD(ref this.elevation);
            rdr.fld3BD(ref this.extrusion);
            rdr.fldTV(ref this.patternName);
            rdr.fldB(ref this.solidFill);
            rdr.fldB(ref this.associative);
            // numPaths drives this path loop, the later pixel-size scan and the part loop in
            // BuildShape.
            rdr.fldBL(ref this.numPaths);
            int jEnd;
            if (this.numPaths > 0u)
            {
                i = 0;
                iEnd = (int)(this.numPaths - 1u);
                if (i <= iEnd)
                {
                    iEnd++;
                    do
                    {
                        LorlaRel.RTL.__Global.SetLength(ref this.paths, (int)this.numPaths);
                        rdr.fldBL(ref this.paths[i].flag);
                        // Flag bit 2 clear means the path is a list of typed segments; when it is
                        // set, the path is a polyline with optional bulges, read in the else
                        // branch.
                        if ((this.paths[i].flag & 2u) == 0u)
                        {
                            rdr.fldBL(ref this.paths[i].num_path_segs);
                            if (this.paths[i].num_path_segs > 0u)
                            {
                                LorlaRel.RTL.__Global.SetLength(ref this.paths[i].segs, (int)this.paths[i].num_path_segs);
                                j = 0;
                                jEnd = (int)(this.paths[i].num_path_segs - 1u);
                                if (j <= jEnd)
                                {
                                    jEnd++;
                                    do
                                    {
                                        // The type byte selects which geometry follows. 1 reads
                                        // two endpoints; 2 reads a center, radius, two angles and
                                        // a direction flag; 3 reads a center, endpoint, ratio, two
                                        // angles and a direction flag; 4 reads spline data. Any
                                        // other value reads nothing more for this segment.
                                        rdr.fldRC(ref this.paths[i].segs[j].type_status);
                                        switch (this.paths[i].segs[j].type_status)
                                        {
                                            case 0x1:
                                                rdr.fld2RD(ref this.paths[i].segs[j].first_endpoint);
                                                rdr.fld2RD(ref this.paths[i].segs[j].second_endpoint);
                                                break;

                                            case 0x2:
                                                rdr.fld2RD(ref this.paths[i].segs[j].center);
                                                rdr.fldBD(ref this.paths[i].segs[j].radius);
                                                rdr.fldBD(ref this.paths[i].segs[j].start_angle);
                                                rdr.fldBD(ref this.paths[i].segs[j].end_angle);
                                                rdr.fldB(ref this.paths[i].segs[j].is_ccw);
                                                break;

                                            case 0x3:
                                                rdr.fld2RD(ref this.paths[i].segs[j].center);
                                                rdr.fld2RD(ref this.paths[i].segs[j].endpoint);
                                                rdr.fldBD(ref this.paths[i].segs[j].minor_major_ratio);
                                                rdr.fldBD(ref this.paths[i].segs[j].start_angle);
                                                rdr.fldBD(ref this.paths[i].segs[j].end_angle);
                                                rdr.fldB(ref this.paths[i].segs[j].is_ccw);
                                                break;

                                            case 0x4:
                                                // The degree, both flags and both counts come before
                                                // any knot or control point, because the counts size
                                                // the arrays read next.
                                                rdr.fldBL(ref this.paths[i].segs[j].degree);
                                                rdr.fldB(ref this.paths[i].segs[j].is_rational);
                                                rdr.fldB(ref this.paths[i].segs[j].is_periodic);
                                                rdr.fldBL(ref this.paths[i].segs[j].num_knots);
                                                rdr.fldBL(ref this.paths[i].segs[j].num_control_points);
                                                int kEnd;
                                                if (this.paths[i].segs[j].num_knots > 0u)
                                                {
                                                    LorlaRel.RTL.__Global.SetLength(ref this.paths[i].segs[j].knots, (int)this.paths[i].segs[j].num_knots);
                                                    k = 0;
                                                    kEnd = (int)(this.paths[i].segs[j].num_knots - 1u);
                                                    if (k <= kEnd)
                                                    {
                                                        kEnd++;
                                                        do
                                                        {
                                                            rdr.fldBD(ref this.paths[i].segs[j].knots[k]);
                                                            k++;
                                                        }
                                                        while (k != kEnd);
                                                    }
                                                }

                                                if (this.paths[i].segs[j].num_control_points > 0u)
                                                {
                                                    LorlaRel.RTL.__Global.SetLength(ref this.paths[i].segs[j].control_points, (int)this.paths[i].segs[j].num_control_points);
                                                    k = 0;
                                                    kEnd = (int)(this.paths[i].segs[j].num_control_points - 1u);
                                                    if (k <= kEnd)
                                                    {
                                                        kEnd++;
                                                        do
                                                        {
                                                            rdr.fld2RD(ref this.paths[i].segs[j].control_points[k].point);
                                                            // A weight follows each control point only for
                                                            // rational splines; otherwise weigth keeps its
                                                            // default.
                                                            if (this.paths[i].segs[j].is_rational > 0u)
                                                            {
                                                                rdr.fldBD(ref this.paths[i].segs[j].control_points[k].weigth);
                                                            }

                                                            k++;
                                                        }
                                                        while (k != kEnd);
                                                    }
                                                }

                                                break;
                                        }

                                        j++;
                                    }
                                    while (j != jEnd);
                                }
                            }
                        }
                        else
                        {
                            // This branch stores its vertex count in the same num_path_segs field
                            // that the segment branch uses, and BuildShape reads it the same way.
                            rdr.fldB(ref this.paths[i].bulges_present);
                            rdr.fldB(ref this.paths[i].closed);
                            rdr.fldBL(ref this.paths[i].num_path_segs);
                            if (this.paths[i].num_path_segs > 0u)
                            {
                                LorlaRel.RTL.__Global.SetLength(ref this.paths[i].polyline_paths, (int)this.paths[i].num_path_segs);
                                j = 0;
                                jEnd = (int)(this.paths[i].num_path_segs - 1u);
                                if (j <= jEnd)
                                {
                                    jEnd++;
                                    do
                                    {
                                        rdr.fld2RD(ref this.paths[i].polyline_paths[j].point);
                                        // A bulge is present for every vertex when bulges_present
                                        // is nonzero, and for none otherwise.
                                        if (this.paths[i].bulges_present > 0u)
                                        {
                                            rdr.fldBD(ref this.paths[i].polyline_paths[j].bulge);
                                        }

                                        j++;
                                    }
                                    while (j != jEnd);
                                }
                            }
                        }

                        // Both branches end with this count, which is read for every path.
                        rdr.fldBL(ref this.paths[i].num_bnd_obj_hdl);
                        i++;
                    }
                    while (i != iEnd);
                }
            }

            // Style and type are read for solid and patterned hatches alike, before the solidFill
            // check.
            rdr.fldBS(ref this.hatchStyle);
            rdr.fldBS(ref this.patternType);
            if (this.solidFill == 0)
            {
                rdr.fldBD(ref this.patternAngle);
                rdr.fldBD(ref this.patternScale);
                rdr.fldB(ref this.patternDouble);
                rdr.fldBS(ref this.numDefLines);
                if (this.numDefLines > 0u)
                {
                    i = 0;
                    iEnd = (int)(this.numDefLines - 1u);
                    if (i <= iEnd)
                    {
                        iEnd++;
                        do
                        {
                            // Each definition line reads an angle, base point, offset and dash
                            // count into the same object fields, so each line replaces the
                            // previous line's values instead of adding to them.
                            rdr.fldBD(ref this.patternAngle);
                            rdr.fld2BD(ref this.linePoint);
                            rdr.fld2BD(ref this.lineOffset);
                            rdr.fldBS(ref this.numDashes);
                            if (this.numDashes > 0u)
                            {
                                j = 0;
                                jEnd = (int)(this.numDashes - 1u);
                                if (j <= jEnd)
                                {
                                    jEnd++;
                                    do
                                    {
                                        rdr.fldBD(ref this.dashLength);
                                        j++;
                                    }
                                    while (j != jEnd);
                                }
                            }

                            i++;
                        }
                        while (i != iEnd);
                    }
                }
            }

            // This second pass over the stored paths reads one pixel size if any path has flag bit
            // 4 set. The break stops the scan, so the value is read at most once however many
            // paths carry the bit. For path flags 0, 4, 4 it is read once, when i is 1.
            if (this.numPaths > 0u)
            {
                i = 0;
                iEnd = (int)(this.numPaths - 1u);
                if (i <= iEnd)
                {
                    iEnd++;
                    do
                    {
                        if ((this.paths[i].flag & 4u) > 0u)
                        {
                            rdr.fldBD(ref this.pixelSize);
                            break;
                        }

                        i++;
                    }
                    while (i != iEnd);
                }
            }

            // Each seed point is read into linePoint, replacing the previous one, so only the last
            // seed point is kept.
            rdr.fldBL(ref this.numSeedPoints);
            if (this.numSeedPoints > 0u)
            {
                i = 0;
                iEnd = (int)(this.numSeedPoints - 1u);
                if (i <= iEnd)
                {
                    iEnd++;
                    do
                    {
                        rdr.fld2RD(ref this.linePoint);
                        i++;
                    }
                    while (i != iEnd);
                }
            }

            // The tail is read after the last hatch field.
            readObjectTail();
        }

        /// <summary>
        /// Builds a 3D polygon from the paths ReadObject stored, so it needs ReadObject to have
        /// run. With numPaths zero the result is a shape with a single empty part.
        /// </summary>
        public override void BuildShape()
        {
            createShape(DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ);
            // The transform is set from the extrusion before any point is added, so every
            // transformPtg call below runs after it.
            setTransform(this.extrusion);
            // All points are added between Lock and Unlock, and Unlock runs before
            // base.BuildShape.
            shp.Lock(DRAROVEL_Lock.gisLockProjection);
            // The first part is opened here, so the loop opens a new part only for paths after the
            // first; three paths give three parts.
            shp.AddPart();
            if (this.numPaths > 0u)
            {
                int num = 0;
                int num2;
                int num3;
                int num4 = (int)(this.numPaths - 1u);
                if (num <= num4)
                {
                    num4++;
                    do
                    {
                        if (num > 0)
                        {
                            shp.AddPart();
                        }

                        if ((this.paths[num].flag & 2u) == 0u)
                        {
                            if (this.paths[num].num_path_segs > 0u)
                            {
                                num3 = 0;
                                int num5 = (int)(this.paths[num].num_path_segs - 1u);
                                if (num3 <= num5)
                                {
                                    num5++;
                                    do
                                    {
                                        // Only type 1 segments add points, one for each endpoint;
                                        // segments of types 2, 3 and 4, and any other type, add
                                        // nothing to the outline.
                                        switch (this.paths[num].segs[num3].type_status)
                                        {
                                            case 0x1:
                                                // Each 2D endpoint is passed with elevation to
                                                // DWG3D, and the result goes through transformPtg
                                                // before being added.
                                                shp.AddPoint3D(transformPtg(__Global.DWG3D(this.paths[num].segs[num3].first_endpoint, this.elevation)));
                                                shp.AddPoint3D(transformPtg(__Global.DWG3D(this.paths[num].segs[num3].second_endpoint, this.elevation)));
                                                break;

                                            case 0x2:
                                                break;

                                            case 0x3:
                                                break;

                                            case 0x4:
                                                break;
                                        }

                                        num3++;
                                    }
                                    while (num3 != num5);
                                }
                            }
                        }
                        else if (this.paths[num].num_path_segs > 0u)
                        {
                            num2 = 0;
                            num3 = (int)(this.paths[num].num_path_segs - 1u);
                            if (num2 <= num3)
                            {
                                num3++;
                                do
                                {
                                    // Polyline vertices are added in stored order; the bulge
                                    // values and the closed flag are not used here.
                                    shp.AddPoint3D(transformPtg(__Global.DWG3D(this.paths[num].polyline_paths[num2].point, this.elevation)));
                                    num2++;
                                }
                                while (num2 != num3);
                            }
                        }

                        num++;
                    }
                    while (num != num4);
                }
            }

            shp.Unlock();
            // The base class continues with the shape after the lock is released.
            base.BuildShape();
        }

        /// <summary>
        /// Returns the shared MetaClass singleton, the same object that MetaClass.Instance returns.
        /// </summary>
        public override TDWG_Object.MetaClass GetMetaClass()
        {
            return TDWG_Hatch.MetaClass.fInstance;
        }

        /// <summary>
        /// Passes the super type straight to TDWG_Object; all hatch fields keep their defaults
        /// until ReadObject runs.
        /// </summary>
        public TDWG_Hatch(TDWG_ObjectSuperType _superType) : base(_superType)
        {
        }

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
public class MetaClass : TDWG_Object.MetaClass
{
                /// <summary>
                /// Created once by the static constructor; Instance and GetMetaClass both return
                /// this object.
                /// </summary>
                internal static readonly TDWG_Hatch.MetaClass fInstance;

                public MetaClass()
                {
                }

                public static TDWG_Hatch.MetaClass Instance
                {
                    get
                    {
                        return fInstance;
                    }
                }

                public override System.Type ActualType
                {
                    get
                    {
                        return typeof(LorlaRel.NDK.TDWG_Hatch);
                    }
                }

                static MetaClass()
                {
                    fInstance = new TDWG_Hatch.MetaClass();
                }

                /// <summary>
                /// Each call builds a new TDWG_Hatch for the given super type, with empty fields
                /// until ReadObject runs.
                /// </summary>
                public override object @new(TDWG_ObjectSuperType _superType)
                {
                    return new LorlaRel.NDK.TDWG_Hatch(_superType);
                }
        }
}
}
