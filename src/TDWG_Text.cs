/*
 * Reads a text entity's placement, angles, size, string and alignments, then builds it as a single
 * labelled 3D point. Two read layouts are used, each chosen by its own reader check. The second
 * layout uses dataFlags bits to skip fields, and a skipped field keeps its current value.
 * BuildShape turns the horizontal and vertical alignment codes into a label position. It gives the
 * label the entity's color and its negated rotation. The nested MetaClass keeps one shared
 * instance that creates TDWG_Text objects.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Text object.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class TDWG_Text : TDWG_Object
    {
      private sbyte dataFlags;
      private double elevation;
      private TDWG_2D insertionPoint;
      private TDWG_2D alignmentPoint;
      private double rotationAngle;
      private double obliqueAngle;
      private double height;
      private double widthFactor;
      private string textValue;
      private uint generation;
      private uint horizontalAlignment;
      private uint verticalAlignment;
      private double thickness;
      private TDWG_3D extrusion;
      private TDWG_ObjectRef style;

      public override void ReadObject()
      {
        readObjectHeader();
        // Each block runs only when its reader check passes. This first block reads every field
        // unconditionally and in its own order, which differs from the second block.
        if (rdr.versions(1012U, 1014U))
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
          rdr.fldTV(ref textValue);
          rdr.fldBS(ref generation);
          rdr.fldBS(ref horizontalAlignment);
          rdr.fldBS(ref verticalAlignment);
        }
        if (rdr.since(1015U))
        {
          // In this block each set bit of dataFlags skips one field. Bit 1 skips elevation, 2 the
          // alignment point, 4 the oblique angle, 8 rotation, 16 the width factor, 32 generation,
          // and 64 and 128 the two alignments. Example: dataFlags 3 skips elevation and the
          // alignment point.
          rdr.fldRC(ref dataFlags);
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
          rdr.fldRD(ref height);
          if ((dataFlags & 16) == 0)
            rdr.fldRD(ref widthFactor);
          rdr.fldTV(ref textValue);
          if ((dataFlags & 32) == 0)
            rdr.fldBS(ref generation);
          if ((dataFlags & 64) == 0)
            rdr.fldBS(ref horizontalAlignment);
          if ((dataFlags & 128) == 0)
            rdr.fldBS(ref verticalAlignment);
        }
        readObjectTail();
        // The style handle is read after readObjectTail, unlike every other field of this object.
        rdr.fldH(ref style, 5);
      }

      public override void BuildShape()
      {
        createShape(DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ);
        setTransform(extrusion);
        shp.Lock(DRAROVEL_Lock.gisLockProjection);
        shp.AddPart();
        // The single point is the insertion point lifted to the elevation as z, then passed
        // through the transform set from the extrusion.
        shp.AddPoint3D(transformPtg(__Global.DWG3D(insertionPoint, elevation)));
        shp.SetField(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(471114), parseText(textValue));
        shp.Params.Marker.Size = 1;
        shp.Params.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
        shp.Params.Labels.Field = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(471136);
        // The label turns by the negated rotation angle.
        shp.Params.Labels.Rotate = -rotationAngle;
        shp.Params.Labels.Color = __Global.ConvertColor(rdr.getColor(this));
        shp.Params.Labels.FontColor = __Global.ConvertColor(rdr.getColor(this));
        // MiddleCenter stays in place whenever the switch below matches no case.
        shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
        // Horizontal 0, 3 and 5 put the label on the right, 1 and 4 at the center, and 2 on the
        // left. Within each group, vertical 0 and 2 give middle, 1 gives up and 3 gives down.
        // Example: horizontal 2 with vertical 3 gives DownLeft, while horizontal 6 or vertical 4
        // keeps MiddleCenter.
        switch (horizontalAlignment)
        {
          case 0:
          case 3:
          case 5:
            switch (verticalAlignment)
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
            switch (verticalAlignment)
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
            switch (verticalAlignment)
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
        shp.Unlock();
        base.BuildShape();
      }

      public override TDWG_Object.MetaClass GetMetaClass()
      {
        return TDWG_Text.MetaClass.fInstance;
      }

      public TDWG_Text(TDWG_ObjectSuperType _superType)
        : base(_superType)
      {
      }

      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      public class MetaClass : TDWG_Object.MetaClass
      {
        /// <summary>
        /// Created once in the static constructor and returned by both Instance and GetMetaClass.
        /// </summary>
        internal static readonly TDWG_Text.MetaClass fInstance;

        public MetaClass()
        {
        }

        public static TDWG_Text.MetaClass Instance
        {
          get
          {
            return TDWG_Text.MetaClass.fInstance;
          }
        }

        public override Type ActualType
        {
          get
          {
            return typeof (TDWG_Text);
          }
        }

        static MetaClass()
        {
          TDWG_Text.MetaClass.fInstance = new TDWG_Text.MetaClass();
        }

        /// <summary>
        /// Builds a new TDWG_Text with the given super type.
        /// </summary>
        public override object @new(TDWG_ObjectSuperType _superType)
        {
          return new TDWG_Text(_superType);
        }
      }
    }
}
