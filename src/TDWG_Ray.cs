/*
 * Reads a ray entity as a base point and a direction vector and draws it as a two-vertex 3D arc
 * from the base point to one direction length beyond it. The nested MetaClass holds a single
 * shared factory instance that @new and GetMetaClass tie to TDWG_Ray, and ReadObject must fill
 * both vectors before BuildShape uses them.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class TDWG_Ray : TDWG_Object
	{
		[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : TDWG_Object.MetaClass
		{
			internal static readonly TDWG_Ray.MetaClass fInstance;

			public MetaClass()
			{
			}

			public override object @new(TDWG_ObjectSuperType _superType)
			{
				return new TDWG_Ray(_superType);
			}

			public static TDWG_Ray.MetaClass Instance
			{
				get
				{
					return TDWG_Ray.MetaClass.fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TDWG_Ray);
				}
			}

			static MetaClass()
			{
				TDWG_Ray.MetaClass.fInstance = new TDWG_Ray.MetaClass();
			}
		}

		private TDWG_3D rayBasePoint;

		private TDWG_3D rayDirection;

		/// <summary>
		/// Reads the base point first and the direction second, between header and tail, in the
		/// order they appear in the stream.
		/// </summary>
		public override void ReadObject()
		{
			this.readObjectHeader();
			this.rdr.fld3BD(ref this.rayBasePoint);
			this.rdr.fld3BD(ref this.rayDirection);
			this.readObjectTail();
		}

		public override void BuildShape()
		{
			// The shape is built only when __Global.nn(9788) returns true.
			if (__Global.nn(9788))
			{
				this.createShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
				// A ray has no stored extrusion, so the transform uses the fixed vector (0,0,1).
				this.setTransform(__Global.DWG3D(0.0, 0.0, 1.0));
				this.shp.Lock(DRAROVEL_Lock.gisLockProjection);
				this.shp.AddPart();
				this.shp.AddPoint3D(this.transformPtg(this.rayBasePoint));
				// The second vertex is the base point plus the direction vector. For example,
				// base (5,5,0) and direction (1,0,0) give (6,5,0), one unit long.
				this.shp.AddPoint3D(this.transformPtg(__Global.DWG3D(this.rayBasePoint.x + this.rayDirection.x, this.rayBasePoint.y + this.rayDirection.y, this.rayBasePoint.z + this.rayDirection.z)));
				this.shp.Unlock();
				base.BuildShape();
			}
		}

		public override TDWG_Object.MetaClass GetMetaClass()
		{
			return TDWG_Ray.MetaClass.fInstance;
		}

		public TDWG_Ray(TDWG_ObjectSuperType _superType) : base(_superType)
		{
		}
	}
}
