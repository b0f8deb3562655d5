/*
 * Reads an XLine's first point and direction vector between the shared object header and tail. It
 * then builds a two-point 3D arc shape running from the first point to the point one vector away.
 * BuildShape relies on both fields having been read by ReadObject. The nested MetaClass keeps one
 * shared instance that creates TDWG_XLine objects for a given super type.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   XLine object.
  /// </summary>
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class TDWG_XLine : TDWG_Object
  {
    private TDWG_3D firstPoint;
    private TDWG_3D vector;

    public override void ReadObject()
    {
      readObjectHeader();
      // The point comes before the vector in the stream, so swapping these reads would exchange
      // the two values.
      rdr.fld3BD(ref firstPoint);
      rdr.fld3BD(ref vector);
      readObjectTail();
    }

    public override void BuildShape()
    {
      createShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
      // No extrusion is read for this object, so a fixed (0,0,1) direction sets the transform
      // applied to both points.
      setTransform(__Global.DWG3D(0.0, 0.0, 1.0));
      shp.Lock(DRAROVEL_Lock.gisLockProjection);
      shp.AddPart();
      shp.AddPoint3D(transformPtg(firstPoint));
      // The second point is firstPoint plus vector, giving a segment one vector long. Example: a
      // first point of (5,5,0) with a vector of (1,0,0) ends at (6,5,0). A zero vector gives two
      // equal points.
      shp.AddPoint3D(transformPtg(__Global.DWG3D(firstPoint.x + vector.x, firstPoint.y + vector.y, firstPoint.z + vector.z)));
      shp.Unlock();
      base.BuildShape();
    }

    public override TDWG_Object.MetaClass GetMetaClass()
    {
      return TDWG_XLine.MetaClass.fInstance;
    }

    public TDWG_XLine(TDWG_ObjectSuperType _superType)
      : base(_superType)
    {
    }

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class MetaClass : TDWG_Object.MetaClass
    {
      internal static readonly TDWG_XLine.MetaClass fInstance;

      public MetaClass()
      {
      }

      public static TDWG_XLine.MetaClass Instance
      {
        get
        {
          return TDWG_XLine.MetaClass.fInstance;
        }
      }

      public override Type ActualType
      {
        get
        {
          return typeof (TDWG_XLine);
        }
      }

      /// <summary>
      /// The static constructor fills fInstance once, before Instance or GetMetaClass first reads
      /// it.
      /// </summary>
      static MetaClass()
      {
        TDWG_XLine.MetaClass.fInstance = new TDWG_XLine.MetaClass();
      }

      public override object @new(TDWG_ObjectSuperType _superType)
      {
        return new TDWG_XLine(_superType);
      }
    }
  }
}
