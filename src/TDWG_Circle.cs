/*
 * Reads a circle's center, radius, thickness and extrusion from the drawing reader between the
 * shared object header and tail. It then builds the circle as a 3D arc shape of 361 points around
 * the center. BuildShape uses the fields that ReadObject fills, so ReadObject has to run first.
 * The nested MetaClass keeps one shared instance that creates TDWG_Circle objects for a given
 * super type.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Circle object.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class TDWG_Circle : TDWG_Object
  {
    private TDWG_3D center;
    private double radius;
    private double thickness;
    private TDWG_3D extrusion;

    public override void ReadObject()
    {
      readObjectHeader();
      // Fields are read in stream order, so moving any of these calls would shift every later
      // value.
      rdr.fld3BD(ref center);
      rdr.fldBD(ref radius);
      rdr.fldBT(ref thickness);
      rdr.fldBE(ref extrusion);
      readObjectTail();
    }

    public override void BuildShape()
    {
      createShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
      // The transform is set from the extrusion before any point is added, so each point passed to
      // transformPtg goes through it.
      setTransform(extrusion);
      shp.Lock(DRAROVEL_Lock.gisLockProjection);
      shp.AddPart();
      // i runs from 0 to 360 inclusive, so 361 points are added and the last one returns to the
      // first, closing the ring. Example: center (10,20,0), radius 5 and i = 90 give angle π/2 and
      // a point near (10,25,0).
      for (int i = 0; i <= 360; i++)
      {
        double angle = i * 3.141592653589793 / 180.0;
        TDWG_3D point = __Global.DWG3D(center.x + radius * LorlaRel.RTL.__Global.Cos(angle), center.y + radius * LorlaRel.RTL.__Global.Sin(angle), center.z);
        shp.AddPoint3D(transformPtg(point));
      }
      shp.Unlock();
      base.BuildShape();
    }

    public override TDWG_Object.MetaClass GetMetaClass()
    {
      return TDWG_Circle.MetaClass.fInstance;
    }

    public TDWG_Circle(TDWG_ObjectSuperType _superType)
      : base(_superType)
    {
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class MetaClass : TDWG_Object.MetaClass
    {
      internal static readonly TDWG_Circle.MetaClass fInstance;

      public MetaClass()
      {
      }

      public static TDWG_Circle.MetaClass Instance
      {
        get
        {
          return TDWG_Circle.MetaClass.fInstance;
        }
      }

      public override Type ActualType
      {
        get
        {
          return typeof (TDWG_Circle);
        }
      }

      static MetaClass()
      {
        TDWG_Circle.MetaClass.fInstance = new TDWG_Circle.MetaClass();
      }

      public override object @new(TDWG_ObjectSuperType _superType)
      {
        return new TDWG_Circle(_superType);
      }
    }
  }
}
