/*
 * Converts three kinds of drawing records into GIS shapes: an elliptical arc traced as a polyline,
 * a single point, and an attribute definition shown as a labelled point. Each class fills its
 * private fields from the shared reader rdr in ReadObject, between readObjectHeader and
 * readObjectTail. BuildShape must run afterwards because it works only from those stored fields.
 * It creates a shape, sets a transform from the extrusion vector, adds points between shp.Lock and
 * shp.Unlock, and then calls the base BuildShape. Each class also nests a MetaClass whose single
 * static instance reports the concrete type and creates new objects from a supertype.
 */
namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;

    /// <summary>
    /// Ellipse.
    /// </summary>
    internal class TDWG_Ellipse : TDWG_Object
    {
        /// <summary>
        /// Point the outline is rotated about and then translated to; its z becomes the z of every
        /// generated point.
        /// </summary>
        private TDWG_3D center;
        /// <summary>
        /// Vector whose full 3D length is used as the semi-major length and whose XY direction sets
        /// the rotation; its z affects the length only.
        /// </summary>
        private TDWG_3D majorAxis;
        /// <summary>
        /// Multiplied by the major axis length to give the minor semi-axis length used for the y
        /// coordinate.
        /// </summary>
        private double axisRatio;
        /// <summary>
        /// Start and end of the arc in radians; BuildShape shifts each into the 0 to 2π range with
        /// at most one 2π step.
        /// </summary>
        private double startParam;
        private double endParam;
        /// <summary>
        /// Passed to setTransform before any point goes through transformPtg.
        /// </summary>
        private TDWG_3D extrusion;
        /// <summary>
        /// Fields are read strictly in stream order; extrusion comes before axisRatio here, and
        /// reordering these calls would misalign every later field.
        /// </summary>
        public override void ReadObject()
        {
            readObjectHeader();
            rdr.fld3BD(ref center);
            rdr.fld3BD(ref majorAxis);
            rdr.fld3BD(ref extrusion);
            rdr.fldBD(ref axisRatio);
            rdr.fldBD(ref startParam);
            rdr.fldBD(ref endParam);
            readObjectTail();
        }

        public override void BuildShape()
        {
            // When this call returns true no shape is created at all and the base BuildShape is
            // not reached.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9752))
                return;

            createShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
            setTransform(extrusion);
            // The lock stays held while all points are added and is released only after the final
            // end point.
            shp.Lock(DRAROVEL_Lock.gisLockProjection);
            shp.AddPart();

            double startAngle, endAngle;
            // Example: startParam = -π/2 becomes 3π/2 (270°). Only one 2π shift is applied, so an
            // input below -2π or above 4π stays out of range.
            if (startParam < 0)
            {
                startAngle = startParam + 2 * Math.PI;
            }
            else if (startParam > (2 * Math.PI))
            {
                startAngle = startParam - 2 * Math.PI;
            }
            else
            {
                startAngle = startParam;
            }
            if (endParam < 0)
            {
                endAngle = endParam + 2 * Math.PI;
            }
            else if (endParam > (2 * Math.PI))
            {
                endAngle = endParam - 2 * Math.PI;
            }
            else
            {
                endAngle = endParam;
            }

            double l, radius, angle, rotation;
            // Both ends are rounded to whole degrees and used as loop bounds for the intermediate
            // points; 1.0 rad gives 57.
            int beg_angle = (int)LorlaRel.RTL.__Global.Round(startAngle * 180 / Math.PI);
            int end_angle = (int)LorlaRel.RTL.__Global.Round(endAngle * 180 / Math.PI);

            l = Math.Sqrt(majorAxis.x * majorAxis.x +
                               majorAxis.y * majorAxis.y +
                               majorAxis.z * majorAxis.z);

            // Example: a major axis of length 10 with axisRatio 0.5 gives a minor semi-axis of 5.
            radius = l * axisRatio;

            // Rotation angle of the major axis in the XY plane; a major axis of (0, 10, 0) gives
            // π/2.
            rotation = Math.Atan2(majorAxis.y, majorAxis.x);
            // This is the non-wrapping case. Example: start 0 and end π give beg_angle 0 and
            // end_angle 180.
            if (startAngle <= endAngle)
            {
                angle = startAngle;
                // Parametric point before rotation: x along the major axis scaled by l, y along
                // the minor axis scaled by radius.
                TDWG_3D pt = __Global.DWG3D(l * Math.Cos(angle), radius * Math.Sin(angle), 0);
                rotatePoint(ref pt, center,
                                             rotation);
                shp.AddPoint3D(transformPtg(pt));
                // With beg_angle 0 and end_angle 180, i runs from 1 to 180, which adds points at
                // 1° through 180° in whole-degree steps.
                for (int i = 1; i < end_angle - beg_angle + 1; i++)
                {
                    angle = (beg_angle + i) * Math.PI / 180;
                    pt = __Global.DWG3D(l * Math.Cos(angle), radius * Math.Sin(angle), 0);
                    rotatePoint(ref pt, center,
                                                 rotation);
                    shp.AddPoint3D(transformPtg(pt));
                }

                // The exact unrounded end angle is always appended last, so the arc ends precisely
                // at endParam even when the last integer step is close to it.
                angle = endAngle;
                pt = __Global.DWG3D(l * Math.Cos(angle), radius * Math.Sin(angle), 0);
                rotatePoint(ref pt, center,
                                             rotation);
                shp.AddPoint3D(transformPtg(pt));
            }
            else
            {
                // This is the wrapping case, where the arc passes through 0°. Example: start 5.5
                // rad and end 1.0 rad give beg_angle 315 and end_angle 57.
                angle = startAngle;
                TDWG_3D pt = __Global.DWG3D(l * Math.Cos(angle), radius * Math.Sin(angle), 0);
                rotatePoint(ref pt, center,
                                             rotation);
                shp.AddPoint3D(transformPtg(pt));
                // With beg_angle 315, i runs from 1 to 44, which adds points at 316° through 359°.
                for (int i = 1; i <= (360 - beg_angle - 1); i++)
                {
                    angle = (beg_angle + i) * Math.PI / 180;
                    pt = __Global.DWG3D(l * Math.Cos(angle), radius * Math.Sin(angle), 0);
                    rotatePoint(ref pt, center,
                                                 rotation);
                    shp.AddPoint3D(transformPtg(pt));
                }

                // With beg_angle 315 and end_angle 57, i runs from 46 to 102, and subtracting 45
                // gives points at 1° through 57°.
                for (int i = 360 - beg_angle + 1; i < 360 - beg_angle + end_angle + 1; i++)
                {
                    angle = (i - (360 - beg_angle)) * Math.PI / 180;
                    pt = __Global.DWG3D(l * Math.Cos(angle), radius * Math.Sin(angle), 0);
                    rotatePoint(ref pt, center,
                                                 rotation);
                    shp.AddPoint3D(transformPtg(pt));
                }

                angle = endAngle;
                pt = __Global.DWG3D(l * Math.Cos(angle), radius * Math.Sin(angle), 0);
                rotatePoint(ref pt, center,
                                             rotation);
                shp.AddPoint3D(transformPtg(pt));
            }

            // Unlocking must happen before base.BuildShape, which runs after the shape is
            // complete.
            shp.Unlock();
            base.BuildShape();
        }

        /// <summary>
        /// Get MetaClass of the object (TDWG_Ellipse.MetaClass).
        /// </summary>
        /// <returns>TDWG_Ellipse.MetaClass</returns>
        public override TDWG_Object.MetaClass GetMetaClass()
        {
            return TDWG_Ellipse.MetaClass.fInstance;
        }

        public TDWG_Ellipse(TDWG_ObjectSuperType _superType)
            : base(_superType)
        {
            ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
        }

        /// <summary>
        /// Rotates the point about the origin by _angle with the standard 2D rotation, then
        /// translates it by _center; the point is modified in place.
        /// </summary>
        private void rotatePoint(ref TDWG_3D _point, TDWG_3D _center,
                                                     double _angle)
        {
            double x, y;
            x = _point.x * Math.Cos(_angle) - _point.y * Math.Sin(_angle);
            y = _point.x * Math.Sin(_angle) + _point.y * Math.Cos(_angle);
            _point.x = _center.x + x;
            _point.y = _center.y + y;
            // The incoming z is discarded, so every arc point lies in the plane z = center.z
            // before transformPtg applies the extrusion transform.
            _point.z = _center.z;
        }

        /// <summary>
        /// Represents the metadata of the Ellipse item.
        /// </summary>
        public class MetaClass : TDWG_Object.MetaClass
        {
            /// <summary>
            /// Created once in the static constructor; GetMetaClass and Instance both return this
            /// same object.
            /// </summary>
            internal static readonly TDWG_Ellipse.MetaClass fInstance;

            public MetaClass()
            {
                ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
            }

            static MetaClass()
            {
                ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
                fInstance = new TDWG_Ellipse.MetaClass();
            }

            /// <summary>
            /// Instance of the TDWG_Ellipse.MetaClass.
            /// </summary>
            public static TDWG_Ellipse.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            /// Get Type of the TDWG_Ellipse.
            /// </summary>
            public override Type ActualType
            {
                get
                {
                    return typeof(LorlaRel.NDK.TDWG_Ellipse);
                }
            }

            /// <summary>
            /// Create instance of TDWG_Ellipse.
            /// </summary>
            /// <param name="_superType">Supertype</param>
            /// <returns>Instance of TDWG_Ellipse</returns>
            public override object @new(TDWG_ObjectSuperType _superType)
            {
                // Lets code that holds only a MetaClass create the matching concrete object for a
                // given supertype.
                return new LorlaRel.NDK.TDWG_Ellipse(_superType);
            }
        }
    }

    /// <summary>
    /// Point.
    /// </summary>
    internal class TDWG_Point : TDWG_Object
    {
        /// <summary>
        /// Read as three separate fields and turned into a single shape point.
        /// </summary>
        private TDWG_3D position;
        private double thickness;
        private TDWG_3D extrusion;
        private double xAxisAngle;
        /// <summary>
        /// Reads position, thickness, extrusion and xAxisAngle in stream order; thickness and
        /// xAxisAngle are stored but not used by BuildShape.
        /// </summary>
        public override void ReadObject()
        {
            readObjectHeader();
            rdr.fldBD(ref position.x);
            rdr.fldBD(ref position.y);
            rdr.fldBD(ref position.z);
            rdr.fldBT(ref thickness);
            // Uses fldBE rather than the fld3BD call that the ellipse uses for its extrusion
            // vector.
            rdr.fldBE(ref extrusion);
            rdr.fldBD(ref xAxisAngle);
            readObjectTail();
        }

        public override void BuildShape()
        {
            // Builds a one-part, one-point shape at the transformed position.
            createShape(DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ);

            setTransform(extrusion);
            shp.Lock(DRAROVEL_Lock.gisLockProjection);
            shp.AddPart();
            shp.AddPoint3D(transformPtg(position));
            shp.Unlock();
            // Marker size is set after unlocking, on the shape's display parameters rather than
            // its geometry.
            shp.Params.Marker.Size = 1;
            base.BuildShape();
        }

        /// <summary>
        /// Get MetaClass of the object (TDWG_Point.MetaClass).
        /// </summary>
        /// <returns>TDWG_Point.MetaClass</returns>
        public override TDWG_Object.MetaClass GetMetaClass()
        {
            return TDWG_Point.MetaClass.fInstance;
        }

        public TDWG_Point(TDWG_ObjectSuperType _superType)
            : base(_superType)
        {
            ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
        }

        /// <summary>
        /// Represents the metadata of the Point item.
        /// </summary>
        public class MetaClass : TDWG_Object.MetaClass
        {
            /// <summary>
            /// Same single-instance pattern as the ellipse MetaClass, filled in the static
            /// constructor below.
            /// </summary>
            internal static readonly TDWG_Point.MetaClass fInstance;

            public MetaClass()
            {
                ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
            }

            static MetaClass()
            {
                ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
                fInstance = new TDWG_Point.MetaClass();
            }

            /// <summary>
            /// Instance of the TDWG_Point.MetaClass.
            /// </summary>
            public static TDWG_Point.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            /// Get Type of the TDWG_Point.
            /// </summary>
            public override Type ActualType
            {
                get
                {
                    return typeof(LorlaRel.NDK.TDWG_Point);
                }
            }

            /// <summary>
            /// Create instance of TDWG_Point.
            /// </summary>
            /// <param name="_superType">Supertype</param>
            /// <returns>Instance of TDWG_Point</returns>
            public override object @new(TDWG_ObjectSuperType _superType)
            {
                // Used by MetaClass-based creation; returns a new instance on every call.
                return new LorlaRel.NDK.TDWG_Point(_superType);
            }
        }
    }

    /// <summary>
    /// Attdef.
    /// </summary>
    internal class TDWG_Attdef : TDWG_Object
    {
        /// <summary>
        /// Read only for versions passing since(1015). Each set bit skips one later field, which
        /// then keeps its previous value; for a new object that is the default.
        /// </summary>
        private sbyte dataFlags;
        private double elevation;
        private TDWG_2D insertionPoint;
        private TDWG_2D alignmentPoint;
        private TDWG_3D extrusion;
        private double thickness;
        private double obliqueAngle;
        private double rotationAngle;
        private double height;
        private double widthFactor;
        private string defaultValue;
        private uint generation;
        private uint horizontalAlign;
        private uint verticalAlign;
        private string tag;
        private uint fieldLength;
        private sbyte flags;
        private string prompt;
        private TDWG_ObjectRef styleRef;
        private byte lockPosition;
        public override void ReadObject()
        {
            // When this returns true nothing is read, not even the header, and the reader position
            // is left untouched.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9756))
                return;

            readObjectHeader();
            // In this version range every geometry and text property is read without any presence
            // flags.
            if (rdr.versions(1012, 1014))
            {
                rdr.fldBD(ref elevation);
                rdr.fld2RD(ref insertionPoint);
                rdr.fld2RD(ref alignmentPoint);
                rdr.fld3BD(ref extrusion);
                rdr.fldBD(ref thickness);
                rdr.fldBD(ref obliqueAngle);
                rdr.fldBD(ref rotationAngle);
                rdr.fldBD(ref height);
                rdr.fldBD(ref widthFactor);
                rdr.fldTV(ref defaultValue);
                rdr.fldBS(ref generation);
                rdr.fldBS(ref horizontalAlign);
                rdr.fldBS(ref verticalAlign);
            }

            // From this version on, dataFlags comes first and decides which of the following
            // fields are present.
            if (rdr.since(1015))
            {
                rdr.fldRC(ref dataFlags);
                // Example: dataFlags = 2 reads elevation but skips alignmentPoint, so
                // alignmentPoint keeps its earlier value.
                if ((dataFlags & 1) == 0)
                    rdr.fldRD(ref elevation);
                rdr.fld2RD(ref insertionPoint);

                if ((dataFlags & 2) == 0)
                    rdr.fld2DD(ref alignmentPoint, insertionPoint.x, insertionPoint.y);
                rdr.fldBE(ref extrusion);
                rdr.fldBT(ref thickness);

                if ((dataFlags & 4) == 0)
                    rdr.fldRD(ref obliqueAngle);

                if ((dataFlags & 8) == 0)
                    rdr.fldRD(ref rotationAngle);
                // height and defaultValue have no flag bit and are always read in this branch.
                rdr.fldRD(ref height);

                if ((dataFlags & 16) == 0)
                    rdr.fldRD(ref widthFactor);
                rdr.fldTV(ref defaultValue);

                if ((dataFlags & 32) == 0)
                    rdr.fldBS(ref generation);

                if ((dataFlags & 64) == 0)
                    rdr.fldBS(ref horizontalAlign);

                if ((dataFlags & 128) == 0)
                    rdr.fldBS(ref verticalAlign);

            }
            // tag, fieldLength, flags and prompt are read for every version, after the
            // version-specific block.
            rdr.fldTV(ref tag);
            rdr.fldBS(ref fieldLength);
            rdr.fldRC(ref flags);

            // lockPosition sits between flags and prompt only from this version on, so the version
            // check keeps prompt aligned.
            if (rdr.since(1021))
                rdr.fldB(ref lockPosition);

            rdr.fldTV(ref prompt);

            readObjectTail();
            // styleRef is read after readObjectTail, so it must stay after that call to match the
            // stream order.
            rdr.fldH(ref styleRef, 5);
        }

        public override void BuildShape()
        {
            // Unlike the ellipse, this method builds a shape only when the call returns true;
            // otherwise it does nothing and does not call the base BuildShape.
            if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9760))
            {
                createShape(DRAROVEL_ShapeType.gisShapeTypePoint,
                            DRAROVEL_DimensionType.gisDimensionTypeZ);
                setTransform(extrusion);
                shp.Lock(DRAROVEL_Lock.gisLockProjection);
                shp.AddPart();
                // Combines the 2D insertion point with elevation as z before transforming.
                shp.AddPoint3D(transformPtg(__Global.DWG3D(insertionPoint, elevation)));
                // The tag text is stored in a shape field, and the label is then bound to a field
                // name; both names come from eRBOVaylL calls.
                shp.SetField(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(471158), tag);
                shp.Params.Marker.Size = 1;
                shp.Params.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
                shp.Params.Labels.Field = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(471180);
                // The rotation is applied negated to the label.
                shp.Params.Labels.Rotate = -rotationAngle;
                // Label and font colors both come from the color the reader reports for this
                // object.
                shp.Params.Labels.Color = __Global.ConvertColor(rdr.getColor(this));
                shp.Params.Labels.FontColor = __Global.ConvertColor(rdr.getColor(this));
                // Default position; it remains when horizontalAlign or verticalAlign matches none
                // of the cases below.
                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
                // horizontalAlign 0, 3 or 5 selects right-side positions, 1 or 4 selects center
                // positions, and 2 selects left positions. Within each group, verticalAlign 0 or 2
                // selects middle, 1 selects up and 3 selects down. Example: horizontalAlign 2 with
                // verticalAlign 1 gives UpLeft.
                switch (horizontalAlign)
                {
                    case 0:
                    case 3:
                    case 5:
                        switch ((int)verticalAlign)
                        {
                            case 0:
                            case 2:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleRight;
                                break;
                            case 1:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpRight;
                                break;
                            case 3:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownRight;
                                break;
                        }
                        break;
                    case 1:
                    case 4:
                        switch ((int)verticalAlign)
                        {
                            case 0:
                            case 2:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
                                break;
                            case 1:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpCenter;
                                break;
                            case 3:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownCenter;
                                break;
                        }
                        break;
                    case 2:
                        switch ((int)verticalAlign)
                        {
                            case 0:
                            case 2:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft;
                                break;
                            case 1:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpLeft;
                                break;
                            case 3:
                                shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownLeft;
                                break;
                        }
                        break;
                }

                // Released only after the label parameters are set, and then the base BuildShape
                // runs.
                shp.Unlock();
                base.BuildShape();
            }
        }

        /// <summary>
        /// Get MetaClass of the object (TDWG_Attdef.MetaClass).
        /// </summary>
        /// <returns>TDWG_Attdef.MetaClass</returns>
        public override TDWG_Object.MetaClass GetMetaClass()
        {
            return TDWG_Attdef.MetaClass.fInstance;
        }

        public TDWG_Attdef(TDWG_ObjectSuperType _superType)
            : base(_superType)
        {
            ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
        }

        /// <summary>
        /// Represents the metadata of the Attdef item.
        /// </summary>
        public class MetaClass : TDWG_Object.MetaClass
        {
            /// <summary>
            /// Same single-instance pattern as the other MetaClass types, so GetMetaClass always
            /// returns the object built in the static constructor.
            /// </summary>
            internal static readonly TDWG_Attdef.MetaClass fInstance;

            public MetaClass()
            {
                ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
            }

            static MetaClass()
            {
                ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17();
                fInstance = new TDWG_Attdef.MetaClass();
            }

            /// <summary>
            /// Instance of the TDWG_Attdef.MetaClass.
            /// </summary>
            public static TDWG_Attdef.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            /// Get Type of the TDWG_Attdef.
            /// </summary>
            public override Type ActualType
            {
                get
                {
                    return typeof(LorlaRel.NDK.TDWG_Attdef);
                }
            }

            /// <summary>
            /// Create instance of TDWG_Attdef.
            /// </summary>
            /// <param name="_superType">Supertype</param>
            /// <returns>Instance of TDWG_Attdef</returns>
            public override object @new(TDWG_ObjectSuperType _superType)
            {
                // Creates a fresh attribute definition object; its fields stay at their defaults
                // until ReadObject fills them.
                return new LorlaRel.NDK.TDWG_Attdef(_superType);
            }
        }
    }
}
